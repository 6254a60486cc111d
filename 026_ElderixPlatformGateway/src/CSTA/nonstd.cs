namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CDRServList")]
    public class CDRServList: EntityBase<CDRServList>
    {
        [System.Xml.Serialization.XmlElementAttribute("cdrNotification")]
        public CdrNotificationCaps CdrNotification { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cdrReport")]
        public CdrReportCaps CdrReport { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendStoredCDRs")]
        public SendStoredCDRsCaps SendStoredCDRs { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("startCDRTransmission")]
        public StartCDRTransmissionCaps StartCDRTransmission { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("stopCDRTransmission")]
        public StopCDRTransmissionCaps StopCDRTransmission { get; set; }

        public CDRServList()
        {
            StopCDRTransmission = new StopCDRTransmissionCaps();
            StartCDRTransmission = new StartCDRTransmissionCaps();
            SendStoredCDRs = new SendStoredCDRsCaps();
            CdrReport = new CdrReportCaps();
            CdrNotification = new CdrNotificationCaps();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CdrNotificationCaps")]
    public class CdrNotificationCaps : EntityBase<CdrNotificationCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("cdrReasonTimeout")]
        public bool CdrReasonTimeout { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("cdrReasonTimeoutSpecified")]
        public bool CdrReasonTimeoutSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cdrReasonThresholdReached")]
        public bool CdrReasonThresholdReached { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("cdrReasonThresholdReachedSpecified")]
        public bool CdrReasonThresholdReachedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("cdrReasonOther")]
        public bool CdrReasonOther { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("cdrReasonOtherSpecified")]
        public bool CdrReasonOtherSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
