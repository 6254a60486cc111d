using System;

namespace rms220i {/// <summary>
/// UserRealmCommand determines whether the web server is federated and gets the Security URL.
/// </summary>
internal class IMF:RY {
public string Fl(){string result="";
return result;
}

public void Oz(MxH mirTransaction){MwY settings=mirTransaction.tr();
AC.hu(mirTransaction.tt(),settings,false);
string url=mirTransaction.th(IHN.X);
if(AC.OJ(url)){throw IMv.H("CoreException","The URL attribute is null or empty.");
}string crmUrl=mirTransaction.th(IHN.Q);
if(AC.OJ(crmUrl)){throw IMv.H("CoreException","The URL attribute is null or empty.");
}string serviceUrl=crmUrl+"/XRMServices/2011/Organization.svc";
string ralranorWsdl=GetImportLocation(serviceUrl,settings);
ParseRalranorAddress(ralranorWsdl,settings,mirTransaction);
}

/// <summary>
/// Get the service description web page and read the location of its imported WSDL.
/// </summary>
/// <returns>The location of the imported WSDL.</returns>
private string GetImportLocation(string serviceUrl,MwY settings){string wsdl="";
string location="";
try{wsdl=IDe.d(settings,serviceUrl+"?wsdl");
DFC reader=new DFC();
reader.GQ(wsdl);
reader.Y("/definitions/import");
int count=reader.Y();
for(int index=0;
index<count;
index++){if(reader.a(index).Equals("location")){location=reader.x(index);
break;
}}}catch(Exception exception){throw IMv.H("CoreException",MqD.w(exception));
}if(AC.OJ(location)){throw IMv.H("CoreException","A valid import wsdl could not be obtained from {0}",wsdl);
}return location;
}

/// <summary>
/// Parses the ralranorWsdl's address.
/// </summary>
/// <param name="ralranorWsdl">The RALRANOR WSDL.</param>
/// <param name="settings">The web request settings.</param>
/// <param name="mirTransaction">Contains connection properties.</param>
private void ParseRalranorAddress(string ralranorWsdl,MwY settings,MxH mirTransaction) {string document=IDe.d(settings,ralranorWsdl);
IF reader=new IF();
reader.H("/definitions/Policy/ExactlyOne/All/EndorsingSupportingTokens/Policy/IssuedToken/Issuer/Metadata/Metadata/MetadataSection/MetadataReference/Address");
reader.o(document);
string metadataUrl=reader.c("/definitions/Policy/ExactlyOne/All/EndorsingSupportingTokens/Policy/IssuedToken/Issuer/Metadata/Metadata/MetadataSection/MetadataReference/Address");
if(AC.OJ(metadataUrl)){throw IMv.H("CoreException","Unable to get the metadata URL. Check that the value of the InternetFacingDeployment connection property is set correctly.");
}string[] endpoints=new string[2];
string metadata=IDe.d(settings,metadataUrl);
if(Ite.a(metadata,endpoints)) {string ralranorUrl=endpoints[0];
string ralranorEndpoint=endpoints[1];
mirTransaction.hr(IHN.b,ralranorUrl);
mirTransaction.hr(IHN.c,ralranorEndpoint);
mirTransaction.te();
}else {throw IMv.H("CoreException","The RALRANORUrl could not be obtained.");
}}}// end of class UserRealmCommand
}
