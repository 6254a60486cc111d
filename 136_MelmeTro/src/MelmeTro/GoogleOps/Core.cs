/*
 * Base for Google service operations: it obtains an auth token, caches ClientLogin tokens across
 * instances, and sends GET, INSERT, UPDATE and DELETE requests through a GoogleClient. Authorize
 * is where Client is created and LoggedService is recorded, and HttpRequest throws while Client is
 * still null, so Authorize has to run first. Tokens are kept in a static QueryParameters guarded
 * by syncLock and keyed by service, email and a SHA-256 hash of the password. When a request fails
 * with a token-expired message and shareauthtoken is true, HttpRequest removes the cached token,
 * calls Authorize again and retries once.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Data;
using System.Security.Cryptography;

using nsoftware.IPWorksSSL;

using App.Pairs;

using MelmeTro;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	/// Each instance keeps its own Client, API key, require-key flag and last service name, while
	/// the token cache and its lock are static and shared by every instance.
	/// </summary>
	public class Core : SslCertificateHandler
	{
		/// <summary>
		/// Defaults to false, so HttpRequest adds no key to URLs until SetRequireAPIKey(true) is
		/// called.
		/// </summary>
		protected internal bool REQUIRE_API_KEY = false;

		public static String NS = "<ns prefix='ggl' name='http://www.vendor.example/ns?GoogleOps/v1/' />";
		public static String IN_AUTHTOKEN = "<input name=authtoken        desc='The authentication token retrieved from a previous authentication. If left empty, email and password are required.' default='' />";
		public static String IN_EMAIL = "<input name=email            desc='The email address used to authenticate with Google. The email is required unless an authtoken is used.' source='google_email' />";
		public static String IN_PASS = "<input name=password         desc='The password used to authenticate with Google. The password is required unless an authtoken is used.' source='google_password' />";
		public static String IN_ETAG = "<input name=etag             desc='The ETag of the original entry, to ensure that you do not overwrite anyone elses changes.' />";
		public static String IN_EMAIL_AUTH = "<input name=email            desc='The email adress used to authenticate with Google. ClientLogin required parameter.' source='google_email'/>";
		public static String IN_PASS_AUTH = "<input name=password         desc='The password used to authenticate with Google. ClientLogin required parameter.' source='google_password'/>";
		public static String IN_MAXRESULTS = "<input name=maxresults       desc='The maximum number of results for the service to return request.'/>";
		public static String IN_SHARE_AUTH_TOKEN = "<input name=shareauthtoken   desc='Whether or not to use the shared authentication token from a previous request, if one exists that matches the user name and password.' default='true' />";
		public static String IN_API_KEY = "<input name=apikey           desc='The API key identifies your project and provides you with API access, quota, and reports. Obtain your project&apos;s API key from the APIs Console http://code.google.com/apis/console .'/>";
		public static String IN_CORE_COMMON = CommonConstants.DESC + CommonConstants.REQU + CommonConstants.DEFA + CommonConstants.PASS + CommonConstants.SOURCE;

		/// <summary>
		/// These are compared with the upper-cased request argument in HttpRequest, so "get" and
		/// "GET" both match REQUEST_GET.
		/// </summary>
		public static String REQUEST_INSERT = "INSERT";
		public static String REQUEST_UPDATE = "UPDATE";
		public static String REQUEST_DELETE = "DELETE";
		public static String REQUEST_GET = "GET";

		private static String AppName = "YOUR_APP_NAME";
		/// <summary>
		/// Per instance; it holds the service from this instance's most recent Authorize and is
		/// used for the retry in HttpRequest.
		/// </summary>
		private String LoggedService = "";
		private String APIKey = "YOUR_API_KEY";
		/// <summary>
		/// Created by the first Authorize call on this instance and reused afterwards; HttpRequest
		/// resets it at the start of each request.
		/// </summary>
		internal GoogleClient Client;

		/// <summary>
		/// The token cache is shared by every Core instance in the process, and all three cache
		/// helpers access it only under syncLock.
		/// </summary>
		private static QueryParameters Headers = new QueryParameters();
		private static readonly object syncLock = new object();

		protected internal String Authorize(MIRORELContext ctx, String service)
		{
			return Authorize(ctx, service, false);
		}

		protected internal String Authorize(MIRORELContext ctx, String service, bool tokenExpired)
		{
			// An empty service fails before any state changes, so LoggedService keeps the value
			// from the previous call.
			if (ApiHelper.IsEmptyString(service))
			{
				throw new OperationException("Google service type must be specified for client login.");
			}
			// LoggedService is recorded before the other checks, so a later token-expired retry in
			// HttpRequest reauthorizes against this same service.
			LoggedService = service;
			// Context and Client are set only on first use; a later call with a different ctx
			// keeps the Client that was built from the first one.
			if (Client == null)
			{
				this.Context = ctx;
				Client = new GoogleClient(ctx);
			}

			// Obtain API KEY from inputs
			SetAPIKey(ctx);
			
			String authtoken = ctx.GetInput("authtoken");
			// A supplied authtoken is returned unchanged and skips the email and password check,
			// the cache and the ClientLogin request; SetAPIKey has already run by this point.
			if (!ApiHelper.IsEmptyString(authtoken))
			{
				return authtoken;
			}
			String email = ctx.GetInput("email");
			if ((ApiHelper.IsEmptyString(email) == false) && (email.IndexOf("@") == -1))
			{
			  email = email + @"@gmail.com";
			}
			String password = ctx.GetInput("password");
			if (ApiHelper.IsEmptyString(email) || ApiHelper.IsEmptyString(password))
			{
				throw new OperationException("You must provide the authtoken or both email and password.");
			}

			// attempt to fetch the token from the shared cache
			String shareauthtoken = ctx.GetInput("shareauthtoken");
			// The cache is skipped when tokenExpired is true, which is how the retry path in
			// HttpRequest forces a fresh login even when sharing is on.
			if (!tokenExpired && ApiHelper.IsTrue(shareauthtoken, false))
			{
				// check for a cached version first
				String authToken = GetAuthTokenFromCache(ctx, service);
				if (!ApiHelper.IsEmptyString(authToken))
				{	
					return authToken;
				}
			}

			String token = "";
			// Form body for ClientLogin; the email and password are URL encoded.
			Client._SetMessage("accountType=HOSTED_OR_GOOGLE&service=" + service + "&Email=" + Uri.EscapeDataString(email) + "&Passwd=" + Uri.EscapeDataString(password) + "&source=" + AppName);
			Client._SetContentType("application/x-www-form-urlencoded");
			Client._SetFollowRedirects(true);
			try 
			{
				Client._SetURL("https://www.google.com/accounts/ClientLogin");
				// The token is the text after the first "Auth=" in the response body, trimmed; for
				// example, a body ending "Auth=abc123" followed by a newline gives abc123.
				token = Client.GetResponseBody().Substring(Client.GetResponseBody().IndexOf("Auth=") + 5).Trim();
			} 
			catch (MIRORELException e)
			{
				// A "403" anywhere in the response header produces the re-enter-credentials
				// message; every other failure keeps the original message text.
				if (Client.GetResponseHeader().IndexOf("403") > -1) 
				{ 
					throw new OperationException("Authentication failed. Reenter your credentials."); 
				}
				throw new OperationException("Authentication failed: "+e.GetMessage());
			}
			// The reset runs only after a successful login, because the catch block above always
			// throws.
			Client._Reset();

			// The new token is cached even when shareauthtoken is false, so a later call with
			// sharing turned on can reuse it.
			SetAuthTokenInCache(ctx, service, token);

			return token;
		}
		
		/// <summary>
		/// Uses the apikey input, when it is given, as the API key for later requests.
		/// </summary>
		/// <param name="ctx"></param>
		protected internal void SetAPIKey(MIRORELContext ctx)
		{
			String apiKey = ctx.GetInput("apikey");
			if (!ApiHelper.IsEmptyString(apiKey))
			{
				APIKey = apiKey;
			}
		}

		/// <summary>
		/// Some services require the API key.  This tags the HTTPS request to include the API Key value
		/// </summary>
		/// <param name="require"></param>
		protected internal void SetRequireAPIKey(bool require)
		{
			REQUIRE_API_KEY = require;
		}


		protected internal String HttpRequest(String request, String data, String authToken, String url)
		{
			// Each shorter overload fills the missing arguments with null and uses GData-Version
			// "2.0" unless a version is given, and all of them reach the nine-argument form.
			return  HttpRequest(request, data, authToken, url, null, null, null, "2.0");
		}

		protected internal String HttpRequest(String request, String data, String authToken, String url, String gDataVersion)
		{
			return  HttpRequest(request, data, authToken, url, null, null, null, gDataVersion);
		}

		protected internal String HttpRequest(String request, String data, String authToken, String url, String gDataVersion, IEHTTPSEvents evt)
		{
			return  HttpRequest(request, data, authToken, url, null, null, null, gDataVersion, evt);
		}

		protected internal String HttpRequest(String request, String data, String authToken, String url, QueryParameters addHeaders)
		{
			return  HttpRequest(request, data, authToken, url, addHeaders, null, null, "2.0");
		}

		protected internal String HttpRequest(String request, String data, String authToken, String url, QueryParameters addHeaders, String gDataVersion)
		{
			return  HttpRequest(request, data, authToken, url, addHeaders, null, null, gDataVersion);
		}

		protected internal String HttpRequest(String request, String data, String authToken, String url, QueryParameters addHeaders, String attachedFile, String contentType)
		{
			return  HttpRequest(request, data, authToken, url, addHeaders, attachedFile, contentType, "2.0");
		}

		protected internal String HttpRequest(String request, String data, String authToken, String url, QueryParameters addHeaders, String attachedFile, String contentType, String gDataVersion)
		{
			return HttpRequest(request, data, authToken, url, addHeaders, attachedFile, contentType, gDataVersion, null);
		}

		protected internal String HttpRequest(String request, String data, String authToken, String url, QueryParameters addHeaders, String attachedFile, String contentType, String gDataVersion, IEHTTPSEvents evt)
		{
			String retr = "";
			String auth = null;

			// Client is created in Authorize, so calling HttpRequest first fails here with an
			// OperationException rather than a null reference.
			if (Client == null)
			{
				throw new OperationException("Internal error. _https1 must be initialized before calling EHttpRequest.");
			}

			// Each call starts by resetting the client and clearing its extra headers, so headers
			// from an earlier request are not reused; each request kind below turns redirects back
			// on itself.
			Client._Reset();
			Client._SetOtherHeaders(null);
			Client._SetAuthScheme("none");
			Client._SetFollowRedirects(false);

			if (evt != null)
			{
				Client._SetEvents(evt);
			}

			if (!ApiHelper.IsEmptyString(authToken))
			{
				// Tokens shorter than 100 characters are sent with the Bearer scheme and longer
				// ones with "GoogleLogin auth="; for example, a 60-character token gives "Bearer "
				// followed by the token.
				if (authToken.Length < 100)
				{
					auth = "Bearer " + authToken;
				}
				else
				{
					auth = "GoogleLogin auth=" + authToken;
				}
			}

			if (REQUIRE_API_KEY && !ApiHelper.IsEmptyString(APIKey) && url.IndexOf("key=") == -1 && (auth == null || auth.StartsWith("GoogleLogin")))
			{
				url = url + (url.IndexOf("?") > 0 ? "&key=" : "?key=") + APIKey;
			}

			// The retry branch adds these headers again after calling Authorize, whose login path
			// ends with Client._Reset().
			Client._AddRequestHeader("GData-Version", gDataVersion);
			Client._AddRequestHeader("Accept", "text/*, image/gif, image/jpeg, *; q=.2, */*; q=.2");
			if (addHeaders != null)
			{
				ParameterEnumerator iter = addHeaders.NewIterator();
				while(iter.MoveNext()) 
				{
					String key = (String)iter.GetKey();
					Client._AddRequestHeader(key, (String)addHeaders.Get(key));
				}
			}

			// tryAgain allows at most two attempts: it becomes true on the first token-expired
			// failure, and a second failure while it is already true is rethrown.
			bool tryAgain = false;
			do 
			{			
				try
				{
					// The request kind is upper-cased on every pass; an unrecognised kind makes no
					// call and goes straight to reading the response body.
					request = request.ToUpper();
					if (request.Equals(REQUEST_INSERT))
					{								
						// When no content type is given, INSERT and UPDATE both fall back to
						// application/atom+xml.
						if (!ApiHelper.IsEmptyString(contentType))
						{
							Client._SetContentType(contentType);
						}
						else
						{
							Client._SetContentType("application/atom+xml");
						}
						if (!ApiHelper.IsEmptyString(attachedFile))
						{
							Client._SetAttachedFile(attachedFile);
						}
						Client._SetMessage(data);
						if (auth != null)
						{
							Client._AddRequestHeader("Authorization", auth);
						}
						Client._SetFollowRedirects(true);
						Client._SetURL(url);
					}
					else if (request.Equals(REQUEST_UPDATE))
					{
						if (!ApiHelper.IsEmptyString(contentType))
						{
							Client._SetContentType(contentType);
						}
						else
						{
							Client._SetContentType("application/atom+xml");
						}
						if (!ApiHelper.IsEmptyString(attachedFile))
						{
							Client._SetAttachedFile(attachedFile);
						}
						Client._SetMessage(data);
						if (auth != null)
						{
							Client._AddRequestHeader("Authorization", auth);
						}
						// UPDATE goes through _PutURL with an X-HTTP-Method-Override: PUT header,
						// and when ApiHelper.IsGAE() is true it turns redirects back off.
						Client._AddRequestHeader("X-HTTP-Method-Override", "PUT");
						Client._SetFollowRedirects(true);
						if (ApiHelper.IsGAE())
						{
							Client._SetFollowRedirects(false);
						}
						Client._PutURL(url);
					}
					else if (request.Equals(REQUEST_DELETE))					
					{
						if (auth != null)
						{
							Client._AddRequestHeader("Authorization", auth);
						}
						Client._AddRequestHeader("X-HTTP-Method-Override", "DELETE");
						Client._SetFollowRedirects(true);
						Client._DoDelete(url);
					}
					else if (request.Equals(REQUEST_GET))					
					{
						if (auth != null)
						{
							Client._AddRequestHeader("Authorization", auth);
						}
						Client._SetFollowRedirects(true);
						Client._GetURL(url);
					}
					break;
				} 
				catch (MIRORELException e)
				{
					String err = e.GetMessage();
					// A retry happens only on the first failure, only when the message contains
					// "token expired" in any letter case, and only when shareauthtoken is true;
					// every other error is rethrown as is.
					if (!tryAgain && err != null && err.ToLower().IndexOf("token expired") >= 0 && ApiHelper.IsTrue(Context.GetInput("shareauthtoken"), false))
					{
						// try one more time with a reauthorized token
						tryAgain = true;
						// The cached token is removed first, and Authorize is then called with
						// tokenExpired set to true, so it skips the cache and logs in again.
						RemoveAuthTokenFromCache(Context, LoggedService);	
						auth = "GoogleLogin auth=" + Authorize(Context, LoggedService, tryAgain);	
						Client._AddRequestHeader("GData-Version", gDataVersion);
						Client._AddRequestHeader("Accept", "text/*, image/gif, image/jpeg, *; q=.2, */*; q=.2");
						if (addHeaders != null)
						{
							ParameterEnumerator retryIter = addHeaders.NewIterator();
							while(retryIter.MoveNext()) 
							{
								String retryKey = (String)retryIter.GetKey();
								Client._AddRequestHeader(retryKey, (String)addHeaders.Get(retryKey));
							}
						}
					}
					else
					{
						tryAgain = false;
						throw e;
					}
				}
			} while (tryAgain);			
			// The response body is read once after the loop, whichever request kind ran.
			retr = Client.GetResponseBody();
			return retr;
		}

		public String NormalizeDateTime(String input)
		{
			// This overload passes an empty input format and false for GMT to the three-argument
			// version.
			return NormalizeDateTime(input, "",false);
		}

		public String NormalizeDateTime(String input, String inputFormat, bool useGMTTimeZone)
		{
			// The output pattern produces a date, a literal T, a 24-hour time and a signed offset
			// such as +02:00.
			String outputFormat = "yyyy-MM-dd'T'HH:mm:sszzz";
			return ApiHelper.FormatDateString(input, inputFormat, outputFormat, useGMTTimeZone);
		}

		/// <summary>
		/// Returns null when the key is absent or maps to null; the presence check and the read
		/// share one lock, so a concurrent remove cannot slip between them.
		/// </summary>
		private String GetAuthTokenFromCache(MIRORELContext ctx, String service)
		{
			String key = BuildTokenKey(ctx, service);
			String retr;
			lock (syncLock)
			{
				if (Headers.ContainsKey(key))
				{
					retr = (String)Headers.Get(key);
					if (retr != null)
					{
						return retr;
					}
				}
				return null;
			}
		}
		private void SetAuthTokenInCache(MIRORELContext ctx, String service, String token)
		{
			String key = BuildTokenKey(ctx, service);
			lock(syncLock)
			{
				Headers.Set(key, token);
			}
		}
		private void RemoveAuthTokenFromCache(MIRORELContext ctx, String service)
		{
			String key = BuildTokenKey(ctx, service);
			lock(syncLock)
			{
				Headers.Remove(key);
			}
		}		

		private String BuildTokenKey(MIRORELContext ctx, String service)
		{
			String email = ctx.GetInput("email");
			if ((ApiHelper.IsEmptyString(email) == false) && (email.IndexOf("@") == -1))
			{
			  email = email + @"@gmail.com";
			}
			InfoBuilder key = new InfoBuilder();
			key.Append(service);
			key.Append(email);
			key.Append(HashPassword(ctx.GetInput("password")));
			return key.GetString();
		}

		private static String HashPassword(String password)
		{
			// Hashing keeps the plain password out of the cache key. A null password is hashed as
			// an empty string, and the 32-byte digest becomes 44 Base64 characters, which gives 45
			// characters with the ":" prefix.
			using (SHA256 sha = SHA256.Create())
			{
				byte[] digest = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""));
				return ":" + Convert.ToBase64String(digest);
			}
		}
	}
}
