/*
 * Wraps one HttpWebRequest, set to GET at construction, and returns the status of its response,
 * disposing the response at once. Error statuses arrive as a WebException from GetResponse rather
 * than as a return value.
 */
using System.Net;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    class HttpWebRequestWrapper : IHttpWebRequestWrapper
    {
        internal HttpWebRequestWrapper(HttpWebRequest httpWebRequest)
        {
            HttpWebRequest = httpWebRequest;
            httpWebRequest.Method = "GET";
        }

        public HttpWebRequest HttpWebRequest
        {
            get; set;
        }

        public HttpStatusCode GetStatusCode()
        {
            using (var response = (HttpWebResponse)HttpWebRequest.GetResponse())
            {
                return response.StatusCode;
            }
        }
    }
}
