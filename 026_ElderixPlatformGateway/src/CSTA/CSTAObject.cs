namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Device/Call Identifier
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(MonitorObject))]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("CSTAObject")]
    public class CSTAObject : EntityBase<CSTAObject>
    {
        [XmlElement("callObject", typeof(ConnectionID))]
        [XmlElement("deviceObject", typeof(DeviceID))]
        public object Item { get; set; }
    }
}
