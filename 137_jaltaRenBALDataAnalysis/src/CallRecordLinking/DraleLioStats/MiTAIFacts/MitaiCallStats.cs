using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;

using Elderix.DraleLio.Reporting;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces.CallControl.CallControlEvents.Formatters;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{

    public class MitaiCallStats : BaseStats
    {
        #region Private Members

        private bool mHasRingGroups = false;
        private MiTAIConferenceMgr mMiTAIConferenceMgr = null;
		private const int Max_MiVB_DeviceLength = 7;
        #endregion

        #region Constructor - Destructor

        /// <summary>
        /// New Elderix Credit Stats
        /// </summary>
        public MitaiCallStats(DeviceMgr deviceMgr)
            : base(deviceMgr)
        {
            InteractionFacts = new MiTAIInteractionFacts();
            ClassificationFacts = new List<ClassificationFacts>();
            mMiTAIConferenceMgr = new MiTAIConferenceMgr();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// This function takes a list of DraleLio Events and credits the Customer Fact
        /// </summary>
        /// <param name="callEvents">DralelioRawReportingEvent[]</param>
        public void CreditStats(List<CallEventData> callEvents)
        {
            try
            {
                //if extensions fail to register then we do not want to process the test stats event twice. 
                //Let the registered phone process the event.
                if (ElderixCreditingHelper.CheckForIVRPulse(DeviceMgr, callEvents) || callEvents.Count == 0)
                {
                    return;
                }

                foreach (CallEventData eventData in callEvents)
                {
                    // NodeID is taken from the media ID before translation. A non-numeric ID
                    // throws here, and the catch below then abandons the rest of the batch without
                    // merging or flushing it.
                    eventData.BaseEvent.NodeID = Int32.Parse(eventData.Media.ID);
                    DralelioRawReportingEvent dralelioEvt = (DralelioRawReportingEvent)MiTaiToDralelioReportingEventTranslator.ToDralelioRawReportingEvent(eventData.BaseEvent);

                    // Events are processed strictly in list order. Leg re-keying and fact creation
                    // depend on earlier events having run first.
                    ProcessDraleLioEvent(dralelioEvt);
                }

                // MCC-1510 - Merge and flush facts if there is Ring Groups
                if (mHasRingGroups)
                {
                    // mHasRingGroups is set while events are processed whenever a ring group fact
                    // is created or found. Queue facts are merged across ring group keys only in
                    // that case, and the flag is cleared afterwards so the next batch starts
                    // clean.
                    MergeAndFlushFacts(MergeRingGroups());
                    mHasRingGroups = false;
                }
                else // Merge and flush without merging Ring Groups
                {
                    MergeAndFlushFacts();
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// This function takes an DraleLio event
        /// and updates the corresponding device and customer facts.
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        public override void ProcessDraleLioEvent(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // The interaction fact sees every event first, before device, queue or customer
                // facts are touched.
                InteractionFacts.DispatchDraleLioEvent(dralelioEvt);

                // Check is Customer Fact is null then create it.
                if (this.CustomerFacts == null && dralelioEvt.Type != jaltaRen.CallControl.Events.EventType.CallOriginatedEvent)
                {
                    this.CustomerFacts = new MiTAICustomerFacts(InteractionFacts, mMiTAIConferenceMgr, DeviceMgr);
                }

                switch (dralelioEvt.Class)
                {
                    case jaltaRen.CallControl.Events.EventClass.CallEvent:
                        {
                            #region CallEvent

                            ProcessCallEvent(dralelioEvt);

                            #endregion CallEvent
                        }
                        break;
                    case jaltaRen.CallControl.Events.EventClass.PathEvent:
                        {
                            #region PathEvent

                            //Process all events for Queue specific info and agent specific info.
                            ProcessPathEvent(dralelioEvt);

                            #endregion PathEvent
                        }
                        break;
                }

                // Keep the raw DraleLio events.
                if (DralelioRawEvents != null && Global.EnableDataAnalyticsKeepCallEvents)
                {
                    DralelioRawEvents.Add(dralelioEvt);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// This function processes CallEvents
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        private void ProcessRingGroupEvent(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // All fact containers that are created or to be discovered.
                QueueFacts qFact = null;
                String globalCallID = dralelioEvt.GlobalCallID;
                Dictionary<string, DeviceFacts> dFactsCollection = new Dictionary<string, DeviceFacts>();
                Dictionary<string, QueueFacts> qFactsCollection = new Dictionary<string, QueueFacts>();

                // RingGroup Path Events.
                switch (dralelioEvt.Type)
                {
                    case jaltaRen.CallControl.Events.EventType.ANumDigitsCollected:
                        {
                            qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                            if (qFact != null)
                            {
                                qFact.DispatchDraleLioEvent(dralelioEvt);
                            }
                            CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_Transferred:
                        {
                            qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID);
                            if (qFact != null)
                            {
                                qFact = SwapQueueKey(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID, dralelioEvt.GlobalCallID);
                                if (qFact != null)
                                {
                                    qFact.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_Waiting:
                        {
                            qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                            if (qFact == null)
                            {
                                qFact = CreateRingGroupFact(dralelioEvt, dralelioEvt.MonitoredDN);
                            }
                            if (qFact != null)
                            {
                                qFact.DispatchDraleLioEvent(dralelioEvt);
                            }

                            DeviceFacts wDevice = GetDeviceFacts(dralelioEvt.WaitingDevice, dralelioEvt.GlobalCallID);
                            if (wDevice != null)
                            {
                                wDevice.DispatchDraleLioEvent(dralelioEvt);

                                // First leg dispatched, set leg as the ring group lead-in.
                                if (wDevice.QueueInteractionKey == Guid.Empty)
                                {
                                    (wDevice as MiTAIDeviceFacts).SetQueueInteractonID(qFact);
                                }
                            }

							// If queued device was transferred to ring group, update flag.
							if (DeviceFacts.ContainsKey(dralelioEvt.WaitingDevice))
							{
								(qFact as MiTAIQueueFacts).SetIsTransferFromExtension(dralelioEvt.WaitingDevice);
							}
							CustomerFacts.DispatchDraleLioEvent(dralelioEvt);

							break;
                        }
                    case jaltaRen.CallControl.Events.EventType.PathCallRedirected:
                        {
                            qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                            if (qFact == null)
                            {
                                qFact = qFact = CreateRingGroupFact(dralelioEvt, dralelioEvt.MonitoredDN);
                            }

                            if(qFact != null)
                            {
                                qFact.DispatchDraleLioEvent(dralelioEvt);
                            }


                            List<DeviceFacts> relatedDFactCollection = GetAllDeviceFactsByCallID(dralelioEvt.GlobalCallID);
                            foreach (DeviceFacts deviceFact in relatedDFactCollection)
                            {
                                if (deviceFact != null)
                                {
                                    deviceFact.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_ReRouted:
                        {
                            if (string.IsNullOrEmpty(dralelioEvt.GroupMember) || DeviceFacts.ContainsKey(dralelioEvt.GroupMember))
                            {
                                qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                                if (qFact != null)
                                {
                                    qFact.DispatchDraleLioEvent(dralelioEvt);
                                }

                                List<DeviceFacts> pDFactCollection = GetAllDeviceFactsByCallID(dralelioEvt.GlobalCallID);
                                foreach (DeviceFacts pFact in pDFactCollection)
                                {
                                    if (pFact != null)
                                    {
                                        pFact.DispatchDraleLioEvent(dralelioEvt);
                                    }
                                }

                                // MCC-2252 - Credit CustomerFacts Original Answered Time for Deferred Ring Ring Groups
                                if (IsRingAllRingGroup(qFact))
                                {
                                    CreditCustomerFacts(dralelioEvt);
                                }
                            }

                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.PathCallDelivered:
                        {
                            qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                            if (qFact != null)
                            {
                                qFact.DispatchDraleLioEvent(dralelioEvt);
                            }

                            List<DeviceFacts> relatedDFactCollection = GetAllDeviceFactsByCallID(dralelioEvt.GlobalCallID);
                            foreach (DeviceFacts deviceFact in relatedDFactCollection)
                            {
                                deviceFact.DispatchDraleLioEvent(dralelioEvt);
                            }
                            CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Routed:
                        {
                            if (IsRingGroupACD(dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
                            {
                                qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                                if (qFact == null)
                                {
                                    qFact = new MiTAIQueueFacts(dralelioEvt, this.InteractionFacts.InteractionID);
                                    // New QueueFacts
                                    if (!this.QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                                    {
                                        qFactsCollection.Add(globalCallID, qFact);
                                        this.QueueFacts.Add(dralelioEvt.MonitoredDN, qFactsCollection);
                                    }
                                    else
                                    {
                                        this.QueueFacts[dralelioEvt.MonitoredDN].Add(globalCallID, qFact);
                                    }
                                }

                                if (qFact != null)
                                {
                                    RingAlgorithm ringType = ElderixCreditingHelper.GetRingGroupType(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN);
                                    (qFact as MiTAIQueueFacts).SetIsRingGroup(true, ringType);
                                    qFact.DispatchDraleLioEvent(dralelioEvt);

                                    if (!string.IsNullOrEmpty(dralelioEvt.GroupMember))
                                    {
                                        DeviceFacts deviceFact = GetDeviceFacts(dralelioEvt.GroupMember, dralelioEvt.GlobalCallID);
                                        if (deviceFact != null)
                                        {
                                            (deviceFact as MiTAIDeviceFacts).SetDeviceIsRingGroupMember(true, ringType == RingAlgorithm.RingAll);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Queued:
                        {
                            if (IsRingGroupACD(dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
                            {
                                if (this.QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                                {
                                    qFactsCollection = this.QueueFacts[dralelioEvt.MonitoredDN];
                                }

                                if (qFactsCollection.ContainsKey((dralelioEvt.PrimaryCallID)) && !qFactsCollection.ContainsKey(globalCallID))
                                {
                                    qFact = qFactsCollection[dralelioEvt.PrimaryCallID];
                                    qFactsCollection.Remove(dralelioEvt.PrimaryCallID);
                                    qFactsCollection.Add(globalCallID, qFact);
                                    qFact.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallClearedEvent:
                        {
                            DeviceFacts answeredDevice = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                            if (answeredDevice != null)
                            {
                                // Dispatch to device for stats updates.
                                answeredDevice.DispatchDraleLioEvent(dralelioEvt);
                                Guid answeredDeviceQueueID = (answeredDevice as MiTAIDeviceFacts).QueueInteractionKey;

                                if (!answeredDeviceQueueID.Equals(Guid.Empty))
                                {
                                    qFact = GetQueueFacts(answeredDeviceQueueID);
                                    if (qFact != null && qFact.InterflowCount <= 0)
                                    {
                                        // Update Customer fact when handled by original ACD Group.
                                        CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                                    }
                                    else if (!(answeredDevice as MiTAIDeviceFacts).IsDeviceARingGroupMember())
                                    {
                                        // Update Customer fact when answered agent is not a ring group member.
                                        CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                                    }
                                }
                                else
                                {
                                    //Catch all updates for direct dial events(bypass queued event)
                                    CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.ProcessRingGroupEvent {0}", e.ToString()), new object[] { });
            }
        }

        /// <summary>
        /// This function is used to mark a existing fact as complete, so that the data analytics process does not merge it.
        /// </summary>
        /// <param name="dralelioEvt">Current Elderix Event</param>
        /// <param name="existing">Old DeviceFact to mark as completed</param>
        private void MarkRequeueFactComplete(DralelioRawReportingEvent dralelioEvt, DeviceFacts existing)
        {
            try
            {
                string oldCallID = dralelioEvt.GlobalCallID;
                // The requeued fact is re-keyed under "GlobalCallID_CallID". The next Queued event
                // on the same GlobalCallID then finds no leg and builds a fresh one, so the old
                // leg is kept apart from the new one. For example, GlobalCallID "G1" and CallID
                // "7" give the key "G1_7".
                string newCallID = $"{dralelioEvt.GlobalCallID}_{dralelioEvt.CallID}";

                if (DeviceFacts[dralelioEvt.MonitoredDN].ContainsKey(oldCallID) && !DeviceFacts[dralelioEvt.MonitoredDN].ContainsKey(newCallID))
                {
                    // The old key is kept when the composite key is already taken, so the
                    // existing fact stays in this device's dictionary.
                    DeviceFacts[dralelioEvt.MonitoredDN].Remove(oldCallID);
                    DeviceFacts[dralelioEvt.MonitoredDN].Add(newCallID, existing);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, $"MitaiCallStats.MarkRequeueFactComplete Exception MonitoredDN [{dralelioEvt.MonitoredDN}] GlobalCallID [{dralelioEvt.GlobalCallID}] Current interaction [{ InteractionFacts?.InteractionID.ToString() ?? "empty"}]. Exception: [{e.ToString()}]");
            }
        }

        /// <summary>
        /// This function processes CallEvents
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        private void ProcessCallEvent(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                //All fact containers that are created or to be discovered.
                DeviceFacts dFact = null;
                QueueFacts qFact = null;
                bool dispatchDraleLioEvent = true;

                bool DeviceIsRingGroupMember = false;
                bool isExtensionPort = false;
                bool creditCustomerFacts = true;

                String GlobalCallID = dralelioEvt.GlobalCallID;
                Dictionary<string, DeviceFacts> dFactsCollection = new Dictionary<string, DeviceFacts>();
                Dictionary<string, QueueFacts> qFactsCollection = new Dictionary<string, QueueFacts>();

                // Immediate exit, unused path events. 
                if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.Userdefined)
                {
                    return;
                }

                // MCC-1510 Check Ring Groups Call Events
                if (IsRingGroupEvent(dralelioEvt))
                {
                    ProcessRingGroupEvent(dralelioEvt);
                    // Ring group events return early, so the generic device dispatch, customer
                    // crediting and caller validation below never run for them. The dispatch flags
                    // still have to be reset here.
                    ResetAllDispatchFlags();
                    return;
                }

                // CallEvents
                switch (dralelioEvt.Type)
                {
                    case jaltaRen.CallControl.Events.EventType.Queued:
                        {
                            #region Queued

                            ProcessCallReceivedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Queued
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallDivertedEvent:
                        {
                            #region Diverted

                            ProcessCallDivertedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Diverted
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallOriginatedEvent:
                        {
                            #region Originated

                            ProcessCallOriginatedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Originated
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallDeliveredEvent:
                        {
                            #region Delivered

                            ProcessCallDeliveredEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Delivered
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallEstablishedEvent:
                        {
                            #region Established

                            ProcessCallEstablishedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Established
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallRetrievedEvent:
                        {
                            #region Retrieved

                            ProcessCallRetrievedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Retrieved
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallTransferredEvent:
                        {
                            #region Transferred

                            ProcessCallTransferredEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Transferred
                            break;
                        }
					case jaltaRen.CallControl.Events.EventType.RemotePartyUpdated:
						{
							#region RemotePartyUpdated

							ProcessRemotePartyUpdateEvent(dralelioEvt,
								ref dispatchDraleLioEvent,
								ref dFact,
								ref qFact,
								ref DeviceIsRingGroupMember,
								ref isExtensionPort,
								ref creditCustomerFacts,
								ref GlobalCallID,
								ref dFactsCollection,
								ref qFactsCollection);

							#endregion RemotePartyUpdated
							break;
						}
					case jaltaRen.CallControl.Events.EventType.AccountCodeSetEvent:
                        {
                            #region AccountCodeSet

                            ProcessAccountCodeSetEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion AccountCodeSet
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallConferencedEvent:
                        {
                            #region Conferenced

                            ProcessCallConferencedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Conferenced
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.DeviceDroppedEvent:
                        {
                            #region DeviceDropped

                            ProcessDeviceDroppedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion DeviceDropped
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallClearedEvent:
                        {
                            #region Cleared

                            ProcessCallClearedEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Cleared
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.WorkTimerExpiredEvent:
                        {
                            #region WorkTimerExpired

                            ProcessWorkTimerExpiredEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion WorkTimerExpired
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallHeldEvent:
                        {
                            #region Held

                            ProcessCallHeldEvent(dralelioEvt,
                                ref dispatchDraleLioEvent,
                                ref dFact,
                                ref qFact,
                                ref DeviceIsRingGroupMember,
                                ref isExtensionPort,
                                ref creditCustomerFacts,
                                ref GlobalCallID,
                                ref dFactsCollection,
                                ref qFactsCollection);

                            #endregion Held
                            break;
                        }
                }

                // Dispatch event to device fact, if all possible facts discovery was null.
                if (dispatchDraleLioEvent)
                {

                    dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, GlobalCallID);

                    // Alternative search if were unable to locate fact
                    if (dFact == null && DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                    {
                        dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                        // Search device facts for special cases. When we have two active legs that were transferred, this will be a case of an ACD call, no cover path, type translation was hung up. 
                        // This logic will move the leg to the correct global call id in the dictionary, preventing the overwrite of the fact when processing the confirm disconnection event.

						dFact = dFactsCollection.FirstOrDefault(item => ((MiTAIDeviceFacts)item.Value).GetConfGlobalCallID() == dralelioEvt.GlobalCallID).Value;
                    }

                    if (dFact != null)
                    {
                        // Leg is the consultation leg (hold & consult), find the real transferring fact
                        if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.DeviceDroppedEvent && (int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Monitoring && DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                        {
                            DeviceFacts consultLeg = GetConsultationLeg(DeviceFacts[dralelioEvt.MonitoredDN], dralelioEvt);
                            if (consultLeg != null)
                            {
                                dFact = consultLeg;
                            }
                        }

						dFact.DispatchDraleLioEvent(dralelioEvt);

                        if (DeviceIsRingGroupMember)
                        {
							QueueFacts relatedQueueFacts = DiscoverQueueFacts(dralelioEvt, dFact);
							(dFact as MiTAIDeviceFacts).SetDeviceIsRingGroupMember(true, IsRingAllRingGroup(relatedQueueFacts));
                        }
                    }
                }

                // Queue Facts could be missing if orignal leg was disconnected, try to get it by Device fact leg.
                // Check ABN, this could be because agent leg was disconnected and queue is lone participant and ringing.
                if (dFact != null)
                {
                    // Only a leg with exactly one ACD call, or with an abandon, forwards the event
                    // to its queue fact. This keeps queue counters from being credited by non-ACD
                    // legs.
                    if (dFact.ACDCount == 1 || dFact.AbandonCount > 0)
                    {
                        // Step 1: Determine which queue id to use, redirect with call rerouted may be hidden from ACD Group. 
                        string queueDn = ((MiTAIDeviceFacts)dFact).GetQueueDN();

                        // Step 2 Attempt to locate queue facts.
                        qFact = GetQueueFacts(queueDn, dralelioEvt.GlobalCallID);

                        //Fallback: check call rerouted event for original global call ID and find.
                        if (qFact == null)
                        {
                            // The leg's original GlobalCallID is tried next, because a reroute can
                            // leave the queue fact keyed under the ID the call had before it was
                            // diverted.
                            string divertString = ((MiTAIDeviceFacts)dFact).GetOriginalGlobalCallID();
                            if (!string.IsNullOrEmpty(divertString))
                            {
                                qFact = GetQueueFacts(queueDn, divertString);
                            }
                        }
                        if (qFact != null)
                        {
                            qFact.DispatchDraleLioEvent(dralelioEvt);
                        }

                    }

                    // The leg's dictionary key is brought back in line with its current
                    // GlobalCallID. Reference equality finds the one entry that holds this exact
                    // fact. The loop breaks right after it mutates the dictionary, so the
                    // enumeration is not continued over a changed collection.
                    if (!dFactsCollection.ContainsKey(dFact.GlobalCallID))
                    {
                        foreach (KeyValuePair<string, DeviceFacts> kvpDeviceFacts in dFactsCollection)
                        {
                            // Reset Global call ID
                            if ((object)kvpDeviceFacts.Value == (object)dFact)
                            {
                                dFactsCollection.Remove(kvpDeviceFacts.Key);
                                dFactsCollection.Add(dFact.GlobalCallID, dFact);
                                break;
                            }
                        }
                    }
                }

                // Credit Customer Facts
                if (creditCustomerFacts)
                {
                    CreditCustomerFacts(dralelioEvt);
                }

                // Validate Call Info
                ValidateCallerInformation(dralelioEvt);

                // Reset all facts that were missed due to subsequent cleared events. 
                ResetAllDispatchFlags();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.ProcessCallEvent Exception handling event Type [{0}] Cause [{1}] MonitoredDN [{2}] GlobalCallID [{3}] Current interaction [{5}]. Exception: [{4}]", dralelioEvt.Type, dralelioEvt.Cause, dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID, e.ToString(), InteractionFacts != null ? InteractionFacts.InteractionID.ToString() : "empty"));
            }
        }

        /// <summary>
        /// This function processes the reset of dispatch flags for all facts.
        /// </summary>
        private void ResetAllDispatchFlags()
        {
            foreach (var item in DeviceFacts)
            {
                foreach (var devKvp in item.Value)
                {
                    devKvp.Value.ResetDispatchFlag();
                }
            }
        }

        #region Call Processor Functions

        /// <summary>
        /// This call processes EventType( Queued ) - EventCause( ACDCallQueued or NewCall )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallReceivedEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {
            // MCC-2375 - Mark existing requeue facts as complete, when a diverted call event is processed.
            // When an extension is overflowed to the hidden queue and a caller is requeued, CMA reports the queued
            // event twice, the divert implies it was overflowed. When this occurs, a requeue is the only possible
            // event in this scenario.
            if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.CallDivertedOnNoAnswer)
            {
                MiTAIDeviceFacts deviceFactTemp;
                deviceFactTemp = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID) as MiTAIDeviceFacts;
                if (deviceFactTemp != null && !string.IsNullOrEmpty(dralelioEvt.GroupNumber))
                {
                    if (!string.IsNullOrEmpty(deviceFactTemp.GetQueueDN()) &&
                        deviceFactTemp.GetQueueDN() != dralelioEvt.GroupNumber &&
                        deviceFactTemp.ACDRequeueCount > 0)
                    {
                        MarkRequeueFactComplete(dralelioEvt, deviceFactTemp);
                    }
                }
            }

            // For cause Attendant, the ring group and leg that abandoned earlier receive this
            // event before normal processing. HandleRingGroupRequeue itself acts only on Queued or
            // Attendant events.
            if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Attendant)
            {
                // Integrate and allow new facts to be created with ring group requeue is true.
                HandleRingGroupRequeue(dralelioEvt);
            }

            if (ElderixCreditingHelper.IsExtension(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
            {
                isExtensionPort = true;
            }

            // Locate the queue fact, otherwise the ring group the call was delivered through.
            qFact = GetQueueFact(dralelioEvt);
            // The ring group path applies only when no queue fact was found and the monitored
            // device is not the group itself. Only the queued, busy and no-answer causes may
            // create the ring group fact; any other cause just looks it up.
            if (qFact == null && IsRingGroupACD(dralelioEvt.NodeID, dralelioEvt.GroupNumber) && dralelioEvt.MonitoredDN != dralelioEvt.GroupNumber)
            {
                mHasRingGroups = true;
                qFact = GetQueueFacts(dralelioEvt.GroupNumber, dralelioEvt.GlobalCallID);
                if (qFact == null)
                {
                    if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ACDCallQueued ||
                        (int)dralelioEvt.Cause == (int)MiTAIFacts.DevQueryEventCauses.STR_BUSY ||
                        (int)dralelioEvt.Cause == (int)MiTAIFacts.DevQueryEventCauses.STR_NO_ANSWER)
                    {
                        qFact = CreateRingGroupFact(dralelioEvt, dralelioEvt.GroupNumber);
                    }
                }

                if (qFact != null)
                {
                    // DeviceIsRingGroupMember drives the ring group member marking after the
                    // generic dispatch in ProcessCallEvent.
                    DeviceIsRingGroupMember = true;
                }
            }

			bool otherPartyOnAcd = IsOtherPartyOnACD(dralelioEvt);

			// A queue DN creates or re-keys a queue fact and never gets a device fact in this
			// branch.
			if (ElderixCreditingHelper.IsDnQueue(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
			{
				// Queue Event
				if (!QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
				{
					// New QueueFacts
					qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);

					// Add new collection to dictionary.
					qFactsCollection.Add(GlobalCallID, qFact);
					QueueFacts.Add(dralelioEvt.MonitoredDN, qFactsCollection);
				}
				else
				{
					qFactsCollection = QueueFacts[dralelioEvt.MonitoredDN];
					// A queue fact that is still keyed by the primary call ID is moved to the
					// current GlobalCallID. This is the same re-key pattern used throughout:
					// remove the old key, then add the same object under the new key.
					if (qFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID) && (dralelioEvt.PrimaryCallID == GlobalCallID || !qFactsCollection.ContainsKey(GlobalCallID)))
					{
						qFact = qFactsCollection[dralelioEvt.PrimaryCallID];
						qFactsCollection.Remove(dralelioEvt.PrimaryCallID);
						qFactsCollection.Add(GlobalCallID, qFact);
						qFact.DispatchDraleLioEvent(dralelioEvt);
					}
				}
			}
			else
			{
                
                // This branch handles the first leg ever seen on this device. The else branch
                // handles devices that already have legs.
                if (!DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    // Device for queue facts.
                    String transferInFrom = null;
                    // 1 is the default incomplete-transfer type. DetermineTransferInformation sets
                    // it to 0 only when it finds a transferring extension.
                    int incompleteTransferType = 1;
                    DeviceTypes transferInFromType = DeviceTypes.Unknown;

                    // Reset the internal queue id when internal queue event is not a ring group.
                    if (qFact != null)
                    {
                        bool isRingGroup = (qFact as MiTAIQueueFacts).IsRingGroup;
                        bool isIVRPort = ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN);

                        // When a ring group has already interflowed and the member is busy, the
                        // queue link is dropped so the new leg takes default values. When a ring
                        // group reaches a busy IVR port, the group is recorded as an external
                        // transfer-in source instead.
                        if (isRingGroup && qFact.InterflowCount > 0 && (int)dralelioEvt.Cause == (int)MiTAIFacts.DevQueryEventCauses.STR_BUSY)
                        {
                            // Just set qFact to null, defaults will take place for the new facts.
                            qFact = null;
                        }
                        else if (isRingGroup && isIVRPort && (int)dralelioEvt.Cause == (int)MiTAIFacts.DevQueryEventCauses.STR_BUSY)
                        {
                            transferInFrom = dralelioEvt.GroupNumber;
                            transferInFromType = DeviceTypes.QueuedExternal;
                            qFact = null;
                        }
                    }
                    else
                    {
                        // Transfer-in details are looked up only when no queue fact was found. A
                        // queue-delivered leg is not also credited as a transfer-in.
                        DetermineTransferInformation(dralelioEvt, ref transferInFromType, ref transferInFrom, ref incompleteTransferType);
                    }

                    bool otherPartyIsCaller = false;
                    if (string.IsNullOrEmpty(transferInFrom))
                    {
                        String transferOutDest = dralelioEvt.CallerNumber;
                        if (!string.IsNullOrEmpty(dralelioEvt.CallerNumber) && DeviceFacts.ContainsKey(transferOutDest))
                        {
                            // If the caller has a leg on this same GlobalCallID that transferred
                            // out exactly once, the new leg is marked as consulted further down.
                            var foundTransferOut = DeviceFacts[transferOutDest].FirstOrDefault(item => ((MiTAIDeviceFacts)item.Value).TransferOutCount == 1 && ((MiTAIDeviceFacts)item.Value).GlobalCallID == dralelioEvt.GlobalCallID);
                            if (foundTransferOut.Value != null)
                            {
                                otherPartyIsCaller = true;
                            }
                        }
                    }

                    if (qFact == null)
                    {
                        // This handles call flow to group destinations and redirects.
                        // Example Flow Caller to IVR (Queue Event) IVR Transfers to Ring Group (Device Event)
                        // This case will check step length.
                        qFact = GetQueueFactByTransferGCID(dralelioEvt);
                    }

                    // Create Device Fact
                    dFact = new MiTAIDeviceFacts(dralelioEvt,
                        InteractionFacts,
                        mMiTAIConferenceMgr,
                        ((qFact != null) ? qFact.QueueInteractionKey : Guid.Empty),
                        ((qFact != null) ? qFact.QueueID : String.Empty),
                        otherPartyOnAcd, false, isExtensionPort, false);

                    dFactsCollection.Add(GlobalCallID, dFact);

                    if (isExtensionPort && ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
                    {
                        (dFact as MiTAIDeviceFacts).SetIsIVRPort(true);
                    }

                    // The local collection becomes the device's dictionary. Later writes to
                    // dFactsCollection in this call therefore change the stored dictionary.
                    DeviceFacts.Add(dralelioEvt.MonitoredDN, dFactsCollection);
                    // Checking if Queued is from Transfer In
                    if (!String.IsNullOrEmpty(transferInFrom))
                    {
                        (dFact as MiTAIDeviceFacts).SetTransferInFrom(transferInFrom, transferInFromType, incompleteTransferType);
                    }
                    // Determine if it was pick-up call (NumCheck and Testing Required).
                    if (otherPartyIsCaller)
                    {
                        (dFact as MiTAIDeviceFacts).SetIsConsulted(true);
                    }

                    // Divert causes override the consulted flag set just above, so a diverted leg
                    // is never left marked as consulted.
                    if (IsEventDiverted(dralelioEvt.Cause))
                    {
                        (dFact as MiTAIDeviceFacts).SetIsConsulted(false);
                    }
                }
                else
                {
                    dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                    // An existing device is matched by CallID, not GlobalCallID, because a
                    // transfer can change the GlobalCallID while the leg's CallID stays the same.
                    dFact = dFactsCollection.FirstOrDefault(item => ((MiTAIDeviceFacts)item.Value).GetCallID() == dralelioEvt.CallID).Value;

                    if (dFact != null)
                    {
                        // Move the leg to the current global call id.
                        if (!dFactsCollection.ContainsKey(GlobalCallID))
                        {
                            // Re-keying assumes the fact is still stored under its own
                            // GlobalCallID. If it was stored under another key, Remove does
                            // nothing and the fact ends up under two keys.
                            dFactsCollection.Remove(dFact.GlobalCallID);
                            dFactsCollection.Add(GlobalCallID, dFact);
                        }

                        // Blind transfer from a group, associate the queue facts of the transferring leg.
                        if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Transferred)
                        {
                            if (DeviceFacts.ContainsKey(dralelioEvt.GroupNumber))
                            {
                                Dictionary<string, DeviceFacts> groupFactsCollection = DeviceFacts[dralelioEvt.GroupNumber];
                                DeviceFacts groupFact = groupFactsCollection.FirstOrDefault().Value;
                                if (groupFact != null)
                                {
                                    // When both legs already carry a queue interaction, the group
                                    // leg with the same GlobalCallID is preferred over the first
                                    // group leg. This way the queue of the call being transferred
                                    // is used.
                                    if (groupFact.QueueInteractionKey != Guid.Empty && dFact.QueueInteractionKey != Guid.Empty)
                                    {
                                        string gcID = dFact.GlobalCallID;
                                        KeyValuePair<string, DeviceFacts> matchingGroupFact = groupFactsCollection.FirstOrDefault(item => item.Value.GlobalCallID == gcID);
                                        if (!matchingGroupFact.Equals(default(KeyValuePair<string, DeviceFacts>)) && matchingGroupFact.Value != null)
                                        {
                                            groupFact = matchingGroupFact.Value;
                                        }
                                    }
                                    qFact = GetQueueFacts(groupFact.QueueInteractionKey);
                                }

                                string transferFrom = null;
                                int transferIncompleteType = 1;
                                DeviceTypes transferFromType = DeviceTypes.Unknown;
                                DetermineTransferInformation(dralelioEvt, ref transferFromType, ref transferFrom, ref transferIncompleteType);
                                // A transfer-in source that is an IVR port on any media server is
                                // not recorded as the transferring party.
                                if (!string.IsNullOrEmpty(transferFrom) && !ElderixCreditingHelper.IsIVRPortAnyMediaServer(DeviceMgr, dralelioEvt.NodeID, transferFrom))
                                {
                                    (dFact as MiTAIDeviceFacts).SetTransferInFrom(transferFrom, transferFromType, transferIncompleteType);
                                }
                            }

                            if (qFact != null)
                            {
                                (dFact as MiTAIDeviceFacts).SetBlindTransferWasACD(qFact.QueueInteractionKey, qFact.QueueID);
                                // The queue dictionary is looked up by QueueID. This relies on
                                // queue facts being stored under their QueueID as the DN key.
                                qFactsCollection = QueueFacts[qFact.QueueID];
                                if (!string.IsNullOrEmpty(dralelioEvt.GlobalCallID) && !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) &&
                                    !qFactsCollection.ContainsKey(dralelioEvt.GlobalCallID) && qFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                                {
                                    qFactsCollection.Remove(dralelioEvt.PrimaryCallID);
                                    qFactsCollection.Add(dralelioEvt.GlobalCallID, qFact);
                                }
                            }
                        }

                        dFact.DispatchDraleLioEvent(dralelioEvt);
                        // The leg has already received the event here, but dispatchDraleLioEvent stays
                        // true, so the generic dispatch at the end of ProcessCallEvent may send it
                        // again. Each leg's dispatch flag decides whether it takes the repeat.
                        dispatchDraleLioEvent = true;
                    }
                    else
                    {
					    //SendToVoicemail and blind transfers have the same device fact but different GlobalCallIDs
					    //See if there is a deviceFact associated with PrimaryCallID, and use that instead.
						dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
						if (dFact == null)
						{
							// Voicemail and blind transfers reuse the leg under the primary call
							// ID. Moving it to the GlobalCallID keeps one fact per leg.
							dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID);
							if (dFact != null)
							{
								dFactsCollection.Remove(dralelioEvt.PrimaryCallID);
								dFactsCollection.Add(dralelioEvt.GlobalCallID, dFact);
							}
							else //still not found, so create a new one.
							{
								dFact = new MiTAIDeviceFacts(dralelioEvt,
									InteractionFacts,
									mMiTAIConferenceMgr,
								   ((qFact != null) ? qFact.QueueInteractionKey : Guid.Empty),
								   ((qFact != null) ? qFact.QueueID : String.Empty),
								   otherPartyOnAcd, false, isExtensionPort, false);

								string tempInFrom = null;
								// This path starts with incomplete-type 0, unlike the new-device
								// path, which starts with 1.
								int tempIncompleteType = 0;
								DeviceTypes tempFromType = DeviceTypes.Unknown;
								DetermineTransferInformation(dralelioEvt, ref tempFromType, ref tempInFrom, ref tempIncompleteType);

								if (isExtensionPort && ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
								{
									(dFact as MiTAIDeviceFacts).SetIsIVRPort(true);
								}
								else if ((int)dralelioEvt.Cause != (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Attendant && (int)dralelioEvt.Cause != (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.InCompleteCall)
								{
									(dFact as MiTAIDeviceFacts).SetTransferInFrom(tempInFrom, tempFromType, tempIncompleteType);
								}

								dFactsCollection.Add(GlobalCallID, dFact);
							}
							dFact.DispatchDraleLioEvent(dralelioEvt);
							// The leg was dispatched directly, so the generic dispatch is turned
							// off.
							dispatchDraleLioEvent = false;
						}
					}
				}
			}
        }

        /// <summary>
        /// This call processes EventType( Diverted ) - EventCause( InCompleteCall | CallBack )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallDivertedEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {
            if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.InCompleteCall)
            {
                if (!string.IsNullOrEmpty(dralelioEvt.DestinationDeviceNumber))
                {
                    dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                    if (dFact != null)
                    {
                        dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN]; // Diverted scenario 1
                        // Diverted lead leg was closed and a followup leg wasn't discovered, defering to the primary and setting link on post merge logic.
                        if (dFact.GetCallID() == dralelioEvt.CallID &&
                            ((MiTAIDeviceFacts)dFact).GetQueueDN() != dralelioEvt.DestinationDeviceNumber &&
                            dFact.GlobalCallID != ((MiTAIDeviceFacts)dFact).GetOriginalGlobalCallID())
                        {
                            string divertString = ((MiTAIDeviceFacts)dFact).GetOriginalGlobalCallID();
                            if (!string.IsNullOrEmpty(divertString))
                            {
                                dFact = dFactsCollection[dralelioEvt.GlobalCallID];
                                dFactsCollection.Remove(dralelioEvt.GlobalCallID);
                                dFactsCollection.Add(divertString, dFact);

                                dFact.DispatchDraleLioEvent(dralelioEvt);
                                dispatchDraleLioEvent = false;
                            }
                        }
                    }
                }
            }
            if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.CallBack)
            {
                if (!string.IsNullOrEmpty(dralelioEvt.DestinationDeviceNumber))
                {
                    // Handshake completed and overflowed to destination DN, notify legacy fact if found.
                    if (dralelioEvt.MonitoredDN != dralelioEvt.DestinationDeviceNumber)
                    {
                        if (DeviceFacts.ContainsKey(dralelioEvt.DestinationDeviceNumber))
                        {
                            NotifyFactForClearing(dralelioEvt);
                        }
                        dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                    }
                }
            }
        }

        /// <summary>
        /// This call processes EventType( Originated ) - EventCause( NormalCall )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallOriginatedEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {

            if (ElderixCreditingHelper.IsExtension(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
            {
                isExtensionPort = true;
            }

            // Calls originated by IVR ports never credit the customer facts.
            if (ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
            {
                creditCustomerFacts = false;
            }

            if (!DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
            {
                // Create Device Fact
                dFact = new MiTAIDeviceFacts(dralelioEvt,
                    InteractionFacts,
                    mMiTAIConferenceMgr,
                    Guid.Empty,
                    string.Empty,
                    false,
                    false,
                    isExtensionPort, false);

                // Add Device fact to dictionary.
                if (isExtensionPort && ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
                {
                    (dFact as MiTAIDeviceFacts).SetIsIVRPort(true);
                }

                dFactsCollection.Add(GlobalCallID, dFact);
                DeviceFacts.Add(dralelioEvt.MonitoredDN, dFactsCollection);
            }
            else
            {
                dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                if (!dFactsCollection.ContainsKey(dralelioEvt.GlobalCallID))
                {
                    // A consult-cancel originated event arrives under a new GlobalCallID. It goes
                    // to the leg that carries the transfer out, and that leg stores the new ID so
                    // a later cleared event on the other party can find it.
                    if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ConsultCancelled)
                    {
                        dFact = GetConsultationLeg(dFactsCollection, dralelioEvt);
                        if (dFact != null)
                        {
                            dFact.DispatchDraleLioEvent(dralelioEvt);
                            if (PreserveGlobalCallIDForOtherDeviceCleared(dralelioEvt))
                            {
                                (dFact as MiTAIDeviceFacts).SetOtherDeviceClearedGlobalCallID(dralelioEvt.GlobalCallID);
                            }

                            dispatchDraleLioEvent = false;
                            // Confirm consult transfer was internal, or agent doesn't know about the transfer type.
                            if (!string.IsNullOrEmpty(dralelioEvt.OtherPartyDN) && dralelioEvt.OtherPartyDN != CustomerFacts.CallerNumber)
                            {
                                creditCustomerFacts = false;
                            }
                        }
                        else
                        {
                            // First() is safe here because the device's dictionary exists and was
                            // created with at least one leg.
                            MiTAIDeviceFacts dummyRecord = dFactsCollection.First().Value as MiTAIDeviceFacts;
                            if (dummyRecord != null && !string.IsNullOrEmpty(dummyRecord.GetDivertedCallPickupDevice()))
                            {
                                NotifyFactForClearing(dralelioEvt, dummyRecord.GetDivertedCallPickupDevice());
                                dispatchDraleLioEvent = false;
                            }
                        }

                        qFact = GetQueueFact(dralelioEvt);
                        if (qFact == null)
                        {
                            qFact = GetQueueByPrimaryCallID(dralelioEvt);
                        }

                        // A queue reached by transfer is marked as a completed transfer-in when
                        // this leg was the transferring party, or when no consult leg was found.
                        if (qFact != null && qFact.TransferInCount > 0)
                        {
                            if (dFact != null)
                            {
                                if ((dFact.OtherPartyDN == qFact.TransferInFromDevice) || (dFact.DeviceID == qFact.TransferInFromDevice))
                                {
                                    (qFact as MiTAIQueueFacts).UpdateTransferInType(true);
                                }
                            }
                            else
                            {
                                (qFact as MiTAIQueueFacts).UpdateTransferInType(true);
                            }
                        }
                    }
                    else
                    {
                        // Double Queueing Scenario Check
                        //MCC-3121 InviteeInvitingAnotherParty has priority; Credit it before it sets the Customerfact
                        if (IsInviteeInvitingAnotherParty(dralelioEvt) == null)
                        {
							// Discover if the new device fact should contain as isConference or no longer needs to inherit the previous conference flag, 
							// since EventType.Held( Cause.NewCall ) was triggered, the surviving call was not held.
							bool createInConferenceFact = false;
							if (dFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
							{							
								dFact = dFactsCollection[dralelioEvt.PrimaryCallID];
								String intialGlobalCallID = ((MiTAIDeviceFacts)dFact).GetConfGlobalCallID();
								if (!string.IsNullOrEmpty(intialGlobalCallID))
								{
									// Prior Device fact was involved in a conference, primary call ID matches conference ID, assume held scenario.
									if (dralelioEvt.PrimaryCallID == intialGlobalCallID)
									{
										createInConferenceFact = true;
									}
								}
							}

							bool isCustomerConnected = false;
							var originalDevice = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID) as MiTAIDeviceFacts;
							if (originalDevice != null)
							{
								isCustomerConnected = originalDevice.IsCustomerAni();
							}

							// Create Device Fact
							dFact = new MiTAIDeviceFacts(dralelioEvt,
                            InteractionFacts,
                            mMiTAIConferenceMgr,
                            Guid.Empty,
                            string.Empty,
                            false,
							createInConferenceFact, 
                            isExtensionPort,
                            isCustomerConnected);

							// Add Extension to the system
							if (isExtensionPort && ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
							{
								(dFact as MiTAIDeviceFacts).SetIsIVRPort(true);
							}

							// Add Device fact to dictionary.
							dFactsCollection.Add(GlobalCallID, dFact);

							// MCC-2854 Customer on hold, if external number origintes a call and Customer facts is not created. 
							if (dralelioEvt.OtherPartyDN == CustomerFacts.CallerNumber)
							{
								DeviceFacts holdLegFact = dFactsCollection.FirstOrDefault(item => ((MiTAIDeviceFacts)item.Value).GlobalCallID == dralelioEvt.PrimaryCallID).Value;
								if (holdLegFact != null && !(DeviceFacts.ContainsKey(CustomerFacts.CallerNumber)))
								{
									// Set Hold information for calls being originated to customer that are on hold.
									(holdLegFact as MiTAIDeviceFacts).SetCustomerHoldFacts(dralelioEvt);
								}
							}

						}
						else
                        {
                            if (dralelioEvt.OtherPartyDN == CustomerFacts.CallerNumber)
                            {
                                DeviceFacts customerHolder = dFactsCollection.FirstOrDefault(item => ((MiTAIDeviceFacts)item.Value).GetConfGlobalCallID() == dralelioEvt.PrimaryCallID).Value;
                                if (customerHolder != null && !(DeviceFacts.ContainsKey(CustomerFacts.CallerNumber)))
                                {
                                    // Set Hold information for callers on hold.
                                    (customerHolder as MiTAIDeviceFacts).SetCustomerHoldFacts(dralelioEvt);
                                }
                            }
                        }
                    }
                }
            }

            // Set hold information for a new transferred fact, if customer is directly connected. 
            if (dFact != null && (int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.NewCall)
            {
                DeviceFacts originalLeg = null;
                originalLeg = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID);

                if (originalLeg != null)
                {
                    MiTAIDeviceFacts dTransfer = (originalLeg as MiTAIDeviceFacts);
                    if ((originalLeg as MiTAIDeviceFacts).IsDeviceARingGroupMember())
                    {
                        // Ring Groups require Queue facts to poll latest ringGroup[RingType] value. Ring Group types other hunt will not track estimated wait times. 
						QueueFacts relatedQueueFacts = DiscoverQueueFacts(dralelioEvt, dFact);
						(dFact as MiTAIDeviceFacts).SetDeviceIsRingGroupMember(true, IsRingAllRingGroup(relatedQueueFacts));
                    }
                    dTransfer.SetOriginalLegAsHolding(dralelioEvt);
                }
            }
        }

        /// <summary>
        /// This call processes EventType( Delivered ) - EventCause( NewCall )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallDeliveredEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {

            //If the call was diverted to a queue, try to update the queue.
            dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, GlobalCallID);
            if (dFact != null)
            {
                //If the consult transfer was to an existing agent then the fact has MonitoredDN with matching callid but the globalcall id is associated to the other deviceID. ( OC-28619 )
                if (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
                {
                    qFact = GetQueueFacts(dralelioEvt.CalledNumber, dralelioEvt.GlobalCallID);
                    if (qFact == null)
                    {
                        qFact = GetQueueFacts(dralelioEvt.CalledNumber, ((MiTAIDeviceFacts)dFact).GetOriginalGlobalCallID());
                    }
                    if (qFact != null)
                    {
                        qFact.DispatchDraleLioEvent(dralelioEvt);
                        // Ensure first leg, has the queue id associated to it, if earlier event was missed on the original leg.
                        if (dFact.QueueInteractionKey.Equals(Guid.Empty))
                        {
                            (dFact as MiTAIDeviceFacts).SetQueueInteractonID(qFact);
                        }

                        // MCC-1721 - Ring Groups does not create queue events, but rather assume all interflows are real.
                        if (qFact.TransferInCount == 0)
                        {
                            (qFact as MiTAIQueueFacts).SetIsTransferFromExtension(dFact.DeviceID);
                        }

                    }
                    // Caller has exited the group queue, catch all situation for the unknown queue.
                    else if (ElderixCreditingHelper.IsDnQueue(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.CalledNumber))
                    {
                        dralelioEvt.QueueDN = dralelioEvt.CalledNumber;
                        qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);
                        if (QueueFacts.ContainsKey(dralelioEvt.CalledNumber))
                        {
                            Dictionary<String, QueueFacts> queueFactsCollection = QueueFacts[dralelioEvt.CalledNumber];
                            if (!queueFactsCollection.ContainsKey(dralelioEvt.GlobalCallID))
                            {
                                bool isSameQueueInteraction = false;
                                // Unlikely, All Legs for a Common Interaction with Delivered event had Queued event.
                                // Ensure same call flow. ( Internal to Internal Transfer, and back to queue from the second leg - due to no answer ) 
                                // Alternate, Agent transfers to group queue. New Global Call ID will be reported and this branch is not taken.
                                // First block resolves potentially issue in CallFlow VB-3885, IMPS graph, multiple legs attached from but missing the transferin reporting.
                                foreach (KeyValuePair<string, QueueFacts> kvpQueueFacts in queueFactsCollection)
                                {
                                    string checkForTransferCallID = ((MiTAIQueueFacts)kvpQueueFacts.Value).GetTransferGlobalCallID();
                                    if (!string.IsNullOrEmpty(checkForTransferCallID) && checkForTransferCallID == dralelioEvt.GlobalCallID)
                                    {
                                        // We concluded any new queue transferin leg, will assume interaction, queue, call id, and will not produce a new leg and not set the link.
                                        isSameQueueInteraction = true;
                                        qFact = kvpQueueFacts.Value;
                                        break;
                                    }
                                }
                                if (!isSameQueueInteraction)
                                {
                                    // Ensure it's a new fact, caller entered group, exited, and agents sent a new a transfer back to the queue.
                                    queueFactsCollection.Add(GlobalCallID, qFact);
                                }
                            }
                            else
                            {
                                // Shift Queue association back to conference leg.
                                qFact = queueFactsCollection[dralelioEvt.GlobalCallID];
                            }

                        }
                        else
                        {
                            qFactsCollection.Add(GlobalCallID, qFact);
                            QueueFacts.Add(dralelioEvt.CalledNumber, qFactsCollection);
                        }

                        qFact.DispatchDraleLioEvent(dralelioEvt);
                        // Ensure first leg, has the queue id associated to it, if earlier event was missed on the original leg.
                        if (dFact.QueueInteractionKey.Equals(Guid.Empty))
                        {
                            (dFact as MiTAIDeviceFacts).SetQueueInteractonID(qFact);
                        }

                        // MCC-1721 - False internal queue association, DraleLio Raw Events do not create queue events between internal to internal transfers.
                        if (qFact.TransferInCount == 0)
                        {
                            (qFact as MiTAIQueueFacts).SetIsTransferFromExtension(dFact.DeviceID);
                        }
                    }
                }
            }
            else if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
            {
                // Create a fact for the internal transfer.
                if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.NewCall || dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.MonitoringTimeout)
                {
                    bool isCustomerConnected = false;
                    dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                    // The new leg is marked as connected to the customer if any existing leg on
                    // the device shows the customer's number.
                    if (dFactsCollection.FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).IsCustomerAni()).Value != null)
                    {
                        isCustomerConnected = true;
                    }

                    // Create Device Fact
                    dFact = new MiTAIDeviceFacts(dralelioEvt,
                        InteractionFacts,
                        mMiTAIConferenceMgr,
                        Guid.Empty,
                        string.Empty,
                        false,
                        false,
                        isExtensionPort, isCustomerConnected);

                    if (isExtensionPort && ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
                    {
                        (dFact as MiTAIDeviceFacts).SetIsIVRPort(true);
                    }

                    //Add Device fact to dictionary.
                    if (!dFactsCollection.ContainsKey(GlobalCallID))
                    {
                        dFactsCollection.Add(GlobalCallID, dFact);
                    }
                }
            }

            //Check for CallPickup and Confirm Device Dropped
            #region DeliveredCallPickup
            if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.DeliveredCallPickup && !(string.IsNullOrEmpty(dralelioEvt.CalledNumber)))
            {
                if (DeviceFacts.ContainsKey(dralelioEvt.CalledNumber))
                {
                    dFactsCollection = DeviceFacts[dralelioEvt.CalledNumber];
                    if (dFactsCollection.Count >= 1)
                    {
                        DeviceFacts lastFact = dFactsCollection.LastOrDefault().Value;
                        if (lastFact != null)
                        {
                            // Notify legacy fact of appropriate clearing, if the new device fact is not a initial fact.
                            (lastFact as MiTAIDeviceFacts).SetMonitoringDeviceDN(dralelioEvt.MonitoredDN);
                        }
                    }
                }
            }
            #endregion DeliveredCallPickup

            // MCC-2237
            InteractionFacts.CallOriginatedInternal = ElderixCreditingHelper.IsCallerInternal(dralelioEvt.NodeID, dralelioEvt.MonitoredDN, DeviceMgr);
        }

        /// <summary>
        /// This call processes EventType( Established ) - EventCause( NewCall )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallEstablishedEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {

            if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.NewCall)
            {
                dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, GlobalCallID);

                /* OC-28650
                 * In some transfer scenarios the global call id may be stored off the old global call id.
                 * There they are caught in the delivered event firing where we have same call id and monitored dn, but
                 * a global call id mismatch. ( The set value uses the primary call id. ) This causes a fallback to
                 * search for unmatched primary call id and correct this issue.
                 */
                if (dFact == null && DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                    if (dFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                    {
                        dFact = dFactsCollection[dralelioEvt.PrimaryCallID];
                        dFactsCollection.Remove(dralelioEvt.PrimaryCallID);
                        dFactsCollection.Add(GlobalCallID, dFact);
                    }
                }

                if (dFact != null)
                {
                    // A leg that is not an extension and has no queue inherits the queue of the
                    // consult initiator's customer leg as a supervised ACD transfer.
                    if (!(dFact as MiTAIDeviceFacts).IsExtension())
                    {
                        DeviceFacts consultInitiator = GetCustomerLeg(dralelioEvt.PrimaryCallID, dFact.OtherPartyDN);
                        if (consultInitiator != null && consultInitiator.QueueInteractionKey != Guid.Empty && dFact.QueueInteractionKey == Guid.Empty)
                        {
                            (dFact as MiTAIDeviceFacts).SetSupervisedTransferWasACD(consultInitiator.QueueInteractionKey, (consultInitiator as MiTAIDeviceFacts).GetQueueDN());
                        }
                    }

                    // Diverted From Device Fact, transfer in from -maybe the opposite of DestinationDeviceNumber. This is just duel-tech, leaving redundant logic. 
                    if (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && !string.IsNullOrEmpty(dralelioEvt.ControllerNumber) && DeviceFacts.ContainsKey(dralelioEvt.ControllerNumber))
                    {
                        var divertedFrom = DeviceFacts[dralelioEvt.ControllerNumber].FirstOrDefault(
                            item =>
                               !string.IsNullOrEmpty((item.Value as MiTAIDeviceFacts).TransferOutToDevice)
                                && (item.Value as MiTAIDeviceFacts).GlobalCallID == dralelioEvt.PrimaryCallID
                            ).Value;
                        if (divertedFrom != null)
                        {
                            (dFact as MiTAIDeviceFacts).SetTransferInFrom(dralelioEvt.ControllerNumber);
                        }
                    }
                }

                // Update/Create transferred facts.
                if (dFact == null && DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN) &&
                    !DeviceFacts[dralelioEvt.MonitoredDN].ContainsKey(dralelioEvt.GlobalCallID)
                )
                {
                    // With exactly one leg on the device, that leg is taken as the new leg if its
                    // CallID matches. It is dispatched only while it is still ringing.
                    if (DeviceFacts[dralelioEvt.MonitoredDN].Count() == 1)
                    {
                        // Assume this is the new leg.
                        dFact = DeviceFacts[dralelioEvt.MonitoredDN].FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).GetCallID() == dralelioEvt.CallID).Value;

                        if (dFact != null && ((MiTAIDeviceFacts)dFact).IsRinging())
                        {
                            dFact.DispatchDraleLioEvent(dralelioEvt);
                            dispatchDraleLioEvent = false;
                        }
                    }
                }
            }

            qFact = GetQueueFacts(dralelioEvt.MonitoredDN, GlobalCallID);
            if (qFact == null)
            {
                // This event is a transfer, we need to find at least a single leg.
                if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.NewCall)
                {
                    if (dFact != null && dFact.ACDCount == 1)
                    {
                        // Lookup nested queue facts first.
                        string queueDn = ((MiTAIDeviceFacts)dFact).GetQueueDN();
                        qFact = GetQueueFacts(queueDn, dralelioEvt.GlobalCallID);

                        if (qFact == null && this.QueueFacts.ContainsKey(queueDn))
                        {
                            // Only a queue DN that already has a dictionary is searched for a
                            // fact under the primary call ID.
                            qFactsCollection = this.QueueFacts[queueDn];
                            if (qFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                            {
                                qFact = qFactsCollection[dralelioEvt.PrimaryCallID];
                                qFactsCollection.Remove(dralelioEvt.PrimaryCallID);
                                qFactsCollection.Add(GlobalCallID, qFact);
                            }
                        }
                    }
                }
                else
                {
                    // Orphaned event found, reactive it. 
                    if (dFact == null && DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN) && !DeviceFacts[dralelioEvt.MonitoredDN].ContainsKey(dralelioEvt.GlobalCallID)
                        && DeviceFacts[dralelioEvt.MonitoredDN].Count() == 1
                    )
                    {
                        dFact = DeviceFacts[dralelioEvt.MonitoredDN].FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).GetCallID() == dralelioEvt.CallID).Value;
                        if (dFact != null)
                        {
                            dFact.DispatchDraleLioEvent(dralelioEvt);
                            dispatchDraleLioEvent = false;
                        }
                    }

                    //Locate Legs Queue Facts, when there is no queue facts for the dn, continue to check for the active transfer and complete
                    if (dFact != null && dFact.ACDCount > 0 && dFact.QueueInteractionKey != Guid.Empty)
                    {
                        qFact = GetQueueFacts(dFact.QueueInteractionKey);
                        // Link together a transfer to an existing agent, dTrans will not be null at the end of processing this fact on the consultation leg. 
                        if (qFact != null && qFact.AnswerCount <= 0 && ((MiTAIDeviceFacts)dFact).GetQueueDN() == qFact.QueueID)
                        {
                            qFact.DispatchDraleLioEvent(dralelioEvt);
                        }
                    }
                    // Locate Blind Transfers, when there is no queue facts for the dn, continue to check for the active transfer and complete. 
                    else if (dFact != null && dFact.ACDCount > 0)
                    {
                        // Device did not have queue transfer facts, and has an original acd call leg id on record, assume blind transferred and leg was acquired along the way. 
                        if (dFact.QueueInteractionKey.Equals(Guid.Empty) && dFact.TransferInCount > 0)
                        {
                            // A blind-transferred ACD leg without its own queue borrows the queue
                            // of the ACD leg on the transferring device.
                            DeviceFacts foundActiveTransferLeg = FindTransferInLeg(dFact, dralelioEvt);
                            if (foundActiveTransferLeg != null)
                            {
                                (dFact as MiTAIDeviceFacts).SetBlindTransferWasACD(foundActiveTransferLeg.QueueInteractionKey, (foundActiveTransferLeg as MiTAIDeviceFacts).GetQueueDN());
                            }
                        }
                    }
                }
            }

            if (dFact != null && !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
            {
                String calledDestination = ((MiTAIDeviceFacts)dFact).GetCalledDestination();
                if (!string.IsNullOrEmpty(calledDestination))
                {
                    DeviceFacts calledDestDeviceFact = GetDeviceFacts(calledDestination, dralelioEvt.GlobalCallID);
                    if (calledDestDeviceFact != null)
                    {
                        (calledDestDeviceFact as MiTAIDeviceFacts).SetTransferInFrom(dralelioEvt.MonitoredDN);
                    }
                }
            }

            // MCC-1699
            if (!string.IsNullOrEmpty(dralelioEvt.DigitsDialed) &&
                !string.IsNullOrEmpty(dralelioEvt.ConnectedNumber) &&
                dralelioEvt.DigitsDialed != dralelioEvt.ConnectedNumber &&
                dralelioEvt.DigitsDialed != dralelioEvt.MonitoredDN)
            {
                // This indexer assumes the device already has legs. If it does not, the outer
                // catch ends processing of this event.
                dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                var pickupCallFact = dFactsCollection.FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).OtherPartyDN == dralelioEvt.DigitsDialed).Value;

                if (pickupCallFact != null)
                {
                    (pickupCallFact as MiTAIDeviceFacts).UpdateOtherPartyOnTransferComplete(dralelioEvt.ConnectedNumber);
                }
            }
            // MCC-1699

            // Customer hold-unhold event
            if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.HeldRetrieve && !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
            {
                dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID);
                if (dFact != null)
                {
                    dFact.DispatchDraleLioEvent(dralelioEvt);
                    dispatchDraleLioEvent = false;
                }
            }

            // Customer connected to existing agent - MCC-2466
            if (((MiTAICustomerFacts)CustomerFacts).IsCustomerOnHold() && dralelioEvt.ConnectedNumber == CustomerFacts.CallerNumber)
            {
                if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                }
            }
        }

        /// <summary>
        /// This call processes EventType( Retrieved ) - EventCause( HeldRetrieve )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallRetrievedEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {

            if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
            {
                string retrievedParty = dralelioEvt.ConnectedNumber;
                if (!string.IsNullOrEmpty(retrievedParty))
                {
                    dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                    // With one leg that leg is used. Otherwise the leg is chosen whose party on
                    // hold is the retrieved number.
                    KeyValuePair<String, DeviceFacts> kvpRetrievedDFact = (dFactsCollection.Count == 1 ? dFactsCollection.First() : dFactsCollection.FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).GetPartyOnHold() == retrievedParty));

                    dFact = kvpRetrievedDFact.Value;

                    if (dFact != null)
                    {
                        // Transfer complete from hold and retrieve.
                        if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ConsultComplete)
                        {
                            dFact.DispatchDraleLioEvent(dralelioEvt);

                            // Locate Queue Facts, to support two Tech Innovation child behavior.
                            string calledDestination = ((MiTAIDeviceFacts)dFact).GetCalledDestination();
                            qFact = GetQueueFacts(calledDestination, dralelioEvt.PrimaryCallID);
                            if (qFact == null)
                            {
                                qFact = GetQueueFactByID(dralelioEvt.PrimaryCallID);
                            }

                            // An abandon count of exactly 1 on the destination queue marks its
                            // transfer-in as completed by a consult.
                            if (qFact != null && qFact.AbandonCount == 1)
                            {
                                (qFact as MiTAIQueueFacts).UpdateTransferInType(true);
                            }

                            //Set ConsultationDuration for consulted transfers.
                            string otherPartyOnCall = dFact.OtherPartyDN;
                            if (!string.IsNullOrEmpty(otherPartyOnCall) && DeviceFacts.ContainsKey(otherPartyOnCall))
                            {
                                DeviceFacts consultationFact = GetDeviceFacts(otherPartyOnCall, dralelioEvt.PrimaryCallID);
                                if (consultationFact != null)
                                {
                                    // Supervised transfer, capture timings. For internal transfers, we only update the consult duration on the transferred side, not the initiator.
                                    if ((consultationFact as MiTAIDeviceFacts).CompleteTimeStamp != DateTime.MinValue)
                                    {
                                        (dFact as MiTAIDeviceFacts).SetTransferOutConsultationDuration(dralelioEvt);
                                    }
                                }
                            }

                            // Update the primary leg to trigger regular completion logic, stop updates to consult leg.
                            if (kvpRetrievedDFact.Key != dralelioEvt.GlobalCallID)
                            {
                                if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                                {
                                    if (DeviceFacts[dralelioEvt.MonitoredDN].ContainsKey(dralelioEvt.GlobalCallID))
                                    {
                                        dFact = DeviceFacts[dralelioEvt.MonitoredDN][dralelioEvt.GlobalCallID];
                                        dFact.DispatchDraleLioEvent(dralelioEvt);
                                        return;
                                    }
                                }
                            }
                        }
                        else if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ConsultReconnected)
                        {
                            // Customer is on hold, locate key to this transfer. Developer note, setting actual value on the fact, flag conslidation after minimum data set threshold is met.
                            KeyValuePair<String, DeviceFacts> key2 = dFactsCollection.FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).OtherPartyDN == dralelioEvt.ThirdPartyDN);
                            if (!key2.Equals(default(KeyValuePair<String, DeviceFacts>)))
                            {
                                if (key2.Value != null)
                                {
                                    key2.Value.DispatchDraleLioEvent(dralelioEvt);
                                    (key2.Value as MiTAIDeviceFacts).SetOriginalLegAsHolding(dralelioEvt);
                                    return;
                                }
                            }
                        }
                    }
                    else if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ConsultReconnected && dFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                    {
                        // Consultation was setup from a query leg and an agent did not take the call.  Now the original
                        // leg is being retrived to be handled by another agent.
                        DeviceFacts originalLeg = dFactsCollection[dralelioEvt.PrimaryCallID];
                        if (originalLeg != null)
                        {
                            (originalLeg as MiTAIDeviceFacts).SetOriginalLegAsHolding(dralelioEvt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This call processes EventType( Transfer ) - EventCause( ConsultCompleted )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallTransferredEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {

			// OC-40205 - Attempt to remove transfers from conference while held.
			RemoveConferenceParticipant(dralelioEvt);


			// Leg transferred to another agent.
			dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, GlobalCallID);
            if (dFact != null)
            {
                dFact.DispatchDraleLioEvent(dralelioEvt);
            }

            // Both the current leg and the primary leg receive the transfer. The primary leg also
            // passes it to its queue and to the other party, which is recorded as having been
            // transferred by this device.
            dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID);
            if (dFact != null)
            {
                dFact.DispatchDraleLioEvent(dralelioEvt);

                // May be a queue fact transfer.  May not be.
                qFact = GetQueueFacts(dFact.OtherPartyDN, dralelioEvt.PrimaryCallID);
                if (qFact != null)
                {
                    qFact.DispatchDraleLioEvent(dralelioEvt);
                }

                // Locate the other leg of the transfer.
                DeviceFacts otherLeg = GetDeviceFacts(dFact.OtherPartyDN, dralelioEvt.PrimaryCallID);
                if (otherLeg != null)
                {
                    (otherLeg as MiTAIDeviceFacts).SetTransferInitiator(dralelioEvt.MonitoredDN);
                    otherLeg.DispatchDraleLioEvent(dralelioEvt);
                }
            }

            // Assume this block is consult transfer flow.
            dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.SecondaryCallID);
            if (dFact != null)
            {
                dFact.DispatchDraleLioEvent(dralelioEvt);

                qFact = GetQueueFacts(dFact.OtherPartyDN, dralelioEvt.SecondaryCallID);
                if (qFact != null)
                {
                    qFact.DispatchDraleLioEvent(dralelioEvt);
                }

                DeviceFacts initDFact = GetDeviceFirstFactsByCallID(dralelioEvt.SecondaryCallID, dFact.DeviceID);
                // This applies only to a completed transfer. A consult duration of 0 means the
                // transfer was blind, so the initiator is marked as not consulted; any positive
                // duration marks it as consulted.
                if (initDFact != null && dFact.TransferOutResultIsTransferred == 1)
                {
                    if (dFact.TransferOutConsultDuration == 0)
                    {
                        (initDFact as MiTAIDeviceFacts).SetIsConsulted(false);
                    }
                    else
                    {
                        // Confirm consult transfer was not a blind transfer.
                        (initDFact as MiTAIDeviceFacts).SetIsConsulted(true);
                    }
                }

                string deviceOutDN = dFact.TransferOutToDevice;
                // The transfer target's leg is searched under the global, then the primary, then
                // the secondary call ID, to cover supervised transfers to external lines.
                dFact = GetDeviceFacts(deviceOutDN, dralelioEvt.GlobalCallID);

                //Handle Supervised transfers to the external line that do not have a controller number>
                if (dFact == null && !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
                {
                    dFact = GetDeviceFacts(deviceOutDN, dralelioEvt.PrimaryCallID);
                }

                if (dFact == null && !string.IsNullOrEmpty(dralelioEvt.SecondaryCallID))
                {
                    dFact = GetDeviceFacts(deviceOutDN, dralelioEvt.SecondaryCallID);
                }

                if (dFact != null)
                {
                    dFact.DispatchDraleLioEvent(dralelioEvt);
                    dFactsCollection = DeviceFacts[dFact.DeviceID];
                }
            }

            // Transfer events are never sent to the generic dispatch. Every leg concerned was
            // dispatched above.
            dispatchDraleLioEvent = false;
        }
		private void ProcessRemotePartyUpdateEvent(DralelioRawReportingEvent dralelioEvt,
		   ref bool dispatchDraleLioEvent,
		   ref DeviceFacts dFact,
		   ref QueueFacts qFact,
		   ref bool DeviceIsRingGroupMember,
		   ref bool isExtensionPort,
		   ref bool creditCustomerFacts,
		   ref String GlobalCallID,
		   ref Dictionary<string, DeviceFacts> dFactsCollection,
		   ref Dictionary<string, QueueFacts> qFactsCollection)
		{
			//This block attempts to remove duplicate deviceFacts for the same call.  
			// This happens when the OtherPartyNumber update fails, which is seen frequently on ring-noanswer events, 
			// as a temporary workaround, create a true leg when we're able to capture the calling number.
			bool isOriginalDevice = false;
			if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.CallersNumberIdentified)
			{
				if (this.DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
				{
					dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
					if (dFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
					{
						isOriginalDevice = true;
					}
				}
			}
			else if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ConferenceInProgress)
			{
				// When a three-party conference drops back to two, the one participant that is
				// neither this device nor the connected party is removed from the conference
				// manager.
				if (dralelioEvt.State == jaltaRen.CallControl.Events.EventState.Connected && 
				    mMiTAIConferenceMgr.ConfParticipantCount == 3)
				{
					string thirdConferenceMember = string.Empty;
					foreach(string participant in mMiTAIConferenceMgr.ConfParticipantsList)
					{
						if(participant != dralelioEvt.MonitoredDN && participant != dralelioEvt.ConnectedNumber)
						{
							thirdConferenceMember = participant;
							break;
						}
					}
					if(!string.IsNullOrEmpty(thirdConferenceMember))
					{
						mMiTAIConferenceMgr.RemoveParticipant(thirdConferenceMember);
					}
				}

				else if ( dralelioEvt.State == jaltaRen.CallControl.Events.EventState.InService &&
					this.DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
				{
					dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
					if (dFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
					{
						isOriginalDevice = true;
					}
				}
			}
			if(isOriginalDevice)
			{
				// If we have a matching call id for the Device Fact, but a different GCID, then reset the GCID.
				dFact = dFactsCollection[dralelioEvt.PrimaryCallID];
				dFactsCollection.Remove(dralelioEvt.PrimaryCallID);
				dFactsCollection.Add(GlobalCallID, dFact);
			}
		}
		/// <summary>
		/// This call processes EventType( AccountCodeSet ) - EventCause( AuthorizationRequired )
		/// </summary>
		/// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
		/// <param name="dFact">MiTAIDeviceFacts</param>
		/// <param name="qFact">MiTAIQueueFacts</param>
		/// <param name="DeviceIsRingGroupMember">Direct Control</param>
		/// <param name="isExtensionPort">Direct Control</param>
		/// <param name="creditCustomerFacts">Control transfer to legs</param>
		/// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
		/// <param name="dFactsCollection">Control transfer to leg dictionary</param>
		/// <param name="qFactsCollection">Control transfer to queue dictionary</param>
		private void ProcessAccountCodeSetEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {
            dFact = DiscoverCallBasedDeviceFacts(dralelioEvt);

            if (dFact != null)
            {
                // Prepare class facts, search for queue fact and other params.
                qFact = DiscoverQueueFacts(dralelioEvt, dFact);
                string queueDN = (qFact != null) ? qFact.QueueID : string.Empty;

                // "-1" marks a non-compliant code. At most one such classification fact is kept
                // for each interaction, device and queue.
                if (string.Equals(dralelioEvt.Code, "-1"))
                {
                    if (GetFirstExistingClassFact(InteractionFacts.InteractionID, dFact.DeviceID, queueDN) == null)
                    {
                        ClassificationFacts tClassFact = new ClassificationFacts(InteractionFacts.InteractionID,
                            dralelioEvt.Code,
                            (qFact != null) ? qFact.QueueID : string.Empty,
                            (qFact != null) ? qFact.NodeID : 0,
                            (dFact != null) ? dFact.DeviceID : string.Empty,
                            (dFact != null) ? dFact.NodeID : 0);

                        tClassFact.SetIsClassificationCode(true);
                        tClassFact.DispatchDraleLioEvent(dralelioEvt);

                        ClassificationFacts.Add(tClassFact);
                    }
                }
                else
                {
                    // Ensure locality during linq execution.
                    QueueFacts qFactTemp = qFact;
                    DeviceFacts dFactTemp = dFact;
                    // Captured copies are used in the lambda. The non-compliant fact is matched on
                    // device only when no queue is known, and on device plus queue otherwise.
                    ClassificationFacts nonCompliantCodeFact = ClassificationFacts.FirstOrDefault(f => (string.IsNullOrEmpty(queueDN) && qFactTemp == null) ? NonCompliantCodeIsForDevice(f, dFactTemp) : NonCompliantCodeIsForDevice(f, dFactTemp, qFactTemp));

                    // We have a compliant code now, grant wishes on the device based on that. 
                    if (nonCompliantCodeFact != null)
                    {
                        nonCompliantCodeFact.DispatchDraleLioEvent(dralelioEvt);
                        ClassificationFacts[ClassificationFacts.FindIndex(f => f.ClassificationID == nonCompliantCodeFact.ClassificationID)] = nonCompliantCodeFact;
                    }
                    else
                    {
                        ClassificationFacts tClassFact = new ClassificationFacts(InteractionFacts.InteractionID,
                            dralelioEvt.Code,
                            (qFact != null) ? qFact.QueueID : string.Empty,
                            (qFact != null) ? qFact.NodeID : 0,
                            (dFact != null) ? dFact.DeviceID : string.Empty,
                            (dFact != null) ? dFact.NodeID : 0);

                        // Check to see if it's a classification code in the Portal.
                        AccCode acc = DeviceMgr.GetAccCode(dralelioEvt.Code, Guid.Empty);
                        if (acc != null)
                        {
                            tClassFact.SetIsClassificationCode(acc.IsClassificationCode);
                        }

                        tClassFact.DispatchDraleLioEvent(dralelioEvt);

                        ClassificationFacts.Add(tClassFact);
                    }
                }
            }
        }

        /// <summary>
        /// This call processes EventType( Conferenced ) - EventCause( Conferenced )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallConferencedEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {
            // Participants are recorded before the invitee check, because that check needs a
            // participant count above 2.
            AddConferenceParticipant(dralelioEvt);

            DeviceFacts inviteeInviter = IsInviteeInvitingAnotherParty(dralelioEvt);
            if (inviteeInviter != null)
            {
                //Found the invitee in a state of inviting another party, dispatch this conference event to it.
                //This could happen, for example, if customer places call on hold, and agent calls another agent,
                //again placing the customer on hold. The second hold event is treated as a new call, and the customer leg hasn't
                //attempted to setup a conference yet, since they've just been added.
                inviteeInviter.DispatchDraleLioEvent(dralelioEvt);
            }
            else
            {
                if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                    if (dFactsCollection.ContainsKey(dralelioEvt.GlobalCallID))
                    {
                        // Update Device Fact
                        dFact = dFactsCollection[dralelioEvt.GlobalCallID];
                        dFact.DispatchDraleLioEvent(dralelioEvt);

                        if (dFact != null && dFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                        {
                            (dFactsCollection[dralelioEvt.PrimaryCallID] as MiTAIDeviceFacts).SetLastOriginatedTime((dFact as MiTAIDeviceFacts).GetLastOriginatedTime());
                        }

                        if (dFact != null && dFactsCollection.ContainsKey(dralelioEvt.SecondaryCallID))
                        {
                            (dFactsCollection[dralelioEvt.SecondaryCallID] as MiTAIDeviceFacts).SetLastOriginatedTime((dFact as MiTAIDeviceFacts).GetLastOriginatedTime());
                        }
                    }

                    // Attempt two globalcallid locations
                    if ((!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && dralelioEvt.GlobalCallID != dralelioEvt.PrimaryCallID) && dFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                    {
                        dFact = dFactsCollection[dralelioEvt.PrimaryCallID];
                        dFact.DispatchDraleLioEvent(dralelioEvt);
                    }

                    if ((!string.IsNullOrEmpty(dralelioEvt.SecondaryCallID) && dralelioEvt.GlobalCallID != dralelioEvt.SecondaryCallID && dralelioEvt.PrimaryCallID != dralelioEvt.SecondaryCallID) && dFactsCollection.ContainsKey(dralelioEvt.SecondaryCallID))
                    {
                        dFact = dFactsCollection[dralelioEvt.SecondaryCallID];
                        dFact.DispatchDraleLioEvent(dralelioEvt);
                    }

                    // Attempted to locate facts, when primary and secondary do not exist, may cause missed behavior thus a new dTrans will be created.
                    // Logged Validation-V10.0.3-3 World-number-2. The metric posted for conference count was accurate however the hold behavior was not.
                    if (dFact == null && dFactsCollection.Count >= 1)
                    {
                        dFact = dFactsCollection.FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).GetConfGlobalCallID() == dralelioEvt.GlobalCallID).Value;
                        if (dFact != null && (dFact as MiTAIDeviceFacts).isConfHeld())
                        {
                            (dFact as MiTAIDeviceFacts).DispatchDraleLioEvent(dralelioEvt);
                        }
                    }
                }

                // For an intrusion, the intruding device's leg, searched under the global, primary
                // and secondary IDs, records this device as conference creator.
                if (!string.IsNullOrEmpty(dralelioEvt.OtherPartyDN) && dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.Intruded && DeviceFacts.ContainsKey(dralelioEvt.OtherPartyDN))
                {
                    MiTAIDeviceFacts intrudingDeviceFact = null;
                    Dictionary<string, DeviceFacts> ocDictionary = DeviceFacts[dralelioEvt.OtherPartyDN];
                    if (ocDictionary.ContainsKey(dralelioEvt.GlobalCallID))
                    {
                        intrudingDeviceFact = ocDictionary[dralelioEvt.GlobalCallID] as MiTAIDeviceFacts;
                    }
                    else if (!String.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && ocDictionary.ContainsKey(dralelioEvt.PrimaryCallID))
                    {
                        intrudingDeviceFact = ocDictionary[dralelioEvt.PrimaryCallID] as MiTAIDeviceFacts;
                    }
                    else if (!String.IsNullOrEmpty(dralelioEvt.SecondaryCallID) && ocDictionary.ContainsKey(dralelioEvt.SecondaryCallID))
                    {
                        intrudingDeviceFact = ocDictionary[dralelioEvt.SecondaryCallID] as MiTAIDeviceFacts;
                    }

                    if (intrudingDeviceFact != null)
                    {
                        intrudingDeviceFact.SetConferenceCreator(dralelioEvt.MonitoredDN);
                    }
                }

            }
            dispatchDraleLioEvent = false;

            // MCC-3484 Dispatch to queue, the event has extinguished to device fact.
            if (inviteeInviter == null && dFact != null)
            {
                MiTAIDeviceFacts dTransTemp = dFact as MiTAIDeviceFacts;
                if (dTransTemp.QueueInteractionKey != Guid.Empty)
                {
                    qFact = GetQueueFacts(dTransTemp.GetQueueDN(), dTransTemp.QueueInteractionKey);
                    // The queue is marked conferenced only when the call came to it by transfer.
                    if (qFact != null && qFact.TransferInCount > 0)
                    {
                        (qFact as MiTAIQueueFacts).SetIsConferenced();
                    }
                }
            }
        }

        /// <summary>
        /// This call processes EventType( DeviceDropped ) - EventCause( NewCall | NoParticipantsLeft | Monitoring)
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessDeviceDroppedEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {
            RemoveConferenceParticipant(dralelioEvt);

            HandleConsultationUpdate(dralelioEvt);

            // This device is not connected to anything, you get left behind.
            if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.NoParticipantsLeft && dralelioEvt.MonitoredDN != dralelioEvt.DroppedDevice)
            {
                dFact = GetDeviceFacts(dralelioEvt.DroppedDevice, dralelioEvt.GlobalCallID);
                if (dFact != null && dFact.ConferenceInitiatorCount > 0)
                {
                    dFact.DispatchDraleLioEvent(dralelioEvt);
                }
            }
            else if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Monitoring && !(string.IsNullOrEmpty(dralelioEvt.PrimaryCallID)))
            {
                DeviceFacts drppoffDeviceFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID);
                if (drppoffDeviceFact != null)
                {
                    // A monitoring drop goes to the primary leg when the dropped device was that
                    // leg's other party, or when no dropped device is reported.
                    if (drppoffDeviceFact.OtherPartyDN == dralelioEvt.DroppedDevice || string.IsNullOrEmpty(dralelioEvt.DroppedDevice))
                    {
                        drppoffDeviceFact.DispatchDraleLioEvent(dralelioEvt);
                    }
                }
            }
        }

        /// <summary>
        /// This call processes EventType( Cleared ) - EventCause( ! Equals( */ InProgress))
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallClearedEvent(DralelioRawReportingEvent dralelioEvt,
          ref bool dispatchDraleLioEvent,
          ref DeviceFacts dFact,
          ref QueueFacts qFact,
          ref bool DeviceIsRingGroupMember,
          ref bool isExtensionPort,
          ref bool creditCustomerFacts,
          ref String GlobalCallID,
          ref Dictionary<string, DeviceFacts> dFactsCollection,
          ref Dictionary<string, QueueFacts> qFactsCollection)
        {
            bool wasInConference = (mMiTAIConferenceMgr.ConfParticipantCount > 0);

            //If there are exactly 2 parties remaining in the conference, then credit the customer facts
            //since we'll never get a cleared event with a cause of LastInConference
            if (mMiTAIConferenceMgr.ConfParticipantCount == 2)
            {
                CreditCustomerFacts(dralelioEvt);
                creditCustomerFacts = false;
            }

            RemoveConferenceParticipant(dralelioEvt);

			// As primary aka direct clearing is not reported as FarEndDropped they will not trigger the 
			// conference logic above and we need to notify the other party AS WELL AS credit them for 
			// being in the conference.  In this case CreditCustomerFacts calls RetrieveAllCustomerLegs
			// which calls RetrieveReportingEventList which will credit the customer.
			bool wasPrimaryClear = (GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID) == null &&
				dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.NormalCall &&
				DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN));
			if (wasPrimaryClear && wasInConference)
			{
				TryNotifyOtherConferenceParty(dralelioEvt);
			}
			else
			{
				TryNotifyOtherParty(dralelioEvt);
			}

			//If this is a conference event, we need to notify the conference counter before proceeding
			//since the instance will no longer exist.
			string customerGlobalCallID = String.Empty;

            //IVB End
            if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
            {
                // Instantiate Device Facts to Device Dictionary
                dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];

                if (dFactsCollection.ContainsKey(GlobalCallID))
                {
                    DateTime factDeliveredTime = (dFactsCollection[GlobalCallID] as MiTAIDeviceFacts).GetCallDeliveredTime();
                    customerGlobalCallID = (dFactsCollection[GlobalCallID] as MiTAIDeviceFacts).GetConfGlobalCallID();
                    // A leg with no delivery time and no conference ID has no call facts, for
                    // example after a registration or a notify-only origination. The event is
                    // dropped with no further crediting.
                    if (factDeliveredTime == DateTime.MinValue && string.IsNullOrEmpty(customerGlobalCallID))
                    {
                        // For MCC-1362 - MiVB Registration - Reason: Existing fact is marked as Notified VB_SurvTK(NotifyOnly)
                        // This event contains no facts on device, either VB-Originated or a registration event
                        // return now.
                        return;
                    }

                    if (dFactsCollection.Count > 1)
                    {
                        foreach (KeyValuePair<string, DeviceFacts> kvpDeviceFacts in dFactsCollection)
                        {
                            //If this Cleared event is a result of IVR survivability that we didn't detect until after the leg was cleared (OC-43324)            
                            if (kvpDeviceFacts.Value.CompleteTimeStamp == DateTime.MinValue || (kvpDeviceFacts.Value.ACDCount > 0 && dralelioEvt.IsWorktimerActive) |
                                (kvpDeviceFacts.Value.NonACDCount > 0 && kvpDeviceFacts.Value.NonACDDuration == 0))
                            {
                                kvpDeviceFacts.Value.DispatchDraleLioEvent(dralelioEvt);
                                dispatchDraleLioEvent = false;
                            }
                        }
                    }
                }
                else
                {
                    // This conditional block has been resolving missing ABN issues with APIE testing.
                    // This call event was routed to Ring group missed -> RGA Hunt paths -> Answering leg, then cleared.
                    // Dispatched the Abandoned event, as the CallID's are the same but globalcallID's are different.
                    dFact = FindDeviceFactsWithOtherPartyCleared(dralelioEvt);
                    if (dFact == null && DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                    {
                        // Check if the dummy record is a diverted caller relationship.
                        MiTAIDeviceFacts dummyRecord = dFactsCollection.First().Value as MiTAIDeviceFacts;
                        if (dummyRecord != null && !string.IsNullOrEmpty(dummyRecord.GetDivertedCallPickupDevice()))
                        {
                            NotifyFactForClearing(dralelioEvt, dummyRecord.GetDivertedCallPickupDevice());
                            dispatchDraleLioEvent = false;
                        }
                    }
                }

                dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                if (dFact == null)
                {
                    // Try locating leg by acd count and call id.
                    dFact = dFactsCollection.FirstOrDefault(item => (item.Value.ACDCount == 1 || item.Value.NonACDCount == 1 || item.Value.OutCount == 1) && (item.Value.GetCallID() == dralelioEvt.CallID || (item.Value as MiTAIDeviceFacts).GetConfGlobalCallID() == dralelioEvt.GlobalCallID)).Value;

                    // Ring group members may report the call id suffixed with the monitored DN.
                    if (dFact == null && ElderixCreditingHelper.IsExtensionARingGroupMember(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN))
                    {
                        // Ring group members can report the CallID with the monitored DN appended.
                        // For example, CallID "12" on member "4001" is matched as "124001".
                        dFact = dFactsCollection.FirstOrDefault(item => (item.Value.ACDCount == 1 || item.Value.NonACDCount == 1 || item.Value.OutCount == 1) && (item.Value.GetCallID() == (dralelioEvt.CallID + dralelioEvt.MonitoredDN) || (item.Value as MiTAIDeviceFacts).GetConfGlobalCallID() == dralelioEvt.GlobalCallID)).Value;
                    }
                }

                if (dFact != null)
                {
                    dFact.DispatchDraleLioEvent(dralelioEvt);
                    dispatchDraleLioEvent = false;
                }

				
                // A diverted call whose local conference was the caller is also credited through
                // the leg under the conference GlobalCallID.
                if (!string.IsNullOrEmpty(customerGlobalCallID) && dFactsCollection.ContainsKey(customerGlobalCallID))
                {
                    // MCC-850 - Diverted calls where the local conference was the caller were never getting counted.
                    dFact = dFactsCollection[customerGlobalCallID];
                    dFact.DispatchDraleLioEvent(dralelioEvt);
                    dispatchDraleLioEvent = false;
                }

                //Capture and compute timestamps from transfered sides of ACD call
                DeviceFacts initiator = dFactsCollection.FirstOrDefault(item => item.Value.TransferOutCount == 1 && item.Value.GetCallID() == dralelioEvt.CallID).Value;
                if (initiator != null)
                {
                    (initiator as MiTAIDeviceFacts).SetCompleteTimeStamp(dralelioEvt.EventTime);
                }
            }
        }

        /// <summary>
        /// This call processes EventType( WorkTimerExpired )
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessWorkTimerExpiredEvent(DralelioRawReportingEvent dralelioEvt,
            ref bool dispatchDraleLioEvent,
            ref DeviceFacts dFact,
            ref QueueFacts qFact,
            ref bool DeviceIsRingGroupMember,
            ref bool isExtensionPort,
            ref bool creditCustomerFacts,
            ref String GlobalCallID,
            ref Dictionary<string, DeviceFacts> dFactsCollection,
            ref Dictionary<string, QueueFacts> qFactsCollection)
        {
            if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
            {
                dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                // The work timer goes first to the ACD leg that has no work time yet, then to any
                // leg of the device.
                dFact = dFactsCollection.FirstOrDefault(item => item.Value.ACDCount == 1 && item.Value.WorkTimerDuration == 0).Value;
                if (dFact != null)
                {
                    dFact.DispatchDraleLioEvent(dralelioEvt);
                }
                else
                {
                    dFact = dFactsCollection.FirstOrDefault(item => item.Value.DeviceID == dralelioEvt.MonitoredDN).Value;
                    if(dFact != null)
                    {
                        dFact.DispatchDraleLioEvent(dralelioEvt);
                    }
                }
                dispatchDraleLioEvent = false;
            }
        }

        /// <summary>
        /// This call processes EventType( Held ) - EventCause( ! Equals( */ InProgress))
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <param name="qFact">MiTAIQueueFacts</param>
        /// <param name="DeviceIsRingGroupMember">Direct Control</param>
        /// <param name="isExtensionPort">Direct Control</param>
        /// <param name="creditCustomerFacts">Control transfer to legs</param>
        /// <param name="GlobalCallID">Control transfer to leg dictionary key</param>
        /// <param name="dFactsCollection">Control transfer to leg dictionary</param>
        /// <param name="qFactsCollection">Control transfer to queue dictionary</param>
        private void ProcessCallHeldEvent(DralelioRawReportingEvent dralelioEvt,
          ref bool dispatchDraleLioEvent,
          ref DeviceFacts dFact,
          ref QueueFacts qFact,
          ref bool DeviceIsRingGroupMember,
          ref bool isExtensionPort,
          ref bool creditCustomerFacts,
          ref String GlobalCallID,
          ref Dictionary<string, DeviceFacts> dFactsCollection,
          ref Dictionary<string, QueueFacts> qFactsCollection)
        {
        }

        #endregion

        #region Discover Functions
        /// <summary>
        /// This function gets the call source from the passed DraleLioRawReportingEvents
        /// </summary>
        /// <param name="dralelioEvt">MiccrawReportingEvent</param>
        /// <param name="TransferInFromType">DeviceTypes</param>
        /// <param name="TransferInFrom">string</param>
        /// <param name="TransferInComplete">int</param>
        private void DetermineTransferInformation(DralelioRawReportingEvent dralelioEvt, ref DeviceTypes TransferInFromType, ref String TransferInFrom, ref int TransferInComplete)
        {
            // Only a transfer source that has not been set yet is filled in. An IVR port is never
            // recorded as the source.
            if (string.IsNullOrEmpty(TransferInFrom))
            {
                DeviceFacts callerFacts = GetCallerFacts(dralelioEvt);

                // Fall back to the group leg of the same call.
                if (callerFacts == null && dralelioEvt.GroupNumber != null && DeviceFacts.ContainsKey(dralelioEvt.GroupNumber))
                {
                    Dictionary<string, DeviceFacts> groupFactsCollection;
                    if (DeviceFacts.TryGetValue(dralelioEvt.GroupNumber, out groupFactsCollection))
                    {
                        string eventGlobalCallID = !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) ? dralelioEvt.PrimaryCallID : dralelioEvt.GlobalCallID;
                        // The group leg is matched on the primary call ID when there is one, and
                        // on the GlobalCallID otherwise.
                        DeviceFacts groupFacts = groupFactsCollection.FirstOrDefault(item => item.Value.GlobalCallID == eventGlobalCallID).Value;
                        if (groupFacts != null)
                        {
                            callerFacts = groupFacts;
                        }
                    }
                }

                if (callerFacts != null && !ElderixCreditingHelper.IsIVRPort(DeviceMgr, callerFacts.NodeID, callerFacts.DeviceID))
                {
                    TransferInFrom = callerFacts.DeviceID;
                    TransferInFromType = DeviceTypes.VoiceExtension;
                    TransferInComplete = 0;
                }
            }
        }

        /// <summary>
        /// This function determines if a classification fact holds a non compliant code for the device and queue.
        /// </summary>
        /// <param name="cFact">ClassificationFacts</param>
        /// <param name="dFact">DeviceFacts</param>
        /// <param name="qFact">QueueFacts</param>
        /// <returns>bool</returns>
        private static bool NonCompliantCodeIsForDevice(ClassificationFacts cFact, DeviceFacts dFact, QueueFacts qFact)
        {
            return cFact.AccountCode == "-1" &&
                cFact.DeviceID == dFact.DeviceID &&
                cFact.DeviceNodeID == dFact.NodeID &&
                cFact.QueueID == qFact.QueueID &&
                cFact.QueueNodeID == qFact.NodeID;
        }

        /// <summary>
        /// This function determines if a classification fact holds a non compliant code for the device.
        /// </summary>
        /// <param name="cFact">ClassificationFacts</param>
        /// <param name="dFact">DeviceFacts</param>
        /// <returns>bool</returns>
        private static bool NonCompliantCodeIsForDevice(ClassificationFacts cFact, DeviceFacts dFact)
        {
            return cFact.AccountCode == "-1" &&
                cFact.DeviceID == dFact.DeviceID &&
                cFact.DeviceNodeID == dFact.NodeID;
        }

        /// <summary>
        /// This function credits the customer facts with the current event.
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        private void CreditCustomerFacts(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                switch (dralelioEvt.Type)
                {
                    case jaltaRen.CallControl.Events.EventType.CallDeliveredEvent:
                    case jaltaRen.CallControl.Events.EventType.CallFailedEvent:
                    case jaltaRen.CallControl.Events.EventType.CallHeldEvent:
                    case jaltaRen.CallControl.Events.EventType.CallOriginatedEvent:
                    case jaltaRen.CallControl.Events.EventType.Queued:
                    case jaltaRen.CallControl.Events.EventType.CallRetrievedEvent:
                    case jaltaRen.CallControl.Events.EventType.CallTransferredEvent:
                    case jaltaRen.CallControl.Events.EventType.CallConferencedEvent:
                    case jaltaRen.CallControl.Events.EventType.Abandoned:
                    case jaltaRen.CallControl.Events.EventType.DeviceDroppedEvent:
                    case jaltaRen.CallControl.Events.EventType.RemotePartyUpdated:
                    case jaltaRen.CallControl.Events.EventType.Path_Waiting:
                        {
                            if (CustomerFacts != null)
                            {
                                CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallEstablishedEvent:
                        {
                            if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                // On an Established event the customer is credited when the device
                                // has a leg facing the caller, when the device is the caller, or
                                // when it connected to the caller and is not an IVR port. An IVR
                                // port reconnecting to a completed customer clears the completion
                                // times instead.
                                string callerNumber = CustomerFacts.CallerNumber;
                                DeviceFacts customerLeg = DeviceFacts[dralelioEvt.MonitoredDN].FirstOrDefault(item => item.Value.OtherPartyDN == callerNumber).Value;
                                bool isIVRPort = ElderixCreditingHelper.IsIVRPort(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.MonitoredDN);

                                if ((customerLeg != null && !isIVRPort) ||
                                    callerNumber == dralelioEvt.MonitoredDN ||
                                    (callerNumber == dralelioEvt.ConnectedNumber && !isIVRPort))
                                {
                                    CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                                }
                                else if (callerNumber == dralelioEvt.ConnectedNumber && isIVRPort &&
                                    (CustomerFacts.CompletedTimeStamp != DateTime.MinValue || CustomerFacts.HangUpTimeStamp != DateTime.MinValue))
                                {
                                    // Customer reconnected to an IVR port, the call is still active.
                                    CustomerFacts.ResetCompletedHangUpTime();
                                }
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallClearedEvent:
                        {
                            if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                string callerNumber = CustomerFacts.CallerNumber;
                                Dictionary<string, DeviceFacts> dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                                // While a conference is active, any leg on the device counts as
                                // the customer leg.
                                DeviceFacts customerLeg = dFactsCollection.FirstOrDefault(item => item.Value.OtherPartyDN == callerNumber || mMiTAIConferenceMgr.ConfParticipantCount != 0).Value;
                                if (customerLeg == null)
                                {
                                    customerLeg = dFactsCollection.FirstOrDefault(item => item.Value.GlobalCallID == dralelioEvt.GlobalCallID && item.Value.AbandonCount > 0).Value;
                                }

                                // Clears on ring-all ring group legs never credit the customer, so
                                // each ringing member's clear is not counted as the call ending.
                                if (!IsRingAllRingGroupCallClear(customerLeg) && (customerLeg != null || callerNumber == dralelioEvt.MonitoredDN))
                                {
                                    CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_ReRouted:
                        {
                            CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, "MitaiCallStats::CreditCustomerFacts - Exception occured: DN: [{0}], CallID: [{1}], EvtType: [{2}] - InteractionID: [{3}] - Exception: [{4}]",
                    new object[] { dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID, dralelioEvt.Type.ToString(), InteractionFacts.InteractionID.ToString(), e.Message });
            }
        }

        /// <summary>
        /// This function processes PathEvents and updates the queue and customer facts.
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        private void ProcessPathEvent(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                QueueFacts qFact = null;
                String globalCallID = dralelioEvt.GlobalCallID;
                Dictionary<string, QueueFacts> qFactsCollection = new Dictionary<string, QueueFacts>();
                DeviceFacts transferringExtension = null;

                // Move a queue fact created by a transfer to the current global call id.
                if (QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    qFactsCollection = QueueFacts[dralelioEvt.MonitoredDN];
                    KeyValuePair<string, QueueFacts> transferredQueue = qFactsCollection.FirstOrDefault(item => (item.Value as MiTAIQueueFacts).GetTransferGlobalCallID() == dralelioEvt.GlobalCallID);
                    if (transferredQueue.Value != null)
                    {
                        SwapQueueKey(dralelioEvt.MonitoredDN, transferredQueue.Key, dralelioEvt.GlobalCallID);
                    }
                }

                switch (dralelioEvt.Type)
                {
                    case jaltaRen.CallControl.Events.EventType.Path_Unavailable:
                        {
                            if (!QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);
                                qFactsCollection.Add(globalCallID, qFact);
                                QueueFacts.Add(dralelioEvt.MonitoredDN, qFactsCollection);
                                qFact.DispatchDraleLioEvent(dralelioEvt);
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.PathCallQueued:
                        {
                            if (!QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);
                                qFactsCollection.Add(globalCallID, qFact);
                                QueueFacts.Add(dralelioEvt.MonitoredDN, qFactsCollection);
                            }
                            else if (!QueueFacts[dralelioEvt.MonitoredDN].ContainsKey(dralelioEvt.GlobalCallID))
                            {
                                qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);
                                qFactsCollection.Add(globalCallID, qFact);
                            }

                            // Associate the calling device, when it is not the customer.
                            DeviceFacts callerFact = GetDeviceFacts(dralelioEvt.CallerNumber, dralelioEvt.GlobalCallID);
                            if (callerFact != null && CustomerFacts.CallerNumber != callerFact.DeviceID)
                            {
                                if (qFact != null)
                                {
                                    (callerFact as MiTAIDeviceFacts).SetQueueInteractonID(qFact);
                                }
                                // A transferring extension is remembered so that the queue can be
                                // flagged as transferred from it after dispatch.
                                transferringExtension = ElderixCreditingHelper.IsExtension(DeviceMgr, callerFact.NodeID, callerFact.DeviceID) ? callerFact : null;
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_Presented:
                        {
                            qFact = GetQueueFacts(dralelioEvt.MonitoredDN, globalCallID);
                            if (qFact != null)
                            {
                                qFact.DispatchDraleLioEvent(dralelioEvt);
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.PathCallAbandoned:
                        {
                            bool creditCustomer = true;
                            if (QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                qFact = GetQueueFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                                if (qFact != null)
                                {
                                    // Credit the transferring device rather than the customer.
                                    string transferInFrom = qFact.TransferInFromDevice;
                                    if (!string.IsNullOrEmpty(transferInFrom))
                                    {
                                        DeviceFacts transferInFact = GetDeviceFacts(transferInFrom, dralelioEvt.GlobalCallID);
                                        if (transferInFact != null)
                                        {
                                            transferInFact.DispatchDraleLioEvent(dralelioEvt);
                                            creditCustomer = false;
                                        }
                                    }
                                }
                                else
                                {
                                    qFact = qFactsCollection.FirstOrDefault(x => (x.Value as MiTAIQueueFacts).CallID == dralelioEvt.CallID).Value;
                                    if (qFact != null)
                                    {
                                        globalCallID = qFact.GlobalCallID;
                                    }
                                }
                            }

                            if (creditCustomer)
                            {
                                CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_Overflowed:
                        {
                            if (!QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);
                                qFactsCollection.Add(globalCallID, qFact);
                                QueueFacts.Add(dralelioEvt.MonitoredDN, qFactsCollection);
                            }
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_Interflowed:
                        {
                            if (QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                qFactsCollection = QueueFacts[dralelioEvt.MonitoredDN];
                                if (!qFactsCollection.ContainsKey(dralelioEvt.GlobalCallID))
                                {
                                    // An interflow under a new GlobalCallID re-keys the first
                                    // queue fact. The order of a Dictionary's entries is not
                                    // guaranteed, so this depends on the DN having a single entry.
                                    qFact = qFactsCollection.ElementAt(0).Value;
                                    qFactsCollection.Remove(qFactsCollection.ElementAt(0).Key);
                                    qFactsCollection.Add(dralelioEvt.GlobalCallID, qFact);
                                }
                            }
                            else
                            {
                                qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);
                                qFactsCollection.Add(globalCallID, qFact);
                                QueueFacts.Add(dralelioEvt.MonitoredDN, qFactsCollection);
                            }
                            CustomerFacts.DispatchDraleLioEvent(dralelioEvt);
                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.Path_Answered:
                        {
                            qFact = FindQueueFacts(dralelioEvt);
                            if (qFact == null && !QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                            {
                                qFact = new MiTAIQueueFacts(dralelioEvt, InteractionFacts.InteractionID);
                                qFactsCollection.Add(globalCallID, qFact);
                                QueueFacts.Add(dralelioEvt.MonitoredDN, qFactsCollection);
                                qFact.DispatchDraleLioEvent(dralelioEvt);
                            }

                            // Associate the answering agent with the queue.
                            if (!string.IsNullOrEmpty(dralelioEvt.AgentDN) && DeviceFacts.ContainsKey(dralelioEvt.AgentDN))
                            {
                                DeviceFacts agentFact = GetDeviceFacts(dralelioEvt.AgentDN, dralelioEvt.GlobalCallID);
                                if (agentFact != null)
                                {
                                    if (agentFact.QueueInteractionKey.Equals(Guid.Empty))
                                    {
                                        if (qFact == null && agentFact.GetCallID() == dralelioEvt.CallID)
                                        {
                                            // The queue's first fact is used when the agent's
                                            // CallID matches the event and no fact was found by
                                            // ID.
                                            qFact = QueueFacts[dralelioEvt.MonitoredDN].FirstOrDefault().Value;
                                        }

                                        if (qFact != null)
                                        {
                                            (agentFact as MiTAIDeviceFacts).AssociateQueueToFact(qFact);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                }

                // Dispatch to the queue fact of the current call.
                if (QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    qFactsCollection = QueueFacts[dralelioEvt.MonitoredDN];
                    if (qFactsCollection.ContainsKey(globalCallID))
                    {
                        qFact = qFactsCollection[globalCallID];
                    }

                    if (qFact != null)
                    {
                        qFact.DispatchDraleLioEvent(dralelioEvt);
                        if (transferringExtension != null)
                        {
                            (qFact as MiTAIQueueFacts).SetIsTransferFromExtension(transferringExtension.DeviceID);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, "MitaiCallStats::ProcessPathEvent - Exception occured: DN: [{0}], CallID: [{1}], EvtType: [{2}] - InteractionID: [{3}] - Exception: [{4}]",
                    new object[] { dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID, dralelioEvt.Type.ToString(), InteractionFacts.InteractionID.ToString(), e.Message });
            }
        }

        /// <summary>
        /// This function is used to determine if the ccidraw event is associated with a ring group or not.
        /// </summary>
        /// <param name="nodeId">int</param>
        /// <param name="groupNumber">string</param>
        /// <returns>
        /// <para>true  - group number IsRingGroup</para>
        /// <para>false - group number NOT IsRingGroup</para>
        /// </returns>
        private bool IsRingGroupACD(int nodeId, string groupNumber)
        {
            bool isRingGroup = false;

            if (!string.IsNullOrEmpty(groupNumber))
            {
                isRingGroup = ElderixCreditingHelper.IsDnRingGroup(DeviceMgr, nodeId, groupNumber);
            }

            return isRingGroup;
        }

        /// <summary>
        /// This function locates the active QueueFacts.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <returns></returns>
        private QueueFacts GetQueueFact(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                //Targets to queue or groups direct.
                if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.CallDivertedOnNoAnswer
                    || (int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.CallForwarded)
                {
                    return GetQueueFacts(dralelioEvt.QueueNumber, dralelioEvt.GlobalCallID);
                }
                // Need to jump transfered queue grid to device fact tree grid.
                else if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Transferred && !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
                {
                    // A Transferred cause with a primary call ID returns the first queue fact, in
                    // any queue, that is keyed by that ID.
                    foreach (var queueFactList in QueueFacts)
                    {
                        var primaryCallIDMatch = QueueFacts[queueFactList.Key].FirstOrDefault(item => item.Key == dralelioEvt.PrimaryCallID);
                        if (primaryCallIDMatch.Value != null)
                        {
                            return primaryCallIDMatch.Value;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Logger.Log(e);
            }

            return null;
        }

        /// <summary>
        /// This function locates an existing QueueFact, that was created from a valid multi-staged transfer. 
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <returns>MiTAI Queue Facts</returns>
        private QueueFacts GetQueueFactByTransferGCID(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                //Targets to queue or groups direct.
                if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.CallDivertedOnNoAnswer
                    || (int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.CallForwarded)
                {
                    if (!string.IsNullOrEmpty(dralelioEvt.GroupNumber) && QueueFacts.ContainsKey(dralelioEvt.GroupNumber))
                    {
                        var matchingQueueFacts = QueueFacts[dralelioEvt.GroupNumber].FirstOrDefault(item => (item.Value as MiTAIQueueFacts).GetTransferGlobalCallID() == dralelioEvt.GlobalCallID);
                        return matchingQueueFacts.Value;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            

            return null;
        }

        /// <summary>
        /// This function determines if the other party on a call is an acquired party( on an acd call ).
        /// </summary>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event</param>
        /// <returns>bool</returns>
        private bool IsOtherPartyOnACD(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                string lookUpDevice = string.Empty;
                if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ACDCallQueued)
                {
                    lookUpDevice = dralelioEvt.CallerNumber;
                }
                else if ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Transferred)
                {
                    lookUpDevice = dralelioEvt.GroupNumber;
                }

                if (!string.IsNullOrEmpty(lookUpDevice) && DeviceFacts.ContainsKey(lookUpDevice))
                {
                    // Only the first leg of the looked-up device is checked for exactly one ACD
                    // call.
                    var lookUp = DeviceFacts[lookUpDevice].ElementAt(0);
                    if (lookUp.Value != null && lookUp.Value.ACDCount == 1)
                    {
                        return true;
                    }
                }
            }
            catch(Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }

        /// <summary>
        /// This function determines if all legs have cleared from a ring all ring group configuration.
        /// </summary>
        /// <param name="dFact">MiTAIDeviceFact</param>
        /// <returns>bool</returns>
        private bool IsRingAllRingGroupCallClear(DeviceFacts dFact)
        {
            bool isRingGroupCallClear = false;

            try
            {
                if (dFact != null)
                {
                    if (dFact.RingGroupRingAllCount > 0) isRingGroupCallClear = true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.IsRingAllRingGroupCallClear {0}", e.ToString()), new object[] { });
            }
            return isRingGroupCallClear;
        }

        /// <summary>
        /// This function determines if the DraleLio event is a result of a Ring Group Device DN.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <returns></returns>
        private bool IsRingGroupEvent(DralelioRawReportingEvent dralelioEvt)
        {
            bool isRingGroup = false;

            try
            {
                switch (dralelioEvt.Type)
                {
                    case jaltaRen.CallControl.Events.EventType.Path_Transferred:
                        // Path_Transferred and Queued count as ring group events only when the
                        // monitored DN is a ring group. Cleared counts only when the leg's queue
                        // is one. The other listed types always do.
                        if (IsRingGroupACD(dralelioEvt.NodeID, dralelioEvt.MonitoredDN)) isRingGroup = true;
                        break;
                    case jaltaRen.CallControl.Events.EventType.Queued:
                        if (IsRingGroupACD(dralelioEvt.NodeID, dralelioEvt.MonitoredDN)) isRingGroup = true;
                        break;
                    case jaltaRen.CallControl.Events.EventType.Routed:
                    case jaltaRen.CallControl.Events.EventType.PathCallDelivered:
                    case jaltaRen.CallControl.Events.EventType.PathCallRedirected:
                    case jaltaRen.CallControl.Events.EventType.Path_ReRouted:
                    case jaltaRen.CallControl.Events.EventType.Path_Waiting:
                    case jaltaRen.CallControl.Events.EventType.ANumDigitsCollected:
                        isRingGroup = true;
                        break;
                    case jaltaRen.CallControl.Events.EventType.CallClearedEvent:
                        {
                            //Lookup device fact queue id, validate its a ring group.
                            DeviceFacts dev = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                            if (dev != null && dev.QueueInteractionKey != Guid.Empty)
                            {
                                QueueFacts queueFact = GetQueueFacts(dev.QueueInteractionKey);
                                if (queueFact != null)
                                {
                                    isRingGroup = (queueFact as MiTAIQueueFacts).IsRingGroup;
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.IsRingGroupEvent {0}", e.ToString()), new object[] { });
            }

            return isRingGroup;
        }

        /// <summary>
        /// This function detects if the QueueFacts was targeting the ring all type ring group.
        /// </summary>
        /// <param name="qFact">MiTAIQueue Facts</param>
        /// <returns>bool</returns>
        private bool IsRingAllRingGroup(QueueFacts qFact)
        {
            bool isRingAllRingGroup = false;
            if (qFact != null)
            {
                isRingAllRingGroup = (qFact as MiTAIQueueFacts).IsRingGroupType(RingAlgorithm.RingAll);
            }
            return isRingAllRingGroup;
        }

        #endregion

        #region Ring Group

        /// <summary>
        /// This Function merges the collection of QueueFacts with non relational keys.
        /// </summary>
        /// <returns>Dictionary<string, QueueFacts></returns>
        private Dictionary<string, QueueFacts> MergeRingGroups()
        {
            Dictionary<string, QueueFacts> mergedRingGroups = MiTAIQueueFacts.MergeQueueFacts(QueueFacts);

            // Reset the ring group leg to the ring groups root, for accurate ringoverflowqueue lookups.
            try
            {
                foreach (var deviceDictionary in DeviceFacts)
                {
                    foreach (var dFact in deviceDictionary.Value)
                    {
                        MiTAIDeviceFacts mitaiDevice = dFact.Value as MiTAIDeviceFacts;
                        if (!mitaiDevice.QueueInteractionKey.Equals(Guid.Empty))
                        {
                            // Check for a leg with current key
                            var exists = mergedRingGroups.FirstOrDefault(x => (x.Value as MiTAIQueueFacts).QueueInteractionKey == mitaiDevice.QueueInteractionKey).Value;
                            if (exists == null)
                            {
                                //if not exists is premerged with different ID now.
                                var newRoot = mergedRingGroups.FirstOrDefault(x => (x.Value as MiTAIQueueFacts).PreMergedQueueInteraction.Contains(dFact.Value.QueueInteractionKey)).Value;
                                if (newRoot != null)
                                {
                                    (DeviceFacts[mitaiDevice.DeviceID][dFact.Key] as MiTAIDeviceFacts).OverrideQueueInteractonID(newRoot.QueueInteractionKey);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return mergedRingGroups;
        }

        /// <summary>
        /// This function was designed to locate an outstanding ring group from abandoning after a group member requed the call.
        /// An instance of this behavior was found in IMPS 1.4.
        /// </summary>
        /// <param name="dralelioEvt">Elderix DraleLio Reporting Event</param>
        private void HandleRingGroupRequeue(DralelioRawReportingEvent dralelioEvt)
        {
            // If the member of a call queue requeues a call to the group, we need to update the group metrics.
            // Because an event was reported for the group, make a case to catch it here.
            try
            {
                if (dralelioEvt.Type != jaltaRen.CallControl.Events.EventType.Queued && (int)dralelioEvt.Cause != (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Attendant)
                {
                    return;
                }

                // Attempt to find the queue/group 
                QueueFacts qFact = GetQueueFacts(dralelioEvt.GroupNumber, dralelioEvt.GlobalCallID);
                if (qFact != null && qFact.AbandonCount > 0)
                {
                    qFact.DispatchDraleLioEvent(dralelioEvt);
                }

                // Attempt to find the device on the requeued leg (non-active)
                DeviceFacts cFact = GetDeviceFirstFactsByCallID(dralelioEvt.GlobalCallID, "");
                if (cFact != null && cFact.AbandonCount > 0)
                {
                    cFact.DispatchDraleLioEvent(dralelioEvt);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.HandleRingGroupRequeue {0}", e, ToString()), new object[] { });
            }
        }
        /// <summary>
        /// This function creates a new QueueFact for the ring group.
        /// </summary>
        /// <param name="dralelioEvt">Elderix DraleLio Reporting Event</param>
        /// <param name="queueDN">ring group DN</param>
        /// <returns>QueueFacts</returns>
        private QueueFacts CreateRingGroupFact(DralelioRawReportingEvent dralelioEvt, String queueDN)
        {
            QueueFacts queueFact = null;

            try
            {
                Dictionary<String, QueueFacts> qFactsCollection = new Dictionary<string, QueueFacts>();
                // Creating a ring group fact sets mHasRingGroups, so the batch will merge ring
                // groups before flushing. If the key already exists, Add throws and the fact is
                // returned without being stored.
                queueFact = new MiTAIQueueFacts(queueDN, dralelioEvt.NodeID,
                                                                       InteractionFacts.InteractionID, dralelioEvt.EventTime);
                RingAlgorithm ringType = ElderixCreditingHelper.GetRingGroupType(DeviceMgr, dralelioEvt.NodeID, queueDN);
                (queueFact as MiTAIQueueFacts).SetIsRingGroup(true, ringType);
                mHasRingGroups = true;

                // New QueueFacts
                if (!this.QueueFacts.ContainsKey(queueDN))
                {
                    qFactsCollection.Add(dralelioEvt.GlobalCallID, queueFact);
                    this.QueueFacts.Add(queueDN, qFactsCollection);
                }
                else
                {
                    this.QueueFacts[queueDN].Add(dralelioEvt.GlobalCallID, queueFact);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.CreateRingGroupFact {0}", e.ToString()), new object[] { });
            }

            return queueFact;
        }

        /// <summary>
        /// This function identifies if the session key exists in the QueueFacts collection, 
        /// if so the factCollection key is updated with the new session key.
        /// </summary>
        /// <param name="dn">ring group queue facts dictionary key</param>
        /// <param name="wasKey">old session key</param>
        /// <param name="newKey">new session key</param>
        /// <returns>QueueFacts</returns>
        private QueueFacts SwapQueueKey(String dn, String wasKey, String newKey)
        {
            QueueFacts qFact = null;
            try
            {
                if (QueueFacts.ContainsKey(dn))
                {
                    Dictionary<String, QueueFacts> qFactsCollection = QueueFacts[dn];
                    if (qFactsCollection.ContainsKey(wasKey))
                    {
                        qFact = qFactsCollection[wasKey];
                        qFactsCollection.Remove(wasKey);
                    }

                    if (qFact != null)
                    {
                        if (!qFactsCollection.ContainsKey(newKey))
                        {
                            qFactsCollection.Add(newKey, qFact);
                        }
                        else
                        {
                            // An existing fact under the new key is replaced by the moved one.
                            qFactsCollection[newKey] = qFact;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.SwapQueueKey {0}", e.ToString()), new object[] { });
            }

            return qFact;
        }

        #endregion

        /// <summary>
        /// This function attempts to discover a transfer leg, when on hold and consult canceled,
        /// when occurring on non printed stared sets this is a case of no queued events or other behavior
        /// required to activate a sequence of children behaviors.
        /// </summary>
        /// <param name="dFactCollection">Device Fact Dictionary to be searched.</param>
        /// <param name="dralelioEvt">DraleLio Raw Reporting Event </param>
        /// <returns>MiTAIDeviceFacts</returns>
        private DeviceFacts GetConsultationLeg(Dictionary<string, DeviceFacts> dFactCollection, DralelioRawReportingEvent dralelioEvt)
        {
            DeviceFacts consultLeg = null;
            try
            {
                if (dFactCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                {
                    consultLeg = dFactCollection[dralelioEvt.PrimaryCallID];

                    // [secondary default] -> [call pickup 1] -> [call pickup 2] -> [call pickup 3] -> [transfer leg 4] -hold-unhold-consult canceled
                    foreach (DeviceFacts ConsultDFacts in dFactCollection.Values)
                    {
                        if (ConsultDFacts.TransferOutCount > 0)
                        {
                            consultLeg = ConsultDFacts;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }


            return consultLeg;
        }

        /// <summary>
        /// This function determines if the device is in a state of inviting another party.
        /// </summary>
        /// <param name="dralelioEvt">Elderix DraleLio Reporting Event</param>
        /// <returns>DeviceFacts</returns>
        private DeviceFacts IsInviteeInvitingAnotherParty(DralelioRawReportingEvent dralelioEvt)
        {
            DeviceFacts dFact = null;

            if (!(DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN)))
            {
                return dFact;
            }

            Dictionary<String, DeviceFacts> kvpDFacts = DeviceFacts[dralelioEvt.MonitoredDN];
            // Invitee detection applies only to a device with a single leg while more than two
            // parties are in the conference.
            if (!(kvpDFacts.Count == 1 && mMiTAIConferenceMgr.ConfParticipantCount > 2))
            {
                return dFact;
            }

            try
            {
                switch (dralelioEvt.Type)
                {
                    case jaltaRen.CallControl.Events.EventType.CallOriginatedEvent:
                        {
                            //Can't compare primary call id, since its localized causing deviceFacts collection lookup to fail
                            if (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && !kvpDFacts.ContainsKey(dralelioEvt.GlobalCallID))
                            {
                                KeyValuePair<string, DeviceFacts> kvp = kvpDFacts.FirstOrDefault(item => item.Value.ConferenceJoinCount == 1);
                                return kvp.Value;
                            }

                            break;
                        }
                    case jaltaRen.CallControl.Events.EventType.CallConferencedEvent:
                        {
                            if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.Intruded)
                            {
                                KeyValuePair<string, DeviceFacts> kvp = kvpDFacts.FirstOrDefault(item => item.Value.ConferenceJoinCount == 1);
                                return kvp.Value;
                            }
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return dFact;
        }

        /// <summary>
        /// This function locates the transferred in leg of an acd call transferred to an agent.
        /// </summary>
        /// <param name="answeringDevice">MiTAIDeviceFacts</param>
        /// <param name="dralelioEvt">Elderix DraleLio Reporting Event</param>
        /// <returns>MiTAIDeviceFacts</returns>
        private DeviceFacts FindTransferInLeg(DeviceFacts answeringDevice, DralelioRawReportingEvent dralelioEvt)
        {
            DeviceFacts dFact = null;

            try
            {
                String transferInFromDevice = ((answeringDevice != null) ? answeringDevice.TransferInFromDevice : string.Empty);
                if (!string.IsNullOrEmpty(transferInFromDevice) && DeviceFacts.ContainsKey(transferInFromDevice))
                {
                    //Find possible acd leg an agent was transfered from.
                    DeviceFacts transferOutDevice = DeviceFacts[transferInFromDevice].FirstOrDefault(item => item.Value.TransferOutCount == 1 && item.Value.TransferOutToDevice == dralelioEvt.MonitoredDN).Value;
                    // The transferring device must have transferred exactly once to this device.
                    // Its ACD leg that has a queue interaction is then returned.
                    if (transferOutDevice != null)
                    {
                        //Locate the agent that answered a transferred in acd call.
                        DeviceFacts acdAnsweringDevice = DeviceFacts[transferInFromDevice].FirstOrDefault(item => item.Value.ACDCount == 1 && (!item.Value.QueueInteractionKey.Equals(Guid.Empty))).Value;
                        if (acdAnsweringDevice != null)
                        {
                            dFact = acdAnsweringDevice;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.FindTransferInLeg Unexpected error locating the transfer in acd leg {0}", e.ToString()), new object[] { });
            }


            return dFact;
        }

        /// <summary>
        /// This function determines if a device is part of a conference.
        /// </summary>
        /// <param name="dralelioEvt">DralelioReportingEvent</param>
        private void AddConferenceParticipant(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.Intruded)
                {
                    // On an intrusion, the other party of every uncompleted leg and this device
                    // join the conference. The indexer assumes the device has legs; if not, the
                    // exception is caught and only logged.
                    foreach (KeyValuePair<string, DeviceFacts> dFact in DeviceFacts[dralelioEvt.MonitoredDN])
                    {
                        MiTAIDeviceFacts mitaiDFact = (MiTAIDeviceFacts)dFact.Value;
                        if (mitaiDFact.CompleteTimeStamp == DateTime.MinValue)
                        {
                            string otherParty = mitaiDFact.OtherPartyDN;
                            mMiTAIConferenceMgr.AddParticipant(otherParty);
                        }
                    }
                    mMiTAIConferenceMgr.AddParticipant(dralelioEvt.MonitoredDN);
                }
                else if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.ConferenceInvite)
                {
                    mMiTAIConferenceMgr.AddParticipant(dralelioEvt.MonitoredDN);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// This function removes a device from a conference.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        private void RemoveConferenceParticipant(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.DeviceDroppedEvent)
                {
                    mMiTAIConferenceMgr.RemoveParticipant(dralelioEvt.DroppedDevice);
                }
                else if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallClearedEvent ||
                    dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallTransferredEvent)
                {
                    mMiTAIConferenceMgr.RemoveParticipant(dralelioEvt.MonitoredDN);
                }
            }
            catch(Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// This function obtains the consulted facts related to a call.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <param name="consultInitiator">DeviceFacts (Prestructured, for hold-unhold-consultcancel event reporting situations)</param>
        /// <returns>MiTAIDeviceFacts</returns>
        private DeviceFacts GetConsultedFacts(DralelioRawReportingEvent dralelioEvt, DeviceFacts consultInitiator)
        {
            DeviceFacts dFact = null;

            try
            {
                String globalCallID = dralelioEvt.GlobalCallID;
                // Only an initiator that transferred out looks for the consulted leg. That leg is
                // the first other device holding this GlobalCallID, and it records this device as
                // its transfer source.
                if (consultInitiator.TransferOutCount > 0)
                {
                    foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvpDFacts in DeviceFacts)
                    {
                        if (kvpDFacts.Key != consultInitiator.DeviceID && kvpDFacts.Value.ContainsKey(globalCallID))
                        {
                            DeviceFacts externalDFact = kvpDFacts.Value[globalCallID];
                            // Now the external query queue callid, is contained on the incoming answering agent. Transfer association back to last inbound pickup device.
                            (externalDFact as MiTAIDeviceFacts).SetTransferInFrom(dralelioEvt.MonitoredDN);
                            kvpDFacts.Value[globalCallID] = externalDFact;
                            dFact = externalDFact;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.GetConsultedLeg {0}", e.ToString()), new object[] { });
            }

            return dFact;
        }

        /// <summary>
        /// This function locates a consult cancel event, on a legacy device and forwards it to the child fact.
        /// </summary>
        /// <param name="dralelioEvt"></param>
        private void HandleConsultationUpdate(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                DeviceFacts consultInitiator = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                // A monitoring drop while the customer is on hold cancels the consultation on the
                // consulted leg.
                if (consultInitiator != null && ((int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.Monitoring && (CustomerFacts as MiTAICustomerFacts).IsCustomerOnHold()))
                {
                    DeviceFacts consultedDFact = GetConsultedFacts(dralelioEvt, consultInitiator);
                    if (consultedDFact != null)
                    {
                        (consultedDFact as MiTAIDeviceFacts).ConsulationCancelled();
                        (consultedDFact as MiTAIDeviceFacts).DispatchDraleLioEvent(dralelioEvt);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.HandleConsultationUpdate {0}", e.ToString()), new object[] { });
            }

        }

        private DeviceFacts GetCallerFacts(DralelioRawReportingEvent dralelioEvt)
        {
            DeviceFacts callerFacts = null;

            try
            {
                //Invalidate any calling device facts that are ringgroup aware.
                callerFacts = GetDeviceFacts(dralelioEvt.CallerNumber, dralelioEvt.GlobalCallID);
                // A caller counts as a transfer source only if it transferred out, and never when
                // the event's group is a ring group.
                if (callerFacts == null || callerFacts.TransferOutCount == 0)
                {
                    callerFacts = null;
                }
                // Locate transferred in behavior not triggering NewCall event, when consult is complete [call is intercepted by queue]
                // VB-3796 - CallerFacts is null, since callerFacts is pending complete on device, forced to create a new device. Now we have a ring group associated with the call.
                if (!string.IsNullOrEmpty(dralelioEvt.GroupNumber) && ElderixCreditingHelper.IsDnRingGroup(DeviceMgr, dralelioEvt.NodeID, dralelioEvt.GroupNumber))
                {
                    callerFacts = null;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats.GetConGetCallerFactssultedLeg {0}", e.ToString()), new object[] { });
            }

            return callerFacts;
        }

        /// <summary>
        /// This function finds the customer leg so it can be passed along for calculating leg complete timestamp.
        /// </summary>
        /// <param name="callId">call id of the un answered leg</param>
        /// <param name="dn">originating device dn, where un ABN call is targeted</param>
        /// <returns>MiTAIDeviceFacts</returns>
        private DeviceFacts GetCustomerLeg(String callId, String dn)
        {
            DeviceFacts customerFact = null;
            try
            {
                if (DeviceFacts.ContainsKey(dn))
                {
                    Dictionary<string, DeviceFacts> dFactsCollection = DeviceFacts[dn];
                    if (dFactsCollection.ContainsKey(callId) && dFactsCollection[callId].TransferOutCount > 0)
                    {
                        // When the initiator's leg under this call ID has transferred out, any
                        // other leg on that device is taken as the customer leg.
                        customerFact = dFactsCollection.FirstOrDefault(x => x.Key != callId).Value;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStast GetCustomerLeg {0}", e.ToString()), new object[] { });
            }
            return customerFact;
        }

        /// <summary>
        /// This function locates the queueFacts when the primaryCallID is known.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <returns>MiTAIQueueFacts</returns>
        private QueueFacts GetQueueByPrimaryCallID(DralelioRawReportingEvent dralelioEvt)
        {
            QueueFacts qFact = null;

            try
            {
                foreach (Dictionary<String, QueueFacts> qFactList in QueueFacts.Values)
                {
                    if (qFactList.ContainsKey(dralelioEvt.PrimaryCallID))
                    {
                        qFact = qFactList[dralelioEvt.PrimaryCallID];
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats GetQueueByPrimaryCallID {0}", e.ToString()), new object[] { });
            }

            return qFact;
        }

        /// <summary>
        /// This function preserves the existing clear events global call id on a NewCall clear to be forwarded to the client receiving the cleared party event.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <returns>bool</returns>
        private bool PreserveGlobalCallIDForOtherDeviceCleared(DralelioRawReportingEvent dralelioEvt)
        {
            bool ret = false;

            try
            {
                if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallOriginatedEvent && (int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ConsultCancelled)
                {
                    if (!(this.DeviceFacts[dralelioEvt.MonitoredDN].ContainsKey(dralelioEvt.GlobalCallID)))
                    {
                        // This event represents a new globalcallid, required to continue for mcc-1574 behavior, assign stored id on other party cleared to the originated event.
                        ret = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats PreserveGlobalCallIDForOtherDeviceCleared Interaction {0} {1}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, e.ToString()), new object[] { });
            }

            return ret;
        }

        /// <summary>
        /// This function determines the contextual device fact when the global call id has changed from war to peace time in this group of call events.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <returns>MiTAIDeviceFacts</returns>
        private DeviceFacts FindDeviceFactsWithOtherPartyCleared(DralelioRawReportingEvent dralelioEvt)
        {
            DeviceFacts dFact = null;

            try
            {
                dFact = DeviceFacts[dralelioEvt.MonitoredDN].FirstOrDefault(item => (item.Value as MiTAIDeviceFacts).GetOtherDeviceClearedGlobalCallID().Equals(dralelioEvt.GlobalCallID)).Value;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats FindDeviceFactsWithOtherPartyCleared Interaction {0} {1}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, e.ToString()), new object[] { });
            }

            return dFact;
        }

        /// <summary>
        /// This function locates a device based on its call id to ensure specialized behaviors (call duration) of found ringgroup facts.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <returns>MiTAIDeviceFacts</returns>
        private DeviceFacts DiscoverCallBasedDeviceFacts(DralelioRawReportingEvent dralelioEvt)
        {
            DeviceFacts dFact = null;

            try
            {
                dFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);

                // Validation-V10.0.3-3 World-number-1, call id was not a match, but device was found that is able to process the event. 
                bool doubleCheck = false;
                if (dFact == null)
                {
                    doubleCheck = true;
                }
                else if (dFact != null)
                {
                    // A further search runs whenever any of the three counters is zero. The ACD
                    // leg is preferred; for a real code, a non-ACD or outbound leg is used if no
                    // ACD leg exists.
                    if (dFact.ACDCount == 0 || dFact.NonACDCount == 0 || dFact.OutCount == 0)
                    {
                        doubleCheck = true;
                    }
                }

                if (doubleCheck && DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    // Prioritization of the leg we've been assoicated to.
                    Dictionary<String, DeviceFacts> dFactsCollection = DeviceFacts[dralelioEvt.MonitoredDN];
                    if (dralelioEvt.Code == "-1")
                    {
                        dFact = dFactsCollection.FirstOrDefault(x => x.Value.ACDCount > 0).Value;
                    }
                    else
                    {
                        dFact = dFactsCollection.FirstOrDefault(x => x.Value.ACDCount > 0).Value;

                        // Fallback is conference, thrid party outcall.
                        if (dFact == null)
                        {
                            dFact = dFactsCollection.FirstOrDefault(x => x.Value.NonACDCount > 0 || x.Value.OutCount > 0).Value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats GetFirstCallBasedDeviceFacts Interaction {0} {1}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, e.ToString()), new object[] { });
            }

            return dFact;
        }

        /// <summary>
        /// This function locates the correct queue facts to route leftover path events.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <param name="dFact">MiTAIDeviceFacts</param>
        /// <returns>MiTAIQueueFacts</returns>
        private QueueFacts DiscoverQueueFacts(DralelioRawReportingEvent dralelioEvt, DeviceFacts dFact)
        {
            QueueFacts qFact = null;

            try
            {
                String queueDN = (dFact as MiTAIDeviceFacts).GetQueueDN();
                if (!dFact.QueueInteractionKey.Equals(Guid.Empty))
                {
                    qFact = GetQueueFacts(dFact.QueueInteractionKey);
                }
                else if (!string.IsNullOrEmpty(queueDN))
                {
                    qFact = GetQueueFacts(queueDN, dralelioEvt.GlobalCallID);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats DiscoverQueueFacts Interaction {0} {1}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, e.ToString()), new object[] { });
            }

            return qFact;
        }

        /// <summary>
        /// This function faciality account code information.
        /// </summary>
        /// <param name="interactionID">Guid</param>
        /// <param name="deviceID">string</param>
        /// <param name="queueDN">string</param>
        /// <returns>ClassificationFacts </returns>
        private ClassificationFacts GetFirstExistingClassFact(Guid interactionID, string deviceID, string queueDN)
        {
            ClassificationFacts cFact = null;
            try
            {
                if (!string.IsNullOrEmpty(queueDN))
                {
                    cFact = this.ClassificationFacts.FirstOrDefault(x => x.InteractionKey == interactionID && x.DeviceID == deviceID && x.QueueID == queueDN && x.IsClassificationCode());
                }
                else
                {
                    cFact = this.ClassificationFacts.FirstOrDefault(x => x.InteractionKey == interactionID && x.DeviceID == deviceID && x.IsClassificationCode());
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats GetFirstExistingClassFact Interaction {0} {1}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, e.ToString()), new object[] { });
            }

            return cFact;
        }

        /// <summary>
        /// This function locates an existing facts and credits a path event.
        /// </summary>
        /// <param name="dralelioEvt">DralelioRawReportingEvent</param>
        /// <returns>MiTAIQueueFacts</returns>
        private QueueFacts FindQueueFacts(DralelioRawReportingEvent dralelioEvt)
        {
            QueueFacts qFact = null;

            try
            {
                if (QueueFacts.ContainsKey(dralelioEvt.MonitoredDN))
                {
                    Dictionary<String, QueueFacts> qFactsCollection = QueueFacts[dralelioEvt.MonitoredDN];
                    if (qFactsCollection.ContainsKey(dralelioEvt.GlobalCallID))
                    {
                        qFact = qFactsCollection[dralelioEvt.GlobalCallID];
                    }
                    else if (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && qFactsCollection.ContainsKey(dralelioEvt.PrimaryCallID))
                    {
                        qFact = qFactsCollection[dralelioEvt.PrimaryCallID];
                    }
                    else if (!string.IsNullOrEmpty(dralelioEvt.SecondaryCallID) && qFactsCollection.ContainsKey(dralelioEvt.SecondaryCallID))
                    {
                        qFact = qFactsCollection[dralelioEvt.SecondaryCallID];
                    }
                    else
                    {
                        // Case for path events for queue dn without call ids.
                        qFact = qFactsCollection.FirstOrDefault(x => (x.Value as MiTAIQueueFacts).CallID == dralelioEvt.CallID).Value;
                    }
                }
                else if (DeviceFacts.ContainsKey(dralelioEvt.MonitoredDN) && QueueFacts.Count > 0)
                {
                    string queueDN = string.Empty;
                    // The loop stops at the first queue DN that holds a match.
                    foreach (var item in QueueFacts)
                    {
                        if (item.Value.ContainsKey(dralelioEvt.GlobalCallID))
                        {
                            qFact = item.Value[dralelioEvt.GlobalCallID];
                        }
                        else if (item.Value.ContainsKey(dralelioEvt.PrimaryCallID))
                        {
                            qFact = item.Value[dralelioEvt.PrimaryCallID];
                        }
                        else if (item.Value.ContainsKey(dralelioEvt.SecondaryCallID))
                        {
                            qFact = item.Value[dralelioEvt.SecondaryCallID];
                        }
                        else
                        {
                            qFact = item.Value.FirstOrDefault(x => (x.Value as MiTAIQueueFacts).CallID == dralelioEvt.CallID).Value;
                        }

                        if (qFact != null)
                        {
                            break;
                        }
                    }
                }   
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats FindQueueFacts Interaction {0} {1}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, e.ToString()), new object[] { });
            }

            return qFact;
        }

        private void ValidateCallerInformation(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.Queued)
                {
                    if (!string.IsNullOrEmpty(dralelioEvt.CallerNumber) &&
                        InteractionFacts.ANI != dralelioEvt.CallerNumber)
                    {
                        // A caller number longer than the longest device number (7) replaces an
                        // ANI that came from an IVR port. It also replaces a short internal ANI
                        // when the customer is external. For example, "6135551234" (10 digits)
                        // replaces "4001".
                        if (ElderixCreditingHelper.IsIVRPortAnyMediaServer(DeviceMgr, dralelioEvt.NodeID, InteractionFacts.ANI) && dralelioEvt.CallerNumber.Length > Max_MiVB_DeviceLength)
                        {
                            (InteractionFacts as MiTAIInteractionFacts).UpdateANIFromIVRPort(dralelioEvt);
                            (CustomerFacts as MiTAICustomerFacts).UpdateANIFromIVRPort(dralelioEvt);
                        }
                        else if (dralelioEvt.CallerNumber.Length > Max_MiVB_DeviceLength && InteractionFacts.ANI.Length <= Max_MiVB_DeviceLength && !CustomerFacts.IsInternal)
                        {
                            MiTAIInteractionFacts interactionFact = InteractionFacts as MiTAIInteractionFacts;
                            interactionFact.UpdateANIFromIVRPort(dralelioEvt);
                            (CustomerFacts as MiTAICustomerFacts).UpdateANIFromIVRPort(dralelioEvt);

                            // MCC-2722 - OC-38719 Callers using exchange VPNs can incur a similar issue with DNIS being improperly assigned. Queued events have proven to be the most reliable in this regard. 
                            // Elderix route lists use mother node id, updateANIFromIVRPort does no override interaction data on new sessions, just sets it once in the lifetime of the applicatoin.
                            // It's possible this leads to another bug, if the same external caller utilizes the same vpn trunk , collision of interactionid on source hop in lookup table of the crm\portalservice.
                            // Added validation so we don't get false digits dialeds. 
                            if (!string.IsNullOrEmpty(dralelioEvt.DigitsDialed) &&
                                dralelioEvt.DigitsDialed.Length > Max_MiVB_DeviceLength &&
                                this.InteractionFacts.DNIS != dralelioEvt.DigitsDialed &&
                                this.InteractionFacts.DNIS.Length <= Max_MiVB_DeviceLength)
                            {
                                interactionFact.UpdateDnisToExternalDigitsDialed(dralelioEvt);
                            }
                        }
                    }
                    // For internal customers, DNIS is corrected from the dialled digits whenever
                    // they differ.
                    if (
                        !string.IsNullOrEmpty(dralelioEvt.DigitsDialed) &&
                        InteractionFacts.DNIS != dralelioEvt.DigitsDialed &&
                        (CustomerFacts as MiTAICustomerFacts).IsInternal
                        )
                    {
                        // MCC-2722 - Internal DNIS Correction
                        (InteractionFacts as MiTAIInteractionFacts).UpdateDnisToInternalDigitsDialed(DeviceMgr, dralelioEvt);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats ValidateCallerInformation Interaction {0} {1}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, e.ToString()), new object[] { });
            }
        }

        /// <summary>
        /// This method performs a notification to appropriate fact on clearing event when the cleared event is outside of spec.
        /// </summary>
        /// <param name="dralelioEvt">IDralelioRawReportingEvent</param>
        /// <param name="otherPartyDN">string</param>
        private void NotifyFactForClearing(IDralelioRawReportingEvent dralelioEvt, string otherPartyDN = null)
        {
            try
            {
                if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallDivertedEvent && dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.CallBack)
                {
                    // Discovered diverted related leg, dispatch to related facts.
                    if (DeviceFacts.ContainsKey(dralelioEvt.DestinationDeviceNumber))
                    {
                        // The callback divert marks the destination's outgoing leg with the device
                        // that picked up the diverted call.
                        MiTAIDeviceFacts originatingLeg = DeviceFacts[dralelioEvt.DestinationDeviceNumber].FirstOrDefault(x => (x.Value.OutCount > 0)).Value as MiTAIDeviceFacts;
                        if (originatingLeg != null)
                        {
                            originatingLeg.SetDivertedCallPickupDevice(dralelioEvt);
                        }
                    }
                }
                else if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallOriginatedEvent && (int)dralelioEvt.Cause == (int)jaltaRen.BAL.DataAnalysis.Utilities.EventCause.ConsultCancelled)
                {
                    //MCC-3811
                    //If there's an otherPartyDN we can always associate it to that leg and use their ID
                    if (!string.IsNullOrEmpty(otherPartyDN))
                    {
                        if (DeviceFacts.ContainsKey(otherPartyDN))
                        {
                            MiTAIDeviceFacts callerLeg = DeviceFacts[otherPartyDN].First().Value as MiTAIDeviceFacts;
                            if (callerLeg != null)
                            {
                                callerLeg.PickupCallComplete(dralelioEvt, true);
                            }
                        }
                    }
                }
                else if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallClearedEvent && dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.NormalCall)
                {
                    if (!string.IsNullOrEmpty(otherPartyDN) && !string.IsNullOrEmpty(otherPartyDN) && DeviceFacts.ContainsKey(otherPartyDN))
                    {
                        MiTAIDeviceFacts callerLeg = DeviceFacts[otherPartyDN].First().Value as MiTAIDeviceFacts;
                        // A normal clear completes the pickup on the other party's first leg only
                        // if that leg has not completed yet.
                        if (callerLeg != null && callerLeg.CompleteTimeStamp == DateTime.MinValue)
                        {
                            callerLeg.PickupCallComplete(dralelioEvt, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats NotifyFactForClearing Interaction {0} {1} {2} {3}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, dralelioEvt.Type.ToString(), dralelioEvt.Cause.ToString(), e.ToString()), new object[] { });
            }
        }

        /// <summary>
        /// This function organizes a not for equal call id, different globalcallid cleared event.
        /// </summary>
        /// <param name="dralelioEvt">Current cleared event.</param>
        private void TryNotifyOtherParty(DralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                if (dralelioEvt.Type == jaltaRen.CallControl.Events.EventType.CallClearedEvent)
                {
                    DeviceFacts origin = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.GlobalCallID);
                    if (origin != null)
                    {
                        string destination = origin.OtherPartyDN;
                        if (string.IsNullOrEmpty(destination) && !string.IsNullOrEmpty(origin.TransferInFromDevice))
                        {
                            destination = origin.TransferInFromDevice;
                        }

                        if (!string.IsNullOrEmpty(destination) && DeviceFacts.ContainsKey(destination))
                        {
                            DeviceFacts destinationLeg = GetDeviceFacts(destination, dralelioEvt.GlobalCallID);
                            // The clear is passed to the other party only when that leg
                            // transferred out to this device and this leg carried a call. With no
                            // known destination, every other device's leg on this GlobalCallID
                            // that faces this device is notified.
                            if (destinationLeg != null && (origin.NonACDCount > 0 || origin.ACDCount > 0) &&
                                (destinationLeg.TransferOutCount > 0 && destinationLeg.OtherPartyDN == origin.DeviceID))
                            {
                                destinationLeg.DispatchDraleLioEvent(dralelioEvt);
                            }
                        }
                        else
                        {
                            // Checking for params on facts to early lookup.
                            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in DeviceFacts.Where(x => x.Key != dralelioEvt.MonitoredDN))
                            {
                                DeviceFacts bdFact = kvp.Value.FirstOrDefault(x => x.Value.GlobalCallID == dralelioEvt.GlobalCallID && x.Value.OtherPartyDN == dralelioEvt.MonitoredDN).Value;
                                if (bdFact != null)
                                {
                                    bdFact.DispatchDraleLioEvent(dralelioEvt);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats TryNotifyOtherParty Interaction {0} {1} {2} {3}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, dralelioEvt.Type.ToString(), dralelioEvt.Cause.ToString(), e.ToString()), new object[] { });
            }
        }

        private void TryUpdateCustomerHoldTime(DralelioRawReportingEvent dralelioEvt, DeviceFacts dFact)
        {

            try
            {
                // When the customer leg is on hold, the status timers are frozen and wont get aggregated for a net result.
                MiTAIDeviceFacts dTrans = dFact as MiTAIDeviceFacts;
                // Hold completion is set on the held customer leg only while the leg is holding
                // that primary call.
                if (dTrans != null && dTrans.CustomerHoldCount > 0
                    && dTrans.IsCustomerHolding(dralelioEvt.PrimaryCallID))
                {
                    DeviceFacts holdingCustomerLegFact = GetDeviceFacts(dralelioEvt.MonitoredDN, dralelioEvt.PrimaryCallID);

                    if (holdingCustomerLegFact != null)
                    {
                        MiTAIDeviceFacts holdingCustomerTransFact = holdingCustomerLegFact as MiTAIDeviceFacts;
                        if (holdingCustomerTransFact != null)
                        {
                            holdingCustomerTransFact.SetHoldingCustomerLegComplete(dralelioEvt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats TryUpdateCustomerHoldTime Interaction {0} {1} {2} {3}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, dralelioEvt.Type.ToString(), dralelioEvt.Cause.ToString(), e.ToString()), new object[] { });
            }
        }

        private void TryNotifyOtherConferenceParty(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                String clearingDevice = dralelioEvt.MonitoredDN;
                String clearingCallID = dralelioEvt.CallID;
                String clearingGlobalCallID = dralelioEvt.GlobalCallID;

                //The conference controller's DeviceFact will have their own perspective on who is in the conference with them,
                //there's no need to pass this event to other participants
                DeviceFacts conferenceControllerLeg = DeviceFacts[clearingDevice].FirstOrDefault(x => x.Value.GetCallID() == clearingCallID).Value;
                if (conferenceControllerLeg != null && DeviceFacts.ContainsKey(conferenceControllerLeg.OtherPartyDN))
                {
                    DeviceFacts conferencePartyLeg = DeviceFacts[conferenceControllerLeg.OtherPartyDN].FirstOrDefault(x => x.Value.OtherPartyDN == clearingDevice).Value;
                    if (conferencePartyLeg != null)
                    {
                        (conferencePartyLeg as MiTAIDeviceFacts).DispatchDraleLioEvent(dralelioEvt);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, string.Format("MitaiCallStats TryNotifyOtherConferenceParty Interaction {0} {1} {2} {3}", (InteractionFacts != null) ? InteractionFacts.InteractionID : Guid.Empty, dralelioEvt.Type.ToString(), dralelioEvt.Cause.ToString(), e.ToString()), new object[] { });
            }
        }

        /// <summary>
        /// This function determines if an event's cause indiciates it was a diverted call event.
        /// </summary>
        /// <param name="cause"></param>
        /// <returns></returns>
        private bool IsEventDiverted(global::Elderix.DraleLio.Reporting.EventCause cause)
        {
            // This was generated from the external device query functions, a number of the causes did not fit the naming convention.
            if ((int)cause == (int)MiTAIFacts.DevQueryEventCauses.STR_NO_ANSWER ||
                cause == global::Elderix.DraleLio.Reporting.EventCause.CallDivertedOnCallBusy ||
                cause == global::Elderix.DraleLio.Reporting.EventCause.CallForwardedWhenBusy ||
                (int)cause == (int)MiTAIFacts.DevQueryEventCauses.STR_BUSY ||
                cause == global::Elderix.DraleLio.Reporting.EventCause.CallForwarded ||
                (int)cause == (int)MiTAIFacts.DevQueryEventCauses.STR_UNCONDITIONAL ||
                cause == global::Elderix.DraleLio.Reporting.EventCause.CallDivertedOnNoAnswer ||
                cause == global::Elderix.DraleLio.Reporting.EventCause.CallBack)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
