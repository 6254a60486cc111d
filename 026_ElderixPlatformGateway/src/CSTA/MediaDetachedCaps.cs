namespace Elderix.PlatformGateway.CSTA
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MediaDetachedCaps")]
    public class MediaDetachedCaps : EntityBase<MediaDetachedCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersion")]
        public bool MediaServiceVersion { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionSpecified")]
        public bool MediaServiceVersionSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceID")]
        public bool MediaServiceInstanceID { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceIDSpecified")]
        public bool MediaServiceInstanceIDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("mediaStreamID")]
        public bool MediaStreamID { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaStreamIDSpecified")]
        public bool MediaStreamIDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public bool CallCharacteristics { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("mediaConnectionInfo")]
        public bool MediaConnectionInfo { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaConnectionInfoSpecified")]
        public bool MediaConnectionInfoSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
