namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Allow to stop monitoring the device or call
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class MonitorStop : EntityBase<MonitorStop>
    {
        [XmlElement("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }


        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public MonitorStop() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
        }
    }
}
