/*
 * Registers the saved proxy client credentials with a daemon on each given server, then records in
 * settings that the daemon is configured. CreateDaemonAsync uses the shared Processing flag to
 * refuse overlapping runs and resets the status flags. It calls SendRegistrationRequests and, only
 * if registration succeeded, SaveConfiguration. GetCurrentStatus exposes the flags. The client id
 * and secret sent are read from settings, the same fields ClientCreationService saves.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using Ninject;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Services.ProxyServices
{
    public class DaemonCreationService : ClientServiceBase, IDaemonCreationService
    {
        public DaemonCreationService(IKernel kernel) : base(kernel)
        {
        }

        public bool ProcessFailed { get; set; }

        public bool IsCloudlinkDaemonRegistered { get; set; }

        public bool IsCloudlinkDaemonConfigured { get; set; }

        /// <summary>
        /// A call made during a run returns immediately. Unlike client creation, an exception that
        /// escapes here also sets ProcessFailed.
        /// </summary>
        public async Task CreateDaemonAsync(string[] servers)
        {
            //If this is already in process, no yuck allowed here!
            if (!Processing)
            {
                var stopwatch = new Stopwatch();
                try
                {
                    //Set up everything here
                    Processing = true;
                    ProcessFailed = false;
                    IsCloudlinkDaemonRegistered = false;
                    IsCloudlinkDaemonConfigured = false;
                    Logger.Log(this, Level.Information, "Starting Cloudlink Proxy Daemon Configuration Process");
                    stopwatch.Start();

                    //Send Registration Requests
                    await SendRegistrationRequests(servers);

                    //If daemon registered, update settings
                    if (IsCloudlinkDaemonRegistered)
                    {
                        SaveConfiguration();
                    }

                    stopwatch.Stop();
                }
                catch (Exception ex)
                {
                    //Log the error and mark the process as failed.
                    Logger.Log(this, Level.Error, "An error occurred during the Client Creation Process.");
                    Logger.Log(this, ex);
                    ProcessFailed = true;
                }
                finally
                {
                    Processing = false; //Set this no matter what.
                }

                Logger.Log(this, Level.Information, "Cloudlink Proxy Client created. Total creation time {0}.", stopwatch.Elapsed);
            }
        }

        public DaemonCreationStatusModel GetCurrentStatus()
        {
            return new DaemonCreationStatusModel()
            {
                IsCloudlinkDaemonRegistered = IsCloudlinkDaemonRegistered,
                IsCloudlinkDaemonConfigured = IsCloudlinkDaemonConfigured,
                ProcessFailed = ProcessFailed,
                CloudLinkCloud = mApplicationSettingsService.GetSettings().CloudlinkCloud
            };
        }
        
        /// <summary>
        /// Settings are read once, so the same body goes to every server. Servers are handled in
        /// order, and the first non-success status throws into the catch below, which skips the
        /// remaining servers. With an empty array the loop never runs, the registered flag stays
        /// false, nothing is saved and ProcessFailed stays false. A null array throws and is caught
        /// as a failure.
        /// </summary>
        private async Task SendRegistrationRequests(string[] servers)
        {
            try
            {
                var settings = mApplicationSettingsService.GetSettings();
                foreach (var server in servers)
                {
                    var jsonBody =
                        $"{{\"clientId\":\"{settings.CloudlinkClientId}\",\"clientSecret\":\"{settings.CloudlinkClientSecret}\"}}";

                    Logger.Log(this, Level.Information, "Enabling Cloudlink Daemon for {0}", server);
                    // Parse transport (s or blank) from EnterpriseUrl
                    var transport = settings.EnterpriseUrl.StartsWith("https:") ? "s" : string.Empty;
                    // For example, an EnterpriseUrl beginning with https: and a server named host1
                    // give the https scheme, host1, port 3334 and the path cld/register; any other
                    // EnterpriseUrl gives plain http.
                    var url = $"http{transport}://{server}:3334/cld/register";
                    using (HttpClient client = new HttpClient())
                    using (var response = await client.PostAsync(url,
                                        new StringContent(jsonBody, System.Text.Encoding.UTF8, "application/json")))
                    {
                        if (!response.IsSuccessStatusCode)
                            throw new Exception(
                                $"Error configuring daemon for {server} - status code {response.StatusCode} - error {response.ReasonPhrase}");
                    }
                    // Set after each successful post, so it survives only if the loop finishes
                    // without throwing; the catch resets it.
                    IsCloudlinkDaemonRegistered = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "There was an error configuring cloudlink daemon. {0}", ex);
                IsCloudlinkDaemonRegistered = false;
                ProcessFailed = true;
            }
        }

        private void SaveConfiguration()
        {
            Logger.Log(this, Level.Information, "Storing Configuration Settings for Daemon.");
            mApplicationSettingsService.SaveSettings(new ApplicationSettings()
            {
                CloudlinkDaemonConfigured = true
            });
            var savedSettings = mApplicationSettingsService.GetSettings();
            // The flag comes from reading the settings back, not from the value just written, so a
            // save that did not persist reports the daemon as not configured.
            IsCloudlinkDaemonConfigured = savedSettings.CloudlinkDaemonConfigured;

            if (!IsCloudlinkDaemonConfigured)
            {
                Logger.Log(this, Level.Error, "An error occurred during Cloudlink Daemon Configuration.");
            }
            else
            {
                Logger.Log(this, Level.Information, "Cloudlink Daemon Configured successfully.");
            }

            // Sets ProcessFailed in both directions, so a confirmed save leaves it false.
            ProcessFailed = !IsCloudlinkDaemonConfigured;
        }
    }
}
