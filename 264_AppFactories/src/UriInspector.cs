/*
 * Parses an absolute URI string once at construction and returns single components of the parsed
 * System.Uri.
 */
namespace App.Factories
{
    internal class UriInspector
    {
        private System.Uri uri;

        public UriInspector(string uriString)
        {
            // System.Uri throws here on a null, relative or malformed string.
            uri = new System.Uri(uriString);
        }

        public string GetHost()
        {
            string host = uri.Host;
            return host;
        }

        public string GetAbsolutePath()
        {
            string absolutePath = uri.AbsolutePath;
            return absolutePath;
        }

        public string GetLocalPath()
        {
            // Unlike AbsolutePath, LocalPath is unescaped, e.g. "%20" becomes a space.
            string localPath = uri.LocalPath;
            return localPath;
        }

        public int GetPort()
        {
            // Without an explicit port, Uri returns the scheme default, e.g. 443 for https.
            int port = uri.Port;
            return port;
        }

        public string GetScheme()
        {
            string scheme = uri.Scheme;
            return scheme;
        }

        public bool IsDefaultPort()
        {
            bool isDefaultPort = uri.IsDefaultPort;
            return isDefaultPort;
        }
    }
}
