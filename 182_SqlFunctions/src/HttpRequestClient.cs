/*
 * Sends HTTP requests through a StatementAdapter connection that is set up from a ColumnInfo2
 * settings object, and exposes the response text, headers, status line and cookies. When a
 * constructor is given both a session name and an id, instances share one connection through a
 * static, lock-guarded cache keyed "name:id". Each connection event except completion refreshes
 * the entry's idle time, and an entry counts as expired after more than 20 idle minutes. Callers
 * set the URL, post data or headers, then call Get or Post, which run SendRequest: it builds the
 * method, headers and body, sends, parses the response headers and decodes the body. When a test
 * file is configured, SendRequest instead replays a scripted response from it and can check the
 * URL, method and posted body.
 */
using System;

#pragma warning disable 1591 // Missing XML commets for publicly visible type or member

namespace SqlFunctions
{
    class HttpRequestClient
	{
		/// <summary>
		/// Shared by all instances: counts how many nextData blocks ReplayFromTestFile has already
		/// used, so successive replays in one process walk through the test file's blocks in order.
		/// </summary>
		private static int replayIndex = 0;
		/// <summary>
		/// Static cache of reusable connections keyed "sessionName:sessionId"; the shown code locks
		/// on it when it looks up, adds or removes entries.
		/// </summary>
		private static EntryMap<string, CachedSession> sessionCache = new EntryMap<string, CachedSession>();
		private string url;

		/// <summary>
		/// No settings and no session, so the connection is neither cached nor configured beyond
		/// its own defaults.
		/// </summary>
		public HttpRequestClient()
			: this((ColumnInfo2)null)
        {
		}

		/// <summary>
		/// Null name and id produce no cache key, so this always creates a private, uncached
		/// connection.
		/// </summary>
		public HttpRequestClient(ColumnInfo2 settings)
			: this(settings, (string)null, (string)null)
        {
        }

		/// <summary>
		/// Passes "" as the id, which is non-null, so a non-empty session name still gives a key:
		/// "orders" becomes "orders:" and turns caching on.
		/// </summary>
		public HttpRequestClient(ColumnInfo2 settings, string sessionName)
			: this(settings, sessionName, "")
        {
        }

		/// <summary>
		/// Either owned by this instance or borrowed from a cached session; Close disposes it and
		/// sets it to null, after which methods that use it fail.
		/// </summary>
		private StatementAdapter connection = null;

		/// <summary>
		/// Adapter handed to the connection; it updates this instance's status, cookies and
		/// certificate fields and forwards each event to listener.
		/// </summary>
		private ConnectionCallbacks callbacks = null;

		/// <summary>
		/// Optional caller listener; every callback checks it for null before forwarding.
		/// </summary>
		private IConnectionCallbacks listener = null;

		private string sessionKey = null;

		private CachedSession session = null;

		/// <summary>
		/// Encodes post bodies and boundaries, and decodes responses whose Content-Type carries no
		/// usable charset.
		/// </summary>
		private string charset = "utf-8";

		private string postData = null;

		/// <summary>
		/// Read by SendRequest for POSTs: "querystring" turns the post into a GET,
		/// "multipartformdata" builds a multipart body, and any other value sends a form or raw
		/// body.
		/// </summary>
		private string postMode = "URL";

		private string responseText = null;

		private byte[] responseBytes = null;

		/// <summary>
		/// Both start empty, so an upload request adds nothing after the boundary line unless they
		/// hold bytes.
		/// </summary>
		private byte[] uploadFileData = new byte[0];

		private byte[] uploadFormData = new byte[0];

		/// <summary>
		/// Created lazily by CreateBoundary and then reused for later multipart requests made by
		/// this instance.
		/// </summary>
		private string boundary = null;

		private byte[] boundaryBytes = null;

		/// <summary>
		/// Sent on every request as one "Name: value" line per entry; AddHeader and the
		/// header:name/header:value settings add to it.
		/// </summary>
		private NameTable requestHeaders = new NameTable();

		private NameTable formFields = new NameTable();

		/// <summary>
		/// When set, SendRequest logs each request and response and Close logs release errors;
		/// ApplyOptions reads it only if verbosity is given.
		/// </summary>
		private string logFile = null;

		/// <summary>
		/// At 1 or above the log includes the sent and received bodies as well as the headers.
		/// </summary>
		private int verbosity = 1;

		private string connectionId = null;

		/// <summary>
		/// Non-empty switches SendRequest to replay mode, so no network request is made.
		/// </summary>
		private string testFile = null;

		/// <summary>
		/// Handed to CertificateValidator in OnBody when the server certificate is checked.
		/// </summary>
		private string sslCert = null;

		private bool isCached = false;

		private string statusText = "";

		private string httpVersion = "1.1";

		private int statusCode = 0;

		/// <summary>
		/// Replaced on each network request; each name maps to a cookie string, or to an ObjectList
		/// once the same name arrives more than once.
		/// </summary>
		private NameTable cookies = new NameTable();

		/// <summary>
		/// Keys are lower-cased header names so that GetContentType can find "content-type"
		/// whatever case the server used.
		/// </summary>
		private NameTable responseHeaders = new NameTable();

		/// <summary>
		/// The three certificate fields record the last certificate reported through OnBody.
		/// </summary>
		private byte[] serverCertificate = null;

		private string serverCertIssuer = "";

		private string serverCertSubject = "";

		/// <summary>
		/// The session key is built only when the name is non-empty and the id is non-null. Without
		/// a key the connection is new and fully configured. With a key, an existing cache entry is
		/// reused and only partly reconfigured; otherwise a new keep-alive connection is configured
		/// and stored.
		/// </summary>
		public HttpRequestClient(ColumnInfo2 settings, string sessionName, string sessionId)
        {
			callbacks = new ConnectionCallbacks(this);
			string key = null;
			if (!CoreHelpers.IsNullOrEmpty(sessionName) && sessionId != null)
			{
				string format = "{0}:{1}";
				string[] values = new string[2];
				values[0] = sessionName;
				values[1] = sessionId;
				key = CoreHelpers.FormatWithArgs(format, values);
			}
			if (CoreHelpers.IsNullOrEmpty(key))
			{
				isCached = false;
				sessionKey = null;
				connection = new StatementAdapter(callbacks);
				if (settings != null)
				{
					this.Configure(settings);
				}
			}
			else
			{
				isCached = true;
				sessionKey = key;
				// Lookup and insert happen under one lock, so two constructors racing with the
				// same key cannot both add an entry.
				lock (sessionCache)
				{
					if (sessionCache.ContainsKey(key))
					{
						// Reuse path: the idle timer is refreshed and the shared connection is
						// re-pointed at this instance's callbacks, so its events now update this
						// client rather than the previous one.
						session = (sessionCache.JY(key));
						session.Touch();
						connection = session.connection;
						connection.SetHandler(callbacks);
						if (settings != null)
						{
							// Only URL, headers and options are reapplied; authentication, proxy,
							// firewall, cookies and internal config stay as the first
							// configuration left them on the shared connection.
							this.Reconfigure(settings);
						}
					}
					else
					{
						connection = new StatementAdapter(callbacks);
						// KeepAlive lets the underlying connection stay open for later instances
						// using the same key.
						connection.ResolveName("KeepAlive=True");
						session = new CachedSession(connection);
						if (settings != null)
						{
							this.Configure(settings);
						}
						// The entry is added only after configuration, so an exception from
						// Configure (such as a bad URL) leaves nothing cached.
						sessionCache.Ji(key, session);
					}
				}
			}
		}

		/// <summary>
		/// Uses the URL already set by SetUrl or the settings; returns the decoded body, or what
		/// replay or a failed send left in responseText.
		/// </summary>
		public string Get()
        {
			this.SendRequest("get");
			return this.GetResponse();
		}

		/// <summary>
		/// Replaces the stored URL before sending, so later Get calls also use postUrl.
		/// </summary>
		public string Post(string postUrl)
        {
			this.url = postUrl;
			this.SendRequest("post");
			return this.GetResponse();
		}

		/// <summary>
		/// Takes effect on the next SendRequest, where it is joined into the header block.
		/// </summary>
		public void AddHeader(string name, string value)
        {
			requestHeaders.Ji(name, value);
		}

		public void ReleaseSession()
        {
			this.ReleaseCurrentSession();
		}

		/// <summary>
		/// A release failure is only logged when logFile is set; the connection is still disposed
		/// and nulled, so the instance cannot be used again.
		/// </summary>
		public void Close()
        {
			try
			{
				this.ReleaseSession();
			}
			catch (Exception e)
			{
				if (!CoreHelpers.IsNullOrEmpty(logFile))
				{
					LogSink.Find(logFile).WriteFormatted(2, "Dispose Error: {0}", new string[]
					{
						CoreHelpers.GetExceptionMessage(e)
					});
				}
			}
			connection.Dispose();
			connection = null;
		}

		public string GetResponse()
        {
			return this.responseText;
		}

		/// <summary>
		/// Returns null when no content-type header was stored or its value is not a string.
		/// </summary>
		public string GetContentType()
        {
			object value = responseHeaders.JY("content-type");
			string result;
			if (value is string)
			{
				result = (string)value;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Built from fields filled by the version and status callbacks, for example "HTTP/1.1 404
		/// Not Found"; before any response it reads "HTTP/1.1 0 ".
		/// </summary>
		public string GetStatusLine()
        {
			int code = 999;
			TextBuilder builder = new TextBuilder();
			builder.JY("HTTP/");
			builder.JY(httpVersion);
			builder.JY(" ");
			code = statusCode;
			builder.JY((object)code);
			builder.JY(" ");
			builder.JY(statusText);
			return builder.ToString();
		}

		/// <summary>
		/// True when the connection's timeout value is 1, the value set by SetBlocking(true) and
		/// ApplyDefaults; OnAuthenticate only retries in that state.
		/// </summary>
		public bool IsReady()
        {
			return connection.GetTimeout() == 1;
		}

		public void SetUrl(string requestUrl)
        {
			this.url = requestUrl;
			connection.SetPattern(requestUrl);
		}

		public void SetPostDataFile(string data)
        {
			this.postData = data;
			if (!CoreHelpers.IsNullOrEmpty(data) && data.StartsWith("file://"))
			{
				this.postData = CoreHelpers.ReadAllText(StringUtil.JY(data, "file://".Length));
			}
		}

		/// <summary>
		/// Passes 1 for blocking and 0 otherwise; IsReady reports whether the value is 1.
		/// </summary>
		public void SetBlocking(bool blocking)
        {
			if (blocking)
			{
				connection.SetTimeout(1);
				return;
			}
			connection.SetTimeout(0);
		}

		public void SetCallbacks(IConnectionCallbacks callbackListener)
        {
			listener = callbackListener;
		}

		/// <summary>
		/// A non-empty value is sent in quotes; null or empty sends "Authorization=" with no value.
		/// </summary>
		public void SetAuthorization(string authorization)
        {
			if (!CoreHelpers.IsNullOrEmpty(authorization))
			{
				connection.ResolveName(string.Concat(new string[]
				{
					"Authorization=\"",
					authorization,
					"\""
				}));
				return;
			}
			connection.ResolveName("Authorization=");
		}

		public void SetContentType(string contentType)
        {
			connection.SetName(contentType);
		}

		public bool IsCached()
        {
			return isCached;
		}

		/// <summary>
		/// Returns "" for null or empty input, or when no part begins with "charset"
		/// (case-insensitive) and yields exactly two pieces around "="; otherwise it returns the
		/// trimmed value of the first such part.
		/// </summary>
		public static string GetCharsetFromContentType(string contentType)
        {
			string result = "";
			if (contentType != null && contentType != "")
			{
				string[] parts = StringUtil.Ji(contentType, ";");
				for (int i = 0; i < parts.Length; i++)
				{
					string part = parts[i].Trim();
					if (part.ToLower().StartsWith("charset"))
					{
						string[] pair = StringUtil.Ji(part, "=");
						if (pair.Length == 2)
						{
							result = pair[1].Trim();
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The colon is appended before matching, so prefix "orders" releases "orders:1" and
		/// "orders:" but not "ordersX:1". Any expired entry is also released, whatever its key.
		/// </summary>
		public static void ReleaseSessionsByPrefix(string prefix)
        {
			TypedList<string> keys = new TypedList<string>();
			// Keys are only collected under the lock; the actual release happens afterwards
			// because ReleaseCachedSession takes the lock itself for each key.
			lock (sessionCache)
			{
				ArrayListEnumerator enumerator = sessionCache.JX();
				string keyPrefix = prefix + ":";
				while (enumerator.HasMore())
				{
					string key = (string)enumerator.NextItem();
					CachedSession cached = sessionCache.JY(key);
					if (key.StartsWith(keyPrefix) || cached.IsExpired())
					{
						keys.Add((object)key);
					}
				}
			}
			foreach (string key in keys)
			{
				ReleaseCachedSession(key);
			}
		}

		private void ApplyUrl(ColumnInfo2 settings)
        {
			this.url = settings.lZ("url");
			if (this.url != null && !this.url.ToLower().StartsWith("http://") && !this.url.ToLower().StartsWith("https://"))
			{
				throw new ToolkitException("The url must begin with http:// or https://");
			}
		}

		private void ApplyAuthentication(ColumnInfo2 settings)
        {
			string user = settings.lZ("user");
			string password = settings.lZ("password");
			string authScheme = settings.lZ("");
			string kerberosSpn = settings.lZ("kerberosspn");
			string kerberosRealm = settings.lZ("kerberosrealm");
			string kerberosKdc = settings.lZ("kerberoskdc");
			// Recognised scheme names are mapped to the codes passed to SetSize; an unrecognised
			// name leaves the connection's existing value unchanged.
			if (!CoreHelpers.IsNullOrEmpty(authScheme))
			{
				if (StringUtil.Jc(authScheme, "basic"))
				{
					connection.SetSize(0);
				}
				else if (StringUtil.Jc(authScheme, "digest"))
				{
					connection.SetSize(1);
				}
				else if (StringUtil.Jc(authScheme, "none"))
				{
					connection.SetSize(3);
				}
				else if (StringUtil.Jc(authScheme, "ntlm"))
				{
					connection.SetSize(4);
				}
				else if (StringUtil.Jc(authScheme, "negotiate"))
				{
					connection.SetSize(5);
				}
			}
			if (!CoreHelpers.IsNullOrEmpty(kerberosSpn))
			{
				connection.ResolveName("KerberosSPN=\"" + kerberosSpn + "\"");
			}
			// User and password are applied only when non-empty, so an empty value never clears a
			// credential.
			if (!CoreHelpers.IsNullOrEmpty(user))
			{
				connection.SetPrefix(user);
			}
			if (!CoreHelpers.IsNullOrEmpty(password))
			{
				connection.SetTarget(password);
			}
		}

		/// <summary>
		/// Each internalconfig entry is passed as-is to ResolveName, in index order. Configure runs
		/// this after the defaults and the other settings.
		/// </summary>
		private void ApplyInternalConfig(ColumnInfo2 settings)
        {
			if (settings.JM("internalconfig") > 0)
			{
				int count = settings.JM("internalconfig");
				for (int i = 0; i < count; i++)
				{
					connection.ResolveName(settings.Js("internalconfig", i));
				}
			}
			string recordFile = settings.lZ("recordtofile");
			if (!CoreHelpers.IsNullOrEmpty(recordFile))
			{
				connection.ResolveName("RecordToFile=\"" + recordFile + "\"");
			}
			if (CoreHelpers.ParseBoolOrDefault(settings.lZ("UseManagedSecurityAPI"), false))
			{
				connection.ResolveName("UseManagedSecurityAPI=true");
			}
			// The platform HTTP client option also switches KeepAlive on.
			if (CoreHelpers.ParseBoolOrDefault(settings.lZ("UsePlatformHTTP"), false))
			{
				connection.ResolveName("UsePlatformHTTPClient=true");
				connection.ResolveName("KeepAlive=True");
			}
		}

		private void ApplyHeaders(ColumnInfo2 settings)
        {
			// Names and values are paired by position and their counts must match: two header:name
			// entries with one header:value throw before any header is added.
			if (settings.JM("header:name") > 0)
			{
				int nameCount = settings.JM("header:name");
				int valueCount = settings.JM("header:value");
				if (nameCount != valueCount)
				{
					throw new ToolkitException("Mismatch between header:name and header:value parameters");
				}
				for (int i = 0; i < nameCount; i++)
				{
					string name = settings.Js("header:name", i);
					string value = settings.Js("header:value", i);
					requestHeaders.Ji(name, value);
				}
			}
		}

		/// <summary>
		/// proxy_auto equal to "true" (case-insensitive) ignores proxy_server and only sets the
		/// automatic-proxy options. Otherwise a non-empty proxy_server sets host and port, and
		/// optionally scheme, credentials, token and SSL type.
		/// </summary>
		private void ApplyProxy(ColumnInfo2 settings)
        {
			string proxyServer = null;
			string proxyAuto = "false";
			int proxyPort = -1;
			string proxyUser = null;
			string proxyPassword = null;
			string proxyAuthScheme = null;
			string proxyAuthToken = null;
			string proxySslType = "auto";
			proxyServer = settings.lZ("proxy_server");
			proxyAuto = settings.lZ("proxy_auto");
			if (CoreHelpers.IsNullOrEmpty(proxyAuto))
			{
				proxyAuto = "false";
			}
			else
			{
				proxyAuto = proxyAuto.ToLower();
			}
			if (!CoreHelpers.IsNullOrEmpty(proxyServer) && !proxyAuto.Equals("true"))
			{
				// A missing or unparsable port becomes 0.
				proxyPort = CoreHelpers.ParseIntOrDefault(settings.lZ("proxy_port"), 0);
				proxyUser = settings.lZ("proxy_user");
				proxyPassword = settings.lZ("proxy_password");
				proxyAuthToken = settings.lZ("proxy_authtoken");
				proxyAuthScheme = settings.lZ("");
				// The SSL type stays "auto" unless proxy_ssltype is present; an unrecognised value
				// matches no branch below and sets nothing.
				string sslType = settings.lZ("proxy_ssltype");
				if (sslType != null)
				{
					proxySslType = sslType;
				}
			}
			if (!CoreHelpers.IsNullOrEmpty(proxyServer) && !proxyAuto.Equals("true"))
			{
				connection.AddItem(proxyServer, proxyPort);
				// Same mapping style as ApplyAuthentication, with an extra "proprietary" code;
				// unknown names leave the connection's value unchanged.
				if (!CoreHelpers.IsNullOrEmpty(proxyAuthScheme))
				{
					if (StringUtil.Jc(proxyAuthScheme, "basic"))
					{
						connection.SetWidth(0);
					}
					else if (StringUtil.Jc(proxyAuthScheme, "digest"))
					{
						connection.SetWidth(1);
					}
					else if (StringUtil.Jc(proxyAuthScheme, "proprietary"))
					{
						connection.SetWidth(2);
					}
					else if (StringUtil.Jc(proxyAuthScheme, "none"))
					{
						connection.SetWidth(3);
					}
					else if (StringUtil.Jc(proxyAuthScheme, "ntlm"))
					{
						connection.SetWidth(4);
					}
					else if (StringUtil.Jc(proxyAuthScheme, "negotiate"))
					{
						connection.SetWidth(5);
					}
				}
				if (!CoreHelpers.IsNullOrEmpty(proxyUser))
				{
					connection.SetStyle(proxyUser);
				}
				if (!CoreHelpers.IsNullOrEmpty(proxyPassword))
				{
					connection.SetLabel(proxyPassword);
				}
				if (!CoreHelpers.IsNullOrEmpty(proxyAuthToken))
				{
					connection.ResolveName("ProxyAuthorization=" + proxyAuthToken);
				}
				if (StringUtil.Jc(proxySslType, "auto"))
				{
					connection.SetHeight(0);
				}
				else if (StringUtil.Jc(proxySslType, "always"))
				{
					connection.SetHeight(1);
				}
				else if (StringUtil.Jc(proxySslType, "never"))
				{
					connection.SetHeight(2);
				}
				else if (StringUtil.Jc(proxySslType, "tunnel"))
				{
					connection.SetHeight(3);
				}
			}
			if (proxyAuto.Equals("true"))
			{
				connection.ResolveName("RaiseProxyReadErrors=false");
				connection.SetVisible(true);
			}
		}

		/// <summary>
		/// Only acts when firewall_server is non-empty. The password is applied only together with
		/// a non-empty user, and an unrecognised firewall_type returns without passing any code to
		/// SetPrecision.
		/// </summary>
		private void ApplyFirewall(ColumnInfo2 settings)
        {
			string firewallServer = settings.lZ("firewall_server");
			if (!CoreHelpers.IsNullOrEmpty(firewallServer))
			{
				int firewallPort = CoreHelpers.ParseIntOrDefault(settings.lZ("firewall_port"), 0);
				string firewallUser = settings.lZ("firewall_user");
				string firewallPassword = settings.lZ("firewall_password");
				string firewallType = settings.lZ("firewall_type");
				connection.Execute();
				connection.SetTitle(firewallServer);
				connection.SetScale(firewallPort);
				if (!CoreHelpers.IsNullOrEmpty(firewallUser))
				{
					connection.SetCaption(firewallUser);
					connection.SetFormat(firewallPassword);
				}
				if (StringUtil.Jc(firewallType, "none"))
				{
					connection.SetPrecision(0);
					return;
				}
				if (StringUtil.Jc(firewallType, "tunnel"))
				{
					connection.SetPrecision(1);
					return;
				}
				if (StringUtil.Jc(firewallType, "socks4"))
				{
					connection.SetPrecision(2);
					return;
				}
				if (StringUtil.Jc(firewallType, "socks5"))
				{
					connection.SetPrecision(3);
					return;
				}
			}
		}

		private void ApplyOptions(ColumnInfo2 settings)
        {
			// An empty charset setting keeps the current value ("utf-8" unless changed).
			string charsetSetting = settings.lZ("charset");
			if (!CoreHelpers.IsNullOrEmpty(charsetSetting))
			{
				this.charset = charsetSetting;
			}
			// logfile and connectionid are read only when verbosity is present, so a logfile
			// setting on its own turns on no logging.
			if (!CoreHelpers.IsNullOrEmpty(settings.lZ("verbosity")))
			{
				logFile = settings.lZ("logfile");
				verbosity = CoreHelpers.ParseIntOrDefault(settings.lZ("verbosity"), 1);
				connectionId = settings.lZ("connectionid");
			}
			testFile = settings.lZ("");
			sslCert = settings.lZ("sslcert");
		}

		/// <summary>
		/// Baseline connection options applied first in Configure. The 60 passed to SetIndex is
		/// replaced straight away by the timeout setting, which falls back to the same 60.
		/// </summary>
		private void ApplyDefaults()
        {
			connection.ResolveName("SynchronizeEvents=false");
			connection.ResolveName("OutBufferSize=0x10100");
			connection.ResolveName("InBufferSize=0x10100");
			connection.ResolveName("SSLIncludeCertChain=True");
			connection.ResolveName("UserAgent=MelmeTro Data Provider Engine - www.melmetro.example - Accepts: gzip");
			connection.ResolveName("HTTPVersion=1.1");
			connection.SetFlag(true);
			connection.SetTimeout(1);
			connection.SetIndex(60);
		}

		/// <summary>
		/// Order matters: the defaults come first so that the settings after them can change the
		/// same options, and the URL is checked before anything else touches the connection.
		/// </summary>
		private void Configure(ColumnInfo2 settings)
        {
			ApplyDefaults();
			ApplyUrl(settings);
			ApplyAuthentication(settings);
			// Each cookie:* entry is passed to AddParameter with offset 7, the length of
			// "cookie:", together with its value.
			string[] cookieKeys = settings.Jl("cookie:*");
			if (cookieKeys != null)
			{
				for (int i = 0; i < cookieKeys.Length; i++)
				{
					string cookieKey = cookieKeys[i];
					connection.AddParameter(StringUtil.JY(cookieKey, 7), settings.lZ(cookieKey));
				}
			}
			ApplyHeaders(settings);
			connection.SetIndex(CoreHelpers.ParseIntOrDefault(settings.lZ("timeout"), 60));
			ApplyProxy(settings);
			ApplyFirewall(settings);
			ApplyInternalConfig(settings);
			ApplyOptions(settings);
		}

		/// <summary>
		/// Used when a cached connection is reused; only this instance's own fields and the URL are
		/// refreshed.
		/// </summary>
		private void Reconfigure(ColumnInfo2 settings)
        {
			ApplyUrl(settings);
			ApplyHeaders(settings);
			ApplyOptions(settings);
		}

		/// <summary>
		/// Sends one request and fills responseText, responseBytes, responseHeaders and cookies.
		/// Any failure is wrapped in ToolkitException after keeping whatever body arrived. The
		/// finally block logs request and response whether or not sending succeeded.
		/// </summary>
		private void SendRequest(string method)
        {
			// Replay mode returns early and skips the reset below, so headers from an earlier
			// request remain alongside those the replay adds.
			if (!CoreHelpers.IsNullOrEmpty(testFile))
			{
				ReplayFromTestFile(method);
				return;
			}
			// Per-request state is reset so values from a previous request on this instance do not
			// carry over.
			responseText = null;
			cookies = new NameTable();
			responseHeaders = new NameTable();
			connection.SetPattern(url);
			if (StringUtil.Jc(method, "post"))
			{
				string mode = postMode;
				if (!CoreHelpers.IsNullOrEmpty(mode) && StringUtil.Jc(mode, "querystring"))
				{
					method = "get";
					connection.SetPattern(url + "?" + BuildQueryString(formFields));
				}
			}
			// Headers become one CRLF-separated block with the trailing CRLF cut off; an empty
			// value is sent as a pair of quotes, so X-A with no value becomes X-A: "".
			if (requestHeaders != null && requestHeaders.JH() > 0)
			{
				TextBuilder headerText = new TextBuilder();
				ArrayListEnumerator enumerator = requestHeaders.JX();
				while (enumerator.HasMore())
				{
					string name = (string)enumerator.NextItem();
					string value = (string)requestHeaders.JY(name);
					headerText.JY(name);
					headerText.JY(": ");
					if (CoreHelpers.IsNullOrEmpty(value))
					{
						headerText.JY("\"\"");
					}
					else
					{
						headerText.JY(value);
					}
					headerText.JY("\r\n");
				}
				connection.SetSource(headerText.ToString().Substring(0, headerText.JH() - 2));
			}
			// The post data is encoded once with the configured charset; PATCH, PUT and plain POST
			// send these bytes.
			byte[] body = CoreHelpers.GetEncodedBytes(postData, charset);
			if (StringUtil.Jc(method, "patch"))
			{
				connection.SetCommandText("PATCH");
				connection.SetData(body);
			}
			else if (StringUtil.Jc(method, "put"))
			{
				connection.SetCommandText("PUT");
				connection.SetData(body);
			}
			else if (StringUtil.Jc(method, "post"))
			{
				string mode = postMode;
				if (StringUtil.Jc(mode, "querystring"))
				{
					connection.SetPattern(url + "?" + BuildQueryString(formFields));
					connection.SetCommandText("GET");
				}
				else if (StringUtil.Jc(mode, "multipartformdata"))
				{
					// Multipart layout: LF, the "--boundary" line, LF, then each form part as
					// built by BuildMultipartBody. The content type carries the boundary in
					// quotes.
					if (CoreHelpers.IsNullOrEmpty(boundary))
					{
						CreateBoundary();
					}
					connection.SetCommandText("POST");
					connection.SetName("multipart/form-data; boundary=\"" + boundary + "\"");
					byte[] multipartBody = new byte[1];
					multipartBody[0] = 10;
					int offset = multipartBody.Length;
					multipartBody = ResizeArray(multipartBody, multipartBody.Length + boundaryBytes.Length + 1);
					CopyBytes(boundaryBytes, multipartBody, offset);
					multipartBody[multipartBody.Length - 1] = 10;
					byte[] formBytes = CoreHelpers.GetEncodedBytes(BuildMultipartBody(formFields), charset);
					offset = multipartBody.Length;
					multipartBody = ResizeArray(multipartBody, multipartBody.Length + formBytes.Length);
					CopyBytes(formBytes, multipartBody, offset);
					connection.SetData(multipartBody);
				}
				else
				{
					connection.SetCommandText("POST");
					// With no post data, the form fields are sent url-encoded instead. The form
					// content type is set only when GetText returns empty, so a caller's
					// SetContentType wins.
					if (body == null || body.Length == 0)
					{
						body = CoreHelpers.GetEncodedBytes(BuildQueryString(formFields), charset);
					}
					if (CoreHelpers.IsNullOrEmpty(connection.GetText()))
					{
						connection.SetName("application/x-www-form-urlencoded");
					}
					connection.SetData(body);
				}
			}
			else if (StringUtil.Jc(method, "get"))
			{
				connection.SetCommandText("GET");
			}
			else if (StringUtil.Jc(method, "delete"))
			{
				connection.SetCommandText("DELETE");
			}
			else if (StringUtil.Jc(method, "upload"))
			{
				// Upload layout: the boundary line and LF, then form parts only if uploadFormData
				// holds bytes, then the raw file bytes.
				if (CoreHelpers.IsNullOrEmpty(boundary))
				{
					CreateBoundary();
				}
				connection.SetCommandText("POST");
				connection.SetName("multipart/form-data; boundary=\"" + boundary + "\"");
				byte[] uploadBody = new byte[0];
				uploadBody = ResizeArray(uploadBody, boundaryBytes.Length + 1);
				CopyBytes(boundaryBytes, uploadBody, 0);
				uploadBody[boundaryBytes.Length] = 10;
				if (uploadFormData != null && uploadFormData.Length > 0)
				{
					int offset = uploadBody.Length;
					byte[] formBytes = CoreHelpers.GetEncodedBytes(BuildMultipartBody(formFields), charset);
					uploadBody = ResizeArray(uploadBody, uploadBody.Length + formBytes.Length);
					CopyBytes(formBytes, uploadBody, offset);
				}
				if (uploadFileData != null && uploadFileData.Length > 0)
				{
					int offset = uploadBody.Length;
					uploadBody = ResizeArray(uploadBody, uploadBody.Length + uploadFileData.Length);
					CopyBytes(uploadFileData, uploadBody, offset);
				}
				connection.SetData(uploadBody);
			}
			try
			{
				connection.SetLimit(0L);
				if (!CoreHelpers.IsNullOrEmpty(logFile))
				{
					LogSink.Find(logFile).WriteFormatted(2, "[Request] {0} {1}", new string[]
					{
						method.ToUpper(),
						connection.GetPath()
					});
				}
				// Each method goes to a different send call: get, head and put have their own, and
				// every other method (post, patch, delete, upload) goes through SetLocation.
				if (StringUtil.Jc(method, "get"))
				{
					connection.SetDescription(connection.GetPath());
				}
				else if (StringUtil.Jc(method, "head"))
				{
					connection.SetNote(connection.GetPath());
				}
				else if (StringUtil.Jc(method, "put"))
				{
					connection.SetOwner(connection.GetPath());
				}
				else
				{
					connection.SetLocation(connection.GetPath());
				}
				responseBytes = connection.GetBuffer();
				// Lines without ": " (such as the status line) are skipped. The text after the
				// first ": " is the value, and Set-Cookie is left out because cookies arrive
				// through OnSetCookie instead.
				string[] headerLines = CoreHelpers.SplitByString(connection.GetAlias(), "\r\n");
				for (int i = 0; i < headerLines.Length; i++)
				{
					string headerName = headerLines[i];
					if (headerName.IndexOf(": ") > -1)
					{
						string headerValue = StringUtil.JY(headerName, headerName.IndexOf(": ") + 2);
						headerName = StringUtil.H(headerName, 0, headerName.IndexOf(": "));
						if (!StringUtil.Jc(headerName, "Set-Cookie"))
						{
							responseHeaders.Ji(headerName.ToLower(), headerValue);
						}
					}
				}
				// The response's own charset comes first; if it is missing, or decoding with it
				// throws, the configured charset is used.
				string responseCharset = GetCharsetFromContentType(GetContentType());
				if (CoreHelpers.IsNullOrEmpty(responseCharset))
				{
					responseText = CoreHelpers.GetEncodedString(responseBytes, charset);
				}
				else
				{
					try
					{
						responseText = CoreHelpers.GetEncodedString(responseBytes, responseCharset);
					}
					catch (Exception)
					{
						responseText = CoreHelpers.GetEncodedString(responseBytes, charset);
					}
				}
			}
			catch (Exception ex)
			{
				// Whatever body bytes arrived are decoded first, so callers can still read an
				// error page after catching the wrapped exception.
				responseText = CoreHelpers.GetEncodedString(connection.GetBuffer(), charset);
				throw new ToolkitException(ex);
			}
			finally
			{
				// Runs on success and failure. The value logged as Password is masked by replacing
				// every character with "*", so "abc" is logged as "***".
				if (!CoreHelpers.IsNullOrEmpty(logFile))
				{
					LogSink.Find(logFile).WriteFormatted(2, "[Response] {0}", new string[]
					{
						connection.GetLabel()
					});
					TextBuilder log = new TextBuilder();
					if (!CoreHelpers.IsNullOrEmpty(connectionId))
					{
						log.JY("\t[Connection: ").JY(connectionId).JY("]\t");
					}
					log.JY("[Request]\r\n[HTTP Headers]\r\n");
					log.JY("HTTP Auth Scheme: ").JY((object)connection.GetCount());
					log.JY("\r\nUser: ").JY(connection.GetMode());
					log.JY("\r\nPassword: ").JY(CoreHelpers.RegexReplace(connection.GetSource(), ".", "*")).JY("\r\n");
					// This note is logged when the connection reports code 4 with no user and no
					// password; a 401 status adds a second line.
					if (connection.GetCount() == 4 && CoreHelpers.IsNullOrEmpty(connection.GetMode()) && CoreHelpers.IsNullOrEmpty(connection.GetSource()))
					{
						log.JY("NTLM: User and password were not specified, using credentials from the credential cache.\r\n");
						if (statusCode == 401)
						{
							log.JY("NTLM: The server requested authentication but credentials were not specified and none were found in credential cache.\r\n");
						}
					}
					log.JY(connection.ResolveName("SentHeaders"));
					// Bodies are logged as UTF-8 text whatever charset was used to send or decode
					// them.
					if (verbosity >= 1)
					{
						byte[] sentData = connection.GetData();
						if (sentData != null)
						{
							log.JY(CoreHelpers.GetUtf8String(sentData));
						}
					}
					log.JY("\r\n");
					LogSink.Find(logFile).Write(3, log.ToString());
					log.Jc(0);
					if (!CoreHelpers.IsNullOrEmpty(connectionId))
					{
						log.JY("\t[Connection: " + connectionId + "]\t");
					}
					log.JY("[Response]\r\n[HTTP Headers]\r\n").JY(connection.GetLabel()).JY("\r\n").JY(connection.GetAlias());
					if (verbosity >= 1)
					{
						byte[] receivedData = connection.GetBuffer();
						if (receivedData != null)
						{
							log.JY(CoreHelpers.GetUtf8String(receivedData));
						}
					}
					LogSink.Find(logFile).Write(3, log.ToString());
				}
			}
		}

		/// <summary>
		/// The current tick count makes boundaries differ between instances created at different
		/// ticks; boundaryBytes holds the "--" form used as the separator line.
		/// </summary>
		private void CreateBoundary()
        {
			boundary = "####MelmeTro.IHttpService." + Convert.ToString(DateTime.Now.Ticks) + ".MelmeTro.IHttpService####";
			boundaryBytes = CoreHelpers.GetEncodedBytes("--" + boundary, charset);
		}

		/// <summary>
		/// The test file's option lines hold "|"-separated entries whose keys are matched
		/// case-insensitively. Ranges are "start,end" 1-based inclusive line numbers. nextData
		/// points to the 1-based line of the next block.
		/// </summary>
		private void ReplayFromTestFile(string method)
        {
			string content = CoreHelpers.ReadAllText(testFile);
			string lineBreak = "\r\n";
			// CRLF is preferred, then LF; a file with neither gets an empty separator and the
			// option parsing below is skipped.
			if (content.IndexOf("\r\n") <= -1)
			{
				if (content.IndexOf("\n") > -1)
				{
					lineBreak = "\n";
				}
				else
				{
					lineBreak = "";
				}
			}
			string validationType = "xml";
			int headerStart = -1;
			int headerEnd = -1;
			int requestStart = -1;
			int requestEnd = -1;
			int responseStart = -1;
			int responseEnd = -1;
			bool caseSensitive = true;
			string[] lines = CoreHelpers.SplitByString(content, lineBreak);
			if (lineBreak.Length > 0)
			{
				int lineIndex = 0;
				int pass = 0;
				while (true)
				{
					if (lineIndex >= lines.Length)
					{
						throw new ToolkitException("The working line: " + lineIndex + " is greater than file lines.");
					}
					int nextData = -1;
					string[] options = CoreHelpers.SplitByString(lines[lineIndex], "|");
					for (int i = 0; i < options.Length; i++)
					{
						options[i] = options[i].Trim();
						if (options[i].ToLower().StartsWith("requestlines="))
						{
							options[i] = options[i].Substring(13);
							if (options[i].IndexOf(",") > 0 && options[i].IndexOf(",") < options[i].Length)
							{
								requestStart = CoreHelpers.ParseInt(options[i].Substring(0, options[i].IndexOf(",")));
								requestEnd = CoreHelpers.ParseInt(options[i].Substring(options[i].IndexOf(",") + 1));
							}
						}
						else if (options[i].ToLower().StartsWith("responselines="))
						{
							options[i] = options[i].Substring(14);
							if (options[i].IndexOf(",") > 0 && options[i].IndexOf(",") < options[i].Length)
							{
								responseStart = CoreHelpers.ParseInt(options[i].Substring(0, options[i].IndexOf(",")));
								responseEnd = CoreHelpers.ParseInt(options[i].Substring(options[i].IndexOf(",") + 1));
							}
						}
						else if (options[i].ToLower().StartsWith("responseheaders="))
						{
							options[i] = options[i].Substring(16);
							if (options[i].IndexOf(",") > 0 && options[i].IndexOf(",") < options[i].Length)
							{
								headerStart = CoreHelpers.ParseInt(options[i].Substring(0, options[i].IndexOf(",")));
								headerEnd = CoreHelpers.ParseInt(options[i].Substring(options[i].IndexOf(",") + 1));
							}
						}
						else if (options[i].ToLower().StartsWith("validaterequest="))
						{
							validationType = options[i].Substring(16);
						}
						else if (options[i].ToLower().Equals("caseinsensitive"))
						{
							caseSensitive = false;
						}
						else if (options[i].ToLower().StartsWith("nextdata="))
						{
							nextData = CoreHelpers.ParseInt(options[i].Substring(9));
						}
						else if (options[i].ToLower().StartsWith("validateurl="))
						{
							string expectedUrl = options[i].Substring(12);
							if (!expectedUrl.Equals(url))
							{
								throw new ToolkitException("The submitted url does not match the expected url.\r\nSubmitted " + url + ".\r\nExpected " + expectedUrl);
							}
						}
						else if (options[i].ToLower().StartsWith("validatehttpmethod="))
						{
							string expectedMethod = options[i].Substring(19);
							if (!StringUtil.Jc(expectedMethod, method))
							{
								throw new ToolkitException(string.Concat(new string[]
								{
									"The submitted method does not match the expected method. Submitted ",
									method,
									". Expected ",
									expectedMethod,
									"."
								}));
							}
						}
					}
					// A line without nextData is always used and does not advance replayIndex, so
					// it is replayed on every later call that reaches it.
					if (nextData == -1)
					{
						break;
					}
					if (pass == replayIndex)
					{
						replayIndex++;
						break;
					}
					pass++;
					lineIndex = nextData - 1;
				}
			}
			string expectedRequest = "";
			string replayResponse = "";
			bool validateRequest = false;
			if (requestEnd > -1 || requestStart > -1)
			{
				validateRequest = true;
				if (requestEnd > requestStart - 1 && requestStart - 1 > -1 && requestEnd <= lines.Length)
				{
					for (int i = requestStart - 1; i < requestEnd; i++)
					{
						expectedRequest = expectedRequest + lines[i] + "\r\n";
					}
				}
				else
				{
					throw new ToolkitException("There is a problem with the test. Please make sure the RequestLines are set properly.");
				}
			}
			if (headerEnd > -1 || headerStart > -1)
			{
				if (headerEnd > headerStart - 1 && headerStart - 1 > -1 && headerEnd <= lines.Length)
				{
					for (int i = headerStart - 1; i < headerEnd; i++)
					{
						string headerLine = lines[i];
						try
						{
							// Each header line must contain ": ". Names are lower-cased to match
							// how live responses are stored.
							string name = StringUtil.H(headerLine, 0, headerLine.IndexOf(": "));
							string item = StringUtil.JY(headerLine, headerLine.IndexOf(": ") + 2);
							responseHeaders.Ji(name.ToLower(), item);
						}
						catch (Exception)
						{
							throw new ToolkitException("There is a problem with the test. Please make sure the ResponseHeaders are specified properly.");
						}
					}
				}
				else
				{
					throw new ToolkitException("There is a problem with the test. Please make sure the ResponseHeaders are set properly.");
				}
			}
			if (responseEnd > -1 || responseStart > -1)
			{
				if (responseEnd > responseStart - 1 && responseStart - 1 > -1 && responseEnd <= lines.Length)
				{
					for (int i = responseStart - 1; i < responseEnd; i++)
					{
						replayResponse = replayResponse + lines[i] + "\r\n";
					}
				}
				else
				{
					throw new ToolkitException("There is a problem with the test. Please make sure the ResponseLines are set properly.");
				}
			}
			// Request validation needs non-empty post data. Its type defaults to xml; json and
			// text are also accepted, and text compares the trimmed strings exactly.
			if (validateRequest)
			{
				if (CoreHelpers.IsNullOrEmpty(postData))
				{
					throw new ToolkitException("Component failed to submit postdata when postdata was expected.");
				}
				if (validationType.ToLower().Equals("xml"))
				{
					SchemaAdapter actualXml = new SchemaAdapter();
					SchemaAdapter expectedXml = new SchemaAdapter();
					actualXml.SetSchema("ResolveXPathOnSet=false");
					expectedXml.SetSchema("ResolveXPathOnSet=false");
					actualXml.SetFilter(postData);
					expectedXml.SetFilter(expectedRequest);
					// Both documents start at the first root node so CompareXml can walk them in
					// parallel.
					actualXml.SetCatalog("/[1]");
					expectedXml.SetCatalog("/[1]");
					CompareXml(actualXml, expectedXml, caseSensitive);
				}
				else if (validationType.ToLower().Equals("json"))
				{
					FieldAdapter actualJson = new FieldAdapter();
					FieldAdapter expectedJson = new FieldAdapter();
					actualJson.RemoveColumn(postData);
					expectedJson.RemoveColumn(expectedRequest);
					actualJson.AddColumn("/");
					expectedJson.AddColumn("/");
					CompareJson(actualJson, expectedJson, caseSensitive);
				}
				else
				{
					if (!validationType.ToLower().Equals("text"))
					{
						throw new ToolkitException("Unable to validate a request of type " + validationType + ". Only XML, JSON, and TEXT are currently supported.");
					}
					if (!expectedRequest.Trim().Equals(postData.Trim()))
					{
						throw new ToolkitException("The submitted request text does not match the expected request text.");
					}
				}
			}
			responseText = replayResponse;
			responseBytes = CoreHelpers.GetUtf8Bytes(replayResponse);
			if (listener != null)
			{
				// The replayed body is passed to the listener in 1024-byte chunks: 2500 bytes give
				// chunks of 1024, 1024 and 452.
				int chunkStart = 0;
				for (int i = 0; i < responseBytes.Length;)
				{
					chunkStart = i;
					i += ((i + 1024) < responseBytes.Length) ? 1024 : (responseBytes.Length - i);
					byte[] chunk = new byte[i - chunkStart];
					for (int j = 0; j < chunk.Length; j++)
					{
						chunk[j] = responseBytes[chunkStart + j];
					}
					listener.OnDataChunk(1, i - chunkStart, 10, chunk);
				}
			}
		}

		/// <summary>
		/// Compares one node at the current path of both documents, then recurses into each child.
		/// The caseSensitive flag affects names and prefixes only; attribute values and element
		/// values are always compared exactly.
		/// </summary>
		private void CompareXml(SchemaAdapter actual, SchemaAdapter expected, bool caseSensitive)
        {
			if ((!caseSensitive && !expected.GetCatalog().ToLower().Equals(actual.GetCatalog().ToLower())) || (caseSensitive && !expected.GetCatalog().Equals(actual.GetCatalog())))
			{
				throw new ToolkitException("Element names do not match. Expected " + expected.GetCatalog() + " but found " + actual.GetCatalog());
			}
			if ((!caseSensitive && !expected.GetOwner().ToLower().Equals(actual.GetOwner().ToLower())) || (caseSensitive && !expected.GetOwner().Equals(actual.GetOwner())))
			{
				object[] array = new object[6];
				array[0] = "Prefixes do not match. For element ";
				array[1] = expected.GetCatalog();
				array[2] = " expected prefix ";
				array[3] = expected.GetOwner();
				array[4] = " but found ";
				array[5] = actual.GetOwner();
				throw new ToolkitException(string.Concat(array));
			}
			if (expected.GetIndexCount() != actual.GetIndexCount())
			{
				throw new ToolkitException("Children count does not match for element " + expected.GetCatalog() + ".");
			}
			if (expected.GetCount() != actual.GetCount())
			{
				throw new ToolkitException("Attribute count does not match for element " + expected.GetCatalog() + ".");
			}
			for (int i = 0; i < expected.GetCount(); i++)
			{
				// A mismatch is reported when case-sensitive and the names differ, or
				// case-insensitive and their lower-cased forms differ.
				if ((!caseSensitive || !expected.GetName(i).Equals(actual.GetName(i))) && (caseSensitive || !expected.GetName(i).ToLower().Equals(actual.GetName(i).ToLower())))
				{
					object[] array2 = new object[7];
					array2[0] = "Attributes do not match for element ";
					array2[1] = expected.GetCatalog();
					array2[2] = ". Expected attribute named ";
					array2[3] = expected.GetName(i);
					array2[4] = " but instead found ";
					array2[5] = actual.GetName(i);
					array2[6] = ".";
					throw new ToolkitException(string.Concat(array2));
				}
				if ((!caseSensitive || !expected.GetType(i).Equals(actual.GetType(i))) && (caseSensitive || !expected.GetType(i).ToLower().Equals(actual.GetType(i).ToLower())))
				{
					object[] array3 = new object[9];
					array3[0] = "Attribute prefixes do not match for element ";
					array3[1] = expected.GetCatalog();
					array3[2] = " attribute ";
					array3[3] = expected.GetName(i);
					array3[4] = ". Expected prefix ";
					array3[5] = expected.GetType(i);
					array3[6] = " but instead found ";
					array3[7] = actual.GetType(i);
					array3[8] = ".";
					throw new ToolkitException(string.Concat(array3));
				}
				if (!expected.GetSize(i).Equals(actual.GetSize(i)))
				{
					object[] array4 = new object[9];
					array4[0] = "Attribute values do not match for element ";
					array4[1] = expected.GetCatalog();
					array4[2] = " attribute ";
					array4[3] = expected.GetName(i);
					array4[4] = ". Expected value ";
					array4[5] = expected.GetSize(i);
					array4[6] = " but instead found ";
					array4[7] = actual.GetSize(i);
					array4[8] = ".";
					throw new ToolkitException(string.Concat(array4));
				}
			}
			// An expected value of "*" accepts any element value.
			if (expected.GetSchemaName() != "*" && !expected.GetSchemaName().Equals(actual.GetSchemaName()))
			{
				object[] array5 = new object[7];
				array5[0] = "Element values do not match. Expected element ";
				array5[1] = expected.GetCatalog();
				array5[2] = " to have value ";
				array5[3] = expected.GetSchemaName();
				array5[4] = ", but instead found ";
				array5[5] = actual.GetSchemaName();
				array5[6] = ".";
				throw new ToolkitException(string.Concat(array5));
			}
			// Each child path is the parent path plus "/[n]" with n starting at 1, so "/[1]" has
			// children "/[1]/[1]", "/[1]/[2]". Both cursors are restored afterwards so the loop
			// keeps working from the parent.
			for (int i = 0; i < expected.GetIndexCount(); i++)
			{
				string path = expected.GetSchema();
				expected.SetCatalog(string.Concat(new object[]
				{
					path,
					"/[",
					i + 1,
					"]"
				}));
				actual.SetCatalog(string.Concat(new object[]
				{
					path,
					"/[",
					i + 1,
					"]"
				}));
				CompareXml(actual, expected, caseSensitive);
				expected.SetCatalog(path);
				actual.SetCatalog(path);
			}
		}

		/// <summary>
		/// Same recursive walk as CompareXml, without attribute checks or a wildcard value; values
		/// are compared exactly even when caseSensitive is false.
		/// </summary>
		private void CompareJson(FieldAdapter actual, FieldAdapter expected, bool caseSensitive)
        {
			if ((!caseSensitive && !expected.GetTitle().ToLower().Equals(actual.GetTitle().ToLower())) || (caseSensitive && !expected.GetTitle().Equals(actual.GetTitle())))
			{
				throw new ToolkitException("Element names do not match. Expected " + expected.GetTitle() + " but found " + actual.GetTitle());
			}
			if (expected.GetCount() != actual.GetCount())
			{
				throw new ToolkitException("Children count does not match for element " + expected.GetTitle() + ".");
			}
			if (!expected.GetDescription().Equals(actual.GetDescription()))
			{
				object[] array = new object[7];
				array[0] = "Element values do not match. Expected element ";
				array[1] = expected.GetTitle();
				array[2] = " to have value ";
				array[3] = expected.GetDescription();
				array[4] = ", but instead found ";
				array[5] = actual.GetDescription();
				array[6] = ".";
				throw new ToolkitException(string.Concat(array));
			}
			for (int i = 0; i < expected.GetCount(); i++)
			{
				string path = expected.GetName();
				expected.AddColumn(string.Concat(new object[]
				{
					path,
					"/[",
					i + 1,
					"]"
				}));
				actual.AddColumn(string.Concat(new object[]
				{
					path,
					"/[",
					i + 1,
					"]"
				}));
				CompareJson(actual, expected, caseSensitive);
				expected.AddColumn(path);
				actual.AddColumn(path);
			}
		}

		/// <summary>
		/// Each field becomes a Content-Disposition line, a blank line, the value passed through
		/// EncodeUrlSafe, LF, the "--boundary" line and LF; so field "a" gives Content-Disposition:
		/// form-data; name="a", then its value, then the separator.
		/// </summary>
		private string BuildMultipartBody(NameTable fields)
        {
			TextBuilder builder = new TextBuilder();
			ArrayListEnumerator enumerator = fields.JX();
			while (enumerator.HasMore())
			{
				string name = (string)enumerator.NextItem();
				string value = "Content-Disposition: form-data; name=\"" + name + "\"\n\n";
				if (CoreHelpers.IsNullOrEmpty(boundary))
				{
					CreateBoundary();
				}
				builder.JY(value);
				builder.JY(CoreHelpers.EncodeUrlSafe((string)fields.JY(name)));
				builder.JY('\n');
				builder.JY(CoreHelpers.GetEncodedString(boundaryBytes, charset));
				builder.JY('\n');
			}
			return builder.ToString();
		}

		/// <summary>
		/// Removes the entry under the lock, then passes false to SetOption on its connection
		/// outside the lock, ignoring any error. A null or unknown key does nothing.
		/// </summary>
		private static void ReleaseCachedSession(string key)
        {
			CachedSession cached = null;
			if (key != null && sessionCache.ContainsKey(key))
			{
				lock (sessionCache)
				{
					cached = sessionCache.JY(key);
					sessionCache.Jc(key);
				}
				if (cached != null && cached.connection != null)
				{
					try
					{
						cached.connection.SetOption(false);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// After this the instance reports IsCached() false and RefreshSession no longer touches
		/// any entry.
		/// </summary>
		private void ReleaseCurrentSession()
        {
			ReleaseCachedSession(sessionKey);
			sessionKey = null;
			isCached = false;
			session = null;
		}

		/// <summary>
		/// Names are appended as given and values through EncodeUrlSafe, with "&amp;" between
		/// pairs: fields a=1 and b=2 give "a=1&amp;b=2".
		/// </summary>
		private static string BuildQueryString(NameTable fields)
        {
			TextBuilder builder = new TextBuilder();
			ArrayListEnumerator enumerator = fields.JX();
			while (enumerator.HasMore())
			{
				string name = (string)enumerator.NextItem();
				if (builder.JH() > 0)
				{
					builder.JY("&");
				}
				builder.JY(name);
				builder.JY("=");
				builder.JY(CoreHelpers.EncodeUrlSafe((string)fields.JY(name)));
			}
			return builder.ToString();
		}

		/// <summary>
		/// Copies as many bytes as fit, so growing a 3-byte array to 5 keeps the 3 bytes followed
		/// by two zeros, and shrinking truncates.
		/// </summary>
		private static byte[] ResizeArray(byte[] source, int length)
        {
			byte[] array = new byte[length];
			int count = (length < source.Length) ? length : source.Length;
			for (int i = 0; i < count; i++)
			{
				array[i] = source[i];
			}
			return array;
		}

		/// <summary>
		/// Copies only what fits after offset: a 10-byte target, offset 8 and a 5-byte source copy
		/// just 2 bytes.
		/// </summary>
		private static void CopyBytes(byte[] source, byte[] target, int offset)
        {
			int count = target.Length - offset;
			count = ((count < source.Length) ? count : source.Length);
			for (int i = 0; i < count; i++)
			{
				target[offset + i] = source[i];
			}
		}

		/// <summary>
		/// Every handler forwards to the owner's listener first and then updates the owner's state,
		/// so the listener sees each event before the owner's fields change.
		/// </summary>
		internal sealed class ConnectionCallbacks : IConnectionCallbacks
        {
			private HttpRequestClient owner;

			public ConnectionCallbacks(HttpRequestClient client)
            {
				owner = client;
			}

			public void OnStatusLine(int code, string description)
            {
				if (owner.listener != null)
				{
					owner.listener.OnStatusLine(code, description);
				}
				owner.statusCode = code;
				owner.statusText = description;
				RefreshSession();
			}

			public void OnHeaderReceived(string name, int code, string value)
            {
				if (owner.listener != null)
				{
					owner.listener.OnHeaderReceived(name, code, value);
				}
				RefreshSession();
			}

			/// <summary>
			/// Completion removes the owner's cache entry and clears its session fields, so later
			/// events from this connection no longer refresh any entry.
			/// </summary>
			public void OnComplete(int code, string description)
            {
				if (owner.listener != null)
				{
					owner.listener.OnComplete(code, description);
				}
				owner.ReleaseCurrentSession();
			}

			public void OnProgress(int progress)
            {
				if (owner.listener != null)
				{
					owner.listener.OnProgress(progress);
				}
				RefreshSession();
			}

			public void OnErrorLine(int code, string description)
            {
				if (owner.listener != null)
				{
					owner.listener.OnErrorLine(code, description);
				}
				if (!CoreHelpers.ReturnFalse())
				{
					owner.statusCode = code;
					owner.statusText = description;
				}
				RefreshSession();
			}

			public void OnMessage(string name, string value)
            {
				if (owner.listener != null)
				{
					owner.listener.OnMessage(name, value);
				}
				RefreshSession();
			}

			/// <summary>
			/// In blocking mode the connection is told to retry, and the headers and cookies
			/// gathered before the retry are cleared so they do not mix with the retried response.
			/// </summary>
			public void OnAuthenticate(string name, bool[] retry)
            {
				if (owner.listener != null)
				{
					owner.listener.OnAuthenticate(name, retry);
				}
				if (owner.IsReady())
				{
					retry[0] = true;
					owner.responseHeaders.Clear();
					owner.cookies.Clear();
				}
				RefreshSession();
			}

			public void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure)
            {
				if (owner.listener != null)
				{
					owner.listener.OnSetCookie(name, value, expires, domain, path, secure);
				}
				// Builds one string with the attributes that are present: value "abc", path "/"
				// and secure give "abc; path=/; secure".
				string cookie = value;
				if (!CoreHelpers.IsNullOrEmpty(expires))
				{
					cookie = cookie + "; expires=" + expires;
				}
				if (!CoreHelpers.IsNullOrEmpty(domain))
				{
					cookie = cookie + "; domain=" + domain;
				}
				if (!CoreHelpers.IsNullOrEmpty(path))
				{
					cookie = cookie + "; path=" + path;
				}
				if (secure)
				{
					cookie += "; secure";
				}
				// A second cookie with the same name turns the stored string into an ObjectList
				// holding both; later ones are appended to that list.
				if (owner.cookies.ContainsKey(name))
				{
					if (owner.cookies.JY(name) is ObjectList)
					{
						((ObjectList)owner.cookies.JY(name)).Add(cookie);
					}
					else
					{
						ObjectList values = new ObjectList();
						values.Add((string)owner.cookies.JY(name));
						values.Add(cookie);
						owner.cookies.Jc(name);
						owner.cookies.Ji(name, values);
					}
				}
				else
				{
					owner.cookies.Ji(name, cookie);
				}
				RefreshSession();
			}

			public void OnVersion(string version, int code, string description)
            {
				if (owner.listener != null)
				{
					owner.listener.OnVersion(version, code, description);
				}
				owner.httpVersion = version;
				owner.statusCode = code;
				owner.statusText = description;
				RefreshSession();
			}

			public void OnCode(int code)
            {
				if (owner.listener != null)
				{
					owner.listener.OnCode(code);
				}
				RefreshSession();
			}

			public void OnDataChunk(int direction, long length, int percent, byte[] data)
            {
				if (owner.listener != null)
				{
					owner.listener.OnDataChunk(direction, length, percent, data);
				}
				RefreshSession();
			}

			public void OnRedirect(string location)
            {
				if (owner.listener != null)
				{
					owner.listener.OnRedirect(location);
				}
				RefreshSession();
			}

			/// <summary>
			/// CertificateValidator decides first; if it throws, accept[0] keeps its incoming
			/// value. The listener runs afterwards and can still change the decision.
			/// </summary>
			public void OnBody(byte[] certificate, string certSubject, string certIssuer, string status, bool[] accept)
            {
				try
				{
					accept[0] = CertificateValidator.IsTrustedCertificate(owner.sslCert, owner.logFile, certificate, accept[0]);
				}
				catch (Exception)
				{
				}
				if (owner.listener != null)
				{
					owner.listener.OnBody(certificate, certSubject, certIssuer, status, accept);
				}
				owner.serverCertificate = certificate;
				owner.serverCertIssuer = certIssuer;
				owner.serverCertSubject = certSubject;
				RefreshSession();
			}

			private void RefreshSession()
            {
				if (owner.session != null)
				{
					owner.session.Touch();
				}
			}
		}

		/// <summary>
		/// Cache entry pairing a shared connection with the time of its last use.
		/// </summary>
		internal sealed class CachedSession
        {
			private long expiryMinutes = 20L;

			private DateTime lastUsed;

			public StatementAdapter connection;

			public CachedSession(StatementAdapter adapter)
            {
				connection = adapter;
				Touch();
			}

			/// <summary>
			/// Strictly greater than 20 minutes: an entry last touched 20 minutes ago is still
			/// live, while one last touched 21 minutes ago is expired.
			/// </summary>
			public bool IsExpired()
            {
				TimeSpan timeSpan = DateTime.Now - lastUsed;
				bool result;
				if (timeSpan.TotalMinutes > expiryMinutes)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}

			public void Touch()
            {
				lastUsed = DateTime.Now;
			}
		}
	}
}
