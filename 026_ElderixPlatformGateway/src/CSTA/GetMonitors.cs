namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Allows a client to request a list of monitor sessions
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class GetMonitors : EntityBase<GetMonitors>
    {
        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public GetMonitors() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
        }
    }
}
