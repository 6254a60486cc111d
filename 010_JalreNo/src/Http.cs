/*
 * Sends requests through a RestSharp client and turns the replies into typed HttpResponse objects.
 * Get, Post, Put and Delete copy a HttpMethodRequest into an HttpRequest with the matching method.
 * Request then wraps Fetch in Utils.Timeout. Fetch merges the AppInfo headers into the caller's
 * headers and adds query, form and body parameters. It runs the blocking Execute on a task and
 * converts the content according to T.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace JalreNo {
    public class Http : IHttpMethod {
        private readonly IRestClient restClient;

        /// <summary>
        /// Maps a request's TimeoutMilliseconds to the value passed to Utils.Timeout; Config
        /// supplies a mapping that falls back to the global setting for 0.
        /// </summary>
        public Func<int, int> RequestTimeoutProvider { get; set; }
        public AppInfo AppInfo { get; set; }

        public Http() : this(new RestClient()) { }

        public Http(IRestClient restClient) {
            this.restClient = restClient;
            this.AppInfo = new AppInfo();
        }

        public void AddDefaultHeader(string key, string value) {
            // A user-agent key, in any letter case, sets the client's UserAgent property; any
            // other key becomes a header parameter sent with every request.
            if (string.Equals(key, "user-agent", StringComparison.InvariantCultureIgnoreCase)) {
                this.restClient.UserAgent = value;
            } else {
                this.restClient.DefaultParameters.Add(new Parameter(key, value, ParameterType.HttpHeader));
            }
        }
        /// <summary>
        /// Post, Put and Delete make the same copy; only Method differs.
        /// </summary>
        public Task<HttpResponse<T>> Get<T>(HttpMethodRequest param) {
            HttpRequest request = new HttpRequest
            {
                Path = param.Path,
                Method = Method.GET,
                HeaderParams = param.HeaderParams,
                QueryParams = param.QueryParams,
                PostBody = param.PostBody,
                FormParams = param.FormParams,
                FileParams = param.FileParams,
                TimeoutMilliseconds = param.TimeoutMilliseconds
            };
            return Request<T>(request);
        }

        public Task<HttpResponse<T>> Post<T>(HttpMethodRequest param) {
            HttpRequest request = new HttpRequest
            {
                Path = param.Path,
                Method = Method.POST,
                HeaderParams = param.HeaderParams,
                QueryParams = param.QueryParams,
                PostBody = param.PostBody,
                FormParams = param.FormParams,
                FileParams = param.FileParams,
                TimeoutMilliseconds = param.TimeoutMilliseconds
            };
            return Request<T>(request);
        }

        public Task<HttpResponse<T>> Put<T>(HttpMethodRequest param) {
            HttpRequest request = new HttpRequest
            {
                Path = param.Path,
                Method = Method.PUT,
                HeaderParams = param.HeaderParams,
                QueryParams = param.QueryParams,
                PostBody = param.PostBody,
                FormParams = param.FormParams,
                FileParams = param.FileParams,
                TimeoutMilliseconds = param.TimeoutMilliseconds
            };
            return Request<T>(request);
        }

        public Task<HttpResponse<T>> Delete<T>(HttpMethodRequest param) {
            HttpRequest request = new HttpRequest
            {
                Path = param.Path,
                Method = Method.DELETE,
                HeaderParams = param.HeaderParams,
                QueryParams = param.QueryParams,
                PostBody = param.PostBody,
                FormParams = param.FormParams,
                FileParams = param.FileParams,
                TimeoutMilliseconds = param.TimeoutMilliseconds
            };
            return Request<T>(request);
        }

        public async Task<HttpResponse<T>> Request<T>(HttpRequest param) {
            return await Utils.Timeout(this.RequestTimeoutProvider(param.TimeoutMilliseconds), this.Fetch<T>(param));
        }

        private async Task<HttpResponse<T>> Fetch<T>(HttpRequest httpRequest) {
          RestRequest request = new RestRequest(httpRequest.Path, httpRequest.Method);

          // This writes into the caller's HeaderParams dictionary. A key the caller already set
          // keeps its value, so a caller can override the correlation id. When HeaderParams is
          // null, no app headers are sent.
          foreach (var item in this.AppInfo.GetAppHeaders()) {
            if (httpRequest.HeaderParams != null && !httpRequest.HeaderParams.ContainsKey(item.Key)) {
                httpRequest.HeaderParams.Add(item.Key, item.Value);
            }
          }

          if (httpRequest.HeaderParams != null) {
            foreach (var item in httpRequest.HeaderParams) {
              request.AddHeader(item.Key, item.Value);
            }
          }

          if (httpRequest.QueryParams != null) {
            foreach (var item in httpRequest.QueryParams) {
              // Query values always go in the URL, whatever the method.
              request.AddParameter(item.Key, item.Value, ParameterType.QueryString);
            }
          }

          if (httpRequest.FormParams != null) {
            foreach (var item in httpRequest.FormParams) {
              // GetOrPost leaves placement of form values to RestSharp according to the method.
              request.AddParameter(item.Key, item.Value, ParameterType.GetOrPost);
            }
          }

          // A byte array is sent raw, with its content type taken from the caller's "ContentType"
          // header entry, which must then be present; any other non-null body is sent as
          // application/json.
          if (httpRequest.PostBody is byte[]) {
            request.AddParameter(
              httpRequest.HeaderParams["ContentType"], httpRequest.PostBody, ParameterType.RequestBody
            );
          } else if (httpRequest.PostBody != null) {
            request.AddParameter("application/json", httpRequest.PostBody, ParameterType.RequestBody);
          }

          // Execute blocks, so it runs on a task; the full request path becomes the client's
          // BaseUrl.
          return await Task.Factory.StartNew(() => {
            this.restClient.BaseUrl = new Uri(httpRequest.Path);
            IRestResponse restResponse = this.restClient.Execute(request);
            Dictionary<string, string> responseHeaders = new Dictionary<string, string>();
            foreach (var param in restResponse.Headers) {
              // A header name repeated in the response keeps only its last value.
              responseHeaders[param.Name] = param.Value.ToString();
            }

            // No status check happens here: the body is converted for every response, and callers
            // inspect StatusCode and ErrorMessage themselves.
            return new HttpResponse<T>() {
              StatusCode = restResponse.StatusCode,
              Headers = responseHeaders,
              Content = restResponse.Content,
              ErrorMessage = restResponse.ErrorMessage,
              Body = (T)Http.Deserialize(restResponse.Content, typeof(T))
            };

          });
        }

        /// <summary>
        /// Chooses by the requested type. Object returns the raw string, Stream wraps its UTF-8
        /// bytes, and DateTime? parses the round-trip format. String goes through
        /// Convert.ChangeType, and anything else goes to Utils.Deserialize. Only that last branch
        /// is rethrown as ApiException 500 with the original message; a DateTime.Parse failure
        /// propagates as is.
        /// </summary>
        private static object Deserialize(string content, Type type) {
            if (type == typeof(object)) {
                return content;
            }

            if (type == typeof(Stream)) {
                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content));
            }

            if (type == typeof(DateTime?)) {
                return DateTime.Parse(content, null, System.Globalization.DateTimeStyles.RoundtripKind);
            }

            if (type == typeof(string)) {
                return ConvertType(content, type);
            }
            try {
                return Utils.Deserialize(content, type);
            } catch (Exception e) {
                throw new ApiException(500, e.Message);
            }
        }

        private static object ConvertType(object fromObject, Type toObject) {
            return Convert.ChangeType(fromObject, toObject);
        }
    }
}
