#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.xa {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/xa")]
    public enum XaResult {
        
        [System.Xml.Serialization.SoapEnumAttribute("MixaRC-Success")]
        MixaRCSuccess,
        
        [System.Xml.Serialization.SoapEnumAttribute("MixaRC-General-Failure")]
        MixaRCGeneralFailure,
        
        [System.Xml.Serialization.SoapEnumAttribute("MixaRC-Operation-Not-Supported")]
        MixaRCOperationNotSupported,
        
        [System.Xml.Serialization.SoapEnumAttribute("MixaRC-Invalid-Session-ID")]
        MixaRCInvalidSessionID,
        
        [System.Xml.Serialization.SoapEnumAttribute("MixaRC-Security-Violation")]
        MixaRCSecurityViolation,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void CommandCompletedEventHandler(object sender, CommandCompletedEventArgs e);
}

#pragma warning restore 1591
