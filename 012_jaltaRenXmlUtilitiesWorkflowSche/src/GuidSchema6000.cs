/*
 * Matches 6.X Guid elements in the System CLR namespace that are written with any prefix other
 * than "sys".
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("6.X")]
    [PFXmlName("Guid", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("clr-namespace:System;assembly=mscorlib")]
    public class GuidSchema6000 : PFXmlSchema
    {
        public override bool IsMatch(XmlNode node)
        {
            // Only the text before the first comma is compared, case-insensitively. A namespace
            // with extra comma-separated parts still matches, and the "sys" exclusion leaves those
            // nodes to GuidSchema7000.
            if (XmlName.LocalName == node.LocalName
                && node.NamespaceURI.Split(',').First().Equals(XmlName.NamespaceUri, StringComparison.OrdinalIgnoreCase)
                && node.Prefix != "sys")
                return true;
            return false;
        }

        public GuidSchema6000() { Add<GuidSchema6000>(); }
    }
}
