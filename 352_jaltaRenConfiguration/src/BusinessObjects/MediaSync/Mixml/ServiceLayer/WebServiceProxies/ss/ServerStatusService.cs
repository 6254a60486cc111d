#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ss {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ss")]
    public enum Result {
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Success")]
        MissRCSuccess,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Invalid-Session-Id")]
        MissRCInvalidSessionId,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Invalid-Command-Id")]
        MissRCInvalidCommandId,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Invalid-Username")]
        MissRCInvalidUsername,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Invalid-Password")]
        MissRCInvalidPassword,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Invalid-ICP-IP-Address")]
        MissRCInvalidICPIPAddress,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Invalid-MiXML-Version")]
        MissRCInvalidMiXMLVersion,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Missing-Certificate")]
        MissRCMissingCertificate,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Missing-Authorization-Data")]
        MissRCMissingAuthorizationData,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Server-Error-Out-Of-Resources")]
        MissRCServerErrorOutOfResources,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Server-Error-Invalid-Comment")]
        MissRCServerErrorInvalidComment,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Server-Error-Invalid-ICP-In-Session")]
        MissRCServerErrorInvalidICPInSession,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Server-Error-Invalid-Versions-Buffer")]
        MissRCServerErrorInvalidVersionsBuffer,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-ICP-Communication-Failure")]
        MissRCICPCommunicationFailure,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-ICP-Response-Not-Received")]
        MissRCICPResponseNotReceived,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Permissions-Problem")]
        MissRCPermissionsProblem,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Failed-in-ICP")]
        MissRCFailedinICP,
        
        [System.Xml.Serialization.SoapEnumAttribute("MissRC-Security-Violation")]
        MissRCSecurityViolation,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void AuthenticateCompletedEventHandler(object sender, AuthenticateCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void LogoutCompletedEventHandler(object sender, LogoutCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void TickleCompletedEventHandler(object sender, TickleCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void VersionsCompletedEventHandler(object sender, VersionsCompletedEventArgs e);
}

#pragma warning restore 1591
