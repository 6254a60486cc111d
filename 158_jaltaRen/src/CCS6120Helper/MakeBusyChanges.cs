/*
 * Builds an XML message rooted at ReasonCodeChanges. Each AddReasonCodeChange appends a
 * ReasonCodeChange element and makes it current, and ChangeItem hangs Field elements under
 * whichever one is current, so calls must follow that order.
 */
using System;
using System.Xml;

namespace jaltaRen.CCS6120Helper
{
    public class MakeBusyChanges : Notify6120
    {
        private XmlElement _CurrentMBCode;

        /// <summary>
        /// null Constructor
        /// </summary>
        /// <remarks></remarks>
        public MakeBusyChanges() : base("ReasonCodeChanges")
        {
        }

        public void AddReasonCodeChange(string ReasonCodePkey, Action eMBReasonCodeAction)
        {
            _CurrentMBCode = _DOM.CreateElement("ReasonCodeChange");
            XmlElement setElement = _CurrentMBCode;
            setElement.SetAttribute("reasonCodeID", ReasonCodePkey);
            // The enum name is written, so Action.update gives action="update".
            setElement.SetAttribute("action", eMBReasonCodeAction.ToString());
            _rootElement.AppendChild(_CurrentMBCode);
        }

        /// <summary>
        /// If called before any AddReasonCodeChange, _CurrentMBCode is null and this throws
        /// NullReferenceException.
        /// </summary>
        public void ChangeItem(string FieldName, string FieldValue)
        {
            XmlElement tempElement = _DOM.CreateElement("Field");
            tempElement.SetAttribute("fieldName", FieldName);
            tempElement.SetAttribute("fieldValue", FieldValue);
            _CurrentMBCode.AppendChild(tempElement);
        }
    }
}
