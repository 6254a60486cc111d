/*
 * Grid monitor state that reports the Queue device kind and holds a lazily created DSQueue dataset
 * serving as the base class's device data. Configuration changes run on the main shell container's
 * thread and reach only the base handler. The constructors just forward their arguments to
 * GridMonitorState.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable]
	public class QueuePeriodMonitorState : GridMonitorState
	{
		private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSQueue m_dsQueue;

		public QueuePeriodMonitorState(IStatePersistence statePersistenceProvider)
			:base(statePersistenceProvider)
		{
		}

		/// <summary>
		/// Restores only what the base class stored; this type adds no serialized values of its
		/// own.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected QueuePeriodMonitorState(SerializationInfo si, StreamingContext context)
			: base(si, context)
		{
		}

		public QueuePeriodMonitorState()
		{
		}

		public QueuePeriodMonitorState(Guid taskId)
			: base(taskId)
		{
		}

		public QueuePeriodMonitorState(Guid taskId, string navGraph)
			: base(taskId, navGraph)
		{
		}

		public QueuePeriodMonitorState(Guid taskId, string navGraph, string currentView)
			: base(taskId, navGraph, currentView)
		{
		}

		public QueuePeriodMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
			:base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}

		/// <summary>
		/// Created on the first read of this property or DeviceData, and kept for the life of the
		/// instance, since nothing here resets it.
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
        /// Reports the same Queue value as QueueNowMonitorState, so DeviceType alone does not tell
        /// the two apart.
        /// </summary>
        public override int DeviceType
        {
            get
            {
                return (int)MonitorServiceDevices.Queue;
            }
        }

		/// <summary>
		/// Marshals the configuration change to the UI thread; any exception is traced and not rethrown.
		/// </summary>
		protected override void OnConfigurationDataChanged(object sender, EventArgs e)
		{
			try
			{
				// When the call comes from another thread, BeginInvoke queues the handler on the
				// container's thread and returns at once, so the base handler runs after this
				// method has returned.
				if(jaltaRen.ApplicationBlockExtensions.UIProcess.CCCObjectModel.MainShellContainer.InvokeRequired)
				{
					Delegate method = new EventHandler<EventArgs>(configurationDataChanged);
					jaltaRen.ApplicationBlockExtensions.UIProcess.CCCObjectModel.MainShellContainer.BeginInvoke(method, new object[]{sender, e});
				}
				else
					configurationDataChanged(sender, e);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.TraceError("QueuePeriodMonitorState configuration change failed: {0}", ex);
			}	
		}

		/// <summary>
		/// Unlike the Now states, this handler leaves m_dsQueue in place, so data already loaded
		/// survives a configuration change.
		/// </summary>
		private void configurationDataChanged(object sender, EventArgs e)
		{
			base.OnConfigurationDataChanged(sender, e);
		}

		#endregion Protected Overrides
	}
}
