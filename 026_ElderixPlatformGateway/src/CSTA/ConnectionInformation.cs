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
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("ConnectionInformation")]
    public class ConnectionInformation : EntityBase<ConnectionInformation>
    {
        [DefaultValue(typeof(long), "1")]
        [XmlElement("numberOfChannels")]
        public long NumberOfChannels { get; set; }

        [XmlElement("mediaSessionInfo")]
        public string MediaSessionInfo { get; set; }

        public ConnectionInformation() :
                base()
        {
            this.NumberOfChannels = 1;
        }

        private ConnectionInformationFlowDirection? _flowDirection;

        [XmlElement("flowDirection")]
        public ConnectionInformationFlowDirection FlowDirection
        {
            get
            {
                if ((this._flowDirection.HasValue))
                {
                    return this._flowDirection.Value;
                }
                else
                {
                    return ConnectionInformationFlowDirection.transmit;
                }
            }
            set
            {
                this._flowDirection = value;
            }
        }

        [XmlIgnore()]
        [XmlElement("flowDirectionSpecified")]
        public bool FlowDirectionSpecified
        {
            get
            {
                return this._flowDirection.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._flowDirection = null;
                }
            }
        }
    }
}
