/*
 * Wraps six admin HTTP operations (sending a templated email, reading entities globally or per
 * account, reading one entity, and creating a group) in async methods that share one pattern. Each
 * method rejects missing required request fields with an ApiException, fills identifiers into a
 * route template, and collects optional query values. It then merges any headers and query values
 * from the caller's options and passes one new HttpRequest to the class's serviceRequester. It
 * turns status 0 or status 400 and above into ApiException and otherwise returns the response cast
 * to the typed result. The methods share no state beyond serviceRequester, so they can be called
 * in any order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using JalreNo.Admin.Generated.Model;
using RestSharp;


namespace JalreNo.Admin.Generated {
    public partial class AdminService {

        /// <summary>
        /// Posts a serialized body to the templated-email route for one template and returns the
        /// typed EmailResponse. The request argument itself must be non-null, because its fields
        /// are read directly and a null request fails with NullReferenceException before any check
        /// runs.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpResponse<EmailResponse>> SendTemplatedEmail(SendTemplatedEmailRequest request, HttpRequest options = null) {
            // verify the required parameter 'templateId' is set
            if (request.templateId == null) {
                // The check runs before anything is sent, so a missing templateId costs no network
                // call. Because templateId is checked before body, a request missing both reports
                // templateId.
                throw new ApiException(400, "Missing required parameter 'templateId' when calling SendTemplatedEmail");
            }
            // verify the required parameter 'body' is set
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling SendTemplatedEmail");
            }
            var path = "/emails/templates/{templateId}";
            path = path.Replace("{format}", "json");
            // Fills the single placeholder with the text form of templateId; for example, if
            // ParameterToString yields "welcome", the path becomes "/emails/templates/welcome".
            path = path.Replace("{" + "templateId" + "}", Utils.ParameterToString(request.templateId));

            // These four collections are always created so the HttpRequest below gets non-null
            // members. In this method only headers and query values can gain entries, and they
            // come only from options; form and file collections stay empty.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, RestSharp.FileParameter>();
            // Serializing here, before the options merge, means a body that cannot be serialized
            // fails before any request is built.
            String postBody = Utils.Serialize(request.body); // http body (model) parameter

            if (options != null) {
                if (options.HeaderParams != null) {
                    // Concat keeps local entries ahead of option entries, GroupBy collapses equal
                    // keys, and First keeps the earliest value, so on a duplicate key the locally
                    // built entry wins. Keys compare with the default string comparer, so "Accept"
                    // and "accept" stay separate. The result is a new dictionary, and
                    // options.HeaderParams is left unchanged.
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    // The local query dictionary is empty in this method, so the merge only copies
                    // the caller's query values into a new dictionary.
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }


            // Only options' headers, query values and timeout are carried over; a fresh
            // HttpRequest is built, so any Path, Method or PostBody set on options is ignored.
            // When options is null the timeout passed on is 0.
            var response = await serviceRequester.Request<EmailResponse>(new HttpRequest { Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = options == null ? 0: options.TimeoutMilliseconds});

            // Statuses 400 and above carry the response content in the exception. Status 0 carries
            // ErrorMessage instead, since there is no HTTP status to report. Every other status,
            // including 1xx to 3xx, falls through and is returned.
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling SendTemplatedEmail: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling SendTemplatedEmail: " + response.ErrorMessage, response.ErrorMessage);

            // The returned value is the requester's response cast to the typed response for
            // EmailResponse; nothing here inspects or reshapes the body.
            return (HttpResponse<EmailResponse>) response;
        }

        /// <summary>
        /// Lists entities with optional paging, filtering, searching and ordering, and takes no
        /// required fields, so this method throws only for bad statuses.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpResponse<EntitiesCollection>> GetEntities(GetEntitiesRequest request, HttpRequest options = null) {
            var path = "/entities";
            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, RestSharp.FileParameter>();
            // Each optional field becomes a query value only when non-null, so unset fields are
            // left out of the URL rather than sent empty. The keys are all different and the
            // dictionary starts empty, so Add cannot throw for a duplicate here.
            if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
            if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
            if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search)); // query parameter
            if (request.searchKeys != null) queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys)); // query parameter
            // Unlike the other parameters, items and itemKeys are sent without a "$" prefix.
            if (request.items != null) queryParams.Add("items", Utils.ParameterToString(request.items)); // query parameter
            if (request.itemKeys != null) queryParams.Add("itemKeys", Utils.ParameterToString(request.itemKeys)); // query parameter
            if (request.orderby != null) queryParams.Add("$orderby", Utils.ParameterToString(request.orderby)); // query parameter

            if (options != null) {
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    // Values built from the request come first, so they win over the caller's. For
                    // example, top = 10 gives "$top" = "10", and an options "$top" of "50" is
                    // dropped, while an options key not already present, such as "tag", is added.
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }


            // Sent as GET with no PostBody, so the query string carries all the input.
            var response = await serviceRequester.Request<EntitiesCollection>(new HttpRequest { Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = options == null ? 0: options.TimeoutMilliseconds});

            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntities: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntities: " + response.ErrorMessage, response.ErrorMessage);

            return (HttpResponse<EntitiesCollection>) response;
        }

        /// <summary>
        /// Same query handling as GetEntities, but scoped to one account through the accountId path
        /// segment, which must be non-null.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpResponse<EntitiesCollection>> GetEntitiesByAccountId(GetEntitiesByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) {
                throw new ApiException(400, "Missing required parameter 'accountId' when calling GetEntitiesByAccountId");
            }
            var path = "/accounts/{accountId}/entities";
            path = path.Replace("{format}", "json");
            // For example, if ParameterToString yields "A1", the path becomes
            // "/accounts/A1/entities". The placeholder is the only one in the template.
            path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, RestSharp.FileParameter>();
            if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
            if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
            if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search)); // query parameter
            if (request.searchKeys != null) queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys)); // query parameter
            if (request.items != null) queryParams.Add("items", Utils.ParameterToString(request.items)); // query parameter
            if (request.itemKeys != null) queryParams.Add("itemKeys", Utils.ParameterToString(request.itemKeys)); // query parameter
            if (request.orderby != null) queryParams.Add("$orderby", Utils.ParameterToString(request.orderby)); // query parameter

            if (options != null) {
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    // As in GetEntities, a key already set from the request keeps its value over
                    // the same key supplied through options.
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }


            var response = await serviceRequester.Request<EntitiesCollection>(new HttpRequest { Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = options == null ? 0: options.TimeoutMilliseconds});

            // Errors name this method in the message, so callers can tell which call failed from
            // the exception text alone.
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntitiesByAccountId: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntitiesByAccountId: " + response.ErrorMessage, response.ErrorMessage);

            return (HttpResponse<EntitiesCollection>) response;
        }

        /// <summary>
        /// Fetches a single entity by entityId and returns it as Entities rather than a collection.
        /// No query values come from the request, so only those supplied through options are sent.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpResponse<Entities>> GetEntitiesById(GetEntitiesByIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'entityId' is set
            if (request.entityId == null) {
                throw new ApiException(400, "Missing required parameter 'entityId' when calling GetEntitiesById");
            }
            var path = "/entities/{entityId}";
            path = path.Replace("{format}", "json");
            // For example, if ParameterToString yields "E7", the path becomes "/entities/E7".
            path = path.Replace("{" + "entityId" + "}", Utils.ParameterToString(request.entityId));

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, RestSharp.FileParameter>();

            if (options != null) {
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }


            var response = await serviceRequester.Request<Entities>(new HttpRequest { Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = options == null ? 0: options.TimeoutMilliseconds});

            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntitiesById: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntitiesById: " + response.ErrorMessage, response.ErrorMessage);

            return (HttpResponse<Entities>) response;
        }

        /// <summary>
        /// Fetches one entity within one account and needs both identifiers before any request is
        /// made.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpResponse<Entities>> GetEntitiesByIdByAccountId(GetEntitiesByIdByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) {
                // accountId is checked first, so when both identifiers are missing the exception
                // names accountId.
                throw new ApiException(400, "Missing required parameter 'accountId' when calling GetEntitiesByIdByAccountId");
            }
            // verify the required parameter 'entityId' is set
            if (request.entityId == null) {
                throw new ApiException(400, "Missing required parameter 'entityId' when calling GetEntitiesByIdByAccountId");
            }
            var path = "/accounts/{accountId}/entities/{entityId}";
            path = path.Replace("{format}", "json");
            path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            // The two placeholders differ, so each Replace fills exactly its own segment; for
            // example, accountId "A1" and entityId "E7" give "/accounts/A1/entities/E7".
            path = path.Replace("{" + "entityId" + "}", Utils.ParameterToString(request.entityId));

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, RestSharp.FileParameter>();

            if (options != null) {
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }


            var response = await serviceRequester.Request<Entities>(new HttpRequest { Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = options == null ? 0: options.TimeoutMilliseconds});

            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntitiesByIdByAccountId: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling GetEntitiesByIdByAccountId: " + response.ErrorMessage, response.ErrorMessage);

            return (HttpResponse<Entities>) response;
        }

        /// <summary>
        /// Creates a group by posting the serialized body to the fixed groups route. There is no
        /// path parameter, so body is the only required field.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpResponse<Group>> CreateGroup(CreateGroupRequest request, HttpRequest options = null) {
            // verify the required parameter 'body' is set
            if (request.body == null) {
                throw new ApiException(400, "Missing required parameter 'body' when calling CreateGroup");
            }
            var path = "/groups";
            path = path.Replace("{format}", "json");

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, RestSharp.FileParameter>();
            // As in SendTemplatedEmail, serialization happens before options are merged, so a body
            // that cannot be serialized fails early.
            String postBody = Utils.Serialize(request.body); // http body (model) parameter

            if (options != null) {
                if (options.HeaderParams != null) {
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }


            // Sent as POST with the serialized body; headers and query values come only from
            // options.
            var response = await serviceRequester.Request<Group>(new HttpRequest { Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = options == null ? 0: options.TimeoutMilliseconds});

            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling CreateGroup: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling CreateGroup: " + response.ErrorMessage, response.ErrorMessage);

            // The response is returned as the typed Group response once the status checks above
            // have passed.
            return (HttpResponse<Group>) response;
        }
    }
}
