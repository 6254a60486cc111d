/*
 * Tests a connection by sending a RetrieveVersion request to the organization service and
 * reporting the result. Oz first requires the URL property, then gets its client from the
 * overridable Ir. IG writes success with the server version, or failure with the error code and
 * message.
 */
using System;

namespace rms220i{/// <summary>
/// TestConnectionCommand
/// </summary>
internal class IMp:ItA,RY,ItN {
public string Fl(){string result="";
return result;
}

public void Oz(MxH mirTransaction){T(mirTransaction);
MwY settings=mirTransaction.tr();
AC.hu(mirTransaction.tt(),settings,false);
string crmUrl=mirTransaction.th(IHN.Q);
// An empty URL fails before any client is created.
if(AC.OJ(crmUrl)){throw IMv.H("CoreException","The URL attribute is null or empty.");
}string serviceUrl=crmUrl+"/XRMServices/2011/Organization.svc";
IIK handler=IIK.M(this);
IDe client=Ir(handler);
// A DY passes through unchanged, and other exceptions become a CoreException.
try{client.nJ(serviceUrl,"<soap:Body>\n"+
"    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n"+
"      <request i:type=\"b:RetrieveVersionRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n"+
"        <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" />\n"+
"        <a:RequestId i:nil=\"true\" />\n"+
"        <a:RequestName>RetrieveVersion</a:RequestName>\n"+
"      </request>\n"+
"    </Execute>\n"+
"  </soap:Body>\n"+
"</soap:Envelope>");
}catch(DY coreException){throw coreException;
}catch(Exception exception){throw IMv.H("CoreException",MqD.w(exception));
}}protected internal virtual IDe Ir(IIK handler){IDe client=IDe.w(v,handler,M);
// Default client. The online and on-premises subclasses return IDe.U instead.
return client;
}
#region Properties

public void IG(object outputParams){IDq result=(IDq)outputParams;
if(result.N) {i.hr("success","true");
i.hr("serverversion",result.X);
}else {i.hr("success","false");
i.hr("errorcode",result.cjb);
i.hr("errormessage",result.a);
}i.te();
}
#endregion
}// end of class TestConnectionCommand
}
