#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.dc {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void FreeResourceCompletedEventHandler(object sender, FreeResourceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetDeviceInfoCompletedEventHandler(object sender, GetDeviceInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetOptionalResourceCompletedEventHandler(object sender, GetOptionalResourceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetResourceCompletedEventHandler(object sender, GetResourceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GoToURLCompletedEventHandler(object sender, GoToURLCompletedEventArgs e);
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/dc")]
    public enum LedColor {
        
        /// <remarks/>
        Red,
        
        /// <remarks/>
        Yellow,
        
        /// <remarks/>
        Green,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/dc")]
    public enum LedFlashRate {
        
        /// <remarks/>
        Slow,
        
        /// <remarks/>
        Regular,
        
        /// <remarks/>
        Fast,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/dc")]
    public enum PhoneType {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Elderix-5220-IP")]
        Elderix5220IP,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Elderix-5240-IP")]
        Elderix5240IP,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Elderix-5235-IP")]
        Elderix5235IP,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Elderix-5224-IP")]
        Elderix5224IP,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void QueryResourceAvailableCompletedEventHandler(object sender, QueryResourceAvailableCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void RegisterAppNameCompletedEventHandler(object sender, RegisterAppNameCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void RegisterCompletedEventHandler(object sender, RegisterCompletedEventArgs e);
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/dc")]
    public enum Resource {
        
        /// <remarks/>
        Display,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Dial-PAD")]
        DialPAD,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Message-Lamp")]
        MessageLamp,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Ringer-Lamp")]
        RingerLamp,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-1")]
        Digit1,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-2")]
        Digit2,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-3")]
        Digit3,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-4")]
        Digit4,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-5")]
        Digit5,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-6")]
        Digit6,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-7")]
        Digit7,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-8")]
        Digit8,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-9")]
        Digit9,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Star-Key")]
        StarKey,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Digit-0")]
        Digit0,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Pound-Key")]
        PoundKey,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Soft-Key1")]
        SoftKey1,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Soft-Key2")]
        SoftKey2,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Soft-Key3")]
        SoftKey3,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Soft-Key4")]
        SoftKey4,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Soft-Key5")]
        SoftKey5,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Soft-Key6")]
        SoftKey6,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key1")]
        LineKey1,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key2")]
        LineKey2,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key3")]
        LineKey3,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key4")]
        LineKey4,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key5")]
        LineKey5,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key6")]
        LineKey6,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key7")]
        LineKey7,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key8")]
        LineKey8,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key9")]
        LineKey9,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key10")]
        LineKey10,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key11")]
        LineKey11,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key12")]
        LineKey12,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key13")]
        LineKey13,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key14")]
        LineKey14,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key15")]
        LineKey15,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key16")]
        LineKey16,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key17")]
        LineKey17,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key18")]
        LineKey18,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key19")]
        LineKey19,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key20")]
        LineKey20,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key21")]
        LineKey21,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key22")]
        LineKey22,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key23")]
        LineKey23,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key24")]
        LineKey24,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key25")]
        LineKey25,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key26")]
        LineKey26,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key27")]
        LineKey27,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key28")]
        LineKey28,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key29")]
        LineKey29,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key30")]
        LineKey30,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key31")]
        LineKey31,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key32")]
        LineKey32,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key33")]
        LineKey33,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key34")]
        LineKey34,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key35")]
        LineKey35,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key36")]
        LineKey36,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key37")]
        LineKey37,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key38")]
        LineKey38,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key39")]
        LineKey39,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key40")]
        LineKey40,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key41")]
        LineKey41,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key42")]
        LineKey42,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key43")]
        LineKey43,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key44")]
        LineKey44,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key45")]
        LineKey45,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key46")]
        LineKey46,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key47")]
        LineKey47,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("Line-Key48")]
        LineKey48,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("All-Resources")]
        AllResources,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/dc")]
    public enum Result {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Success")]
        MiRCSuccess,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-General-Failure")]
        MiRCGeneralFailure,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Timeout")]
        MiRCTimeout,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Invalid-Application-Name")]
        MiRCInvalidApplicationName,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Invalid-Device-Type")]
        MiRCInvalidDeviceType,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Max-Application-Exceeded")]
        MiRCMaxApplicationExceeded,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Unknown-Resource")]
        MiRCUnknownResource,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Resource-Unavailable")]
        MiRCResourceUnavailable,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Not-Owner-Of-Resource")]
        MiRCNotOwnerOfResource,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Unknown-DN")]
        MiRCUnknownDN,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-No-Device-Found")]
        MiRCNoDeviceFound,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Invalid-Key")]
        MiRCInvalidKey,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-3300-System-Error")]
        MiRC3300SystemError,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Unsupported-Operation")]
        MiRCUnsupportedOperation,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Application-Name-Exists")]
        MiRCApplicationNameExists,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Application-Id-Used")]
        MiRCApplicationIdUsed,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Illegal-Number-Of-Features")]
        MiRCIllegalNumberOfFeatures,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Failed-To-Add-Feature")]
        MiRCFailedToAddFeature,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Invalid-CmdId")]
        MiRCInvalidCmdId,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Max-Pending-Commands")]
        MiRCMaxPendingCommands,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Session-Already-Registered")]
        MiRCSessionAlreadyRegistered,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-ASG-Out-Of-Resources")]
        MiRCASGOutOfResources,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-3300-Communication-Failure")]
        MiRC3300CommunicationFailure,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Timeout-3300-Response")]
        MiRCTimeout3300Response,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Invalid-Parameter")]
        MiRCInvalidParameter,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Invalid-Session-ID")]
        MiRCInvalidSessionID,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Security-Violation")]
        MiRCSecurityViolation,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Not-Configured-As-Server-App")]
        MiRCNotConfiguredAsServerApp,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-Not-Configured-As-Desktop-App")]
        MiRCNotConfiguredAsDesktopApp,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("MiRC-User-Requested-Call-Control")]
        MiRCUserRequestedCallControl,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SetDisplayLineCompletedEventHandler(object sender, SetDisplayLineCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SetFeatureIndicatorStateCompletedEventHandler(object sender, SetFeatureIndicatorStateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SetLineKeyStateCompletedEventHandler(object sender, SetLineKeyStateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SetMessageLampCompletedEventHandler(object sender, SetMessageLampCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SetSoftKeyLabelsCompletedEventHandler(object sender, SetSoftKeyLabelsCompletedEventArgs e);
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/dc")]
    public enum State {
        
        /// <remarks/>
        Off,
        
        /// <remarks/>
        On,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void UnregisterCompletedEventHandler(object sender, UnregisterCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void WaitForKeyEventCompletedEventHandler(object sender, WaitForKeyEventCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void WaitForLostResourceCompletedEventHandler(object sender, WaitForLostResourceCompletedEventArgs e);
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/dc")]
    public enum boolean {
        
        /// <remarks/>
        False,
        
        /// <remarks/>
        True,
    }
}

#pragma warning restore 1591
