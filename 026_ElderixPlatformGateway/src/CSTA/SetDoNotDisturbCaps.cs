/*
 * Holds six boolean flags for the SetDoNotDisturbCaps element, each paired with a ...Specified
 * partner, and is serialized with XmlSerializer in the ECMA-323 edition 6 namespace. A value is
 * emitted as its camel-case element only while its partner is true, and XmlSerializer sets the
 * partner true when it reads that element. The pairs share no state with one another, so any
 * subset of the six elements can be present.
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
    [System.Xml.Serialization.XmlRootAttribute("SetDoNotDisturbCaps")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetDoNotDisturbCaps : EntityBase<SetDoNotDisturbCaps>
  {
        
        /// <summary>
        /// Every field starts false, and there is no constructor, so a new instance writes none of
        /// the six elements.
        /// </summary>
        private bool callOriginationInternalField;
        private bool callOriginationInternalSpecifiedField;
        private bool callOriginationExternalField;
        private bool callOriginationExternalSpecifiedField;
        private bool callingDeviceListField;
        private bool callingDeviceListSpecifiedField;
        private bool privateDataField;
        private bool privateDataSpecifiedField;
        private bool privateDataInAckField;
        private bool privateDataInAckSpecifiedField;
        private bool ackModelMultiStepField;
        private bool ackModelMultiStepSpecifiedField;
        
        /// <summary>
        /// Internal and external call origination are two independent flags; setting
        /// CallOriginationInternal says nothing about CallOriginationExternal, and each needs its
        /// own presence flag to be written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("callOriginationInternal")]
        public bool CallOriginationInternal
        {
            get
            {
                return this.callOriginationInternalField;
            }
            set
            {
                // Stores only the value; CallOriginationInternalSpecified must also be set true
                // for this to serialize.
                this.callOriginationInternalField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; XmlSerializer links it to
        /// CallOriginationInternal through the Specified suffix.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callOriginationInternalSpecified")]
        public bool CallOriginationInternalSpecified
        {
            get
            {
                return this.callOriginationInternalSpecifiedField;
            }
            set
            {
                this.callOriginationInternalSpecifiedField = value;
            }
        }
        /// <summary>
        /// Maps to &lt;callOriginationExternal&gt;; the setter below is a plain assignment with no
        /// validation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("callOriginationExternal")]
        public bool CallOriginationExternal
        {
            get
            {
                return this.callOriginationExternalField;
            }
            set
            {
                this.callOriginationExternalField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callOriginationExternalSpecified")]
        public bool CallOriginationExternalSpecified
        {
            get
            {
                return this.callOriginationExternalSpecifiedField;
            }
            set
            {
                this.callOriginationExternalSpecifiedField = value;
            }
        }
        /// <summary>
        /// This is a bool, so the element carries true or false, not a list of devices;
        /// &lt;callingDeviceList&gt;true&lt;/callingDeviceList&gt; is written only while
        /// CallingDeviceListSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("callingDeviceList")]
        public bool CallingDeviceList
        {
            get
            {
                return this.callingDeviceListField;
            }
            set
            {
                this.callingDeviceListField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callingDeviceListSpecified")]
        public bool CallingDeviceListSpecified
        {
            get
            {
                return this.callingDeviceListSpecifiedField;
            }
            set
            {
                // Left false, this omits the callingDeviceList element even if CallingDeviceList
                // is true, and a round trip reads the value back as false.
                this.callingDeviceListSpecifiedField = value;
            }
        }
        /// <summary>
        /// Example: PrivateData = false with PrivateDataSpecified = true writes
        /// &lt;privateData&gt;false&lt;/privateData&gt;, while leaving both false writes nothing; a
        /// reader distinguishes the two cases only by PrivateDataSpecified.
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
        /// <summary>
        /// XmlSerializer sets this true when &lt;privateDataInAck&gt; is read; if it is still false
        /// afterwards, the element was absent.
        /// </summary>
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
        /// Clearing this drops &lt;ackModelMultiStep&gt; from the next write, while
        /// AckModelMultiStep keeps its stored value.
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
