namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("LocationInfo")]
    public class LocationInfo : EntityBase<LocationInfo>
    {
        [XmlAnyElement()]
        public List<XmlElement> Any { get; set; }

        public LocationInfo() :
                base()
        {
            this.Any = new List<XmlElement>();
        }
    }
}
