/*
 * Adapts a configured queue to a call-control device: DND, pending operations, messages, user
 * commands, queue state and the confirmation flag are forwarded unchanged to the
 * ICallControlDevice given at construction. Loading configuration extends the base load by reading
 * the queue's MiTAI attribute row and its queue row. From these it takes the queue-control enable
 * flag, the associated plan ID and the business-hour schedule. Setting the media server updates
 * both the base queue and the device so they stay in step.
 */
using System;
using System.Collections;
using System.Data;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.RTStream;

namespace jaltaRen.QueueControlLib
{
	internal class MitaiQueue : QueueControlQueue
	{
		protected		ICallControlDevice		m_callControlInterface		= null;
		public ICallControlDevice callControlInterface
		{
			get
			{
				return m_callControlInterface;
			}
		}

		public MitaiQueue( ObjectLinkerMgr objectLinker, ICallControlDevice callControlInterface, Guid queueID ) 
																						: 	base( objectLinker, queueID )
		{
			m_callControlInterface = callControlInterface;
			Validate();
		}

		public MitaiQueue( ObjectLinkerMgr objectLinker, ICallControlDevice callControlInterface, Guid media, string dialable ) 
																						: 	base( objectLinker, media, dialable )
		{
			m_callControlInterface = callControlInterface;
			Validate();
		}

		public override MediaServer MediaServer
		{
			get
			{
				return base.MediaServer;
			}
			// Both assignments are needed: the base keeps its own copy, and the device would
			// otherwise keep using the old server.
			set
			{
				base.MediaServer = value;
				m_callControlInterface.MediaServer = value;
			}
        }

		public override bool ConfirmationRequired
		{
			// This queue keeps no copy of the flag, so reads and writes always reach the device.
			get
			{
				return m_callControlInterface.ConfirmationRequired;
			}
			set
			{
				m_callControlInterface.ConfirmationRequired = value;
			}
		}

		public override void CheckPendingOperations()
		{
			m_callControlInterface.CheckPendingOperations();
		}

		public override void NotifyMessage( OperationReturnMessage message )
		{
			m_callControlInterface.NotifyMessage( message );
		}

		public override void PurgePendingOperations()
		{
			m_callControlInterface.PurgePendingOperations();
		}
		
		public override void SetDND( object sender, string reason )
		{
			m_callControlInterface.SetDND( sender, reason );
		}

		public override void RemDND( object sender, string reason )
		{
			m_callControlInterface.RemDND( sender, reason );
		}

		public override void SendPendingRequest()
		{
			m_callControlInterface.SendPendingRequest();
		}

		protected override void LoadFromYourSite()
		{
			base.LoadFromYourSite();
			
			// Instances of these subclasses stop after the base load. MultiMediaQueue then reads
			// its plan and schedule from the queue row instead of the MiTAI attribute row.
			if( this is OffBoardQueue || this is MultiMediaQueue )
            {
				return;
            }

			InitialUpdateSucceeded = false;
			// Both tables are filtered by the same queue key: the attribute rows by their FKQueue
			// link and the queue rows by their own Pkey.
			DataRow[] rows = m_ObjectLinker.Yoursite.tblConfig_Attributes_Mitai_Queue.Select(String.Format("FKQueue='{0}'", m_queuePkey) ) as 
				
				DSYourSite.tblConfig_Attributes_Mitai_QueueRow[];
            DataRow[] queues = m_ObjectLinker.Yoursite.tblConfig_Queue.Select(String.Format("Pkey='{0}'", m_queuePkey)) as
                jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow[];

            // A missing row in either table throws. The message names the MiTAI queue even when it
            // is the queue row that is absent.
            if ( rows.Length == 0 || queues.Length == 0 )
				throw new Exception( String.Format("Unable to find MiTAI Queue: {0}",  m_queuePkey ) );
			// Only the first match of each lookup is used.
			DSYourSite.tblConfig_Attributes_Mitai_QueueRow row = rows[0] as
				DSYourSite.tblConfig_Attributes_Mitai_QueueRow;
            DSYourSite.tblConfig_QueueRow queue = queues[0] as
                DSYourSite.tblConfig_QueueRow;

            m_bQueueControlEnabled = row.EnableQueueControl;

			// The enable flag is also pushed to the live statistics object when one is attached.
			if( QueueNowStats != null )
				QueueNowStats.IsQueueControlEnabled = m_bQueueControlEnabled;

			// A null plan column maps to Guid.Empty, meaning no plan.
			if( row.IsFKQueueControlPlanNull() )
				m_nAssociatedPlanID = Guid.Empty;
			else
				m_nAssociatedPlanID = row.FKQueueControlPlan;

			// Without a business-hour profile, the parameterless schedule is used.
			if (queue.IsFKBusinessHourProfileForRealTimeAndReportingNull())
				m_QueueSchedule = new QueueControlSchedule();
			else
				m_QueueSchedule = new QueueControlSchedule(m_ObjectLinker, queue.FKBusinessHourProfileForRealTimeAndReporting);

		}

		public override void NotifyUserCommand( DeviceCtrlMsg msg )
		{
			m_callControlInterface.NotifyUserCommand( msg );
		}

		public override void NotifyQueueStateReceived( QueueControlAction action, DateTime acdTime )
		{
			m_callControlInterface.NotifyQueueStateReceived( action, acdTime );
		}

		public override void ReevaluateSchedule(  jaltaRen.BAL.DataAnalysis.Devices.Queue queue )
        {
		}

		protected static		TimeSpan					m_OperationTimeoutTime			= TimeSpan.FromMinutes( 5 );

	}
}
