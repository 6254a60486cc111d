namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class AssociateData : EntityBase<AssociateData>  {
        [System.Xml.Serialization.XmlElementAttribute("existingCall")]
        public ConnectionID ExistingCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="accountCode")]
        public byte[] AccountCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="authCode")]
        public byte[] AuthCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="callQualifyingData")]
        public byte[] CallQualifyingData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceInfo")]
        public DeviceID DeviceInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public AssociateData() {
            this.Extensions = new CSTACommonArguments();
            this.DeviceInfo = new DeviceID();
            this.CallCharacteristics = new CallCharacteristics();
            this.CorrelatorData = new CorrelatorData();
            this.ExistingCall = new ConnectionID();
        }
    }
}
