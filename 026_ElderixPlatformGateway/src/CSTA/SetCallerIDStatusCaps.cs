/*
 * Holds three boolean flags for the SetCallerIDStatusCaps element in the ECMA-323 edition 6
 * namespace. Each flag has a ...Specified partner that XmlSerializer uses to decide whether the
 * flag is written and sets true when the flag is read.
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetCallerIDStatusCaps")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetCallerIDStatusCaps: EntityBase<SetCallerIDStatusCaps>
  {
        
        /// <summary>
        /// All six fields start false, so until a caller sets a presence flag the element
        /// serializes with no children.
        /// </summary>
        private bool privateDataField;
        private bool privateDataSpecifiedField;
        private bool privateDataInAckField;
        private bool privateDataInAckSpecifiedField;
        private bool ackModelMultiStepField;
        private bool ackModelMultiStepSpecifiedField;
        
        /// <summary>
        /// Maps to &lt;privateData&gt; and is written only while PrivateDataSpecified is true. A
        /// reader sees false both for an absent element and for an explicit false, and only
        /// PrivateDataSpecified tells them apart.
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
        /// XmlIgnore keeps this presence flag from appearing as an element of its own.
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
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck
        {
            get
            {
                return this.privateDataInAckField;
            }
            set
            {
                // A plain assignment with no check; PrivateDataInAckSpecified is left as it was.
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
        /// Example: AckModelMultiStep = false with AckModelMultiStepSpecified = true writes
        /// &lt;ackModelMultiStep&gt;false&lt;/ackModelMultiStep&gt;.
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
        /// Clearing this after deserialization suppresses &lt;ackModelMultiStep&gt; on the next
        /// write without changing AckModelMultiStep.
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
