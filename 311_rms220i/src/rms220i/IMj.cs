namespace rms220i {/// <summary>
/// ListTablesOnlineCommand derives from ListTablesCommand.
/// </summary>
internal class IMj:IMC,RY {
public override void Oz(MxH mirTransaction){T(mirTransaction);string crmUrl=mirTransaction.th("crmurl");
IDe client=IDe.U(v,IIK.L(this),M);
try{client.nJ(crmUrl+"/XRMServices/2011/Organization.svc",IMC.b);
}catch(DY coreException){throw IMv.V("ListTablesException",MqD.w(coreException),coreException);
}}
}// end of class ListTablesOnlineCommand
}
