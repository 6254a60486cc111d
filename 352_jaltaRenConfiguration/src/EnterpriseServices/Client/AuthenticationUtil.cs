/*
 * Gets bearer tokens from an authorization server's Token endpoint, renews them, and wraps HTTP
 * calls so that a 401 response leads to one token renewal and one retry. The endpoint address is
 * built once, from the host that GetServerName resolves out of the enterprise IP setting. The
 * SetAccessToken and RefreshAccessToken extensions build form bodies for the client_credentials,
 * password and refresh_token grants. They send these through AuthServerUpload, which parses the
 * JSON reply and writes the tokens onto the identity. UpdateAccessToken tries a refresh first and
 * falls back to a full grant when the refresh faults. AuthOperation, used by all the Auth*Async
 * extensions, performs the renew-and-retry step.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.Security.Cryptography;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Security.Cryptography;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
	public static class AuthenticationUtil
	{
		private static readonly Token mAuthLoggingToken = new Token(typeof(AuthenticationLogger));
		/// <summary>
		/// Set only in the static constructor. Static field initializers run in textual order
		/// before the constructor body, so AuthServerServerBaseUri already holds its value when
		/// this is built.
		/// </summary>
		private static readonly string mAuthServerServerTokenEndpoint;
		/// <summary>
		/// The scheme depends on jaltaRen.BAL.Settings.Common.SSL; the host is resolved once, when the type is first
		/// touched, so later changes to the enterprise address are not picked up.
		/// </summary>
		public static readonly string AuthServerServerBaseUri = string.Format("http{0}://{1}/AuthorizationServer", (jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty), AuthenticationUtil.GetServerName());

		static AuthenticationUtil()
		{
			AuthenticationUtil.mAuthServerServerTokenEndpoint = AuthenticationUtil.AuthServerServerBaseUri + "/Token";
			Logger.Log(Level.INFO, AuthenticationUtil.mAuthLoggingToken, "Address is [{0}]", new object[]
			{
				AuthenticationUtil.mAuthServerServerTokenEndpoint
			});
		}

		/// <summary>
		/// Builds a non-user login request named after the running process. When clientId is null
		/// or empty, both the id and the secret come from GetClientCredentials, replacing any
		/// secret that was passed in. Null values are sent as empty strings.
		/// </summary>
		public static LoginRequest CreateProcessLoginRequest(string clientId = null, string clientSecret = null)
		{
			if (string.IsNullOrEmpty(clientId))
			{
				try
				{
					AuthenticationUtil.ClientCredentialsContainer clientCredentials = AuthenticationUtil.GetClientCredentials();
					clientId = clientCredentials.ClientId;
					clientSecret = clientCredentials.ClientSecret;
				}
				catch (Exception ex)
				{
					Logger.Log(Level.WARNING, "Error reading appSettings from the .config file. {0}", new object[]
					{
						ex
					});
					// Rethrows after logging, so the caller still sees the original exception.
					throw;
				}
			}
			LoginRequest loginRequest = new LoginRequest
			{
				Username = AuthenticationUtil.GetCurrentProcessName(),
				IsUserLogin = false,
				ClientId = (clientId ?? string.Empty),
				ClientSecret = (clientSecret ?? string.Empty)
			};
			SecurityUtils.EncryptPassword(loginRequest, "PublicKeyTokenHash");
			return loginRequest;
		}

		public static async Task SetAccessToken(this Identity identity, LoginRequest request, string impersonationId = null)
		{
			// Values are placed into the body as they stand. Identifier is a ServiceIdentifier
			// built from Username and IsUserLogin, and string.Format renders it through its
			// ToString.
			string content = string.Format("grant_type={0}&client_id={1}&client_secret={2}&ProductVersion={3}&Identifier={4}", new object[]
			{
				"client_credentials",
				request.ClientId,
				request.ClientSecret,
				request.Version,
				AuthenticationUtil.CreateIdentifier(request)
			});
			// AuthServerUpload logs and rethrows its own failures, so the success message below is
			// written only after the tokens have been stored.
			await AuthenticationUtil.AuthServerUpload(identity, content, impersonationId);
			Logger.Log(Level.INFO, AuthenticationUtil.mAuthLoggingToken, "Access token retrieved for client [{0}]", new object[]
			{
				request.ClientId
			});
		}

		public static async Task SetAccessToken(this UserIdentity identity, string impersonationId = null)
		{
			// The stored password is decrypted here only to build the request body.
			string password = new CryptoProvider().Decrypt(identity.EncryptedPassword);
			// Uri.EscapeDataString keeps characters such as & and = in the name or password from
			// splitting the form body. Null values are sent as empty.
			string content = string.Format("grant_type={0}&username={1}&password={2}", "password", Uri.EscapeDataString(identity.Name ?? string.Empty), Uri.EscapeDataString(password ?? string.Empty));
			await AuthenticationUtil.AuthServerUpload(identity, content, impersonationId);
			Logger.Log(Level.INFO, AuthenticationUtil.mAuthLoggingToken, "Access token retrieved for identity [{0}]", new object[]
			{
				identity.Name
			});
		}

		public static async Task RefreshAccessToken(this ProcessIdentity identity)
		{
			// The process refresh sends the client id along with the refresh token.
			string content = string.Format("grant_type={0}&client_id={1}&refresh_token={2}", "refresh_token", identity.ClientId, identity.RefreshToken);
			await AuthenticationUtil.AuthServerUpload(identity, content, null);
			Logger.Log(Level.INFO, AuthenticationUtil.mAuthLoggingToken, "Refreshed access token for client [{0}]", new object[]
			{
				identity.ClientId
			});
		}

		public static async Task RefreshAccessToken(this UserIdentity identity)
		{
			// The user refresh sends only the refresh token, with no client id.
			string content = string.Format("grant_type={0}&refresh_token={1}", "refresh_token", identity.RefreshToken);
			await AuthenticationUtil.AuthServerUpload(identity, content, null);
			Logger.Log(Level.INFO, AuthenticationUtil.mAuthLoggingToken, "Refreshed access token for user [{0}]", new object[]
			{
				identity.Name
			});
		}

		/// <summary>
		/// Without a refresh token, a client_credentials grant goes out directly, using credentials
		/// from the config file.
		/// </summary>
		public static Task UpdateAccessToken(this ProcessIdentity identity)
		{
			if (string.IsNullOrEmpty(identity.RefreshToken))
			{
				return identity.SetAccessToken(AuthenticationUtil.CreateProcessLoginRequest(null, null), null);
			}
			// ContinueWith with a Task-returning delegate yields a Task<Task>, whose outer task
			// completes as soon as the delegate returns. task2.Wait() therefore blocks until the
			// fallback grant has finished. A failing fallback throws out of the delegate, which
			// faults the returned task.
			return RefreshAccessToken(identity).ContinueWith(delegate(Task task)
			{
				if (!task.IsFaulted)
				{
					// The refresh succeeded and the identity already holds the new tokens, so a
					// finished placeholder task is enough.
					return Task.FromResult<object>(null);
				}
				Task task2 = identity.SetAccessToken(AuthenticationUtil.CreateProcessLoginRequest(null, null), null);
				task2.Wait();
				return task2;
			});
		}

		/// <summary>
		/// A supplied loginRequest selects the client_credentials overload, and impersonationId is
		/// forwarded to it. Otherwise the password grant runs with the identity's stored
		/// credentials. The same choice applies to the fallback taken after a faulted refresh.
		/// </summary>
		public static Task UpdateAccessToken(this UserIdentity identity, string impersonationId = null, LoginRequest loginRequest = null)
		{
			if (string.IsNullOrEmpty(identity.RefreshToken))
			{
				if (loginRequest == null)
				{
					return identity.SetAccessToken(impersonationId);
				}
				return identity.SetAccessToken(loginRequest, impersonationId);
			}
			else
			{
				return RefreshAccessToken(identity).ContinueWith(delegate(Task task)
				{
					if (!task.IsFaulted)
					{
						return Task.FromResult<object>(null);
					}
					Task task2 = (loginRequest != null) ? identity.SetAccessToken(loginRequest, impersonationId) : identity.SetAccessToken(impersonationId);
					task2.Wait();
					return task2;
				});
			}
		}

		public static Task<HttpResponseMessage> AuthGetAsync(this System.Net.Http.HttpClient httpClient, string requestUri, Action<string> updateAccessToken = null, string impersonateId = null, LoginRequest loginRequest = null)
		{
			// The lambda issues the request again on each call, so a retry after renewal sends a
			// fresh GET.
			return HttpClientOp(httpClient, () =>
			{
				return httpClient.GetAsync(requestUri);
			}, updateAccessToken, impersonateId, loginRequest);
		}

		/// <summary>
		/// createContent is a factory, so the retry after a 401 builds new HttpContent rather than
		/// sending the already-used instance a second time.
		/// </summary>
		public static Task<HttpResponseMessage> AuthPutAsync(this System.Net.Http.HttpClient httpClient, string requestUri, Func<HttpContent> createContent, Action<string> updateAccessToken = null, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return HttpClientOp(httpClient, () =>
			{
				return httpClient.PutAsync(requestUri, createContent());
			}, updateAccessToken, impersonateId, loginRequest);
		}

		public static Task<HttpResponseMessage> AuthPostAsync(this System.Net.Http.HttpClient httpClient, string requestUri, Func<HttpContent> createContent, Action<string> updateAccessToken = null, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return HttpClientOp(httpClient, () =>
			{
				return httpClient.PostAsync(requestUri, createContent());
			}, updateAccessToken, impersonateId, loginRequest);
		}

		public static Task<HttpResponseMessage> AuthDeleteAsync(this System.Net.Http.HttpClient httpClient, string requestUri, Action<string> updateAccessToken = null, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return HttpClientOp(httpClient, () =>
			{
				return httpClient.DeleteAsync(requestUri);
			}, updateAccessToken, impersonateId, loginRequest);
		}

		public static Task<HttpResponse> AuthPutAsync(this IHttpPoster httpPoster, Uri uri, object requestBody, Action<string> updateAccessToken = null, string impersonateId = null, LoginRequest loginRequest = null)
		{
			// The same uri and requestBody are passed again if the call is retried after renewal.
			return HttpPosterOp(httpPoster, () =>
			{
				return httpPoster.Put(uri, requestBody);
			}, updateAccessToken, impersonateId, loginRequest);
		}

		public static Task<HttpResponse> AuthPostAsync(this IHttpPoster httpPoster, Uri uri, object requestBody, Action<string> updateAccessToken = null, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return HttpPosterOp(httpPoster, () =>
			{
				return httpPoster.Post(uri, requestBody);
			}, updateAccessToken, impersonateId, loginRequest);
		}

		public static Task<HttpResponse> AuthPostAsync(this IHttpPoster httpPoster, Uri uri, IDictionary<string, string> postValues, Action<string> updateAccessToken = null, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return HttpPosterOp(httpPoster, () =>
			{
				return httpPoster.Post(uri, postValues);
			}, updateAccessToken, impersonateId, loginRequest);
		}

		/// <summary>
		/// A ElderixClientCredentials section takes priority and its secret is used as stored. Only
		/// the appSettings secret is decrypted. Failures are logged and swallowed, so callers may
		/// get null or empty values.
		/// </summary>
		public static AuthenticationUtil.ClientCredentialsContainer GetClientCredentials()
		{
			string clientId = string.Empty;
			string clientSecret = string.Empty;
			try
			{
				NameValueCollection nameValueCollection = ConfigurationManager.GetSection("ElderixClientCredentials") as NameValueCollection;
				if (nameValueCollection != null)
				{
					clientId = nameValueCollection["ClientId"];
					clientSecret = nameValueCollection["ClientSecret"];
					Logger.Log(Level.INFO, "Using [{0}] for a client ID", new object[]
					{
						clientId
					});
				}
				else
				{
					clientId = ConfigurationManager.AppSettings.Get("clientId");
					clientSecret = ConfigurationManager.AppSettings.Get("clientSecret");
					// When clientId is missing, the secret is left as read, which may be null, and
					// it is not decrypted.
					if (string.IsNullOrEmpty(clientId))
					{
						Logger.Log(Level.WARNING, "Client credentials could not be found in the Config file", Array.Empty<object>());
					}
					else if (!string.IsNullOrEmpty(clientSecret))
					{
						// The appSettings secret is decrypted with the ServiceAuthenticationToken
						// key.
						clientSecret = new CryptoProvider(RsaUtils.ServiceAuthenticationToken).Decrypt(clientSecret);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.ERROR, "Error while retrieving client credentials from Config file", Array.Empty<object>());
				Logger.Log(ex);
			}
			return new AuthenticationUtil.ClientCredentialsContainer
			{
				ClientId = clientId,
				ClientSecret = clientSecret
			};
		}

		/// <summary>
		/// Posts the form body to the token endpoint with WebClient, adding an Impersonate header
		/// only when an id is given. Parsing and storing the tokens happen inside the try, so a
		/// malformed reply is logged and rethrown in the same way as a network error.
		/// </summary>
		private static async Task AuthServerUpload(Identity identity, string content, string impersonationId = null)
		{
			try
			{
				using (WebClient client = new WebClient())
				{
					client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
					if (!string.IsNullOrEmpty(impersonationId))
					{
						client.Headers["Impersonate"] = impersonationId;
					}
					AuthorizationResult authorizationResult = AuthenticationUtil.ParseToken(await client.UploadStringTaskAsync(new Uri(AuthenticationUtil.mAuthServerServerTokenEndpoint), content));
					identity.UpdateIdentityTokens(authorizationResult);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.WARNING, AuthenticationUtil.mAuthLoggingToken, "Error occurred contacting auth server with client id [{0}]:  {1}", new object[]
				{
					identity.ClientId,
					ex
				});
				throw;
			}
		}

		/// <summary>
		/// Runs from a static field initializer, before the static constructor. mAuthLoggingToken
		/// must stay declared above AuthServerServerBaseUri so that it is set when this method
		/// logs. An empty setting becomes localhost. A value that parses as an IP address is turned
		/// into a host name by Helper.GetHostName. Anything else, such as appsrv, is returned
		/// unchanged, and so is the IP address itself if the lookup throws.
		/// </summary>
		private static string GetServerName()
		{
			string address = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
			address = (string.IsNullOrEmpty(address) ? "localhost" : address);
			try
			{
				IPAddress ipaddress;
				if (IPAddress.TryParse(address, out ipaddress))
				{
					string text;
					address = Helper.GetHostName(address, out text);
					Logger.Log(Level.INFO, AuthenticationUtil.mAuthLoggingToken, "GetServerName [{0}] Domain is [{1}]", new object[]
					{
						address,
						text
					});
					return address;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.ERROR, AuthenticationUtil.mAuthLoggingToken, "Could not get the HostName for {0}.  Using {0} instead.  {1}", new object[]
				{
					address,
					ex
				});
			}
			Logger.Log(Level.INFO, AuthenticationUtil.mAuthLoggingToken, "Setting auth server address to [{0}]", new object[]
			{
				address
			});
			return address;
		}

		private static AuthorizationResult ParseToken(string result)
		{
			AuthorizationResult authorizationResult = new AuthorizationResult();
			// access_token and expires_in must be present. A missing one makes ToString run on a
			// null token and throw, and AuthServerUpload then logs and rethrows that exception.
			JObject jobject = JObject.Parse(result);
			authorizationResult.AccessToken = jobject["access_token"].ToString();
			JToken jtoken = jobject["refresh_token"];
			// A reply without refresh_token stores an empty string.
			authorizationResult.RefreshToken = ((jtoken == null) ? string.Empty : jtoken.ToString());
			int num;
			// A non-integer expires_in leaves num at 0, so the expiration is set to the current
			// time. Example: expires_in 3600 gives UtcNow plus one hour.
			int.TryParse(jobject["expires_in"].ToString(), out num);
			authorizationResult.AccessTokenExpiration = DateTime.UtcNow.AddSeconds(num);
			return authorizationResult;
		}

		/// <summary>
		/// All three values are overwritten. An empty refresh token from the reply therefore clears
		/// the old one, and the next UpdateAccessToken then performs a full grant instead of a
		/// refresh.
		/// </summary>
		private static void UpdateIdentityTokens(this Identity identity, AuthorizationResult authorizationResult)
		{
			identity.AccessToken = authorizationResult.AccessToken;
			identity.RefreshToken = authorizationResult.RefreshToken;
			identity.AccessTokenExpiration = authorizationResult.AccessTokenExpiration;
		}

		private static ServiceIdentifier CreateIdentifier(LoginRequest request)
		{
			if (!request.IsUserLogin)
			{
				return ServiceIdentifier.CreateProcessServiceIdentifier(request.Username);
			}
			return ServiceIdentifier.CreateUserServiceIdentifier(request.Username);
		}

		/// <summary>
		/// Falls back from the process name to the entry assembly name, then to UNKNOWN. Each
		/// lookup is wrapped in its own catch, which also covers GetEntryAssembly returning null.
		/// </summary>
		private static string GetCurrentProcessName()
		{
			string text = string.Empty;
			try
			{
				text = Process.GetCurrentProcess().ProcessName;
			}
			catch (Exception) { }
			if (string.IsNullOrEmpty(text))
			{
				try
				{
					text = Assembly.GetEntryAssembly().GetName().Name;
				}
				catch (Exception) { }
			}
			if (string.IsNullOrEmpty(text))
			{
				text = "UNKNOWN";
			}
			return text;
		}

		/// <summary>
		/// Runs the operation and inspects its status. On Unauthorized, it renews the current
		/// identity's token according to whether it is a process or a user identity. It then passes
		/// the new token to updatedAccessToken and runs the operation once more, blocking on the
		/// result. The retry's response is returned as it is, with no further retry. If renewal or
		/// the retry throws, the original 401 response is returned. For any other identity type, or
		/// any other status, the first result is returned.
		/// </summary>
		private static Task<T> AuthOperation<T>(Func<Task<T>> authOperation, Func<T, HttpStatusCode> codeExtract, Action<string> updatedAccessToken, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return authOperation().ContinueWith(delegate(Task<T> task)
			{
				// Reading Result on a faulted first attempt throws inside the continuation, which
				// faults the returned task.
				T result = task.Result;
				if (codeExtract(result) == HttpStatusCode.Unauthorized)
				{
					if (Authentication.Instance.IsProcessIdentity)
					{
						try
						{
							ProcessIdentity identity = (ProcessIdentity)Authentication.Instance.CurrentIdentity;
							identity.UpdateAccessToken().Wait();
							// The header must be updated before the rerun, because the rerun
							// lambda reads the client's current headers.
							updatedAccessToken(identity.AccessToken);
							Logger.Log(Level.INFO, "Token expired - UpdatedAccessToken for ProcessIdentity.", Array.Empty<object>());
							return authOperation().Result;
						}
						catch (Exception e)
						{
							Logger.Log(Level.ERROR, "Error in AuthOperation(). {0}", new object[]
							{
								e
							});
							return result;
						}
					}
					if (Authentication.Instance.IsUserIdentity)
					{
						try
						{
							UserIdentity identity2 = (UserIdentity)Authentication.Instance.CurrentIdentity;
							// Impersonation data is forwarded only when both impersonateId and
							// loginRequest are supplied. Otherwise neither is passed.
							if (!string.IsNullOrEmpty(impersonateId) && loginRequest != null)
							{
								identity2.UpdateAccessToken(impersonateId, loginRequest).Wait();
							}
							else
							{
								identity2.UpdateAccessToken(null, null).Wait();
							}
							updatedAccessToken(identity2.AccessToken);
							Logger.Log(Level.INFO, "Token expired - UpdatedAccessToken for UserIdentity.", Array.Empty<object>());
							return authOperation().Result;
						}
						catch (Exception e2)
						{
							Logger.Log(Level.ERROR, "Error in AuthOperation(). {0}", new object[]
							{
								e2
							});
							return result;
						}
					}
				}
				return result;
			});
		}

		private static Task<HttpResponse> HttpPosterOp(IHttpPoster httpPoster, Func<Task<HttpResponse>> httpPosterOp, Action<string> updateAccessToken, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return AuthenticationUtil.AuthOperation<HttpResponse>(httpPosterOp, delegate(HttpResponse response)
			{
				return response.HttpStatusCode;
			}, delegate (string token)
			{
				// The header is written into CustomHeaders before the caller's optional callback
				// sees the token.
				httpPoster.CustomHeaders["Authorization"] = "Bearer " + token;
				Action<string> updateAccessToken2 = updateAccessToken;
				if (updateAccessToken2 == null)
				{
					return;
				}
				updateAccessToken2(token);
			}, impersonateId, loginRequest);
		}

		private static Task<HttpResponseMessage> HttpClientOp(System.Net.Http.HttpClient httpClient, Func<Task<HttpResponseMessage>> httpClientOp, Action<string> updateAccessToken, string impersonateId = null, LoginRequest loginRequest = null)
		{
			return AuthenticationUtil.AuthOperation<HttpResponseMessage>(httpClientOp, (HttpResponseMessage message) => message.StatusCode, delegate (string token)
			{
				// DefaultRequestHeaders is shared by the HttpClient instance, so every later
				// request on that client also carries the new token.
				httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
				Action<string> updateAccessToken2 = updateAccessToken;
				if (updateAccessToken2 == null)
				{
					return;
				}
				updateAccessToken2(token);
			}, impersonateId, loginRequest);
		}

		/// <summary>
		/// Plain holder returned by GetClientCredentials. Either field may be null or empty.
		/// </summary>
		public class ClientCredentialsContainer
		{
			public string ClientId;
			public string ClientSecret;
		}
	}
}
