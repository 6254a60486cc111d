namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Specify SnapshotCallResponseInfo[] elements
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SnapshotCallData", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class SnapshotCallDataList : EntityBase<SnapshotCallDataList>
    {
        [XmlElement("snapshotCallResponseInfo", ElementName = "snapshotCallResponseInfo")]
        public List<SnapshotCallResponseInfo> SnapshotCallResponseInfo { get; set; }

        public SnapshotCallDataList()
            : base()
        {
            this.SnapshotCallResponseInfo = new List<SnapshotCallResponseInfo>();
        }
    }
}
