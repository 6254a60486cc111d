using System;
using System.IO;
using System.Security.Permissions;
using System.Runtime.Serialization;

using App.Pairs;


namespace nsoftware.IPWorksSSL {
	/// <summary>
	/// Exception thrown by ECertMgr and EHTMLMailerS. It keeps the ImapException code, or -1
	/// otherwise.
	/// </summary>
	[Serializable()]
	internal class IPWorksSSLException : SystemException {
		//overriding serialization
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("code", code);
		}
		//finish overriding serialization
		private int code = -1;
		public IPWorksSSLException() { }
		internal IPWorksSSLException(App.Pairs.ImapException ex) : this(ex.OV(), ex) { }
		/// <summary>
		/// The code is read before unwrapping, so it is kept even when the stored inner exception
		/// is null.
		/// </summary>
		public IPWorksSSLException(String message, Exception innerException) : base(message, unwrapException(innerException)) {
			if (innerException != null && innerException is App.Pairs.ImapException) {
				code = ((App.Pairs.ImapException)innerException).OE();
			}
		}

		/// <summary>
		/// Skips every ImapException layer. A chain of only ImapExceptions yields null.
		/// </summary>
		private static Exception unwrapException(Exception ex) {
			Exception retval = ex;
			while (retval != null && retval is App.Pairs.ImapException) {
				retval = retval.InnerException;
			}
			return retval;
		}
	}
	/// <summary>
	/// Certificate wrapper. The component calls back into it through Dn.
	/// </summary>
	internal class ECertMgr : App.Pairs.Dn, IDisposable {
	
	#region Constructors

	public ECertMgr() : this(null) { }

	private qIU fObj;
	private IECertMgrEvents m_iECertMgrEvents;

	/// <summary>
	/// Setup errors of type ImapException are swallowed. fObj is null only if the qIU constructor
	/// itself failed.
	/// </summary>
	public ECertMgr(IECertMgrEvents iECertMgrEvents) {
		m_iECertMgrEvents = iECertMgrEvents;
		
		try {
			fObj = new qIU(this, this);
			// The store name is passed through StringHelper2.BW before reaching the component.
			fObj.Lj(App.Pairs.StringHelper2.BW("MY"));
			fObj.Ln("");
			fObj.Lq(0);
		}
		catch (ImapException) { }
	}

	

	#endregion

	#region IDisposable implementation

	/// <summary>
	/// Idempotent. After it, every getter throws NullReferenceException.
	/// </summary>
	public void Dispose() {
		if (fObj != null) {
			fObj.Dispose();
			fObj = null;
		}
	}

	#endregion

	#region Properties

	public void LoadCertificateFromFile(string newValue) {
		try {
			fObj.LY(new App.Pairs.Gx(newValue));
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void LoadCertificateFromBytes(byte[] newValue) {
		try {
			// The array is cloned, so later changes by the caller do not reach the loaded
			// certificate. Null is passed on as null.
			fObj.LY(new App.Pairs.Gx((newValue != null) ? (byte[])newValue.Clone() : null));
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	/// <summary>
	/// Each getter reads the current BB() object afresh, so it reflects the last certificate
	/// loaded. ImapExceptions here are not wrapped.
	/// </summary>
	public string GetSubject() {
		string ret__val = fObj.BB().HH();
		return ret__val;
	}

	public byte[] GetCertificateBytes() {
		byte[] ret__val = fObj.BB().HY();
		return ret__val;
	}

	public string GetIssuer() {
		string ret__val = fObj.BB().HO();
		return ret__val;
	}

	public string GetSerialNumber() {
		string ret__val = fObj.BB().HM();
		return ret__val;
	}

	public string GetValidFrom() {
		string ret__val = fObj.BB().Hr();
		return ret__val;
	}

	public string GetValidTo() {
		string ret__val = fObj.BB().Hx();
		return ret__val;
	}

	public string GetPublicKey() {
		string ret__val = fObj.BB().HL();
		return ret__val;
	}

	public string GetThumbprint() {
		string ret__val = fObj.BB().HE();
		return ret__val;
	}

	public string GetStoreName() {
		string ret__val = fObj.BB().HV();
		return ret__val;
	}
	
	#endregion


	public virtual void OnCertificateList(byte[] CertEncoded, string CertBase64, string CertIssuer, string CertSubject, int CertStoreType, int Length) {
		if (m_iECertMgrEvents != null) {
			m_iECertMgrEvents.B(CertEncoded, CertBase64, CertIssuer, CertSubject, CertStoreType, Length);
		}
	}

	public virtual void OnCertificateFound(byte[] CertEncoded, string CertBase64, string CertIssuer, string CertSubject, bool ByFormatting) {
		if (m_iECertMgrEvents != null) {
			m_iECertMgrEvents.A(CertEncoded, CertBase64, CertIssuer, CertSubject, ByFormatting);
		}
	}

	public virtual void OnStatus(int ErrorCode, string Description) {
		if (m_iECertMgrEvents != null) {
			m_iECertMgrEvents.pS(ErrorCode, Description);
		}
	}

	public virtual void OnError(string ConnectionEvent, int StatusCode, string Description, int Connections) {
		if (m_iECertMgrEvents != null) {
			m_iECertMgrEvents.qY(ConnectionEvent, StatusCode, Description, Connections);
		}
	}

	public virtual void OnLog(string ErrorMessage) {
		if (m_iECertMgrEvents != null) {
			m_iECertMgrEvents.Lp(ErrorMessage);
		}
	}

}
/// <summary>
/// HTML mail sender. It receives component callbacks through qIH, qYV and DO.
/// </summary>
internal class EHTMLMailerS : App.Pairs.qIH, App.Pairs.qYV, App.Pairs.DO, IDisposable {
	
		/// <summary>
		/// No ImapException wrapper here. Errors from the component reach the caller as they are.
		/// </summary>
		public void AddAttachment(string attachment)
		{
			fObj.ResetConnection().Add(new App.Pairs.fE(attachment));
		}
		
		public void AddAttachmentStream(string path, Stream stream)
		{
			// The Stream is cast to GC, so any stream that is not a GC throws InvalidCastException
			// before anything is added.
			fObj.ResetConnection().Add(new App.Pairs.fE(path, (App.Pairs.GC)stream));
		}
	#region Constructors

	public EHTMLMailerS() : this(null) { }

	private qpx fObj;
	private IEHTMLMailerSEvents m_iEHTMLMailerSEvents;

	/// <summary>
	/// As in EGMail, an ImapException during setup is swallowed and the listener may be null.
	/// </summary>
	public EHTMLMailerS(IEHTMLMailerSEvents iEHTMLMailerSEvents) {
		m_iEHTMLMailerSEvents = iEHTMLMailerSEvents;
		
		try {
			fObj = new qpx(this, this);
			fObj.OnStateChanged(0);
			fObj.SetBcc("");
			((SmtpClient)fObj).SetCc("");
			fObj.SetReturnReceipt("");
			fObj.SetFrom("");
			fObj.SetImportance(0);
			((SmtpClient)fObj).SetHost("");
			fObj.Hr("");
			fObj.Hx("");
			// HE starts true; every other default is empty or zero, apart from the 60 passed to
			// pp.
			fObj.HE(true);
			fObj.SetPriority(0);
			fObj.SetDispositionNotification("");
			fObj.SetReplyTo("");
			fObj.SetTo("");
			fObj.SetSensitivity(0);
			fObj.IC(0);
			fObj.SetSubject("");
			fObj.pp(60);
		}
		catch (ImapException) { }
	}

	

	#endregion

	#region IDisposable implementation

	public void Dispose() {
		if (fObj != null) {
			fObj.Dispose();
			fObj = null;
		}
	}

	#endregion

	#region Properties

	public void SetServer(string newValue) {
		try {
			fObj.SetBcc(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetFrom(string newValue) {
		try {
			((SmtpClient)fObj).SetCc(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	/// <summary>
	/// The cast selects ImapAuthBase's bool-returning Ht.
	/// </summary>
	public bool IsConnected() {
		bool ret__val = ((ImapAuthBase)fObj).Ht();
		return ret__val;
	}

	public void SetSubject(string newValue) {
		try {
			fObj.SetReturnReceipt(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void Send() {
		try {
			// A new FirewallSettings is built per call, so no settings persist between sends.
			fObj.HI(new App.Pairs.FirewallSettings());
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void RemoveAttachmentAt(int newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetType(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void RemoveAttachment(string newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetHost(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetFromName(string newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetPassword(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetAttachmentIndex(int newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetPort(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetAttachmentName(string newValue) {
		try {
			((ImapAuthBase)fObj).HU().SetUser(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetBodyText(string newValue) {
		try {
			fObj.SetFrom(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetCharset(string newValue) {
		try {
			fObj.pC(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetPort(int newValue) {
		try {
			fObj.SetImportance(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetTimeout(int newValue) {
		try {
			fObj.SetPort(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetAttachmentFile(string newValue) {
		try {
			((SmtpClient)fObj).SetHost(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetBodyFile(string newValue) {
		try {
			fObj.Hr(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public string GetFrom() {
		string ret__val = fObj.GetMessageId();
		return ret__val;
	}

	public string GetBodyText() {
		string ret__val = fObj.GetFrom();
		return ret__val;
	}

	public void SetReplyTo(string newValue) {
		try {
			fObj.Hx(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetRecipient(string newValue) {
		try {
			((SmtpClient)fObj).SetPassword(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetPriority(int newValue) {
		try {
			fObj.SetPriority(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetMailer(string newValue) {
		try {
			fObj.SetDispositionNotification(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetUserName(string newValue) {
		try {
			fObj.SetTo(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetAuthentication(int newValue) {
		try {
			fObj.SetSensitivity(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetFlags(int newValue) {
		try {
			fObj.IC(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetPassword(string newValue) {
		try {
			fObj.SetSubject(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetTimeoutSeconds(int newValue) {
		try {
			fObj.pp(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void SetHtmlFile(string newValue) {
		try {
			((SmtpClient)fObj).SetUserName(newValue);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	/// <summary>
	/// Unlike the other getters, this one wraps ImapException.
	/// </summary>
	public string GetHeader(string HeaderField) {
		try {
			return fObj.IA(HeaderField);
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}
	#endregion

	public void Connect() {
		try {
			fObj.Disconnect();
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public void Disconnect() {
		try {
			fObj.SendMessage();
		}
		catch (ImapException e) { throw new IPWorksSSLException(e); }
	}

	public virtual void OnConnectionStatus(string ConnectionEvent, int StatusCode, string Description) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.FireConnectionStatus(ConnectionEvent, StatusCode, Description);
		}
	}

	public virtual void OnEndTransfer(int Direction) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.FireEndTransfer(Direction);
		}
	}

	public virtual void OnError(int ErrorCode, string Description) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.FireError(ErrorCode, Description);
		}
	}

	public virtual void OnProgress(int StatusCode, string Description) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.jq(StatusCode, Description);
		}
	}

	public virtual void OnSslServerAuthentication(byte[] Cert, string CertEncoded, string Host, string Port, bool[] Accept) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.FireSSLServerAuthentication(Cert, CertEncoded, Host, Port, Accept);
		}
	}

	public virtual void OnSslStatus(string Message) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.FireSSLStatus(Message);
		}
	}

	public virtual void OnStartTransfer(int Direction) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.FireStartTransfer(Direction);
		}
	}

	/// <summary>
	/// This listener's transfer event takes no text argument, unlike the one in EGMail.
	/// </summary>
	public virtual void OnTransfer(int Direction, long BytesTransferred, int PercentDone) {
		if (m_iEHTMLMailerSEvents != null) {
			m_iEHTMLMailerSEvents.x(Direction, BytesTransferred, PercentDone);
		}
	}

}
}
