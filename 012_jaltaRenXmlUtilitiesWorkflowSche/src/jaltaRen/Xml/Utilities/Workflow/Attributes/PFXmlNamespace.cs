/*
 * Declares a namespace that a class's XML uses, optionally with a prefix, and a class may carry
 * several. Identity rests on the namespace URI alone: ==, Equals and GetHashCode ignore the
 * prefix. Two declarations of one URI under different prefixes therefore count as equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class PFXmlNamespace : Attribute
    {
        public Tuple<String, String> Value { get; private set; }

        public String Prefix { get { return this.Value.Item1; } }
        public String NamespaceUri { get { return this.Value.Item2; } }

        /// <summary>
        /// Leaves the prefix empty. XmlNamespaceService registers an empty prefix as the default
        /// namespace and writes no xmlns attribute for it.
        /// </summary>
        public PFXmlNamespace(String namspaceUri)
        {
            this.Value = new Tuple<string, string>(String.Empty, namspaceUri);
        }

        public PFXmlNamespace(String prefix, String namespaceUri)
        {
            this.Value = new Tuple<string, string>(prefix, namespaceUri);
        }

        /// <summary>
        /// Null handling matches PFXmlName: two nulls are equal and a single null is not. The URIs
        /// are compared ordinally and case-sensitively.
        /// </summary>
        public static bool operator ==(PFXmlNamespace a, PFXmlNamespace b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if ((object)a != null && (object)b != null)
            {
                return a.NamespaceUri == b.NamespaceUri;
            }

            if ((object)a == null && (object)b == null)
            {
                return true;
            }

            return false;
        }

        public static bool operator !=(PFXmlNamespace a, PFXmlNamespace b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Uses object.Equals on the two strings, which compares their contents, so it agrees with
        /// ==.
        /// </summary>
        protected bool Equals(PFXmlNamespace other)
        {
            return Equals(this.NamespaceUri, other.NamespaceUri);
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

            return Equals((PFXmlNamespace)obj);
        }

        public override int GetHashCode()
        {
            return (this.NamespaceUri ?? string.Empty).GetHashCode();
        }
    }
}
