/*
 * Builds a dictionary once from every extension row, with no accessibility filter, keyed by node
 * Guid and reporting number joined with '|'. Extension primary-key lookups are answered from it,
 * and the first row for a key wins.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.WinForms.SoftPhone
{
    public class CccDataHelper
    {
        private readonly ApplicationData m_data;
        private Dictionary<string, Guid> m_extensionLookup;

    	public CccDataHelper(ApplicationData data)
        {
            m_data = data;
            populateExtensionLookup();
        }

        private void populateExtensionLookup()
        {
            m_extensionLookup = new Dictionary<string, Guid>(m_data.tblConfig_Extension.Count);

            foreach (ApplicationData.tblConfig_ExtensionRow row in m_data.tblConfig_Extension)
            {
                string key = string.Format("{0}|{1}", row.FKNode, row.Reporting); 
                if (!m_extensionLookup.ContainsKey(key))
                {
                    m_extensionLookup.Add(key, row.Pkey);
                }
            }
        }

        public ApplicationData Data
        {
            get { return m_data; }
        }

        public Guid GetExtensionPKey(Guid node, string reporting)
        {
            Guid extPKey = Guid.Empty;

            // Formatted exactly like the stored keys; a pair that was never stored gives
            // Guid.Empty.
            string key = string.Format("{0}|{1}", node, reporting);
            if (m_extensionLookup.ContainsKey(key))
            {
                extPKey = m_extensionLookup[key];
            }
            return extPKey;
        }

        public Dictionary<string, Guid> GetAllExtensions()
        {
            // Returns the live dictionary, so changes made by a caller show up in
            // GetExtensionPKey.
            return m_extensionLookup;
        }
    }
}
