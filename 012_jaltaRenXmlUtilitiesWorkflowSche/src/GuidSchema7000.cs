/*
 * Matches 7.X-8.X Guid elements only when they use the "sys" prefix and the exact System
 * namespace. This makes its IsMatch disjoint from that of GuidSchema6000.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("Guid", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    public class GuidSchema7000 : GuidSchema6000
    {
        public override bool IsMatch(XmlNode node)
        {
            return XmlName.LocalName == node.LocalName
                && node.NamespaceURI.Equals(XmlName.NamespaceUri, StringComparison.OrdinalIgnoreCase)
                && node.Prefix == "sys";
        }
        /// <summary>
        /// The base constructor runs first, so Add&lt;GuidSchema6000&gt;() is called before
        /// Add&lt;GuidSchema7000&gt;().
        /// </summary>
        public GuidSchema7000() { Add<GuidSchema7000>(); }
    }
}
