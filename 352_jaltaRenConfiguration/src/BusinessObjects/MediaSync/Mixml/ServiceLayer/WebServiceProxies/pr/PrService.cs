#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.pr {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/pr")]
    public enum Result {
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Success")]
        MiprRCSuccess,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Invalid-Session-Id")]
        MiprRCInvalidSessionId,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Invalid-Command-Id")]
        MiprRCInvalidCommandId,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Invalid-Username")]
        MiprRCInvalidUsername,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Invalid-Password")]
        MiprRCInvalidPassword,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Invalid-ICP-IP-Address")]
        MiprRCInvalidICPIPAddress,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Invalid-MiXML-Version")]
        MiprRCInvalidMiXMLVersion,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Missing-Certificate")]
        MiprRCMissingCertificate,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Missing-Authorization-Data")]
        MiprRCMissingAuthorizationData,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Server-Error-Out-Of-Resources")]
        MiprRCServerErrorOutOfResources,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Server-Error-Invalid-Comment")]
        MiprRCServerErrorInvalidComment,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Server-Error-Invalid-ICP-In-Session")]
        MiprRCServerErrorInvalidICPInSession,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Server-Error-Invalid-Versions-Buffer")]
        MiprRCServerErrorInvalidVersionsBuffer,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Server-Error-Invalid-Revocation-List")]
        MiprRCServerErrorInvalidRevocationList,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Server-Error-Invalid-Revocation-Type")]
        MiprRCServerErrorInvalidRevocationType,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Server-Error-Invalid-Revocation-Value")]
        MiprRCServerErrorInvalidRevocationValue,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-ICP-Communication-Failure")]
        MiprRCICPCommunicationFailure,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-ICP-Response-Not-Received")]
        MiprRCICPResponseNotReceived,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Permissions-Problem")]
        MiprRCPermissionsProblem,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Failed-in-ICP")]
        MiprRCFailedinICP,
        
        [System.Xml.Serialization.SoapEnumAttribute("MiprRC-Security-Violation")]
        MiprRCSecurityViolation,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/pr")]
    public enum RevocationType {
        
        ApplicationID,
        
        DeveloperId,
        
        CertificateNumber,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void AddRevocationCompletedEventHandler(object sender, AddRevocationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void ReadRevocationCompletedEventHandler(object sender, ReadRevocationCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void RemoveRevocationCompletedEventHandler(object sender, RemoveRevocationCompletedEventArgs e);
}

#pragma warning restore 1591
