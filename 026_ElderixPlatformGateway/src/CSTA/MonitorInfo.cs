namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Monitor sessions reported in segments for a GetMonitors request.
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class MonitorInfo : EntityBase<MonitorInfo>
    {
        [XmlElement("serviceCrossRefID")]
        public string ServiceCrossRefID { get; set; }

        [XmlElement("segmentID")]
        public long SegmentID { get; set; }

        [XmlIgnore()]
        [XmlElement("segmentIDSpecified")]
        public bool SegmentIDSpecified { get; set; }

        [XmlElement("lastSegment")]
        public bool LastSegment { get; set; }


        [XmlArrayItem("monitorListEntry", IsNullable = false)]
        [XmlArray("monitorList")]
        public List<MonitorListEntry> MonitorList { get; set; }


        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public MonitorInfo() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
            this.MonitorList = new List<MonitorListEntry>();
        }
    }
}
