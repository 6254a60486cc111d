/*
 * Retrieves column metadata and maps each column record to a row of output values. Oz sends the
 * RetrieveAllOptionSets body from P to the organization service. It uses a client from the
 * overridable II and a handler from the overridable d. IG converts an IMg record and translates
 * its data type through ResolveSystemType.
 */
using System;
using System.Data.CData.rssbus;
using System.Xml.Schema;

namespace rms220i {/// <summary>
/// ListPropertiesCommand retrieves the properties for a given table.
/// </summary>
internal class IMM:ItA,RY,ItN {
public string Fl(){string result="";
return result;
}

/// <summary>
/// There is no exception handling here, so client and request failures reach the caller unwrapped.
/// </summary>
public void Oz(MxH mirTransaction){T(mirTransaction);IHN.V(IHN.Q,v);IIK handler=d();
IDe client=II(handler);
string crmUrl=mirTransaction.th(IHN.Q);
string request=P(mirTransaction);
client.nJ(crmUrl+"/XRMServices/2011/Organization.svc",request);
}protected internal string P(MxH mirTransaction){string request=RetrieveOptionSetsRequest;
return request;
}
#region Properties

public void IG(object outputParams){IMg column=(IMg)outputParams;
i.hr("crmdisplayname",column.j);
i.hr(IHN.Vt,column.S);
i.hr(IHN.VZ,column.v.ToString());
i.hr("datasourcecolumnname",column.o);
i.hr("datasourcedatatype",column.l);
// Both column-name keys take the same field, and isreadonly is always false.
i.hr("columnname",column.o);
// An unknown data type throws here, so the row for that column is never completed.
i.hr("systemdatatype",ResolveSystemType(column.l));
i.hr("isreadonly","false");
i.te();
}protected internal virtual IDe II(IIK handler){IDe client=IDe.w(v,handler,M);
return client;
}

protected internal virtual IIK d(){IIK handler=IIK.j(this);
return handler;
}private string ResolveSystemType(string dataType){string lowered=dataType.ToLower();
string systemType;
if(lowered.Equals("uniqueidentifier")) {systemType="string";
}else if(lowered.Equals("picklist")) {systemType="string";
}else if(lowered.Equals("primarykey")) {systemType="string";
}else if(lowered.Equals("bigint")) {systemType="long";
}else if(lowered.Equals("money")) {systemType="decimal";
}else if(lowered.Equals("memo")) {systemType="string";
}else if(lowered.Equals("virtual")) {systemType="string";
}else if(lowered.Equals("decimal")) {systemType="decimal";
}else if(lowered.Equals("float")) {systemType="double";
}else if(lowered.Equals("boolean")) {systemType="bool";
}else if(lowered.Equals("string")) {systemType="string";
}else if(lowered.Equals("lookup")) {systemType="string";
}else if(lowered.Equals("entityname")) {systemType="string";
}else if(lowered.Equals("state")) {systemType="string";
}else if(lowered.Equals("datetime")) {systemType="datetime";
}else if(lowered.Equals("integer")) {systemType="int";
}else if(lowered.Equals("owner")) {systemType="string";
}else if(lowered.Equals("status")) {systemType="string";
}else if(lowered.Equals("managedproperty")) {systemType="string";
}else if(lowered.Equals("customer")) {systemType="string";
}else if(lowered.Equals("partylist")) {systemType="string";
}else if(lowered.Equals("double")) {systemType="double";
}else {throw IMv.H("ADOCoreException","The type {0} could not be resolved.",dataType);
}return systemType;
}
#endregion
/// <summary>
/// Option-set request body without an opening envelope element. It asks for definitions as if
/// published.
/// </summary>
private static string RetrieveOptionSetsRequest="\n"+"  <soap:Body>\n"+"      <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n"+"         <request i:type=\"a:RetrieveAllOptionSetsRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n"+"            <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n"+"               <a:KeyValuePairOfstringanyType>\n"+"                 <b:key>RetrieveAsIfPublished</b:key>\n"+"                 <b:value i:type=\"c:boolean\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">true</b:value>\n"+"               </a:KeyValuePairOfstringanyType>\n"+"            </a:Parameters>\n"+"            <a:RequestId i:nil=\"true\" />\n"+"            <a:RequestName>RetrieveAllOptionSets</a:RequestName>\n"+"         </request>\n"+"      </Execute>\n"+"   </soap:Body>\n"+"</soap:Envelope>";
}// end of class ListPropertiesCommand
}
