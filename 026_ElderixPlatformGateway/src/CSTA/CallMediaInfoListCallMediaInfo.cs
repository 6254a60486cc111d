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
    [XmlRoot("CallMediaInfoListCallMediaInfo")]
    public class CallMediaInfoListCallMediaInfo : EntityBase<CallMediaInfoListCallMediaInfo>
    {
        [XmlElement("mediaServiceType")]
        public MediaServiceType MediaServiceType { get; set; }

        [XmlElement("mediaServiceVersion")]
        public long MediaServiceVersion { get; set; }

        [XmlIgnore()]
        [XmlElement("mediaServiceVersionSpecified")]
        public bool MediaServiceVersionSpecified { get; set; }

        [XmlElement("mediaServiceInstance")]
        public string MediaServiceInstance { get; set; }

        [XmlElement("mediaStreamID")]
        public string MediaStreamID { get; set; }

        [XmlElement("connectionInformation")]
        public ConnectionInformation ConnectionInformation { get; set; }

        public CallMediaInfoListCallMediaInfo() :
                base()
        {
            this.ConnectionInformation = new ConnectionInformation();
        }
    }
}
