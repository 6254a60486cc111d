// Stand-in for the CTI toolkit's user-interface layer (CTIUserInterface, CTILine, CTIParty,
// CTICallLog), the state of the softphone page that an adapter drives: its lines, the parties of
// each call, the call logs and the records found for them. The toolkit's own library is not in
// the tree and no registry serves it. Written from the calls of 277 and 120 only, and compiled
// into jaltaRen beside 277, whose classes it names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CTIAdapterSharpLib
{
    /// <summary>
    /// The page's model: lines by number, call logs by call id, the user's parameters, and the
    /// session values that the record searches read.
    /// </summary>
    public abstract class CTIUserInterface : CTIObject
    {
        protected List<CTILine> m_listLines = new List<CTILine>();
        protected List<CTICallLog> m_listCallLogs = new List<CTICallLog>();
        protected Dictionary<string, string> m_mapUserParams = new Dictionary<string, string>();
        protected bool m_bDirty;

        /// <summary>The client id sent in the API call options of every session (no partner key ships).</summary>
        public static string ClientId { get; set; } = CTIConstants.BROWSER_CONNECTOR_CTI_CLIENT_KEY;

        /// <summary>Whether the call centre logs the agent in by itself (read from the user's record).</summary>
        public bool AutoLogin { get; set; }

        public string CurrentUserName { get; set; }

        public override string Tag
        {
            get { return "CTIUserInterface"; }
        }

        public virtual CTILine GetLine(int nLineNumber)
        {
            return m_listLines.FirstOrDefault(line => line.LineNumber == nLineNumber);
        }

        public virtual CTILine GetLineByCallId(string CallObjectId)
        {
            return m_listLines.FirstOrDefault(line => line.CallObjectId == CallObjectId);
        }

        public virtual CTICallLog GetCallLogForCallId(string CallObjectId)
        {
            return m_listCallLogs.FirstOrDefault(log => log.CallObjectId == CallObjectId);
        }

        /// <summary>Takes the user's parameters as read from the custom setup.</summary>
        public virtual void SetUserParametersMap(Dictionary<string, string> mapParams)
        {
            m_mapUserParams = mapParams ?? new Dictionary<string, string>();
        }

        /// <summary>A saved call log gets the id that the save gave it, and is clean again.</summary>
        public virtual void UIUpdateSavedCallLog(string CallObjectId, string Id)
        {
            CTICallLog log = GetCallLogForCallId(CallObjectId);
            if (log != null)
            {
                log.Id = Id;
                log.Dirty = false;
                UIRefresh();
            }
        }

        /// <summary>Marks the page as changed; the adapter sends it on its next refresh.</summary>
        public virtual void UIRefresh()
        {
            m_bDirty = true;
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            XmlElement element = XMLDoc.CreateElement(Tag);
            AddAttributesToElement(XMLDoc, element);
            foreach (CTILine line in m_listLines)
            {
                AddChildIfVisible(XMLDoc, element, line);
            }
            foreach (CTICallLog log in m_listCallLogs)
            {
                AddChildIfVisible(XMLDoc, element, log);
            }
            fragment.AppendChild(element);
            return fragment;
        }
    }

    /// <summary>One line of the softphone: its number, the call on it and the parties of that call.</summary>
    public class CTILine : CTIObject
    {
        protected List<CTIParty> m_listParties = new List<CTIParty>();

        public CTILine(int nLineNumber)
        {
            LineNumber = nLineNumber;
        }

        public int LineNumber
        {
            get { return int.Parse(GetAttribute(Key.LINE_NUMBER)); }
            set { SetAttribute(Key.LINE_NUMBER, value); }
        }

        public string CallObjectId
        {
            get { return GetAttribute(Key.CALL_OBJECT_ID); }
            set { SetAttribute(Key.CALL_OBJECT_ID, value); }
        }

        public override string Tag
        {
            get { return "CTILine"; }
        }

        public virtual CTIParty GetPartyByANI(string ANI)
        {
            return m_listParties.FirstOrDefault(party => party.ANI == ANI);
        }

        /// <summary>Shows (or clears) a status message on the line.</summary>
        public virtual void ShowLineStatusBar(bool bShowProgress, string MessageKey)
        {
            SetAttribute(Key.MESSAGE, MessageKey);
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                AddAttributesToElement(XMLDoc, element);
                foreach (CTIParty party in m_listParties)
                {
                    AddChildIfVisible(XMLDoc, element, party);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }

    /// <summary>One party of a call, by its number, with the records found for it.</summary>
    public class CTIParty : CTIObject
    {
        protected List<CTIRelatedObjectSet> m_listRelatedObjectSets = new List<CTIRelatedObjectSet>();

        public CTIParty(string ANI)
        {
            this.ANI = ANI;
        }

        public string ANI
        {
            get { return GetAttribute(Key.ANI); }
            set { SetAttribute(Key.ANI, value); }
        }

        public override string Tag
        {
            get { return "CTIParty"; }
        }

        public virtual void AddRelatedObjectSets(List<CTIRelatedObjectSet> listRelatedObjectSets)
        {
            m_listRelatedObjectSets.AddRange(listRelatedObjectSets);
        }

        /// <summary>The search found nothing: the party shows an empty set saying so.</summary>
        public virtual void AddNoRelatedObjectSet()
        {
            m_listRelatedObjectSets.Add(new CTIRelatedObjectSet(Key.NO_RESULTS_FOUND, string.Empty, string.Empty));
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                AddAttributesToElement(XMLDoc, element);
                foreach (CTIRelatedObjectSet set in m_listRelatedObjectSets)
                {
                    AddChildIfVisible(XMLDoc, element, set);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }
}
