/*
 * Result of Http.Fetch: status, flattened headers, raw content, transport error message and the
 * body converted to T.
 */
using System.Collections.Generic;
using System.Net;

namespace JalreNo {
    public class HttpResponse<T> {
        public HttpStatusCode StatusCode { get; set; }
        public Dictionary<string, string> Headers { get; set; }
        public string Content { get; set; }
        public string ErrorMessage { get; set; }
        public T Body { get; set; }
    }
}
