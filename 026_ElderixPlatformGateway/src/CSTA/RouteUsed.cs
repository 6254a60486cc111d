namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    /// <remarks/>
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RouteUsed : EntityBase<RouteUsed>
    {
        /// <remarks/>
        [XmlElement("crossRefIdentifier")]
        public string CrossRefIdentifier { get; set; }

        /// <remarks/>
        [XmlElement("routeRegisterReqID")]
        public string RouteRegisterReqID { get; set; }

        /// <remarks/>
        [XmlElement("routeUsed")]
        public CalledDeviceID Route { get; set; }

        /// <remarks/>
        [XmlElement("callingDevice")]
        public CallingDeviceID CallingDevice { get; set; }

        /// <remarks/>
        [XmlElement("domain")]
        public bool Domain { get; set; }

        /// <remarks/>
        [XmlIgnore]
        [XmlElement("domainSpecified")]
        public bool DomainSpecified { get; set; }

        /// <remarks/>
        [XmlElement("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        /// <remarks/>
        [XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }

        /// <remarks/>
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public RouteUsed()
        {
            Extensions = new CSTACommonArguments();
            this.CallLinkageData = new CallLinkageData();
            this.CorrelatorData = new CorrelatorData();
            CallingDevice = new CallingDeviceID();
            Route = new CalledDeviceID();
        }

    }
}
