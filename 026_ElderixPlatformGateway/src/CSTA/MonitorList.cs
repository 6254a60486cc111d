namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// List of MonitorListEntry items
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("MonitorList")]
    public class MonitorList : EntityBase<MonitorList>
    {
        [XmlElement("monitorListEntry", ElementName = "monitorListEntry")]
        public List<MonitorListEntry> MonitorListEntry { get; set; }

        public MonitorList()
            : base()
        {
            this.MonitorListEntry = new List<MonitorListEntry>();
        }
    }
}
