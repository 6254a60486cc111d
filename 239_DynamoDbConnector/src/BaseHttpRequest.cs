/*
 * Abstract HTTP request type that keeps every request setting in mutable fields and exposes most
 * of them through plain get and set methods. Each verb method writes a lowercase verb into Method,
 * may first replace Url, then calls the abstract Invoke and returns ReadBody. How a request is
 * sent and what is read back is therefore left entirely to a subclass's Invoke and Read methods.
 * Settings stay on the instance between calls, and Reset clears only part of them. GetPayload
 * chooses between the encoded Fields and FilePath when a body is needed.
 */
using System;
using System.IO;

namespace DynamoDbConnector
{
    /// <summary>
    /// Implements the IHttpRequest members itself and leaves Invoke and every Read method abstract.
    /// </summary>
    abstract class BaseHttpRequest : IHttpRequest
    {
        /// <summary>
        /// Url stays null until SetUrl or a url-taking verb method sets it, and the url-less verb
        /// forms send to whatever is already stored here.
        /// </summary>
        protected internal string Url = null;
        /// <summary>
        /// Headers, Parameters, Fields, Form and Query start as empty ConnectionInfo objects, so
        /// callers can add to them at once without a null check.
        /// </summary>
        protected internal ConnectionInfo Headers = new ConnectionInfo();
        protected internal string[] Accept = null;
        protected internal string[] Cookies = null;
        protected internal string[] Files = null;
        protected internal string ContentType = null;
        protected internal string UserAgent = null;
        protected internal string Prefix = "";
        protected internal string Suffix = "";
        protected internal string Boundary = "";
        protected internal string Separator = "";
        protected internal string Proxy = null;
        protected internal string FollowRedirects = "false";
        protected internal int ConnectionLimit = -1;
        protected internal string Host = null;
        protected internal string Origin = null;
        protected internal string Referrer = null;
        protected internal string Cookie = null;
        protected internal string Compression = "auto";
        protected internal string Authorization = null;
        protected internal int BufferSize = -1;
        protected internal string Realm = null;
        protected internal string Username = null;
        protected internal string Password = null;
        protected internal ConnectionInfo Parameters = new ConnectionInfo();
        protected internal int Timeout = 60;
        protected internal string ProxyAddress = null;
        protected internal string FilePath = null;
        protected internal string Body = null;
        protected internal string Method = null;
        protected internal string Payload = null;
        protected internal byte[] BodyBytes = null;
        protected internal bool KeepAlive = true;
        protected internal ConnectionInfo Form = new ConnectionInfo();
        protected internal ConnectionInfo Query = new ConnectionInfo();
        /// <summary>
        /// Data and ResponseBytes start as zero-length arrays rather than null, unlike BodyBytes
        /// and Content.
        /// </summary>
        protected internal byte[] Data = new byte[0];
        protected internal byte[] ResponseBytes = new byte[0];
        protected internal ConnectionInfo Fields = new ConnectionInfo();
        protected internal string MimeType = null;
        protected internal byte[] Content = null;
        /// <summary>
        /// The default matches what SetHttpVersion stores when it is given null.
        /// </summary>
        protected internal string HttpVersion = "1.1";
        protected internal string Protocol = "URL";
        protected internal string Scheme = null;
        protected internal bool Secure = true;
        protected internal string Charset = "utf-8";
        protected internal string Locale = null;
        protected internal string Scope = "";
        protected internal string Path = "";
        protected internal string Domain = null;
        protected internal ResponseHandler Handler = null;
        protected internal string Identity = null;
        protected internal int Retries = 1;
        protected internal string Tag = null;
        protected internal string Label = null;
        protected internal bool Async = false;

        /// <summary>
        /// Context has no initializer, so as a reference field it is null until something assigns
        /// it.
        /// </summary>
        protected internal ConnectorContext Context;

        #region public
        /// <summary>
        /// Every verb method calls this after setting Method, and possibly Url, and before
        /// ReadBody, so an implementation sees a lowercase verb such as get, head or upload.
        /// </summary>
        protected internal abstract void Invoke();

        public abstract void SetFormField(string name, string value);

        public abstract string ReadText();

        public abstract string ReadRawText();

        public abstract int ReadStatusCode();

        public abstract string ReadContentType();

        public abstract string ReadBody();

        public abstract byte[] ReadBytes();

        public abstract Stream ReadStream();

        /// <summary>
        /// Joins each entry as key=value with an &amp; between pairs; keys a and b give
        /// a=…&amp;b=…, and an empty ConnectionInfo gives an empty string.
        /// </summary>
        protected internal string EncodeParameters(ConnectionInfo parameters)
        {
            JsonBuffer builder = new JsonBuffer();

            PropertyEnumerator keys = parameters.y();
            while (keys.LB())
            {
                string key = (string)keys.Lc();

                // The & is appended only when builder.k() is positive, so no separator comes
                // before the first pair.
                if (builder.k() > 0)
                    builder.Lh("&");

                builder.Lh(key);
                builder.Lh("=");
                // Only the value is passed through ApiHelper.yb; the key is appended exactly as it
                // stands.
                builder.Lh(ApiHelper.yb((string)parameters.P((object)key)));
            }

            string result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Fields is what GetPayload encodes when no file path is set, so adding a field has no
        /// effect on the payload once FilePath is non-empty.
        /// </summary>
        public void AddField(string name, string value)
        {
            Fields.q(name, value);
        }

        public void SetHandler(ResponseHandler handler)
        {
            Handler = handler;
        }

        #region IHttpRequest Members

        public void AddHeader(string key, string value)
        {
            Headers.q(key, value);
        }

        /// <summary>
        /// Keeps the current Url; Method must be written before Invoke because Invoke runs with
        /// whatever verb is stored at that moment.
        /// </summary>
        public string Get()
        {
            Method = "get";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        /// <summary>
        /// The url given here stays in Url after the call, so a following url-less verb goes to the
        /// same address.
        /// </summary>
        public string GetFrom(string url)
        {
            this.Url = url;
            Method = "get";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        public string Post()
        {
            Method = "post";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        public string PostTo(string url)
        {
            this.Url = url;
            Method = "post";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        public string Put()
        {
            Method = "put";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        public string PutTo(string url)
        {
            this.Url = url;
            Method = "put";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        public string Delete()
        {
            Method = "delete";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        public string DeleteFrom(string url)
        {
            this.Url = url;
            Method = "delete";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        /// <summary>
        /// Head takes the same path as the other verbs and also returns ReadBody.
        /// </summary>
        public string Head()
        {
            Method = "head";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        public string HeadFrom(string url)
        {
            this.Url = url;
            Method = "head";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        /// <summary>
        /// Upload has no url-less form, and it is the only verb method that sets Method to upload.
        /// </summary>
        public string UploadTo(string url)
        {
            this.Url = url;
            Method = "upload";
            Invoke();

            string result = this.ReadBody();

            return result;
        }

        /// <summary>
        /// Only headers, accept and cookie lists, parameters, fields and the file path are cleared;
        /// Url, Method, credentials, body, timeout and every other setting survive a Reset.
        /// </summary>
        public void Reset()
        {
            Headers = new ConnectionInfo();
            Accept = null;
            Cookies = null;
            Parameters = new ConnectionInfo();
            FilePath = null;
            Fields = new ConnectionInfo();
        }

        public ConnectionInfo GetForm()
        {
            ConnectionInfo value = this.Form;

            return value;
        }

        public ConnectionInfo GetQuery()
        {
            ConnectionInfo value = this.Query;

            return value;
        }

        public string GetScope()
        {
            string value = this.Scope;

            return value;
        }

        public string GetPath()
        {
            string value = this.Path;

            return value;
        }

        public string GetHttpVersion()
        {
            string value = this.HttpVersion;

            return value;
        }

        /// <summary>
        /// Accepts only exact strings: null or 1.1 gives 1.1, and 1.0 or 1 gives 1.0; anything
        /// else, such as 2 or 1.10, throws ServiceException and leaves HttpVersion unchanged.
        /// </summary>
        public void SetHttpVersion(string value)
        {
            if (value == null)
            {
                this.HttpVersion = "1.1";
            }
            else if (value.Equals("1.0") || value.Equals("1"))
            {
                this.HttpVersion = "1.0";
            }
            else if (value.Equals("1.1"))
            {
                this.HttpVersion = "1.1";
            }
            else
            {
                throw new ServiceException("Unknown HTTP Protocol version: " + value);
            }
        }

        public string GetUrl()
        {
            string value = this.Url;

            return value;
        }

        public void SetUrl(string value)
        {
            this.Url = value;
        }

        /// <summary>
        /// Replaces the whole Headers object with the caller's instance, so later AddHeader calls
        /// go into that instance; null is not rejected here.
        /// </summary>
        public void SetHeaders(ConnectionInfo value)
        {
            this.Headers = value;
        }

        public ConnectionInfo GetHeaders()
        {
            ConnectionInfo value = this.Headers;

            return value;
        }

        public string GetContentType()
        {
            string value = this.ContentType;

            return value;
        }

        public void SetContentType(string value)
        {
            this.ContentType = value;
        }

        public string GetUserAgent()
        {
            string value = this.UserAgent;

            return value;
        }

        public void SetUserAgent(string value)
        {
            this.UserAgent = value;
        }

        public string GetPrefix()
        {
            string value = this.Prefix;

            return value;
        }

        public void SetPrefix(string value)
        {
            this.Prefix = value;
        }

        public string GetProxy()
        {
            string value = this.Proxy;

            return value;
        }

        public void SetProxy(string value)
        {
            this.Proxy = value;
        }

        public void SetConnectionLimit(int value)
        {
            this.ConnectionLimit = value;
        }

        public int GetConnectionLimit()
        {
            int value = this.ConnectionLimit;

            return value;
        }

        public void SetHost(string value)
        {
            this.Host = value;
        }

        public string GetHost()
        {
            string value = this.Host;

            return value;
        }

        public void SetOrigin(string value)
        {
            this.Origin = value;
        }

        public string GetOrigin()
        {
            string value = this.Origin;

            return value;
        }

        public void SetReferrer(string value)
        {
            this.Referrer = value;
        }

        public string GetReferrer()
        {
            string value = this.Referrer;

            return value;
        }

        public void SetCookie(string value)
        {
            this.Cookie = value;
        }

        public string GetCookie()
        {
            string value = this.Cookie;

            return value;
        }

        public void SetCompression(string value)
        {
            this.Compression = value;
        }

        public string GetCompression()
        {
            string value = this.Compression;

            return value;
        }

        public void SetAuthorization(string value)
        {
            this.Authorization = value;
        }

        public string GetAuthorization()
        {
            string value = this.Authorization;

            return value;
        }

        public void SetBufferSize(int value)
        {
            this.BufferSize = value;
        }

        public int GetBufferSize()
        {
            int value = this.BufferSize;

            return value;
        }

        public void SetRealm(string value)
        {
            this.Realm = value;
        }

        public string GetRealm()
        {
            string value = this.Realm;

            return value;
        }

        public void SetUsername(string value)
        {
            this.Username = value;
        }

        public string GetUsername()
        {
            string value = this.Username;

            return value;
        }

        public string GetPassword()
        {
            string value = this.Password;

            return value;
        }

        public void SetPassword(string value)
        {
            this.Password = value;
        }

        public ConnectionInfo GetParameters()
        {
            ConnectionInfo value = this.Parameters;

            return value;
        }

        public void SetParameters(ConnectionInfo value)
        {
            this.Parameters = value;
        }

        /// <summary>
        /// Adds to whichever Parameters object is current, which SetParameters or Reset may already
        /// have replaced.
        /// </summary>
        public void AddParameter(string name, string value)
        {
            this.Parameters.q(name, value);
        }

        public int GetTimeout()
        {
            int value = this.Timeout;

            return value;
        }

        public void SetTimeout(int value)
        {
            this.Timeout = value;
        }

        /// <summary>
        /// ProxyAddress has no setter in this class, so it keeps its null default unless code
        /// elsewhere assigns the field.
        /// </summary>
        public string GetProxyAddress()
        {
            string value = this.ProxyAddress;

            return value;
        }

        public string GetFilePath()
        {
            string value = this.FilePath;

            return value;
        }

        public void SetFile(string value)
        {
            SetFileLocation(value);
        }

        /// <summary>
        /// When FilePath is null or empty and Fields.P() is above zero, the payload is
        /// EncodeParameters(Fields); in every other case FilePath itself is returned, which may be
        /// null or empty.
        /// </summary>
        public string GetPayload()
        {
            string value;
            if ((this.FilePath == null || this.FilePath.Equals("")) && (this.Fields.P() > 0))
            {
                value = this.EncodeParameters(this.Fields);
            }
            else
            {
                value = this.FilePath;
            }

            return value;
        }

        public void SetFileLocation(string value)
        {
            if (!ApiHelper.yP(value))
            {
                if (value.StartsWith("file://"))
                {
                    this.FilePath = ApiHelper.P(StringUtil.v(value, "file://".Length));
                }
                else
                {
                    this.FilePath = value;
                }
            }
        }

        public void SetBody(string value)
        {
            this.Body = value;
        }

        public string GetBody()
        {
            string value = this.Body;

            return value;
        }

        public bool GetKeepAlive()
        {
            bool value = this.KeepAlive;

            return value;
        }

        public void SetKeepAlive(bool value)
        {
            this.KeepAlive = value;
        }

        public string GetLocale()
        {
            string value = this.Locale;

            return value;
        }

        public void SetLocale(string value)
        {
            this.Locale = value;
        }
        #endregion
        #endregion

    }
}
