/*
 * Declares XML-serializable capability records for ECMA-323 CSTA voice and media services. Each
 * class is a flat set of boolean flags that XmlSerializer maps to child elements such as
 * <resource>true</resource>. Every flag has a partner property with the same name plus Specified.
 * On write, XmlSerializer checks the partner to decide whether the element is emitted at all, and
 * on read it sets the partner when the element was present. The classes share no state and hold no
 * logic; each derives from EntityBase of itself, so whatever that base provides is typed to the
 * concrete class. Every property starts false, so a new instance serializes with no flag elements
 * until both halves of a pair are set.
 */
namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Capability record with three flag pairs: resource, privateData and privateDataInAck. XmlRoot
    /// on the class sets the element name used when an instance is the document root, so renaming
    /// the class leaves that XML name unchanged. DebuggerStepThrough makes the debugger step over
    /// these accessors, and DesignerCategory("code") keeps the IDE designer from opening the class
    /// as a component.
    /// </summary>
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [Serializable]
    [
        XmlRoot("ClearCaps"),
        GeneratedCode("System.Xml", "4.0.30319.33440"),
        DebuggerStepThrough,
        DesignerCategory("code")
    ]
    public class ClearCaps
        : EntityBase<ClearCaps>
    {
        #region Per-property flags

        /// <summary>
        /// Serialized as the &lt;resource&gt; element holding xsd:boolean text. On read, XmlConvert
        /// accepts true, false, 1 or 0, so &lt;resource&gt;1&lt;/resource&gt; sets this to true.
        /// </summary>
        [XmlElement("resource")]
        public bool Resource
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for Resource. XmlSerializer links the two through the member name
        /// Resource plus Specified, not through the element names. If either property is renamed,
        /// the link breaks and Resource would be written every time. Example: Resource = true with
        /// this false writes nothing; setting this true writes
        /// &lt;resource&gt;true&lt;/resource&gt;.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("resourceSpecified")]
        public bool ResourceSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Written as &lt;privateData&gt; only while PrivateDataSpecified is true. A false value
        /// with the switch on is still emitted, which is how an explicit false differs from an
        /// absent element.
        /// </summary>
        [XmlElement("privateData")]
        public bool PrivateData
        {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer sets this to true when &lt;privateData&gt; is read and leaves it false
        /// when the element is missing. After deserialization it therefore tells a received false
        /// apart from a default one.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for the &lt;privateDataInAck&gt; element, separate from PrivateData above. Both may
        /// be set, and each is written only under its own Specified switch.
        /// </summary>
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for PrivateDataInAck. XmlIgnore keeps it out of the element list, so the
        /// privateDataInAckSpecified name in its XmlElement does not appear in output.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// Same layout as ClearCaps plus a grammarName pair between resource and privateData,
    /// serialized under root element DeactivateCaps. Its properties are separate from those of
    /// ClearCaps even where names match, so a change to one class has no effect on the other.
    /// </summary>
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [Serializable]
    [
        XmlRoot("DeactivateCaps"),
        GeneratedCode("System.Xml", "4.0.30319.33440"),
        DebuggerStepThrough,
        DesignerCategory("code")
    ]
    public class DeactivateCaps
        : EntityBase<DeactivateCaps>
    {
        #region Per-property flags

        [XmlElement("resource")]
        public bool Resource
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("resourceSpecified")]
        public bool ResourceSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;grammarName&gt;, the only member this class has beyond the ClearCaps set.
        /// Like the others it defaults to false and is omitted until GrammarNameSpecified is true.
        /// </summary>
        [XmlElement("grammarName")]
        public bool GrammarName
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for GrammarName. When building an instance, set it alongside
        /// GrammarName, since setting only GrammarName leaves the output unchanged.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("grammarNameSpecified")]
        public bool GrammarNameSpecified
        {
            get;
            set;
        }

        [XmlElement("privateData")]
        public bool PrivateData
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Written as &lt;privateDataInAck&gt;. If a deserialized instance has
        /// PrivateDataInAckSpecified false, it never received this element, and this property keeps
        /// its default of false.
        /// </summary>
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// Smallest member set in this group: only the privateData and privateDataInAck pairs, under
    /// root element ConcatenateMsgCaps. An instance with both switches off serializes to a root
    /// element with no child elements.
    /// </summary>
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [Serializable]
    [
        XmlRoot("ConcatenateMsgCaps"),
        GeneratedCode("System.Xml", "4.0.30319.33440"),
        DebuggerStepThrough,
        DesignerCategory("code")
    ]
    public class ConcatenateMsgCaps
        : EntityBase<ConcatenateMsgCaps>
    {
        #region Per-property flags

        /// <summary>
        /// Flag for &lt;privateData&gt;. With PrivateDataSpecified false it is skipped even when
        /// true, so both must be set for the element to appear.
        /// </summary>
        [XmlElement("privateData")]
        public bool PrivateData
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;privateDataInAck&gt;. It is independent of PrivateData, so either one can
        /// be written without the other.
        /// </summary>
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// Same member set as ConcatenateMsgCaps but a distinct type with root element DeleteMsgCaps.
    /// XmlSerializer instances and the EntityBase type argument for the two are therefore not
    /// interchangeable.
    /// </summary>
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [Serializable]
    [
        XmlRoot("DeleteMsgCaps"),
        GeneratedCode("System.Xml", "4.0.30319.33440"),
        DebuggerStepThrough,
        DesignerCategory("code")
    ]
    public class DeleteMsgCaps
        : EntityBase<DeleteMsgCaps>
    {
        #region Per-property flags

        [XmlElement("privateData")]
        public bool PrivateData
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for PrivateData in this record. XmlSerializer reads it before writing
        /// &lt;privateData&gt; and sets it after reading that element.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// Capability record with five flag pairs: message, resource, text, privateData and
    /// privateDataInAck, under root element QueueServiceCaps.
    /// </summary>
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [Serializable]
    [
        XmlRoot("QueueServiceCaps"),
        GeneratedCode("System.Xml", "4.0.30319.33440"),
        DebuggerStepThrough,
        DesignerCategory("code")
    ]
    public class QueueServiceCaps
        : EntityBase<QueueServiceCaps>
    {
        #region Per-property flags

        /// <summary>
        /// Flag for &lt;message&gt;. As with every pair here, the element is written only while
        /// MessageSpecified is true.
        /// </summary>
        [XmlElement("message")]
        public bool Message
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("messageSpecified")]
        public bool MessageSpecified
        {
            get;
            set;
        }

        [XmlElement("resource")]
        public bool Resource
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("resourceSpecified")]
        public bool ResourceSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;text&gt;. Example of a partial record: with Message and MessageSpecified
        /// true and everything else at its default, only &lt;message&gt;true&lt;/message&gt; is
        /// emitted, and &lt;text&gt; is absent from the XML.
        /// </summary>
        [XmlElement("text")]
        public bool Text
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for Text. A reader that finds &lt;text&gt;false&lt;/text&gt; sets this
        /// true and Text false.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("textSpecified")]
        public bool TextSpecified
        {
            get;
            set;
        }

        [XmlElement("privateData")]
        public bool PrivateData
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// Capability record with nine flag pairs under root element PlayMsgCaps: duration, five flags
    /// whose names start with termination, the two private-data flags, and
    /// multipleMsgsSimultaneously.
    /// </summary>
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [Serializable]
    [
        XmlRoot("PlayMsgCaps"),
        GeneratedCode("System.Xml", "4.0.30319.33440"),
        DebuggerStepThrough,
        DesignerCategory("code")
    ]
    public class PlayMsgCaps
        : EntityBase<PlayMsgCaps>
    {
        #region Per-property flags

        /// <summary>
        /// Flag for &lt;duration&gt;. After deserialization, check DurationSpecified before relying
        /// on a false here, since an absent element also leaves it false.
        /// </summary>
        [XmlElement("duration")]
        public bool Duration
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("durationSpecified")]
        public bool DurationSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;terminationParameter&gt;, serialized separately from the termination flags
        /// that follow. Each of those has its own Specified switch, and no property here sets or
        /// clears another.
        /// </summary>
        [XmlElement("terminationParameter")]
        public bool TerminationParameter
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("terminationParameterSpecified")]
        public bool TerminationParameterSpecified
        {
            get;
            set;
        }

        [XmlElement("terminationDurationExceeded")]
        public bool TerminationDurationExceeded
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("terminationDurationExceededSpecified")]
        public bool TerminationDurationExceededSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// The element name keeps the capitalised DTMF run exactly as terminationDTMFDigitDetected.
        /// XML element names are case-sensitive, so an incoming
        /// &lt;terminationDtmfDigitDetected&gt; would not bind to this property.
        /// </summary>
        [XmlElement("terminationDTMFDigitDetected")]
        public bool TerminationDTMFDigitDetected
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for TerminationDTMFDigitDetected. It is tied to that property by member
        /// name, so any rename must change both.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("terminationDTMFDigitDetectedSpecified")]
        public bool TerminationDTMFDigitDetectedSpecified
        {
            get;
            set;
        }

        [XmlElement("terminationEndOfSpeechDetected")]
        public bool TerminationEndOfSpeechDetected
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("terminationEndOfSpeechDetectedSpecified")]
        public bool TerminationEndOfSpeechDetectedSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;terminationSpeech&gt;, a separate element from
        /// terminationEndOfSpeechDetected above, with its own switch.
        /// </summary>
        [XmlElement("terminationSpeech")]
        public bool TerminationSpeech
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("terminationSpeechSpecified")]
        public bool TerminationSpeechSpecified
        {
            get;
            set;
        }

        [XmlElement("privateData")]
        public bool PrivateData
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;multipleMsgsSimultaneously&gt;, declared after the private-data pairs. It
        /// is the only flag in this class outside the duration, termination and private-data
        /// groups.
        /// </summary>
        [XmlElement("multipleMsgsSimultaneously")]
        public bool MultipleMsgsSimultaneously
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for MultipleMsgsSimultaneously. Like every switch here it defaults to
        /// false, so the element is left out unless this is set.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("multipleMsgsSimultaneouslySpecified")]
        public bool MultipleMsgsSimultaneouslySpecified
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// Largest record in this group, under root element QueryVoiceAttribCaps. In order it holds
    /// messageToQuery and resource, a run of attribToQuery flags, connection and privateData, a run
    /// of attribInAck flags, and finally privateDataInAck. The two runs are not mirror images. The
    /// query side has one encoding-algorithm flag plus CurrentVolume and CurrentLevel; the ack side
    /// has four encoding-algorithm flags plus CurrentVolumeAbs and CurrentGain. Edits therefore
    /// cannot be copied from one run to the other by name alone.
    /// </summary>
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [Serializable]
    [
        XmlRoot("QueryVoiceAttribCaps"),
        GeneratedCode("System.Xml", "4.0.30319.33440"),
        DebuggerStepThrough,
        DesignerCategory("code")
    ]
    public class QueryVoiceAttribCaps
        : EntityBase<QueryVoiceAttribCaps>
    {
        #region Per-property flags

        /// <summary>
        /// Flag for &lt;messageToQuery&gt;. Like the rest of this class it is written only when its
        /// Specified partner is true, so each of the many elements must be turned on one at a time.
        /// </summary>
        [XmlElement("messageToQuery")]
        public bool MessageToQuery
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("messageToQuerySpecified")]
        public bool MessageToQuerySpecified
        {
            get;
            set;
        }

        [XmlElement("resource")]
        public bool Resource
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("resourceSpecified")]
        public bool ResourceSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// First of the attribToQuery flags. The query side has this single encodingAlgorithm
        /// element, while the attribInAck run below has four elements with algorithm suffixes.
        /// </summary>
        [XmlElement("attribToQueryEncodingAlgorithm")]
        public bool AttribToQueryEncodingAlgorithm
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryEncodingAlgorithmSpecified")]
        public bool AttribToQueryEncodingAlgorithmSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQuerySamplingRate")]
        public bool AttribToQuerySamplingRate
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQuerySamplingRateSpecified")]
        public bool AttribToQuerySamplingRateSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryDuration")]
        public bool AttribToQueryDuration
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryDurationSpecified")]
        public bool AttribToQueryDurationSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryFilename")]
        public bool AttribToQueryFilename
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryFilenameSpecified")]
        public bool AttribToQueryFilenameSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryCurrentPosition")]
        public bool AttribToQueryCurrentPosition
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryCurrentPositionSpecified")]
        public bool AttribToQueryCurrentPositionSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryCurrentSpeed")]
        public bool AttribToQueryCurrentSpeed
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryCurrentSpeedSpecified")]
        public bool AttribToQueryCurrentSpeedSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// On the query side these names are CurrentVolume and CurrentLevel; the ack run uses
        /// CurrentVolumeAbs and CurrentGain instead. Code that pairs the two runs by name has to
        /// map these two explicitly.
        /// </summary>
        [XmlElement("attribToQueryCurrentVolume")]
        public bool AttribToQueryCurrentVolume
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryCurrentVolumeSpecified")]
        public bool AttribToQueryCurrentVolumeSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryCurrentLevel")]
        public bool AttribToQueryCurrentLevel
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryCurrentLevelSpecified")]
        public bool AttribToQueryCurrentLevelSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryCurrentState")]
        public bool AttribToQueryCurrentState
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryCurrentStateSpecified")]
        public bool AttribToQueryCurrentStateSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryGrammars")]
        public bool AttribToQueryGrammars
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryGrammarsSpecified")]
        public bool AttribToQueryGrammarsSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryLanguage")]
        public bool AttribToQueryLanguage
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryLanguageSpecified")]
        public bool AttribToQueryLanguageSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryMode")]
        public bool AttribToQueryMode
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryModeSpecified")]
        public bool AttribToQueryModeSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryRetainAudio")]
        public bool AttribToQueryRetainAudio
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryRetainAudioSpecified")]
        public bool AttribToQueryRetainAudioSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQuerySilenceTimeout")]
        public bool AttribToQuerySilenceTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQuerySilenceTimeoutSpecified")]
        public bool AttribToQuerySilenceTimeoutSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryMaxTimeout")]
        public bool AttribToQueryMaxTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryMaxTimeoutSpecified")]
        public bool AttribToQueryMaxTimeoutSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryBabbleTimeout")]
        public bool AttribToQueryBabbleTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryBabbleTimeoutSpecified")]
        public bool AttribToQueryBabbleTimeoutSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryEndSilence")]
        public bool AttribToQueryEndSilence
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryEndSilenceSpecified")]
        public bool AttribToQueryEndSilenceSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryRejectionThreshold")]
        public bool AttribToQueryRejectionThreshold
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryRejectionThresholdSpecified")]
        public bool AttribToQueryRejectionThresholdSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryAutoInterruptable")]
        public bool AttribToQueryAutoInterruptable
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryAutoInterruptableSpecified")]
        public bool AttribToQueryAutoInterruptableSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;attribToQueryInnerXML&gt;. The all-capitals XML suffix is part of both the
        /// element and property names, and the Specified partner repeats it exactly.
        /// </summary>
        [XmlElement("attribToQueryInnerXML")]
        public bool AttribToQueryInnerXML
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryInnerXMLSpecified")]
        public bool AttribToQueryInnerXMLSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryInterdigitTimeout")]
        public bool AttribToQueryInterdigitTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryInterdigitTimeoutSpecified")]
        public bool AttribToQueryInterdigitTimeoutSpecified
        {
            get;
            set;
        }

        [XmlElement("attribToQueryPreflush")]
        public bool AttribToQueryPreflush
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribToQueryPreflushSpecified")]
        public bool AttribToQueryPreflushSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;connection&gt;, placed between the attribToQuery run and privateData. It
        /// has no counterpart in the attribInAck run.
        /// </summary>
        [XmlElement("connection")]
        public bool Connection
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("connectionSpecified")]
        public bool ConnectionSpecified
        {
            get;
            set;
        }

        [XmlElement("privateData")]
        public bool PrivateData
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Start of the attribInAck run with four encoding-algorithm flags, each its own element
        /// with its own switch, so any combination can be written. Example: ADPCM8K and its switch
        /// set true, with the other three left at their defaults, emits only the
        /// attribInAckEncodingAlgorithmADPCM8K element.
        /// </summary>
        [XmlElement("attribInAckEncodingAlgorithmADPCM6K")]
        public bool AttribInAckEncodingAlgorithmADPCM6K
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckEncodingAlgorithmADPCM6KSpecified")]
        public bool AttribInAckEncodingAlgorithmADPCM6KSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckEncodingAlgorithmADPCM8K")]
        public bool AttribInAckEncodingAlgorithmADPCM8K
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckEncodingAlgorithmADPCM8KSpecified")]
        public bool AttribInAckEncodingAlgorithmADPCM8KSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckEncodingAlgorithmMuLawPCM6K")]
        public bool AttribInAckEncodingAlgorithmMuLawPCM6K
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckEncodingAlgorithmMuLawPCM6KSpecified")]
        public bool AttribInAckEncodingAlgorithmMuLawPCM6KSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckEncodingAlgorithmALawPCM6K")]
        public bool AttribInAckEncodingAlgorithmALawPCM6K
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckEncodingAlgorithmALawPCM6KSpecified")]
        public bool AttribInAckEncodingAlgorithmALawPCM6KSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Ack-side sampling-rate flag. Unlike the encoding flags above it is a single element,
        /// matching the single attribToQuerySamplingRate on the query side.
        /// </summary>
        [XmlElement("attribInAckSamplingRate")]
        public bool AttribInAckSamplingRate
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckSamplingRateSpecified")]
        public bool AttribInAckSamplingRateSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckDuration")]
        public bool AttribInAckDuration
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckDurationSpecified")]
        public bool AttribInAckDurationSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckFilename")]
        public bool AttribInAckFilename
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckFilenameSpecified")]
        public bool AttribInAckFilenameSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckCurrentPosition")]
        public bool AttribInAckCurrentPosition
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckCurrentPositionSpecified")]
        public bool AttribInAckCurrentPositionSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckCurrentSpeed")]
        public bool AttribInAckCurrentSpeed
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckCurrentSpeedSpecified")]
        public bool AttribInAckCurrentSpeedSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckCurrentVolumeAbs")]
        public bool AttribInAckCurrentVolumeAbs
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckCurrentVolumeAbsSpecified")]
        public bool AttribInAckCurrentVolumeAbsSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckCurrentGain")]
        public bool AttribInAckCurrentGain
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckCurrentGainSpecified")]
        public bool AttribInAckCurrentGainSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckCurrentState")]
        public bool AttribInAckCurrentState
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckCurrentStateSpecified")]
        public bool AttribInAckCurrentStateSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckGrammars")]
        public bool AttribInAckGrammars
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckGrammarsSpecified")]
        public bool AttribInAckGrammarsSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckLanguage")]
        public bool AttribInAckLanguage
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckLanguageSpecified")]
        public bool AttribInAckLanguageSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckMode")]
        public bool AttribInAckMode
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckModeSpecified")]
        public bool AttribInAckModeSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckRetainAudio")]
        public bool AttribInAckRetainAudio
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckRetainAudioSpecified")]
        public bool AttribInAckRetainAudioSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// The ack flags from SilenceTimeout through Preflush repeat the query side's names and
        /// order. This differs from the encoding and volume flags, which do not line up.
        /// </summary>
        [XmlElement("attribInAckSilenceTimeout")]
        public bool AttribInAckSilenceTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckSilenceTimeoutSpecified")]
        public bool AttribInAckSilenceTimeoutSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckMaxTimeout")]
        public bool AttribInAckMaxTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckMaxTimeoutSpecified")]
        public bool AttribInAckMaxTimeoutSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckBabbleTimeout")]
        public bool AttribInAckBabbleTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckBabbleTimeoutSpecified")]
        public bool AttribInAckBabbleTimeoutSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckEndSilence")]
        public bool AttribInAckEndSilence
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckEndSilenceSpecified")]
        public bool AttribInAckEndSilenceSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckRejectionThreshold")]
        public bool AttribInAckRejectionThreshold
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckRejectionThresholdSpecified")]
        public bool AttribInAckRejectionThresholdSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckAutoInterruptable")]
        public bool AttribInAckAutoInterruptable
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckAutoInterruptableSpecified")]
        public bool AttribInAckAutoInterruptableSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckInnerXML")]
        public bool AttribInAckInnerXML
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckInnerXMLSpecified")]
        public bool AttribInAckInnerXMLSpecified
        {
            get;
            set;
        }

        [XmlElement("attribInAckInterdigitTimeout")]
        public bool AttribInAckInterdigitTimeout
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckInterdigitTimeoutSpecified")]
        public bool AttribInAckInterdigitTimeoutSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Last flag of the attribInAck run; only the privateDataInAck pair follows it in this
        /// class.
        /// </summary>
        [XmlElement("attribInAckPreflush")]
        public bool AttribInAckPreflush
        {
            get;
            set;
        }

        [XmlIgnore()]
        [XmlElement("attribInAckPreflushSpecified")]
        public bool AttribInAckPreflushSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Flag for &lt;privateDataInAck&gt;, placed after the attribInAck run while privateData
        /// sits before it. The two are independent pairs despite the shared prefix.
        /// </summary>
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get;
            set;
        }

        /// <summary>
        /// Presence switch for PrivateDataInAck and the last member of the file. As with every
        /// switch here, XmlSerializer sets it on read when the element is present and checks it on
        /// write.
        /// </summary>
        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get;
            set;
        }
        #endregion
    }
}
