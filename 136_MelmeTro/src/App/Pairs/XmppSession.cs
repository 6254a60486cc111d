/*
 * Runs an XMPP client session over a byte transport. It builds stanza strings and sends them,
 * parses each incoming top-level element, and reports events to an optional listener. Login sets
 * the order: reset state, connect, open the stream and wait for features, then TLS if required,
 * authentication by SASL or IQ auth, optional zlib compression, resource binding, session start,
 * roster fetch and presence. Incoming bytes go through ReceiveBytes into inReader, whose callbacks
 * HandleStreamStart and HandleIncomingXml load each element into responseXml and dispatch it by
 * tag. Requests set a waiting flag with the replies they expect and block until HandleIncomingXml
 * matches one and clears it, with the ddz lock shared throughout. In-band file transfers are kept
 * in a list, and a second parser turns outgoing HTML into text and HTML builders.
 */
using System;
namespace App.Pairs{
	internal class XmppSession:ImapProtocolBase,IXmppEvents{
	private static String StreamEnd="</stream:stream>";
	private static String TlsNamespace="urn:ietf:params:xml:ns:xmpp-tls",
	SaslNamespace="urn:ietf:params:xml:ns:xmpp-sasl",
	BindNamespace="urn:ietf:params:xml:ns:xmpp-bind",
	SessionNamespace="urn:ietf:params:xml:ns:xmpp-session",
	StreamsNamespace="http://etherx.jabber.org/streams",
	AuthNamespace="jabber:iq:auth",
	RegisterNamespace="jabber:iq:register",
	RosterNamespace="jabber:iq:roster",
	DataNamespace="jabber:x:data",
	CompressNamespace="http://jabber.org/features/compress",
	PingNamespace="urn:xmpp:ping",
	DiscoInfoNamespace="http://jabber.org/protocol/disco#info",
	SiNamespace="http://jabber.org/protocol/si",
	IbbNamespace="http://jabber.org/protocol/ibb",
	ReceiptsNamespace="urn:xmpp:receipts",
	DelayNamespace="urn:xmpp:delay";
	/// <summary>
	/// outWriter gets no callback target, while inReader gets this object, so the inbound parser
	/// calls back into HandleStreamStart, HandleIncomingXml and HandlePresenceElement.
	/// </summary>
	private XmlStreamReader outWriter=null,inReader=null;
	/// <summary>
	/// responseXml holds the element currently being handled, and all the Handle methods navigate
	/// it. htmlXml calls back into the Append methods below and is used only by SetThreadFlags.
	/// </summary>
	private XmlNavigator responseXml=null,htmlXml=null;
	/// <summary>
	/// These stream flags, along with the feature flags on the next lines, are cleared by
	/// ResetState before each new stream, because the server advertises features again on each
	/// stream.
	/// </summary>
	private bool streamOpen=false,streamStarted=false;
	private int streamVersion=0;
	private bool bindSupported=false,sessionSupported=false,mechanismsDone=false,ignorePresence=false,retrieveRoster=true,useCompression=false,tlsSupported=false;
	private JabberId jid=new JabberId(ImapCore.ddm,ImapCore.ddm,ImapCore.ddm);
	private String authorizationIdentity=ImapCore.ddm,connectHost=ImapCore.ddm,domain=ImapCore.ddm;
	/// <summary>
	/// Is true only while the domain was picked by SetServerDomain from a known host. This lets a
	/// later server change clear it without discarding a domain the caller set through SetDomain.
	/// </summary>
	private bool domainFromServer=false;
	private String loginHost=ImapCore.ddm,password=ImapCore.ddm,digestResponse=ImapCore.ddm;
	private String streamId=ImapCore.ddm;
	/// <summary>
	/// presenceShow is an index into ShowValues and StatusTexts. The default of 1 maps to "chat"
	/// and "Available for Chat.".
	/// </summary>
	private int presenceShow=1;
	private String presenceStatus=StatusTexts[1];
	private bool available=false;
	/// <summary>
	/// authMethods holds the client's preference order, which Authenticate walks first.
	/// defaultAuthMethods is only read and written through the settings and accessors shown.
	/// </summary>
	private String[] authMethods=AllAuthMethods,defaultAuthMethods={AuthIqDigest,AuthIqPlaintext};
	/// <summary>
	/// serverAuthMethods is filled from stream features, or with both IQ methods for pre-1.0
	/// servers. Its entries use the same "SASL/" and "AuthIQ/" spellings as the constants, so
	/// Authenticate can compare them directly.
	/// </summary>
	private ResultList serverAuthMethods=new ResultList(),compressionMethods=new ResultList();
	private System.Collections.Hashtable registrationFields=new System.Collections.Hashtable();
	private ResultList roster=new ResultList();
	/// <summary>
	/// Extra XML that SendMessage appends verbatim inside the next outgoing message. It is emptied
	/// after each send.
	/// </summary>
	private StringAccumulator rawXml=new StringAccumulator();
	/// <summary>
	/// Thread, subject, text and html are the parts of the outgoing message and are cleared by
	/// SendMessage. messageXml and messageStamp hold data about an incoming message only while
	/// NotifyMessage runs.
	/// </summary>
	private String messageThread=ImapCore.ddm,messageSubject=ImapCore.ddm,messageText=ImapCore.ddm,messageHtml=ImapCore.ddm,messageXml=ImapCore.ddm,messageStamp=ImapCore.ddm;
	private StringAccumulator textBuilder=null,htmlBuilder=null;
	private bool parseHtml=false,inPre=false;
	/// <summary>
	/// Stored with a comma on each side, for example ",404,503,". HandleMessage searches for
	/// ",code," so that "40" cannot match inside ",404,".
	/// </summary>
	private String fireAsMessage=ImapCore.ddm;
	/// <summary>
	/// iqCounter and messageCounter feed NextId and NextMessageId. Both write the id they produce
	/// into lastId.
	/// </summary>
	private int messageType=0,iqCounter=0,messageCounter=0;
	private String lastId=ImapCore.ddm;
	private bool featuresReceived=false,waiting=false;
	/// <summary>
	/// Parallel arrays: the reply that ends a wait must match the tag and namespace at the same
	/// index.
	/// </summary>
	private String[] expectedTags=null,expectedNamespaces=null;
	private bool sendSubscriptionResponse=true;
	/// <summary>
	/// Is non-null only after StartCompression. From then on, SendRaw compresses and ReceiveBytes
	/// decompresses every chunk.
	/// </summary>
	private CompressionStream compression=null;
	private IXmppSessionListener listener=null;
	private String accessToken=ImapCore.ddm;
	private String clientId=ImapCore.ddm;
	private bool escapeNameAndGroup=true;
	private String fileSaveDirectory=ImapCore.ddm;
	private String fileSaveName=ImapCore.ddm;
	private ByteSink fileSink=null;
	private bool overwrite=false;
	/// <summary>
	/// Active in-band transfers in both directions. FindTransfer looks them up by iq id or by sid.
	/// </summary>
	private ResultList transfers=new ResultList();
	/// <summary>
	/// The number of bytes read for each outgoing IBB data stanza. The same value is advertised as
	/// block-size in the open request.
	/// </summary>
	private int blockSize=4096;
	private bool enableReceipts=false;
	private String receiptId=ImapCore.ddm;
	/// <summary>
	/// Each tag array is paired index by index with the namespace array after it. SendAndWaitAny
	/// compares StreamErrorTags and StreamErrorNamespaces by reference, not by content.
	/// </summary>
	private static String[] NoTags=new string[0],
	 DigestTags={"success","challenge","failure"},
	 DigestNamespaces={SaslNamespace,SaslNamespace,SaslNamespace},
	 ResultTags={"success","failure"},
	 ResultNamespaces={SaslNamespace,SaslNamespace},
	 NtlmTags={"success","challenge","failure"},
	 NtlmNamespaces={SaslNamespace,SaslNamespace,SaslNamespace},
	 GssapiTags={"success","challenge","failure"},
	 GssapiNamespaces={SaslNamespace,SaslNamespace,SaslNamespace},
	 StreamErrorTags={"stream:error"},
	 StreamErrorNamespaces={StreamsNamespace};
	/// <summary>
	/// Both arrays share indexes: 0 offline, 1 chat, 2 away, 3 xa, 4 dnd. Incoming presence and
	/// outgoing SendPresence both rely on that pairing.
	/// </summary>
	private static String[] ShowValues={"offline","chat","away","xa","dnd"},
	 StatusTexts={"Offline.","Available for Chat.","Away.","Extended Away.","Do Not Disturb."};
	private static String SaslDigestMd5="SASL/DIGEST-MD5",SaslPlain="SASL/PLAIN",SaslNtlm="SASL/NTLM",SaslGssapi="SASL/GSSAPI",SaslFacebook="SASL/X-FACEBOOK-PLATFORM",SaslMessengerOAuth2="SASL/X-MESSENGER-OAUTH2",SaslExternal="SASL/EXTERNAL",AuthIqDigest="AuthIQ/Digest",AuthIqPlaintext="AuthIQ/Plaintext";
	/// <summary>
	/// This order is the default preference. With these defaults, a server offering both SASL/PLAIN
	/// and SASL/DIGEST-MD5 is authenticated with DIGEST-MD5.
	/// </summary>
	private static String[] AllAuthMethods={SaslDigestMd5,AuthIqDigest,SaslPlain,AuthIqPlaintext,SaslNtlm,SaslGssapi,SaslFacebook,SaslMessengerOAuth2,SaslExternal};
	internal static String[] SubscriptionValues={"none","to","from","both","remove"};
	/// <summary>
	/// Index 4, "error", gets special handling in HandleMessage, and an unknown type string falls
	/// back to index 0.
	/// </summary>
	private static String[] MessageTypes={"normal","chat","groupchat","headline","error"};

	/// <summary>
	/// Turns a comma-separated list into canonical method names. The exact string "*" selects every
	/// method. Each entry is compared through pU against the known names, entries with no match are
	/// dropped, and duplicates are kept. For example, "SASL/PLAIN,Bogus" yields a one-element
	/// array.
	/// </summary>
	public static String[] ParseMethodList(String Y){
		if(Y.Equals("*"))
			return AllAuthMethods;
		var a=StringHelper2.qS(Y,",",true);
		var b=new ResultList();
		for(var d=0;d<a.Length;d++){
			var e=a[d];
			for(var g=0;g<AllAuthMethods.Length;g++)
				if(StringHelper2.pU(e,AllAuthMethods[g])){
					b.Add(AllAuthMethods[g]);
					break;}}
		return(String[])b.ToArray(typeof(String));}
	/// <summary>
	/// The first argument becomes the listener only when it implements IXmppSessionListener. Any
	/// ImapException raised while setting defaults is swallowed so that construction still
	/// succeeds.
	/// </summary>
	public XmppSession(Object Y,Object q):base(Y,q){
		if(Y is IXmppSessionListener)
			listener=(IXmppSessionListener)Y;
		MailHelper.OV("utf-8");
		MailHelper.OD("utf-8");
		outWriter=new XmlStreamReader(null,q);
		outWriter.IM(false);
		inReader=new XmlStreamReader(this,q);
		inReader.IM(false);
		responseXml=new XmlNavigator(null,q);
		responseXml.IM(false);
		htmlXml=new XmlNavigator(this,q);
		htmlXml.IM(false);
		try{InitializeDefaults();}
		catch(ImapException){}}
	/// <summary>
	/// Keeps the listener in step with the base class whenever the owning object is replaced.
	/// </summary>
	public override void pA(Object Y){
		if(Y is IXmppSessionListener)
			listener=(IXmppSessionListener)Y;
		base.pA(Y);}
	/// <summary>
	/// Disposes all four parsers before the base class cleans up.
	/// </summary>
	public override void nz(bool Y){
		if(outWriter!=null)
			outWriter.Dispose();
		if(inReader!=null)
			inReader.Dispose();
		if(responseXml!=null)
			responseXml.Dispose();
		if(htmlXml!=null)
			htmlXml.Dispose();
		base.nz(Y);}
	public String GetPassword(){
		var Y=authorizationIdentity;
		return Y;}
	public void SetPassword(String Y){
		authorizationIdentity=Y;}
	public String GetUserAddress(){
		var Y=jid.j;
		var q=ImapCore.ddm;
		if(loginHost.Length>0)
			q=loginHost;
		else if(!StringHelper2.pU(connectHost,GetDomain()))
			q=connectHost;
		else if(!StringHelper2.pU(domain,GetDefaultDomain()))
			q=domain;
		if(q.Length>0)
			Y=Y+"@"+q;
		return Y;}
	public String GetUser(){
		var Y=jid.j;
		return Y;}
	/// <summary>
	/// Refused with code 602 while Ht() is true. Otherwise jid is rebuilt, and the login host is
	/// passed as the host part.
	/// </summary>
	public void SetUser(String Y){
		if(Ht())
			throw new ImapException(602,"Cannot change User while connected.");
		SetCredentials(Y,GetLoginHost(),GetResource());}
	/// <summary>
	/// Falls back to the host part stored in jid when no explicit connect host is set.
	/// </summary>
	public String GetConnectHost(){
		String Y;
		if(connectHost.Length>0)
			Y=connectHost;
		else
			Y=jid.n;
		return Y;}
	public void SetConnectHost(String Y){
		connectHost=Y!=null?Y:ImapCore.ddm;}
	/// <summary>
	/// The default comes from HW() through GetDefaultDomain. OpenStream sends this value as the
	/// stream's 'to' attribute.
	/// </summary>
	public String GetDomain(){
		String Y;
		if(domain.Length>0)
			Y=domain;
		else
			Y=GetDefaultDomain();
		return Y;}
	public void SetDomain(String Y){
		domain=Y!=null?Y:ImapCore.ddm;
		domainFromServer=false;}
	public String GetLoginHost(){
		var Y=loginHost;
		return Y;}
	public void SetLoginHost(String Y){
		loginHost=Y!=null?Y:ImapCore.ddm;}
	public String GetResourceName(){
		var Y=password;
		return Y;}
	public void SetResourceName(String Y){
		password=Y;}
	public String GetResource(){
		var Y=jid.p;
		return Y;}
	public void SetResource(String Y){
		if(Ht())
			throw new ImapException(602,"Cannot change Resource while connected.");
		SetCredentials(GetUser(),GetConnectHost(),Y);}
	/// <summary>
	/// Resolves a possibly partial address against the current connect host. SendMessage, the
	/// subscription replies and the roster parser all build addresses through it.
	/// </summary>
	public JabberId CreateJid(String Y){
		var q=new JabberId(Y,GetConnectHost());
		return q;}
	public String GetJid(){
		var Y=jid.q;
		return Y;}
	/// <summary>
	/// Clears jid before setting all three parts, so no part from an earlier identity survives.
	/// </summary>
	public void SetCredentials(String Y,String q,String j){
		jid.Ok();
		jid.qS(Y,q,j);}
	/// <summary>
	/// Nothing is sent unless Ht() is true and presence is not ignored. Going available sends a
	/// bare presence and then the stored show and status. Going unavailable is announced only if
	/// the session was available before. The available flag is updated in every case.
	/// </summary>
	public void SetAvailable(bool Y){
		if(Ht()&&!ignorePresence){
			if(Y){
				SendRaw("<presence/>");
				SetPresence(presenceShow,presenceStatus);}
			else if(available)
				SendRaw("<presence type='unavailable'/>");}
		available=Y;}
	/// <summary>
	/// Code 202 is raised when none of the listed names is recognized.
	/// </summary>
	public void SetAuthMethods(String Y){
		authMethods=ParseMethodList(Y);
		if(authMethods.Length==0){
			var q="Invalid argument: authentication method list contained no recognizable methods.";
			throw new ImapException(202,q);}}
	public String GetDefaultAuthMethods(){
		var Y=StringHelper2.pS(defaultAuthMethods,",");
		return Y;}
	public void SetDefaultAuthMethods(String Y){
		defaultAuthMethods=ParseMethodList(Y);}
	public String GetDefaultDomain(){
		var Y=HW();
		return Y;}
	/// <summary>
	/// HO receives the host first. Either of the two listed host names sets the domain to
	/// "gmail.com" and marks it as chosen automatically. Any other host clears a domain that was
	/// chosen that way but keeps one set by the caller.
	/// </summary>
	public void SetServerDomain(String Y){
		HO(Y);
		if(StringHelper2.pU(Y,"talk.google.com")||StringHelper2.pU(Y,"talkx.l.google.com")){
			SetDomain("gmail.com");
			domainFromServer=true;}
		else if(domainFromServer){
			SetDomain("");
			domainFromServer=false;}}
	public void SetPort(int Y){
		HB(Y);}
	/// <summary>
	/// Replaces the pending raw XML rather than adding to it, and treats null as ddm.
	/// </summary>
	public void SendRawMessage(String Y){
		lock(ddz){
			rawXml.BA(0);
			rawXml.BU(Y==null?ImapCore.ddm:Y);}}
	public void SetMessageType(int Y){
		lock(ddz)
			messageType=Y;}
	/// <summary>
	/// When parseHtml is set, htmlXml parses the input and its callbacks fill fresh html and text
	/// builders, and both results are stored. Otherwise the input is stored as HTML unchanged and
	/// messageText is left as it was.
	/// </summary>
	public void SetThreadFlags(String Y){
		if(parseHtml){
			htmlBuilder=new StringAccumulator();
			textBuilder=new StringAccumulator();
			htmlXml.Ix(Y);
			messageHtml=htmlBuilder.Bp();
			messageText=textBuilder.Bp();}
		else
			messageHtml=Y;}
	public String GetCurrentThread(){
		var Y=messageXml;
		return Y;}
	public String GetMessageStamp(){
		var Y=messageStamp;
		return Y;}
	public void SetFileSaveDirectory(String Y){
		fileSaveDirectory=Y;}
	public void SetFileSaveName(String Y){
		fileSaveName=Y;}
	/// <summary>
	/// EnsureBuddy checks the index first and fills an empty slot with a blank item, so the result
	/// is not null for a valid index.
	/// </summary>
	public RosterItem GetBuddy(int Y){
		EnsureBuddy(Y);
		var q=(RosterItem)roster.IG(Y);
		return q;}
	private void SetBuddy(int Y,RosterItem q){
		EnsureBuddy(Y);
		roster.nO(q,Y);}
	/// <summary>
	/// The valid range is 0 to count-1, and anything outside it raises code 202.
	/// </summary>
	private void EnsureBuddy(int Y){
		if(Y<0||Y>=roster.IS())
			throw new ImapException(202,"Invalid XMPPBuddyIndex.");
		if(roster.IG(Y)==null)
			roster.nO(new RosterItem(this),Y);}
	public ResultList GetRoster(){
		var Y=roster;
		return Y;}
	public int GetRosterCount(){
		var Y=roster.IS();
		return Y;}
	/// <summary>
	/// Each setting returns its current value as a string when OV() is true, and otherwise stores
	/// the new value. MessageXML, MessageDeliveryReceiptId and MessageDelayTimestamp only answer
	/// reads and ignore writes. Names not listed here are passed to the base class.
	/// </summary>
	protected internal override String HandleSettingsElement(ImapOptions Y){
		if(Y.Ox("MessageXML")){
			if(Y.OV())return GetCurrentThread();
			}
		else if(Y.Ox("ParseHTML")){
			if(Y.OV())return ImapCore.ddm+parseHtml;
			parseHtml=Y.Ok();}
		else if(Y.Ox("AuthorizationIdentity")){
			if(Y.OV())return GetPassword();
			SetPassword(Y.OG());}
		else if(Y.Ox("DefaultAuthMethods")){
			if(Y.OV())return GetDefaultAuthMethods();
			SetDefaultAuthMethods(Y.OG());
			}
		else if(Y.Ox("IgnorePresence")){
			if(Y.OV())return ImapCore.ddm+ignorePresence;
			ignorePresence=Y.Ok();}
		else if(Y.Ox("RetrieveRoster")){
			if(Y.OV())return ImapCore.ddm+retrieveRoster;
			retrieveRoster=Y.Ok();}
		else if(Y.Ox("UseCompression")){
			if(Y.OV())return ImapCore.ddm+useCompression;
			useCompression=Y.Ok();}
		else if(Y.Ox("SendSubscriptionResponse")){
			if(Y.OV())return ImapCore.ddm+sendSubscriptionResponse;
			sendSubscriptionResponse=Y.Ok();}
		else if(Y.Ox("FireAsMessage")){
			// The setter wraps the list in commas, and the getter passes the stored form through
			// qE starting at index 1.
			if(Y.OV())return fireAsMessage.Length>0?StringHelper2.qE(fireAsMessage,1,fireAsMessage.Length-1):fireAsMessage;
			fireAsMessage=","+Y.OG()+",";}
		else if(Y.Ox("FacebookAccessToken")||Y.Ox("AccessToken")){
			if(Y.OV())return accessToken;
			accessToken=Y.OG();}
		else if(Y.Ox("FacebookAppId")||Y.Ox("ClientId")){
			if(Y.OV())return clientId;
			clientId=Y.OG();}
		else if(Y.Ox("EscapeNameAndGroup")){
			if(Y.OV())return ImapCore.ddm+escapeNameAndGroup;
			escapeNameAndGroup=Y.Ok();}
		else if(Y.Ox("Overwrite")){
			if(Y.OV())return ImapCore.ddm+overwrite;
			overwrite=Y.Ok();}
		else if(Y.Ox("BlockSize")){
			if(Y.OV())return ImapCore.ddm+blockSize;
			blockSize=Y.Oz();}
		else if(Y.Ox("EnableMessageDeliveryReceipts")){
			if(Y.OV())return ImapCore.ddm+enableReceipts;
			enableReceipts=Y.Ok();}
		else if(Y.Ox("MessageDeliveryReceiptId")){
			if(Y.OV())return receiptId;}
		else if(Y.Ox("MessageId")){
			if(Y.OV())return ImapCore.ddm+messageCounter;
			messageCounter=Y.Oz();}
		else if(Y.Ox("MessageDelayTimestamp")){
			if(Y.OV())return GetMessageStamp();}
		else
			return base.HandleSettingsElement(Y);
		return ImapCore.ddm;}
	/// <summary>
	/// Clears the host part of jid and stores the user and the password field before logging in. If
	/// Login fails, Logout runs before the exception is thrown again, so a half-open connection is
	/// torn down.
	/// </summary>
	public void ConnectAs(String Y,String q){
		jid.n="";
		SetUser(Y);
		SetResourceName(q);
		((ImapTransportBase)this).IG();
		try{Login();}
		catch(ImapException j){Logout();throw j;}}
	/// <summary>
	/// The resource, the timeout-style value passed to pp, and the port are set here. The port is
	/// 5223 only when base.V holds and IG() is 1; otherwise it is 5222, the standard XMPP client
	/// port.
	/// </summary>
	private void InitializeDefaults(){
		SetResource("IP*Works! XMPP Agent");
		Ht(true);
		pp(20);
		SetServerDomain(ImapCore.ddm);
		IC(base.V?2:3);
		SetPort(base.V&&IG()==1?5223:5222);
		ResetState();}
	/// <summary>
	/// Must run before every new stream: at login, after STARTTLS, after SASL success and after
	/// compression. The server then resends its features, and stale flags or auth lists would
	/// otherwise carry over.
	/// </summary>
	private void ResetState(){
		inReader.Ir();
		inReader.IS(false);
		inReader.It(true);
		outWriter.Ir();
		outWriter.IS(false);
		outWriter.It(true);
		responseXml.Ir();
		responseXml.IA(true);
		responseXml.IS(true);
		streamId=ImapCore.ddm;
		streamVersion=0;
		bindSupported=false;
		sessionSupported=false;
		tlsSupported=false;
		mechanismsDone=false;
		featuresReceived=false;
		iqCounter=0;
		lastId=ImapCore.ddm;
		lastSentData=ImapCore.ddm;
		waiting=false;
		streamOpen=false;
		streamStarted=false;
		serverAuthMethods.IE(0);
		compressionMethods.IE(0);}
	/// <summary>
	/// Runs under ddz so that no other send interleaves with the negotiation. The finally block
	/// calls IC on the auth base whether login succeeds or fails.
	/// </summary>
	public void Login(){
		lock(ddz){
			try{
				ResetState();
				dgi=0;
				NotifyLog(2,"Connecting to server.");
				jV(true,true);
				// When IG() is 0 and the port is not 5222, or when IG() is 1, HY is called before
				// any XML is sent.
				switch(IG()){
				case 0:if(HA()!=5222)
						goto case 1;
					break;
				case 1:HY();
					break;}
				NotifyLog(2,"Opening XML streams.");
				OpenStream();
				// When IG() is 0 on port 5222, control jumps into case 2. In that case, and when
				// IG() is 2, the server must offer STARTTLS; otherwise code 606 is thrown. Other
				// values skip this step.
				switch(IG()){
				case 0:if(HA()==5222)
						goto case 2;
					break;
				case 2:if(tlsSupported)
						StartTls();
					else
						throw new ImapException(606,"User requires SSL, but the server does not support it.");
					break;}
				// Authentication comes before compression and binding, because both depend on
				// features advertised on the stream that follows authentication.
				Authenticate();
				if(useCompression&&compressionMethods.IS()>0)
					StartCompression();
				if(bindSupported){
					NotifyLog(2,"Binding resource.");
					BindResource();}
				if(sessionSupported){
					NotifyLog(2,"Initiating IM session.");
					StartSession();}
				if(retrieveRoster)
					RequestRoster();
				NotifyLog(2,"Setting status to 'available'.");
				SetAvailable(true);
				NotifyLog(2,"Login complete.");}
			finally{
				((ImapAuthBase)this).IC();}}}
	/// <summary>
	/// Acts only while the stream is open and Ht() is true. The finally block keeps calling HI
	/// until Ht() turns false, even if sending the close sequence throws.
	/// </summary>
	public void Logout(){
		lock(ddz){
			if(streamOpen&&Ht()){
				try{
					((ImapTransportBase)this).IG();
					CloseAllTransfers();
					SetAvailable(false);
					CloseStream();}
				finally{
					HL();
					while(Ht())
						((ImapTransportBase)this).HI();
					ded=0;}}
		}}
	/// <summary>
	/// Sends the stream header, then blocks under ddz. It waits until HandleStreamStart sets
	/// streamStarted, and until ParseStreamFeatures, or a pre-1.0 header, sets featuresReceived.
	/// </summary>
	public void OpenStream(){
		var Y="<?xml version='1.0'?><stream:stream to='"+GetDomain()+"' xmlns='jabber:client' xmlns:stream='"+StreamsNamespace+"' version='1.0'>";
		SendRaw(Y);
		streamOpen=true;lock(ddz){while(!streamStarted||!featuresReceived)
				((ImapTransportBase)this).HI();}
		}
	/// <summary>
	/// Both parsers get It(false) before the closing tag is written. Compression is dropped only
	/// after SendRaw, so the closing tag is still compressed.
	/// </summary>
	public void CloseStream(){
		if(streamOpen){
			outWriter.It(false);
			inReader.It(false);
			SendRaw(StreamEnd);
			streamOpen=false;
			if(compression!=null){
				compression.BU();
				compression=null;
			}
		}
	}
	/// <summary>
	/// Every child of the query except "instructions" and a data-form "x" becomes a field keyed by
	/// its element name. Navigation errors are rethrown as code 603.
	/// </summary>
	private void ParseRegistrationFields(){
		try{
			registrationFields.Clear();
			responseXml.IG("/iq/query");
			var Y=responseXml.IV().IS();
			for(var q=1;q<=Y;q++){
				responseXml.IG("/iq/query/["+q+"]");
				var j=responseXml.Iz();
				if(!StringHelper2.pU(j,"instructions")&&!IsElementNs("x",DataNamespace))
					LocalHost.qU(registrationFields,j,new RosterEntry(j,responseXml.Hn()));
			}
		}
		catch(ImapException b){
			var n="XML data is invalid: "+ImapException.Ox(b);
			throw new ImapException(603,n);
		}
	}
	/// <summary>
	/// Y means digest is allowed and q means plaintext is allowed. The method first asks the server
	/// which fields it wants. It fails with 607 if the server offers neither method, if only
	/// plaintext is barred and no digest is offered, or if only digest is barred and no password is
	/// offered.
	/// </summary>
	public void AuthenticateWithIq(bool Y,bool q){
		var j="<iq type='get' id='"+NextId()+"'><query xmlns='"+AuthNamespace+"'><username>"+GetUser()+"</username></query></iq>";
		SendRequest(j);
		responseXml.IG("/iq/query/");
		var n=responseXml.IV("digest");
		var p=responseXml.IV("password");
		if(!(n||p)){
			var I="Cannot authenticate using known IQ authentication methods.";
			throw new ImapException(607,I);}
		if(!(q||n)){
			var H="Cannot authenticate using digest IQ authentication.";
			throw new ImapException(607,H);}
		if(!(Y||p)){
			var O="Cannot authenticate using plaintext IQ authentication.";
			throw new ImapException(607,O);}
		var B=responseXml.IV().IS();
		var L=new StringAccumulator();
		L.BU("<iq type='set' id='"+NextId()+"'>");
		L.BU("<query xmlns='"+AuthNamespace+"'>");
		// Echoes each field the server listed: the resource, the user, the digest when Y is set,
		// the password field when Y is not set, and any other field that has text copied as it
		// stands. For example, username, password and resource with Y false produce those three
		// filled elements.
		for(var U=1;U<=B;U++){
			responseXml.IG("["+U+"]");
			if(IsElement("resource")){
				if(GetResource().Length>0)
					L.BU("<resource>"+GetResource()+"</resource>");
				else
					L.BU("<resource/>");}
			else if(IsElement("username"))
				L.BU("<username>"+GetUser()+"</username>");
			else if(IsElement("digest")&&Y)
				L.BU("<digest>"+ComputeDigest()+"</digest>");
			else if(IsElement("password")&&!Y)
				L.BU("<password>"+GetResourceName()+"</password>");
			else if(responseXml.Hn().Length>0){
				var m=responseXml.Iz();
				L.BU("<"+m+">"+responseXml.Hn()+"</"+m+">");}
			responseXml.IG("..");}
		L.BU("</query>");
		L.BU("</iq>");
		SendRequest(L.Bp());}
	/// <summary>
	/// Runs the exchange for one mechanism. The last element received then decides the outcome:
	/// failure raises 607, success reopens the stream, and anything else raises 604.
	/// </summary>
	private void AuthenticateWithSasl(String Y){
		NotifyLog(2,"Authenticating using "+Y+".");
		if(StringHelper2.pU(Y,SaslPlain)){
			PlainSaslMechanism a=new PlainSaslMechanism();
			String b=StringHelper2.nD(1,a.qW(GetUserAddress(),GetResourceName(),authorizationIdentity));
			SendAndWaitAny("<auth xmlns='"+SaslNamespace+"' mechanism='PLAIN'>"+b+"</auth>",ResultTags,ResultNamespaces,false);}
		else if(StringHelper2.pU(Y,SaslDigestMd5)){
			// DIGEST-MD5 needs the first challenge before any response can be computed, so this
			// waits for exactly the challenge element.
			SendAndWait("<auth xmlns='"+SaslNamespace+"' mechanism='DIGEST-MD5'/>","challenge",SaslNamespace,false);
			var d=new DigestMd5SaslMechanism();
			((SaslMechanism)d).Ox(1);
			d.OV("xmpp/"+GetDomain());
			d.OD(responseXml.Hn());
			var b=d.qW(GetUser(),GetResourceName(),authorizationIdentity);
			// CR LF pairs are removed from the computed response before it is placed inside the
			// response element.
			String e="<response xmlns='"+SaslNamespace+"'>",g=b.Replace("\r\n",""),i="</response>";
			SendAndWaitAny(e+g+i,DigestTags,DigestNamespaces,false);
			// A second challenge carries the server's final value. It is fed to the mechanism, the
			// result is kept in digestResponse, and an empty response finishes the exchange.
			if(IsElementNs("challenge",SaslNamespace)){
				d.OD(responseXml.Hn());
				digestResponse=d.OD();
				SendAndWaitAny("<response xmlns='"+SaslNamespace+"'/>",ResultTags,ResultNamespaces,false);}}
		else if(StringHelper2.pU(Y,SaslNtlm)){
			SendAndWait("<auth xmlns='"+SaslNamespace+"' mechanism='NTLM'/>","challenge",SaslNamespace,false);
			// The loop repeats for as long as the server answers with a challenge. A challenge of
			// "=" is replaced with ddm before U computes the next token.
			while(IsElementNs("challenge",SaslNamespace)){
				var l=responseXml.Hn();
				if(l.Equals("="))
					l=ImapCore.ddm;
				var m=U("NTLM",GetUser(),GetResourceName(),GetDomain(),l);
				SendAndWaitAny("<response xmlns='"+SaslNamespace+"'>"+m+"</response>",NtlmTags,NtlmNamespaces,false);
			}
		}
		else if(StringHelper2.pU(Y,SaslGssapi)){
			// The service name comes from IE() if that is set, and otherwise is "XMPP/" followed
			// by HW().
			var o=((ImapAuthBase)this).IE();
			if(o==null||o.Length==0)
				o="XMPP/"+HW();
			var m=U("Kerberos",GetUser(),GetResourceName(),o,"");
			SendAndWait("<auth xmlns='"+SaslNamespace+"' mechanism='GSSAPI'>"+m+"</auth>","challenge",SaslNamespace,false);
			if(IsElementNs("challenge",SaslNamespace)){
				SendAndWaitAny("<response xmlns='"+SaslNamespace+"'>=</response>",GssapiTags,GssapiNamespaces,false);
				if(IsElementNs("challenge",SaslNamespace)){
					m=((ImapAuthBase)this).jz(responseXml.Hn(),GetUser());
					SendAndWaitAny("<response xmlns='"+SaslNamespace+"'>"+m+"</response>",GssapiTags,GssapiNamespaces,false);
				}
			}
		}
		else if(StringHelper2.pU(Y,SaslFacebook)){
			SendAndWait("<auth xmlns='"+SaslNamespace+"' mechanism='X-FACEBOOK-PLATFORM'/>","challenge",SaslNamespace,false);
			// Builds an ampersand-joined query from the challenge content with access_token and
			// api_key appended. The builder's output then passes through nG before it is sent.
			var s=new UrlQueryBuilder();
			s.LI(StringHelper2.nE(1,responseXml.Hn()));
			s.LB('&');
			s.LH('&');
			s.Lp("access_token=");
			s.Lp(StringHelper2.nG(3,accessToken));
			s.LH('&');
			s.Lp("api_key=");
			s.Lp(StringHelper2.nG(3,clientId));
			SendAndWaitAny("<response xmlns='"+SaslNamespace+"'>"+StringHelper2.nG(1,s.BG())+"</response>",ResultTags,ResultNamespaces,false);
		}
		else if(StringHelper2.pU(Y,SaslMessengerOAuth2)){
			// The access token is sent inline in the initial auth element, and the attributes here
			// use double quotes.
			SendAndWaitAny("<auth xmlns=\"urn:ietf:params:xml:ns:xmpp-sasl\" mechanism=\"X-MESSENGER-OAUTH2\">"+accessToken+"</auth>",ResultTags,ResultNamespaces,false);
		}
		else if(StringHelper2.pU(Y,SaslExternal)){
			SendAndWaitAny("<auth xmlns='"+SaslNamespace+"' mechanism='EXTERNAL'>"+StringHelper2.nD(1,GetUserAddress())+"</auth>",ResultTags,ResultNamespaces,false);
		}
		if(IsElementNs("failure",SaslNamespace))
			throw new ImapException(607,"SASL authentication failed.");
		else if(IsElementNs("success",SaslNamespace)){
			NotifyLog(2,"SASL authentication succeeded. Reopening XML streams.");
			// A successful SASL exchange requires a new stream, so the state is reset and
			// OpenStream waits for fresh features.
			ResetState();
			OpenStream();}
		else
			throw new ImapException(604,"Invalid server response during SASL authentication.");}
	/// <summary>
	/// Walks the client's order first, so the first client method the server also lists is chosen.
	/// It makes exactly one attempt and returns, and any failure propagates as an exception.
	/// </summary>
	private void Authenticate(){
		for(var Y=0;Y<authMethods.Length;Y++){
			for(var q=0;q<serverAuthMethods.IS();q++)
				if(StringHelper2.pU(authMethods[Y],(String)serverAuthMethods.IG(q))){
					if(StringHelper2.pU(authMethods[Y],SaslDigestMd5)||StringHelper2.pU(authMethods[Y],SaslPlain)||StringHelper2.pU(authMethods[Y],SaslNtlm)||StringHelper2.pU(authMethods[Y],SaslGssapi)||StringHelper2.pU(authMethods[Y],SaslFacebook)||StringHelper2.pU(authMethods[Y],SaslMessengerOAuth2)||StringHelper2.pU(authMethods[Y],SaslExternal))
						AuthenticateWithSasl(authMethods[Y]);
					else if(StringHelper2.pU(authMethods[Y],AuthIqDigest)||StringHelper2.pU(authMethods[Y],AuthIqPlaintext))
						AuthenticateWithIq(StringHelper2.pU(authMethods[Y],AuthIqDigest),StringHelper2.pU(authMethods[Y],AuthIqPlaintext));
					return;
				}
		}
		// This point is reached only when no method was shared. It then falls back to IQ auth if
		// the client permits either IQ variant, and otherwise throws code 607.
		var a=false;
		var d=false;
		for(var Y=0;Y<authMethods.Length;Y++){
			if(StringHelper2.pU(authMethods[Y],AuthIqDigest))
				a=true;
			else if(StringHelper2.pU(authMethods[Y],AuthIqPlaintext))
				d=true;
		}
		if(!(a||d)){
			var e="Cannot authenticate using current AuthMethods.";
			throw new ImapException(607,e);
		}
		AuthenticateWithIq(a,d);
	}
	/// <summary>
	/// Only zlib is used. SendRequest waits for the server's reply before the CompressionStream is
	/// created, so the request itself goes out uncompressed.
	/// </summary>
	private void StartCompression(){
		for(var Y=0;Y<compressionMethods.IS();Y++)
			if(StringHelper2.pU("zlib",(String)compressionMethods.IG(Y))){
				SendRequest("<compress xmlns='http://jabber.org/protocol/compress'><method>zlib</method></compress>");
				compression=new CompressionStream();
				// Compression also requires a new stream, and that stream is the first one sent
				// compressed.
				ResetState();
				OpenStream();}}
	/// <summary>
	/// The reply is handled in HandleIq's bind branch, which replaces the credentials with the full
	/// JID the server returns.
	/// </summary>
	public void BindResource(){
		var Y="<iq type='set' id='"+NextId()+"'>";
		String q=ImapCore.ddm,j=GetResource();
		if(j.Length>0)
			q="<bind xmlns='"+BindNamespace+"'><resource>"+j+"</resource></bind>";
		else
			q="<bind xmlns='"+BindNamespace+"'/>";
		String e="</iq>";
		SendRequest(Y+q+e);}
	public void StartSession(){
		var Y="<iq type='set' id ='"+NextId()+"'><session xmlns='"+SessionNamespace+"'/></iq>";
		SendRequest(Y);}
	/// <summary>
	/// The result arrives in HandleRoster, which replaces the whole roster list.
	/// </summary>
	public void RequestRoster(){
		NotifyLog(2,"Retrieving roster (buddy list).");
		var Y="<iq id='"+NextId()+"' type='get'><query xmlns='"+RosterNamespace+"'/></iq>";
		SendRequest(Y);}
	/// <summary>
	/// Returns the generated id, "XMPPMessage" followed by the formatted counter. The message text
	/// is escaped, but the HTML, thread, subject and raw XML are inserted as given.
	/// </summary>
	public String SendMessage(String Y){
		lock(ddz){
			// Connection state is read before anything is sent. If Ht() was false, the message is
			// sent inside a temporary Login and Logout, with one call to HI between them.
			var a=!Ht();
			var b=" to='"+CreateJid(Y).q+"'";
			var d=" from='"+GetJid()+"'";
			var e=" type='"+MessageTypes[messageType]+"'";
			var g="XMPPMessage"+NextMessageId();
			var i="";
			var l="";
			var m="";
			var o="";
			if(messageThread.Length>0)
				i="<thread>"+messageThread+"</thread>";
			if(messageSubject.Length>0)
				l="<subject>"+messageSubject+"</subject>";
			// When only HTML is present, an empty body is still included ahead of the HTML
			// payload.
			if(messageText.Length>0)
				m="<body>"+EscapeXml(messageText)+"</body>";
			else if(messageHtml.Length>0)
				m="<body/>";
			if(enableReceipts)
				o="<request xmlns='"+ReceiptsNamespace+"'/>";
			String s="<message"+b+d+e+" id='"+g+"'>"+i+l+m+messageHtml+rawXml.Bp()+o+"</message>";
			// The outgoing parts are cleared before sending, so the next message starts empty even
			// if the send throws.
			messageText=messageHtml=messageSubject=messageThread="";
			rawXml.BA(0);
			if(a)
				Login();
			SendRaw(s);
			if(a){
				((ImapTransportBase)this).HI();
				Logout();}
			var u=g;
			return u;}}
	/// <summary>
	/// Sends the subscribed reply followed by a directed presence, so the new contact sees the
	/// current status at once.
	/// </summary>
	public void AcceptSubscription(String Y){
		Y=EscapeXml(CreateJid(Y).Y);
		SendRaw("<presence to='"+Y+"' type='subscribed'/>");
		SendRaw("<presence to='"+Y+"'/>");}
	public void DenySubscription(String X){
		SendRaw("<presence to='"+EscapeXml(CreateJid(X).Y)+"' type='unsubscribed'/>");}
	/// <summary>
	/// The values are always stored, but they are sent only while Ht() is true. Otherwise
	/// SetAvailable sends them at login.
	/// </summary>
	public void SetPresence(int Y,String q){
		presenceShow=Y;
		presenceStatus=q;
		if(Ht())
			SendPresence();}
	public override void pG(){
		CloseAllTransfers();
		base.pG();
	}
	/// <summary>
	/// Each transfer is closed with dfq, but no IBB close stanza is sent and no closed event is
	/// raised.
	/// </summary>
	private void CloseAllTransfers(){
		for(int i=0;i<transfers.IS();i++){
			((FileTransfer)transfers.If(i)).Bq(dfq);
		}
		transfers.Clear();
	}
	/// <summary>
	/// Must be called before the request goes out, so that a reply arriving at once is still
	/// matched by HandleIncomingXml.
	/// </summary>
	private void BeginWait(String[] Y,String[] q){
		expectedTags=Y;
		expectedNamespaces=q;
		waiting=true;
		((ImapTransportBase)this).IG();
	}
	/// <summary>
	/// Looks only at the root: an iq of type "error" raises through ThrowIqError, and any other
	/// element or type returns quietly.
	/// </summary>
	private void CheckIqError(){
		responseXml.IG("/");
		if(IsElement("iq")){
			var Y=responseXml.Ir("type");
			if(StringHelper2.pU(Y,"result"))
				return;
			if(StringHelper2.pU(Y,"error"))
				ThrowIqError();
		}
	}
	/// <summary>
	/// The id is recorded in lastId so that a request with no expected tags can match the iq reply
	/// carrying the same id.
	/// </summary>
	private String NextId(){
		return lastId=StringHelper2.BM(StringHelper2.nk(8,StringHelper2.Bj(++iqCounter)));
	}
	private String NextMessageId(){
		return lastId=StringHelper2.BM(StringHelper2.nk(8,StringHelper2.Bj(++messageCounter)));
	}
	/// <summary>
	/// Wraps the single tag and namespace into one-element arrays for SendAndWaitAny.
	/// </summary>
	private void SendAndWait(String Y,String q,String j,bool n){
		var d=Y;
		var a=new string[1];
		a[0]=q;
		var e=a;
		a=new string[1];
		a[0]=j;
		SendAndWaitAny(d,e,a,n);
	}
	/// <summary>
	/// The flag n decides what a disconnect during the wait does: reset the state, or throw 601.
	/// Any stream error or iq error found in the last element is reported first.
	/// </summary>
	private void SendAndWaitAny(String Y,String[] q,String[] j,bool n){
		lock(ddz){
			BeginWait(q,j);
			SendRaw(Y);
			// The loop ends when HandleIncomingXml clears waiting or when Ht() turns false.
			while(waiting&&Ht())
				((ImapTransportBase)this).HI();
		}
		// The reference comparison skips this disconnect handling when the caller was waiting for
		// the stream error arrays themselves.
		if(!Ht()&&q!=StreamErrorTags&&j!=StreamErrorNamespaces){
			responseXml.IG("/");
			if(IsElement("stream:error"))
				HandleStreamError(true);
			else
				CheckIqError();
			if(n)
				ResetState();
			else
				throw new ImapException(601,"Server disconnected.");
		}
		ded=0;
	}
	/// <summary>
	/// Has no expected tags, so the wait ends on an iq with the current lastId and type result or
	/// error, or on any non-iq element.
	/// </summary>
	private void SendRequest(String Y){
		SendAndWaitAny(Y,NoTags,NoTags,false);
	}
	/// <summary>
	/// The text goes through outWriter first, and Ir resets that parser even if it throws. Bytes
	/// are written only while Ht() is true, after compression when it is active.
	/// </summary>
	private void SendRaw(String Y){
		((ImapCore)this).It();
		lock(ddz){
			try{outWriter.Ix(Y);}
			finally{outWriter.Ir();}
			if(Ht()){
				// The log entry is replaced when the text holds a password element or starts an
				// auth or response element, which covers IQ and SASL credentials.
				NotifyLog(0,Y.IndexOf("<password>")>=0||Y.StartsWith("<auth ")||Y.StartsWith("<response ")?"[credentials omitted]":Y);
				lastSentData=ImapCore.ddm;
				if(compression!=null)
					HA(compression.LY(MailHelper.BY(Y)));
				else
					HA(MailHelper.BY(Y));
			}
		}
	}
	/// <summary>
	/// The status text is inserted unescaped, and the show index must be within 0 to 4.
	/// </summary>
	private void SendPresence(){
		var j="<presence><show>"+ShowValues[presenceShow]+"</show><status>"+presenceStatus+"</status></presence>";
		SendRaw(j);
	}
	/// <summary>
	/// Builds a message from the first child's name and any str:text content. For example, a
	/// conflict child with text "Replaced" gives "conflict: Replaced" with code 600. The flag Y
	/// additionally triggers It().
	/// </summary>
	private void HandleStreamError(bool Y){
		var q=600;
		var j="XMPP protocol error.";
		responseXml.IG("/");
		if(responseXml.IV().IS()>0){
			responseXml.IG("[1]");
			j=responseXml.Iz();
			responseXml.IG("..");
		}
		if(responseXml.IV("str:text")){
			responseXml.IG("str:text");
			j=(j.Length>0?j+": ":"")+responseXml.Hn();
			responseXml.IG("..");
		}
		pj(new ImapException(q,j));
		IC(ddw);
		if(Y)
			((ImapCore)this).It();
	}
	private void ThrowIqError(){
		HandleErrorElement(true);
	}
	/// <summary>
	/// The message takes the form "XMPP protocol error (code): text", or ends in "." when there is
	/// no text. For example, code 404 with no text gives "XMPP protocol error (404).". Y selects
	/// between throwing and passing the error to IC; a navigation failure becomes code 603.
	/// </summary>
	private void HandleErrorElement(bool Y){
		var q="XMPP protocol error";
		ImapException j=null;
		try{
			responseXml.IG("error");
			var n=responseXml.Ir("code");
			if(n.Length>0)
				q=q+" ("+n+")";
			if(responseXml.IV("text"))
				responseXml.IG("text");
			var p=responseXml.Hn();
			if(p.Length>0)
				q=q+": "+p;
			else
				q+=".";
			j=new ImapException(600,q);
		}
		catch(ImapException I){
			q="XML data is invalid: "+ImapException.Ox(I);
			j=new ImapException(I,603,q);
		}
		if(Y)
			throw j;
		IC(j);
	}
	/// <summary>
	/// Features are read only for version 1 streams. featuresReceived is set at the end in every
	/// case, which releases OpenStream.
	/// </summary>
	private void ParseStreamFeatures(){
		if(streamVersion>=1){
			for(var Y=1;Y<=responseXml.IV().IS();Y++){
				responseXml.IG("["+Y+"]");
				if(IsElementNs("mechanisms",SaslNamespace)){
					for(var q=1;q<=responseXml.IV().IS()&&!mechanismsDone;q++){
						responseXml.IG("mechanism["+q+"]");
						// Mechanism names get a "SASL/" prefix, so they match the constants that
						// Authenticate compares against.
						serverAuthMethods.Add("SASL/"+responseXml.Hn());
						responseXml.IG("..");
					}
				}
				else if(IsElementNs("auth",AuthNamespace)){
					serverAuthMethods.Add(AuthIqPlaintext);
					serverAuthMethods.Add(AuthIqDigest);
				}
				else if(IsElementNs("bind",BindNamespace)){
					bindSupported=true;
				}
				else if(IsElementNs("session",SessionNamespace)){
					sessionSupported=true;
				}
				else if(IsElementNs("starttls",TlsNamespace)){
					// A required STARTTLS raises 605 when base.V is false or IG() is 3.
					// tlsSupported is set only when TLS is actually possible, so Login's check
					// lines up with these settings.
					if(responseXml.IV("required")){
						if(!base.V)
							throw new ImapException(605,"TLS required but component is operating in plaintext mode.");
						if(IG()==3)
							throw new ImapException(605,"TLS required but SSL has been disabled.");
					}
					if(base.V&&IG()!=3)
						tlsSupported=true;
				}
				else if(IsElementNs("compression",CompressNamespace)){
					for(var d=1;d<=responseXml.IV().IS();d++){
						responseXml.IG("method["+d+"]");
						compressionMethods.Add(responseXml.Hn());
						responseXml.IG("..");
					}
				}
				responseXml.IG("..");
			}
		}
		featuresReceived=true;
	}
	/// <summary>
	/// Passes ddm as the namespace. IsElementNs skips the namespace test only when the namespace
	/// has zero length.
	/// </summary>
	private bool IsElement(String Y){
		var q=IsElementNs(Y,ImapCore.ddm);
		return q;}
	private bool IsElementNs(String Y,String q){
		if(q.Length>0&&!responseXml.HY().Equals(q))
			return false;
		var j=responseXml.Iz().Equals(Y);
		return j;}
	private bool IsNamespace(String Y){
		var q=responseXml.HY().Equals(Y);
		return q;}
	/// <summary>
	/// Waits for proceed in the TLS namespace and calls Iz(). The stream is then reset and
	/// reopened, because features must be read again after TLS.
	/// </summary>
	private void StartTls(){
		SendAndWait("<starttls xmlns='"+TlsNamespace+"'/>","proceed",TlsNamespace,false);
		NotifyLog(2,"Starting TLS negotiation.");
		Iz();
		NotifyLog(2,"TLS negotiation succeeded. Reopening XML streams.");
		ResetState();
		OpenStream();
	}
	internal override void SetPresenceMode(){
		base.C=3;
	}
	/// <summary>
	/// Error presence is reported without throwing. A subscribe request asks the listener through a
	/// one-element flag, where false means deny. A subscribe with automatic responses off falls
	/// through and is reported as ordinary presence.
	/// </summary>
	private void HandlePresence(){
		var Y=responseXml.Ir("from");
		var j=responseXml.Ir("type");
		if(StringHelper2.pU(j,"error"))
			HandleErrorElement(false);
		else if(StringHelper2.pU(j,"subscribe")&&sendSubscriptionResponse){
			var n=new bool[1];
			NotifySubscriptionRequest(Y,n);
			if(n[0])
				AcceptSubscription(Y);
			else
				DenySubscription(Y);
		}
		else{
			// The show index starts at 1 when there is no type, and at 0 when a type such as
			// "unavailable" is present. A show child changes it, and a status child sets the text.
			// For example, show "away" without a status gives index 2 and "Away.".
			var n=j.Length>0?0:1;
			var p=ImapCore.ddm;
			var I=responseXml.IV().IS();
			for(var H=1;H<=I;H++){
				responseXml.IG("["+H+"]");
				var O=responseXml.Iz();
				if(StringHelper2.pU(O,"show")){
					var B=responseXml.Hn();
					for(var L=0;L<ShowValues.Length;L++)
						if(StringHelper2.pU(B,ShowValues[L])){
							n=L;
							if(p.Length==0)
								p=StatusTexts[L];
						}
				}
				else if(StringHelper2.pU(O,"status"))
					p=responseXml.Hn();
				responseXml.IG("..");
			}
			if(p.Length==0)
				p=StatusTexts[n];
			NotifyPresence(Y,n,p);
		}
	}
	/// <summary>
	/// lastSentData holds the raw incoming element, because HandleIncomingXml stores it there
	/// before dispatching. It becomes messageXml while the event runs.
	/// </summary>
	private void HandleMessage(){
		var M=lastSentData;
	    var Y=responseXml.Ir("from");
		var q=responseXml.Ir("to");
		var j=responseXml.Ir("id");
		var n=responseXml.Ir("type");
		var p=0;
		for(var I=0;I<MessageTypes.Length;I++)
		  if(StringHelper2.pU(n,MessageTypes[I]))
		    {
		      p=I;
		      break;
		    }
		var H=ImapCore.ddm;
		// For error messages, the code defaults to 700 when it does not parse, and a warning is
		// raised. The message event fires only if ",code," appears in fireAsMessage, for example
		// ",503," for code 503.
		if(p==4)
		  {
		    responseXml.IG("error");
		    var O=700;
		    try{O=int.Parse(responseXml.Ir("code"));}
		    catch(FormatException){}
		    var B=responseXml.Ik();
		    NotifyWarning(O,B);
		    H=","+O+",";
		  }
		if(p!=4||(H.Length>0&&fireAsMessage.IndexOf(H)>=0))
		  {
	    var L="";
		var U="";
		var W="";
		var A="";
		var C=new StringAccumulator();
		var E=responseXml.IV().IS();
	    for(var D=1;D<=E;D++)
	      {
		responseXml.IG("/message/["+D+"]");
		// Body, thread, subject and delay are taken from their child elements, and html is kept as
		// markup. A receipt request is answered at once with from and to swapped. Unrecognized
		// children are gathered as extra XML.
		var ec=responseXml.Iz();
		if(StringHelper2.pU(ec,"body"))
		  W=responseXml.Hn();
		else if(StringHelper2.pU(ec,"thread"))
		  U=responseXml.Hn();
	        else if(StringHelper2.pU(ec,"html"))
		  A=responseXml.If();
		else if(StringHelper2.pU(ec,"subject"))
		  L=responseXml.Hn();
	        else if(enableReceipts&&IsElementNs("received",ReceiptsNamespace))
		  receiptId=responseXml.Ir("id");
	     else if(enableReceipts&&IsElementNs("request",ReceiptsNamespace))
	       SendRaw("<message from='"+EscapeXml(q)+"' to='"+EscapeXml(Y)+"' id='XMPPMessage"+NextMessageId()+"'><received xmlns='"+ReceiptsNamespace+"' id='"+EscapeXml(j)+"'/></message>");
		else if(IsElementNs("delay",DelayNamespace))
		    messageStamp=responseXml.Ir("stamp");
		  else
		    C.BU(responseXml.If());
		  }
		// messageXml, receiptId and messageStamp are readable through the settings only while
		// NotifyMessage runs, and are cleared right after.
		lock(ddz){
		messageXml=M;
	       NotifyMessage(j,Y,p,L,U,W,A,C.Bp());
	       messageXml=ImapCore.ddm;
		   receiptId=ImapCore.ddm;
		   messageStamp=ImapCore.ddm;
		}
	   }
	}
	/// <summary>
	/// The listener sees every iq first and can mark it handled, in which case nothing else
	/// happens. An error closes any transfer with that id and then throws.
	/// </summary>
	private void HandleIq(){
	    var Y="";
		var q="";
		var j="";
		Y=responseXml.Ir("id");
		q=responseXml.Ir("type");
		j=responseXml.Ir("from");
		var n=new bool[1];
		NotifyIqRequest(lastSentData,Y,j,q,n);
		if(!n[0]){
			if(StringHelper2.pU(q,"error")){
				CloseTransfer(FindTransfer(Y,false,-1),j,false,false);
				ThrowIqError();
				return;}
			// p records that a branch already sent its own reply, which stops the generic result
			// below from being sent a second time.
			bool p=false;
			try{
			    // The choice of handler depends only on the first child element.
			    if(responseXml.IV().IS()>0){
					responseXml.IG("[1]");
					if(IsElementNs("query",RosterNamespace))
						HandleRoster(q);
					else if(IsElementNs("query",RegisterNamespace))
						ParseRegistrationFields();
					else if(IsElementNs("bind",BindNamespace)){
						responseXml.IG("jid");
						SetCredentials(responseXml.Hn(),ImapCore.ddm,ImapCore.ddm);}
					else if(IsElementNs("query",DiscoInfoNamespace))
						HandleDiscoInfo(Y,q,j);
					else if(IsElementNs("ping",PingNamespace)){
						p=true;
						SendRaw("<iq from='"+GetJid()+"' to='"+EscapeXml(j.Length>0?j:GetDomain())+"' id='"+EscapeXml(Y)+"' type='result'/>");
					}
					else if(IsElementNs("si",SiNamespace)){
						p=true;
						HandleStreamInitiation(Y,q,j);
					}
					else if(IsNamespace(IbbNamespace)){
						p=true;
						HandleIbb(Y,j);
					}
				}
			}catch(Exception){if(StringHelper2.pU(q,"set")&&Y.Length>0) SendRaw("<iq from='"+GetJid()+"' to='"+GetDomain()+"' id='"+EscapeXml(Y)+"' type='error'/>");return;}
			// An unclaimed result that matches an outgoing transfer, such as the ack to an open or
			// a data block, triggers the next block. This keeps one block in flight at a time.
			if(StringHelper2.pU(q,"result")){
				if(!p){
					FileTransfer H=FindTransfer(Y,false,0);
					if(!(H==null))
						SendFileBlock(H,j);}}
			else if(!p&&StringHelper2.pU(q,"set")&&Y.Length>0)
				SendRaw("<iq from='"+GetJid()+"' to='"+GetDomain()+"' id='"+EscapeXml(Y)+"' type='result'/>");}}
	/// <summary>
	/// Reads up to blockSize bytes. A positive count sends one data stanza after the listener may
	/// cancel, and zero or fewer bytes closes the transfer as complete. A read error closes it as
	/// failed and raises warning 611.
	/// </summary>
	private void SendFileBlock(FileTransfer Y,String q){
		var j=new byte[blockSize];
		try{
			var n=Y.Oz(j);
			if(n>0){
				bool[] p=new bool[1];
				NotifyFileData(Y.eef,Y.q,Y.j,Y.eed,Y.Ok(),ImapCore.ddk,p);
				if(p[0])
					CloseTransfer(Y,q,false,true);
				else{
				    // Each block gets a new iq id stored on the transfer, so HandleIq can find the
				    // transfer from the ack.
				    Y.Y=NextId();
				    SendRaw("<iq from='"+GetJid()+"' to='"+EscapeXml(q.Length>0?q:GetDomain())+"' id='"+Y.Y+"' type='set'><data xmlns='http://jabber.org/protocol/ibb' sid='"+EscapeXml(Y.q)+"' seq='"+Y.eee+"'>"+StringHelper2.BM(StringHelper2.E(j,0,n,false))+"</data></iq>");
				    // The sequence number rises after each block is sent.
				    Y.eee++;
				}
			}
			else
				CloseTransfer(Y,q,true,true);
		}
		catch(System.IO.IOException I){CloseTransfer(Y,q,false,true);NotifyWarning(611,"Read file error: "+ImapException.Ox(I));}}
	/// <summary>
	/// Handles IBB open, data and close for an incoming transfer found by sid with direction 1. An
	/// unknown sid raises warning 612 and an item-not-found reply. Otherwise a result is sent after
	/// the step succeeds.
	/// </summary>
	private void HandleIbb(String Y,String q){
		if(q==null||q.Length<=0)
			q=GetDomain();
		var j=FindTransfer(responseXml.Ir("sid"),true,1);
		if(j==null){
			NotifyWarning(612,"XMPP file transfer protocol error: Unknown file transfer session.");
			SendIqError(Y,q,"item-not-found");
		}
		else{
			// Open attaches the save name, the sink and the overwrite flag. On failure the sender
			// gets not-acceptable, the transfer is closed, and the exception's code and text
			// become a warning.
			if(IsElement("open")){
				try{j.qS(fileSaveName,fileSink,overwrite);}
				catch(ImapException n){SendIqError(Y,q,"not-acceptable");CloseTransfer(j,q,false,false);NotifyWarning(n.OE(),n.OV());return;}
			}
			else if(IsElement("data")){
				// After decoding the block, the listener sees the running total including this
				// block and may cancel. The block is written only if the listener does not cancel.
				var n=StringHelper2.Ok(responseXml.Hn());
				bool[] p=new bool[1];
				NotifyFileData(j.eef,j.q,j.j,j.eed+n.Length,j.Hp(j.eed+n.Length),j.edz==null?n:ImapCore.ddk,p);
				if(p[0]){
					SendIqError(Y,q,"not-acceptable");CloseTransfer(j,q,false,false);return;}
				try{j.Ok(n);}
				catch(System.IO.IOException I){SendIqError(Y,q,"not-acceptable");CloseTransfer(j,q,false,false);NotifyWarning(611,"Write file error: "+ImapException.Ox(I));return;}
			}
			else if(IsElement("close"))
				CloseTransfer(j,q,true,true);
			SendRaw("<iq from='"+GetJid()+"' to='"+EscapeXml(q)+"' id='"+EscapeXml(Y)+"' type='result'/>");
		}
		}
	/// <summary>
	/// Y is the transfer, q the peer address, j marks success, and n lets a close error be thrown.
	/// A null transfer is ignored, so a failed FindTransfer lookup is harmless.
	/// </summary>
	private void CloseTransfer(FileTransfer Y,String q,bool j,bool n){
		if(Y!=null){
			try{
				// eeg is set after an outgoing open, so the peer gets exactly one IBB close.
				// Errors while sending that close are swallowed.
				if(Y.eeg){
					Y.eeg=false;
					Y.Y=NextId();
					String H="<iq from='"+GetJid()+"' to='"+EscapeXml(q.Length>0?q:GetDomain())+"' id='"+Y.Y+"' type='set'><close xmlns='http://jabber.org/protocol/ibb' sid='"+EscapeXml(Y.q)+"'/></iq>";
					SendRaw(H);
				}
			}
			catch(ImapException){}
			try{Y.BY(dfq);}
			catch(System.IO.IOException p){j=false;if(n)throw new ImapException(p);}
			finally{
				// Success is reported only when j holds and the byte count has reached the
				// declared size. For example, 600 of 1000 bytes reports false. The transfer is
				// removed from the list in every case.
				NotifyFileClosed(Y.eef,Y.q,Y.j,j&&!(Y.eed<((kO)Y).Y));
				lock(ddz)
					if(transfers.Contains(Y))
						transfers.It(Y);
			}
		}
		}
	/// <summary>
	/// With q false the match is on the transfer's iq id, and with q true on its sid. j filters on
	/// eef, and -1 accepts any value.
	/// </summary>
	private FileTransfer FindTransfer(String Y,bool q,int j){
		for(int n=0;n<transfers.IS();n++){
			var p=(FileTransfer)transfers.If(n);
			if(!q&&p.Y.Equals(Y)&&(j==-1||p.eef==j))
				return p;
			if(q&&p.q.Equals(Y)&&(j==-1||p.eef==j))
				return p;
		}
		return null;
	}
	/// <summary>
	/// A set is an incoming offer and a result is the peer's answer to an offer we made. The sender
	/// address falls back to the domain when it is missing.
	/// </summary>
	private void HandleStreamInitiation(String Y,String q,String j){
		if(!(j!=null&&j.Length>0))
			j=GetDomain();
		FileTransfer a=null;
		String c="";
		if(StringHelper2.pU(q,"set")){
			a=new FileTransfer(1);
			a.q=responseXml.Ir("id");
			// An offer without a file element, or without a stream-method field that mentions the
			// IBB namespace, is refused. Only IBB is accepted.
			if(!responseXml.If("/iq/si/file")){
				SendIqError(Y,j,ImapCore.ddm);
			}
			else{
				a.j=responseXml.Ir("name");
				a.n=responseXml.Ir("date");
				a.Y=Y;
				((kO)a).Y=StringHelper2.BB(responseXml.Ir("size"));
				if(!responseXml.If("/iq/si/feature/x/field")){
					NotifyWarning(611,"XMPP file transfer protocol error: Miss field element.");
					SendIqError(Y,j,ImapCore.ddm);
				}
				else if(responseXml.If().IndexOf(IbbNamespace)<0){
					NotifyWarning(611,"XMPP file transfer protocol error: Cannot found IBB protocol.");
					SendIqError(Y,j,"service-unavailable");
				}
				else{
					var n=new String[1];
					n[0]=a.j;
					var p=new bool[1];
					// The listener may rename the file through the one-element array and may
					// refuse through the flag, which defaults to accept.
					p[0]=true;
					bool[] d=p;
					NotifyFileOffer(a.eef,a.q,j,n,a.n,((kO)a).Y,d);
					a.j=n[0];
					// A refused offer, or one with an empty name, gets not-acceptable and is
					// closed. An empty name also throws code 611.
					if(!(d[0]&&a.j!=null&&a.j.Length>0)){
						SendIqError(Y,j,"not-acceptable");
						CloseTransfer(a,j,false,false);
						if(!(a.j!=null&&a.j.Length>0))
							throw new ImapException(611,"Cannot send file: filename cannot be empty.");
					}
					else{
						c="<iq type='result' id='"+EscapeXml(Y)+"' to='"+EscapeXml(j)+"' from='"+GetJid()+"'><si xmlns='http://jabber.org/protocol/si'><feature xmlns='http://jabber.org/protocol/feature-neg'><x xmlns='jabber:x:data' type='submit'><field var='stream-method'><value>http://jabber.org/protocol/ibb</value></field></x></feature></si></iq>";
						SendRaw(c);
						// The transfer is listed only after the accept is sent, so the later IBB
						// open can find it by sid.
						lock(ddz)
							transfers.Add(a);
					}
				}
			}
		}
		else if(StringHelper2.pU(q,"result")){
			a=FindTransfer(Y,false,0);
			if(a==null){
				NotifyWarning(612,"XMPP file transfer protocol error: Unknown file transfer session.");
				SendIqError(Y,j,"item-not-found");
			}
			else{
				// If the peer did not choose IBB, the transfer is closed as failed. Otherwise an
				// IBB open is sent and eeg is set, and the ack to the open then starts
				// SendFileBlock.
				if(!(responseXml.If("/iq/si/feature/x/field")&&responseXml.If().IndexOf(IbbNamespace)>=0)){
					SendIqError(Y,j,"service-unavailable");
					NotifyWarning(611,"Unsupported file transfer protocol.");
					CloseTransfer(a,j,false,true);
				}
				else{
					a.Y=NextId();
					c="<iq type='set' id='"+a.Y+"' to='"+EscapeXml(j)+"' from='"+GetJid()+"'><open xmlns='http://jabber.org/protocol/ibb' sid='"+EscapeXml(a.q)+"' block-size='"+blockSize+"'/></iq>";
					SendRaw(c);
					a.eeg=true;
				}
			}
		}
	}
	/// <summary>
	/// A nonempty condition produces a cancel error. For example, "item-not-found" becomes an
	/// item-not-found element in the stanzas namespace.
	/// </summary>
	private void SendIqError(String Y,String q,String j){
		var n="<iq from='"+GetJid()+"' to='"+EscapeXml(q)+"' id='"+EscapeXml(Y)+"' type='error'>";
		if(j!=null&&j.Length>0){
			n+="<error type='cancel'><";
			n+=j;
			n+=" xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'/></error>";
		}
		n+="</iq>";
		SendRaw(n);
	}
	/// <summary>
	/// Answers only get requests, listing disco, file transfer, IBB and jingle, plus receipts when
	/// they are enabled.
	/// </summary>
	private void HandleDiscoInfo(String Y,String q,String j){
		if(StringHelper2.pU(q,"get")){
			var n="<iq type='result' id='"+EscapeXml(Y)+"' to='"+EscapeXml(j.Length>0?j:GetDomain())+"' from='"+GetJid()+"'><query xmlns='http://jabber.org/protocol/disco#info'><feature var='http://jabber.org/protocol/disco#info'/><feature var='http://jabber.org/protocol/si/profile/file-transfer'/><feature var='http://jabber.org/protocol/ibb'/><feature var='urn:xmpp:jingle:1'/>";
			if(enableReceipts){
				n=n+"<feature var='"+ReceiptsNamespace+"'/>";
			}
			n+="</query></iq>";
			SendRaw(n);}}
	/// <summary>
	/// A result replaces the whole roster, and a set (a roster push) merges each item.
	/// NotifyRosterComplete fires in both cases.
	/// </summary>
	private void HandleRoster(String Y){
		var q=responseXml.IV().IS();
		if(StringHelper2.pU(Y,"result"))
			roster.Clear();
		for(var j=0;j<q;j++){
			var n=ParseRosterItem(j);
			if(StringHelper2.pU(Y,"result"))
				roster.Add(n);
			else if(StringHelper2.pU(Y,"set"))
				UpdateRosterItem(n);
		}
		NotifyRosterComplete();
	}
	private RosterItem ParseRosterItem(int Y){
		var q=new RosterItem(this);
		// The caller's index is 0-based, while navigation indexes are 1-based, so index 0 selects
		// child [1].
		responseXml.IG("["+ ++Y+"]");
		if(!IsElement("item")){
			var j="XML data is invalid: expected \"item\" tag but found \""+responseXml.Iz()+"\".";
			throw new ImapException(603,j);
		}
		q.Y=CreateJid(responseXml.Ir("jid"));
		q.eeh=responseXml.Ir("name");
		q.n=responseXml.Ir("ask");
		q.q=responseXml.Ir("nickname");
		var s=responseXml.Ir("subscription");
		// A subscription value that matches nothing leaves the item's default in place, and
		// "remove" maps to index 4.
		for(var n=0;n<SubscriptionValues.Length;n++)
			if(StringHelper2.pU(s,SubscriptionValues[n])){
				q.eei=n;
				break;
			}
		var p=responseXml.IV().IS();
		for(var I=1;I<=p;I++){
			responseXml.IG("["+I+"]");
			if(!IsElement("group")){
				var H="XML data is invalid: expected \"group\" tag but found \""+responseXml.Iz()+"\".";
				throw new ImapException(603,H);
			}
			// Group names are joined with commas, so groups "Friends" and "Work" give
			// "Friends,Work".
			q.j=q.j+(I>1?",":"")+responseXml.Hn();
			responseXml.IG("..");
		}
		// Steps back to the query so that the next ParseRosterItem call can index its siblings.
		responseXml.IG("..");
		return q;
	}
	/// <summary>
	/// Finds the item with Equals. A new item is appended, and an existing one is overwritten in
	/// place; either way the listener is told its index.
	/// </summary>
	private void UpdateRosterItem(RosterItem Y){
		var q=0;
		for(;q<GetRosterCount();q++){
			if(GetBuddy(q).Equals(Y))
				break;
		}
		if(Y.eei!=4){
			if(q==GetRosterCount())
				roster.Add(new RosterItem(this));
			SetBuddy(q,Y);
			NotifyRosterChanged(q);
		}
		else{
			// Removing an unknown item does nothing. For a known item, the listener is notified
			// while it is still present, and it is deleted afterwards.
			if(q==roster.IS())
				return;
			SetBuddy(q,Y);
			NotifyRosterChanged(q);
			roster.Ix(q);
		}
	}
	/// <summary>
	/// The value combines streamId with the password field, so it is valid only for the current
	/// stream.
	/// </summary>
	private String ComputeDigest(){
		var Y=StringHelper2.BW(streamId+password);
		Y=StringHelper2.nk(7,Y);
		Y=StringHelper2.nk(8,Y);
		var q=StringHelper2.BM(Y);
		return q;
	}
	/// <summary>
	/// Decompression must come before parsing. Parse errors are passed to pj instead of being
	/// thrown to the transport.
	/// </summary>
	public override void ReceiveBytes(byte[] Y,bool q){
		try{
			if(compression!=null)
				Y=compression.jr(Y,0,Y.Length);
			inReader.Ix(MailHelper.Oz(Y));
		}
		catch(ImapException j){pj(j);}
	}
	/// <summary>
	/// A version "1.0" header waits for stream features. For older servers both IQ methods are
	/// assumed and featuresReceived is set at once, so OpenStream does not block.
	/// </summary>
	public void HandleStreamStart(String Y){
		NotifyLog(1,Y);
		streamId=inReader.Ir("id");
		var q=inReader.Ir("version");
		if(q.Equals("1.0"))
			streamVersion=1;
		else{
			serverAuthMethods.Add(AuthIqPlaintext);
			serverAuthMethods.Add(AuthIqDigest);
			featuresReceived=true;
		}
		streamStarted=true;
	}
	/// <summary>
	/// Logs the element and closes this side of the stream.
	/// </summary>
	public void HandlePresenceElement(String Y){
		NotifyLog(1,Y);
		CloseStream();
	}
	/// <summary>
	/// Every top-level inbound element passes through here. The raw text is kept in lastSentData
	/// for HandleMessage and HandleIq. The method then decides whether the element ends the current
	/// wait, dispatches it by tag, and clears the wait last.
	/// </summary>
	public void HandleIncomingXml(String Y){
		lastSentData=Y;
		NotifyLog(1,Y);
		responseXml.jf(Y,true);
		var q=responseXml.Iz();
		var j=responseXml.Hj();
		var n=responseXml.HY();
		var p=false;
		if(waiting){
			// With expected arrays, the namespace and the tag at the same index must both match.
			// For example, a challenge in the SASL namespace ends a wait set up by SendAndWait for
			// "challenge".
			if((expectedTags!=null&&expectedTags.Length>0)||(expectedNamespaces!=null&&expectedNamespaces.Length>0)){
				for(var I=0;I<expectedNamespaces.Length&&!p;I++)
					if(StringHelper2.pU(n,expectedNamespaces[I]))
						p=StringHelper2.pU(q,expectedTags[I]);
			}
			else{
				// With no expected arrays, only an iq of type result or error with the latest id
				// ends the wait, while any non-iq element ends it at once.
				responseXml.IG("/");
				if(IsElement("iq")){
					var H=responseXml.Ir("id");
					var O=responseXml.Ir("type");
					p=StringHelper2.pU(H,lastId)&&(StringHelper2.pU(O,"result")||StringHelper2.pU(O,"error"));
				}
				else
					p=true;
			}
		}
		try{
			if(StringHelper2.pU(q,"stream:features"))
				ParseStreamFeatures();
			else if(StringHelper2.pU(q,"presence"))
				HandlePresence();
			else if(StringHelper2.pU(q,"message"))
				HandleMessage();
			else if(StringHelper2.pU(q,"iq"))
				HandleIq();
			else if(StringHelper2.pU(q,"stream:error")&&!p)
				HandleStreamError(false);
			else if(StringHelper2.pU(j,"stream:stream")){
				var B="XML data is invalid: encountered unknown root element tag \""+responseXml.Iz()+"\".";
				pj(new ImapException(603,B));
			}
		}
		catch(ImapException L){
			// Errors from an awaited element go to pj, and all other errors go to IC.
			if(p)
				pj(L);
			else
				IC(L);
		}
		if(waiting&&p){
			expectedTags=expectedNamespaces=null;
			waiting=false;
		}
		LocalHost.Ox(ddz);
	}
	/// <summary>
	/// Each Notify method forwards to the listener when one is set, and otherwise drops the event.
	/// Some of them split a JID into its parts first.
	/// </summary>
	public void NotifyRosterChanged(int Y){
		if(listener!=null)
			listener.BM(Y);
	}
	public override void NotifyError(String Y,int q,String j,String n){
		if(listener!=null)
			listener.jI(Y,q,j);
	}
	public override void NotifyDisconnect(int Y,String q){
		if(listener!=null)
			listener.pr(Y,q);
	}
	/// <summary>
	/// Compression is torn down before the event is forwarded, so a reconnect starts without it.
	/// </summary>
	public override void NotifyFileEvent(int Y,String q){
		if(compression!=null){
			compression.BU();
			compression=null;
		}
		if(listener!=null)
			listener.pW(Y,q);
	}
	public override void NotifyConnected(){
		if(listener!=null)
			listener.Ok();
	}
	public override void NotifyWarning(int Y,String q){
		if(listener!=null)
			listener.pA(Y,q);
	}
	public void NotifyMessage(String Y,String q,int j,String n,String p,String I,String H,String O){
		if(listener!=null){
			var B=new JabberId(q);
			listener.q(Y,B.j,B.n,B.p,j,n,p,I,H,O);
		}
	}
	public override void NotifyLog(int Y,String q){
		if(listener!=null)
			listener.pC(Y,q);
	}
	public void NotifyIqRequest(String Y,String q,String j,String n,bool[] p){
		if(listener!=null)
			listener.W(Y,q,j,n,p);
	}
	public void NotifyRosterComplete(){
		if(listener!=null)
			listener.Oz();
	}
	public void NotifyPresence(String Y,int q,String j){
		if(listener!=null){
			var n=new JabberId(Y);
			listener.r(n.j,n.n,n.p,q,j);
		}
	}
	public void NotifySubscriptionRequest(String Y,bool[] q){
		if(listener!=null){
			var j=new JabberId(Y);
			listener.jH(j.j,j.n,q);
		}
	}
	public void NotifyFileOffer(int Y,String q,String j,String[] n,String p,long I,bool[] H){
		if(listener!=null){
			var O=new JabberId(j);
			listener.B(Y,q,O.j,O.n,O.p,n,p,I,H);
		}
	}
	public void NotifyFileData(int Y,String q,String j,long n,int p,byte[] I,bool[] H){
		if(listener!=null)
			listener.q(Y,q,j,n,p,I,H);
	}
	public void NotifyFileClosed(int Y,String q,String j,bool n){
		if(listener!=null)
			listener.k(Y,q,j,n);
	}
	/// <summary>
	/// Escapes the five XML special characters, so "a&lt;b" becomes "a&amp;lt;b".
	/// </summary>
	private String EscapeXml(String Y){
		var a=new StringAccumulator();
		foreach(var b in Y)
			switch(b){
				case '<':a.BU("&lt;");break;
				case '>':a.BU("&gt;");break;
				case '\'':a.BU("&apos;");break;
				case '"':a.BU("&quot;");break;
				case '&':a.BU("&amp;");break;
				default:a.BU(b);break;}
		return a.Bp();
	}
	/// <summary>
	/// Calls do nothing when the builder is null. This keeps the HTML callbacks harmless outside
	/// SetThreadFlags.
	/// </summary>
	private static void AppendTo(StringAccumulator Y,String q){
		if(Y!=null)
			Y.BU(q);
	}
	private static void AppendChar(StringAccumulator Y,char q){
		if(Y!=null)
			Y.BU(q);
	}
	/// <summary>
	/// Receives text content, one char per byte. Outside PRE, runs of whitespace collapse to a
	/// single space in the text but are kept in the HTML. For example, "a  b" gives text "a b" and
	/// HTML "a  b". The starting state depends on how messageText ends.
	/// </summary>
	public void AppendEncodedBytes(byte[] Y){
		var a=false;
		if(messageText.Length>0){
			var b=messageText[messageText.Length-1];
			if(b==' '||b=='\n')
				a=true;}
		for(var d=0;d<Y.Length;d++){
			var e=(char)Y[d];
			switch(e){
				case '\t':
				case '\n':
				case '\r':
				case ' ':
					AppendChar(htmlBuilder,e);
					if(inPre)
						AppendChar(textBuilder,e);
					else{
						if(a)
							break;
						AppendChar(textBuilder,' ');}
					a=true;
					break;
				// The control chars are the markers ResolveEntity uses for lt, gt, amp, nbsp and
				// quot. They are decoded in the text output and escaped again in the HTML. A
				// non-breaking space counts as whitespace when collapsing.
				case '\x1':AppendChar(textBuilder,'<');a=false;AppendTo(htmlBuilder,"&lt;");break;
				case '\x2':AppendChar(textBuilder,'>');a=false;AppendTo(htmlBuilder,"&gt;");break;
				case '\x3':AppendChar(textBuilder,'&');a=false;AppendTo(htmlBuilder,"&amp;");break;
				case '\x4':AppendChar(textBuilder,' ');a=true;AppendTo(htmlBuilder,"&nbsp;");break;
				case '\x5':AppendChar(textBuilder,'"');a=false;AppendTo(htmlBuilder,"&quot;");break;
				default:AppendChar(textBuilder,e);a=false;AppendChar(htmlBuilder,e);break;}}
	}
	public void OnUnusedEvent(String Y,String q){}
	public void OnUnusedText(String Y){}
	/// <summary>
	/// Adds a separating space to the text unless messageText already ends in a space or newline.
	/// The raw content goes only to the HTML.
	/// </summary>
	public void AppendRawText(String Y){
		if(messageText.Length>0){
			var q=messageText[messageText.Length-1];
			if(q!=' '&&q!='\n')
				AppendChar(textBuilder,' ');}
		AppendTo(htmlBuilder,Y);
	}
	/// <summary>
	/// Only these five entities become markers. Any other entity leaves q[0] unchanged.
	/// </summary>
	public void ResolveEntity(String Y,String[] q){
		if(StringHelper2.pU(Y,"lt"))
			q[0]=ImapCore.ddm+'\x1';
		else if(StringHelper2.pU(Y,"gt"))
			q[0]=ImapCore.ddm+'\x2';
		else if(StringHelper2.pU(Y,"amp"))
			q[0]=ImapCore.ddm+'\x3';
		else if(StringHelper2.pU(Y,"nbsp"))
			q[0]=ImapCore.ddm+'\x4';
		else if(StringHelper2.pU(Y,"quot"))
			q[0]=ImapCore.ddm+'\x5';}
	/// <summary>
	/// Rebuilds the start tag in the HTML and sets PRE mode. Block-level tags add line breaks to
	/// the text, for example P adds a blank line and LI adds a CRLF plus a two-space indent.
	/// </summary>
	public void AppendStartTag(String Y,String q,String j,bool n){
		AppendTo(htmlBuilder,"<"+j);
		if(StringHelper2.pU(j,"PRE"))
			inPre=true;
		for(var a=0;a<htmlXml.djz.IS();a++){
			var p=(HtmlElement)htmlXml.djz.IG(a);
			var I=p.Ok();
			var H=p.Bq();
			AppendTo(htmlBuilder," "+I);
			if(H.Length>0){
				// A value containing a double quote is wrapped in single quotes. An attribute with
				// an empty value is written bare.
				var O=H.IndexOf("\"")>=0?'\'':'"';
				AppendTo(htmlBuilder,"="+O);
				foreach(var B in H.ToCharArray())
					switch(B){
						case '\x1':AppendTo(htmlBuilder,"&lt;");break;
						case '\x2':AppendTo(htmlBuilder,"&gt;");break;
						case '\x3':AppendTo(htmlBuilder,"&amp;");break;
						case '\x4':AppendTo(htmlBuilder,"&nbsp;");break;
						case '\x5':AppendTo(htmlBuilder,"&quot;");break;
						default:AppendChar(htmlBuilder,B);break;}
				AppendChar(htmlBuilder,O);}}
		AppendTo(htmlBuilder,">");
		if(StringHelper2.pU(j,"P"))
			AppendTo(textBuilder,"\r\n\r\n");
		else if(StringHelper2.pU(j,"BR")||StringHelper2.pU(j,"LI")||StringHelper2.pU(j,"DT")||StringHelper2.pU(j,"DD")||StringHelper2.pU(j,"UL")||StringHelper2.pU(j,"H1")||StringHelper2.pU(j,"H2")||StringHelper2.pU(j,"H3")||StringHelper2.pU(j,"H4")||StringHelper2.pU(j,"H5")||StringHelper2.pU(j,"H6")||StringHelper2.pU(j,"H7")||StringHelper2.pU(j,"H8")||StringHelper2.pU(j,"H9")||StringHelper2.pU(j,"DIV")||StringHelper2.pU(j,"OL")||StringHelper2.pU(j,"TR"))
			AppendTo(textBuilder,"\r\n");
		if(StringHelper2.pU(j,"TD")||StringHelper2.pU(j,"TH")||StringHelper2.pU(j,"LI")||StringHelper2.pU(j,"DT")||StringHelper2.pU(j,"DD"))
			AppendTo(textBuilder,"  ");}
	/// <summary>
	/// Leaves PRE mode on its closing tag, and changes only the HTML, not the text.
	/// </summary>
	public void AppendEndTag(String Y,String q,String j,bool n){
		if(StringHelper2.pU(j,"PRE"))
			inPre=false;
		AppendTo(htmlBuilder,"</"+j+">");}
	/// <summary>
	/// These callbacks copy processing instructions, comments, bracketed sections and declarations
	/// into the HTML only, leaving the text as it is.
	/// </summary>
	public void AppendProcessingInstruction(String Y){
		AppendTo(htmlBuilder,"<?"+Y+">");}
	public void AppendComment(String Y){
		AppendTo(htmlBuilder,"<!--"+Y+"-->");}
	public void AppendEvdeFen(String Y,String q){
		AppendTo(htmlBuilder,"<![ "+Y+" ["+q+"]]>");}
	public void AppendDeclaration(String Y){
		AppendTo(htmlBuilder,"<!"+Y+">");}
}
}
