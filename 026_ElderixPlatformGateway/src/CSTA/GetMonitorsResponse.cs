namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Response to GetMonitors request
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class GetMonitorsResponse : EntityBase<GetMonitorsResponse>
    {
        [XmlElement("crossRefIDorRegistrationData")]
        public GetMonitorsResponseCrossRefIDorRegistrationData CrossRefIDorRegistrationData { get; set; }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetMonitorsResponse() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
            this.CrossRefIDorRegistrationData = new GetMonitorsResponseCrossRefIDorRegistrationData();
        }
    }
}
