namespace Elderix.PlatformGateway.CSTA {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ProgressIndicator")]
    public class ProgressIndicator : EntityBase<ProgressIndicator> {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("progressLocation")]
        public ProgressIndicatorProgressLocation ProgressLocation { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("progressDescription")]
        public ProgressIndicatorProgressDescription ProgressDescription { get; set; }
    }
}
