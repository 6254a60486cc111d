/*
 * Process-wide settings and lazily created shared services. Storage, Http and Authentication are
 * built on first read. Setting Authentication also rebuilds HttpService, which wraps Http with
 * that token store, and the first read of HttpService triggers that setter. CreativeServiceUrl
 * turns cloud, stage and version into the service base URL that ServiceRequester uses.
 */
using JalreNo.Authentication;
using JalreNo.Notifications;
using JalreNo.Storage;
using System;

namespace JalreNo {
    public static class Config {
        public static string cloud = "public";
        public static Stage stage = Stage.Live;
        /// <summary>
        /// The default Http uses this value for any request whose own TimeoutMilliseconds is 0.
        /// </summary>
        public static int requestTimeoutMilliseconds = 0;
        public static AppInfo appInfo;

        private static string _tempFolderPath = System.IO.Path.GetTempPath();
        private static IStorageAsync store;
        private static IHttpMethod http;
        private static IHttpMethod httpService;
        private static AuthenticationService auth;
        private static NotificationsService notifications;

        public static IStorageAsync Storage {
            get {
                return
                    store ?? (store = GetDefaultStorage());
            }
            set {
                // A null assignment is ignored and the current store is kept.
                if (value != null) {
                    store = value;
                }
            }
        }

        public static IHttpMethod Http {
            get {
                // The lambda's parameter is the per-request timeout and shadows the static field,
                // so a request with 5000 gets 5000 and one with 0 gets
                // Config.requestTimeoutMilliseconds. appInfo is read only when this instance is
                // created, so setting it after first use does not affect this instance.
                return
                    http ?? (http = new Http { RequestTimeoutProvider = (requestTimeoutMilliseconds => (requestTimeoutMilliseconds != 0) ? requestTimeoutMilliseconds : Config.requestTimeoutMilliseconds), AppInfo = appInfo ?? new AppInfo() });
            }
            set {
                http = value;
            }
        }

        public static AuthenticationService Authentication {
            get {
                return auth ?? (auth = new AuthenticationService(new CloudLinkParams()));
            }
            set {
                auth = value;
                if (value != null) {
                    // HttpService captures the Http instance that is current at this moment; a
                    // later Http assignment reaches it only when Authentication is set again.
                    HttpService = new HttpService() { Http = Http, TokenStore = Authentication };
                }
            }
        }

        public static IHttpMethod HttpService {
            get {
                if (httpService == null) {
                    // The self-assignment runs the setter above, which builds httpService from the
                    // lazily created Authentication.
                    Authentication = Authentication;
                }
                return httpService;
            }
            set {
                httpService = value;
            }
        }

        public static NotificationsService Notifications {
            get {
                return notifications;
            }
            set {
                notifications = value;
            }
        }

        public static string TempFolderPath {
            get {
                return _tempFolderPath;
            }
            set {
                // Null or empty is stored unchanged, with no directory created and no separator
                // added.
                if (String.IsNullOrEmpty(value)) {
                    _tempFolderPath = value;
                    return;
                }

                // create the directory if it does not exist
                if (!System.IO.Directory.Exists(value)) {
                    System.IO.Directory.CreateDirectory(value);
                }

                // directory path ending
                if (value.Substring(value.Length - 1)[0]
                    == System.IO.Path.DirectorySeparatorChar) {
                    _tempFolderPath = value;
                } else {
                    _tempFolderPath = value + System.IO.Path.DirectorySeparatorChar;
                }
            }
        }

        public static string CreativeServiceUrl(CloudLinkParams cloudLinkParams, string service) {
            string cloudLinkCloud = cloudLinkParams.cloud != null ? cloudLinkParams.cloud.ToLower() : Config.cloud.ToLower();
            // With cloud null, Config.cloud "public" and stage null, service "notifications" gets
            // no stage or cloud suffix. Cloud "EU" with any stage other than Live gives
            // "notifications-stage.eu". The version follows the final slash as given.
            string cloudLinkStage = (cloudLinkParams.stage ?? Stage.Live) == Stage.Live ? "" : "-stage";
            string cloudLinkCloudSuffix = cloudLinkCloud == "public" ? "" : "." + cloudLinkCloud;

            return $"https://{service + cloudLinkStage + cloudLinkCloudSuffix}.api.elderix.io/{cloudLinkParams.version}";
        }

        private static IStorageAsync GetDefaultStorage() {
            return new StorageAdapter { SyncStore = new AppSettingsStorage() };
        }
    }
}
