/*
 * Works out which XML properties each schema type has and applies one type's property changes to a
 * converted element. Entries are recorded per schema type as additions, removals, and updates
 * paired with transform functions. The type indexer replays additions and removals from the oldest
 * ancestor down to the requested type to produce that type's effective set. Convert applies the
 * removal and update entries of the target schema's exact type to a newly generated element.
 * RemoveOld reads its base type's effective set, so the base type's additions must be recorded
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public class XmlPropertyCollection
    {
        /// <summary>
        /// Properties introduced by each schema type, keyed by local name.
        /// </summary>
        private Dictionary<Type, Dictionary<string, XmlProperty>> mAddedInVersion;
        /// <summary>
        /// Properties each type drops, keyed by name and holding the base type's property object.
        /// </summary>
        private Dictionary<Type, Dictionary<string, XmlProperty>> mRemovedInVersion;
        /// <summary>
        /// Each update has its property here and its transform in mUpdatedInVersionTransformations,
        /// under the same type and name.
        /// </summary>
        private Dictionary<Type, Dictionary<string, XmlProperty>> mUpdatedInVersion;
        private Dictionary<Type, Dictionary<string, Func<XmlNode, XmlNode, XmlConversionContext, object>>> mUpdatedInVersionTransformations;

        public IDictionary<string, XmlProperty> this[Type schemaType]
        {
            get
            {
                var properties = new Dictionary<string, XmlProperty>();

                // Replays the oldest ancestor first, and within each type applies removals before
                // additions. For example, if A adds X and Y and B : A removes Y and adds Z, then
                // this[B] gives X and Z. A name added again without an earlier removal makes
                // Dictionary.Add throw ArgumentException; removing an absent name does nothing.
                GetAncestry(schemaType).Reverse().ForEach(version =>
                        {
                            if (mRemovedInVersion.ContainsKey(version))
                                foreach (var xpName in mRemovedInVersion[version].Keys)
                                    properties.Remove(xpName);

                            if (mAddedInVersion.ContainsKey(version))
                                foreach (var xpName in mAddedInVersion[version].Keys)
                                    properties.Add(xpName, mAddedInVersion[version][xpName]);
                        });

                // A new dictionary is built on every call, so changes to it never reach the stored
                // entries.
                return properties;
            }
        }

        public IDictionary<string, XmlProperty> this[PFXmlSchema schema]
        {
            get { return this[schema.GetType()]; }
        }

        public XmlPropertyCollection()
        {
            mAddedInVersion = new Dictionary<Type, Dictionary<string, XmlProperty>>();
            mRemovedInVersion = new Dictionary<Type, Dictionary<string, XmlProperty>>();
            mUpdatedInVersion = new Dictionary<Type, Dictionary<string, XmlProperty>>();
            mUpdatedInVersionTransformations = new Dictionary<Type, Dictionary<string, Func<XmlNode, XmlNode, XmlConversionContext, object>>>();
        }

        public void AddNew(Type schema, XmlProperty property)
        {
            if (!mAddedInVersion.ContainsKey(schema))
                mAddedInVersion.Add(schema, new Dictionary<string, XmlProperty>());

            // The first property registered under a local name wins, and later ones with that name
            // are ignored.
            if (!mAddedInVersion[schema].ContainsKey(property.Name.LocalName))
                mAddedInVersion[schema].Add(property.Name.LocalName, property);
        }

        public void RemoveOld(Type schema, params string[] propertyNames)
        {
            if (!mRemovedInVersion.ContainsKey(schema))
                mRemovedInVersion.Add(schema, new Dictionary<string, XmlProperty>());

            // The dictionary indexer throws KeyNotFoundException for a name the base type lacks,
            // and Add throws for a name this type has already removed.
            var old = this[schema.BaseType];
            foreach (var propertyName in propertyNames)
                mRemovedInVersion[schema].Add(propertyName, old[propertyName]);
        }

        public void RemoveOld(Type schema, params XmlProperty[] properties)
        {
            RemoveOld(schema, properties.Select(xp => xp.Name.LocalName).ToArray());
        }

        public void Update(Type schema, XmlProperty updated, Func<XmlNode, XmlNode, XmlConversionContext, object> update)
        {
            if (!mUpdatedInVersion.ContainsKey(schema))
                mUpdatedInVersion.Add(schema, new Dictionary<string, XmlProperty>());

            // As in AddNew, the first registration for a name is kept, both for the property and
            // for its transform.
            if (!mUpdatedInVersion[schema].ContainsKey(updated.Name.LocalName))
                mUpdatedInVersion[schema].Add(updated.Name.LocalName, updated);

            if (!mUpdatedInVersionTransformations.ContainsKey(schema))
                mUpdatedInVersionTransformations.Add(schema, new Dictionary<string, Func<XmlNode, XmlNode, XmlConversionContext, object>>());

            if (!mUpdatedInVersionTransformations[schema].ContainsKey(updated.Name.LocalName))
                mUpdatedInVersionTransformations[schema].Add(updated.Name.LocalName, update);
        }

        public void Convert(XmlNode oldNode, XmlNode newNode, PFXmlSchema newSchema, XmlConversionContext context)
        {
            Type schemaType = newSchema.GetType();
            // Nothing happens for PFXmlSchema itself, for its direct subclasses, or for a type
            // with no registered updates; in those cases the removal step below is skipped as
            // well.
            if (schemaType != typeof(PFXmlSchema) && schemaType.BaseType != typeof(PFXmlSchema) && mUpdatedInVersion.ContainsKey(schemaType))
            {
                if (mRemovedInVersion.ContainsKey(schemaType))
                    foreach (var node in newNode.ChildNodes.OfType<XmlNode>().Where(n => n != null && mRemovedInVersion[schemaType].ContainsKey(n.LocalName)).ToList())
                        newNode.RemoveChild(node);

                foreach (var updated in mUpdatedInVersion[schemaType].Values)
                {
                    // The transform's result is applied according to its runtime type below; a
                    // value of any other kind is ignored.
                    var value = mUpdatedInVersionTransformations[schemaType][updated.Name.LocalName](oldNode, newNode, context);
                    var node = updated[newNode];
                    // A property with no node in the new element is left untouched.
                    if (node is XmlAttribute)
                    {
                        // Attributes accept only string results.
                        if (value is string)
                            (node as XmlAttribute).Value = value as string;
                    }
                    else if (node is XmlElement)
                    {
                        // A string is parsed as markup and replaces the element's content.
                        if (value is string)
                            (node as XmlElement).InnerXml = value as string;
                        else if( value is XmlNode )
                        {
                            // Imported into the element's own document first, then it replaces all
                            // existing children.
                            var v = node.OwnerDocument.ImportNode(value as XmlNode, true);

                            foreach (var child in (node as XmlElement).ChildNodes.OfType<XmlNode>().ToList())
                                (node as XmlElement).RemoveChild(child as XmlNode);

                            (node as XmlElement).AppendChild(v);
                        }
                        else if( value is IEnumerable<XmlNode> )
                        {
                            foreach (var child in (node as XmlElement).ChildNodes.OfType<XmlNode>().ToList())
                                (node as XmlElement).RemoveChild(child as XmlNode);

                            foreach (var v in value as IEnumerable<XmlNode>)
                                node.AppendChild(node.OwnerDocument.ImportNode(v, true));
                        }
                    }
                }
            }
        }

        internal static IList<Type> GetAncestry(Type schemaType)
        {
            var ancestry = new List<Type>();
            // Lists the type, then its bases up to but not including PFXmlSchema; for C : B : A :
            // PFXmlSchema the result is [C, B, A], so the type passed in must derive from
            // PFXmlSchema.
            ancestry.Add(schemaType);
            var baseType = schemaType.BaseType;
            if (baseType != typeof(PFXmlSchema))
                ancestry.AddRange(GetAncestry(baseType));

            return ancestry;
        }
    }
}
