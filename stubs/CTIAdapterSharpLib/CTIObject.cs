// Stand-in for the CTI toolkit's base classes (the toolkit's own library is not in the tree and no
// registry serves it): CTIObject, CTIIdLabelObject and CTIField, the objects that the adapter
// serializes to the XML that the browser page shows. Written from their callers in 277 and 120:
// attributes set by key, written on the object's element, children written when visible.
// Compiled into jaltaRen beside 277, whose classes derive from these and are named by them.
using System;
using System.Collections.Generic;
using System.Xml;

namespace CTIAdapterSharpLib
{
    /// <summary>An object of the CTI page: a tag, its attributes, and whether it is shown.</summary>
    public abstract class CTIObject
    {
        protected Dictionary<string, string> m_mapAttributes = new Dictionary<string, string>();
        protected bool m_bVisible = true;

        public virtual string Tag
        {
            get { return GetType().Name; }
        }

        public virtual bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }

        public void SetAttribute(string Key, string Value)
        {
            if (Value == null)
            {
                m_mapAttributes.Remove(Key);
            }
            else
            {
                m_mapAttributes[Key] = Value;
            }
        }

        public void SetAttribute(string Key, bool Value)
        {
            SetAttribute(Key, Value ? CTIAdapterSharpLib.Key.TRUE : CTIAdapterSharpLib.Key.FALSE);
        }

        public void SetAttribute(string Key, int Value)
        {
            SetAttribute(Key, Value.ToString());
        }

        public void RemoveAttribute(string Key)
        {
            m_mapAttributes.Remove(Key);
        }

        public string GetAttribute(string Key)
        {
            string value;
            return m_mapAttributes.TryGetValue(Key, out value) ? value : null;
        }

        /// <summary>Writes every attribute of the object on the element.</summary>
        protected void AddAttributesToElement(XmlDocument XMLDoc, XmlElement Element)
        {
            foreach (KeyValuePair<string, string> pair in m_mapAttributes)
            {
                Element.SetAttribute(pair.Key, pair.Value);
            }
        }

        /// <summary>Appends the child's XML under the element when the child is shown.</summary>
        protected void AddChildIfVisible(XmlDocument XMLDoc, XmlElement Element, CTIObject Child)
        {
            if (Child != null && Child.Visible)
            {
                Element.AppendChild(Child.SerializeToXML(XMLDoc));
            }
        }

        /// <summary>The object's element with its attributes, or nothing when it is hidden.</summary>
        public virtual XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                AddAttributesToElement(XMLDoc, element);
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }

    /// <summary>An object with an id and a label, and an order among its siblings.</summary>
    public class CTIIdLabelObject : CTIObject
    {
        public CTIIdLabelObject()
            : this(string.Empty, string.Empty)
        {
        }

        public CTIIdLabelObject(string Id, string Label = "")
        {
            this.Id = Id;
            this.Label = Label;
        }

        public virtual string Id
        {
            get { return GetAttribute(CTIAdapterSharpLib.Key.ID); }
            set { SetAttribute(CTIAdapterSharpLib.Key.ID, value); }
        }

        public virtual string Label
        {
            get { return GetAttribute(CTIAdapterSharpLib.Key.LABEL); }
            set { SetAttribute(CTIAdapterSharpLib.Key.LABEL, value); }
        }

        public void SetOrder(int nOrder)
        {
            SetAttribute(CTIAdapterSharpLib.Key.ORDER, nOrder);
        }
    }

    /// <summary>One field of a record shown on the page: id (its name), label and value.</summary>
    public class CTIField : CTIIdLabelObject
    {
        public CTIField(string Id, string Label, string Value)
            : base(Id, Label)
        {
            this.Value = Value;
        }

        public virtual string Value
        {
            get { return GetAttribute(CTIAdapterSharpLib.Key.VALUE); }
            set { SetAttribute(CTIAdapterSharpLib.Key.VALUE, value); }
        }

        /// <summary>Marks the field as a check box (a boolean field) on the page.</summary>
        public void SetCheckbox(bool bCheckbox)
        {
            SetAttribute(CTIAdapterSharpLib.Key.CHECKBOX, bCheckbox);
        }
    }
}
