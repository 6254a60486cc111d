using System;
using System.Data;
using System.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.WinForms.Monitors.Charts
{
	/// <summary>
	/// Contains state information about the queue chart monitors.
	/// </summary>
	[Serializable]
	public class QueueChartMonitorState : ChartMonitorState
	{
		/// <summary>
		/// Creates a QueueChartMonitorState object.
		/// </summary>
		/// <param name="statePersistenceProvider">The state persistence provider to use with the object.</param>
		public QueueChartMonitorState(IStatePersistence statePersistenceProvider)
			: base(statePersistenceProvider)
		{
		}

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="si">The serialization info object.</param>
		/// <param name="context">The serialization streaming context.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected QueueChartMonitorState(SerializationInfo si, StreamingContext context)
			: base(si, context)
		{
		}

		/// <summary>
		/// Initializes a new instance of the QueueChartMonitorState class.
		/// </summary>
		public QueueChartMonitorState()
		{
		}

		/// <summary>
		/// Initializes a new instance of the QueueChartMonitorState class.
		/// </summary>
		public QueueChartMonitorState(Guid taskId)
			: base(taskId)
		{
		}

		/// <summary>
		/// Initializes a new instance of the QueueChartMonitorState class.
		/// </summary>
		public QueueChartMonitorState(Guid taskId, string navGraph)
			: base(taskId, navGraph)
		{
		}

		/// <summary>
		/// Initializes a new instance of the QueueChartMonitorState class.
		/// </summary>
		public QueueChartMonitorState(Guid taskId, string navGraph, string currentView)
			: base(taskId, navGraph, currentView)
		{
		}

		/// <summary>
		/// Initializes a new instance of the QueueChartMonitorState class.
		/// </summary>
		public QueueChartMonitorState(Guid taskId, string navigationGraph,
		                              string currentView, string navigateValue,
		                              IStatePersistence statePersistence)
			: base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}

		#region Public Properties

		/// <summary>
		/// Gets the queue data for the queue charts.
		/// </summary>
		public DSQueue QueueData
		{
			// The dataset is created lazily and recreated after configuration changes clear it.
			get { return m_dsQueue ?? (m_dsQueue = new DSQueue()); }
		}

		public override DataSet DeviceData
		{
			get
			{
				return QueueData;
			}
		}

		public override int DeviceType
		{
			// The fixed device type code identifies queue monitors to the base class.
			get { return 11; }
		}

		internal const string DATAVIEWUPDATED = "DataViewUpdated";

		#endregion


		#region configurationData changed

		protected override void OnConfigurationDataChanged(object sender, System.EventArgs e)
		{
			try
			{

			// Configuration events may arrive on a worker thread and are run on the shell's UI
			// thread; any exception while dispatching is ignored.
			if (CCCObjectModel.MainShellContainer.InvokeRequired)
			{
				System.Delegate method = new EventHandler<System.EventArgs>(configurationDataChanged);
				CCCObjectModel.MainShellContainer.BeginInvoke(method, new object[] { sender, e });
				
			}
			else
			{
				this.configurationDataChanged(sender, e);
			}
			}
			catch (Exception)
			{
				m_dsQueue = null;
			}
		}

		private void configurationDataChanged(object sender, System.EventArgs e)
		{
			try
			{
				base.OnConfigurationDataChanged(sender, e);
			}
			finally
			{
				// Dropping the dataset forces the next QueueData access to build a fresh one with the
				// new configuration.
				m_dsQueue = null;
			}
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Serializes state of the QueueChartMonitorState object.
		/// </summary>
		/// <param name="info">The Serialization Info object to add state information to.</param>
		/// <param name="context">The Streaming Context for the object.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		#endregion

		#region Properties
		/// <summary>
		/// Suffix for the double columns that hold TimeSpan values in minutes.
		/// </summary>
		internal const string c_MINPOSTFIX = "_MINS";
		#endregion

		private DSQueue m_dsQueue;
	}
}
