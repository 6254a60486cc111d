/*
 * Six async admin calls read a Group, a Group Member or a Group Tag, or delete a Tag from a Group,
 * each at the top level or under an Account. Every method keeps the same fixed order. It rejects a
 * missing required identifier with a 400 ApiException before any traffic, fills the route
 * template, merges caller headers and query values from the optional HttpRequest, then builds a
 * new HttpRequest and hands it to serviceRequester. A response with status 400 or above, or status
 * 0, becomes an ApiException, and any other status is returned unchanged. These methods read no
 * shared state besides serviceRequester and Utils, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;

namespace JalreNo.Admin.Generated {
    public partial class AdminService {

        /// <summary>
        /// Remove a previously applied Tag from a Group of the target Account
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async Task<HttpResponse<object>> DeleteGroupTagByAccountId(AdminService.DeleteGroupTagByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null)
                throw new ApiException(400, "Missing required parameter 'accountId' when calling DeleteGroupTagByAccountId");
            // verify the required parameter 'groupId' is set
            if (request.groupId == null)
                throw new ApiException(400, "Missing required parameter 'groupId' when calling DeleteGroupTagByAccountId");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null)
                throw new ApiException(400, "Missing required parameter 'tagId' when calling DeleteGroupTagByAccountId");

            // The template holds one brace token per required identifier, and each token is
            // swapped for its value below. A renamed token here must be matched by the Replace
            // calls, or it reaches the server literally.
            var path_ = "/accounts/{accountId}/groups/{groupId}/tags/{tagId}";
            path_ = path_.Replace("{format}", "json");
                // Tokens are replaced in route order. With accountId "a1", groupId "g7" and tagId
                // "t3", the path becomes "/accounts/a1/groups/g7/tags/t3". Utils.ParameterToString
                // turns each value into the text placed in the path.
                path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            path_ = path_.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));
            path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

            // Fresh empty collections are made per call. This DELETE sends no query, form or file
            // data of its own, so everything in them comes from options.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // options is optional. Without it, the request goes out with empty headers and query
            // and a timeout of 0.
            if (options != null) {
                // Caller entries come first in the Concat, so on a duplicate key GroupBy keeps the
                // caller's value through First(). headerParams is still empty here, so the result
                // is a new dictionary holding the caller's headers. Keys use the default string
                // comparison, so "Accept" and "accept" stay separate entries.
                if (options.HeaderParams != null)
                	headerParams = options.HeaderParams.Concat(headerParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Query values are merged the same way into a new dictionary, so the caller's
                // QueryParams collection is not the one passed on.
                if (options.QueryParams != null)
                	queryParams = options.QueryParams.Concat(queryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // make the HTTP request
            var httpRequest = new HttpRequest {
                Path = path_,
                Method = Method.DELETE,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                FormParams = formParams,
                FileParams = fileParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };

            // The awaited call goes through the class's serviceRequester. object as the type
            // argument means no model type is asked for the body of this DELETE.
            var response = await serviceRequester.Request<object>(httpRequest);
            // The status is compared as an integer. Anything from 400 upward, such as 404 or 500,
            // becomes an exception carrying the response body.
            if((int) response.StatusCode >= 400) {
                // The message joins the method name with the raw body. The body is also passed
                // separately, so callers can inspect it without parsing the message.
                throw new ApiException((int) response.StatusCode, "Error calling DeleteGroupTagByAccountId: " + response.Content, response.Content);
            }
            else if((int) response.StatusCode == 0) {
                // A status of 0 carries no HTTP code, so the body is not used. The response's
                // ErrorMessage supplies both the message text and the extra detail.
                throw new ApiException((int) response.StatusCode, "Error calling DeleteGroupTagByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }
            // Only statuses 1 to 399 reach this point. The whole response is returned, not just
            // its data, so callers can still read status and headers.
            return response;
        }
        /// <summary>
        /// Get a Group by its unique ID.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async Task<HttpResponse<JalreNo.Admin.Generated.Model.Group>> GetGroup(AdminService.GetGroupRequest request, HttpRequest options = null) {
            // verify the required parameter 'groupId' is set
            if (request.groupId == null)
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroup");

            // Top-level route with a single token: groupId "g7" yields "/groups/g7".
            var path_ = "/groups/{groupId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));

            // These are the same per-call collections as in the delete method. This GET adds
            // nothing of its own to query, header, form or file parameters.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            if (options != null) {
                // The header merge keeps the caller's value on a duplicate key. With no caller
                // headers, the request keeps an empty dictionary rather than null.
                if (options.HeaderParams != null)
                	headerParams = options.HeaderParams.Concat(headerParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null)
                	queryParams = options.QueryParams.Concat(queryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // make the HTTP request
            var httpRequest = new HttpRequest {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                FormParams = formParams,
                FileParams = fileParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };

            // The response is requested typed as Model.Group, so the returned HttpResponse is
            // parameterised on that model.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.Group>(httpRequest);
            // Error mapping matches the other methods: a status of 400 or higher throws with the
            // body, and 0 throws with ErrorMessage.
            if((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling GetGroup: " + response.Content, response.Content);
            }
            else if((int) response.StatusCode == 0) {
                throw new ApiException((int) response.StatusCode, "Error calling GetGroup: " + response.ErrorMessage, response.ErrorMessage);
            }
            // A 2xx or 3xx response is handed back as is, so a 304 or 302 arrives here without an
            // exception.
            return response;
        }
        /// <summary>
        /// Get a Group by unique ID.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async Task<HttpResponse<JalreNo.Admin.Generated.Model.Group>> GetGroupByAccountId(AdminService.GetGroupByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null)
                throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupByAccountId");
            // verify the required parameter 'groupId' is set
            if (request.groupId == null)
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupByAccountId");

            // This is the account-scoped form of the same lookup. With accountId "a1" and groupId
            // "g7", the path is "/accounts/a1/groups/g7". Both checks above must pass first, or no
            // request is built.
            var path_ = "/accounts/{accountId}/groups/{groupId}";
            path_ = path_.Replace("{format}", "json");
                path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            path_ = path_.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));

            // The collections are rebuilt on every call, so nothing from an earlier call carries
            // into this one.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            if (options != null) {
                if (options.HeaderParams != null)
                	headerParams = options.HeaderParams.Concat(headerParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // The query merge mirrors the header merge. Caller query entries are the only
                // query values this request sends.
                if (options.QueryParams != null)
                	queryParams = options.QueryParams.Concat(queryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // make the HTTP request
            var httpRequest = new HttpRequest {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                FormParams = formParams,
                FileParams = fileParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };

            // The result type is Model.Group, the same as in GetGroup; only the route differs.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.Group>(httpRequest);
            if((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupByAccountId: " + response.Content, response.Content);
            }
            else if((int) response.StatusCode == 0) {
                // Status 0 is checked after the 400-and-above branch. The two cannot both hold, so
                // their order does not change which exception is thrown.
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }
            return response;
        }
        /// <summary>
        /// Get the a Member of a Group by providing the Member&#39;s unique ID.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async Task<HttpResponse<JalreNo.Admin.Generated.Model.Member>> GetGroupMember(AdminService.GetGroupMemberRequest request, HttpRequest options = null) {
            // verify the required parameter 'groupId' is set
            if (request.groupId == null)
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupMember");
            // verify the required parameter 'memberId' is set
            if (request.memberId == null)
                throw new ApiException(400, "Missing required parameter 'memberId' when calling GetGroupMember");

            // Two tokens: groupId "g7" and memberId "m2" give "/groups/g7/members/m2". A null
            // memberId is rejected earlier with status 400, before this template is touched.
            var path_ = "/groups/{groupId}/members/{memberId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));
            path_ = path_.Replace("{" + "memberId" + "}", Utils.ParameterToString(request.memberId));

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // When options is null, neither merge runs and TimeoutMilliseconds below falls back to
            // 0.
            if (options != null) {
                if (options.HeaderParams != null)
                	headerParams = options.HeaderParams.Concat(headerParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null)
                	queryParams = options.QueryParams.Concat(queryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // make the HTTP request
            var httpRequest = new HttpRequest {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                FormParams = formParams,
                FileParams = fileParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };

            // The body is requested as Model.Member.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.Member>(httpRequest);
            if((int) response.StatusCode >= 400) {
                // Example: a 404 with body "not found" raises ApiException(404, "Error calling
                // GetGroupMember: not found", "not found").
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupMember: " + response.Content, response.Content);
            }
            else if((int) response.StatusCode == 0) {
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupMember: " + response.ErrorMessage, response.ErrorMessage);
            }
            // The caller receives the full HttpResponse typed on Model.Member.
            return response;
        }
        /// <summary>
        /// Get the a Member of a Group by providing the Member&#39;s unique ID.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async Task<HttpResponse<JalreNo.Admin.Generated.Model.Member>> GetGroupMemberByAccountId(AdminService.GetGroupMemberByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null)
                throw new ApiException(400, "Missing required parameter 'accountId' when calling GetGroupMemberByAccountId");
            // verify the required parameter 'groupId' is set
            if (request.groupId == null)
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupMemberByAccountId");
            // verify the required parameter 'memberId' is set
            if (request.memberId == null)
                throw new ApiException(400, "Missing required parameter 'memberId' when calling GetGroupMemberByAccountId");

            // This is the longest route here, with three tokens. All three are checked for null
            // above in route order, so a request missing several reports the first of accountId,
            // groupId, memberId.
            var path_ = "/accounts/{accountId}/groups/{groupId}/members/{memberId}";
            path_ = path_.Replace("{format}", "json");
                // Each Replace swaps every occurrence of its token, and each token appears once in
                // this template.
                path_ = path_.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            path_ = path_.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));
            path_ = path_.Replace("{" + "memberId" + "}", Utils.ParameterToString(request.memberId));

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            if (options != null) {
                if (options.HeaderParams != null)
                	headerParams = options.HeaderParams.Concat(headerParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null)
                	queryParams = options.QueryParams.Concat(queryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // make the HTTP request
            var httpRequest = new HttpRequest {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                FormParams = formParams,
                FileParams = fileParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };

            // The request is typed as Model.Member, as in GetGroupMember, with the account added
            // to the route.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.Member>(httpRequest);
            if((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupMemberByAccountId: " + response.Content, response.Content);
            }
            else if((int) response.StatusCode == 0) {
                // A 0 status here reports ErrorMessage with the method name
                // GetGroupMemberByAccountId in front.
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupMemberByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }
            // This is returned only when the status is between 1 and 399.
            return response;
        }
        /// <summary>
        /// Get the Tag on a Group, by providing the Tag&#39;s unique ID.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        public async Task<HttpResponse<JalreNo.Admin.Generated.Model.Tag>> GetGroupTag(AdminService.GetGroupTagRequest request, HttpRequest options = null) {
            // verify the required parameter 'groupId' is set
            if (request.groupId == null)
                throw new ApiException(400, "Missing required parameter 'groupId' when calling GetGroupTag");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null)
                throw new ApiException(400, "Missing required parameter 'tagId' when calling GetGroupTag");

            // Top-level tag route: groupId "g7" and tagId "t3" give "/groups/g7/tags/t3". The same
            // route shape under an account is where DeleteGroupTagByAccountId sends its DELETE.
            var path_ = "/groups/{groupId}/tags/{tagId}";
            path_ = path_.Replace("{format}", "json");
            path_ = path_.Replace("{" + "groupId" + "}", Utils.ParameterToString(request.groupId));
            path_ = path_.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // options also supplies the timeout. A caller who wants only a timeout can pass an
            // HttpRequest whose HeaderParams and QueryParams are null, and both merges are
            // skipped.
            if (options != null) {
                if (options.HeaderParams != null)
                	headerParams = options.HeaderParams.Concat(headerParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null)
                	queryParams = options.QueryParams.Concat(queryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // make the HTTP request
            var httpRequest = new HttpRequest {
                Path = path_,
                Method = Method.GET,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                FormParams = formParams,
                FileParams = fileParams,
				TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            };

            // The body is requested as Model.Tag.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.Tag>(httpRequest);
            if((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupTag: " + response.Content, response.Content);
            }
            else if((int) response.StatusCode == 0) {
                // As in every method here, a 0 status throws with ErrorMessage as both text and
                // detail, so callers can handle it like an HTTP error.
                throw new ApiException((int) response.StatusCode, "Error calling GetGroupTag: " + response.ErrorMessage, response.ErrorMessage);
            }
            // The caller receives the full HttpResponse typed on Model.Tag, with status and
            // content intact.
            return response;
        }
    }
}
