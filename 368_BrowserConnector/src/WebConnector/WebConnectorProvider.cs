using System.IO;
using System.Windows.Forms;
using CTIAdapterSharpLib;
using jaltaRen.Framework.Common.Logging;

namespace BrowserConnector.WebConnector
{
    /// <summary>
    /// This class manages reading and setting the html to use for the Salesforce Connector page.
    /// </summary>
    internal class WebConnectorProvider
    {
        /// <summary>
        /// Gets the Web connector page.
        /// </summary>
        /// <returns></returns>
        public static string GetWebConnectorPage()
        {
            // The page is read and patched once; later calls return the cached text.
            if (CTIUtils.StringIsEqual(connectorPageHtml, string.Empty))
            {
                // Load Custom Connector Page
                try
                {
                    // A missing or unreadable file leaves the cache empty, so the next call tries
                    // to read it again.
                    connectorPageHtml = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + @"\ConnectorPage.html");

                    // Replace any fields with property values
                    connectorPageHtml = connectorPageHtml.Replace("/*Settings.XhrTimeout*/",
                                                                    Properties.Settings.Default.XhrTimeout.ToString());
                }
                catch (IOException ex)
                {
                    // Only IOException is caught; other failures, such as access denied, reach the
                    // caller.
                    Logger.Log(Level.DEBUG, new Token("BrowserConnector"),
                        "WebConnectorProvider.GetWebConnectorPage: Could not open ConnectPage.html.",
                        ex);
                }
            }

            return connectorPageHtml;
        }

        /// <summary>
        /// Shared by every caller; an empty value means the page is not loaded yet.
        /// </summary>
        static string connectorPageHtml = string.Empty;
    }
}
