/*
 * Matches 6.X String elements in the System CLR namespace under any prefix but "sys", leaving the
 * rest to StringSchema7000.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("6.X")]
    [PFXmlName("String", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("clr-namespace:System;assembly=mscorlib")]
    public class StringSchema6000 : PFXmlSchema
    {
        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.LocalName == node.LocalName
                && node.Prefix != "sys"
                && node.NamespaceURI.Split(',').First().Equals(XmlName.NamespaceUri, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;

        }

        public StringSchema6000() { Add<StringSchema6000>(); }

    }
}
