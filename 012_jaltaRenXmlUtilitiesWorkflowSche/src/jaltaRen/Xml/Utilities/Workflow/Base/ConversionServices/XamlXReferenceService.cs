/*
 * Indexes the elements of one XAML document so they can be found by their x:Name value or by their
 * ID GUID. LoadXReferences must run before any lookup, because the maps start empty and lookups on
 * an unloaded service return null. Each load replaces the previous index.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public class XamlXReferenceService : IXmlContextService, ICloneable
    {
        private bool isLoaded;
        private Dictionary<String, XmlNode> XReferences { get; set; }
        private Dictionary<Guid, XmlNode> IDReferences { get; set; }

        public XamlXReferenceService()
        {
            this.XReferences = new Dictionary<String, XmlNode>();
            this.IDReferences = new Dictionary<Guid, XmlNode>();
        }

        /// <summary>
        /// Visits every node through IterateThroughAllNodes. Both maps are cleared first, so
        /// loading another document leaves no entries from the last one.
        /// </summary>
        public void LoadXReferences(XmlDocument root)
        {
            this.XReferences.Clear();
            this.IDReferences.Clear();
            root.IterateThroughAllNodes((node) =>
                {
                    if (node is XmlElement)
                    {
                        // The attribute is found by its qualified name, so only elements that
                        // write the prefix literally as "x" are indexed. Empty names are skipped,
                        // and a repeated name makes Dictionary.Add throw ArgumentException.
                        if ((node as XmlElement).HasAttribute("x:Name"))
                        {
                            if (node.Attributes["x:Name"].Value != String.Empty)
                            {
                                this.XReferences.Add(node.Attributes["x:Name"].Value, node);
                            }
                        }
                        // ID values that do not parse as a GUID are skipped. For a repeated GUID,
                        // the first element in document order is kept.
                        if ((node as XmlElement).HasAttribute("ID"))
                        {
                            Guid GUID = Guid.Empty;
                            if (Guid.TryParse(node.Attributes["ID"].Value, out GUID))
                            {
                                if (!this.IDReferences.ContainsKey(GUID))
                                {
                                    this.IDReferences.Add(GUID, node);
                                }
                            }
                        }
                    }
                });
            isLoaded = true;
        }

        public bool IsLoaded
        {
            get
            {
                return isLoaded;
            }
        }

        public XmlNode Referenced(String xReference)
        {
            if (!this.XReferences.ContainsKey(xReference))
            {
                return null;
            }
            return this.XReferences[xReference];
        }

        public XmlNode Referenced(Guid id)
        {
            if (!this.IDReferences.ContainsKey(id))
            {
                return null;
            }
            return this.IDReferences[id];
        }

        /// <summary>
        /// Looks a key up by its type: a Guid by ID, anything else by its text as an x:Name.
        /// </summary>
        public XmlNode Referenced<T>(T key)
        {
            return key is Guid ? this.Referenced((Guid)(object)key) : this.Referenced(Convert.ToString(key));
        }

        /// <summary>
        /// Returns a new, empty service with IsLoaded false, so the copy needs its own
        /// LoadXReferences call.
        /// </summary>
        public object Clone()
        {
            return new XamlXReferenceService();
        }
    }
}
