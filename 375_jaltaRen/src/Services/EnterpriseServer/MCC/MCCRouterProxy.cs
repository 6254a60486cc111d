/*
 * Bridges service-bus traffic to a single processing loop. Each Consume overload wraps its
 * incoming message, or its consume context, in a matching MCCRouterCommand and puts it on a
 * synchronized queue. Pulse later drains the queue and calls Handle on each command on whatever
 * thread calls Pulse, so the bus threads only enqueue. A concurrent dictionary carries the consume
 * context of an agent pick request forward to the later offered-to-agent message with the same
 * correlation id. A static helper runs a background thread that turns running totals into per-hour
 * rates for performance counters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Collections;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Reporting;
using jaltaRen.Server.Messaging;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Services.EnterpriseServer.PerformanceCounters;
using MassTransit;
using System.Threading;
using Csla;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Consumer for the work-item, agent, login and monitoring messages listed below; the ".All"
    /// interfaces receive the bare message and the ".Context" ones receive the consume context,
    /// which their commands are built from.
    /// </summary>
    public class MCCRouterProxy :
        global::MassTransit.Consumes<WorkItemEnqueued>.All,
        global::MassTransit.Consumes<WorkItemDequeued>.All,
        global::MassTransit.Consumes<WorkItemDequeuedRequest>.Context,
        global::MassTransit.Consumes<WorkItemOfferedToAgent>.All,
        global::MassTransit.Consumes<AgentDeclinedWorkItem>.All,
        global::MassTransit.Consumes<AgentAcceptRequest>.All,
        global::MassTransit.Consumes<AgentAcceptedWorkItem>.All,
        global::MassTransit.Consumes<WorkItemTransferred>.All,
        global::MassTransit.Consumes<AgentHoldWorkItem>.All,
        global::MassTransit.Consumes<AgentRemoveHoldOnWorkItem>.All,
        global::MassTransit.Consumes<WorkItemCompleted>.All,
        global::MassTransit.Consumes<ConversationReponse>.All,
        global::MassTransit.Consumes<WorkItemTransferredExternally>.All,
        global::MassTransit.Consumes<AgentPickRequest>.Context,
        global::MassTransit.Consumes<ActiveChatConversations>.All,
        global::MassTransit.Consumes<SetAccountCode>.All,
        global::MassTransit.Consumes<EmployeeAcdLoginRequest>.All,
        global::MassTransit.Consumes<EmployeeLoginBlocked>.All,
        global::MassTransit.Consumes<AcdLoginResponse>.All,
        global::MassTransit.Consumes<AcdLogout>.All,
        global::MassTransit.Consumes<EmployeeAcdLogout>.All,
        global::MassTransit.Consumes<IVREnteredExitMessage>.All,
        global::MassTransit.Consumes<TagSilentMonitor>.Context,
        global::MassTransit.Consumes<PerformRequestHelp>.Context,
        global::MassTransit.Consumes<WorktimerStartMessage>.All,
        global::MassTransit.Consumes<WorktimerEndMessage>.All,
        global::MassTransit.Consumes<AgentRetrievingHeldParty>.All,
        global::MassTransit.Consumes<WorkItemConferencingRequest>.Context,
        global::MassTransit.Consumes<PerformSilentMonitorResponse>.All,
        global::MassTransit.Consumes<WorkItemOfferRequest> .Context,
        global::MassTransit.Consumes<WorkItemTransferComplete>.All,
        global::MassTransit.Consumes<AgentRetrievingHeldPartyRequest>.Context,
        global::MassTransit.Consumes<WorkItemCancelInvite>.All,
        global::MassTransit.Consumes<WorkItemUpdated>.Context,
        global::MassTransit.Consumes<AddDeviceToConference>.Context,
        global::MassTransit.Consumes<RefreshEmployeeInbox>.Context
        {
        // Pending commands in arrival order; every access below also locks on this object, so
        // counting, enqueueing, dequeueing and clearing never interleave.
        readonly System.Collections.Queue m_incomingMCCRouterCommandQueue;
        readonly EnterpriseServer mEnterpriseServer;
        // Consume contexts of pick requests keyed by correlation id, held until the matching
        // WorkItemOfferedToAgent arrives.
        readonly ConcurrentDictionary<Guid, IConsumeContext> mServiceBusConsumeContextCollection;

        // Constructing a proxy also starts the ServiceBusCounters reporting thread, so each new
        // instance starts one more such thread.
        public MCCRouterProxy(EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;
            m_incomingMCCRouterCommandQueue = System.Collections.Queue.Synchronized(new System.Collections.Queue());
            mServiceBusConsumeContextCollection = new ConcurrentDictionary<Guid, IConsumeContext>();
            ServiceBusCounters.Initialize();
        }
        // Discards any commands still waiting without running them; it returns true in every case.
        public Boolean Initialize()
        {
            lock (m_incomingMCCRouterCommandQueue)
            {
                m_incomingMCCRouterCommandQueue.Clear();
            }
            return true;
        }

        // Entry point for every Consume overload; it may be called from several bus threads at
        // once, and the lock keeps each enqueue whole.
        public void AddAction(MCCRouterCommand action)
        {
            lock (m_incomingMCCRouterCommandQueue)
            {
                m_incomingMCCRouterCommandQueue.Enqueue(action);
            }
        }

        // Like most overloads below, this only wraps the message with the server reference; no
        // work is done here, it waits for the next Pulse.
        public void Consume(WorkItemEnqueued message)
        {
            AddAction(new WorkItemEnqueuedCommand(message, mEnterpriseServer));
        }

        public void Consume(WorkItemDequeued message)
        {
            AddAction(new WorkItemDequeuedCommand(message, mEnterpriseServer));
        }

        // The whole consume context is handed on, not just the message, so the command can use the
        // context when it is handled.
        public void Consume(IConsumeContext<WorkItemDequeuedRequest> message)
        {
            AddAction(new WorkItemDequeuedRequestCommand(message, mEnterpriseServer));

        }

        // If a pick request with the same correlation id stored its context, it is taken out here
        // and given to the command; otherwise the command is built from the message alone.
        // Removing the entry means a second offer with that id gets no context.
        public void Consume(WorkItemOfferedToAgent message)
        {
            IConsumeContext context = RemoveServiceBusConsumeContext(message.CorrelationId);
            if (context != null)
            {
                AddAction(new WorkItemOfferedToAgentCommand(context, message, mEnterpriseServer, true));
            }
            else
            {
                AddAction(new WorkItemOfferedToAgentCommand(message, mEnterpriseServer, true));
            }
            
        }

        public void Consume(AgentDeclinedWorkItem message)
        {
            AddAction(new AgentDeclinedCommand(message, mEnterpriseServer));
        }

        public void Consume(AgentAcceptRequest message)
        {
            AddAction(new AgentAcceptRequestCommand(message, mEnterpriseServer));
        }
                
        public void Consume(AgentAcceptedWorkItem message)
        {
            AddAction(new AgentAcceptedWorkItemCommand(message,mEnterpriseServer));
        }

        public void Consume(WorkItemTransferred message)
        {
            AddAction(new TransferredCommand(message, mEnterpriseServer));
        }

        public void Consume(AgentHoldWorkItem message)
        {
            AddAction(new AgentHoldCommand(message, mEnterpriseServer));
        }

        public void Consume(AgentRemoveHoldOnWorkItem message)
        {
            AddAction(new AgentRemoveHoldCommand(message, mEnterpriseServer));
        }

        public void Consume(WorkItemCompleted message)
        {
            AddAction(new WorkItemCompletedCommand(message, mEnterpriseServer));
        }

        public void Consume(ConversationReponse message)
        {
            AddAction(new ConversationResponseCommand(message, mEnterpriseServer));
        }

        public void Consume(WorkItemTransferredExternally message)
        {
            AddAction(new TransferredExternallyCommand(message, mEnterpriseServer));
        }

        // The context is saved before the command is queued, so that it is already in the
        // dictionary when the matching WorkItemOfferedToAgent arrives.
        public void Consume(IConsumeContext<AgentPickRequest> consumeContext)
        {
            AddServiceBusConsumeContext(consumeContext.Message.CorrelationId, consumeContext);
            AddAction(new AgentPickCommand(consumeContext.Message, mEnterpriseServer));
        }

        public void Consume(ActiveChatConversations message)
        {
            AddAction(new ActiveChatConversationsCommand(message, mEnterpriseServer));
        }

        public void Consume(SetAccountCode message)
        {
            AddAction(new SetAccountCodeCommand(message, mEnterpriseServer));
        }

        public void Consume(ConversationEvent message)
        {
            AddAction(new ConversationEventCommand(message, mEnterpriseServer));
        }

        public void Consume(EmployeeLoginBlocked message)
        {
            AddAction(new OffboardEmployeeLoginBlocked(message, mEnterpriseServer));
        }

        public void Consume(EmployeeAcdLoginRequest message)
        {
            AddAction(new OffboardEmployeeLoginRequest(message, mEnterpriseServer));
        }

        public void Consume(AcdLoginResponse message)
        {
            AddAction(new OffboardAgentLoginCommand(message, mEnterpriseServer));
        }

        public void Consume(AcdLogout message)
        {
            AddAction(new OffboardAcdLogoutCommand(message, mEnterpriseServer));
        }

        public void Consume(EmployeeAcdLogout message)
        {
            AddAction(new OffboardEmployeeLogoutCommand(message, mEnterpriseServer));
        }

        public void Consume(IVREnteredExitMessage message)
        {
            AddAction(new OffboardCallEnteredExitedIVR(message, mEnterpriseServer));
        }

        public void Consume(IConsumeContext<TagSilentMonitor> message)
        {
            AddAction(new TagSilentMonitorCommand(message, mEnterpriseServer));
        }

        public void Consume(IConsumeContext<PerformRequestHelp> message)
        {
            AddAction(new PerformRequestHelpCommand(message, mEnterpriseServer));
        }

        public void Consume(WorktimerStartMessage message)
        {
            AddAction(new WorktimerStartCommand(message, mEnterpriseServer));
        }

        public void Consume(WorktimerEndMessage message)
        {
            AddAction(new WorktimerEndCommand(message, mEnterpriseServer));
        }

        public void Consume(AgentRetrievingHeldParty message)
        {
            AddAction(new AgentRetrievingHeldPartyCommand(message, mEnterpriseServer));
        }

        public void Consume(IConsumeContext<WorkItemConferencingRequest> message)
        {
            AddAction(new WorkItemConferencingCommand(message, mEnterpriseServer));
        }

        public void Consume(PerformSilentMonitorResponse message)
        {
            AddAction(new PerformSilentMonitorResponseCommand(message, mEnterpriseServer));
        }

        // The delay runs before the command is queued, so it holds up this consume call and pushes
        // the command later in the queue than messages that arrive meanwhile.
        public void Consume(IConsumeContext<WorkItemOfferRequest> message)
        {

            if (EnterpriseServer.GetInstance().DelayOfferedEventFlag)
            {
                // The flag is read from EnterpriseServer.GetInstance() rather than from the server
                // passed to the constructor.
                Logger.Log(Level.Normal, "MCCRouterProxy:Delaying OfferRequest Command event by {0} MilliSeconds", ELRARIOEnterpriseConfig.OfferedEventDelaySleepTimer);
                // Blocks the bus thread that delivered this message for the configured number of
                // milliseconds.
                System.Threading.Thread.Sleep(ELRARIOEnterpriseConfig.OfferedEventDelaySleepTimer);
            }
            AddAction(new WorkItemOfferRequestCommand(message, mEnterpriseServer));
        }

        public void Consume(WorkItemTransferComplete message)
        {
            AddAction(new TransferCompleteCommand(message, mEnterpriseServer));
        }

        public void Consume(IConsumeContext<AgentRetrievingHeldPartyRequest> message)
        {
            AddAction(new AgentRetrievingHeldPartyRequestCommamnd(message, mEnterpriseServer));
        }


        public void Consume(IConsumeContext<AddDeviceToConference> message)
        {
            AddAction(new AddDeviceToConferenceCommand(message, mEnterpriseServer));
        }

        public void Consume(WorkItemCancelInvite message)
        {
            AddAction(new WorkItemCancelInviteCommand(message, mEnterpriseServer));
        }

        public void Consume(IConsumeContext<WorkItemUpdated> message)
        {
            AddAction(new WorkItemUpdatedCommand(message, mEnterpriseServer));
        }

        public void Consume(IConsumeContext<RefreshEmployeeInbox> message)
        {
            AddAction(new RefreshEmployeeInboxCommand(message, mEnterpriseServer));
        }

        // Runs one batch of queued commands on the caller's thread; commands queued while the
        // batch runs wait for the next call.
        public void Pulse()
        {
             
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // The count is taken once at the start. With 5 commands waiting and 3 more arriving
            // mid-batch, this call handles 5 and leaves 3.
            int cmdsToProcess = GetNumberOfMsgs();

            for (int i = 0; i < cmdsToProcess; i++)
            {
                MCCRouterCommand command = GetNextMsg();
                // The queue can run short of the starting count if Initialize clears it during the
                // batch; the method then returns at once, and no slow-cycle warning is logged for
                // that pass.
                if (command == null)
                {
                    return;
                }

                // Commands run one at a time in queue order; an exception from Handle leaves this
                // method and the rest of the batch stays queued.
                command.Handle();
            }

            stopwatch.Stop();
            // A warning is logged only when the whole batch took longer than the configured
            // threshold, together with the count taken at the start.
            if (stopwatch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Normal, "MCCRouterProxy:Pulse() took {0}. Number of msgs processed {1}", stopwatch.Elapsed, cmdsToProcess);
            }
        }

        // Returns null when the queue is empty instead of letting Dequeue throw on an empty queue.
        protected MCCRouterCommand GetNextMsg()
        {
            lock (m_incomingMCCRouterCommandQueue)
            {
                if (m_incomingMCCRouterCommandQueue.Count != 0)
                {
                    return (MCCRouterCommand)m_incomingMCCRouterCommandQueue.Dequeue();
                }
                else
                {
                    return null;
                }
            }
        }

        protected int GetNumberOfMsgs()
        {
            lock (m_incomingMCCRouterCommandQueue)
            {
                return m_incomingMCCRouterCommandQueue.Count;
            }
        }


        // Looks the device up by key and returns it only when it is an MCCAgent; a missing device
        // and a device of any other type both give null.
        private MCCAgent getMCCAgent(Guid agentPkey)
        {
            Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(agentPkey);
            if (device == null)
                return null;
            if (device is MCCAgent)
                return (MCCAgent)device;
            else
                return null;
        }

        // Fetches conversation metadata for a message id from the call-tracking part of the
        // statistics manager.
        private ConvMetadata getMessage(string messageID)
        {
            ConvMetadata result =  mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(messageID);
            return result;
        }

        // A null context is not stored. If the correlation id is already present, TryAdd leaves
        // the first context in place and only a log line records the rejected one.
        private void AddServiceBusConsumeContext(Guid correlationId, IConsumeContext context)
        {
            if (context != null)
            {
                if (mServiceBusConsumeContextCollection.TryAdd(correlationId, context) == false)
                {
                    Logger.Log(Level.Normal, "MCCRouterProxy:AddServiceBusConsumeContext() cannot add context to concurrent dictionary for correlationId {0}", correlationId.ToString());
                }
            }
        }

        // TryRemove gives null when no entry exists, which is how callers tell that no pick
        // request preceded the message.
        private IConsumeContext RemoveServiceBusConsumeContext(Guid correlationId)
        {
            IConsumeContext context = null;
            mServiceBusConsumeContextCollection.TryRemove(correlationId, out context);
            return context;
        }
    }

    /// <summary>
    /// Keeps process-wide totals and publishes them as hourly rates from a background thread.
    /// </summary>
    public static class ServiceBusCounters
    {
        /// <summary>
        /// Measures time since Initialize; every per-hour rate below divides by its elapsed hours.
        /// </summary>
        static readonly Stopwatch mStopWatch = new Stopwatch();

        public static void Initialize()
        {
            // A background thread does not keep the process alive when the foreground threads end,
            // and below-normal priority keeps it behind request handling.
            var thread =
               new System.Threading.Thread(calculatorThread)
               {
                   Priority = ThreadPriority.BelowNormal,
                   IsBackground = true,
                   Name = "ServiceBusCounters::calculatorThread"
               };
            thread.Start();
            // The thread sleeps 30 seconds before its first read, so the stopwatch has been
            // running for about that long before any rate is computed.
            mStopWatch.Start();
        }

        #region Events
        /// <summary>
        /// Running totals raised elsewhere; nothing shown here resets them, so the rates below are
        /// averages since Initialize.
        /// </summary>
        public static Int64 ServiceBusMessagesProcessed { get; set; }
        public static Int64 EmailItemsProcessed { get; set; }
        public static Int64 ChatItemsProcessed { get; set; }
        public static Int64 SMSItemsProcessed { get; set; }
        public static Int64 FaxItemsProcessed { get; set; }
        #endregion

        /// <summary>
        /// Sums only the four media totals; ServiceBusMessagesProcessed is not part of it.
        /// </summary>
        static Int64 TotalItemsProcessedAllMediaTypes
        {
            get
            {
                return (EmailItemsProcessed + ChatItemsProcessed + SMSItemsProcessed + FaxItemsProcessed);
            }
        }

        /// <summary>
        /// The Int64 total is divided by a double number of hours, so the division is
        /// floating-point. Example: 120 items after 30 minutes gives 120 / 0.5 = 240 per hour, and
        /// Convert.ToInt64 rounds the result to the nearest whole number.
        /// </summary>
        static Int64 TotalItemsProcessedAllMediaTypesPerHour
        {
            get
            {
                return Convert.ToInt64(TotalItemsProcessedAllMediaTypes / mStopWatch.Elapsed.TotalHours);
            }
        }

        /// <summary>
        /// Same averaging as the total above, over email items alone.
        /// </summary>
        static Int64 EmailItemsProcessedPerHour
        {
            get
            {
                return Convert.ToInt64(EmailItemsProcessed / mStopWatch.Elapsed.TotalHours);
            }
        }

        /// <summary>
        /// Same averaging over chat items alone.
        /// </summary>
        static Int64 ChatItemsProcessedPerHour
        {
            get
            {
                return Convert.ToInt64(ChatItemsProcessed / mStopWatch.Elapsed.TotalHours);
            }
        }

        /// <summary>
        /// Same averaging over SMS items alone.
        /// </summary>
        static Int64 SMSItemsProcessedPerHour
        {
            get
            {
                return Convert.ToInt64(SMSItemsProcessed / mStopWatch.Elapsed.TotalHours);
            }
        }

        /// <summary>
        /// Same averaging over fax items alone.
        /// </summary>
        static Int64 FaxItemsProcessedPerHour
        {
            get
            {
                return Convert.ToInt64(FaxItemsProcessed / mStopWatch.Elapsed.TotalHours);
            }
        }

        /// <summary>
        /// Rate for all service-bus messages counted, kept apart from the media totals.
        /// </summary>
        static Int64 ServiceBusMessageProcessedPerHour
        {
            get
            {
                return Convert.ToInt64(ServiceBusMessagesProcessed / mStopWatch.Elapsed.TotalHours);
            }
        }

        /// <summary>
        /// Loops for the life of the process, pushing every rate to its counter about every 30
        /// seconds; there is no exit condition, so the thread ends only with the process.
        /// </summary>
        static void calculatorThread()
        {
            while (true)
            {
                // The sleep comes first, so the first values are written about 30 seconds after
                // Initialize, and the stopwatch has run for at least that long by then.
                System.Threading.Thread.Sleep(30000);

                // Each rate is computed when its property is read on this line, so the six
                // counters are based on slightly different elapsed times.
                EnterpriseCounters.SetCounter(Counters.ServiceBusMessages, ServiceBusMessageProcessedPerHour);
                EnterpriseCounters.SetCounter(Counters.WorkItemsCompletedPerHour, TotalItemsProcessedAllMediaTypesPerHour);
                EnterpriseCounters.SetCounter(Counters.WorkItemsCompletedPerHourEmail, EmailItemsProcessedPerHour);
                EnterpriseCounters.SetCounter(Counters.WorkItemsCompletedPerHourChat, ChatItemsProcessedPerHour);
                EnterpriseCounters.SetCounter(Counters.WorkItemsCompletedPerHourSMS, SMSItemsProcessedPerHour);
                EnterpriseCounters.SetCounter(Counters.WorkItemsCompletedPerHourFax, FaxItemsProcessedPerHour);
            }
        }
    }
}
