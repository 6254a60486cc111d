namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StopEventCaps")]
    public class StopEventCaps : EntityBase<StopEventCaps>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("message")]
        public bool Message { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("messageSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MessageSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("length")]
        public bool Length { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lengthSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LengthSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("currentPosition")]
        public bool CurrentPosition { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("currentPositionSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentPositionSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("speed")]
        public bool Speed { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("speedSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpeedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CauseSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServicesPermittedSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateDataSpecified { get; set; }
    }
}
