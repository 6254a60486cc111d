/*
 * Resolves DNIS reporting numbers to node Guids and display names. A dictionary from node Guid
 * plus reporting number to name is built once from the accessible DNIS rows. GetNodeForDNIS
 * instead filters the whole table on each call, so it can also match rows the dictionary skipped.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using System;

namespace jaltaRen.WinForms.SoftPhone
{
    public class DNISDataHelper
    {
        private Dictionary<string, string> m_dnisLookup;

		public DNISDataHelper(ApplicationData data)
        {
            Data = data;
            populateDNISLookup();
        }

        private void populateDNISLookup()
        {
			// the key consists of (node guid + reporting), the value is the dnis name
            m_dnisLookup = new Dictionary<string, string>(Data.tblConfig_DNIS.Count);
		   		
            foreach (ApplicationData.tblConfig_DNISRow row in Data.tblConfig_DNIS.Where (DataSetUtil.IsAccessible))
            {
                string key = string.Format("{0}|{1}", row.FKNode, row.Reporting); 
                if (!m_dnisLookup.ContainsKey(key))
                {
                    m_dnisLookup.Add(key, row.Name);
                }
            }
        }

        public ApplicationData Data { get; private set; }

        public Guid GetNodeForDNIS(string reportingDNIS)
        {
            Guid nodeId = Guid.Empty;
            // Single quotes are doubled so the number stays one filter literal. With several
            // matches, the node of the first returned row is used; no match gives Guid.Empty.
            ApplicationData.tblConfig_DNISRow[] rows = (ApplicationData.tblConfig_DNISRow[]) Data.tblConfig_DNIS.Select(string.Format("{0} = '{1}'", Data.tblConfig_DNIS.ReportingColumn.ColumnName, reportingDNIS == null ? null : reportingDNIS.Replace("'", "''")));
			
            if (!CollectionUtil.IsNullOrEmpty(rows))
            {
                nodeId = rows[0].FKNode;
            }
            return nodeId;
        }

		public string GetDNISName(Guid node, string reporting)
        {
			// An unknown node and number pair gives an empty name rather than null.
			string dnisName = "";
            string key = string.Format("{0}|{1}", node, reporting);
            if (m_dnisLookup.ContainsKey(key))
            {
				dnisName = m_dnisLookup[key];
            }
			return dnisName;
        }
	}
}
