/*
 * Builds multimedia contact-center statistics facts from a list of call events. CreditStats
 * converts each MCCEventData into a raw reporting event and passes it to ProcessDraleLioEvent,
 * then merges and flushes the facts once at the end. ProcessDraleLioEvent sends the event to the
 * interaction facts, creates the customer facts on first use, and routes Agent-class events to
 * classification or device/queue handling and Path-class events to path handling. All handlers
 * share the per-DN maps QueueFacts and DeviceFacts, each keyed first by DN and then by global call
 * ID. Every new fact also takes the InteractionID of the single InteractionFacts object created in
 * the constructor.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using global::Elderix.DraleLio.Reporting;
    using jaltaRen.CallControl.Events;
    using DeviceTypes = jaltaRen.BAL.DeviceTypes;
    using EventClass = jaltaRen.CallControl.Events.EventClass;
    using EventType = jaltaRen.CallControl.Events.EventType;

    /// <summary>
    /// Multimedia ZENVAFEN statistics
    /// </summary>
    public class MultiMediaStats : BaseStats
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiMediaStats"/> class.
        /// </summary>
        /// <param name="deviceMgr">The device Manager.</param>
        public MultiMediaStats(DeviceMgr deviceMgr)
            : base(deviceMgr)
        {
            // Created here because ProcessDraleLioEvent dispatches to it and every queue, device
            // and classification fact created later copies its InteractionID; CustomerFacts is
            // built later around this same object.
            this.InteractionFacts = new MCCInteractionFacts();
            // Starts empty and gains one entry for each Agent-class RouteRealTimeReportRequest
            // event.
            this.ClassificationFacts = new List<ClassificationFacts>();
        }

        /// <summary>
        /// Credits the stats.
        /// </summary>
        /// <param name="callEvents">The customer call events.</param>
        public void CreditStats(List<CallEventData> callEvents)
        {
            // An exception from Convert, from a null list or from MergeAndFlushFacts is logged
            // here; it stops the rest of the list from being processed and skips the merge.
            try
            {
                foreach (CallEventData callEvent in callEvents)
                {
                    // Events that are not MCCEventData are skipped without logging.
                    if (callEvent is MCCEventData dralelioEvent)
                    {
                        // Events are converted and handled one at a time in list order, so earlier
                        // events build the facts that later events look up.
                        this.ProcessDraleLioEvent(dralelioEvent.Convert());
                    }
                }

                // Runs once, after the whole list has been dispatched.
                this.MergeAndFlushFacts();
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.High, $"MultiMediaStats.ProcessDraleLioEvent {exception.ToString()}");
            }
        }

        /// <summary>
        /// Processes the dralelio event.
        /// </summary>
        /// <param name="mccEvent">The dralelio event.</param>
        public override void ProcessDraleLioEvent(DralelioRawReportingEvent mccEvent)
        {
            try
            {
                // A null event returns before anything else, so it creates no CustomerFacts and is
                // not kept in the raw list.
                if (mccEvent == null)
                {
                    return;
                }

                // Every event whose class is not CallEvent reaches the interaction facts first,
                // including the Agent and Path events routed below.
                if (mccEvent.Class != EventClass.CallEvent)
                {
                    this.InteractionFacts.DispatchDraleLioEvent(mccEvent);
                }

                // Created lazily on the first non-null event and wrapped around InteractionFacts;
                // creating it before the switch lets the path handler dispatch to it without a
                // null check.
                if (this.CustomerFacts == null)
                {
                    this.CustomerFacts = new MCCCustomerFacts(this.InteractionFacts);
                }

                // An event of class CallEvent reaches no fact at all and can only be kept in the
                // raw list. Classes other than Agent and Path reach only the interaction facts.
                switch (mccEvent.Class)
                {
                    case (EventClass.Agent):
                        {
                            // Agent events of type RouteRealTimeReportRequest become
                            // classification facts, and all other agent events go through device
                            // and queue handling.
                            if (mccEvent.Type == EventType.RouteRealTimeReportRequest)
                            {
                                this.ProcessClassificationEvent(mccEvent);
                            }
                            else
                            {
                                this.ProcessMCCEvent(mccEvent);
                            }
                        }

                        break;
                    case (EventClass.Path):

                        this.ProcessPathEvent(mccEvent);
                        break;
                }

                // Events are kept only when the raw list exists and the global flag is set. Each
                // handler catches its own exceptions, so an event is still kept even when its
                // handling failed.
                if (DralelioRawEvents != null && jaltaRen.BAL.DataAnalysis.Devices.Global.EnableDataAnalyticsKeepCallEvents == true)
                {
                    DralelioRawEvents.Add(mccEvent);
                }
            }
            catch (Exception e)
            {
                // Each logged field has a placeholder text for a null event.
                ElderixCreditingHelper.LogMessage(Level.High, $"MultiMediaStats.ProcessDraleLioEvent.DispatchDraleLioEvent eventdn {((mccEvent != null) ? mccEvent.MonitoredDN : "EmptyEvent")} eventtype {((mccEvent != null) ? mccEvent.Type.ToString() : "EmptyEventType")} eventcause {((mccEvent != null) ? mccEvent.Cause.ToString() : "EmptyEventCause")} exception {e.ToString()}");
            }
        }

        /// <summary>
        /// Tries the find queue fact.
        /// </summary>
        /// <param name="dFact">The multimedia device fact.</param>
        /// <param name="mccEvent">The event.</param>
        /// <returns>Matching queue information.</returns>
        private QueueFacts TryFindQueueFact(DeviceFacts dFact, DralelioRawReportingEvent mccEvent)
        {
            // Stays null when the device has no queue interaction key (Guid.Empty) or when no
            // queue fact carries a matching key.
            QueueFacts qFact = null;
            try
            {
                if (dFact.QueueInteractionKey != Guid.Empty)
                {
                    // Scans every queue DN and every call under it, stopping at the first match,
                    // so the cost grows with the total number of queue facts.
                    foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> QueueEntry in this.QueueFacts)
                    {
                        // When nothing matches, FirstOrDefault returns a default KeyValuePair
                        // whose Value is null, so the scan goes on to the next queue DN.
                        qFact = QueueEntry.Value.FirstOrDefault(item => item.Value.QueueInteractionKey == dFact.QueueInteractionKey).Value;
                        if (qFact != null)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // After logging, the value last assigned is returned, which may be null.
                ElderixCreditingHelper.LogMessage(Level.High, $"MultiMediaStats.TryFindQueueFact eventdn {((mccEvent != null) ? mccEvent.MonitoredDN : "EmptyEvent")} eventtype {((mccEvent != null) ? mccEvent.Type.ToString() : "EmptyEventType")} eventcause {((mccEvent != null) ? mccEvent.Cause.ToString() : "EmptyEventCause")} exception {exception.ToString()} globalcallid {((mccEvent != null) ? mccEvent.GlobalCallID : "EmptyGlobalCallID")}");
            }

            return qFact;
        }

        /// <summary>
        /// Processes the classification event.
        /// </summary>
        /// <param name="dralelioEvt">The event.</param>
        private void ProcessClassificationEvent(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // The queue is looked up by the event's QueueDN and the device by its MonitoredDN,
                // both for the same global call ID.
                var qFact = this.GetQueueFacts(dralelioEvt.QueueDN, dralelioEvt.GlobalCallID);
                var agentFact = this.GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);

                // If the event names no known queue, the agent's device fact supplies a fallback:
                // its stored queue interaction key is matched against every queue fact. This
                // covers an agent whose device fact was created with a known queue.
                if (agentFact != null && qFact == null)
                {
                    qFact = this.TryFindQueueFact(agentFact, dralelioEvt);
                }

                // Missing facts give an empty ID and node 0 instead of skipping, so a
                // classification is recorded even with no queue or device fact.
                ClassificationFacts cFacts = new ClassificationFacts(InteractionFacts.InteractionID, dralelioEvt.Code, qFact != null ? qFact.QueueID : string.Empty, qFact != null ? qFact.NodeID : 0, agentFact != null ? agentFact.DeviceID : string.Empty, agentFact != null ? agentFact.NodeID : 0);
                cFacts.DispatchDraleLioEvent(dralelioEvt);
                // The fact is added only after its dispatch succeeds; if the dispatch throws, it
                // is not kept.
                this.ClassificationFacts.Add(cFacts);
            }
            catch (Exception e)
            {
                ElderixCreditingHelper.LogMessage(Level.High, $"MultiMediaStats.ProcessClassificationEvent EventType [{dralelioEvt.Type}] {e.ToString()}");
            }
        }

        /// <summary>
        /// Processes the call event.
        /// </summary>
        /// <param name="dralelioEvt">The event.</param>
        private void ProcessMCCEvent(global::Elderix.DraleLio.Reporting.DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // Stays null in the transfer branch because ProcessCallTransferredEvent dispatches
                // to device facts itself. This stops the common dispatch below from sending the
                // event a second time.
                DeviceFacts deviceFact = null;
                // May be null here; the TerminalCalledAndQueued branch can fill it in.
                QueueFacts qFact = this.GetQueueFacts(dralelioEvt.QueueDN, dralelioEvt.GlobalCallID);
                string globalCallID = dralelioEvt.GlobalCallID;
                // The new inner maps are used only when a DN has no entry yet, and once added they
                // become that DN's stored map.
                Dictionary<string, DeviceFacts> DeviceCallEvents = new Dictionary<string, DeviceFacts>();
                Dictionary<string, QueueFacts> QueueCallEvents = new Dictionary<string, QueueFacts>();

                switch (dralelioEvt.Type)
                {
                    // incoming event: agent call-in and queued-in
                    case (jaltaRen.CallControl.Events.EventType.TerminalCalledAndQueued):
                    case (jaltaRen.CallControl.Events.EventType.TerminalCalled):
                        {
                            if (dralelioEvt.Type == (jaltaRen.CallControl.Events.EventType.TerminalCalledAndQueued))
                            {
                                // A queue fact is created only when the QueueDN is non-empty, no
                                // entry exists for that DN and the lookup found nothing. If the DN
                                // already has facts for other calls, none is created and qFact
                                // stays null for this call.
                                if (!string.IsNullOrEmpty(dralelioEvt.QueueDN) && !this.QueueFacts.ContainsKey(dralelioEvt.QueueDN) && qFact == null)
                                {
                                    qFact = new MCCQueueFacts(dralelioEvt, this.InteractionFacts.InteractionID);
                                    QueueCallEvents.Add(globalCallID, qFact);
                                    this.QueueFacts.Add(dralelioEvt.QueueDN, QueueCallEvents);
                                }
                            }

                            // Classification packets can be sent for devices that do not have control over (ie agents logged into non-monitored phone)
                            // so we need to ensure that a device fact exists before dispatching the classification
                            if (!this.DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                // The new device fact records the queue's interaction key and ID
                                // when a queue fact is known, or Guid.Empty and an empty ID
                                // otherwise. TryFindQueueFact later matches on that key.
                                deviceFact = new MCCDeviceFacts(dralelioEvt, this.InteractionFacts.InteractionID, qFact != null ? qFact.QueueInteractionKey : Guid.Empty, qFact != null ? qFact.QueueID : string.Empty);
                                DeviceCallEvents.Add(globalCallID, deviceFact);
                                this.DeviceFacts.Add(dralelioEvt.MonitoredDN, DeviceCallEvents);
                            }
                            else
                            {
                                // The DN is already known, so this call's fact is reused, or a new
                                // one is stored under the DN's existing map for this call ID.
                                deviceFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);

                                if (deviceFact == null)
                                {
                                    deviceFact = new MCCDeviceFacts(dralelioEvt, this.InteractionFacts.InteractionID, qFact != null ? qFact.QueueInteractionKey : Guid.Empty, qFact != null ? qFact.QueueID : string.Empty);
                                    this.DeviceFacts[dralelioEvt.MonitoredDN][globalCallID] = deviceFact;
                                }
                            }

                            break;
                        }

                    // Transfer event is received from the DraleLio when a UCCXN queue/script calls a DDI IF
                    // This ties AgentDN events to this Queue
                    case (jaltaRen.CallControl.Events.EventType.CallTransferredEvent):
                        {
                            // qFact is passed so that a device fact created for the transfer
                            // target inherits the queue link.
                            this.ProcessCallTransferredEvent(dralelioEvt, qFact);
                            break;
                        }

                    default:
                        {
                            // Other agent events update only an existing device fact; no fact is
                            // created. An event for an unknown DN or call therefore reaches only
                            // the queue and customer facts.
                            deviceFact = GetDeviceFacts(dralelioEvt.MonitoredDN, globalCallID);
                            break;
                        }
                }

                if (deviceFact != null)
                {
                    // The event is dispatched in order to the device fact, then the queue fact,
                    // then the customer facts.
                    deviceFact.DispatchDraleLioEvent(dralelioEvt);
                }
                if (qFact != null)
                {
                    if (dralelioEvt.Type == (jaltaRen.CallControl.Events.EventType.TerminalCalledAndQueued))
                    {
                        // AcdAgentGroupNumber is overwritten before the queue dispatch, and it
                        // becomes null when the group cannot be resolved.
                        dralelioEvt.AcdAgentGroupNumber = this.ResolveAgentGroup(dralelioEvt, qFact);
                    }
                    qFact.DispatchDraleLioEvent(dralelioEvt);
                }
                // ProcessDraleLioEvent sets CustomerFacts before calling here; the check only
                // matters if this method is reached another way.
                if (CustomerFacts != null)
                {
                    CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                }
            }
            catch (Exception exc)
            {
                ElderixCreditingHelper.LogMessage(Level.High, $"MultiMediaStats.ProcessCallEvent EventType [{dralelioEvt.Type}] EventCause [{dralelioEvt.Cause}] EventDN [{dralelioEvt.MonitoredDN}] GlobalCallID [{dralelioEvt.GlobalCallID}] Exception [{exc.ToString()}]");
            }
        }

        /// <summary>
        /// Processes the path event.
        /// </summary>
        /// <param name="dralelioEvt">The event.</param>
        private void ProcessPathEvent(global::Elderix.DraleLio.Reporting.DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // Path events use MonitoredDN as the queue DN for both creating and looking up
                // queue facts.
                QueueFacts qFact = null;
                string globalCallID = dralelioEvt.GlobalCallID;

                Dictionary<string, QueueFacts> QueueCallEvents = new Dictionary<string, QueueFacts>();

                switch (dralelioEvt.Type)
                {
                    // incoming event: -> queued
                    case (jaltaRen.CallControl.Events.EventType.EstablishPathReqDone):
                        {
                            // EstablishPathReqDone is the only path event that creates queue
                            // facts. It adds an empty map for a new DN first, so the call-level
                            // check below can index it.
                            if (!this.QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                this.QueueFacts.Add(dralelioEvt.MonitoredDN, QueueCallEvents);
                            }

                            // A repeated EstablishPathReqDone for the same call keeps the existing
                            // fact and does not replace it.
                            if (!this.QueueFacts[dralelioEvt.MonitoredDN].ContainsKey(globalCallID))
                            {
                                qFact = new MCCQueueFacts(dralelioEvt, this.InteractionFacts.InteractionID);
                                this.QueueFacts[dralelioEvt.MonitoredDN].Add(globalCallID, qFact);

                                // Only a queue fact created by this event is marked as chat. A
                                // queue fact already in the map keeps its existing flag.
                                if (DetermineQueueType(dralelioEvt.MonitoredDN, dralelioEvt.NodeID) == QueueType.Chat)
                                {
                                    (qFact as MCCQueueFacts).IsChatQueue = true;
                                }
                            }
                            break;
                        }
                    case (jaltaRen.CallControl.Events.EventType.BargedIn):
                        {
                            // Only a barge with cause BargeOptionNoBarge goes to the fact of the
                            // barged-to device (ToDevice). Every barge event still reaches the
                            // queue fact below.
                            if (dralelioEvt.Cause == EventCause.BargeOptionNoBarge)
                            {
                                var bargedToDeviceFacts = GetDeviceFacts(dralelioEvt.ToDevice, dralelioEvt.GlobalCallID);
                                if (bargedToDeviceFacts != null)
                                {
                                    bargedToDeviceFacts.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }

                            break;
                        }
                    case (jaltaRen.CallControl.Events.EventType.MonitoredCall):
                        {
                            // For monitoring started by configuration or by a monitor request, the
                            // event goes first to the customer facts and then to the agent's
                            // device fact, looked up by AgentDN rather than MonitoredDN.
                            if (dralelioEvt.Cause == EventCause.CfgInitiated || dralelioEvt.Cause == EventCause.MonInitiated)
                            {
                                // No null check is needed here because ProcessDraleLioEvent
                                // creates CustomerFacts before calling this method.
                                this.CustomerFacts.DispatchDraleLioEvent(dralelioEvt);

                                DeviceFacts df = GetDeviceFacts(dralelioEvt.AgentDN, dralelioEvt.GlobalCallID);
                                if (df != null)
                                {
                                    df.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }

                            break;
                        }
                    case (jaltaRen.CallControl.Events.EventType.CallTransferredEvent):
                        {
                            // Only answered transfers go to the agent's device fact.
                            if (dralelioEvt.Cause == EventCause.NormalAnsweredTransfer)
                            {
                                DeviceFacts df = GetDeviceFacts(dralelioEvt.AgentDN, dralelioEvt.GlobalCallID);
                                if (df != null)
                                {
                                    df.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }
                            break;
                        }
                }

                // Every path event, including types with no case above, ends up at the queue fact
                // for MonitoredDN and the call ID. If either key is missing, the indexer throws
                // KeyNotFoundException, which is logged below after any case-specific dispatch has
                // already run.
                QueueCallEvents = this.QueueFacts[dralelioEvt.MonitoredDN];
                qFact = QueueCallEvents[globalCallID];
                qFact.DispatchDraleLioEvent(dralelioEvt);
            }
            catch (Exception exc)
            {
                ElderixCreditingHelper.LogMessage(Level.High, $"MultiMediaStats.ProcessPathEvent EventType [{dralelioEvt.Type}] EventCause [{dralelioEvt.Cause}] EventDN [{dralelioEvt.MonitoredDN}] GlobalCallID [{dralelioEvt.GlobalCallID}] Exception [{exc.ToString()}]");
            }
        }

        /// <summary>
        /// Resolves the agent group associated with the event
        /// </summary>
        /// <param name="dralelioEvt">The event.</param>
        /// <param name="qFact">The queue fact.</param>
        /// <returns>The matching agent group</returns>
        private string ResolveAgentGroup(IDralelioRawReportingEvent dralelioEvt, QueueFacts qFact)
        {
            string agentGroup = null;
            // Returns null when there is no DeviceMgr, the event is null or the event is not
            // TerminalCalledAndQueued. qFact must not be null; ProcessMCCEvent checks it before
            // calling.
            if (this.DeviceMgr != null && dralelioEvt != null && dralelioEvt.Type == EventType.TerminalCalledAndQueued)
            {
                // The group number's string form is the key into AgentGrps; for example,
                // GroupNumber 5 looks up key "5" and returns that group's Dialable value.
                string agentGroupKey = dralelioEvt.GroupNumber.ToString();
                // The queue is found from the queue fact's node ID, turned into a string, and its
                // queue ID.
                var queue = this.DeviceMgr.GetQueueAnyMediaServer(qFact.NodeID.ToString(), qFact.QueueID);
                if (queue != null && queue.AgentGrps != null && queue.AgentGrps.ContainsKey(agentGroupKey))
                {
                    agentGroup = queue.AgentGrps[agentGroupKey].Dialable;
                }
            }

            return agentGroup;
        }

        /// <summary>
        /// Gets the type of the transfer to device.
        /// </summary>
        /// <param name="dralelioEvt">The draleLio evt.</param>
        /// <returns>DeviceType for the transferred event</returns>
        private DeviceTypes GetTransferToDeviceType(DralelioRawReportingEvent dralelioEvt)
        {
            var transferToDeviceType = DeviceTypes.Unknown;
            // Events other than transfers, and transfers with an empty CalledNumber, give Unknown.
            if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallTransferredEvent
                && !string.IsNullOrEmpty(dralelioEvt.CalledNumber))
            {
                int typeValue = -1;
                // The target's device type is read from CalledName as an integer and cast to
                // DeviceTypes; TransferToIsQueue compares the result with DeviceTypes.Queue.
                int.TryParse(dralelioEvt.CalledName, out typeValue);
                transferToDeviceType = typeValue != -1 ? ((DeviceTypes)typeValue) : DeviceTypes.Unknown;
            }

            return transferToDeviceType;
        }

        /// <summary>
        /// Are the been transferred to device type a queue.
        /// </summary>
        /// <param name="dralelioEvt">The DraleLio event.</param>
        /// <returns>Whether device is queue type</returns>
        private bool TransferToIsQueue(DralelioRawReportingEvent dralelioEvt)
        {
            var transferToDeviceType = this.GetTransferToDeviceType(dralelioEvt);

            return transferToDeviceType == jaltaRen.BAL.DeviceTypes.Queue;
        }

        /// <summary>
        /// Processes the call transferred event.
        /// This event represents queue entry and
        /// device entry.
        /// </summary>
        /// <param name="dralelioEvt">The Dralelio event.</param>
        /// <param name="qFact">The queue fact.</param>
        private void ProcessCallTransferredEvent(global::Elderix.DraleLio.Reporting.DralelioRawReportingEvent dralelioEvt, QueueFacts qFact)
        {
            // A transfer with no CalledNumber is ignored completely, including for the source
            // device.
            if (string.IsNullOrEmpty(dralelioEvt.CalledNumber))
            {
                return;
            }

            // Transfer from a device to a queue
            DeviceFacts deviceFact = this.GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
            // The source device's fact, if one exists, receives the transfer event before the
            // target is handled.
            if (deviceFact != null)
            {
                deviceFact.DispatchDraleLioEvent(dralelioEvt);
            }

            string globalCallID = dralelioEvt.GlobalCallID;

            // When the target is a queue, any existing fact for that queue and call is passed to
            // AddMTQueueFacts. The whole DN entry is then removed, which drops the facts of every
            // call under that queue DN, not only this call's.
            if (this.TransferToIsQueue(dralelioEvt))
            {
                Dictionary<string, QueueFacts> queueEvents = new Dictionary<string, QueueFacts>();
                var queueFact = GetQueueFacts(dralelioEvt.CalledNumber, globalCallID);

                if (queueFact != null)
                {
                    this.AddMTQueueFacts(dralelioEvt.CalledNumber, globalCallID, queueFact);
                    this.QueueFacts.Remove(dralelioEvt.CalledNumber);
                    queueFact = null;
                }

                // The new queue fact uses the called number as its queue DN and receives the
                // transfer right away, so its history starts with this event.
                queueFact = new MCCQueueFacts(dralelioEvt.CalledNumber, dralelioEvt, this.InteractionFacts.InteractionID);
                queueFact.DispatchDraleLioEvent(dralelioEvt);
                queueEvents.Add(globalCallID, queueFact);
                // The DN gets a fresh map that holds only this call.
                this.QueueFacts.Add(dralelioEvt.CalledNumber, queueEvents);
            }
            else
            {
                // When the target is a device, its existing fact for this call is reused;
                // otherwise a new fact inherits the queue link from qFact.
                DeviceFacts transferToDeviceFact = null;
                Dictionary<string, DeviceFacts> deviceEvents = new Dictionary<string, DeviceFacts>();
                transferToDeviceFact = this.GetDeviceFacts(dralelioEvt.CalledNumber, dralelioEvt.GlobalCallID);

                if (transferToDeviceFact == null)
                {
                    transferToDeviceFact = new MCCDeviceFacts(dralelioEvt.CalledNumber, dralelioEvt, this.InteractionFacts.InteractionID, qFact != null ? qFact.QueueInteractionKey : Guid.Empty, qFact != null ? qFact.QueueID : string.Empty);
                    // The new fact is stored under the DN's existing map if there is one, or in a
                    // new map holding only this call.
                    if (this.DeviceFacts.ContainsKey(dralelioEvt.CalledNumber))
                    {
                        this.DeviceFacts[dralelioEvt.CalledNumber][globalCallID] = transferToDeviceFact;
                    }
                    else
                    {
                        deviceEvents.Add(globalCallID, transferToDeviceFact);
                        this.DeviceFacts.Add(dralelioEvt.CalledNumber, deviceEvents);
                    }
                }

                // The target fact receives the event exactly once, whether it is new or reused.
                transferToDeviceFact.DispatchDraleLioEvent(dralelioEvt);
            }
        }

        /// <summary>
        /// Determines the type of the queue.
        /// </summary>
        /// <param name="QueueDN">The queue DN.</param>
        /// <param name="nodeId">The node id.</param>
        /// <returns>Queue Type</returns>
        private QueueType DetermineQueueType(string QueueDN, int nodeId)
        {
            try
            {
                // An empty DN or a missing DeviceMgr gives UNKNOWN without any lookup.
                if (string.IsNullOrEmpty(QueueDN) == false && this.DeviceMgr != null)
                {
                    Queue mmQueue = this.DeviceMgr.GetQueue(nodeId.ToString(), QueueDN);
                    if (mmQueue != null)
                    {
                        // The type comes from the node type of the queue's media server. Only
                        // UCCXN maps to Chat, which ProcessPathEvent uses to flag chat queues, and
                        // unlisted node types give UNKNOWN.
                        switch (mmQueue.MediaServer.NodeType)
                        {
                            case (NodeTypes.IWS):
                                return QueueType.MANUAL_IN;

                            case (NodeTypes.MiCback):
                                return QueueType.MIC_BACK_CALLBACK;

                            case (NodeTypes.MediaSever):
                                return QueueType.DRALELIO_MMQ;

                            case (NodeTypes.UCCXN):
                                return QueueType.Chat;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A failure, such as the queue having no media server, is logged and ends in
                // UNKNOWN.
                Logger.Log(Level.High, $"MultiMediaStats.DetermineQueueType Exception encountered determing type of queue: queue= {QueueDN}  node = {nodeId} exception {exc.ToString()}");
            }

            return QueueType.UNKNOWN;
        }
    }
}
