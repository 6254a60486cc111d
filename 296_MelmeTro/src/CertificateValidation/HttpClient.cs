/*
 * Runs HTTP requests for a component built on ComponentBase. A verb method such as Get or Post
 * stores the URL through ParseUrl and SplitUrl, then Execute and PerformAction loop over
 * SendRequest, going round again when HandleRedirect or HandleAuthentication asks for another
 * attempt. SendRequest has two paths. One builds the request text with BuildRequestMessage, passes
 * it and the body to the inherited connection members, and has FinishTransfer pump while
 * ProcessData parses the status line, headers and body. The other hands the whole exchange to
 * HttpWebRequest in SendPlatformRequest. Both paths share the parsed-response fields and finish in
 * CheckResponse, which turns every status other than 2xx or 101 into error code 151 for
 * PerformAction's retry logic.
 */
using System;
using System.IO;
using System.Net;

namespace CertificateValidation
{
	/// <summary>
	/// Response handling rests on four integer states kept in fields. currentAction is 0 when idle,
	/// then 1 GET, 2 POST, 3 HEAD, 4 reset, 5 PUT and 6 DELETE, as dispatched by PerformAction.
	/// ResponseState is 0 awaiting a status line, 1 headers, 2 body and 3 finished. lengthMode is 0
	/// unknown, 1 Content-Length, 2 chunk-size line, 3 chunk data and 4 trailer. TransferMode is 0
	/// dropped, 1 in-memory body and 2 passed to o(). ProcessData, FinishTransfer and
	/// UpdateExpectedLength all read and change these values, so a change to one meaning must be
	/// made in all three.
	/// </summary>
	internal class HttpClient : ComponentBase
	{
		/// <summary>
		/// The action currently being performed.
		/// </summary>
		private int currentAction = 0;

		/// <summary>
		/// Specifies what to expect next from the buffer.
		/// </summary>
		protected internal int ResponseState = 0;

		/// <summary>
		/// Specifies how the length of the body is determined.
		/// </summary>
		private int lengthMode = 0;

		/// <summary>
		/// Specifies the transfer type that will occur.
		/// </summary>
		protected internal int TransferMode = 0;

		/// <summary>
		/// The Content-Length header sent from the server.
		/// </summary>
		private long contentLength = 0;

		/// <summary>
		/// The length of the data received so far.
		/// </summary>
		private long bytesReceived = 0;

		/// <summary>
		/// Indicates whether Keep-Alive connections will be requested as default behavior.
		/// </summary>
		private bool keepAlive = false;

		/// <summary>
		/// Indicates whether the connection must stay open for connection-based authentication.
		/// </summary>
		private bool keepConnectionForAuth = false;

		/// <summary>
		/// Determines whether we request, accept and parse compressed data.
		/// </summary>
		private bool allowCompression = true;

		/// <summary>
		/// Determines whether or not to send data with HTTP chunking.
		/// </summary>
		private bool sendChunked = false;

		/// <summary>
		/// The full URL.
		/// </summary>
		private string url = "";

		/// <summary>
		/// The scheme of the current URL.
		/// </summary>
		private string urlScheme = "";

		/// <summary>
		/// The current web server hostname.
		/// </summary>
		private string host = "";

		/// <summary>
		/// The path and query of the current URL.
		/// </summary>
		private string urlPath = "";

		/// <summary>
		/// Encodes URL parts.
		/// </summary>
		private UrlEncoder urlEncoder = null;

		/// <summary>
		/// Determines whether to URLEncode the URL.
		/// </summary>
		private bool encodeUrl = false;

		/// <summary>
		/// Determines whether to URLEncode the query string.
		/// </summary>
		private bool encodeQueryString = true;

		/// <summary>
		/// Determines whether to URLEncode a Location redirect.
		/// </summary>
		private bool encodeRedirectLocation = false;

		/// <summary>
		/// Determines whether or not we should use a HTTP GET after a HTTP 302 Redirect.
		/// </summary>
		private bool getOn302Redirect = false;

		/// <summary>
		/// Specifies how redirects are followed.
		/// </summary>
		private int followRedirects = 0;

		/// <summary>
		/// Specifies the redirect URL to use.
		/// </summary>
		private string redirectLocation = "";

		/// <summary>
		/// The user name.
		/// </summary>
		private string user = "";

		/// <summary>
		/// The password.
		/// </summary>
		private string password = "";

		/// <summary>
		/// Specifies the current Authorization header.
		/// </summary>
		private string authorization = "";

		/// <summary>
		/// Specifies the Accept header.
		/// </summary>
		private string accept = "";

		/// <summary>
		/// Compression encoding method.
		/// </summary>
		private string acceptEncoding = "gzip, deflate";

		/// <summary>
		/// Contains the 'From' e-mail address.
		/// </summary>
		private string fromAddress = "";

		/// <summary>
		/// The If-Modified-Since header.
		/// </summary>
		private string ifModifiedSince = "";

		/// <summary>
		/// Current Referer URL.
		/// </summary>
		private string referer = "";

		/// <summary>
		/// Current Pragma contents.
		/// </summary>
		private string pragma = "";

		/// <summary>
		/// The other headers.
		/// </summary>
		private string otherHeaders = "";

		/// <summary>
		/// Text of the HTTP Status line.
		/// </summary>
		private string statusLine = "";

		/// <summary>
		/// The current http version.
		/// </summary>
		private string httpVersion = Http11Version;

		/// <summary>
		/// Defaults to product/version
		/// </summary>
		private string userAgent = "HTTP/S Component - www.component-vendor.example";

		/// <summary>
		/// Use the .NET HTTP client via the platform.
		/// </summary>
		private bool usePlatformClient = false;

		/// <summary>
		/// Used for cancellation with the platform client.
		/// </summary>
		private bool cancelRequested = false;

		/// <summary>
		/// Tracks the number of times we've tried to authenticate.  Used to
		/// prevent continually trying over and over with the same credentials.
		/// </summary>
		private int authAttempts = 0;

		/// <summary>
		/// The WWW-Authenticate challenge supplied by the server.
		/// </summary>
		private string wwwAuthenticate = Constants.dhl;

		/// <summary>
		/// The Proxy-Authenticate challenge supplied by the server.
		/// </summary>
		private string proxyAuthenticate = Constants.dhl;

		/// <summary>
		/// Specifies the HTTP Authorization Scheme header.
		/// </summary>
		private string authSchemeName = "NTLM";

		/// <summary>
		/// Contains optional paramters after the challenge string in the WWW-Authenticate header.
		/// </summary>
		private string authChallenge = Constants.dhl;

		/// <summary>
		/// Specifies whether NTLM/Negotiate authorization is only sent after the server's challenge.
		/// </summary>
		private bool authenticateAfterHeader = true;

		/// <summary>
		/// Specifies whether or not to send the request data only after the authentication negotiation.
		/// </summary>
		private bool postDataAfterNegotiate = true;

		/// <summary>
		/// Determines whether or not to keep the cookie list upon new URL.
		/// </summary>
		private bool keepCookiesOnUrlChange = false;

		/// <summary>
		/// Determines if Proxy NTLM Negotiation sends the authentication first, or happens later in the request.
		/// </summary>
		private bool proxyAuthenticateAfterHeader = true;

		/// <summary>
		/// Digest handler.
		/// </summary>
		private DigestAuthenticator digest = new DigestAuthenticator();

		/// <summary>
		/// Proxy Digest handler.
		/// </summary>
		private DigestAuthenticator proxyDigest = new DigestAuthenticator();

		/// <summary>
		/// The destination port for outbound requests.
		/// </summary>
		private int port = 80;

		/// <summary>
		/// The default destination port for normal or SSL requests.
		/// </summary>
		private int defaultPort = 80;

		/// <summary>
		/// The URL scheme to be used (default is http).
		/// </summary>
		protected internal string DefaultScheme = "http";

		/// <summary>
		/// The data being POSTed.
		/// </summary>
		private byte[] postData = Constants.dhj;

		/// <summary>
		/// Specifies the Range header.
		/// </summary>
		private string range = "";

		/// <summary>
		/// Specifies the Content-Type for POSTing data.
		/// </summary>
		private string contentType = "";

		/// <summary>
		/// Specifies the Content-Type received.
		/// </summary>
		private string returnedContentType = "";

		/// <summary>
		/// Specifies the scheme used for the firewall settings.
		/// </summary>
		private string firewallScheme = "";

		/// <summary>
		/// Specifies an optional replacement for the request method.
		/// </summary>
		private string methodOverride = "";

		/// <summary>
		/// Specifies the method of the current request.
		/// </summary>
		private string requestMethod = "";

		/// <summary>
		/// Specifies the optional limit for the data received.
		/// </summary>
		private long transferredDataLimit = 0;

		/// <summary>
		/// Contains a copy of the HTTP request headers.
		/// </summary>
		protected internal byte[] SentHeaders = null;

		/// <summary>
		/// Contains the raw request when it is captured.
		/// </summary>
		protected internal ByteBuffer RequestBuffer = null;

		/// <summary>
		/// Contains the cookies to send.
		/// </summary>
		private ObjectList cookies = new ObjectList();

		/// <summary>
		/// Contains a raw Cookie header to send.
		/// </summary>
		private string cookieHeader = Constants.dhl;

		/// <summary>
		/// Contains the raw headers received.
		/// </summary>
		private ByteBuffer rawHeaders = new ByteBuffer();

		/// <summary>
		/// Contains the body received.
		/// </summary>
		private ByteBuffer body = new ByteBuffer();

		/// <summary>
		/// Holder for the current proxy config.
		/// </summary>
		protected internal ProxyConfig ProxySettings = new ProxyConfig();

		/// <summary>
		/// An object with which to raise events.
		/// </summary>
		private IHttpEvents events = null;

		/// <summary>
		/// Maximum number of HTTP cookies.
		/// </summary>
		private int maxCookies = -1;

		/// <summary>
		/// Maximum number of HTTP headers.
		/// </summary>
		private int maxHeaders = -1;

		/// <summary>
		/// Contains the headers sent by the server.
		/// </summary>
		protected internal ObjectList Headers = new ObjectList();

		/// <summary>
		/// Used to decompress the data received.
		/// </summary>
		private Inflater inflater = null;

		/// <summary>
		/// Kind of content-encoding.
		/// </summary>
		private int contentEncoding = -1;

		/// <summary>
		/// Used to decompress the data received.
		/// </summary>
		private OutputBuffer inflateOutput = null;

		/// <summary>
		/// Decompression buffer.
		/// </summary>
		private byte[] inflateBuffer = Constants.dhj;

		/// <summary>
		/// Indicates whether the GZIP header has been received.
		/// </summary>
		private bool gzipHeaderRead = false;

		/// <summary>
		/// Hold the buffer when compressed.
		/// </summary>
		private ByteBuffer gzipHeader = new ByteBuffer();

		/// <summary>
		/// Whether to send as absolute URI.
		/// </summary>
		private bool absoluteUri = false;

		/// <summary>
		/// Maximum number of redirects to be followed in a request.
		/// </summary>
		private int maxRedirectAttempts = 20;

		/// <summary>
		/// The maximum chunk size that we can send.
		/// </summary>
		private int chunkSize = 16384;

		/// <summary>
		/// The plain HTTP scheme.
		/// </summary>
		protected internal string HttpScheme = "HTTP";

		/// <summary>
		/// The secure HTTP scheme.
		/// </summary>
		protected internal string HttpsScheme = "HTTPS";

		/// <summary>
		/// Allows a redirect to the identical URL.
		/// </summary>
		private bool allowIdenticalRedirectUrl = false;

		/// <summary>
		/// Flag derived from the current Negotiate token.
		/// </summary>
		private bool negotiateFlag = false;

		/// <summary>
		/// Events are forwarded only when the owner implements IHttpEvents. Otherwise events stays
		/// null, and every event override below that tests it returns without effect. The URL
		/// encoder is created once here and reconfigured on each EncodeUrlPart call. InitDefaults
		/// runs after the encoder exists, so the per-request fields start in the same state that
		/// Reset later restores.
		/// </summary>
		public HttpClient(object owner, object context):base(owner, context)
		{
			if (owner is IHttpEvents)
			{
				events = (IHttpEvents) owner;
			}
			
			urlEncoder = new UrlEncoder(null, context);
			urlEncoder.V(3);
			urlEncoder.V('&', true);
			
			base.pv(false);
			
			dla=80;
			InitDefaults();
			
			dk(262144);
			dM(262144);
		}

        public override void Dispose2(bool disposing)
        {
            // The encoder created in the constructor is released before the base class disposes
            // its own resources. Nothing recreates it, so EncodeUrlPart must not be reached after
            // disposal.
            if (urlEncoder != null) 
            {
                urlEncoder.Dispose();
            }
            base.Dispose2(disposing);
        }

		//** On/Off HTTP Connection Persistence. True indicates keep-alives will be requested by default for all connections.
		public void SetKeepAlive(bool value)
		{
			keepAlive = value;
			// Turning keep-alive off while lt() is true also calls dy(). Turning it on only
			// changes later requests: the Connection: close header in BuildRequestMessage, the
			// closeConnection default in PerformAction and HttpWebRequest.KeepAlive on the
			// platform path.
			if (!value && lt()) 
			{
				dy();
			}
		}
		
		public bool GetKeepAlive()
		{
			return keepAlive;
		}
		
		/// <summary>
		/// Range of bytes to request.
		/// </summary>
		public void SetRange(string value)
		{
			// The value is sent as the text after "bytes=" in a Range header, for example "0-499"
			// gives "Range: bytes=0-499". It is sent only when httpVersion is 1.1. While it is
			// non-empty, CheckResponse rejects any status other than 206 with error 155.
			range = (value != null?value:Constants.dhl);
		}
		
		//** Performs a HTTP DELETE action.
		public virtual void Delete(string requestUrl)
		{
			// Each verb method stores the URL first and then runs the numbered action. The numbers
			// match the switch in PerformAction: 1 GET, 2 POST, 3 HEAD, 5 PUT and 6 DELETE. A call
			// made while another action is running fails with error 143.
			this.SetUrl(requestUrl);
			Execute(6);
		}
		
		//** Performs a HTTP GET action.
		public virtual void Get(string requestUrl)
		{
			this.SetUrl(requestUrl);
			Execute(1);
		}
		
		//** Performs a HTTP HEAD action.
		public void Head(string requestUrl)
		{
			this.SetUrl(requestUrl);
			Execute(3);
		}
		
		public override void Abort()
		{
			// cancelRequested is read only by CheckCancel on the platform path. SendRequest clears
			// it just before each platform request, so an Abort issued before a request begins has
			// no effect on that request through this flag.
			cancelRequested = true;
			base.Abort();
		}
		
		//** Performs a HTTP POST action.
		public virtual void Post(string requestUrl)
		{
			this.SetUrl(requestUrl);
			Execute(2);
		}
		
		//** Performs a HTTP PUT action.
		public virtual void Put(string requestUrl)
		{
			this.SetUrl(requestUrl);
			Execute(5);
		}
		
		/// <summary>
		/// Locates the cookie in the cookie list.
		/// </summary>
		/// <param name="cookie">Cookie to search for.</param>
		/// <returns>The cookie's position in the list, -1 when not found.</returns>
		public int IndexOfCookie(HttpCookie cookie)
		{
			// Linear search that calls cookie.Equals on each stored entry in turn and returns the
			// first matching index. A null cookie throws NullReferenceException on the first
			// comparison when the list is not empty. AddCookie uses the result to decide between
			// replacing and appending.
			int index=0;
			while (index < cookies.t()) 
			{
				if (cookie.Equals(cookies.vc(index))) 
				{
					return index;
				}
				index++;
			}
			return - 1;
		}
		
		/// <summary>
		/// Removes the cookies that are no longer valid.
		/// </summary>
		public void RemoveExpiredCookies()
		{
			// With keepCookiesOnUrlChange set, or with no cookies, nothing is removed. Otherwise
			// only cookies whose j() returns true are copied into a new list. Building a new list
			// avoids shifting indexes during the scan. ParseUrl calls this whenever the host or
			// port changes.
			if (keepCookiesOnUrlChange || cookies.t() == 0) 
			{
				return ;
			}
			ObjectList kept=new ObjectList();
			int index=0;
			while (index < cookies.t()) 
			{
				HttpCookie cookie=(HttpCookie) (cookies.vd(index));
				if (cookie.j()) 
				{
					kept.vU(cookie);
				}
				index++;
			}
			cookies = kept;
		}
		
		public void SetUploadContent(ContentSource content)
		{
			// After vW receives the source, a non-null source clears dkt so that a file name set
			// earlier is not sent as well. SendRequest and SendPlatformRequest both check dks
			// before dkt, so a stream also wins when both are set by other means.
			vW(content);
			if (content != null) 
			{
				dkt = Constants.dhl;
			}
		}
		
		private void ConfigureFirewall(string scheme)
		{
			// Reset() runs only when a firewall scheme was already set and the new scheme is
			// empty. The proxy host and port for the scheme are then read and the C() code is
			// chosen: 0 when the host is empty, the port is 0 or the scheme is unknown, 7 for
			// "http", 1 for "https" and 3 for "socks". FirewallInfo is created on first use and
			// reused after that.
			if (!(this.firewallScheme.Length == 0 || scheme.Length != 0))
			{
				Reset();
			}
			this.firewallScheme = scheme;

			if (dix == null)
			{
				dix = new FirewallInfo();
			}

			dix.q(this.GetProxyHost(scheme));
			dix.R(this.GetProxyPort(scheme));

			string proxyHost = dix.q();
			int proxyPort = dix.R();
			if (proxyHost.Length == 0 || proxyPort == 0)
			{
				dix.C(0);
			}
			else if (scheme.Equals("http"))
			{
				dix.C(7);
			}
			else if (scheme.Equals("https"))
			{
				dix.C(1);
			}
			else if (scheme.Equals("socks"))
			{
				dix.C(3);
			}
			else
			{
				dix.C(0);
			}
		}
		
		private string GetProxyHost(string scheme)
		{
			// Entries in ProxyConfig.rX(dkm) are separated by ';' and checked in order, and the
			// first one that matches decides the result. An entry with a colon and no '=' applies
			// to every scheme except "socks". An entry beginning with the scheme name and '='
			// applies to that scheme. For "proxy:8080;socks=s:1080", "http" matches the first
			// entry and "socks" skips it and matches the second. Without rl(dkm) the method
			// returns Constants.dhl.
			if (!ProxyConfig.rl(dkm)) 
			{
				return Constants.dhl;
			}
			PathTokenizer tokens=new PathTokenizer(ProxyConfig.rX(dkm), ";");
			while (tokens.re()) 
			{
				string entry=tokens.rN();
				int equals=entry.IndexOf("=");
				int colon=entry.IndexOf(":");
				if (equals < 0 && colon > - 1 && !scheme.Equals("socks")) 
				{
					return StringUtil.Uo(entry, 0, colon);
				}
				if (colon > - 1 && entry.StartsWith(scheme + "=")) 
				{
					return StringUtil.Uo(entry, equals + 1, colon);
				}
			}
			return Constants.dhl;
		}
		
		private int GetProxyPort(string scheme)
		{
			// Uses the same matching rule as GetProxyHost, so host and port always come from the
			// same entry. The text returned by StringUtil.cs after the colon goes to int.Parse,
			// which throws FormatException when it is not a plain integer. Returns 0 when no entry
			// matches, and ConfigureFirewall treats that as no firewall.
			if (!ProxyConfig.rl(dkm)) 
			{
				return 0;
			}
			PathTokenizer tokens=new PathTokenizer(ProxyConfig.rX(dkm), ";");
			while (tokens.re()) 
			{
				string entry=tokens.rN();
				int equals=entry.IndexOf("=");
				int colon=entry.IndexOf(":");
				if (colon > - 1 && ((equals < 0 && !scheme.Equals("socks")) || entry.StartsWith(scheme + "="))) 
				{
					return int.Parse(StringUtil.cs(entry, colon + 1));
				}
			}
			return 0;
		}
		
		// Set the firewall type and host.
		public void ApplyProxy(string scheme)
		{
			// If no entry matched the requested scheme, the lookup is repeated for "socks". An
			// "http" match is not kept as a firewall. Its host and port are copied into
			// ProxySettings, the same setters the ProxyServer and ProxyPort settings use, and the
			// code is set to 0. The request then goes through the ordinary proxy handling in
			// PrepareConnection and BuildRequestMessage.
			ConfigureFirewall(scheme);
			if (dix.C() == 0) 
			{
				ConfigureFirewall("socks");
			}
			else if (scheme.Equals("http")) 
			{
				ProxySettings.rr(dix.q());
				ProxySettings.rp(dix.R());
				// Set everything else to none.
				dix.C(0);
			}
		}
		
		/// <summary>
		/// Checks the URL and sets the appropriate connection informations.
		/// </summary>
		private void PrepareConnection()
		{
			// SendRequest calls this only while lt() is false. Scheme, proxy and target changes
			// are therefore applied only at that point, not while lt() stays true. Error 152 is
			// raised before any proxy lookup, so an empty host is reported even when a proxy is
			// configured.
			if (host.Length == 0) 
			{
				throw new CanonicalizationException(152, "No server specified in URL.");
			}
			// A scheme other than HTTP or HTTPS fails with error 153. HTTPS is accepted only when
			// dkl is true. The later else branch raising 153 again repeats this check for the vM
			// selection.
			if (!StringUtil.cT(urlScheme, HttpScheme)) 
			{
				if (!StringUtil.cT(urlScheme, this.HttpsScheme)) 
				{
					throw new CanonicalizationException(153, "Specified URLScheme (" + urlScheme + ") is invalid.");
				}
				if (!dkl) 
				{
					throw new CanonicalizationException(153, "Specified URLScheme (" + urlScheme + ") is invalid: this edition does not support SSL URLs.");
				}
			}
			// When ProxySettings.rT() is true, proxy settings are taken from the ProxyConfig
			// lookup for the URL's scheme before anything below reads ProxySettings.rk().
			if (ProxySettings.rT()) 
			{
				ApplyProxy(urlScheme);
			}
			// The connection target becomes the proxy server whenever one is set, unless rH
			// reports mode 3 for this scheme. Mode 3 keeps the origin host and port as the target
			// and loads the proxy into dix instead, in the switch below.
			if (ProxySettings.rk().Length > 0 && ProxySettings.rH(StringUtil.cT(urlScheme, this.HttpsScheme)) != 3) 
			{
				// Set the server information to that of the proxy provided the proxy will be used.
				base.pU(ProxySettings.rk());
				pH(ProxySettings.ra());
			}
			else 
			{
				base.pU(host);
				pH(port);
			}
			if (StringUtil.cT(urlScheme, HttpScheme)) 
			{
				base.vM(3);
			}
			else if (dkl && StringUtil.cT(urlScheme, this.HttpsScheme)) 
			{
				base.vM(1);
			}
			else 
			{
				throw new CanonicalizationException(153, "Specified URLScheme is invalid.");
			}
			// When a proxy server is set, the rH mode can replace the vM value chosen above: 1
			// gives vM(1) and 2 gives vM(3). Mode 3 maps the proxy auth scheme to a dix code: 0 or
			// 3 gives 1, 1 gives 8 and records the request path, 4 gives 4, and 5 gives 5. It then
			// copies the proxy host, port, user and password into dix.
			if (ProxySettings.rk().Length > 0) 
			{
				switch (ProxySettings.rH(StringUtil.cT(urlScheme, this.HttpsScheme)))
				{
					case 1: 
						base.vM(1);
						break;
					case 2: 
						base.vM(3);
						break;
					case 3: 
						switch (ProxySettings.rl())
						{
							case 0:
							case 3: 
								dix.C(1);
								break;
							case 1: 
								dix.C(8);
								dix.m(GetPath());
								break;
							case 4: 
								dix.C(4);
								break;
							case 5: 
								dix.C(5);
								break;
						}
						dix.q(ProxySettings.rk());
						dix.R(ProxySettings.ra());
						dix.P(ProxySettings.rs());
						dix.V(ProxySettings.rB());
						break;
				}
			}
		}
		
		//** Constructs a complete HTTP request with appropriate headers and returns it.
		public string BuildRequest(string method)
		{
			return this.BuildRequestMessage(method, true);
		}
		
		//** Constructs a complete HTTP request with appropriate headers and returns it.
		public string BuildRequestMessage(string method, bool includeRequestLine)
		{
			// requestMethod is kept here because UpdateAuthorization and UpdateProxyAuthorization
			// pass it to the digest calculation on the next attempt. It holds whatever method
			// reached this call, including a methodOverride value substituted by SendRequest.
			requestMethod = method;
			// The port is written out only when it differs from the default for the connection
			// type: 80 when base.S() is 3, otherwise 443. For example, port 8443 on a connection
			// where S() is not 3 produces "Host: name:8443", and port 443 produces just "Host:
			// name".
			bool defaultPortUsed = port == 80;
			if (base.S() != 3) 
			{
				defaultPortUsed = port == 443;
			}
			CharBuffer message = new CharBuffer();
			if (includeRequestLine) 
			{
				message.ry(method + " ");
				// When a proxy server is set, the request line carries scheme, host and any
				// non-default port in front of the path, as a proxy needs to see the target. With
				// absoluteUri set, the stored url is written instead of urlPath.
				if (ProxySettings.rk().Length > 0) 
				{
					message.ry(this.urlScheme + "://" + host);
					if (!defaultPortUsed) 
					{
						message.ry(":" + port);
					}
				}
				if (absoluteUri) 
				{
					message.ry(url);
				}
				else 
				{
					message.ry(urlPath);
				}
				message.ry(" HTTP/" + httpVersion + Constants.c);
			}
			// Only the first five characters of otherHeaders are checked. A caller's own Host
			// header suppresses the generated one only when otherHeaders begins with it. The
			// generated Host header is also omitted when absoluteUri is set.
			string start = otherHeaders.Length > 4 ? StringUtil.Uo(otherHeaders, 0, 5) : "";
			bool hostGiven = StringUtil.cT(start, "host:");
			if (!hostGiven && !absoluteUri) 
			{
				message.ry("Host: " + host);
				if (!defaultPortUsed) 
				{
					message.ry(":" + port);
				}
				message.ry(Constants.c);
			}
			// authorization and the proxy authorization are computed before SendRequest by
			// UpdateAuthorization and UpdateProxyAuthorization, or set directly with
			// SetAuthorization. An empty value leaves the header out.
			if (this.authorization.Length > 0) 
			{
				message.ry("Authorization: " + this.authorization + Constants.c);
			}
			if (ProxySettings.rX().Length > 0) 
			{
				message.ry("Proxy-Authorization: " + ProxySettings.rX() + Constants.c);
			}
			if (accept.Length > 0) 
			{
				message.ry("Accept: " + accept + Constants.c);
			}
			// acceptEncoding defaults to "gzip, deflate" and can be replaced through the
			// AcceptEncoding setting. It is advertised only while allowCompression is on, which is
			// also the condition ProcessHeader checks before decoding a Content-Encoding.
			if (allowCompression && acceptEncoding.Length > 0) 
			{
				message.ry("Accept-Encoding: " + acceptEncoding + Constants.c);
			}
			if (this.fromAddress.Length > 0) 
			{
				message.ry("From: " + this.fromAddress + Constants.c);
			}
			if (this.userAgent.Length > 0) 
			{
				message.ry("User-Agent: " + this.userAgent + Constants.c);
			}
			if (ifModifiedSince.Length > 0) 
			{
				message.ry("If-Modified-Since: " + ifModifiedSince + Constants.c);
			}
			if (referer.Length > 0) 
			{
				message.ry("Referer: " + referer + Constants.c);
			}
			if (this.pragma.Length > 0) 
			{
				message.ry("Pragma: " + this.pragma + Constants.c);
			}
			// Range and Connection: close are written only when httpVersion equals Http11Version
			// exactly. Connection: close is also left out while connection-based authentication
			// (keepConnectionForAuth) is in progress and whenever a proxy server is set.
			if (httpVersion.Equals(Http11Version)) 
			{
				if (range.Length > 0) 
				{
					message.ry("Range: bytes=" + range + Constants.c);
				}
				if (!keepAlive && !keepConnectionForAuth && ProxySettings.rk().Length == 0) 
				{
					message.ry("Connection: close" + Constants.c);
				}
			}
			// A raw cookie string from the HttpCookies setting takes precedence over the stored
			// list and is cleared after this request, so it is sent once. Otherwise all stored
			// cookies are joined with "; ". GetCookie replaces any empty slot with a new
			// HttpCookie.
			if (cookieHeader.Length > 0) 
			{
				message.ry("Cookie: ").ry(cookieHeader).ry(Constants.c);
				cookieHeader = Constants.dhl;
			}
			else if (cookies.t() > 0) 
			{
				message.ry("Cookie: ").ry((GetCookie(0)).ToString());
				int count=cookies.t();
				int index=1;
				while (index < count) 
				{
					HttpCookie cookie=GetCookie(index);
					message.ry("; ").ry(cookie.ToString());
					index++;
				}
				message.ry(Constants.c);
			}

			// Subclass headers are added after the cookie headers and before the content headers
			// and otherHeaders.
			AppendHeaders(message);

			// A body is announced when there is post data, an upload stream or an attachment file
			// name, and always for POST (2) and PUT (5), even when empty. While CanSendContent
			// holds the body back during an authentication handshake, Content-Length: 0 is sent
			// instead.
			bool hasContent = (postData != null && postData.Length > 0) || dks != null || (dkt != null && dkt.Length > 0) || currentAction == 2 || currentAction == 5;
			if (hasContent)
			{
				if (!CanSendContent())
				{
					message.ry("Content-Length: 0" + Constants.c);
				}
				else
				{
					if (this.contentType.Length > 0)
					{
						message.ry("Content-Type: " + this.contentType + Constants.c);
					}
					if (sendChunked)
					{
						message.ry("Transfer-Encoding: chunked" + Constants.c);
					}
					else
					{
						// The length is the post data plus base.P(). For example, 10 bytes of post
						// data with P() returning 0 gives "Content-Length: 10". With sendChunked,
						// Transfer-Encoding replaces the length and UploadContent frames the data
						// itself.
						long length=postData.Length + base.P();
						message.ry("Content-Length: " + length + Constants.c);
					}
				}
			}
			// Caller-supplied headers come last and are appended exactly as stored. The final
			// Constants.c closes the header block, so otherHeaders must carry its own line
			// terminators.
			if (otherHeaders.Length > 0) 
			{
				message.ry(otherHeaders);
			}
			message.ry(Constants.c);
			return message.C();
		}
		
		private bool CanSendContent()
		{
			// With postDataAfterNegotiate set, the body is held back while the handshake is
			// incomplete. Digest (1) sends it only after at least one attempt. NTLM (4) and
			// Negotiate (5) send it only once a server token is in authChallenge, or for Negotiate
			// when negotiateFlag was set by UpdateAuthorization. Every other scheme sends
			// immediately.
			if (!postDataAfterNegotiate) 
			{
				return true;
			}
			switch (this.dkx)
			{
				case 1: 
					// Digest Authentication.
					return authAttempts > 0;
				case 4: // NTLM Authentication.
				case 5: // Negotiate Authentication.
					if ((this.dkx == 5) && negotiateFlag) 
					{
						return true;
					}
					return ((this.authChallenge != null) && (this.authChallenge.Length > 0));
			}
			return true;
		}
		
		//** Builds the bytes of an HTTP request.
		protected internal byte[] GetRequestBytes(string method)
		{
			// The request text is converted to bytes by Base64Codec.rv. SendRequest stores the
			// result in SentHeaders, which the SentHeaders setting reads.
			return Base64Codec.rv(this.BuildRequest(method));
		}

        // Allows subclasses to add headers before the request is sent.
        protected internal virtual void AppendHeaders(CharBuffer message)
        {
        }

        private void SendPlatformRequest(string method, bool sendContent)
        {
            // The port is always written explicitly, so the URL passed to HttpWebRequest is the
            // same whether or not the port is the scheme's default.
            string requestUrl = urlScheme + "://" + host + ":" + port + urlPath;
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(requestUrl));
            request.Method = method;

            // Credential choice: scheme 2 copies the stored Authorization header as is. No user
            // name with NTLM (4) or Negotiate (5) uses the process's default credentials. Any user
            // name gives a NetworkCredential with domain diq. Only when none of these apply, and
            // the scheme is not 2, is the Authorization header built by BuildRequestMessage copied
            // below.
            bool sendAuthorizationHeader = false;
            if (dkx == 2)
            {
                request.Headers["Authorization"] = this.authorization;
            }
            if ((this.user == null || this.user.Length == 0) && (dkx == 4 || dkx == 5))
            {
                request.Credentials = System.Net.CredentialCache.DefaultCredentials;
            }
            else if (this.user != null && this.user.Length > 0)
            {
                request.Credentials = new System.Net.NetworkCredential(this.user, this.password, diq);
            }
            else
            {
                if (dkx != 2)
                {
                    sendAuthorizationHeader = true;
                }
            }

            // Any non-zero followRedirects lets HttpWebRequest follow redirects itself, so the
            // same-scheme rule of mode 2 in HandleRedirect is not applied here. With write
            // buffering off, HttpWebRequest needs ContentLength or SendChunked set before the body
            // is written, and the copied Content-Length header below provides it.
            request.AllowAutoRedirect = (followRedirects != 0);
            request.SendChunked = sendChunked;
            request.KeepAlive = keepAlive;
            request.PreAuthenticate = !authenticateAfterHeader;
            if (this.contentType != null && this.contentType.Length > 0)
            {
                request.ContentType = this.contentType;
            }
            request.AllowWriteStreamBuffering = false;
            ObjectList headerList = new ObjectList();
            // The headers are built by the same BuildRequestMessage used on the socket path,
            // without a request line, and parsed back into HttpHeader objects. HttpWebRequest
            // rejects restricted headers set through its Headers collection, so those go to
            // properties. Connection, Host, Proxy-Authorization and Transfer-Encoding are dropped
            // because the request manages them.
            HeaderParser.ParseHeaders(headerList, this.BuildRequestMessage(method, false));
            foreach (HttpHeader header in headerList)
            {
                switch (header.t())
                {
                    case "Authorization":
                        if (!sendAuthorizationHeader)
                        {
                            continue;
                        }
                        break;
                    case "Connection":
                    case "Host":
                    case "Proxy-Authorization":
                    case "Transfer-Encoding":
                        continue;
                    case "Accept":
                        request.Accept = header.q();
                        continue;
                    case "Content-Type":
                        request.ContentType = header.q();
                        continue;
                    // long.Parse and DateTime.Parse throw FormatException on malformed values.
                    // These values come from contentLength-derived text and from the caller's
                    // If-Modified-Since string.
                    case "Content-Length":
                        request.ContentLength = long.Parse(header.q());
                        continue;
                    case "If-Modified-Since":
                        request.IfModifiedSince = DateTime.Parse(header.q());
                        continue;
                    case "Referer":
                        request.Referer = header.q();
                        continue;
                    case "User-Agent":
                        request.UserAgent = header.q();
                        continue;
                }
                // Set the header dynamically.
                request.Headers[header.t()] = header.q();
            }
            // When dix.m() is true, the system default proxy is used. Otherwise only the tunnel
            // codes 1, 4 and 5 map to an explicit WebProxy, with dix credentials or the default
            // credentials. Code 0 leaves the request's proxy unset, and any other code fails with
            // error 118 before anything is sent.
            if (dix.m()) 
            {
                request.Proxy = System.Net.WebProxy.GetDefaultProxy();
            }
            else 
            {
                switch (dix.C())
                {
                    case 1: // tunnel
                    case 4: // NTLM tunnel
                    case 5: // Negotiate tunnel
                        request.Proxy = new System.Net.WebProxy(dix.q(), dix.R());
                        if (dix.P() != null && dix.P().Length > 0)
                        {
                            request.Proxy.Credentials = new System.Net.NetworkCredential(dix.P(), dix.V());
                        }
                        else
                        {
                            request.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                        }
                        break;
                    case 0: // none
                        break;
                    default:
                        throw new CanonicalizationException(118, "Only HTTP/NTLM/NEGOTIATE firewall tunnels are support with platform client.");
                }
            }

            // Send the input.
            System.IAsyncResult asyncResult = null;
            // The asynchronous call is polled rather than awaited. Each WaitOne is capped at 100
            // ms, so CheckCancel and pc() run at least ten times a second until OnAsyncCompleted
            // sets state.W.
            AsyncState state = new AsyncState();
            if (sendContent)
            {
                System.IO.Stream requestStream = null;
                try
                {
                    asyncResult = request.BeginGetRequestStream(new AsyncCallback(OnAsyncCompleted), state);
                    while (!state.W)
                    {
                        CheckCancel(request);
                        pc();
                        asyncResult.AsyncWaitHandle.WaitOne(100);
                    }
                    CheckCancel(request);
                    requestStream = request.EndGetRequestStream(asyncResult);
                }
                catch (System.Net.WebException ex)
                {
                    throw new CanonicalizationException(ex, 151, "Cannot get HTTP request stream: " + CanonicalizationException.rH(ex));
                }
                using (requestStream)
                {
                    // The upload stream dks is preferred. The attachment file is opened only when
                    // no stream is set, and a file opened here is always closed afterwards. A
                    // supplied stream is closed only when djm is true.
                    System.IO.Stream upload = (System.IO.Stream)dks;
                    bool closeUpload = djm;
                    string uploadName = "UploadStream";
                    if (upload == null && dkt != null && dkt.Length > 0)
                    {
                        try
                        {
                            upload = new System.IO.FileStream(dkt, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            uploadName = "AttachedFile";
                            closeUpload = true;
                        }
                        catch (System.IO.IOException ex)
                        {
                            throw new CanonicalizationException(ex, 151, "Cannot open AttachedFile: " + CanonicalizationException.rH(ex));
                        }
                    }
                    // dkz[0].W receives the total upload size, which OnData uses for percentages.
                    // upload.Length needs a seekable stream and throws NotSupportedException
                    // otherwise.
                    dky = 0;
                    dkz[0].W = 0;
                    if (postData != null)
                    {
                        dkz[0].W += postData.Length;
                    }
                    if (upload != null)
                    {
                        dkz[0].W += upload.Length;
                    }
                    try
                    {
                        if (postData != null)
                        {
                            try
                            {
                                // Post data is written in slices of at most 4096 bytes, with a
                                // cancel check and a progress event after each one. For 10000
                                // bytes the slices are 4096, 4096 and 1808, and dky reports 4096,
                                // 8192 and 10000.
                                int remaining = postData.Length;
                                int offset = 0;
                                int count = System.Math.Min(remaining, 4096);
                                while (count > 0)
                                {
                                    CheckCancel(request);
                                    requestStream.Write(postData, offset, count);
                                    dky = dky + count;
                                    OnData(0, dky, postData);
                                    remaining -= count;
                                    offset += count;
                                    count = System.Math.Min(remaining, 4096);
                                }
                            }
                            catch (System.IO.IOException ex)
                            {
                                throw new CanonicalizationException(ex, 151, "Cannot upload data: " + CanonicalizationException.rH(ex));
                            }
                        }
                    }
                    catch
                    {
                        // If writing the post data fails, an owned upload stream is closed here
                        // before the exception continues. On success the finally block of the
                        // upload loop below closes it instead.
                        if (closeUpload && upload != null)
                        {
                            upload.Close();
                        }
                        throw;
                    }
                    if (upload != null)
                    {
                        try
                        {
                            int read;
                            byte[] buffer = new byte[4096];
                            // The stream is copied in 4096-byte reads until Read returns 0. dky
                            // keeps counting from where the post data stopped, so progress covers
                            // both parts against the total set above.
                            while ((read = upload.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                CheckCancel(request);
                                requestStream.Write(buffer, 0, read);
                                dky = dky + read;
                                f(0, dky, buffer, 0, read);
                            }
                        }
                        catch (System.IO.IOException ex)
                        {
                            throw new CanonicalizationException(ex, 151, "Cannot upload " + uploadName + ": " + CanonicalizationException.rH(ex));
                        }
                        finally
                        {
                            if (closeUpload)
                            {
                                upload.Close();
                            }
                        }
                    }
                }
            }

            // Retrieve the output.
            int statusCode = 0;
            string statusDescription = "";

            // The same AsyncState object is reused for the response call, so its flag must be
            // cleared first. Otherwise the polling loop would exit at once on the value left by
            // the request-stream call.
            state.W = false;
            System.Net.HttpWebResponse response = null;
            try
            {
                asyncResult = request.BeginGetResponse(new AsyncCallback(OnAsyncCompleted), state);
                
                while (!state.W)
                {
                    CheckCancel(request);
                    pc();
                    asyncResult.AsyncWaitHandle.WaitOne(100);
                }
                CheckCancel(request);
                response = (System.Net.HttpWebResponse)request.EndGetResponse(asyncResult);
            }
            catch (System.Net.WebException ex)
            {
                // HttpWebRequest throws WebException for error statuses such as 401 or 404 but
                // attaches the response. Using that response lets headers and challenges be
                // processed, and CheckResponse then raises error 151 for the retry logic. Only a
                // failure with no response, such as a connection error, is reported here as a
                // retrieval failure.
                if (ex.Response != null)
                {
                    response = (System.Net.HttpWebResponse)ex.Response;
                }
                else
                {
                    throw new CanonicalizationException(ex, 151, "Cannot retrieve HTTP response: " + CanonicalizationException.rH(ex));
                }
            }
            catch (Exception ex)
            {
                throw new CanonicalizationException(ex, 151, "Cannot retrieve HTTP response: " + CanonicalizationException.rH(ex));
            }

            using (response)
            {
                statusCode = (int)response.StatusCode;
                statusDescription = response.StatusDescription;
                this.OnResponse(this.GetHttpVersion(), statusCode, statusDescription);
                // The status line is rebuilt from the configured HTTP version rather than the
                // server's. GetStatusCode and CheckResponse read only its code and text, which
                // come from the response.
                statusLine = "HTTP/" + this.GetHttpVersion() + " " + statusCode + " " + statusDescription;
                headerList.Clear();
                // Every value of every header goes through ProcessHeader one at a time, so
                // cookies, challenges, Content-Encoding and redirect locations are handled as on
                // the socket path. Header names arrive in the form the response collection keeps
                // them.
                foreach (string headerName in response.Headers.Keys)
                {
                    string[] values = response.Headers.GetValues(headerName);
                    foreach (string value in values)
                    {
                        this.ProcessHeader(headerName, value);
                    }
                }
                try
                {
                    try
                    {
                        using (System.IO.Stream responseStream = response.GetResponseStream())
                        {
                            j();
                            body.rM();
                            // Unlike ProcessData, this choice does not look at the status code.
                            // When base.C() is true, error bodies also go to the o() path instead
                            // of the in-memory body.
                            if (base.C())
                            {
                                TransferMode = 2;
                                if (base.H != null && base.H.Length > 0)
                                {
                                    vH(0L);
                                }
                            }
                            else
                            {
                                TransferMode = 1;
                            }
                            
                            int read = 0;
                            byte[] buffer = new byte[4096];
                            while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                CheckCancel(request);
                                bytesReceived = bytesReceived + read;
                                if (TransferMode == 1)
                                {
                                    if (transferredDataLimit > 0)
                                    {
                                        // The limit counts from the start of the body. With a
                                        // limit of 5000, bytesReceived at 4096 before this read
                                        // and 4096 new bytes, previous is 4096 and read becomes
                                        // min(4096, 904) = 904. Later reads become 0 and are not
                                        // stored, but bytesReceived keeps counting every byte.
                                        long previous = bytesReceived - read;
                                        read = (int)System.Math.Max(0L, System.Math.Min(read, transferredDataLimit - previous));
                                    }
                                    if (read > 0)
                                    {
                                        body.Up(buffer, 0, read);
                                    }
                                    OnData(1, bytesReceived, StringUtil.UU(buffer, 0, read));
                                }
                                else if (TransferMode == 2)
                                {
                                    try
                                    {
                                        o(buffer, 0, read, Constants.dhj);
                                        OnData(1, bytesReceived, Constants.dhj);
                                    }
                                    catch (CanonicalizationException ex)
                                    {
                                        // A failure while writing through o() sets TransferMode to
                                        // 0. The rest of the response is still read and counted,
                                        // but neither branch stores it.
                                        TransferMode = 0;
                                        dW(ex);
                                        vU(ex);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading the body is reported as error 151, the code
                        // PerformAction handles with its redirect and authentication retries.
                        // CheckResponse in the finally block still runs. If it throws as well, its
                        // exception is the one that propagates.
                        throw new CanonicalizationException(ex, 151, "HTTP protocol error. Cannot read reply: " + CanonicalizationException.rH(ex));
                    }
                }
                finally
                {
                    CheckResponse();
                }
            }
        }

        private void OnAsyncCompleted(System.IAsyncResult result)
        {
            // Only sets the flag. All other work stays on the thread that polls state.W, since
            // this callback can run on another thread.
            AsyncState state = result.AsyncState as AsyncState;
            state.W = true;
        }

        // Signal to abort operation.
        private void CheckCancel(System.Net.HttpWebRequest request)
        {
            if (cancelRequested)
            {
                // The request is aborted before vM() is called, so the pending Begin call
                // completes with a cancellation error instead of waiting for the server.
                request.Abort();
                vM();
            }
        }
        
		// Contacts the HTTP server and carries out the requested HTTP action.
		protected internal void SendRequest(string method, bool sendContent)
		{
			// State from the previous response is cleared on every attempt, including redirects
			// and authentication retries. After this, wwwAuthenticate and proxyAuthenticate can be
			// set only by this response's headers.
			dkz[1].W = 0;
			statusLine = "";
			wwwAuthenticate = "";
			proxyAuthenticate = "";
			Headers.Clear();
			rawHeaders.rM();
			
			if (!lt()) 
			{
				PrepareConnection();
			}
            // The override replaces the verb on both paths. It is set through SetOverrideUrl, and
            // BuildRequestMessage records it as requestMethod.
            if (methodOverride.Length > 0) 
            {
                method = methodOverride;
            }
			if (usePlatformClient) 
			{
				// Cleared right before the platform request, so only Abort calls made while this
				// request is in flight are seen by CheckCancel.
				cancelRequested=false;
				SendPlatformRequest(method, sendContent);
			}
			else 
			{
				// Connect, if not already connected.
				if (!lt()) 
				{
					base.R();
				}
				
				// The headers are built only after lt() is true, so BuildRequestMessage sees the
				// port and connection settings chosen by PrepareConnection.
				SentHeaders = GetRequestBytes(method);
				Exception failure=null;
				
				try 
				{
					HQ(SentHeaders, 1);
	                if (sendChunked) 
	                {
	                    pd(true);
	                }

					// GET, HEAD and DELETE pass sendContent as false, so no body bytes are
					// uploaded for them here. A POST or PUT during an authentication handshake
					// also uploads nothing while CanSendContent is false.
					long contentSize=0;
                    if (sendContent && CanSendContent()) 
					{
						contentSize=base.P()+postData.Length;
					}
					
                    // A chunked upload from a stream enters this block even when the size adds up
                    // to 0, because the chunk framing carries its own length.
                    if (contentSize > 0 || (sendChunked && dks != null)) 
					{
						dkz[0].W=contentSize;
						dky=0;
						
                        // Upload start and end events are raised only while no redirect Location
                        // has been recorded.
                        if (redirectLocation.Length == 0) 
						{
							OnTransfer(0);
						}

                        // Post data goes first, wrapped in a ByteArrayStream that UploadContent
                        // closes. Then comes either the upload stream or the attachment file,
                        // never both.
                        if (postData.Length != 0)
                        {
                            UploadContent(new ByteArrayStream(postData), "PostData", true);
                        }

                        if (dks != null)
						{
							UploadContent(dks, "UploadStream", djm);
                            // When djm is set, UploadContent has closed the stream, and dks is
                            // cleared so that a redirect or authentication retry does not try to
                            // send it again.
                            if (djm) 
							{
								dks=null;
							}
						}
						else 
						{
                            if (dkt != null && dkt.Length > 0) 
							{
								try 
								{
									// The file is opened fresh on every attempt, so each retry
									// sends it from the start. Open failures are reported as error
									// 151 naming AttachedFile.
									UploadContent((ContentSource)(System.IO.Stream)new StreamAdapter((System.IO.Stream)(ContentSource)new FileReadStream(dkt)), "AttachedFile", true);
								}
								catch (System.IO.IOException ex)
								{
									throw new CanonicalizationException(ex, 151, "Cannot open AttachedFile: " + CanonicalizationException.rH(ex));
								}
                            }
						}

                        if (sendChunked) 
						{
							// A chunked body ends with a chunk of size zero followed by an empty
							// trailer.
							base.Hs("0" + Constants.c + Constants.c, 1);
						}
						
                        if (redirectLocation.Length == 0) 
						{
							OnComplete(0);
						}
					}
				}
				catch (Exception ex)
				{
					// An upload failure is held rather than thrown at once, so FinishTransfer can
					// still read the response the server may have sent, such as a 401 that caused
					// it to stop reading. The failure is rethrown after the response is handled,
					// as long as FinishTransfer itself did not throw.
					failure=ex;
				}
				finally 
				{
					FinishTransfer(failure);
					pd(false);
				}
				if (failure != null) 
				{
					throw new CanonicalizationException(failure);
				}
			}
		}
		
		// Upload a stream, chunked when enabled.
		private void UploadContent(ContentSource source, string name, bool closeSource)
		{
			// Reads the source in blocks of chunkSize bytes when chunking with a positive
			// chunkSize, otherwise in blocks of 8192. With chunking, each block is preceded by its
			// size line from StringUtil.rN and followed by Constants.dho. Any failure becomes
			// error 151 naming the source. The source is closed in every case when closeSource is
			// true, and IOExceptions from closing are ignored.
			int read;
			byte[] buffer=null;
			try 
			{
                if (sendChunked && chunkSize > 0)
				{
					buffer = new byte[chunkSize];
				}
				else 
				{
					buffer = new byte[8192];
				}

				while ((read = source.e(buffer, 0, buffer.Length)) > 0)
				{
                    if (sendChunked) 
					{
						base.Hs(StringUtil.rN(read) + Constants.c, 1);
					}
					o(buffer, 0, read, 2);
                    if (sendChunked) 
					{
						HQ(Constants.dho, 1);
					}
				}
			}
			catch (Exception ex)
			{
				string message = "Cannot upload " + name + ": " + CanonicalizationException.rH(ex);
				throw new CanonicalizationException(ex, 151, message);
			}
			finally 
			{
                if (closeSource)
				{
					try 
					{
						source.vk();
					}
					catch (System.IO.IOException)
					{
					}
				}
			}
		}
		
		//** Parses the status code from the HTTP status line.
		protected internal string GetStatusCode(string line)
		{
			// Returns the second whitespace-separated token. For "HTTP/1.1 404 Not Found" this is
			// "404". A null line, or one with fewer than two tokens, becomes error 151 with the
			// line quoted. CheckResponse relies on this, so an empty statusLine there also ends in
			// 151.
			try 
			{
				PathTokenizer tokens=new PathTokenizer(line);
				tokens.rN();
				return tokens.rN();
			}
	        catch(Exception)
	        {
				string message="Http protocol error. Cannot parse status line";
                if (line != null) 
				{
					message=message + " \"" + line + "\"";
				}
                message += ".";
				
				throw new CanonicalizationException(151, message);
			}
		}
		
		//** Parses the text from the HTTP status line.
		protected internal string GetStatusDescription(string line)
		{
			// Returns what follows the code and one separator character. For "HTTP/1.1 404 Not
			// Found" this is "Not Found". Any parsing failure, including a line that ends right
			// after the code, gives Constants.dhl instead of an exception.
			try 
			{
				PathTokenizer tokens=new PathTokenizer(line);
				tokens.rN();
				string code=tokens.rN();
				return StringUtil.cs(line, line.IndexOf(code) + code.Length + 1);
			}
			catch (Exception)
			{
				return Constants.dhl;
			}
		}
		
		// Reads the response after the HTTP transfer.
		private void FinishTransfer(Exception failure)
		{
            try
            {
                // The outer loop reads one status line and then its headers. It repeats while
                // ProcessData sends ResponseState back to 0 for an informational reply. For
                // example, "100 Continue" followed by "200 OK" takes two passes, and OnResponse
                // fires for both.
                dip.vg(true);
                ResponseState = 0;
                SetResponseMode(true, 0);

                while (lt() && ResponseState == 0)
                {
                    // A status code that is not a number raises FormatException from int.Parse,
                    // which is turned into error 151 quoting dkj. After that, statusLine is taken
                    // from dkj for the later code checks.
                    statusLine = dj();
                    try
                    {
                        string code = GetStatusCode(statusLine);
                        string description = GetStatusDescription(statusLine);
                        OnResponse(GetHttpVersion(), int.Parse(code), description);
                    }
                    catch (System.FormatException)
                    {
                        string message = "Http protocol error. Cannot parse response code in \"" + dkj + "\".";
                        throw new CanonicalizationException(151, message);
                    }
                    statusLine = dkj;
                    rawHeaders.rM();
                    Headers.Clear();
                    // Switching to state 1 and pumping pc() lets ProcessData receive header lines
                    // until the empty line moves the state on to 0, 2 or 3.
                    ResponseState = 1;
                    base.pv(true);

                    while (lt() && ResponseState == 1)
                    {
                        pc();
                    }
                }

                // The body is pumped until ResponseState reaches 3. A HEAD request (currentAction
                // 3) stops as soon as the body phase begins, because a HEAD response has no body
                // even when it carries a Content-Length.
                while (lt() && ResponseState != 3 && (currentAction != 3 || ResponseState != 2))
                {
                    pc();
                }

                // The held upload failure wins only when fH is true for statusLine. Otherwise
                // CheckResponse decides, so an error status from the server is reported in
                // preference to the broken upload.
                if (failure != null && StringUtil.fH(statusLine))
                {
                    throw new CanonicalizationException(failure);
                }

                CheckResponse();
            }
            finally
            {
                base.pv(false);
                dip.vg(false);
            }
            // Not reached when CheckResponse throws, so the download-complete event fires only for
            // accepted responses with no redirect pending.
            if (redirectLocation.Length == 0) 
			{
				OnComplete(1);
			}
		}
		
		private void CheckResponse()
		{
			// Checks run in this order: a challenge while the auth scheme is 3, a proxy challenge
			// while the proxy scheme is 3 (both error 160), a range request answered with anything
			// but 206 (155), then success for 2xx or 101. Every other status reaches error 151 at
			// the end, and PerformAction looks at 151 for redirects and authentication.
			string code=GetStatusCode(statusLine);
			if (wwwAuthenticate.Length > 0 && dkx == 3) 
			{
				throw new CanonicalizationException(160, "Server requires authentication and AuthScheme was set to authNone.");
			}
			if (proxyAuthenticate.Length > 0 && ProxySettings.rl() == 3) 
			{
				throw new CanonicalizationException(160, "Server requires proxy authentication and proxy AuthScheme was set to authNone.");
			}
			if (range.Length > 0 && !code.Equals("206")) 
			{
				string message="Range operation is not supported by server. Set range to empty to retrieve the entire page.";
				throw new CanonicalizationException(155, message);
			}
			if (code.StartsWith("2") || code.Equals("101")) 
			{
				return ;
			}
			else 
			{
				// A 304 or 305 answer to GET or HEAD is never followed, even when it carries a
				// Location header.
				if ((currentAction == 1 || currentAction == 3) && (code.Equals("304") || code.Equals("305"))) 
				{
					redirectLocation = "";
				}
				
				// A 303, or a 302 when getOn302Redirect is set, makes the next pass a GET. The
				// post data is dropped, and the upload stream is closed when it is owned and then
				// forgotten, so the redirected request carries no body.
				if (code.Equals("303") || (code.Equals("302") && getOn302Redirect)) 
				{
					// See RFC #2068 Section 10.3
					currentAction = 1;
					postData = Constants.dhj;
					
					if (djm && dks != null)
					{
						try 
						{
							dks.vk();
						}
						catch (System.IO.IOException)
						{
						}
					}
					dks = null;
				}
				// The message ends with the part of the status line after its first space, so the
				// code and reason phrase appear in the error text.
				string message="HTTP protocol error. " + StringUtil.cs(statusLine, statusLine.IndexOf(' ') + 1) + ".";
				throw new CanonicalizationException(151, message);
			}
		}
		
		// Returns the number parsed in the given radix (10 or 16).
		private long ParseNumber(string text, int radix)
		{
			// Radix 16 is used for chunk sizes and radix 10 for Content-Length. "1A" in radix 16
			// gives 26. Empty text, overflow and negative results all end in error 151.
			// Convert.ToInt64 in radix 16 reads "FFFFFFFFFFFFFFFF" as -1, which the sign check
			// rejects.
			try 
			{
				long value;
				if (radix != 10) 
				{
					value=System.Convert.ToInt64(text, radix);
				}
				else 
				{
					value=System.Int64.Parse(text);
				}
				
                if (value >= 0) 
				{
					return value;
				}
			}
			catch (Exception)
			{
			}
			string message="HTTP protocol error. Value " + text + " not valid.";
			throw new CanonicalizationException(151, message);
		}
		
		// Reads the scheme and challenge of an authentication header.
		private void ParseAuthChallenge(string challenge)
		{
			// Any non-empty challenge, Basic included, sets keepConnectionForAuth, which stops
			// BuildRequestMessage from asking to close the connection. Only NTLM and Negotiate
			// challenges are split further. Basic and Digest state is not changed here.
			if (challenge.Length == 0) 
			{
				return ;
			}
			keepConnectionForAuth = true;
			
			string lower=challenge.ToLower();
			// The first token is the scheme name and the second, when present, the server token.
			// "Negotiate abc" stores "Negotiate" and "abc". A bare "NTLM" clears authChallenge,
			// which keeps CanSendContent holding the body back and tells UpdateAuthorization no
			// server token has arrived yet.
			if (lower.StartsWith("ntlm") || lower.StartsWith("negotiate")) 
			{
				PathTokenizer tokens=new PathTokenizer(challenge);
				this.authSchemeName = tokens.rN();
				if (tokens.re()) 
				{
					this.authChallenge = tokens.rN();
				}
				else 
				{
					this.authChallenge = Constants.dhl;
				}
			}
		}
		
		// Handles a received header.
		private void ProcessHeader(string name, string value)
		{
			// Headers of a response that is being redirected are not added to Headers and raise no
			// header event, but they still update challenges, cookies and length state. Names are
			// lowercased and matched by prefix, so "content-length" also matches a longer name
			// that begins with it.
			if (redirectLocation.Length == 0) 
			{
				AddHeader(name, value);
			}

			name = name.ToLower();
            // A Location is kept only when redirects are enabled and the current status code
            // starts with 3. A status line that cannot be parsed is ignored here. The stored value
            // later decides whether HandleRedirect retries and whether bodies are discarded.
            if (name.StartsWith("location") && followRedirects != 0) 
			{
				try 
				{
                    if (GetStatusCode(statusLine).StartsWith("3")) 
					{
						redirectLocation=value;
					}
				}
				catch (CanonicalizationException)
				{
				}
			}
			else if (name.StartsWith("www-authenticate")) 
			{
				// Scheme 7 accepts the first recognised challenge among Basic, Digest, NTLM and
				// Negotiate. Other schemes accept only their own. The match is a substring search
				// on the lowercased value, and a later accepted header overwrites an earlier one.
				string lower=value.ToLower();
                if ((dkx == 7 || dkx == 0) && (lower.IndexOf("basic") > - 1)) 
				{
					wwwAuthenticate = value; ParseAuthChallenge(wwwAuthenticate);
				}
				else if ((dkx == 7 || dkx == 1) && (lower.IndexOf("digest") > - 1)) 
				{
					wwwAuthenticate = value; digest.rW(wwwAuthenticate);
				}
				else if ((dkx == 7 || dkx == 4) && (lower.IndexOf("ntlm") > - 1)) 
				{
					wwwAuthenticate = value; ParseAuthChallenge(wwwAuthenticate);
				}
				else if ((dkx == 7 || dkx == 5) && (lower.IndexOf("negotiate") > - 1)) 
				{
					wwwAuthenticate = value; ParseAuthChallenge(wwwAuthenticate);
				}
			}
			else if (name.StartsWith("proxy-authenticate")) 
			{
				// The proxy scheme 6 accepts any of the three kinds. Scheme 4 accepts both NTLM
				// and Negotiate challenges, since UpdateProxyAuthorization builds either from the
				// parsed scheme name.
				int scheme=this.ProxySettings.rl();
				string lower=value.ToLower();
                if ((scheme == 6 || scheme == 0) && (lower.IndexOf("basic") > - 1)) 
				{
					proxyAuthenticate = value; ParseAuthChallenge(proxyAuthenticate);
				}
				else if ((scheme == 6 || scheme == 1) && (lower.IndexOf("digest") > - 1)) 
				{
					proxyAuthenticate = value; proxyDigest.rW(proxyAuthenticate);
				}
				else if ((scheme == 6 || scheme == 4) && (lower.IndexOf("ntlm") > - 1 || lower.IndexOf("negotiate") > - 1)) 
				{
					proxyAuthenticate = value; ParseAuthChallenge(proxyAuthenticate);
				}
			}
            else if (allowCompression && name.StartsWith("content-encoding"))
			{
				// Only gzip and deflate are recognised. Any other encoding leaves contentEncoding
				// at -1, and the body is passed on still encoded. A fresh Inflater and a
				// 65536-byte output buffer are created for each matching header, and
				// gzipHeaderRead is cleared so the gzip header is parsed again.
				if (value.IndexOf("gzip") > - 1) 
				{
					contentEncoding=ContentEncoding.H;
				}
				else if (value.IndexOf("deflate") > - 1) 
				{
					contentEncoding=ContentEncoding.W;
				}
				if (contentEncoding != - 1) 
				{
					inflater=new Inflater();
					inflateOutput=new OutputBuffer();
					
					inflateBuffer=new byte[65536];
					gzipHeaderRead=false;
				}
			}
			else if (name.StartsWith("content-length"))
			{
				// Only the first Content-Length counts, and only while no Transfer-Encoding has
				// been seen. The value also sets the download total used for progress percentages.
				// An invalid value is passed to vU, pc(false) is tried, and the error goes to dW.
				if (lengthMode == 0) 
				{
					try 
					{
						contentLength=this.ParseNumber(value.Trim(), 10);
						dkz[1].W=contentLength;
						lengthMode=1;
					}
					catch(CanonicalizationException ex)
					{
						vU(ex);
						try
						{
							base.pc(false);
						}
						catch(CanonicalizationException)
						{
						}
						dW(ex);
					}
				}
			}
			else if (name.StartsWith("transfer-encoding")) 
			{
				// Any Transfer-Encoding value is treated as chunked. It also overrides a
				// Content-Length that came earlier, because lengthMode leaves 0 or 1.
				lengthMode=2;
			}
			else if (name.StartsWith("content-type")) 
			{
				// Only the media type is kept, without parameters. "text/html; charset=utf-8" is
				// stored as "text/html", and a value without ';' is stored whole.
				int end=value.IndexOf(";");
				if (end == - 1) 
				{
					end=value.Length;
				}
				
				this.returnedContentType=StringUtil.Uo(value, 0, end);
			}
			else if (name.StartsWith("set-cookie")) 
			{
				// Values HttpCookie.vX cannot use are dropped. AddCookie replaces an equal cookie
				// in place or appends a new one within maxCookies.
				HttpCookie cookie=HttpCookie.vX(value);
                if (cookie != null) 
				{
					AddCookie(cookie);
				}
			}
		}
		
		//** Handles the incoming HTTP data by invoking the appropriate event.
		public override void ProcessData(byte[] data, bool lineMode)
		{
			// ResponseState selects the parser. Case 1 takes header lines until the empty one.
			// Case 2 takes chunk-size lines, trailer lines or body bytes, depending on lengthMode
			// and on whether the data arrived as a line. SetResponseMode sets how the next data is
			// delivered, so every path below that changes lengthMode must also call it, directly
			// or through UpdateExpectedLength.
			string line, name, value;
			CanonicalizationException error;
			switch (ResponseState)
			{
				case 1: 
					// Header
					if (data.Length > 0) 
					{
						// The raw header line is kept with Constants.dho appended for
						// GetTransferredHeaders, then split into a name and value for
						// ProcessHeader.
						rawHeaders.rl(data).rB(Constants.dho);
						line=StringUtil.rT(data);
						name=HeaderParser.ParseName(line);
						value=HeaderParser.ParseValue(line);
						this.ProcessHeader(name, value);
					}
					else 
					{
						try 
						{
							// Statuses starting with 1 are interim, except 101, which ends the
							// headers like a final response. For an interim reply, lengthMode is
							// cleared so its headers do not affect the real response, and state 0
							// sends FinishTransfer back to read the next status line.
							bool finalResponse=statusLine.Length != 0 && (!(this.GetStatusCode(statusLine).StartsWith("1")) || this.GetStatusCode(statusLine).StartsWith("101"));
							if (!finalResponse) 
							{
								// Informational response: wait for the next status line.
								lengthMode = 0;
								ResponseState = 0;
								base.pv(false);
								break;
							}
						}
						catch(CanonicalizationException ex)
						{
							error = ex;
							vU(error);
						}
						
						int status=System.Int32.Parse(this.GetStatusCode(statusLine));
						// These responses have no body: Content-Length 0, 204, 304 and 101. The
						// response finishes at once and line mode is restored for a following
						// response on the same connection.
						if ((lengthMode == 1 && contentLength == 0) || status == 204 || status == 304 || status == 101) 
						{
							ResponseState = 3;
							SetResponseMode(true, 0);
						}
						else 
						{
							ResponseState = 2;
							
                            if (redirectLocation.Length == 0) 
							{
								// An output target is chosen only when no redirect is pending.
								// Writing through the o() path is kept only for 200, 206, or any
								// status when a range was requested. For example, a 404 page goes
								// into the in-memory body even when base.C() asked for the other
								// path.
								bool toFile=base.C();
								bool accepted;
								switch (status)
								{
									case 200: 
										accepted=true;
										break;
									case 206: 
										accepted=true;
										break;
									default: 
										accepted=(range.Length > 0);
										break;
								}
                                if (!accepted) 
								{
									toFile=false;
								}
								
								if (toFile) 
								{
									TransferMode = 2;
									if (base.H.Length != 0) 
									{
										try 
										{
											vH(0L);
										}
										catch (CanonicalizationException ex)
										{
											error=ex;
											dW(error);
											vU(error);
										}
									}
								}
								else 
								{
									TransferMode = 1;
								}
								OnTransfer(1);
							}
							
							// When the length is known and smaller than lq(), exactly that many
							// bytes are requested. Otherwise lq() limits each read. Chunked bodies
							// are sized per chunk instead.
							if (lengthMode != 2) 
							{
								if (lengthMode == 1 && contentLength < lq()) 
								{
									SetResponseMode(false, contentLength);
								}
								else 
								{
									SetResponseMode(false, lq());
								}
							}
						}
					}
					break;
				
				case 2: 
					// Data
					if (lengthMode == 2 && lineMode) 
					{
						// Chunk size line
						if (data.Length > 0) 
						{
							try 
							{
								// A chunk extension after ';' is ignored. "1a;name=x" gives a
								// 26-byte chunk. The empty line that follows each chunk's data
								// also arrives here as a line, and with zero length it is skipped.
								string sizeText=StringUtil.rT(data).Trim();
								
								int semicolon=sizeText.IndexOf(";");
								if (semicolon > 0) 
								{
									sizeText=StringUtil.Uo(sizeText, 0, semicolon);
								}
								contentLength=this.ParseNumber(sizeText, 16);
								
								// A zero-size chunk ends the data, and the lines that follow are
								// trailer headers handled in mode 4. Any other size switches to
								// byte mode for exactly that many bytes.
								if (contentLength == 0) 
								{
									lengthMode = 4;
								}
								else 
								{
									lengthMode = 3;
									SetResponseMode(false, contentLength);
								}
							}
							catch(CanonicalizationException ex)
							{
								error=ex;
								// An unreadable chunk size calls Hs(false, false), ignoring its
								// own errors, before the parse error goes to dW.
								try
								{
									Hs(false, false);
								}
								catch(CanonicalizationException)
								{
								}
								dW(error);
							}
						}
					}
					else if (lengthMode == 4) 
					{
						// Footer
						if (data.Length > 0) 
						{
							// Trailer lines are stored like headers, but go through AddHeader
							// directly without ProcessHeader, so they cannot change length,
							// cookies or challenges. The empty line ends the response.
							rawHeaders.rl(data).rB(Constants.dho);
							line=StringUtil.rT(data);
							name=HeaderParser.ParseName(line);
							value=HeaderParser.ParseValue(line);
							
                            if (redirectLocation.Length == 0) 
							{
								this.AddHeader(name, value);
							}
						}
						else 
						{
							ResponseState = 3;
						}
					}
					else 
					{
                        if (redirectLocation.Length == 0) 
						{
							// With a known length, at most the remaining bytes are used and the
							// remainder is reduced. With 26 bytes left in a chunk and 40
							// delivered, count is 26 and contentLength becomes 0. received keeps
							// the raw count for bytesReceived, before any decompression changes
							// the size.
							int count=data.Length;
                            if (lengthMode == 3 || lengthMode == 1)
							{
								count=(int) System.Math.Min(count, contentLength);
								contentLength -= count;
							}
							
							int received=count;
							
							if (inflater != null) 
							{
                                // The gzip header has variable length and can be split across
                                // reads. Incoming bytes therefore collect in gzipHeader, and each
                                // check below that finds too few bytes updates the expected length
                                // and leaves the switch to wait for more. Decoding starts only
                                // once the whole header has been skipped.
                                if (contentEncoding == ContentEncoding.H && !gzipHeaderRead) 
								{
									// Make sure the GZIP header has been received before decoding.
									gzipHeader.rB(data);
									
									int offset=0;
									byte[] header=gzipHeader.rs();
									
									if (offset + 3 > header.Length) 
									{
										UpdateExpectedLength(data.Length);
										break;
									}
									// The first three bytes must be the gzip signature 31, 139 and
									// the deflate method 8. Any other value fails with error 102
									// instead of being fed to the Inflater.
									if (header[offset++] != 31 || header[offset++] != 139 || header[offset++] != 8) 
									{
										throw new CanonicalizationException(102, "The GZIP header is invalid.");
									}
									if (offset + 7 > header.Length) 
									{
										UpdateExpectedLength(data.Length);
										break;
									}
									int flags=header[offset++];
									// The flags byte must have the reserved bits (mask 224) clear.
									// The next six bytes are modification time (4), extra flags
									// and operating system, and none of them is needed for
									// decoding.
									if ((flags & 224) != 0) 
									{
										throw new CanonicalizationException(102, "The GZIP header is invalid.");
									}
									offset += 4;
									offset++;
									offset++;
									if ((flags & 4) != 0)
									{
										if (offset + 2 > header.Length) 
										{
											UpdateExpectedLength(data.Length);
											break;
										}
										// An extra field has a two-byte little-endian length. Low
										// byte 5 and high byte 1 give 5 + 256 = 261 bytes to skip.
										int low=header[offset++];
										int high=header[offset++];
										int extraLength=low + (high << 8);
										if (offset + extraLength > header.Length) 
										{
											UpdateExpectedLength(data.Length);
											break;
										}
										offset += extraLength;
									}
									
									// Flags 8 and 16 mark a zero-terminated file name and comment.
									// When the scan reaches the end of the buffered bytes, the
									// header is treated as incomplete and parsed again from the
									// start when more bytes arrive.
									if ((flags & 8) != 0) 
									{
										while (offset < header.Length && header[offset++] != 0) 
										{
										}
										if (offset >= header.Length) 
										{
											UpdateExpectedLength(data.Length);
											break;
										}
									}
									
									if ((flags & 16) != 0) 
									{
										while (offset < header.Length && header[offset++] != 0) 
										{
										}
										if (offset >= header.Length) 
										{
											UpdateExpectedLength(data.Length);
											break;
										}
									}
									
									// Flag 2 adds a two-byte header checksum, which is skipped
									// without being checked.
									if ((flags & 2) != 0) 
									{
										if (offset + 2 > header.Length) 
										{
											UpdateExpectedLength(data.Length);
											break;
										}
										offset++;
										offset++;
									}

									gzipHeaderRead = true;
									// Only the bytes after the header go on to the inflater. The
									// header buffer is emptied, since later data for this response
									// bypasses it now that gzipHeaderRead is set.
									data = StringUtil.UU(header, offset, header.Length - offset);
									count = data.Length;
									gzipHeader.rM();
								}

                                // The compressed bytes are fed once. Output is then collected in
                                // pieces of up to inflateBuffer's length, 65536 bytes, while
                                // inflater.fp() stays positive, so one read can produce more
                                // output than fits in a single piece.
                                inflater.Us(data, 0, count);
								int inflated=0;
								do 
								{
									inflated = inflater.UT(inflateBuffer, 0, inflateBuffer.Length);
									inflateOutput.N(inflateBuffer, 0, inflated);
                                } while (inflater.fp() > 0);

								// From here on data and count describe decoded bytes. The output
								// buffer is emptied for the next read.
								data = inflateOutput.q();
								count = data.Length;
								inflateOutput.V();
							}
							
                            // The cap is applied before bytesReceived is advanced. With a limit of
                            // 1000, 900 bytes already counted and 300 available, 100 are kept.
                            // Once the limit is passed the cap is zero or negative, and the count
                            // > 0 test below stores nothing.
                            if (TransferMode == 1 && transferredDataLimit > 0)
							{
								count=System.Math.Min(count, (int)(transferredDataLimit - bytesReceived));
							}
							
							// Progress counts raw received bytes, as taken from the connection
							// before decompression.
							bytesReceived += received;
							
							if (TransferMode == 1) 
							{
                                if (count > 0) 
								{
									body.Up(data, 0, count);
								}
								OnData(1, bytesReceived, data);
							}
							else if (TransferMode == 2) 
							{
								try 
								{
									o(data, 0, count, Constants.dhj);
									OnData(1, bytesReceived, Constants.dhj);
								}
								catch(CanonicalizationException ex)
								{
									error=ex;
									TransferMode = 0;
									dW(error);
									vU(error);
								}
							}
						}
						else 
						{
							// While redirecting, the body is only counted and discarded, so
							// GetBodyBytes and the events show only the final response's body.
							this.bytesReceived = this.bytesReceived + data.Length;
						}
						UpdateExpectedLength(data.Length);
					}
					break;
			}
		}
		
		// Adjusts the amount of input expected next.
		private void UpdateExpectedLength(int received)
		{
			// Mode 3 with a finished chunk goes back to mode 2 in line mode, to read the line
			// after the data and then the next size line. A shorter remainder narrows the next
			// read to exactly the bytes still due, in both mode 3 and mode 1. Modes 0, 2 and 4 are
			// not changed here.
			switch (lengthMode)
			{
				case 3:  // Chunk
					if (contentLength == 0) 
					{
						lengthMode = 2;
						SetResponseMode(true, 0);
					}
					else if (contentLength < lq()) 
					{
						SetResponseMode(false, contentLength);
					}
					break;
				case 1: 
					// Content Length
					if (contentLength == 0) 
					{
						// With Content-Length fully consumed, the body is complete and line mode
						// is restored for any later response on the connection.
						ResponseState = 3;
						SetResponseMode(true, 0);
					}
					else if (contentLength < lq()) 
					{
						SetResponseMode(false, contentLength);
					}

					if (redirectLocation.Length > 0 && bytesReceived + received >= contentLength) 
					{
						this.ResponseState = 3;
					}
					break;
			}
		}
		
		// Adjusts for next expected amount of input.
		protected internal void SetResponseMode(bool lineMode, long count)
		{
			// Receiving is paused with pv(false) while the line or byte mode, line terminator and
			// read size change, then restored to the previous ld() value. The reconfiguration is
			// therefore never seen half done. The count is narrowed to int.
			bool previous=ld();
			base.pv(false);
			
			vX(lineMode);
			pp(lineMode?Constants.dho:Constants.dhj);
			dip.vN((int) count);
			
			base.pv(previous);
		}
		
		//** Reinitializes all the headers and local properties of the request to their defaults.
		protected internal virtual void Reset()
		{
			// Virtual so subclasses can clear their own state as well. PerformAction calls it for
			// action 4, and ConfigureFirewall calls it when a firewall scheme is cleared.
			InitDefaults();
		}
		
		private void InitDefaults()
		{
			// Clears per-request data: URL parts, request headers, cookies, origin and proxy
			// credentials, challenges and decompression state. Options such as keepAlive, the auth
			// scheme, redirect and encoding flags, user agent and HTTP version are left as they
			// are. The port returns to defaultPort, which keeps the value from the last SetUrl.
			port = defaultPort;
			urlScheme = DefaultScheme;
			postData = Constants.dhj;
			
			url = host = urlPath = this.contentType = this.returnedContentType = accept = this.fromAddress = ifModifiedSince = referer = this.pragma = otherHeaders = statusLine = dkt = base.H = methodOverride = redirectLocation = range = requestMethod = "";
			
			digest.rX();
			proxyDigest.rX();
			// Connection-based schemes NTLM (4) and Negotiate (5) keep the connection open from
			// the first request, without waiting for a challenge.
			keepConnectionForAuth = dkx == 4 || dkx == 5;
			this.authChallenge = wwwAuthenticate = proxyAuthenticate = "";
			authAttempts = 0;

			ProxySettings.ro("");
			ProxySettings.rv("");
			ProxySettings.W = "";

			this.user = this.password = this.authorization = Constants.dhl;
			
			cookies.Clear();
			Headers.Clear();
			
			ResetDecompression();
		}

		// Resets values that need to be present on every request.
		private void ResetDecompression()
		{
			// Runs at the start of each PerformAction pass and in its finally block, so the
			// encoding of one response never carries into the next.
			inflater = null;
            contentEncoding = -1;
			inflateOutput = null;
			inflateBuffer = Constants.dhj;
			gzipHeaderRead = false;
			
			gzipHeader.rM();
		}
		
		// Initializes data so as to start a request from scratch.
		internal void ResetTransferState()
		{
			// The capture buffer is emptied but kept, so capture stays on across requests and
			// holds only the current attempt.
			V();
			
			contentLength = 0;
			bytesReceived = 0;
			lengthMode = 0;
			TransferMode = 0;
			if (RequestBuffer != null) 
			{
				RequestBuffer.rM();
			}
		}
		
		// Follows a redirect, if needed.
		private bool HandleRedirect(int redirectsLeft)
		{
			// followRedirects 1 follows any Location. Mode 2 follows only when the target's scheme
			// matches the current one. Any other value, including 0, never follows.
			if (redirectLocation.Length == 0) 
			{
				return false;
			}
			bool follow = false;
			switch (followRedirects)
			{
				case 1: 
					follow = true;
					break;
				case 2:
				{
					// SplitUrl gets copies of the current parts, so the check leaves the fields
					// unchanged. SplitUrl replaces the scheme only when the Location contains
					// "://", so a relative Location keeps the current scheme and is followed in
					// mode 2.
					string[] scheme = new string[]{urlScheme};
					string[] hostName = new string[]{host};
					int[] portNumber = new int[]{port};
					string[] path = new string[]{urlPath};
					string[] userName = new string[]{this.user};
					string[] userPassword = new string[]{password};
					SplitUrl(redirectLocation, scheme, hostName, path, userName, userPassword, portNumber, true);
					follow=StringUtil.cT(urlScheme, scheme[0]);
					break;
				}
			}
			
			if (!follow) 
			{
				return false;
			}
			// The counter starts at maxRedirectAttempts. With the default 20, twenty redirects are
			// followed and the twenty-first fails with error 310.
			if (redirectsLeft <= 0) 
			{
				dW(null);
				dW(new CanonicalizationException(310, "There were too many redirects."));
				return false;
			}

			bool[] accept = new bool[]{true};
			// accept starts as true and OnRedirect can set it to false. With no events object the
			// redirect is taken. Only an accepted target is parsed into the URL fields for the
			// next pass.
			OnRedirect(redirectLocation, accept);
			if (accept[0])
			{
				dW(null);
				ParseUrl(redirectLocation, true);
			}
			return accept[0];
		}
		
		// Decides whether the request is retried for authentication.
		private bool HandleAuthentication(bool[] closeConnection)
		{
			if (!(wwwAuthenticate.Length == 0 && proxyAuthenticate.Length == 0)) 
			{
				// The origin server's challenge takes precedence, and the proxy challenge is used
				// only when no origin challenge came. The matching scheme value is then read from
				// the proxy settings or from dkx.
				bool proxy = wwwAuthenticate.Length == 0;
				string challenge=proxy?proxyAuthenticate.ToLower():wwwAuthenticate.ToLower();
				int scheme=proxy?ProxySettings.rl():dkx;
				switch (scheme)
				{
					case 1: 
						// Digest retries only on the first attempt. authAttempts is then non-zero,
						// so a second rejection with the same credentials ends the loop.
						if (challenge.StartsWith("digest") && authAttempts == 0) 
						{
							dW(null);
						}
						break;
					
					case 4:  // NTLM or Negotiate.
					case 5: 
						if (challenge.StartsWith("ntlm") || challenge.StartsWith("negotiate")) 
						{
							// For a proxy NTLM or Negotiate exchange, a Proxy-Connection: close
							// header sets closeConnection so PerformAction drops the connection
							// too. The challenge must then be answered on a new connection.
							if (proxy) 
							{
								if (!(ProxySettings.W.Length != 0 && this.authChallenge.Length == 0)) 
								{
									dW(null);
								}
								HttpHeader connection=HeaderParser.FindHeader(Headers, "Proxy-Connection");
								// for NTLM, if the proxy closes the connection, it needs to be closed here too
								closeConnection[0] = connection != null && StringUtil.cT(connection.q(), "close");
							}
							else 
							{
								// A retry is prepared unless an Authorization was already sent and
								// the reply brought no new server token. Retrying in that state
								// would repeat the same message.
								if (!(this.authorization.Length != 0 && this.authChallenge.Length == 0)) 
								{
									dW(null);
									closeConnection[0] = false;
								}
							}
						}
						break;
				}
			}
			
			// The result tests ((Constants)this).t for null after the steps above. Schemes other
			// than 1, 4 and 5 make no dW(null) call here.
			return ((Constants)this).t == null;
		}
		
        //** Public method for invoking an action.
        public void Execute(int action)
		{
			try 
			{
				// authAttempts is cleared after the whole action, whatever the outcome, so the
				// next action starts its authentication fresh.
				PerformAction(action);
			}
			finally 
			{
				this.authAttempts = 0;
			}
		}
		
		public void PerformAction(int action)
		{
			// Action 0 only calls dy() and skips the busy check and the request loop.
			if (action == 0) 
			{
				dy();
			}
			else 
			{
				// currentAction doubles as a busy flag, set here and cleared in the finally block
				// below. A second action started from an event handler during a request fails with
				// error 143.
				if (currentAction != 0) 
				{
					// Busy performing other action.
					throw new CanonicalizationException(143, "Busy performing other action.");
				}
				currentAction = action;

				int redirectsLeft = maxRedirectAttempts;
				try 
				{
					while (true) 
					{
						// Each pass, whether the first attempt, a redirect or an authentication
						// retry, starts with empty response state. Request settings and cookies
						// carry over.
						this.ResetTransferState();
						Headers.Clear();
						ResetDecompression();

						statusLine = "";
						redirectLocation = "";
                        returnedContentType = "";
                        ResponseState = 0;
						rawHeaders.rM();
						body.rM();

						try 
						{
							// Authorization headers are recomputed on every pass, so a challenge
							// from the previous response becomes a Digest, NTLM or Negotiate
							// answer. A challenge that still has no credentials to answer it ends
							// the pass with error 160 without sending anything.
							if (currentAction != 4) 
							{
								this.UpdateAuthorization();
								UpdateProxyAuthorization();
							}
							if ((currentAction != 4) && (wwwAuthenticate.Length > 0) && (this.authorization.Length == 0))
							{
								string message="Server requires authentication but valid authorization credentials could not be found.";
                                dW(new CanonicalizationException(160, message));
							}
							else if ((currentAction != 4) && (proxyAuthenticate.Length > 0) && (ProxySettings.W.Length == 0))
							{
                                string message="Server requires proxy authentication but valid proxy authorization credentials could not be found.";
                                dW(new CanonicalizationException(160, message));
							}
							else 
							{
								// The verb comes from currentAction, not from the caller's
								// original action. CheckResponse can switch a POST to GET (1) for
								// a 303, and the next pass then sends GET.
								switch (currentAction)
								{
									case 1: 
										SendRequest("GET", false);
										break;
									
									case 2: 
										SendRequest("POST", true);
										break;
									
									case 3: 									
										SendRequest("HEAD", false);
										break;
									
									case 4: 
										Reset();
										return ;
									
									case 5: 
										SendRequest("PUT", true);
										break;
									
									case 6: 
										SendRequest("DELETE", false);
										break;
								}
							}
						}
						catch (CanonicalizationException ex)
						{
							dW(new CanonicalizationException(ex));
						}
						// The connection is closed after a pass by default only when keep-alive is
						// off. HandleAuthentication can change this through the shared array.
						bool[] closeConnection = new bool[]{ ! keepAlive};
						
						bool retry=false;
						bool authRetry=false;
						// Error 151 or 32000 is first checked for a redirect and then for
						// authentication. A redirect resets authAttempts and an authentication
						// retry increments it. Cancellation (201) always closes the connection.
						if (((Constants)this).t != null) 
						{
							switch (((Constants)this).t.rl())
							{
								case 151: // connection errors.
								case 32000:
									if (this.HandleRedirect(redirectsLeft)) 
									{
										redirectsLeft--;
										authAttempts = 0;
										retry = true;
									}
									else if (this.HandleAuthentication(closeConnection)) 
									{
										authAttempts = authAttempts + 1;
										retry = authRetry = true;
									}
									break;
								
								case 201:  // Cancelled.
									closeConnection[0] = true;
									break;
							}
						}
						
						bool wait;
						// With keep-alive off and no forced close, the code waits for the server
						// to end the connection, except before an authentication retry, which has
						// to reuse it. A forced close calls Hs(false, false) and then always
						// waits.
						if (!keepAlive && !closeConnection[0]) 
						{
							wait = !authRetry;
						}
						else 
						{
							wait = false;
						}
						
						if (closeConnection[0]) 
						{
							Hs(false, false);
							wait = true;
						}

						if (wait)
						{
							// Pumps pc() until lt() is false and dix, when present, no longer
							// reports j().
							while (lt() || ((this.dix == null) ? (false) : (this.dix.j())))
							{
								pc();
							}
						}
						if (retry) 
						{
							continue;
						}
						break;
					}
				}
				finally 
				{
					// The finally block clears currentAction, so the client accepts new actions
					// even after an exception. Challenges and decompression state are also cleared
					// here.
					currentAction = 0;
					base.C();
					redirectLocation = Constants.dhl;
					wwwAuthenticate = proxyAuthenticate = Constants.dhl;
					ResetDecompression();
					j();
				}
				// Reached only when the loop ends without an exception, after the finally block
				// has cleared the busy state.
				vM();
			}
		}
		
		//** Returns the full URL.
		public string GetUrl()
		{
			return url;
		}
		
		//** Sets the URL of the request.
		public void SetUrl(string value)
		{
			ParseUrl(value, false);
		}
		
		private void ParseUrl(string value, bool redirect)
		{
			int[] newPort ={0};
			string[] newScheme ={""}, newHost ={""}, newPath ={""}, newUser ={""}, newPassword ={""};
			string oldHost=host;
			int oldPort=port;
			
			// An empty URL clears the parts and credentials without touching the connection, the
			// digest state or the cookies.
			if (value.Length == 0) 
			{
                url = "";
                urlScheme = DefaultScheme;
                host = "";
                port = defaultPort;
                urlPath = "";
                user = "";
                password = "";
			}
			else 
			{
				if (redirect) 
				{
					// A redirect to exactly the current URL string is refused with error 151 and
					// Hs(false, false), unless allowIdenticalRedirectUrl is set. A redirect starts
					// from the current parts, so a relative Location is resolved against them.
					if (!allowIdenticalRedirectUrl && value.Equals(url)) 
					{
						Hs(false, false);
						string message="Attempting to redirect to identical URL.  Aborting connection.";
						throw new CanonicalizationException(151, message);
					}
					newScheme[0] = urlScheme;
					newHost[0] = host;
					newPort[0] = port;
					newPath[0] = urlPath;
				}
				else 
				{
					// Only a new URL sets defaultPort, from its scheme prefix with case ignored:
					// HTTP gives 80 and HTTPS gives 443. A later URL without a scheme starts from
					// that remembered port, and also from InitDefaults after a Reset.
					string upper = value.ToUpper();
					if (upper.StartsWith(HttpScheme + ":")) 
					{
						defaultPort = 80;
					}
					else if (upper.StartsWith(this.HttpsScheme + ":"))
					{
						defaultPort = 443;
					}
					
					newPort[0] = defaultPort;
					newScheme[0] = this.DefaultScheme;
				}
				url = value;

                SplitUrl(value, newScheme, newHost, newPath, newUser, newPassword, newPort, redirect);
                
                urlPath = newPath[0];

                // only reset the connection if URL/Scheme/Port changes.
                if (!(StringUtil.cT(urlScheme, newScheme[0]) && StringUtil.cT(host, newHost[0]) && port == newPort[0]))
                {
                    Hs(false, false);
                }

                if (newScheme[0].Length > 0) 
				{
					urlScheme=newScheme[0];
				}
				
                if (newHost[0].Length > 0) 
				{
					host=newHost[0];
				}
				
                if (newPort[0] != 0) 
				{
					port=newPort[0];
				}
				
				// Digest state is tied to one URL and is cleared for every new address, including
				// redirects.
				digest.rX();
				proxyDigest.rX();
					
				urlScheme = newScheme[0];
                host = newHost[0];
				port = newPort[0];
					
				// The comparison is with the host and port in effect before this call.
				bool sameServer = port == oldPort && StringUtil.cT(host, oldHost);
					
                // Credentials come from the URL when it carries any. On a redirect they are also
                // replaced, usually with empty values, unless followRedirects is 1 and the server
                // is the same. A redirect from host a to host b without user information therefore
                // sends no credentials to b.
                if ((redirect && (followRedirects != 1 || !sameServer)) || newUser[0].Length > 0 || newPassword[0].Length > 0) 
				{
					user=newUser[0];
					password=newPassword[0];
				}
				
                // Changing server prunes the cookie list through RemoveExpiredCookies, unless
                // keepCookiesOnUrlChange is set.
                if (!sameServer) 
				{
					RemoveExpiredCookies();
				}
				
				// Authorization is recomputed for the new host and path, and authAttempts starts
				// over.
				UpdateAuthorization();
				authAttempts = 0;
			}
		}
		
		//** Separates a url into its parts.
		private void SplitUrl(string value, string[] scheme, string[] hostName, string[] path, string[] userName, string[] userPassword, int[] portNumber, bool redirect)
		{
			string query="";
			string bracketHost=null;
			// A bracketed host is taken out first so its colons are not read as a port separator.
			// It is put back as the host name at the end, and vH(true) is called. The query is
			// split off next, so '/' or ':' inside it do not affect the host and path parsing.
			int index=value.IndexOf("[");
			if (index > - 1) 
			{
				int end=value.IndexOf("]", index);
				bracketHost=StringUtil.Uo(value, index, end + 1);
				
				value=StringUtil.Uo(value, 0, index) + StringUtil.cs(value, end + 1);
			}
			index=value.IndexOf("?");
			if (index > - 1) 
			{
				query=StringUtil.cs(value, index + 1);
				value=StringUtil.Uo(value, 0, index);
			}
            
            // Only an explicit "http" or "https" scheme changes the port, to 80 or 443. Any other
            // scheme leaves the caller's default. The path is cleared so the part after the host
            // fully decides it.
            index=value.IndexOf("://");
            if (index > -1)
            {
                string schemeText = scheme[0] = StringUtil.Uo(value, 0, index);
                if (StringUtil.cT(schemeText, HttpScheme))
                {
                    portNumber[0]=80;
                }
                else if (StringUtil.cT(schemeText, HttpsScheme))
                {
                    portNumber[0]=443;
                }
                value = StringUtil.cs(value, index + 3);
                path[0] = "";
            }
            // A Location without "://" is resolved against the current path. A leading '/'
            // replaces the path. Otherwise a leading "./" is dropped and the text is appended
            // after the last '/' of the current path. The current "/a/b.html" and "c.html" give
            // "/a/c.html", and an empty current path gives "/c.html".
            if (index < 0 && redirect)
            {
                // Relative location.
                if (value[0] == '/')
                {
                    path[0] = value;
                }
                else
                {
                    if (value[0] == '.' && value[1] == '/')
                    {
                        value = StringUtil.cs(value, 2);
                    }
                    int length = path[0].Length;
                    while (length > 0 && path[0][length - 1] != '/')
                    {
                        length--;
                    }
                    if (length == 0)
                    {
                        path[0] = "/" + value;
                    }
                    else
                    {
                        path[0] = path[0].Substring(0, length) + value;
                    }
                }
            }
            else
            {
                // The path starts at the first '/', so an authority without one leaves the path
                // empty and it later becomes "/".
                index = value.IndexOf("/");
                if (index > - 1) 
				{
					path[0]=StringUtil.cs(value, index);
					value=StringUtil.Uo(value, 0, index);
				}
				
				// A ':' followed later by '@' belongs to user:password, so the next ':' is taken
				// as the port separator. "user:pw@host:8080" gives port 8080, then host "host",
				// user "user" and password "pw". "user:pw@host" finds no second colon and keeps
				// the default port. A non-numeric port makes int.Parse throw FormatException.
				index=value.IndexOf(":");
				if (index > - 1) 
				{
	                if (value.IndexOf("@", index) > - 1) 
					{
						index=value.IndexOf(":", index + 1);
					}
				}
				
				if (index > - 1) 
				{
					portNumber[0]=int.Parse(StringUtil.cs(value, index + 1));
					value=StringUtil.Uo(value, 0, index);
				}
				hostName[0]=value;

				// Check for username:password@host
				index=value.IndexOf("@");
				if (index > - 1) 
				{
					hostName[0]=StringUtil.cs(value, index + 1);
					value=StringUtil.Uo(value, 0, index);
					
					index=value.IndexOf(":");
					if (index > - 1) 
					{
						userPassword[0]=StringUtil.cs(value, index + 1);
						value=StringUtil.Uo(value, 0, index);
					}
					userName[0]=value;
				}
            }
            if (bracketHost != null) 
			{
				hostName[0]=bracketHost;
				vH(true);
			}
			// Redirect targets follow encodeRedirectLocation and ordinary URLs follow encodeUrl.
			// The query is encoded only when encodeQueryString is also true. An empty path always
			// becomes "/", so the request line never has an empty target.
			bool encode = redirect ? encodeRedirectLocation : encodeUrl;
            if (path[0].Length == 0)
            {
                path[0] = "/";
            }
			if (encode) 
			{
				if (path[0].Length > 0) 
				{
					path[0]=EncodeUrlPart(path[0], false);
				}
				if (query.Length > 0 && encodeQueryString) 
				{
					query=EncodeUrlPart(query, true);
				}
			}
            if (query.Length > 0)
			{
				path[0]=path[0] + "?" + query;
			}
		}
		
		//** URL-Encodes the parameter passed in.
		protected internal string EncodeUrlPart(string value, bool isQuery)
		{
            // The one encoder is reconfigured on every call, with opposite flags for '/' and '='
            // in paths and queries. Its state is shared, so calls must not overlap.
            urlEncoder.V('/', !isQuery);
            urlEncoder.V('=', isQuery);
            urlEncoder.q(StringUtil.rQ(value));
            urlEncoder.q();
			return StringUtil.rs(urlEncoder.R());
		}
		
		//** Returns the path of the URL.
		public string GetPath()
		{
			return urlPath;
		}
		
		//** Configuration settings for HTTP proxy firewalls.
		public ProxyConfig GetProxyConfig()
		{
			return this.ProxySettings;
		}
		
		public void SetProxyConfig(ProxyConfig value)
		{
			// The object is used as given, and its settings take effect when PrepareConnection and
			// BuildRequestMessage next read them.
			ProxySettings=value;
		}
		
		//** The data to transfer in the request data.
		public byte[] GetPostData()
		{
			return postData;
		}
		
		//** The data to transfer in the request data.
		public void SetPostData(byte[] value)
		{
			postData=StringUtil.rd(value);
		}
		
		//** The request content type.
		public string GetContentType()
		{
			return this.contentType;
		}
		
		//** The request content type.
		public void SetContentType(string value)
		{
			this.contentType=value != null?value:Constants.dhl;
		}
		
		//** The Content-Type header received.
		public string GetReturnedContentType()
		{
			return this.returnedContentType;
		}
		
		//** Turns the capture of the raw request on or off.
		public void SetRequestCapture(bool value)
		{
			// Enabling capture creates an empty buffer. From then on OnRawData appends every block
			// it receives, in either direction. Disabling drops the buffer and anything captured.
			if (value) 
			{
				RequestBuffer = new ByteBuffer();
			}
			else 
			{
				RequestBuffer=null;
			}
		}
		
		//** The captured raw request.
		public string GetTransferredRequest()
		{
			if (RequestBuffer == null) 
			{
				return "";
			}
			return StringUtil.rs(RequestBuffer.rs());
		}
		
		//** If true, remote HTTP server should return compressed data if available (when supported).
		public bool GetAllowCompression()
		{
			return allowCompression;
		}
		//** If true, remote HTTP server should return compressed data if available (when supported).
		public void SetAllowCompression(bool value)
		{
			allowCompression=value;
		}
		
		//** When true causes the Content-Length header not to be sent and breaks the message into chunks.
		public bool GetSendChunked()
		{
			return sendChunked;
		}
		
		//** When true causes the Content-Length header not to be sent and breaks the message into chunks.
		public void SetSendChunked(bool value)
		{
			sendChunked=value;
		}
		
		//** The authorization sent to the server.
		public string GetAuthorization()
		{
			// The value is recomputed before it is returned, so for Digest, NTLM or Negotiate it
			// reflects the challenge state at the time of the call.
			this.UpdateAuthorization();
			return this.authorization;
		}
		
		private void UpdateProxyAuthorization()
		{
            // Mirrors UpdateAuthorization for the proxy: Basic (0) needs a user or password,
            // Digest (1) needs a proxy challenge, and NTLM (4) needs one unless
            // proxyAuthenticateAfterHeader is off. Proxy scheme 5 is not handled here and leaves W
            // as it was. NTLM uses the same authSchemeName and authChallenge fields as origin
            // authentication.
            switch (ProxySettings.rl())
            {
                case 0: // Basic
                    ProxySettings.W = Constants.dhl;
                    if (ProxySettings.rs().Length > 0 || ProxySettings.rB().Length > 0)
                    {
                        ProxySettings.W = "Basic " + StringUtil.cp(1, ProxySettings.rs() + Constants.d + ProxySettings.rB());
                    }
                    break;

                case 1: // Digest
                    ProxySettings.W = Constants.dhl;
                    if ((ProxySettings.rs().Length > 0 || ProxySettings.rB().Length > 0) && proxyAuthenticate.Length > 0)
                    {
                        proxyDigest.cc(ProxySettings.rs(), ProxySettings.rB());
                        proxyDigest.UU(requestMethod, GetPath(), GetPostData());
                        ProxySettings.W = proxyDigest.ra();
                    }
                    break;

                case 4: // NTLM
                    ProxySettings.W = Constants.dhl;
                    if (!proxyAuthenticateAfterHeader || proxyAuthenticate.Length > 0)
                    {
                        ProxySettings.W = this.authSchemeName + " " + l(this.authSchemeName, ProxySettings.rs(), ProxySettings.rB(), host, this.authChallenge);
                    }
                    break;
            }
        }

        private void UpdateAuthorization()
		{
            // negotiateFlag is cleared first, so only a Negotiate value computed in this call can
            // let CanSendContent release the body early.
            negotiateFlag = false;
			switch (GetAuthScheme())
			{
				case 0:  // Basic
					this.authorization = Constants.dhl;
					// Basic needs a user name or a password, and nothing else. Schemes other than
					// 0, 1, 4 and 5 leave authorization unchanged, which keeps a value given to
					// SetAuthorization.
					if (this.user.Length > 0 || password.Length > 0) 
					{
						this.authorization = "Basic " + StringUtil.cp(1, this.user + Constants.d + this.password);
					}
					break;
				
				case 1:  // Digest
					this.authorization = Constants.dhl;
					// Digest cannot answer before the server's challenge, so the first request
					// goes without Authorization. The 401 then supplies the challenge that the
					// next PerformAction pass uses here.
					if ((this.user.Length > 0 || this.password.Length > 0) && wwwAuthenticate.Length > 0) 
					{
						digest.cc(this.user, this.password);
						digest.UU(requestMethod, GetPath(), GetPostData());
						this.authorization = digest.ra();
					}
					break;
				
				case 4:  // NTLM
					this.authorization = Constants.dhl;
					// With authenticateAfterHeader on, an NTLM message is produced only once a
					// challenge has arrived. Turning it off sends the first message with the
					// initial request.
					if (!authenticateAfterHeader || wwwAuthenticate.Length > 0)
					{
						this.authorization = this.authSchemeName + " " + l(this.authSchemeName, this.user, this.password, host, this.authChallenge);
					}
					break;
				case 5:  // Negotiate
					this.authorization = Constants.dhl;
					if (!authenticateAfterHeader || wwwAuthenticate.Length > 0)
					{
						// The target name comes from base.I() when set, otherwise from "HTTP/" and
						// the host, for example "HTTP/server1". The token from l() is checked with
						// NtlmMessageBuilder.V before the scheme prefix is added.
						string target = base.I();
						if ((target == null) || (target.Length == 0))
                        {
                            target = "HTTP/" + this.host;
                        }
						this.authorization = l("Negotiate", this.user, this.password, target, this.authChallenge);
						negotiateFlag = NtlmMessageBuilder.V(this.authorization);
						this.authorization = "Negotiate " + this.authorization;
					}
					break;
			}
		}
		
		//** The User ID.
		public string GetAuthUser()
		{
			return this.user;
		}
		//** The User ID.
		public void SetAuthUser(string value)
		{
			this.user=StringUtil.rH(value);
		}
		
		//** The password.
		public string GetAuthPassword()
		{
			return this.password;
		}
		//** The password.
		public void SetAuthPassword(string value)
		{
			this.password=StringUtil.rH(value);
		}
		
		//** The Authorization header value.
		public void SetAuthorization(string value)
		{
			this.authorization=StringUtil.rH(value);
			// Setting a raw header switches the scheme to 2 unless it is 2 or 6. The switch
			// happens without SetAuthScheme, so user and password are kept.
			if (!(dkx == 2 || dkx == 6)) 
			{
				dkx = 2;
			}
		}
		
		//** Scheme to authenticate with the server using.
		public int GetAuthScheme()
		{
			return dkx;
		}
		//** Scheme to authenticate with the server using.
		public void SetAuthScheme(int value)
		{
			// Changing the scheme clears user, password and authorization, so credentials must be
			// set after the scheme. Setting the same scheme again keeps them.
			if (dkx != value) 
			{
				dkx=value;
				this.user=this.password=this.authorization="";
			}
			keepConnectionForAuth=dkx == 4 || dkx == 5;
		}
			
		//** The Accept header.
		public void SetAccept(string value)
		{
			accept=value != null?value:Constants.dhl;
		}
		
		//** The User Agent sent to the server.
		public string GetUserAgent()
		{
			return this.userAgent;
		}
		//** The User Agent sent to the server.
		public void SetUserAgent(string value)
		{
			this.userAgent=value != null?value:Constants.dhl;
		}
		
		//** The If-Modified-Since header sent.
		public string GetIfModifiedSince()
		{
			return ifModifiedSince;
		}
		//** The If-Modified-Since header sent.
		public void SetIfModifiedSince(string value)
		{
			ifModifiedSince=value != null?value:Constants.dhl;
		}
		
		//** The Referer sent to the server.
		public void SetReferer(string value)
		{
			referer=value != null?value:Constants.dhl;
		}
		
		//** Additional headers.
		public string GetOtherHeaders()
		{
			return otherHeaders;
		}
		//** Additional headers.
		public void SetOtherHeaders(string value)
		{
			otherHeaders=ComponentBase.vU(value);
		}
		
		//** The status line returned by the server.
		public string GetStatusLine()
		{
			return statusLine;
		}
		//** Controls whether to use the platform HTTP request functionality or not.
		public bool GetUsePlatformClient()
		{
			return usePlatformClient;
		}
		//** Controls whether to use the platform HTTP request functionality or not.
		public void SetUsePlatformClient(bool value)
		{
			usePlatformClient=value;
		}
		//** The version of HTTP to use.
		public string GetHttpVersion()
		{
			return httpVersion;
		}
		//** The version of HTTP to use.
		public void SetHttpVersion(string value)
		{
			// BuildRequestMessage compares this value with Http11Version exactly, so any other
			// value turns off the Range and Connection: close headers.
			httpVersion=value != null?value:Constants.dhl;
		}
		
		//** How redirects that come from the server are followed.
		public int GetFollowRedirects()
		{
			return followRedirects;
		}
		//** Sets how redirects that come from the server are followed.
		public void SetFollowRedirects(int value)
		{
			// 0 disables redirects, 1 follows any Location, and 2 follows only when the scheme
			// stays the same. The platform path treats every non-zero value as automatic
			// redirects.
			followRedirects=value;
		}

        //** Sets the limit for transfered data for a single request.
		public void SetTransferredDataLimit(long value)
		{
			// Negative values become 0, meaning no limit, since the checks require a positive
			// limit. The limit applies only to bodies kept in memory (TransferMode 1). The
			// TransferredDataLimit setting stores its value directly, without this clamp.
			transferredDataLimit=value >= 0 ? value : 0;
		}

        //** Cookies that will be sent to the server.
        public ObjectList GetCookies()
		{
			return cookies;
		}

		//** Cookies that will be sent to the server.
		public HttpCookie GetCookie(int index)
		{
			// Out-of-range indexes fail with error 156 in EnsureCookie. An empty slot is filled
			// with a new HttpCookie instead of returning null.
			EnsureCookie(index);
			return (HttpCookie) cookies.vc(index);
		}
		
		//** Checks a cookie index.  If the index is unused then it is allocated.
		internal void EnsureCookie(int index)
		{
			if (!(index >= 0 && index < cookies.t())) 
			{
				throw new CanonicalizationException(156, "Invalid cookie index.");
			}
			
			if (cookies.vc(index) == null) 
			{
				cookies.m(new HttpCookie(), index);
			}
		}
		
        //** Specifies a replacement for the request method.
		public void SetOverrideUrl(string value)
		{
			// The stored value replaces the request verb in SendRequest on both the socket and
			// platform paths.
			methodOverride=StringUtil.rH(value);
		}
		
		//** The HTTP body received from the server.
		public byte[] GetBodyBytes()
		{
			// Holds only the in-memory body of the last response. It is emptied at the start of
			// every PerformAction pass, and bodies of redirect responses are never added.
			return body.rs();
		}
		
		//** The HTTP headers in their raw form.
		public string GetTransferredHeaders()
		{
			// Contains the raw header lines of the current response and any chunked trailer lines.
			return rawHeaders.ri();
		}
        
		private string GetSpnegoSecurityData()
		{
			// Runs a two-step WS-Trust exchange over two POSTs to the current URL, with an NTLM
			// token from builder.W inside a SOAP envelope. The BinaryExchange value of the first
			// reply is the input for the second token. Post data and the body are overwritten by
			// these requests. The result joins five values read from the final reply with ';'.
			NtlmMessageBuilder builder = new NtlmMessageBuilder(false, false, false);
            builder.R(V());
            builder.C(true);

			SerializerBase parser = new SerializerBase(null, dhx);
            parser.I(true);

			string token = StringUtil.rf(builder.W("NTLM", user, Constants.dhl, password, Constants.dhl, Constants.dhj, null));

			// The context id is generated once and used in both envelopes, so the second message
			// refers to the same exchange. Each message gets its own message id.
			string messageId=StringUtil.rX();
			string contextId=StringUtil.rX();

			string request = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">" +
                    "  <s:Header>" +
                    "    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>" +
                    "    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>" +
                    "    <a:ReplyTo>" +
                        "      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>" +
                    "    </a:ReplyTo>" +
                    "    <a:To s:mustUnderstand=\"1\">" + this.GetUrl() + "</a:To>" +
                    "  </s:Header>" +
                    "  <s:Body>" +
                    "    <t:RequestSecurityToken Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">" +
                        "      <t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>" +
                        "      <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>" +
                        "      <t:KeySize>256</t:KeySize>" +
                        "      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + token
						                  + "</t:BinaryExchange>" +
                    "    </t:RequestSecurityToken>" +
                "  </s:Body>" +
            "</s:Envelope>";

			this.SetPostData(Base64Codec.rv(request));
            this.Execute(2);

			// The reply body is converted with Base64Codec.rd, and the BinaryExchange text becomes
			// the input for the second builder.W call.
			string reply = Base64Codec.rd(this.GetBodyBytes());

            parser.b(reply);
            parser.dt("/Envelope/Body/RequestSecurityTokenResponse/BinaryExchange");
            
			byte[] challenge=StringUtil.rp(parser.fl());

			string token2 = StringUtil.rf(builder.W("NTLM", user, Constants.dhl, password, Constants.dhl, challenge, null));

			messageId=StringUtil.rX();

			request = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">" +
                    "  <s:Header>" +
                    "    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue</a:Action>" +
                    "    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>" +
                    "    <a:ReplyTo>" +
                        "      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>" +
                    "    </a:ReplyTo>" +
                    "    <a:To s:mustUnderstand=\"1\">" + this.GetUrl() + "</a:To>" +
                    "  </s:Header>" +
                    "  <s:Body>" +
                    "    <t:RequestSecurityTokenResponse Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\"  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">" +
                        "      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + token2
						                  + "</t:BinaryExchange>" +
                    "    </t:RequestSecurityTokenResponse>" +
                "  </s:Body>" +
            "</s:Envelope>";
			this.SetPostData(Base64Codec.rv(request));
            this.Execute(2);

			string reply2 = Base64Codec.rd(this.GetBodyBytes());

			// The parser is cleared before the second reply is loaded. Each dt call selects an
			// element path and the next fl() or fH() read is appended in order: proof-key result,
			// token attribute, identifier, expiry and response attribute. secure is true when the
			// URL scheme is HTTPS.
			parser.rs();
            parser.b(reply2);
			bool[] secure = new bool[] { StringUtil.cT(urlScheme, HttpsScheme) };
            parser.dt("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedProofToken/EncryptedKey/CipherData/CipherValue");

			byte[] sessionKey=StringUtil.rp(parser.fl());
			string result = StringUtil.rf(builder.t(sessionKey, 0, secure));
            parser.dt("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken");
            result += ";" + ((AttributeInfo) parser.fH().vd(0)).re();
            parser.dt("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken/Identifier");
            result += ";" + parser.fl();
            parser.dt("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/Lifetime/Expires");
            result += ";" + parser.fl();
            parser.dt("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse");
            result += ";" + ((AttributeInfo) parser.fH().vd(0)).re();

			return result;
		}

        protected internal override string GetSetting(ConfigurationSource setting)
        {
            // Each branch tests setting.rH for one name. When setting.t() is true the current
            // value is returned. Otherwise the value from setting.C(), R(), P(), V() or j() is
            // stored, and the method ends by returning Constants.dhl.
            bool skip=!setting.rH("UsePlatformHTTPClient");
            if (!skip) 
            {
                skip=!setting.t();
                if (!skip) 
                {
                    return  (GetUsePlatformClient()).ToString();
                }
                this.SetUsePlatformClient(setting.C());
            }
            else 
            {
                skip=!setting.rH("HttpVersion");
                if (!skip) 
                {
                    skip=!setting.t();
                    if (!skip) 
                    {
                        return GetHttpVersion();
                    }
                    this.SetHttpVersion(setting.R());
                }
                else 
                {
                    skip=!setting.rH("UseChunkedEncoding");
                    if (!skip) 
                    {
                        skip=!setting.t();
                        if (!skip) 
                        {
                            return (GetSendChunked()).ToString();
                        }
                        this.SetSendChunked(setting.C());
                    }
                    else 
                    {
                        skip=!setting.rH("IgnoreInvalidChunkHeaders");
                        // This name is accepted and nothing happens, whether it is read or
                        // written.
                        if (!skip) 
                        {
                            // This is a deprecated property.
                        }
                        else 
                        {
                            skip=!setting.rH("AllowHTTPCompression");
                            if (!skip) 
                            {
                                skip=!setting.t();
                                if (!skip) 
                                {
                                    return (GetAllowCompression()).ToString();
                                }
                                this.SetAllowCompression(setting.C());
                            }
                            else 
                            {
                                skip=!setting.rH("UserAgent");
                                if (!skip) 
                                {
                                    skip=!setting.t();
                                    if (!skip) 
                                    {
                                        return GetUserAgent();
                                    }
                                    this.SetUserAgent(setting.R());
                                }
                                else 
                                {
                                    skip=!setting.rH("Authorization");
                                    if (!skip) 
                                    {
                                        skip=!setting.t();
                                        if (!skip) 
                                        {
                                            return GetAuthorization();
                                        }
                                        this.SetAuthorization(setting.R());
                                    }
                                    else 
                                    {
                                        // Two names reach the same field. Writes store setting.j()
                                        // directly, without the negative-to-zero clamp in
                                        // SetTransferredDataLimit.
                                        skip=!setting.rH("TransferredDataLimit") && !setting.rH("MaxTransferredData");
                                        if (!skip) 
                                        {
                                            skip=!setting.t();
                                            if (!skip) 
                                            {
                                                return Constants.dhl + (transferredDataLimit).ToString();
                                            }
                                            transferredDataLimit = setting.j();
                                        }
                                        else 
                                        {
                                            // Read-only names match only when t() is true. A write
                                            // to one of them falls through to the following names
                                            // and, at the end, to base.GetSetting.
                                            skip=!setting.rH("TransferredData") || !setting.t();
                                            if (!skip) 
                                            {
                                                // Read-Only property.
                                                return StringUtil.rs(GetBodyBytes());
                                            }
                                            
                                            skip=!setting.rH("TransferredHeaders") || !setting.t();
                                            if (!skip) 
                                            {
                                                // Read-Only property.
                                                return GetTransferredHeaders();
                                            }
                                            
                                            skip=!setting.rH("StatusLine") || !setting.t();
                                            if (!skip) 
                                            {
                                                // Read-Only property.
                                                return GetStatusLine();
                                            }
                                            
                                            skip=!setting.rH("TransferredRequest");
                                            if (!skip) 
                                            {
                                                skip=!setting.t();
                                                if (!skip) 
                                                {
                                                    string captured=this.GetTransferredRequest();
                                                    return captured != null?captured:"";
                                                }
                                                // Capture is turned on only for "On" in the cT
                                                // comparison. Any other text turns it off and
                                                // discards captured data.
                                                this.SetRequestCapture(StringUtil.cT(setting.V(), "On"));
                                            }
                                            else 
                                            {
                                                skip=!setting.rH("SentHeaders") || !setting.t();
                                                if (!skip) 
                                                {
                                                    // Read-Only property.
                                                    return SentHeaders == null?Constants.dhl:StringUtil.rs(SentHeaders);
                                                }
                                                
                                                skip=!setting.rH("ReturnedContentType") || !setting.t();
                                                if (!skip) 
                                                {
                                                    // Read-Only property.
                                                    return GetReturnedContentType();
                                                }
                                                
                                                skip=!setting.rH("KeepAlive");
                                                if (!skip) 
                                                {
                                                    skip=!setting.t();
                                                    if (!skip) 
                                                    {
                                                        return Constants.dhl + (GetKeepAlive()).ToString();
                                                    }
                                                    this.SetKeepAlive(setting.C());
                                                }
                                                else 
                                                {
                                                    skip=!setting.rH("ProxyAuthScheme");
                                                    if (!skip) 
                                                    {
                                                        skip=!setting.t();
                                                        if (!skip) 
                                                        {
                                                            return Constants.dhl + (ProxySettings.rl()).ToString();
                                                        }
                                                        ProxySettings.rc(setting.P());
                                                    }
                                                    else 
                                                    {
                                                        skip=!setting.rH("ProxyAuthorization");
                                                        if (!skip) 
                                                        {
                                                            skip=!setting.t();
                                                            if (!skip) 
                                                            {
                                                                return ProxySettings.rX();
                                                            }
                                                            ProxySettings.rd(setting.R());
                                                        }
                                                        else 
                                                        {
                                                            skip=!setting.rH("ProxyPassword");
                                                            if (!skip) 
                                                            {
                                                                skip=!setting.t();
                                                                if (!skip) 
                                                                {
                                                                    return ProxySettings.rB();
                                                                }
                                                                ProxySettings.rv(setting.R());
                                                            }
                                                            else 
                                                            {
                                                                skip=!setting.rH("ProxyUser");
                                                                if (!skip) 
                                                                {
                                                                    skip=!setting.t();
                                                                    if (!skip) 
                                                                    {
                                                                        return ProxySettings.rs();
                                                                    }
                                                                    ProxySettings.ro(setting.R());
                                                                }
                                                                else 
                                                                {
                                                                    skip=!setting.rH("ProxyServer");
                                                                    if (!skip) 
                                                                    {
                                                                        skip=!setting.t();
                                                                        if (!skip) 
                                                                        {
                                                                            return ProxySettings.rk();
                                                                        }
                                                                        ProxySettings.rr(setting.R());
                                                                    }
                                                                    else 
                                                                    {
                                                                        skip=!setting.rH("ProxyPort");
                                                                        if (!skip) 
                                                                        {
                                                                            skip=!setting.t();
                                                                            if (!skip) 
                                                                            {
                                                                                return Constants.dhl + (ProxySettings.ra()).ToString();
                                                                            }
                                                                            ProxySettings.rp(setting.P());
                                                                        }
                                                                        else 
                                                                        {
                                                                            skip=!setting.rH("ProxySSL") || !dkl;
                                                                            if (!skip) 
                                                                            {
                                                                                skip=!setting.t();
                                                                                if (!skip) 
                                                                                {
                                                                                    return Constants.dhl + (ProxySettings.rM()).ToString();
                                                                                }
                                                                                ProxySettings.rf(setting.P());
                                                                            }
                                                                            else 
                                                                            {
                                                                                skip=!setting.rH("IfModifiedSince");
                                                                                if (!skip) 
                                                                                {
                                                                                    skip=!setting.t();
                                                                                    if (!skip) 
                                                                                    {
                                                                                        return GetIfModifiedSince();
                                                                                    }
                                                                                    this.SetIfModifiedSince(setting.V());
                                                                                }
                                                                                else 
                                                                                {
                                                                                    skip=!setting.rH("LocalFile");
                                                                                    if (!skip)
                                                                                    {
                                                                                        skip=!setting.t();
                                                                                        if (!skip)
                                                                                        {
                                                                                            return t();
                                                                                        }
                                                                                        dy(setting.V());
                                                                                    }
                                                                                    else 
                                                                                    {
                                                                                        skip=!setting.rH("MaxHTTPCookies");
                                                                                        if (!skip)
                                                                                        {
                                                                                            skip=!setting.t();
                                                                                            if (!skip)
                                                                                            {
                                                                                                return Constants.dhl + (maxCookies).ToString();
                                                                                            }
                                                                                            maxCookies = setting.P();
                                                                                        }
                                                                                        else 
                                                                                        {
                                                                                            skip=!setting.rH("MaxHeaders");
                                                                                            if (!skip)
                                                                                            {
                                                                                                skip=!setting.t();
                                                                                                if (!skip)
                                                                                                {
                                                                                                    return Constants.dhl + (maxHeaders).ToString();
                                                                                                }
                                                                                                maxHeaders = setting.P();
                                                                                            }
                                                                                            else 
                                                                                            {
                                                                                                skip=!setting.rH("AcceptEncoding");
                                                                                                if (!skip)
                                                                                                {
                                                                                                    skip=!setting.t();
                                                                                                    if (!skip)
                                                                                                    {
                                                                                                        return Constants.dhl + acceptEncoding;
                                                                                                    }
                                                                                                    acceptEncoding = setting.R();
                                                                                                }
                                                                                                else 
                                                                                                {
                                                                                                    skip=!setting.rH("EncodeURL");
                                                                                                    if (!skip)
                                                                                                    {
                                                                                                        skip=!setting.t();
                                                                                                        if (!skip)
                                                                                                        {
                                                                                                            return Constants.dhl + (encodeUrl).ToString();
                                                                                                        }
                                                                                                        encodeUrl = setting.C();
                                                                                                    }
                                                                                                    else 
                                                                                                    {
                                                                                                        skip=!setting.rH("EncodeQueryString");
                                                                                                        if (!skip)
                                                                                                        {
                                                                                                            skip=!setting.t();
                                                                                                            if (!skip)
                                                                                                            {
                                                                                                                return Constants.dhl + (encodeQueryString).ToString();
                                                                                                            }
                                                                                                            encodeQueryString = setting.C();
                                                                                                        }
                                                                                                        else 
                                                                                                        {
                                                                                                            skip=!setting.rH("EncodeRedirectLocation");
                                                                                                            if (!skip)
                                                                                                            {
                                                                                                                skip=!setting.t();
                                                                                                                if (!skip)
                                                                                                                {
                                                                                                                    return Constants.dhl + (encodeRedirectLocation).ToString();
                                                                                                                }
                                                                                                                encodeRedirectLocation = setting.C();
                                                                                                            }
                                                                                                            else 
                                                                                                            {
                                                                                                                skip=!setting.rH("GetOn302Redirect");
                                                                                                                if (!skip)
                                                                                                                {
                                                                                                                    skip=!setting.t();
                                                                                                                    if (!skip)
                                                                                                                    {
                                                                                                                        return Constants.dhl + (getOn302Redirect).ToString();
                                                                                                                    }
                                                                                                                    getOn302Redirect = setting.C();
                                                                                                                }
                                                                                                                else 
                                                                                                                {
                                                                                                                    skip=!setting.rH("AbsoluteURI");
                                                                                                                    if (!skip)
                                                                                                                    {
                                                                                                                        skip=!setting.t();
                                                                                                                        if (!skip)
                                                                                                                        {
                                                                                                                            return Constants.dhl + (absoluteUri).ToString();
                                                                                                                        }
                                                                                                                        absoluteUri = setting.C();
                                                                                                                    }
                                                                                                                    else 
                                                                                                                    {
                                                                                                                        skip=!setting.rH("AuthenticateAfterHeader");
                                                                                                                        if (!skip)
                                                                                                                        {
                                                                                                                            skip=!setting.t();
                                                                                                                            if (!skip)
                                                                                                                            {
                                                                                                                                return Constants.dhl + (authenticateAfterHeader).ToString();
                                                                                                                            }
                                                                                                                            authenticateAfterHeader = setting.C();
                                                                                                                        }
                                                                                                                        else 
                                                                                                                        {
                                                                                                                            skip=!setting.rH("PostDataAfterNegotiate");
                                                                                                                            if (!skip)
                                                                                                                            {
                                                                                                                                skip=!setting.t();
                                                                                                                                if (!skip)
                                                                                                                                {
                                                                                                                                    return Constants.dhl + (postDataAfterNegotiate).ToString();
                                                                                                                                }
                                                                                                                                postDataAfterNegotiate = setting.C();
                                                                                                                            }
                                                                                                                            else 
                                                                                                                            {
                                                                                                                                skip=!setting.rH("DontClearCookiesOnUrlChange");
                                                                                                                                if (!skip)
                                                                                                                                {
                                                                                                                                    skip=!setting.t();
                                                                                                                                    if (!skip)
                                                                                                                                    {
                                                                                                                                        return Constants.dhl + (keepCookiesOnUrlChange).ToString();
                                                                                                                                    }
                                                                                                                                    keepCookiesOnUrlChange = setting.C();
                                                                                                                                }
                                                                                                                                else 
                                                                                                                                {
                                                                                                                                    skip=!setting.rH("FollowRedirects");
                                                                                                                                    if (!skip)
                                                                                                                                    {
                                                                                                                                        skip=!setting.t();
                                                                                                                                        if (!skip)
                                                                                                                                        {
                                                                                                                                            return Constants.dhl + (GetFollowRedirects()).ToString();
                                                                                                                                        }
                                                                                                                                        this.SetFollowRedirects(setting.P());
                                                                                                                                    }
                                                                                                                                    else 
                                                                                                                                    {
                                                                                                                                        skip=!setting.rH("MaxRedirectAttempts");
                                                                                                                                        if (!skip)
                                                                                                                                        {
                                                                                                                                            skip=!setting.t();
                                                                                                                                            if (!skip)
                                                                                                                                            {
                                                                                                                                                return Constants.dhl + (maxRedirectAttempts).ToString();
                                                                                                                                            }
                                                                                                                                            maxRedirectAttempts = setting.P();
                                                                                                                                        }
                                                                                                                                        else 
                                                                                                                                        {
                                                                                                                                            skip=!setting.rH("HttpCookies");
                                                                                                                                            if (!skip)
                                                                                                                                            {
                                                                                                                                                skip=!setting.t();
                                                                                                                                                if (!skip)
                                                                                                                                                {
                                                                                                                                                    return Constants.dhl + cookieHeader;
                                                                                                                                                }
                                                                                                                                                cookieHeader = setting.R();
                                                                                                                                            }
                                                                                                                                            else 
                                                                                                                                            {
                                                                                                                                                skip=!setting.rH("BytesTransferred") || !setting.t();
                                                                                                                                                if (!skip)
                                                                                                                                                {
                                                                                                                                                    return Constants.dhl + (bytesReceived).ToString();
                                                                                                                                                }
                                                                                                                                                skip=!setting.rH("ChunkSize");
                                                                                                                                                if (!skip)
                                                                                                                                                {
                                                                                                                                                    skip=!setting.t();
                                                                                                                                                    if (!skip)
                                                                                                                                                    {
                                                                                                                                                        return Constants.dhl + (chunkSize).ToString();
                                                                                                                                                    }
                                                                                                                                                    chunkSize = setting.P();
                                                                                                                                                }
                                                                                                                                                else 
                                                                                                                                                {
                                                                                                                                                    skip=!setting.rH("AllowIdenticalRedirectURL");
                                                                                                                                                    if (!skip)
                                                                                                                                                    {
                                                                                                                                                        skip=!setting.t();
                                                                                                                                                        if (!skip)
                                                                                                                                                        {
                                                                                                                                                            return Constants.dhl + (allowIdenticalRedirectUrl).ToString();
                                                                                                                                                        }
                                                                                                                                                        allowIdenticalRedirectUrl = setting.C();
                                                                                                                                                    }
                                                                                                                                                    else 
                                                                                                                                                    {
                                                                                                                                                        skip=!setting.rH("ProxyAuthenticateAfterHeader");
                                                                                                                                                        if (!skip)
                                                                                                                                                        {
                                                                                                                                                            skip=!setting.t();
                                                                                                                                                            if (!skip)
                                                                                                                                                            {
                                                                                                                                                                return Constants.dhl + (proxyAuthenticateAfterHeader).ToString();
                                                                                                                                                            }
                                                                                                                                                            proxyAuthenticateAfterHeader = setting.C();
                                                                                                                                                        }
                                                                                                                                                        else 
                                                                                                                                                        {
                                                                                                                                                            // Reading this value sends two POST requests to the
                                                                                                                                                            // current URL and changes the post data and body.
                                                                                                                                                            skip=!setting.rH("SpnegoSecurityData") || !setting.t();
                                                                                                                                                            if (!skip)
                                                                                                                                                            {
                                                                                                                                                                return GetSpnegoSecurityData();
                                                                                                                                                            }
                                                                                                                                                            skip=!setting.rH("OtherHeaders");
                                                                                                                                                            if (!skip)
                                                                                                                                                            {
                                                                                                                                                                skip=!setting.t();
                                                                                                                                                                if (!skip)
                                                                                                                                                                {
                                                                                                                                                                    return Constants.dhl + GetOtherHeaders();
                                                                                                                                                                }
                                                                                                                                                                SetOtherHeaders(setting.R());
                                                                                                                                                            }
                                                                                                                                                            else 
                                                                                                                                                            {
                                                                                                                                                                // Names not listed here go to the base class, which
                                                                                                                                                                // handles or rejects them.
                                                                                                                                                                return base.GetSetting(setting);
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Constants.dhl;
        }

        public override void OnMessage(int code, string text)
        {
            if (events != null)
            {
                events.cB(code, text);
            }
        }

        public override void OnStatusLine(string version, int code, string description, string line)
        {
            if (events != null)
            {
                events.Uv(version, code, description);
            }
        }

        public override void OnStartTransfer(int direction, string text)
        {
            if (events != null)
            {
                events.ca(direction, text);
            }
        }

        public override void OnTransfer(int direction)
        {
            if (events != null)
            {
                events.rs(direction);
            }
        }

        public override void OnData(int direction, long bytes, byte[] data)
        {
            // The percentage comes from dkz[direction].vX: index 0 holds the upload total set
            // before sending, index 1 the download total from Content-Length. The result is passed
            // on through OnDataChunk, which subclasses can override.
            this.OnDataChunk(direction, bytes, dkz[direction].vX(bytes), data);
        }

        public virtual void OnDataChunk(int direction, long bytes, int percent, byte[] data)
        {
            if (events != null)
            {
                events.Q(direction, bytes, percent, data);
            }
        }

        public override void OnRawData(int direction, byte[] data)
        {
            // Capture sees exactly what passes through OnRawData, before the base class handles
            // it.
            if (RequestBuffer != null)
            {
                RequestBuffer.Up(data, 0, data.Length);
            }
            base.OnRawData(direction, data);
        }

        public override void OnComplete(int direction)
        {
            if (events != null)
            {
                events.rM(direction);
            }
        }

        public override void OnInfo(int code, string text)
        {
            if (events != null)
            {
                events.ck(code, text);
            }
        }

        //  Adds a received header; a header without a name continues the last one.
        public void AddHeader(string name, string value)
        {
            // A line with an empty name extends the last header when the count is within
            // maxHeaders or the limit is -1. A named header is added only while under the limit.
            // Headers over the limit are dropped, but OnHeaderAdded still fires for them.
            if (!(name.Length != 0 || (maxHeaders != -1 && Headers.t() > maxHeaders))) 
			{
                ((HttpHeader)Headers.q()).t(value);
            }
            else if (maxHeaders == - 1 || Headers.t() < maxHeaders) 
			{
                Headers.vU(new HttpHeader(name, value));
            }

            OnHeaderAdded(name, value);
        }

        public virtual void OnHeaderAdded(string name, string value)
        {
            if (events != null && ((Constants)this).t == null)
            {
                events.cM(name, value);
            }
        }

        public virtual void OnResponse(string version, int code, string description)
        {
            if (events != null)
            {
                events.Up(version, code, description);
            }
        }

        //  Adds the cookie to the list of cookies that will be sent upon the next request.
        public void AddCookie(HttpCookie cookie)
        {
            // A cookie equal to a stored one replaces it in place, so a server update does not
            // create duplicates. New cookies beyond maxCookies are dropped. The event is raised in
            // every case.
            int index = IndexOfCookie(cookie);
            if (index != - 1)
            {
                cookies.m(cookie, index);
            }
            else
            {
                if (maxCookies == - 1 || cookies.t() < maxCookies)
                {
                    cookies.vU(cookie);
                }
            }

            OnCookieReceived(cookie.t(), cookie.q(), cookie.V(), cookie.R(),
                cookie.C(), cookie.P());
        }

        public virtual void OnCookieReceived(string name, string value, string expires, string domain, string path, bool secure)
        {
            // Like OnHeaderAdded, this is suppressed while ((Constants)this).t is set, so no
            // cookie events come from a failed pass.
            if (events != null && ((Constants)this).t == null)
            {
                events.d(name, value, expires, domain, path, secure);
            }
        }

        public virtual void OnRedirect(string location, bool[] accept)
        {
            if (events != null)
            {
                // Without an events object accept stays true, so every redirect that
                // HandleRedirect allows is followed.
                events.cs(location, accept);
            }
        }

        internal static string Http10Version="1.0";
        /// <summary>
        /// SetHttpVersion values are compared with this exact text, and it is the initial
        /// httpVersion.
        /// </summary>
        internal static string Http11Version="1.1";
        internal static string ProxyHeaderPrefix="x-nsproxy-";
    }
}
