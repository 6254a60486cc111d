/*
 * Exposes the Authentication endpoints as async methods that share one pipeline: a nested request
 * object is checked for required fields, and its values go into a path template, query entries,
 * form fields or a JSON body. One HttpRequest is then sent through the shared serviceRequester. An
 * optional caller HttpRequest adds headers, query entries and a timeout, and on a duplicate key
 * the method-built query entry wins. Each method turns a status of 0, or of 400 and above, into an
 * ApiException and otherwise returns the whole HttpResponse. The requester built in the
 * constructor is the only state, and this class imposes no order on calls.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestSharp;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using JalreNo.Authentication.Generated.Model;


namespace JalreNo.Authentication.Generated {
    /// <summary>
    /// Each operation pairs a nested request class, whose properties hold that call's parameters,
    /// with an async method that takes it plus an optional HttpRequest. Request classes have only
    /// settable properties and an empty constructor, so callers fill them with object initializers.
    /// A property left null is either omitted from the call or, if the method checks it, makes the
    /// call fail with ApiException 400 before anything is sent.
    /// </summary>
    public class AuthenticationService {
        /// <summary>
        /// Assigned once in the constructor and, being readonly, never replaced. Every method sends
        /// through this one instance, and protected access lets a derived class issue calls through
        /// the same requester.
        /// </summary>
        protected readonly ServiceRequester serviceRequester;

        public AuthenticationService(CloudLinkParams param) {
            // ToLower turns the literal into the lowercase service name authentication, which is
            // handed to ServiceRequester together with param. Each AuthenticationService instance
            // builds its own requester from the param it is given.
            this.serviceRequester = new ServiceRequester("Authentication".ToLower(), param);
        }

        

        /// <summary>
        /// Carries only body. CreateClientApplication does not check it, so a null body still
        /// reaches Utils.Serialize, and whatever that returns is sent as the request body.
        /// </summary>
        public class CreateClientApplicationRequest {
            
            public ApplicationsPostRequest body {get; set;}

            
            public CreateClientApplicationRequest (){}
        }

        /// <summary>
        /// Create a new client application
        /// </summary>
        /// <param name="CreateClientApplicationRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<Application>> CreateClientApplication (CreateClientApplicationRequest request, HttpRequest httpRequest = null) {
            // POST to /applications. GetApplicationByClientId uses the same path with GET and a
            // client_id query, so only the HTTP verb set in the request tells the two operations
            // apart on the wire.
            var path = "/applications";
            path = path.Replace("{format}", "json");
            
            
            // The four collections are created fresh on every call, so nothing built for one
            // request carries into the next. In this method the form and file collections stay
            // empty and are still passed along; the parameters travel only in the JSON body.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                // Serializes request.body as the raw request body. request itself is dereferenced
                // here, so a null request ends in a NullReferenceException; because the method is
                // async, that exception is captured in the returned Task rather than thrown at the
                // call site.
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            // Merges caller-supplied headers and query entries. Concat puts this method's entries
            // first, GroupBy gathers equal keys in that order, and First keeps the earliest value,
            // so a method-built entry beats a caller entry with the same key. Keys compare with
            // default case-sensitive string equality, so X-Id and x-id both survive. Only
            // HeaderParams, QueryParams and TimeoutMilliseconds are read from httpRequest; its
            // body, form and file members are ignored, and without an httpRequest the timeout
            // passed on is 0.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<Application> httpresponse = await serviceRequester.Request<Application>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A status of 400 or above throws ApiException with the code and the response Content;
            // for example, a 409 yields code 409 with the body text in both the message and the
            // third argument. Code 0, which is not an HTTP status, carries ErrorMessage instead of
            // Content. Statuses from 1 to 399, such as 201 or 304, fall through and are returned
            // unchanged.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateClientApplication: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateClientApplication: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            // The full HttpResponse is returned, not just its payload, so callers get StatusCode,
            // Content and ErrorMessage alongside whatever typed Application result it holds.
            return httpresponse;
        }

        /// <summary>
        /// Both applicationId and body are required. DeleteClientApplication rejects a null in
        /// either with ApiException 400 before building anything, so, unlike
        /// CreateClientApplication, a null body never reaches serialization.
        /// </summary>
        public class DeleteClientApplicationRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}
            
            public ApplicationDeleteRequest body {get; set;}

            
            public DeleteClientApplicationRequest (){}
        }

        /// <summary>
        /// Delete an existing client application
        /// </summary>
        /// <param name="DeleteClientApplicationRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> DeleteClientApplication (DeleteClientApplicationRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling DeleteClientApplication");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling DeleteClientApplication");
            
            // The applicationId placeholder is replaced with the text Utils.ParameterToString
            // gives for the id; if that text is abc, the path becomes /applications/abc.
            // String.Replace itself adds no URL escaping.
            var path = "/applications/{applicationId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            
            // This method adds no query entries or headers, so the query string sent holds only
            // what the caller's httpRequest supplies.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                // A DELETE that carries a body. body was already checked for null above, so
                // Serialize always receives an object here.
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            // headerParams starts empty and this method adds no headers, so after the merge it
            // holds exactly the caller's header keys, with one value per key.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.DELETE, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The result type is dynamic, so no compile-time shape is assumed for the deletion
            // response. Failures still throw by status code before anything is returned.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling DeleteClientApplication: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling DeleteClientApplication: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// applicationId is required and checked. expand is optional and is sent as the $expand
        /// query entry only when it is not null; an empty string is not null and is still sent.
        /// </summary>
        public class GetApplicationAccountInfoByClientIdRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}
            
            /// <summary>
            /// Expand path.
            /// </summary>
            public string expand {get; set;}

            
            public GetApplicationAccountInfoByClientIdRequest (){}
        }

        /// <summary>
        /// Get client application for account using application
        /// </summary>
        /// <param name="GetApplicationAccountInfoByClientIdRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<Application>> GetApplicationAccountInfoByClientId (GetApplicationAccountInfoByClientIdRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling GetApplicationAccountInfoByClientId");
            
            // Same template as DeleteClientApplication and UpdateClientApplication. This one is a
            // GET with no body, and its result is typed as Application.
            var path = "/applications/{applicationId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            
            // All four collections start empty, and postBody stays null because this GET sends no
            // body.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // query params
            if (request.expand != null) queryParams.Add("$expand", Utils.ParameterToString(request.expand)); // query parameter

            // Collision example: if expand is set and the caller's QueryParams also hold $expand,
            // Concat lists the method's entry first and First keeps it. request.expand is what
            // gets sent, and the caller's value is dropped without error.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<Application> httpresponse = await serviceRequester.Request<Application>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // Any status from 400 upward, a 404 included, becomes an ApiException naming
            // GetApplicationAccountInfoByClientId rather than a returned response.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationAccountInfoByClientId: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationAccountInfoByClientId: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// clientId is the single, required field. GetApplicationByClientId sends it as the
        /// client_id query entry, not as a path segment.
        /// </summary>
        public class GetApplicationByClientIdRequest {
            
            public string clientId {get; set;}

            
            public GetApplicationByClientIdRequest (){}
        }

        /// <summary>
        /// Get the client application information for a client ID
        /// </summary>
        /// <param name="GetApplicationByClientIdRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<LegacyApplication>> GetApplicationByClientId (GetApplicationByClientIdRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'clientId' is set
            if (request.clientId == null) throw new ApiException(400, "Missing required parameter 'clientId' when calling GetApplicationByClientId");
            
            // GET on /applications with client_id as a query entry. The result type here is
            // LegacyApplication, not the Application returned by the by-id lookup, so the two
            // lookups give callers different shapes.
            var path = "/applications";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // query params
            if (request.clientId != null) queryParams.Add("client_id", Utils.ParameterToString(request.clientId)); // query parameter

            // Because client_id is added before the merge, a caller query entry named client_id is
            // discarded in favour of request.clientId, while caller entries under other keys are
            // kept alongside it.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<LegacyApplication> httpresponse = await serviceRequester.Request<LegacyApplication>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // Failure handling matches the other methods: a status at or above 400, or equal to 0,
            // throws, with GetApplicationByClientId named in the message.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationByClientId: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationByClientId: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Every field is optional, so an empty GetApplicationsRequest issues a bare GET /apps. top
        /// is an int? so that leaving it null omits $top, while any set value, zero included, is
        /// sent.
        /// </summary>
        public class GetApplicationsRequest {
            /// <summary>
            /// Supported filter operators:  Base properties can be filtered by enclosing the value in quotes.
            /// </summary>
            public string filter {get; set;}
            
            /// <summary>
            /// Skip token
            /// </summary>
            public string skipToken {get; set;}
            
            /// <summary>
            /// Maximum number of records to return.
            /// </summary>
            public int? top {get; set;}
            
            /// <summary>
            /// Expand path.
            /// </summary>
            public string expand {get; set;}

            
            public GetApplicationsRequest (){}
        }

        /// <summary>
        /// List apps
        /// </summary>
        /// <param name="GetApplicationsRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<ApplicationCollection>> GetApplications (GetApplicationsRequest request, HttpRequest httpRequest = null) {
            // Lists from /apps, not /applications like the other application calls, and the result
            // is typed as ApplicationCollection.
            var path = "/apps";
            path = path.Replace("{format}", "json");
            
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // query params
            if (request.filter != null) queryParams.Add("$filter", Utils.ParameterToString(request.filter)); // query parameter
            // Each optional field maps to one dollar-prefixed query key: $filter, $skipToken, $top
            // and $expand. Each key is added at most once, so Dictionary.Add never meets a
            // duplicate key in this method.
            if (request.skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(request.skipToken)); // query parameter
            // top is nullable. With top = 0 the check passes and $top is still added with the text
            // ParameterToString gives for 0; only null leaves it out.
            if (request.top != null) queryParams.Add("$top", Utils.ParameterToString(request.top)); // query parameter
            if (request.expand != null) queryParams.Add("$expand", Utils.ParameterToString(request.expand)); // query parameter

            // If filter is set and the caller also supplies $filter, the method's value is the one
            // kept after the merge. Caller keys the method never adds, such as a custom paging
            // key, are kept alongside the built ones.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<ApplicationCollection> httpresponse = await serviceRequester.Request<ApplicationCollection>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // An error body from the listing call is embedded in the exception message and also
            // passed separately as the third argument, so callers can read it without parsing the
            // message.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplications: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplications: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// applicationId is required and checked; body is not checked. Together they address and
        /// describe the update.
        /// </summary>
        public class UpdateClientApplicationRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}
            
            public ApplicationPutRequest body {get; set;}

            
            public UpdateClientApplicationRequest (){}
        }

        /// <summary>
        /// Update an existing client application
        /// </summary>
        /// <param name="UpdateClientApplicationRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<Application>> UpdateClientApplication (UpdateClientApplicationRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling UpdateClientApplication");
            
            // PUT to /applications/{applicationId}, the same template used by the delete and the
            // by-id GET.
            var path = "/applications/{applicationId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                // Only applicationId was checked, so a null body reaches Serialize here.
                // UpdateIdentityProvider and UpdateApplicationTag reject a null body first.
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<Application> httpresponse = await serviceRequester.Request<Application>(new HttpRequest(){
                Path = path, Method = Method.PUT, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A rejected update throws with the response Content; an accepted one is returned as a
            // response typed as Application.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling UpdateClientApplication: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling UpdateClientApplication: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// clientId and responseType are required. All other fields are optional strings, each sent
        /// as a form field only when it is not null; an empty string is not null and is therefore
        /// still sent.
        /// </summary>
        public class CreateAuthorizationCodeRequest {
            
            public string clientId {get; set;}
            
            public string responseType {get; set;}
            
            public string scope {get; set;}
            
            public string username {get; set;}
            
            public string password {get; set;}
            
            public string accountId {get; set;}
            
            public string redirectUri {get; set;}
            
            public string nonce {get; set;}
            
            public string sessionState {get; set;}
            
            public string codeChallengeMethod {get; set;}
            
            public string codeChallenge {get; set;}
            
            public string idTokenHint {get; set;}
            
            public string targetClientId {get; set;}

            
            public CreateAuthorizationCodeRequest (){}
        }

        /// <summary>
        /// Create an Authorization Code
        /// </summary>
        /// <param name="CreateAuthorizationCodeRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<AuthCode>> CreateAuthorizationCode (CreateAuthorizationCodeRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'clientId' is set
            if (request.clientId == null) throw new ApiException(400, "Missing required parameter 'clientId' when calling CreateAuthorizationCode");
            // verify the required parameter 'responseType' is set
            if (request.responseType == null) throw new ApiException(400, "Missing required parameter 'responseType' when calling CreateAuthorizationCode");
            
            // POST /authorize sends its parameters as form fields, so postBody stays null and no
            // JSON is produced.
            var path = "/authorize";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // form params
            if (request.clientId != null) formParams.Add("client_id", Utils.ParameterToString(request.clientId)); // form parameter
            // Property names map to snake_case form keys: responseType to response_type, accountId
            // to account_id, redirectUri to redirect_uri, sessionState to session_state,
            // codeChallengeMethod to code_challenge_method, idTokenHint to id_token_hint and
            // targetClientId to target_client_id. Each key is added at most once, so
            // Dictionary.Add never throws on a duplicate here.
            if (request.responseType != null) formParams.Add("response_type", Utils.ParameterToString(request.responseType)); // form parameter
            if (request.scope != null) formParams.Add("scope", Utils.ParameterToString(request.scope)); // form parameter
            if (request.username != null) formParams.Add("username", Utils.ParameterToString(request.username)); // form parameter
            // username and password go into formParams as ordinary form values; this method
            // applies no encoding or masking of its own before the collection is handed to the
            // requester.
            if (request.password != null) formParams.Add("password", Utils.ParameterToString(request.password)); // form parameter
            if (request.accountId != null) formParams.Add("account_id", Utils.ParameterToString(request.accountId)); // form parameter
            if (request.redirectUri != null) formParams.Add("redirect_uri", Utils.ParameterToString(request.redirectUri)); // form parameter
            if (request.nonce != null) formParams.Add("nonce", Utils.ParameterToString(request.nonce)); // form parameter
            if (request.sessionState != null) formParams.Add("session_state", Utils.ParameterToString(request.sessionState)); // form parameter
            if (request.codeChallengeMethod != null) formParams.Add("code_challenge_method", Utils.ParameterToString(request.codeChallengeMethod)); // form parameter
            if (request.codeChallenge != null) formParams.Add("code_challenge", Utils.ParameterToString(request.codeChallenge)); // form parameter
            if (request.idTokenHint != null) formParams.Add("id_token_hint", Utils.ParameterToString(request.idTokenHint)); // form parameter
            if (request.targetClientId != null) formParams.Add("target_client_id", Utils.ParameterToString(request.targetClientId)); // form parameter

            // Form fields are not merged with the caller's httpRequest; only headers and query
            // entries are. Caller form data therefore cannot add or override these fields, while a
            // caller query entry can appear beside them.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<AuthCode> httpresponse = await serviceRequester.Request<AuthCode>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A failed authorization surfaces as ApiException carrying the code and Content, and
            // no AuthCode response is returned in that case.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateAuthorizationCode: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateAuthorizationCode: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Has no properties, and GetSpec never reads it, so a null request is accepted.
        /// </summary>
        public class GetSpecRequest {
            

            
            public GetSpecRequest (){}
        }

        /// <summary>
        /// Get OpenAPI spec
        /// </summary>
        /// <param name="GetSpecRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> GetSpec (GetSpecRequest request, HttpRequest httpRequest = null) {
            // GET /_spec carries nothing but the caller's headers and query entries, and the
            // result is typed as dynamic.
            var path = "/_spec";
            path = path.Replace("{format}", "json");
            
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Without an httpRequest this sends a bare GET with empty collections and a timeout of
            // 0.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A status of 400 or above throws with the Content; a status of 0 throws with the
            // ErrorMessage.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetSpec: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetSpec: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// body is the only field, and CreateIdentityProvider requires it.
        /// </summary>
        public class CreateIdentityProviderRequest {
            
            public IdentityProviderPostRequest body {get; set;}

            
            public CreateIdentityProviderRequest (){}
        }

        /// <summary>
        /// Create an Identity Provider for an account
        /// </summary>
        /// <param name="CreateIdentityProviderRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<IdentityProvider>> CreateIdentityProvider (CreateIdentityProviderRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling CreateIdentityProvider");
            
            // POST /identityProviders with the JSON body. The same path with GET lists providers
            // in GetIdentityProviders.
            var path = "/identityProviders";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                // body has passed the null check above, so serialization always receives an
                // object.
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            // No headers or query entries are built by this method, so both collections end up
            // holding only the caller's entries, or stay empty without an httpRequest.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<IdentityProvider> httpresponse = await serviceRequester.Request<IdentityProvider>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A successful response is typed as IdentityProvider; any status of 400 or above stops
            // here with ApiException.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateIdentityProvider: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateIdentityProvider: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// identityProviderId is the only field and is required. It becomes a path segment, not a
        /// query entry.
        /// </summary>
        public class DeleteIdentityProviderRequest {
            /// <summary>
            /// ID of identity provider.
            /// </summary>
            public string identityProviderId {get; set;}

            
            public DeleteIdentityProviderRequest (){}
        }

        /// <summary>
        /// Delete an identity provider with the specified ID
        /// </summary>
        /// <param name="DeleteIdentityProviderRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> DeleteIdentityProvider (DeleteIdentityProviderRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'identityProviderId' is set
            if (request.identityProviderId == null) throw new ApiException(400, "Missing required parameter 'identityProviderId' when calling DeleteIdentityProvider");
            
            // If ParameterToString gives p1 for the id, the path becomes /identityProviders/p1.
            var path = "/identityProviders/{identityProviderId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "identityProviderId" + "}", Utils.ParameterToString(request.identityProviderId)); // path parameter
            
            // Unlike DeleteClientApplication, this DELETE carries no body, so postBody stays null
            // and every collection except the merged caller data is empty.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.DELETE, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The dynamic result is returned only for statuses from 1 to 399; anything else
            // throws.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling DeleteIdentityProvider: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling DeleteIdentityProvider: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Same single required id as the delete request. GetIdentityProvider and
        /// DeleteIdentityProvider build identical paths and differ only in verb and result type.
        /// </summary>
        public class GetIdentityProviderRequest {
            /// <summary>
            /// ID of identity provider.
            /// </summary>
            public string identityProviderId {get; set;}

            
            public GetIdentityProviderRequest (){}
        }

        /// <summary>
        /// Get an identity provider with the specified ID
        /// </summary>
        /// <param name="GetIdentityProviderRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<IdentityProvider>> GetIdentityProvider (GetIdentityProviderRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'identityProviderId' is set
            if (request.identityProviderId == null) throw new ApiException(400, "Missing required parameter 'identityProviderId' when calling GetIdentityProvider");
            
            // The id fills the placeholder exactly as in DeleteIdentityProvider and
            // UpdateIdentityProvider, so all three address the same resource path for a given id.
            var path = "/identityProviders/{identityProviderId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "identityProviderId" + "}", Utils.ParameterToString(request.identityProviderId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // No query or header entries are built here, so the merge only copies the caller's
            // entries, deduplicated by key.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<IdentityProvider> httpresponse = await serviceRequester.Request<IdentityProvider>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The response is typed as IdentityProvider; a missing provider reported with a
            // 400-range status throws rather than returning empty data.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetIdentityProvider: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetIdentityProvider: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Has no properties, and GetIdentityProviders never reads it, so a null request works.
        /// </summary>
        public class GetIdentityProvidersRequest {
            

            
            public GetIdentityProvidersRequest (){}
        }

        /// <summary>
        /// Get identity providers associated with the account
        /// </summary>
        /// <param name="GetIdentityProvidersRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<IdentityProviderCollection>> GetIdentityProviders (GetIdentityProvidersRequest request, HttpRequest httpRequest = null) {
            // GET /identityProviders with no method-built parameters, so any query entries come
            // only from the caller's QueryParams.
            var path = "/identityProviders";
            path = path.Replace("{format}", "json");
            
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<IdentityProviderCollection> httpresponse = await serviceRequester.Request<IdentityProviderCollection>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The collection result is typed as IdentityProviderCollection; status failures throw
            // before it is returned.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetIdentityProviders: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetIdentityProviders: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// username is required and accountId is optional; both go out as form fields.
        /// </summary>
        public class Saml2LogoutRequest {
            
            public string username {get; set;}
            
            public string accountId {get; set;}

            
            public Saml2LogoutRequest (){}
        }

        /// <summary>
        /// SAML 2.0 logout request
        /// </summary>
        /// <param name="Saml2LogoutRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<string>> Saml2Logout (Saml2LogoutRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'username' is set
            if (request.username == null) throw new ApiException(400, "Missing required parameter 'username' when calling Saml2Logout");
            
            // POST /saml2/logout. The result is typed as string, the only method in this class
            // typed that way.
            var path = "/saml2/logout";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // form params
            if (request.username != null) formParams.Add("username", Utils.ParameterToString(request.username)); // form parameter
            // accountId maps to account_id, as in CreateAuthorizationCode and CreateToken, whereas
            // CreateGuestToken sends the camelCase key accountId.
            if (request.accountId != null) formParams.Add("account_id", Utils.ParameterToString(request.accountId)); // form parameter

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<string> httpresponse = await serviceRequester.Request<string>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The string response is returned only below 400; a status of 0 or any 400-or-above
            // code throws.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling Saml2Logout: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling Saml2Logout: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// All three fields are required. accountId goes into the path, while sAMLResponse and
        /// relayState become form fields.
        /// </summary>
        public class Saml2ResponseRequest {
            /// <summary>
            /// Account ID.
            /// </summary>
            public string accountId {get; set;}
            
            public string sAMLResponse {get; set;}
            
            public string relayState {get; set;}

            
            public Saml2ResponseRequest (){}
        }

        /// <summary>
        /// SAML 2.0 response from IdP
        /// </summary>
        /// <param name="Saml2ResponseRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> Saml2Response (Saml2ResponseRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'accountId' is set
            if (request.accountId == null) throw new ApiException(400, "Missing required parameter 'accountId' when calling Saml2Response");
            // verify the required parameter 'sAMLResponse' is set
            if (request.sAMLResponse == null) throw new ApiException(400, "Missing required parameter 'sAMLResponse' when calling Saml2Response");
            // verify the required parameter 'relayState' is set
            if (request.relayState == null) throw new ApiException(400, "Missing required parameter 'relayState' when calling Saml2Response");
            
            // With accountId text a1, the path becomes /saml2/a1/cs.
            var path = "/saml2/{accountId}/cs";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "accountId" + "}", Utils.ParameterToString(request.accountId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // form params
            if (request.sAMLResponse != null) formParams.Add("SAMLResponse", Utils.ParameterToString(request.sAMLResponse)); // form parameter
            // The form keys keep the capitalization SAMLResponse and RelayState, unlike the
            // snake_case keys elsewhere; changing the casing changes the field names sent.
            if (request.relayState != null) formParams.Add("RelayState", Utils.ParameterToString(request.relayState)); // form parameter

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The dynamic result passes through only for statuses below 400; a redirect such as
            // 302 is returned, not thrown.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling Saml2Response: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling Saml2Response: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// username, clientId and redirectUri are required; the remaining six fields are optional.
        /// forceAuthn is a bool?, so null omits force_authn while false is still sent.
        /// </summary>
        public class Saml2StartRequest {
            
            public string username {get; set;}
            
            public string clientId {get; set;}
            
            public string redirectUri {get; set;}
            
            public string accountId {get; set;}
            
            public string scope {get; set;}
            
            public bool? forceAuthn {get; set;}
            
            public string state {get; set;}
            
            public string codeChallenge {get; set;}
            
            public string codeChallengeMethod {get; set;}

            
            public Saml2StartRequest (){}
        }

        /// <summary>
        /// Initiate SAML 2.0 login request
        /// </summary>
        /// <param name="Saml2StartRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> Saml2Start (Saml2StartRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'username' is set
            if (request.username == null) throw new ApiException(400, "Missing required parameter 'username' when calling Saml2Start");
            // verify the required parameter 'clientId' is set
            if (request.clientId == null) throw new ApiException(400, "Missing required parameter 'clientId' when calling Saml2Start");
            // verify the required parameter 'redirectUri' is set
            if (request.redirectUri == null) throw new ApiException(400, "Missing required parameter 'redirectUri' when calling Saml2Start");
            
            // POST /saml2/start sends everything as form fields, so postBody stays null.
            var path = "/saml2/start";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // form params
            if (request.username != null) formParams.Add("username", Utils.ParameterToString(request.username)); // form parameter
            if (request.clientId != null) formParams.Add("client_id", Utils.ParameterToString(request.clientId)); // form parameter
            if (request.redirectUri != null) formParams.Add("redirect_uri", Utils.ParameterToString(request.redirectUri)); // form parameter
            if (request.accountId != null) formParams.Add("account_id", Utils.ParameterToString(request.accountId)); // form parameter
            if (request.scope != null) formParams.Add("scope", Utils.ParameterToString(request.scope)); // form parameter
            // forceAuthn = false passes the null check and adds force_authn with the text
            // ParameterToString gives for false; only null leaves it out.
            if (request.forceAuthn != null) formParams.Add("force_authn", Utils.ParameterToString(request.forceAuthn)); // form parameter
            if (request.state != null) formParams.Add("state", Utils.ParameterToString(request.state)); // form parameter
            if (request.codeChallenge != null) formParams.Add("code_challenge", Utils.ParameterToString(request.codeChallenge)); // form parameter
            if (request.codeChallengeMethod != null) formParams.Add("code_challenge_method", Utils.ParameterToString(request.codeChallengeMethod)); // form parameter

            // The required form fields cannot be overridden by the caller, because only headers
            // and query entries are merged from httpRequest.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A redirect status such as 302 is below 400, so it is returned in the dynamic
            // response rather than thrown.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling Saml2Start: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling Saml2Start: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Both identityProviderId and body are required and are checked before any path is built.
        /// </summary>
        public class UpdateIdentityProviderRequest {
            /// <summary>
            /// ID of identity provider.
            /// </summary>
            public string identityProviderId {get; set;}
            
            public IdentityProviderPutRequest body {get; set;}

            
            public UpdateIdentityProviderRequest (){}
        }

        /// <summary>
        /// Update an identity provider with the specified ID
        /// </summary>
        /// <param name="UpdateIdentityProviderRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<IdentityProvider>> UpdateIdentityProvider (UpdateIdentityProviderRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'identityProviderId' is set
            if (request.identityProviderId == null) throw new ApiException(400, "Missing required parameter 'identityProviderId' when calling UpdateIdentityProvider");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateIdentityProvider");
            
            // PUT on the same path as the provider GET and DELETE.
            var path = "/identityProviders/{identityProviderId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "identityProviderId" + "}", Utils.ParameterToString(request.identityProviderId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                // body is non-null after the check above, so Serialize always receives an object.
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<IdentityProvider> httpresponse = await serviceRequester.Request<IdentityProvider>(new HttpRequest(){
                Path = path, Method = Method.PUT, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A successful update is returned typed as IdentityProvider; any status of 400 or
            // above throws with the response Content.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling UpdateIdentityProvider: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling UpdateIdentityProvider: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// body, of type PolicyTestRequest, is required.
        /// </summary>
        public class EvaluatePolicyRequest {
            
            public PolicyTestRequest body {get; set;}

            
            public EvaluatePolicyRequest (){}
        }

        /// <summary>
        /// Evaluate policy
        /// </summary>
        /// <param name="EvaluatePolicyRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<PolicyTestResponse>> EvaluatePolicy (EvaluatePolicyRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling EvaluatePolicy");
            
            // POST /policy-test returns a PolicyTestResponse. The evaluation input travels only in
            // the JSON body, with no query or form data added by the method.
            var path = "/policy-test";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            // The caller may still add headers and query entries; with no method-built keys to
            // collide with, all of them pass through.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<PolicyTestResponse> httpresponse = await serviceRequester.Request<PolicyTestResponse>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A failed evaluation throws; a completed one returns the whole response with its
            // PolicyTestResponse result.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling EvaluatePolicy: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling EvaluatePolicy: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// clientId is optional here, unlike in LoginSsoProvider, where it is required.
        /// </summary>
        public class GetSsoProvidersRequest {
            
            public string clientId {get; set;}

            
            public GetSsoProvidersRequest (){}
        }

        /// <summary>
        /// Get SSO providers associated with the account
        /// </summary>
        /// <param name="GetSsoProvidersRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<SsoProviderResults>> GetSsoProviders (GetSsoProvidersRequest request, HttpRequest httpRequest = null) {
            // GET /sso. An empty request lists without client_id, and a set clientId adds it as a
            // query entry.
            var path = "/sso";
            path = path.Replace("{format}", "json");
            
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // query params
            if (request.clientId != null) queryParams.Add("client_id", Utils.ParameterToString(request.clientId)); // query parameter

            // When clientId is set, a caller query entry named client_id is overridden by it; when
            // clientId is null, a caller-supplied client_id is sent as given.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<SsoProviderResults> httpresponse = await serviceRequester.Request<SsoProviderResults>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The results are typed as SsoProviderResults and returned only for statuses below
            // 400, excluding 0.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetSsoProviders: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetSsoProviders: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// providerId, clientId and redirectUri are required. action, scopes, accountId, userId and
        /// accessCode are optional.
        /// </summary>
        public class LoginSsoProviderRequest {
            /// <summary>
            /// Provider ID
            /// </summary>
            public string providerId {get; set;}
            
            public string clientId {get; set;}
            
            public string redirectUri {get; set;}
            
            public string action {get; set;}
            
            public string scopes {get; set;}
            
            public string accountId {get; set;}
            
            public string userId {get; set;}
            
            public string accessCode {get; set;}

            
            public LoginSsoProviderRequest (){}
        }

        /// <summary>
        /// SSO login with a specific SSO provider
        /// </summary>
        /// <param name="LoginSsoProviderRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> LoginSsoProvider (LoginSsoProviderRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'providerId' is set
            if (request.providerId == null) throw new ApiException(400, "Missing required parameter 'providerId' when calling LoginSsoProvider");
            // verify the required parameter 'clientId' is set
            if (request.clientId == null) throw new ApiException(400, "Missing required parameter 'clientId' when calling LoginSsoProvider");
            // verify the required parameter 'redirectUri' is set
            if (request.redirectUri == null) throw new ApiException(400, "Missing required parameter 'redirectUri' when calling LoginSsoProvider");
            
            // providerId fills the path. All other values, the required ones included, go into the
            // query string rather than a body or form.
            var path = "/sso/{providerId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "providerId" + "}", Utils.ParameterToString(request.providerId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // query params
            if (request.clientId != null) queryParams.Add("client_id", Utils.ParameterToString(request.clientId)); // query parameter
            // Query keys mix styles: client_id and redirect_uri are snake_case, while accountId,
            // userId and accessCode keep camelCase. The keys are sent exactly as written.
            if (request.redirectUri != null) queryParams.Add("redirect_uri", Utils.ParameterToString(request.redirectUri)); // query parameter
            if (request.action != null) queryParams.Add("action", Utils.ParameterToString(request.action)); // query parameter
            if (request.scopes != null) queryParams.Add("scopes", Utils.ParameterToString(request.scopes)); // query parameter
            if (request.accountId != null) queryParams.Add("accountId", Utils.ParameterToString(request.accountId)); // query parameter
            if (request.userId != null) queryParams.Add("userId", Utils.ParameterToString(request.userId)); // query parameter
            if (request.accessCode != null) queryParams.Add("accessCode", Utils.ParameterToString(request.accessCode)); // query parameter

            // A caller query entry named client_id or redirect_uri is always dropped in favour of
            // the request's values, because the required checks guarantee both are added before
            // the merge.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The result is dynamic. A redirect status such as 302 is below 400 and is returned
            // rather than thrown.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling LoginSsoProvider: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling LoginSsoProvider: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// providerId is the only field and is required.
        /// </summary>
        public class LoginSsoProviderCallbackRequest {
            /// <summary>
            /// Provider ID
            /// </summary>
            public string providerId {get; set;}

            
            public LoginSsoProviderCallbackRequest (){}
        }

        /// <summary>
        /// SSO callback
        /// </summary>
        /// <param name="LoginSsoProviderCallbackRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> LoginSsoProviderCallback (LoginSsoProviderCallbackRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'providerId' is set
            if (request.providerId == null) throw new ApiException(400, "Missing required parameter 'providerId' when calling LoginSsoProviderCallback");
            
            // GET /sso/{providerId}/callback; providerId text a1 gives /sso/a1/callback. Any other
            // data sent with the callback can come only from the caller's query entries or
            // headers, because this method adds none.
            var path = "/sso/{providerId}/callback";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "providerId" + "}", Utils.ParameterToString(request.providerId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Every query entry in the callback request is caller-supplied, since the method-built
            // collection is empty before the merge.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A redirect below 400 is returned in the dynamic response; an error status throws.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling LoginSsoProviderCallback: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling LoginSsoProviderCallback: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Has no properties, and GetFailoverStatus never reads it.
        /// </summary>
        public class GetFailoverStatusRequest {
            

            
            public GetFailoverStatusRequest (){}
        }

        /// <summary>
        /// Return the processing status of this host
        /// 
        /// 
        ///  ##### Status Codes:
        ///  200 - host is active and is actively processing requests
        ///
        ///  500 - host is standby and is not acting on requests
        ///
        ///  503 - host is active and is experiencing a failure, replica is taking over
        ///
        /// </summary>
        /// <param name="GetFailoverStatusRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<FailoverStatusResponse>> GetFailoverStatus (GetFailoverStatusRequest request, HttpRequest httpRequest = null) {
            // GET /_failover with nothing but the caller's headers and query entries.
            var path = "/_failover";
            path = path.Replace("{format}", "json");
            
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<FailoverStatusResponse> httpresponse = await serviceRequester.Request<FailoverStatusResponse>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The summary gives meaning to 500 and 503, but both are at least 400. Standby and
            // failing hosts therefore come back as ApiException carrying that code as its first
            // argument, not as a returned FailoverStatusResponse; of the listed codes, only 200 is
            // returned.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetFailoverStatus: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetFailoverStatus: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Has no properties, and GetStatus never reads it.
        /// </summary>
        public class GetStatusRequest {
            

            
            public GetStatusRequest (){}
        }

        /// <summary>
        /// Get azure app service status.
        /// </summary>
        /// <param name="GetStatusRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<StatusGetResponse>> GetStatus (GetStatusRequest request, HttpRequest httpRequest = null) {
            // GET /_status returns a StatusGetResponse and, like the failover probe, needs no
            // request data.
            var path = "/_status";
            path = path.Replace("{format}", "json");
            
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<StatusGetResponse> httpresponse = await serviceRequester.Request<StatusGetResponse>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // An unhealthy status of 400 or above arrives as ApiException, not as a
            // StatusGetResponse.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetStatus: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetStatus: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// applicationId and body are both required.
        /// </summary>
        public class CreateApplicationTagRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}
            
            public ApplicationTagPostRequest body {get; set;}

            
            public CreateApplicationTagRequest (){}
        }

        /// <summary>
        /// Create an application tag for an account
        /// </summary>
        /// <param name="CreateApplicationTagRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<ApplicationTag>> CreateApplicationTag (CreateApplicationTagRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling CreateApplicationTag");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling CreateApplicationTag");
            
            // applicationId fills the placeholder; with id text a1 the path is
            // /applications/a1/tags.
            var path = "/applications/{applicationId}/tags";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                // body is non-null after the check above.
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<ApplicationTag> httpresponse = await serviceRequester.Request<ApplicationTag>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The response is typed as ApplicationTag; failures throw with the response Content.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateApplicationTag: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateApplicationTag: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// applicationId and tagId are both required, and each fills its own path placeholder.
        /// </summary>
        public class DeleteApplicationTagRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}
            
            /// <summary>
            /// ID of the application tag
            /// </summary>
            public string tagId {get; set;}

            
            public DeleteApplicationTagRequest (){}
        }

        /// <summary>
        /// Delete an application tag for an account
        /// </summary>
        /// <param name="DeleteApplicationTagRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<dynamic>> DeleteApplicationTag (DeleteApplicationTagRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling DeleteApplicationTag");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling DeleteApplicationTag");
            
            // The placeholders are replaced one after another: with ids a1 and t2, the template
            // becomes /applications/a1/tags/{tagId} and then /applications/a1/tags/t2.
            var path = "/applications/{applicationId}/tags/{tagId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId)); // path parameter
            
            // There is no body or method-built query here, so postBody stays null.
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<dynamic> httpresponse = await serviceRequester.Request<dynamic>(new HttpRequest(){
                Path = path, Method = Method.DELETE, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // The dynamic deletion result is returned only when the status is between 1 and 399.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling DeleteApplicationTag: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling DeleteApplicationTag: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Takes the same two required ids as the delete and update tag requests.
        /// </summary>
        public class GetApplicationTagRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}
            
            /// <summary>
            /// ID of the application tag
            /// </summary>
            public string tagId {get; set;}

            
            public GetApplicationTagRequest (){}
        }

        /// <summary>
        /// Get an application tag for an account
        /// </summary>
        /// <param name="GetApplicationTagRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<ApplicationTag>> GetApplicationTag (GetApplicationTagRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling GetApplicationTag");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling GetApplicationTag");
            
            // Same template as DeleteApplicationTag; this GET returns the ApplicationTag.
            var path = "/applications/{applicationId}/tags/{tagId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // Only caller-supplied headers and query entries reach this request.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<ApplicationTag> httpresponse = await serviceRequester.Request<ApplicationTag>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // Any status of 400 or above throws instead of returning an empty ApplicationTag.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationTag: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationTag: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Holds only applicationId, which is required.
        /// </summary>
        public class GetApplicationTagsRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}

            
            public GetApplicationTagsRequest (){}
        }

        /// <summary>
        /// Get application associated with an account
        /// </summary>
        /// <param name="GetApplicationTagsRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<ApplicationTagCollection>> GetApplicationTags (GetApplicationTagsRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling GetApplicationTags");
            
            // GET on the same tags path that CreateApplicationTag posts to, returning an
            // ApplicationTagCollection.
            var path = "/applications/{applicationId}/tags";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<ApplicationTagCollection> httpresponse = await serviceRequester.Request<ApplicationTagCollection>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // Failures throw; the collection is returned inside the full response.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationTags: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetApplicationTags: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// All three fields are required: the two ids fill the path, and body is serialized.
        /// </summary>
        public class UpdateApplicationTagRequest {
            /// <summary>
            /// ID of application.
            /// </summary>
            public string applicationId {get; set;}
            
            /// <summary>
            /// ID of the application tag
            /// </summary>
            public string tagId {get; set;}
            
            public ApplicationTagPutRequest body {get; set;}

            
            public UpdateApplicationTagRequest (){}
        }

        /// <summary>
        /// Update an application tag for an account
        /// </summary>
        /// <param name="UpdateApplicationTagRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<ApplicationTag>> UpdateApplicationTag (UpdateApplicationTagRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'applicationId' is set
            if (request.applicationId == null) throw new ApiException(400, "Missing required parameter 'applicationId' when calling UpdateApplicationTag");
            // verify the required parameter 'tagId' is set
            if (request.tagId == null) throw new ApiException(400, "Missing required parameter 'tagId' when calling UpdateApplicationTag");
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling UpdateApplicationTag");
            
            // Same template and substitution order as the tag GET and DELETE; this one is a PUT.
            var path = "/applications/{applicationId}/tags/{tagId}";
            path = path.Replace("{format}", "json");
            
            // path (url segment) parameters
            path = path.Replace("{" + "applicationId" + "}", Utils.ParameterToString(request.applicationId)); // path parameter
            path = path.Replace("{" + "tagId" + "}", Utils.ParameterToString(request.tagId)); // path parameter
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                // body passed the null check above.
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<ApplicationTag> httpresponse = await serviceRequester.Request<ApplicationTag>(new HttpRequest(){
                Path = path, Method = Method.PUT, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A rejected update throws with the response Content; otherwise the response typed as
            // ApplicationTag is returned.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling UpdateApplicationTag: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling UpdateApplicationTag: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// No field is checked, so an empty CreateGuestTokenRequest still sends a POST with no form
        /// fields.
        /// </summary>
        public class CreateGuestTokenRequest {
            
            public string accountId {get; set;}
            
            public string accessCode {get; set;}
            
            public string principalId {get; set;}
            
            public string name {get; set;}
            
            public string guestEmail {get; set;}
            
            public string clientId {get; set;}

            
            public CreateGuestTokenRequest (){}
        }

        /// <summary>
        /// Create Guest Token
        /// </summary>
        /// <param name="CreateGuestTokenRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<Token>> CreateGuestToken (CreateGuestTokenRequest request, HttpRequest httpRequest = null) {
            // POST /guest/token; every value is a form field.
            var path = "/guest/token";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // form params
            if (request.accountId != null) formParams.Add("accountId", Utils.ParameterToString(request.accountId)); // form parameter
            if (request.accessCode != null) formParams.Add("accessCode", Utils.ParameterToString(request.accessCode)); // form parameter
            if (request.principalId != null) formParams.Add("principalId", Utils.ParameterToString(request.principalId)); // form parameter
            if (request.name != null) formParams.Add("name", Utils.ParameterToString(request.name)); // form parameter
            if (request.guestEmail != null) formParams.Add("guestEmail", Utils.ParameterToString(request.guestEmail)); // form parameter
            if (request.clientId != null) formParams.Add("client_id", Utils.ParameterToString(request.clientId)); // form parameter

            // Caller data can add headers and query entries but not form fields, so the guest
            // fields come only from the request object.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<Token> httpresponse = await serviceRequester.Request<Token>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // A rejected request throws; otherwise a Token response is returned.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateGuestToken: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateGuestToken: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// grantType is the only checked field, and the other 29 properties are optional strings.
        /// emailVerified, phoneVerified, mobileVerified and extensionVerified are strings rather
        /// than bools, so whatever text they hold is passed through ParameterToString as is.
        /// </summary>
        public class CreateTokenRequest {
            
            public string grantType {get; set;}
            
            public string accountId {get; set;}
            
            public string username {get; set;}
            
            public string password {get; set;}
            
            public string clientId {get; set;}
            
            public string clientSecret {get; set;}
            
            public string token {get; set;}
            
            public string refreshToken {get; set;}
            
            public string code {get; set;}
            
            public string redirectUri {get; set;}
            
            public string scope {get; set;}
            
            public string principalId {get; set;}
            
            public string uniqueUserId {get; set;}
            
            public string userId {get; set;}
            
            public string name {get; set;}
            
            public string role {get; set;}
            
            public string email {get; set;}
            
            public string emailVerified {get; set;}
            
            public string phone {get; set;}
            
            public string phoneVerified {get; set;}
            
            public string mobile {get; set;}
            
            public string mobileVerified {get; set;}
            
            public string extension {get; set;}
            
            public string extensionVerified {get; set;}
            
            public string photoUrl {get; set;}
            
            public string profileHeaderUrl {get; set;}
            
            public string languageCode {get; set;}
            
            public string loginId {get; set;}
            
            public string siteId {get; set;}
            
            public string codeVerifier {get; set;}

            
            public CreateTokenRequest (){}
        }

        /// <summary>
        /// Create Token
        /// </summary>
        /// <param name="CreateTokenRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<Token>> CreateToken (CreateTokenRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'grantType' is set
            if (request.grantType == null) throw new ApiException(400, "Missing required parameter 'grantType' when calling CreateToken");
            
            // POST /token. GetClaims uses the same path with GET.
            var path = "/token";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            // form params
            if (request.grantType != null) formParams.Add("grant_type", Utils.ParameterToString(request.grantType)); // form parameter
            if (request.accountId != null) formParams.Add("account_id", Utils.ParameterToString(request.accountId)); // form parameter
            if (request.username != null) formParams.Add("username", Utils.ParameterToString(request.username)); // form parameter
            // password and clientSecret go out as ordinary form fields alongside the rest.
            if (request.password != null) formParams.Add("password", Utils.ParameterToString(request.password)); // form parameter
            if (request.clientId != null) formParams.Add("client_id", Utils.ParameterToString(request.clientId)); // form parameter
            if (request.clientSecret != null) formParams.Add("client_secret", Utils.ParameterToString(request.clientSecret)); // form parameter
            if (request.token != null) formParams.Add("token", Utils.ParameterToString(request.token)); // form parameter
            if (request.refreshToken != null) formParams.Add("refresh_token", Utils.ParameterToString(request.refreshToken)); // form parameter
            if (request.code != null) formParams.Add("code", Utils.ParameterToString(request.code)); // form parameter
            if (request.redirectUri != null) formParams.Add("redirect_uri", Utils.ParameterToString(request.redirectUri)); // form parameter
            if (request.scope != null) formParams.Add("scope", Utils.ParameterToString(request.scope)); // form parameter
            if (request.principalId != null) formParams.Add("principalId", Utils.ParameterToString(request.principalId)); // form parameter
            if (request.uniqueUserId != null) formParams.Add("uniqueUserId", Utils.ParameterToString(request.uniqueUserId)); // form parameter
            if (request.userId != null) formParams.Add("userId", Utils.ParameterToString(request.userId)); // form parameter
            if (request.name != null) formParams.Add("name", Utils.ParameterToString(request.name)); // form parameter
            if (request.role != null) formParams.Add("role", Utils.ParameterToString(request.role)); // form parameter
            if (request.email != null) formParams.Add("email", Utils.ParameterToString(request.email)); // form parameter
            if (request.emailVerified != null) formParams.Add("emailVerified", Utils.ParameterToString(request.emailVerified)); // form parameter
            if (request.phone != null) formParams.Add("phone", Utils.ParameterToString(request.phone)); // form parameter
            if (request.phoneVerified != null) formParams.Add("phoneVerified", Utils.ParameterToString(request.phoneVerified)); // form parameter
            if (request.mobile != null) formParams.Add("mobile", Utils.ParameterToString(request.mobile)); // form parameter
            if (request.mobileVerified != null) formParams.Add("mobileVerified", Utils.ParameterToString(request.mobileVerified)); // form parameter
            if (request.extension != null) formParams.Add("extension", Utils.ParameterToString(request.extension)); // form parameter
            if (request.extensionVerified != null) formParams.Add("extensionVerified", Utils.ParameterToString(request.extensionVerified)); // form parameter
            if (request.photoUrl != null) formParams.Add("photoUrl", Utils.ParameterToString(request.photoUrl)); // form parameter
            if (request.profileHeaderUrl != null) formParams.Add("profileHeaderUrl", Utils.ParameterToString(request.profileHeaderUrl)); // form parameter
            if (request.languageCode != null) formParams.Add("languageCode", Utils.ParameterToString(request.languageCode)); // form parameter
            if (request.loginId != null) formParams.Add("loginId", Utils.ParameterToString(request.loginId)); // form parameter
            if (request.siteId != null) formParams.Add("siteId", Utils.ParameterToString(request.siteId)); // form parameter
            if (request.codeVerifier != null) formParams.Add("code_verifier", Utils.ParameterToString(request.codeVerifier)); // form parameter

            // Only headers and query entries are merged, so the form content is exactly what the
            // request object produced.
            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<Token> httpresponse = await serviceRequester.Request<Token>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // Token creation failures throw with the response Content; a successful response is
            // returned with its Token.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateToken: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateToken: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// body is the only field and is required.
        /// </summary>
        public class CreateTokenWithAssumedRoleRequest {
            
            public AssumeRoleTokenPostRequest body {get; set;}

            
            public CreateTokenWithAssumedRoleRequest (){}
        }

        /// <summary>
        /// Create a token with assumed role
        /// </summary>
        /// <param name="CreateTokenWithAssumedRoleRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<Token>> CreateTokenWithAssumedRole (CreateTokenWithAssumedRoleRequest request, HttpRequest httpRequest = null) {
            // verify the required parameter 'body' is set
            if (request.body == null) throw new ApiException(400, "Missing required parameter 'body' when calling CreateTokenWithAssumedRole");
            
            // POST /assume-role/token sends the body as JSON, unlike CreateToken and
            // CreateGuestToken, which use form fields; all three return Token.
            var path = "/assume-role/token";
            path = path.Replace("{format}", "json");
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;
                postBody = Utils.Serialize(request.body); // http body (model) parameter
             

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<Token> httpresponse = await serviceRequester.Request<Token>(new HttpRequest(){
                Path = path, Method = Method.POST, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // Status handling matches the other token calls: 0 or 400 and above throws.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateTokenWithAssumedRole: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling CreateTokenWithAssumedRole: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }

        /// <summary>
        /// Has no properties, and GetClaims never reads it.
        /// </summary>
        public class GetClaimsRequest {
            

            
            public GetClaimsRequest (){}
        }

        /// <summary>
        /// Get claims for a token
        /// </summary>
        /// <param name="GetClaimsRequest">Request object containing parameter values for this service request</param>
        public async Task<HttpResponse<Claims>> GetClaims (GetClaimsRequest request, HttpRequest httpRequest = null) {
            // GET /token with no method-built headers, query or body, so everything the request
            // carries comes from the caller's httpRequest.
            var path = "/token";
            path = path.Replace("{format}", "json");
            
            
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            String postBody = null;

            if(httpRequest != null){
            if (httpRequest.HeaderParams != null) {
                headerParams = headerParams.Concat(httpRequest.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            if (httpRequest.QueryParams != null) {
                queryParams = queryParams.Concat(httpRequest.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }
            }

    
            // make the HTTP request
            HttpResponse<Claims> httpresponse = await serviceRequester.Request<Claims>(new HttpRequest(){
                Path = path, Method = Method.GET, HeaderParams = headerParams, QueryParams = queryParams, PostBody = postBody, FormParams = formParams, FileParams = fileParams, TimeoutMilliseconds = httpRequest == null ? 0 : httpRequest.TimeoutMilliseconds});
            // Returns Claims on success; a status of 400 or above, or 0, throws as in every other
            // method.
            if (((int)httpresponse.StatusCode) >= 400) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetClaims: " + httpresponse.Content, httpresponse.Content);
            } else if (((int)httpresponse.StatusCode) == 0) {
                throw new ApiException ((int)httpresponse.StatusCode, "Error calling GetClaims: " + httpresponse.ErrorMessage, httpresponse.ErrorMessage);
            }

            return httpresponse;
        }
    }
}
