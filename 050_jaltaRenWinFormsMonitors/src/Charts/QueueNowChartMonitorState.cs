using System;
using System.Collections;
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
	/// Contains state information about the Queue Now chart monitor.
	/// </summary>
	[Serializable]
	public class QueueNowChartMonitorState : QueueChartMonitorState
	{
		/// <summary>
		/// Creates a QueueNowChartMonitorState object.
		/// </summary>
		/// <param name="statePersistenceProvider">The state persistence provider to use with the object.</param>
		public QueueNowChartMonitorState(IStatePersistence statePersistenceProvider)
			: base(statePersistenceProvider)
		{
            
		}

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="si">The serialization info object.</param>
		/// <param name="context">The serialization streaming context.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected QueueNowChartMonitorState(SerializationInfo si, StreamingContext context)
			: base(si, context)
		{
			
		}

		public QueueNowChartMonitorState()
		{
		}
		public QueueNowChartMonitorState(Guid taskId)
			: base(taskId)
		{
		}
		public QueueNowChartMonitorState(Guid taskId, string navGraph)
			: base(taskId, navGraph)
		{
		}
		public QueueNowChartMonitorState(Guid taskId, string navGraph, string currentView)
			: base(taskId, navGraph, currentView)
		{
		}
		public QueueNowChartMonitorState(Guid taskId, string navigationGraph,
		                                 string currentView, string navigateValue,
		                                 IStatePersistence statePersistence)
			: base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{


		}

		/// <summary>
		/// Gets the DataView for the QueueNow chart.
		/// </summary>
		public DataView CurrentDataView
		{
			get
			{
				// Before any custom view is assigned, the table's default view is returned.
				if (m_currentDataView == null && QueueData != null)
					return QueueData.tblQueueNow.DefaultView;

				return m_currentDataView;
			}
		}


		/// <summary>
		/// This field is never assigned in this class, so the default view is always returned.
		/// </summary>
		DataView m_currentDataView;

		ResourceManager m_columnRM;
		#region Serialization
		/// <summary>
		/// Saves the state of the QueueNowChartMonitorState object to a 
		/// serializable form.
		/// </summary>
		/// <param name="info">Contains information about the object.</param>
		/// <param name="context">Contains information about the context of the object when serialized.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
		#endregion
	}
}
