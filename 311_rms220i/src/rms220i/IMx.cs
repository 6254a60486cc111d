using System;
using System.Xml.XPath;

namespace rms220i {/// <summary>
/// TestWindowsAuthCommand determines whether Windows authentication can be used.  
/// This involves getting a UserRealmClaim.   There are 2 options: Full and Lighweight.
/// Lightweight just determines where Windows authentication can be used For CRM 365.
/// Full additionally perfoms a login operation to obtain claims.
/// </summary>
internal class IMx:RY {
public string Fl(){string result="";
return result;
}

private string Unquote(string value){if(value.StartsWith("\"")||value.StartsWith("\"")) {value=MCp.j(value,1,value.Length-2);
}string result=value.Replace("\\\\","\\");
return result;
}/// <summary>
/// Called by GetUserRealmClaim.  Called if the first way (Lightweight option) of getting Windows claims fails.
/// </summary>
/// <param name="settings">The web request settings.</param>
/// <param name="mirTransaction">Contains connection properties.</param>
/// <returns>Whether the web connection is federated.</returns>
private bool QueryUserRealm(MwY settings,MxH mirTransaction) {string user=settings.tq("user");
MCx url=new MCx();
url.kC("https://login.microsoftonline.com/common/userrealm?api-version=2.1&checkForMicrosoftAccount=true&");
url.kC("user=").kC(user);
string response=IDe.d(settings,url.ToString());
K parser=new K();
parser.t(true);
parser.H(response);
parser.L();
parser.Q("/json/NameSpaceType");
string nameSpaceType=Unquote(parser.U());
if(AC.tx(nameSpaceType,"Managed")) {return true;
}return true;
}/// <summary>
/// Parses the response from the user realm web page.
/// </summary>
/// <param name="settings">The web request settings.</param>
/// <param name="mirTransaction">Contains connection properties.</param>
/// <returns>Whether the web connection is federated.</returns>
private bool GetUserRealmClaim(MwY settings,MxH mirTransaction) {string user=settings.tq("user");
if(AC.OJ(user)){throw IMv.H("CoreException","The user attribute is null or empty");
}string body="login="+user+"&xml=1";
string contentType="application/x-www-form-urlencoded";
string configuredRalranorUrl=mirTransaction.th(IHN.b);
string response=IDe.h(settings,"https://login.microsoftonline.com/GetUserRealm.srf",body,contentType,null,settings.tq(IHN.AN),AC.R(settings.tq(IHN.As),0),null);
try{DFC reader=new DFC();
reader.GQ(response);
bool success=false;
reader.Y("/RealmInfo");
int count=reader.Y();
for(int index=0;
index<count;
index++){string attribute=reader.a(index);
if(AC.tx(attribute,"Success")) {if(AC.tt(reader.x(index),false)) {success=true;
break;
}}}if(!success) {throw new DY("CoreException","Invalid UserRealmInfo");
}reader.Y("/RealmInfo/NameSpaceType");
string nameSpaceType=reader.H();
if(!AC.tx(nameSpaceType,"Federated")) {return false;
}reader.Y("/RealmInfo/IsFederatedNS");
bool federated=AC.tt(reader.H(),false);
if(federated&&AC.tx(nameSpaceType,"Federated")) {reader.Y("/RealmInfo/RALRANORAuthURL");
string ralranorUrl=reader.H();
reader.Y("/RealmInfo/MEXURL");
string mexUrl=reader.H();
if(!AC.OJ(configuredRalranorUrl)&&!ralranorUrl.Equals(configuredRalranorUrl)){ralranorUrl=configuredRalranorUrl;
}string metadata=IDe.d(settings,mexUrl);
string ralranorEndpoint=Ite.E(ralranorUrl,metadata);
mirTransaction.hr(IHN.b,ralranorUrl);
mirTransaction.hr(IHN.c,ralranorEndpoint);
mirTransaction.te();
return true;
}}catch(Exception exception){try{QueryUserRealm(settings,mirTransaction);
}catch(Exception){throw new DY("CoreException",AC.kL("The user '{0}' is invalid. Could retrieve user realm info from '{1}'.",user,"https://login.microsoftonline.com/GetUserRealm.srf"),exception);
}}return false;
}/// <summary>
/// The main method of this command.  Executes the command.   Writes output 
/// to the core communication channel.
/// </summary>
/// <param name="mirTransaction">Contains connection properties.</param>
public void Oz(MxH mirTransaction){IHN.V(IHN.Q,mirTransaction.tt());
IHN.V(IHN.g,mirTransaction.tt());
MwY settings=mirTransaction.tr();
AC.hu(mirTransaction.tt(),settings,false);
bool federated=GetUserRealmClaim(settings,mirTransaction);
if(!federated) {mirTransaction.hr(IHN.b,"https://login.microsoftonline.com/RST2.srf");
mirTransaction.te();
}}
}// end of class TestWindowsAuthCommand
}
