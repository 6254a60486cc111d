/*
 * Sends six admin calls over HTTP: three POST requests that create a user under an account or
 * attach a tag to a user, and three DELETE requests that remove a user or a user's tag. Each
 * method first checks the required fields of its request object, then fills the route template and
 * copies any caller-supplied headers and query values. It passes the assembled HttpRequest to the
 * shared serviceRequester and turns error statuses into ApiException. The methods share no state
 * besides serviceRequester, so they can be called in any order.
 */
using System;
using System.Linq;
using RestSharp;

using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {
    public partial class AdminService {
        
        /// <summary>
        /// Create User with Account id Create user with Account id
        /// </summary>
        
        public async System.Threading.Tasks.Task<HttpResponse<JalreNo.Admin.Generated.Model.User>> CreateUserByAccountId(AdminService.CreateUserByAccountIdRequest request, HttpRequest options = null) {
                // The guard runs before any network work, so a missing accountId fails fast with a
                // locally built 400; a null request object itself fails earlier with a
                // NullReferenceException when its member is read.
                if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling CreateUserByAccountId");
                // The body is checked before serialization, so a null model never reaches
                // Utils.Serialize.
                if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling CreateUserByAccountId");
            var path = "/accounts/{accountId}/users";
            path = path.Replace("{format}", "json");
                    // Each occurrence of the placeholder is replaced with
                    // Utils.ParameterToString's output; for an accountId whose text is "a1" the
                    // path becomes "/accounts/a1/users".
                    path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
            
            // These start empty, so only the caller's options can put entries into them.
            var queryParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>();
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            // The model is serialized once, before the options are merged, and the resulting
            // string is sent as PostBody.
            String postBody = Utils.Serialize(request.body); // http body (model) parameter
            if (options != null) {
                if (options.HeaderParams != null) {
                    // Concat followed by GroupBy and First keeps the first value seen for each
                    // key, so locally built entries would win over the caller's; for example,
                    // local {"A":"1"} with options {"A":"2"} yields {"A":"1"}. The local
                    // dictionary is empty here, so the result is a new dictionary holding the
                    // caller's headers.
                    headerParams = headerParams
                        .Concat(options.HeaderParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
                // Query values follow the same first-wins merge, and keys are matched with the
                // default case-sensitive string comparison.
                if (options.QueryParams != null) {
                    queryParams = queryParams
                        .Concat(options.QueryParams)
                        .GroupBy(d => d.Key)
                        .ToDictionary(d => d.Key, d => d.First().Value);
                }
            }

            // The awaited call carries the filled path, POST, the merged dictionaries and the
            // serialized body. When no options are given the timeout is 0, and the requester
            // decides what that means.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.User>(
                new HttpRequest{
                    Path = path,
                    Method = Method.POST,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        });

            // Any status of 400 or above becomes an ApiException that carries the code and the raw
            // response content; a 409, for instance, throws with 409 and the server's body text.
            if ((int)response.StatusCode >= 400) {
                    throw new ApiException ((int)response.StatusCode, "Error calling CreateUserByAccountId: " + response.Content, response.Content);
                }
            // A status of 0 is also treated as a failure, but this exception reports ErrorMessage
            // instead of Content. The two checks never overlap, so their order does not matter.
            if ((int)response.StatusCode == 0) {
                    throw new ApiException ((int)response.StatusCode, "Error calling CreateUserByAccountId: " + response.ErrorMessage, response.ErrorMessage);
                }

            // Only statuses 1 through 399 reach this return, and that includes 3xx codes. The
            // caller gets the whole HttpResponse, not just the User model.
            return response;
        }
        
        /// <summary>
        /// Add Tag to the User Add Tag to the User
        /// </summary>
        
        public async System.Threading.Tasks.Task<HttpResponse<JalreNo.Admin.Generated.Model.Tag>> CreateUserTag(AdminService.CreateUserTagRequest request, HttpRequest options = null) {
                // userId is checked before body, so when both are missing the exception names
                // userId.
                if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling CreateUserTag");
                if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling CreateUserTag");
            // This route is scoped only by user. CreateUserTagByAccountId sends the same kind of
            // body under an account-scoped route.
            var path = "/users/{userId}/tags";
            path = path.Replace("{format}", "json");
                    // The user id is placed into the path with no other encoding step visible here
                    // beyond what ParameterToString applies.
                    path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));
            
            var queryParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>();
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            String postBody = Utils.Serialize(request.body); // http body (model) parameter
            // With options null both merges are skipped, and the request goes out with empty
            // header and query dictionaries.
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

            // The response is typed as Tag, so the requester is asked to read the reply as that
            // model.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.Tag>(
                new HttpRequest{
                    Path = path,
                    Method = Method.POST,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        });

            // A failed status throws here, so callers never see an error response returned
            // normally.
            if ((int)response.StatusCode >= 400) {
                    throw new ApiException ((int)response.StatusCode, "Error calling CreateUserTag: " + response.Content, response.Content);
                }
            if ((int)response.StatusCode == 0) {
                    throw new ApiException ((int)response.StatusCode, "Error calling CreateUserTag: " + response.ErrorMessage, response.ErrorMessage);
                }

            // The returned response holds the status code, the content and the typed Tag.
            return response;
        }
        
        /// <summary>
        /// Add a Tag Add a Tag to the User
        /// </summary>
        
        public async System.Threading.Tasks.Task<HttpResponse<JalreNo.Admin.Generated.Model.Tag>> CreateUserTagByAccountId(AdminService.CreateUserTagByAccountIdRequest request, HttpRequest options = null) {
                // The checks run in order (accountId, then userId, then body), and the first
                // missing one decides the message.
                if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling CreateUserTagByAccountId");
                if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling CreateUserTagByAccountId");
                if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling CreateUserTagByAccountId");
            // Two placeholders are filled in turn, so the account must be resolved before the user
            // within the same path.
            var path = "/accounts/{accountId}/users/{userId}/tags";
            path = path.Replace("{format}", "json");
                    path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                    // This replace runs on the already-substituted path, so if the accountId text
                    // itself contained "{userId}", that text would be replaced as well.
                    path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));
            
            var queryParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>();
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            // The body is serialized only after all three required fields have passed their
            // checks.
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

            // This request differs from CreateUserTag's only in its path; the method, merge rules
            // and timeout handling are the same.
            var response = await serviceRequester.Request<JalreNo.Admin.Generated.Model.Tag>(
                new HttpRequest{
                    Path = path,
                    Method = Method.POST,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        });

            // The method name in the message is how callers tell apart failures from the two
            // tag-creating calls.
            if ((int)response.StatusCode >= 400) {
                    throw new ApiException ((int)response.StatusCode, "Error calling CreateUserTagByAccountId: " + response.Content, response.Content);
                }
            if ((int)response.StatusCode == 0) {
                    throw new ApiException ((int)response.StatusCode, "Error calling CreateUserTagByAccountId: " + response.ErrorMessage, response.ErrorMessage);
                }

            return response;
        }
        
        /// <summary>
        /// Delete User Delete user
        /// </summary>
        
        public async System.Threading.Tasks.Task<HttpResponse<object>> DeleteUser(AdminService.DeleteUserRequest request, HttpRequest options = null) {
                // DELETE carries no body, so userId is the only required field.
                if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling DeleteUser");
            var path = "/users/{userId}";
            path = path.Replace("{format}", "json");
                    // With a userId of "u7" the path becomes "/users/u7".
                    path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));
            
            var queryParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>();
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            // Callers add headers and query values through options, just as for the POST calls,
            // because nothing else fills these dictionaries.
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

            // PostBody is not set in this initializer, so the HttpRequest keeps its default for
            // that property.
            var response = await serviceRequester.Request<object>(
                new HttpRequest{
                    Path = path,
                    Method = Method.DELETE,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        });

            // The same error mapping applies, so a 404 for an unknown user throws an ApiException
            // instead of returning.
            if ((int)response.StatusCode >= 400) {
                    throw new ApiException ((int)response.StatusCode, "Error calling DeleteUser: " + response.Content, response.Content);
                }
            if ((int)response.StatusCode == 0) {
                    throw new ApiException ((int)response.StatusCode, "Error calling DeleteUser: " + response.ErrorMessage, response.ErrorMessage);
                }

            // The response is typed as object because this call has no specific model for the
            // reply.
            return response;
        }
        
        /// <summary>
        /// Delete User by account id Delete user by account id
        /// </summary>
        
        public async System.Threading.Tasks.Task<HttpResponse<object>> DeleteUserByAccountId(AdminService.DeleteUserByAccountIdRequest request, HttpRequest options = null) {
                // The account id is checked first, and the exception is raised without contacting
                // the server.
                if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling DeleteUserByAccountId");
                if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling DeleteUserByAccountId");
            // This is the account-scoped variant of DeleteUser and needs both ids in the route.
            var path = "/accounts/{accountId}/users/{userId}";
            path = path.Replace("{format}", "json");
                    path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                    // After both replacements, accountId "a1" and userId "u7" give
                    // "/accounts/a1/users/u7".
                    path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));
            
            var queryParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>();
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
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

            // Same DELETE shape as DeleteUser; only the path changes.
            var response = await serviceRequester.Request<object>(
                new HttpRequest{
                    Path = path,
                    Method = Method.DELETE,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        });

            // Error content from the server is kept both in the message and as a separate
            // argument, so callers can inspect it.
            if ((int)response.StatusCode >= 400) {
                    throw new ApiException ((int)response.StatusCode, "Error calling DeleteUserByAccountId: " + response.Content, response.Content);
                }
            // Status 0 reports ErrorMessage, which comes from the response object and not from the
            // server's body.
            if ((int)response.StatusCode == 0) {
                    throw new ApiException ((int)response.StatusCode, "Error calling DeleteUserByAccountId: " + response.ErrorMessage, response.ErrorMessage);
                }

            return response;
        }
        
        /// <summary>
        /// Delete Tag from the User Delete Tag from the User
        /// </summary>
        
        public async System.Threading.Tasks.Task<HttpResponse<object>> DeleteUserTag(AdminService.DeleteUserTagRequest request, HttpRequest options = null) {
                // Both ids are required because the route names a specific tag on a specific user.
                if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling DeleteUserTag");
                if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling DeleteUserTag");
            // tagId is the second placeholder and is filled after userId.
            var path = "/users/{userId}/tags/{tagId}";
            path = path.Replace("{format}", "json");
                    path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));
                    // With userId "u7" and tagId "t3" the path becomes "/users/u7/tags/t3".
                    path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));
            
            var queryParams = new System.Collections.Generic.Dictionary<String, String>();
            var headerParams = new System.Collections.Generic.Dictionary<String, String>();
            var formParams = new System.Collections.Generic.Dictionary<String, String>();
            var fileParams = new System.Collections.Generic.Dictionary<String, FileParameter>();
            // Options are optional; when they are given, their headers and query values are copied
            // in before sending.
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

            // The timeout comes from options when present and is otherwise 0, as in every method
            // here.
            var response = await serviceRequester.Request<object>(
                new HttpRequest{
                    Path = path,
                    Method = Method.DELETE,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
        });

            // Statuses of 400 or above throw, so a tag that is already gone surfaces as an
            // exception if the server reports it that way.
            if ((int)response.StatusCode >= 400) {
                    throw new ApiException ((int)response.StatusCode, "Error calling DeleteUserTag: " + response.Content, response.Content);
                }
            if ((int)response.StatusCode == 0) {
                    throw new ApiException ((int)response.StatusCode, "Error calling DeleteUserTag: " + response.ErrorMessage, response.ErrorMessage);
                }

            // On success the object-typed response is returned for the caller to check its status
            // or content.
            return response;
        }
        
    }
}
