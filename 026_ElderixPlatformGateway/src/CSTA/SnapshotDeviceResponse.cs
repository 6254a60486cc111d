namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Gives the snapshot of the device in response to the snapshotDevice service
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class SnapshotDeviceResponse : EntityBase<SnapshotDeviceResponse>
    {
        [XmlElement("crossRefIDorSnapshotData")]
        public SnapshotDeviceResponseCrossRefIDorSnapshotData CrossRefIDorSnapshotData { get; set; }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public SnapshotDeviceResponse() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
            this.CrossRefIDorSnapshotData = new SnapshotDeviceResponseCrossRefIDorSnapshotData();
        }
    }
}
