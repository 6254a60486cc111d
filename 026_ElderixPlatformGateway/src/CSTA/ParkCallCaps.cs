using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
        [Serializable]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
        [System.Xml.Serialization.XmlRootAttribute("ParkCallCaps")]
        public class ParkCallCaps : EntityBase<ParkCallCaps>
        {
            [System.Xml.Serialization.XmlElementAttribute("hold")]
            public bool Hold { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("holdSpecified")]
            public bool HoldSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("connected")]
            public bool Connected { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("connectedSpecified")]
            public bool ConnectedSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
            public bool CorrelatorData { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
            public bool CorrelatorDataSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
            public bool SubjectOfCall { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
            public bool SubjectOfCallSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
            public bool LanguagePreferences { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
            public bool LanguagePreferencesSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("privateData")]
            public bool PrivateData { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
            public bool PrivateDataSpecified { get; set; }

            [System.Xml.Serialization.XmlElementAttribute("parkedToInAck")]
            public bool ParkedToInAck { get; set; }
            [XmlIgnore]
            [System.Xml.Serialization.XmlElementAttribute("parkedToInAckSpecified")]
            public bool ParkedToInAckSpecified { get; set; }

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
