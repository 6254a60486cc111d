using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Event;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Properties;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Provides a generalized means of linking related Reporting Events for a call (conversation) to be written to Reporting Database
    /// </summary>
    public abstract partial class ConvMetadata 
    {
        // Device lookups a conversation makes; LinkedCall answers them from the configuration.
        public virtual bool IsIVRPort(string reporting) => MyDeviceMgr != null && MyDeviceMgr.IsIVRPort(reporting);

        public virtual Devices.Device FindDeviceByDeviceNumber(string deviceNumber) => null;

        private void UpdateSupplementaryInfo(CallEventData targetEvent)
        {
            foreach (var rDtl in targetEvent.Details)
            {
                switch (rDtl.DetailType)
                {
                    case CallEventDetailType.ReceivingAgent:
                        UpdateReceivingDevice(rDtl, CallEventDetailType.ReceivingAgent, CallEventDetailType.SendingAgent);
                        break;

                    case CallEventDetailType.ReceivingExtension:
                        UpdateReceivingDevice(rDtl, CallEventDetailType.ReceivingExtension, CallEventDetailType.SendingExtension);
                        break;

                    default:
                        UpdateDetail(rDtl);
                        break;
                }
            }
        }

        /// <summary>
        /// A new receiving device value that differs from the stored one moves the old value into
        /// the sending slot. For example, agent 201 receiving and then 305 receiving leaves 201 as
        /// sending and 305 as receiving. An equal value only replaces the receiving entry.
        /// </summary>
        private void UpdateReceivingDevice(CallEventDetail eventDetail, CallEventDetailType receivingType, CallEventDetailType sendingType)
        {
            string oldKeyValue = receivingType.ToString();
            if (callDetails.ContainsKey(oldKeyValue))
            {
                CallEventDetail oldDetail = callDetails[oldKeyValue];

                if (oldDetail.Value != eventDetail.Value)
                {
                    // update sending agent value to what it used to be
                    callDetails[sendingType.ToString()] = oldDetail;
                }
            }
            callDetails[oldKeyValue] = eventDetail;
        }

        private void UpdateDetail(CallEventDetail eventDetail)
        {
            if (string.IsNullOrEmpty(eventDetail.DetailName))
            {
                eventDetail.DetailName = eventDetail.DetailType.ToString();
            }
            UpdateNamedDetail(eventDetail);
        }

        /// <summary>
        /// A detail with no name is dropped. A named detail replaces the stored one only when its
        /// priority is strictly higher, so on equal priority the first value kept stays.
        /// </summary>
        private void UpdateNamedDetail(CallEventDetail eventDetail)
        {
            if (string.IsNullOrEmpty(eventDetail.DetailName))
            {
                return;
            }
            CallEventDetail oldDetail = null;
            if (callDetails.ContainsKey(eventDetail.DetailName))
            {
                oldDetail = callDetails[eventDetail.DetailName];
            }

            if (oldDetail == null || oldDetail.Priority < eventDetail.Priority)
            {
                callDetails[eventDetail.DetailName] = eventDetail;
            }
        }

        /// <summary>
        /// Takes the agent's latest ACD answer segment. Any exception, including one from reading
        /// the null value of the default pair, is logged as a warning and the method returns null.
        /// </summary>
        private ConversationDetailSegment FindAnswerACD(ConversationDetailSegment wtStart)
        {
            ConversationDetailSegment result = null;
            
            try
            {
                result = Segments.LastOrDefault(x => ((x.Value.AnsweringParty == wtStart.AnsweringParty) && (x.Value.SegmentDisposition == Disposition.AgentAnswer && x.Value.ConvType == CallRecordLinking.CallType.Acd))).Value;
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARNING, string.Format("ConvMetaData.FindAnswerACD Can't find the answer acd for this event UniqueID [{0}] [{1}]", this.ActiveSegment.UniqueId, e.ToString()));
            }
            return result;
        }

        private ConversationDetailSegment FindWorkTimerStart(ConvEvent incomingWTEnd)
        {
            // This method really only makes sense for SIP so 
            //could move this method down into that hierarchy at the high level (SipMetadata) and any lower layers that 
            //might support it, BUT, it's difficult to say since we don't have any rules or guarantee how metadata might 
            //behave going forward. Therefore, I'm leaving it high in this parent metadata until it starts breaking, limits 
            //the natural evolution of this tool, or becomes entirely obsolete.

            ConversationDetailSegment result = null;

            try
            {
                // With no primary device, the empty id matches only segments that have an empty
                // answering party.
                string agent = incomingWTEnd.PrimaryDevice != null ? incomingWTEnd.PrimaryDevice.ID : string.Empty;//agent
                result = Segments.LastOrDefault(x => ((x.Value.AnsweringParty == agent) && (x.Value.SegmentDisposition == Disposition.Worktimer))).Value; //last one
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARNING, string.Format("ConvMetaData.FindWorkTimerStart Can't find the start work timer for this event UniqueID [{0}] [{1}]", this.ActiveSegment.UniqueId, e.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Segments are treated as equal when they have the same device, the same disposition and
        /// the same start time as formatted by the note timestamp format. Any precision below that
        /// format is ignored. Returns false for an event that is not a conversation event, or one
        /// with no device.
        /// </summary>
        private bool SegmentAlreadyExists(CallEventData targetEvent)
        {
            ConversationEventData convEvent = targetEvent as ConversationEventData;

            if (convEvent == null)
                return false;


            // The disposition comes from the SIP conversion even when the active segment is of
            // another kind.
            Disposition d = SipCdrSegment.ConvertEventTypeCauseToDisposition(convEvent);
            string answering = targetEvent.RawDevice != null ? targetEvent.RawDevice.ID : string.Empty;
            if (!String.IsNullOrEmpty(answering))
            {                    
                ConversationDetailSegment segmentExist = Segments.FirstOrDefault(x => ((x.Value.AnsweringParty == answering) && (x.Value.SegmentDisposition == d) && 
                    (x.Value.SegmentStartTime.ToString(Properties.Settings.Default.CDR_ClassCode_NoteTimeStampFormat) == convEvent.EventTime.ToString(Properties.Settings.Default.CDR_ClassCode_NoteTimeStampFormat))
                    )).Value;

                if (segmentExist != null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Detects a bridged event whose call is the same one an earlier non-native retrieved event
        /// saw on the same connection device. The called and redirect ids must match, and the
        /// earlier global call id must equal one of their device call ids. This lets a bridge split
        /// the segment when the retrieving party hangs up.
        /// </summary>
        private bool IsOtherPartyRetrievedOnBridgeEvt(ConversationEventData data)
        {            
            bool result = false;

            // ConnectionID is not checked here, but the lambda below reads
            // data.ConversationEvent.ConnectionID.DeviceId. A throw on any one event is logged
            // inside the lambda, and that event is treated as no match.
            if (data.ConversationEvent == null || data.ConversationEvent.DeviceIDs == null || data.ConversationEvent.ConversationMetadata == null)
                return result;

            CallEventData evt = data.ConversationEvent.ConversationMetadata.Events.LastOrDefault(e =>
            {
                //Find the last retrieved trace event in the current metadata
                //on the same device whose gcid matches the called or redirect device call id

                try
                {
                    if (e is ConversationEventData)
                    {
                        ConversationEventData tmpEvt = e as ConversationEventData;
                        if (tmpEvt.ConversationEvent != null
                            && tmpEvt.ConversationEvent.IsNative == false
                            && tmpEvt.ConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Retrieved
                            && tmpEvt.ConversationEvent.DeviceIDs != null
                            && tmpEvt.ConversationEvent.ConnectionID != null && tmpEvt.ConversationEvent.ConnectionID.DeviceId != null
                            && tmpEvt.ConversationEvent.ConnectionID.DeviceId == data.ConversationEvent.ConnectionID.DeviceId)
                        {
                            string gcId = tmpEvt.ConversationEvent.GlobalCallId; //NOT INCLUDE FOR OGID
                            DeviceId calledDeviceOrg = tmpEvt.ConversationEvent.GetDeviceIdByType(DeviceType.CalledDevice);
                            DeviceId redirectDeviceOrg = tmpEvt.ConversationEvent.GetDeviceIdByType(DeviceType.RedirectDevice);

                            DeviceId calledDevice = data.ConversationEvent.GetDeviceIdByType(DeviceType.CalledDevice);
                            DeviceId redirectDevice = data.ConversationEvent.GetDeviceIdByType(DeviceType.RedirectDevice);

                            if (calledDeviceOrg != null && redirectDeviceOrg != null && calledDevice != null && redirectDevice != null
                                && !string.IsNullOrEmpty(calledDeviceOrg.Id) && !string.IsNullOrEmpty(calledDevice.Id) && calledDeviceOrg.Id == calledDevice.Id
                                && redirectDeviceOrg.Id == redirectDevice.Id)
                            {
                                if (gcId == calledDevice.DeviceCallid || gcId == redirectDevice.DeviceCallid)
                                {
                                    return true;
                                }
                            }

                        }

                    }
                    return false;
                }
                catch(Exception ex)
                {
                    Logger.Log(ex);
                    return false;
                }
            });


            if (evt != null)
            {
                ConversationEventData data2 = evt as ConversationEventData;
                Logger.Log(Level.WARNING, "IsOtherPartyRetrievedOnBridgeEvt - Linked Evt: [{0}] - EvtTime: [{1}] - GCID: [{2}] and Evt: [{3}] - EvtTime: [{4}] - GCID: [{5}]",
                    new object[] { data.ConversationEvent.EventType.ToString(), 
                        data.ConversationEvent.EventTime.ToString(), 
                        data.ConversationEvent.GlobalCallId, 
                        data2.ConversationEvent.EventType.ToString(), 
                        data2.ConversationEvent.EventTime.ToString(), 
                        data2.ConversationEvent.GlobalCallId });

                return true;
            }

            return false;
        
        }


        /// <summary>
        /// Routes one trace event into the segment list. Order matters: the bridge check sets a
        /// flag that the filters below read, an active segment must exist before any close, and
        /// closing always comes before creating the next segment so that the new one can take its
        /// start from the one just closed.
        /// </summary>
        public void UpdateSegmentInfo(CallEventData targetEvent)
        {

            bool otherPartyRetrievedOnBridgeEvt = false;

            //Special processing is required to handle when the retrieving party hangs up the call while the 
            //session is still active on the other party. In this scenario, we are attempting to split the segment 
            //into 2 segments by using the Bridged event to create a new ActiveSegment below.             
            if (targetEvent.TraceEventType == CallEventDataType.Bridged && targetEvent is ConversationEventData)
            {
                ConversationEventData data = targetEvent as ConversationEventData;
                if (data.ConversationEvent != null && data.ConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Bridged)
                {
                    otherPartyRetrievedOnBridgeEvt = IsOtherPartyRetrievedOnBridgeEvt(data);

                    (targetEvent as ConversationEventData).OtherPartyRetrievedOnBridgeEvt = otherPartyRetrievedOnBridgeEvt;
                }
            }

            //Backwards compat, if SMDR is not on.
            if (!OriginatingMedia.IsSMDRTraceEnabled || (targetEvent.IgnoreForTrace && !otherPartyRetrievedOnBridgeEvt) ||
                !(MediaTypeHelper.IsExchangeMedia(targetEvent.Media.NodeType) || MediaTypeHelper.IsOffboardMedia(targetEvent.Media.NodeType)))
            {
                return;
            }

            //Check if Non-ACD Delivered event to be ignored.
            if (targetEvent is MCCEventData && (targetEvent as MCCEventData).MccRecord.Parser.CaseHandledStatus == MCCHandledStatus.NonAcdDelivered)
            {
                return;
            }

            //Create a segment if there is no active segment and it's not a loop tracking event
            if (ActiveSegment == null)
            {
                bool isSegmentChangeEvent = true;
                // A call clear with no active segment creates no segment, and neither does an MCC
                // idle event. Any other event opens the first segment here.
                if (targetEvent.TraceEventType == CallEventDataType.CallCleared) //Creating a cdr for cl events on historical calls with no active segment during LeastCostCalcType.Exchange_PMS
                {
                    isSegmentChangeEvent = false; 
                }
                else
                {
                    isSegmentChangeEvent = !(targetEvent.TraceEventType == CallEventDataType.Idle
                        && targetEvent is MCCEventData
                        && (targetEvent as MCCEventData).MccRecord.IsIdleEvent); // Indicates Call was alerting post loop tracking. Do not create a segment.
                }

                if (isSegmentChangeEvent)
                {
                    ActiveSegment = CreateNewSegment(targetEvent);
                }
            }            

            //Create new segment
            bool eventUpdated = false;
            // Fix for issue 443511 - Missing segment for 372 seconds of queuing/ringing during transfer
            // Ideally we should be updating this timestamp during CallEstablished event for Master and Supervisor call segments,
            // but the multiple Established events received with MCC trace show that ring duration was ~372 seconds (A long one!)
            // Updating the default segment timestamp(i.e blank state Duration) to actual time when Ring seg begins
            if (
                targetEvent is MCCEventData && targetEvent.TraceEventType == CallEventDataType.Established
                // Avoid updating starttime when it's already been updated once
                && (ActiveSegment != null && ActiveSegment.SegmentDisposition != Disposition.Ringing) && targetEvent.RawDevice!=null 
                )
            {
                var item = Segments.LastOrDefault(x => (x.Value.SegmentDisposition == Disposition.Ringing && x.Value.AnsweringParty == targetEvent.RawDevice.ID));

                ConversationDetailSegment tmpSegment = item.Value;
                if (tmpSegment != null)
                {
                    (tmpSegment as MccCdrSegment).UpdateDetails(targetEvent);
                }
            }

            // Returns before the close logic, so an account code event never closes the active
            // segment and never becomes the active segment itself. It is only added as a separate
            // segment that takes its times from the active one.
            if (targetEvent is MCCEventData && targetEvent.TraceEventType == CallEventDataType.SetAccountCode)
            {
                // SetAccountCode trace event is supposed to always belong to the previous segment
                // current/active segment will be considered as completed/queued/connected at the time of entering SAC code
                ConversationDetailSegment accountCodeSegment = CreateNewSegment(targetEvent, ActiveSegment);

                if (accountCodeSegment != null && !Segments.ContainsKey(accountCodeSegment.UniqueId))
                    Segments.Add(accountCodeSegment.UniqueId, accountCodeSegment);

                return;
            }

            // A close is skipped for a duplicate of the active segment, for a segment already
            // recorded for the same device, disposition and start time, and for a call clear that
            // follows a completed ACD answer. In each of these cases the event returns here and
            // nothing in the list changes.
            if (ActiveSegment != null && (targetEvent.IsSegmentCloseEvent || otherPartyRetrievedOnBridgeEvt))
            {
                if (ActiveSegment.IsDuplicate(targetEvent))
                {                 
                    return; // Used in situation to filter out duplicate segments on supervised call disposition (SupervisedInternal AddSegment)
                }

                if (SegmentAlreadyExists(targetEvent))
                    return;

                if (targetEvent.TraceEventType == CallEventDataType.CallCleared && IsPhantomCallClear(targetEvent))
                    return;


                //Close current Segment
                if (targetEvent is ConversationEventData)
                {                    
                    ConvEvent convEvt = (targetEvent as ConversationEventData).ConversationEvent;

                    //use the end work timer event to close the appropriate worktimer segment
                    //all other native events just pass to the active segment
                    if (convEvt != null
                        && ((convEvt.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Native && convEvt.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.EndWorkTimer)
                        || (convEvt.EventType == global::Elderix.PlatformGateway.Messaging.EventType.WorkAssigned))) 
                    {
                        ConversationDetailSegment wtStart = FindWorkTimerStart(convEvt);
                        if (wtStart != null)
                        {                                
                            (wtStart as SipCdrSegment).UpdateSegmentEndTime(targetEvent.EventTime, true);
                        }
                        else
                        {
                            ActiveSegment.UpdateDetails(targetEvent);
                        }
                    }
                    else
                    {
                        //If we haven't got established then this is basicly a Ringing disposition
                        //NOTE: This is needed here because Can't put it in BriadWorksDataParser for the trace event with legid = 1 because 
                        //      the more accurate data we need (AnswerLocation) is only found in other event with legid = 2
                        if (ActiveSegment.SegmentDisposition != Disposition.AgentAnswer && targetEvent.TraceEventType == CallEventDataType.CallCleared)
                        {
                            SetSegmentEndOnCallClear(targetEvent);
                        }
                        ActiveSegment.UpdateDetails(targetEvent); //Update this Segment                            
                    }
                }
                else //we need to adjust the end time for IP Office (it uses MCCEventData object)
                {
                    ActiveSegment.UpdateDetails(targetEvent); //Update this Segment
                }



                // Account and classification code segments take the queue of the last account code
                // entry recorded for the same agent.
                if (ActiveSegment.SegmentDisposition == Disposition.AccountCode || ActiveSegment.SegmentDisposition == Disposition.ClassificationCode)
                {
                    var kvp =
                        AccountCodesByAgentByQueue.LastOrDefault(
                            x => ((x.Key.Agent.ID == ActiveSegment.AnsweringParty)));

                    if (kvp.Key != null && kvp.Key.Queue != null)
                    {
                        ActiveSegment.SetQueueForAccountCode(kvp.Key.Queue);
                    }
                }

                eventUpdated = true;
                // Close must run before the segment is stored and before the next segment is
                // created from it, because the new segment's start time comes from the closed
                // segment.
                this.ActiveSegment.Close(targetEvent); //Update End time, disposition for the segment


                if (!Segments.ContainsKey(ActiveSegment.UniqueId))
                    Segments.Add(ActiveSegment.UniqueId, this.ActiveSegment);                     


                //If it's not the end of the call start the new segment
                if (targetEvent.IsCallEndEvent == false)
                {
                    // The closed segment is passed in so that the new segment starts where it
                    // ended. CreateNewSegment can return null for an unknown media type or a
                    // UniqueId of 0, and later steps test ActiveSegment for null.
                    ActiveSegment = CreateNewSegment(targetEvent, ActiveSegment);

                    //Need to Link To the answer ACD
                    if (this.ActiveSegment is SipCdrSegment)
                    {                        
                        if (ActiveSegment.SegmentDisposition == Disposition.Worktimer)
                        {
                            //use a timestamp and agent ext to find the answer acd Convid that is related to this woktimer
                            ConversationDetailSegment acdSeg = FindAnswerACD(ActiveSegment);
                            if (acdSeg != null)
                            {
                                (this.ActiveSegment as SipCdrSegment).LinkStartWorkTimerToAnswerACD(acdSeg.ConvId);
                            }
                        }                        

                        //SUP-5722 : Comparing the most recent segment with converstaion id instead
                        //of comparing with the previous segment that is linked
                        if (ActiveSegment.SegmentDisposition == Disposition.Requeue)
                        {

                            // Last() throws on an empty dictionary. Segments is never empty here,
                            // because the segment closed above has just been added. Dictionary
                            // order follows insertion only while nothing has been removed, and
                            // nothing is removed in the code shown.
                            var LinkedSegment = this.Segments.Last(); //Getting Last element in the Segments
                            ConversationDetailSegment lastSegment = LinkedSegment.Value;

                            // Links a requeue to the most recent segment only when it belongs to a
                            // different conversation with the same caller address and target name.
                            // A segment from the same conversation is never linked to itself.
                            if (ActiveSegment.ConvId != lastSegment.ConvId
                                && ActiveSegment.FromAddress == lastSegment.FromAddress
                                && ActiveSegment.ToName == lastSegment.ToName)
                            {
                                ActiveSegment.Link(lastSegment);
                            }
                        }
                    }
                } 
                else if (targetEvent.IsCallEndEvent) //End the call
                {
                    //if we need to "finish" the call after entering supervised then we don't want
                    //to create a segment, but we do want to close segments and call EndConversation
                    if (IsFinished)
                    {
                        //if the last trace event was the end of an internal call or if the last trace event
                        //is the end of a queue call, but it is one of our "new" events that are capable of splitting an
                        //exisitng segment into 2 segments then we would have created a new active segment
                        //when processing that last event, so we don't need to check to see if one exists, but
                        //if the last trace event is the end of a regular call we still need to make a segment
                        if (targetEvent.TraceEventType != CallEventDataType.RemWorktimer)
                        {
                            ActiveSegment = CreateNewSegment(targetEvent, ActiveSegment); //Create segment for call clear event
                            if (ActiveSegment != null)
                            {
                                this.ActiveSegment.Close(targetEvent); //Update location and end time
                                if (!Segments.ContainsKey(ActiveSegment.UniqueId))
                                    Segments.Add(ActiveSegment.UniqueId, this.ActiveSegment);
                            }
                        }

                        // EndConversation runs on every stored segment only once IsFinished is
                        // set. If the call is not finished, the segments stay open.
                        foreach (ConversationDetailSegment seg in Segments.Values)
                        {
                            seg.EndConversation(targetEvent);
                        }
                    }
                    else
                    {
                        //SIP only - longest pole in the tent - some transfers do not correctly change the call count before the call clear
                        //so we need to catch it and ensure we have a queue segment for the new call
                        if (targetEvent.TraceEventType == CallEventDataType.CallCleared &&
                            this.ActiveSegment.SegmentDisposition == Disposition.Transfer)
                        {
                            this.ActiveSegment = CreateNewSegment(targetEvent, ActiveSegment);
                        }
                        else if (targetEvent.TraceEventType == CallEventDataType.RemWorktimer &&
                                 this.ActiveSegment.SegmentDisposition != Disposition.Worktimer &&
                                 targetEvent.Device != null)
                        {
                            //should present in ZENVAFEN19 builds onwards. Check for such device in active workers and find its last segment. 
                            // If it is of Worktimer disposition update its details. So that we get acd line and location ID along with extension ID.
                            var segmentInfo = (from s in Segments where s.Value.SegmentDisposition == Disposition.Worktimer && s.Value.AnsweringId == targetEvent.Device.UniqueId orderby s.Value.SegmentEndTime descending select s).FirstOrDefault();
                            if (segmentInfo.Value != null)
                                segmentInfo.Value.UpdateDetails(targetEvent);
                        }

                    }
                }
            }
            


            // While an MCC call is queued, every stored segment is refreshed from the queued
            // segment. The cast assumes these are all MccCdrSegment entries.
            if(targetEvent is MCCEventData && ActiveSegment!=null && ActiveSegment.SegmentDisposition==Disposition.Queued)
            {
                foreach (var item in Segments)
                {
                    (item.Value as MccCdrSegment).UpdateFromData(ActiveSegment);
                }
            }

            //update the segment for the target event
            if (ActiveSegment != null && eventUpdated == false)
            {
                ActiveSegment.UpdateDetails(targetEvent); //Update this Segment
            }
        }

        /// <summary>
        /// A call clear counts as a phantom when the device already has a completed ACD segment
        /// after an ACD answer. It is never a phantom while a transfer segment is active or while
        /// no segments exist, and any error gives false.
        /// </summary>
        private bool IsPhantomCallClear(CallEventData data)
        {
            bool result = false;
            try
            {
                //If there's currently an active ACD segment - and the worktimer wasn't available before the call timedout this could remove the complete
                if (this.ActiveSegment != null && this.ActiveSegment.SegmentDisposition == Disposition.Transfer)
                {
                    return result;
                }

                if (this.Segments == null || (this.Segments != null && this.Segments.Count == 0))
                {
                    return result;
                }

                string answeringParty = data.RawDevice != null ? data.RawDevice.ID : string.Empty;
                if (!String.IsNullOrEmpty(answeringParty))
                {                    
                    ConversationDetailSegment answerEvent = Segments.LastOrDefault(x => ((x.Value.AnsweringParty == answeringParty) && (x.Value.SegmentDisposition == Disposition.AgentAnswer && x.Value.ConvType == CallRecordLinking.CallType.Acd))).Value;
                    if (data.TraceEventType == CallEventDataType.CallCleared && answerEvent != null)
                    {
                        result = Segments.LastOrDefault(x => ((x.Value.AnsweringParty == answerEvent.AnsweringParty) && (x.Value.SegmentDisposition == Disposition.Complete && x.Value.ConvType == CallRecordLinking.CallType.Acd))).Value != null;
                    }
                } 
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARNING, string.Format("ConvMetaData.IsPhantomCallClear Can't determine if the call is already marked complete [{0}] ", e.ToString()));
            }
            return result;
        }

        private void SetSegmentEndOnCallClear(CallEventData data)
        {
            ConversationDetailSegment ringingSegment = null;

            try
            {
                string answeringParty = data.RawDevice != null ? data.RawDevice.ID : string.Empty;
                ringingSegment = Segments.LastOrDefault(x => ((x.Value.AnsweringParty == answeringParty) && (x.Value.SegmentDisposition == Disposition.AgentAnswer && x.Value.ConvType == CallRecordLinking.CallType.Acd))).Value;

                if (ringingSegment != null && ringingSegment is SipCdrSegment)
                {
                    (ringingSegment as SipCdrSegment).UpdateDetails(data);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARNING, string.Format("ConvMetaData.FindAnswerACD Can't find the answer acd for this event UniqueID [{0}] [{1}]", this.ActiveSegment.UniqueId, e.ToString()));
            }
        }

        /// <summary>
        /// Creates a new segment with the given disposition
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private ConversationDetailSegment CreateNewSegment(CallEventData data)
        {
            return CreateNewSegment(data, null);
        }

        /// <summary>
        /// Creates a new segment with the given disposition and its start time is generated from the given previous segment
        /// </summary>
        /// <param name="previousSegment"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private ConversationDetailSegment CreateNewSegment(CallEventData data, ConversationDetailSegment previousSegment)
        {           
            ConversationDetailSegment result = null;
            switch (data.Media.NodeType)
            {
                case NodeTypes.MccMedia:
                case NodeTypes.IPOfficeMedia:
                case NodeTypes.ExchangeMedia:
                case NodeTypes.OutboundCallDevice:
                case NodeTypes.MCCEmail:
                case NodeTypes.MCCWebChat:
                case NodeTypes.MCCOpenMedia:
                case NodeTypes.MCCSms:
                    result = new MccCdrSegment(data, this, previousSegment);
                    break;

                case NodeTypes.SipMedia:
                case NodeTypes.SIP:
                case NodeTypes.VoiceMediaServer:
                    result = new SipCdrSegment(data, this, previousSegment);
                    break;

                default:
                    return null;
            }

            //Special GenBan file comes in with "Feature" items in it which we ignore - this is a result of a call being transferred to supervised.
            if (result.UniqueId == 0)
            {
                result = null;
                return result;
            }
            
            return result;
        }

        /// <summary>
        /// The exit time is set only once, and only when a valid IQ port exists. An exit at or
        /// before the entry time is clamped to the entry time. Otherwise the first ring delay or
        /// call received event from the IQ port wins, and the given time is used as a fallback.
        /// </summary>
        protected void SetIVRExitTime(DateTime dt)
        {
            if (dt == DateTime.MinValue)
            {
                return;
            }

            // DateTime.MinValue means not yet set, so a zero time given as input is ignored above.
            if (m_dtIVRExit == DateTime.MinValue && this.HasValidIQPort == true)
            {
                if (dt > m_dtIVREnter)
                {                        
                    foreach (CallEventData evt in Events)
                    {
                        if (evt.BaseEvent.EventType == jaltaRen.CallControl.Events.EventType.AcdRingDelay)
                        {
                            if (IsIVRPort(((PathRequestEvent)evt.BaseEvent).AcdCallerDevice.Dn) == true && ((PathRequestEvent)evt.BaseEvent).AcdCallerDevice.Dn == IQPort)
                            {
                                this.m_dtIVRExit = evt.EventTime;
                                break;
                            }
                        }//Check the Call Received event
                        else if (evt.BaseEvent.EventType == jaltaRen.CallControl.Events.EventType.CallReceivedEvent)
                        {
                            if (IsIVRPort(((CallReceivedEvent)evt.BaseEvent).CallingDevice.Dn) == true
                                && ((CallReceivedEvent)evt.BaseEvent).CallingDevice.Dn == IQPort)
                            {
                                this.m_dtIVRExit = evt.EventTime;
                                break;
                            }
                        }
                    }

                    if (IVRExit == DateTime.MinValue)
                    {
                        this.m_dtIVRExit = dt;
                    }
                }
                else
                {
                    this.m_dtIVRExit = m_dtIVREnter;
                }
            }
        
        }

        /// <summary>
        /// Runs only after the call is finished. With no events, the exit time falls back to one
        /// minute after entry, or to one minute after creation when no entry time is known.
        /// </summary>
        protected void UpdateIVRExitTime()
        {
            if (IsFinished == false)
            {
                return;
            }

            if (Events.Count > 0)
			{
				DateTime dtLastEvent = Events[Events.Count - 1].EventTime;

				SetIVRExitTime(dtLastEvent);
			}
			else if (m_dtIVREnter == DateTime.MinValue)
			{
				SetIVRExitTime(m_dtCreated + TimeSpan.FromMinutes(1));
			}
			else
			{
				SetIVRExitTime(m_dtIVREnter + TimeSpan.FromMinutes(1));
			}
        }

        /// <summary>
        /// Picks the overload from the media type. An event whose concrete type does not fit that
        /// media is skipped.
        /// </summary>
        protected void UpdateCallInfo(CallEventData evt)
        {
            if (MediaTypeHelper.IsOffboardMedia(evt.Media.NodeType))
            {
                ConversationEventData convEvt = evt as ConversationEventData;
                if (convEvt != null)
                {
                    this.UpdateCallInfo(convEvt.ConversationEvent);
                }
            }
            else if (MediaTypeHelper.IsExchangeMedia(evt.Media.NodeType))
            {
                MCCEventData mccEvt = evt as MCCEventData;
                if (mccEvt != null)
                {
                    this.UpdateCallInfo(mccEvt.MccRecord);
                }
            }
            else if (evt.BaseEvent != null) //Base Event is SIP
            {
                this.UpdateCallInfo(evt.BaseEvent);
            }
        }

        protected virtual void UpdateCallInfo(BaseEvent evt)
        {
        }


        /// <summary>
        /// Returns true when any non-empty device id on the event is in MonitoringDevices. A null
        /// event, or one with no device list, gives false.
        /// </summary>
        protected bool IsRelatedToMonitoringDevice(ConvEvent evt)
        {
            if (evt != null && evt.DeviceIDs != null)
            {
                foreach (DeviceId device in evt.DeviceIDs)
                {
                    if (!string.IsNullOrEmpty(device.Id) && MonitoringDevices.Contains(device.Id))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


    }
}
