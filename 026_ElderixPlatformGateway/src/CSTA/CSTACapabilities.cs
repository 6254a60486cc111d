namespace Elderix.PlatformGateway.CSTA
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DigitsDialedCaps")]
    [System.SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class DigitsDialedCaps : EntityBase<DigitsDialedCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDevice")]
        public bool NetwCallingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCallingDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDevice")]
        public bool NetwCalledDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCalledDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("diallingConnectionInfo")]
        public bool DiallingConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("diallingConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiallingConnectionInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguagePreferencesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationInfoListSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DivertedCaps")]
    [System.SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class DivertedCaps : EntityBase<DivertedCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public bool CallingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callingDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallingDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public bool CalledDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("calledDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalledDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
        public bool ConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectionInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDevice")]
        public bool NetwCallingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCallingDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDevice")]
        public bool NetwCalledDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCalledDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubjectOfCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("messageInfo")]
        public bool MessageInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("messageInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MessageInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguagePreferencesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceHistory")]
        public bool DeviceHistory { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceHistorySpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceHistorySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendsDivertedToAll")]
        public bool SendsDivertedToAll { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendsDivertedToAllSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendsDivertedToAllSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationInfoListSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("EstablishedCaps")]
    [System.SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class EstablishedCaps : EntityBase<EstablishedCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnection")]
        public bool OriginatingNIDConnection { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnectionSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginatingNIDConnectionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDevice")]
        public bool NetwCallingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCallingDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDevice")]
        public bool NetwCalledDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCalledDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("establishedConnectionInfo")]
        public bool EstablishedConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("establishedConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstablishedConnectionInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubjectOfCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("messageInfo")]
        public bool MessageInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("messageInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MessageInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguagePreferencesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceHistory")]
        public bool DeviceHistory { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceHistorySpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceHistorySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationInfoListSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("FailedCaps")]
    [System.SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class FailedCaps : EntityBase<FailedCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnection")]
        public bool OriginatingNIDConnection { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnectionSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginatingNIDConnectionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDevice")]
        public bool NetwCallingDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCallingDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCallingDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDevice")]
        public bool NetwCalledDevice { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("netwCalledDeviceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetwCalledDeviceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("failedConnectionInfo")]
        public bool FailedConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("failedConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FailedConnectionInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubjectOfCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("messageInfo")]
        public bool MessageInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("messageInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MessageInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguagePreferencesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceHistory")]
        public bool DeviceHistory { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceHistorySpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceHistorySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callIDOnly")]
        public bool CallIDOnly { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callIDOnlySpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallIDOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationInfoListSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("HeldCaps")]
    [System.SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class HeldCaps : EntityBase<HeldCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public bool CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CorrelatorDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("heldConnectionInfo")]
        public bool HeldConnectionInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("heldConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeldConnectionInfoSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public bool CallLinkageData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callLinkageDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CallLinkageDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguagePreferencesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationInfoListSpecified { get; set; }
    }
}
