namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("TransferCallCaps")]
    public class TransferCallCaps : EntityBase<TransferCallCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("activeCallConnected")]
        public bool ActiveCallConnected { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("activeCallConnectedSpecified")]
        public bool ActiveCallConnectedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("activeCallHold")]
        public bool ActiveCallHold { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("activeCallHoldSpecified")]
        public bool ActiveCallHoldSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("heldCallConnected")]
        public bool HeldCallConnected { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("heldCallConnectedSpecified")]
        public bool HeldCallConnectedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("heldCallHold")]
        public bool HeldCallHold { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("heldCallHoldSpecified")]
        public bool HeldCallHoldSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connectionsParameterInAck")]
        public bool ConnectionsParameterInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionsParameterInAckSpecified")]
        public bool ConnectionsParameterInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("endpointDeviceID")]
        public bool EndpointDeviceID { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("endpointDeviceIDSpecified")]
        public bool EndpointDeviceIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("resultingConnectionInformation")]
        public bool ResultingConnectionInformation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resultingConnectionInformationSpecified")]
        public bool ResultingConnectionInformationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("transferredCallInfoInAck")]
        public bool TransferredCallInfoInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("transferredCallInfoInAckSpecified")]
        public bool TransferredCallInfoInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("multipleDevices")]
        public bool MultipleDevices { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("multipleDevicesSpecified")]
        public bool MultipleDevicesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
