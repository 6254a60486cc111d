/*
 * Describes a 7.X-8.X BindingList element in the System.ComponentModel CLR namespace. It carries a
 * TypeArguments attribute and four flag properties. PreProcess copies the source children into the
 * converted node. ArrayToList builds a BindingList from an array node, taking the element type
 * from ArraySchema7000 and setting it through GenerateNode(type, ...).
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("BindingList", "clr-namespace:System.ComponentModel;assembly=System")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sc", "clr-namespace:System.ComponentModel;assembly=System")]
    public class BindingListSchema7000 : PFXmlSchema
    {
        /// <summary>
        /// XamlConstants.Null is only the default; GenerateNode(type, ...) overwrites it with the
        /// real element type.
        /// </summary>
        public static XmlProperty TypeArguments = XmlProperty.Generate("TypeArguments", XamlConstants.Namespace, XamlConstants.Null, XmlNodeFormat.Attribute);
        /// <summary>
        /// true.ToString() yields "True", so all four flags default to that capitalised text.
        /// </summary>
        public static XmlProperty AllowEdit = XmlProperty.Generate("AllowEdit", true.ToString());
        public static XmlProperty AllowNew = XmlProperty.Generate("AllowNew", true.ToString());
        public static XmlProperty AllowRemove = XmlProperty.Generate("AllowRemove", true.ToString());
        public static XmlProperty RaiseListChangedEvents = XmlProperty.Generate("RaiseListChangedEvents", true.ToString());

        public BindingListSchema7000() { Add<BindingListSchema7000>(); }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            foreach (var child in original.ChildNodes.OfType<XmlNode>())
            {
                // Deep ImportNode brings each child, with its subtree, into the current document
                // before it is appended, keeping source order after any existing children.
                converted.AppendChild(context.CurrentDocument.ImportNode(child, true));
            }
        }

        public XmlNode GenerateNode(string type, XmlDocument root, XmlConversionContext context)
        {
            // Because of the as-cast, the base node must be an XmlElement for TypeArguments to be
            // set on it.
            var node = GenerateNode(root, context) as XmlElement;
            TypeArguments[node].Value = type;
            return node;
        }

        public static XmlNode ArrayToList(XmlNode arrayNode, ArraySchema6000 arraySchema, XmlConversionContext context)
        {
            var schema = GetInstance<BindingListSchema7000>();
            var conversion = ArraySchema7000.GetConvertedArrayType(arrayNode, context);
            var listNode = schema.GenerateNode(conversion, context.CurrentDocument, context);
            // OfType<XmlNode> filters nothing, so whitespace and comment children of the array are
            // copied along with the items.
            foreach (var item in arrayNode.ChildNodes.OfType<XmlNode>())
            {
                listNode.AppendChild(context.CurrentDocument.ImportNode(item, true));
            }
            return listNode;
        }
    }
}
