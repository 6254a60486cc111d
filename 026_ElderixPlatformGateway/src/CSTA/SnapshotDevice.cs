namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Takes a snapshot of a specified device to determine its state.
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class SnapshotDevice : EntityBase<SnapshotDevice>
    {
        [XmlElement("snapshotObject")]
        public DeviceID SnapshotObject { get; set; }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public SnapshotDevice() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
            this.SnapshotObject = new DeviceID();
        }
    }
}
