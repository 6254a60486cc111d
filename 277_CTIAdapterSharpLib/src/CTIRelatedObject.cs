/*
 * Groups a list of CTIField children under one id and label, looks up field values by id, and
 * writes the fields as a CTIRelatedObject element.
 */
using System.Collections.Generic;
using System.Xml;

namespace CTIAdapterSharpLib
{
    public class CTIRelatedObject : CTIIdLabelObject
    {

        protected List<CTIField> m_listFields;
        protected string m_Name; 

        public override string Tag
        {
            get {
                return "CTIRelatedObject";
                 }
        }

        /// <summary>
        /// Sets Visible to true, so a new object is serialized until it is hidden.
        /// </summary>
        public CTIRelatedObject(string Id, string Label) : base(Id, Label)
        {
            this.Visible = true;
            this.m_listFields = new List<CTIField>();
            this.m_Name = null;
        }
        
        ~CTIRelatedObject()
        {
            
        }
        
        /// <summary>
        /// Null fields are ignored. Fields with duplicate ids are kept, and GetFieldValue then
        /// returns the first one added.
        /// </summary>
        public virtual void AddField(CTIField Field)
        {
            if (Field != null)
            {
                m_listFields.Add(Field);
            }
        }
        
        /// <summary>
        /// Scans in insertion order and returns empty, not null, when no field has that id.
        /// </summary>
        public virtual string GetFieldValue(string FieldId)
        {
            foreach (CTIField localCTIField in this.m_listFields)
            {
                if (CTIUtils.StringIsEqual(localCTIField.Id, FieldId))
                {
                    return localCTIField.Value;
                }
            }
            return string.Empty;
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement newChild = XMLDoc.CreateElement("CTIRelatedObject");
                this.AddAttributesToElement(XMLDoc, newChild);
                // Each field goes through AddChildIfVisible, in the order it was added.
                foreach (CTIField field in this.m_listFields)
                {
                    this.AddChildIfVisible(XMLDoc, newChild, field);
                }
                fragment.AppendChild(newChild);
            }
            return fragment;
        }
    }
}
