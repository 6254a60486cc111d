using System;
using System.Collections.Generic;
using jaltaRen.RTStream;
using jaltaRen.Common;
using jaltaRen.Realtime;

namespace jaltaRen.RTClient
{
	/// <summary>
	/// Manages monitor message for this RTClient instance and <br />
	/// handles all server monitor stat messages for this client.
	/// </summary>
	public class MonitorHandler : RTSrvrMsgHandler, IMonitorHandler
	{
		/// <summary>
		/// The global device key for callback EWT reporting
		/// </summary>
		public static readonly Guid s_CallbackGlobalDeviceKey = new Guid(0x0E08C94A, 0xE10A, 0x44ec, 0x82, 0xF0, 0x63, 0x5D, 0x28, 0x0C, 0xA5, 0x48);

		/// <summary>
		/// Fired when the server sends Queue Now stats
		/// </summary>
		public event EventHandler<QueueNowEventArgs> QueueNow;

		/// <summary>
		/// Fired when the server sends Queue By Period stats
		/// </summary>
		public event EventHandler<QueueByPeriodEventArgs> QueueByPeriod;

		/// <summary>
		/// Fired when the server sends Queue Group By Period stats
		/// </summary>
		public event EventHandler<QueueGroupByPeriodEventArgs> QueueGroupByPeriod;

		/// <summary>
		/// Fired when the server sends Queue Totals stats
		/// </summary>
		public event EventHandler<QueueTotalsEventArgs> QueueTotals;

		/// <summary>
		/// Fired when the server sends agent state stats
		/// </summary>
		public event EventHandler<AgentStateChangedEventArgs> AgentStateChanged;

		/// <summary>
		/// Fired when the server sends agent shift stats
		/// </summary>
		public event EventHandler<AgentShiftEventArgs> AgentShift;

		/// <summary>
		/// Fired when the server sends group queue now stats
		/// </summary>
		public event EventHandler<QueueNowEventArgs> QueueGroupNow;

		/// <summary>
		/// Fired when the server sends group queue totals stas
		/// </summary>
		public event EventHandler<QueueTotalsEventArgs> QueueGroupTotals;

		/// <summary>
		/// Fired when the server sends extension stats
		/// </summary>
		public event EventHandler<ExtensionStateChangedEventArgs> ExtensionStateChanged;

		/// <summary>
		/// Fired when the server sends employee stats
		/// </summary>
		public event EventHandler<EmployeeStateChangedEventArgs> EmployeeStateChanged;

		/// <summary>
		/// Fired when the server sends the employee's multi-media stats, for the employee's current skills
		/// </summary>
		public event EventHandler<EmployeeMultiMediaStateChangedEventArgs> EmployeeMultiMediaStateChanged;

		/// <summary>
		/// Fired when the server sends agent group stats
		/// </summary>
		public event EventHandler<AgentGroupEventArgs> AgentGroup;

		/// <summary>
		/// Fired when the server sends EmployeeAdherence stats
		/// </summary>
		public event EventHandler<EmployeeAdherenceChangedEventArgs> EmployeeAdherenceChanged;

		/// <summary>
		/// Fired when the server sends ActualEventAdherence snapshot stats
		/// </summary>
		public event EventHandler<ActualEventAdherenceSnapShotEventArgs> ActualEventAdherenceSnapShot;

		/// <summary>
		/// Fired when the server sends ActualEventAdherence delta stats
		/// </summary>
		public event EventHandler<ActualEventAdherenceDeltaEventArgs> ActualEventAdherenceDelta;

		/// <summary>
		/// Fired when the server sends OutOfAdherence snapshot stats
		/// </summary>
		public event EventHandler<OutOfAdherenceSnapShotEventArgs> OutOfAdherenceSnapShot;

		/// <summary>
		/// Fired when the server sends OutOfAdherence delta stats
		/// </summary>
		public event EventHandler<OutOfAdherenceDeltaEventArgs> OutOfAdherenceDelta;

		/// <summary>
		/// Fired when the server sends port stats
		/// </summary>
		public event EventHandler<PortStateChangedEventArgs> PortStateChanged;

		/// <summary>
		/// Fired when the server sends agent inbox stats
		/// </summary>
		public event EventHandler<AgentInboxChangedEventArgs> AgentInboxChanged;

		/// <summary>
		/// Fired when the server sends employee-shiftday info
		/// </summary>
		public event EventHandler<EmployeeShiftDayChangedEventArgs> EmployeeShiftDayChanged;

		/// <summary>
		/// Fired when the server sends extension occupancy stats
		/// </summary>
		public event EventHandler<ExtensionNowEventArgs> ExtensionNowChanged;

		/// <summary>
		/// Fired when the server sends concurrent agent stats
		/// </summary>
		public event EventHandler<ConcurrentAgentsEventArgs> ConcurrentAgentsChanged;

		/// <summary>
		/// Fired when the server sends delta Visual Queue data
		/// </summary>
		public event EventHandler<VisualQueueDeltaEventArgs> VisualQueueDelta;

		/// <summary>
		/// Fired when the server sends snapshot Visual Queue data
		/// </summary>
		public event EventHandler<VisualQueueSnapshotEventArgs> VisualQueueSnapshot;

		/// <summary>
		/// Fired when the server sends employee presence data
		/// </summary>
		public event EventHandler<PresenceEventArgs> AgentPresence;

		/// <summary>
		/// Group presence event
		/// </summary>
		internal event EventHandler<PresenceEventArgs> GroupPresence;

		/// <summary>
		/// Fired when the server sends delta IVR data
		/// </summary>
		public event EventHandler<IVRStateDeltaEventArgs> IVRDelta;
		
		/// <summary>
		/// Fired when the server sends snapshot IVR data
		/// </summary>
		public event EventHandler<IVRStateSnapshotEventArgs> IVRSnapshot;

		protected List<MonitorMsg> m_batchMonitorList;

		/// <summary>
		/// Creates a new instance of MonitorHandler bound to the specified RTClient.
		/// </summary>
		/// <param name="client">The RTClient to bind this handler to.</param>
		public MonitorHandler( RTClient client ): base( client ){}
		#region Monitor Binding

		/// <summary>
		/// Add a Queue Now monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddQueueNowMonitor( Guid pkey ) { AddQueueNowMonitor( pkey, true ); }
		
		/// <summary>
		/// Add a Queue Now monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddQueueNowMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddQueueNow, persist );
		}

		/// <summary>
		/// Add a Queue By Period monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddQueueByPeriodMonitor( Guid pkey ) { AddQueueByPeriodMonitor( pkey, true ); }	
		
		/// <summary>
		/// Add a Queue By Period monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddQueueByPeriodMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddQueueByPeriod, persist );
		}

		/// <summary>
		/// Add a Queue Group By Period monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddQueueGroupByPeriodMonitor( Guid pkey ) { AddQueueGroupByPeriodMonitor( pkey, true ); }

		/// <summary>
		/// Add a Queue Group By Period monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddQueueGroupByPeriodMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddQueueGroupByPeriod, persist );
		}

		/// <summary>
		/// Add an Agent State monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddAgentStateMonitor( Guid pkey ) { AddAgentStateMonitor( pkey, true ); }
		
		/// <summary>
		/// Add an Agent State monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddAgentStateMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddAgentState, persist );
		}

		/// <summary>
		/// Add an Agent Shift monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddAgentShiftMonitor( Guid pkey ) { AddAgentShiftMonitor( pkey, true ); }
		
		/// <summary>
		/// Add an Agent Shift monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddAgentShiftMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddAgentShift, persist );
		}

		/// <summary>
		/// Add a Queue Totals monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddQueueTotalsMonitor( Guid pkey ) { AddQueueTotalsMonitor( pkey, true ); }
		
		/// <summary>
		/// Add a Queue Totals monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddQueueTotalsMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddQueueTotals, persist );
		}

		/// <summary>
		/// Add a Queue Group Now monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddQueueGroupNowMonitor( Guid pkey ) { AddQueueGroupNowMonitor( pkey, true ); }
		
		/// <summary>
		/// Add a Queue Group Now monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddQueueGroupNowMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddQueueGroupNow, persist );
		}

		/// <summary>
		/// Add a Queue Group Totals monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddQueueGroupTotalsMonitor( Guid pkey ) { AddQueueGroupTotalsMonitor( pkey, true ); }

		/// <summary>
		/// Add a Queue Group Totals monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddQueueGroupTotalsMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddQueueGroupTotals, persist );
		}

		/// <summary>
		/// Add an Extension State monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddExtensionStateMonitor( Guid pkey ) { AddExtensionStateMonitor( pkey, true ); }

		/// <summary>
		/// Add an Extension State monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddExtensionStateMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddExtensionState, persist );
		}

		public void AddExtensionNowMonitor( Guid pkey ) { AddExtensionNowMonitor( pkey, true ); }

		public void AddExtensionNowMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddExtensionNow, persist );
		}

		/// <summary>
		/// Add an Employee State monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddEmployeeStateMonitor( Guid pkey ) { AddEmployeeStateMonitor( pkey, true ); }

		/// <summary>
		/// Add an Employee State monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddEmployeeStateMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddEmployeeState, persist );
		}

		/// <summary>
		/// Add an Agent Group monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddAgentGroupMonitor( Guid pkey ) { AddAgentGroupMonitor( pkey, true ); }

		/// <summary>
		/// Add an Agent Group monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddAgentGroupMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddAgentGroup, persist );
		}

		/// <summary>
		/// Add a Visual Queue monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddVisualQueueMonitor( Guid pkey ) { AddVisualQueueMonitor( pkey, true ); }

		/// <summary>
		/// Add a Concurrent Agents Group monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		public void AddConcurrentAgentsMonitor()
		{
			VerifyConnection();
			AddConcurrentAgentsMonitor( true );
		}

		/// <summary>
		/// Add a Concurrent Agents Group monitor persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="persist">whether to persist monitor request</param>
		public void AddConcurrentAgentsMonitor( bool persist )
		{
			VerifyConnection();
			MonitorMsg msg = new MonitorMsg( -1, Guid.Empty, MonitorType.AddConcurrentAgents, persist );

			if( persist )
				SaveMonitorMessage( msg );

			m_client.SendMsg( msg );
		}

		/// <summary>
		/// Add a Visual Queue monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddVisualQueueMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddVisualQueue, persist );
		}

		/// <summary>
		/// Get the snapshot data for a queue call stack, and auto-refreshes data for the queue.<br />
		/// A Visual Queue monitor message is sent without persistence.
		/// </summary>
		/// <param name="pkey">PKey of the queue</param>
		public void SyncVisualQueueCalls( Guid pkey )
		{
			AddVisualQueueMonitor( pkey, false );
		}

		/// <summary>
		/// Add an Employee Multi-Media State monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddEmployeeMultiMediaMonitor( Guid pkey ) { AddEmployeeMultiMediaMonitor( pkey, true ); }

		/// <summary>
		/// Add an Employee Multi-Media State monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddEmployeeMultiMediaMonitor( Guid pkey, bool persist )
		{   
			AddMonitor( pkey, MonitorType.AddEmployeeMultiMediaState, persist );
		}

		/// <summary>
		/// Add an Agent Inbox monitor with persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddAgentInboxMonitor( Guid pkey )
		{
			AddMonitor( pkey, MonitorType.AddAgentInbox, true );
		}

		/// <summary>
		/// Add an Employee-shift monitor with optional persistence (monitor is resent to server after local client reconnect)
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddEmployeeShiftdayMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddEmployeeShiftDay, persist );
		}

		public void AddIVRStateMonitor( Guid pkey, bool persist=true )
		{
			AddMonitor( pkey, MonitorType.AddIVRState, persist );
		}

		/// <summary>
		/// Begin buffering monitors added. Call EndBatchMonitor() to send all current buffered monitors.<br />
		/// Note: only use with monitor add (not monitor remove), as monitors sent to the server individually
		/// come sooner than BatchMonitor messages, causing a scenario where monitor adds are sent after the
		/// desired monitor removes.
		/// </summary>
		public void BeginBatchMonitor()
		{
			m_batchMonitorList = new List<MonitorMsg>();
		}

		/// <summary>
		/// End buffering monitors added and send all current buffered monitors in one batch.<br />
		/// Note: only use with monitor add (not monitor remove), as monitors sent to the server individually
		/// come sooner than BatchMonitor messages, causing a scenario where monitor adds are sent after the
		/// desired monitor removes.
		/// </summary>
		/// <returns>sequence number of the batch message, or -1 if no batch was pending</returns>
		public short EndBatchMonitor()
		{
			short batchSeqNum = -1;

			try
			{
				if( m_batchMonitorList != null )
				{
					// send cached monitors
					BatchMonitorClientMsg msg = new BatchMonitorClientMsg( m_batchMonitorList );
					m_client.SendMsg( msg, true );
                    batchSeqNum = msg.SeqNumber;
				}
			}
			finally
			{
				m_batchMonitorList = null;
			}

			return batchSeqNum;
		}

		/// <summary>
		/// Add a presence monitor
		/// </summary>
		/// <param name="pkey">pkey of group/site to monitor</param>
		public void AddPresenceMonitor( Guid pkey )
		{
			AddMonitor( pkey, MonitorType.Presence, true );
		}

		/// <summary>
		/// Refresh presence data for a group/site (ie. manager-shiftdate presence)
		/// </summary>
		/// <param name="pkey">group/site to refresh</param>
		public void RefreshPresence( Guid pkey )
		{
			AddMonitor( pkey, MonitorType.Presence, false );
		}

		/// <summary>
		/// Add an EmployeeAdherence monitor with persistence (monitor is resent to server after local client reconnect
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddEmployeeAdherenceMonitor( Guid pkey )
		{
			AddEmployeeAdherenceMonitor( pkey, true );
		}

		/// <summary>
		/// Add an EmployeeAdherence monitor with optional persistence (monitor is resent to server after local client reconnect
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddEmployeeAdherenceMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddEmployeeAdherence, persist );
		}

		/// <summary>
		/// Add an ActualEventAdherence monitor with persistence (monitor is resent to server after local client reconnect
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddActualEventAdherenceMonitor( Guid pkey )
		{
			AddActualEventAdherenceMonitor( pkey, true );
		}

		/// <summary>
		/// Add an ActualEventAdherence monitor with optional persistence (monitor is resent to server after local client reconnect
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddActualEventAdherenceMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddActualEventAdherence, persist );
		}

		/// <summary>
		/// Add an OutOfAdherence monitor with persistence (monitor is resent to server after local client reconnect
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		public void AddOutOfAdherenceMonitor( Guid pkey )
		{
			AddOutOfAdherenceMonitor( pkey, true );
		}

		/// <summary>
		/// Add an OutOfAdherence monitor with optional persistence (monitor is resent to server after local client reconnect
		/// </summary>
		/// <param name="pkey">PKey to monitor</param>
		/// <param name="persist">whether monitor should be persisted</param>
		public void AddOutOfAdherenceMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddOutOfAdherence, persist );
		}

		public void AddCallbackVisualQMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddCallbackVisualQ, persist );
		}

		public void AddCallbackVisualQMonitor( Guid pkey )
		{
			AddMonitor( pkey, MonitorType.AddCallbackVisualQ, true );
		}

		public void AddCallbackGlobalMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddCallbackGlobal, persist );
		}

		public void AddCallbackGlobalMonitor( Guid pkey )
		{
			AddMonitor( pkey, MonitorType.AddCallbackGlobal, true );
		}

		public void AddPortMonitor( Guid pkey )
		{
			AddMonitor( pkey, MonitorType.AddPort, true );
		}

		public void AddPortMonitor( Guid pkey, bool persist )
		{
			AddMonitor( pkey, MonitorType.AddPort, persist );
		}

		#endregion // Monitor Binding

		#region Monitor Removing

		public void RemoveQueueNowMonitor( Guid pkey )						{ RemoveMonitor( pkey, MonitorType.RemoveQueueNow ); }	
		public void RemoveQueueByPeriodMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveQueueByPeriod ); }
		public void RemoveQueueGroupByPeriodMonitor( Guid pkey )			{ RemoveMonitor( pkey, MonitorType.RemoveQueueGroupByPeriod ); }
		public void RemoveAgentStateMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveAgentState ); }
		public void RemoveAgentShiftMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveAgentShift ); }
		public void RemoveQueueTotalsMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveQueueTotals ); }
		public void RemoveQueueGroupNowMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveQueueGroupNow ); }
		public void RemoveQueueGroupTotalsMonitor( Guid pkey )				{ RemoveMonitor( pkey, MonitorType.RemoveQueueGroupTotals ); }
		public void RemoveExtensionStateMonitor( Guid pkey )				{ RemoveMonitor( pkey, MonitorType.RemoveExtensionState ); }

		public void RemoveConcurrentAgentsMonitor()
		{
			RemoveMonitorMessage( MonitorType.RemoveConcurrentAgents, Guid.Empty );

			VerifyConnection();
			m_client.SendMsg( new MonitorMsg( Guid.Empty, MonitorType.RemoveConcurrentAgents ) );
		}

		public void RemoveExtensionNowMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveExtensionNow ); }
		public void RemoveEmployeeStateMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveEmployeeState ); }
		public void RemoveAgentGroupMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveAgentGroup ); }
		public void RemoveEmployeeMultiMediaMonitor( Guid pkey )			{ RemoveMonitor( pkey, MonitorType.RemoveEmployeeMultiMediaState ); }
		public void RemoveVisualQueueMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveVisualQueue ); }
		public void RemovePresenceMonitor( Guid pkey )						{ RemoveMonitor( pkey, MonitorType.Presence ); }
		public void RemoveEmployeeAdherenceMonitor( Guid pkey )				{ RemoveMonitor( pkey, MonitorType.RemoveEmployeeAdherence ); }
		public void RemoveActualEventAdherenceMonitor( Guid pkey )			{ RemoveMonitor( pkey, MonitorType.RemoveActualEventAdherence ); }
		public void RemoveOutOfAdherenceMonitor( Guid pkey )				{ RemoveMonitor( pkey, MonitorType.RemoveOutOfAdherence ); }
		public void RemoveAgentInboxMonitor( Guid pkey )					{ RemoveMonitor( pkey, MonitorType.RemoveAgentInbox ); }
		public void RemoveEmployeeShiftDayMonitor(Guid pkey)				{ RemoveMonitor( pkey, MonitorType.RemoveEmployeeShiftDay ); }
		public void RemoveCallbackGlobalMonitor( Guid pkey )				{ RemoveMonitor( pkey, MonitorType.RemoveCallbackGlobal ); }
		public void RemoveCallbackVisualQMonitor( Guid pkey )				{ RemoveMonitor( pkey, MonitorType.RemoveCallbackVisualQ ); }
		public void RemoveIVRStateMonitor( Guid pkey )						{ RemoveMonitor( pkey, MonitorType.RemoveIVRState ); }
		public void RemovePortMonitor( Guid pkey )							{ RemoveMonitor( pkey, MonitorType.RemovePort ); }
		#endregion // Monitor Removing

		#region Helpers

		protected void AddMonitor( Guid deviceId, MonitorType type, bool persist )
		{
			MonitorMsg msg = new MonitorMsg( -1, deviceId, type, persist );
			if( persist )
				SaveMonitorMessage( msg );

			VerifyConnection();

			if( m_batchMonitorList == null )
				m_client.SendMsg( msg );					// no batching, send individually
			else
				m_batchMonitorList.Add( msg );				// batching, cache until we send with EndBatch()
		}

		protected void RemoveMonitor( Guid pkey, MonitorType type )
		{
			RemoveMonitorMessage( type, pkey );

			VerifyConnection();
			m_client.SendMsg( new MonitorMsg( pkey, type ) );
		}

		#endregion

		#region Server Msg Handling

		protected void OnQNowStats( SrvrStatMsg msg )
		{
			if( QueueNow != null )
				QueueNow( this, new QueueNowEventArgs( msg.Data ) );
		}

		protected void OnQGroupByPeriodStats( SrvrStatMsg msg )
		{
			if( QueueGroupByPeriod != null )
				QueueGroupByPeriod( this, new QueueGroupByPeriodEventArgs( msg.Data ) );
		}

		protected void OnQByPeriodStats( SrvrStatMsg msg )
		{
			if( QueueByPeriod != null )
				QueueByPeriod( this, new QueueByPeriodEventArgs( msg.Data ) );
		}

		protected void OnQTotalStats( SrvrStatMsg msg )
		{
			if( QueueTotals != null )
				QueueTotals( this, new QueueTotalsEventArgs( msg.Data ) );
		}

		protected void OnAgentStats( SrvrStatMsg msg )
		{
			if( AgentStateChanged != null )
				AgentStateChanged( this, new AgentStateChangedEventArgs( msg.Data ) );
		}

		protected void OnAgentShiftStats( SrvrStatMsg msg )
		{
			if( AgentShift != null )
				AgentShift( this, new AgentShiftEventArgs( msg.Data ) );
		}

		protected void OnQueueGroupNowStats( SrvrStatMsg msg )
		{
			if( QueueGroupNow != null )
				QueueGroupNow( this, new QueueNowEventArgs( msg.Data ) );
		}

		protected void OnQueueGroupTotalStas( SrvrStatMsg msg )
		{
			if( QueueGroupTotals != null )
				QueueGroupTotals( this, new QueueTotalsEventArgs( msg.Data ) );
		}

		protected void OnExtnStats( SrvrStatMsg msg )
		{
			if( ExtensionStateChanged != null )
				ExtensionStateChanged( this, new ExtensionStateChangedEventArgs( msg.Data ) );
		}

		protected void OnExtensionNowStats( SrvrStatMsg msg )
		{
			if( ExtensionNowChanged != null )
				ExtensionNowChanged( this, new ExtensionNowEventArgs( msg.Data ) );
		}

		protected void OnEmployeeStats( SrvrStatMsg msg )
		{
			if( EmployeeStateChanged != null )
				EmployeeStateChanged( this, new EmployeeStateChangedEventArgs( msg.Data ) );
		}

		protected void OnAgentGroupStats( SrvrStatMsg msg )
		{
			if( AgentGroup != null )
				AgentGroup( this, new AgentGroupEventArgs( msg.Data ) );
		}

		protected void OnVisualQueueSnapshot( SrvrStatMsg msg )
		{
			if( VisualQueueSnapshot != null )
				VisualQueueSnapshot( this, new VisualQueueSnapshotEventArgs( msg.Data ) );
		}

		protected void OnVisualQueueDelta( SrvrStatMsg msg )
		{
			if( VisualQueueDelta != null )
				VisualQueueDelta( this, new VisualQueueDeltaEventArgs( msg.Data ) );
		}

		protected void OnIVRSnapshot( SrvrStatMsg msg )
		{
			if( IVRSnapshot != null )
				IVRSnapshot( this, new IVRStateSnapshotEventArgs( msg.Data ) );
		}

		protected void OnIVRDelta( SrvrStatMsg msg )
		{
			if( IVRDelta != null )
				IVRDelta( this, new IVRStateDeltaEventArgs( msg.Data ) );
		}

		protected void OnEmployeeMultiMediaStats( SrvrStatMsg msg )
		{
			if( EmployeeMultiMediaStateChanged != null )
				EmployeeMultiMediaStateChanged( this, new EmployeeMultiMediaStateChangedEventArgs( msg.Data ) );
		}

		protected void OnPresenceChanged( SrvrStatMsg msg )
		{
			PresenceData presData = msg.Data as PresenceData;
			if( presData != null )
			{
				// only agent presence is raised, and only when someone is listening
				var handler = AgentPresence;
				if( presData.Type == StateDataType.AgentPresence && handler != null )
					handler( this, new PresenceEventArgs( msg.Data ) );
			}
		}

		protected void OnEmployeeAdherenceChanged( SrvrStatMsg msg )
		{
			if( EmployeeAdherenceChanged != null )
				EmployeeAdherenceChanged( this, new EmployeeAdherenceChangedEventArgs( msg.Data ) );
		}

		protected void OnActualEventAdherenceSnapShot( SrvrStatMsg msg )
		{
			if( ActualEventAdherenceSnapShot != null )
				ActualEventAdherenceSnapShot( this, new ActualEventAdherenceSnapShotEventArgs( msg.Data ) );
		}

		protected void OnActualEventAdherenceDelta( SrvrStatMsg msg )
		{
			if( ActualEventAdherenceDelta != null )
				ActualEventAdherenceDelta( this, new ActualEventAdherenceDeltaEventArgs( msg.Data ) );
		}

		protected void OnOutOfAdherenceSnapShot( SrvrStatMsg msg )
		{
			if( OutOfAdherenceSnapShot != null )
				OutOfAdherenceSnapShot( this, new OutOfAdherenceSnapShotEventArgs( msg.Data ) );
		}

		protected void OnOutOfAdherenceDelta( SrvrStatMsg msg )
		{
			if( OutOfAdherenceDelta != null )
				OutOfAdherenceDelta( this, new OutOfAdherenceDeltaEventArgs( msg.Data ) );
		}

		protected void OnPortStats( SrvrStatMsg msg )
		{
			if( PortStateChanged != null )
				PortStateChanged( this, new PortStateChangedEventArgs( msg.Data ) );
		}

		private void OnAgentInboxStats( SrvrStatMsg msg )
		{
			if( AgentInboxChanged != null )
				AgentInboxChanged( this, new AgentInboxChangedEventArgs( msg.Data ) );
		}

		private void OnEmployeeShiftDayStats( SrvrStatMsg msg )
		{
			if( EmployeeShiftDayChanged != null )
				EmployeeShiftDayChanged( this, new EmployeeShiftDayChangedEventArgs( msg.Data ) );
		}

		protected void OnConcurrentAgentsStats( SrvrStatMsg msg )
		{
			if( ConcurrentAgentsChanged != null )
				ConcurrentAgentsChanged( this, new ConcurrentAgentsEventArgs( msg.Data ) );
		}

		protected internal override void Handle( SrvrMsg msg )
		{
			switch( msg.MsgType )
			{
				case SrvrMsgType.QNowStats:
					OnQNowStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.AgentStats:
					OnAgentStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.QByPeriodStats:
					OnQByPeriodStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.QGroupByPeriodStats:
					OnQGroupByPeriodStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.QTotalStats:
					OnQTotalStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.AgentShiftStats:
					OnAgentShiftStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.QGroupNowStats:
					OnQueueGroupNowStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.QGroupTotalStats:
					OnQueueGroupTotalStas( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.ExtnStats:
					OnExtnStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.EmployeeStats:
					OnEmployeeStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.AgentGroupStats:
					OnAgentGroupStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.VisualQueueSnapshot:
					OnVisualQueueSnapshot( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.VisualQueueDelta:
					OnVisualQueueDelta( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.IVRSnapshot:
					OnIVRSnapshot( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.IVRDelta:
					OnIVRDelta( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.EmployeeMultiMediaStats:
					OnEmployeeMultiMediaStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.Presence:
					OnPresenceChanged( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.EmployeeAdherence:
					OnEmployeeAdherenceChanged( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.ActualEventAdherenceSnapShot:
					OnActualEventAdherenceSnapShot( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.ActualEventAdherenceDelta:
					OnActualEventAdherenceDelta( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.OutOfAdherenceSnapShot:
					OnOutOfAdherenceSnapShot( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.OutOfAdherenceDelta:
					OnOutOfAdherenceDelta( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.PortStats:
					OnPortStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.AgentInbox:
					OnAgentInboxStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.EmployeeShiftDay:
					OnEmployeeShiftDayStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.ExtensionNow:
					OnExtensionNowStats( msg as SrvrStatMsg );
					break;
				case SrvrMsgType.ConcurrentAgentsStats:
					OnConcurrentAgentsStats( msg as SrvrStatMsg );
					break;
			}
		}

		#endregion // Server Msg Handling
	}
}   
