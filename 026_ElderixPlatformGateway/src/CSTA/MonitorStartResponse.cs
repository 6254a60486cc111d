namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Confirmation of MonitorStart request, returns all parameters associated with the monitored device of call.
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class MonitorStartResponse : EntityBase<MonitorStartResponse>
    {
        [XmlElement("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }

        [XmlElement("actualMonitorFilter")]
        public MonitorFilter ActualMonitorFilter { get; set; }

        [XmlElement("actualMonitorMediaClass")]
        public MonitorMediaClass ActualMonitorMediaClass { get; set; }

        [XmlElement("monitorExistingCalls")]
        public bool MonitorExistingCalls { get; set; }

        [XmlIgnore()]
        [XmlElement("monitorExistingCallsSpecified")]
        public bool MonitorExistingCallsSpecified { get; set; }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public MonitorStartResponse() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
            this.ActualMonitorMediaClass = new MonitorMediaClass();
            this.ActualMonitorFilter = new MonitorFilter();
        }
    }
}
