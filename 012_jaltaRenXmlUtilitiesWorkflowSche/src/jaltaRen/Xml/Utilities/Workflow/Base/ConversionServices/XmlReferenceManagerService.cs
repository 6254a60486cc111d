/*
 * Remembers, per document, which new identifier replaced each old one, so every occurrence of an
 * identifier is rewritten to the same new value. RefreshIdentifier creates the mapping and
 * UpdateReference only reads it. Identifiers must therefore be refreshed before references to them
 * are updated.
 */
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public class XmlReferenceManagerService : IXmlContextService, ICloneable
    {
        private Dictionary<XmlDocument, Dictionary<String, String>> mChanges;

        public Dictionary<String, String> this[XmlDocument document]
        {
            get
            {
                if (!this.mChanges.ContainsKey(document))
                {
                    this.mChanges.Add(document, new Dictionary<String, String>());
                }
                return this.mChanges[document];
            }
        }

        public XmlReferenceManagerService()
        {
            this.mChanges = new Dictionary<XmlDocument, Dictionary<String, String>>();
        }

        public String RefreshIdentifier(XmlDocument document, String oldValue)
        {
            if (this[document].ContainsKey(oldValue))
            {
                return this[document][oldValue];
            }

            Guid IsGuid = Guid.Empty;
            // A GUID value is replaced by a fresh GUID. Any other value keeps its text with a GUID
            // appended, so "Menu1" becomes "Menu1" followed by 36 GUID characters.
            if (Guid.TryParse(oldValue, out IsGuid))
            {
                this[document].Add(oldValue, Guid.NewGuid().ToString());
            }
            else
            {
                this[document].Add(oldValue, oldValue + Guid.NewGuid().ToString());
            }
            return this[document][oldValue];
        }

        /// <summary>
        /// Values never passed to RefreshIdentifier come back unchanged.
        /// </summary>
        public String UpdateReference(XmlDocument document, String referenceValue)
        {
            if (!this[document].ContainsKey(referenceValue))
            {
                return referenceValue;
            }
            return this[document][referenceValue];
        }


        public object Clone()
        {
            return new XmlReferenceManagerService();
        }
    }
}
