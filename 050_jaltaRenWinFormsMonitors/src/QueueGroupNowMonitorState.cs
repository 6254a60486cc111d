/*
 * Grid monitor state for queue groups that keeps a lazily created DSQueue dataset and exposes it
 * as the base class's device data. Configuration-change notifications run on the main shell
 * container's thread, either directly or posted with BeginInvoke. Each run lets the base class
 * react before the cached dataset is dropped. The constructors only forward their arguments to
 * GridMonitorState.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable]
	public class QueueGroupNowMonitorState : GridMonitorState
	{
		private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue m_dsQueue;

		public QueueGroupNowMonitorState(IStatePersistence statePersistenceProvider)
			:base(statePersistenceProvider)
		{
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected QueueGroupNowMonitorState(SerializationInfo si, StreamingContext context)
			: base(si, context)
		{
		}

		public QueueGroupNowMonitorState()
		{
		}

		public QueueGroupNowMonitorState(Guid taskId)
			: base(taskId)
		{
		}

		public QueueGroupNowMonitorState(Guid taskId, string navGraph)
			: base(taskId, navGraph)
		{
		}

		public QueueGroupNowMonitorState(Guid taskId, string navGraph, string currentView)
			: base(taskId, navGraph, currentView)
		{
		}

		public QueueGroupNowMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
			:base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}

		/// <summary>
		/// Created on first read and recreated after a configuration change clears it. A reference
		/// taken before such a change points to a dataset this state no longer returns.
		/// </summary>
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

		/// <summary>
		/// Same object as QueueData, so reading either one first creates it.
		/// </summary>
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

		#endregion IMonitorServiceProvider Members

		#region Protected Overrides

        /// <summary>
        /// Identifies this state as the QueueGroup device kind, where the queue states report
        /// Queue.
        /// </summary>
        public override int DeviceType
        {
            get
            {
                return (int)MonitorServiceDevices.QueueGroup;
            }
        }

		protected override void OnConfigurationDataChanged(object sender, EventArgs e)
		{
			try
			{
				// InvokeRequired is true when this is called off the thread that owns the shell
				// container. BeginInvoke then queues the handler there and returns without
				// waiting, so in that case the dataset is cleared after this method returns.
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
			// Base handling runs before the cache is dropped, and the next QueueData read then
			// builds a new, empty DSQueue.
			base.OnConfigurationDataChanged(sender, e);
			m_dsQueue = null;
		}

		#endregion Protected Overrides
	}
}
