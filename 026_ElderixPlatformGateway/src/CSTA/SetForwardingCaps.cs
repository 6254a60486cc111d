/*
 * Holds eighteen boolean flags for the SetForwardingCaps element, each paired with a ...Specified
 * partner, and is read and written by XmlSerializer in the ECMA-323 edition 6 namespace. Twelve of
 * the flags come in groups of three for busy, DND, no-answer and immediate forwarding: a plain
 * flag plus Int and Ext variants, each a separate element with its own presence flag. A value
 * reaches the XML only while its partner is true, and XmlSerializer sets the partner true when it
 * reads the element. Callers must therefore set both, and readers should check the partner before
 * trusting a false.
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
    /// XmlType puts every property element in the ECMA-323 edition 6 namespace, and XmlRoot names
    /// the element used when an instance is serialized as the document root.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetForwardingCaps")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetForwardingCaps: EntityBase<SetForwardingCaps>
  {
        
        /// <summary>
        /// All 36 fields start false, and nothing in the class ties them together, so a fresh
        /// instance writes an empty element and any mix of set flags is accepted as is.
        /// </summary>
        private bool forwardingTypeBusyField;
        private bool forwardingTypeBusySpecifiedField;
        private bool forwardingTypeBusyIntField;
        private bool forwardingTypeBusyIntSpecifiedField;
        private bool forwardingTypeBusyExtField;
        private bool forwardingTypeBusyExtSpecifiedField;
        private bool forwardingTypeDNDField;
        private bool forwardingTypeDNDSpecifiedField;
        private bool forwardingTypeDNDIntField;
        private bool forwardingTypeDNDIntSpecifiedField;
        private bool forwardingTypeDNDExtField;
        private bool forwardingTypeDNDExtSpecifiedField;
        private bool forwardingTypeNoAnsField;
        private bool forwardingTypeNoAnsSpecifiedField;
        private bool forwardingTypeNoAnsIntField;
        private bool forwardingTypeNoAnsIntSpecifiedField;
        private bool forwardingTypeNoAnsExtField;
        private bool forwardingTypeNoAnsExtSpecifiedField;
        private bool forwardingTypeImmediateField;
        private bool forwardingTypeImmediateSpecifiedField;
        private bool forwardingTypeImmIntField;
        private bool forwardingTypeImmIntSpecifiedField;
        private bool forwardingTypeImmExtField;
        private bool forwardingTypeImmExtSpecifiedField;
        /// <summary>
        /// forwardDN through ringDuration follow the twelve forwarding-type pairs; like them, each
        /// value field has a Specified partner declared right after it.
        /// </summary>
        private bool forwardDNField;
        private bool forwardDNSpecifiedField;
        private bool ringCountField;
        private bool ringCountSpecifiedField;
        private bool privateDataField;
        private bool privateDataSpecifiedField;
        private bool privateDataInAckField;
        private bool privateDataInAckSpecifiedField;
        private bool ackModelMultiStepField;
        private bool ackModelMultiStepSpecifiedField;
        private bool ringDurationField;
        private bool ringDurationSpecifiedField;
        
        /// <summary>
        /// Maps to &lt;forwardingTypeBusy&gt;. It does not imply ForwardingTypeBusyInt or
        /// ForwardingTypeBusyExt, which are separate elements read and written on their own.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusy")]
        public bool ForwardingTypeBusy
        {
            get
            {
                return this.forwardingTypeBusyField;
            }
            set
            {
                // A plain assignment; ForwardingTypeBusySpecified keeps its current value, so
                // setting only this leaves the element unwritten.
                this.forwardingTypeBusyField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; XmlSerializer pairs it with ForwardingTypeBusy
        /// by the Specified suffix and sets it true after reading &lt;forwardingTypeBusy&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusySpecified")]
        public bool ForwardingTypeBusySpecified
        {
            get
            {
                return this.forwardingTypeBusySpecifiedField;
            }
            set
            {
                // Setting this true while ForwardingTypeBusy is still false writes
                // <forwardingTypeBusy>false</forwardingTypeBusy>, which is an explicit false
                // rather than an omission.
                this.forwardingTypeBusySpecifiedField = value;
            }
        }
        /// <summary>
        /// Example: ForwardingTypeBusyInt = true and ForwardingTypeBusyIntSpecified = true write
        /// &lt;forwardingTypeBusyInt&gt;true&lt;/forwardingTypeBusyInt&gt;; with the flag false the
        /// element is omitted and a round trip reads false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyInt")]
        public bool ForwardingTypeBusyInt
        {
            get
            {
                return this.forwardingTypeBusyIntField;
            }
            set
            {
                this.forwardingTypeBusyIntField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyIntSpecified")]
        public bool ForwardingTypeBusyIntSpecified
        {
            get
            {
                return this.forwardingTypeBusyIntSpecifiedField;
            }
            set
            {
                this.forwardingTypeBusyIntSpecifiedField = value;
            }
        }
        /// <summary>
        /// The Ext variant of busy forwarding is independent of the Int variant, so both, either or
        /// neither may be present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyExt")]
        public bool ForwardingTypeBusyExt
        {
            get
            {
                return this.forwardingTypeBusyExtField;
            }
            set
            {
                this.forwardingTypeBusyExtField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyExtSpecified")]
        public bool ForwardingTypeBusyExtSpecified
        {
            get
            {
                return this.forwardingTypeBusyExtSpecifiedField;
            }
            set
            {
                // Gates only <forwardingTypeBusyExt>; the Int and plain busy flags keep their own
                // gates.
                this.forwardingTypeBusyExtSpecifiedField = value;
            }
        }
        /// <summary>
        /// The DND group starts here and has the same three-element shape as the busy group: plain,
        /// Int and Ext, each gated by its own presence flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDND")]
        public bool ForwardingTypeDND
        {
            get
            {
                return this.forwardingTypeDNDField;
            }
            set
            {
                this.forwardingTypeDNDField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDSpecified")]
        public bool ForwardingTypeDNDSpecified
        {
            get
            {
                return this.forwardingTypeDNDSpecifiedField;
            }
            set
            {
                // Clearing this after a read drops <forwardingTypeDND> from the next write, while
                // ForwardingTypeDND keeps its value.
                this.forwardingTypeDNDSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;forwardingTypeDNDInt&gt;; the setter is a plain assignment with no check
        /// against ForwardingTypeDND.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDInt")]
        public bool ForwardingTypeDNDInt
        {
            get
            {
                return this.forwardingTypeDNDIntField;
            }
            set
            {
                this.forwardingTypeDNDIntField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDIntSpecified")]
        public bool ForwardingTypeDNDIntSpecified
        {
            get
            {
                return this.forwardingTypeDNDIntSpecifiedField;
            }
            set
            {
                this.forwardingTypeDNDIntSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;forwardingTypeDNDExt&gt;, spelled with the same capital DND as the property;
        /// element names must match case exactly.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDExt")]
        public bool ForwardingTypeDNDExt
        {
            get
            {
                return this.forwardingTypeDNDExtField;
            }
            set
            {
                this.forwardingTypeDNDExtField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDExtSpecified")]
        public bool ForwardingTypeDNDExtSpecified
        {
            get
            {
                return this.forwardingTypeDNDExtSpecifiedField;
            }
            set
            {
                this.forwardingTypeDNDExtSpecifiedField = value;
            }
        }
        /// <summary>
        /// The no-answer group again has plain, Int and Ext elements, each with a separate presence
        /// flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAns")]
        public bool ForwardingTypeNoAns
        {
            get
            {
                return this.forwardingTypeNoAnsField;
            }
            set
            {
                this.forwardingTypeNoAnsField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsSpecified")]
        public bool ForwardingTypeNoAnsSpecified
        {
            get
            {
                return this.forwardingTypeNoAnsSpecifiedField;
            }
            set
            {
                this.forwardingTypeNoAnsSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;forwardingTypeNoAnsInt&gt;; its value field stays false until it is set or
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsInt")]
        public bool ForwardingTypeNoAnsInt
        {
            get
            {
                return this.forwardingTypeNoAnsIntField;
            }
            set
            {
                this.forwardingTypeNoAnsIntField = value;
            }
        }
        /// <summary>
        /// A false here after deserialization means &lt;forwardingTypeNoAnsInt&gt; was absent, so
        /// ForwardingTypeNoAnsInt then holds its default false, not a stated one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsIntSpecified")]
        public bool ForwardingTypeNoAnsIntSpecified
        {
            get
            {
                return this.forwardingTypeNoAnsIntSpecifiedField;
            }
            set
            {
                this.forwardingTypeNoAnsIntSpecifiedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsExt")]
        public bool ForwardingTypeNoAnsExt
        {
            get
            {
                return this.forwardingTypeNoAnsExtField;
            }
            set
            {
                this.forwardingTypeNoAnsExtField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this out of the XML; it decides whether &lt;forwardingTypeNoAnsExt&gt;
        /// is written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsExtSpecified")]
        public bool ForwardingTypeNoAnsExtSpecified
        {
            get
            {
                return this.forwardingTypeNoAnsExtSpecifiedField;
            }
            set
            {
                this.forwardingTypeNoAnsExtSpecifiedField = value;
            }
        }
        /// <summary>
        /// In the immediate group, the plain element is forwardingTypeImmediate but its variants
        /// are shortened to forwardingTypeImmInt and forwardingTypeImmExt; the XML must use these
        /// exact names.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmediate")]
        public bool ForwardingTypeImmediate
        {
            get
            {
                return this.forwardingTypeImmediateField;
            }
            set
            {
                this.forwardingTypeImmediateField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this out of the XML; it gates &lt;forwardingTypeImmediate&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmediateSpecified")]
        public bool ForwardingTypeImmediateSpecified
        {
            get
            {
                return this.forwardingTypeImmediateSpecifiedField;
            }
            set
            {
                this.forwardingTypeImmediateSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;forwardingTypeImmInt&gt;; a document using forwardingTypeImmediateInt would
        /// not match and would leave this false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmInt")]
        public bool ForwardingTypeImmInt
        {
            get
            {
                return this.forwardingTypeImmIntField;
            }
            set
            {
                this.forwardingTypeImmIntField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmIntSpecified")]
        public bool ForwardingTypeImmIntSpecified
        {
            get
            {
                return this.forwardingTypeImmIntSpecifiedField;
            }
            set
            {
                this.forwardingTypeImmIntSpecifiedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmExt")]
        public bool ForwardingTypeImmExt
        {
            get
            {
                return this.forwardingTypeImmExtField;
            }
            set
            {
                this.forwardingTypeImmExtField = value;
            }
        }
        /// <summary>
        /// This gates &lt;forwardingTypeImmExt&gt;; XmlSerializer sets it true only when that exact
        /// element name is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmExtSpecified")]
        public bool ForwardingTypeImmExtSpecified
        {
            get
            {
                return this.forwardingTypeImmExtSpecifiedField;
            }
            set
            {
                this.forwardingTypeImmExtSpecifiedField = value;
            }
        }
        /// <summary>
        /// This is a bool, so &lt;forwardDN&gt; carries only true or false, never a number; it is
        /// written while ForwardDNSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("forwardDN")]
        public bool ForwardDN
        {
            get
            {
                return this.forwardDNField;
            }
            set
            {
                this.forwardDNField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; when it is false, ForwardDN is skipped on
        /// write whatever it holds.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardDNSpecified")]
        public bool ForwardDNSpecified
        {
            get
            {
                return this.forwardDNSpecifiedField;
            }
            set
            {
                this.forwardDNSpecifiedField = value;
            }
        }
        /// <summary>
        /// Also a bool: &lt;ringCount&gt; holds true or false, not a count of rings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ringCount")]
        public bool RingCount
        {
            get
            {
                return this.ringCountField;
            }
            set
            {
                this.ringCountField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringCountSpecified")]
        public bool RingCountSpecified
        {
            get
            {
                return this.ringCountSpecifiedField;
            }
            set
            {
                // XmlSerializer sets this true when <ringCount> is read; a false after a read
                // means the element was missing.
                this.ringCountSpecifiedField = value;
            }
        }
        /// <summary>
        /// Example: PrivateData = false with PrivateDataSpecified = true writes
        /// &lt;privateData&gt;false&lt;/privateData&gt;; with both false nothing is written, and a
        /// reader tells the cases apart only by PrivateDataSpecified.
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
        /// <summary>
        /// XmlSerializer sets this true after &lt;privateData&gt; is read; callers building a
        /// message must set it themselves.
        /// </summary>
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
                this.privateDataSpecifiedField = value;
            }
        }
        /// <summary>
        /// Independent of PrivateData: each private-data element has its own presence flag, so
        /// either can appear without the other.
        /// </summary>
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
        /// Maps to &lt;ackModelMultiStep&gt;, written only while AckModelMultiStepSpecified is
        /// true.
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
        /// Clearing this drops &lt;ackModelMultiStep&gt; from the output, while AckModelMultiStep
        /// keeps its stored value.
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
        /// <summary>
        /// Declared last, after the acknowledgement flags; &lt;ringDuration&gt; is a bool element
        /// like ringCount and is gated by RingDurationSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ringDuration")]
        public bool RingDuration
        {
            get
            {
                return this.ringDurationField;
            }
            set
            {
                this.ringDurationField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; XmlSerializer sets it true when
        /// &lt;ringDuration&gt; is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringDurationSpecified")]
        public bool RingDurationSpecified
        {
            get
            {
                return this.ringDurationSpecifiedField;
            }
            set
            {
                // Stores the flag only. Nothing keeps RingDurationSpecified and RingDuration in
                // step, so both setters must be called for a true to be written.
                this.ringDurationSpecifiedField = value;
            }
        }
    }
}
