namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class RouteReject : global::Elderix.PlatformGateway.CSTA.EntityBase<RouteReject> {

        private System.Nullable<RejectCause> _rejectCause;

        [System.Xml.Serialization.XmlElement("crossRefIdentifier")]
        public string CrossRefIdentifier { get; set; }
        
        [System.Xml.Serialization.XmlElement("routeRegisterReqID")]
        public string RouteRegisterReqID { get; set; }
        
        [System.Xml.Serialization.XmlElement("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public RouteReject() {
            this.Extensions = new CSTACommonArguments();
            this.CorrelatorData = new CorrelatorData();
        }
        
        [System.Xml.Serialization.XmlElement("rejectCause")]
        public RejectCause RejectCause {
            get {
                if ((this._rejectCause.HasValue == true)) {
                    return this._rejectCause.Value;
                }
                else {
                    return RejectCause.busyOverflow;
                }
            }
            set {
                this._rejectCause = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("rejectCauseSpecified")]
        public bool RejectCauseSpecified {
            get {
                return this._rejectCause.HasValue;
            }
            set {
                if ((value == false)) {
                    this._rejectCause = new System.Nullable<RejectCause>();
                }
            }
        }
    }
}
