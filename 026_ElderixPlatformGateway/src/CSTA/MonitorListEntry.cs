namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Monitor session info added to Monitor List
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("MonitorListEntry")]
    public class MonitorListEntry : EntityBase<MonitorListEntry>
    {
        [XmlElement("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }

        [XmlElement("monitorObject")]
        public DeviceID MonitorObject { get; set; }

        public MonitorListEntry() :
                base()
        {
            this.MonitorObject = new DeviceID();
        }
    }
}
