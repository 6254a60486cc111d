/*
 * Polls a service through a proxy on a long-running background task and caches whether its auth
 * token is currently valid. Start creates the proxy and launches the loop. Each pass waits on the
 * reset event for an interval picked from settings by the last cached result, then starts a check
 * without awaiting it. Stop clears the loop flag and signals the event, so the loop wakes at once
 * instead of finishing its wait. IsTokenValid only reads the cached result.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client {
    using jaltaRen.Configuration.EnterpriseServices.Properties;
    using jaltaRen.Framework.Common.Logging;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public class AuthTokenHelper {

        #region Fields
        /// <summary>
        /// Non-null means the helper has been started, so a second Start before Stop does nothing.
        /// </summary>
        private RenvoVikProxy mRenvoVikProxy;
        private bool mKeepCheckingAuthentication = true;
        /// <summary>
        /// Auto-reset, so one Set from Stop releases one pending wait and the event then returns to
        /// unsignalled.
        /// </summary>
        private readonly AutoResetEvent mResetEvent = new AutoResetEvent(false);
        private bool mIsTokenValid;

        #endregion // Fields
        public void Start() {
            if(mRenvoVikProxy == null) {
                mRenvoVikProxy = new RenvoVikProxy();
                mKeepCheckingAuthentication = true;
                Task.Factory.StartNew(CheckAuthToken, TaskCreationOptions.LongRunning);
                Logger.Log(Level.Info, "Started AuthTokenHelper");
            }
        }

        public void Stop() {
            // The flag is cleared before Set so the loop, once woken, sees false and leaves
            // without starting another check.
            mKeepCheckingAuthentication = false;
            mResetEvent.Set();
            mRenvoVikProxy = null;
            Logger.Log(Level.Info, "Stopped AuthTokenHelper");
        }

        public bool IsTokenValid => mIsTokenValid;

        #region Methods

        private void CheckAuthToken() {
            while(mKeepCheckingAuthentication) {
                // A valid cached token waits AuthTokenRefreshInterval; otherwise the loop waits
                // AuthTokenRefreshIntervalAfterNoPreviousResponse.
                mResetEvent.WaitOne(IsTokenValid ? GetInterval() : GetIntervalAfterNoPreviousResponse());
                if(mKeepCheckingAuthentication) {
                    // Not awaited, so the loop waits its next interval while the check runs; slow
                    // checks can overlap, and whichever finishes last while running sets the cached value.
                    IsAuthTokenValid().ContinueWith(t => { if(mKeepCheckingAuthentication) mIsTokenValid = t.Result; });
                }
            }
            // Once the loop ends, IsTokenValid reports false until a later Start produces a new
            // result.
            mIsTokenValid = false;
        }

        private static TimeSpan GetIntervalAfterNoPreviousResponse() {
            TimeSpan interval = Settings.Default.AuthTokenRefreshIntervalAfterNoPreviousResponse;
            // Values below one second are replaced; a configured 0.5 seconds becomes 2 seconds.
            if(interval < TimeSpan.FromSeconds(1)) {
                Logger.Log(Level.Warn, "AuthTokenRefreshIntervalAfterNoPreviousResponse setting was incorrect (interval too small: {0}), it was reset to 2 seconds", interval);
                interval = TimeSpan.FromSeconds(2);
            }

            return interval;
        }

        private static TimeSpan GetInterval() {
            TimeSpan interval = Settings.Default.AuthTokenRefreshInterval;
            // Same floor as above but with a 5 second fallback, so a configured 0 waits 5 seconds.
            if(interval < TimeSpan.FromSeconds(1)) {
                Logger.Log(Level.Warn, "AuthTokenRefreshInterval setting was incorrect (interval too small: {0}), it was reset to 5 seconds", interval);
                interval = TimeSpan.FromSeconds(5);
            }

            return interval;
        }

        private async Task<bool> IsAuthTokenValid() {
            bool isValid = false;
            bool sdkIsReady = false;
            try {
                Logger.Log(mIsTokenValid ? Level.Debug : Level.Info, "Checking if RenvoVik is ready");
                var response = await mRenvoVikProxy.GetAsync("status");
                // A 503 returns false at once; the finally block still runs and logs "SDK is not
                // ready" because sdkIsReady is still false.
                if(response.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable) {
                    Logger.Log(Level.Error, "HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
                    return false;
                }

                // Any other non-success code throws HttpRequestException here, which the outer
                // catch logs as a warning, leaving the result false.
                response = response.EnsureSuccessStatusCode();

                if(response.IsSuccessStatusCode) {
                    try {
                        string result = response.Content.ReadAsStringAsync().Result;
                        if(string.IsNullOrEmpty(result)) {
                            Logger.Log(Level.Error, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
                        } else if(response.Content.Headers.ContentType.MediaType.Contains("json")) {
                            // The body must be JSON with a boolean isReady; a missing or
                            // non-boolean value throws and is caught below.
                            sdkIsReady = (bool)JObject.Parse(result)["isReady"];
                            if(sdkIsReady) {
                                Logger.Log(mIsTokenValid ? Level.Debug : Level.Info, "Checking auth token.");
                                // The authorization endpoint is queried only after readiness is
                                // confirmed, and only a 200 counts as valid.
                                response = await mRenvoVikProxy.GetAsync("status/authorization");
                                if(response.StatusCode == System.Net.HttpStatusCode.OK) {
                                    isValid = true;
                                }
                            }
                        }
                    } catch(Exception ex) {
                        Logger.Log(Level.Warn, "Exception occured while loading data {0}", ex.Message);
                    }
                }
            } catch(System.Net.Http.HttpRequestException ex) {
                Logger.Log(Level.Warn, "Exception occured while trying to connect to RenvoVik: {0}", ex.Message);
            } catch(Exception ex) {
                Logger.Log(ex);
            } finally {
                // Success and readiness messages drop to Debug while the cached result is already
                // valid, so repeated passes stay quiet.
                if(isValid) {
                    Logger.Log(mIsTokenValid ? Level.Debug : Level.Info, "Auth Token is valid");
                } else {
                    if(!sdkIsReady) {
                        Logger.Log(Level.Error, "SDK is not ready.");
                    }
                    else {
                        Logger.Log(Level.Error, "Auth token is not valid");
                    }
                }
            }
            return isValid;
        }
        #endregion // Methods
    }
}
