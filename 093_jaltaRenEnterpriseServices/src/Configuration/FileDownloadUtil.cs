using System.IO;
using jaltaRen.EnterpriseServices.Client;


namespace jaltaRen.EnterpriseServices.Configuration
{
    public static class FileDownloadUtil
    {
        /// <summary>
        /// Read once when the class first loads; the fixed tail ends with a backslash so file names
        /// can be appended.
        /// </summary>
        internal static readonly string cServerDirectory =
            Path.Combine(BAL.Settings.Server.InstallDir, "Websites\\ZENVAFENWeb\\downloads\\");

        /// <summary>
        /// Read once from the server address at first use, so a later change to that address is not
        /// picked up.
        /// </summary>
        private static readonly string
            cDownloadUrlBase =
                string.Format("{0}/ZENVAFENWeb/downloads/", Authentication.Instance.ServerAddress);

        /// <summary>
        /// Copies a server file to the download directory
        /// </summary>
        public static string CopyFileToDownloadDir(string aFileName)
        {
            // Overwrites any file of the same name. Only the file name is kept, so files with the
            // same name from different folders collide.
            File.Copy(aFileName, CreateDownloadPathFrom(Path.GetFileName(aFileName)), true);
            return CreateDownloadUrlFrom(aFileName);
        }

        /// <summary>
        /// Creates a download URL from a local file path
        /// </summary>
        public static string CreateDownloadUrlFrom(string aFileName)
        {
            // The file name is not URL-encoded, so spaces or other reserved characters go into the
            // URL as they are.
            return cDownloadUrlBase + Path.GetFileName(aFileName);
        }

        /// <summary>
        /// Creates a server download path from a sub path string
        /// </summary>
        public static string CreateDownloadPathFrom(string aSubPath)
        {
            return Path.Combine(cServerDirectory, aSubPath);
        }

        /// <summary>
        /// Create a local file path from a download URL
        /// </summary>
        public static string ToLocalPath(string aDownloadUrl)
        {
            // Only the last segment of the URL is used. Example: ".../downloads/a.xls" maps to the
            // server downloads folder plus "a.xls".
            return CreateDownloadPathFrom(Path.GetFileName(aDownloadUrl));
        }
    }
}
