namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Specify SnapshotDeviceResponseInfo[] elements
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SnapshotDeviceDataList")]
    public class SnapshotDeviceDataList : EntityBase<SnapshotDeviceDataList>
    {
        [XmlElement("snapshotDeviceResponseInfo", ElementName = "snapshotDeviceResponseInfo")]
        public List<SnapshotDeviceResponseInfo> SnapshotDeviceResponseInfo { get; set; }

        public SnapshotDeviceDataList() :
                base()
        {
            this.SnapshotDeviceResponseInfo = new List<SnapshotDeviceResponseInfo>();
        }
    }
}
