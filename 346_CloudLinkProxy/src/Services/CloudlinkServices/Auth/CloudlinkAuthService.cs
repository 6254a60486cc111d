/*
 * Obtains, refreshes and stores Cloudlink access tokens for the proxy's client, its users, guest
 * devices and authorization-code logins. Each token comes back in a GetTokenResponse holding
 * either a ProxyToken or a Retry flag. Each path asks the auth wrapper for a cloud token and then
 * its claims, and builds or updates a ProxyToken from them. It stores the client token in the
 * token service's CloudlinkClientToken and user and guest tokens through InsertUpdateToken. The
 * Get and Refresh methods catch and log failures instead of throwing. Client login failures also
 * raise or clear a ClientLoginFailedAlarm.
 */
using System;
using System.Threading.Tasks;
using JalreNo;
using JalreNo.Authentication.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ProxyServices;
using CloudLinkProxy.Properties;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.CloudLink;

namespace CloudLinkProxy.Services.CloudlinkServices.Auth
{
    /// <summary>
    /// Every collaborator is resolved from the Ninject kernel at construction, and the token
    /// service is the shared store that all token paths read and write.
    /// </summary>
    public class CloudlinkAuthService : ICloudlinkAuthService
    {
        /// <summary>
        /// Holds the current client token in CloudlinkClientToken and the cached user and guest
        /// tokens; IsAuthenticated and GetGuestToken depend on its client token being set.
        /// </summary>
        private readonly ITokenService mTokenService;

        private readonly ICloudlinkAuthWrapper mAuthWrapper;
        private readonly IApplicationSettingsService mSettingsService;

        private readonly IAlarmManagerService mAlarmManagerService;

        private readonly IDeviceManagerService mDeviceManagerService;

        /// <summary>
        /// Each service is resolved once, so a binding missing from the kernel fails here rather
        /// than on first use.
        /// </summary>
        public CloudlinkAuthService(IKernel kernel)
        {
            mTokenService = kernel.Get<ITokenService>();
            mAuthWrapper = kernel.Get<ICloudlinkAuthWrapper>();
            mSettingsService = kernel.Get<IApplicationSettingsService>();
            mAlarmManagerService = kernel.Get<IAlarmManagerService>();
            mDeviceManagerService = kernel.Get<IDeviceManagerService>();
        }

        /// <summary>
        /// Checks only the client token: no stored token gives false, and an existing one counts
        /// only while it has not expired.
        /// </summary>
        public bool IsAuthenticated()
        {
            var ret = false;
            var client = mTokenService.CloudlinkClientToken;
            if (client != null)
            {
                ret = !client.IsExpired;
            }

            return ret;
        }

        /// <summary>
        /// An expired client token is refreshed, while an unexpired one is still replaced by a
        /// fresh token from the configured credentials. Either way a returned token is passed
        /// through SetToken, which hands it to the wrapper and stores it as the client token. On
        /// failure the response still comes back with a null ProxyToken, so callers must read
        /// Retry.
        /// </summary>
        public async Task<GetTokenResponse> Authenticate()
        {
            var clientToken = mTokenService.CloudlinkClientToken;
            
            GetTokenResponse response;

            if (clientToken != null)
            {
                // Example: a stored token with IsExpired true goes to RefreshToken(clientToken);
                // with IsExpired false it goes to GetClientToken() and the old token is not
                // reused.
                response = clientToken.IsExpired ? await RefreshToken(clientToken) : await GetClientToken();
                if (response.ProxyToken != null)
                {
                    await SetToken(response.ProxyToken);
                }
            }
            else
            {
                response = await GetClientToken();
                if (response.ProxyToken != null)
                {
                    await SetToken(response.ProxyToken);
                }
            }

           return response;
        }

        /// <summary>
        /// The cloud token and its claims are fetched before anything is stored, so a failure in
        /// either call leaves the existing client token untouched and returns a null ProxyToken.
        /// Retry comes from HandleClientTokenException.
        /// </summary>
        public async Task<GetTokenResponse> GetClientToken(string clientId, string clientSecret)
        {
            var retry = false;

            ProxyToken clientToken = null;
            try
            {
                var cloudToken = await mAuthWrapper.GetClientToken(clientId, clientSecret);
                var claims = await mAuthWrapper.GetClaims(cloudToken);
                // The client token is tied to no device, so it gets Guid.Empty and a fixed display
                // name.
                clientToken = new ProxyToken(cloudToken, Guid.Empty, "Cloudlink Proxy - Cloudlink Auth Token", TokenType.Client, claims);

                mTokenService.CloudlinkClientToken = clientToken;

                // A successful login clears any client login alarm raised by an earlier failure.
                RaiseOrClearClientLoginAlarm(false);
            }
            catch (Exception exception)
            {
                retry = HandleClientTokenException(exception);
            }

            return new GetTokenResponse { Retry = retry, ProxyToken = clientToken };
        }
        
        /// <summary>
        /// Settings are read on every call, so changed client credentials take effect on the next
        /// token request.
        /// </summary>
        public async Task<GetTokenResponse> GetClientToken()
        {
            var settings = mSettingsService.GetSettings();
            
            return await GetClientToken(settings.CloudlinkClientId, settings.CloudlinkClientSecret);
        }

        /// <summary>
        /// Uses the proxy's client credentials plus the user's Cloudlink id. The device id is only
        /// looked up when CacheUserTokens is on, and stays Guid.Empty otherwise. The token is
        /// returned either way, but it is only cached when that setting is on.
        /// </summary>
        public async Task<GetTokenResponse> GetUserToken(string username, string cloudlinkId)
        {
            var retry = false;
            ProxyToken userToken = null;
            try
            {
                Logger.Log(Level.Info, LoggingTokens.Authentication, "Creating Cloudlink token for {0} - Cloudlink Id {1}",
                    username, cloudlinkId);
                var settings = mSettingsService.GetSettings();
                var cloudToken = await mAuthWrapper.GetUserToken(settings.CloudlinkClientId, settings.CloudlinkClientSecret,
                    cloudlinkId);
                var claims = await mAuthWrapper.GetClaims(cloudToken);
                var deviceId = Guid.Empty;

                if (Settings.Default.CacheUserTokens)
                {
                    var employee = mDeviceManagerService.GetEmployee(cloudlinkId);
                    if (employee != null)
                    {
                        deviceId = employee.DeviceId;
                    }
                }

                userToken = new ProxyToken(cloudToken, deviceId, username, TokenType.User, claims);

                if (Settings.Default.CacheUserTokens)
                {
                    mTokenService.InsertUpdateToken(userToken);
                }

                Logger.Log(Level.Info, LoggingTokens.Authentication, "Created Cloudlink token for {0}", username);

            }
            catch (Exception exception)
            {
                // An ApiException with ErrorCode 0 means the request did not complete, so Retry is
                // set. Any other failure is logged to both the authentication log and this class's
                // log and returns Retry false.
                if (exception is ApiException apiException && apiException.ErrorCode == 0)
                {
                    var message = $"An error occurred creating token for {username}. The request could not be completed.";
                    retry = true;
                    Logger.Log(Level.Error, LoggingTokens.Authentication, message);
                    Logger.Log(LoggingTokens.Authentication, exception);


                }
                else
                {
                    var message = $"An error occurred creating token for {username}";
                    
                    Logger.Log(Level.Error, LoggingTokens.Authentication, message);
                    Logger.Log(LoggingTokens.Authentication, exception);

                    Logger.Log(this, Level.Error, message);
                    Logger.Log(this, exception);

                }
            }

            return new GetTokenResponse { Retry = retry, ProxyToken = userToken };
        }

        /// <summary>
        /// Reads the account id from the stored client token's claims, so a client token must exist
        /// first. Without one, the exception is caught here and the response has no token and Retry
        /// false.
        /// </summary>
        public async Task<GetTokenResponse> GetGuestToken(Guid deviceId, string deviceName)
        {
            var retry = false;
            ProxyToken guestToken = null;
            try
            {
                Logger.Log(Level.Info, LoggingTokens.Authentication, "Creating Cloudlink Guest token for device {0} - Id {1}", deviceName, deviceId);
                var accountId = mTokenService.CloudlinkClientToken.Claims.AccountId;
                var settings = mSettingsService.GetSettings();
                var cloudToken = await mAuthWrapper.GetGuestToken(settings.CloudlinkClientId, settings.CloudlinkClientSecret, accountId, deviceId.ToString(), deviceName);
                var claims = await mAuthWrapper.GetClaims(cloudToken);
                guestToken = new ProxyToken(cloudToken, deviceId, deviceName, TokenType.Guest, claims);
                // Guest tokens are always cached, whatever the CacheUserTokens setting.
                mTokenService.InsertUpdateToken(guestToken);
                
                Logger.Log(Level.Info, LoggingTokens.Authentication, "Created Cloudlink Guest token for {0}", deviceName);
            }
            catch (Exception exception)
            {
                if (exception is ApiException apiException && apiException.ErrorCode == 0)
                {
                    var message = $"An error occurred getting guest Token for device {deviceName} - Id {deviceId}";
                    retry = true;
                    Logger.Log(Level.Error, LoggingTokens.Authentication, message);
                    Logger.Log(LoggingTokens.Authentication, exception);


                }
                else
                {
                    var message = $"An error occurred getting guest Token for device {deviceName} - Id {deviceId}";
                    
                    Logger.Log(Level.Error, LoggingTokens.Authentication, message);
                    Logger.Log(LoggingTokens.Authentication, exception);

                    Logger.Log(this, Level.Error, message);
                    Logger.Log(this, exception);

                }
            }

            return new GetTokenResponse { Retry = retry, ProxyToken = guestToken };
        }

        /// <summary>
        /// Exchanges an authorization code using the global app id rather than the configured
        /// client id. The resulting token is not stored, so the caller decides whether to pass it
        /// to SetToken.
        /// </summary>
        public async Task<GetTokenResponse> GetAuthCodeToken(string authorizationCode)
        {
            var retry = false;
            ProxyToken token = null;
            try
            {
                var settings = mSettingsService.GetSettings();
                var cloudToken = await mAuthWrapper.GetToken(CloudLinkGlobalSettings.DralelioAppId, authorizationCode);
                var claims = await mAuthWrapper.GetClaims(cloudToken);
                token = new ProxyToken(cloudToken, claims);
            }
            catch (Exception exception)
            {
                // Only ErrorCode 0 is retried; on that path the exception itself is not logged.
                if (exception is ApiException apiException && apiException.ErrorCode == 0)
                {
                    retry = true;
                    Logger.Log(this, Level.Error, "An error occurred getting guest Token for Authorization Code");
                }
                else
                {
                    Logger.Log(this, Level.Error, "An error occurred getting Token for Authorization Code.");
                    Logger.Log(this, exception);
                }
            }

            return new GetTokenResponse { Retry = retry, ProxyToken = token };
        }

        /// <summary>
        /// Refreshes the given token in place and re-stores it according to its type. On failure
        /// newToken stays null, so the response carries no token. Client tokens are routed through
        /// HandleClientTokenException, so a failed client refresh can raise the login alarm.
        /// </summary>
        public async Task<GetTokenResponse> RefreshToken(ProxyToken token)
        {
            ProxyToken newToken = null;
            var retry = false;

            try
            {
                var cloudToken = await mAuthWrapper.RefreshToken(token.Token);
                var claims = await mAuthWrapper.GetClaims(cloudToken);

                // UpdateToken mutates the caller's instance, so anyone holding this ProxyToken
                // sees the new token and claims.
                token.UpdateToken(cloudToken, claims);

                switch (token.TokenType)
                {
                    case TokenType.Guest:
                        mTokenService.InsertUpdateToken(token);
                        Logger.Log(Level.Info, LoggingTokens.Authentication, "Refreshed Guest Token - {0} - {1}", token.DeviceId, token.Name);
                        // The debug copy goes to this class's log only when Debug level is
                        // enabled; the Info entry goes to the authentication log regardless.
                        if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(this, Level.Debug, "Refreshed Guest Token - {0} - {1}", token.DeviceId, token.Name);
                        }
                        break;
                    case TokenType.User:
                        mTokenService.InsertUpdateToken(token);
                        Logger.Log(Level.Info, LoggingTokens.Authentication, "Refreshed User Token - {0} - {1}", token.DeviceId, token.Name);
                        if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(this, Level.Debug, "Refreshed User Token - {0} - {1}", token.DeviceId, token.Name);
                        }
                        break;
                    // A refreshed client token replaces CloudlinkClientToken and clears the login
                    // alarm, matching the behaviour of a fresh client login.
                    case TokenType.Client:
                        mTokenService.CloudlinkClientToken = token;

                        Logger.Log(this, Level.Info, "Refreshed Client Token - [PrincipalId] {0}", token.Claims.PrincipalId);
                        
                        RaiseOrClearClientLoginAlarm(false);
                        break;
                }

                newToken = token;
            }
            catch (Exception exception)
            {
                // The client check comes first, so a client token failing with ErrorCode 0 is
                // handled by HandleClientTokenException, which also retries on 503.
                if (token.TokenType == TokenType.Client)
                {
                    retry = HandleClientTokenException(exception);
                }
                else if (exception is ApiException apiException && apiException.ErrorCode == 0)
                {
                    retry = true;
                    var message = $"An error occurred refreshing {token.TokenType} Token - {token.DeviceId} - {token.Name}. The Request could not be completed.";

                    Logger.Log(Level.Error, LoggingTokens.Authentication, message);
                    Logger.Log(LoggingTokens.Authentication, exception);
                    Logger.Log(this, Level.Error, message);
                    Logger.Log(this, exception);
                }
                else
                {
                    var message = $"An error occurred refreshing {token.TokenType} Token - {token.DeviceId} - {token.Name}";
             
                    Logger.Log(Level.Error, LoggingTokens.Authentication, message);
                    Logger.Log(LoggingTokens.Authentication, exception);
                    Logger.Log(this, Level.Error, message);
                    Logger.Log(this, exception);
                }
            }

            return new GetTokenResponse { Retry = retry, ProxyToken = newToken };
        }

        /// <summary>
        /// Obtains a brand-new token instead of refreshing the old one. A user token is renewed
        /// with its claims' PrincipalId as the Cloudlink id. A token type outside the three cases
        /// leaves the response null.
        /// </summary>
        public async Task<GetTokenResponse> RenewToken(ProxyToken token)
        {
            GetTokenResponse response = null;
            switch (token.TokenType)
            {
                case TokenType.Guest:
                    response = await GetGuestToken(token.DeviceId, token.Name);
                    break;
                case TokenType.User:
                    response = await GetUserToken(token.Name, token.Claims.PrincipalId);
                    break;
                case TokenType.Client:
                    response = await GetClientToken();
                    break;
            }

            return response;
        }

        /// <summary>
        /// Hands the raw token to the wrapper before storing it. If the wrapper throws, nothing is
        /// stored and the exception reaches the caller, because this method has no catch. Returns
        /// the same instance it was given.
        /// </summary>
        public async Task<ProxyToken> SetToken(ProxyToken aToken)
        {
            await mAuthWrapper.SetToken(aToken.Token);
            switch (aToken.TokenType)
            {
                case TokenType.Guest:
                case TokenType.User:
                    mTokenService.InsertUpdateToken(aToken);
                    break;
                case TokenType.Client:
                    mTokenService.CloudlinkClientToken = aToken;
                    break;
            }

            return aToken;
        }

        /// <summary>
        /// Clears only the wrapper's token; the tokens held by the token service are left as they
        /// are.
        /// </summary>
        public async Task ClearToken()
        {
            await mAuthWrapper.ClearToken();
        }

        /// <summary>
        /// Maps client login failures to alarms and retries. Codes 404, 401 and 403 raise the alarm
        /// without retry. Codes 0 and 503 retry without an alarm. Other ApiException codes are only
        /// logged, and non-API exceptions are logged under a generic message.
        /// </summary>
        private bool HandleClientTokenException(Exception exception)
        {
            var retry = false;

            Logger.Log(this, Level.Error, "An error occurred getting client Token");

            if (exception is ApiException e)
            {
                switch (e.ErrorCode)
                {
                    case 404:
                        Logger.Log(this, Level.Error, "The Client was not found in cloudlink");
                        RaiseOrClearClientLoginAlarm(true);
                        break;
                    case 401:
                        Logger.Log(this, Level.Error, "The Client Secret did not match the Client");
                        RaiseOrClearClientLoginAlarm(true);
                        break;
                    case 403:
                        Logger.Log(this, Level.Error, "The Client login failed");
                        // For 403 the exception message is logged as well, since the code alone
                        // does not say why the login was refused.
                        Logger.Log(this, Level.Error, e.Message);
                        RaiseOrClearClientLoginAlarm(true);
                        break;
                    case 0:
                    case 503:
                        Logger.Log(this, Level.Error, "The Client login failed. The request could not be completed.");
                        retry = true;
                        break;
                    default:
                        Logger.Log(this, e);
                        break;
                }
            }
            else
            {
                Logger.Log(this, Level.Error, "The Client login failed:");
                Logger.Log(this, exception);
            }

            return retry;
        }

        /// <summary>
        /// true adds a ClientLoginFailedAlarm and false clears one; a new alarm instance is built
        /// for each call.
        /// </summary>
        private void RaiseOrClearClientLoginAlarm(bool raiseAlarm)
        {
            if (raiseAlarm)
            {
                mAlarmManagerService.AddAlarm(new ClientLoginFailedAlarm());
            }
            else
            {
                mAlarmManagerService.ClearAlarm(new ClientLoginFailedAlarm());
            }
        }

        /// <summary>
        /// A response with a ProxyToken is a success. A null token with Retry true marks a request
        /// that did not complete, and a null token with Retry false marks a failure that these
        /// methods do not retry.
        /// </summary>
        public class GetTokenResponse
        {
            public ProxyToken ProxyToken { get; set; }
            public bool Retry { get; set; }
        }
    }
}
