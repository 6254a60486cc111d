using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{

        [Serializable]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
        [System.Xml.Serialization.XmlRootAttribute("ReconnectCallCaps")]
        public class ReconnectCallCaps : EntityBase<ReconnectCallCaps>
        {
            [System.Xml.Serialization.XmlElementAttribute("alerting")]
            public bool Alerting { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("alertingSpecified")]
            public bool AlertingSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("connected")]
            public bool Connected { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
            public bool ConnectedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("fail")]
            public bool Fail { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("failSpecified")]
            public bool FailSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("initiated")]
            public bool Initiated { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("initiatedSpecified")]
            public bool InitiatedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("queued")]
            public bool Queued { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("queuedSpecified")]
            public bool QueuedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("privateData")]
            public bool PrivateData { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
            public bool PrivateDataSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
            public bool PrivateDataInAck { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
            public bool PrivateDataInAckSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
            public bool DeviceIDOnly { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
            public bool DeviceIDOnlySpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
            public bool AckModelMultiStep { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
            public bool AckModelMultiStepSpecified { get; set; }
        }

}
