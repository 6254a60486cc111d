/*
 * Resolves the base URL of one named service and sends requests there. With an explicit URL or
 * stage, the constructor's base URL is used as is. Otherwise the host is looked up from the
 * director service, cached per service name, and replaced by the computed URL when the lookup
 * yields nothing. Request turns the relative Path into an absolute one before passing it to the
 * chosen IHttpMethod.
 */
using RestSharp;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace JalreNo {
    public class ServiceRequester {
        private readonly string baseUrl;
        private readonly bool isFixedUrl;
        private readonly string version;
        private readonly string service;
        private readonly IHttpMethod http;
        private readonly string directorBaseUrl;

        private readonly Dictionary<string, string> serviceHostCache;

        public ServiceRequester(string serviceName, CloudLinkParams cloudLinkParams) {
            this.serviceHostCache = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(cloudLinkParams.version)) {
                this.version = cloudLinkParams.version;
            }
            else {
                    this.version = "2017-09-01";
                    // The default is also written back into the caller's CloudLinkParams, so
                    // CreativeServiceUrl below and any later reader see it.
                    cloudLinkParams.version = this.version;
            }
            this.service = serviceName.ToLower();
            // Any explicit stage, even Live, disables the director lookup.
            this.isFixedUrl = !string.IsNullOrEmpty(cloudLinkParams.url) || cloudLinkParams.stage.HasValue;
            this.baseUrl = cloudLinkParams.url ?? Config.CreativeServiceUrl(cloudLinkParams, this.service);
            // The director URL always uses its own version and the Live stage, whatever stage this
            // service uses.
            this.directorBaseUrl = Config.CreativeServiceUrl(new CloudLinkParams { cloud = cloudLinkParams.cloud ?? Config.cloud, version = "2018-07-01" }, "director");
            this.http = cloudLinkParams.http ?? Config.HttpService;
        }

        public async Task<HttpResponse<T>> Request<T>(HttpRequest request) {
            // Path must still be relative here, because calling Request twice with the same object
            // would prefix the base URL again.
            request.Path = await this.GetRequestUrl(request); // request edited in place
            return await this.http.Request<T>(request);
        }

        public async Task<string> GetRequestUrl(HttpRequest request) {
            string baseUrl = await this.GetBaseUrl();
            string path = request.Path;
            return baseUrl + path;
        }

        public async Task<string> GetBaseUrl() {
            if (this.isFixedUrl) {
                return this.baseUrl;
            }

            string serviceHost = await this.GetServiceHost(this.service);
            return string.IsNullOrEmpty(serviceHost) ? this.baseUrl : "https://" + serviceHost + "/" + this.version;
        }

        private async Task<string> GetServiceHost(string serviceName) {
            string serviceHost;
            // A cached empty string counts as a hit, so a lookup that found no host is not
            // repeated; a cached null from a failed request is retried on the next call.
            if (this.serviceHostCache.TryGetValue(serviceName, out serviceHost) && serviceHost != null) {
                return serviceHost;
            }

            serviceHost = await this.RequestServiceHost(serviceName);
            this.serviceHostCache[serviceName] = serviceHost;
            return serviceHost;
        }
            
        private async Task<string> RequestServiceHost(string serviceName) {
                try {
                // Asks the director for the top-ranked entry with this name, limited to one item.
                string url = directorBaseUrl + "/services?$filter=name eq '" + serviceName + "' and rank eq 1&$top=1";
                var response = await http.Request<object>(new HttpRequest { Path = url, Method = Method.GET });
                    // The content must deserialize into nested dictionaries and arrays; any other
                    // shape raises a cast exception that the catch below turns into null.
                    Dictionary<string, object> dataCollection = (Dictionary<string, object>)Utils.Deserialize(response.Content, typeof(object));
                    object embedded;
                    if (dataCollection != null && dataCollection.TryGetValue("_embedded", out embedded)) {
                        Dictionary<string, object> embeddedData = (Dictionary<string, object>)embedded;
                        object items;
                        if (embeddedData != null && embeddedData.TryGetValue("items", out items)) {
                            object item = ((object[])items)?.FirstOrDefault();
                            if (item != null) {
                                Dictionary<string, object> service = (Dictionary<string, object>)item;
                                object host;
                                if (service != null && service.TryGetValue("host", out host)) {
                                    return host.ToString();
                                }
                            }
                        }
                    }
                    // Empty means the reply carried no host; the null below means the lookup
                    // itself failed.
                    return string.Empty;
                }
                catch (System.Exception) {
                    return null;
                }
            }
    }
}
