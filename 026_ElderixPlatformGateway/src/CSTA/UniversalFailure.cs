namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ErrorValue))]
    public class UniversalFailure : global::Elderix.PlatformGateway.CSTA.EntityBase<UniversalFailure> {
        
        [System.Xml.Serialization.XmlElementAttribute("operation", typeof(OperationErrors))]
        [System.Xml.Serialization.XmlElementAttribute("performanceManagement", typeof(PerformanceManagementErrors))]
        [System.Xml.Serialization.XmlElementAttribute("privateData", typeof(PrivateDataInfoErrors))]
        [System.Xml.Serialization.XmlElementAttribute("privateErrorCode", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("security", typeof(SecurityErrors))]
        [System.Xml.Serialization.XmlElementAttribute("stateIncompatibility", typeof(StateIncompatibilityErrors))]
        [System.Xml.Serialization.XmlElementAttribute("subscribedResourceAvailability", typeof(SubscribedResourceAvailabilityErrors))]
        [System.Xml.Serialization.XmlElementAttribute("systemResourceAvailibility", typeof(SystemResourceAvailabilityErrors))]
        [System.Xml.Serialization.XmlElementAttribute("unspecified", typeof(Empty))]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ErrorValue : UniversalFailure {
    }
}
