namespace Elderix.PlatformGateway.CSTA
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("MediaEvtsList")]
    public class MediaEvtsList : EntityBase<MediaEvtsList>
    {
        [System.Xml.Serialization.XmlElementAttribute("mediaAttached")]
        public MediaAttachedCaps MediaAttached { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("mediaDetached")]
        public MediaDetachedCaps MediaDetached { get; set; }

        public MediaEvtsList()
        {
            MediaDetached = new MediaDetachedCaps();
            MediaAttached = new MediaAttachedCaps();
        }
    }
}
