/*
 * Runs HTTP requests whose response text is fed into a ContentSession, exposes that session's
 * results and settings, and forwards parse events to the owner when the owner implements
 * IEventListener. SendGet, SendPost and SendPut all go through SendRequest, which can reject a
 * response whose content type lacks json and then passes the response text to ProcessResponse;
 * SendContent feeds caller-supplied text the same way. ProcessResponse throws when a configured
 * error marker is found in the session. GetOption reads and writes the named settings as strings.
 */
using System;
namespace SqlFunctions
{
	internal class JsonHttpClient : HttpClientBase, IWebClient
	{
		private bool requireJsonContentType;
		private ContentSession session;
		private IEventListener listener;
		private string errorMarker;
		private bool supportStreamingInput;
		/// <summary>
		/// The session shares the base's SyncRoot. An Asn1Exception from InitializeDefaults is
		/// swallowed, so construction succeeds with whatever defaults were applied before the
		/// failure.
		/// </summary>
		public JsonHttpClient(object owner, object context) : base(owner, context)
		{
			this.requireJsonContentType = false;
			this.supportStreamingInput = false;
			if (owner is IEventListener)
			{
				this.listener = (IEventListener)owner;
			}
			this.session = new ContentSession(this, this.SyncRoot);
			try
			{
				this.InitializeDefaults();
			}
			catch (Asn1Exception)
			{
			}
		}
		public override void ReleaseResources(bool disposing)
		{
			if (this.session != null)
			{
				this.session.Dispose();
			}
			base.ReleaseResources(disposing);
		}
		/// <summary>
		/// Reports the RequireJSONContentType option.
		/// </summary>
		public bool IsJsonContentTypeRequired()
		{
			bool result = this.requireJsonContentType;
			return result;
		}
		public void SetJsonContentTypeRequired(bool value)
		{
			this.requireJsonContentType = value;
		}
		/// <summary>
		/// For each recognized name, a true fa() returns the current value as text; otherwise the
		/// option's value is applied and an empty string is returned. Unknown names go to the base.
		/// </summary>
		protected internal override string GetOption(BindingContext option)
		{
			if (option.@or("CacheContent"))
			{
				if (option.fa())
				{
					return "" + this.session.fp();
				}
				this.session.os(Convert.ToBoolean(option.fb()));
			}
			else if (option.@or("RequireJSONContentType"))
			{
				if (option.fa())
				{
					return "" + this.IsJsonContentTypeRequired();
				}
				this.SetJsonContentTypeRequired(Convert.ToBoolean(option.fb()));
			}
			else if (option.@or("ReturnRawString"))
			{
				if (option.fa())
				{
					return "" + !this.session.fQ();
				}
				this.session.od(!Convert.ToBoolean(option.fb()));
			}
			else if (option.@or("AttachedFile"))
			{
				if (option.fa())
				{
					return ((ContentBase)this).sQ();
				}
				((ContentBase)this).dM(Convert.ToString(option.fQ()));
			}
			else if (option.@or("IgnoreExtraChars"))
			{
				if (option.fa())
				{
					return "" + this.session.fT();
				}
				this.session.of(Convert.ToString(option.fb()));
			}
			else if (option.@or("SupportStreamingInput"))
			{
				if (option.fa())
				{
					return "" + this.supportStreamingInput;
				}
				this.supportStreamingInput = Convert.ToBoolean(option.fb());
			}
			else if (option.@or("FireEventsOnBrackets"))
			{
				if (option.fa())
				{
					return "" + this.session.fb();
				}
				this.session.oo(Convert.ToString(option.fb()));
			}
			else
			{
				return base.GetOption(option);
			}
			return "";
		}
		/// <summary>
		/// Clears the error marker, so ProcessResponse skips the marker check until SetDelimiter
		/// sets one.
		/// </summary>
		public void InitializeDefaults()
		{
			this.fX(-1L);
			this.errorMarker = "";
			this.fr(CryptoConfigBase.EmptyBytes);
			this.dZ(4);
			this.fs("text/xml");
			this.session.fu();
		}
		/// <summary>
		/// With SupportStreamingInput on, the session is not reset, so successive SendContent calls
		/// feed one session; with it off, each call starts fresh.
		/// </summary>
		public void SendContent(string content)
		{
			this.ProcessResponse(content, !this.supportStreamingInput);
		}
		public override void SendGet(string url)
		{
			this.SendRequest(1, url);
		}
		public override void SendPost(string url)
		{
			this.SendRequest(2, url);
		}
		public override void SendPut(string url)
		{
			this.SendRequest(5, url);
		}
		private void SendRequest(int method, string url)
		{
			this.fl(url);
			this.dZ(method);
			// The content-type check runs after the URL and method code are handed to the base and
			// before the response text is read. A mismatch throws an Asn1Exception with code 10232
			// that names the reported type.
			if (this.IsJsonContentTypeRequired())
			{
				if (this.dl().IndexOf("json") < 0)
				{
					string text = "Server returned unexpected content type \"" + this.dl() + "\".";
					throw new Asn1Exception(10232, text);
				}
			}
			this.ProcessResponse(HeaderParser.od(this.dX()), true);
		}
		private void ProcessResponse(string content, bool reset)
		{
			if (reset)
			{
				this.session.fu();
			}
			this.session.oa(content);
			// An empty marker disables the check. When the session reports the marker, the marker
			// is passed to oY and the session's fn() text becomes the Asn1Exception message.
			if (this.errorMarker.Length > 0)
			{
				if (this.session.oi(this.errorMarker))
				{
					this.session.oY(this.errorMarker);
					throw new Asn1Exception(0, this.session.fn());
				}
			}
		}
		public void SetRawOutput(bool value)
		{
			this.session.@or(value);
		}
		public ObjectList2 GetResultObject()
		{
			ObjectList2 result = this.session.fH();
			return result;
		}
		public string GetRawText()
		{
			string result = this.session.fX();
			return result;
		}
		public string GetResponseText()
		{
			string result = this.session.fv();
			return result;
		}
		public void SetResponseBody(string body)
		{
			this.session.oY(body);
		}
		public string GetMessage()
		{
			string result = this.session.fn();
			return result;
		}
		public void SetDelimiter(string marker)
		{
			this.errorMarker = marker;
		}
		public override void RelayItemBegin(int index, string text)
		{
			if (this.listener != null)
			{
				this.listener.sw(index, text);
			}
		}
		/// <summary>
		/// The extra argument is not forwarded.
		/// </summary>
		public override void RelayElementStart(string name, int index, string path, string extra)
		{
			if (this.listener != null)
			{
				this.listener.lZ(name, index, path);
			}
		}
		public override void RelayIndexValue(int index, string value)
		{
			if (this.listener != null)
			{
				this.listener.sa(index, value);
			}
		}
		public override void RelayValueRaw(int index, string value)
		{
			if (this.listener != null)
			{
				this.listener.su(index, value);
			}
		}
		/// <summary>
		/// Property names and attributes are withheld once PrimaryError is set; the other relays
		/// forward whenever a listener exists.
		/// </summary>
		public override void RelayPropertyName(string name, string value)
		{
			if (this.listener != null && this.PrimaryError == null)
			{
				this.listener.sQ(name, value);
			}
		}
		public override void RelayFlags(string name, bool[] flags)
		{
			if (this.listener != null)
			{
				this.listener.sT(name, flags);
			}
		}
		public override void RelayAttribute(string name, string first, string second, string third, string fourth, bool flag)
		{
			if (this.listener != null && this.PrimaryError == null)
			{
				this.listener.f(name, first, second, third, fourth, flag);
			}
		}
		public override void RelayPlaceholder(string name, int index, string path)
		{
			if (this.listener != null)
			{
				this.listener.JM(name, index, path);
			}
		}
		public void RelayBytes(byte[] data)
		{
			if (this.listener != null)
			{
				this.listener.oX(data);
			}
		}
		public void RelayText(string text)
		{
			if (this.listener != null)
			{
				this.listener.ov(text);
			}
		}
		public void RelayName(string name)
		{
			if (this.listener != null)
			{
				this.listener.on(name);
			}
		}
		public void RelayComment(string text)
		{
			if (this.listener != null)
			{
				this.listener.oE(text);
			}
		}
	}
}
