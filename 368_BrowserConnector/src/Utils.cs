using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;

using jaltaRen.Framework.Common.Logging;

namespace BrowserConnector
{
    /// <summary>
    /// Helpers of the browser HTTP listener: its address prefixes, the answers it writes and the
    /// check that a browser is still open (written from the listener's calls).
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// The listener prefixes for the adapter URL: the URL itself ending in '/', and the same
        /// address under the other loopback name, so "localhost" and "127.0.0.1" both reach it.
        /// </summary>
        public static List<string> MakeValidUriPrefixes(string adapterUrl)
        {
            var prefixes = new List<string>();
            Uri uri;
            if (!Uri.TryCreate(adapterUrl, UriKind.Absolute, out uri))
            {
                Logger.Log(Level.WARNING, new Token("BrowserConnector"), "Utils.MakeValidUriPrefixes: '{0}' is not a valid adapter URL.", adapterUrl);
                return prefixes;
            }

            string path = uri.AbsolutePath.EndsWith("/") ? uri.AbsolutePath : uri.AbsolutePath + "/";
            prefixes.Add(string.Format("{0}://{1}:{2}{3}", uri.Scheme, uri.Host, uri.Port, path));
            if (uri.IsLoopback)
            {
                string other = uri.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" : "localhost";
                prefixes.Add(string.Format("{0}://{1}:{2}{3}", uri.Scheme, other, uri.Port, path));
            }
            return prefixes;
        }

        public static void DoResponse(HttpListenerResponse response, string body, int maxAgeSeconds)
        {
            DoResponse(response, body, HttpStatusCode.OK, "OK", maxAgeSeconds);
        }

        /// <summary>
        /// Writes the body as UTF-8 with the status and a cache lifetime of maxAgeSeconds, and
        /// closes the response. A browser that has gone away only gets a log line.
        /// </summary>
        public static void DoResponse(HttpListenerResponse response, string body, HttpStatusCode statusCode, string statusDescription, int maxAgeSeconds)
        {
            try
            {
                byte[] buffer = Encoding.UTF8.GetBytes(body ?? string.Empty);
                response.StatusCode = (int)statusCode;
                response.StatusDescription = statusDescription;
                response.ContentEncoding = Encoding.UTF8;
                response.Headers.Add("Cache-Control", "max-age=" + maxAgeSeconds);
                response.ContentLength64 = buffer.Length;
                response.OutputStream.Write(buffer, 0, buffer.Length);
                response.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "Utils.DoResponse: the response could not be written.", ex);
            }
        }

        /// <summary>
        /// True while an Internet Explorer process runs, which the Salesforce page of an IE
        /// client lives in.
        /// </summary>
        public static bool ValidSfdcIeInstanceExists()
        {
            Process[] processes = Process.GetProcessesByName("iexplore");
            bool exists = processes.Any();
            foreach (Process process in processes)
            {
                process.Dispose();
            }
            return exists;
        }
    }
}
