/*
 * Adds a value to an option set by sending an InsertOptionValue request to the organization
 * service and reporting the outcome. Oz gets a client from the overridable ru, which builds it
 * with the handler from the overridable T. It then sends the body from BuildRequest to the address
 * formed from the IHN.Q property. BuildRequest targets an attribute's option set when an entity
 * name is given and a global option set by name otherwise. IG writes success, or failure with the
 * error code and message.
 */
using System;

namespace rms220i{/// <summary>
/// InsertOptionValueCommand insert a value into a part list (option set).
/// </summary>
internal class IMw:ItA,RY,ItN {
#region default implementations

/// <summary>
/// Returns null, where the other commands here return an empty string.
/// </summary>
public string Fl(){string result=null;
return result;
}
#endregion

/// <summary>
/// Posts the InsertOptionValue request to the organization service.
/// </summary>
/// <param name="mirTransaction">Contains connection properties.</param>
public void Oz(MxH mirTransaction){T(mirTransaction);
// Client creation sits inside the try, so any failure, including a DY, is rethrown as a
// CoreException.
try{IDe client=ru();
string request=BuildRequest(mirTransaction);
// The address comes from the IHN.Q value read through v, not from the transaction.
string serviceUrl=v.tq(IHN.Q)+"/XRMServices/2011/Organization.svc";
client.nJ(serviceUrl,request);
}catch(Exception exception){throw IMv.H("CoreException",MqD.w(exception));
}
}

/// <summary>
/// Writes the response to the core communication channel.
/// </summary>
/// <param name="outputParams">Contains output to be printed.</param>
public void IG(object outputParams){IIv result=(IIv)outputParams;
if(result.a) {i.hr("success","true");
}else {i.hr("success","false");
i.hr("errorcode",result.p);
i.hr("errormessage",result.x);
}i.te();
}
#region Helper methods

/// <summary>
/// The default client is built with IDe.w. The online and on-premises subclasses use IDe.U with the
/// same handler.
/// </summary>
protected internal virtual IDe ru(){IDe client=IDe.w(v,T(),M);
return client;
}

protected internal virtual IIK T(){IIK handler=IIK.B(this);
return handler;
}

/// <summary>
/// Reads five transaction properties. An empty entity name selects template K, whose placeholders
/// shift down by one because the entity slot is gone. Take entity "account", attribute "x", label
/// "Hot", value "100000" and language "1033". The attribute template receives them as {0} to {4} in
/// that order. Without an entity, K gets name, label, value and language as {0} to {3}.
/// </summary>
private string BuildRequest(MxH mirTransaction){string languageCode=mirTransaction.th("languageCode");
string entityName=mirTransaction.th(IHN.e);
string name=mirTransaction.th(IHN.Vb);
string value=mirTransaction.th(IHN.lJ);
string label=mirTransaction.th(IHN.ls);
string request;
if(!AC.OJ(entityName)){string attributeTemplate="  <soap:Body>\n"+"    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n"+"      <request i:type=\"a:InsertOptionValueRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n"+"        <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>Label</b:key>\n"+"            <b:value i:type=\"a:Label\">\n"+"              <a:LocalizedLabels>\n"+"                <a:LocalizedLabel>\n"+"                  <MetadataId i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n"+"                  <HasChanged i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n"+"                  <a:IsManaged i:nil=\"true\" />\n"+"                  <a:Label>{2}</a:Label>\n"+"                  <a:LanguageCode>{4}</a:LanguageCode>\n"+"                </a:LocalizedLabel>\n"+"              </a:LocalizedLabels>\n"+"              <a:UserLocalizedLabel i:nil=\"true\" />\n"+"            </b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>EntityLogicalName</b:key>\n"+"            <b:value i:type=\"c:string\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">{0}</b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>AttributeLogicalName</b:key>\n"+"            <b:value i:type=\"c:string\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">{1}</b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>Value</b:key>\n"+"            <b:value i:type=\"c:int\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">{3}</b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"        </a:Parameters>\n"+"        <a:RequestId i:nil=\"true\" />\n"+"        <a:RequestName>InsertOptionValue</a:RequestName>\n"+"      </request>\n"+"    </Execute>\n"+"  </soap:Body>\n"+"</soap:Envelope>";
// The Value parameter is declared as an XML int in the body, so the value property is expected as
// integer text.
request=AC.kL(attributeTemplate,entityName,name,label,value,languageCode);
}else {string optionSetTemplate=K;
request=AC.kL(optionSetTemplate,name,label,value,languageCode);
}return request;
}
#endregion
/// <summary>
/// Global option-set template: OptionSetName takes {0}, Label {1}, Value {2} and LanguageCode {3}.
/// It is a writable instance field, so whatever it holds when BuildRequest runs is what gets sent.
/// </summary>
protected internal string K="  <soap:Body>\n"+"    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n"+"      <request i:type=\"a:InsertOptionValueRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n"+"        <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>Label</b:key>\n"+"            <b:value i:type=\"a:Label\">\n"+"              <a:LocalizedLabels>\n"+"                <a:LocalizedLabel>\n"+"                  <MetadataId i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n"+"                  <HasChanged i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n"+"                  <a:IsManaged i:nil=\"true\" />\n"+"                  <a:Label>{1}</a:Label>\n"+"                  <a:LanguageCode>{3}</a:LanguageCode>\n"+"                </a:LocalizedLabel>\n"+"              </a:LocalizedLabels>\n"+"              <a:UserLocalizedLabel i:nil=\"true\" />\n"+"            </b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>OptionSetName</b:key>\n"+"            <b:value i:type=\"c:string\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">{0}</b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>Value</b:key>\n"+"            <b:value i:type=\"c:int\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">{2}</b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"        </a:Parameters>\n"+"        <a:RequestId i:nil=\"true\" />\n"+"        <a:RequestName>InsertOptionValue</a:RequestName>\n"+"      </request>\n"+"    </Execute>\n"+"  </soap:Body>\n"+"</soap:Envelope>";
}// end of class InsertOptionValueCommand
}
