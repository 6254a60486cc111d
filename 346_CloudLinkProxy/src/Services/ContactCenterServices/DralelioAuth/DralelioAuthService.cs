/*
 * Gets and keeps an access token for this proxy as a client of the contact center's authorization
 * server, storing it in the shared ITokenService. Authenticate chooses between reusing the stored
 * token, refreshing it, or requesting a new client-credentials token. Both request paths post a
 * form string through AuthServerUpload, which parses the JSON reply into a ProxyToken.
 * GetAuthenticationType asks the server which authentication scheme is in use and caches the
 * answer for IsCloudLinkAuthentication.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;

using Newtonsoft.Json.Linq;

using Ninject;

using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Common;
using AuthenticationType = jaltaRen.Common.AuthenticationType;
using jaltaRen.Framework.Common.Logging;

using System;
using System.Net.Http;
using System.Threading.Tasks;


namespace CloudLinkProxy.Services.ContactCenterServices.DralelioAuth
{
  public class DralelioAuthService : IDralelioAuthService
  {
    /// <summary>
    /// The token endpoint URL is built once in the constructor, so a later change to EnterpriseUrl
    /// is not picked up by an existing instance.
    /// </summary>
    private readonly string mBaseUri;

    private readonly ITokenService mTokenService;

    private readonly IApplicationSettingsService mSettingsService;

    /// <summary>
    /// Only GetAuthenticationType assigns this; IsCloudLinkAuthentication reads whatever that call
    /// last stored.
    /// </summary>
    private AuthenticationType mAuthenticationType;

    public DralelioAuthService(IKernel kernel)
    {
      mTokenService = kernel.Get<ITokenService>();
      mSettingsService = kernel.Get<IApplicationSettingsService>();

      mBaseUri = $"{mSettingsService.GetSettings().EnterpriseUrl}/AuthorizationServer/Token";
    }

    /// <summary>
    /// Returns true only when a token is stored and has not expired; makes no network call.
    /// </summary>
    public bool IsAuthenticated()
    {
      var authenticated = false;
      var token = mTokenService.DralelioClientToken;
      if (token != null)
        authenticated = !token.IsExpired;
      return authenticated;
    }

    public bool IsCloudLinkAuthentication()
    {
      if (mAuthenticationType == AuthenticationType.CloudLink)
        return true;
      return false;
    }

    public bool IsMultimediaFeaturesEnabled()
    {
      // Reads a static feature list, not state held by this instance.
      return jaltaRen.BAL.Settings.Common.FeatureList[DraleLioFeature.MultimediaFeatures];
    }

    //Used on startup to authenticate the Junkbox as a DraleLio Client
    public async Task<ProxyToken> Authenticate()
    {
      var token = mTokenService.DralelioClientToken;
      if (token != null)
      {
        // A stored token that has not expired is returned as is, with no request to the server.
        if (token.IsExpired)
        {
          // If the refresh request gets a non-success status, null comes back and is stored, so
          // the next Authenticate call asks for a new client token.
          token = await RefreshToken(token);
          SetToken(token);
        }
      }
      else
      {
        token = await GetClientToken();
        SetToken(token);
      }
      return token;
    }

    public async Task<ProxyToken> GetClientToken()
    {
      ProxyToken clientToken = null;

      try
      {
        Logger.Log(this, Level.Spam, @"Getting Dralelio Client Token");
        var appSettings = mSettingsService.GetSettings();

        // This only logs a warning; the token request is still made.
        if(appSettings.EnterpriseUrl.StartsWith("https:")
          && System.Net.IPAddress.TryParse(appSettings.EnterpriseHostName, out _))
        {
          Logger.Log(this, Level.Warning, @"SSL is enabled but the Enterprise Host Name (""Enterprise > IP address / DNS name"" setting in YSE) is an IP Address, connection to DraleLio will likely fail...");
        }

        clientToken = await GetToken(appSettings.DralelioClientId, appSettings.DralelioClientSecret);

        // Even a null result is stored. If an exception is thrown, the stored token stays
        // unchanged and null is returned.
        SetToken(clientToken);
      }
      catch (Exception ex)
      {
        Logger.Log(this, Level.Error, @"An error occurred getting Dralelio Client Token");
        Logger.Log(this, ex);
      }
      return clientToken;
    }

    public async Task<ProxyToken> RefreshToken(ProxyToken token)
    {
      try
      {
        Logger.Log(this, Level.Spam, @"Refreshing Dralelio Client Token");
        var appSettings = mSettingsService.GetSettings();
        // If this throws, the token passed in is returned and the stored token stays unchanged.
        token = await RefreshToken(appSettings.DralelioClientId, token.Token.RefreshToken);
        SetToken(token);
      }
      catch (Exception ex)
      {
        Logger.Log(this, Level.Error, @"An error occurred refreshing Dralelio Client Token");
        Logger.Log(this, ex);
      }
      return token;
    }

    public ProxyToken SetToken(ProxyToken aToken)
    {
      // Returns the value read back from the token service, not the argument.
      mTokenService.DralelioClientToken = aToken;
      return mTokenService.DralelioClientToken;
    }

    public async Task<AuthenticationType> GetAuthenticationType()
    {
      // This is the value returned for a non-success response. If GetAsync throws, the exception
      // reaches the caller and this field is left as DraleLio.
      mAuthenticationType = AuthenticationType.DraleLio;

      using (var client = new HttpClient())
      {
        client.BaseAddress = new Uri($"{mSettingsService.GetSettings().EnterpriseUrl}/authorizationserver/api/v1/");

        var response = await client.GetAsync("authentication/type");
        if (response.IsSuccessStatusCode)
        {
          // Deserializes the body into the enum, blocking until it is read.
          var result = response.Content.ReadAsAsync<AuthenticationType>();
          result.Wait();
          mAuthenticationType = result.Result;
        }
        else
        {
          Logger.Log(this, Level.Error, @"Unable to fetch DraleLio AuthenticationType, return BasicAuthentication");
        }

        return mAuthenticationType;
      }
    }

    static TokenResponse ParseResponse(string data)
    {
      // All three keys must be present in the reply; "expires_in" is kept as text.
      var parsedData = JObject.Parse(data);

      var response = new TokenResponse
      {
        TokenString = parsedData["access_token"].ToString(),
        RefreshToken = parsedData["refresh_token"].ToString(),
        Expires = parsedData["expires_in"].ToString()
      };
      return response;
    }

    async Task<ProxyToken> GetToken(string clientId, string clientSecret)
    {
      // The values are sent in a form-style string, and the secret is escaped so characters like
      // & or = in it do not split the fields.
      var token = await AuthServerUpload($"grant_type=client_credentials&client_id={clientId}&client_secret={Uri.EscapeDataString(clientSecret ?? string.Empty)}");
      return token;
    }

    async Task<ProxyToken> RefreshToken(string clientId, string token)
    {
      var refreshedToken = await AuthServerUpload($"grant_type=refresh_token&client_id={clientId}&refresh_token={token}");
      return refreshedToken;
    }

    async Task<ProxyToken> AuthServerUpload(string data)
    {
      ProxyToken token = null;
      var stringContent = new StringContent(data);

      var tokenObj = string.Empty;
      using (var client = new HttpClient())
      {
        var response = await client.PostAsync(mBaseUri, stringContent);
        // A non-success status leaves tokenObj empty, so null is returned without any log entry.
        if (response.IsSuccessStatusCode)
        {
          var content = response.Content;
          tokenObj = await content.ReadAsStringAsync();
        }
      }

      if (!string.IsNullOrEmpty(tokenObj))
      {
        var tokenResponse = ParseResponse(tokenObj);
        var cloudLinkToken = new JalreNo.Authentication.Generated.Model.Token
        {
          AccessToken = tokenResponse.TokenString,
          RefreshToken = tokenResponse.RefreshToken
        };

        var cloudLinkClaims = new JalreNo.Authentication.Generated.Model.Claims
        {
          Exp = tokenResponse.Expires,
        };
        // The text of "expires_in" becomes Claims.Exp, and the token is typed as Dralelio.
        token = new ProxyToken(cloudLinkToken, Guid.Empty, @"Cloudlink Proxy - DraleLio Auth Token", TokenType.Dralelio, cloudLinkClaims);
      }
      return token;
    }

    internal class TokenResponse
    {
      public string TokenString { get; set; }
      public string RefreshToken { get; set; }
      public string Expires { get; set; }
    }
  }
}
