/*
 * Sends the proxy's HTTP calls through one entry point, Request, which picks an authentication
 * path from the lowercased request path. Dralelio paths get the Dralelio client token. Cloud API
 * paths get the Cloudlink client token or keep the caller's own header. Every other call is sent
 * with its authorization header removed. On a 401, the Dralelio and Cloudlink paths refresh the
 * token held in the token service and send the request once more; on a 503 they start a connection
 * audit and fail.
 */
namespace CloudLinkProxy.Services.Common
{
	using JalreNo;
	using JalreNo.Authentication.Generated.Model;
	using Token = JalreNo.Authentication.Generated.Model.Token;
	using CloudLinkProxy.Models;
	using CloudLinkProxy.Services.CloudlinkServices.Auth;
	using CloudLinkProxy.Services.ContactCenterServices.DralelioAuth;
	using CloudLinkProxy.Services.ProxyServices;
	using Ninject;
	using jaltaRen.Framework.Common.Logging;
	using RestSharp;
	using jaltaRen.Framework.Common.Threading;
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;

    public class HttpService : IHttpMethod
	{
		/// <summary>
		/// Backing field for Http; stays null until Http is first read or explicitly set.
		/// </summary>
		private IHttpMethod mHttp;
		/// <summary>
		/// Header key used for every lookup, insert and removal of the bearer value in
		/// HeaderParams.
		/// </summary>
		private const string mAuthHeader = "authorization";
		private const string mAuthServer = "authorizationserver";
		/// <summary>
		/// Together with mDralelioConfig, any path holding this marker goes to DralelioRequest,
		/// ahead of the cloud host check.
		/// </summary>
		private const string mRenvoVik = "renvovik";
		private const string mDralelioConfig = "miccconfig";
		/// <summary>
		/// Cloud API host marker; CloudRequest also pairs it with mCloudDirector, matched on the
		/// original-case path.
		/// </summary>
		private const string mElderixIo = "api.elderix.io";
		private const string mCloudDirector = "director.";
		private const string mCloudAuth = "authentication.";
		/// <summary>
		/// Only picks the DralelioRouter audit after a 503; it plays no part in routing.
		/// </summary>
		private const string mRouter = ":5029";

		private readonly ITokenService mTokenService;
		private readonly ICloudlinkAuthService mCloudlinkAuthService;
		private readonly IDralelioAuthService mDralelioAuthService;
		private readonly IConnectionService mConnectionService;

		public IHttpMethod Http
        {
            // Falls back to Config.Http on the first read and caches it; a value set here replaces
            // it for all later calls on this instance.
            get => mHttp ?? (mHttp = Config.Http);
            set => mHttp = value;
        }

        /// <summary>
        /// Resolves the four collaborators from the Ninject kernel once, at construction, so each
        /// must already be bound.
        /// </summary>
        public HttpService(IKernel kernel)
        {
	        mTokenService = kernel.Get<ITokenService>();
	        mCloudlinkAuthService = kernel.Get<ICloudlinkAuthService>();
	        mDralelioAuthService = kernel.Get<IDralelioAuthService>();
	        mConnectionService = kernel.Get<IConnectionService>();
        }

        public void AddDefaultHeader(string key, string value)
        {
            // Passed straight to Http; the routing in Request neither sees nor changes these
            // headers.
            Http.AddDefaultHeader(key, value);
        }

        /// <summary>
        /// Get, Post, Put and Delete differ only in Method: each copies the caller's fields into a
        /// new HttpRequest and returns Request's result unchanged.
        /// </summary>
        public async Task<HttpResponse<T>> Get<T>(HttpMethodRequest param)
        {
            var request = new HttpRequest
            {
                Path             = param.Path,
                Method           = Method.GET,
                HeaderParams     = param.HeaderParams,
                QueryParams      = param.QueryParams,
                PostBody         = param.PostBody,
                FormParams       = param.FormParams,
                TimeoutMilliseconds = param.TimeoutMilliseconds
            };

            var response = await Request<T>(request);
            return response;
        }

        public async Task<HttpResponse<T>> Post<T>(HttpMethodRequest param)
        {
	        var request = new HttpRequest
	        {
		        Path             = param.Path,
		        Method           = Method.POST,
		        HeaderParams     = param.HeaderParams,
		        QueryParams      = param.QueryParams,
		        PostBody         = param.PostBody,
		        FormParams       = param.FormParams,
		        TimeoutMilliseconds = param.TimeoutMilliseconds
	        };

	        var response = await Request<T>(request);
	        return response;
        }

        public async Task<HttpResponse<T>> Put<T>(HttpMethodRequest param)
        {
	        var request = new HttpRequest
	        {
		        Path             = param.Path,
		        Method           = Method.PUT,
		        HeaderParams     = param.HeaderParams,
		        QueryParams      = param.QueryParams,
		        PostBody         = param.PostBody,
		        FormParams       = param.FormParams,
		        TimeoutMilliseconds = param.TimeoutMilliseconds
	        };

	        var response = await Request<T>(request);
	        return response;
        }

        public async Task<HttpResponse<T>> Delete<T>(HttpMethodRequest param)
        {
	        var request = new HttpRequest
	        {
		        Path             = param.Path,
		        Method           = Method.DELETE,
		        HeaderParams     = param.HeaderParams,
		        QueryParams      = param.QueryParams,
		        PostBody         = param.PostBody,
		        FormParams       = param.FormParams,
		        TimeoutMilliseconds = param.TimeoutMilliseconds
	        };

	        var response = await Request<T>(request);
	        return response;
        }

        /// <summary>
        /// Mutates the request: null header, query and form dictionaries become empty ones, so the
        /// helpers below can use them without null checks. Path must not be null, since it is
        /// lowercased before routing.
        /// </summary>
        public async Task<HttpResponse<T>> Request<T>(HttpRequest request)
		{
			if (request.HeaderParams == null)
			{
				request.HeaderParams = new Dictionary<string, string>();
			}
			if (request.QueryParams == null)
			{
				request.QueryParams = new Dictionary<string, string>();
			}
			if (request.FormParams == null)
			{
				request.FormParams = new Dictionary<string, string>();
			}

			var path = request.Path.ToLower();

			// Routing depends on substrings of the lowercased path, checked in order. A path with
			// both an SDK/config marker and the cloud host is always treated as a Dralelio call.
			if (path.Contains(mRenvoVik) || path.Contains(mDralelioConfig))
			{
				return await DralelioRequest<T>(request);
			}

			if (path.Contains(mElderixIo))
			{
				if (path.Contains(mCloudAuth) == false || typeof(T) == typeof(Claims))
				{
					return await CloudRequest<T>(request);
				}
			}

			return await RequestWithoutAuth<T>(request);
		}

		/// <summary>
		/// Strips any caller authorization header, sends, logs an error response, and returns the
		/// response whatever its status, without throwing.
		/// </summary>
		private async Task<HttpResponse<T>> RequestWithoutAuth<T>(HttpRequest request)
		{
			var options = RemoveAuthorizationHeader(request);

			var result = await Http.Request<T>(options);

            result.LogHttpResponseError(request);

			return result;
        }

        /// <summary>
        /// Turns status 0 and any status of 400 or more into ApiException, so one catch block can
        /// sort them. A 401 on a request with no caller header leads to one token refresh and a
        /// resend. A 503 leads to an audit and a thrown Exception. Every other failure is rethrown,
        /// including a 401 on a request that came with its own header.
        /// </summary>
        private async Task<HttpResponse<T>> DralelioRequest<T>(HttpRequest request)
        {
			bool isUnauthorized = false;
			bool isServiceUnavailable = false;

	        bool hasAuthHeader = HasAuthHeader(request);

			try
			{
				// Any Authorization header the caller supplied is overwritten here with the Dralelio
				// client token. hasAuthHeader is captured above, before this overwrite, so the 401
				// check still sees the caller's original state.
				var options = SetAuthorizationHeader(request, mTokenService.DralelioClientToken.Token);

				var response = await Http.Request<T>(options);
				if ((int)response.StatusCode >= 400)
				{
					response.LogHttpResponseError(request);

					throw new ApiException((int)response.StatusCode, $"Error calling {request.Method} on {request.Path} : {response.Content}", response.Content);
				}
				if ((int)response.StatusCode == 0)
				{
					// For status 0 the message comes from ErrorMessage instead of Content.
					throw new ApiException((int)response.StatusCode, $"Error calling {request.Method} on {request.Path} : {response.ErrorMessage}", response.ErrorMessage);
				}

				return response;
			}
			catch (ApiException ex)
			{
				if (ex.ErrorCode == 401 && !hasAuthHeader)
				{
					isUnauthorized = true;
				}
				else if (ex.ErrorCode == 503)
				{
					isServiceUnavailable = true;
				}
				else
				{
					throw;
				}
			}

			if (isUnauthorized)
			{
				Logger.Log(this, Level.Verbose, "Refreshing Dralelio Token...");

				// We have to refresh the Dralelio Token
				var refreshedTokenResponse = await mDralelioAuthService.RefreshToken(mTokenService.DralelioClientToken);
				// Refresh is tried first; when it returns null, a brand-new client token is
				// requested instead. Both paths are expected to store the result in mTokenService,
				// because the retry below reads DralelioClientToken again rather than using the
				// returned value.
				if (refreshedTokenResponse == null)
				{
					// If we fail to refresh the token we try to get a new token
					Logger.Log(this, Level.Verbose, "Could not refresh the Dralelio Token: getting a new one instead...");

					refreshedTokenResponse = await mDralelioAuthService.GetClientToken();
					if (refreshedTokenResponse == null)
					{
						// If we fail to get a new token, then this is an error...
						var errorMessage = "Could not obtain a new Dralelio Token";

						Logger.Log(this, Level.Error, errorMessage);

						// Throw the error back...
						throw new Exception(errorMessage);
					}
					else
					{
						Logger.Log(this, Level.Verbose, "New Dralelio Token obtained!");
					}
				}
				else
				{
					Logger.Log(this, Level.Verbose, "Dralelio Token refreshed!");
				}

				// The resend reads the token service again and returns the response as is; a
				// second 401 or other error status is not checked here.
				var options = SetAuthorizationHeader(request, mTokenService.DralelioClientToken.Token);
				var response = await Http.Request<T>(options);

				return response;
			}

	        if (isServiceUnavailable)
	        {
		        // The path is lowercased again to pick the audit target. The markers are checked
		        // in this order, so a path with both "miccconfig" and ":5029" is audited as
		        // DralelioConfig.
		        var path = request.Path.ToLower();
		        if (path.Contains(mDralelioConfig))
		        {
			        // The audit is started without being awaited, so the exception below is thrown
			        // at once.
			        Task.Run(() => mConnectionService.AuditConnection(ConnectionType.DralelioConfig));
		        }
		        else if (path.Contains(mRenvoVik))
		        {
			        Task.Run(() => mConnectionService.AuditConnection(ConnectionType.RenvoVik));
		        }
		        else if (path.Contains(mRouter))
		        {
			        Task.Run(() => mConnectionService.AuditConnection(ConnectionType.DralelioRouter));
		        }
		        else if (path.Contains(mAuthServer))
		        {
			        Task.Run(() => mConnectionService.AuditConnection(ConnectionType.DralelioAuth));
		        }
		        
		        throw new Exception("Service unavailable");
	        }
	        
	        throw new Exception("Cannot make http request...");
		}

		/// <summary>
		/// Static, so one slot is shared by every HttpService instance; only one Cloudlink refresh
		/// can hold it at a time.
		/// </summary>
		private static readonly SemaphoreSlim mSemaphoreSlim = new SemaphoreSlim(1, 1);

		/// <summary>
		/// Works like DralelioRequest but keeps a caller-supplied header and refreshes whichever
		/// token was used. When the caller sent no header, that is the Cloudlink client token;
		/// otherwise it is the stored token whose access token matches the header.
		/// </summary>
		private async Task<HttpResponse<T>> CloudRequest<T>(HttpRequest request)
		{
			var hasAuthHeader = HasAuthHeader(request);

			try
			{
				var options  = GetAuthenticatedOptions(request);
				var response = await Http.Request<T>(options);

				// Every response is logged before the status checks, including the ones that then
				// lead to a refresh.
				response.LogHttpResponseError(request);

				if ((int) response.StatusCode >= 400)
				{
					if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
					{
						ProxyToken currentToken;

						// If we do not have an Authorization Header, we are using the Client Token
						if (hasAuthHeader == false)
						{
							currentToken = mTokenService.CloudlinkClientToken;
						}
						else
						{
							// Get the token from the request
							var auth = request.HeaderParams[mAuthHeader];
							// Example: for "Bearer abc" the first space is at index 6, so the
							// token is "abc". A value without a space gives IndexOf -1, and the
							// whole value is used.
							var tk   = auth.Substring(auth.IndexOf(" ", StringComparison.Ordinal) + 1);

							// The lookup is by access token, so a header whose token the service
							// does not hold leaves currentToken null.
							currentToken = mTokenService.GetToken(tk);
						}
							
						if (currentToken == null)
						{
							// This check uses the original path with its case kept, unlike the
							// lowercased routing in Request; a match returns null in place of a
							// response.
							if (request.Path.Contains(mCloudDirector) && request.Path.Contains(mElderixIo))
							{
								return null;
							}

							// The token could not be found, most likely it was not our request, so throw the exception back
							Logger.Log(this, Level.Error, "An Error Occurred Refreshing Cloudlink Token - The Current Token could could not be found in local token service.");
							throw new Exception("Token Refresh or Renewal Failed. Unable to aquire new token.");
						}

						ProxyToken refreshedToken = null;
						// Waits at most two seconds for the slot; if it is not acquired, the call
						// throws below instead of refreshing.
						using (var result = await mSemaphoreSlim.UseWaitAsync(TimeSpan.FromSeconds(2)))
						{
							if (result.WaitAsyncResult.HasValue && result.WaitAsyncResult.Value)
							{
								// Check to see if another thread already refreshed the token
								var newToken = currentToken.TokenType == TokenType.Guest || currentToken.TokenType == TokenType.User
									? mTokenService.GetToken(currentToken.DeviceId)
									: mTokenService.CloudlinkClientToken;
								// Same instance means no other caller replaced it while this one
								// waited. Otherwise the stored token is reused and no second
								// refresh is sent.
								if (ReferenceEquals(newToken, currentToken))
								{
									// Try to refresh the token..
									if (currentToken.TokenType == TokenType.Guest)
									{
										Logger.Log(this, Level.Verbose, "Refreshing Cloudlink Guest Token : {0} - {1}", currentToken.DeviceId.ToString(), currentToken.Name);
									}
									else if (currentToken.TokenType == TokenType.User)
									{
										Logger.Log(this, Level.Verbose, "Refreshing Cloudlink User Token : {0} - {1}", currentToken.DeviceId.ToString(), currentToken.Name);
									}
									else
									{
										Logger.Log(this, Level.Info, "Refreshing Cloudlink Client Token");
									}
									// Refresh is tried first, and renew runs only when refresh
									// yields no ProxyToken; a null from both leads to the
									// exception after the lock.
									var result2 = await mCloudlinkAuthService.RefreshToken(currentToken);

									// try to renew the token
									if (result2.ProxyToken == null)
									{
										result2 = await mCloudlinkAuthService.RenewToken(currentToken);
									}

									refreshedToken = result2.ProxyToken;
								}
								else
								{
									// The token has already been refreshed
									refreshedToken = newToken;
								}
							}
							else
							{
								if (Logger.ShouldLog(Level.Debug))
								{
									Logger.Log(this, Level.Debug, "Unable to aquire lock to refresh Cloudlink {0} Token. This is most likely because another thread is already trying to refresh the Token.", currentToken.TokenType);
								}

								// If the semaphore is not available...
								// Most likely because the lock did not occur, this means another thread is already refreshing the Token
								throw new Exception("Token Refresh or Renewal Failed because another thread is already trying to refresh the Token.");
							}
						}

						if (refreshedToken == null)
						{
							// The token could not be refreshed, or the request received no token
							Logger.Log(this, Level.Error, "An Error Occurred Refreshing Cloudlink {0} Token", currentToken.TokenType);
							throw new Exception("Token Refresh or Renewal Failed. Unable to aquire new token.");
						}

						// Re-run the request with the fresh token
						var cRequest  = SetAuthorizationHeader(request, refreshedToken.Token);
						var cResponse = await Http.Request<T>(cRequest);

						return cResponse;
					}

					// Errors other than 401 become ApiException, so a 503 reaches the catch below
					// and starts the Cloudlink audit.
					throw new ApiException((int) response.StatusCode,
					                       $"Error calling {request.Method} on {request.Path} : [{(int)response.StatusCode}]{response.Content}", response.Content);
				}

				if ((int)response.StatusCode == 0)
				{
					throw new ApiException((int)response.StatusCode, $"Error calling {request.Method} on {request.Path} : {response.ErrorMessage}", response.ErrorMessage);
				}

				return response;
			}
            catch (ApiException ex)
            {
	            // Only ApiException is handled here; the plain Exceptions thrown during a refresh
	            // pass through without an audit.
	            if (ex.ErrorCode == 503)
	            {
		            Task.Run(() => mConnectionService.AuditConnection(ConnectionType.Cloudlink));
	            }

	            throw;
            }
		}

		/// <summary>
		/// Keeps a caller's own header. Otherwise it adds the Cloudlink client token, or, when that
		/// is null, leaves the request with no authorization header.
		/// </summary>
		private HttpRequest GetAuthenticatedOptions(HttpRequest request)
		{
			var auth = HasAuthHeader(request);

			if (auth == false && mTokenService.CloudlinkClientToken != null)
			{
				var headers = SetAuthorizationHeader(request, mTokenService.CloudlinkClientToken.Token);
				return headers;
			}

			return request;
		}

		/// <summary>
		/// The bearer value is taken from AccessToken; both the Dralelio and the Cloudlink callers
		/// pass a ProxyToken's Token here.
		/// </summary>
		private static HttpRequest SetAuthorizationHeader(HttpRequest param, Token token)
		{
			return SetAuthorizationHeader(param, token.AccessToken);
		}

		/// <summary>
		/// Changes param in place, replacing any earlier value, and returns the same object, so
		/// later reads of the request's HeaderParams see the new header. Example: token "abc" gives
		/// "Bearer abc".
		/// </summary>
		private static HttpRequest SetAuthorizationHeader(HttpRequest param, string token)
		{
			if (param.HeaderParams == null)
			{
				param.HeaderParams = new Dictionary<string, string>();
			}

			if (param.HeaderParams.ContainsKey(mAuthHeader) == false)
			{
				param.HeaderParams.Add(mAuthHeader, "Bearer " + token);
			}
			else
			{
				param.HeaderParams[mAuthHeader] = "Bearer " + token;
			}

			return param;
		}

        /// <summary>
        /// Also works in place; a missing dictionary or missing key leaves the request unchanged.
        /// </summary>
        private static HttpRequest RemoveAuthorizationHeader(HttpRequest param)
        {
	        if (param.HeaderParams != null && param.HeaderParams.ContainsKey(mAuthHeader) == true)
            {
                param.HeaderParams.Remove(mAuthHeader);
            }

            return param;
        }

        /// <summary>
        /// True only for the exact key "authorization"; the header's value is not checked.
        /// </summary>
        private static bool HasAuthHeader(HttpRequest request)
        {
	        return request.HeaderParams != null && request.HeaderParams.ContainsKey(mAuthHeader);
        }
	}
}
