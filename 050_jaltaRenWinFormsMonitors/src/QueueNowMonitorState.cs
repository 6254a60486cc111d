/*
 * Grid monitor state for individual queues. It keeps a lazily created DSQueue dataset, three
 * Hashtables of detail-grid and column states that travel through serialization, and a per-node
 * cache of tblQueueNow rows. SetSelectedDevices rebuilds that cache by looking each selected
 * device up in tblQueueNow and tblConfig_Queue, and AddStateRowToTimeCache adds single rows
 * without duplicating live keys. Configuration changes are marshalled to the main shell
 * container's thread and drop the cached dataset. The changeGroupStat overloads adjust a group
 * total when one member's value changes, with a negative value meaning none.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using System.Collections.Generic;


namespace jaltaRen.WinForms.Monitors
{
	[Serializable]
	public class QueueNowMonitorState : GridMonitorState
	{
		private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue m_dsQueue;

		/// <summary>
		/// Maps a node ID to the tblQueueNow rows of queues on that node. GetObjectData does not
		/// write this field, so after deserialization it is null until one of the two filling
		/// methods runs.
		/// </summary>
		private Dictionary<short, List<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow>> m_nodeDeviceList;

		/// <summary>
		/// These start empty for new instances; the deserializing constructor replaces all three
		/// with the stored tables.
		/// </summary>
		private System.Collections.Hashtable m_detailGrids = new System.Collections.Hashtable();
		private System.Collections.Hashtable m_agentGroupColumns = new System.Collections.Hashtable();
		private System.Collections.Hashtable m_agentColumns = new System.Collections.Hashtable();

		private const string DETAIL_GRIDS = "DetailGrids";
		private const string COLUMNS_AGENTGROUPS = "ColumnsAgentGroup";
		private const string COLUMNS_AGENTS = "ColumnsAgent";

		public QueueNowMonitorState(IStatePersistence statePersistenceProvider)
			:base(statePersistenceProvider)
		{
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected QueueNowMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
		{
			// All three entries must be present, since GetValue throws on a missing name. A stored
			// null leaves the field null rather than holding an empty table.
			m_detailGrids = si.GetValue(DETAIL_GRIDS, typeof(System.Collections.Hashtable))as System.Collections.Hashtable;
			m_agentGroupColumns = si.GetValue(COLUMNS_AGENTGROUPS, typeof(System.Collections.Hashtable)) as System.Collections.Hashtable;
			m_agentColumns = si.GetValue(COLUMNS_AGENTS, typeof(System.Collections.Hashtable)) as System.Collections.Hashtable;
		}

		public QueueNowMonitorState()
		{
		}

		public QueueNowMonitorState(Guid taskId)
			: base(taskId)
		{
		}

		public QueueNowMonitorState(Guid taskId, string navGraph)
			: base(taskId, navGraph)
		{
		}

		public QueueNowMonitorState(Guid taskId, string navGraph, string currentView)
			: base(taskId, navGraph, currentView)
		{
		}

		public QueueNowMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
			:base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}

		public jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue QueueData
		{
			get
			{
				if(null == m_dsQueue)
					m_dsQueue = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue();
				return m_dsQueue;
			}
		}

		#region IMonitorServiceProvider Members

		public override System.Data.DataSet DeviceData
		{
			get
			{
				return QueueData;
			}
		}

		public override jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.IMonitorHelper MonitorHelper
		{
			get
			{
				return null;
			}
		}

		#endregion IMonitorServiceProvider Members


		public System.Collections.Hashtable DetailGridStates
		{
			get
			{
				return m_detailGrids;
			}
		}

		public System.Collections.Hashtable AgentGroupColumnStates
		{
			get
			{
				return m_agentGroupColumns;
			}
		}

		public System.Collections.Hashtable AgentColumnStates
		{
			get
			{
				return m_agentColumns;
			}
		}

        public override bool ApplyMyFilter
        {
            get
            {
                return base.ApplyMyFilter;
            }
            set
            {
                base.ApplyMyFilter = value;
            }
        }


        public override int DeviceType
        {
            get
            {
                return (int)MonitorServiceDevices.Queue;
            }
        }

		#region AgentDevice State Monitoring

		/// <summary>
		/// Returns the group total after one member moves from currentValue to newValue, where a
		/// negative value means no value. For example, current 3, new 5, group 10 gives 12. Current
		/// -1, new 4, group -1 gives 4 as the first value. Current 6, new -1, group 6 gives -1,
		/// because the leaving member held the whole total. Equal current and new values return the
		/// group unchanged.
		/// </summary>
		private int changeGroupStat(int currentValue, int newValue, int groupValue)
		{
			int retVal = -1;
			if(currentValue != newValue)
			{
				if(currentValue < 0)
					retVal = (groupValue < 0 ? newValue : groupValue + newValue);
				else if(newValue < 0)
					retVal = (currentValue == groupValue ? -1 : groupValue - currentValue);
				else
					retVal = newValue - currentValue + groupValue;
			}
			else
				retVal = groupValue;
			
			return retVal;
		}

		/// <summary>
		/// Same rules for TimeSpan: any negative span means no value, and TimeSpan.MinValue is
		/// returned for an emptied group. For example, current 20 s, new 50 s, group 2 min gives 2
		/// min 30 s.
		/// </summary>
		private TimeSpan changeGroupStat(TimeSpan currentValue, TimeSpan newValue, TimeSpan groupValue)
		{
			TimeSpan retVal = TimeSpan.MinValue;
			if(currentValue != newValue)
			{
				if(currentValue < TimeSpan.FromSeconds(0))
					retVal = (groupValue < TimeSpan.FromSeconds(0) ? newValue : groupValue + newValue);
				else if(newValue < TimeSpan.FromSeconds(0))
					retVal = (currentValue == groupValue ? TimeSpan.MinValue : groupValue - currentValue);
				else
					retVal = newValue - currentValue + groupValue;
			}
			else
				retVal = groupValue;
			
			return retVal;
		}

		/// <summary>
		/// Float form that returns -1 for an emptied group; for example, current 0.5, new 1.5,
		/// group 2.0 gives 3.0.
		/// </summary>
		private float changeGroupStat(float currentValue, float newValue, float groupValue)
		{
			float retVal = -1;
			if(currentValue != newValue)
			{
				if(currentValue < 0)
					retVal = (groupValue < 0 ? newValue : groupValue + newValue);
				else if(newValue < 0)
					retVal = (currentValue == groupValue ? -1 : groupValue - currentValue);
				else
					retVal = newValue - currentValue + groupValue;
			}
			else
				retVal = groupValue;
			
			return retVal;
		}

		#endregion AgentDevice State Monitoring

		#region Protected Overrides

		/// <summary>
		/// When called from another thread, this posts the handler with BeginInvoke, so the dataset
		/// is cleared only after this method has returned.
		/// </summary>
		protected override void OnConfigurationDataChanged(object sender, EventArgs e)
		{
			try
			{
				if(jaltaRen.ApplicationBlockExtensions.UIProcess.CCCObjectModel.MainShellContainer.InvokeRequired)
				{
					Delegate method = new EventHandler<EventArgs>(configurationDataChanged);
					jaltaRen.ApplicationBlockExtensions.UIProcess.CCCObjectModel.MainShellContainer.BeginInvoke(method, new object[]{sender, e});
				}
				else
					configurationDataChanged(sender, e);
			}
			catch(Exception)
			{}	
		}

		private void configurationDataChanged(object sender, EventArgs e)
		{
			// Base handling runs first; clearing m_dsQueue then makes the next QueueData read
			// build a new, empty DSQueue.
			base.OnConfigurationDataChanged(sender, e);
			m_dsQueue = null;
		}

		#endregion Protected Overrides

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base values are written first, then the three state tables under the keys the
			// deserializing constructor reads.
			base.GetObjectData (info, context);
			info.AddValue(DETAIL_GRIDS, m_detailGrids);
			info.AddValue(COLUMNS_AGENTGROUPS, m_agentGroupColumns);
			info.AddValue(COLUMNS_AGENTS, m_agentColumns);
		}

		/// <summary>
		/// Rebuilds the node cache from scratch on every call, after the base class records the
		/// selection; addedDevices and removedDevices are only passed on.
		/// </summary>
		public override void SetSelectedDevices(Guid[] selectedDevices, System.Collections.ArrayList addedDevices, System.Collections.ArrayList removedDevices)
		{
			base.SetSelectedDevices (selectedDevices, addedDevices, removedDevices);
			if (m_nodeDeviceList == null)
				m_nodeDeviceList = new Dictionary<short, List<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow>>();
			else
				m_nodeDeviceList.Clear();

			foreach (Guid g in selectedDevices)
			{
				jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow row = QueueData.tblQueueNow.FindByPkey(g);
				jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblConfig_QueueRow row2 = QueueData.tblConfig_Queue.FindByPkey(g);
				// A device is cached only when both its live row and its configuration row exist.
				// Devices missing from either table are left out without error.
				if (row != null && row2 != null)
				{
					// Rows are grouped by the NodeID of the node row related to the configuration
					// row, and the first row seen for a node creates that node's list.
					short nodeID = (short)row2.tblEnterpriseConfig_NodeRow.NodeID;
					List<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow> nodeStates = null;
					if (!m_nodeDeviceList.ContainsKey(nodeID))
					{
						nodeStates = new List<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow>();
						m_nodeDeviceList[nodeID] = nodeStates;
					}
					else
						nodeStates = m_nodeDeviceList[nodeID];

					nodeStates.Add(row);
				}
			}
		}

		/// <summary>
		/// Adds row under nodeID, creating the cache and the node's list as needed, unless a live
		/// row with the same Pkey is already listed for that node. The same key under a different
		/// node is not checked.
		/// </summary>
		public void AddStateRowToTimeCache(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow row, short nodeID)
		{
			List<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow> nodeStates = null;
			if (m_nodeDeviceList == null)
				m_nodeDeviceList = new Dictionary<short, List<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow>>();

			if (!m_nodeDeviceList.ContainsKey(nodeID))
			{
				nodeStates = new List<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow>();
				m_nodeDeviceList[nodeID] = nodeStates;
			}
			else
				nodeStates = m_nodeDeviceList[nodeID];
			

			bool found = false;
			foreach (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue.tblQueueNowRow r in nodeStates)
			{
				// Deleted and Detached rows are skipped without reading their Pkey, because
				// reading a column of a Deleted row throws. As a result, a stale entry with the
				// same key does not stop the new row from being added.
				if (r.RowState != System.Data.DataRowState.Deleted
					&& r.RowState != System.Data.DataRowState.Detached)
				{
					if (r.Pkey == row.Pkey)
					{
						found = true;
						break;
					}
				}
			}

			if (!found)
			{
				nodeStates.Add(row);
			}
		}
	}
}
