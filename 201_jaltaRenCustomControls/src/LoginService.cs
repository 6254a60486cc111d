/*
 * Authenticates a user against an authorization server's token endpoint and returns the result as
 * a tokens model instead of throwing. In the password path a form-encoded body is posted directly.
 * In the IsCloudLinkAuth path a browser is opened on an authorize URL, and a loopback TcpListener
 * waits for the redirect that carries a code, which is then appended to the token URL. A
 * successful JSON token response is parsed, and the access token is used to fetch claims that fill
 * in Username or MustChangePassword. The last upload response is cached in mWebClientResponse. The
 * cloud code is passed between threads through a static field.
 */
namespace jaltaRen.CustomControls

 .CommonLogin.Services
{
   using GlobalSettings = BAL.Settings.Common;
   using Framework.Common.CloudLink;
   using Framework.Common.Collections;
   using Framework.Common.Logging;
   using Framework.Common.Security;
   using Framework.Common.WebClient;
   using Framework.Common.Threading;
   using Newtonsoft.Json;
   using Newtonsoft.Json.Linq;
   using jaltaRen.CustomControls.CommonLogin.Interfaces;
   using jaltaRen.CustomControls.Properties;
   using jaltaRen.Security;
   using System;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.IO;
   using System.Net;
   using System.Net.Sockets;
   using System.Text;
   using System.Threading.Tasks;
   using System.Web;
   using IHttpMachine;
   using IHttpMachine.Model;
   using HttpMachine;

   public class LoginService : ILoginService
   {
      #region Fields
      /// <summary>
      /// Compared for exact, case-sensitive equality against the whole response body; a match sets
      /// MustChangePassword.
      /// </summary>
      private const string ACCOUNT_LOCKOUT = "locked out";
      private IWebClientUploader mWebClientUpload;
      /// <summary>
      /// Starts as the injected response object and is replaced by each token request. The password
      /// path still reads its ResponseMessage when no request was sent.
      /// </summary>
      private IWebClientResponse mWebClientResponse;
      private TcpListener mListener;
      /// <summary>
      /// Chosen from the client id in AuthenticateUser; GetCloudLinkCode then uses it for both the
      /// listener and the redirect URI.
      /// </summary>
      private int mListeningPort;
      private TcpClient mClient;
      #endregion

      #region Properties
      /// <summary>
      /// Static, so every instance shares it. It is cleared before each cloud attempt, written by
      /// the listener task, and read after that task is awaited.
      /// </summary>
      public static string CloudLinkAuthenticationCode = String.Empty;
      /// <summary>
      /// Checked only after the cloud code wait has ended. When set, the freshly created model is
      /// returned with no tokens and no error text.
      /// </summary>
      public bool LoginCancelled { get; set; }
      #endregion

      #region Constructor
      public LoginService(IWebClientUploader wcRequest, IWebClientResponse wcResponse)
      {
         this.mWebClientUpload = wcRequest;
         this.mWebClientResponse = wcResponse;
      }
      #endregion

      #region Public methods
       /// <summary>
       /// Returns a model in every outcome: failures leave empty tokens and put the reason in
       /// ResponseCode or ResponseErrorMessage. The one exception is a cancelled cloud login, which
       /// returns a model with its fields unset.
       /// </summary>
       public async Task<IAuthServerTokensModel> AuthenticateUser(IAuthenticationCommandParametersModel parameters)
       {
           IAuthServerTokensModel authServerTokens = new AuthServerTokensModel();

           if (parameters.IsCloudLinkAuth)
           {

               try
               {
                   // Each supported desktop client id has its own configured loopback port; for
                   // example, "YourSite" uses the YSE port setting.
                   switch (parameters.ClientIdParameter)
                   {
                       case "ContactCenterClient":
                           this.mListeningPort = GlobalSettings.CloudLinkGatewayListeningPortCCC;
                           break;
                       case "YourSite":
                           this.mListeningPort = GlobalSettings.CloudLinkGatewayListeningPortYSE;
                           break;
                       case "WFS":
                           this.mListeningPort = GlobalSettings.CloudLinkGatewayListeningPortWFS;
                           break;
                       case "Flex":
                           this.mListeningPort = GlobalSettings.CloudLinkGatewayListeningPortFLEX;
                           break;
                       case "Inspectors":
                           this.mListeningPort = GlobalSettings.CloudLinkGatewayListeningPortInspectors;
                           break;
                       case "Forecasting":
                           this.mListeningPort = GlobalSettings.CloudLinkGatewayListeningPortForecasting;
                           break;
                       // Unknown client ids return at once, before any listener is opened or
                       // browser launched.
                       default:
                           Logger.Log(Level.Error, "Unsupported desktop application: {0}.", parameters.ClientIdParameter);
                           authServerTokens.AuthenticationToken = string.Empty;
                           authServerTokens.RefreshToken = string.Empty;
                           authServerTokens.ResponseCode = "CloudLink login failed. Unsupported desktop application: " + parameters.ClientIdParameter;
                           return authServerTokens;
                   }

                   // Cleared so that a code from an earlier attempt cannot satisfy this one.
                   LoginService.CloudLinkAuthenticationCode = String.Empty;
                   // Completes when a redirect has been handled or the listener has been stopped.
                   await GetCloudLinkCode();
                   if (LoginCancelled)
                   {
                       Logger.Log(this, Level.Verbose, "Cancel login button was clicked.");
                   }
                   else if (CollectionUtil.IsNullOrEmpty(CloudLinkAuthenticationCode))
                   {
                       // Covers a redirect without a code parameter, a request that could not be
                       // parsed, and a stopped listener.
                       Logger.Log(Level.Error, Resources.CloudLinkAuthenticationCodeMissing);
                       authServerTokens.AuthenticationToken = String.Empty;
                       authServerTokens.RefreshToken = String.Empty;
                       authServerTokens.ResponseErrorMessage = Resources.CloudLinkAuthenticationCodeMissing;
                   }
                   else
                   {
                       var claimedContent = CreateAuthServerContent(parameters);
                       // In the cloud path this body is a fixed non-empty grant string, so this
                       // check always passes.
                       if (!string.IsNullOrWhiteSpace(claimedContent))
                       {
                           var cloudLinkAuthorizationServerUrl = string.Format("{0}?code={1}",
                                                                               GetAuthorizationServerUrl(parameters.EnterpriseIp, parameters.UseSSL),
                                                                               CloudLinkAuthenticationCode);

                           try
                           {
                               // Cache the component response so we can tell the Common login view if the response 
                               // was a lockout response or because we need to get the response asynchronously
                               this.mWebClientResponse =
                                   await this.GetAuthServerResponse(parameters, cloudLinkAuthorizationServerUrl, claimedContent);

                               authServerTokens = this.SetAuthTokenProperties(parameters, this.mWebClientResponse);
                               // Claims are fetched with the new access token; null means the
                               // request failed or returned an empty body.
                               var claims = GetClaimsFromToken(authServerTokens.AuthenticationToken, parameters.EnterpriseIp, parameters.UseSSL);

                               // Only the username claim is read here; the must-change-password
                               // check exists only in the password path.
                               if (claims != null && claims.ContainsKey("http://schemas.elderix.com/ws/2014/10/identity/claims/username"))
                               {
                                   authServerTokens.Username = ClaimTypesElderix.GetClaim(claims, "http://schemas.elderix.com/ws/2014/10/identity/claims/username");
                               }
                           }
                           catch (Exception ex)
                           {
                               // Covers upload, token parsing and non-web claim errors; all are
                               // reported in ResponseCode with empty tokens.
                               Logger.Log(Level.Error, "CloudLink login failed. Unable to get token from DraleLio AuthorizationServer. Error: {0}.", ex.Message);
                               authServerTokens.AuthenticationToken = String.Empty;
                               authServerTokens.RefreshToken = String.Empty;
                               authServerTokens.ResponseCode = "CloudLink login failed, unable to get token from DraleLio AuthorizationServer.";
                           }
                       }
                   }
               }
               catch (Exception ex)
               {
                   // Reached when the browser cannot be launched, because GetCloudLinkCode
                   // rethrows that failure.
                   Logger.Log(Level.Error, "CloudLink login failed. Error: {0}.", ex.Message);
                   authServerTokens.AuthenticationToken = String.Empty;
                   authServerTokens.RefreshToken = String.Empty;
                   authServerTokens.ResponseCode = "CloudLink login failed. Error: " + ex.Message;
               }

           }
           else
           {
               Logger.Log(this, Level.Verbose, "Login: requesting authentication for user {0}", parameters.UsernameParameter);

               try
               {
                   // Empty when impersonation does not apply and either the username or the
                   // password is blank.
                   var claimedContent = CreateAuthServerContent(parameters);

                   if (!string.IsNullOrWhiteSpace(claimedContent))
                   {
                       var authorizationServerUrl = GetAuthorizationServerUrl(parameters.EnterpriseIp, parameters.UseSSL);

                       try
                       {
                           // Cache the component response so we can tell the Common login view if the response 
                           // was a lockout response or because we need to get the response asynchronously
                           this.mWebClientResponse =
                               await this.GetAuthServerResponse(parameters, authorizationServerUrl, claimedContent);

                           // Tokens come only from a response without errors; otherwise they stay
                           // null and the server's text goes to ResponseErrorMessage.
                           authServerTokens = this.SetAuthTokenProperties(parameters, this.mWebClientResponse);
                           var claims = GetClaimsFromToken(authServerTokens.AuthenticationToken, parameters.EnterpriseIp, parameters.UseSSL);

                           // A lockout body and the must-change-password claim are handled the
                           // same way: both route the user to change their password.
                           if (this.mWebClientResponse.Result.Equals(ACCOUNT_LOCKOUT) ||
                           (claims != null && claims.ContainsKey("http://schemas.elderix.com/ws/2014/10/identity/claims/mustchangepassword")))
                           {
                               authServerTokens.MustChangePassword = true;
                           }
                       }
                       catch (Exception ex)
                       {
                           Logger.Log(this, Level.Error, "Login: Failed. Unable to contact authentication server. Error: {0}", ex.Message);
                           authServerTokens.AuthenticationToken = String.Empty;
                           authServerTokens.RefreshToken = String.Empty;
                           // Takes its message from the cached response, which may be from an
                           // earlier request if this upload threw.
                           authServerTokens.ResponseCode = this.mWebClientResponse.ResponseMessage;
                       }
                   }
                   else
                   {
                       // Whitespace-only values skip the body but pass this check, so they get no
                       // prompt message.
                       if (string.IsNullOrEmpty(parameters.UsernameParameter) ||
                           string.IsNullOrEmpty(parameters.PasswordParameter))
                       {
                           authServerTokens.ResponseErrorMessage = Resources.LoginViewProvideUsernameAndPassword;
                       }

                       // No request was sent on this branch, so the message comes from the
                       // previously cached response object.
                       authServerTokens.ResponseCode = this.mWebClientResponse.ResponseMessage;
                       authServerTokens.RefreshToken = string.Empty;
                       authServerTokens.AuthenticationToken = string.Empty;
                       authServerTokens.TokenExpiration = DateTime.MinValue;
                   }
               }
               catch (Exception ex)
               {
                   // Catches failures outside the inner try, such as errors from
                   // CreateAuthServerContent.
                   Logger.Log(this, Level.Error, "Login: Failed. Unable to contact authentication server. Error: {0}", ex.Message);
                   authServerTokens.AuthenticationToken = String.Empty;
                   authServerTokens.RefreshToken = String.Empty;
                   authServerTokens.ResponseCode = ex.Message;
                   authServerTokens.TokenExpiration = DateTime.MinValue;
               }
           }

           return authServerTokens;
       }

       /// <summary>
       /// Opens the authorize page in the browser, then blocks a thread-pool thread until the
       /// browser's redirect reaches the loopback port. It stores the code parameter and replies
       /// with a small HTML page.
       /// </summary>
       private async Task GetCloudLinkCode()
       {
           // Need the authorization code for Cloud Connector authentication.
           this.mClient = new TcpClient();
           // Bound to loopback only, so only local processes such as the user's browser can
           // deliver the redirect.
           this.mListener = new TcpListener(IPAddress.Loopback, this.mListeningPort);
           this.mListener.Start();

           // The host gets a cloud-name prefix only when IsDevCloud is set. The redirect URI
           // template is filled with the same listening port.
           var cloudLinkAuthCodeUri = string.Format("https://auth.{0}elderix.io/authorize?client_id={1}&response_type=code&redirect_uri={2}",
               CloudLinkGlobalSettings.IsDevCloud ? CloudLinkGlobalSettings.CloudLinkCloud + "." : string.Empty,
               CloudLinkGlobalSettings.CloudLinkAuthenticationClientId,
               string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, this.mListeningPort));

           try
           {
               Logger.Log(this, Level.Verbose, "CloudLink Authentication Code URI is [{0}]", cloudLinkAuthCodeUri);
               // Started after the listener is running, so the redirect cannot arrive before the
               // port is open.
               Process.Start(cloudLinkAuthCodeUri);
           }
           catch (Exception ex)
           {
               Logger.Log(this, Level.Verbose, "Process.Start({0}) failed, ex: {1}", cloudLinkAuthCodeUri, ex.Message);
               // Rethrown so that AuthenticateUser's outer catch reports the failure; the listener
               // stays started in this case.
               throw;
           }

           // Accept is blocking, so it runs off the caller's thread; the await completes when this
           // delegate returns.
           await Task.Run(() =>
           {
               try
               {
                   Logger.Log(this, Level.Info, "Tcp listening for CloudLink authentication response on http://localhost:{0}, waiting for a connection...", this.mListeningPort);
                   // Calling StopTcpListener from elsewhere makes this throw, which the catch
                   // below turns into a normal exit with no code.
                   this.mClient = this.mListener.AcceptTcpClient();
                   var requestResponse = GetHttpResponseAsync(this.mClient);
                   if (requestResponse != null)
                   {
                       // Get returns null when there is no code parameter; AuthenticateUser treats
                       // that the same as empty.
                       LoginService.CloudLinkAuthenticationCode = HttpUtility.ParseQueryString(requestResponse.QueryString).Get("code");

                       // Waited on so that the page is fully sent before StopTcpListener closes
                       // the client.
                       WriteStringAsync(this.mClient, String.Format("<!DOCTYPE html><html><head><title>{0}</title></head><body><h1>{1}</h1></body></html>", Resources.CloudLinkLoginResponsePageTitle, Resources.CloudLinkLoginSucceed)).Wait();
                   }
                   else
                   {
                       WriteStringAsync(this.mClient, String.Format("<!DOCTYPE html><html><head><title>{0}</title></head><body><h1>{1}</h1></body></html>", Resources.CloudLinkLoginResponsePageTitle, Resources.CloudLinkLoginFailed)).Wait();
                   }

                   this.StopTcpListener();
               }
               catch (Exception)
               {
                   // The exception is only logged at verbose level; the missing code is reported
                   // later by AuthenticateUser.
                   Logger.Log(this, Level.Verbose, "TcpListener did not accept a TcpClient connection.");
                   this.StopTcpListener();
               }
           });

       }

       /// <summary>
       /// Public so a cancel action can end the blocking accept in GetCloudLinkCode. The mClient
       /// set before listening gives Close something to act on even when no connection arrived.
       /// </summary>
       public void StopTcpListener()
       {
           if (this.mListener != null) this.mListener.Stop();
           this.mClient.Close();
           this.mClient.Dispose();
           Logger.Log(this, Level.Info, "Stopped TcpListener and TcpClient.");
       }



       private Task WriteStringAsync(TcpClient client, string str)
       {
           return Task.Run(() =>
           {
               // Uses UTF-8 without a BOM so the bytes sent match Content-Length; disposing the
               // writer flushes and closes the network stream.
               using (var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)))
               {
                   writer.Write("HTTP/1.0 200 OK");
                   writer.Write(Environment.NewLine);
                   writer.Write("Content-Type: text/html; charset=UTF-8");
                   writer.Write(Environment.NewLine);
                   // The count is in bytes, not characters: "<h1>é</h1>" has 10 characters but a
                   // Content-Length of 11.
                   writer.Write("Content-Length: " + Encoding.UTF8.GetByteCount(str).ToString());
                   writer.Write(Environment.NewLine);
                   writer.Write(Environment.NewLine);
                   writer.Write(str);
               }
           });
       }

       /// <summary>
       /// Parses the browser's request from one read only. Anything beyond the first Read call's
       /// data, up to ReceiveBufferSize bytes, is not included.
       /// </summary>
       private HttpRequestResponse GetHttpResponseAsync(TcpClient client)
       {
           var buffer = new Byte[client.ReceiveBufferSize];
           var buffer2 = new Byte[client.ReceiveBufferSize];
           HttpRequestResponse requestResponse = null;

           using (var ms = new MemoryStream())
           {
               if (client.Connected)
               {
                   // The MemoryStream trims the data to the bytes actually read, so the parser
                   // does not see the unused tail of the buffer.
                   var len = client.GetStream().Read(buffer, 0, buffer.Length);
                   ms.Write(buffer, 0, len);
                   buffer2 = ms.ToArray();
               }
           }

           using (var del = new HttpParserDelegate())
           {
               using (var parser = new HttpCombinedParser(del))
               {
                   // A zero return from the parser is treated as failure, and the method returns
                   // null.
                   if (parser.Execute(buffer2) == 0)
                   {
                       Logger.Log(this, Level.Error, "Failed to parse HttpRequestResponse.");
                   }
                   else requestResponse = del.HttpRequestResponse;
               }
           }

           return requestResponse;
       }

       /// <summary>
       /// Posts the form body to the given path. The returned response is also stored in
       /// mWebClientResponse for AuthenticateUser to read.
       /// </summary>
       public async Task<IWebClientResponse> GetAuthServerResponse(IAuthenticationCommandParametersModel parameters, string path, string authServerContent)
       {
           var username = string.Empty;

           // The username goes to the uploader only when impersonation applies; otherwise an empty
           // string is passed.
           if (parameters.ShouldUseImpersonation)
           {
               username = parameters.UsernameParameter;
           }

           // The same client ids as IsWebClient take the synchronous Upload; all others await
           // UploadAsync with TraceErrors.
           if (parameters.ClientIdParameter == "ZENVAFENWeb" || parameters.ClientIdParameter == "EmployeePortal")
           {
               this.mWebClientResponse = this.mWebClientUpload.Upload("application/x-www-form-urlencoded", path, authServerContent, username);
           }
           else this.mWebClientResponse = await this.mWebClientUpload.UploadAsync("application/x-www-form-urlencoded", path, authServerContent, username).TraceErrors();

           return this.mWebClientResponse;
       }

       private static string GetAuthorizationServerUrl(string enterpriseIp, bool useSSL)
       {
           return string.Format("http{0}://{1}/AuthorizationServer/Token", useSSL ? "s" : string.Empty, enterpriseIp);
       }

       /// <summary>
       /// Performs a GET on the account endpoint with the token as a bearer header and expects a
       /// flat JSON object of string values. It returns null for an empty body or a WebException.
       /// Other exceptions, such as JSON errors, reach the caller.
       /// </summary>
       private Dictionary<string, string> GetClaimsFromToken(string token, string enterpriseIp, bool useSsl)
       {
           Dictionary<string, string> claims = null;

           var claimsUrl = string.Format("http{0}://{1}/AuthorizationServer/api/account",
                                                 useSsl ? "s" : string.Empty,
                                                 enterpriseIp);
           try
           {
               using (var webClient = new WebClient())
               {
                   webClient.Headers.Add("Authorization", "Bearer " + token);
                   string returnedClaims = webClient.DownloadString(claimsUrl);
                   if (!string.IsNullOrEmpty(returnedClaims))
                   {
                       claims = JsonConvert.DeserializeObject<Dictionary<string, string>>(returnedClaims.ToString());
                   }
               }
           }
           catch (WebException ex)
           {
               // Logs the HTTP status when the server answered, or else the transport status such
               // as a connect failure.
               var responseCode = ex.Response is HttpWebResponse ? ((HttpWebResponse)(ex.Response)).StatusCode.ToString() : ex.Status.ToString();
               Logger.Log(Level.Verbose, "Unable to get claims from auth token. Auth server responded with: {0}", responseCode.ToString());
           }

           return claims;
       }

       /// <summary>
       /// When issuing the authentication web request for the AuthorizationServerService these values are issued
       /// as part of the web requests 'body'.
       /// Because these values may contain special characters that would break the web request's
       /// body string, escape data first.
       /// </summary>
       private static string CreateAuthServerContent(IAuthenticationCommandParametersModel parameters)
       {
           // The checks run in order: cloud, then impersonation, then password; the first match
           // decides the grant type.
           var signinUriBody = string.Empty;

           if (parameters.IsCloudLinkAuth)
           {
               signinUriBody = "grant_type=password&username=&password=";
           }
           else if (parameters.ShouldUseImpersonation)
           {
               // Client id and secret are escaped; for example, "a&b" becomes "a%26b" so it cannot
               // split the form fields.
               signinUriBody = string.Format("grant_type=client_credentials&client_id={0}&client_secret={1}", Uri.EscapeDataString(parameters.ClientIdParameter), Uri.EscapeDataString(parameters.ClientSecretParameter));
           }
           else if (!string.IsNullOrWhiteSpace(parameters.UsernameParameter) &&
               !string.IsNullOrWhiteSpace(parameters.PasswordParameter))
           {
               // Username "a&b" with password "p w" gives
               // "grant_type=password&username=a%26b&password=p%20w".
               signinUriBody = string.Format("grant_type=password&username={0}&password={1}", Uri.EscapeDataString(parameters.UsernameParameter), Uri.EscapeDataString(parameters.PasswordParameter));
           }

           // Optional fields are added only when a grant was chosen, so an empty result stays
           // empty and tells AuthenticateUser that nothing can be sent.
           if (signinUriBody != String.Empty)
           {
               if (!string.IsNullOrWhiteSpace(parameters.ProductVersion))
               {
                   // ProductVersion is appended without escaping.
                   signinUriBody = string.Format("{0}&ProductVersion={1}", signinUriBody, parameters.ProductVersion);
               }

               if (parameters.Identifier != null)
               {
                   // The identifier is written using its string conversion.
                   signinUriBody = string.Format("{0}&Identifier={1}", signinUriBody, parameters.Identifier);
               }
           }

           return signinUriBody;
       }

       private IAuthServerTokensModel SetAuthTokenProperties(IAuthenticationCommandParametersModel parameters, IWebClientResponse wcResponse)
       {
           // Starts with null tokens, which is the state returned on the error branch.
           AuthServerTokensModel tokens = new AuthServerTokensModel();

           if (!wcResponse.HasErrors)
           {
               // The success body must be a JSON object containing access_token and expires_in;
               // refresh_token is optional.
               var jsonResult = JObject.Parse(wcResponse.Result);
               tokens.AuthenticationToken = jsonResult["access_token"].ToString();
               if (jsonResult["refresh_token"] != null)
               {
                   tokens.RefreshToken = jsonResult["refresh_token"].ToString();
               }

               int expiresIn;
               // If parsing fails, expiresIn stays 0 and the token counts as expiring now; an
               // expires_in of 3600 sets the expiry one hour from now in UTC.
               int.TryParse(jsonResult["expires_in"].ToString(), out expiresIn);
               tokens.TokenExpiration = DateTime.UtcNow.AddSeconds(expiresIn);

               tokens.ResponseCode = wcResponse.ResponseMessage;
               tokens.ResponseErrorMessage = String.Empty;
           }
           else
           {
               // Cache the specific error that the AuthorizationServer returned
               tokens.ResponseErrorMessage = wcResponse.Result;
               // The raw server text is logged as a warning and becomes the message the view
               // shows.
               Logger.Log(this, Level.Warn, tokens.ResponseErrorMessage);
           }

           return tokens;
       }
       #endregion
   }
}
