// Stand-in for the CTI toolkit's call log (CTICallLog): the log of one call that the agent saves
// as a Salesforce task, with the records related to the call and the two that the log is filed
// under (who: a contact or lead; what: any other record). Written from the calls of 277 and 120;
// compiled into jaltaRen beside 277.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CTIAdapterSharpLib
{
    public class CTICallLog : CTIIdLabelObject
    {
        /// <summary>Key prefixes of the records a log can be filed under as its "who".</summary>
        const string LEAD_PREFIX = "00Q";
        const string CONTACT_PREFIX = "003";

        protected List<CTIRelatedObject> m_listObjects = new List<CTIRelatedObject>();

        public CTICallLog(string CallObjectId, int nCallType)
            : base(string.Empty, string.Empty)
        {
            this.CallObjectId = CallObjectId;
            this.CallType = nCallType;
            CallLogData = new Dictionary<string, string>();
        }

        public string CallObjectId { get; set; }
        public string Comments { get; set; }
        public string CallDisposition { get; set; }
        public int CallDuration { get; set; }
        public int CallType { get; set; }
        public string SelectedWhoId { get; set; }
        public string SelectedWhatId { get; set; }
        public bool Dirty { get; set; }
        /// <summary>Whether the log is saved by itself when its call ends.</summary>
        public bool SaveOnEnd { get; set; }
        public Dictionary<string, string> CallLogData { get; set; }

        public override string Tag
        {
            get { return "CTICallLog"; }
        }

        /// <summary>Whether the id is that of a lead (a lead takes a log's "who" and never its "what").</summary>
        public static bool IsALead(string Id)
        {
            return !string.IsNullOrEmpty(Id) && Id.StartsWith(LEAD_PREFIX, StringComparison.Ordinal);
        }

        static bool IsAWho(string Id)
        {
            return IsALead(Id) || Id.StartsWith(CONTACT_PREFIX, StringComparison.Ordinal);
        }

        /// <summary>Adds a record that the call relates to, once.</summary>
        public virtual void AddObject(string Id, string Label, string Name, string ObjectType, bool bSelected, bool bVisible)
        {
            if (string.IsNullOrEmpty(Id) || m_listObjects.Any(o => o.Id == Id))
            {
                return;
            }
            CTIRelatedObject related = new CTIRelatedObject(Id, Label);
            related.AddField(new CTIField(Key.NAME, string.Empty, Name));
            related.AddField(new CTIField("TYPE", string.Empty, ObjectType));
            related.Visible = bVisible;
            m_listObjects.Add(related);
            if (bSelected)
            {
                SelectObject(Id, true);
            }
            Dirty = true;
        }

        /// <summary>Adds the records of each set that a search found.</summary>
        public virtual void AddRelatedObjects(List<CTIRelatedObjectSet> listRelatedObjectSets)
        {
            foreach (CTIRelatedObjectSet set in listRelatedObjectSets)
            {
                foreach (CTIRelatedObject related in set.GetRelatedObjects())
                {
                    AddObject(related.Id, related.Label, related.GetFieldValue(Key.NAME), set.Id, false, true);
                }
            }
        }

        /// <summary>Files the log under the record (as its who or its what), or takes it off.</summary>
        public virtual void SelectObject(string Id, bool bSelect)
        {
            if (string.IsNullOrEmpty(Id))
            {
                return;
            }
            if (IsAWho(Id))
            {
                SelectedWhoId = bSelect ? Id : (SelectedWhoId == Id ? null : SelectedWhoId);
            }
            else
            {
                SelectedWhatId = bSelect ? Id : (SelectedWhatId == Id ? null : SelectedWhatId);
            }
            Dirty = true;
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            SetAttribute(Key.CALL_OBJECT_ID, CallObjectId);
            SetAttribute(Key.COMMENTS, Comments);
            SetAttribute(Key.LOG_WHO, SelectedWhoId);
            SetAttribute(Key.LOG_WHAT, SelectedWhatId);
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                AddAttributesToElement(XMLDoc, element);
                foreach (CTIRelatedObject related in m_listObjects)
                {
                    AddChildIfVisible(XMLDoc, element, related);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }
}
