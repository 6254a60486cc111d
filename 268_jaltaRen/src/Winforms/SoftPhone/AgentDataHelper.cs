/*
 * Maps agent reporting numbers to agent primary keys and to their telephony nodes. The constructor
 * builds a dictionary once from the accessible agent rows, and GetAgentPKey reads it with the same
 * key format, so later table changes are not picked up. The two node queries instead filter the
 * whole agent table, accessible or not, on each call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Lookup;
using System;

namespace jaltaRen.WinForms.SoftPhone
{
    public class AgentDataHelper
    {
        private Dictionary<string, Guid> m_agentLookup;

		public AgentDataHelper(ApplicationData data)
        {
            Data = data;
            populateAgentLookup();
        }

        private void populateAgentLookup()
        {
            // The key is the node Guid in its default dashed form, a '|', then the reporting
            // number. The first accessible row for a key wins and later duplicates are skipped.
            m_agentLookup = new Dictionary<string, Guid>(Data.tblConfig_Agent.Count);

            foreach (ApplicationData.tblConfig_AgentRow row in Data.tblConfig_Agent.Where (DataSetUtil.IsAccessible))
            {
                string key = string.Format("{0}|{1}", row.FKNode, row.Reporting); 
                if (!m_agentLookup.ContainsKey(key))
                {
                    m_agentLookup.Add(key, row.Pkey);
                }
            }
        }

        public ApplicationData Data { get; private set; }

        public Guid GetNodeForAgent(string agtDN)
        {
            Guid nodeId = Guid.Empty;
            // Single quotes are doubled so the number stays one filter literal. A null number
            // formats as an empty string, giving the filter Reporting = ''.
            ApplicationData.tblConfig_AgentRow[] rows = (ApplicationData.tblConfig_AgentRow[]) Data.tblConfig_Agent.Select(string.Format("{0} = '{1}'", Data.tblConfig_Agent.ReportingColumn.ColumnName, agtDN == null ? null : agtDN.Replace("'", "''")));

            if (!CollectionUtil.IsNullOrEmpty(rows))
            {
                foreach (ApplicationData.tblConfig_AgentRow row in rows)
                {
                    // Every matching row is checked, so the last one on an ICP3300 node decides
                    // the result. Guid.Empty means none matched.
                    if (row.tblEnterpriseConfig_NodeRow.NodeType == NodeTypes.ICP3300)
                    {
                        nodeId = row.tblEnterpriseConfig_NodeRow.Pkey;
                    }
                }
            }
            return nodeId;
        }

		public int GetNodeIdForAgent(string agtDN)
		{
			int nodeId = -1;
			ApplicationData.tblConfig_AgentRow[] rows = (ApplicationData.tblConfig_AgentRow[])Data.tblConfig_Agent.Select(string.Format("{0} = '{1}'", Data.tblConfig_Agent.ReportingColumn.ColumnName, agtDN == null ? null : agtDN.Replace("'", "''")));

			if (!CollectionUtil.IsNullOrEmpty(rows))
			{
				// Takes the first returned row's numeric NodeID whatever its node type; -1 means
				// no row had the number.
				nodeId = rows[0].tblEnterpriseConfig_NodeRow.NodeID;
			}
			return nodeId;
		}

        public Guid GetAgentPKey(Guid node, string reporting)
        {
            Guid agentPKey = Guid.Empty;
            string key = string.Format("{0}|{1}", node, reporting);
            if (m_agentLookup.ContainsKey(key))
            {
                agentPKey = m_agentLookup[key];
            }
            return agentPKey;
        }

        public Dictionary<string, Guid> GetAllAgents()
        {
            // Returns the live dictionary, so a caller that changes it changes what GetAgentPKey
            // finds.
            return m_agentLookup;
        }
	}
}
