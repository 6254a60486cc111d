/*
 * Turns a work-item transfer-complete message into a TransferInitiated conversation event. Handle
 * loads the source and second calls, resolves the from and to devices into DeviceIds, and maps the
 * transferring state to an event cause. It then settles the destination:
 * DetermineTransferToDestination may swap a known destination for the second call's queue, while
 * GetUnknownTransferToDestination builds one from the call's stored address data when no
 * destination device maps. The event is generated only when the source device maps to a DeviceId.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using Queue = jaltaRen.BAL.DataAnalysis.Devices.Queue;
using jaltaRen.Server.Messaging;

using DeviceId = global::Elderix.PlatformGateway.Messaging.DeviceId;
using DeviceType = global::Elderix.PlatformGateway.Messaging.DeviceType;
using EventCause = global::Elderix.PlatformGateway.Messaging.EventCause;
using System;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Each instance wraps one message, and Handle reads all its inputs from that message and from
    /// the enterprise server given to the base constructor.
    /// </summary>
    public class TransferCompleteCommand : MCCRouterCommand
    {
        #region Private Members
        /// <summary>
        /// Set once in the constructor and read by every step of Handle.
        /// </summary>
        private WorkItemTransferComplete m_message;
        #endregion

        #region Constructor
        /// <summary>
        /// Keeps the message and logs its id, event time and source device only when debug logging
        /// is enabled, so nothing is formatted otherwise.
        /// </summary>
        public TransferCompleteCommand(WorkItemTransferComplete message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "New TransferredCommand received: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}]",
                    m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.FromDeviceID);
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Keeps the resolved destination or replaces it with a Multiline DeviceId built from the
        /// second call's queue Dialable. Branches are tested in order and the first match wins. For
        /// example, if the first call has queue A (previously B) and the second has queue C
        /// (previously D) with A different from C, scenario 3 fails on A≠C, scenario 4 fails
        /// because the second call has a queue, and scenario 5 returns queue C. Any exception is
        /// logged and yields null.
        /// </summary>
        private DeviceId DetermineTransferToDestination(ConvMetadata call, ConvMetadata secondCall, DeviceId toDeviceId, Device toDevice)
        {

            try
            {
                // Only the branches that set this flag redirect to a queue; every other path
                // returns toDeviceId unchanged.
                bool returnQueue = false;

                // Scenario 1 - TRANSFER for NON-ACD CALL TO EMPLOYEE - flow is to return the existing device id
                if (call.Queue == null && secondCall != null && secondCall.Queue == null)
                {

                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, String.Format("TransferCompleteCommand.DetermineTransferToDestination " +
                            "NonACD call is TRANSFERED TO EMPLOYEE (blind or supervised), returning existing device id"));

                } // scenario 2 - BLIND TRANSFER for NON ACD CALL TO QUEUE
                else if (call.Queue == null && secondCall != null && secondCall.Queue != null &&
                    !secondCall.Queue.Equals(Guid.Empty))
                {
                    Logger.Log(Level.Info, String.Format("TransferCompleteCommand.DetermineTransferToDestination " +
                        "NonACD call is BLIND TRANSFERED TO QUEUE, returning queue"));

                    returnQueue = true;
                }
                // scenario 3 - SUPERVISED TRANSFER for ACD CALL TO the same QUEUE
                else if (call.Queue != null &&
                    !call.PreviousQueuePkey.Equals(Guid.Empty) &&
                    !call.Queue.PKey.Equals(call.PreviousQueuePkey) &&
                    secondCall.Queue != null &&
                    !secondCall.PreviousQueuePkey.Equals(Guid.Empty) &&
                    !secondCall.Queue.PKey.Equals(secondCall.PreviousQueuePkey) &&
                    call.Queue.PKey.Equals(secondCall.Queue.PKey))
                {
                    Logger.Log(Level.Info, String.Format("TransferCompleteCommand.DetermineTransferToDestination " +
                        "ACD call is SUPERVISED TRANSFERED TO QUEUE, returning queue"));

                    returnQueue = true;
                }
                // Scenario 4 - ACD Call to Agent - flow should be to not return a queue
                else if (call.Queue != null && !call.Queue.Equals(Guid.Empty) && secondCall.Queue == null)
                {
                    Logger.Log(Level.Info, String.Format("TransferCompleteCommand.DetermineTransferToDestination " +
                        "ACD Call is BLIND TRANSFER TO EMPLOYEE, returning existng device id"));

                } // scenario 5 - blind transfer ACD Call to a different Queue
                else if (call.Queue != null && !call.Queue.PKey.Equals(Guid.Empty) && secondCall.Queue != null &&
                    !secondCall.Queue.PKey.Equals(Guid.Empty) && !call.Queue.PKey.Equals(secondCall.Queue.PKey))
                {
                    Logger.Log(Level.Info, String.Format("TransferCompleteCommand.DetermineTransferToDestination " +
                        "ACD Call is BLIND TO QUEUE returning queue"));

                    returnQueue = true;
                }
                else if (call.NonACDSupTransToQueue)
                { // we dont have a queue, but this was a NonACD Supervised Transfer To Queue, so we have to return the queue
                    Logger.Log(Level.Info, String.Format("TransferCompleteCommand.DetermineTransferToDestination " +
                      "Cant determine - Using NonACDSupTransToQueue to determine NonACD Supervised Transfer to Queue, returing queue"));

                    returnQueue = true;
                }
                else
                {
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug,
                            String.Format("TransferCompleteCommand.DetermineTransferToDestination - Cant determine " +
                            "Using NonACDSupTransToQueue to determine Supervised Transfer to Employee, returning existing device"));

                    // Last resort when no scenario matched: a call that has a queue but no
                    // recorded previous queue is treated as a transfer to a queue.
                    if (call.Queue != null)
                    {

                        if (call.PreviousQueuePkey.Equals(Guid.Empty))
                        {
                            // this should only hit if we are transferring to a queue, otherwise the other conditions above should evaluate
                            Logger.Log(Level.Info, String.Format("TransferCompleteCommand.DetermineTransferToDestination " +
                            "Final check. The queue is set, and there was no previous queue, assuming transfer to queue, returing queue device"));

                            returnQueue = true;
                        }
                    }
                }


                // Every branch that sets the flag ends here, so the queue returned is always the
                // second call's, never the first call's.
                if (returnQueue)
                    return new DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.Multiline, secondCall.Queue.Dialable);
                else
                    return toDeviceId;

            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            // Reached only after an exception was logged, so the caller gets null rather than the
            // original destination.
            return null;
        }

        /// <summary>
        /// Fallback destination when the target device did not map. Builds a Multiline DeviceId
        /// from the call's "ToAddress" and "ToName" data with an empty Guid. It returns null when
        /// the call or its CallInfoMap is missing.
        /// </summary>
        private DeviceId GetUnknownTransferToDestination(ConvMetadata call)
        {

            DeviceId devToId = null;

            if (call != null && call.CallInfoMap != null)
            {
                var dest = call.GetData("ToAddress");
                var destName = call.GetData("ToName");

                devToId = new DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.Multiline, dest, destName, null, default(Guid));
            }

            return devToId;
        }


        #endregion

        #region MCCRouterCommand Implementation
        public override void Handle()
        {
            // Counted on every invocation, including ones that later fail or are ignored.
            ServiceBusCounters.ServiceBusMessagesProcessed++;

            #region Get the source call
            // These lookups run outside the try block, so an exception here is not handled by the
            // catch below and reaches the caller.
            var call = getMessage(m_message.MessageID);

            // get the second call
            var secondCall = getMessage(m_message.SecondCallId);


            #endregion

            try
            {
                #region General Transfer
                // Both devices are looked up by the primary keys in the message, and either may
                // come back null.
                var deviceMgr = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors;

                var fromDevice = deviceMgr.GetDeviceByPkey(m_message.FromDeviceID);
                Device toDevice = deviceMgr.GetDeviceByPkey(m_message.ToDeviceId);

                DeviceId fromDevId = null;
                DeviceId toDevId = null;
                // The source side uses DeviceType.User. An Agent is addressed through its
                // Employee's LineUri, an Employee by its LineUri and a Queue by its Dialable. Any
                // other type leaves fromDevId null, which later suppresses the event.
                if (fromDevice != null)
                {
                    switch (fromDevice.Type)
                    {
                        case jaltaRen.BAL.DeviceTypes.Agent:
                            fromDevId = new DeviceId(DeviceType.User, (fromDevice as Agent).Employee.LineUri);
                            break;
                        case jaltaRen.BAL.DeviceTypes.Employee:
                            fromDevId = new DeviceId(DeviceType.User, (fromDevice as Employee).LineUri);
                            break;
                        case jaltaRen.BAL.DeviceTypes.Queue:
                            fromDevId = new DeviceId(DeviceType.User, (fromDevice as Queue).Dialable);
                            break;
                        default:
                            break;
                    }
                }
                // Same mapping for the destination but typed Multiline. A missing or unmapped
                // device leaves toDevId null, which sends the destination through the call-data
                // fallback.
                if (toDevice != null)
                {
                    switch (toDevice.Type)
                    {
                        case jaltaRen.BAL.DeviceTypes.Agent:
                            toDevId = new DeviceId(DeviceType.Multiline, (toDevice as Agent).Employee.LineUri);
                            break;
                        case jaltaRen.BAL.DeviceTypes.Employee:
                            toDevId = new DeviceId(DeviceType.Multiline, (toDevice as Employee).LineUri);
                            break;
                        case jaltaRen.BAL.DeviceTypes.Queue:
                            toDevId = new DeviceId(DeviceType.Multiline, (toDevice as Queue).Dialable);
                            break;
                        default:
                            break;
                    }
                }
                // States not listed in the switch keep Undefined. A supervised transfer maps to
                // SupervisedConference and a supervisor blind transfer to Back.
                var cause = EventCause.Undefined;
                #region TransferringState
                switch (m_message.TransferringState)
                {
                    case TransferringState.Blind:
                        cause = EventCause.BlindTransfer;
                        break;
                    case TransferringState.Supervised:
                        cause = EventCause.SupervisedConference;
                        break;
                    case TransferringState.SupervisorBlindTransfer:
                        cause = EventCause.Back;
                        break;
                }
                #endregion


                // we should set / attach the TransferCompleteCommand.TransferredToEmployee 
                // to the destination queue or the destination Employee
                if (toDevId != null)
                {
                    // A known destination may be replaced by the second call's queue. If that
                    // method throws internally, toDevId becomes null here.
                    toDevId = DetermineTransferToDestination(call, secondCall, toDevId, toDevice);
                }
                else
                { // If not the above steps, we at least can get the destination Address from the call information
                    // No destination device mapped, so the address stored on the call is used.
                    // This is null when the call has no call info map.
                    toDevId = GetUnknownTransferToDestination(call);
                }

                // Without a source DeviceId nothing is emitted, whatever the destination resolved
                // to.
                if (fromDevId != null)
                {
                    // Uses the message's event time in UTC and the source call's current media id.
                    // If call is null, the dereference throws and the catch below logs it.
                    GenerateConversationEvent(fromDevId, toDevId, global::Elderix.PlatformGateway.Messaging.EventType.TransferInitiated, cause,
                        m_message.EventTime.UtcDateTime, m_message.MessageID, call.CurrentMedia.ID, "", "",
                        null, global::Elderix.PlatformGateway.Messaging.CallDirection.Unknown, "", false);
                }
                else
                {
                    Logger.Log(Level.Warn, "Transfer initiated but from device cannot be found. Ignoring transfer command: {0}", m_message);
                }
                #endregion General Transfer
            }
            catch (Exception exc)
            {
                // Failures inside the try are logged as a warning with the message identifiers,
                // then the exception itself is logged, and nothing is rethrown.
                Logger.Log(Level.Warn, "Exception handling TransferCompleteCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}]",
                    m_message.MessageID, m_message.EventTime, m_message.FromDeviceID);
                Logger.Log(exc);
            }
        }
        #endregion
    }
}
