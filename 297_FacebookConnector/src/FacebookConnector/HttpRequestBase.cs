/*
 * Abstract base for an HTTP request whose settings live in protected fields. LoadRequest fills
 * them from an IOperationContext's named inputs, and the many setters can change them afterwards.
 * Each verb method (Get, Post, Put, Delete, Head, Upload) stores the verb in Method and may
 * replace Url. It then calls the abstract Execute and returns GetResponseString, so a subclass
 * does the transport and reads these fields. BuildBody decides whether the body is RawBody or the
 * form-encoded PostFields.
 */
using System;
using System.IO;

namespace FacebookConnector
{
	abstract class HttpRequestBase: IHttpRequest
	{
		/// <summary>
		/// The context the request was loaded from. It stays null when the parameterless
		/// constructor is used and LoadRequest is never called.
		/// </summary>
		protected internal IOperationContext Request;
		protected internal abstract void Execute();
		public abstract void SetFormField(String name, String value);
		public abstract String GetResponseText();
		public abstract String GetStatusLine();
		public abstract int GetStatusCode();
		public abstract String GetErrorMessage();
		public abstract String GetResponseString();
		public abstract byte[] GetResponseBytes();
		public abstract Stream GetResponseStream();

		// Parameter variables
		protected internal String Url;		// HTTP URL address to connect to.
		/// <summary>
		/// Filled by LoadRequest from header:name/header:value pairs and by AddHeader. Reset and
		/// SetHeaders replace the whole collection.
		/// </summary>
		protected internal ParamCollection Headers = new ParamCollection();		// HTTP headers as name/value pairs.
		/// <summary>
		/// HeaderNames and HeaderValues are parallel arrays of equal length, built only by
		/// LoadRequest. SetHeaders and AddHeader do not update them.
		/// </summary>
		protected internal String[] HeaderNames;		// HTTP header names.
		protected internal String[] HeaderValues;		// HTTP header values.
		protected internal String[] Attachments;
		protected internal String UserName;		// username to authenticate.
		protected internal String Password;		// password to authenticate.
		protected internal String BodyText = "";
		protected internal String KerberosServicePrincipal = "";
		protected internal String KerberosRealm = "";
		protected internal String KerberosKdc = "";
		protected internal String ProxyHost = null;
		/// <summary>
		/// Kept as a lower-case string. LoadRequest turns an empty input into "false".
		/// </summary>
		protected internal String IgnoreCertErrors = "false";
		/// <summary>
		/// Stays -1 unless LoadRequest reads a proxy port or SetProxyPort is called.
		/// </summary>
		protected internal int ProxyPort = -1;
		protected internal String ProxyUser = null;
		protected internal String ProxyPassword = null;
		protected internal String ClientCertPath = null;
		protected internal String ClientCertPassword = null;
		protected internal String Compression = "auto";
		protected internal String Authorization = null;
		protected internal int MaxRedirects = -1;
		protected internal String AcceptHeader = null;
		protected internal String Range = null;
		protected internal String CacheControl = null;


		protected internal ParamCollection CookieJar = new ParamCollection();
		/// <summary>
		/// The default of 60 is replaced only when the timeout input is non-empty.
		/// </summary>
		protected internal int TimeoutSeconds = 60;
		protected internal String ContentType = null;
		protected internal String RawBody = null;
		protected internal String IfModifiedSince = null;
		protected internal String Method = null;
		protected internal String AcceptType;
		protected internal byte[] BodyBytes = null;
		protected internal bool FollowRedirects = true;
		protected internal ParamCollection QueryParams = new ParamCollection();
		protected internal ParamCollection FormParams = new ParamCollection();
		/// <summary>
		/// Both byte buffers start as empty arrays rather than null.
		/// </summary>
		protected internal byte[] RequestBytes = new byte[0];
		protected internal byte[] ResponseBytes = new byte[0];
		protected internal ParamCollection PostFields = new ParamCollection();			// Values that are sent outside the URL
		protected internal String MultipartBoundary = null;
		protected internal byte[] UploadBytes = null;
		protected internal String HttpVersion = "1.1";	// version of HTTP protocol to use.
		protected internal String EncodingType = "URL";
		protected internal String RecordFile = null;
		protected internal bool KeepAlive = true;
		protected internal String CharSet = ConnectorHelpers.DefaultCharSet;
		protected internal String Referer = null;
		protected internal String UserAgent = "";
		protected internal String AppName = "";
		protected internal String PrivateKey = null;
		protected internal IResponseCallback Callback = null;
		protected internal String LogFile = null;
		protected internal int Verbosity = 1;
		protected internal String ConnectionId = null;
        protected internal String SuffixTag = null;
		protected internal bool UseManagedSecurityApi = false;

		/// <summary>
		/// Leaves Request null and every field at its default, so the caller must at least set Url
		/// before a verb method runs.
		/// </summary>
		public HttpRequestBase()
		{

		}

		public HttpRequestBase(IOperationContext context)
		{
			// LoadRequest assigns Request again, so this assignment just makes the context
			// available before loading starts.
			Request = context;
			LoadRequest(context);
		}

		/// <summary>
		/// Joins the pairs as key=value with "&amp;" between them. Only values are URL-encoded, and
		/// keys go in as they are. Pairs {a:"1", b:"2"} give "a=1&amp;b=2", and an empty collection
		/// gives "". Each value is cast to string, so a non-string value throws
		/// InvalidCastException.
		/// </summary>
		protected internal String BuildQueryString(ParamCollection parameters)
		{
			LineBuilder builder = new LineBuilder();
			IParamEnumerator keys = parameters.GetKeys();
			while (keys.HasNext())
			{
				String key = (String) keys.Next();
                if (builder.GetLength() > 0)
                {
                    builder.Append("&");
                }
                builder.Append(key);
                builder.Append("=");
                builder.Append(ConnectorHelpers.UrlEncode((string)parameters.Get(key)));
			}
		    string result = builder.GetText();
			return result ;
		}

		/// <summary>
		/// Reads each field from its named input, in order. Because the URL check comes first, a
		/// bad scheme throws before any other field is set.
		/// </summary>
		protected internal void LoadRequest(IOperationContext context)
		{
			Request = context;
			Url = context.GetInput("url");	
			// The scheme check ignores case, and a null url skips it entirely.
			if (Url != null && !Url.ToLower().StartsWith("http://") && !Url.ToLower().StartsWith("https://"))
			{
				throw new ApiException("The url must begin with http:// or https://");
			}
			UserName = context.GetInput("user");
			Password = context.GetInput("password");
			BodyText = context.GetInput("");
			KerberosServicePrincipal = context.GetInput("kerberosspn");
			KerberosRealm = context.GetInput("kerberosrealm");
			KerberosKdc = context.GetInput("kerberoskdc");

			// Setup cookies.
			String[] cookieNames = Request.GetInputs()
                .FindNames("cookie:*");
		    if (cookieNames != null)
			{
				for (int i = 0; i < cookieNames.Length; i++)
				{
					String cookieName = cookieNames[i];
					// An input named "cookie:session" is stored in the jar under "session".
					CookieJar.Add(StringUtil.SubstringFrom(cookieName, "cookie:".Length), Request.GetInput(cookieName));
				}
			}

			if (context.GetInputCount(CommonInfoXml.AttachmentInput) > 0)
			{
				// Attachments is sized by the number of values of the attachment input, and each
				// value is read by its position.
				int attachmentCount = context.GetInputs()
                    .CountValues(CommonInfoXml.AttachmentInput);
				Attachments = new String[attachmentCount];
				for (int i = 0; i < attachmentCount; i++)
				{
					Attachments[i] = context.GetInputAt(CommonInfoXml.AttachmentInput, i);
				}
			}

			RecordFile = context.GetInput("recordtofile");

			if (context.GetInputCount("header:name") > 0)
			{
				int nameCount = context.GetInputs()
                    .CountValues("header:name");
				int valueCount = context.GetInputCount("header:value");
				// Names and values are counted separately, so 2 header:name inputs with 1
				// header:value throw here before anything is added.
				if (nameCount != valueCount)
				{
					throw new ApiException("Mismatch between header:name and header:value parameters");
				}
				HeaderNames = new String[nameCount];
				HeaderValues = new String[valueCount];

				for (int i = 0; i < nameCount; i++)
				{
					String headerName = context.GetInputAt("header:name", i);
					String headerValue = context.GetInputAt("header:value", i);
					HeaderNames[i] = headerName;
					HeaderValues[i] = headerValue;
					Headers.Add(headerName, headerValue);
				}
			}

			string timeout = context.GetInput(CommonInfoXml.TimeoutInput);
			if (!ConnectorHelpers.IsEmpty(timeout))
			{
				// The timeout is parsed only when given. Otherwise TimeoutSeconds keeps 60.
				TimeoutSeconds = ConnectorHelpers.GetInt(context, CommonInfoXml.TimeoutInput, "http");
			}

			ProxyHost = context.GetInput(CommonInfoXml.ProxyHostInput);
			IgnoreCertErrors = context.GetInput(CommonInfoXml.IgnoreCertErrorsInput);
			if (ConnectorHelpers.IsEmpty(IgnoreCertErrors))
			{
				IgnoreCertErrors = "false";
			}
			else
			{
				// Lower-casing here makes the "true" comparison below work for any case, such as
				// "TRUE".
				IgnoreCertErrors = IgnoreCertErrors.ToLower();
			}

			// Proxy port and credentials, client certificate and compression are read only when a
			// proxy host is given and IgnoreCertErrors is not "true". Otherwise they keep their
			// defaults.
			if (!ConnectorHelpers.IsEmpty(ProxyHost) && !IgnoreCertErrors.Equals("true"))
			{
				ProxyPort = ConnectorHelpers.GetInt(context, CommonInfoXml.ProxyPortInput, "http");
				ProxyUser = context.GetInput(CommonInfoXml.ProxyUserInput);
				ProxyPassword = context.GetInput(CommonInfoXml.ProxyPasswordInput);
				ClientCertPassword = context.GetInput(CommonInfoXml.ClientCertPasswordInput);
				ClientCertPath = context.GetInput(CommonInfoXml.ClientCertPathInput);
				string compression = context.GetInput(CommonInfoXml.CompressionInput);
				// A missing compression input keeps the default "auto".
				if (compression != null)
				{
					Compression = compression;
				}
			}

			String authorization = context.GetInput(CommonInfoXml.AuthorizationInput);

			// Authorization is stored even when empty. Max redirects, Accept, Range and
			// Cache-Control are read only when it is non-empty.
			SetAuthorization(authorization);
			if (!ConnectorHelpers.IsEmpty(authorization))
			{
				SetMaxRedirects(ConnectorHelpers.GetInt(context, CommonInfoXml.MaxRedirectsInput, "http"));
				SetAcceptHeader(context.GetInput(CommonInfoXml.AcceptHeaderInput));
				SetRange(context.GetInput(CommonInfoXml.RangeInput));
				SetCacheControl(context.GetInput(CommonInfoXml.CacheControlInput));
			}

			Method = context.GetInput("method");
			String followRedirects = context.GetInput("followredirects");
			// An empty followredirects input means true, and anything else goes through
			// BoolParser.
			if (ConnectorHelpers.IsEmpty(followRedirects))
			{
				FollowRedirects = true;
			}
			else
			{
				FollowRedirects = BoolParser.Parse(context.GetInput("followredirects"));
			}

			IfModifiedSince = context.GetInput("ifmodifiedsince");
			ContentType = context.GetInput("contenttype");
			SetData(context.GetInput("data"));
			// SetHttpVersion maps null to "1.1" and throws ApiException for any value other than
			// "1.0", "1" or "1.1".
			SetHttpVersion(context.GetInput(""));
			EncodingType = context.GetInput("enctype");

			// An empty enctype falls back to "URL".
			if (ConnectorHelpers.IsEmpty(EncodingType))
			{
				EncodingType = "URL";
			}

			String referer = context.GetInput("referer");
			if (!ConnectorHelpers.IsEmpty(referer))
			{
				Referer = referer;
			}

			String charSet = context.GetInput("charset");
			if (!ConnectorHelpers.IsEmpty(charSet))
			{
				CharSet = charSet;
			}

			// logfile and connectionid are read only when a verbosity input is present.
			if (!ConnectorHelpers.IsEmpty(context.GetInput("verbosity")))
			{
				LogFile = context.GetInput("logfile");
				Verbosity = ConnectorHelpers.ToInt(context.GetInput("verbosity"), 1);
				ConnectionId = context.GetInput("connectionid");
			}

			UseManagedSecurityApi = ConnectorHelpers.ToBool(context.GetInput("UseManagedSecurityAPI"), false);
		}

		public void SetRecordFile(String path)
		{
			RecordFile = path;
		}
		public void SetLogFile(String path)
		{
			LogFile = path;
		}
		/// <summary>
		/// PostFields become the form-encoded body in BuildBody, but only when RawBody is empty.
		/// </summary>
		public void AddPostField(String name, String value)
		{
			PostFields.Add(name, value);
		}
		public void SetCallback(IResponseCallback callback)
		{
			Callback = callback;
		}
		public void AddHeader(String name, String value)
		{
			Headers.Add(name, value);
		}
		/// <summary>
		/// Every verb method follows the same sequence: set Method in lower case, Execute, return
		/// GetResponseString. The overloads that take a url overwrite Url first, and that value
		/// stays in place for later calls.
		/// </summary>
		public String Get()
		{
			Method = "get";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Get(String url)
		{
			Url = url;
			Method = "get";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Post()
		{
			Method = "post";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Post(String url)
		{
			Url = url;
			Method = "post";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Put()
		{
			Method = "put";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Put(String url)
		{
			Url = url;
			Method = "put";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Delete()
		{
			Method = "delete";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Delete(String url)
		{
			Url = url;
			Method = "delete";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Head()
		{
			Method = "head";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Head(String url)
		{
			Url = url;
			Method = "head";
			Execute();
			String result = GetResponseString();
			return result;
		}

		public String Upload(String url)
		{
			Url = url;
			// "upload" is not an HTTP verb. It is passed to Execute in Method, and this is the
			// only verb without a url-less overload.
			Method = "upload";
			Execute();
			String result = GetResponseString();
			return result;
		}

		/// <summary>
		/// Clears only headers, cookies, the raw body and post fields. Url, credentials, proxy,
		/// timeout, BodyText and the query and form parameter collections survive.
		/// </summary>
		public void Reset()
		{
			Headers = new ParamCollection();
			HeaderNames = null;
			HeaderValues = null;
			CookieJar = new ParamCollection();
			RawBody = null;
			PostFields = new ParamCollection();
		}

		public ParamCollection GetQueryParams()
		{
			ParamCollection result = QueryParams;
			return result;
		}

		public ParamCollection GetFormParams()
		{
			ParamCollection result = FormParams;
			return result;
		}

		public String GetUserAgent()
		{
			String result = UserAgent;
			return result;
		}

		public String GetAppName()
		{
			String result = AppName;
			return result;
		}
		public String GetHttpVersion()
		{
			String result = HttpVersion;
			return result;
		}

		/// <summary>
		/// Accepts null (giving "1.1"), "1" or "1.0" (giving "1.0") and "1.1". Anything else, such
		/// as "2", throws ApiException.
		/// </summary>
		public void SetHttpVersion(String version)
		{
			if (version == null)
			{
				HttpVersion = "1.1";
			}
			else if (version.Equals("1.0") || version.Equals("1"))
			{
				HttpVersion = "1.0";
			}
			else if (version.Equals("1.1"))
			{
				HttpVersion = "1.1";
			}
			else
			{
				throw new ApiException("Unknown HTTP Protocol version: " + version);
			}
		}

		public String GetUrl()
		{
			String result = Url;
			return result;
		}

		public void SetUrl(String url)
		{
			Url = url;
		}

		/// <summary>
		/// Replaces the collection reference, so later AddHeader calls modify the caller's
		/// collection.
		/// </summary>
		public void SetHeaders(ParamCollection headers)
		{
			Headers = headers;
		}

		public ParamCollection GetHeaders()
		{
			ParamCollection result = Headers;
			return result;
		}

		public String GetUserName()
		{
			String result = UserName;
			return result;
		}

		public void SetUserName(String userName)
		{
			UserName = userName;
		}
		public String GetPassword()
		{
			String result = Password;
			return result;
		}

		public void SetPassword(String password)
		{
			Password = password;
		}

		public String GetBodyText()
		{
			String result = BodyText;
			return result;
		}

		public void SetBodyText(String text)
		{
			BodyText = text;
		}
		public String GetProxyHost()
		{
			String result = ProxyHost;
			return result;
		}

		public void SetProxyHost(String host)
		{
			ProxyHost = host;
		}
		public void SetProxyPort(int port)
		{
			ProxyPort = port;
		}

		public int GetProxyPort()
		{
			int result = ProxyPort;
			return result;
		}

		public void SetProxyUser(String user)
		{
			ProxyUser = user;
		}
		public String GetProxyUser()
		{
			String result = ProxyUser;
			return result;
		}
		public void SetProxyPassword(String password)
		{
			ProxyPassword = password;
		}
		public String GetProxyPassword()
		{
			String result = ProxyPassword;
			return result;
		}
		public void SetClientCertPath(String path)
		{
			ClientCertPath = path;
		}
		public String GetClientCertPath()
		{
			String result = ClientCertPath;
			return result;
		}

		public void SetClientCertPassword(String password)
		{
			ClientCertPassword = password;
		}
		public String GetClientCertPassword()
		{
			String result = ClientCertPassword;
			return result;
		}
		public void SetCompression(String compression)
		{
			Compression = compression;
		}

		public String GetCompression()
		{
			String result = Compression;
			return result;
		}

		public void SetAuthorization(String authorization)
		{
			Authorization = authorization;
		}

		public String GetAuthorization()
		{
			String result = Authorization;
			return result;
		}
		public void SetMaxRedirects(int count)
		{
			MaxRedirects = count;
		}

		public int GetMaxRedirects()
		{
			int result = MaxRedirects;
			return result;
		}

		public void SetAcceptHeader(String accept)
		{
			AcceptHeader = accept;
		}
		public String GetAcceptHeader()
		{
			String result = AcceptHeader;
			return result;
		}
		public void SetRange(String range)
		{
			Range = range;
		}

		public String GetRange()
		{
			String result = Range;
			return result;
		}

		public String GetCacheControl()
		{
			String result = CacheControl;
			return result;
		}

		public void SetCacheControl(string cacheControl)
		{
			CacheControl = cacheControl;
		}

		public ParamCollection GetCookieJar()
		{
			ParamCollection result = CookieJar;
			return result;
		}

		/// <summary>
		/// Replaces the jar reference, so later AddCookie calls add to the caller's collection.
		/// </summary>
		public void SetCookieJar(ParamCollection cookies)
		{
			CookieJar = cookies;
		}

		public void AddCookie(String name, String value)
		{
			CookieJar.Add(name, value);
		}

		public int GetTimeoutSeconds()
		{
			int result = TimeoutSeconds;
			return result;
		}

		public void SetTimeoutSeconds(int seconds)
		{
			TimeoutSeconds = seconds;
		}

		public String GetContentType()
		{
			String result = ContentType;
			return result;
		}

		public void SetContentType(String contentType)
		{
			ContentType = contentType;
		}

		public String GetRawBody()
		{
			String result = RawBody;
			return result;
		}

		public void SetRawBody(string data)
		{
			SetData(data);
		}

		/// <summary>
		/// A non-empty RawBody wins over PostFields. With no post fields RawBody is returned as it
		/// is, even if null. RawBody null with PostFields {a:"1"} gives "a=1", while RawBody "x"
		/// gives "x" whatever the fields hold.
		/// </summary>
		public String BuildBody()
		{
			String body;
			if ((RawBody != null && !RawBody.Equals("")) || !(PostFields.GetCount() > 0))
			{
				body = RawBody;
			}
			else
			{
				body = BuildQueryString(PostFields);
			}
			return body;
		}

		public void SetData(String data)
		{
			if (!ConnectorHelpers.IsEmpty(data))
			{
				if (data.StartsWith("file://"))
				{
					RawBody = ConnectorHelpers.ReadFile(StringUtil.SubstringFrom(data, "file://".Length));
				}
				else
				{
					RawBody = data;
				}
			}
		}
		public void SetIfModifiedSince(String value)
		{
			IfModifiedSince = value;
		}
		public String GetIfModifiedSince()
		{
			String result = IfModifiedSince;
			return result;
		}

		public bool GetFollowRedirects()
		{
			bool result = FollowRedirects;
			return result;
		}

		public void SetFollowRedirects(Boolean follow)
		{
			FollowRedirects = follow;
		}

		public String GetReferer()
		{
			String result = Referer;
			return result;
		}

		public void SetReferer(String referer)
		{
			Referer = referer;
		}
        public void SetSuffixTag(string tag)
        {
            SuffixTag = tag;
        }

    }
}
