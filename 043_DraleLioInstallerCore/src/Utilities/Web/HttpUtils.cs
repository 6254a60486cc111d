using System;
using System.Net;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Utilities.Web
{
    /// <summary>
    /// Web checks for the installer: a site is accessible when a GET to it is answered, whatever
    /// the status; a failure to connect or resolve is logged and answers false.
    /// </summary>
    public static class HttpUtils
    {
        public static bool CheckIfWebsiteAccessible(string url)
        {
            try
            {
                var request = WebRequest.Create(url);
                request.Timeout = 30000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                ex.Response.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Could not reach {0}: {1}", url, ex.Message);
                return false;
            }
        }
    }
}
