/*
 * Matches 7.X-8.X sys:String elements exactly and converts empty ones to a static String.Empty
 * reference. Non-empty strings go through the base conversion.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Schemas;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("String", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    
    public class StringSchema7000 : StringSchema6000
    {
        public override bool IsMatch(XmlNode node)
        {
            return XmlName.LocalName == node.LocalName
                && node.Prefix == "sys"
                && node.NamespaceURI.Equals(XmlName.NamespaceUri, StringComparison.OrdinalIgnoreCase);
        }
        public StringSchema7000() { Add<StringSchema7000>(); }

        public override XmlNode Convert(XmlNode toConvert, XmlConversionContext context)
        {
            // Null or empty inner text takes the static form; text made only of spaces is not
            // empty and goes through base conversion.
            if (String.IsNullOrEmpty(toConvert.InnerText))
            {
                return GenerateEmptyStringStatic(context.CurrentDocument);
            }
            return base.Convert(toConvert, context);
        }

        public static XmlNode GenerateEmptyStringStatic(XmlDocument owner)
        {
            var node = owner.CreateElement(XamlConstants.Prefix, XamlConstants.StaticKeyword, XamlConstants.Namespace);
            // The Member value uses the sys prefix, so the output document must map sys for it to
            // resolve.
            node.SetAttribute("Member", "sys:String.Empty");

            return node;
        }

        public static XmlNode GenerateEmptyStringInstance(XmlDocument owner)
        {
            var node = owner.CreateElement("sys", "String", "clr-namespace:System;assembly=mscorlib");
            // The content is a single space, not an empty string.
            node.InnerXml = " ";

            return node;
        }
    }
}
