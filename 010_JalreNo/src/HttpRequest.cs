/*
 * Request description used by Http and ServiceRequester: HttpMethodRequest holds the path,
 * parameters, body and timeout, and HttpRequest adds the HTTP method.
 */
using RestSharp;
using System.Collections.Generic;

namespace JalreNo {
    public class HttpMethodRequest {
        public string Path { get; set; }
        public Dictionary<string, string> QueryParams { get; set; }
        public object PostBody { get; set; }
        public Dictionary<string, string> HeaderParams { get; set; }
        public Dictionary<string, string> FormParams { get; set; }
        public Dictionary<string, FileParameter> FileParams { get; set; }
        public int TimeoutMilliseconds { get; set; }

        /// <summary>
        /// The dictionaries start empty rather than null, so Fetch merges app headers and loops
        /// over them as usual. Path and PostBody stay null and the timeout stays 0 until set.
        /// </summary>
        public HttpMethodRequest() {
            this.QueryParams = new Dictionary<string, string>();
            this.HeaderParams = new Dictionary<string, string>();
            this.FormParams = new Dictionary<string, string>();
            this.FileParams = new Dictionary<string, FileParameter>();
        }
    }
    public class HttpRequest : HttpMethodRequest {
        public Method Method { get; set; }
    }
}
