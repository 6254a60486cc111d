/*
 * Describes one property of an XML node: its qualified name, whether it is written as an attribute
 * or as a child element, and a factory for its default value. Initialize creates the property on a
 * parent node with that default. The indexer and the Get/Set helpers later find it again by the
 * index from GetPropertyIndex. The namespace prefix comes from the XmlNamespaceService in the
 * given XmlProcessContext, so namespaces should be registered there before Initialize runs.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public class XmlProperty : IEquatable<XmlProperty>
    {
        public PFXmlName Name { get; private set; }
        public XmlNodeFormat XmlFormat { get; private set; }
        /// <summary>
        /// Called with the new attribute or element and the context. For attributes its result is
        /// turned into text; for elements it supplies child nodes.
        /// </summary>
        public Func<XmlNode, XmlProcessContext, object> GetDefaultValue { get; private set; }

        public XmlNode this[XmlNode parent]
        {
            get
            {
                // Attributes must match both the property index and the namespace URI, while
                // elements are matched on local name alone. DefaultIfEmpty(null) plus the null
                // filter makes an empty collection yield null. Two matches make SingleOrDefault
                // throw InvalidOperationException.
                if (XmlFormat.HasFlag(XmlNodeFormat.Attribute))
                {
                    return parent.Attributes.OfType<XmlAttribute>()
                        .DefaultIfEmpty(null)
                        .SingleOrDefault(att => att != null && att.LocalName == GetPropertyIndex(parent) && att.NamespaceURI == this.Name.NamespaceUri);
                }
                else
                {
                    return parent.ChildNodes.OfType<XmlNode>()
                    .DefaultIfEmpty(null)
                    .SingleOrDefault(n => n != null && n.LocalName == GetPropertyIndex(parent));
                }
            }
        }

        private XmlProperty(string name, string nameSpace, XmlNodeFormat format, Func<XmlNode, XmlProcessContext, object> getDefaultValue)
        {
            this.Name = new PFXmlName(name, nameSpace);
            this.XmlFormat = format;
            this.GetDefaultValue = getDefaultValue;
        }

        public void Initialize(XmlNode parent, XmlProcessContext context)
        {
            String propertyIndex = this.GetPropertyIndex(parent);
            // An attribute property is created with its default text, and a null default throws
            // when ToString is called. Append replaces any attribute of the same name already on
            // the parent.
            if (this.XmlFormat.HasFlag(XmlNodeFormat.Attribute))
            {
                XmlAttribute attribute = GenerateAsAttribute(parent, context);
                attribute.Value = GetDefaultValue(attribute, context).ToString();
                parent.Attributes.Append(attribute);
            }
            else
            {
                XmlElement element = GenerateAsElement(parent, context);
                // The default may be one XmlNode or a sequence of them, each belonging to the
                // parent's document. Any other value, including a string, leaves the element
                // empty.
                object elementValue = GetDefaultValue(element, context);
                if (elementValue is XmlNode)
                {
                    element.AppendChild(elementValue as XmlNode);
                }
                else if (elementValue is IEnumerable<XmlNode>)
                {
                    foreach (XmlNode child in (elementValue as IEnumerable<XmlNode>))
                    {
                        element.AppendChild(child);
                    }
                }

                // Prepending puts the element first among the parent's children. Initializing
                // properties A and then B leaves B before A.
                parent.PrependChild(element);
            }
        }

        protected XmlAttribute GenerateAsAttribute(XmlNode parent, XmlProcessContext context)
        {
            // LookupPrefix gives null for an unregistered URI and an empty string for the default
            // namespace. In either case the attribute is created with no prefix and no namespace.
            String prefix = context.GetService<XmlNamespaceService>()[parent.OwnerDocument].LookupPrefix(this.Name.NamespaceUri);
            if (String.IsNullOrEmpty(prefix))
            {
                return parent.OwnerDocument.CreateAttribute(this.Name.LocalName);
            }

            return parent.OwnerDocument.CreateAttribute(prefix, this.Name.LocalName, this.Name.NamespaceUri);
        }

        protected XmlElement GenerateAsElement(XmlNode parent, XmlProcessContext context)
        {
            // A parent-qualified element takes the parent's prefix and namespace, not the
            // property's own namespace. It is named parent.property, as GetPropertyIndex computes.
            if (this.XmlFormat.HasFlag(XmlNodeFormat.ParentQualifiedElement))
            {
                return parent.OwnerDocument.CreateElement(parent.Prefix, String.Format("{0}.{1}", parent.LocalName, this.Name.LocalName), parent.NamespaceURI);
            }
            else
            {
                String prefix = context.GetService<XmlNamespaceService>()[parent.OwnerDocument].LookupPrefix(this.Name.NamespaceUri);
                return parent.OwnerDocument.CreateElement(prefix, this.Name.LocalName, this.Name.NamespaceUri);
            }
        }

        public String GetPropertyIndex(XmlNode parent)
        {
            // For a parent "Menu" and a property "Prompts", a parent-qualified index is
            // "Menu.Prompts"; otherwise it is just "Prompts".
            if (this.XmlFormat.HasFlag(XmlNodeFormat.ParentQualifiedElement))
            {
                return String.Format("{0}.{1}", parent.LocalName, this.Name.LocalName);
            }
            else
            {
                return this.Name.LocalName;
            }
        }

        protected String GetXml(XmlNode parent)
        {
            String index = this.GetPropertyIndex(parent);
            if (this.XmlFormat.HasFlag(XmlNodeFormat.Attribute))
            {
                // Looks the attribute up by its plain name first, then by local name and
                // namespace. If neither exists, the call throws NullReferenceException.
                return (parent.Attributes[index] ?? parent.Attributes[index, this.Name.NamespaceUri]).InnerXml;
            }
            else
            {
                // Elements are matched by local name here, so a prefixed element is found by its
                // index as well.
                return parent.ChildNodes.OfType<XmlNode>()
                    .DefaultIfEmpty(null)
                    .SingleOrDefault(n => n != null && n.LocalName == index).InnerXml;
            }
        }

        protected void SetXml(XmlNode parent, String value)
        {
            // Uses the same lookup as GetXml. For elements, the text is parsed as markup when
            // assigned to InnerXml, so it must be well-formed XML.
            String index = this.GetPropertyIndex(parent);
            if (this.XmlFormat.HasFlag(XmlNodeFormat.Attribute))
            {
                (parent.Attributes[index] ?? parent.Attributes[index, this.Name.NamespaceUri]).Value = value;
            }
            else
            {
                parent.ChildNodes.OfType<XmlNode>()
                    .DefaultIfEmpty(null)
                    .SingleOrDefault(n => n != null && n.LocalName == index).InnerXml = value;
            }
        }

        protected XmlNode GetNode(XmlNode parent)
        {
            string index = this.GetPropertyIndex(parent);
            // Only element properties hold a node. The result is the property element's first
            // child, or null when the element is missing or has no children.
            if (this.XmlFormat.HasFlag(XmlNodeFormat.Element))
            {
                XmlNode c = parent.ChildNodes.OfType<XmlNode>()
                    .DefaultIfEmpty(null)
                        .SingleOrDefault(n => n != null && n.LocalName == index);
                return c == null ? null : c.FirstChild;
            }
            return null;
        }

        protected void SetNode(XmlNode parent, XmlNode value)
        {
            string index = this.GetPropertyIndex(parent);
            // Replaces the property element's first child, so the element must already exist with
            // at least one child. Attribute properties are left unchanged.
            if (this.XmlFormat.HasFlag(XmlNodeFormat.Element))
            {
                XmlNode c = parent.ChildNodes.OfType<XmlNode>()
                    .DefaultIfEmpty(null)
                        .SingleOrDefault(n => n != null && n.LocalName == index);
                c.ReplaceChild(value, c.FirstChild);
            }
            return;
        }

        public static XmlProperty Generate(String name, String nameSpace, Func<XmlNode, XmlProcessContext, object> getDefaultValue, XmlNodeFormat format)
        {
            return new XmlProperty(name, nameSpace, format, getDefaultValue);
        }

        public static XmlProperty Generate(String name, String nameSpace, String defaultValue, XmlNodeFormat format)
        {
            // A string default is wrapped in a factory that ignores its arguments and returns the
            // same text each time.
            return XmlProperty.Generate(name, nameSpace, (property, context) => defaultValue, format);
        }

        public static XmlProperty Generate(String name, String nameSpace, Func<XmlNode, XmlProcessContext, object> getDefaultValue)
        {
            // Leaving out the format makes the property an attribute; leaving out the namespace
            // gives it the empty namespace.
            return XmlProperty.Generate(name, nameSpace, getDefaultValue, XmlNodeFormat.Attribute);
        }

        public static XmlProperty Generate(String name, String nameSpace, String defaultValue)
        {
            return XmlProperty.Generate(name, nameSpace, defaultValue, XmlNodeFormat.Attribute);
        }

        public static XmlProperty Generate(String name, Func<XmlNode, XmlProcessContext, object> getDefaultValue, XmlNodeFormat format)
        {
            return new XmlProperty(name, String.Empty, format, getDefaultValue);
        }

        public static XmlProperty Generate(String name, String defaultValue, XmlNodeFormat format)
        {
            return XmlProperty.Generate(name, String.Empty, (property, context) => defaultValue, format);
        }

        public static XmlProperty Generate(String name, Func<XmlNode, XmlProcessContext, object> getDefaultValue)
        {
            return XmlProperty.Generate(name, String.Empty, getDefaultValue, XmlNodeFormat.Attribute);
        }

        public static XmlProperty Generate(String name, String defaultValue)
        {
            return XmlProperty.Generate(name, String.Empty, defaultValue, XmlNodeFormat.Attribute);
        }

        /// <summary>
        /// An attribute property whose default is the empty string.
        /// </summary>
        public static XmlProperty Generate(String name)
        {
            return XmlProperty.Generate(name, String.Empty);
        }

        public static XmlSchemaType GetSchemaType(XmlQualifiedName typeName)
        {
            // The simple type is named after the qualified name's local part and restricts a base
            // type with that same qualified name.
            return new XmlSchemaSimpleType()
            {
                Name = typeName.Name,
                Content = new XmlSchemaSimpleTypeRestriction()
                {
                    BaseTypeName = typeName
                }
            };
        }

        public static XmlSchemaType GetSchemaType(String name, String nameSpace)
        {
            return XmlProperty.GetSchemaType(new XmlQualifiedName(name, nameSpace));
        }

        public static XmlSchemaType GetSchemaType(Type source)
        {
            // Uses the CLR type's Name and Namespace, so typeof(Int32) yields a type named "Int32"
            // in namespace "System".
            return XmlProperty.GetSchemaType(source.Name, source.Namespace);
        }

        public static XmlSchemaType GetSchemaType<T>()
        {
            return XmlProperty.GetSchemaType(typeof(T));
        }

        public static IEnumerable<XmlProperty> GetStaticXmlProperties<S>(S instance) where S : PFXmlSchema
        {
            // Returns only public static XmlProperty fields declared directly on S, not inherited
            // ones. S is the compile-time type, so a derived instance passed as its base yields
            // the base's fields. The instance argument has no effect because the fields are
            // static.
            return typeof(S).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(f => f.FieldType == typeof(XmlProperty) && f.DeclaringType == typeof(S))
                .Select(fi => fi.GetValue(instance) as XmlProperty);
        }

        /// <summary>
        /// Two properties are equal when they are the same object or when their names match under
        /// PFXmlName's ==, which compares local name and namespace exactly. Format and default
        /// value are not compared.
        /// </summary>
        public bool Equals(XmlProperty other)
        {
            if (this == other)
                return true;

            if (this.Name == other.Name)
                return true;

            return false;
        }
    }
}
