namespace rms220i {/// <summary>
/// ListTablesOnPremCommand derives from ListTablesCommand.
/// </summary>
internal class IMq:IMC,RY {
public override void Oz(MxH mirTransaction){T(mirTransaction);string crmUrl=mirTransaction.th("crmurl");
IIK handler=IIK.L(this);
IDe client=IDe.U(v,handler,M);
try{client.nJ(crmUrl+"/XRMServices/2011/Organization.svc",IMC.b);
}catch(DY coreException){throw IMv.V("ListTablesException",MqD.w(coreException),coreException);
}}}// end of class ListTablesOnPremCommand
}
