/*
 * Holds six boolean flags for the SetAutoWorkModeCaps element, each paired with a ...Specified
 * partner, and is read and written through XmlSerializer in the ECMA-323 edition 6 namespace. Each
 * value property maps to a camel-case element. Its partner is never written itself, but it decides
 * whether the value is emitted, and XmlSerializer sets the partner true when it reads the element.
 * The two members of a pair are independent plain fields, so a caller must set both before a value
 * reaches the XML. A reader should check the partner to tell a stated false from an absent
 * element.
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
    /// XmlType gives the property elements the ECMA-323 edition 6 namespace, and XmlRoot names the
    /// element used when an instance is the document root; element names in the input must match
    /// these case-sensitively.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetAutoWorkModeCaps")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetAutoWorkModeCaps: EntityBase<SetAutoWorkModeCaps>
  {
        
        /// <summary>
        /// No constructor is declared, so every value and presence field starts false and a fresh
        /// instance serializes as an empty SetAutoWorkModeCaps element.
        /// </summary>
        private bool autoWorkIntervalField;
        private bool autoWorkIntervalSpecifiedField;
        private bool privateDataField;
        private bool privateDataSpecifiedField;
        private bool privateDataInAckField;
        private bool privateDataInAckSpecifiedField;
        private bool ackModelMultiStepField;
        private bool ackModelMultiStepSpecifiedField;
        private bool groupDeviceAllowedInReqField;
        private bool groupDeviceAllowedInReqSpecifiedField;
        private bool aCDDeviceAllowedInReqField;
        private bool aCDDeviceAllowedInReqSpecifiedField;
        
        /// <summary>
        /// Written as &lt;autoWorkInterval&gt;true&lt;/autoWorkInterval&gt; or with false only
        /// while AutoWorkIntervalSpecified is true; with AutoWorkInterval = true and the flag
        /// false, nothing is written and a round trip reads back false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("autoWorkInterval")]
        public bool AutoWorkInterval
        {
            get
            {
                return this.autoWorkIntervalField;
            }
            set
            {            
                // Stores the value without touching AutoWorkIntervalSpecified; set that flag as
                // well, or the change never reaches the XML.
                this.autoWorkIntervalField = value;
            }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of the document; XmlSerializer pairs it with
        /// AutoWorkInterval through the Specified suffix, uses it to gate that element, and sets it
        /// true after reading one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("autoWorkIntervalSpecified")]
        public bool AutoWorkIntervalSpecified
        {
            get
            {
                return this.autoWorkIntervalSpecifiedField;
            }
            set
            {
                this.autoWorkIntervalSpecifiedField = value;
            }
        }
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
        /// <summary>
        /// PrivateDataInAck and PrivateData are separate elements with separate presence flags, so
        /// stating one says nothing about the other.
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
        [System.Xml.Serialization.XmlElementAttribute("groupDeviceAllowedInReq")]
        public bool GroupDeviceAllowedInReq
        {
            get
            {
                return this.groupDeviceAllowedInReqField;
            }
            set
            {
                this.groupDeviceAllowedInReqField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("groupDeviceAllowedInReqSpecified")]
        public bool GroupDeviceAllowedInReqSpecified
        {
            get
            {
                return this.groupDeviceAllowedInReqSpecifiedField;
            }
            set
            {
                this.groupDeviceAllowedInReqSpecifiedField = value;
            }
        }
        /// <summary>
        /// The element name starts with a lower-case a (aCDDeviceAllowedInReq) while the property
        /// starts with ACD; code uses the property name, but the XML must match the element name
        /// exactly.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("aCDDeviceAllowedInReq")]
        public bool ACDDeviceAllowedInReq
        {
            get
            {
                return this.aCDDeviceAllowedInReqField;
            }
            set
            {
                this.aCDDeviceAllowedInReqField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("aCDDeviceAllowedInReqSpecified")]
        public bool ACDDeviceAllowedInReqSpecified
        {
            get
            {
                return this.aCDDeviceAllowedInReqSpecifiedField;
            }
            set
            {
                // Setting this to false after a value was read makes XmlSerializer drop
                // <aCDDeviceAllowedInReq> on the next write, even though ACDDeviceAllowedInReq
                // still holds the value.
                this.aCDDeviceAllowedInReqSpecifiedField = value;
            }
        }
    }
}
