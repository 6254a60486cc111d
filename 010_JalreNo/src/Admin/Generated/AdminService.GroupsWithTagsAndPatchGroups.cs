using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Newtonsoft.Json;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {

	public partial class AdminService {
			/// <summary>
			/// Gets all groups with the tag.
			/// </summary>
			/// <param name="tagId">The OData entity tag.</param> 
			/// <param name="skip">Skips the specified number of items. (optional)</param> 
			/// <param name="top">Gets the specified number of items. (optional)</param> 
			/// <param name="skipToken">A token used to continue reading items from where an earlier search left off. (optional)</param> 
			/// <param name="skipTokenTimeout">Specifies how long the skipToken will remain available before expiring. (optional)</param> 
			/// <param name="filter">An expression used to determine whether the resources are to be selected. (optional)</param> 
			/// <param name="search">A filter expression using free-text search formatted as a comma-separated list of words to search for. (optional)</param> 
			/// <param name="searchKeys">Specifies that only the following resources&#39; members should be searched. (optional)</param> 
			/// <returns>Task of HttpResponse of GroupCollection</returns>
            public async System.Threading.Tasks.Task<HttpResponse<GroupCollection>> GetGroupsWithTag (GetGroupsWithTagRequest request, HttpRequest options = null)
            {
                // verify the required parameter 'tagId' is set
                if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling GetGroupsWithTag");
    
                var path = "/groups/tags/{tagId}";
                // The tag value is placed directly into the path template after conversion with
                // Utils.ParameterToString. The null check above guarantees it is present.
                path = path.Replace("{format}", "json");path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));
                        
                // header params
                var headerParams = new Dictionary<string, string> ();
					// query params
					var queryParams = new Dictionary<string, string> ();
					// form params
					var formParams = new Dictionary<string, string> ();
					// file params
					var fileParams = new Dictionary<string, FileParameter> ();

					// Optional values are added only when non-null, so an omitted value is left
					// out of the query string rather than sent empty. Each key is added once here,
					// so Add cannot throw on a duplicate.
					if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip));
					if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top));
					if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken));
					// skipTokenTimeout has no "$" prefix, unlike the other query keys. This method
					// is the only one here that sends it.
					if (request.skipTokenTimeout != null) queryParams.Add("skipTokenTimeout", Utils.ParameterToString(request.skipTokenTimeout));
					if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter));
					if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search));
					if (request.searchKeys != null) queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys));

					// When options is null, the request goes out with only the generated
					// parameters and a zero timeout.
					if(options != null) {
						if(options.HeaderParams != null) {
							// Generated headers come first in the concatenation and GroupBy keeps
							// the first value per key, so a caller header with the same name is
							// dropped. Callers can only add new headers, not override the ones
							// built here.
							headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
						if(options.QueryParams != null) {
							// Same rule for query parameters: a caller entry such as "$top" is
							// ignored when the request already set "$top". For example,
							// request.top = 10 and options "$top" = "50" sends $top=10.
							queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
					}
                // make the HTTP request
                var response = await serviceRequester.Request<GroupCollection>(new HttpRequest{
                    Path = path,
                    Method = Method.GET,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default(int) : options.TimeoutMilliseconds,
                    
                });

                // Any status of 400 or above becomes an ApiException carrying the response body.
                // 1xx to 3xx responses are returned to the caller unchanged.
                if ((int)response.StatusCode >= 400)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTag: " + response.Content, response.Content);
                else if ((int)response.StatusCode == 0)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTag: " + response.ErrorMessage, response.ErrorMessage);

                // Only statuses 1 to 399 reach this point. Callers still need to check for non-2xx
                // codes themselves.
                return response;
            }

			/// <summary>
			/// Gets all groups in the specified account with the tag.
			/// </summary>
			/// <param name="accountId">The ID of the account.</param> 
			/// <param name="tagId">The OData entity tag.</param> 
			/// <returns>Task of HttpResponse of GroupCollection</returns>
            public async System.Threading.Tasks.Task<HttpResponse<GroupCollection>> GetGroupsWithTagByAccountId (GetGroupsWithTagByAccountIdRequest request, HttpRequest options = null)
            {
                // verify the required parameter 'accountId' is set
                if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupsWithTagByAccountId");
                        // verify the required parameter 'tagId' is set
                if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling GetGroupsWithTagByAccountId");
    
                // Both placeholders must be filled. The null checks above throw a local 400 before
                // any network call if either is missing.
                var path = "/accounts/{accountId}/groups/tags/{tagId}";
                path = path.Replace("{format}", "json");path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));
                        
                // header params
                var headerParams = new Dictionary<string, string> ();
					// query params
					var queryParams = new Dictionary<string, string> ();
					// form params
					var formParams = new Dictionary<string, string> ();
					// file params
					var fileParams = new Dictionary<string, FileParameter> ();

					// This method adds no paging, filter or search parameters of its own. Any
					// query string comes only from options.QueryParams.
					if(options != null) {
						if(options.HeaderParams != null) {
							headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
						if(options.QueryParams != null) {
							// The generated query dictionary is empty here, so every caller query
							// parameter is passed through.
							queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
					}
                // make the HTTP request
                var response = await serviceRequester.Request<GroupCollection>(new HttpRequest{
                    Path = path,
                    Method = Method.GET,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default(int) : options.TimeoutMilliseconds,
                    
                });

                // The order matters: the >= 400 test runs first, and 0 is handled in the next
                // branch, so every status from 1 to 399 is treated as success.
                if ((int)response.StatusCode >= 400)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTagByAccountId: " + response.Content, response.Content);
                else if ((int)response.StatusCode == 0)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTagByAccountId: " + response.ErrorMessage, response.ErrorMessage);

                return response;
            }

			/// <summary>
			/// Gets all groups with any of specified tags.
			/// </summary>
			/// <param name="skip">Skips the specified number of items. (optional)</param> 
			/// <param name="top">Gets the specified number of items. (optional)</param> 
			/// <param name="skipToken">A token used to continue reading items from where an earlier search left off. (optional)</param> 
			/// <param name="filter">An expression used to determine whether the resources are to be selected. (optional)</param> 
			/// <param name="search">A filter expression using free-text search formatted as a comma-separated list of words to search for. (optional)</param> 
			/// <param name="searchKeys">Specifies that only the following resources&#39; members should be searched. (optional)</param> 
			/// <returns>Task of HttpResponse of GroupCollection</returns>
            public async System.Threading.Tasks.Task<HttpResponse<GroupCollection>> GetGroupsWithTags (GetGroupsWithTagsRequest request, HttpRequest options = null)
            {
    
                // This path has no placeholders, so no path value from the request is required.
                var path = "/groups/tags";
                path = path.Replace("{format}", "json");
                        
                // header params
                var headerParams = new Dictionary<string, string> ();
					// query params
					var queryParams = new Dictionary<string, string> ();
					// form params
					var formParams = new Dictionary<string, string> ();
					// file params
					var fileParams = new Dictionary<string, FileParameter> ();

					// Same optional OData keys as the single-tag call, minus skipTokenTimeout. A
					// skipToken from an earlier page continues that listing.
					if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip));
					if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top));
					if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken));
					if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter));
					if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search));
					if (request.searchKeys != null) queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys));

					if(options != null) {
						if(options.HeaderParams != null) {
							headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
						if(options.QueryParams != null) {
							queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
					}
                // make the HTTP request
                var response = await serviceRequester.Request<GroupCollection>(new HttpRequest{
                    Path = path,
                    Method = Method.GET,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default(int) : options.TimeoutMilliseconds,
                    
                });

                if ((int)response.StatusCode >= 400)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTags: " + response.Content, response.Content);
                else if ((int)response.StatusCode == 0)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTags: " + response.ErrorMessage, response.ErrorMessage);

                return response;
            }

			/// <summary>
			/// Gets all groups in the specified account with any of specified tags.
			/// </summary>
			/// <param name="accountId">The ID of the account.</param> 
			/// <param name="skip">Skips the specified number of items. (optional)</param> 
			/// <param name="top">Gets the specified number of items. (optional)</param> 
			/// <param name="skipToken">A token used to continue reading items from where an earlier search left off. (optional)</param> 
			/// <param name="filter">An expression used to determine whether the resources are to be selected. (optional)</param> 
			/// <param name="search">A filter expression using free-text search formatted as a comma-separated list of words to search for. (optional)</param> 
			/// <param name="searchKeys">Specifies that only the following resources&#39; members should be searched. (optional)</param> 
			/// <returns>Task of HttpResponse of GroupCollection</returns>
            public async System.Threading.Tasks.Task<HttpResponse<GroupCollection>> GetGroupsWithTagsByAccountId (GetGroupsWithTagsByAccountIdRequest request, HttpRequest options = null)
            {
                // verify the required parameter 'accountId' is set
                if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupsWithTagsByAccountId");
    
                // accountId is the only required value. The tag selection rides on the optional
                // query parameters below.
                var path = "/accounts/{accountId}/groups/tags";
                path = path.Replace("{format}", "json");path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                        
                // header params
                var headerParams = new Dictionary<string, string> ();
					// query params
					var queryParams = new Dictionary<string, string> ();
					// form params
					var formParams = new Dictionary<string, string> ();
					// file params
					var fileParams = new Dictionary<string, FileParameter> ();

					// Each optional value is sent only when non-null, matching the all-accounts
					// variant.
					if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip));
					if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top));
					if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken));
					if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter));
					if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search));
					if (request.searchKeys != null) queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys));

					if(options != null) {
						if(options.HeaderParams != null) {
							headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
						if(options.QueryParams != null) {
							queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
					}
                // make the HTTP request
                var response = await serviceRequester.Request<GroupCollection>(new HttpRequest{
                    Path = path,
                    Method = Method.GET,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default(int) : options.TimeoutMilliseconds,
                    
                });

                if ((int)response.StatusCode >= 400)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTagsByAccountId: " + response.Content, response.Content);
                else if ((int)response.StatusCode == 0)
                    throw new ApiException ((int)response.StatusCode, "Error calling GetGroupsWithTagsByAccountId: " + response.ErrorMessage, response.ErrorMessage);

                return response;
            }

			/// <summary>
			/// Patches groups.
			/// </summary>
			/// <returns>Task of HttpResponse of PatchResponse</returns>
            public async System.Threading.Tasks.Task<HttpResponse<PatchResponse>> PatchGroups (PatchGroupsRequest request, HttpRequest options = null)
            {
                // verify the required parameter 'body' is set
                if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling PatchGroups");
    
                // The PATCH body targets the group collection as a whole, with no group id in the
                // path. The batch contents decide which groups change.
                var path = "/groups";
                path = path.Replace("{format}", "json");
                        
                // header params
                var headerParams = new Dictionary<string, string> ();
					// query params
					var queryParams = new Dictionary<string, string> ();
					// form params
					var formParams = new Dictionary<string, string> ();
					// file params
					var fileParams = new Dictionary<string, FileParameter> ();
                // The body is serialized before the options merge. Caller options therefore cannot
                // alter it, only headers and query values.
                var postBody = Utils.Serialize(request.body); // http body (model) parameter

					if(options != null) {
						if(options.HeaderParams != null) {
							headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
						if(options.QueryParams != null) {
							queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
					}
                // make the HTTP request
                var response = await serviceRequester.Request<PatchResponse>(new HttpRequest{
                    Path = path,
                    Method = Method.PATCH,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default(int) : options.TimeoutMilliseconds,
                    
                });

                // PATCH failures follow the same rule: 400 or above throws with the response text,
                // and lower non-zero codes return the PatchResponse as is.
                if ((int)response.StatusCode >= 400)
                    throw new ApiException ((int)response.StatusCode, "Error calling PatchGroups: " + response.Content, response.Content);
                else if ((int)response.StatusCode == 0)
                    throw new ApiException ((int)response.StatusCode, "Error calling PatchGroups: " + response.ErrorMessage, response.ErrorMessage);

                return response;
            }

			/// <summary>
			/// Patches groups in the specified account.
			/// </summary>
			/// <param name="accountId">The ID of the account.</param> 
			/// <returns>Task of HttpResponse of PatchResponse</returns>
            public async System.Threading.Tasks.Task<HttpResponse<PatchResponse>> PatchGroupsByAccountId (PatchGroupsByAccountIdRequest request, HttpRequest options = null)
            {
                // verify the required parameter 'accountId' is set
                if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling PatchGroupsByAccountId");
                        // verify the required parameter 'body' is set
                if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling PatchGroupsByAccountId");
    
                // The account id goes into the path, and the batch body below applies within that
                // account.
                var path = "/accounts/{accountId}/groups";
                path = path.Replace("{format}", "json");path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                        
                // header params
                var headerParams = new Dictionary<string, string> ();
					// query params
					var queryParams = new Dictionary<string, string> ();
					// form params
					var formParams = new Dictionary<string, string> ();
					// file params
					var fileParams = new Dictionary<string, FileParameter> ();
                // request.body was checked for null above, so serialization always receives a
                // model here.
                var postBody = Utils.Serialize(request.body); // http body (model) parameter

					if(options != null) {
						if(options.HeaderParams != null) {
							headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
						if(options.QueryParams != null) {
							queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
						}
					}
                // make the HTTP request
                var response = await serviceRequester.Request<PatchResponse>(new HttpRequest{
                    Path = path,
                    Method = Method.PATCH,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default(int) : options.TimeoutMilliseconds,
                    
                });

                // A status of 0 is handled separately below. With no HTTP status, the exception
                // carries ErrorMessage instead of Content.
                if ((int)response.StatusCode >= 400)
                    throw new ApiException ((int)response.StatusCode, "Error calling PatchGroupsByAccountId: " + response.Content, response.Content);
                else if ((int)response.StatusCode == 0)
                    throw new ApiException ((int)response.StatusCode, "Error calling PatchGroupsByAccountId: " + response.ErrorMessage, response.ErrorMessage);

                return response;
            }

    }
}
