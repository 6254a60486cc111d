using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using App.Pairs;

namespace nsoftware.InGoogle {
	/// <summary>
	/// Exception thrown to callers of EGMail. It carries the component's numeric error code, which
	/// stays -1 unless the cause was an ImapException.
	/// </summary>
	[Serializable()]
	internal class InGoogleException : SystemException {
		//overriding serialization
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The base data is written first, then the code under the key "code", so the code
			// travels with the serialized exception.
			base.GetObjectData(info, context);
			info.AddValue("code", code);
		}
		//finish overriding serialization
		private int code = -1;
		public InGoogleException() { }
		/// <summary>
		/// The message comes from ex.OV(). The ImapException itself is passed on as the cause so
		/// the next constructor can read its code.
		/// </summary>
		internal InGoogleException(ImapException ex) : this(ex.OV(), ex) { }
		/// <summary>
		/// The code is read from the argument as given, before unwrapping. It therefore survives
		/// even though the stored InnerException skips every ImapException layer.
		/// </summary>
		public InGoogleException(String message, Exception innerException) : base(message, unwrapException(innerException)) {
			if (innerException != null && innerException is ImapException) {
				code = ((ImapException)innerException).OE();
			}
		}

		/// <summary>
		/// Walks the InnerException chain past all ImapException layers. For ImapException -&gt;
		/// ImapException -&gt; IOException it returns the IOException. For a lone ImapException
		/// with no inner exception it returns null, and null input gives null.
		/// </summary>
		private static Exception unwrapException(Exception ex) {
			Exception retval = ex;
			while (retval != null && retval is ImapException) {
				retval = retval.InnerException;
			}
			return retval;
		}
	}

#region EGMail
/// <summary>
/// Implements DC and DO so the component can call back into it; that is why the constructor passes
/// this twice.
/// </summary>
internal class EGMail : DC, DO, IDisposable {
	
	#region Constructors

	/// <summary>
	/// With no listener, events are dropped until SetEventSink supplies one.
	/// </summary>
	public EGMail() : this(null) { }

	private DS fObj;
	private IEGMailEvents m_iEGMailEvents;

	public EGMail(IEGMailEvents iEGMailEvents) {
		m_iEGMailEvents = iEGMailEvents;
		
		// Each starting value goes through the same component setter its public setter uses. An
		// ImapException here is swallowed, so construction never throws it. If the DS constructor
		// itself throws, fObj stays null and later members throw NullReferenceException.
		try {
			fObj = new DS(this, this);
			fObj.OnConnectionStateChanged(0);
			fObj.IB("");
			fObj.SetAutoDecode(false);
			fObj.IY("");
			// Folder selection starts at "Inbox" rather than empty.
			fObj.SetMailboxName("Inbox");
			fObj.SetAuthenticationHost("");
			fObj.SetMessageSet("");
			fObj.SetOverwrite(false);
			fObj.SetPassword("");
			fObj.SetSortCriteria("");
			fObj.IC(0);
			// pp is the setter SetTimeout uses, and 60 is its starting value.
			fObj.pp(60);
			fObj.SetUserName("");
		}
		catch (ImapException) { }
	}

	

	#endregion

	#region IDisposable implementation

	/// <summary>
	/// Can be called more than once; the second call sees null and does nothing. Afterwards every
	/// member that touches fObj throws NullReferenceException. The event methods keep working
	/// because they do not use fObj.
	/// </summary>
	public void Dispose() {
		if (fObj != null) {
			fObj.Dispose();
			fObj = null;
		}
	}

	#endregion

	#region Internal Methods
		
	/// <summary>
	/// Can be swapped at any time, including mid-operation. Passing null silences all forwarded
	/// events.
	/// </summary>
	public void SetEventSink(IEGMailEvents iEGMailEvents) {
		m_iEGMailEvents = iEGMailEvents;
	}


	#endregion

	#region Properties

	/// <summary>
	/// Setters and actions turn an ImapException into an InGoogleException. Plain getters have no
	/// such wrapper, so an ImapException from them reaches the caller unchanged.
	/// </summary>
	public void SetPort(int newValue) {
		try {
			fObj.OnConnectionStateChanged(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetServer(string newValue) {
		try {
			fObj.IB(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetUseSsl(bool newValue) {
		try {
			fObj.SetAutoDecode(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	/// <summary>
	/// The cast selects ImapAuthBase's Ht, which returns bool. DS's own Ht returns a string (see
	/// GetCc).
	/// </summary>
	public bool IsConnected() {
		bool ret__val = ((ImapAuthBase)fObj).Ht();
		return ret__val;
	}

	public void Send() {
		try {
			// A new FirewallSettings is built on every call, so nothing carries over from one send
			// to the next.
			fObj.HI(new FirewallSettings());
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	/// <summary>
	/// These setters act on the object returned by HU(), the same object whose Count and items
	/// GetMessageCount and GetMessageId read.
	/// </summary>
	public void RemoveAttachmentAt(int newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetType(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void AddAttachment(string newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetHost(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void RemoveAttachment(string newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetPassword(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetAttachmentIndex(int newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetPort(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetAttachmentName(string newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetUser(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetFolderName(string newValue) {
		try {
			fObj.IY(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public string GetFolderName() {
		string ret__val = fObj.HI();
		return ret__val;
	}
	
	public void SetFolder(string newValue) {
		try {
			fObj.SetMailboxName(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}
	
	public string GetFolder() {
		string ret__val = fObj.HH();
		return ret__val;
	}

	public int GetMessageCount() {
		int ret__val = fObj.HU().Count;
		return ret__val;
	}

	/// <summary>
	/// The index goes straight into the HU() list. A bad index fails there, unwrapped.
	/// </summary>
	public string GetMessageId(int MessageId) {
		string ret__val = ((MailboxInfo)fObj.HU()[MessageId]).OE();
		return ret__val;
	}

	public void DeleteMessage(int newValue) {
		try {
			fObj.Ix(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public string GetBody() {
		string ret__val = fObj.HW();
		return ret__val;
	}

	public void SetSubject(string newValue) {
		try {
			fObj.SetAuthenticationHost(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public byte[] GetData() {
		byte[] ret__val = fObj.GetBodyBytes();
		return ret__val;
	}

	public int GetSize() {
		int ret__val = fObj.HA();
		return ret__val;
	}

	public string GetFrom() {
		string ret__val = fObj.HC();
		return ret__val;
	}

	public string GetDate() {
		string ret__val = fObj.HS();
		return ret__val;
	}

	public void SetMessageText(string newValue) {
		try {
			fObj.SetFlags(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public string GetCc() {
		string ret__val = fObj.Ht();
		return ret__val;
	}

	public string GetBcc() {
		string ret__val = fObj.IA();
		return ret__val;
	}

	public string GetTo() {
		string ret__val = fObj.Hx();
		return ret__val;
	}

	public int GetAttachmentCount() {
		int ret__val = fObj.HB().Count;
		return ret__val;
	}

	public string GetReplyTo() {
		string ret__val = fObj.IW();
		return ret__val;
	}

	public void SetRecipient(string newValue) {
		try {
			fObj.IL(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public int GetHeaderCount() {
		int ret__val = fObj.HO().Count;
		return ret__val;
	}

	/// <summary>
	/// Header name, value and length all index the same HO() list. Valid indices run from 0 to
	/// GetHeaderCount() - 1.
	/// </summary>
	public string GetHeaderName(int MessageId) {
		string ret__val = ((ImapAddress)fObj.HO()[MessageId]).OV();
		return ret__val;
	}

	public string GetHeaderValue(int Index) {
		string ret__val = ((ImapAddress)fObj.HO()[Index]).OE();
		return ret__val;
	}

	public int GetHeaderLength(int MessageId) {
		int ret__val = ((ImapAddress)fObj.HO()[MessageId]).OG();
		return ret__val;
	}

	public void SetMessageFilter(string newValue) {
		try {
			fObj.SetMessageSet(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public long GetUid() {
		long ret__val = fObj.HV();
		return ret__val;
	}

	public string GetMessageDate() {
		string ret__val = fObj.HD();
		return ret__val;
	}

	public string GetMessageFrom() {
		string ret__val = fObj.HG();
		return ret__val;
	}

	public void SetLocalFile(string newValue) {
		try {
			fObj.SetBodyText(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public string GetLocalFile() {
		string ret__val = fObj.IC();
		return ret__val;
	}

	public void SetDeleteAfterRead(bool newValue) {
		try {
			fObj.SetOverwrite(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetUserName(string newValue) {
		try {
			fObj.SetPassword(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public int GetMessageSize() {
		int ret__val = fObj.Hk();
		return ret__val;
	}

	public void SetPassword(string newValue) {
		try {
			fObj.SetSortCriteria(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetTimeoutIndex(int newValue) {
		try {
			fObj.IC(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetTimeout(int newValue) {
		try {
			fObj.pp(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetLogging(bool newValue) {
		try {
			fObj.SetUidMode(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public string GetLastError() {
		string ret__val = fObj.OY();
		return ret__val;
	}

	public void SetCharset(string newValue) {
		try {
			fObj.SetUserName(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void AddHeader(string newValue) {
		try {
			((ImapClient)fObj).AddFlags(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetFilter(string newValue) {
		try {
			fObj.FetchMimePart(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void ResetAttachments() {
		try {
			((ImapClient)fObj).IW();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public string Decode(string HeaderField) {
		try {
			// Cast to ImapCore to reach the string-taking IA. DS's parameterless IA serves GetBcc.
			return ((ImapCore)fObj).IA(HeaderField);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Connect() {
		try {
			// Parameterless Ix, distinct from the Ix(int) used by DeleteMessage.
			fObj.Ix();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void ClearHeaders() {
		try {
			((ImapClient)fObj).IC();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Disconnect() {
		try {
			((ImapClient)fObj).It();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Reset() {
		try {
			((ImapClient)fObj).IS();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Open() {
		try {
			fObj.IE();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Close() {
		try {
			fObj.IV();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Delete() {
		try {
			fObj.ID();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Retrieve() {
		try {
			fObj.IG();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Receive() {
		try {
			fObj.If();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void AddRecipient(string newValue) {
		try {
			((ImapClient)fObj).DownloadMessage(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Skip() {
		try {
			fObj.Ik();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Interrupt() {
		try {
			fObj.Iz();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Validate() {
		try {
			fObj.HY();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Flush() {
		try {
			fObj.Hq();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetBodyFile(string newValue) {
		try {
			((ImapClient)fObj).RenameMailbox(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Authenticate() {
		try {
			fObj.Hj();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Queue() {
		try {
			fObj.IS();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void SetAttachmentFile(string newValue) {
		try {
			((ImapClient)fObj).IM(newValue);
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Cancel() {
		try {
			fObj.Hn();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	public void Store() {
		try {
			fObj.It();
		}
		catch (ImapException e) { throw new InGoogleException(e); }
	}

	/// <summary>
	/// Every event method below forwards only when a listener is set; otherwise the event is
	/// discarded without error.
	/// </summary>
	public virtual void OnConnectionStatus(string ConnectionEvent, int StatusCode, string Description) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.FireConnectionStatus(ConnectionEvent, StatusCode, Description);
		}
	}

	public virtual void OnEndTransfer(int Direction) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.FireEndTransfer(Direction);
		}
	}

	public virtual void OnError(int ErrorCode, string Description) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.FireError(ErrorCode, Description);
		}
	}

	public virtual void OnHeader(string LogType, string Message) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.jB(LogType, Message);
		}
	}

	public virtual void OnMessageReceived(string LogType, string Message, string LogLevel) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.D(LogType, Message, LogLevel);
		}
	}

	public virtual void OnMessageStored(string LogType, string Message, string LogLevel) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.G(LogType, Message, LogLevel);
		}
	}

	public virtual void OnMessageDetails(string TransactionID, string From, string To, string CC, string Subject, long Timestamp, string MessageID, string MessageId2, string Header) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.q(TransactionID, From, To, CC, Subject, Timestamp, MessageID, MessageId2, Header);
		}
	}

	public virtual void OnMessageSummary(string TransactionID, long Count, string From, string To, string CC, string Subject, string MessageID, string MessageId2, string Header) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.j(TransactionID, Count, From, To, CC, Subject, MessageID, MessageId2, Header);
		}
	}

	public virtual void OnProgress(int StatusCode, string Description) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.jq(StatusCode, Description);
		}
	}

	/// <summary>
	/// Accept is an array, so values the listener writes into it are visible to the component after
	/// the call returns.
	/// </summary>
	public virtual void OnSslServerAuthentication(byte[] Cert, string CertEncoded, string Host, string Port, bool[] Accept) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.FireSSLServerAuthentication(Cert, CertEncoded, Host, Port, Accept);
		}
	}

	public virtual void OnSslStatus(string Message) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.FireSSLStatus(Message);
		}
	}

	public virtual void OnStartTransfer(int Direction) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.FireStartTransfer(Direction);
		}
	}

	/// <summary>
	/// The Text argument is forwarded with the transfer figures.
	/// </summary>
	public virtual void OnTransfer(int Direction, long BytesTransferred, int PercentDone, string Text) {
		if (m_iEGMailEvents != null) {
			m_iEGMailEvents.B(Direction, BytesTransferred, PercentDone, Text);
		}
	}
	#endregion

}
#endregion

}  // end of namespace
