namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Profiles")]
    public class Profiles : EntityBase<Profiles>
    {
        [System.Xml.Serialization.XmlElement("basicTelephonyProfile")]
        public bool BasicTelephonyProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("basicTelephonyProfileSpecified")]
        public bool BasicTelephonyProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("routeingProfile")]
        public bool RouteingProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("routeingProfileSpecified")]
        public bool RouteingProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("l1aVoiceBrowserProfile")]
        public bool L1aVoiceBrowserProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("l1aVoiceBrowserProfileSpecified")]
        public bool L1aVoiceBrowserProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("l1bVoiceBrowserProfile")]
        public bool L1bVoiceBrowserProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("l1bVoiceBrowserProfileSpecified")]
        public bool L1bVoiceBrowserProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("l2VoiceBrowserProfile")]
        public bool L2VoiceBrowserProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("l2VoiceBrowserProfileSpecified")]
        public bool L2VoiceBrowserProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("minimalUACSTACallControlProfile")]
        public bool MinimalUACSTACallControlProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("minimalUACSTACallControlProfileSpecified")]
        public bool MinimalUACSTACallControlProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("basicUACSTAtCallControlProfile")]
        public bool BasicUACSTAtCallControlProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("basicUACSTAtCallControlProfileSpecified")]
        public bool BasicUACSTAtCallControlProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("advancedUACSTACallControlProfile")]
        public bool AdvancedUACSTACallControlProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("advancedUACSTACallControlProfileSpecified")]
        public bool AdvancedUACSTACallControlProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("conferencingUACSTACallControlProfile")]
        public bool ConferencingUACSTACallControlProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("conferencingUACSTACallControlProfileSpecified")]
        public bool ConferencingUACSTACallControlProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("basicUACSTADeviceFeatureProfile")]
        public bool BasicUACSTADeviceFeatureProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("basicUACSTADeviceFeatureProfileSpecified")]
        public bool BasicUACSTADeviceFeatureProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("speakerUACSTADeviceFeatureProfile")]
        public bool SpeakerUACSTADeviceFeatureProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("speakerUACSTADeviceFeatureProfileSpecified")]
        public bool SpeakerUACSTADeviceFeatureProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("basicSpeechServiceProfile")]
        public bool BasicSpeechServiceProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("basicSpeechServiceProfileSpecified")]
        public bool BasicSpeechServiceProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("advancedSpeechServiceProfile")]
        public bool AdvancedSpeechServiceProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("advancedSpeechServiceProfileSpecified")]
        public bool AdvancedSpeechServiceProfileSpecified { get; set; }
    }
}
