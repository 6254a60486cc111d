using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {
    
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class AdminService {
        
        /// <summary>
        /// Gets users along with their associated tags across all accounts.
        /// </summary>
        /// <exception cref="JalreNo.Admin.Generated.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="skip">Number of records to skip before returning results.</param>
        /// <param name="top">Maximum number of records to return.</param>
        /// <param name="skipToken">Specified when there are more results to return. To page through the records, set the value of this parameter to the value of the skipToken property in the previous return value.</param>
        /// <param name="skipTokenTimeout">Time to live in ms of skipToken expiration.</param>
        /// <param name="filter">Filters returned records to those that match the specified filter expression.</param>
        /// <param name="search">Filters returned records to those containing the specified text.</param>
        /// <param name="searchKeys">An array of keys that specifies which key value(s) to use in a search.</param>
        /// <returns>UserCollection</returns>
        public async System.Threading.Tasks.Task<HttpResponse<UserCollection>> GetUsersWithTags(AdminService.GetUsersWithTagsRequest request, HttpRequest options=null) {
            // create path and map variables
            var path = "/users/tags".Replace("{format}","json");

            // No files or form fields are sent on this endpoint. The empty dictionaries are still
            // passed so the requester always gets non-null collections.
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();

            // Starts empty. Headers come only from options, which this method never adds to.
            var headerParams = new Dictionary<string, string>();
            // Filled from the request first, so on a clashing key in the merge below the request's
            // value is kept.
            var queryParams = new Dictionary<string, string>();

            // Each paging and search value is sent only when set, so a null leaves the key out of
            // the query and the server applies its own default. A null request throws
            // NullReferenceException here, before any call is made.
            if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
            if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            // This key is sent without the "$" prefix the other paging keys carry, and the server
            // receives it exactly as written.
            if (request.skipTokenTimeout != null) queryParams.Add("skipTokenTimeout", Utils.ParameterToString(request.skipTokenTimeout)); // query parameter
            if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
            if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search)); // query parameter
            if (request.searchKeys != null) queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys)); // query parameter
            
            // Query parameters from options are merged, but header parameters replace the local
            // dictionary wholesale. Any header added above this block would be lost whenever
            // options carries headers.
            if (options != null)
            {
                // add header parameter, if any
                if (options.HeaderParams != null)
                    headerParams = options.HeaderParams.ToDictionary(d => d.Key, d => d.Value);
                // add query parameter, if any
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams)
                      .GroupBy(d => d.Key)
                      .ToDictionary(d => d.Key, d => d.First().Value);
            }

            // With no options the timeout passed on is 0. Whatever 0 means is decided by
            // serviceRequester, not here.
            HttpResponse<UserCollection> userCollection = await serviceRequester.Request<UserCollection>(new HttpRequest(){Path = path,
                                                             Method = Method.GET,
                                                             HeaderParams = headerParams,
                                                             QueryParams = queryParams,
                                                             FormParams = formParams,
                                                             FileParams = fileParams,
                                                             TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds});

            // Codes of 400 and up are thrown with the response body as the message. Codes from 1
            // to 399, including redirects, are returned to the caller as success.
            if (((int)userCollection.StatusCode) >= 400) {
                // The response content goes into both the message and the exception's data, so
                // callers can parse the server's error body.
                throw new ApiException ((int)userCollection.StatusCode, "Error calling GetUsersWithTags: " + userCollection.Content, userCollection.Content);
            } else if (((int)userCollection.StatusCode) == 0) {
                // A status of 0 means no HTTP response arrived, such as on a connection failure or
                // timeout. There is no body to report, so the transport error message is used
                // instead.
                throw new ApiException ((int)userCollection.StatusCode, "Error calling GetUsersWithTags: " + userCollection.ErrorMessage, userCollection.ErrorMessage);
            }
            // Only responses that passed both checks reach here, so the caller never needs to test
            // for 0 or 4xx/5xx itself.
            return userCollection;
        }
        /// <summary>
        /// Gets users along with their associated tags for a given account.
        /// </summary>
        /// <exception cref="JalreNo.Admin.Generated.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId">Unique identifier for an account.</param>
        /// <param name="skip">Number of records to skip before returning results.</param>
        /// <param name="top">Maximum number of records to return.</param>
        /// <param name="skipToken">Specified when there are more results to return. To page through the records, set the value of this parameter to the value of the skipToken property in the previous return value.</param>
        /// <param name="filter">Filters returned records to those that match the specified filter expression.</param>
        /// <param name="search">Filters returned records to those containing the specified text.</param>
        /// <param name="searchKeys">An array of keys that specifies which key value(s) to use in a search.</param>
        /// <returns>UserCollection</returns>
        public async System.Threading.Tasks.Task<HttpResponse<UserCollection>> GetUsersWithTagsByAccountId(AdminService.GetUsersWithTagsByAccountIdRequest request, HttpRequest options=null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling GetUsersWithTagsByAccountId");
            // create path and map variables
            var path = "/accounts/{accountId}/users/tags".Replace("{format}","json").Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));

            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();

            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();

            if (request.skip != null) queryParams.Add("$skip", Utils.ParameterToString(request.skip)); // query parameter
            if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
            if (request.search != null) queryParams.Add("$search", Utils.ParameterToString(request.search)); // query parameter
            if (request.searchKeys != null) queryParams.Add("$searchKeys", Utils.ParameterToString(request.searchKeys)); // query parameter
            
            // The merge keeps the first value per key, and the request's own parameters are
            // concatenated first. With request.top = 10 and options {"$top":"50","x":"1"}, the
            // result is $top=10 and x=1.
            if (options != null)
            {
                // add header parameter, if any
                if (options.HeaderParams != null)
                    headerParams = options.HeaderParams.ToDictionary(d => d.Key, d => d.Value);
                // add query parameter, if any
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams)
                      .GroupBy(d => d.Key)
                      .ToDictionary(d => d.Key, d => d.First().Value);
            }

            // Sent as GET with only path and query, so form and file parameters stay empty.
            HttpResponse<UserCollection> userCollection = await serviceRequester.Request<UserCollection>(new HttpRequest(){Path = path,
                                                             Method = Method.GET,
                                                             HeaderParams = headerParams,
                                                             QueryParams = queryParams,
                                                             FormParams = formParams,
                                                             FileParams = fileParams,
                                                             TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds});

            // 4xx and 5xx throw with the body. 1xx to 3xx return normally.
            if (((int)userCollection.StatusCode) >= 400) {
                throw new ApiException ((int)userCollection.StatusCode, "Error calling GetUsersWithTagsByAccountId: " + userCollection.Content, userCollection.Content);
            } else if (((int)userCollection.StatusCode) == 0) {
                throw new ApiException ((int)userCollection.StatusCode, "Error calling GetUsersWithTagsByAccountId: " + userCollection.ErrorMessage, userCollection.ErrorMessage);
            }
            return userCollection;
        }
        /// <summary>
        /// Patches users across all accounts.
        /// </summary>
        /// <exception cref="JalreNo.Admin.Generated.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">User patch request.</param>
        /// <returns>UserPatchResponse</returns>
        public async System.Threading.Tasks.Task<HttpResponse<UserPatchResponse>> PatchUsers(AdminService.PatchUsersRequest request, HttpRequest options=null) {
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling PatchUsers");
            // create path and map variables
            var path = "/users".Replace("{format}","json");

            // The body is serialized before the request is built. A serialization failure throws
            // here, before anything is sent.
            string postBody = Utils.Serialize(request.body);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();

            // Only headers from options are sent. No endpoint-specific header is set.
            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();

            
            // Query parameters come only from options here, since this endpoint defines none. The
            // grouping therefore just copies them.
            if (options != null)
            {
                // add header parameter, if any
                if (options.HeaderParams != null)
                    headerParams = options.HeaderParams.ToDictionary(d => d.Key, d => d.Value);
                // add query parameter, if any
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams)
                      .GroupBy(d => d.Key)
                      .ToDictionary(d => d.Key, d => d.First().Value);
            }

            // PATCH with a JSON body. The response still goes through the status checks below
            // before being returned.
            HttpResponse<UserPatchResponse> userPatchResponse = await serviceRequester.Request<UserPatchResponse>(new HttpRequest(){Path = path,
                                                             Method = Method.PATCH,
                                                             HeaderParams = headerParams,
                                                             QueryParams = queryParams,
                                                             PostBody = postBody,
                                                             FormParams = formParams,
                                                             FileParams = fileParams,
                                                             TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds});

            // 4xx and 5xx throw with the response content. Any other non-zero code is returned.
            if (((int)userPatchResponse.StatusCode) >= 400) {
                throw new ApiException ((int)userPatchResponse.StatusCode, "Error calling PatchUsers: " + userPatchResponse.Content, userPatchResponse.Content);
            } else if (((int)userPatchResponse.StatusCode) == 0) {
                throw new ApiException ((int)userPatchResponse.StatusCode, "Error calling PatchUsers: " + userPatchResponse.ErrorMessage, userPatchResponse.ErrorMessage);
            }
            return userPatchResponse;
        }
        /// <summary>
        /// Patches users for a given account.
        /// </summary>
        /// <exception cref="JalreNo.Admin.Generated.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId">Unique identifier for an account.</param>
        /// <param name="body">User patch request.</param>
        /// <returns>UserPatchResponse</returns>
        public async System.Threading.Tasks.Task<HttpResponse<UserPatchResponse>> PatchUsersByAccountId(AdminService.PatchUsersByAccountIdRequest request, HttpRequest options=null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling PatchUsersByAccountId");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling PatchUsersByAccountId");
            // create path and map variables
            var path = "/accounts/{accountId}/users".Replace("{format}","json").Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));

            // The body is required and was checked above, so Serialize is never given a null from
            // this method.
            string postBody = Utils.Serialize(request.body);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();

            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();

            
            // Request-side query parameters are empty, so options' values are used unchanged. The
            // headers are copied from options.
            if (options != null)
            {
                // add header parameter, if any
                if (options.HeaderParams != null)
                    headerParams = options.HeaderParams.ToDictionary(d => d.Key, d => d.Value);
                // add query parameter, if any
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams)
                      .GroupBy(d => d.Key)
                      .ToDictionary(d => d.Key, d => d.First().Value);
            }

            // The accountId was substituted into the path above. The body set of users is sent as
            // PATCH.
            HttpResponse<UserPatchResponse> userPatchResponse = await serviceRequester.Request<UserPatchResponse>(new HttpRequest(){Path = path,
                                                             Method = Method.PATCH,
                                                             HeaderParams = headerParams,
                                                             QueryParams = queryParams,
                                                             PostBody = postBody,
                                                             FormParams = formParams,
                                                             FileParams = fileParams,
                                                             TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds});

            // Same error rule as the other calls: 400 and above throw with the body.
            if (((int)userPatchResponse.StatusCode) >= 400) {
                throw new ApiException ((int)userPatchResponse.StatusCode, "Error calling PatchUsersByAccountId: " + userPatchResponse.Content, userPatchResponse.Content);
            } else if (((int)userPatchResponse.StatusCode) == 0) {
                throw new ApiException ((int)userPatchResponse.StatusCode, "Error calling PatchUsersByAccountId: " + userPatchResponse.ErrorMessage, userPatchResponse.ErrorMessage);
            }
            return userPatchResponse;
        }
        /// <summary>
        /// Resets the password for userId. System generates a tempory password based on the password policy for the account. Permission is determined to the account policy &amp; the initiator.
        /// </summary>
        /// <exception cref="JalreNo.Admin.Generated.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">Unique identifier for a user.</param>
        /// <param name="body">An parameter that specifies the user/account password policy type. Values include \&quot;GUAC\&quot; &amp; \&quot;Account\&quot; for specifying how the temporary password is to be derived for this reset.</param>
        /// <returns>UserCollection</returns>
        public async System.Threading.Tasks.Task<HttpResponse<UserCollection>> ResetUserPassword(AdminService.ResetUserPasswordRequest request, HttpRequest options=null) {
            // verify the required parameter 'userId' is set
            if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling ResetUserPassword");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling ResetUserPassword");
            // create path and map variables
            var path = "/users/{userId}/password".Replace("{format}","json").Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));

            // The body selects how the temporary password is derived. It is required and
            // serialized as JSON.
            string postBody = Utils.Serialize(request.body);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();

            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();

            
            // Headers are taken from options only. Query parameters come only from options, since
            // the endpoint has none.
            if (options != null)
            {
                // add header parameter, if any
                if (options.HeaderParams != null)
                    headerParams = options.HeaderParams.ToDictionary(d => d.Key, d => d.Value);
                // add query parameter, if any
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams)
                      .GroupBy(d => d.Key)
                      .ToDictionary(d => d.Key, d => d.First().Value);
            }

            // PUT to the user's password path. The response is typed as UserCollection.
            HttpResponse<UserCollection> userCollection = await serviceRequester.Request<UserCollection>(new HttpRequest(){Path = path,
                                                             Method = Method.PUT,
                                                             HeaderParams = headerParams,
                                                             QueryParams = queryParams,
                                                             PostBody = postBody,
                                                             FormParams = formParams,
                                                             FileParams = fileParams,
                                                             TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds});

            // 4xx and 5xx throw with the server's content.
            if (((int)userCollection.StatusCode) >= 400) {
                throw new ApiException ((int)userCollection.StatusCode, "Error calling ResetUserPassword: " + userCollection.Content, userCollection.Content);
            } else if (((int)userCollection.StatusCode) == 0) {
                throw new ApiException ((int)userCollection.StatusCode, "Error calling ResetUserPassword: " + userCollection.ErrorMessage, userCollection.ErrorMessage);
            }
            return userCollection;
        }
        /// <summary>
        /// Initiates sending a user's access code.
        /// </summary>
        /// <exception cref="JalreNo.Admin.Generated.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">Unique identifier for a user.</param>
        /// <param name="body">An parameter that specifies the email address that will recieve the access code.</param>
        /// <returns>Object</returns>
        public async System.Threading.Tasks.Task<HttpResponse<object>> SendUserAccessCode(AdminService.SendUserAccessCodeRequest request, HttpRequest options=null) {
            // verify the required parameter 'userId' is set
            if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling SendUserAccessCode");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling SendUserAccessCode");
            // create path and map variables
            var path = "/users/{userId}/accessCode".Replace("{format}","json").Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));

            // The body carries the recipient e-mail. It is required and serialized as JSON.
            string postBody = Utils.Serialize(request.body);
            Dictionary<String, FileParameter> fileParams = new Dictionary<String, FileParameter>();
            Dictionary<String, String> formParams = new Dictionary<String, String>();

            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();

            
            // Headers come from options only, and query parameters only from options.
            if (options != null)
            {
                // add header parameter, if any
                if (options.HeaderParams != null)
                    headerParams = options.HeaderParams.ToDictionary(d => d.Key, d => d.Value);
                // add query parameter, if any
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams)
                      .GroupBy(d => d.Key)
                      .ToDictionary(d => d.Key, d => d.First().Value);
            }

            // POST with an untyped result. The response body is deserialized as object.
            HttpResponse<object> o = await serviceRequester.Request<object>(new HttpRequest(){Path = path,
                                                             Method = Method.POST,
                                                             HeaderParams = headerParams,
                                                             QueryParams = queryParams,
                                                             PostBody = postBody,
                                                             FormParams = formParams,
                                                             FileParams = fileParams,
                                                             TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds});

            // 4xx and 5xx throw with the content.
            if (((int)o.StatusCode) >= 400) {
                throw new ApiException ((int)o.StatusCode, "Error calling SendUserAccessCode: " + o.Content, o.Content);
            } else if (((int)o.StatusCode) == 0) {
                throw new ApiException ((int)o.StatusCode, "Error calling SendUserAccessCode: " + o.ErrorMessage, o.ErrorMessage);
            }
            return o;
        }
    }
}
