/*
 * Wraps SSH session, SFTP file, channel, directory and tree client objects behind named setters,
 * getters and event callbacks, and adds the exception types, an error-message table, a design-time
 * editor and empty settings subclasses used around them. Each wrapper builds its one client in its
 * constructor, passing itself twice, then applies default values. Setters forward one value to the
 * client inside a try block and turn an SshException into that wrapper's own exception type, while
 * getters forward with no catch. Every On... callback forwards its arguments to an optional sink
 * and does nothing when no sink is set. Dispose releases the client and clears the field, so the
 * wrapper must not be used after it.
 */
using System;
using System.Data;
using System.Data.Common;

namespace PowerShellBridge
{
/// <summary>
/// Holds one SSH session and an optional sink; the parameterless constructor chains to the sink
/// constructor with null, so that instance reports no events.
/// </summary>
internal class SshSessionWrapper : ConnectionBase, IDisposable
{
	//constructors
	public SshSessionWrapper() : this(null) {
	}
	
	/// <summary>
	/// Created once in the constructor and set to null by Dispose; every other member reads it
	/// without a null check.
	/// </summary>
	private SshSession session = null;
	/// <summary>
	/// May be null; each callback tests it before forwarding.
	/// </summary>
	private SessionEventSink eventSink = null;

	public SshSessionWrapper(SessionEventSink cb) {
		eventSink = cb;
		// An SshException raised while creating the session or applying these defaults is caught
		// and discarded, so this constructor never throws that type, and the defaults after the
		// failing call are not applied.
		try {
			// The wrapper itself fills both constructor arguments, the same pattern every wrapper
			// here uses with its client.
			session = new SshSession(this, this);
			session.yS(0);
			// Same member SetVersion forwards to, so 2 holds until SetVersion is called.
			session.b(2);
			// Same member SetCompressionList forwards to; the starting list is the comma-separated
			// pair shown.
			session.S(@"zlib,none");
			session.p(@"");
			((SshOptions)session).G(@"");
			((SshOptions)session).U(@"diffie-hellman-group14-sha1,diffie-hellman-group1-sha1,diffie-hellman-group-exchange-sha256,diffie-hellman-group-exchange-sha1");
			((SshOptions)session).k(@"hmac-sha1,hmac-md5,hmac-sha1-96,hmac-md5-96");
			// The string and integer overloads of w are the ones SetServerAlgorithms and
			// SetKeepAliveInterval forward to, so these two lines give them an empty string and
			// 22.
			session.w(@"");
			session.w(22);
			// String overload; SetRetryCount uses the integer overload of this name instead.
			session.t(@"");
			// Default for the member SetLocale forwards to.
			session.U(@"");
			// Default for the member SetConnectTimeout forwards to.
			session.CK((int)60);
		} catch (SshException e) {
		}
	}

	/// <summary>
	/// Checks and clears the field, so a second Dispose does nothing; any other member called
	/// afterwards dereferences the null field.
	/// </summary>
	public void Dispose() {
		if (session != null) {
			session.Dispose();
			session = null;
		}
	}

	/// <summary>
	/// Hands a new FlushRequest to the session and, like the setters, rethrows an SshException as a
	/// ProviderException built from the original.
	/// </summary>
	public void Authenticate() {
		try {
			session.yj(new FlushRequest());
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// The five setters from here through SetHostKey each call KX() anew and write one value into
	/// the object it returns; ChannelWrapper's SetOffset through SetAttributes call the same member
	/// names on its own client's KX().
	/// </summary>
	public void SetPort(int value) {
		try {
			session.KX().Q(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetUserName(String value) {
		try {
			session.KX().t(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetPassword(String value) {
		try {
			session.KX().R(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetAuthRetries(int value) {
		try {
			session.KX().d(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetHostKey(String value) {
		try {
			session.KX().v(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Copies the keys of the collection from i() into a new array sized from its Count; i() is
	/// fetched twice, so the collection must not change between the two calls.
	/// </summary>
	public Object[] GetKeyNames() {
		Object[] keys = new Object[session.i().Keys.Count];
		session.i().Keys.CopyTo(keys, 0);
		return keys;
	}

	/// <summary>
	/// Looks the key up in the same collection and casts the entry to SshOption, so the key should
	/// come from GetKeyNames.
	/// </summary>
	public String GetOptionValue(Object key) {
		return ((SshOption)session.i()[key]).j();
	}

	public String GetOptionName(Object key) {
		return ((SshOption)session.i()[key]).S();
	}
	/// <summary>
	/// Reads the session's own c(), a separate member from the key collection that GetKeyNames
	/// counts.
	/// </summary>
	public int GetOptionCount() {
		return session.c();
	}

	/// <summary>
	/// Integer overload; the constructor used the string overload of the same name.
	/// </summary>
	public void SetRetryCount(int value) {
		try {
			session.t(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Getters here call the session outside any try block, so an SshException from them reaches
	/// the caller unchanged.
	/// </summary>
	public String GetStatusMessage() {
		return session.X();
	}

	public void SetVersion(int value) {
		try {
			session.b(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Bundles the four values into one DataRequest, the same request type SftpFileWrapper builds
	/// from text or bytes.
	/// </summary>
	public void AddOption(int code, String name, String value, String description) {
		try {
			session.Z(new DataRequest(code, name, value, description));
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetCompressionList(String value) {
		try {
			session.S(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Forwards to the member the constructor set to an empty string through the SshOptions cast;
	/// the longer Diffie-Hellman name list went to a different member.
	/// </summary>
	public void SetKexAlgorithms(String value) {
		try {
			((SshOptions)session).G(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// String overload of w; SetKeepAliveInterval below passes an int to the overload with the same
	/// name.
	/// </summary>
	public void SetServerAlgorithms(String value) {
		try {
			session.w(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Integer overload of w, whose default the constructor set to 22.
	/// </summary>
	public void SetKeepAliveInterval(int value) {
		try {
			session.w(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetLocale(String value) {
		try {
			session.U(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetConnectTimeout(int value) {
		try {
			session.CK(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Reaches k through a cast to SshValueResolver; only an SshException from the call is
	/// converted to ProviderException.
	/// </summary>
	public String ResolveValue(String value) {
		try {
			return ((SshValueResolver)session).k(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	public void SetProxy(String value) {
		try {
			session.R(value);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Calls the session's parameterless j(); none of the setters above calls it themselves.
	/// </summary>
	public void Flush() {
		try {
			session.j();
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// Passes host and port in one call, apart from the port SetPort writes into KX().
	/// </summary>
	public void SetEndpoint(String host, int port) {
		try {
			session.X(host, port);
		} catch (SshException e) {
			throw new ProviderException(e);
		}
	}

	/// <summary>
	/// The callbacks from here on are virtual, so a subclass can replace the forwarding; each
	/// passes its arguments to the sink unchanged.
	/// </summary>
	public virtual void OnServerMessage(int code, String message) {
		if(eventSink!=null) {
			eventSink.BT(code, message);
		}
	}

	public virtual void OnHostKeyPrompt(String name, int code, String text) {
		if(eventSink!=null) {
			eventSink.y(name, code, text);
		}
	}

	public virtual void OnBanner(int code, String text) {
		if(eventSink!=null) {
			eventSink.BW(code, text);
		}
	}

	public virtual void OnDebugInfo(int level, String text) {
		if(eventSink!=null) {
			eventSink.BI(level, text);
		}
	}

	public virtual void OnKeyboardPrompt(String name, String prompt) {
		if(eventSink!=null) {
			eventSink.BH(name, prompt);
		}
	}

	public virtual void OnChannelOpen(String name, String type, String host, String[] args, bool accept) {
		if(eventSink!=null) {
			eventSink.N(name, type, host, args, accept);
		}
	}

	/// <summary>
	/// data and flags are forwarded as the same array references, so changes the sink makes to them
	/// are visible to the caller.
	/// </summary>
	public virtual void OnFileData(byte[] data, String name, String path, bool[] flags) {
		if(eventSink!=null) {
			eventSink.C(data, name, path, flags);
		}
	}

	public virtual void OnClose(String reason) {
		if(eventSink!=null) {
			eventSink.Be(reason);
		}
	}

}

}
namespace PowerShellBridge
{

/// <summary>
/// Raised by the SFTP file and channel wrappers; keeps a numeric code from the SshException and
/// strips SshException layers from the inner-exception chain.
/// </summary>
internal class SshProtocolException : System.SystemException 
{
	[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
	public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
		base.GetObjectData(info, context);
		// Writes the code under the name code after the base fields.
		info.AddValue("code", code);
	}
	/// <summary>
	/// Walks InnerException while the current exception is an SshException; for an SshException
	/// wrapping another SshException wrapping an IOException it returns the IOException, and for a
	/// chain of only SshExceptions it returns null.
	/// </summary>
	private static Exception Unwrap(Exception e) {
			while (e != null && e is SshException) {
				e = e.InnerException;
			}
			return e;
		}
	/// <summary>
	/// Stays -1 when the exception was not built from an SshException, including through the
	/// parameterless constructor.
	/// </summary>
	private int code = -1;

	public SshProtocolException() {
	}

	/// <summary>
	/// Uses e.h() as the message and passes e itself on, so the next constructor both reads e's
	/// code and unwraps e.
	/// </summary>
	internal SshProtocolException(SshException e) : this(e.h(), e) {
	}

	public SshProtocolException(String message, Exception e) : base(message, Unwrap(e)) {
		// Reads the code from the original e, not from the unwrapped inner exception.
		if (e != null && e is SshException) {
			code = ((SshException)e).E();
		}
	}
}

}
namespace PowerShellBridge
{

/// <summary>
/// Holds one SFTP channel and an optional file sink, following the same construct, forward and
/// dispose pattern as SshSessionWrapper.
/// </summary>
internal class SftpFileWrapper : WrapperBase, IDisposable
{
	//constructors
	public SftpFileWrapper() : this(null) {
	}
	
	private SftpChannel channel = null;
	private FileEventSink eventSink = null;

	public SftpFileWrapper(FileEventSink cb) {
		this.eventSink = cb;
		// As in the session wrapper, an SshException during these three default calls is
		// discarded.
		try {
			channel = new SftpChannel(this, this);
			channel.b(StringHelper.As("MY"));
			channel.F(@"");
			channel.h(0);
		} catch (SshException e) {
		}
	}

	public void Dispose() {
		if (channel != null) {
			channel.Dispose();
			channel = null;
		}
	}

	/// <summary>
	/// Both writers pass a DataRequest to the channel's d, one built from text and one from bytes;
	/// the parameterless d() is what the Read... methods call.
	/// </summary>
	public void WriteText(String value) {
		try {
			channel.d(new DataRequest(value));
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void WriteBytes(byte[] value) {
		try {
			// The caller's array is cloned first, so changes the caller makes to it after this
			// call do not reach the request; null is passed on as null.
			channel.d(new DataRequest(value != null ? (byte[])value.Clone() : null));
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	/// <summary>
	/// Each Read... call fetches d() again and takes one member of the result; none is wrapped, so
	/// an SshException passes through unchanged.
	/// </summary>
	public byte[] ReadBytes() {
		return channel.d().w();
	}

	public String ReadText() {
		return channel.d().Ko();
	}

	public String ReadName() {
		return channel.d().Kf();
	}

	public String ReadOwner() {
		return channel.d().Kw();
	}

	/// <summary>
	/// current and total are passed through as given; no ratio is computed here.
	/// </summary>
	public virtual void OnTransferProgress(byte[] data, String name, String path, String mode, int current, int total) {
		if(this.eventSink!=null) {
			this.eventSink.O(data, name, path, mode, current, total);
		}
	}

	public virtual void OnFileWritten(byte[] data, String name, String path, String mode, bool success) {
		if(this.eventSink!=null) {
			this.eventSink.N(data, name, path, mode, success);
		}
	}

	public virtual void OnStatusChanged(int code, String message) {
		if(this.eventSink!=null) {
			this.eventSink.F(code, message);
		}
	}

	public virtual void OnRequestSent(String name, int code, String text, int length) {
		if(this.eventSink!=null) {
			this.eventSink.I(name, code, text, length);
		}
	}

	public virtual void OnClosed(String reason) {
		if(this.eventSink!=null) {
			this.eventSink.W(reason);
		}
	}

}

}
namespace PowerShellBridge
{

/// <summary>
/// Holds one SftpClient and serves the channel operation and settings interfaces by forwarding each
/// member to it.
/// </summary>
internal class ChannelWrapper : ChannelBase, IChannelOperations, IChannelSettings, IDisposable
{
	//constructors
	public ChannelWrapper() : this(null) {
	}
	
	private SftpClient client = null;
	private ChannelEventSink eventSink = null;

	public ChannelWrapper(ChannelEventSink cb) {
		eventSink = cb;
		try {
			this.client = new SftpClient(this, this);
			// Matching setters below forward to the same members: jO by SetRecursive, jn by
			// SetBufferSize, Xs by SetBlockSize, jM by SetWorkingDir, CK by SetIdleTimeout, Xl by
			// SetOffsetBytes, jP by SetDestination and jv by SetChecksum.
			this.client.ju(@"");
			this.client.jO(false);
			this.client.jd(@"");
			this.client.jn(0);
			this.client.Xs(0);
			this.client.c(@"");
			this.client.jM(@"");
			this.client.X(@"");
			// The same 60 the session wrapper uses for its CK default.
			this.client.CK((int)60);
			this.client.Xl((long)0);
			this.client.jP(@"");
			this.client.jv(@"");
		} catch (SshException e) {
		}
	}

	public void Dispose() {
		if (this.client != null) {
			this.client.Dispose();
			this.client = null;
		}
	}

	/// <summary>
	/// Replaces the sink at any time; passing null silences every callback, since each checks the
	/// field when it runs.
	/// </summary>
	public void SetEventSink(ChannelEventSink value) {
		eventSink = value;
	}

	public void SetRecursive(bool value) {
		try {
			this.client.jO(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	/// <summary>
	/// Getters like this one are not wrapped, unlike the setters.
	/// </summary>
	public int GetMode() {
		return this.client.OS();
	}

	public void SetBufferSize(int value) {
		try {
			this.client.jn(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetSilent(bool value) {
		try {
			this.client.yH(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public String GetName() {
		return this.client.On();
	}

	public void SetRemotePath(String value) {
		try {
			this.client.jW(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	/// <summary>
	/// Adds to the collection from Oq() without a try block, so an SshException here is not
	/// converted.
	/// </summary>
	public void AddPair(String name, String value) {
		this.client.Oq().Add(new NameValuePair(name, value));
	}

	public void Commit() {
		try {
			this.client.yj(new FlushRequest());
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	/// <summary>
	/// Same KX() member names as the session wrapper's SetPort through SetHostKey, exposed here
	/// under other names.
	/// </summary>
	public void SetOffset(int value) {
		try {
			this.client.KX().Q(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetOwner(String value) {
		try {
			this.client.KX().t(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetGroup(String value) {
		try {
			this.client.KX().R(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetPermissions(int value) {
		try {
			this.client.KX().d(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetAttributes(String value) {
		try {
			this.client.KX().v(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public int GetTimeout() {
		return this.client.OX();
	}

	public void SetBlockSize(int value) {
		try {
			this.client.Xs(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetHashAlgorithm(String value) {
		try {
			this.client.XR(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetEncoding(String value) {
		try {
			this.client.XC(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetCulture(String value) {
		try {
			this.client.XX(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public String GetCurrentDir() {
		return this.client.Oa();
	}

	public void SetWorkingDir(String value) {
		try {
			this.client.jM(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public byte[] GetContents() {
		return this.client.OO();
	}

	public void SetContents(byte[] value) {
		try {
			this.client.jF(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void AddLine(String text, int number) {
		try {
			this.client.ja(new TextLine(text, number));
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	/// <summary>
	/// SetMaxDepth through SetFilter each call OF() anew and write one value into the object it
	/// returns.
	/// </summary>
	public void SetMaxDepth(int value) {
		try {
			this.client.OF().L(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetCaseSensitive(bool value) {
		try {
			this.client.OF().v(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetSearchPattern(String value) {
		try {
			this.client.OF().Q(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetLimit(int value) {
		try {
			this.client.OF().j(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetFilter(String value) {
		try {
			this.client.OF().t(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetFooter(String value) {
		try {
			this.client.Xj(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public String GetLabel() {
		return this.client.OC();
	}

	/// <summary>
	/// Forwards to CK, whose default the constructor set to 60.
	/// </summary>
	public void SetIdleTimeout(int value) {
		try {
			this.client.CK(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public byte[] GetBuffer() {
		return this.client.Ou();
	}

	public void SetOffsetBytes(long value) {
		try {
			this.client.Xl(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public String GetDescription() {
		return this.client.Og();
	}

	/// <summary>
	/// The parameterless R() read here is an overload of the R(string) that SetLockFile writes.
	/// </summary>
	public String GetSource() {
		return this.client.R();
	}

	public void SetDestination(String value) {
		try {
			this.client.jP(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public String GetChecksum() {
		return this.client.OE();
	}

	public void SetChecksum(String value) {
		try {
			this.client.jv(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public String ResolvePath(String value) {
		try {
			return this.client.k(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetBackupName(String value) {
		try {
			this.client.Ce(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetLockFile(String value) {
		try {
			this.client.R(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetSymlinkTarget(String value) {
		try {
			this.client.Co(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public void SetReplacement(String value) {
		try {
			this.client.CP(value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	/// <summary>
	/// The argument must be a ProviderStream; any other Stream throws InvalidCastException at the
	/// cast, which the catch does not convert.
	/// </summary>
	public void SetStream(System.IO.Stream value) {
		try {
			this.client.Q((ProviderStream)value);
		} catch (SshException e) {
			throw new SshProtocolException(e);
		}
	}

	public virtual void OnEntryStart(int index, String path) {
		if(eventSink!=null) {
			eventSink.BJ(index, path);
		}
	}

	public virtual void OnEntryProgress(String path, int percent, String text) {
		if(eventSink!=null) {
			eventSink.J(path, percent, text);
		}
	}

	public virtual void OnEntryComplete(int index, String path) {
		if(eventSink!=null) {
			eventSink.Be(index, path);
		}
	}

	public virtual void OnEntrySkipped(int index) {
		if(eventSink!=null) {
			eventSink.rM(index);
		}
	}

	public virtual void OnEntryFailed(int code, String message) {
		if(eventSink!=null) {
			eventSink.Bo(code, message);
		}
	}

	public virtual void OnDirectoryCreated(String path, String name) {
		if(eventSink!=null) {
			eventSink.BP(path, name);
		}
	}

	/// <summary>
	/// flags is forwarded as the same array reference.
	/// </summary>
	public virtual void OnPermissionsChanged(String path, bool[] flags) {
		if(eventSink!=null) {
			eventSink.Bz(path, flags);
		}
	}

	public virtual void OnEntryRenamed(String name, String path, String owner, String group, String mode, bool isDirectory) {
		if(eventSink!=null) {
			eventSink.N(name, path, owner, group, mode, isDirectory);
		}
	}

	public virtual void OnDataBlock(byte[] data, String name, String path, String mode, bool[] flags) {
		if(eventSink!=null) {
			eventSink.l(data, name, path, mode, flags);
		}
	}

	public virtual void OnLinkCreated(String path) {
		if(eventSink!=null) {
			eventSink.rr(path);
		}
	}

	public virtual void OnRetry(int attempt) {
		if(eventSink!=null) {
			eventSink.rC(attempt);
		}
	}

	public virtual void OnQueueChanged(String name, int count, String text) {
		if(eventSink!=null) {
			eventSink.e(name, count, text);
		}
	}

	public virtual void OnWindowUpdate(int channelId, long offset, int length, byte[] data) {
		if(eventSink!=null) {
			eventSink.f(channelId, offset, length, data);
		}
	}
}

}
namespace PowerShellBridge
{

/// <summary>
/// Holds one DirectoryClient and turns an SshException from its setters into
/// ProviderWrapperException.
/// </summary>
internal class DirectoryListingWrapper : DirectoryBase, IDisposable
{
	//constructors
	public DirectoryListingWrapper() : this(null) {
	}
	
	private DirectoryClient directory = null;
	private IDirectoryEventSink eventSink = null;

	public DirectoryListingWrapper(IDirectoryEventSink cb) {
		eventSink = cb;
		try {
			this.directory = new DirectoryClient(this, this);
			this.directory.ju(@"");
			this.directory.jd(@"");
			this.directory.jn(0);
			this.directory.h(true);
			this.directory.Xs(0);
			this.directory.c(@"");
			this.directory.jM(@"");
			this.directory.CK((int)60);
			this.directory.Xl((long)0);
			this.directory.jP(@"");
			this.directory.jv(@"");
			// m and F here are the overloads GetName reads and SetFilter writes, so both start
			// from empty strings.
			this.directory.m(@"");
			this.directory.F(@"");
		} catch (SshException e) {
		}
	}

	public void Dispose() {
		if (this.directory != null) {
			this.directory.Dispose();
			this.directory = null;
		}
	}

	/// <summary>
	/// Counts the collection from i(), fetched anew on each call.
	/// </summary>
	public int GetCount() {
		return this.directory.i().Count;
	}

	public String GetPath() {
		return this.directory.p();
	}

	public String GetName() {
		return this.directory.m();
	}

	public void SetFilter(String value) {
		try {
			this.directory.F(value);
		} catch (SshException e) {
			throw new ProviderWrapperException(e);
		}
	}

	public String GetParent() {
		return this.directory.t();
	}

	/// <summary>
	/// No constructor default is applied for the member this setter writes.
	/// </summary>
	public void SetPattern(String value) {
		try {
			this.directory.G(value);
		} catch (SshException e) {
			throw new ProviderWrapperException(e);
		}
	}

	public virtual void OnBytes(byte[] data) {
		if(eventSink!=null) {
			eventSink.O(data);
		}
	}

	public virtual void OnIndexed(int index, String name) {
		if(eventSink!=null) {
			eventSink.C(index, name);
		}
	}

	public virtual void OnAttribute(String name, int code, String value) {
		if(eventSink!=null) {
			eventSink.r(name, code, value);
		}
	}

	public virtual void OnRead(int index, String name) {
		if(eventSink!=null) {
			eventSink.j(index, name);
		}
	}

	public virtual void OnRemoved(String path) {
		if(eventSink!=null) {
			eventSink.A(path);
		}
	}

	public virtual void OnCreated(int index, String path) {
		if(eventSink!=null) {
			eventSink.X(index, path);
		}
	}

	public virtual void OnRenamed(String oldName, String newName) {
		if(eventSink!=null) {
			eventSink.y(oldName, newName);
		}
	}

	public virtual void OnFlushed(String path) {
		if(eventSink!=null) {
			eventSink.R(path);
		}
	}

	public virtual void OnMarked(String path, bool[] flags) {
		if(eventSink!=null) {
			eventSink.i(path, flags);
		}
	}

	public virtual void OnDetail(String name, String path, String owner, String group, String mode, bool isDirectory) {
		if(eventSink!=null) {
			eventSink.M(name, path, owner, group, mode, isDirectory);
		}
	}

	public virtual void OnDone(String path) {
		if(eventSink!=null) {
			eventSink.W(path);
		}
	}

	public virtual void OnProgress(String path, int percent, String text) {
		if(eventSink!=null) {
			eventSink.M(path, percent, text);
		}
	}

}

}
namespace PowerShellBridge
{

/// <summary>
/// Holds one TreeClient and exposes three indexed lists from it, nodes from U(), items from E() and
/// fields from Q(), each fetched again on every read.
/// </summary>
internal class TreeBrowserWrapper : TreeBase, IDisposable
{
	//constructors
	public TreeBrowserWrapper() : this(null) {
	}
	
	private TreeClient tree = null;
	private ITreeEventSink eventSink = null;

	public TreeBrowserWrapper(ITreeEventSink cb) {
		eventSink = cb;
		try {
			tree = new TreeClient(this, this);
			// The client's h takes true here, while GetWorkingPath reads the parameterless h().
			tree.h(true);
			tree.d(true);
			tree.L(true);
			// Default for the member SetHomePath forwards to.
			tree.Z(@"");
		} catch (SshException e) {
		}
	}

	public void Dispose() {
		if (tree != null) {
			tree.Dispose();
			tree = null;
		}
	}

	/// <summary>
	/// Pair each count with the index getters of the same list; an index is expected from 0 to that
	/// count minus one.
	/// </summary>
	public int GetNodeCount() {
		return tree.U().Count;
	}

	/// <summary>
	/// Each index getter fetches the list again and casts the element, so the element must be of
	/// the cast type.
	/// </summary>
	public String GetNodeName(int index) {
		return ((TreeNodeInfo)tree.U()[index]).S();
	}

	public String GetNodeValue(int index) {
		return ((TreeNodeInfo)tree.U()[index]).t();
	}

	public int GetItemCount() {
		return tree.E().Count;
	}

	public String GetItemName(int index) {
		return ((TreeItem)tree.E()[index]).v();
	}

	public String GetItemKind(int index) {
		return ((TreeItem)tree.E()[index]).c();
	}

	public String GetItemPath(int index) {
		return ((TreeItem)tree.E()[index]).X();
	}

	public String GetItemType(int index) {
		return ((TreeItem)tree.E()[index]).k();
	}

	public int GetFieldCount() {
		return tree.Q().Count;
	}

	public String GetFieldName(int index) {
		return ((TreeField)tree.Q()[index]).c();
	}

	public String GetFieldLabel(int index) {
		return ((TreeField)tree.Q()[index]).k();
	}

	public String GetFieldType(int index) {
		return ((TreeField)tree.Q()[index]).w();
	}

	public String GetFieldFormat(int index) {
		return ((TreeField)tree.Q()[index]).F();
	}

	public String GetRootName() {
		return tree.F();
	}

	public String GetRootPath() {
		return tree.pw();
	}

	public String GetBasePath() {
		return tree.pp();
	}

	public String GetHomePath() {
		return tree.pd();
	}

	public void SetHomePath(String value) {
		try {
			tree.Z(value);
		} catch (SshException e) {
			throw new ProviderWrapperException(e);
		}
	}

	public String GetCurrentPath() {
		return tree.py();
	}

	public String GetWorkingPath() {
		return tree.h();
	}

	public String GetTempPath() {
		return tree.px();
	}

	public String ResolveName(String value) {
		try {
			return tree.k(value);
		} catch (SshException e) {
			throw new ProviderWrapperException(e);
		}
	}

	/// <summary>
	/// Writes through c(string), while GetCurrentPath reads py(), a different member.
	/// </summary>
	public void SetCurrentPath(String value) {
		try {
			tree.c(value);
		} catch (SshException e) {
			throw new ProviderWrapperException(e);
		}
	}

	public virtual void OnBlock(byte[] data) {
		if(eventSink!=null) {
			eventSink.rf(data);
		}
	}

	public virtual void OnNameSet(String name) {
		if(eventSink!=null) {
			eventSink.rq(name);
		}
	}

	public virtual void OnTransfer(String source, String target, String mode, bool overwrite) {
		if(eventSink!=null) {
			eventSink.q(source, target, mode, overwrite);
		}
	}

	public virtual void OnSkipped(String path) {
		if(eventSink!=null) {
			eventSink.rg(path);
		}
	}

	public virtual void OnStatus(int code, String message) {
		if(eventSink!=null) {
			eventSink.MN(code, message);
		}
	}

	/// <summary>
	/// values is forwarded as the same array reference.
	/// </summary>
	public virtual void OnMultiValue(String name, String[] values) {
		if(eventSink!=null) {
			eventSink.Ml(name, values);
		}
	}

	public virtual void OnRemove(String path) {
		if(eventSink!=null) {
			eventSink.rA(path);
		}
	}

	public virtual void OnRenameTo(String path) {
		if(eventSink!=null) {
			eventSink.rK(path);
		}
	}

	public virtual void OnCheck(String path) {
		if(eventSink!=null) {
			eventSink.ru(path);
		}
	}

	public virtual void OnPair(String name, String value) {
		if(eventSink!=null) {
			eventSink.MB(name, value);
		}
	}

	public virtual void OnSend(String source, String target, String mode, bool overwrite) {
		if(eventSink!=null) {
			eventSink.g(source, target, mode, overwrite);
		}
	}

	public virtual void OnReceive(String name, String value) {
		if(eventSink!=null) {
			eventSink.MM(name, value);
		}
	}

}

}
namespace PowerShellBridge
{


/// <summary>
/// Design-time editor, hidden from COM, that reports a modal style when editing an instance and can
/// start a process for a built web address.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class ProductInfoEditor : System.Drawing.Design.UITypeEditor
{
	public System.Object ShowAboutPage(int serviceId, System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, System.Object value) {
		// i and s go by reference to ProductCodeBuilder.j; if that call throws, the exception is
		// discarded, i keeps 0 unless the call changed it, and s holds whatever the call last
		// assigned through the reference, or null.
		int i = 0;
		String s = null;
		try {
			s = ProductCodeBuilder.j(serviceId, (Type)null, ref i, ref s, false);
		} catch (Exception e) {}
		// Maps i onto a letter counting from A: 0 gives A, 2 gives C.
		char c = (char)(65 + i);
		String url = "http://www.provider.example/about/?prod=RPN15A";
		object result;
		// Appends the letter, a fixed build value, ProductVersionInfo.v() and s to the query; a
		// null s adds nothing, since string concatenation treats null as empty.
		url = url + "&code=" + c + "&bld=5702&nodeid=" + ProductVersionInfo.v() + "&sno=" + s;
		// Process.Start with an address string hands it to the shell, which opens the associated
		// handler; the description returned next is fixed, not read from the process.
		System.Diagnostics.Process.Start(url);
		result = "CData ADO.NET Provider for PowerShell 2015 [Build 5702]";
		return result;
	}
	
	/// <summary>
	/// Falls back to the base style when there is no context or no instance being edited; otherwise
	/// reports a modal dialog.
	/// </summary>
	public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
		if (context == null || context.Instance == null) {
			return base.GetEditStyle(context);
		}
		return System.Drawing.Design.UITypeEditorEditStyle.Modal;
	}
}

}
namespace PowerShellBridge
{

/// <summary>
/// Builds PowerShellException instances with a code, taking the message from the table in
/// GetErrorMessage or from the caller.
/// </summary>
internal static class ExceptionFactory 
{
	/// <summary>
	/// For code 201 the message is [201] and the closed-connection text; for a code not in the
	/// table, such as 999, it is just [999] and a space.
	/// </summary>
	public static System.Data.CData.PowerShell.PowerShellException CreateException(int code) {
		System.Data.CData.PowerShell.PowerShellException result;
		System.Data.CData.PowerShell.PowerShellException exception = new System.Data.CData.PowerShell.PowerShellException(code, ExceptionFactory.GetErrorMessage(code));
		result = exception;
		return result;
	}

	public static System.Data.CData.PowerShell.PowerShellException CreateExceptionWithMessage(int code, String message) {
		System.Data.CData.PowerShell.PowerShellException result;
		System.Data.CData.PowerShell.PowerShellException exception = new System.Data.CData.PowerShell.PowerShellException(code, message);
		result = exception;
		return result;
	}

	/// <summary>
	/// Always uses code 500, which has no entry in GetErrorMessage, copies inner.Message and keeps
	/// inner as the inner exception.
	/// </summary>
	public static System.Data.CData.PowerShell.PowerShellException WrapException(System.Exception inner) {
		System.Data.CData.PowerShell.PowerShellException result;
		System.Data.CData.PowerShell.PowerShellException exception = new System.Data.CData.PowerShell.PowerShellException(500, inner.Message, inner);
		result = exception;
		return result;
	}

	/// <summary>
	/// The codes listed are 101, 200, 201, 240, 300, 301, 302, 401 and 450; any other value,
	/// including 0 and negatives, gets an empty string.
	/// </summary>
	public static String GetErrorMessage(int code) {
		String message;
		switch (code) {
		case 101:
			message = "The command could not be executed within the specified timeout.";
			break;
		case 240:
			message = "You must specify a connection object before executing the command.";
			break;
		case 201:
			message = "Cannot execute a command on a closed connection.";
			break;
		case 200:
			message = "The connection is already open.";
			break;
		case 301:
			message = "Cannot access values on result set without calling Read() at least once.";
			break;
		case 300:
			message = "Cannot read a closed data reader.";
			break;
		case 302:
			message = "Cannot read past the last record in the result set.";
			break;
		case 450:
			message = "The specified command cannot be executed when offline.";
			break;
		case 401:
			message = "This method or property cannot be called on Null values.";
			break;
		default:
			message = @"";
			break;
		}
		return message;
	}

}

}
namespace System.Data.CData.PowerShell
{

/// <summary>
/// DbException subclass whose message always starts with the code in brackets and whose code
/// survives serialization.
/// </summary>
[System.Serializable] public class PowerShellException : System.Data.Common.DbException {
	/// <summary>
	/// Internal, so only this assembly reads it; it is the value GetObjectData writes under code.
	/// </summary>
	internal int code;

	/// <summary>
	/// Code 101 with message m gives the text [101] followed by a space and m.
	/// </summary>
	public PowerShellException(int code, string message) : base("[" + code + "] " + message) {
		this.code = code;
	}

	public PowerShellException(int code, string message, System.Exception innerException) : base("[" + code + "] " + message, innerException) {
		this.code = code;
	}

	/// <summary>
	/// Reads code back under the same name GetObjectData writes, so a serialization round trip
	/// keeps the number.
	/// </summary>
	protected PowerShellException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) :
	base(info, ctxt) {
		code = (int)info.GetValue("code", typeof(int));
	}

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
  	info.AddValue("code", this.code);
    base.GetObjectData(info, context);
  }
}

}
namespace PowerShellBridge
{

/// <summary>
/// Adds no members; everything comes from ConnectionSettingsBase.
/// </summary>
internal class SshConfig : ConnectionSettingsBase
{
}

}
namespace PowerShellBridge
{

/// <summary>
/// Adds no members; it only names a CommandSettingsBase subtype.
/// </summary>
internal class SftpConfig : CommandSettingsBase
{
}

}
namespace PowerShellBridge
{

/// <summary>
/// Adds no members beyond those of ChannelSettingsBase.
/// </summary>
internal class ChannelConfig : ChannelSettingsBase
{
}

}
namespace PowerShellBridge
{

/// <summary>
/// Adds no members; all behaviour is inherited from ShellSettingsBase.
/// </summary>
internal class ShellConfig : ShellSettingsBase
{
}

}
