/*
 * Describes an x:Array element from version 6.X, whose Type attribute holds a markup extension
 * such as "{x:Type s:String}". IsMatch accepts only that form, and GetTypeString extracts the
 * inner type name from it.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("6.X")]
    [PFXmlName("Array", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ArraySchema6000 : PFXmlSchema
    {
        /// <summary>
        /// The named group captures everything between "{x:Type " and the closing brace, so
        /// "{x:Type s:String}" yields "s:String". A value not in that form yields an empty string.
        /// </summary>
        public static string GetTypeString(XmlNode array)
        {
            var match = Regex.Match(
                ArraySchema6000.Type[array].Value,
                rgx);

            return match.Groups["typeString"].Value;
        }

        public ArraySchema6000()
        {
            Add<ArraySchema6000>();
        }

        public override bool IsMatch(XmlNode node)
        {
            return XmlName.IsMatch(node) &&
                Regex.IsMatch(node.Attributes["Type"].Value, isMatchRgx);
        }

        private static string isMatchRgx = @"^\{x:Type (([^:]+)?:?(.+))\}$";

        public static XmlProperty Type = XmlProperty.Generate("Type", XamlConstants.Null);

        private static string rgx = @"^\{x:Type (?<typeString>(([^:]+)?:?(.+)))\}$";
        
        
    }
}
