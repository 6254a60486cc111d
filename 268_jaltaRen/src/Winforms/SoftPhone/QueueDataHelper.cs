/*
 * Finds queue primary keys by node Guid and dialable number. The dictionary is built once from all
 * queue rows, keyed as nodeGuid|dialable. A duplicate key is logged and the first row kept.
 * Lookups try the given node first and can fall back to other nodes.
 */
using System;
using System.Collections.Generic;

using System.Data;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    public class QueueDataHelper
    {
        private Dictionary<string, Guid> m_queueLookup;

        
        public QueueDataHelper(ApplicationData data)
        {
            Data = data;
            populateQueueLookup();
        }

        private void populateQueueLookup()
        {
            m_queueLookup = new Dictionary<string, Guid>(Data.tblConfig_Queue.Count);

            foreach (ApplicationData.tblConfig_QueueRow row in Data.tblConfig_Queue)
            {
                string key = string.Format("{0}|{1}", row.FKNode, row.Dialable); 
                if (!m_queueLookup.ContainsKey(key))
                {
					m_queueLookup.Add(key, row.Pkey);
                }
				else
				{
					Logger.Log(Level.Error, "QueueDataHelper::populateQueueLookup - queue {0} has already been added", key);
				}
            }
		}

		public ApplicationData Data
        {
            get; private set;
        }

		/// <summary>
		/// If the queue is not on the given node and aCccData is supplied, every other node in that
		/// data's node table is tried in Select order, and the first hit is returned; otherwise the
		/// result is Guid.Empty. aCccData only supplies the node list; the queue keys still come
		/// from this helper's table.
		/// </summary>
		public Guid getQueuePKey(Guid node, string strQueueDN, ApplicationData aCccData)
		{
			Guid queueID = Guid.Empty;
			string key = string.Format("{0}|{1}", node, strQueueDN);
			if (m_queueLookup.ContainsKey(key))
			{
				queueID = m_queueLookup[key];
			}
			else //queue not linked to configline
			{
				if(aCccData != null)
				{
					//check all other nodes
					ApplicationData.tblEnterpriseConfig_NodeRow[] nodes = aCccData.tblEnterpriseConfig_Node.Select() as ApplicationData.tblEnterpriseConfig_NodeRow[];
					if (nodes != null &&
						nodes.Length > 0)
					{
						foreach (ApplicationData.tblEnterpriseConfig_NodeRow nodeRow in nodes)
						{
							if (nodeRow.Pkey != node)
							{
								key = string.Format("{0}|{1}", nodeRow.Pkey, strQueueDN);
								if (m_queueLookup.ContainsKey(key))
								{
									queueID = m_queueLookup[key];
									break;
								}
							}
						}
					}
				}
			}
			return queueID;
		}
    }
}
