#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.em {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/em")]
    public enum Result {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Success")]
        MiemRCSuccess,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-General-Failure")]
        MiemRCGeneralFailure,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Invalid-ViewId")]
        MiemRCInvalidViewId,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Search-First-N-Tuples-Failed")]
        MiemRCSearchFirstNTuplesFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Search-Next-N-Tuples-Failed")]
        MiemRCSearchNextNTuplesFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Invalid-Parameter")]
        MiemRCInvalidParameter,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Record-Not-Found")]
        MiemRCRecordNotFound,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Invalid-Session-ID")]
        MiemRCInvalidSessionID,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiemRC-Security-Violation")]
        MiemRCSecurityViolation,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/em")]
    public enum SearchOperator {
        
        /// <remarks/>
        emContains,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("emStarts-With")]
        emStartsWith,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("emEqual-To")]
        emEqualTo,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("emNot-Equal-To")]
        emNotEqualTo,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("emGreater-Than")]
        emGreaterThan,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("emGreater-Than-Or-Equal")]
        emGreaterThanOrEqual,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("emLess-Than")]
        emLessThan,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("emLess-Than-Or-Equal")]
        emLessThanOrEqual,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void searchFirstNTuplesCompletedEventHandler(object sender, searchFirstNTuplesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void searchNextNTuplesCompletedEventHandler(object sender, searchNextNTuplesCompletedEventArgs e);
}

#pragma warning restore 1591
