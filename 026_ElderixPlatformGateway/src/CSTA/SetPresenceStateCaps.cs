/*
 * Holds eight boolean flags for the SetPresenceStateCaps element, each paired with a ...Specified
 * partner, and is read and written by XmlSerializer in the ECMA-323 edition 6 namespace. Even the
 * time, place and mood entries are bools, so each element says only true or false. A value is
 * emitted only while its partner is true, and XmlSerializer sets the partner true when it reads
 * the element. The class itself links no pair to another.
 */
using System.Xml.Serialization;
using Csla.Serialization;
using Csla.Data;
using Csla.Properties;
using System;
using System.ComponentModel;
using Csla;

namespace Elderix.PlatformGateway.CSTA
{
    /// <summary>
    /// XmlType sets the namespace of the property elements, and XmlRoot gives the element name used
    /// when an instance is the document root.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetPresenceStateCaps")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetPresenceStateCaps : EntityBase<SetPresenceStateCaps>
  {
        
        /// <summary>
        /// No constructor is declared, so all sixteen fields start false and a new instance writes
        /// no child elements.
        /// </summary>
        private bool fromTimeField;
        private bool fromTimeSpecifiedField;
        private bool untilTimeField;
        private bool untilTimeSpecifiedField;
        private bool placeField;
        private bool placeSpecifiedField;
        private bool moodField;
        private bool moodSpecifiedField;
        private bool namedPresenceStateField;
        private bool namedPresenceStateSpecifiedField;
        private bool privateDataField;
        private bool privateDataSpecifiedField;
        private bool privateDataInAckField;
        private bool privateDataInAckSpecifiedField;
        private bool ackModelMultiStepField;
        private bool ackModelMultiStepSpecifiedField;
        
        /// <summary>
        /// This is a bool, so &lt;fromTime&gt; holds true or false, never a time value; it is
        /// written only while FromTimeSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("fromTime")]
        public bool FromTime
        {
            get
            {
                return this.fromTimeField;
            }
            set
            {
                // Stores the flag only; FromTimeSpecified is unchanged, so setting this alone
                // leaves the element out of the XML.
                this.fromTimeField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of the document; XmlSerializer pairs it with FromTime by
        /// name and sets it true after reading &lt;fromTime&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("fromTimeSpecified")]
        public bool FromTimeSpecified
        {
            get
            {
                return this.fromTimeSpecifiedField;
            }
            set
            {
                this.fromTimeSpecifiedField = value;
            }
        }
        /// <summary>
        /// Independent of FromTime: either time element can be present without the other, since
        /// nothing here checks them together.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("untilTime")]
        public bool UntilTime
        {
            get
            {
                return this.untilTimeField;
            }
            set
            {
                this.untilTimeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("untilTimeSpecified")]
        public bool UntilTimeSpecified
        {
            get
            {
                return this.untilTimeSpecifiedField;
            }
            set
            {
                this.untilTimeSpecifiedField = value;
            }
        }
        /// <summary>
        /// Example: Place = true with PlaceSpecified = true writes &lt;place&gt;true&lt;/place&gt;;
        /// Place = true with PlaceSpecified false writes nothing, and a round trip reads Place back
        /// as false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("place")]
        public bool Place
        {
            get
            {
                return this.placeField;
            }
            set
            {
                this.placeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("placeSpecified")]
        public bool PlaceSpecified
        {
            get
            {
                return this.placeSpecifiedField;
            }
            set
            {
                this.placeSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;mood&gt;, a bool element gated by MoodSpecified like the rest.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mood")]
        public bool Mood
        {
            get
            {
                return this.moodField;
            }
            set
            {
                this.moodField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("moodSpecified")]
        public bool MoodSpecified
        {
            get
            {
                return this.moodSpecifiedField;
            }
            set
            {
                // Clearing this after a read suppresses <mood> on the next write, while Mood keeps
                // its value.
                this.moodSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;namedPresenceState&gt;; as a bool it states only true or false and carries
        /// no state name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("namedPresenceState")]
        public bool NamedPresenceState
        {
            get
            {
                return this.namedPresenceStateField;
            }
            set
            {
                this.namedPresenceStateField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("namedPresenceStateSpecified")]
        public bool NamedPresenceStateSpecified
        {
            // A false after a read means <namedPresenceState> was absent, so a false
            // NamedPresenceState is then the default, not a stated value.
            get
            {
                return this.namedPresenceStateSpecifiedField;
            }
            set
            {
                this.namedPresenceStateSpecifiedField = value;
            }
        }
        /// <summary>
        /// PrivateData, PrivateDataInAck and AckModelMultiStep follow, with the same
        /// value-and-presence shape as the presence entries above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData
        {
            get
            {
                return this.privateDataField;
            }
            set
            {
                this.privateDataField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified
        {
            get
            {
                return this.privateDataSpecifiedField;
            }
            set
            {
                // XmlSerializer sets this true when <privateData> is read; setting it true while
                // PrivateData is false writes an explicit <privateData>false</privateData>.
                this.privateDataSpecifiedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get
            {
                return this.privateDataInAckField;
            }
            set
            {
                this.privateDataInAckField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified
        {
            get
            {
                return this.privateDataInAckSpecifiedField;
            }
            set
            {
                this.privateDataInAckSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;ackModelMultiStep&gt;; the setter below stores the value without validation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep
        {
            get
            {
                return this.ackModelMultiStepField;
            }
            set
            {
                this.ackModelMultiStepField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this out of the XML; it alone decides whether AckModelMultiStep is
        /// emitted.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified
        {
            get
            {
                return this.ackModelMultiStepSpecifiedField;
            }
            set
            {
                this.ackModelMultiStepSpecifiedField = value;
            }
        }
    }
}
