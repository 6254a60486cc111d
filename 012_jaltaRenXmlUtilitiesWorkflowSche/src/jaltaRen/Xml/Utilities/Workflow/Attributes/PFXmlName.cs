/*
 * Names an XML element or attribute by its local name and namespace URI, and lets code compare
 * that name with nodes and with other names. The two kinds of comparison follow different rules.
 * IsMatch ignores case and accepts any node namespace that begins with the stored one. The ==
 * operator, Equals and GetHashCode compare both parts exactly.
 */
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class PFXmlName : Attribute
    {
        public Tuple<String, String> Value { get; private set; }

        public String LocalName { get { return this.Value.Item1; } }
        public String NamespaceUri { get { return this.Value.Item2; } }

        public PFXmlName(String name, String namespaceUri)
        {
            this.Value = new Tuple<string, string>(name, namespaceUri);
        }

        /// <summary>
        /// The local name must match exactly, but the namespace test lower-cases both sides and
        /// checks only a prefix, so a stored namespace "abc/v" matches a node in "ABC/v2". An empty
        /// stored namespace matches every node namespace.
        /// </summary>
        public bool IsMatch(XmlNode node)
        {
            var nodeXmlNamespace = node.NamespaceURI.ToLowerInvariant();
            var xmlNamespace = this.NamespaceUri.ToLowerInvariant();

            return node.LocalName == this.LocalName && nodeXmlNamespace.StartsWith(xmlNamespace);
        }

        /// <summary>
        /// Two nulls are equal, and a null and a non-null name are not. Otherwise both parts are
        /// compared with ordinal, case-sensitive string equality.
        /// </summary>
        public static bool operator ==(PFXmlName a, PFXmlName b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if ((object)a != null && (object)b != null)
            {
                return a.Value.Item1 == b.Value.Item1 && a.Value.Item2 == b.Value.Item2;
            }

            if ((object)a == null && (object)b == null)
            {
                return true;
            }

            return false;
        }

        public static bool operator !=(PFXmlName a, PFXmlName b)
        {
            return !(a == b);
        }

        protected bool Equals(PFXmlName other)
        {
            return this.Value.Item1 == other.Value.Item1 && this.Value.Item2 == other.Value.Item2;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((PFXmlName)obj);
        }

        public override int GetHashCode()
        {
            return (this.Value.Item1 ?? string.Empty).GetHashCode() ^ (this.Value.Item2 ?? string.Empty).GetHashCode();
        }
    }
}
