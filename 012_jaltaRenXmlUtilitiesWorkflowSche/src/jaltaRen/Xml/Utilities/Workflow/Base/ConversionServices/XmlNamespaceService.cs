/*
 * Keeps one XmlNamespaceManager per document and registers declared namespaces in two places: in
 * that manager and as xmlns attributes on the document's root element. This keeps later prefix
 * lookups and the serialized XML in agreement.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public class XmlNamespaceService : IXmlContextService, ICloneable
    {
        private Dictionary<XmlDocument, XmlNamespaceManager> mManagers;

        /// <summary>
        /// Creates the manager on first use, over the document's name table. Documents are keyed by
        /// reference, so each XmlDocument instance gets its own manager.
        /// </summary>
        public XmlNamespaceManager this[XmlDocument owner]
        {
            get
            {
                if (!this.mManagers.ContainsKey(owner))
                {
                    this.mManagers.Add(owner, new XmlNamespaceManager(owner.NameTable));
                }
                return this.mManagers[owner];
            }
        }

        public XmlNamespaceService()
        {
            this.mManagers = new Dictionary<XmlDocument, XmlNamespaceManager>();
        }

        public void RegisterNamespaces(IEnumerable<PFXmlNamespace> namespaces, XmlDocument owner)
        {
            // The in-scope snapshot is taken once, before the loop. A URI already bound under any
            // prefix is not bound again under a new one.
            var registered = this[owner].GetNamespacesInScope(XmlNamespaceScope.All);
            foreach (PFXmlNamespace ns in namespaces)
            {
                if (!registered.Values.Contains(ns.NamespaceUri))
                {
                    this[owner].AddNamespace(ns.Prefix, ns.NamespaceUri);
                }

                // Needs a root element. An existing xmlns attribute for the prefix is kept as it
                // is.
                if (!String.IsNullOrEmpty(ns.Prefix) &&
                    !owner.DocumentElement.HasAttribute(String.Format("xmlns:{0}", ns.Prefix)))
                {
                    owner.DocumentElement.SetAttribute(String.Format("xmlns:{0}", ns.Prefix), ns.NamespaceUri);
                }
            }
        }

        public Object Clone()
        {
            return new XmlNamespaceService();
        }
    }
}
