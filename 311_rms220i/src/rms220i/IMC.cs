/*
 * Builds one fixed RetrieveAllEntities SOAP body and hands it to a client for the organization
 * service address, then maps a returned table record to named output values. Oz forms the address
 * from the crmurl property plus the fixed service path. IG casts its argument to IHb and writes
 * each field under a fixed key. Oz is virtual, and the derived online and on-premises table
 * commands replace it.
 */
using System;

namespace rms220i{/// <summary>
/// ListTablesCommand lists the entities of the organization.
/// </summary>
internal class IMC:ItA,RY,ItN {
internal bool c=false;
/// <summary>
/// Request body without an opening envelope element. It asks for entity-level metadata as if
/// published, and the derived table commands send this same text through IMC.b.
/// </summary>
protected internal static string b="\n"+"  <soap:Body>\n"+"    <Execute\n"+"    xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\"\n"+"    xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n"+"      <request i:type=\"a:RetrieveAllEntitiesRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n"+"        <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>EntityFilters</b:key>\n"+"            <b:value i:type=\"c:EntityFilters\" xmlns:c=\"http://schemas.microsoft.com/xrm/2011/Metadata\">Entity</b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"          <a:KeyValuePairOfstringanyType>\n"+"            <b:key>RetrieveAsIfPublished</b:key>\n"+"            <b:value i:type=\"c:boolean\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">true</b:value>\n"+"          </a:KeyValuePairOfstringanyType>\n"+"        </a:Parameters>\n"+"        <a:RequestId i:nil=\"true\"/>\n"+"        <a:RequestName>RetrieveAllEntities</a:RequestName>\n"+"      </request>\n"+"    </Execute>\n"+"  </soap:Body>\n"+"</soap:Envelope>";
public string Fl(){string result="";
return result;
}

/// <summary>
/// The main method posts a RetrieveAllEntities request to the organization service.
/// </summary>
/// <param name="mirTransaction">Contains connection properties.</param>
public virtual void Oz(MxH mirTransaction){T(mirTransaction);IHN.V(IHN.Q,v);IHN.V("_persist_serverversion",v);string crmUrl=v.tq("crmurl");
IIK handler=IIK.L(this);
IDe client=IDe.w(v,handler,M);
// A DY passes through with its type unchanged. Any other exception is rethrown as a CoreException
// carrying the text from MqD.w.
try{client.nJ(crmUrl+"/XRMServices/2011/Organization.svc",IMC.b);
}catch(DY coreException){throw coreException;
}catch(Exception exception){throw IMv.H("CoreException",MqD.w(exception));
}}
#region Properties

public void IG(object outputParams){IHb table=(IHb)outputParams;
i.hr("entityset",table.i());
i.hr("schemaname",table.t);
i.hr("logicalname",table.G);
i.hr("primaryattribute",table.Q);
i.hr("description",table.X);
// Both display names are optional. When one is empty, its key is left out of the row rather than
// written blank.
if(!AC.OJ(table.u)) {i.hr("localizeddisplayname",table.u);
}if(!AC.OJ(table.s)) {i.hr("userlocalizeddisplayname",table.s);
}i.te();
}
#endregion
}// end of class ListTablesCommand
}
