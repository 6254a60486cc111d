/*
 * Turns a Cloudlink authorization code into a stored proxy client, one run at a time. It exchanges
 * the code for a token, checks the account policy, deletes any client id already in settings,
 * creates a new client, proves its credentials by fetching a client token, and saves them. Each
 * step sets its own status flag, and the next step runs only when that flag is true, so the flags
 * show how far the last run got; GetCurrentStatus copies them out for callers that poll. The token
 * and the created client are kept in fields between steps, so the private steps only work in this
 * order.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using JalreNo.Admin.Generated.Model;
using JalreNo.Authentication.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using Ninject;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Services.ProxyServices
{
    public class ClientCreationService : ClientServiceBase, IClientCreationService
    {
        /// <summary>
        /// Token obtained from the authorization code. GetAuthCodeToken sets it, and every admin
        /// call after that passes it along; it is cleared at the start of each run.
        /// </summary>
        private ProxyToken mAuthCodeToken;
        /// <summary>
        /// Client returned by the create call. ValidateCredentials and SaveCredentials read its id
        /// and secret, so they only make sense after CreateCloudlinkProxyClient has succeeded.
        /// </summary>
        private ModelClient mCloudlinkProxyClient;

        public ClientCreationService(IKernel kernel) : base(kernel)
        {
        }

        /// <summary>
        /// Set true by whichever step fails and reset to false at the start of each run; the
        /// account check and the save step also derive their own flags from it.
        /// </summary>
        public bool ProcessFailed { get; set; }

        public bool IsAccountConfigured { get; set; }

        public bool IsCloudlinkAuthenticated { get; set; }

        public bool IsCloudlinkClientCreated { get; set; }

        public bool IsCloudlinkClientValidated { get; set; }

        public bool IsCloudlinkClientRegistered { get; set; }


        /// <summary>
        /// When a run is already in progress, this returns at once without waiting for or repeating
        /// that run. Exceptions from any step are logged and swallowed, and Processing is cleared
        /// in the finally block so a later call can start again.
        /// </summary>
        public async Task CreateClientAsync(string authorizationCode)
        {
            //If this is already in process, no yuck allowed here!
            if (!Processing)
            {
                var stopwatch = new Stopwatch();
                try
                {
                    // Clearing the fields and flags first means a status read during this run
                    // never shows results left over from an earlier run.
                    mAuthCodeToken = null;
                    mCloudlinkProxyClient = null;
                    //Set up everything here
                    Processing = true;
                    ProcessFailed = false;
                    IsCloudlinkAuthenticated = false;
                    IsAccountConfigured = false;
                    IsCloudlinkClientCreated = false;
                    IsCloudlinkClientValidated = false;
                    IsCloudlinkClientRegistered = false;
                    Logger.Log(this, Level.Information, "Starting Cloudlink Proxy Client Creation Process");
                    stopwatch.Start();

                    //Get the Token
                    await GetAuthCodeToken(authorizationCode);

                    //If we are authenticated, we will move forward
                    if (IsCloudlinkAuthenticated)
                    {
                        //Check account for DraleLio Configuration
                        await CheckAccountConfiguration();

                        //If we got account config, 
                        //Delete Previous Cloudlink Proxy Client
                        //Create the Client
                        //Validate the credentials for the newly created client
                        //Save them for use later on.
                        if (IsAccountConfigured)
                        {
                            //Delete Previous Client
                            await DeletePreviousClient();

                            //Create Proxy Client
                            await CreateCloudlinkProxyClient();

                            //Validate Credentials
                            if (IsCloudlinkClientCreated)
                            {
                                // Runs only when a client object came back; its id and secret are
                                // what get tested and later saved.
                                await ValidateCredentials();

                                //Save Credentials
                                if (IsCloudlinkClientValidated)
                                {
                                    // Once validation succeeds, the alarm update and the
                                    // connection start below run whether or not the save was
                                    // confirmed. The registered flag only decides whether the
                                    // extra log line is written.
                                    SaveCredentials();
                                    if (IsCloudlinkClientRegistered)
                                    {
                                        Logger.Log(this, Level.Information, "Starting ServerConnection.");
                                    }

                                    // Only send the alarm when multimedia features are enabled
                                    if (mDralelioAuthService.IsMultimediaFeaturesEnabled())
                                    {
                                        // Update Active Alarm List
                                        await mDralelioRouterService.UpdateAlarmMonitor(true);
                                    }

                                    // Fire and forget the connection after we send the alarm.
                                    _ = Task.Run(async () => await mServerConnection.ConnectAsync(null, System.Threading.CancellationToken.None));
                                }
                            }
                        }
                    }

                    // When an exception is thrown this line is skipped, so the time logged below
                    // keeps counting through the catch block.
                    stopwatch.Stop();
                }
                catch (Exception ex)
                {
                    //Log the error.
                    Logger.Log(this, Level.Error, "An error occurred during the Client Creation Process.");
                    Logger.Log(this, ex);
                }
                finally
                {
                    Processing = false; //Set this no matter what.
                }

                // Reached for every call that passed the Processing check, whether the run
                // succeeded, failed at a step or threw.
                Logger.Log(this, Level.Information, "Cloudlink Proxy Client created. Total creation time {0}.", stopwatch.Elapsed);
            }
        }

        /// <summary>
        /// Builds a fresh snapshot on each call, and reads the cloud setting from settings at that
        /// moment rather than caching it.
        /// </summary>
        public ClientCreationStatusModel GetCurrentStatus()
        {
            return new ClientCreationStatusModel()
            {
                IsCloudlinkAuthenticated = IsCloudlinkAuthenticated,
                IsAccountConfigured = IsAccountConfigured,
                IsCloudlinkClientCreated = IsCloudlinkClientCreated,
                IsCloudlinkClientValidated = IsCloudlinkClientValidated,
                IsCloudlinkClientRegistered = IsCloudlinkClientRegistered,
                ProcessFailed = ProcessFailed,
                CloudLinkCloud = mApplicationSettingsService.GetSettings().CloudlinkCloud
            };
        }
        /// <summary>
        /// A token is accepted when its role is Voyage or Administrator, or when the role has no
        /// value at all. Any other role, or a response with no token, sets ProcessFailed and leaves
        /// IsCloudlinkAuthenticated false, so no later step runs.
        /// </summary>
        private async Task GetAuthCodeToken(string authCode)
        {
            var response = await mCloudlinkAuthorizationService.GetAuthCodeToken(authCode);
            var token = response.ProxyToken;
            if (token != null)
            {
                //Added Account Admin to check
                if (token.Claims.Role.HasValue && token.Claims.Role.Value != Claims.RoleEnum.Voyage && token.Claims.Role.Value != Claims.RoleEnum.Administrator)
                {
                    Logger.Log(this, Level.Error, "The token for the auth code supplied did not have the appropriate Role. Please Connect to Cloudlink with a user with the Role Account Admin or higher.");
                    ProcessFailed = true;
                }
                else
                {
                    Logger.Log(this, Level.Information, "Token aquired using Authorization Code.");
                    mAuthCodeToken = token;
                    IsCloudlinkAuthenticated = true;
                }
            }
            else
            {
                Logger.Log(this, Level.Error, "An error occurred getting a token for the supplied authorization code.");
                ProcessFailed = true;
            }
        }

        /// <summary>
        /// A missing account or policy fails the check. AllowGuestAccess and
        /// AllowProxyAuthentication each fail only when they are explicitly false, so an unset
        /// value counts as allowed. Both policy checks always run, so both errors can be logged in
        /// one pass.
        /// </summary>
        private async Task CheckAccountConfiguration()
        {
            Logger.Log(this, Level.Information, "Checking Account Configuration");
            var account = await mCloudlinkAdminService.GetAccount(mAuthCodeToken);
            if (account == null)
            {
                Logger.Log(this, Level.Error, "An error occurred Checking Account Configuration. Account could not be retrieved.");
                ProcessFailed = true;
            }
            else if (account.Policy == null)
            {
                Logger.Log(this, Level.Error, "An error occurred Checking Account Configuration. The Account Policy could not be read.");
                ProcessFailed = true;
            }
            else
            {
                if (account.Policy.AllowGuestAccess.HasValue)
                {
                    if (!account.Policy.AllowGuestAccess.Value)
                    {
                        Logger.Log(this, Level.Error, "The associated Cloudlink account does not have Guest Access enabled. Please enable this on your account and try again.");
                        ProcessFailed = true;
                    }
                }

                if (account.Policy.AllowProxyAuthentication.HasValue)
                {
                    if (!account.Policy.AllowProxyAuthentication.Value)
                    {
                        Logger.Log(this, Level.Error, "The associated Cloudlink account does not have Proxy Authentication enabled. Please enable this on your account and try again.");
                        ProcessFailed = true;
                    }
                }
            }

            // This step is only reached after authentication has succeeded, when ProcessFailed is
            // still false from the reset. The result therefore reflects just the checks above.
            IsAccountConfigured = !ProcessFailed;

            if(IsAccountConfigured)
                Logger.Log(this, Level.Information, "Account is configured for DraleLio.");
        }
        /// <summary>
        /// Takes the client id from saved settings, not from the token, and deletes nothing when no
        /// id is saved. The delete call's result is not inspected, so the run goes on to creation
        /// either way.
        /// </summary>
        private async Task DeletePreviousClient()
        {
            var settings = mApplicationSettingsService.GetSettings();
            if (!string.IsNullOrEmpty(settings.CloudlinkClientId))
            {
                Logger.Log(this, Level.Information, "Cloudlink Proxy Client Id {0} found in settings. Attempting to delete old client.", settings.CloudlinkClientId);
                await mCloudlinkAdminService.DeleteCloudlinkProxyClient(mAuthCodeToken, settings.CloudlinkClientId);
            }
        }

        /// <summary>
        /// Success is judged only by a non-null client. Its id and secret are held in
        /// mCloudlinkProxyClient for the next two steps.
        /// </summary>
        private async Task CreateCloudlinkProxyClient()
        {
            Logger.Log(this, Level.Information, "Creating Cloudlink Proxy Client");
            var client = await mCloudlinkAdminService.CreateCloudlinkProxyClient(mAuthCodeToken);
            if (client == null)
            {
                Logger.Log(this, Level.Error, "An error occurred creating a Cloudlink Proxy Client using the supplied token.");
                ProcessFailed = true;
            }
            else
            {
                Logger.Log(this, Level.Information, "DraleLio Business Cloudlink Proxy Client created using Auth Code Token.");
                mCloudlinkProxyClient = client;
                IsCloudlinkClientCreated = true;
            }
        }

        private async Task ValidateCredentials()
        {
            Logger.Log(this, Level.Information, "Validating Client Credentials.");
            var response = await mCloudlinkAuthorizationService.GetClientToken(mCloudlinkProxyClient.ClientId, mCloudlinkProxyClient.ClientSecret);

            // The new credentials may not be valid right away, so retry a few times before giving up.
            int retryCount = 0;
            // One first call plus up to three retries, 5 seconds apart: at most four calls and 15
            // seconds of waiting. For example, if the third call succeeds, retryCount ends at 2
            // after 10 seconds of delay.
            while (response == null && retryCount < 3)
            {
                retryCount++;
                Logger.Log(this, Level.Information, "Failed to get Client Token. Retrying: attempt {0} of 3 after 5 seconds...", retryCount);
                await Task.Delay(TimeSpan.FromSeconds(5));

                response = await mCloudlinkAuthorizationService.GetClientToken(mCloudlinkProxyClient.ClientId, mCloudlinkProxyClient.ClientSecret);
            }
            
            // A null after the last retry is the only failure signal; any non-null response counts
            // as valid credentials.
            if (response == null)
            {
                Logger.Log(this, Level.Error,
                    "An error occurred creating a token for the created Client using the supplied Client Id and Client Secret.");
                ProcessFailed = true;
            }
            else
            {
                Logger.Log(this, Level.Information, "Token acquired using the newly created Client Credentials.");
                IsCloudlinkClientValidated = true;
            }
        }

        private void SaveCredentials()
        {
            Logger.Log(this, Level.Information, "Saving Client Id and Client Secret.");
            mApplicationSettingsService.SaveSettings(new ApplicationSettings()
            {
                CloudlinkClientId = mCloudlinkProxyClient.ClientId,
                CloudlinkClientSecret = mCloudlinkProxyClient.ClientSecret
            });
            var savedSettings = mApplicationSettingsService.GetSettings();
            // Reading the settings back and comparing both the id and the secret to the created
            // client means a save that did not persist leaves IsCloudlinkClientRegistered false.
            IsCloudlinkClientRegistered = savedSettings.CloudlinkClientId == mCloudlinkProxyClient.ClientId && savedSettings.CloudlinkClientSecret == mCloudlinkProxyClient.ClientSecret;
            if (!IsCloudlinkClientRegistered)
            {
                Logger.Log(this, Level.Error, "An error occurred saving the Cloudlink Proxy Client.");
            }
            else
            {
                Logger.Log(this, Level.Information, "DraleLio Business Cloudlink Proxy Client credentials saved.");
            }

            // Unlike the other steps, this assigns ProcessFailed in both directions, so it ends
            // false when the save is confirmed.
            ProcessFailed = !IsCloudlinkClientRegistered;
        }
    }
}
