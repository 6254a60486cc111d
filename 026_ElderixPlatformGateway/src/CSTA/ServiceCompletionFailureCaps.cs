namespace Elderix.PlatformGateway.CSTA
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ServiceCompletionFailureCaps")]
    public class ServiceCompletionFailureCaps : EntityBase<ServiceCompletionFailureCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("primaryCallConnectionInfo")]
        public bool PrimaryCallConnectionInfo { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("primaryCallConnectionInfoSpecified")]
        public bool PrimaryCallConnectionInfoSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("secondaryCallConnectionInfo")]
        public bool SecondaryCallConnectionInfo { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("secondaryCallConnectionInfoSpecified")]
        public bool SecondaryCallConnectionInfoSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("otherDevicesPrimaryCallList")]
        public bool OtherDevicesPrimaryCallList { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("otherDevicesPrimaryCallListSpecified")]
        public bool OtherDevicesPrimaryCallListSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("otherDevicesSecondaryCallList")]
        public bool OtherDevicesSecondaryCallList { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("otherDevicesSecondaryCallListSpecified")]
        public bool OtherDevicesSecondaryCallListSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
