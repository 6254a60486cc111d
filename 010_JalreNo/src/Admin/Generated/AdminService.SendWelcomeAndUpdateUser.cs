/*
 * Turns typed request objects into HTTP calls for six endpoints: two POSTs that send welcome
 * messages and four PUTs that replace a user or one of a user's tags, either directly or under an
 * account. Each method runs the same steps. It rejects any missing required field with a 400
 * ApiException before any network work, fills the route template and builds fresh parameter
 * dictionaries. It then serializes the body, folds in headers and query values from the optional
 * options object, and sends everything through the class's serviceRequester. A status of 0, or 400
 * and above, becomes an ApiException; any other status, redirects included, is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;
using JalreNo.Admin.Generated.Model;

namespace JalreNo.Admin.Generated {

    public partial class AdminService {

        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Request parameters</param>
        /// <param name="options">Optional, can be null</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<HttpResponse<object>> SendWelcomeByAccountId(SendWelcomeByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling SendWelcomeByAccountId");
            // verify the required parameter 'email' is set
            if (request.email == null) throw new ApiException(400, "Missing required parameter 'email' when calling SendWelcomeByAccountId");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling SendWelcomeByAccountId");
            

            // Braced segments are placeholders that the Replace calls below fill from the request;
            // the request object itself must be non-null, since the checks above read its members.
            var path = "/accounts/{accountId}/welcome";
            // Replace swaps every occurrence and returns the string unchanged when the token is
            // absent, as here, because this template has no {format} segment.
            path = path.Replace("{" + "format" + "}", "json");
                // If Utils.ParameterToString gives "42" for the account id, the path becomes
                // /accounts/42/welcome.
                path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));

            // Created per call, so nothing leaks between requests; the options merge below may
            // swap these for new dictionaries.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            // Form and file collections stay empty here but are still passed, so the outgoing
            // request carries non-null collections.
            var fileParams = new Dictionary<string, FileParameter>();
            // Filled just below from the serialized body.
            object postBody = null;

            // Email goes in the query string, not the path or body, and is added before the
            // options merge so it takes precedence over an "email" key in options.
            if (request.email != null) queryParams.Add("email", Utils.ParameterToString(request.email)); // query parameter
            
            // http body (model) parameter
            postBody = Utils.Serialize(request.body);

            // Concat puts this method's entries first, GroupBy makes one group per key and First
            // keeps the earliest value, so on a duplicate key the method's value wins and the
            // option's is dropped. ToDictionary builds a new dictionary and leaves options'
            // collections as they were. Null options, or null collections on it, skip the merge.
            if (options != null) {
                        // add default header, if any
            if (options.HeaderParams != null)
                headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                        // add default query parameter, if any
            if (options.QueryParams != null)
                queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

            }

            // A new HttpRequest is built instead of reusing options, so only its headers, query
            // values and timeout are carried over; with no options the timeout is default(int),
            // which is 0.
            HttpResponse<object> response = await serviceRequester.Request<object>(
                new HttpRequest {
                    Path = path,
                    Method = Method.POST,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default (int) : options.TimeoutMilliseconds,
                }
            );
            
            // The status is compared as an integer: 404 or 500 throw here with the response body,
            // while 200 or 302 fall through and are returned.
            if ((int) response.StatusCode >= 400) {
                // Content appears in the message and again as a separate argument, so a caller can
                // read the raw error body apart from the text.
                throw new ApiException((int) response.StatusCode, "Error calling SendWelcomeByAccountId: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // Zero means no HTTP status was obtained, so the requester's ErrorMessage is
                // reported in place of Content.
                throw new ApiException((int) response.StatusCode, "Error calling SendWelcomeByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }

            // The type argument is object, so callers get no specific model and read status or
            // content from the response.
            return  response;
        }

        /// <summary>
        /// Sends a welcome email to the user identified by the `userId`.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Request parameters</param>
        /// <param name="options">Optional, can be null</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<HttpResponse<object>> SendWelcomeToUserByAccountId(SendWelcomeToUserByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling SendWelcomeToUserByAccountId");
            // verify the required parameter 'userId' is set
            if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling SendWelcomeToUserByAccountId");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling SendWelcomeToUserByAccountId");
            

            // Both placeholders come from fields checked non-null above, so neither is left
            // unfilled.
            var path = "/accounts/{accountId}/users/{userId}/welcome";
            path = path.Replace("{" + "format" + "}", "json");
                path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                // Placeholders are filled in template order; with ParameterToString giving "42"
                // and "7", the result is /accounts/42/users/7/welcome.
                path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));

            // No query values come from the request here, so after the merge this map holds only
            // what options supplies.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;
            
            // http body (model) parameter
            postBody = Utils.Serialize(request.body);

            // Both local header and query maps are empty at this point, so options' entries pass
            // through the merge as given.
            if (options != null) {
                        // add default header, if any
            if (options.HeaderParams != null)
                headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                        // add default query parameter, if any
            if (options.QueryParams != null)
                queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

            }

            // POST carrying only the serialized body as content, since form and file maps stay
            // empty.
            HttpResponse<object> response = await serviceRequester.Request<object>(
                new HttpRequest {
                    Path = path,
                    Method = Method.POST,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default (int) : options.TimeoutMilliseconds,
                }
            );
            
            // Same rule as the other calls: 400 and above throws with the body, and anything from
            // 1 to 399 is returned.
            if ((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling SendWelcomeToUserByAccountId: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // A status of 0 carries no server body, hence ErrorMessage.
                throw new ApiException((int) response.StatusCode, "Error calling SendWelcomeToUserByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }

            // Untyped result, as with the account-level welcome call.
            return  response;
        }

        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Request parameters</param>
        /// <param name="options">Optional, can be null</param>
        /// <returns>User</returns>
        public async System.Threading.Tasks.Task<HttpResponse<User>> UpdateUser(UpdateUserRequest request, HttpRequest options = null) {
            // verify the required parameter 'userId' is set
            if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling UpdateUser");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateUser");
            

            // User route with no account segment; UpdateUserByAccountId reaches the same kind of
            // resource under an account.
            var path = "/users/{userId}";
            // No {format} segment here either, so this call leaves the path unchanged.
            path = path.Replace("{" + "format" + "}", "json");
                // If ParameterToString gives "7", the path becomes /users/7.
                path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));

            // Only body content is sent; the query and header maps are filled solely from options
            // in the merge below.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;
            
            // http body (model) parameter
            postBody = Utils.Serialize(request.body);

            // On a key clash the earlier entry wins, but both local maps are empty, so options'
            // values decide.
            if (options != null) {
                        // add default header, if any
            if (options.HeaderParams != null)
                headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                        // add default query parameter, if any
            if (options.QueryParams != null)
                queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

            }

            // PUT sending the whole serialized body; the User type argument sets the model type
            // carried by the returned response.
            HttpResponse<User> response = await serviceRequester.Request<User>(
                new HttpRequest {
                    Path = path,
                    Method = Method.PUT,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default (int) : options.TimeoutMilliseconds,
                }
            );
            
            // A failed update surfaces as an ApiException carrying the status code, for example
            // 404 for an unknown user id.
            if ((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUser: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // A zero status gives no HTTP response details, so the requester's own message is
                // used.
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUser: " + response.ErrorMessage, response.ErrorMessage);
            }

            // Only statuses 1 to 399 reach this line.
            return  response;
        }

        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Request parameters</param>
        /// <param name="options">Optional, can be null</param>
        /// <returns>User</returns>
        public async System.Threading.Tasks.Task<HttpResponse<User>> UpdateUserByAccountId(UpdateUserByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling UpdateUserByAccountId");
            // verify the required parameter 'userId' is set
            if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling UpdateUserByAccountId");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateUserByAccountId");
            

            // Account-scoped version of the plain user update; the three required-field checks
            // above must all pass first.
            var path = "/accounts/{accountId}/users/{userId}";
            path = path.Replace("{" + "format" + "}", "json");
                path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                // With ParameterToString giving "42" and "7", the path becomes
                // /accounts/42/users/7.
                path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));

            // Fresh maps per call; nothing from an earlier call's options remains here.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;
            
            // http body (model) parameter
            postBody = Utils.Serialize(request.body);

            // Null options or null option maps leave the empty local maps as they are, so the
            // request goes out with no extra headers or query values.
            if (options != null) {
                        // add default header, if any
            if (options.HeaderParams != null)
                headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                        // add default query parameter, if any
            if (options.QueryParams != null)
                queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

            }

            // Same User type argument and PUT method as UpdateUser; only the path differs.
            HttpResponse<User> response = await serviceRequester.Request<User>(
                new HttpRequest {
                    Path = path,
                    Method = Method.PUT,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default (int) : options.TimeoutMilliseconds,
                }
            );
            
            // The error body is kept in the exception so callers can see why the server rejected
            // the update.
            if ((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUserByAccountId: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // Zero status: the request got no HTTP status, so ErrorMessage explains the
                // failure.
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUserByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }

            // The typed response is returned as-is after the status checks.
            return  response;
        }

        /// <summary>
        /// Updates a Tag from a User COMPLETELY, all fields are required!
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Request parameters</param>
        /// <param name="options">Optional, can be null</param>
        /// <returns>Tag</returns>
        public async System.Threading.Tasks.Task<HttpResponse<Tag>> UpdateUserTag(UpdateUserTagRequest request, HttpRequest options = null) {
            // verify the required parameter 'userId' is set
            if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling UpdateUserTag");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling UpdateUserTag");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateUserTag");
            

            // Two placeholders: the user first, then the tag under it.
            var path = "/users/{userId}/tags/{tagId}";
            path = path.Replace("{" + "format" + "}", "json");
                // Each Replace acts on the result of the previous one, so the order of these calls
                // follows the order of segments in the template.
                path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));
                // With "7" and "3" from ParameterToString, the path becomes /users/7/tags/3.
                path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

            // No query, form or file values come from the request; the body alone carries the tag
            // fields.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            // Set just below from request.body, already checked non-null.
            object postBody = null;
            
            // http body (model) parameter
            postBody = Utils.Serialize(request.body);

            // Options supply any extra headers or query values; on a key clash the earlier entry
            // wins, and the local maps are empty here.
            if (options != null) {
                        // add default header, if any
            if (options.HeaderParams != null)
                headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                        // add default query parameter, if any
            if (options.QueryParams != null)
                queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

            }

            // PUT with the Tag type argument, so the response is typed for a tag model.
            HttpResponse<Tag> response = await serviceRequester.Request<Tag>(
                new HttpRequest {
                    Path = path,
                    Method = Method.PUT,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default (int) : options.TimeoutMilliseconds,
                }
            );
            
            // 400 and above throws, e.g. a 422 from an incomplete tag body surfaces here with the
            // server's message.
            if ((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUserTag: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // Status 0 reports the requester's ErrorMessage, not the body.
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUserTag: " + response.ErrorMessage, response.ErrorMessage);
            }

            // Returned unchanged for statuses 1 to 399.
            return  response;
        }

        /// <summary>
        /// Updates a Tag COMPLETELY, all fields are required!
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">Request parameters</param>
        /// <param name="options">Optional, can be null</param>
        /// <returns>Tag</returns>
        public async System.Threading.Tasks.Task<HttpResponse<Tag>> UpdateUserTagByAccountId(UpdateUserTagByAccountIdRequest request, HttpRequest options = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling UpdateUserTagByAccountId");
            // verify the required parameter 'userId' is set
            if (request.userId == null) throw new ApiException(400, "Missing required parameter 'userId' when calling UpdateUserTagByAccountId");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling UpdateUserTagByAccountId");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateUserTagByAccountId");
            

            // Three placeholders, all from fields checked non-null above, so all three get filled.
            var path = "/accounts/{accountId}/users/{userId}/tags/{tagId}";
            path = path.Replace("{" + "format" + "}", "json");
                path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId));
                path = path.Replace("{" + "userId" + "}", Utils.ParameterToString(request.userId));
                // With "42", "7" and "3" from ParameterToString, the result is
                // /accounts/42/users/7/tags/3.
                path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId));

            // Same per-call maps as the other methods; only the body comes from the request.
            var queryParams = new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();
            object postBody = null;
            
            // http body (model) parameter
            postBody = Utils.Serialize(request.body);

            // Same first-key-wins merge; a caller's headers and query values pass through because
            // nothing local competes with them.
            if (options != null) {
                        // add default header, if any
            if (options.HeaderParams != null)
                headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                        // add default query parameter, if any
            if (options.QueryParams != null)
                queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);

            }

            // Same Tag type argument and PUT as UpdateUserTag, but under an account path.
            HttpResponse<Tag> response = await serviceRequester.Request<Tag>(
                new HttpRequest {
                    Path = path,
                    Method = Method.PUT,
                    HeaderParams = headerParams,
                    QueryParams = queryParams,
                    PostBody = postBody,
                    FormParams = formParams,
                    FileParams = fileParams,
                    TimeoutMilliseconds = options == null ? default (int) : options.TimeoutMilliseconds,
                }
            );
            
            // Errors from the account-scoped tag update carry the status code and the body.
            if ((int) response.StatusCode >= 400) {
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUserTagByAccountId: " + response.Content, response.Content);
            } else if ((int) response.StatusCode == 0) {
                // A zero status has no HTTP body to report, so ErrorMessage is used.
                throw new ApiException((int) response.StatusCode, "Error calling UpdateUserTagByAccountId: " + response.ErrorMessage, response.ErrorMessage);
            }

            // The caller gets the typed Tag response only when neither check threw.
            return  response;
        }

    }

}
