namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallAssociatedServList")]
    public class CallAssociatedServList : EntityBase<CallAssociatedServList>
    {
        public CallAssociatedServList() {
            this.SendUserInformation = new SendUserInformationCaps();
            this.GenerateTelephonyTones = new GenerateTelephonyTonesCaps();
            this.GenerateDigits = new GenerateDigitsCaps();
            this.ChangeConnectionInformation = new ChangeConnectionInformationCaps();
            this.CancelTelephonyTones = new CancelTelephonyTonesCaps();
            this.AssociateData = new AssociateDataCaps();
        }

        [System.Xml.Serialization.XmlElementAttribute("associateData")]
        public AssociateDataCaps AssociateData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cancelTelephonyTones")]
        public CancelTelephonyTonesCaps CancelTelephonyTones { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("changeConnectionInformation")]
        public ChangeConnectionInformationCaps ChangeConnectionInformation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("generateDigits")]
        public GenerateDigitsCaps GenerateDigits { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("generateTelephonyTones")]
        public GenerateTelephonyTonesCaps GenerateTelephonyTones { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendUserInformation")]
        public SendUserInformationCaps SendUserInformation { get; set; }
    }
}
