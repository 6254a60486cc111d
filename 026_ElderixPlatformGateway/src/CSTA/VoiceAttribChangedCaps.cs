using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("VoiceAttribChangedCaps")]
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class VoiceAttribChangedCaps : EntityBase<VoiceAttribChangedCaps>
    {
        [XmlElement("message")]
        public bool Message { get; set; }

        [XmlIgnore]
        [XmlElement("messageSpecified")]
        public bool MessageSpecified { get; set; }

        [XmlElement("resource")]
        public bool Resource { get; set; }

        [XmlIgnore]
        [XmlElement("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [XmlElement("playVolumeAbs")]
        public bool PlayVolumeAbs { get; set; }

        [XmlIgnore]
        [XmlElement("playVolumeAbsSpecified")]
        public bool PlayVolumeAbsSpecified { get; set; }

        [XmlElement("playVolumeInc")]
        public bool PlayVolumeInc { get; set; }

        [XmlIgnore]
        [XmlElement("playVolumeIncSpecified")]
        public bool PlayVolumeIncSpecified { get; set; }

        [XmlElement("recordGain")]
        public bool RecordGain { get; set; }

        [XmlIgnore]
        [XmlElement("recordGainSpecified")]
        public bool RecordGainSpecified { get; set; }

        [XmlElement("speed")]
        public bool Speed { get; set; }

        [XmlIgnore]
        [XmlElement("speedSpecified")]
        public bool SpeedSpecified { get; set; }

        [XmlElement("currentPosition")]
        public bool CurrentPosition { get; set; }

        [XmlIgnore]
        [XmlElement("currentPositionSpecified")]
        public bool CurrentPositionSpecified { get; set; }

        [XmlElement("grammars")]
        public bool Grammars { get; set; }

        [XmlIgnore]
        [XmlElement("grammarsSpecified")]
        public bool GrammarsSpecified { get; set; }

        [XmlElement("language")]
        public bool Language { get; set; }

        [XmlIgnore]
        [XmlElement("languageSpecified")]
        public bool LanguageSpecified { get; set; }

        [XmlElement("mode")]
        public bool Mode { get; set; }

        [XmlIgnore]
        [XmlElement("modeSpecified")]
        public bool ModeSpecified { get; set; }

        [XmlElement("retainAudio")]
        public bool RetainAudio { get; set; }

        [XmlIgnore]
        [XmlElement("retainAudioSpecified")]
        public bool RetainAudioSpecified { get; set; }

        [XmlElement("silenceTimeout")]
        public bool SilenceTimeout { get; set; }

        [XmlIgnore]
        [XmlElement("silenceTimeoutSpecified")]
        public bool SilenceTimeoutSpecified { get; set; }

        [XmlElement("maxTimeout")]
        public bool MaxTimeout { get; set; }

        [XmlIgnore]
        [XmlElement("maxTimeoutSpecified")]
        public bool MaxTimeoutSpecified { get; set; }

        [XmlElement("babbleTimeout")]
        public bool BabbleTimeout { get; set; }

        [XmlIgnore]
        [XmlElement("babbleTimeoutSpecified")]
        public bool BabbleTimeoutSpecified { get; set; }

        [XmlElement("endSilence")]
        public bool EndSilence { get; set; }

        [XmlIgnore]
        [XmlElement("endSilenceSpecified")]
        public bool EndSilenceSpecified { get; set; }

        [XmlElement("rejectionThreshold")]
        public bool RejectionThreshold { get; set; }

        [XmlIgnore]
        [XmlElement("rejectionThresholdSpecified")]
        public bool RejectionThresholdSpecified { get; set; }

        [XmlElement("autoInterruptable")]
        public bool AutoInterruptable { get; set; }

        [XmlIgnore]
        [XmlElement("autoInterruptableSpecified")]
        public bool AutoInterruptableSpecified { get; set; }

        [XmlElement("innerXML")]
        public bool InnerXML { get; set; }

        [XmlIgnore]
        [XmlElement("innerXMLSpecified")]
        public bool InnerXMLSpecified { get; set; }

        [XmlElement("interdigitTimeout")]
        public bool InterdigitTimeout { get; set; }

        [XmlIgnore]
        [XmlElement("interdigitTimeoutSpecified")]
        public bool InterdigitTimeoutSpecified { get; set; }

        [XmlElement("preflush")]
        public bool Preflush { get; set; }

        [XmlIgnore]
        [XmlElement("preflushSpecified")]
        public bool PreflushSpecified { get; set; }

        [XmlElement("cause")]
        public bool Cause { get; set; }

        [XmlIgnore]
        [XmlElement("causeSpecified")]
        public bool CauseSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
