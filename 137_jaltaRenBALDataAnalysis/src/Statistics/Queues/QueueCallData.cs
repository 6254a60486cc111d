/*
 * Keeps the live call state for one queue by handing nearly all work to a QueuePathEventsHandler
 * that the constructor builds. The handler exists only when the queue has a media server. Queue
 * and call-control events come in through the two Credit overloads and go to the handler. The
 * handler raises entered, exited and abandoned events back here, except in on-demand summarize
 * mode. Load passes the configured priority, interflow and dialable settings into the handler,
 * while the call lookups read from the handler's snapshot provider.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class QueueCallData : QueueConvData
    {
        #region Constructors

        /// <summary>
        /// A null queue passes without error and leaves the handler unset. A device of any type
        /// other than Queue throws ArgumentException before any handler is built.
        /// </summary>
        public QueueCallData(Devices.Queue queue) : base(queue)
		{
		    if (queue != null)
		    {
		        if (queue.Type != DeviceTypes.Queue)
		        {
		            throw new ArgumentException("device passed in must be a queue", nameof(queue));
		        }

		        if (queue.MediaServer != null)
		        {
		            // The ACD time provider is keyed by the media server ID and uses the queue's
		            // statistic manager, and the handler receives it at construction.
		            IACDTimeProvider acdTimeProvider = new StatsManAcdTimeProvider(queue.MediaServer.ID, queue.StatisticManager);
		            m_pathEventsHandler = new QueuePathEventsHandler(queue.PKey, queue.MediaServer, queue.ID, queue.Name,
		                queue.StatisticManager, acdTimeProvider, this);
		            // In on-demand summarize mode none of the three handlers are attached, so the
		            // handler's enter, exit and abandon events never reach this object.
		            if (!Global.IsOnDemandSummarizeMode)
		            {
		                m_pathEventsHandler.CallEnteredQueue += OnCallEnteredQueue;
		                m_pathEventsHandler.CallExitedQueue += OnCallExitedQueue;
		                m_pathEventsHandler.AbandonedCallUpdated += OnAbandonedCallUpdated;
		            }
		        }
		    }
		}

        #endregion Constructors

        #region Public Properties

        protected QueuePathEventsHandler m_pathEventsHandler;
        public QueuePathEventsHandler PathEventsHandler => m_pathEventsHandler;

        /// <summary>
        /// This is the handler's full GetAllCalls list, the same list that GetAllCalls below
        /// returns.
        /// </summary>
        public override IList<BaseRecord> SnapShotWithoutAbandoned => m_pathEventsHandler.GetAllCalls();

        #endregion Public Properties

        #region Public Methods

        public virtual void ACDDateChanged()
        {
            m_pathEventsHandler.ACDDateChanged();
        }

        public override void AuditDevice()
		{
			m_pathEventsHandler.AuditDevice();
		}

		public override BaseRecord GetCall(string id)
		{
			return PathEventsHandler.GetCall(id);
		}

		public override int GetCallPosition(string globalCallId)
		{
			return PathEventsHandler.m_snapShotProvider.GetCallPosition(globalCallId);
		}

		public override IList<BaseRecord> GetAllCalls()
		{
			return PathEventsHandler.GetAllCalls();
		}

		public override int GetCallCount()
		{
			return PathEventsHandler.m_snapShotProvider.QueuedCallCount;
		}

		/// <summary>
		/// A null event returns false without touching the handler. Any other event returns true
		/// whatever the handler does with it.
		/// </summary>
		public virtual bool Credit(BaseQueueEvent evt)
		{
		    if (evt == null)
		        return false;
		  
		    m_pathEventsHandler.HandleGenericEvent(evt);
		    return true;
		}

		/// <summary>
		/// Call-control events go to HandlePathEvent, while queue events in the overload above go
		/// to HandleGenericEvent.
		/// </summary>
		public virtual bool Credit(BaseCallControlEvent callControlEvent)
        {
            if (callControlEvent == null)
                return false;
            
            m_pathEventsHandler.HandlePathEvent(callControlEvent);
		    return true;
		}
		
		public override void ClearExpiredAbandonedCalls()
		{
			// Expired abandoned calls are cleared only for voice media servers, and any other
			// server type skips the base clearing.
			if (MyQueue.MediaServer is VoiceMediaServer)
			{
				base.ClearExpiredAbandonedCalls();
			}
			else
			{
                // No need to clear abandon timings because it is not active
            }
		}

		/// <summary>
		/// Priority is loaded first, which also pushes it into the handler, and then interflow and
		/// dialable are set. A null row only logs an error and leaves the handler's settings as
		/// they were.
		/// </summary>
		public override void Load(tblConfig_QueueRow queueRow)
		{
		    if (queueRow != null)
		    {
		        LoadQueuePriority(queueRow);

		        m_pathEventsHandler.InterflowPriorityEnabled = queueRow.Interflow;
		        m_pathEventsHandler.SetDialable(queueRow.Dialable);
		    }
		    else
		    {
		        Logger.Log(Framework.Common.Logging.Level.ERROR, "Load Cannot find configuration data for queue - Pkey:[{0}]",
		            MyQueue.PKey);
		    }
		}

		public override void RemoveCall(string globalID)
		{
			m_pathEventsHandler.RemoveCall(globalID);
		}

		public override void CallbackAbandonedCall(string globalID, DateTime timeOfferedToQueue,
		    Guid callbackEmployee)
		{
		    // Queues on a non-voice media server log a warning and return without calling the base
		    // callback logic.
		    if (!(MyQueue.MediaServer is VoiceMediaServer))
            {
                Logger.Log(Framework.Common.Logging.Level.Warn, "CallbackAbandonedCall - Only Voice Queues have Abandoned Calls. Queue {0}  has Media Server Type {1}",
                    MyQueue.ID, MyQueue.MediaServer.ID);
                return;
            }
			base.CallbackAbandonedCall(globalID, timeOfferedToQueue, callbackEmployee);
		}

		public override void UpdateCallerInformation(ConvMetadata call)
		{
			PathEventsHandler.UpdateCallerInformation(call.CurrentCallData);
		}

		public override bool Contains(string globalCallID)
		{
			return m_pathEventsHandler.Contains(globalCallID);
		}

        #endregion Public Methods

        #region Protected Methods

		/// <summary>
		/// Priority starts at 1 and stays at 1 when the queue or its media server is null or the
		/// clamp throws. The clamp differs by node type: a configured value of 70 becomes 64 on
		/// most nodes but stays 70 on an Arula node, and 0 becomes 1 on most nodes but stays 0 on
		/// Arula.
		/// </summary>
		protected override void LoadQueuePriority(tblConfig_QueueRow queueRow)
		{
			// Set first to make reentrant or avoid additional load from caller
			Priority = 1;
			try
			{
				if(MyQueue != null && MyQueue.MediaServer != null)
				{
				    var mediaServer = MyQueue.MediaServer;
				    if(mediaServer != null)
					{
						if (mediaServer.NodeType != NodeTypes.Arula)
						{
							// Priority range 1..64
							Priority = (byte)(System.Math.Max(1, System.Math.Min(64, queueRow.Priority)));
						}
						else
						{
							// Priority range 0..75
							Priority = (byte)(System.Math.Max(0, System.Math.Min(75, queueRow.Priority)));
						}
					}
				}
			}
			catch(Exception excp)
			{
				Priority = 1;
				Logger.Log(Framework.Common.Logging.Level.ERROR, "VoiceQueueVisualData::LoadQueuePriority() - {0}", excp.ToString());
			}
			finally
			{
				// The finally block copies Priority into the handler on every path, so the handler
				// also receives the fallback of 1 after an exception.
				m_pathEventsHandler.Priority = Priority;
			}
		}

        #endregion Protected Methods
	}
}
