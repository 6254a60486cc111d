namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MediaAttachmentServices")]
    public class MediaAttachmentServices : EntityBase<MediaAttachmentServices> {
        [System.Xml.Serialization.XmlElementAttribute("attachMediaService")]
        public bool AttachMediaService { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("attachMediaServiceSpecified")]
        [XmlIgnore]
        public bool AttachMediaServiceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("detachMediaService")]
        public bool DetachMediaService { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("detachMediaServiceSpecified")]
        [XmlIgnore]
        public bool DetachMediaServiceSpecified { get; set; }
    }
}
