namespace rms220i {/// <summary>
///  ListPropertiesOnPremCommand derives from ListPropertiesCommand.  
/// The commands differ only in the way they make the web request.
///  </summary>
internal class IMI:IMM {
protected internal override IDe II(IIK handler){IDe client=IDe.U(v,handler,M);
return client;
}}// end of class ListPropertiesOnPremCommand
}
