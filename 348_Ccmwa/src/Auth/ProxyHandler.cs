using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Auth
{
    /// <summary>
    /// proxy/{*path} (RouteConfig): fetches the address that follows proxy/ (host/path?query, http
    /// unless it names its scheme; ASP.NET refuses a ':' in a path, so a port can't be named) and
    /// answers with its status, content type and body, so that a page served by the site can show
    /// content from another host (the content providers' links) through it. A path that is no
    /// address answers 400; a host that can't be reached, 502.
    /// </summary>
    public class ProxyHandler : IHttpHandler
    {
        private static readonly Regex Address = new Regex(@"^(https?):/+(.+)$", RegexOptions.IgnoreCase);

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string rawUrl = context.Request.RawUrl;
            int start = rawUrl.IndexOf("proxy/", StringComparison.OrdinalIgnoreCase);
            string path = start < 0 ? string.Empty : HttpUtility.UrlDecode(rawUrl.Substring(start + "proxy/".Length));

            Match match = Address.Match(path);
            string address = match.Success ? match.Groups[1].Value + "://" + match.Groups[2].Value : "http://" + path;
            Uri target;
            if (path.Length == 0 || !Uri.TryCreate(address, UriKind.Absolute, out target))
            {
                context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
                return;
            }

            var request = (HttpWebRequest)WebRequest.Create(target);
            request.Method = "GET";
            request.UserAgent = context.Request.UserAgent;
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)ex.Response;
            }
            catch (WebException ex)
            {
                Logger.Log(this, Level.Warning, "The proxy could not reach [{0}]: {1}", target, ex.Message);
                context.Response.StatusCode = (int)HttpStatusCode.BadGateway;
                return;
            }

            using (response)
            using (Stream body = response.GetResponseStream())
            {
                context.Response.StatusCode = (int)response.StatusCode;
                if (!string.IsNullOrEmpty(response.ContentType))
                {
                    context.Response.ContentType = response.ContentType;
                }
                body.CopyTo(context.Response.OutputStream);
            }
        }
    }
}
