#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.mc {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/mc")]
    public enum McResult {
        
        [System.Xml.Serialization.SoapEnumAttribute("MimcRC-Success")]
        MimcRCSuccess,
        
        [System.Xml.Serialization.SoapEnumAttribute("MimcRC-General-Failure")]
        MimcRCGeneralFailure,
        
        [System.Xml.Serialization.SoapEnumAttribute("MimcRC-Operation-Not-Supported")]
        MimcRCOperationNotSupported,
        
        [System.Xml.Serialization.SoapEnumAttribute("MimcRC-Invalid-Session-ID")]
        MimcRCInvalidSessionID,
        
        [System.Xml.Serialization.SoapEnumAttribute("MimcRC-Security-Violation")]
        MimcRCSecurityViolation,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/mc")]
    public enum McOutputFormat {
        
        [System.Xml.Serialization.SoapEnumAttribute("MiMC-TEXT-FORMAT")]
        MiMCTEXTFORMAT,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiMC-TUPLE-FORMAT")]
        MiMCTUPLEFORMAT,
    }
}

#pragma warning restore 1591
