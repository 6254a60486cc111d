namespace rms220i {/// <summary>
/// TestConnectionOnPremCommand derives from TestConnectionCommand.
/// The commands differ only in the way they make the web request.
/// </summary>
internal class IMA:IMp {
protected internal override IDe Ir(IIK handler){IDe client=IDe.U(v,handler,M);
return client;
}}// end of TestConnectionOnPremCommand
}
