/*
 * Wraps the admin endpoints of a remote HTTP API as async methods, each of which checks its
 * required request fields, fills path placeholders, builds header and query dictionaries, merges
 * in caller options and sends the call through one shared ServiceRequester. Every method then
 * turns a status of 400 or above, or a status of 0, into an ApiException, so a returned response
 * always has a status from 1 to 399. The constructor must run first because it builds both the
 * requester and the notification channel that all later calls share. The notification object is
 * exposed separately and is not used by the request methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

using MQTTnet.Client;
using MQTTnet.Exceptions;
using MQTTnet.Channel;
using RestSharp;

using JalreNo;
using JalreNo.Notifications;
using JalreNo.Admin.Generated.Model;
using Newtonsoft.Json; 
using Newtonsoft.Json.Linq;

namespace JalreNo.Admin.Generated
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints for admin
    /// </summary>
    public partial class AdminService
    {
        /// <summary>
        /// Built once in the constructor and reused by every endpoint method, so each call shares
        /// the same connection settings taken from the CloudLinkParams.
        /// </summary>
        protected readonly ServiceRequester serviceRequester;
        /// <summary>
        /// Typed by Resources.ResourceTypes and bound to a fixed topic; created once and handed out
        /// unchanged by Notifications().
        /// </summary>
        protected readonly TopicFocusedNotify<Resources.ResourceTypes> topicFocusedNotify;
        
        /// <summary>
        /// The service name passed to the requester is the lowercase "admin", and the notify source
        /// falls back to Config.Notifications when param.notify is null.
        /// </summary>
        public AdminService(CloudLinkParams param)
        {
            // Init service requester
            serviceRequester = new ServiceRequester("Admin".ToLower(), param);
            // The topic string is fixed, so every AdminService instance listens on the same admin
            // topic whatever params it is given.
            topicFocusedNotify = new TopicFocusedNotify<Resources.ResourceTypes>(new TopicFocusedNotifyRequest{
                Notify = param.notify ?? Config.Notifications,
                Topic = "platform-api-admin"
            });
        }


        /// <summary>
        /// Returns the same instance on every call, so subscribers attached through one call see
        /// the same stream as those attached through another.
        /// </summary>
        public TopicFocusedNotify<Resources.ResourceTypes> Notifications()
        {
            return topicFocusedNotify;
        }
        
        
        /// <summary>
        /// A null body throws ApiException with code 400 before any request is sent; a null request
        /// itself fails with a NullReferenceException when body is read.
        /// </summary>
        public async Task<HttpResponse<Account>> CreateAccount (CreateAccountRequest request, HttpRequest options = null)
        { 
            // verify the required parameter 'body' is set
            if (request.body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling CreateAccount");
            // create path and map variables
            var path = "/accounts".Replace("{format}","json");

            // Full Http Request
            var headerParams = new Dictionary<string, string>();
            // These dictionaries start empty; only caller options, and in DeleteAccount the hard
            // flag, ever add entries to them.
            var queryParams = new Dictionary<string, string>();
            // formParams and fileParams are never filled here and are passed to the requester
            // empty.
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();

            
            // The body has already been checked for null, so serialization always has a model to
            // work from, and the result goes out as PostBody.
            string postBody = Utils.Serialize(request.body); // http body (model) parameter

            // Concat puts the method's own entries before the caller's, and GroupBy keeps
            // first-seen order, so First() keeps the method's value when both define a key. A
            // caller can add headers or query keys but cannot override one the method set itself.
            if (options != null)
            {
                // Headers
                if (options.HeaderParams != null)
                    headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Querys
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // Execute request through ServiceRequester
            HttpResponse<Account> response = await serviceRequester.Request<Account>(new HttpRequest{
                        Path = path,
                        Method = RestSharp.Method.POST,
                        HeaderParams = headerParams,
                        QueryParams = queryParams,
                        PostBody = postBody,
                        FormParams = formParams,
                        FileParams = fileParams,
                        TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
                      }
            );

            // A status of 400 or above is checked first and reported with the response body; a
            // status of 0 is then reported with ErrorMessage instead. For example, 409 throws with
            // the body text, 0 throws with the error message, and 201 is returned.
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling CreateAccount: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling CreateAccount: " + response.ErrorMessage, response.ErrorMessage);

            // Only statuses 1 to 399 reach here, so callers never have to check for an error code
            // themselves.
            return response;
        }
        
        
        /// <summary>
        /// Both accountId and tagless body are required; accountId is checked first, so when both
        /// are missing the message names accountId.
        /// </summary>
        public async Task<HttpResponse<Tag>> CreateAccountTag (CreateAccountTagRequest request, HttpRequest options = null)
        { 
            // verify the required parameter 'accountId' is set
            if (request.accountId == null)
                throw new ApiException(400, "Missing required parameter 'accountId' when calling CreateAccountTag");
            // verify the required parameter 'body' is set
            if (request.body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling CreateAccountTag");
            // create path and map variables
            var path = "/accounts/{accountId}/tags".Replace("{format}","json");
            // The id is formatted by Utils.ParameterToString and replaces the placeholder, so an
            // id of 42 gives "/accounts/42/tags".
            path = path.Replace("{accountId}", Utils.ParameterToString(request.accountId));

            // Full Http Request
            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();

            
            // Sent as the POST body; as in CreateAccount, caller options cannot replace it, only
            // add headers and query keys.
            string postBody = Utils.Serialize(request.body); // http body (model) parameter

            if (options != null)
            {
                // Headers
                if (options.HeaderParams != null)
                    headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Querys
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // Execute request through ServiceRequester
            HttpResponse<Tag> response = await serviceRequester.Request<Tag>(new HttpRequest{
                        Path = path,
                        Method = RestSharp.Method.POST,
                        HeaderParams = headerParams,
                        QueryParams = queryParams,
                        PostBody = postBody,
                        FormParams = formParams,
                        FileParams = fileParams,
                        TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
                      }
            );

            // The same two-stage check as the other methods, with the method name in the message
            // so the failing endpoint can be told apart.
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling CreateAccountTag: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling CreateAccountTag: " + response.ErrorMessage, response.ErrorMessage);

            return response;
        }
        
        
        /// <summary>
        /// Posts to "/workspace" but expects an Account model in the response, so the typed result
        /// is read as Account.
        /// </summary>
        public async Task<HttpResponse<Account>> CreateWorkspace (CreateWorkspaceRequest request, HttpRequest options = null)
        { 
            // verify the required parameter 'body' is set
            if (request.body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling CreateWorkspace");
            // create path and map variables
            var path = "/workspace".Replace("{format}","json");

            // Full Http Request
            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();

            
            // The body is serialized only after the null check, so a missing body never reaches
            // Utils.Serialize.
            string postBody = Utils.Serialize(request.body); // http body (model) parameter

            if (options != null)
            {
                // Headers
                if (options.HeaderParams != null)
                    headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Querys
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // Execute request through ServiceRequester
            HttpResponse<Account> response = await serviceRequester.Request<Account>(new HttpRequest{
                        Path = path,
                        Method = RestSharp.Method.POST,
                        HeaderParams = headerParams,
                        QueryParams = queryParams,
                        PostBody = postBody,
                        FormParams = formParams,
                        FileParams = fileParams,
                        TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
                      }
            );

            // A 4xx or 5xx reply throws with the body, a zero status throws with ErrorMessage, and
            // anything else is returned.
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling CreateWorkspace: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling CreateWorkspace: " + response.ErrorMessage, response.ErrorMessage);

            return response;
        }
        
        
        /// <summary>
        /// Sends DELETE with no body, so no PostBody is set on the request; the result is typed as
        /// object because no model is expected.
        /// </summary>
        public async Task<HttpResponse<object>> DeleteAccount (DeleteAccountRequest request, HttpRequest options = null)
        { 
            // verify the required parameter 'accountId' is set
            if (request.accountId == null)
                throw new ApiException(400, "Missing required parameter 'accountId' when calling DeleteAccount");
            // create path and map variables
            var path = "/accounts/{accountId}".Replace("{format}","json");
            // Only the accountId placeholder is replaced; for accountId 7 the path becomes
            // "/accounts/7".
            path = path.Replace("{accountId}", Utils.ParameterToString(request.accountId));

            // Full Http Request
            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();

            // hard is optional and is added to the query only when set, before the options merge.
            if (request.hard != null)
                queryParams.Add("hard", Utils.ParameterToString(request.hard)); // query parameter
            // Because hard was added first, a caller who also passes "hard" in options.QueryParams
            // is ignored for that key. For example, request.hard true and options "hard"=false
            // sends the request's value.
            if (options != null)
            {
                // Headers
                if (options.HeaderParams != null)
                    headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Querys
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // Execute request through ServiceRequester
            HttpResponse<object> response = await serviceRequester.Request<object>(new HttpRequest{
                        Path = path,
                        Method = RestSharp.Method.DELETE,
                        HeaderParams = headerParams,
                        QueryParams = queryParams,
                        FormParams = formParams,
                        FileParams = fileParams,
                        TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
                      }
            );

            // A failed delete surfaces as ApiException, so a returned response means the server
            // answered with a status below 400.
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling DeleteAccount: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling DeleteAccount: " + response.ErrorMessage, response.ErrorMessage);

            return response;
        }
        
        
        /// <summary>
        /// Both ids are required and checked in order, accountId before tagId, so only the first
        /// missing one is named in the exception.
        /// </summary>
        public async Task<HttpResponse<object>> DeleteAccountTag (DeleteAccountTagRequest request, HttpRequest options = null)
        { 
            // verify the required parameter 'accountId' is set
            if (request.accountId == null)
                throw new ApiException(400, "Missing required parameter 'accountId' when calling DeleteAccountTag");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null)
                throw new ApiException(400, "Missing required parameter 'tagId' when calling DeleteAccountTag");
            // create path and map variables
            var path = "/accounts/{accountId}/tags/{tagId}".Replace("{format}","json");
            // Each placeholder is replaced in its own step; accountId 3 and tagId 9 give
            // "/accounts/3/tags/9".
            path = path.Replace("{accountId}", Utils.ParameterToString(request.accountId));
            // Replacement runs after accountId, and the value is inserted as ParameterToString
            // returns it.
            path = path.Replace("{tagId}", Utils.ParameterToString(request.tagId));

            // Full Http Request
            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();

            // No query keys are set by this method, so every query entry here comes from options.
            if (options != null)
            {
                // Headers
                if (options.HeaderParams != null)
                    headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Querys
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // Execute request through ServiceRequester
            HttpResponse<object> response = await serviceRequester.Request<object>(new HttpRequest{
                        Path = path,
                        Method = RestSharp.Method.DELETE,
                        HeaderParams = headerParams,
                        QueryParams = queryParams,
                        FormParams = formParams,
                        FileParams = fileParams,
                        TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
                      }
            );

            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling DeleteAccountTag: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling DeleteAccountTag: " + response.ErrorMessage, response.ErrorMessage);

            return response;
        }
        
        
        /// <summary>
        /// Uses HEAD, so the answer is carried by the status code alone.
        /// </summary>
        public async Task<HttpResponse<object>> DomainExists (DomainExistsRequest request, HttpRequest options = null)
        { 
            // verify the required parameter 'domain' is set
            if (request.domain == null)
                throw new ApiException(400, "Missing required parameter 'domain' when calling DomainExists");
            // create path and map variables
            var path = "/domains/{domain}".Replace("{format}","json");
            // The domain text is put into the path through Utils.ParameterToString, so for
            // "example.org" the path becomes "/domains/example.org".
            path = path.Replace("{domain}", Utils.ParameterToString(request.domain));

            // Full Http Request
            var headerParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();

            if (options != null)
            {
                // Headers
                if (options.HeaderParams != null)
                    headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                // Querys
                if (options.QueryParams != null)
                    queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            // Execute request through ServiceRequester
            HttpResponse<object> response = await serviceRequester.Request<object>(new HttpRequest{
                        Path = path,
                        Method = RestSharp.Method.HEAD,
                        HeaderParams = headerParams,
                        QueryParams = queryParams,
                        FormParams = formParams,
                        FileParams = fileParams,
                        TimeoutMilliseconds = options?.TimeoutMilliseconds ?? 0
                      }
            );

            // A status of 400 or above, such as 404, throws ApiException instead of returning, so
            // a caller asking whether a domain exists must catch the exception to learn that it
            // does not.
            if ((int)response.StatusCode >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling DomainExists: " + response.Content, response.Content);
            else if ((int)response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Error calling DomainExists: " + response.ErrorMessage, response.ErrorMessage);

            // Returned only for a status from 1 to 399, which with HEAD means the server answered
            // without error for this domain.
            return response;
        }
        
        
    }
}
