using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using Elderix.DraleLio.Reporting;
using jaltaRen.CallControl.Events;


namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{
    public class MiTAIDeviceFacts : DeviceFacts
    {
        #region private members
        private bool mIsOtherPartyOnACD = false;
        private bool mIsExtensionPort = false;
        private bool mIsConsulted = false;
        private bool mConsultationIsCancelled = false;
        private bool mIsTransConsultStatsFinalized = false;
        private EventType mPrevEventType;
        private bool mIsACDHelp = false;
        private bool mRingGroupIsRingAll = false;
        private bool mIsHeld = false;
        private bool mOtherPartyTransferredThisPartyLegToThirdParty = false;
        private bool mIsInvitingInExistingConf = false;
        private bool mIsCustomerAni = false;
        private bool mDeviceIsRingGroupMember = false;
        private MiTAIConferenceMgr mMiTAIConferenceMgr = null;
        private bool mIsIVRPort = false;
        private bool mHoldingDueToConsult = false;
        private string mQueueDN = string.Empty;
        private string mTransferToQueue = string.Empty;
        private string mOriginalGlobalCallID = string.Empty;

        private string mCalledDestination = string.Empty;
        private string mDialDigits = string.Empty;
        private string mCustomerLegCallID = string.Empty;
        private DateTime mHoldStartTime = DateTime.MinValue;
        private DateTime mConfHeldStartTime = DateTime.MinValue;
        private string mConfGlobalCallID = string.Empty;
        private DateTime mDeliveredTime = DateTime.MinValue;
        private string mTransferInitiator = string.Empty;
        private string mInteractionAni = string.Empty;
        private string mInteractionDnis = string.Empty;
        private string mPartyOnHold = string.Empty;
        private string mAlternatedToParty = string.Empty;
        private DateTime mTransferOutConsultHoldStart = DateTime.MinValue;
        private DateTime mOtherDeviceClearedTime = DateTime.MinValue;
        private DateTime mLastOriginatedTime = DateTime.MinValue;
        private string mMonitoringDeviceDN = String.Empty;
        private DateTime mConferencedTime = DateTime.MinValue;
        private string mConsultGlobalCallID = string.Empty;
        private string mOtherDeviceClearedGlobalCallID = string.Empty;
        private string mDivertedCallPickupDevice = string.Empty;
        private string mHoldingParty = string.Empty;
        #endregion private members

        #region constructor
        public MiTAIDeviceFacts(IDralelioRawReportingEvent dralelioEvt, IInteractionFacts InteractionFacts, MiTAIConferenceMgr ConferenceMgr, 
                                Guid queueInteractionKey, string queueDN, bool isOtherPartyOnACD,  bool isInvitingInExistingConf, bool isExtensionPort,
                               bool isCustomerAni)
            : base(dralelioEvt, InteractionFacts.InteractionID, queueInteractionKey, queueDN)
        {
            mIsExtensionPort = isExtensionPort;
            mQueueDN = queueDN;

            mCallID = dralelioEvt.CallID;
            mIsOtherPartyOnACD = isOtherPartyOnACD;
            mMiTAIConferenceMgr = ConferenceMgr;
            mIsInvitingInExistingConf = isInvitingInExistingConf;
            mIsCustomerAni = isCustomerAni;

            //get the ani and dnis of the interaction.
            if (!string.IsNullOrEmpty(InteractionFacts.ANI))
            {
                mInteractionAni = InteractionFacts.ANI;
            }
            else if (dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED)
            {
                // When the interaction has no ANI, a call this device initiated takes its own DN
                // as the ANI.
                mInteractionAni = dralelioEvt.MonitoredDN;
            }

            if (!string.IsNullOrEmpty(InteractionFacts.DNIS))
            {
                mInteractionDnis = InteractionFacts.DNIS;
            }
           
            mOriginalGlobalCallID = dralelioEvt.GlobalCallID;

        }
        #endregion

        #region public methods

        public bool IsCustomerAni()
        {
            return mIsCustomerAni;
        }

        public string GetQueueDN()
        {
            return mQueueDN;
        }

        public string GetOriginalGlobalCallID()
        {
            return mOriginalGlobalCallID;
        }

        public DateTime GetLastOriginatedTime()
        {
            return mLastOriginatedTime;
        }

        /// <summary>
        /// Indicates whether a conference hold start time has been recorded.
        /// </summary>
        /// <returns>true if a conference hold start time is set.</returns>
        public bool isConfHeld()
        {
            return mConfHeldStartTime != DateTime.MinValue;
        }

        public void SetLastOriginatedTime(DateTime time)
        {
            mLastOriginatedTime = time;
        }

        public void SetMonitoringDeviceDN(string supervisorDN)
        {
            mMonitoringDeviceDN = supervisorDN;
            // A monitoring device is not a transfer target, so any transfer-in figures already set
            // are cleared.
            TransferInConsultDuration = TransferInConsultHoldCount = TransferInCount = 0;
            TransferInFromDevice = string.Empty;
        }

        public void OverrideQueueInteractonID(Guid queueInteractionKey)
        {
            QueueInteractionKey = queueInteractionKey;
        }

        public void SetQueueInteractonID(QueueFacts qFact)
        {
            mTransferToQueue = qFact.QueueID;
            QueueInteractionKey = qFact.QueueInteractionKey;
        }

        /// <summary>
        /// Establish the party that creates the conference, who is by default
        /// a transferred in party to the conference.
        /// </summary>
        /// 
        /// <param name="confCreator"></param>
        public void SetConferenceCreator(string confCreator)
        {
            // The creator does not count as transferring in to itself.
            if (DeviceID != confCreator)
            {
                TransferInCount = 1;
                TransferInFromDevice = confCreator;
            }
        }

        public void SetIsConsulted(bool consulted)
        {
            mIsConsulted = consulted;
        }

        /// <summary>
        /// Set the device transfered in from value when consulted.
        /// </summary>
        /// <param name="dn">the device that transfers</param>
        public void SetTransferInFrom(string dn)
        {
            mIsConsulted = true;
            TransferInCount = 1;
            TransferInFromDevice = dn;
        }

        public void SetTransferInFrom(string dn, jaltaRen.BAL.DeviceTypes deviceType, int isCompleted)
        {
            if(dn != null)
            {
                mIsConsulted = true;
                TransferInCount = 1;
                TransferInWasComplete = isCompleted;

                if (deviceType == jaltaRen.BAL.DeviceTypes.Queue)
                {
                    TransferInFromQueue = dn;
                }
                else
                    TransferInFromDevice = dn;
            }
        }

        public void SetTransferInFrom(string dn, jaltaRen.BAL.DeviceTypes deviceType)
        {
            TransferInCount = 1;
            TransferInWasComplete = 1;

            if (deviceType == jaltaRen.BAL.DeviceTypes.Queue)
            {
                TransferInFromQueue = dn;
            }
            else
                TransferInFromDevice = dn;
        }

        /// <summary>
        /// Accounts for the time from alternate caller to conference caller in an
        /// alternate->conference call flow.
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void SetTransferOutConsultationDuration(IDralelioRawReportingEvent dralelioEvt)
        {
            //Make sure that this doesn't get set multiple times, due to the fact that a 
            //conference can have serveral holds and retrieves thus multiple alternate calls.
            if (TransferOutConsultDuration == 0 && dralelioEvt.EventTime > mEstablishedTime && mEstablishedTime != DateTime.MinValue)
            {
                TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
            }
        }

        /// <summary>
        /// set the station that initiates the transfer on the non-completed
        /// leg of the call. This means the device on IPQ 2 that consults to
        /// a device and transfers IPQ 1(orginal leg) that is on hold.
        /// </summary>
        /// <param name="dn"></param>
        public void SetTransferInitiator(string dn)
        {
            mTransferInitiator = dn;
        }

        /// <summary>
        /// When consulting and trans completing within a short time, the customer is
        /// ended up not getting set to hold properly.
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void SetCustomerHoldFacts(IDralelioRawReportingEvent dralelioEvt)
        {
            //make sure we only do this once
            if (mIsIVRPort) return;
            {
                CustomerHoldCount++;
                mHoldStartTime = dralelioEvt.EventTime;
            }
            
        }

        #region getters
        public string GetConfGlobalCallID()
        {
            return mConfGlobalCallID;
        }

        public DateTime GetCallDeliveredTime()
        {
            return mDeliveredTime;
        }

        public string GetCalledDestination()
        {
            return mCalledDestination;
        }

        public string GetPartyOnHold()
        {
            return mPartyOnHold;
        }
        #endregion getters

        #region updaters

        public void UpdateOtherPartyOnTransferComplete(string otherParty)
        {
            OtherPartyDN = otherParty;
        }

        /// <summary>
        /// When a retrieve is made on a consult call that has not been established(and was not initially a party on hold).
        /// We will increment the transfer out hold counters only if mEstablishedTime == Minvalue, which in that case is the
        /// caller canceling the consult call. Keep in mind that if the acd happens to answer right after this occurs, there is
        /// no way for us to delineate this call flow. Works pretty well for testing purposes using cmss.
        /// </summary>
        public void ConsulationCancelled()
        {
            // The cancellation is recorded only for a transfer-in leg that never got established.
            if (TransferInCount > 0 && mEstablishedTime == DateTime.MinValue)
            {
                mConsultationIsCancelled = true;
            }
        }

        public void SetSupervisedTransferWasACD(Guid transferredFromQueue, string queueDn)
        {
            // The first queue association wins; later ones are ignored while a key is set.
            if (QueueInteractionKey == Guid.Empty)
            {
                QueueInteractionKey = transferredFromQueue;
                mQueueDN = queueDn;
            }
        }

        public void SetCompleteTimeStamp(DateTime time)
        {
            // The first completion time set through this method is kept.
            if (CompleteTimeStamp == DateTime.MinValue)
                CompleteTimeStamp = time;
        }

        #endregion updaters

        #region processors
        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Each fact instance handles an event at most once. Once an event has gone through
            // without an exception, later calls return here until MitaiCallStats clears the flag
            // (ResetDispatchFlag) after that event.
            if (mHasBeenDispatched) return;

            try
            {
                switch (dralelioEvt.Type)
                {
                    case EventType.CallIsWaiting:
                        ProcessCallIsWaitingEvent(dralelioEvt);
                        break;
                    case EventType.CallAnswered:
                        ProcessCallAnsweredEvent(dralelioEvt);
                        break;
                    case EventType.CallDisconnected:
                        ProcessCallDisconnectedEvent(dralelioEvt);
                        break;
                    case EventType.ETCallOverflow:
                        ProcessCallOverflowedEvent(dralelioEvt);
                        break;
                    case EventType.CallOriginatedEvent:
                        ProcessCallOriginatedEvent(dralelioEvt);
                        break;
                    case EventType.CallDeliveredEvent:
                        ProcessCallDeliveredEvent(dralelioEvt);
                        break;
                    case EventType.CallDivertedEvent:
                        ProcessCallDivertedEvent(dralelioEvt);
                        break;
                    case EventType.ETServiceInitiated:
                        ProcessCallReceivedEvent(dralelioEvt);
                        break;
                    case EventType.CallEstablishedEvent:
                        ProcessCallEstablishedEvent(dralelioEvt);
                        break;
                    case EventType.ConferenceHeldEvent:
                        ProcessConferenceHeldEvent(dralelioEvt);
                        break;
                    case EventType.CallHeldEvent:
                        ProcessCallHeldEvent(dralelioEvt);
                        break;
                    case EventType.CallRetrievedEvent:
                        ProcessCallRetrievedEvent(dralelioEvt);
                        break;
                    case EventType.CallClearedEvent:
                        ProcessCallClearedEvent(dralelioEvt);
                        break;
                    case EventType.CallFailedEvent:
                        ProcessCallFailedEvent(dralelioEvt);
                        break;
                    case EventType.CallTransferredEvent:
                        ProcessCallTransferredEvent(dralelioEvt);
                        break;
                    case EventType.WorkTimerExpiredEvent:
                        ProcessWorkTimerExpiredEvent(dralelioEvt);
                        break;
                    case EventType.EtMMUpdateCalledNumber:
                        ProcessRemotePartyUpdateEvent(dralelioEvt);
                        break;
                    case EventType.CallConferenceMemberEvent:
                        ProcessCallConferenceMemberEvent(dralelioEvt);
                        break;
                    case EventType.CallConferencedEvent:
                        ProcessCallConferencedEvent(dralelioEvt);
                        break;
                    case EventType.ETPartyChanged:
                        ProcessDeviceDroppedEvent(dralelioEvt);
                        break;
                    case EventType.ETDropped:
                        ProcessPathCallAbandonedEvent(dralelioEvt);
                        break;
                    case EventType.ETDigitsDialed:
                        //nothing to be done.
                        break;
                    case EventType.ETRestored:
                        //nothing to be done.
                        break;
                    case EventType.ETDetourDevice:
                        //nothing to be done.
                        break;
                    case EventType.ETMonitorStarted:
                        //nothing to be done.
                        break;
                    case EventType.ETNetworkReached:
                        //nothing to be done.
                        break;
                    case EventType.ETParked:
                        //nothing to be done.
                        break;
                    case EventType.ETFeatureEvent:
                        //nothing to be done.
                        break;
                    default:
                        break;
                }

                //adding a mechanism to remove duplicate transfer complete events;
                if (dralelioEvt.MonitoredDN == DeviceID)
                {
                    mPrevEventType = dralelioEvt.Type;
                }

                // The flag is set only after the switch finishes. If a handler throws, control
                // skips this line, so the same instance can still take another event.
                mHasBeenDispatched = true;

            }
            catch (Exception exc)
            {
                Framework.Common.Logging.Logger.Log(exc);
            }
        }
        
        public void ProcessCallIsWaitingEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            if (dralelioEvt.WaitingDevice == DeviceID)
            {
                TransferOutToQueue = dralelioEvt.MonitoredDN;
                TransferOutCount = 1;
                TransferOutResultIsTransferred = 1;
            }
        }

        public void ProcessCallAnsweredEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            //dumping the delta time into all incomplete ring all calls.
            if (!string.IsNullOrEmpty(dralelioEvt.GroupMember) && dralelioEvt.GroupMember != DeviceID)
            {
                // The answer came from another group member. A ring-all leg still marked ACD is
                // re-booked as ring-all ringing, and this leg is closed.
                if (ACDCount > 0)
                {
                    ACDCount = 0;
                    RingGroupRingAllCount++;
                    // Ring-all ringing adds up across legs. For example, ringing at 10:00:00 and
                    // answered elsewhere at 10:00:08 adds 8 s.
                    RingGroupRingAllRinging += (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                    mRingingTime = DateTime.MinValue;
                    CompleteTimeStamp = dralelioEvt.EventTime;
                    SetTransConsultStats(dralelioEvt);
                }
            }
            else if (!string.IsNullOrEmpty(dralelioEvt.GroupMember))
            {
                //set as ring all, so set a flag that it is ACD to ensure that the call hit the queue.
                if (mEstablishedTime == DateTime.MinValue)
                {
                    ACDCount = 1;
                    mEstablishedTime = dralelioEvt.EventTime;
                }
            }
            else
                ACDCount = 1;
        }

        public void ProcessCallDisconnectedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            if (IsRingingACD())
            {
                ACDCount = 0;
                // A ring-all member that stops ringing because the call was disconnected books
                // ring-all ringing, not an abandon.
                if (IsDeviceARingGroupMember() && mRingGroupIsRingAll)
                {
                    RingGroupRingAllCount++;
                    RingGroupRingAllRinging += (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                }
                else
                {
                    AbandonCount = 1;
                    AbandonDuration = (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                }
                CompleteTimeStamp = dralelioEvt.EventTime;
            }
        }

        public void ProcessCallOverflowedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            if (IsRingingACD())
            {
                // An overflow away from this device while it was still ringing from the queue
                // counts as an abandon on this leg.
                if(mQueueDN == dralelioEvt.MonitoredDN && DeviceID != dralelioEvt.OverFlowDestination)
                {
                    ACDCount = 0;
                    AbandonCount = 1;
                    AbandonDuration = (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                    CompleteTimeStamp = dralelioEvt.EventTime;
                }
                
                // the queue is now a nonACD, since an agent has answered in a typical ON schedule overflow.
                if (mQueueDN == dralelioEvt.MonitoredDN && DeviceID == dralelioEvt.OverFlowDestination)
                {
                    ACDCount = 0;
                    NonACDCount = 1;
                    // The non-ACD ringing runs from the start of ringing to the overflow event.
                    NonACDRingingTime = (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                    QueueInteractionKey = System.Guid.Empty;
                }
            }
        }

        public void ProcessCallOriginatedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            if (dralelioEvt.Cause == EventCause.ORIGINATED)
            {
                mLastOriginatedTime = dralelioEvt.EventTime;
                //Skip setting the transferout count equal to 1, if this is a conferencee joining as the second party.
                if (ConferenceJoinCount == 1 && dralelioEvt.GlobalCallID == mConfGlobalCallID)
                    return;

                TransferOutCount = 1;
  
                mConsultGlobalCallID = dralelioEvt.GlobalCallID;
                //super imposing the call id of the globalcallid if matching to primary call id. This was done because there are some cases
                //where the card only sends the primarycallid in the subsequent held event and not the globalcallid.
                if (mConsultGlobalCallID == GlobalCallID)
                    mCustomerLegCallID = dralelioEvt.PrimaryCallID;

                //only set the customer leg's holding statistic and the monitored devices to hold party if the callerani does not equals the
                //interaction ani. 
                if (!mIsCustomerAni && !mIsExtensionPort &&
                    (dralelioEvt.WaitingDevice == mInteractionAni ||
                    (string.IsNullOrWhiteSpace(dralelioEvt.WaitingDevice) && mInteractionAni == "Private Number")))
                {
                    mCustomerLegCallID = dralelioEvt.PrimaryCallID;
                    mHoldStartTime = dralelioEvt.EventTime;
                }

                //On an extension to extension call, the only way to determine if outbound caller on ios telephony was the customer,
                //is to compare the calling number (mInteractionAni) against the waiting device. This was the only way possible due to
                //the fact that the service feature event would arrive long after the event of hold or retrieve, and we wouldn't know
                //ahead of time that it was the customer of the interaction.
                if(mIsExtensionPort && !mIsIVRPort && dralelioEvt.WaitingDevice == mInteractionAni)
                {
                    mCustomerLegCallID = dralelioEvt.PrimaryCallID;
                    mHoldStartTime = dralelioEvt.EventTime;
                }

                //add the hold station count for this device if different from OtherpartyDN
                mPartyOnHold = dralelioEvt.OtherPartyDN;
            }
            else if (dralelioEvt.Cause == EventCause.TP_FAC_TRANS_RETRIEVE)
            {
               
                // On a retrieve after a transfer, the transfer target is the queue if one was set,
                // otherwise the called destination.
                if (!string.IsNullOrEmpty(mTransferToQueue))
                {
                    TransferOutToQueue = mTransferToQueue;
                }
                else
                {
                    TransferOutToDevice = mCalledDestination;
                }
                // This time is later deducted from talk durations in the cleared handler.
                mOtherDeviceClearedTime = dralelioEvt.EventTime;

                if (GlobalCallID == mConsultGlobalCallID && dralelioEvt.PrimaryCallID == mConsultGlobalCallID)
                {
                    CompleteTimeStamp = mOtherDeviceClearedTime;
                }

                //we want to know if it is the alternate/conference call, and then update the consult duration.
                if (!string.IsNullOrEmpty(mPartyOnHold) && !mIsHeld)
                {
                    TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    SetTransConsultStats(dralelioEvt);
                }
            }
            else if (dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED)
            {
                mIsCustomerAni = true;
                mCustomerLegCallID = dralelioEvt.GlobalCallID;
            }

            // set the otheragentdn to the calledparty for the transfer/conf fact class; because after an init, on receiving
            // the established event from the call service device, the connected number is the deviceid, which would not provide
            // the id of the other device at that point. The established event would be received on the device that is the alternated-
            // to device for alternates.
            if (string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
            {
                OutCount = 1;
                if (NonACDCount > 0 && dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED)
                {
                    NonACDCount = 0;
                }
            }

            // The origination time is kept only for causes other than a transfer retrieve.
            if (dralelioEvt.Cause != EventCause.TP_FAC_TRANS_RETRIEVE)
            {
                mOriginatedTime = dralelioEvt.EventTime;
            }
            else
            {
                //if its the customer leg clear, by the hold/tranferring device set the times to minvalue, their time would have been 
                //accounted for in the hold after the transfer completed.
                if (dralelioEvt.PrimaryCallID == mCustomerLegCallID)
                    mHoldStartTime = mOriginatedTime = DateTime.MinValue;
            }
        }

        public void ProcessCallDeliveredEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // An ACD help leg records only the delivery of the original call and ignores
            // everything else here.
            if (mIsACDHelp)
            {
                if (dralelioEvt.Cause == EventCause.ORIGINAL_CALL)
                {
                    //set the established time for highest accuracy.
                    mEstablishedTime = dralelioEvt.EventTime;
                    // The dial time runs from origination to delivery. For example, originated at
                    // 10:00:00 and delivered at 10:00:04 gives 4 s.
                    OutDialtime = (int)(dralelioEvt.EventTime - mOriginatedTime).TotalSeconds;
                }
                
                return;
            }

            mDeliveredTime = dralelioEvt.EventTime;
            mDialDigits = dralelioEvt.DigitsDialed;
            mCalledDestination = dralelioEvt.CalledNumber;
            //because this is an ACD helper, set it as the otherparty if it hasn't been set by the
            // originated event.
            if (!string.IsNullOrEmpty(dralelioEvt.CalledNumber))
            {
                OtherPartyDN = mCalledDestination;
            }
            // A soft detour or redirect on no answer means another party moved this leg. The
            // conference and customer hold logic checks this flag.
            if(dralelioEvt.Cause == EventCause.TP_DETOUR_SOFT || dralelioEvt.Cause == EventCause.TP_REDIRECT_ON_NO_ANSWER)
            {
                mOtherPartyTransferredThisPartyLegToThirdParty = true;
            }

            // The interaction DNIS becomes the called destination when the event is seen at the
            // interaction ANI.
            if(dralelioEvt.MonitoredDN == mInteractionAni)
            {
                mInteractionDnis = mCalledDestination;
            }

        }

        public void ProcessCallDivertedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            //if this is a call transfer, we want to diversioning call to be counted as a transfer.
            if (dralelioEvt.MonitoredDN == DeviceID && dralelioEvt.Cause == EventCause.TransferredCall)
            {
                if (mEstablishedTime == DateTime.MinValue)
                {
                    TransferOutCount = 1;
                    TransferOutToDevice = dralelioEvt.DestinationDeviceNumber;
                    TransferOutResultIsTransferred = 1;
                    // The transferred-out leg goes back to the original global call ID.
                    GlobalCallID = mOriginalGlobalCallID;
                }

                // An ACD leg diverted while ringing counts as an abandon instead of an ACD call.
                if (ACDCount > 0)
                {
                    ACDCount--;
                    AbandonCount++;
                    if (mRingingTime != DateTime.MinValue)
                    {
                        AbandonDuration = (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds; ;
                        mRingingTime = DateTime.MinValue;
                    }                    
                }
            }

            SetTransConsultStats(dralelioEvt);
            // A timed divert does not complete the leg, because the call may still be answered
            // elsewhere in the ring group.
            if (!(dralelioEvt.Type == EventType.CallDivertedEvent && dralelioEvt.Cause == EventCause.TIMED_DIVERT))
                CompleteTimeStamp = dralelioEvt.EventTime;

            //Here we need to determine if it is a ring group that ultimately was answered.
            if(dralelioEvt.Type == EventType.CallDivertedEvent && dralelioEvt.Cause == EventCause.TIMED_DIVERT && 
                dralelioEvt.MonitoredDN == DeviceID && dralelioEvt.DestinationDeviceNumber != DeviceID && NonACDCount > 0)
            {
                NonACDRingingTime += (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                mRingingTime = DateTime.MinValue;
                mEstablishedTime = dralelioEvt.EventTime;
            }
            
        }

        public void ProcessCallReceivedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // An ACD help leg is treated as outbound from the caller and skips the rest of the
            // received logic.
            if (dralelioEvt.Cause == EventCause.TP_11V_ACD_HELP)
            {
                OutCount = 1;
                mIsACDHelp = true;
                //set the globalcallid to the original globalcallid of the acd.
                GlobalCallID = dralelioEvt.GlobalCallID;
                OtherPartyDN = dralelioEvt.CallerNumber;
                mOriginatedTime = dralelioEvt.EventTime;
                return;
            }
            
            //EventCause.TP_V11_SERVICE_OBSERVE = 209.
            //ignore received events due to capturing and monitoring of calls.
            if (dralelioEvt.Cause == EventCause.TP_V11_SERVICE_OBSERVE)
            {
                //on V11 monitoring, the connected party is set to the agent being monitored.
                if (dralelioEvt.MonitoredDN != DeviceID)
                {
                    if (dralelioEvt.GlobalCallID == GlobalCallID || dralelioEvt.GlobalCallID == mOriginalGlobalCallID)
                    {
                        // A leg that rang from a queue and counted as an abandon is now a requeue,
                        // and its ringing time moves to the requeue time.
                        if (!QueueInteractionKey.Equals(System.Guid.Empty))
                        {
                            ACDRequeueCount++;
                            ACDRequeueTime += AbandonDuration;
                            AbandonCount = 0;
                            AbandonDuration = 0;
                        }
                    }
                }
                else if(QueueInteractionKey == System.Guid.Empty)
                {
                    NonACDCount = 1;
                    mRingingTime = dralelioEvt.EventTime;
                }
                return;
            }
            else
            {
                GlobalCallID = dralelioEvt.GlobalCallID;
                if (isCauseACD(dralelioEvt) || QueueInteractionKey != System.Guid.Empty)
                {
                    // A call-presentation cause does not make the leg ACD.
                    if ((int)dralelioEvt.Cause != CT_CauseConstants.CT_CAUSE_CALL_PRESENTATION_1)
                    {
                        ACDCount = 1;
                    }
                }

                // ACD causes always restart ringing. Other causes set it only when no ringing time
                // exists.
                if (isCauseACD(dralelioEvt) || mRingingTime == DateTime.MinValue)
                {
                    mRingingTime = dralelioEvt.EventTime;
                }

                // Anything not ACD and not a call presentation counts as non-ACD.
                if (ACDCount == 0 && 
                    (int)dralelioEvt.Cause != CT_CauseConstants.CT_CAUSE_CALL_PRESENTATION_1)
                {
                    NonACDCount = 1;
                }

                //Why do we check EventCause.TP_TRANSFER_COMPLETE to recieve transferred calls. not sure, but
                //this is throwing a wrench in setting queue calls to transferred ones.
                if (dralelioEvt.Cause == EventCause.TP_TRANSFER_COMPLETE)
                {
                    // A complete transfer that arrives before establishment is not a consult; the
                    // original global ID switches to the primary call.
                    if (mEstablishedTime == DateTime.MinValue)
                    {
                        mIsConsulted = false;
                        if (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
                        {
                            mOriginalGlobalCallID = dralelioEvt.PrimaryCallID;
                        }
                    }

                    // Only non-ACD legs record a transfer in; an ACD leg keeps its queue identity.
                    if (ACDCount <= 0)
                    {
                        TransferInCount = 1;
                        TransferInWasComplete = 1;

                        if (!string.IsNullOrEmpty(dralelioEvt.GroupNumber))
                        {
                            TransferInFromDevice = dralelioEvt.GroupNumber;
                        }
                    }

                    //calls that are tranferred first are not known to be transfer calls via left floating an hardcoded to
                    //direct inbound calls. we want to tell the analyzer that this is a customer transfer coming from a queue.
                    //we could potenially apply the previous queue dn if we chose to do that although this might not be needed at this point.
                    if (NonACDCount > 0 && mIsOtherPartyOnACD && !mIsExtensionPort && TransferInCount > 0)
                    {
                        ACDCount = 1;
                        NonACDCount = 0;
                        NonACDDuration = 0;
                        NonACDRingingTime = 0;
                    }
                }

                if ((int)dralelioEvt.Cause == CT_CauseConstants.CT_CAUSE_CALL_PRESENTATION_1)
                {
                    //28350 Bug fix, if there is a conference in session and one party transfers out and back in on the conf.
                    //the call was getting assigned as ACD because there was rings(in conf) however, the first leg was a transfer
                    if (OtherPartyDN == dralelioEvt.CallerNumber)
                    {
                        SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, false);
                        TransferOutCount = 0;
                    }


                    // Call presentation closes any open hold against the ACD, non-ACD or outbound
                    // figures, checked in that order.
                    if (ACDCount == 1)
                    {
                        if (!mIsHeld)
                        {
                            ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        }
                        mHoldStartTime = DateTime.MinValue;
                    }
                    else if (NonACDCount == 1 && mHoldStartTime != DateTime.MinValue)
                    {
                        if (!mIsHeld)
                        {
                            NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            mHoldStartTime = DateTime.MinValue;
                        }
                    }
                    else if (OutCount == 1 && mHoldStartTime != DateTime.MinValue)
                    {
                        OutHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        mHoldStartTime = DateTime.MinValue;
                    }
                    else if (ACDCount == 0 && NonACDCount == 0 && OutCount == 0 && mEstablishedTime != DateTime.MinValue)
                    {
                        TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    }

                    //after login changes the callid, we don't want to reset the callid and the globalcallid on queue calls.
                    if (mCallID != dralelioEvt.CallID)
                    {
                        mCallID = dralelioEvt.CallID;
                    }
                }

                //28155 a ring all caused the callid of the device that triggered the service init event to have the device appended
                //to the string. This was done as way to account for multiple service init event with ring all for same call
                //however, the established events come up on multiple calls serially. In this scenario, it only was hitting the first group
                //member and the ring all member call was not being handled.
                if (ACDCount > 0 && dralelioEvt.Cause == EventCause.RING_ALL && mDeviceIsRingGroupMember && mRingGroupIsRingAll && CompleteTimeStamp != DateTime.MinValue)
                {
                    CompleteTimeStamp = DateTime.MinValue;
                }

            }
        }
       
        public void ProcessCallEstablishedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            if (!string.IsNullOrEmpty(dralelioEvt.ConnectedNumber))
            {
                OtherPartyDN = dralelioEvt.ConnectedNumber;

                //set the glabalcallid of the customer leg call, because the deviceID metod will resolve to the acd queue.
                //extension only
                if (!mIsCustomerAni && !mIsExtensionPort)
                {
                    if (dralelioEvt.ConnectedNumber == mInteractionAni)
                    {
                        mCustomerLegCallID = dralelioEvt.GlobalCallID;
                    }
                }
            }

            // A soft detour means the call was handed to this device, so it counts as a supervised
            // transfer in from the controller.
            if (dralelioEvt.Cause == EventCause.TP_DETOUR_SOFT)
            {
                GlobalCallID = dralelioEvt.GlobalCallID;
                HandleTransferIn(dralelioEvt);
                TransferInCount = 1;
                TransferInFromDevice = dralelioEvt.ControllerNumber;
                TransferInWasSupervised = 1;
            }
            
            //an agent must have transferred the call to another device.
            //populate a ringing time in case there is some taskflow consisting of
            //a device that doesn't provide a ringing event.
            if (mIsConsulted && dralelioEvt.Cause == EventCause.TP_DETOUR_SOFT)
            {
                // A consulted leg handed over from an ACD party becomes ACD, and its hold counts
                // and durations move across.
                if (!mIsExtensionPort && mIsOtherPartyOnACD)
                {
                    ACDCount = 1;
                    NonACDCount = 0;
                    NonACDDuration = 0;
                    NonACDRingingTime = 0;
                    ACDHoldCount = NonACDHoldCount;
                    NonACDHoldCount = 0;
                    ACDHoldDuration = NonACDHoldDuration;
                    NonACDHoldDuration = 0;
                }

                // An open consult hold is cancelled without being accumulated.
                if (mHoldStartTime != DateTime.MinValue && mIsHeld)
                {
                    mHoldStartTime = DateTime.MinValue;
                    mIsHeld = false;
                }
            }
            else
            {
                // Only the first establishment sets the time.
                if(mEstablishedTime == DateTime.MinValue)
                    mEstablishedTime = dralelioEvt.EventTime;
            }

            if (ACDCount == 1)
            {
                // ACD ringing runs from ringing to establishment. For example, 10:00:00 to
                // 10:00:12 gives 12 s.
                ACDRingingTime = (int)(mEstablishedTime - mRingingTime).TotalSeconds;

                if (!mIsConsulted && mHoldStartTime != DateTime.MinValue)
                {
                     if (DeviceID == dralelioEvt.MonitoredDN && !mIsHeld)
                    {
                        ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                    }
                    mHoldStartTime = DateTime.MinValue;
                }
                else if (mHoldStartTime != DateTime.MinValue && dralelioEvt.Cause == EventCause.TP_DETOUR_SOFT &&
                    dralelioEvt.MonitoredDN == DeviceID && DeviceID == dralelioEvt.MonitoredDN && !mIsHeld)
                {
                    ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                }
            }
            else if (NonACDCount == 1)
            {
                // Non-ACD ringing is calculated the same way as ACD ringing.
                NonACDRingingTime = (int)(mEstablishedTime - mRingingTime).TotalSeconds;

                if (!mIsConsulted && mHoldStartTime != DateTime.MinValue)
                {
                   
                    if (DeviceID == dralelioEvt.MonitoredDN && dralelioEvt.Cause != EventCause.TP_DETOUR_SOFT && !mIsHeld)
                    {
                        NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                    }
                    mHoldStartTime = DateTime.MinValue;
                }
            }

            if (OutCount == 1)
            {
                // Once the call has been on hold, the later establishment is a retrieve and does
                // not reset the dial time.
                if (OutHoldCount <= 0)
                    OutDialtime = (int)(dralelioEvt.EventTime - mOriginatedTime).TotalSeconds;

                if (mEstablishedTime == DateTime.MinValue)
                {
                    mEstablishedTime = dralelioEvt.EventTime;
                }

                // An alternate establishment completes the outbound leg.
                if (dralelioEvt.Cause == EventCause.ALTERNATE_CALL)
                {
                    CompleteTimeStamp = dralelioEvt.EventTime;
                }
            }


            if (TransferOutCount > 0)
            {
                DateTime orgTime = DateTime.MinValue;
                if (mOriginatedTime != DateTime.MinValue)
                    orgTime = mOriginatedTime;

                if (mDeliveredTime != DateTime.MinValue)
                {
                    // When there is a delivered time, the earlier of originated and delivered is
                    // the start of the transfer dial time.
                    orgTime = (mOriginatedTime < mDeliveredTime) ? mOriginatedTime : mDeliveredTime;
                }



                if (string.IsNullOrEmpty(TransferOutToQueue))
                {
                    TransferOutToQueue = mTransferToQueue;
                }
                // The connected number becomes the transfer target unless it is the queue.
                if(string.IsNullOrEmpty(TransferOutToDevice) && mTransferToQueue != dralelioEvt.ConnectedNumber) 
                    TransferOutToDevice = dralelioEvt.ConnectedNumber;
                
                // The dial time runs from that start to this established event. For example,
                // delivered at 10:00:05 and established at 10:00:17 gives 12 s.
                TransferOutDialTime = (int)(dralelioEvt.EventTime - orgTime).TotalSeconds;
            }

            // A ring-group member that answered after ring-all ringing is reported as ACD, and
            // that ringing becomes the ACD ringing time.
            if (ACDCount == 0 && NonACDCount == 0 && mDeviceIsRingGroupMember && RingGroupRingAllCount == 1)
            {
                ACDCount++;
                ACDRingingTime = RingGroupRingAllRinging;
                mEstablishedTime = dralelioEvt.EventTime;
                RingGroupRingAllCount = 0;
                RingGroupRingAllRinging = 0;

            }

            // Reaching the party on hold ends this device's hold.
            if (mHoldStartTime != DateTime.MinValue && mPartyOnHold == dralelioEvt.CalledNumber)
            {
                mHoldStartTime = DateTime.MinValue;
            }
            

        }
        
        public void ProcessConferenceHeldEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // The conferenced handler measures the conference hold from this time.
            mConfHeldStartTime = dralelioEvt.EventTime;
        }

        public void ProcessCallHeldEvent(IDralelioRawReportingEvent dralelioEvt)
        {

            //we always want to make sure we only set one hold and the initated device times.
            //increment the hold station count, and initialize the hold start time.
            //On a conference, if we reassigned the confglobalcallid, this would
            //override the original conference. so we check if set, and if set,
            //then skip, if the callid matches... Below, skip if mConfGlobalCallId is not empty
            if (mHoldStartTime == DateTime.MinValue && !IsInConference())
            {
                if (ACDCount == 1)
                {
                    if (dralelioEvt.Cause != EventCause.ONE_STEP_CONFERENCE)
                    {
                        ACDHoldCount++;
                        if (mIsConsulted)
                        {
                            TransferInConsultHoldCount++;
                        }
                    }
                }
                else if (this.NonACDCount == 1)
                {
                    if (dralelioEvt.Cause != EventCause.ONE_STEP_CONFERENCE)
                    {
                        NonACDHoldCount++;
                        if (mIsConsulted)
                        {
                            TransferInConsultHoldCount++;
                        }
                    }
                }
                else if (OutCount == 1 && TransferOutCount == 0)
                {
                    this.OutHoldCount++;
                }

                // A device that is not the customer counts a customer hold only when the held call
                // is the customer leg. The customer device counts every first hold.
                if(!mIsCustomerAni)
                {
                    //get the customer count hold station.
                    if (dralelioEvt.GlobalCallID == mCustomerLegCallID)
                    {
                        IncrementCustomerHoldCount(dralelioEvt);
                            
                        //The alternate->conference means that the third party was initially set to hold, to place the original party
                        //on hold. Its a different hold statistic as consult but distinguished by mOriginatedTime = minvalue.
                        //filter out invoking a conference or a transfer.
                        if (mOriginatedTime == DateTime.MinValue && dralelioEvt.Cause != EventCause.TP_TRANSFER_UNCONDITONAL && dralelioEvt.Cause != EventCause.TP_FAC_TRANS_UNCONDITIONAL)
                        {
                            DecrementCustomerHoldCount();
                        }
                    }
                }
                else
                {
                    IncrementCustomerHoldCount(dralelioEvt);
                }
            }

            // Only one-step-conference and consult holds mark the call as held. While this flag is
            // set, the ACD and non-ACD hold-duration updates elsewhere are skipped, and the time
            // goes to the transfer-in consult hold instead.
            if (dralelioEvt.Cause == EventCause.ONE_STEP_CONFERENCE || dralelioEvt.Cause == EventCause.TP_FAC_TRANS_CONSULT)
            {
                mIsHeld = true;
            }
            else
                mIsHeld = false;

            // The hold start is restamped on every held event, even when the counters above were
            // skipped because a hold was already open.
            mHoldStartTime = dralelioEvt.EventTime;
        }

        public void ProcessCallRetrievedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            bool alternatCallInvoked = false;

            if (!IsInConference())
            {
                //alternate calls
                if (dralelioEvt.Cause == EventCause.TP_FAC_TRANS_STAR10)
                {
                    mAlternatedToParty = dralelioEvt.ConnectedNumber;

                    // Alternating back to the customer on the main call closes this hold and
                    // starts a consult hold if a transfer out exists.
                    if (dralelioEvt.ConnectedNumber == mInteractionAni && !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) &&
                                dralelioEvt.PrimaryCallID == GlobalCallID)
                    {
                        if (mHoldStartTime != DateTime.MinValue)
                        {
                            mHoldStartTime = DateTime.MinValue;
                        }
                        if (TransferOutCount > 0)
                        {
                            TransferOutConsultHoldCount++;
                            mTransferOutConsultHoldStart = dralelioEvt.EventTime;
                        }
                    }

                    // Alternating away from the customer puts the customer leg on hold. An open
                    // consult hold is closed.
                    if (dralelioEvt.ConnectedNumber != mInteractionAni && OtherPartyDN == mInteractionAni)
                    {
                        if((!string.IsNullOrEmpty(dralelioEvt.GlobalCallID) && dralelioEvt.GlobalCallID == mCustomerLegCallID) ||
                            (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && dralelioEvt.PrimaryCallID == mCustomerLegCallID))
                        {
                            IncrementCustomerHoldCount(dralelioEvt);
                            if(TransferOutCount == 0)
                                mHoldStartTime = dralelioEvt.EventTime;
                            if (mTransferOutConsultHoldStart != DateTime.MinValue)
                            {
                                TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;
                                mTransferOutConsultHoldStart = DateTime.MinValue;
                            }
                        }
                    }

                    // Returning to the other party ends the consult hold.
                    if (dralelioEvt.ConnectedNumber == OtherPartyDN && mTransferOutConsultHoldStart != DateTime.MinValue)
                    {
                        TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;
                        mTransferOutConsultHoldStart = DateTime.MinValue;
                    }

                    //Catching an eventuality on CX60, where an alternat from one agent ani to another agent ani, and the customer who is also
                    //the initiator of the alternat (besides the agent who is alternating) will get cause.unconditional for the alternatace. This was discovered in an
                    //academic test. In this case we want to set the holdstart time again because it won't get set in the held event above, and
                    //we need to set the holdstart time to incorporate time between alternate and conference over voip phones.
                    //apparently since its a voip phone, the held event above is not being sent to us and there is no established value for analysis.
                    if (mIsCustomerAni && dralelioEvt.MonitoredDN == mInteractionAni && dralelioEvt.ThirdPartyDN == OtherPartyDN && TransferOutCount > 0)
                    {
                        if (dralelioEvt.PrimaryCallID == GlobalCallID)
                        {
                            TransferOutConsultHoldCount++;
                            mTransferOutConsultHoldStart = dralelioEvt.EventTime;
                        }
                        else if (dralelioEvt.GlobalCallID == GlobalCallID && mTransferOutConsultHoldStart != DateTime.MinValue)
                        {
                            TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;
                            mTransferOutConsultHoldStart = DateTime.MinValue;
                        }
                    }
                }
                else if (dralelioEvt.Cause == EventCause.ONE_STEP_CONFERENCE)
                {
                    //this condition would only get triggered, if the retrieve event and the conference events were the same.
                    //so the ip gather was set to hold, and then retrieved for the conference event. An alternate would have
                    //established the hold.
                    if (mIsConsulted && TransferInConsultHoldCount >= 1 && mHoldStartTime != DateTime.MinValue)
                    {
                        TransferInConsultHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        mIsHeld = false;
                    }
                    mIsHeld = false;
                }
            }
            
            //conference
            if (dralelioEvt.Cause == EventCause.ONE_STEP_CONFERENCE || dralelioEvt.Cause == EventCause.TP_FAC_CONF_STAR13)
            {
                // Conference hold time goes to the initiator first, then the joiner, and otherwise
                // to the customer hold.
                if (mHoldStartTime != DateTime.MinValue)
                {
                    if (ConferenceInitiatorCount >= 1)
                    {
                        ConferenceInitiatorHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                    }
                    else if (ConferenceJoinCount >= 1)
                    {
                        ConferenceJoinHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                    }
                    else
                    {
                        // The result is remembered so that the non-conference block below does not
                        // add customer hold for the same interval again.
                        alternatCallInvoked = SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, false);
                    }
                }
                else if (mOriginatedTime != DateTime.MinValue)
                {
                    alternatCallInvoked = SetCustomerHoldDuration(dralelioEvt.EventTime, mOriginatedTime, false);
                }

               
                if (TransferOutCount > 0 && TransferOutConsultHoldCount > 0 && mTransferOutConsultHoldStart != DateTime.MinValue)
                {
                    TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;
                    mTransferOutConsultHoldStart = DateTime.MinValue;
                }

                //a device transferred, and then when retrieving the conference, registered a conference instead of a retrieve.
                //make sure the consultduration is set properly and stats are closed out.
                if (dralelioEvt.Cause == EventCause.ONE_STEP_CONFERENCE && mOtherDeviceClearedTime != DateTime.MinValue)
                {
                    if (TransferOutCount > 0 && TransferOutConsultDuration == 0)
                    {
                        if(dralelioEvt.GlobalCallID != mConsultGlobalCallID)
                        {
                            TransferOutConsultDuration = (int)(mOtherDeviceClearedTime - mEstablishedTime).TotalSeconds;
                        }
                        else
                        {
                            TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        }
                    }
                    SetTransConsultStats(dralelioEvt);
                }

                //mark the couuple of customer transfer/alternate call legs as complete, because they wouldn't have been otherwise.
                if (TransferOutCount == 1 && !string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && dralelioEvt.PrimaryCallID == mConsultGlobalCallID)
                {
                    CompleteTimeStamp = dralelioEvt.EventTime;
                    if (mEstablishedTime != DateTime.MinValue)
                    {
                        if (!string.IsNullOrEmpty(mTransferToQueue))
                        {
                            TransferOutToQueue = mTransferToQueue;
                        }
                        else
                        {
                            TransferOutToDevice = OtherPartyDN;
                        }
                        TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    }
                }

            }

            if (!IsInConference())
            {
                // A retrieve from the other party does not end this device's hold.
                if (mHoldStartTime != DateTime.MinValue && dralelioEvt.ThirdPartyDN != OtherPartyDN)
                {
                    // A timed divert does not count as a hold ending.
                    if (dralelioEvt.Cause != EventCause.TIMED_DIVERT)
                    {
                        if (ACDCount == 1)
                        {
                            if (!mIsHeld)
                            {
                                ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            }
                        }
                        else if (NonACDCount == 1)
                        {
                            if (!mIsHeld)
                            {
                                NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            }
                        }
                        else if (OutHoldCount != 0)
                        {
                            OutHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        }

                        // Customer hold is added here only if the conference branch above did not
                        // already add it, and only while a customer hold is counted.
                        if (!alternatCallInvoked && CustomerHoldCount > 0)
                        {
                            SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, dralelioEvt.Cause == EventCause.TP_FAC_TRANS_STAR10);
                        }
                    }
                    mHoldStartTime = DateTime.MinValue;
                    mIsHeld = false;
                }
            }

            // An alternate retrieve (STAR10) keeps the hold start, because the other leg is now
            // holding. Every other cause closes the hold.
            if (dralelioEvt.Cause != EventCause.TP_FAC_TRANS_STAR10)
                mHoldStartTime = DateTime.MinValue;

            // The call ID is not taken from a STAR13 conference retrieve.
            if (dralelioEvt.Cause != EventCause.TP_FAC_CONF_STAR13)
            {
                mCallID = dralelioEvt.CallID;
            }
        }

        public void ProcessCallClearedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // 50371, Customer ANI is being monitoring and then a transfer button is pressed, and then the customer goes on hold
            //agent dumps with non busy dest, and then third party to monitoring(first party again to us) hangs up.
            //the customerholddurartion was getting dropped. adding a check to see the device is disconnecting in the main leg
            //that they are also the first party in hold with the holdstarttime accumulated.
            if(dralelioEvt.MonitoredDN == DeviceID && dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED &&
                mHoldStartTime != DateTime.MinValue && mPartyOnHold == mInteractionAni && dralelioEvt.GlobalCallID == GlobalCallID)
            {
                CustomerHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
            }


            //Handle ACDHelp codes.
            if (mIsACDHelp && mEstablishedTime != DateTime.MinValue)
            {
                if (dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED)
                {
                    HangupTimeStamp = dralelioEvt.EventTime;
                }
                CompleteTimeStamp = dralelioEvt.EventTime;

                //make sure the established value is set by closing the endtime
                //because if a tranferout is a plain, the established is never provided. return.
                if(string.IsNullOrEmpty(mDivertedCallPickupDevice))
                    OutDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;

                if (ConferenceInitiatorCount == 1)
                {
                    ConferenceInitiatorDuration = (int)(dralelioEvt.EventTime - mConferencedTime).TotalSeconds;
                }

                return;
            }

            if (ConferenceInitiatorCount >= 1)
            {
                // The initiator duration is set only once.
                if(ConferenceInitiatorDuration == 0)
                    ConferenceInitiatorDuration = (int)(dralelioEvt.EventTime - mConferencedTime).TotalSeconds;
                if (dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED)
                {
                    HangupTimeStamp = dralelioEvt.EventTime;
                }
                SetTransConsultStats(dralelioEvt);
                this.CompleteTimeStamp = dralelioEvt.EventTime;
            }

            //do not record the other party as this device.
            if (!string.IsNullOrEmpty(dralelioEvt.OtherPartyDN))
            {
                // The other party is never set to this device and is not rewritten with the same
                // value.
                OtherPartyDN = (dralelioEvt.OtherPartyDN != DeviceID && dralelioEvt.OtherPartyDN != OtherPartyDN) ? dralelioEvt.OtherPartyDN : OtherPartyDN;
            }
  
            if (dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED)
            {
                //we need to record the hangup time the device that initiated this call leg
                if (dralelioEvt.MonitoredDN == DeviceID)
                {
                    HangupTimeStamp = dralelioEvt.EventTime;
                }

                // The service initiated clear completes the leg only if no completion exists yet.
                if (CompleteTimeStamp == DateTime.MinValue)
                    CompleteTimeStamp = dralelioEvt.EventTime;
                
            }
            //cause 5, for now, means that someone logged out.
            //we'll mark this call as an abandon if it was not completed.
            else if (dralelioEvt.Cause == EventCause.ABANDON)
            {
                // A consult that was delivered but never answered is closed without counting an
                // abandon.
                if (IsIncompleteTransferOutLeg(dralelioEvt))
                {
                    CompleteTimeStamp = dralelioEvt.EventTime;
                    return;
                }

                //73911 if a call is on hold and we have a clear with logoff as
                //the cause, we need to mark it as an abandon.
                if (mDeviceIsRingGroupMember && IsRingingACD())
                {
                    ACDCount = 0;
                    if (!mRingGroupIsRingAll)
                    {
                        ACDRequeueCount++;
                        ACDRequeueTime += (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                    }
                    else
                    {
                        RingGroupRingAllCount++;
                        RingGroupRingAllRinging += (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                        CompleteTimeStamp = DateTime.MinValue;
                    }
                    mRingingTime = DateTime.MinValue;
                }
                else if (mEstablishedTime == DateTime.MinValue && ACDRequeueCount <= 0 && RingGroupRingAllCount <= 0)
                {
                    //abandoned calls do not count in a retrieve, get back to original caller or in
                    //a complete transfer immediately after.
                    //do not count the call as an abandon if its a conference initiator or if it was transferred out on.
                    if (mConfGlobalCallID == string.Empty && TransferOutCount == 0)
                        AbandonCount = 1;
                    
                    //in case the ring group had a complete transfer sent for both agents, and then one cleared,
                    //and abandoned, dont increment the acd count on the abandoned call.
                    if (ACDCount == 1)
                    {
                        ACDCount = 0;
                    }

                    //this main device is a non acd. ensure we don't report a non-acd call as an abandon.
                    if (NonACDCount == 1)
                        NonACDCount = 0;

                    if (AbandonCount > 0)
                    {
                        // The abandon time is measured from ringing when present, otherwise from
                        // origination. For example, ringing from 10:00:00 to a clear at 10:00:20
                        // gives 20 s.
                        if (this.mRingingTime != DateTime.MinValue)
                        {
                            this.AbandonDuration = (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                        }
                        else if (this.mOriginatedTime != DateTime.MinValue)
                        {
                            AbandonDuration = (int)(dralelioEvt.EventTime - mOriginatedTime).TotalSeconds;
                        }
                    }

                    //the only way to determine if a transferin consultation was cancelled, is to check if
                    //the firstpartystate was prior to ringing, and close out the statistics.
                    if (TransferInCount > 0 && TransferInWasComplete > 0 && mDeliveredTime == DateTime.MinValue)
                    {
                        mConsultationIsCancelled = true;
                        TransferInWasComplete = 0;
                    }
                }
                else if (ACDCount == 1 && mEstablishedTime == DateTime.MinValue && OtherPartyDN == dralelioEvt.OtherPartyDN)
                {
                    this.ACDCount = 0;
                    this.AbandonCount = 1;
                    AbandonDuration = (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                }
            }
            else if (dralelioEvt.Cause == EventCause.TP_V11_ACD_REQUEUE)
            {
                // Each requeue clear adds one to the count.
                ACDRequeueCount++;
            }

            if (AbandonCount == 0)
            {
                if (ACDCount == 1)
                {
                    // A requeue clear on an ACD leg turns the ringing into requeue time instead of
                    // talk time.
                    if (ACDRequeueCount >= 1 && dralelioEvt.Cause == EventCause.TP_V11_ACD_REQUEUE)
                    {
                        ACDCount = 0;
                        ACDRequeueTime += (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                        mRingingTime = DateTime.MinValue;
                    }
                    else
                    {
                        // if we've already dispatched and disconnect event, we don't want to override the ACD Duration
                        if (CompleteTimeStamp == DateTime.MinValue || this.ACDDuration == 0 || TransferInCount > 0 ||
                            (dralelioEvt.Cause == EventCause.TP_SERVICE_INITIATED && GlobalCallID == dralelioEvt.GlobalCallID))
                        {
                            // For example, established at 10:00:00 and cleared at 10:04:10 gives
                            // 250 s before any deduction below.
                            ACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        }

                        if (mHoldStartTime != DateTime.MinValue && ACDHoldCount > 0 &&
                            dralelioEvt.GlobalCallID == GlobalCallID)
                        {
                            if (!mIsHeld)
                            {
                                ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            }
                            if (mIsConsulted && mIsHeld)
                            {
                                mIsHeld = false;
                            }
                            mHoldStartTime = DateTime.MinValue;
                        }

                        if (mOtherDeviceClearedTime != DateTime.MinValue)
                        {
                            // Time after the other device cleared is taken out of the ACD talk
                            // time. For example, established at 10:00:00, other device cleared at
                            // 10:05:00, this clear at 10:06:00 gives 360 − 60 = 300 s.
                            ACDDuration -= (int)(dralelioEvt.EventTime - mOtherDeviceClearedTime).TotalSeconds;
                        }
                    }
                }
                else if (NonACDCount == 1)
                {
                    if (mEstablishedTime != DateTime.MinValue)
                    {
                        NonACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    }

                    if (mHoldStartTime != DateTime.MinValue)
                    {
                        if (!mIsHeld)
                        {
                            NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        }
                        if (mIsConsulted && mIsHeld)
                        {
                            mIsHeld = false;
                        }
                        mHoldStartTime = DateTime.MinValue;
                    }

                    if (mOtherDeviceClearedTime != DateTime.MinValue)
                    {
                        // This is the same deduction as for ACD: time after the other device
                        // cleared does not count as non-ACD talk.
                        NonACDDuration -= (int)(dralelioEvt.EventTime - mOtherDeviceClearedTime).TotalSeconds;
                    }
                }
                else
                {
                    
                    // A leg picked up from a diversion is skipped here, as in the ACD help branch.
                    if (mEstablishedTime != DateTime.MinValue && OutCount > 0 && string.IsNullOrEmpty(mDivertedCallPickupDevice) && OutDuration >= 0)
                    {
                        OutDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;                       
                    }

                    //make sure this isn't transfered call first.
                    if (mDeliveredTime != DateTime.MinValue && mEstablishedTime == DateTime.MinValue && OutCount > 0)
                    {
                        OutDialtime = (int)(dralelioEvt.EventTime - mDeliveredTime).TotalSeconds;
                    }
                }
            }


            //the customer that made the service init is cleared.
            if (mTransferOutConsultHoldStart != DateTime.MinValue)
            {
                TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;
                mTransferOutConsultHoldStart = DateTime.MinValue;
            }
            
            if (ConferenceJoinCount >= 1 && ConferenceJoinDuration == 0)
            {
                ConferenceJoinDuration = (int)(dralelioEvt.EventTime - mConferencedTime).TotalSeconds;
            }

            HandleTransferIn(dralelioEvt);
            SetTransConsultStats(dralelioEvt);

            // The completion stamp only moves later, and only for events at this device.
            if (CompleteTimeStamp == DateTime.MinValue)
                CompleteTimeStamp = dralelioEvt.EventTime;
            else if (dralelioEvt.MonitoredDN == DeviceID && CompleteTimeStamp < dralelioEvt.EventTime)
                CompleteTimeStamp = dralelioEvt.EventTime;


            // A clear that follows an origination after the other device cleared is not a hangup
            // by this device.
            if (mOtherDeviceClearedTime != DateTime.MinValue && mPrevEventType == EventType.CallOriginatedEvent)
            {
                HangupTimeStamp = DateTime.MinValue;
            }


            // A transfer-in duration with no source is attributed to the other party.
            if (TransferInConsultDuration > 0 && TransferInFromDevice == String.Empty)
            {
                TransferInCount = 1;
                TransferInFromDevice = OtherPartyDN;
            }

            // This closes a transfer-out consult that is still open, provided the device is not in
            // a conference with two or more participants.
            if (TransferOutCount > 0 && TransferOutConsultDuration == 0 && mEstablishedTime != DateTime.MinValue && mConfGlobalCallID == String.Empty &&
                mMiTAIConferenceMgr.ConfParticipantCount < 2)
            {
                if (dralelioEvt.MonitoredDN != DeviceID)
                {
                    TransferOutToDevice = dralelioEvt.MonitoredDN;
                    TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                }
                else
                    TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
            }


        }//endof casecleared.

        public void ProcessCallFailedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Without a transfer out, the failure ends the outbound call. Otherwise it ends the
            // transfer attempt.
            if (TransferOutCount == 0)
            {
                HangupTimeStamp = dralelioEvt.EventTime;
                OutDialtime = (int)(dralelioEvt.EventTime - mOriginatedTime).TotalSeconds;
            }
            else
            {
                TransferOutToDevice = dralelioEvt.CalledNumber;
                TransferOutDialTime = (int)(dralelioEvt.EventTime - mOriginatedTime).TotalSeconds;
            }

            SetTransConsultStats(dralelioEvt);
            CompleteTimeStamp = dralelioEvt.EventTime;
        }

        public void ProcessCallTransferredEvent(IDralelioRawReportingEvent dralelioEvt )
        {
            // A plain outbound call that transfers ends here. A hold caused by the consult is
            // taken back out.
            if (OutCount == 1 && TransferOutCount == 0)
            {
                HangupTimeStamp = dralelioEvt.EventTime;
                OutDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                //Self conference, ie barge conference may be getting detected as a hold. somehow.
                if (mHoldingDueToConsult && mHoldStartTime != DateTime.MinValue)
                {
                    OutHoldCount--;
                    mHoldStartTime = DateTime.MinValue;
                }
            }
            //consult does not exist
            //leg being transferred into
            else if (!string.IsNullOrEmpty(mTransferInitiator))
            {
                // A leg that is being transferred into only closes its consult stats at its own
                // device.
                if(dralelioEvt.MonitoredDN == DeviceID)
                    HandleTransferredCallLeg(dralelioEvt);
            }
            else
            {
                // As in the received handler, a transfer from an ACD party is reported as ACD.
                if (!mIsExtensionPort && mIsOtherPartyOnACD)
                {
                    TransferInCount = 1;
                    ACDCount = 1;
                    NonACDCount = 0;
                    NonACDDuration = 0;
                    NonACDRingingTime = 0;
                }

                if (ACDCount == 1)
                {
                    if (mEstablishedTime != DateTime.MinValue)
                    {
                        ACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        if (mHoldStartTime != DateTime.MinValue)
                        {
                            if (!mIsHeld)
                            {
                                ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            }
                            SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, false);
                            mHoldStartTime = DateTime.MinValue;
                        }
                    }
                }
                else if (NonACDCount == 1)
                {
                    if (mEstablishedTime != DateTime.MinValue)
                    {
                        NonACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        if (mHoldStartTime != DateTime.MinValue)
                        {
                            if(NonACDHoldCount > 0 && !mIsHeld)
                            {
                                NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                                SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, false);
                            }
                        }
                        mHoldStartTime = DateTime.MinValue;
                    }
                }
                else
                {
                    // A leg with neither ACD nor non-ACD status is the consulting side. Once
                    // established, the transfer is supervised.
                    if (mEstablishedTime != DateTime.MinValue)
                    {
                        TransferOutWasSupervised = 1;
                        TransferOutResultIsTransferred = 1;
                        TransferOutConsultDuration += (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        if (mTransferOutConsultHoldStart != DateTime.MinValue)
                            TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;

                        if(mIsCustomerAni)
                        {
                            if (mHoldStartTime != DateTime.MinValue)
                            {
                                SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, false);
                            }
                            //Alternate->Transferred on a no busy destination, or a ringno answer, wouldn't be captured via a cause TRANSFERRED
                            //event, although the established event shows that the alternating code was sent. Which needs to be filtered since the
                            //party was never alternated when this condition is invoked. 23602(ll)
                            else if (mPartyOnHold != mAlternatedToParty && mOriginatedTime != DateTime.MinValue)
                            {
                                SetCustomerHoldDuration(dralelioEvt.EventTime, mOriginatedTime, false);
                            }
                        }
                    }
                    else
                    {
                        TransferOutResultIsTransferred = 1;
                    }
                    //supervised transfer to acd
                    if ((!string.IsNullOrEmpty(mTransferToQueue)) && mOriginatedTime != DateTime.MinValue)
                    {
                        if (string.IsNullOrEmpty(TransferOutToQueue))
                        {
                            if (!string.IsNullOrEmpty(mCalledDestination) || !string.IsNullOrEmpty(mDialDigits))
                            {
                                TransferOutToQueue = mCalledDestination;
                            }
                        }
                        if (TransferOutCount <= 0)
                        {
                            TransferOutCount = 1;

                        }
                        if(TransferOutWasSupervised == 1 && TransferOutToQueue != OtherPartyDN)
                        {
                            TransferOutToDevice = OtherPartyDN;
                        }
                    }
                    else
                    {
                        TransferOutToDevice = OtherPartyDN;
                    }

                }

                // For the case when A calls B (busy), A consults C, A transfers B to C while B is still ringing,
                // so B should be considered holding C (not A), while A is A, and C is the interaction customer.
                // A HoldCount will end up -2 without this code.
                if (OutCount >= 1 && !mIsCustomerAni && CustomerHoldCount >= 1 && mEstablishedTime == DateTime.MinValue)
                {
                    // Without this, in the case described above, the hold count ends up two too
                    // high. The decrement stops at zero.
                    DecrementCustomerHoldCount();
                }

                // A blind transfer that completed removes the customer hold counted for it.
                if (TransferOutCount > 0 && TransferOutResultIsTransferred > 0 && TransferOutWasSupervised <= 0 && CustomerHoldCount > 0)
                {
                    DecrementCustomerHoldCount();
                }

                HandleTransferIn(dralelioEvt);
              
                if (DeviceID == dralelioEvt.MonitoredDN)
                {
                    HangupTimeStamp = dralelioEvt.EventTime;
                }

            }

            SetTransConsultStats(dralelioEvt);
            // The global call ID is taken over when the transfer was seen at the other party.
            if (OtherPartyDN == dralelioEvt.MonitoredDN)
                GlobalCallID = dralelioEvt.GlobalCallID;

            CompleteTimeStamp = dralelioEvt.EventTime;
            
        }

        public void ProcessWorkTimerExpiredEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            bool isNonAcdOrAcd = false;

            if (this.ACDCount == 1)
            {
                isNonAcdOrAcd = true;
            }
            else if (this.NonACDCount == 1)
            {
                // When a non-acd leg had a worktimer, the acdduration was being set, therefore in that scenario set the acd duration and count
                // flags to 1 in order to set worktimer duration correctly.
                ACDCount = NonACDCount;
                ACDRingingTime = NonACDRingingTime;
                ACDDuration = NonACDDuration;
                ACDHoldCount = NonACDHoldCount;
                ACDHoldDuration = NonACDHoldDuration;

                // Now reset the non-acd counters.
                NonACDCount = 0;
                NonACDRingingTime = 0;
                NonACDDuration = 0;
                NonACDHoldCount = 0;
                NonACDHoldDuration = 0;
                isNonAcdOrAcd = true;
            }

            if (isNonAcdOrAcd)
            {
                // Only run this code if this function does not get hit due to a not 
                // pendling call and workimer get generated afterwards.
                if (this.CompleteTimeStamp != DateTime.MinValue)
                {
                    // Wrap-up runs from the completion stamp to the timer expiry. For example,
                    // completed at 10:10:00 and expired at 10:10:45 gives a work timer of 45 s.
                    WorkTimerCount = 1;
                    WorkTimerDuration = (int)(dralelioEvt.EventTime - this.CompleteTimeStamp).TotalSeconds;
                }
                else
                {
                    // Without a completion stamp the wrap-up duration would be measured from
                    // DateTime.MinValue, so the work timer is skipped and a warning is logged.
                    Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warning, loggingToken, "Negative Worktimer being Skipped, GlobalCallID: [{0}]", dralelioEvt.GlobalCallID);
                }
            }
        }


        /// <summary>
        /// Processes a message from a third party, most likely a cm switch that decides to
        /// send a different globalcallid due to a transfer adding a new party to the call 
        /// that it has associated.
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessRemotePartyUpdateEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // The switch renumbered the call, so the new global ID replaces the old one.
            if (dralelioEvt.Cause == EventCause.CT_UPDATE_GLOBALCALLID)
            {
                GlobalCallID = dralelioEvt.GlobalCallID;
                return;
            }

            if (dralelioEvt.Cause == EventCause.NEW_TARGET)
            {
                if (dralelioEvt.State == EventState.Alerting)
                {
                    // When a new target starts alerting while at most two parties remain in the
                    // conference, this device's conference join time ends.
                    if (IsInConference() && this.mMiTAIConferenceMgr.ConfParticipantCount <= 2)
                    {
                        this.ConferenceJoinDuration = (int)(dralelioEvt.EventTime - mConferencedTime).TotalSeconds;
                    }

                    if (!string.IsNullOrEmpty(dralelioEvt.ConnectedNumber))
                    {
                        // The connected number becomes the other party unless both the dialed
                        // digits and the destination are set with no queue.
                        if (string.IsNullOrEmpty(this.mDialDigits) || 
                            string.IsNullOrEmpty(this.mCalledDestination) ||
                            !string.IsNullOrEmpty(mTransferToQueue))
                        {
                        OtherPartyDN = dralelioEvt.ConnectedNumber;
                        }
                    }
                }
                else if (dralelioEvt.State == EventState.Connected)
                {
                    // The global ID moves forward only when it matches the primary call.
                    if (GlobalCallID == dralelioEvt.PrimaryCallID)
                    {
                        GlobalCallID = dralelioEvt.GlobalCallID;
                    }
                }
            }
        }

        public void ProcessCallConferenceMemberEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            //DO NOTHING
        }

        public void ProcessCallConferencedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            bool isSecondPartyConferenceEvt = false;

            //Catch Hold-Conf and AdHoc conf code snippet.
            if (mIsACDHelp)
            {
                ConferenceInitiatorCount++;
                mConferencedTime = dralelioEvt.EventTime;
                return;
            }

            //catches the second party that joins the one-step conference
            //that this device created. conferencing original caller with third party, main leg.
            if (mConferencedTime == DateTime.MinValue)
            {
                mConfGlobalCallID = dralelioEvt.GlobalCallID;
                mConferencedTime = dralelioEvt.EventTime;
            }
            else
                isSecondPartyConferenceEvt = true;

            //getting on conf initiated by a device
            if (GlobalCallID == mConfGlobalCallID && dralelioEvt.Cause == EventCause.TP_FAC_CONF_STAR18)
            {
                OutCount = 0;
                TransferOutCount = 0;            
                TransferOutResultIsConferenced++;
                ConferenceInitiatorCount = 1;
            }
            
            else
            {
                EventCause code = dralelioEvt.Cause;
                // When the conference hold ends through a conference or unconditional transfer,
                // its time goes to the initiator or the joiner.
                if (mConfHeldStartTime != DateTime.MinValue &&
                    (code == EventCause.TP_TRANSFER_UNCONDITONAL || code == EventCause.ONE_STEP_CONFERENCE))
                {
                    if (ConferenceInitiatorCount >= 1)
                    {
                        ConferenceInitiatorHoldDuration += (int)(dralelioEvt.EventTime - mConfHeldStartTime).TotalSeconds;
                    }
                    else if (ConferenceJoinCount >= 1)
                    {
                        ConferenceJoinHoldDuration += (int)(dralelioEvt.EventTime - mConfHeldStartTime).TotalSeconds;
                    }
                }
                else if (dralelioEvt.Cause == EventCause.ONE_STEP_CONFERENCE)
                {
                    // The first one-step conference, away from the DNIS and not outbound, is a
                    // transfer in. The consult runs up to the hold when one was open, otherwise up
                    // to this event.
                    if (OutCount == 0 && !isSecondPartyConferenceEvt &&  dralelioEvt.MonitoredDN != mInteractionDnis)
                    {
                        TransferInCount = 1;
                        if (mHoldStartTime != DateTime.MinValue && this.mEstablishedTime >= mHoldStartTime)
                        {
                            TransferInConsultDuration += (int)(mEstablishedTime - mHoldStartTime).TotalSeconds;
                            mIsTransConsultStatsFinalized = true;
                        }
                        else
                            TransferInConsultDuration += (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    
                        if (string.IsNullOrEmpty(TransferInFromDevice))
                        {
                            TransferInFromDevice = OtherPartyDN;
                        }
                    }

                    if (mHoldStartTime != DateTime.MinValue)
                    {
                        if (ACDCount == 1 && ACDHoldCount >= 1)
                        {
                            if (!mIsHeld)
                            {
                                ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            }
                        }
                        else if (this.NonACDCount == 1 && NonACDHoldCount >= 1)
                        {
                            if(!mIsHeld)
                                NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        }

                        if (TransferInConsultHoldCount >= 1 && mIsHeld)
                        {
                            TransferInConsultHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            mIsHeld = false;
                        }
                    }
                    
                    TransferInResultIsConference = 1;
                    ConferenceJoinCount = 1;
                }

            }

            // The origination time stands in when no hold is open.
            DateTime holdStartTime = (mHoldStartTime != DateTime.MinValue)? mHoldStartTime : mOriginatedTime;
            
            
            //set the customer turn time if the customer was attached to this leg prior to the conference event.
            //Filter out the hold, because that could have occurred after conf, while we are attempting to 
            //record conf time, if you will.
            if (mInteractionAni == OtherPartyDN)
            {
                SetCustomerHoldDuration(dralelioEvt.EventTime, holdStartTime, false);
            }

            //At this point, we have to evaluate the start time as confirmed above. To avoid
            //the stale value hold start time in a conference and mitigate any cvalue that existed
            //prior to the conference initiate. aside from very few test cases, the logic below
            //involves dropping and merging calls from iplegs and making use of hold and retrieve
            //function keys.
            if (holdStartTime != DateTime.MinValue)
            {
                if (ACDCount == 1 && ACDHoldCount >= 1)
                {
                    ACDHoldDuration += (int)(dralelioEvt.EventTime - holdStartTime).TotalSeconds;
                }
                else 
                    if (this.NonACDCount == 1 && NonACDHoldCount >= 1)
                {
                    NonACDHoldDuration += (int)(dralelioEvt.EventTime - holdStartTime).TotalSeconds;
                }
                if (OutHoldCount != 0)
                {
                    OutHoldDuration += (int)(dralelioEvt.EventTime - holdStartTime).TotalSeconds;
                }
            }

            // Both start times are cleared so that later events do not reuse them across the
            // conference.
            mHoldStartTime = mOriginatedTime = DateTime.MinValue;
            
            /* in a scenario where A calls B, A attemptes a transfer to C, however
             * B transfers both As and Bs calls to C without A knowing it. This
             * resulted in an invalid fact, closing out the stats, because the CM will
             * create an additional conference globalcallid.
             */
            if(mOtherPartyTransferredThisPartyLegToThirdParty)
            {
                TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                SetTransConsultStats(dralelioEvt);
                CompleteTimeStamp = dralelioEvt.EventTime;
            } 

            //Filter off last originated time because this could have happened due to a
            //blind transfer on a no answer or busy. thus the TransferOutConsultHold
            //statistics are skewed.
            if (TransferOutConsultHoldCount >= 1 && mTransferOutConsultHoldStart != DateTime.MinValue)
            {
                // This is the time since the last origination on a STAR18 conference. It is
                // subtracted below so that the consult hold does not also count time spent on the
                // new call. For example, hold from 10:00:00, last originated at 10:01:00,
                // conferenced at 10:03:00 gives 180 − 120 = 60 s.
                int bogusDuration = 0;
                if(mLastOriginatedTime != DateTime.MinValue && dralelioEvt.Cause == EventCause.TP_FAC_CONF_STAR18)
                {
                    //start on another call, and transfer out hold count and time is conflated.
                    bogusDuration += (int)(dralelioEvt.EventTime - mLastOriginatedTime).TotalSeconds;
                }
                TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;
                TransferOutConsultHoldDuration -= bogusDuration;
                mTransferOutConsultHoldStart = DateTime.MinValue;
            }

            mHoldStartTime = DateTime.MinValue;

            //calculate the transfer out consult, cant calculate the queue dn that was the transfer out, if supervised.
            if (TransferOutCount == 1)
            {
                //if this is leg to the actual party that was added in a hold_add's/ full_conf/ adhoc conf,
                //and the origination time is not set(adhoc conf and full conf), then set consult time
                //to the conference time.
                if(mLastOriginatedTime != DateTime.MinValue && dralelioEvt.Cause == EventCause.TP_FAC_CONF_STAR18)
                {
                    // The consult runs from established to the last origination rather than to the
                    // conference event. For example, established at 10:00:00 and originated at
                    // 10:02:30 gives 150 s.
                    TransferOutConsultDuration = (int)(mLastOriginatedTime - mEstablishedTime).TotalSeconds;
                }
                else
                {
                    TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                }

                SetTransConsultStats(dralelioEvt);
                // The party alternated to is now the other party, so the time since the last
                // origination counts as one more consult hold.
                if(mAlternatedToParty == OtherPartyDN)
                {
                    TransferOutConsultHoldCount++;
                    TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - this.mLastOriginatedTime).TotalSeconds;
                }
                CompleteTimeStamp = dralelioEvt.EventTime;
            }

        }
        
        public void ProcessDeviceDroppedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            //launching a new one step conf after the last has been hung up
            //we need to ensure the primary the globalcallid event matches the
            //party that was conferenced last.
            if (dralelioEvt.Cause == EventCause.CT_PARTY_REMOVED)
            {
                //this means that this agent has hung up, and a new  conference is being started.
                //if there is a device remaining with another conference ongoing, 
                if(dralelioEvt.MonitoredDN != dralelioEvt.DroppedDevice && dralelioEvt.DroppedDevice == DeviceID)
                {
                    //capture the times if this agent has started a new conference.
                    if(mConferencedTime != DateTime.MinValue)
                    {
                        ConferenceInitiatorDuration = (int)(dralelioEvt.EventTime - mConferencedTime).TotalSeconds;
                        mConferencedTime = DateTime.MinValue;
                    }
                    OtherPartyDN = String.Empty;
                    HangupTimeStamp = dralelioEvt.EventTime;
                    CompleteTimeStamp = dralelioEvt.EventTime;
                }


                // With at most two parties left, the conference is over for this device, so the
                // initiator or join time is closed.
                if(mMiTAIConferenceMgr.ConfParticipantCount <= 2)
                {
                    //capture the conference times for party
                    if(ConferenceInitiatorCount >= 1 && mConferencedTime != DateTime.MinValue)
                    {
                        ConferenceInitiatorDuration = (int)(dralelioEvt.EventTime - mConferencedTime).TotalSeconds;
                        mConferencedTime = DateTime.MinValue;
                    }
                    else if (ConferenceJoinCount >= 1)
                    {
                        ConferenceJoinDuration = (int)(dralelioEvt.EventTime - mConferencedTime).TotalSeconds;
                        mConferencedTime = DateTime.MinValue;
                    }

                    //this is the remaining party, they should hopefully be able to match this count, in cases where
                    //the devices conference, and then make a seperate conference with another device outside of the initial
                    //conference namespace...
                    if(mMiTAIConferenceMgr.ConfParticipantCount == 2)
                    {
                     
                            //get the other device left in the conference namespace and associate.
                            string conferenceDestPartyDn = mMiTAIConferenceMgr.ConfParticipantsList.FirstOrDefault(item => item != dralelioEvt.MonitoredDN);
                            if (!string.IsNullOrEmpty(conferenceDestPartyDn))
                            {
                                // The remaining participant becomes the other party only when
                                // neither this device nor that participant was dropped.
                                if (dralelioEvt.MonitoredDN != dralelioEvt.DroppedDevice && DeviceID != dralelioEvt.DroppedDevice && conferenceDestPartyDn != dralelioEvt.DroppedDevice)
                                {
                                    OtherPartyDN = conferenceDestPartyDn;
                                    if (OtherPartyDN == mInteractionAni)
                                        GlobalCallID = dralelioEvt.GlobalCallID;
                                }
                            }
                        }

                    SetTransConsultStats(dralelioEvt);

                    //Make sure this ain't and ACD hold overide, =0
                    if(ACDCount == 1)
                    {
                        if(ACDDuration == 0)
                        {
                            this.ACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        }
                        if(ACDHoldCount > 0 && ACDHoldDuration == 0 && !mIsHeld)
                        {
                            ACDHoldDuration = (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        }
                    }
                    else if(NonACDCount == 1)
                    {
                        if(NonACDDuration == 0)
                            NonACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        if(NonACDHoldCount > 0 && NonACDHoldDuration == 0 && !mIsHeld)
                        {
                            NonACDHoldDuration = (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                        }
                    }
                    else 
                    {
                        // A leg with no ACD or non-ACD status only completes.
                        CompleteTimeStamp = dralelioEvt.EventTime;
                        return;
                    }
                }
                return;
            }

            //if the third party agent drops, and one station goes and reattaches before this device completely drops,
            //ensure we set the holdstart and confheldstart time during setcustomerholdduration
            if (dralelioEvt.State == EventState.TDisconnected && dralelioEvt.Cause == EventCause.normalClearing)
            {
                if(ACDCount == 1)
                {
                    ACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    if (!mIsHeld && mHoldStartTime != DateTime.MinValue)
                    {
                        ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                    }
                }
                else
                {
                    NonACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    if (!mIsHeld && mHoldStartTime != DateTime.MinValue)
                    {
                        NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                    }
                }
                SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, false);
                SetTransConsultStats(dralelioEvt);


                //Improved accuracy for conferences and ihpc. This date reflects the exit of an agent or a caller.
                CompleteTimeStamp = dralelioEvt.EventTime;
                return;
            }

            // Blind tansfer is getting cancelled and caller is requeued, the established date needs to be closed out for the
            // failed state to ensure the complete and established times are correct. surpression has also been made for rqthp
            // numbers. 
            if ((int)dralelioEvt.Cause == CT_CauseConstants.CT_CAUSE_BLIND_TRANSFER_CANCELLED)
            {
                if (TransferOutCount > 0)
                {
                    TransferOutToQueue = mTransferToQueue;
                    if (mEstablishedTime == DateTime.MinValue)
                    {
                        TransferOutDialTime = (int)(dralelioEvt.EventTime - mDeliveredTime).TotalSeconds;
                    }
                    else
                    {
                        TransferOutConsultDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                    }

                    if (mTransferOutConsultHoldStart != DateTime.MinValue)
                    {
                        TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - mTransferOutConsultHoldStart).TotalSeconds;
                        mTransferOutConsultHoldStart = DateTime.MinValue;
                    }


                    SetTransConsultStats(dralelioEvt);
                }
                else
                {
                    // An outbound call whose other party dropped adds the talk and hold time up to
                    // now.
                    if (dralelioEvt.PrimaryCallID == GlobalCallID && dralelioEvt.DroppedDevice == OtherPartyDN && OutCount > 0)
                    {
                        OutDuration += (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        CompleteTimeStamp = dralelioEvt.EventTime;
                        if (mHoldStartTime != DateTime.MinValue)
                        {
                            OutHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                            mHoldStartTime = DateTime.MinValue;
                        }
                    }
                 
                    if (dralelioEvt.MonitoredDN == DeviceID)
                    {
                        if (ACDCount == 1)
                        {
                            ACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                            if (mHoldStartTime != DateTime.MinValue)
                            {
                                if (!mIsHeld)
                                {
                                    ACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                                }
                            }
                        }
                        else if (NonACDCount == 1)
                        {
                            NonACDDuration = (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                            if (mHoldStartTime != DateTime.MinValue)
                            {
                                if (!mIsHeld)
                                {
                                    NonACDHoldDuration += (int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds;
                                }
                            }
                        }
                        CompleteTimeStamp = dralelioEvt.EventTime;
                    }
                }

                SetCustomerHoldDuration(dralelioEvt.EventTime, mHoldStartTime, false);
                mHoldStartTime = DateTime.MinValue;

                //transfer in consult holds are handled by the held and retreive events.
                if (TransferInCount >= 1 && !mConsultationIsCancelled && TransferInWasComplete == 0)
                {
                    TransferInConsultDuration = TransferInConsultDuration + (int)(dralelioEvt.EventTime - this.mEstablishedTime).TotalSeconds;
                }
            }
        }

        public void ProcessPathCallAbandonedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // An abandon on a path to a queue records dial time from delivery.
            if (!string.IsNullOrEmpty(mTransferToQueue))
            {
                TransferOutToQueue = mTransferToQueue;
                TransferOutDialTime = (int)(dralelioEvt.EventTime - mDeliveredTime).TotalSeconds;
                
            }
            SetTransConsultStats(dralelioEvt);
            CompleteTimeStamp = dralelioEvt.EventTime;
        }
        #endregion processors

        public void SetDeviceIsRingGroupMember(bool value, bool isRingAll)
        {
            mDeviceIsRingGroupMember = value;
            // The device ID is appended only once; the Contains check keeps repeated calls from
            // growing the ID. For example, call ID "123" on device "4001" becomes "1234001". This
            // keeps ring-all legs of one call apart, because each member's leg gets its own call
            // ID.
            if (!mCallID.Contains(DeviceID))
            {
                mCallID = string.Format("{0}{1}", mCallID, DeviceID);
            }
            mRingGroupIsRingAll = isRingAll;
        }

        public bool IsDeviceARingGroupMember()
        {
            return mDeviceIsRingGroupMember;
        }

        public bool IsExtension()
        {
            return mIsExtensionPort;
        }

        public void SetIsIVRPort(bool isIVR)
        {
            mIsIVRPort = isIVR;
        }

        public void SetBlindTransferWasACD(Guid queueInteractionID, string queueDn)
        {
            //dont make this call an acd if its IP Office and the station doesn't have a DP.
            if (!mIsExtensionPort && (QueueInteractionKey.Equals(Guid.Empty)))
            {
                QueueInteractionKey = queueInteractionID;
                mQueueDN = queueDn;
                TransferInWasComplete = 1;
            }
        }

        /// <summary>
        /// Applies the globalcallid during the other party cleared event. This
        /// method only allows one set of this variable, due to dropping of party,
        /// and conferencing to setup a shared gateway assignment.
        /// </summary>
        /// <param name="evtGlobalID"></param>
        public void SetOtherDeviceClearedGlobalCallID(string evtGlobalID)
        {
            // Only the first global call ID is kept.
            if(string.IsNullOrEmpty(mOtherDeviceClearedGlobalCallID))
                mOtherDeviceClearedGlobalCallID = evtGlobalID;
        }

        public string GetOtherDeviceClearedGlobalCallID()
        {
            return mOtherDeviceClearedGlobalCallID;
        }

        public bool IsRinging()
        {
            //if the originated value is still set, then the call didn't dial out, so don't confuse it with a ringing.
            //the originated value is known to be set if the devices doesn't handle events and the call was held, and retrieved.
            if (mRingingTime != DateTime.MinValue || (mOriginatedTime != DateTime.MinValue))
            {
                if (mEstablishedTime == DateTime.MinValue)
                {
                    return true;
                }
            }

            return false;
        }

        public void AssociateQueueToFact(QueueFacts qFact)
        {
            //The reason why this is at this level, is that a ring timeout would indicate a ringto the same acd
            //via the queue. sometimes cm doesn't sent the globalcallid change for this scenario when required.
            //The queues global callid extension would not be set prior,becasue the ringto cause is a nonacd event,thereby
            //needing to associate the queue dn prior to the devicefact not setting a new factcallidinteractiongroup.
            if (QueueInteractionKey.Equals(Guid.Empty))
            {
                QueueInteractionKey = qFact.QueueInteractionKey;
                mQueueDN = qFact.QueueID;
            }
        }

        public void SetDivertedCallPickupDevice(IDralelioRawReportingEvent dralelioEvt)
        {
            if(dralelioEvt.MonitoredDN != DeviceID && dralelioEvt.DestinationDeviceNumber == DeviceID)
            {
                mDivertedCallPickupDevice = dralelioEvt.MonitoredDN;
            }
        }

        public string GetDivertedCallPickupDevice()
        {
            return mDivertedCallPickupDevice;
        }

        public void PickupCallComplete(IDralelioRawReportingEvent dralelioEvt, bool callPickupComplete)
        {
            // A pickup adds non-ACD talk time and completes the leg.
            if (callPickupComplete && NonACDCount > 0 && mEstablishedTime != DateTime.MinValue)
            {
                NonACDDuration += (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                CompleteTimeStamp = dralelioEvt.EventTime;
            }
        }

        /// <summary>
        /// For diagnostic purposes, sets the origin leg to hold.
        /// </summary>
        /// <param name="dralelioEvt">The event that triggers a call to be set to holding by way of alternate call</param>
        public void SetOriginalLegAsHolding(IDralelioRawReportingEvent dralelioEvt)
        {
            //make sure we only do this once
            if (mIsIVRPort) return;
            // Only a new hold, or the same event repeated, sets the holding leg. An IVR port never
            // does.
            if (mHoldStartTime == DateTime.MinValue || mHoldStartTime == dralelioEvt.EventTime)
            {
                mHoldingDueToConsult = true;
                mHoldStartTime = dralelioEvt.EventTime;
                // For an alternate retrieve, the third party is the one on hold.
                if(dralelioEvt.Type == EventType.CallRetrievedEvent && dralelioEvt.Cause == EventCause.TP_FAC_TRANS_STAR10)
                {
                    mPartyOnHold = dralelioEvt.ThirdPartyDN;
                }
                else
                {
                    mPartyOnHold = dralelioEvt.OtherPartyDN;
                }

                //increment the appropriate hold count here.
                if (ACDCount > 0)
                {
                    ACDHoldCount++;
                }
                else if (NonACDCount > 0)
                {
                    NonACDHoldCount++;
                }
                if(OutCount > 0)
                {
                    OutHoldCount++;
                }

            }
        }

        public void SetConsultOutIsHolding(IDralelioRawReportingEvent dralelioEvt)
        {
            // A consult hold opens only once per established transfer-out leg.
            if (TransferOutCount > 0 && mEstablishedTime != DateTime.MinValue && mTransferOutConsultHoldStart == DateTime.MinValue)
            {
                mTransferOutConsultHoldStart = dralelioEvt.EventTime;
                TransferOutConsultHoldCount++;
            }
        }
        #endregion

        #region private methods

        private bool IsInConference()
        {
            return mConfGlobalCallID != String.Empty;
        }

        private void HandleTransferIn(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                //if established event is invoked first, than the establishedtime was ripped, possible the issue 
                //with cumulative time matters when consultations are blipped in.
                if (mIsConsulted && TransferInWasSupervised == 0 && this.TransferInResultIsConference == 0 &&
                    mEstablishedTime != DateTime.MinValue)
                {
                    if (!mConsultationIsCancelled && TransferInConsultDuration == 0)
                    {
                        //-> This provides the transferincounts and durations
                        //on calls that do not receive or complete a transfer-in leg, requiring the counterpart 
                        // to be started, by a customer hold on iptrunks, or iplegs/myvoice, typically completed without
                        // a refuse, causing the cleared event to clear a tranfer complete leg. This problem exists 
                        // for the customer who receives an acd/hunt leg, before they transfer  into the consulted 
                        // devices. done via onestepconference, or full.
                        TransferInConsultDuration += (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                        
                        if (mHoldStartTime != DateTime.MinValue)
                        {
                            mIsHeld = false;
                            mHoldStartTime = DateTime.MinValue;
                        }

                    }
                    else
                    {
                        mHoldStartTime = DateTime.MinValue;
                    }
                }
            }
            catch (Exception exc)
            {
                Framework.Common.Logging.Logger.Log(exc);
            }
        }

        private void HandleTransferredCallLeg(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                //39072 the supervised counter other leg key were wrong. the blind counter key was used.
                //I believe that this else condition was triggered because my code is adding consult>hold>inconf
                //as an ACD consult transfer in from the acdfact, (because the hold event sets NonACDCount reverting
                //back to false for ACD consults that are asserted), that and the
                //improper set for not setting the transferInresultconfernced=0.
                if (TransferOutCount > 0)
                {
                    
                    // A leg transferred away closes its consult, the customer hold since
                    // origination, and any open hold.
                    TransferOutConsultDuration = (int)(dralelioEvt.EventTime - this.mEstablishedTime).TotalSeconds;
                    SetCustomerHoldDuration(dralelioEvt.EventTime, mOriginatedTime, false);

                    if (mHoldStartTime != DateTime.MinValue)
                    {
                        TransferOutConsultHoldCount = 1;
                        TransferOutConsultHoldDuration += (int)(dralelioEvt.EventTime - this.mHoldStartTime).TotalSeconds;
                    }
                }
            }
            catch (Exception exc)
            {
                Framework.Common.Logging.Logger.Log(exc);
            }
        }

        /// <summary>
        /// Sets the customer hold station, to account for this agent being the customer.
        /// </summary>
        /// <param name="holdStopTime">the time that the call was retrieved/conferenced</param>
        /// <param name="holdStartTime">the time that the call was held</param>
        /// <param name="alternatCallInvoked"></param>
        private bool SetCustomerHoldDuration(DateTime holdStopTime, DateTime holdStartTime, bool alternatCallInvoked = false)
        {
            bool durationSet = false;

            try
            {
                // With no hold start recorded there is nothing to measure; the method returns
                // false and nothing is added.
                if(holdStartTime == DateTime.MinValue)
                {
                    return false;
                }

                // Duration is added only while a customer hold has been counted, or when another
                // party moved this leg to a third party.
                if (CustomerHoldCount >= 1 || mOtherPartyTransferredThisPartyLegToThirdParty)
                {
                    durationSet = true;
                    CustomerHoldDuration += ((int)(holdStopTime - holdStartTime).TotalSeconds);
                }

                //on an alternate, and the hold leg device tranfers out, the CustomerHoldCount is still set which
                //prevented the customerholdstatistics from being set.
                if(CustomerHoldCount == 0 & alternatCallInvoked)
                {
                    durationSet = true;
                    CustomerHoldDuration += ((int)(holdStopTime - holdStartTime).TotalSeconds);
                }
            }
            catch (Exception exc)
            {
                Framework.Common.Logging.Logger.Log(exc);
            }
            // The return value tells callers whether customer hold time was added. The retrieved
            // handler uses it to avoid adding the same interval twice.
            return durationSet;
        }

        private void IncrementCustomerHoldCount(IDralelioRawReportingEvent evt)
        {
            //If the device is not connected to a shadow analysis, the callerani and the analyzerani 
            //would be the same ID. 
            if (mInteractionAni != DeviceID) 
            {
                CustomerHoldCount++;
            }
        }


        /// <summary>
        /// Decrements
        /// </summary>
        private void DecrementCustomerHoldCount()
        {
            // The count never goes below zero.
            if(CustomerHoldCount >= 1)
                CustomerHoldCount--;
        }

        /// <summary>
        /// Sets the consultation times for transfer and consult out statistics.
        /// </summary>
        /// <param name="dralelioEvt"></param>
        private void SetTransConsultStats(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // Finalization only happens once a consult duration is non-zero, so calls made
                // before any consult time exists leave the stats open for a later call.
                if (!mIsTransConsultStatsFinalized)
                {
                    if (TransferOutConsultDuration != 0 || TransferInConsultDuration != 0)
                    {
                        mIsTransConsultStatsFinalized = true;
                        // Consult durations are stored gross and become net here by subtracting
                        // the matching hold time, exactly once; the finalized flag stops later
                        // calls from subtracting again. For example, a 120 s transfer-out consult
                        // with 30 s of consult hold becomes 90 s. Any consult time added after
                        // this point is left gross, so code that sets a consult duration must run
                        // before the first call that finalizes.
                        TransferOutConsultDuration -= TransferOutConsultHoldDuration;
                        TransferInConsultDuration -= TransferInConsultHoldDuration;
                    }
                }
            }
            catch (Exception exc)
            {
                Framework.Common.Logging.Logger.Log(exc);
            }
        }

        private bool isCauseACD(IDralelioRawReportingEvent dralelioEvt)
        {
            bool isAcd = false;
            if (
                (dralelioEvt.Cause == EventCause.CALL_PRESENTATION) ||
                (dralelioEvt.Cause == EventCause.CALL_OFFERED_HUNT_GROUP_AGENT))
            {
                isAcd = true;
            }
            return isAcd;
        }

        private bool IsRingingACD()
        {
            bool isRinging = false;

            // This means the call is still ringing from a queue and has not been answered or
            // completed.
            if (mRingingTime != DateTime.MinValue && mEstablishedTime == DateTime.MinValue &&
                CompleteTimeStamp == DateTime.MinValue && ACDCount > 0)
            {
                isRinging = true;
            }

            return isRinging;
        }

        private bool IsIncompleteTransferOutLeg(IDralelioRawReportingEvent dralelioEvt)
        {
            // This is a clear seen at another device right after delivery, on a transfer out that
            // was never answered.
            if (dralelioEvt.MonitoredDN != DeviceID && dralelioEvt.Type == EventType.CallClearedEvent &&
                dralelioEvt.Cause == EventCause.ABANDON && mPrevEventType == EventType.CallDeliveredEvent &&
                TransferOutCount > 0 && mEstablishedTime == DateTime.MinValue)
            {
                return true;
            }
            return false;
        }

        public bool IsCustomerHolding(string doesMatchCustomerLegID)
        {
            // The customer is holding when the leg ID matches or the other party is the
            // interaction ANI.
            if (mCustomerLegCallID == doesMatchCustomerLegID || mInteractionAni == OtherPartyDN)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the complete leg for the holding consulted device.
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void SetHoldingCustomerLegComplete(IDralelioRawReportingEvent dralelioEvt)
        {
            //the device that is holding, needs to register the customer holding leg as complete.
            if (dralelioEvt.MonitoredDN == DeviceID)
            {
                // Remote-party-update and transferred events at the holding device add the hold so
                // far to the customer hold time, without clearing the hold start.
                if (dralelioEvt.Type == EventType.RemotePartyUpdateEvent || dralelioEvt.Type == EventType.CallTransferredEvent)
                {
                    if (mHoldStartTime != DateTime.MinValue)
                    {
                        CustomerHoldDuration += ((int)(dralelioEvt.EventTime - mHoldStartTime).TotalSeconds);
                    }
                }
            }
        }

        #endregion


    }// End of MiTAIDeviceFacts
}
