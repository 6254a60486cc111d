/*
 * Describes one workflow XML element type and builds elements of that type, including by
 * converting an existing element. Each subclass carries attributes giving its element name, the
 * namespaces it needs and its version range, and these are read by reflection. Subclasses record
 * in the instance's property collection which properties each schema type adds, removes or
 * rewrites. Convert builds a fresh element with GenerateNode, then lets the collection apply
 * removals and rewrites against the original node. PreProcess, ChildrenToProcess,
 * RefreshUniqueIdentifiers and UpdateReferences are per-node hooks that use services taken from
 * the processing context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    [PFXmlVersion("6.0.0.0")]
    [PFXmlName("Activity", "http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    public abstract class PFXmlSchema
    {
        /// <summary>
        /// Filled on the first read of XmlSupportedVersions and kept after that; XmlName and
        /// XmlRequiredNamespaces reflect again on every access instead.
        /// </summary>
        private PFXmlVersion mXmlSupportedVersions;
        /// <summary>
        /// Holds, keyed by schema type, the properties each type adds, removes or updates; the
        /// effective set for a type is rebuilt from these entries on each lookup.
        /// </summary>
        protected XmlPropertyCollection mXmlProperties;

        public PFXmlName XmlName
        {
            get
            {
                // Only attributes declared on the runtime type itself are read, because inherit is
                // false; a type without the attribute yields null rather than throwing.
                return GetType().GetCustomAttributes(typeof(PFXmlName), false).OfType<PFXmlName>().DefaultIfEmpty(null).SingleOrDefault();
            }
        }

        public IEnumerable<PFXmlNamespace> XmlRequiredNamespaces
        {
            get
            {
                return GetType().GetCustomAttributes(typeof(PFXmlNamespace), false).OfType<PFXmlNamespace>();
            }
        }

        public PFXmlVersion XmlSupportedVersions
        {
            get
            {
                if (mXmlSupportedVersions == null)
                    mXmlSupportedVersions = GetType().GetCustomAttributes(typeof(PFXmlVersion), false).OfType<PFXmlVersion>().DefaultIfEmpty(null).SingleOrDefault();

                return mXmlSupportedVersions;
            }
        }

        /// <summary>
        /// Needs XmlSupportedVersions to be non-null, so the runtime type must carry its own
        /// version attribute.
        /// </summary>
        public Version XmlLatestVersion { get { return XmlSupportedVersions.EndsAt; } }

        public XmlProperty this[string propertyName]
        {
            get
            {
                // Builds the effective property set for this instance's runtime type, then looks
                // the name up in it; a name not in that set makes the dictionary indexer throw
                // KeyNotFoundException.
                return mXmlProperties[this][propertyName];
            }
        }

        public PFXmlNamespace this[PFXmlName name]
        {
            get
            {
                // Finds the required namespace whose URI equals the given name's URI. With no
                // namespace attributes, DefaultIfEmpty yields a single null that the predicate
                // rejects, so the result is null; two entries with the same URI make
                // SingleOrDefault throw.
                return XmlRequiredNamespaces.DefaultIfEmpty(null).SingleOrDefault(rns => rns != null && rns.NamespaceUri == name.NamespaceUri);
            }
        }

        public PFXmlSchema()
        {
            mXmlProperties = new XmlPropertyCollection();
        }

        /// <summary>
        /// Records each property as added by schema type S, not by this instance's runtime type;
        /// names already recorded for S are skipped by AddNew.
        /// </summary>
        public void Add<S>(IEnumerable<XmlProperty> properties) where S : PFXmlSchema
        {
            foreach (var xp in properties)
                mXmlProperties.AddNew(typeof(S), xp);
        }

        public void Add<S>() where S : PFXmlSchema
        {
            // Does nothing when this instance is not an S.
            if (this is S)
                Add<S>(XmlProperty.GetStaticXmlProperties(this as S));
        }

        /// <summary>
        /// Each name must exist in the effective set of S's base type, so that type's additions
        /// have to be registered before this is called.
        /// </summary>
        public void Remove<S>(IEnumerable<XmlProperty> properties) where S : PFXmlSchema
        {
            foreach (var xp in properties)
                mXmlProperties.RemoveOld(typeof(S), new XmlProperty[] { xp });
        }

        public void Remove<S>(params XmlProperty[] properties) where S : PFXmlSchema
        {
            Remove<S>(properties.ToList());
        }

        /// <summary>
        /// Registers how one property of S is recomputed during Convert: the function receives the
        /// original node, the newly generated node and the context. Only the first registration per
        /// property name is kept, and the overloads below all adapt simpler delegates to this form.
        /// </summary>
        public void Update<S>(XmlProperty updated, Func<XmlNode, XmlNode, XmlConversionContext, object> update) where S : PFXmlSchema
        {
            mXmlProperties.Update(typeof(S), updated, update);
        }
        
        public void Update<S>(XmlProperty updated, string newValue) where S : PFXmlSchema
        {
            Update<S>(updated, (o, u, context) => newValue);
        }

        public void Update<S>(XmlProperty updated, Func<XmlConversionContext, string> getNewValue) where S : PFXmlSchema
        {
            Update<S>(updated, (o, u, context) => getNewValue(context));
        }

        public void Update<S>(XmlProperty updated, Func<XmlConversionContext, XmlNode> getNewValue) where S : PFXmlSchema
        {
            // The node's OuterXml is passed on as a string, so Convert writes it as attribute text
            // or element InnerXml rather than importing the node.
            Update<S>(updated, (o, u, context) => getNewValue(context).OuterXml );
        }

        public void Update<S>(XmlProperty updated, XmlProperty old, Func<string, XmlConversionContext, string> transform) where S : PFXmlSchema
        {
            // A property missing from the original node hands the transform an empty string
            // instead of null.
            Update<S>(updated, (o, u, context) => transform(old[o] != null ? old[o].Value : String.Empty, context));            
        }

        public void Update<S>(XmlProperty updated, XmlProperty old, Func<XmlNode, XmlConversionContext, XmlNode> transform) where S : PFXmlSchema
        {
            Update<S>(updated, (o, u, context) => transform(old[o], context));
        }

        public void Update<S>(XmlProperty updated, XmlProperty old, Func<XmlNode, XmlNode, XmlConversionContext, object> transform) where S : PFXmlSchema
        {
            // Gives the transform the old property's node in the original element and the updated
            // property's node in the generated element.
            Update<S>(updated, (o, u, context) => transform(old[o], updated[u], context));
        }
        
        public virtual bool IsMatch( XmlNode node )
        {
            return XmlName.IsMatch(node);
        }

        public virtual XmlNode Convert(XmlNode toConvert, XmlConversionContext context)
        {
            XmlNode result = null;

            // The element is created in the context's current document, so the result belongs to
            // that document, not to the document of toConvert.
            result = GenerateNode(context.CurrentDocument, context);
            // Drops children of properties removed by this type and applies the registered
            // rewrites, reading their inputs from toConvert.
            mXmlProperties.Convert(toConvert, result, this, context);

            return result;
        }

        public virtual XmlNode GenerateNode(XmlDocument root, XmlProcessContext context)
        {
            XmlNode result = null;

            var properties = mXmlProperties[this];
            var namespaceManager = context.GetService<XmlNamespaceService>();

            // Namespaces are registered with the document before the prefix lookups below, which
            // depend on them.
            namespaceManager.RegisterNamespaces(XmlRequiredNamespaces, root);

            result = root.CreateElement(namespaceManager[root].LookupPrefix(XmlName.NamespaceUri), XmlName.LocalName, XmlName.NamespaceUri);
            foreach (var xmlns in XmlRequiredNamespaces)
            {
                string prefix = namespaceManager[root].LookupPrefix(xmlns.NamespaceUri);
                // A namespace with no prefix in the document becomes the default namespace of the
                // new element.
                if (string.IsNullOrEmpty(prefix))
                    (result as XmlElement).SetAttribute("xmlns", xmlns.NamespaceUri);
                else
                    (result as XmlElement).SetAttribute(String.Format("xmlns:{0}", prefix), xmlns.NamespaceUri);
            }

            // Each effective property, including those inherited through ancestor types,
            // initializes itself on the new element.
            foreach( var property in properties.Values )
                property.Initialize(result, context);

            return result;
        }

        public virtual void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // Runs only for schemas derived from another schema; the base schema's registered
            // instance is fetched to learn its element name.
            if (GetType().BaseType != typeof(PFXmlSchema))
            {
                PFXmlSchema originalSchema = GetInstance(GetType().BaseType);
                // Imports deep copies of the original's children, skipping property elements of
                // the base type; for example, with a base element named Sequence, a child
                // Sequence.Variables is skipped while any other child is copied with its subtree.
                foreach (var child in original.ChildNodes.OfType<XmlNode>().Where(n => n != null && !n.LocalName.StartsWith(String.Format("{0}.", originalSchema.XmlName.LocalName))))
                    converted.AppendChild(converted.OwnerDocument.ImportNode(child, true));
            }
        }

        public virtual IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Children whose local name ends in ".ChangedProperties" are left out of further
            // processing.
            return converted.ChildNodes.OfType<XmlNode>().Where(n => !n.LocalName.EndsWith(".ChangedProperties"));
        }

        public virtual void RefreshUniqueIdentifiers(XmlNode toRefresh, XmlProcessContext context)
        {
            var referenceManager = context.GetService<XmlReferenceManagerService>();
            // Only properties flagged UniqueIdentifier are rewritten, each with the identifier the
            // reference manager derives for this document from the old value.
            foreach (var p in mXmlProperties[this].Values.Where(p => p.XmlFormat.HasFlag(XmlNodeFormat.UniqueIdentifier)) )
                p[toRefresh].Value = referenceManager.RefreshIdentifier(toRefresh.OwnerDocument, p[toRefresh].Value);
        }

        public virtual void UpdateReferences(XmlNode toUpdate, XmlProcessContext context)
        {
            var referenceManager = context.GetService<XmlReferenceManagerService>();
            // Each property flagged Reference gets the value the reference manager maps its
            // current value to within this document.
            foreach( var p in mXmlProperties[this].Values.Where(p => p.XmlFormat.HasFlag(XmlNodeFormat.Reference)) )
                p[toUpdate].Value = referenceManager.UpdateReference(toUpdate.OwnerDocument, p[toUpdate].Value);
        }

        public static S GetInstance<S>() where S : PFXmlSchema
        {
            // Requires a public parameterless constructor, otherwise GetConstructor returns null
            // and Invoke throws. Each call builds a new instance, unlike GetInstance(Type), which
            // returns the registered one.
            return typeof(S).GetConstructor(Type.EmptyTypes).Invoke(null) as S;
        }

        public static PFXmlSchema GetInstance(Type schemaType)
        {
            // A type not in the registry yields null.
            if (WorkflowXmlServices.Schemas.All.ContainsKey(schemaType))
                return WorkflowXmlServices.Schemas.All[schemaType];

            return null;
        }

        public override bool Equals(object obj)
        {
            // Defers to the == operator so that both comparisons agree.
            if (obj is PFXmlSchema)
                return this == obj as PFXmlSchema;

            return base.Equals(obj);
        }

        /// <summary>
        /// Two schemas are equal when their latest versions, element names and the required
        /// namespaces matching those names are equal, so two distinct instances of one subclass
        /// compare equal. The casts to object keep the null checks from recursing into this
        /// operator.
        /// </summary>
        public static bool operator ==(PFXmlSchema a, PFXmlSchema b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if (((object)a != null) && ((object)b != null))
                return (a.XmlLatestVersion == b.XmlLatestVersion) && (a.XmlName == b.XmlName) && (a[a.XmlName] == b[b.XmlName]);
            
            if( ((object)a == null) && ((object)b == null))
                return true;

            return false;
        }

        public static bool operator !=(PFXmlSchema a, PFXmlSchema b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Same comparison as the == operator, but without null handling for other.
        /// </summary>
        protected bool Equals(PFXmlSchema other)
        {
            return (XmlLatestVersion == other.XmlLatestVersion) && (XmlName == other.XmlName) && (this[XmlName] == other[other.XmlName]);
        }

        public override int GetHashCode()
        {
            // Uses the same three parts as equality, so schemas that compare equal hash the same;
            // a missing matching namespace contributes zero.
            var ns = this[XmlName];
            return XmlLatestVersion.GetHashCode() ^ XmlName.GetHashCode() ^ (ns != null ? ns.GetHashCode() : 0);
        }
    }
}
