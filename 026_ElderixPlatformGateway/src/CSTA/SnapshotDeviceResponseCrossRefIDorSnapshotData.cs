namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SnapshotDeviceResponseCrossRefIDorSnapshotData")]
    public class SnapshotDeviceResponseCrossRefIDorSnapshotData : EntityBase<SnapshotDeviceResponseCrossRefIDorSnapshotData>
    {
        [XmlElement("serviceCrossRefID", typeof(string))]
        [XmlElement("snapshotData", typeof(SnapshotDeviceDataList))]
        public object Item { get; set; }
    }
}
