using System.Threading.Tasks;

namespace JalreNo {
    /// <summary>
    /// The HTTP verbs the services send through (Http, the token-adding HttpService, the proxy's
    /// HttpService).
    /// </summary>
    public interface IHttpMethod {
        void AddDefaultHeader(string key, string value);
        Task<HttpResponse<T>> Get<T>(HttpMethodRequest param);
        Task<HttpResponse<T>> Post<T>(HttpMethodRequest param);
        Task<HttpResponse<T>> Put<T>(HttpMethodRequest param);
        Task<HttpResponse<T>> Delete<T>(HttpMethodRequest param);
        Task<HttpResponse<T>> Request<T>(HttpRequest request);
    }

    /// <summary>
    /// The CloudLink stage a service URL points at (Config.CreativeServiceUrl adds "-stage" to any
    /// but Live).
    /// </summary>
    public enum Stage {
        None,
        Stage,
        Live
    }
}
