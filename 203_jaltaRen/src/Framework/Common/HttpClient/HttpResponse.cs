/*
 * Carries the outcome of one HttpPost request: the status code and reason phrase, the unread
 * response content, and an error flag with a description.
 */
using System.Net.Http;
using System.Net;

namespace jaltaRen.Framework.Common.HttpClient
{
    public class HttpResponse
    {
        public HttpStatusCode HttpStatusCode
        {
            get;
            set;
        }

        public bool HasError
        {
            get;
            internal set;
        }



        public string ErrorDescription
        {
            get;
            set;
        }

        public string StatusText
        {
            get;
            set;
        }

        public HttpContent Content
        {
            get;
            set;
        }
    }
}
