using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using JalreNo.Presence.Generated.Model;

namespace JalreNo.Presence.Generated
{
    /// <summary>
    /// The presence API's client, written from its callers (the proxy's CloudlinkPresenceWrapper):
    /// presentities and the sources of their categories, each call through the service requester
    /// in the form of the generated admin service (required ids checked, the caller's headers and
    /// query merged, an HTTP error or no answer thrown as ApiException).
    /// </summary>
    public class PresenceService
    {
        protected readonly ServiceRequester serviceRequester;

        public PresenceService(CloudLinkParams param)
        {
            serviceRequester = new ServiceRequester("presence", param);
        }

        public async Task<HttpResponse<Presentity>> CreatePresentity(CreatePresentityRequest request, HttpRequest options = null)
        {
            return await Send<Presentity>("CreatePresentity", Method.POST, "/presentities", null, request.body, options);
        }

        public async Task<HttpResponse<Presentity>> GetPresentity(GetPresentityRequest request, HttpRequest options = null)
        {
            Required(request.principalId, "principalId", "GetPresentity");
            return await Send<Presentity>("GetPresentity", Method.GET, "/presentities/" + Utils.ParameterToString(request.principalId), null, null, options);
        }

        public async Task<HttpResponse<Presentity>> UpdatePresentity(UpdatePresentityRequest request, HttpRequest options = null)
        {
            Required(request.principalId, "principalId", "UpdatePresentity");
            return await Send<Presentity>("UpdatePresentity", Method.PUT, "/presentities/" + Utils.ParameterToString(request.principalId), null, request.body, options);
        }

        public async Task<HttpResponse<object>> DeletePresentity(DeletePresentityRequest request, HttpRequest options = null)
        {
            Required(request.principalId, "principalId", "DeletePresentity");
            return await Send<object>("DeletePresentity", Method.DELETE, "/presentities/" + Utils.ParameterToString(request.principalId), null, null, options);
        }

        public async Task<HttpResponse<PresentityCollection>> GetPresentities(GetPresentitiesRequest request, HttpRequest options = null)
        {
            return await Send<PresentityCollection>("GetPresentities", Method.GET, "/presentities", PageQuery(request.skip, request.skipToken, request.top, request.filter), null, options);
        }

        public async Task<HttpResponse<Source>> CreateSource(CreateSourceRequest request, HttpRequest options = null)
        {
            return await Send<Source>("CreateSource", Method.POST, SourcesPath(request.principalId, request.categoryId, "CreateSource"), null, request.body, options);
        }

        public async Task<HttpResponse<Source>> GetSource(GetSourceRequest request, HttpRequest options = null)
        {
            Required(request.sourceId, "sourceId", "GetSource");
            return await Send<Source>("GetSource", Method.GET, SourcesPath(request.principalId, request.categoryId, "GetSource") + "/" + Utils.ParameterToString(request.sourceId), null, null, options);
        }

        public async Task<HttpResponse<Source>> UpdateSource(UpdateSourceRequest request, HttpRequest options = null)
        {
            Required(request.sourceId, "sourceId", "UpdateSource");
            return await Send<Source>("UpdateSource", Method.PUT, SourcesPath(request.principalId, request.categoryId, "UpdateSource") + "/" + Utils.ParameterToString(request.sourceId), null, request.body, options);
        }

        public async Task<HttpResponse<object>> DeleteSource(DeleteSourceRequest request, HttpRequest options = null)
        {
            Required(request.sourceId, "sourceId", "DeleteSource");
            return await Send<object>("DeleteSource", Method.DELETE, SourcesPath(request.principalId, request.categoryId, "DeleteSource") + "/" + Utils.ParameterToString(request.sourceId), null, null, options);
        }

        public async Task<HttpResponse<Category>> GetSources(GetSourcesRequest request, HttpRequest options = null)
        {
            return await Send<Category>("GetSources", Method.GET, SourcesPath(request.principalId, request.categoryId, "GetSources"), PageQuery(request.skip, request.skipToken, request.top, null), null, options);
        }

        private static string SourcesPath(string principalId, string categoryId, string operation)
        {
            Required(principalId, "principalId", operation);
            Required(categoryId, "categoryId", operation);
            return "/presentities/" + Utils.ParameterToString(principalId) + "/categories/" + Utils.ParameterToString(categoryId) + "/sources";
        }

        private static void Required(object value, string name, string operation)
        {
            if (value == null) throw new ApiException(400, "Missing required parameter '" + name + "' when calling " + operation);
        }

        private static Dictionary<string, string> PageQuery(int? skip, string skipToken, int? top, string filter)
        {
            var queryParams = new Dictionary<string, string>();
            if (skip != null) queryParams.Add("$skip", Utils.ParameterToString(skip));
            if (top != null) queryParams.Add("$top", Utils.ParameterToString(top));
            if (skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(skipToken));
            if (filter != null) queryParams.Add("$filter", Utils.ParameterToString(filter));
            return queryParams;
        }

        private async Task<HttpResponse<T>> Send<T>(string operation, Method method, string path, Dictionary<string, string> queryParams, object body, HttpRequest options)
        {
            queryParams = queryParams ?? new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            if (options != null)
            {
                if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            var response = await serviceRequester.Request<T>(new HttpRequest
            {
                Path = path,
                Method = method,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                PostBody = body == null ? null : Utils.Serialize(body),
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.Content, response.Content);
            if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.ErrorMessage, response.ErrorMessage);
            return response;
        }

        public class CreatePresentityRequest
        {
            public PresentityPostRequest body { get; set; }
        }

        public class GetPresentityRequest
        {
            public string principalId { get; set; }
        }

        public class UpdatePresentityRequest
        {
            public string principalId { get; set; }
            public PresentityPutRequest body { get; set; }
        }

        public class DeletePresentityRequest
        {
            public string principalId { get; set; }
        }

        public class GetPresentitiesRequest
        {
            public int? skip { get; set; }
            public string skipToken { get; set; }
            public int? top { get; set; }
            public string filter { get; set; }
        }

        public class CreateSourceRequest
        {
            public string principalId { get; set; }
            public string categoryId { get; set; }
            public SourcePostRequest body { get; set; }
        }

        public class GetSourceRequest
        {
            public string principalId { get; set; }
            public string categoryId { get; set; }
            public string sourceId { get; set; }
        }

        public class UpdateSourceRequest
        {
            public string principalId { get; set; }
            public string categoryId { get; set; }
            public string sourceId { get; set; }
            public SourcePutRequest body { get; set; }
        }

        public class DeleteSourceRequest
        {
            public string principalId { get; set; }
            public string categoryId { get; set; }
            public string sourceId { get; set; }
        }

        public class GetSourcesRequest
        {
            public string principalId { get; set; }
            public string categoryId { get; set; }
            public int? skip { get; set; }
            public string skipToken { get; set; }
            public int? top { get; set; }
        }
    }
}
