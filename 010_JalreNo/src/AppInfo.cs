/*
 * Builds the identification headers for outgoing requests: a correlation-id header and, when
 * enabled, an app header. The constructor computes the fixed part once. GetAppHeaders copies that
 * part and appends a fresh generator id on each call, so every request gets a new correlation id
 * while the session id stays the same for the instance.
 */
using System;
using System.Collections.Generic;

namespace JalreNo {
    public class AppInfo {
        private Func<Guid> idGenerator;
        private readonly static string correlationIdHeader = "x-elderix-correlation-id";
        private readonly static string appHeader = "x-elderix-app";
        private readonly Dictionary<string, string> fixedHeaders;

        public AppInfo() : this(new AppInfoData()) { }

        public AppInfo(AppInfoData appInfoData) {
            this.idGenerator = appInfoData.idGenerator ?? (() => Guid.NewGuid());
            this.fixedHeaders = this.CreateHeaders(appInfoData);
        }

        public Dictionary<string, string> GetAppHeaders() {
            Dictionary<string, string> headers = new Dictionary<string, string>(this.fixedHeaders);
            // Appending to the copy leaves the stored prefix unchanged; the prefix "MyApp" yields
            // "myapp-" plus the new id.
            headers[AppInfo.correlationIdHeader] += this.idGenerator().ToString();
            return headers;
        }

        private Dictionary<string, string> CreateHeaders(AppInfoData appInfoData) {
            Dictionary<string, string> headers = new Dictionary<string, string>();

            headers[AppInfo.correlationIdHeader] = ((String.IsNullOrEmpty(appInfoData.correlationIdPrefix) ? "" : appInfoData.correlationIdPrefix + "-")).ToLower();

            if (appInfoData.enableAppHeader) {
                this.AppendToAppHeader(headers, this.CreateVersionedCategory("app", appInfoData.app));
                this.AppendToAppHeader(headers, this.CreateVersionedCategory("platform", appInfoData.platform ?? Platform.DetectPlatform()));
                this.AppendToAppHeader(headers, string.Format("session={0}", this.idGenerator()));
            }
            return headers;
        }

        private void AppendToAppHeader(Dictionary<string, string> headers, string value) {
            if (!string.IsNullOrEmpty(value)) {
                string appHeaderValue;
                headers[AppInfo.appHeader] = (headers.TryGetValue(AppInfo.appHeader, out appHeaderValue) ? appHeaderValue : string.Empty) + value.ToLower() + ";";
            }
        }

        private string CreateVersionedCategory(string category, NamedVersion namedVersion) {
            if (namedVersion == null) {
                return string.Empty;
            }

            // An empty version drops the slash, so the name "foo" alone gives "app=foo".
            return category + "=" + namedVersion.name + (string.IsNullOrEmpty(namedVersion.version) ? string.Empty : "/" + namedVersion.version);
        }

    }
}
