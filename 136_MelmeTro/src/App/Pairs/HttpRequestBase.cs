/*
 * Holds the settings for one HTTP request and offers the calls that run it, leaving the actual
 * sending and response reading to subclasses. LoadFromContext copies URL, credentials, cookies,
 * headers, proxy, client certificate, body and logging inputs from an RSBContext into the fields,
 * checking some of them and throwing OperationException on bad input. The verb methods such as Get
 * and PostTo set Method, and in the "From"/"To" forms also Url, then call the abstract Execute
 * followed by ReadResponse, so every setting must be in place before a verb is called. The fields
 * are the only shared state, and Reset clears just the headers, cookies, body and form data
 * between requests.
 */
namespace App.Pairs {
    /// <summary>
    /// Subclasses supply Execute, SetRequestHeader and the response readers, and read the protected
    /// fields below to build the request.
    /// </summary>
    internal abstract class HttpRequestBase : HttpComponent {
        protected internal MelmeTro.RSBContext Context;
        protected internal string Url = null;
        protected internal QueryParameters Headers = new QueryParameters();
        /// <summary>
        /// HeaderNames and HeaderValues are parallel arrays filled by LoadFromContext with equal
        /// lengths, so index i of one matches index i of the other.
        /// </summary>
        protected internal string[] HeaderNames = null;
        protected internal string[] HeaderValues = null;
        protected internal string[] Parameters = null;
        protected internal string User = null;
        protected internal string Password = null;
        protected internal string AuthScheme = "";
        protected internal string KerberosSpn = "";
        protected internal string KerberosRealm = "";
        protected internal string KerberosKdc = "";
        protected internal string ProxyServer = null;
        /// <summary>
        /// Kept as a lowercase string, not a bool; LoadFromContext compares it with "true" to
        /// decide whether the manual proxy inputs are read.
        /// </summary>
        protected internal string ProxyAutoDetect = "false";
        /// <summary>
        /// Stays -1 unless a proxy port is loaded or set.
        /// </summary>
        protected internal int ProxyPort = -1;
        protected internal string ProxyUser = null;
        protected internal string ProxyPassword = null;
        protected internal string ProxyAuthScheme = null;
        protected internal string ProxyRealm = null;
        /// <summary>
        /// Replaced only by a proxy SSL input during load, or by SetSslMode.
        /// </summary>
        protected internal string SslMode = "auto";
        protected internal string ClientCertificate = null;
        /// <summary>
        /// Stays -1 unless a client certificate is given during load, or SetSslPort is called.
        /// </summary>
        protected internal int SslPort = -1;
        protected internal string SslCertificateStore = null;
        protected internal string SslCertificateSubject = null;
        protected internal string SslCertificateThumbprint = null;
        protected internal QueryParameters Cookies = new QueryParameters();
        /// <summary>
        /// Kept at 60 when the timeout input is missing or empty.
        /// </summary>
        protected internal int Timeout = 60;
        protected internal string ContentType = null;
        protected internal string Body = null;
        protected internal string IfModifiedSince = null;
        protected internal string Method = null;
        protected internal string Accept = null;
        protected internal byte[] RequestBody = null;
        protected internal bool FollowRedirects = true;
        protected internal QueryParameters ResponseHeaders = new QueryParameters();
        protected internal QueryParameters ResponseCookies = new QueryParameters();
        protected internal byte[] ReadBuffer = new byte[0];
        protected internal byte[] WriteBuffer = new byte[0];
        protected internal QueryParameters FormData = new QueryParameters();
        protected internal string Boundary = null;
        protected internal byte[] UploadData = null;
        protected internal string HttpVersion = "1.1";
        /// <summary>
        /// "URL" is also what LoadFromContext falls back to when the enctype input is empty.
        /// </summary>
        protected internal string EncType = "URL";
        protected internal string RecordToFile = null;
        protected internal bool KeepAlive = true;
        protected internal string Charset = ApiHelper.DefaultCharset;
        protected internal string Referer = null;
        protected internal string ProxyLogin = "";
        protected internal string ProxySecret = "";
        protected internal string ProxyCertificate = null;
        protected internal nsoftware.IPWorksSSL.IEHTTPSEvents EventListener = null;
        protected internal string LogFile = null;
        protected internal string DebugLogFile = null;
        protected internal string TraceLogFile = null;
        protected internal string ProxyNtlm = null;
        protected internal string ProxyDomain = null;
        protected internal string ProxyAcceptTypes = null;
        /// <summary>
        /// Leaves every field at its default, so the caller must set at least the URL before
        /// running a verb.
        /// </summary>
        public HttpRequestBase() {
        }
        /// <summary>
        /// Fills the fields from the context right away, so this constructor can throw
        /// OperationException on a bad URL, header counts or HTTP version.
        /// </summary>
        public HttpRequestBase(MelmeTro.RSBContext context) {
            this.Context = context;
            this.LoadFromContext(context);
        }
        protected internal abstract void Execute();
        public abstract void SetRequestHeader(string name, string value);
        /// <summary>
        /// Joins each key=value pair with "&amp;" in the order GetKeys returns them, URL-encoding
        /// only the values and not the keys. For example fields a="1" and b="2" give "a=1&amp;b=2",
        /// and an empty collection gives "". The length check keeps a separator from being placed
        /// before the first pair.
        /// </summary>
        protected internal string EncodeFormData(QueryParameters fields) {
            InfoBuilder builder = new InfoBuilder();
            ParameterEnumerator keys = fields.GetKeys();
            while (keys.MoveNext()) {
                string key = (string)keys.Current();
                if (builder.Length() > 0) {
                    builder.Append("&");
                }
                builder.Append(key);
                builder.Append("=");
                builder.Append(ApiHelper.UrlEncode((string)fields.Get(key)));
            }
            return builder.GetText();
        }
        public abstract string GetResponseText();
        public abstract string GetResponseContentType();
        public abstract int GetStatusCode();
        public abstract string GetStatusDescription();
        public abstract string ReadResponse();
        public abstract byte[] GetResponseBytes();
        public abstract System.IO.Stream GetResponseStream();
        /// <summary>
        /// Reads every request setting from the context inputs in one pass. Some inputs are checked
        /// as they are read, others only when an earlier input makes them relevant, as the proxy
        /// and certificate groups show. It throws OperationException on a URL without an HTTP
        /// scheme, on unequal header name and value counts, and on an unknown HTTP version.
        /// </summary>
        protected internal void LoadFromContext(MelmeTro.RSBContext context) {
            this.Context = context;
            Url = context.GetInput("url");
            bool validUrl = Url == null || Url.ToLower().StartsWith("http://") || Url.ToLower().StartsWith("https://");
            if (!validUrl) {
                throw new OperationException("The url must begin with http:// or https://");
            }
            User = context.GetInput("user");
            Password = context.GetInput("password");
            this.AuthScheme = context.GetInput("authscheme");
            this.KerberosSpn = context.GetInput("kerberosspn");
            this.KerberosRealm = context.GetInput("kerberosrealm");
            KerberosKdc = context.GetInput("kerberoskdc");

            // Each input named "cookie:<name>" becomes a cookie; taking the text after the
            // 7-character "cookie:" prefix turns "cookie:session" into the cookie name "session".
            string[] cookieAttributes = this.Context.GetInputItem().ListAttrs("cookie:*");
            if (cookieAttributes != null) {
                for (int index = 0; index < cookieAttributes.Length; index++) {
                    string attribute = cookieAttributes[index];
                    Cookies.Set(StringHelper.Substring(attribute, 7), this.Context.GetInput(attribute));
                }
            }

            // The input count gates the block, but the array is sized from the attribute count of
            // the input item.
            if (context.GetInputCount(CommonConstants.ParametersInput) > 0) {
                int parameterCount = context.GetInputItem().GetAttrCount(CommonConstants.ParametersInput);
                this.Parameters = new string[parameterCount];
                for (int index = 0; index < parameterCount; index++) {
                    this.Parameters[index] = context.GetInput(CommonConstants.ParametersInput, index);
                }
            }

            this.RecordToFile = context.GetInput("recordtofile");

            // Names and values must come in equal numbers; for example two header:name inputs with
            // one header:value input throw before any header is stored. The arrays keep every pair
            // in order, and each pair is also put into Headers.
            if (context.GetInputCount("header:name") > 0) {
                int nameCount = context.GetInputItem().GetAttrCount("header:name");
                int valueCount = context.GetInputCount("header:value");
                if (nameCount != valueCount) {
                    throw new OperationException("Mismatch between header:name and header:value parameters");
                }
                HeaderNames = new string[nameCount];
                this.HeaderValues = new string[valueCount];
                for (int index = 0; index < nameCount; index++) {
                    string headerName = context.GetInput("header:name", index);
                    string headerValue = context.GetInput("header:value", index);
                    HeaderNames[index] = headerName;
                    this.HeaderValues[index] = headerValue;
                    Headers.Set(headerName, headerValue);
                }
            }

            // Only parsed when present, so a missing timeout keeps the default of 60 instead of
            // reaching the integer parser.
            string timeout = context.GetInput(CommonConstants.TimeoutInput);
            if (!ApiHelper.IsNullOrEmpty(timeout)) {
                Timeout = ApiHelper.GetIntInput(context, CommonConstants.TimeoutInput, "http");
            }

            ProxyServer = context.GetInput(CommonConstants.ProxyServerInput);
            this.ProxyAutoDetect = context.GetInput(CommonConstants.ProxyAutoDetectInput);
            // A missing value becomes "false" and any other value is lowercased, so "TRUE" counts
            // as "true" in the check below.
            if (ApiHelper.IsNullOrEmpty(this.ProxyAutoDetect)) {
                this.ProxyAutoDetect = "false";
            } else {
                this.ProxyAutoDetect = this.ProxyAutoDetect.ToLower();
            }
            // The proxy port, credentials, realm, auth scheme and SSL mode are read only when a
            // server is named and auto-detection is off; with auto-detection "true" they keep
            // their defaults and ProxyPort stays -1.
            if (!ApiHelper.IsNullOrEmpty(ProxyServer) && !this.ProxyAutoDetect.Equals("true")) {
                ProxyPort = ApiHelper.GetIntInput(context, CommonConstants.ProxyPortInput, "http");
                this.ProxyUser = context.GetInput(CommonConstants.ProxyUserInput);
                this.ProxyPassword = context.GetInput(CommonConstants.ProxyPasswordInput);
                this.ProxyRealm = context.GetInput(CommonConstants.ProxyRealmInput);
                this.ProxyAuthScheme = context.GetInput(CommonConstants.ProxyAuthSchemeInput);
                string sslMode = context.GetInput(CommonConstants.ProxySslInput);
                if (sslMode != null) {
                    this.SslMode = sslMode;
                }
            }

            // The certificate value is stored even when it is null or empty, but the SSL port,
            // store, subject and thumbprint inputs are read only when a certificate was given.
            string clientCertificate = context.GetInput(CommonConstants.SslClientCertInput);
            this.SetClientCertificate(clientCertificate);
            if (!ApiHelper.IsNullOrEmpty(clientCertificate)) {
                this.SetSslPort(ApiHelper.GetIntInput(context, CommonConstants.SslPortInput, "http"));
                this.SetSslCertificateStore(context.GetInput(CommonConstants.SslCertStoreInput));
                this.SetSslCertificateSubject(context.GetInput(CommonConstants.SslCertSubjectInput));
                this.SetSslCertificateThumbprint(context.GetInput(CommonConstants.SslCertThumbprintInput));
            }

            this.Method = context.GetInput("method");
            string followRedirects = context.GetInput("followredirects");
            // An empty or missing value keeps redirects on; anything else is converted with
            // GetAsBool.
            if (ApiHelper.IsNullOrEmpty(followRedirects)) {
                FollowRedirects = true;
            } else {
                FollowRedirects = MelmeTro.RSBUtils.GetAsBool(context.GetInput("followredirects"));
            }
            this.IfModifiedSince = context.GetInput("ifmodifiedsince");
            this.ContentType = context.GetInput("contenttype");
            this.SetBody(context.GetInput("data"));
            // A missing version becomes 1.1, but an empty string is not treated like null and is
            // rejected by SetHttpVersion.
            this.SetHttpVersion(context.GetInput("httpversion"));
            this.EncType = context.GetInput("enctype");
            if (ApiHelper.IsNullOrEmpty(this.EncType)) {
                this.EncType = "URL";
            }
            string referer = context.GetInput("referer");
            if (!ApiHelper.IsNullOrEmpty(referer)) {
                this.Referer = referer;
            }
            string charset = context.GetInput("charset");
            if (!ApiHelper.IsNullOrEmpty(charset)) {
                this.Charset = charset;
            }

            // Verbosity 2 routes the log file into LogFile, 3 into DebugLogFile, and 4 into both
            // DebugLogFile and TraceLogFile; any other value, including the fallback of 0, sets
            // none of them.
            if (ApiHelper.ParseInt(context.GetInput("verbosity"), 0) == 2) {
                this.LogFile = context.GetInput("logfile");
            } else if (ApiHelper.ParseInt(context.GetInput("verbosity"), 0) == 3) {
                this.DebugLogFile = context.GetInput("logfile");
            } else if (ApiHelper.ParseInt(context.GetInput("verbosity"), 0) == 4) {
                this.DebugLogFile = this.TraceLogFile = context.GetInput("logfile");
            }
        }
        public void SetRecordToFile(string value) {
            this.RecordToFile = value;
        }
        public void SetDebugLogFile(string value) {
            this.DebugLogFile = value;
        }
        /// <summary>
        /// Does the same as SetCookie; both add to the current Cookies collection.
        /// </summary>
        public void AddCookie(string name, string value) {
            Cookies.Set(name, value);
        }
        public void SetEventListener(nsoftware.IPWorksSSL.IEHTTPSEvents listener) {
            EventListener = listener;
        }
        /// <summary>
        /// Changes only Headers; HeaderNames and HeaderValues are left as they are.
        /// </summary>
        public void AddHeader(string name, string value) {
            Headers.Set(name, value);
        }
        /// <summary>
        /// Sends to the Url already set, then returns whatever the subclass's ReadResponse produces
        /// after Execute.
        /// </summary>
        public string Get() {
            this.Method = "get";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        /// <summary>
        /// The given URL replaces Url and stays in place for later calls that do not pass their
        /// own.
        /// </summary>
        public string GetFrom(string url) {
            Url = url;
            this.Method = "get";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string Post() {
            this.Method = "post";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string PostTo(string url) {
            Url = url;
            this.Method = "post";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string Put() {
            this.Method = "put";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string PutTo(string url) {
            Url = url;
            this.Method = "put";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string Delete() {
            this.Method = "delete";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string DeleteFrom(string url) {
            Url = url;
            this.Method = "delete";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string Head() {
            this.Method = "head";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        public string HeadFrom(string url) {
            Url = url;
            this.Method = "head";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        /// <summary>
        /// Uses the method name "upload", which is not an HTTP verb; how it is sent is up to the
        /// subclass's Execute.
        /// </summary>
        public string UploadTo(string url) {
            Url = url;
            this.Method = "upload";
            this.Execute();
            string result = this.ReadResponse();
            return result;
        }
        /// <summary>
        /// Clears only the header, cookie, body and form data state; the URL, credentials, proxy,
        /// SSL, timeout and method settings are kept for the next request.
        /// </summary>
        public void Reset() {
            Headers = new QueryParameters();
            HeaderNames = null;
            this.HeaderValues = null;
            Cookies = new QueryParameters();
            this.Body = null;
            FormData = new QueryParameters();
        }
        public QueryParameters GetResponseHeaders() {
            QueryParameters result = ResponseHeaders;
            return result;
        }
        public QueryParameters GetResponseCookies() {
            QueryParameters result = ResponseCookies;
            return result;
        }
        public string GetProxyLogin() {
            string result = this.ProxyLogin;
            return result;
        }
        public string GetProxySecret() {
            string result = this.ProxySecret;
            return result;
        }
        public string GetHttpVersion() {
            string result = this.HttpVersion;
            return result;
        }
        /// <summary>
        /// Maps null to "1.1", "1.0" or "1" to "1.0" and "1.1" to "1.1"; any other text, including
        /// "2" or "", throws OperationException.
        /// </summary>
        public void SetHttpVersion(string version) {
            bool hasVersion = !(version == null);
            if (!hasVersion) {
                this.HttpVersion = "1.1";
            } else {
                bool notOneZero = !version.Equals("1.0") && !version.Equals("1");
                if (!notOneZero) {
                    this.HttpVersion = "1.0";
                } else {
                    bool notOneOne = !version.Equals("1.1");
                    if (!notOneOne) {
                        this.HttpVersion = "1.1";
                    } else {
                        throw new OperationException("Unknown HTTP Protocol version: " + version);
                    }
                }
            }
        }
        public string GetUrl() {
            string result = Url;
            return result;
        }
        public void SetUrl(string url) {
            Url = url;
        }
        /// <summary>
        /// Replaces the whole header collection, after which HeaderNames and HeaderValues no longer
        /// match Headers.
        /// </summary>
        public void SetHeaders(QueryParameters headers) {
            Headers = headers;
        }
        public QueryParameters GetHeaders() {
            QueryParameters result = Headers;
            return result;
        }
        public string GetUser() {
            string result = User;
            return result;
        }
        public void SetUser(string value) {
            User = value;
        }
        public string GetPassword() {
            string result = Password;
            return result;
        }
        public void SetPassword(string value) {
            Password = value;
        }
        public string GetAuthScheme() {
            string result = this.AuthScheme;
            return result;
        }
        public void SetAuthScheme(string value) {
            this.AuthScheme = value;
        }
        public string GetProxyServer() {
            string result = ProxyServer;
            return result;
        }
        public void SetProxyServer(string value) {
            ProxyServer = value;
        }
        public void SetProxyPort(int value) {
            ProxyPort = value;
        }
        public int GetProxyPort() {
            int result = ProxyPort;
            return result;
        }
        public void SetProxyUser(string value) {
            this.ProxyUser = value;
        }
        public string GetProxyUser() {
            string result = this.ProxyUser;
            return result;
        }
        public void SetProxyPassword(string value) {
            this.ProxyPassword = value;
        }
        public string GetProxyPasswordValue() {
            string result = this.ProxyPassword;
            return result;
        }
        public void SetProxyAuthScheme(string value) {
            this.ProxyAuthScheme = value;
        }
        public string GetProxyAuthScheme() {
            string result = this.ProxyAuthScheme;
            return result;
        }
        public void SetProxyRealm(string value) {
            this.ProxyRealm = value;
        }
        public string GetProxyRealm() {
            string result = this.ProxyRealm;
            return result;
        }
        public void SetSslMode(string value) {
            this.SslMode = value;
        }
        public string GetSslMode() {
            string result = this.SslMode;
            return result;
        }
        /// <summary>
        /// Called during load even with a null or empty value, so a reload can clear an earlier
        /// certificate.
        /// </summary>
        public void SetClientCertificate(string value) {
            this.ClientCertificate = value;
        }
        public string GetClientCertificate() {
            string result = this.ClientCertificate;
            return result;
        }
        public void SetSslPort(int value) {
            SslPort = value;
        }
        public int GetSslPort() {
            int result = SslPort;
            return result;
        }
        public void SetSslCertificateStore(string value) {
            this.SslCertificateStore = value;
        }
        public string GetSslCertificateStore() {
            string result = this.SslCertificateStore;
            return result;
        }
        public void SetSslCertificateSubject(string value) {
            this.SslCertificateSubject = value;
        }
        /// <summary>
        /// Returns the value stored by SetSslCertificateSubject.
        /// </summary>
        public string GetProxyLogin2() {
            string result = this.SslCertificateSubject;
            return result;
        }
        public string GetSslCertificateThumbprint() {
            string result = this.SslCertificateThumbprint;
            return result;
        }
        public void SetSslCertificateThumbprint(string value) {
            this.SslCertificateThumbprint = value;
        }
        /// <summary>
        /// LoadFromContext never reads an input for this value, so it is set only through this
        /// call.
        /// </summary>
        public void SetProxyCertificate(string value) {
            this.ProxyCertificate = value;
        }
        public QueryParameters GetCookies() {
            QueryParameters result = Cookies;
            return result;
        }
        public void SetCookies(QueryParameters cookies) {
            Cookies = cookies;
        }
        public void SetCookie(string name, string value) {
            Cookies.Set(name, value);
        }
        public int GetTimeout() {
            int result = Timeout;
            return result;
        }
        public void SetTimeout(int value) {
            Timeout = value;
        }
        public string GetContentType() {
            string result = this.ContentType;
            return result;
        }
        public void SetContentType(string value) {
            this.ContentType = value;
        }
        public string GetBody() {
            string result = this.Body;
            return result;
        }
        public void SetBodyText(string value) {
            this.SetBody(value);
        }
        /// <summary>
        /// Returns Body when it is non-empty or when there is no form data; only when Body is null
        /// or "" and FormData has entries is the form data encoded. For example Body "" and
        /// FormData {a="1"} give "a=1", while Body "x" gives "x" whatever FormData holds.
        /// </summary>
        public string GetRequestBody() {
            string result;
            bool useBody = this.Body != null && !this.Body.Equals("") || !(FormData.Count() > 0);
            if (!useBody) {
                result = this.EncodeFormData(FormData);
            } else {
                result = this.Body;
            }
            return result;
        }
        public void SetBody(string value) {
            bool isEmpty = ApiHelper.IsNullOrEmpty(value);
            if (!isEmpty) {
                bool notFile = !value.StartsWith("file://");
                if (!notFile) {
                    this.Body = ApiHelper.ReadFile(StringHelper.Substring(value, "file://".Length));
                } else {
                    this.Body = value;
                }
            } else {
                this.Body = value;
            }
        }
        public void SetIfModifiedSince(string value) {
            this.IfModifiedSince = value;
        }
        public string GetIfModifiedSince() {
            string result = this.IfModifiedSince;
            return result;
        }
        public bool GetFollowRedirects() {
            bool result = FollowRedirects;
            return result;
        }
        public void SetFollowRedirects(bool value) {
            FollowRedirects = value;
        }
        public string GetReferer() {
            string result = this.Referer;
            return result;
        }
        public void SetReferer(string value) {
            this.Referer = value;
        }
        /// <summary>
        /// Like SetProxyCertificate, this value is never read from the context and is stored only
        /// here.
        /// </summary>
        public void SetProxyAcceptTypes(string value) {
            this.ProxyAcceptTypes = value;
        }
    }
}
