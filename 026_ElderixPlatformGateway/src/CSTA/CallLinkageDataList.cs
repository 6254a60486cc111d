namespace Elderix.PlatformGateway.CSTA {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallLinkageDataList")]
    public class CallLinkageDataList : EntityBase<CallLinkageDataList> {
        
        /// <remarks/>
        public CallLinkageDataList() {
            this.NewCallLinkageData = new CallLinkageData();
            this.OldCallLinkageData = new CallLinkageData();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("newCallLinkageData")]
        public CallLinkageData NewCallLinkageData {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("oldCallLinkageData")]
        public CallLinkageData OldCallLinkageData {
            get;
            set;
        }
    }
}
