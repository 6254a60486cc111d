namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallAssociatedServices")]
    public class CallAssociatedServices : EntityBase<CallAssociatedServices> {
        
        [System.Xml.Serialization.XmlElementAttribute("associateData")]
        public bool AssociateData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("associateDataSpecified")]
        [XmlIgnore()]
        public bool AssociateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cancelTelephonyTones")]
        public bool CancelTelephonyTones { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cancelTelephonyTonesSpecified")]
        [XmlIgnore()]
        public bool CancelTelephonyTonesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("generateDigits")]
        public bool GenerateDigits { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("generateDigitsSpecified")]
        [XmlIgnore()]
        public bool GenerateDigitsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("generateTelephonyTones")]
        public bool GenerateTelephonyTones { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("generateTelephonyTonesSpecified")]
        [XmlIgnore()]
        public bool GenerateTelephonyTonesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendUserInformation")]
        public bool SendUserInformation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendUserInformationSpecified")]
        [XmlIgnore()]
        public bool SendUserInformationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("changeConnectionInformation")]
        public bool ChangeConnectionInformation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("changeConnectionInformationSpecified")]
        [XmlIgnore()]
        public bool ChangeConnectionInformationSpecified { get; set; }
    }
}
