using System.Threading.Tasks;
using JalreNo.Authentication;

namespace JalreNo {
    /// <summary>
    /// The library's default IHttpMethod (Config.HttpService): each request goes through Http with
    /// the token store's current token as its bearer Authorization header, when there is one.
    /// </summary>
    public class HttpService : IHttpMethod {
        public IHttpMethod Http { get; set; }
        public AuthenticationService TokenStore { get; set; }

        public void AddDefaultHeader(string key, string value) {
            Http.AddDefaultHeader(key, value);
        }

        public async Task<HttpResponse<T>> Get<T>(HttpMethodRequest param) {
            return await Http.Get<T>(await Authorize(param));
        }

        public async Task<HttpResponse<T>> Post<T>(HttpMethodRequest param) {
            return await Http.Post<T>(await Authorize(param));
        }

        public async Task<HttpResponse<T>> Put<T>(HttpMethodRequest param) {
            return await Http.Put<T>(await Authorize(param));
        }

        public async Task<HttpResponse<T>> Delete<T>(HttpMethodRequest param) {
            return await Http.Delete<T>(await Authorize(param));
        }

        public async Task<HttpResponse<T>> Request<T>(HttpRequest request) {
            return await Http.Request<T>(await Authorize(request));
        }

        private async Task<TRequest> Authorize<TRequest>(TRequest request) where TRequest : HttpMethodRequest {
            var token = TokenStore == null ? null : await TokenStore.GetToken(null);
            if (token != null && !string.IsNullOrEmpty(token.AccessToken) && !request.HeaderParams.ContainsKey("Authorization")) {
                request.HeaderParams["Authorization"] = "Bearer " + token.AccessToken;
            }
            return request;
        }
    }
}
