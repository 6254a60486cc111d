/*
 * Holds a map of reason codes (code to label) for a call, tracks which code is selected, and
 * writes them as a CTIReasonCodeSet element with one CTIReasonCode child per entry. The
 * SelectedReasonCode setter and SetReasonCodes keep two values in step: the raw selection and the
 * last selection that was a key of the map. SerializeToXML falls back to that last valid key when
 * the current selection is not in the map. Validity is always checked against the map held at the
 * time of the call, so replacing the map can invalidate a selection.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace CTIAdapterSharpLib
{
    public class CTIReasonCodeSet : CTIIdLabelObject
    {
        protected string m_CallObjectId;
        /// <summary>
        /// Maps each code to its label. It can become null through SetReasonCodes, and every reader
        /// below checks for that.
        /// </summary>
        protected Dictionary<String, String> m_mapReasonCodes = new Dictionary<string, string>();
        protected String m_SelectedReasonCode;
        /// <summary>
        /// Last selection that was a key of the map; SerializeToXML uses it as the fallback choice.
        /// </summary>
        private String LastSelectedClassificationCode { get; set; }
        /// <summary>
        /// The setter copies the value into the CALL_OBJECT_ID attribute so it reaches the
        /// serialized element.
        /// </summary>
        public virtual  string CallObjectId 
        {
            get {return m_CallObjectId;}
            set {
                m_CallObjectId=value;
                SetAttribute( CTIAdapterSharpLib.Key.CALL_OBJECT_ID, value);
            }
        }
        public virtual String SelectedReasonCode
        {
            get
            {
                // A null stored value is turned into empty here, so callers never get null.
                if (this.m_SelectedReasonCode == null)
                {
                    this.m_SelectedReasonCode = string.Empty;
                }
                return this.m_SelectedReasonCode;
            }
            set
            {
                // The classification is cleared when the new value is null, empty or the "none" code;
                // another value that is not a key of the current map keeps the last valid pick.
                if (this.IsCodeValidClassification(value))
                {
                    this.LastSelectedClassificationCode = value;
                }
                else if (string.IsNullOrEmpty(value) || CTIUtils.StringIsEqual(value, Key.REASON_CODE_NONE))
                {
                    this.LastSelectedClassificationCode = string.Empty;
                }
                // The none code is stored as empty, so it never counts as a selection; any other
                // value is stored as given, valid or not. Example: with map {A,B}, setting A and
                // then X leaves selection X and last valid A.
                this.m_SelectedReasonCode = (!CTIUtils.StringIsEqual(value, Key.REASON_CODE_NONE)) ? value : string.Empty;
            }
        }
        public bool IsSelectedReasonCodeValid
        {
            get {
                 return this.IsCodeValidClassification(this.SelectedReasonCode); 
            }
        }
        public int MapCodesCount
        {
            get
            {
                int num = 0;
                if (this.m_mapReasonCodes != null)
                {
                    num = this.m_mapReasonCodes.Count;
                }
                return num;
            }
        }
        public CTIReasonCodeSet()
        {
            this.m_SelectedReasonCode = string.Empty;
            this.m_CallObjectId = string.Empty;
            this.LastSelectedClassificationCode = string.Empty;
        }

        public CTIReasonCodeSet(string Id, string Label = "") : base(Id, Label)
        {
            this.m_SelectedReasonCode = string.Empty;
            this.m_CallObjectId = string.Empty;
            this.LastSelectedClassificationCode = string.Empty;
        }
        ~CTIReasonCodeSet()
        {
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (this.Visible)
            {
                string newValue = this.SelectedReasonCode;
                // Fallback example: with map {A,B}, selection X and last valid A, A is the code
                // written as selected.
                if (!this.IsSelectedReasonCodeValid && this.IsCodeValidClassification(this.LastSelectedClassificationCode))
                {
                    newValue = this.LastSelectedClassificationCode;
                }
                XmlElement newChild = XMLDoc.CreateElement("CTIReasonCodeSet");
                this.AddAttributesToElement(XMLDoc, newChild);
                // A null map serializes as an element with no children.
                foreach (KeyValuePair<string, string> pair in (this.m_mapReasonCodes ?? new Dictionary<string, string>()))
                {
                    XmlElement element = XMLDoc.CreateElement("CTIReasonCode");
                    XmlAttribute attribute = XMLDoc.CreateAttribute(Key.ID);
                    // Single quotes in the code are escaped with a backslash; labels are written
                    // unchanged.
                    string str = pair.Key.ToString().Replace("'", @"\'");
                    attribute.Value = str;
                    element.SetAttributeNode(attribute);
                    attribute = XMLDoc.CreateAttribute( CTIAdapterSharpLib.Key.LABEL);
                    attribute.Value = pair.Value;
                    element.SetAttributeNode(attribute);
                    // With no chosen code, no child gets a SELECTED attribute at all, rather than
                    // every child getting false.
                    if (!CTIUtils.StringIsEqual(newValue, string.Empty))
                    {
                        attribute = XMLDoc.CreateAttribute( CTIAdapterSharpLib.Key.SELECTED);
                        attribute.Value = CTIUtils.StringIsEqual(newValue, pair.Key) ? Key.TRUE : Key.FALSE;
                        element.SetAttributeNode(attribute);
                    }
                    newChild.AppendChild(element);
                }
                fragment.AppendChild(newChild);
            }
            return fragment;
        }
 
        /// <summary>
        /// Replaces the map and accepts null. A non-empty selection that is not a key of the new
        /// map is cleared through the setter, which also clears the remembered valid code.
        /// </summary>
        public virtual void SetReasonCodes(Dictionary<string, string> mapReasonCodes )
        {
            this.m_mapReasonCodes = mapReasonCodes;
            if (!string.IsNullOrEmpty(this.SelectedReasonCode) && !this.IsSelectedReasonCodeValid)
            {
                this.SelectedReasonCode = string.Empty;
            }
        }
            
        /// <summary>
        /// The attribute exists only while the flag is on; passing false removes it instead of
        /// storing false.
        /// </summary>
        public virtual void ShowSaveButton( bool ShowSave)
        {
            if (ShowSave)
            {
                this.SetAttribute( CTIAdapterSharpLib.Key.SHOW_SAVE, ShowSave);
            }
            else
            {
                this.RemoveAttribute( CTIAdapterSharpLib.Key.SHOW_SAVE);
            }
        }
        
        /// <summary>
        /// Same present-or-removed handling as ShowSaveButton, for the SHOW_NONE attribute.
        /// </summary>
        public virtual void ShowNone(bool ShowNone)
        {
            if (ShowNone)
            {
                this.SetAttribute( CTIAdapterSharpLib.Key.SHOW_NONE, ShowNone);
            }
            else
            {
                this.RemoveAttribute( CTIAdapterSharpLib.Key.SHOW_NONE);
            }
        }

        /// <summary>
        /// Null or empty codes are never valid, and neither is any code while the map is null;
        /// otherwise validity is membership among the map's keys.
        /// </summary>
        private bool IsCodeValidClassification(String code)
        {
            bool result = false;
            if (string.IsNullOrEmpty(code))
            {
                return result;
            }
            if (this.m_mapReasonCodes != null)
            {
                result = this.m_mapReasonCodes.ContainsKey(code);
            }
            return result;
        }
    }
}
