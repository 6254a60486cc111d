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
    public class GetAuditoryApparatusInformation : EntityBase<GetAuditoryApparatusInformation>
    {

        /// <remarks/>
        [XmlElement("device")]
        public DeviceID Device { get; set; }

        /// <remarks/>
        [XmlElement("auditoryApparatus")]
        public string AuditorityApparatus { get; set; }

        /// <remarks/>
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        public GetAuditoryApparatusInformation()
        {
            Extensions = new CSTACommonArguments();
            Device = new DeviceID();
        }
    }
}
