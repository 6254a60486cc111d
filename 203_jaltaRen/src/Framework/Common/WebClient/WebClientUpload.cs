using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace jaltaRen.Framework.Common.WebClient
{
    /// <summary>
    /// Posts content to an address (the authorization server's token endpoint for the common login).
    /// A request made for an impersonated id goes out under the current Windows credentials. An error
    /// answer comes back with HasErrors set and the server's error description as Result.
    /// </summary>
    public class WebClientUpload : IWebClientUploader
    {
        public Task<IWebClientResponse> UploadAsync(string requestHeaderContentType, string address, string content, string impersonateId)
        {
            return Task.Run(() => Upload(requestHeaderContentType, address, content, impersonateId));
        }

        public IWebClientResponse Upload(string requestHeaderContentType, string address, string content, string impersonateId)
        {
            var response = new WebClientResponse();

            using (var client = new System.Net.WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = requestHeaderContentType;
                client.UseDefaultCredentials = !string.IsNullOrEmpty(impersonateId);
                try
                {
                    response.Result = client.UploadString(address, content);
                    response.ResponseMessage = HttpStatusCode.OK.ToString();
                }
                catch (WebException ex)
                {
                    var httpResponse = ex.Response as HttpWebResponse;
                    if (httpResponse == null)
                    {
                        throw;
                    }

                    response.HasErrors = true;
                    response.ResponseMessage = httpResponse.StatusCode.ToString();
                    using (var reader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response.Result = GetErrorDescription(reader.ReadToEnd());
                    }
                }
            }

            return response;
        }

        static string GetErrorDescription(string body)
        {
            try
            {
                var description = JObject.Parse(body)["error_description"];
                return description != null ? description.ToString() : body;
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return body;
            }
        }
    }
}
