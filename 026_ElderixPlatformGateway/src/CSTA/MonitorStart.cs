namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Allow to start monitoring a device or call object.
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class MonitorStart : EntityBase<MonitorStart>
    {
        [XmlElement("monitorObject")]
        public MonitorObject MonitorObject { get; set; }

        [XmlElement("requestedMonitorFilter")]
        public MonitorFilter RequestedMonitorFilter { get; set; }

        [XmlElement("requestedMonitorMediaClass")]
        public MonitorMediaClass RequestedMonitorMediaClass { get; set; }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public MonitorStart() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
            this.RequestedMonitorMediaClass = new MonitorMediaClass();
            this.RequestedMonitorFilter = new MonitorFilter();
            this.MonitorObject = new MonitorObject();
        }

        private MonitorType? _monitorType;

        [XmlElement("monitorType")]
        public MonitorType MonitorType
        {
            get
            {
                if ((this._monitorType.HasValue))
                {
                    return this._monitorType.Value;
                }
                else
                {
                    return MonitorType.call;
                }
            }
            set
            {
                this._monitorType = value;
            }
        }

        [XmlIgnore()]
        [XmlElement("monitorTypeSpecified")]
        public bool MonitorTypeSpecified
        {
            get
            {
                return this._monitorType.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._monitorType = null;
                }
            }
        }
    }
}
