namespace rms220i {/// <summary>
/// TestConnectionOnlineCommand derives from TestConnectionCommand.  
/// The commands differ only in the way they make the web request.
/// </summary>
internal class IMN:IMp {
protected internal override IDe Ir(IIK handler){IDe client=IDe.U(v,handler,M);
return client;
}}// end of TestConnectionOnlineCommand
}
