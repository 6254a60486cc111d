/*
 * Runs an SMTP session. Message fields and recipients are kept in fields, BuildHeaders turns them
 * into a header block, and SendMail sends them as MAIL, RCPT and DATA commands, either to the
 * server or into a queue sink. Disconnect and SendMessage go through RunAction, which locks on
 * ddz, allows one action at a time, connects on demand and drops any connection the action itself
 * opened. SendCommandTo sends commands and reads the reply codes that decide success or failure.
 * Progress, log lines and errors go to the owner when it implements SmtpEventSink, and
 * FirewallSettings holds proxy values that cannot change while connected.
 */
namespace App.Pairs{using System;using System.IO;using System.Text;using System.Threading;
class SmtpClient:ImapProtocolBase{
protected internal static byte[]ReadyResponse=StringHelper2.BA("220");
protected internal static byte[]OkResponse=StringHelper2.BA("250");
protected internal static byte[]StartTlsCommand=StringHelper2.BA("STARTTLS"+ImapCore.n);
/// <summary>
/// currentAction holds the code of the action RunAction is running, or 0 when idle; SendCommandTo
/// checks it for 5 to forward EXPN reply lines. maxLineLength is the fold width used by
/// FormatHeader, Expand and Verify.
/// </summary>
int currentAction=0;int maxLineLength=72;bool useEhlo=true;bool stopOnToErrors=true;bool stopOnCcErrors=true;bool stopOnBccErrors=false;
string from="";string replyTo="";string subject="";string otherHeaders="";string body="";string hello="";string command="";string userName="";string password="";string returnPath="";
/// <summary>
/// When queueSink is set it receives the commands instead of the server, and RunAction then skips
/// Connect for sends.
/// </summary>
ByteSink queueSink=null;bool keepQueue=false;byte[]bodyBytes=ImapCore.ddk;string returnReceiptTo=ImapCore.ddm;string dispositionNotificationTo=ImapCore.ddm;int priority=0;int importance=0;int sensitivity=0;SmtpEventSink eventSink=null;
/// <summary>
/// date and messageId hold "*" to ask for generated values, which are kept in generatedDate and
/// generatedMessageId so later header builds reuse them.
/// </summary>
string date="*";string generatedDate=ImapCore.ddm;string messageId="*";string generatedMessageId=ImapCore.ddm;bool allowEmptyTo=false;ResultList recipients=new ResultList();ResultList parsedHeaders=new ResultList();string headers=ImapCore.ddm;bool foldHeaders=true;string authorizationIdentity="";string messageIdAlgorithm="MD5";
/// <summary>
/// The owner is also the event sink when it implements SmtpEventSink. An ImapException from the pt,
/// px and HB setup calls is swallowed so construction still finishes, and Reset then puts the
/// message fields in their empty state.
/// </summary>
public SmtpClient(object owner,object state):base(owner,state){eventSink=owner as SmtpEventSink;this.SetUserName(ImapCore.ddp);try{this.pt(4096);this.px(262144);base.HB(25);}catch(ImapException){}this.Reset();dha=25;}
/// <summary>
/// Sets dfa when state 6 is reported, before the base handling runs.
/// </summary>
public override void OnStateChanged(int state){if(state==6){dfa=true;}base.OnStateChanged(state);}
/// <summary>
/// For each known option name, a query (OV true) returns the current value as a string, and
/// anything else sets it from the option; names not listed go to the base class. AllowEmptyTo reads
/// and writes allowEmptyTo through IsConnected and SetConnected, and Hello reads hello through
/// GetFrom. After a set the method returns ImapCore.ddm.
/// </summary>
protected internal override string ApplySetting(ImapOptions option){
if(option.Ox("KeepQueue")){if(option.OV()){return ImapCore.ddm+keepQueue;}keepQueue=option.Ok();}
else if(option.Ox("MaxHeaderLength")){if(option.OV()){return ImapCore.ddm+this.GetMaxLineLength();}this.SetMaxLineLength(option.Oz());}
else if(option.Ox("AllowEmptyTo")){if(option.OV()){return ImapCore.ddm+this.IsConnected();}this.SetConnected(option.Ok());}
else if(option.Ox("Hello")){if(option.OV()){return ImapCore.ddm+this.GetFrom();}this.SetHello(option.OG());}
else if(option.Ox("StopOnBccErrors")){if(option.OV()){return ImapCore.ddm+this.stopOnBccErrors;}this.stopOnBccErrors=option.Ok();}
else if(option.Ox("StopOnToErrors")){if(option.OV()){return ImapCore.ddm+stopOnToErrors;}stopOnToErrors=option.Ok();}
else if(option.Ox("StopOnCcErrors")){if(option.OV()){return ImapCore.ddm+stopOnCcErrors;}stopOnCcErrors=option.Ok();}
else if(option.Ox("OtherHeaders")){if(option.OV()){return this.GetOtherHeaders();}this.SetOtherHeaders(option.Of());}
else if(option.Ox("ReturnPath")){if(option.OV()){return this.GetReturnPath();}this.SetReturnPath(option.Of());}
else if(option.Ox("FoldHeaders")){if(option.OV()){return ImapCore.ddm+foldHeaders;}foldHeaders=option.Ok();}
else if(option.Ox("AuthorizationIdentity")){if(option.OV()){return ImapCore.ddm+this.authorizationIdentity;}this.authorizationIdentity=option.OG();}
else if(option.Ox("MessageIdAlgorithm")){if(option.OV()){return this.messageIdAlgorithm;}this.messageIdAlgorithm=option.OG();}
else{return base.ApplySetting(option);}return ImapCore.ddm;}
public void Disconnect(){this.RunAction(2);}
/// <summary>
/// Action 3 sends with the MAIL verb and connects first unless a queue sink is set.
/// </summary>
public virtual void SendMessage(){this.RunAction(3);}
/// <summary>
/// Writes a line and logs whatever dgs holds afterwards without checking any reply code; the
/// XOAUTH2 failure path uses it to answer a 334 reply.
/// </summary>
void SendRaw(string line){this.OnLog(0,line);this.jV(line,ImapCore.n);this.OnLog(1,dgs);}
internal void SendCommand(string line){this.SendCommandTo(line,null);}
/// <summary>
/// With a sink, the command and a line break are written to it and no reply is read; an IOException
/// is rewrapped as code 304. Otherwise the command is sent and dgs is checked in a loop. A 1xx
/// reply keeps reading, and a 2xx reply returns unless its fourth character is '-', as in
/// "250-SIZE". A 3xx reply such as "354" returns, and any other code or an empty line throws 161.
/// IM is called before each further check, and a null line is not logged.
/// </summary>
internal void SendCommandTo(string line,ByteSink sink){if(line!=null){this.OnLog(0,line);}if(sink!=null){
try{sink.ID(StringHelper2.BW(line+ImapCore.n));}catch(IOException ex){throw new ImapException(304,ex.Message);}}else{this.jV(line,ImapCore.n);bool failed=false;while(true){this.OnLog(1,dgs);int length=dgs.Length;if(length>0){switch(dgs[0]){case'1':break;case'2':if(length>3){if(currentAction==5){this.OnResponse(StringHelper2.pM(dgs,4));}if(dgs[3]=='-'){break;}}return;case'3':return;default:failed=true;break;}}else{failed=true;}if(failed){throw new ImapException(161,
"SMTP protocol error. "+dgs+".");}this.IM();}}}
string ExtractAddress(string address){int start=address.IndexOf('<')+1;int end=address.IndexOf('>');if(end==-1){end=address.Length;}if(end-start>256){end=start+256;}string result=StringHelper2.qE(address,start,end);return result;}
ResultList ParseHeaders(string text){ResultList list=new ResultList();MimeHeaderParser.nt(list,text);ResultList result=list;return result;}
/// <summary>
/// Builds without generate, so a preview reuses any Date and Message-Id generated earlier instead
/// of making new ones.
/// </summary>
public string GetHeaders(){this.BuildHeaders(false);string result=this.headers;return result;}
/// <summary>
/// With folding off the width passed is int.MaxValue. encode selects qU with name and value kept
/// apart, otherwise nt gets the joined text.
/// </summary>
string FormatHeader(string name,string value,bool encode){int width=foldHeaders?maxLineLength:int.MaxValue;string result;if(encode){result=MailHelper.qU(name,value,width);}else{result=MailHelper.nt(name+value,width);}return result;}
/// <summary>
/// When OtherHeaders starts with a line break, everything after its first two characters becomes
/// the whole header block and no standard headers are generated.
/// </summary>
public void BuildHeaders(bool generate){if(this.GetOtherHeaders().StartsWith(ImapCore.n)){this.headers=this.GetOtherHeaders().Substring(2);parsedHeaders=this.ParseHeaders(this.headers);}else{
StringAccumulator builder=new StringAccumulator();string to=this.GetTo();if(to.Length>0){builder.BU(this.FormatHeader("To: ",to,true)+ImapCore.n);}
if(from.Length>0){builder.BU(this.FormatHeader("From: ",from,true)+ImapCore.n);}
// A Content-Type header with the MailHelper.OG charset is added only when that value is non-empty
// and OtherHeaders has no "content-type:" at its start or right after a line break. For "X-A: 1",
// a break, then "Content-Type: x", the match follows the break, so none is added.
if(MailHelper.OG().Length>0){int position=this.GetOtherHeaders().ToLower().IndexOf("content-type:");if(position==-1||(position>0&&this.GetOtherHeaders().LastIndexOf(ImapCore.n,position)+2!=position)){builder.BU(this.FormatHeader("Content-Type: ","text/plain; charset="+MailHelper.OG(),false)+ImapCore.n);}}
if(subject.Length>0){builder.BU(this.FormatHeader("Subject: ",subject,true)+ImapCore.n);}
if(replyTo.Length>0){builder.BU(this.FormatHeader("Reply-To: ",replyTo,true)+ImapCore.n);}
// "*" means generated: a send (generate true) takes a new time from SystemClock.IS, a preview
// reuses the last one, and if none exists no Date header is written. Any other value is used as
// given.
string dateValue=ImapCore.ddm;if(this.date.Equals("*")){if(generate){this.generatedDate=SystemClock.IS();}if(this.generatedDate.Length>0){dateValue=this.generatedDate;}}else{dateValue=this.date;}
if(dateValue.Length>0){builder.BU(this.FormatHeader("Date: ",dateValue,false)+ImapCore.n);}
// Message-Id follows the same rule. Comparing the algorithm name with "md5" selects 6 or 7 for
// MessageIdBuilder.X, and the result is wrapped in angle brackets.
string idValue=ImapCore.ddm;if(this.messageId.Equals("*")){if(generate){this.generatedMessageId="<"+MessageIdBuilder.y(MessageIdBuilder.X(this,StringHelper2.pU("md5",this.messageIdAlgorithm)?6:7),from)+">";}if(this.generatedMessageId.Length>0){idValue=this.generatedMessageId;}}else{idValue=this.messageId;}
if(idValue.Length>0){builder.BU(this.FormatHeader("Message-Id: ",idValue,false)+ImapCore.n);}
string cc=this.GetCc();if(cc.Length>0){builder.BU(this.FormatHeader("Cc: ",cc,true)+ImapCore.n);}
if(returnReceiptTo.Length>0){builder.BU("Return-Receipt-To: "+returnReceiptTo+ImapCore.n);}
if(this.dispositionNotificationTo.Length>0){builder.BU("Disposition-Notification-To: "+this.dispositionNotificationTo+ImapCore.n);}
// A priority, importance or sensitivity code outside 1 to 3 writes no header.
switch(priority){case 1:builder.BU("Priority: Normal"+ImapCore.n);break;case 2:builder.BU("Priority: Urgent"+ImapCore.n);break;case 3:builder.BU("Priority: Non-Urgent"+ImapCore.n);break;}
switch(importance){case 1:builder.BU("Importance: High"+ImapCore.n);break;case 2:builder.BU("Importance: Normal"+ImapCore.n);break;case 3:builder.BU("Importance: Low"+ImapCore.n);break;}
switch(sensitivity){case 1:builder.BU("Sensitivity: Personal"+ImapCore.n);break;case 2:builder.BU("Sensitivity: Private"+ImapCore.n);break;case 3:builder.BU("Sensitivity: Company-Confidential"+ImapCore.n);break;}
// OtherHeaders are appended last and unchanged, and the finished block is also parsed into
// parsedHeaders.
if(this.GetOtherHeaders().Length>0){builder.BU(this.GetOtherHeaders());}this.headers=builder.Bp();parsedHeaders=this.ParseHeaders(this.headers);}}
/// <summary>
/// Requires a sender, and also at least one recipient of type 0 (To) unless allowEmptyTo is set;
/// otherwise it throws 164 or 165.
/// </summary>
void SendMail(string verb){if(from.Length==0){throw new ImapException(164,"Please specify a sender (From).");}bool hasTo=false;int index=0;while(index<recipients.IS()){if(this.GetRecipient(index).OG()==0){hasTo=true;break;}index++;}
// RSET goes only to a live server, never into a queue sink.
if(!hasTo&&!allowEmptyTo){throw new ImapException(165,"Please specify a recepient (To).");}if(queueSink==null){this.SendCommand("RSET");}
// A return path, when set, replaces From in the envelope, and either one goes through
// ExtractAddress so only the bracketed part is sent.
this.SendCommandTo(verb+" FROM: <"+this.ExtractAddress(this.returnPath.Length>0?this.returnPath:from)+">",queueSink);
// Recipients with an empty address are skipped, and OD adds parameters after the address. A failed
// RCPT for a type 0, 1 or 2 recipient goes to IC and sending continues when that type's stop flag
// is off, as it is for Bcc by default; otherwise the error ends the send.
index=0;while(index<recipients.IS()){ImapAddress recipient=this.GetRecipient(index);if(recipient.OV().Length!=0){try{string parameters=recipient.OD().Length>0?" "+recipient.OD():"";this.SendCommandTo("RCPT TO: <"+recipient.OV()+">"+parameters,queueSink);}
catch(ImapException ex){if((recipient.OG()==0&&!stopOnToErrors)||(recipient.OG()==1&&!stopOnCcErrors)||(recipient.OG()==2&&!this.stopOnBccErrors)){this.IC(ex);}else{throw ex;}}}index++;}
// GetHeaders rebuilds without generate, so it reuses the date and id that SendWith just generated.
// A blank line separates headers from body. The total is the body length plus It(), so 1000 body
// bytes and 0 extra set dgz[0].Y to 1000 for progress.
this.SendCommandTo("DATA",queueSink);this.jG(this.GetHeaders()+ImapCore.n,queueSink);byte[]content=this.GetBodyBytes();long extraLength=this.It();long total=extraLength+content.Length;
// The body passes through BodyEncoder before qp, and U is called only when It() reported extra
// length.
if(total!=0){dgz[0].Y=total;dgy=0;this.OnProgress(0);ByteBuffer buffer=new ByteBuffer().Oz(content);this.qp(BodyEncoder.Bq(buffer).Oz(),2,queueSink);if(extraLength!=0){this.U(dgt,2,1,false,queueSink);}this.OnDataEnd(0);}
// A final line break and the "." line end the DATA section.
this.jG(ImapCore.n,queueSink);this.SendCommandTo(".",queueSink);}
/// <summary>
/// Generates Date and Message-Id once per send. Actions 3, 7, 8 and 9 pick MAIL, SAML, SOML and
/// SEND, and any other code sends nothing.
/// </summary>
void SendWith(int action){this.BuildHeaders(true);switch(action){case 8:this.SendMail("SOML");break;case 7:this.SendMail("SAML");break;case 9:this.SendMail("SEND");break;case 3:this.SendMail("MAIL");break;}}
void Expand(){this.SendCommand(MailHelper.qU("EXPN ",this.GetTo(),maxLineLength));}
/// <summary>
/// After VRFY the recipients are replaced by one To entry whose second field holds the server reply
/// from dgs.
/// </summary>
void Verify(){this.SendCommand(MailHelper.qU("VRFY ",this.GetTo(),maxLineLength));recipients.Clear();recipients.Add(new ImapAddress("",dgs,"",0));}
/// <summary>
/// Clears the message fields and recipients, sets date and messageId back to "*", and nulls
/// bodyBytes so the body is rebuilt from text. Hello, credentials and option flags are kept.
/// </summary>
protected internal virtual void Reset(){from=replyTo=subject=otherHeaders=this.body=dgt=this.dispositionNotificationTo=returnReceiptTo=this.returnPath=this.generatedDate=this.generatedMessageId=ImapCore.ddm;bodyBytes=null;this.date=this.messageId="*";sensitivity=importance=priority=0;recipients.Clear();}
internal override void MarkConnected(){base.C=3;}
/// <summary>
/// Returns at once if already connected. The HELO or EHLO name is hello or, when that is empty, the
/// local host name from LocalHost.OV.
/// </summary>
void Connect(){if(base.Ht()){return;}string name=this.hello;if(this.hello.Length==0){name=LocalHost.OV();}this.OnLog(2,"Connecting to mail server.");this.IC();bool greeted=false;try{
// IG gives the connection mode, and 0 picks 2 on port 25 and 1 on any other port. Mode 2 reads the
// greeting, sends HELO and STARTTLS, then calls HY. Mode 1 calls HY before any greeting, and mode
// 3 does neither.
int mode=this.IG();if(mode==0){mode=base.HA()==25?2:1;}switch(mode){case 2:this.SendCommand(null);greeted=true;this.SendCommand("HELO "+name);this.SendCommand("STARTTLS");this.HY();break;case 1:this.HY();break;case 3:break;}
// The greeting is read here unless mode 2 already read it. EHLO is tried first when useEhlo is
// set, and a rejected EHLO falls back to HELO, so in mode 2 a second EHLO or HELO follows
// STARTTLS.
if(!greeted){this.SendCommand(null);}bool useHelo=true;if(useEhlo){try{this.SendCommand("EHLO "+name);useHelo=false;}catch(ImapException){}}if(useHelo){this.SendCommand("HELO "+name);}
// dgx picks the authentication mechanism; for a value no case matches, no AUTH is sent.
Utf7Codec encoder=new Utf7Codec(null,ddz);encoder.dwd=1;switch(dgx){
// LOGIN is sent only when both user name and password are non-empty; each is encoded by the
// Utf7Codec and sent on its own line.
case 0:if(this.userName.Length>0&&this.password.Length>0){this.SendCommand("AUTH LOGIN");encoder.OE(StringHelper2.BW(this.userName));encoder.Bp(2);this.SendCommand(StringHelper2.BU(encoder.OG()));encoder.OE(StringHelper2.BW(this.password));encoder.Bp(2);this.SendCommand(StringHelper2.BU(encoder.OG()));}break;
// The challenge is the text after the first space of the reply, so "334 abc" gives "abc"; the
// answer from qI goes as one line. This case runs even with empty credentials.
case 1:this.SendCommand("AUTH CRAM-MD5");string challenge=StringHelper2.pM(dgs,dgs.IndexOf(" ")+1);string reply=StringHelper2.BU(this.qI(StringHelper2.BW(challenge),this.userName,this.password));this.SendCommand(reply);break;
// NTLM takes two rounds: a first message from U with an empty challenge, then one built from the
// server reply starting at its first space.
case 2:this.SendCommand("AUTH NTLM "+this.U("NTLM",this.userName,this.password,base.HW(),""));this.SendCommand(this.U("NTLM",this.userName,this.password,base.HW(),StringHelper2.pM(dgs,dgs.IndexOf(" "))));break;
// The service principal comes from IE, with "SMTP/" plus the host from HW used when IE gives null
// or empty.
case 6:string servicePrincipal=((ImapAuthBase)this).IE();if(servicePrincipal==null||servicePrincipal.Length==0){servicePrincipal="SMTP/"+base.HW();}this.SendCommand("AUTH GSSAPI "+this.U("Kerberos",this.userName,this.password,servicePrincipal,""));this.SendCommand(((ImapAuthBase)this).jz(StringHelper2.pM(dgs,dgs.IndexOf(" ")+1),this.userName));break;
// A 334 reply to XOAUTH2 carries error detail, which is decoded through StringHelper2.Ok, answered
// with an empty line through SendRaw, and raised as 161. Any ImapException during connect forces a
// disconnect before it is rethrown.
case 7:XOAuth2SaslMechanism mechanism=new XOAuth2SaslMechanism();mechanism.Ox(1);this.SendCommand("AUTH XOAUTH2 "+mechanism.qW(this.userName,this.password,this.authorizationIdentity));if(dgs.StartsWith("334 ")){string detail=StringHelper2.pM(dgs,4);detail=detail.Trim();detail=StringHelper2.BU(StringHelper2.Ok(detail));this.SendRaw(ImapCore.n);throw new ImapException(161,"SMTP protocol error.  Invalid SASL XOAUTH2 credentials. "
+detail+".");}break;}}catch(ImapException ex){this.ForceDisconnect();throw ex;}}
/// <summary>
/// Acts only while connected. Failures of QUIT and of HL are each ignored, so one does not stop the
/// other.
/// </summary>
void ForceDisconnect(){if(base.Ht()){try{this.OnLog(2,"Forcing disconnection from SMTP server.");this.SendCommand("QUIT");}catch(Exception){}try{base.HL(false);}catch(Exception){}}}
internal void ResetConnection(){this.IA();}
/// <summary>
/// Action 0 goes straight to pf without the busy check. Otherwise the lock on ddz makes checking
/// and setting currentAction one step, so starting a second action while one runs throws 166.
/// </summary>
protected internal void RunAction(int action){if(action==0){this.pf();}else{object lockObject;Monitor.Enter(lockObject=ddz);try{if(currentAction!=0){throw new ImapException(166,"Busy performing current action.");}this.ResetConnection();currentAction=action;}finally{Monitor.Exit(lockObject);}
// wasConnected is true when a connection was already open and for action 1, so a connection opened
// only to send, expand, verify or run a command is dropped afterwards, while an explicit connect
// stays open. In the finally block an error read from ddw is thrown, with code 201 also calling
// HL(false). currentAction returns to 0 under the lock whether or not that error is thrown, and It
// runs only on success.
bool wasConnected=base.Ht()||action==1;try{switch(action){case 3:case 7:case 8:case 9:if(queueSink==null){this.Connect();}this.SendWith(action);break;case 1:this.Connect();break;case 2:this.ForceDisconnect();break;case 4:this.Reset();break;case 5:this.Connect();this.Expand();break;case 6:this.Connect();this.Verify();break;case 10:this.Connect();if(command.Length>0){this.SendCommand(command);}break;}}
finally{ImapException error=ddw;if(!wasConnected){this.ForceDisconnect();}Monitor.Enter(lockObject=ddz);try{try{if(error!=null){if(error.OE()==201){base.HL(false);}throw error;}}finally{currentAction=0;}}finally{Monitor.Exit(lockObject);}((ImapCore)this).It();}}}
/// <summary>
/// Through EnsureRecipient, an index out of range throws 202, and an empty slot is filled with a
/// new ImapAddress before it is returned.
/// </summary>
public ImapAddress GetRecipient(int index){this.EnsureRecipient(index);ImapAddress result=(ImapAddress)recipients.IG(index);return result;}
internal void EnsureRecipient(int index){if(index<0||index>=recipients.IS()){throw new ImapException(202,"Invalid MessageRecipientIndex");}if(recipients.IG(index)==null){recipients.nO(new ImapAddress(),index);}}
public void SetUserName(string value){userName=value!=null?value:ImapCore.ddm;}
public void SetPassword(string value){this.password=value!=null?value:ImapCore.ddm;}
public void SetHost(string value){try{base.HO(value);}catch(ImapException ex){throw ex;}}
public void SetPort(int value){base.HB(value);}
public void SetFrom(string value){from=value!=null?value:ImapCore.ddm;}
/// <summary>
/// To, Cc and Bcc share one recipient list and are told apart by types 0, 1 and 2; null counts as
/// empty text.
/// </summary>
public void SetTo(string value){RecipientListHelper.qS(recipients,value!=null?value:"",0);}
public string GetTo(){string result=RecipientListHelper.nf(recipients,0);return result;}
public void SetCc(string value){RecipientListHelper.qS(recipients,value!=null?value:"",1);}
public string GetCc(){string result=RecipientListHelper.nf(recipients,1);return result;}
public void SetBcc(string value){RecipientListHelper.qS(recipients,value!=null?value:"",2);}
public string GetReturnPath(){string result=this.returnPath;return result;}
public void SetReturnPath(string value){this.returnPath=StringHelper2.OE(value);}
public void SetReplyTo(string value){replyTo=value!=null?value:ImapCore.ddm;}
public void SetSubject(string value){subject=value!=null?value:ImapCore.ddm;}
public virtual string GetOtherHeaders(){string result=otherHeaders;return result;}
public void SetOtherHeaders(string value){this.StoreOtherHeaders(value);}
/// <summary>
/// otherHeaders is stored after passing through ImapProtocolBase.II.
/// </summary>
protected internal void StoreOtherHeaders(string value){otherHeaders=ImapProtocolBase.II(value);}
/// <summary>
/// Converts the body text to bytes on first use and caches them; if the conversion fails,
/// ImapCore.ddk is cached instead.
/// </summary>
public byte[]GetBodyBytes(){if(bodyBytes==null){try{bodyBytes=MailHelper.BY(this.body);}catch(ImapException){bodyBytes=ImapCore.ddk;}}byte[]result=bodyBytes;return result;}
public void SetBodyBytes(byte[]value){bodyBytes=value;}
/// <summary>
/// Bytes set directly are decoded with the MailHelper.OG charset, falling back to StringHelper2.BU
/// when that fails.
/// </summary>
public string GetBody(){string result;if(bodyBytes!=null){try{result=StringHelper2.pW(bodyBytes,MailHelper.OG());}catch(ImapException){result=StringHelper2.BU(bodyBytes);}}else{result=this.body;}return result;}
/// <summary>
/// Clearing bodyBytes makes the next GetBodyBytes convert the new text.
/// </summary>
public void SetBody(string value){this.body=value!=null?value:ImapCore.ddm;bodyBytes=null;}
/// <summary>
/// Returns the hello name, which ApplySetting also uses to answer a Hello query.
/// </summary>
public string GetFrom(){string result=this.hello;return result;}
public void SetHello(string value){this.hello=value!=null?value:ImapCore.ddm;}
/// <summary>
/// Reports allowEmptyTo, the flag SendMail checks before it requires a To recipient.
/// </summary>
public bool IsConnected(){bool result=allowEmptyTo;return result;}
public void SetConnected(bool value){allowEmptyTo=value;}
public int GetMaxLineLength(){int result=maxLineLength;return result;}
/// <summary>
/// Negative values become 0.
/// </summary>
public void SetMaxLineLength(int value){maxLineLength=value>0?value:0;}
public void SetPriority(int value){priority=value;}
public void SetSensitivity(int value){sensitivity=value;}
public void SetReturnReceipt(string value){returnReceiptTo=StringHelper2.OE(value);}
public void SetImportance(int value){importance=value;}
/// <summary>
/// While messageId is "*", the generated id is returned once one exists; before the first send "*"
/// itself is returned.
/// </summary>
public string GetMessageId(){string result;if(this.messageId.Equals("*")&&this.generatedMessageId.Length>0){result=this.generatedMessageId;}else{result=this.messageId;}return result;}
public void SetDispositionNotification(string value){this.dispositionNotificationTo=StringHelper2.OE(value);}
/// <summary>
/// Only message, code and response reach the event sink; detail is not passed on.
/// </summary>
public override void OnSmtpError(string message,int code,string response,string detail){if(eventSink!=null){eventSink.jn(message,code,response);}}
/// <summary>
/// A non-zero code is raised through IC as error 162.
/// </summary>
public override void OnConnected(int code,string description){if(code==0){this.OnLog(2,"Connected.");}else{this.IC(new ImapException(162,"Error communicating with server."));}}
public override void OnDisconnected(int code,string description){if(code==0){this.OnLog(2,"Disconnected.");}else{this.IC(new ImapException(162,"Error communicating with server."));}}
public override void OnProgress(int index){if(eventSink!=null){eventSink.BB(index);}}
/// <summary>
/// The data argument is not forwarded; the sink gets dgz[index].Hp(position) instead.
/// </summary>
public override void OnDataSent(int index,long position,byte[]data){if(eventSink!=null){eventSink.jp(index,position,dgz[index].Hp(position));}}
public override void OnDataEnd(int index){if(eventSink!=null){eventSink.BL(index);}}
public override void OnStatus(int level,string message){if(eventSink!=null){eventSink.pM(level,message);}}
public override void OnLog(int level,string message){if(eventSink!=null){eventSink.pL(level,message);}}
public virtual void OnResponse(string text){if(eventSink!=null){eventSink.BO(text);}}}
/// <summary>
/// Proxy settings. Every setter except SetLabel and SetConnected throws 211 while connected is set.
/// </summary>
internal sealed class FirewallSettings:SettingsBase{bool connected=false;string authorization="";string host="";string password="";int port=0;int type=0;string user="";bool autoDetect=false;string label="";public FirewallSettings(){}
public string GetAuthorization(){string result=authorization;return result;}
public string GetHost(){string result=this.host;return result;}
public string GetPassword(){string result=this.password;return result;}
public int GetPort(){int result=port;return result;}
/// <summary>
/// new hides object.GetType, so this version runs only when called through a FirewallSettings
/// reference.
/// </summary>
public new int GetType(){int result=type;return result;}
public string GetUser(){string result=this.user;return result;}
public bool IsConnectedState(){bool result=this.connected;return result;}
public bool GetAutoDetect(){bool result=autoDetect;return result;}
public string GetLabel(){string result=this.label;return result;}
public void SetAuthorization(string value){if(this.connected){throw new ImapException(211,"Cannot change Firewall Authorization while connected.");}authorization=value!=null?value:Defaults.dmu;}
public void SetHost(string value){if(this.connected){throw new ImapException(211,"Cannot change Firewall Host while connected.");}this.host=value!=null?value:Defaults.dmu;}
public void SetPassword(string value){if(this.connected){throw new ImapException(211,"Cannot change Firewall Password while connected.");}this.password=value!=null?value:Defaults.dmu;this.UpdateAuthorization();}
public void SetPort(int value){if(this.connected){throw new ImapException(211,"Cannot change Firewall Port while connected.");}port=value;}
/// <summary>
/// A port of 0 gets a default from the type: 80 for type 1 and 1080 for any other type.
/// </summary>
public void SetType(int value){if(this.connected){throw new ImapException(211,"Cannot change Firewall Type while connected.");}type=value;if(port==0){port=value==1?80:1080;}}
public void SetUser(string value){if(this.connected){throw new ImapException(211,"Cannot change Firewall User while connected.");}this.user=value!=null?value:Defaults.dmu;this.UpdateAuthorization();}
public void SetAutoDetect(bool value){if(this.connected){throw new ImapException(211,"Cannot change Firewall AutoDetect while connected.");}autoDetect=value;}
public void SetLabel(string value){this.label=value;}
/// <summary>
/// Runs whenever the user or password changes, so it replaces any value set through
/// SetAuthorization. If both are empty the result is Defaults.dmu; otherwise "user:password" is
/// encoded with the Utf7Codec, and an ImapException from the final Bp(2) is ignored.
/// </summary>
void UpdateAuthorization(){if(this.user.Length==0&&this.password.Length==0){authorization=Defaults.dmu;}else{Utf7Codec encoder=new Utf7Codec(null,new object());encoder.dwd=1;encoder.OE(StringHelper2.BW(this.user+":"+this.password));try{encoder.Bp(2);}catch(ImapException){}authorization=StringHelper2.BU(encoder.OG());}}
public void SetConnected(bool value){this.connected=value;}}}
