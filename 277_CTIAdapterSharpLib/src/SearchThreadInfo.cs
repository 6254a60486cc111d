/*
 * Bundles what a search works from: call and party ids, call-log who/what queries, IVR and ANI
 * queries, a layout map, session values and the user interface to report to. The full constructor
 * draws the UI, layout map, Sid and Instance from a CTIAppExchange. The other two constructors
 * derive narrower records from an existing one, one carrying related object sets with the party
 * id, the other a log entry's id, name, label and entity name with the call object id. Fields a
 * constructor does not set stay null, and ToString gives a multi-line debug dump.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CTIAdapterSharpLib
{
    public class SearchThreadInfo
    {
        public string m_Sid;
        public string m_Instance;
        public Dictionary<string, List<string>> m_mapLayout;
        public string m_CallObjectId;
        public string m_PartyId;
        public string m_CallLogQueryWho;
        public string m_CallLogQueryWhat;
        public List<string> m_listIVRQueries;
        public string m_ANIQuery;
        public CTIUserInterface m_UI;
        public string m_LogId;
        public string m_LogName;
        public string m_LogLabel;
        public string m_LogEntityName;
        public List<CTIRelatedObjectSet> m_listRelObjSets;
        

        /// <summary>
        /// Copies only the UI and party id; queries, layout map and session values stay null.
        /// </summary>
        public SearchThreadInfo(SearchThreadInfo OriginalInfo, List<CTIRelatedObjectSet> listRelObjSets)
        {
            m_listRelObjSets = listRelObjSets;
            m_UI = OriginalInfo.m_UI;
            m_PartyId = OriginalInfo.m_PartyId;
        }
        /// <summary>
        /// Copies only the UI and call object id from the original; everything else except the log
        /// fields stays null.
        /// </summary>
        public SearchThreadInfo(SearchThreadInfo OriginalInfo, string Id, string Name, string Label, string EntityName)
        {
            m_LogId = Id;
            m_LogName = Name;
            m_LogLabel = Label;
            m_LogEntityName = EntityName;
            m_UI = OriginalInfo.m_UI;
            m_CallObjectId = OriginalInfo.m_CallObjectId;
        }
        public SearchThreadInfo(CTIAppExchange AppExchange, int Layout,
            string CallObjectId, string PartyId, string CallLogQueryWho, string CallLogQueryWhat, List<String> listIVRQueries, string ANIQuery)
        {
            m_CallObjectId = CallObjectId;
            m_PartyId = PartyId;
            m_CallLogQueryWho = CallLogQueryWho;
            m_CallLogQueryWhat = CallLogQueryWhat;
            m_listIVRQueries = listIVRQueries;
            m_ANIQuery = ANIQuery;
            m_UI = AppExchange.CTIUserInterface;
            // The integer layout selects which map the exchange returns; the map is stored as
            // returned.
            m_mapLayout = AppExchange.GetMapForLayout(Layout);
            m_Sid = AppExchange.Sid;
            m_Instance = AppExchange.Instance;
        }
        public override string ToString()
        {
            StringBuilder dbInfo = new StringBuilder();
            // The first line is the default object ToString, the type's full name.
            dbInfo.AppendLine(base.ToString());
            dbInfo.AppendLine(String.Format("CallObjectId: '{0}'", m_CallObjectId));
            dbInfo.AppendLine(String.Format("PartyId: '{0}'", m_PartyId));
            dbInfo.AppendLine(String.Format("ANIQuery: '{0}'", m_ANIQuery));
            dbInfo.AppendLine(String.Format("CallLogQueryWho: '{0}'", m_CallLogQueryWho));
            dbInfo.AppendLine(String.Format("CallLogQueryWhat: '{0}'", m_CallLogQueryWhat));
            // Collections are shown only as counts and only when non-null, since the narrower
            // constructors leave them null; Sid, Instance and the log fields are not printed.
            if (m_listIVRQueries != null)
            {
                dbInfo.AppendLine(String.Format("IVRQueries.Count: '{0}'", m_listIVRQueries.Count));
            }
            if (m_mapLayout != null)
            {
                dbInfo.AppendLine(String.Format("MapForLayout.Count: '{0}'", m_mapLayout.Count));
            }
            if (m_listRelObjSets != null)
            {
                dbInfo.AppendLine(String.Format("RelObjSets.Count: '{0}'", m_listRelObjSets.Count));
            }
            return dbInfo.ToString();
        }
    }
}
