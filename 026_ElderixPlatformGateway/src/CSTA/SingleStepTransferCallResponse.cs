namespace Elderix.PlatformGateway.CSTA {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SingleStepTransferCallResponse : EntityBase<SingleStepTransferCallResponse> {

        [System.Xml.Serialization.XmlElementAttribute("transferredCall")]
        public ConnectionID TransferredCall { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute("connections")]
        [System.Xml.Serialization.XmlArrayItemAttribute("connectionListItem", IsNullable=false)]
        public List<ConnectionListItem> Connections { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("transferredCallInfo")]
        public ConnectionInformation TransferredCallInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callLinkageDataList")]
        public CallLinkageDataList CallLinkageDataList { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public SingleStepTransferCallResponse() {
            Extensions = new CSTACommonArguments();
            this.CallLinkageDataList = new CallLinkageDataList();
            TransferredCallInfo = new ConnectionInformation();
            Connections = new List<ConnectionListItem>();
            TransferredCall = new ConnectionID();
        }
    }
}
