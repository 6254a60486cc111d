/*
 * Takes a URL-encoded address as the raw POST body and accepts it only when its scheme and host
 * match an entry from RandomUtils.GetGravatarWhiteList. It then sends a HEAD request to that
 * address and answers with the remote status code, with the remote body copied into the reply
 * stream.
 */
using Ccmwa.Filters;
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Ccmwa.Controllers.Api
{
    [RoutePrefix("api/v1/validateGravatar")]
    public class CheckGravatarController : ApiController
    {
        [SSLRequired(false)]
        [HttpPost]
        [Route("defaultExists")]
        public async Task<HttpResponseMessage> checkDefaultImageFile()
        {
            string url = string.Empty;
            using (HttpContent content = Request.Content)
            {
                url = HttpUtility.UrlDecode(content.ReadAsStringAsync().Result);
            }

            try
            {
                // An empty body or a string that is not an absolute URI throws UriFormatException
                // here, and the first catch turns that into 400.
                Uri validURL = new Uri(url);
                // Only scheme and host are compared, ignoring case, so any port, path or query on
                // a listed host passes.
                if (!RandomUtils.GetGravatarWhiteList().Any(u => u.Scheme.Equals(validURL.Scheme, StringComparison.InvariantCultureIgnoreCase)
                                         && u.Host.Equals(validURL.Host, StringComparison.InvariantCultureIgnoreCase)))
                { 

                    return new HttpResponseMessage(System.Net.HttpStatusCode.BadRequest);
                }

                using (HttpClient httpClient = new HttpClient())
                {
                    var request = new HttpRequestMessage(HttpMethod.Head, url); 
                    HttpResponseMessage response = await httpClient.SendAsync(request);
                    // The remote status is passed back as it is, so a 404 from the remote host
                    // reaches the caller as 404.
                    return new HttpResponseMessage(response.StatusCode)
                    {
                        Content = new PushStreamContent(async (stream, content, ctx) =>
                        {
                            await (await response.Content.ReadAsStreamAsync()).CopyToAsync(stream);
                            stream.Flush();
                            stream.Close();
                            return;
                        })
                    };
                }
            }
            catch(UriFormatException)
            {
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }
            catch(Exception ex)
            {
                // Any other failure, such as a network error from SendAsync, is logged and
                // answered with 500.
                Logger.Log(Level.Error, "Error in checkDefaultImageFile via validateGravatar/defaultExists", ex);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

        }
    }
}
