/*
 * Keeps related objects in both an insertion-ordered list and an id-keyed dictionary, which
 * AddRelatedObject fills together. The list drives output, lookup and counting. The label is
 * chosen at serialization time from a singular and a plural form, according to how many objects
 * the set holds. Merge folds another set with the same name into this one and skips ids already
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CTIAdapterSharpLib
{
    public class CTIRelatedObjectSet : CTIIdLabelObject
    {
        protected List<CTIRelatedObject> m_listRelatedObjects = new List<CTIRelatedObject>();
        /// <summary>
        /// The list and this map are filled together only in AddRelatedObject.
        /// ContainsRelatedObject reads the list, not the map.
        /// </summary>
        protected Dictionary<string, CTIRelatedObject> m_mapRelatedObjects = new Dictionary<string, CTIRelatedObject>();
        protected string m_PluralLabel;
        protected string m_SingularLabel;

        public override string Tag
        {
            get { return "CTIRelatedObjectSet"; }
        }

        public virtual string SingularLabel
        {
            get { return this.m_SingularLabel; }
            set { this.m_SingularLabel = value; }
        }

        public virtual string PluralLabel
        {
            get { return this.m_PluralLabel; }
            set { this.m_PluralLabel = value; }
        }

        /// <summary>
        /// Only this constructor sets Visible to true. The other one leaves visibility to the base
        /// constructor and stores the two labels.
        /// </summary>
        public CTIRelatedObjectSet()
        {
            Visible = true;
            m_mapRelatedObjects = new Dictionary<string, CTIRelatedObject>();
            m_listRelatedObjects = new List<CTIRelatedObject>();
        }

        public CTIRelatedObjectSet(string Id, string SingularLabel, string PluralLabel) : base(Id, "")
        {
            m_SingularLabel = SingularLabel;
            m_PluralLabel = PluralLabel;
            m_mapRelatedObjects = new Dictionary<string, CTIRelatedObject>();
            m_listRelatedObjects = new List<CTIRelatedObject>();
        }

        ~CTIRelatedObjectSet()
        {
            m_listRelatedObjects.Clear();
            m_mapRelatedObjects.Clear();
        }
        
        /// <summary>
        /// The set's name is its Id, and Merge compares sets by this value.
        /// </summary>
        public virtual string GetObjectName()
        {
            return this.Id; 
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement("CTIRelatedObjectSet");
                // Label is overwritten on every serialization: more than one object uses the
                // plural label, zero or one the singular, so any label set earlier is replaced.
                if (m_listRelatedObjects.Count() > 1)
                {
                    this.Label = m_PluralLabel;
                }
                else
                {
                    this.Label = m_SingularLabel;
                }
                this.AddAttributesToElement(XMLDoc, element);
                foreach (CTIRelatedObject relatedObject in this.m_listRelatedObjects)
                {
                    this.AddChildIfVisible(XMLDoc, element, relatedObject);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
        
        
        /// <summary>
        /// Returns the live list, so changes made by the caller do not reach the dictionary.
        /// </summary>
        public virtual List<CTIRelatedObject> GetRelatedObjects()
        {
            return m_listRelatedObjects;
        }
        
        public virtual int GetRelatedObjectCount()
        {
            return m_listRelatedObjects.Count();
        }
        
        /// <summary>
        /// An Id already in the set makes the dictionary Add throw ArgumentException after the list
        /// Add has run. Merge checks ContainsRelatedObject first and so never passes such an Id.
        /// </summary>
        public virtual void AddRelatedObject(CTIRelatedObject RelatedObject)
        {
            m_listRelatedObjects.Add(RelatedObject);
            m_mapRelatedObjects.Add(RelatedObject.Id, RelatedObject);
        }
        
        /// <summary>
        /// Returns null when the set is empty.
        /// </summary>
        public virtual CTIRelatedObject GetFirstObject()
        {
            if ((m_listRelatedObjects.Count() != 0))
            {
                return this.m_listRelatedObjects[0];
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Compares ids with CTIUtils.StringIsEqual while walking the list.
        /// </summary>
        public virtual bool ContainsRelatedObject(string Id)
        {
            if (m_listRelatedObjects.Count() > 0)
            {
                foreach (CTIRelatedObject Object in this.m_listRelatedObjects)
                {
                    if (CTIUtils.StringIsEqual(Object.Id, Id))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Sets with a different name are ignored. Otherwise the objects from Set are added by
        /// reference, in order, skipping any id this set already holds.
        /// </summary>
        public virtual void Merge(CTIRelatedObjectSet Set)
        {
            if (CTIUtils.StringIsEqual(Set.GetObjectName(), this.GetObjectName()))
            {
                foreach (CTIRelatedObject Object in Set.GetRelatedObjects())
                {
                    if (!this.ContainsRelatedObject(Object.Id))
                    {
                        this.AddRelatedObject(Object);
                    }
                }
            }
        }
    }
}
