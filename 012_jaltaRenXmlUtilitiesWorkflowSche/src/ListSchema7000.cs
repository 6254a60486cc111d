/*
 * Describes a 7.X-8.X generic List element in System.Collections.Generic, with a TypeArguments
 * attribute set from the converted array type. It copies children like BindingListSchema7000 but
 * has no flag properties. ArrayToList turns an array node into a List that holds the same
 * children.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("List", "clr-namespace:System.Collections.Generic;assembly=mscorlib")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("scg", "clr-namespace:System.Collections.Generic;assembly=mscorlib")]
    public class ListSchema7000 : PFXmlSchema
    {
        public static XmlProperty TypeArguments = XmlProperty.Generate("TypeArguments", XamlConstants.Namespace, XamlConstants.Null, XmlNodeFormat.Attribute);

        public ListSchema7000() { Add<ListSchema7000>(); }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            foreach(var child in original.ChildNodes.OfType<XmlNode>())
            {
                // Each child is deep-imported into the current document first, then appended after
                // any existing children of converted.
                converted.AppendChild(context.CurrentDocument.ImportNode(child, true));
            }
        }

        public XmlNode GenerateNode(string type, XmlDocument root, XmlConversionContext context)
        {
            // With the as-cast, TypeArguments is set only if the base GenerateNode returns an
            // element.
            var node = GenerateNode(root, context) as XmlElement;
            TypeArguments[node].Value = type;
            return node;
        }

        public static XmlNode ArrayToList(XmlNode arrayNode, ArraySchema6000 arraySchema, XmlConversionContext context)
        {
            var schema = GetInstance<ListSchema7000>();
            // The type text from ArraySchema7000 becomes the list's TypeArguments value.
            var conversion = ArraySchema7000.GetConvertedArrayType(arrayNode, context);
            var listNode = schema.GenerateNode(conversion, context.CurrentDocument, context);
            // Every child node is copied, whitespace and comments included, and in the array's
            // order.
            foreach (var item in arrayNode.ChildNodes.OfType<XmlNode>())
            {
                listNode.AppendChild(context.CurrentDocument.ImportNode(item, true));
            }
            return listNode;
        }
    }
}
