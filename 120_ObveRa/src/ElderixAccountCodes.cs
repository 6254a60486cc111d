/*
 * Holds a call's account codes as an id-to-label dictionary plus one selected code, and renders
 * them as XML for the UI. Callers fill AccountCodes, optionally pick a code, set display flags
 * that become attributes, then call SerializeToXML. It emits a CTIReasonCodeSet element with one
 * CTIReasonCode child per entry, where the selection shows up only as a selected attribute on each
 * child.
 */
using CTIAdapterSharpLib;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace ObveRa
{
    public class ElderixAccountCodes : CTIIdLabelObject
    {
        protected String m_callObjectId;
        /// <summary>
        /// The setter writes both the field and the CALL_OBJECT_ID attribute so the two stay equal;
        /// assigning the field directly would leave the attribute stale.
        /// </summary>
        public String CallObjectId
        {
            get { return m_callObjectId; }

            set
            {
                m_callObjectId = value;
                SetAttribute(Key.CALL_OBJECT_ID, value);
            }
        }

        protected Dictionary<String, String> m_mapAccountCodes;
        /// <summary>
        /// The setter keeps the caller's dictionary instance instead of copying it, so later
        /// changes by the caller appear in serialization; assigning null makes SerializeToXML and
        /// SelectFirstAccountCode throw.
        /// </summary>
        public Dictionary<String, String> AccountCodes
        {
            get { return m_mapAccountCodes; }
            set
            {
                m_mapAccountCodes = value;
            }
        }

        /// <summary>
        /// An empty string means nothing is selected.
        /// </summary>
        private String m_SelectedAccountCode = string.Empty;

        public ElderixAccountCodes()
        {
            m_mapAccountCodes = new Dictionary<String, String>();
        }
        ~ElderixAccountCodes()
        {
        }

        public ElderixAccountCodes(String sId, String sLabel = "")
        {
        }


        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment CTIAccountCodesXMLfragment = XMLDoc.CreateDocumentFragment();

            // A hidden object still returns a fragment, just an empty one, so callers can append
            // the result without checking.
            if (this.Visible == true)
            {
                XmlElement xmlSetElement = XMLDoc.CreateElement("CTIReasonCodeSet");

                AddAttributesToElement(XMLDoc, xmlSetElement);

                //add all associated account codes
                foreach (KeyValuePair<String, String> kvp in m_mapAccountCodes)
                {
                    XmlElement xmlCodeElement = XMLDoc.CreateElement("CTIReasonCode");
                    XmlAttribute attrT = XMLDoc.CreateAttribute(Key.ID);

                    // Single quotes must be escaped by XML Serializer during transmission to UI
                    string temp = kvp.Key.Replace("'", "\\'");

                    // For example the key O'Neil is written as O\'Neil, while the label below is
                    // written unescaped.
                    attrT.Value = temp;
                    xmlCodeElement.SetAttributeNode(attrT);

                    attrT = XMLDoc.CreateAttribute(Key.LABEL);
                    attrT.Value = kvp.Value;
                    xmlCodeElement.SetAttributeNode(attrT);

                    // The selected attribute is written only once some code is selected; then
                    // every child gets TRUE or FALSE, so selection A2 over keys A1 and A2 gives
                    // FALSE, TRUE.
                    if (!CTIUtils.StringIsEqual(m_SelectedAccountCode, string.Empty))
                    {
                        attrT = XMLDoc.CreateAttribute(Key.SELECTED);
                        attrT.Value = CTIUtils.StringIsEqual(m_SelectedAccountCode, kvp.Key) ? Key.TRUE : Key.FALSE;
                        xmlCodeElement.SetAttributeNode(attrT);
                    }

                    xmlSetElement.AppendChild(xmlCodeElement);
                }

                CTIAccountCodesXMLfragment.AppendChild(xmlSetElement);
            }

            return CTIAccountCodesXMLfragment;
        }

        public virtual String SelectedAccountCode
        {
            get => m_SelectedAccountCode;
            // Assigning REASON_CODE_NONE clears the selection instead of storing that value.
            set => m_SelectedAccountCode = !CTIUtils.StringIsEqual(value, Key.REASON_CODE_NONE) ? value : string.Empty;
        }


        public virtual void SelectFirstAccountCode()
        {
            //check for at least 1 account code
            if (m_mapAccountCodes.Count > 0)
            {
                // Takes the first key in the dictionary's enumeration order; with no codes the
                // current selection is left as it was.
                SelectedAccountCode = m_mapAccountCodes.First().Key;
            }
        }

        public virtual Boolean ShowSaveButton
        {
            set
            {
                // True adds the SHOW_SAVE attribute and false removes it, so the flag is absent
                // rather than false when off; ShowNone follows the same rule.
                if (value)
                {
                    SetAttribute(Key.SHOW_SAVE, value);
                }
                else
                {
                    RemoveAttribute(Key.SHOW_SAVE);
                }
            }
        }

        public virtual Boolean ShowNone
        {
            set
            {
                if (value)
                {
                    SetAttribute(Key.SHOW_NONE, value);
                }
                else
                {
                    RemoveAttribute(Key.SHOW_NONE);
                }
            }
        }
    }
}
