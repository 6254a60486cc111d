/*
 * Holds the settings of one HTTP request as fields, fills them from an RSB context in Configure,
 * and leaves the transfer itself to subclasses through Dispatch and the abstract response getters.
 * Each verb method sets Method, optionally sets Url, calls Dispatch and returns GetResponseText,
 * so Configure or the setters must prepare the fields first. The fields are mutable state shared
 * across calls: Method and Url persist after a request, and Reset clears only headers, cookies,
 * body data and form fields. The body is either Data, which may be literal or file-derived, or,
 * when Data is empty, a query string built from FormFields.
 */
using MelmeTro;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System;
using System.Net;
using System.IO;
using RssFormatters;

namespace RssFormatters
{
    /// <summary>
    /// Subclasses supply Dispatch, SetRequestHeader and the response getters; the members here only
    /// store or derive request settings.
    /// </summary>
    internal abstract class HttpRequestBase: HttpClientBase
    {
        /// <summary>
        /// Set by the context constructor and again by Configure. It stays null when the
        /// parameterless constructor is used and Configure is never called.
        /// </summary>
        protected internal MelmeTro.RSBContext Context;
        public HttpRequestBase()
        {
        }

        /// <summary>
        /// Configure runs during construction, so the constructor throws on a url without an http
        /// or https scheme, mismatched header counts or an unknown httpversion.
        /// </summary>
        public HttpRequestBase(MelmeTro.RSBContext ctx)
        {
            this.Context = ctx;
            this.Configure(ctx);
        }

        /// <summary>
        /// Writes key=value for each key the enumerator of h yields, in that order, with &amp;
        /// between pairs. Only values go through FormatterHelpers.VL; keys are written unchanged.
        /// For keys a and b the result has the shape a=&lt;VL of a's value&gt;&amp;b=&lt;VL of b's
        /// value&gt;, and a map with no keys gives an empty string.
        /// </summary>
        protected internal string BuildQueryString(HashAccumulator h)
        {
            TextBuilder sb = new TextBuilder();
            KeyEnumerator iter = h.m();
            while (iter.KU())
            {
                String key = (String)iter.KK();
                // The separator goes before every pair except the first, decided by sb.d() being
                // positive.
                if (sb.d() > 0)
                {
                    sb.vf("&");
                }
                sb.vf(key);
                sb.vf("=");
                sb.vf(FormatterHelpers.VL((String)h.T(key)));
            }

            String ret = sb.ToString();
            return ret;
        }

        /// <summary>
        /// Request target. Configure accepts null here and checks the scheme only when a url is
        /// supplied.
        /// </summary>
        protected internal string Url = null;

        /// <summary>
        /// Form fields become the body only through GetBody and only while Data is empty. Reset
        /// discards them.
        /// </summary>
        public void AddFormField(String p, String v)
        {
            this.FormFields.j(p, v);
        }

        protected internal HashAccumulator Headers = new HashAccumulator();
        /// <summary>
        /// Parallel arrays filled only by Configure from the header:name and header:value inputs.
        /// AddHeader and SetHeaders change Headers but not these arrays, and Reset sets them to
        /// null.
        /// </summary>
        protected internal string[] HeaderNames = null;
        protected internal string[] HeaderValues = null;
        protected internal string[] InternalConfigs = null;
    
        protected internal string User = null;
        protected internal string Password = null;
        protected internal string AuthScheme = "";
        protected internal string KerberosSpn = "";
        protected internal string KerberosRealm = "";
        protected internal string KerberosKdc = "";
        protected internal string ProxyServer = null;
        protected internal string ProxyAuto = "false";
        /// <summary>
        /// -1 means no port was read. Configure reads proxy_port only when a proxy server is given
        /// and proxy_auto is not true.
        /// </summary>
        protected internal int ProxyPort = -1;
        protected internal string ProxyUser = null;
        protected internal string ProxyPassword = null;
        protected internal string ProxyAuthScheme = null;
        protected internal string ProxyAuthToken = null;
        /// <summary>
        /// Stays auto unless Configure finds a proxy_ssltype input, under the same conditions as
        /// the other proxy settings.
        /// </summary>
        protected internal string ProxySslType = "auto";
        protected internal string FirewallServer = null;
        protected internal int FirewallPort = -1;
        protected internal string FirewallUser = null;
        protected internal string FirewallPassword = null;
        protected internal string FirewallType = null;
        protected internal HashAccumulator Cookies = new HashAccumulator();
        /// <summary>
        /// Seconds. Stays 60 unless Configure reads a timeout input or SetTimeout is called.
        /// </summary>
        protected internal int Timeout = 60;
        protected internal string ContentType = null;

        protected internal string Data = null;
        protected internal string IfModifiedSince = null;
        protected internal string Method = null;
        protected internal string Payload = null;
        protected internal byte[] RawBody = null;
        protected internal bool FollowRedirects = true;

        /// <summary>
        /// Performs the request from the fields set here. Every verb wrapper calls it immediately
        /// before reading GetResponseText.
        /// </summary>
        protected internal abstract void Dispatch();

        public abstract void SetRequestHeader(String name, String value);
        
        /// <summary>
        /// Adds to the Headers map only; HeaderNames and HeaderValues are left untouched.
        /// </summary>
        public void AddHeader(String prop, String value)
        {
            this.Headers.j(prop, value);
        }

        /// <summary>
        /// Uses the current Url. Method is still get after the call, so a later Send repeats a GET.
        /// </summary>
        public string Get() {
            this.Method = "get";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public string Get(String url)
        {
            this.Url = url;
            this.Method = "get";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public string Post() {
            this.Method = "post";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public String Post(String url)
        {
            this.Url = url;
            this.Method = "post";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public string Put() {
            this.Method = "put";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public String Put(String url)
        {
            this.Url = url;
            this.Method = "put";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public string Delete() {
            this.Method = "delete";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public String Delete(String url)
        {
            this.Url = url;
            this.Method = "delete";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public string Head() {
            this.Method = "head";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        public String Head(String url)
        {
            this.Url = url;
            this.Method = "head";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        /// <summary>
        /// Unlike the verb wrappers, Send leaves Method as it is. It therefore uses the method
        /// input read by Configure, or whatever the last wrapper or caller set, and a null Method
        /// reaches Dispatch as is.
        /// </summary>
        public string Send() {
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        /// <summary>
        /// Sets Method to upload, a value no other wrapper uses; how it differs from post is
        /// decided by Dispatch.
        /// </summary>
        public String Upload(String url)
        {
            this.Url = url;
            this.Method = "upload";
            this.Dispatch();
            string ret = this.GetResponseText();
            return ret;
        }

        /// <summary>
        /// Clears per-request content only. Url, Method, credentials, proxy, firewall, timeout and
        /// version settings all survive, so the instance can send again to the same target.
        /// </summary>
        public void Reset()
        {
            this.Headers = new HashAccumulator();
            this.HeaderNames = null;
            this.HeaderValues = null;
            this.Cookies = new HashAccumulator();
            this.Data = null;
            this.FormFields = new HashAccumulator();
        }

        public HashAccumulator GetExtraHeaders()
        {
            HashAccumulator ret = this.ExtraHeaders;
            return ret;
        }

        public HashAccumulator GetResponseHeaders()
        {
            HashAccumulator ret = this.ResponseHeaders;
            return ret;
        }

        public String GetDefaultFirewallUser()
        {
            String ret = this.DefaultFirewallUser;
            return ret;
        }

        public String GetDefaultFirewallPassword()
        {
            String ret = this.DefaultFirewallPassword;
            return ret;
        }

        public String GetHttpVersion()
        {
            String ret = this.HttpVersion;
            return ret;
        }

        /// <summary>
        /// Accepts null (stored as 1.1), 1 or 1.0 (both stored as 1.0), and 1.1. The comparison is
        /// exact, so any other string throws FormatterException; for example, 2.0 throws.
        /// </summary>
        public void SetHttpVersion(String version)
        {
            if (version == null)
            {
                this.HttpVersion = "1.1";
            }
            else
            {
                if (version.Equals("1.0") || version.Equals("1"))
                {
                    this.HttpVersion = "1.0";
                }
                else
                {
                    if (version.Equals("1.1"))
                    {
                        this.HttpVersion = "1.1";
                    }
                    else
                    {
                        throw new FormatterException("Unknown HTTP Protocol version: " + version);
                    }
                }
            }
        }

        public String GetUrl()
        {
            String ret = this.Url;
            return ret;
        }

        public void SetUrl(String url)
        {
            this.Url = url;
        }

        /// <summary>
        /// Replaces the map reference, so later AddHeader calls change the caller's map.
        /// HeaderNames and HeaderValues keep their old contents.
        /// </summary>
        public void SetHeaders(HashAccumulator headers)
        {
            this.Headers = headers;
        }

        /// <summary>
        /// Reads the settings from the context's inputs in a fixed order. Fields whose inputs are
        /// absent either keep their initializer or get an explicit default here. Many fields, such
        /// as User, Password, Method and ContentType, are assigned unconditionally, so a later call
        /// discards values that setters wrote before it.
        /// </summary>
        protected internal void Configure(MelmeTro.RSBContext s)
        {
            this.Context = s;
            this.Url = s.GetInput("url");
            if (this.Url != null && !this.Url.ToLower().StartsWith("http://") && !this.Url.ToLower().StartsWith("https://")) {
                throw ErrorFactory.T("HttpException", "The url must begin with http:// or https://", new System.Object[0]);
            }

            this.User = s.GetInput("user");
            this.Password = s.GetInput("password");
            this.AuthScheme = s.GetInput("authscheme");
            this.KerberosSpn = s.GetInput("kerberosspn");
            this.KerberosRealm = s.GetInput("kerberosrealm");
            this.KerberosKdc = s.GetInput("kerberoskdc");

            // Each name comes back with its cookie: prefix. Substring(7) strips those seven
            // characters, so cookie:session is stored under session with that input's value.
            String[] cookies = this.Context.GetInputItem().ListAttrs("cookie:*");
            if (cookies != null)
            {
                for (int i = 0; i < cookies.Length; i++)
                {
                    String attrName = cookies[i];
                    this.Cookies.j(attrName.Substring(7), this.Context.GetInput(attrName));
                }
            }

            // The block is entered on the context's input count, but the array is sized from the
            // input item's attribute count, and each entry is read by index.
            if (s.GetInputCount("internalconfig") > 0)
            {
                int intConfigCount = s.GetInputItem().GetAttrCount("internalconfig");
                this.InternalConfigs = new String[intConfigCount];
                for (int i = 0; i < intConfigCount; i++)
                {
                    this.InternalConfigs[i] = s.GetInput("internalconfig", i);
                }
            }

            this.RecordFile = s.GetInput("recordtofile");

            // header:name and header:value pair up by index. Unequal counts throw before any
            // header is stored. Pair i goes into both parallel arrays at index i and into the
            // Headers map.
            if (s.GetInputCount("header:name") > 0)
            {
                int numNames = s.GetInputItem().GetAttrCount("header:name");
                int numValue = s.GetInputCount("header:value");
                if (numNames != numValue) {
                    throw new FormatterException("Mismatch between header:name and header:value parameters");
                }
                this.HeaderNames = new String[numNames];
                this.HeaderValues = new String[numValue];
                for (int i = 0; i < numNames; i++)
                {
                    String name = s.GetInput("header:name", i);
                    String value = s.GetInput("header:value", i);
                    this.HeaderNames[i] = name;
                    this.HeaderValues[i] = value;
                    this.Headers.j(name, value);
                }
            }

            String tm = s.GetInput("timeout");
            // Timeout is parsed only when the raw input fails the FormatterHelpers.Ve test.
            // Otherwise it keeps its previous value, which is 60 on a new instance.
            if (!FormatterHelpers.Ve(tm)) {
                this.Timeout = FormatterHelpers.m(s, "timeout", "http");
            }
            this.ProxyServer = s.GetInput("proxy_server");
            this.ProxyAuto = s.GetInput("proxy_auto");
            // A missing proxy_auto becomes false and any supplied value is lowercased, so TRUE and
            // True both compare equal to true below.
            if (FormatterHelpers.Ve(this.ProxyAuto))
            {
                this.ProxyAuto = "false";
            }
            else
            {
                this.ProxyAuto = this.ProxyAuto.ToLower();
            }
            // Port, credentials, token, scheme and SSL type are read only for an explicit proxy
            // with automatic detection off. With proxy_auto true they keep their previous values
            // even when proxy_server is set.
            if (!FormatterHelpers.Ve(this.ProxyServer) && !this.ProxyAuto.Equals("true"))
            {
                this.ProxyPort = FormatterHelpers.m(s, "proxy_port", "http");
                this.ProxyUser = s.GetInput("proxy_user");
                this.ProxyPassword = s.GetInput("proxy_password");
                this.ProxyAuthToken = s.GetInput("proxy_authtoken");
                this.ProxyAuthScheme = s.GetInput("proxy_authscheme");
                String sslType = s.GetInput("proxy_ssltype");
                if (sslType != null) {
                    this.ProxySslType = sslType;
                }
            }

            String firewall = s.GetInput("firewall_server");
            // The server is stored even when absent, which replaces any earlier value. Port, user,
            // password and type are read only when a server is given.
            this.SetFirewallServer(firewall);
            if (!FormatterHelpers.Ve(firewall)) {
                this.SetFirewallPort(FormatterHelpers.m(s, "firewall_port", "http"));
                this.SetFirewallUser(s.GetInput("firewall_user"));
                this.SetFirewallPassword(s.GetInput("firewall_password"));
                this.SetFirewallType(s.GetInput("firewall_type"));
            }
            this.Method = s.GetInput("method");

            String followRedirects = s.GetInput("followredirects");
            // Redirects are followed unless followredirects is supplied and RSBUtils.GetAsBool
            // turns it into false.
            if (FormatterHelpers.Ve(followRedirects))
            {
                this.FollowRedirects = true;
            }
            else
            {
                this.FollowRedirects = RSBUtils.GetAsBool(s.GetInput("followredirects"));
            }

            this.IfModifiedSince = s.GetInput("ifmodifiedsince");

            this.ContentType = s.GetInput("contenttype");

            this.SetBody(s.GetInput("data"));

            // A missing httpversion yields 1.1, and an unsupported one makes Configure throw at
            // this point, after the earlier fields are already set.
            this.SetHttpVersion(s.GetInput("httpversion"));

            this.EncType = s.GetInput("enctype");
            if (FormatterHelpers.Ve(this.EncType))
            {
                this.EncType = "URL";
            }

            // Referer and Charset are overwritten only by a supplied value; otherwise their
            // defaults, null and utf-8, remain.
            String reff = s.GetInput("referer");
            if (!FormatterHelpers.Ve(reff))
            {
                this.Referer = reff;
            }

            String cs = s.GetInput("charset");
            if (!FormatterHelpers.Ve(cs))
            {
                this.Charset = cs;
            }

            // logfile and connectionid are read only when verbosity is supplied. Without it,
            // LogFile and ConnectionId keep their previous values and Verbosity stays 1.
            if (!FormatterHelpers.Ve(s.GetInput("verbosity")))
            {
                this.LogFile = s.GetInput("logfile");
                this.Verbosity = FormatterHelpers.R(s.GetInput("verbosity"), 1);
                this.ConnectionId = s.GetInput("connectionid");
            }

            // The mixed-case input name UseManagedSecurityAPI is passed to FormatterHelpers.B
            // together with false.
            this.UseManagedSecurityApi = FormatterHelpers.B(s.GetInput("UseManagedSecurityAPI"), false);
        }

        public void SetHandler(ResponseHandler cm)
        {
            this.Handler = cm;
        }

        public HashAccumulator GetHeaders()
        {
            HashAccumulator headers = this.Headers;
            return headers;
        }

        public String GetUser()
        {
            String user = this.User;
            return user;
        }

        public void SetUser(String user)
        {
            this.User = user;
        }

        public String GetPassword()
        {
            String ret = this.Password;
            return ret;
        }

        public void SetPassword(String p)
        {
            this.Password = p;
        }

        public String GetAuthScheme()
        {
            String ret = this.AuthScheme;
            return ret;
        }

        public void SetAuthScheme(String value)
        {
            this.AuthScheme = value;
        }

        public String GetProxyServer()
        {
            String ret = this.ProxyServer;
            return ret;
        }

        public void SetProxyServer(String value)
        {
            this.ProxyServer = value;
        }

        public void SetProxyPort(int value)
        {
            this.ProxyPort = value;
        }

        public int GetProxyPort()
        {
            int ret = this.ProxyPort;
            return ret;
        }

        public void SetProxyUser(String value)
        {
            this.ProxyUser = value;
        }

        public String GetProxyUser()
        {
            String ret = this.ProxyUser;
            return ret;
        }

        public void SetProxyPassword(String p)
        {
            this.ProxyPassword = p;
        }

        public String GetProxyPassword()
        {
            String ret = this.ProxyPassword;
            return ret;
        }

        public void SetProxyAuthScheme(String value)
        {
            this.ProxyAuthScheme = value;
        }

        public String GetProxyAuthScheme()
        {
            String ret = this.ProxyAuthScheme;
            return ret;
        }

        public void SetProxyAuthToken(String p)
        {
            this.ProxyAuthToken = p;
        }

        public String GetProxyAuthToken()
        {
            String ret = this.ProxyAuthToken;
            return ret;
        }

        public void SetProxySslType(String value)
        {
            this.ProxySslType = value;
        }

        public String GetProxySslType()
        {
            String ret = this.ProxySslType;
            return ret;
        }

        public void SetFirewallServer(String value)
        {
            this.FirewallServer = value;
        }

        public String GetFirewallServer()
        {
            String ret = this.FirewallServer;
            return ret;
        }

        public void SetFirewallPort(int value)
        {
            this.FirewallPort = value;
        }

        public int GetFirewallPort()
        {
            int ret = this.FirewallPort;
            return ret;
        }

        public void SetFirewallUser(String value)
        {
            this.FirewallUser = value;
        }

        public String GetFirewallUser()
        {
            String ret = this.FirewallUser;
            return ret;
        }

        public void SetFirewallPassword(String value)
        {
            this.FirewallPassword = value;
        }

        public String GetFirewallPassword()
        {
            String ret = this.FirewallPassword;
            return ret;
        }

        public String GetFirewallType()
        {
            String ret = this.FirewallType;
            return ret;
        }

        public void SetFirewallType(String value)
        {
            this.FirewallType = value;
        }

        public HashAccumulator GetCookies()
        {
            HashAccumulator ret = this.Cookies;
            return ret;
        }

        public void SetCookies(HashAccumulator p)
        {
            this.Cookies = p;
        }

        /// <summary>
        /// Cookies also arrive from cookie:* inputs in Configure. SetCookies replaces the whole map
        /// reference, and Reset replaces it with a new map.
        /// </summary>
        public void AddCookie(String name, String value)
        {
            this.Cookies.j(name, value);
        }

        public int GetTimeout()
        {
            int ret = this.Timeout;
            return ret;
        }

        public void SetTimeout(int p)
        {
            this.Timeout = p;
        }

        public String GetContentType()
        {
            String ret = this.ContentType;
            return ret;
        }

        public void SetContentType(String p)
        {
            this.ContentType = p;
        }

        public String GetData()
        {
            String ret = this.Data;
            return ret;
        }

        public void SetData(String data)
        {
            this.SetBody(data);
        }

        /// <summary>
        /// Data wins whenever it is non-empty. The query string is built only when Data is null or
        /// empty and FormFields.n() is positive, so AddFormField has no effect on a request that
        /// also carries data. With neither, the null or empty Data is returned.
        /// </summary>
        public String GetBody()
        {
            String ret;
            if ((this.Data == null || this.Data.Equals("")) && this.FormFields.n() > 0)
            {
                ret = this.BuildQueryString(this.FormFields);
            }
            else
            {
                ret = this.Data;
            }
            return ret;
        }

        public void SetBody(String filename)
        {
            if (!FormatterHelpers.Ve(filename))
            {
                if (filename.StartsWith("file://"))
                {
                    this.Data = FormatterHelpers.o(filename.Substring("file://".Length));
                }
                else
                {
                    this.Data = filename;
                }
            }
            else
            {
                this.Data = filename;
            }
        }

        public void SetIfModifiedSince(String date)
        {
            this.IfModifiedSince = date;
        }

        public String GetIfModifiedSince()
        {
            String ret = this.IfModifiedSince;
            return ret;
        }

        public bool GetFollowRedirects()
        {
            bool ret = this.FollowRedirects;
            return ret;
        }

        public void SetFollowRedirects(bool redirect)
        {
            this.FollowRedirects = redirect;
        }

        public String GetReferer()
        {
            String ret = this.Referer;
            return ret;
        }

        public void SetReferer(String reff)
        {
            this.Referer = reff;
        }

        /// <summary>
        /// SetHttpVersion stores only 1.0 or 1.1 here.
        /// </summary>
        protected internal string HttpVersion = "1.1";


        /// <summary>
        /// Configure resets an empty enctype back to URL.
        /// </summary>
        protected internal string EncType = "URL";

        protected internal string RecordFile = null;
        protected internal bool KeepAlive = true;
        protected internal HashAccumulator ExtraHeaders = new HashAccumulator();
        protected internal HashAccumulator ResponseHeaders = new HashAccumulator();
        protected internal string Charset = "utf-8";
        protected internal string Referer = null;
        protected internal string DefaultFirewallUser = "";
        protected internal string DefaultFirewallPassword = "";
        protected internal string CacheControl = null;
        protected internal ResponseHandler Handler = null;
        protected internal string LogFile = null;
        protected internal int Verbosity = 1;
        protected internal string ConnectionId = null;
        protected internal string ClientCertificate = null;

        /// <summary>
        /// Start as empty arrays rather than null.
        /// </summary>
        protected internal byte[] BodyBytes = new byte[0];
        protected internal byte[] ResponseBytes = new byte[0];
        protected internal HashAccumulator FormFields = new HashAccumulator();
        protected internal string Boundary = null;
        protected internal byte[] UploadBytes = null;

        protected internal bool UseManagedSecurityApi = false;

        /// <summary>
        /// Response-side members are left to subclasses. The verb wrappers call GetResponseText
        /// straight after Dispatch, so Dispatch must leave the response readable by then.
        /// </summary>
        public abstract string GetResponseHeaderText(); 


        public abstract string GetRedirectUrl();

        /// <summary>
        /// Get the http response code.
        /// </summary>
        public abstract int GetStatusCode();

        public abstract string GetStatusDescription();

        /// <summary>
        /// Get the response string.
        /// </summary>
        public abstract string GetResponseText();

        /// <summary>
        /// Get the array of bytes of the response.
        /// </summary>
        public abstract byte[] GetResponseBytes();

        /// <summary>
        /// Get the input stream got from the server response.
        /// </summary>
        public abstract Stream GetResponseStream();

    }
}
