using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

using CallEvent = jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents.CallEvent;
namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle
{
    /// <summary>
    /// This class will be used by the calllifecycle engine to store information 
    /// for each call and will also be used by the queue statistical engine to gather
    /// records related to calls on queues.
    /// </summary>
    public class CallInfo
    {
        /// <summary>
        /// Member stores whether the last MiTai event added to the call was an IVR Enter/Exit event.
        /// </summary>
        private bool containsIvrEnterOrExit;
        /// <summary>
        /// Keeps track of a globally unique ID for this call.
        /// Only relevant for callInfo objects pulled from the database.
        /// </summary>
        private Guid m_GlobalCallID;
        /// <summary>
        /// A list of all the Local IDs that make up parts of this call as reported by
        /// devices along the whole call chain.
        /// </summary>
        private Dictionary<string, string> m_LocalIDs;
        /// <summary>
        /// Track whether the calllinfo object has dirty info.
        /// This is used by the calllifecycle engine, nothing else.
        /// </summary>
        private bool m_IsDirty;
        /// <summary>
        /// Track whether a ACD call event has been the last event.
        /// </summary>
        private bool m_IsACDIdleEventReceived;
        /// <summary>
        /// Member indicating that this call contains at least one conference SMDR
        /// segment.
        /// </summary>
        private bool m_ContainsConferenceSegment;
        /// <summary>
        /// Track whether this call is an inbound or outbound call (mostly for Legacy ACD).
        /// </summary>
        private CallVector m_CallDirection;
        /// <summary>
        /// Track the classification codes entered in by all participants of a call.
        /// </summary>
        private List<ClassificationCodeEntry> m_ClassificationCodesEntered =
            new List<ClassificationCodeEntry>();
        /// <summary>
        /// Track the devices already pegged with a classification code.
        /// </summary>
        private List<Device> m_PeggedDevicesList = new List<Device>();
        /// <summary>
        /// CallInfoManager maintains the reference to all the calls in the call life cycle.
        /// </summary>
        private CallInfoMgr m_CallInfoManager;
        /// <summary>
        /// Maintain a count of the number of SMDR records tacked onto this call
        /// </summary>
        private short m_SMDREventsCount;
        /// <summary>
        /// Maintain the number of pure ACD events tacked on to this call
        /// </summary>
        private int m_PureACDCallEvents;
        public HashSet<string> GlobalCallIds = new HashSet<string>();

        #region Declare and intialise Event Pointers

        /// <summary>
        /// The first SMDR event to be entered into the call Info.
        /// </summary>
        private SMDRCallEvent m_FirstSMDREventWithSameCallDirection;
        /// <summary>
        /// The CallEvent for an abandoned call.
        /// </summary>
        private CallEvent m_AbandonedCallEvent;
        /// <summary>
        /// Reference to the MiTai call.
        /// </summary>
        private ConvMetadata m_MiTaiCallInfo = null;
        #endregion

        #region Business Rules

        /// <summary>
        /// Member indicating that the CallInfo object contains classification code events.
        /// </summary>
        public bool ContainsClassificationCodes {
            get {
                return m_ClassificationCodesEntered.Count > 0;
            }
        }
        /// <summary>
        /// The classification codes stored in the call
        /// </summary>
        public AccCode[] ClassificationCodes {
            get {
                ClassificationCodeEntry[] entries = m_ClassificationCodesEntered.ToArray();
                AccCode[] codes = new AccCode[entries.Length];

                for (int index = 0; index < entries.Length; ++index) {
                    codes[index] = entries[index].ClassificationCode;
                }

                return codes;
            }
        }
        /// <summary>
        /// Flag indicating that an ACD call existed on a call that has a worktimer associated 
        /// with it, and that the worktimer hasn't ended
        /// </summary>
        public bool IsACDCallOnWorktimerWaitingForFinishWkt 
        { 
            get 
            { 
                // True while a work timer, PF or regular, is on the call and no finish-worktimer
                // has been recorded.
                return (ContainsPFWKT || this.ContainsWorktimer) && 
                    !this.ContainsEndedWorktimer; 
            } 
        }
        /// <summary>
        /// Gets whether this call is valid
        /// </summary>
        public bool GoodForClassificationCode 
        { 
            get 
            { 
                // Codes may be attached while no terminating ACD event has arrived. After one
                // arrives, they may be attached only while a started work timer is still running.
                return !m_IsACDIdleEventReceived || 
                    (ContainsWorktimer && !ContainsEndedWorktimer); 
            } 
        }
        #endregion
        /// <summary>
        /// Returns the string value representation of CallInfo object.
        /// </summary>
        public override string ToString() {
            return String.Format(
                "{0}; Absolute Start {1}; Absolute End {2}; First ACD {3}; First {4}; EventCount {5}",
                    m_GlobalCallID,
                    AbsoluteTimeOfFirstRecord,
                    AbsoluteTimeOfLastRecord,
                    TimeOfFirstACDRecord,
                    TimeOfFirstRecord,
                    CallEvents != null ? CallEvents.Count : 0);
        }

        /// <summary>
        /// This method initialises and resets all the member variables of the class.
        /// </summary>
        protected void Init() {
            m_IsACDIdleEventReceived = false;
            CallEvents = new List<CallEvent>();
            m_CallDirection = CallVector.Inbound;
            MediaServersInvolved = new List<String>();
            m_LocalIDs = new Dictionary<string, string>();
            m_GlobalCallID = Guid.NewGuid();
            m_IsDirty = true;
            m_SMDREventsCount = 0;
            m_PureACDCallEvents = 0;
            FirstACDEvent = null;
            LastACDEvent = null;
            LastACDEventNotRemoveWorktimer = null;
            LastSMDREvent = null;
            m_FirstSMDREventWithSameCallDirection = null;
            FirstCallEvent = null;
            LastCallEvent = null;
            CallEndEvent = null;
            m_CallerIdentification = string.Empty;
        }
        /// <summary>
        /// Stores the GlobalCallId, PrimaryGlobalCallId and the SecondaryGlobalCallIds.
        /// </summary>
        /// <param name="callIdEvent"></param>
        private void AddGlobalCallIds(ICallIdEvent callIdEvent) 
        {
            // All three IDs are added as given. A null primary or secondary ID is stored in the
            // set as null.
            if (callIdEvent.GlobalCallId != null) 
            {
                GlobalCallIds.Add(callIdEvent.GlobalCallId.GlobalCallId);
                GlobalCallIds.Add(callIdEvent.GlobalCallId.PrimaryGlobalCallId);
                GlobalCallIds.Add(callIdEvent.GlobalCallId.SecondaryGlobalCallId);
            }
        }

        #region Event Addition Members

        /// <summary>
        /// Creates an ACD call event from the ACD record and adds it to the call.
        /// MiTai stream records are added as MiTai call events.
        /// </summary>
        /// <param name="acdRecord"></param>
        protected CallEvent AddACDEvent(IACDRecord acdRecord) {
            IMiTAIFunctionCode mitaiFunction = acdRecord.Parser as IMiTAIFunctionCode;
            CallEvent newEvent = null;
            // PF MiTai stream records are routed to the MiTai path and never become ACD events.
            if (mitaiFunction != null && mitaiFunction.IsPFMiTAIStreamEvent) {
                return AddMiTaiEvent(acdRecord);
            }

            IACDFunctionCode function = acdRecord.Parser;
            // With a PF work timer active, remove-worktimer records are dropped and null is
            // returned. Callers must handle a null event.
            if (ContainsPFWKT && function != null && function.IsAgentRemoveWorktimerEvent) {
                return null;
            }

            // A set make-busy record that directly follows another set make-busy ACD event is
            // discarded. Callers receive null in that case as well.
            if (RecordIsNotDuplicateMkbEvent(acdRecord)) {
                newEvent = new ACDCallEvent(acdRecord, this);
                AddCallEvent(newEvent);
                m_IsDirty = true;
            }
            return newEvent;
        }

        /// <summary>
        /// Checks that a set make busy record does not follow another set make busy event.
        /// </summary>
        private bool RecordIsNotDuplicateMkbEvent(IACDRecord record) {
            bool notDuplicate = true;
            // The check needs at least two events in the list, so a duplicate right after the
            // first event is still accepted.
            if (record.Parser.IsAgentSetMKBEvent && CallEvents.Count > 1) {
                CallEvent lastEvent = CallEvents[CallEvents.Count - 1];
                if (lastEvent is ACDCallEvent && ((ACDCallEvent)lastEvent).ACDRecord.Parser.IsAgentSetMKBEvent) {
                    notDuplicate = false;
                }
            }
            return notDuplicate;
        }

        /// <summary>
        /// Adds the ACD call event to the call and updates the call pointers and flags.
        /// </summary>
        private void AddACDEvent(CallEvent callEvent) {
            ACDCallEvent acdCallEvent = callEvent as ACDCallEvent;
            // Recording and call-note events do not close the duration of earlier events. The cast
            // above yields null for non-ACD events, and the duration helpers then dereference it.
            if (callEvent.EventType != CallEventType.Recording && callEvent.EventType != CallEventType.CallNote) {
                SetLastACDEventDuration(acdCallEvent);
            }

            CallEvents.Add(callEvent);
            callEvent.CallInfo = this;

            IACDRecord acdRecord = (IACDRecord)callEvent.Record;
            IACDFunctionCode function = acdRecord.Parser;
            // Annotation and recording records are not counted as pure ACD events. IsACDCall and
            // the internal-abandon rule rely on this count.
            if (function == null || (!function.IsClientCallAnnotationEvent && !function.IsCallRecordingEvent)) {
                m_PureACDCallEvents++;
            }

            if (callEvent.IsCallTerminatingEvent()) {
                m_IsACDIdleEventReceived = true;
            }

            // Records with no ACD time never move the first or last ACD pointers. Equal times move
            // the last pointer, so the latest-added event wins a tie.
            if (acdRecord.ACDTime != DateTime.MinValue) {
                if (FirstACDEvent == null || FirstACDEvent.EventTime > callEvent.EventTime) {
                    FirstACDEvent = acdCallEvent;
                }
                if (LastACDEvent == null || LastACDEvent.EventTime <= callEvent.EventTime) {
                    LastACDEvent = acdCallEvent;
                    if (!CallLifeCycleHelper.IsRemoveWorktimerEvent(callEvent.Record)) {
                        LastACDEventNotRemoveWorktimer = acdCallEvent;
                    }
                }
            }

            // An outbound ACD event makes the call outbound only if no answer or outbound event
            // started it earlier.
            if (callEvent.EventType == CallEventType.Outbound && CallStartedEvent == null) {
                m_CallDirection = CallVector.Outbound;
            }
            m_IsDirty = true;

            if (!MediaServersInvolved.Contains(acdRecord.Media.ID)) {
                MediaServersInvolved.Add(acdRecord.Media.ID);
            }

            string[] localIds = CallLifeCycleHelper.CreateACDLocalID(acdRecord.Parser, acdRecord.Media.ID);
            if (localIds != null) {
                foreach (string localId in localIds) {
                    if (!string.IsNullOrEmpty(localId) && !m_LocalIDs.ContainsKey(localId)) {
                        m_LocalIDs.Add(localId, localId);
                    }
                }
            }

            if (callEvent.EventType == CallEventType.StartWorkTimer) {
                ContainsWorktimer = true;
            }
            // An ended work timer is recorded only after a start was seen. A finish without a
            // start leaves the flag false.
            if (ContainsWorktimer && callEvent.EventType == CallEventType.FinishWorktimer) {
                ContainsEndedWorktimer = true;
            }

            // The first answer or outbound event becomes the call start. It also seeds the
            // first-event pointers when they are still empty.
            if (CallStartedEvent == null) {
                if (callEvent.EventType == CallEventType.AnswerACD
                    || callEvent.EventType == CallEventType.AnswerNonACD
                    || callEvent.EventType == CallEventType.Outbound) {
                    CallStartedEvent = callEvent as ACDCallEvent;
                    if (FirstCallEvent == null) {
                        FirstCallEvent = callEvent;
                    }
                    if (FirstACDEvent == null) {
                        FirstACDEvent = callEvent as ACDCallEvent;
                    }
                }
            }
        }

        /// <summary>
        /// Creates an SMDR call event from the record and adds it to the call.
        /// </summary>
        /// <param name="Record"></param>
        protected CallEvent AddSMDREvent(IRecord Record) {
            SMDRCallEvent smdrCallEvent = new SMDRCallEvent(Record, this);
            AddCallEvent(smdrCallEvent);

            ISMDRRecord smdrRecord = Record as ISMDRRecord;
            if (smdrRecord == null) {
                Logger.Log(Level.Error, "Add smdr event called but the record is null or of the wrong type.");
                return smdrCallEvent;
            }

            if (smdrRecord.AccountCode != null && smdrRecord.AccountCode.IsClassificationCode) {
                VoiceExtn extn;
                Agent agent;
                if (smdrRecord.IsOutboundCall) {
                    extn = smdrRecord.CallingExtn as VoiceExtn;
                    agent = smdrRecord.CallingAgent as VoiceAgent;
                }
                else {
                    extn = smdrRecord.CalledExtn as VoiceExtn;
                    agent = smdrRecord.CalledAgent as VoiceAgent;
                }
                if (extn != null || agent != null) {
                    AddClassificationCode(smdrRecord.AccountCode, smdrRecord.Parser.RecordTime, extn, agent, smdrRecord.Media);
                }
            }

            // Internal interflowed calls get an extra local ID built from the handling device.
            // LocalIDs.Add throws if that ID is already present.
            if (smdrRecord.IsInternalCall && smdrRecord.IsInterflowedCall) {
                Device handledDevice = CallLifeCycleHelper.GetCallHandledDevice(smdrRecord);
                string localId = CallLifeCycleHelper.CreateLocalID(smdrRecord.Media.ID, handledDevice.ID, smdrRecord.Parser.RecordGenerated);
                LocalIDs.Add(localId, localId);
            }
            m_IsDirty = true;
            return smdrCallEvent;
        }

        /// <summary>
        /// Adds the SMDR call event to the call and updates the call pointers and flags.
        /// </summary>
        private void AddSMDREvent(CallEvent callEvent) {
            callEvent.CallInfo = this;
            CallEvents.Add(callEvent);

            ISMDRRecord smdrRecord = (ISMDRRecord)callEvent.Record;
            // An abandoned SMDR record ends the call when the call is external. An internal
            // abandon ends it only when the setting allows it and no pure ACD event was seen.
            if (smdrRecord.IsAbandonedCall) {
                if (!smdrRecord.IsInternalCall
                    || (StatisticGlobal.Settings.HandleInternalAbandonInLC && PureACDCallEvents == 0)) {
                    m_IsACDIdleEventReceived = true;
                }
            }

            // An outbound SMDR record added to a call that is not already outbound does not change
            // the direction; it is only logged. The direction is set from SMDR only while this is
            // the call's first event.
            if (smdrRecord.IsOutboundCall && m_CallDirection != CallVector.Outbound && CallEvents.Count > 1) {
                if (Logger.ShouldLog(Level.Debug)) {
                    Logger.Log(Level.Debug, new Token("CallInfo - AddSMDREvent"), "Linking Outbound SMDR record to a call that does not have an outbound ACD record: " + smdrRecord.Parser.Record);
                }
            }
            else if (CallEvents.Count == 1 && smdrRecord.IsInternalCall) {
                // For a first internal event, a missing calling party makes the call inbound and a
                // missing called party makes it outbound. If both parties are present the
                // direction is left as it is.
                if (smdrRecord.CallingParty == null) {
                    m_CallDirection = CallVector.Inbound;
                }
                else if (smdrRecord.CalledParty == null) {
                    m_CallDirection = CallVector.Outbound;
                }
            }
            else if (CallEvents.Count == 1 && smdrRecord.IsOutboundCall) {
                m_CallDirection = CallVector.Outbound;
            }

            if (!MediaServersInvolved.Contains(smdrRecord.Media.ID)) {
                MediaServersInvolved.Add(smdrRecord.Media.ID);
            }

            string[] localIds = CallLifeCycleHelper.CreateSMDRLocalID(smdrRecord, CallInfoManager.DeviceManager);
            if (localIds != null) {
                foreach (string localId in localIds) {
                    if (!string.IsNullOrEmpty(localId) && !m_LocalIDs.ContainsKey(localId)) {
                        m_LocalIDs.Add(localId, localId);
                    }
                }
            }

            if (FirstSMDREvent == null) {
                FirstSMDREvent = callEvent as SMDRCallEvent;
            }
            else {
                // The first SMDR event is chosen by CallIDSeq when both records share a CallID.
                // Otherwise it is chosen by the record start time.
                FirstSMDREvent = ChooseCallEvent(callEvent, FirstSMDREvent, true, false) as SMDRCallEvent;
            }

            if (LastSMDREvent == null) {
                LastSMDREvent = callEvent as SMDRCallEvent;
            }
            else if (((ISMDRRecord)LastSMDREvent.Record).CallIDSeq < smdrRecord.CallIDSeq) {
                LastSMDREvent = callEvent as SMDRCallEvent;
            }

            // Internal records always qualify. For external records, the direction they report
            // must equal the call's current direction. Among the qualifying records, the one with
            // the earliest generated time is kept.
            if (smdrRecord.IsInternalCall || CallLifeCycleHelper.GetDirection(smdrRecord) == m_CallDirection) {
                if (m_FirstSMDREventWithSameCallDirection == null
                    || m_FirstSMDREventWithSameCallDirection.EventGeneratedTime.ToUniversalTime() > callEvent.EventGeneratedTime.ToUniversalTime()) {
                    m_FirstSMDREventWithSameCallDirection = callEvent as SMDRCallEvent;
                }
            }

            // Only the most recent abandoned event stays flushable. A previously kept one is
            // cleared with IsToFlush = false, so one call never reports two abandons.
            if (callEvent.EventType == CallEventType.Abandoned || callEvent.EventType == CallEventType.InterflowedAbandoned) {
                if (m_AbandonedCallEvent == null
                    || m_AbandonedCallEvent.EventGeneratedTime.ToUniversalTime() <= callEvent.EventGeneratedTime.ToUniversalTime()) {
                    if (m_AbandonedCallEvent != null) {
                        m_AbandonedCallEvent.IsToFlush = false;
                    }
                    m_AbandonedCallEvent = callEvent;
                }
            }

            if (smdrRecord.IsConferencedCall) {
                m_IsConferenceCall = true;
            }
            // This counter is read by Duration and IsSMDREventReceived. It is a short, so it wraps
            // past 32767.
            m_SMDREventsCount++;
            m_IsDirty = true;
        }

        /// <summary>
        /// Creates a MiTai call event from the record and adds it to the call.
        /// </summary>
        /// <param name="acdRecord"></param>
        protected CallEvent AddMiTaiEvent(IACDRecord acdRecord) {
            MiTaiCallEvent mitaiCallEvent = null;
            IMiTAIFunctionCode function = acdRecord.Parser as IMiTAIFunctionCode;
            if (function != null) {
                mitaiCallEvent = new MiTaiCallEvent(acdRecord, this);
                AddCallEvent(mitaiCallEvent);
                if (function.IsMiTAIAgentSetMKBReqEvent && acdRecord.MKBCode != null && acdRecord.MKBCode.IsPFWorkTimerCode) {
                    ContainsPFWKT = true;
                }
            }
            return mitaiCallEvent;
        }

        /// <summary>
        /// Adds the MiTai call event to the call. Only the latest call end event is kept.
        /// </summary>
        private void AddMiTaiEvent(CallEvent callEvent) {
            if (callEvent == null || callEvent.EventSource != CallEventSource.MiTai) {
                throw new ArgumentException("AddMiTaiEvent received an invalid CallEvent object");
            }

            bool addEvent = true;
            // A CallEnd event replaces the stored one only when it is strictly later in UTC.
            // Otherwise it is dropped and never joins CallEvents. This keeps at most one CallEnd
            // per call.
            if (callEvent.EventType == CallEventType.CallEnd) {
                if (CallEndEvent != null && CallEndEvent.EventTime.ToUniversalTime() >= callEvent.EventTime.ToUniversalTime()) {
                    addEvent = false;
                }
                else {
                    if (CallEndEvent != null) {
                        // The older CallEnd is removed from the list before the new one is added.
                        CallEvents.Remove(CallEndEvent);
                    }
                    CallEndEvent = callEvent as MiTaiCallEvent;
                }
            }

            if (addEvent) {
                CallEvents.Add(callEvent);
                callEvent.CallInfo = this;
                if (callEvent.EventType == CallEventType.Outbound) {
                    m_CallDirection = CallVector.Outbound;
                }

                MiTaiCallEvent mitaiCallEvent = (MiTaiCallEvent)callEvent;
                // The flag reflects only the latest MiTai event added, not the whole call.
                containsIvrEnterOrExit = mitaiCallEvent.EventType == CallEventType.IVREnter
                    || mitaiCallEvent.EventType == CallEventType.IVRExit;
                if (containsIvrEnterOrExit) {
                    // IVR enter or exit events register the call's global IDs with the manager's
                    // IVR map. Flush removes them again.
                    CallInfoManager.AddGlobalCallIdsToIvrMap(this);
                }
                if (mitaiCallEvent.CallControlEvent is ICallIdEvent) {
                    AddGlobalCallIds(mitaiCallEvent.CallControlEvent as ICallIdEvent);
                }
                if (!MediaServersInvolved.Contains(mitaiCallEvent.MediaID)) {
                    MediaServersInvolved.Add(mitaiCallEvent.MediaID);
                }
                m_IsDirty = true;
            }
        }

        /// <summary>
        /// Checks whether the ACD record terminates the call.
        /// </summary>
        public bool IsCallTerminatingRecord(IACDRecord acdRecord) {
            // Once a PF work timer is on the call, set and remove make-busy both end it, and
            // remove-worktimer never does. Records without a parser do not end it either. Other
            // records fall back to the shared rule.
            if (ContainsPFWKT) {
                IACDFunctionCode function = acdRecord.Parser;
                if (function == null) {
                    return false;
                }
                if (function.IsAgentRemoveWorktimerEvent) {
                    return false;
                }
                if (function.IsAgentRemoveMKBEvent || function.IsAgentSetMKBEvent) {
                    return true;
                }
            }
            return CallLifeCycleHelper.IsCallTerminatingRecord(acdRecord);
        }

        private void SetLastACDEventDuration(ACDCallEvent AcdCallEvent) {
            if (CallEvents.Count <= 0) {
                return;
            }
            if (UsesMatchingEventForDuration(AcdCallEvent)) {
                SetMatchingACDEventDuration(AcdCallEvent);
            }
            else {
                SetLastACDEventNormalDuration(AcdCallEvent);
            }
        }

        /// <summary>
        /// Walks backwards and closes the duration of the most recent open ACD event that needs
        /// one. The walk stops at the first ACD event whose duration is already set (0 or more).
        /// Pausing events (hold, make busy, start work timer) are closed only by an end-call event.
        /// In that case the walk continues, so an end event can close several open events at once.
        /// </summary>
        private void SetLastACDEventNormalDuration(ACDCallEvent AcdCallEvent) {
            for (int index = CallEvents.Count - 1; index >= 0; index--) {
                CallEvent previousEvent = CallEvents[index];
                if (previousEvent.EventSource == CallEventSource.ACD && previousEvent.Duration >= 0) {
                    break;
                }

                ACDCallEvent previousACDEvent = previousEvent as ACDCallEvent;
                if (previousACDEvent != null && previousACDEvent.IsACDDurationNeeded) {
                    bool isPausingEvent = previousEvent.EventType == CallEventType.Hold
                        || previousEvent.EventType == CallEventType.SetMakeBusy
                        || previousEvent.EventType == CallEventType.StartWorkTimer;
                    if (AcdCallEvent.IsEndCallEvent() || !isPausingEvent) {
                        previousEvent.Duration = CallLifeCycleHelper.CalculateEventDuration(AcdCallEvent.EventTime, previousEvent.EventTime);
                        if (!AcdCallEvent.IsEndCallEvent() || !isPausingEvent) {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restore events close only the most recent event of the matching type. Example:
        /// RemoveMakeBusy at 10:05:00 sets the last SetMakeBusy at 10:03:00 to 120 seconds. Any
        /// other type matches Uninitialized.
        /// </summary>
        private void SetMatchingACDEventDuration(ACDCallEvent AcdCallEvent) {
            CallEventType matchingType = CallEventType.Uninitialized;
            if (AcdCallEvent.EventType == CallEventType.RemoveMakeBusy) {
                matchingType = CallEventType.SetMakeBusy;
            }
            else if (AcdCallEvent.EventType == CallEventType.HoldRetrieve) {
                matchingType = CallEventType.Hold;
            }
            else if (AcdCallEvent.EventType == CallEventType.FinishWorktimer) {
                matchingType = CallEventType.StartWorkTimer;
            }

            for (int index = CallEvents.Count - 1; index >= 0; index--) {
                if (CallEvents[index].EventType == matchingType) {
                    CallEvents[index].Duration = CallLifeCycleHelper.CalculateEventDuration(AcdCallEvent.EventTime, CallEvents[index].EventTime);
                    break;
                }
            }
        }

        private bool UsesMatchingEventForDuration(ACDCallEvent AcdCallEvent) {
            return AcdCallEvent.EventType == CallEventType.RemoveMakeBusy
                || AcdCallEvent.EventType == CallEventType.HoldRetrieve
                || AcdCallEvent.EventType == CallEventType.FinishWorktimer;
        }
        #endregion

        #region CallLink CallInfo Modification Members

        /// <summary>
        /// This method adds the single call event object to the list of call events
        /// attached to the current call info.
        /// </summary>
        /// <param name="Record"></param>
        public void AddCallEvent(IRecord Record) {
            if (Record.IsACD()) {
                AddACDEvent(Record as IACDRecord);
            }
            else if (Record.IsSMDR()) {
                AddSMDREvent(Record);
            }
            else {
                Logger.Log(Level.Error, new Token(typeof(CallInfo)), "CallInfo - AddCallEvent - Unrecognised record type");
                throw new ApplicationException("Unknown Record Type");
            }
            
        }
        /// <summary>
        /// This method adds the single call event object to the list of call events
        /// attached to the current call info.
        /// </summary>
        /// <param name="event"></param>
        public void AddCallEvent(CallEvent @event) {
           // FinishWorktimer and RemoveMakeBusy never move the first or last call pointers. This
           // keeps after-call work from stretching the call's visible time span. A stored time of
           // DateTime.MinValue is treated as unset and is always replaced.
           if (@event.EventType != CallEventType.FinishWorktimer && @event.EventType != CallEventType.RemoveMakeBusy) {                
                if (FirstCallEvent == null || FirstCallEvent.EventStartTime == DateTime.MinValue ||
                    FirstCallEvent.EventStartTime.ToUniversalTime() > @event.EventStartTime.ToUniversalTime()) {
                    this.FirstCallEvent = @event;
                }
                if (LastCallEvent == null || LastCallEvent.EventGeneratedTime == DateTime.MinValue ||
                   LastCallEvent.EventGeneratedTime.ToUniversalTime() < @event.EventGeneratedTime.ToUniversalTime()) {
                   this.LastCallEvent = @event;
                }
            }    
            // Dispatches on the event source. Any source other than ACD, SMDR or MiTai throws.
            switch (@event.EventSource) {
            case CallEventSource.ACD:
                AddACDEvent(@event);
                break;
            case CallEventSource.SMDR:
                AddSMDREvent(@event);
                break;
            case CallEventSource.MiTai:
                AddMiTaiEvent(@event);
                break;
            default:
                throw new Exception(String.Format("Unrecognized CallEventSource type: {0}", @event.EventSource));
            }
        }
        /// <summary>
        /// Merge two call info objects and return the merged object.
        /// </summary>
        /// <param name="Lhs"></param>
        /// <param name="Rhs"></param>
        public static CallInfo operator +(CallInfo Lhs, CallInfo Rhs) {
            return Lhs.Merge(Rhs);
        }

        /// <summary>
        /// Actual Merge operator and worker method
        /// </summary>
        /// <param name="MergeFrom"></param>
        public CallInfo Merge(CallInfo MergeFrom) {
            // The merged call is a new object. Events are moved, not copied: each event's CallInfo
            // is repointed to the merged call, so the two source objects must not be used
            // afterwards. The merged call keeps this call's GlobalCallID.
            CallInfo Merged = new CallInfo(m_CallInfoManager);

            Merged.ContainsConferenceSegment = ContainsConferenceSegment || MergeFrom.ContainsConferenceSegment;
            
            MergeCallEvents(Merged, MergeFrom);
            // Codes from MergeFrom are added first, then this call's codes, each through
            // AddClassificationCode. A real code can therefore replace a matching default code,
            // and duplicates collapse.
            MergeClassificationCodes(MergeFrom, Merged);
            MergeClassificationCodes(this, Merged);
            Merged.m_IsACDIdleEventReceived = MergeFrom.IsACDIdleEventReceived || IsACDIdleEventReceived;
            // The sum is cast back to Int16 and wraps if the two counts together exceed 32767.
            Merged.m_SMDREventsCount = (Int16)(MergeFrom.m_SMDREventsCount + m_SMDREventsCount);
            Merged.m_PureACDCallEvents = MergeFrom.m_PureACDCallEvents + m_PureACDCallEvents;
            //Calculate the call vector if possible / valid.
            MergeCallDirection(Merged, MergeFrom);
            Merged.m_LocalIDs = new Dictionary<string, string>(MergeFrom.LocalIDs);
            foreach (string TempLid in LocalIDs.Keys) {
                if (!Merged.LocalIDs.ContainsKey(TempLid)) {
                    Merged.m_LocalIDs.Add(TempLid, TempLid);
                }
            }
            Merged.MediaServersInvolved = new List<String>(MergeFrom.MediaServersInvolved);
            foreach (string TempMsr in MediaServersInvolved) {
                if (!Merged.MediaServersInvolved.Contains(TempMsr)) {
                    Merged.MediaServersInvolved.Add(TempMsr);
                }
            }
            Merged.m_GlobalCallID = GlobalCallID;
            Merged.ContainsPFWKT = ContainsPFWKT || MergeFrom.ContainsPFWKT;
            Merged.ContainsEndedWorktimer = ContainsEndedWorktimer || MergeFrom.ContainsEndedWorktimer;
            Merged.ContainsWorktimer = ContainsWorktimer || MergeFrom.ContainsWorktimer;
            Merged.m_IsConferenceCall = m_IsConferenceCall || MergeFrom.m_IsConferenceCall;
            Merged.m_IsDirty = true;
             
            return Merged;
        }

        /// <summary>
        /// Merges the call events and the event pointers of both calls into the merged call.
        /// </summary>
        private void MergeCallEvents(CallInfo Merged, CallInfo MergeFrom) {
            Merged.CallEvents = new List<CallEvent>();
            foreach (CallEvent mergeFromEvent in MergeFrom.CallEvents) {
                // CallEnd events go through AddCallEvent so that only the latest one survives. All
                // other events are appended directly, bypassing the pointer and flag updates;
                // those pointers are set later in this method.
                mergeFromEvent.CallInfo = Merged;
                if (mergeFromEvent.EventType == CallEventType.CallEnd) {
                    Merged.AddCallEvent(mergeFromEvent);
                }
                else {
                    Merged.CallEvents.Add(mergeFromEvent);
                }
            }

            foreach (CallEvent thisEvent in CallEvents) {
                bool addEvent = true;
                // This call's InQueue and IVR events are dropped when an event of the same type,
                // time and media already exists from MergeFrom. InQueue events must also share the
                // DN to match.
                if (thisEvent.EventType == CallEventType.InQueue
                    || thisEvent.EventType == CallEventType.IVREnter
                    || thisEvent.EventType == CallEventType.IVRExit) {
                    if (Merged.EventExists(thisEvent, InQueueAndIVREventMatcher)) {
                        addEvent = false;
                    }
                }
                if (addEvent) {
                    thisEvent.CallInfo = Merged;
                    if (thisEvent.EventType == CallEventType.CallEnd) {
                        Merged.AddCallEvent(thisEvent);
                    }
                    else {
                        Merged.CallEvents.Add(thisEvent);
                    }
                }
            }

            Merged.FirstACDEvent = ChooseCallEvent(FirstACDEvent, MergeFrom.FirstACDEvent, true) as ACDCallEvent;
            // On equal first ACD times, the outbound event wins so the merged call keeps the
            // outbound start.
            if (FirstACDEvent != null && MergeFrom.FirstACDEvent != null) {
                if (FirstACDEvent.EventTime.ToUniversalTime() == MergeFrom.FirstACDEvent.EventTime.ToUniversalTime()) {
                    if (FirstACDEvent.EventType == CallEventType.Outbound) {
                        Merged.FirstACDEvent = FirstACDEvent;
                    }
                    else if (MergeFrom.FirstACDEvent.EventType == CallEventType.Outbound) {
                        Merged.FirstACDEvent = MergeFrom.FirstACDEvent;
                    }
                }
            }
            Merged.LastACDEvent = ChooseCallEvent(LastACDEvent, MergeFrom.LastACDEvent, false) as ACDCallEvent;
            Merged.LastACDEventNotRemoveWorktimer = ChooseCallEvent(LastACDEventNotRemoveWorktimer, MergeFrom.LastACDEventNotRemoveWorktimer, false) as ACDCallEvent;
            // Passing false here compares SMDR events by CallIDSeq when their CallIDs match. The
            // same-direction pointer below always compares by time.
            Merged.FirstSMDREvent = ChooseCallEvent(FirstSMDREvent, MergeFrom.FirstSMDREvent, true, false) as SMDRCallEvent;
            Merged.LastSMDREvent = ChooseCallEvent(LastSMDREvent, MergeFrom.LastSMDREvent, false) as SMDRCallEvent;
            Merged.m_FirstSMDREventWithSameCallDirection = ChooseCallEvent(FirstSMDREventWithSameCallDirection, MergeFrom.FirstSMDREventWithSameCallDirection, true, true) as SMDRCallEvent;
            Merged.FirstCallEvent = ChooseCallEvent(FirstCallEvent, MergeFrom.FirstCallEvent, true, true);
            Merged.LastCallEvent = ChooseCallEvent(LastCallEvent, MergeFrom.LastCallEvent, false);
            Merged.CallEndEvent = ChooseCallEvent(CallEndEvent, MergeFrom.CallEndEvent, false) as MiTaiCallEvent;
            Merged.m_AbandonedCallEvent = ChooseCallEvent(m_AbandonedCallEvent, MergeFrom.m_AbandonedCallEvent, false);

            //Only the latest abandoned event is flushed
            if (m_AbandonedCallEvent != null && MergeFrom.m_AbandonedCallEvent != null) {
                // Of two abandoned events, the one not chosen is marked so it is not flushed.
                if (Merged.m_AbandonedCallEvent == m_AbandonedCallEvent) {
                    MergeFrom.m_AbandonedCallEvent.IsToFlush = false;
                }
                else {
                    m_AbandonedCallEvent.IsToFlush = false;
                }
            }

            Merged.GlobalCallIds.UnionWith(MergeFrom.GlobalCallIds);
            Merged.GlobalCallIds.UnionWith(GlobalCallIds);
            // Registers the merged call's IDs, which hold the IDs of both calls.
            CallInfoManager.AddGlobalCallIdsToIvrMap(Merged);
        }

        /// <summary>
        /// Matches in queue and IVR events of the same type, time and media server.
        /// </summary>
        private bool InQueueAndIVREventMatcher(CallEvent lhs, CallEvent rhs) {
            // Events match only when type, UTC time and media ID are all equal. InQueue events
            // also need both MiTai control events with the same DN. The same instance always
            // matches.
            bool matched = false;
            if (lhs.EventType != rhs.EventType
                || lhs.EventTime.ToUniversalTime() != rhs.EventTime.ToUniversalTime()
                || lhs.MediaID != rhs.MediaID) {
                return false;
            }

            if (lhs.EventType != CallEventType.InQueue || lhs == rhs) {
                matched = true;
            }
            else {
                MiTaiCallEvent lhsMiTaiEvent = lhs as MiTaiCallEvent;
                MiTaiCallEvent rhsMiTaiEvent = rhs as MiTaiCallEvent;
                if (lhsMiTaiEvent != null && rhsMiTaiEvent != null) {
                    BaseEvent lhsControlEvent = lhsMiTaiEvent.CallControlEvent;
                    BaseEvent rhsControlEvent = rhsMiTaiEvent.CallControlEvent;
                    if (lhsControlEvent != null && rhsControlEvent != null && lhsControlEvent.DN == rhsControlEvent.DN) {
                        matched = true;
                    }
                }
            }
            return matched;
        }

        /// <summary>
        /// The merge logic for the Call Event Types
        /// </summary>
        public delegate bool EventMatcher(CallEvent Lhs, CallEvent Rhs);

        /// <summary>
        /// Find the call event that happened earlier of the two call events
        /// </summary>
        private CallEvent ChooseCallEvent(CallEvent callEvent1, CallEvent callEvent2, bool earlier)
        {
            return ChooseCallEvent(callEvent1, callEvent2, earlier, false);
        }
        /// <summary>
        /// Find the call event that happened earlier of the two call events
        /// </summary>
        private CallEvent ChooseCallEvent(CallEvent callEvent1, CallEvent callEvent2, bool earlier, bool comparedByEventTime)
        {
            CallEvent pickedEvent = null;

            if (null != callEvent1 && null != callEvent2) {
                DateTime callEventTime1 = callEvent1.EventGeneratedTime;
                DateTime callEventTime2 = callEvent2.EventGeneratedTime;

                //Compare the sequence of the call events
                if (!comparedByEventTime && callEvent1 is SMDRCallEvent && callEvent2 is SMDRCallEvent) {
                    ISMDRRecord smdr1 = callEvent1.Record as ISMDRRecord;
                    ISMDRRecord smdr2 = callEvent2.Record as ISMDRRecord;
                    //Compare the sequence of the call events
                    if (smdr1.CallID != null && smdr2.CallID != null && smdr1.CallID != string.Empty && smdr2.CallID != string.Empty) {
                        if (smdr1.CallID == smdr2.CallID) {
                            if ((earlier && smdr1.CallIDSeq <= smdr2.CallIDSeq)
                                || (!earlier && smdr1.CallIDSeq >= smdr2.CallIDSeq)) {
                                return callEvent1;
                            }
                            else {
                                return callEvent2;
                            }
                        }
                        else {
                            //Compare the event time 
                            comparedByEventTime = true;
                        }
                    }
                    else
                    {
                        comparedByEventTime = true;
                    }
                }

                if (comparedByEventTime && callEvent1 is SMDRCallEvent)
                {
                    //Compare the record start time of the SMDR records
                    callEventTime1 = (callEvent1 as SMDRCallEvent).SourceSMDRRecord.Parser.RecordStarted;
                }

                if (comparedByEventTime && callEvent2 is SMDRCallEvent)
                {
                    //Compare the record start time of the SMDR records
                    callEventTime2 = (callEvent2 as SMDRCallEvent).SourceSMDRRecord.Parser.RecordStarted;
                }

                //Compare the event time 
                if ((earlier && callEventTime1.ToUniversalTime() <= callEventTime2.ToUniversalTime())
                    || (!earlier && callEventTime1.ToUniversalTime() >= callEventTime2.ToUniversalTime())) {
                    pickedEvent = callEvent1;
                }
                else {
                    pickedEvent = callEvent2;
                }
            }
            else {
                if (callEvent1 != null) {
                    pickedEvent = callEvent1;
                }
                else if (callEvent2 != null) {
                    pickedEvent = callEvent2;
                }
            }

            return pickedEvent;
        }

        /// <summary>
        /// The direction comes from whichever side supplied the merged first ACD event, but only
        /// when that event is a PBX event. Otherwise it comes from the side that supplied the first
        /// SMDR event. With neither, this call's direction is kept.
        /// </summary>
        private void MergeCallDirection(CallInfo Merged, CallInfo MergeFrom) {
            if (Merged.FirstACDEvent != null && Merged.FirstACDEvent.IsPBXEvent) {
                if (Merged.FirstACDEvent == this.FirstACDEvent) {
                    Merged.m_CallDirection = this.Direction;
                }
                else { 
                    Merged.m_CallDirection = MergeFrom.Direction;
                }
            }
            else if (Merged.FirstSMDREvent != null)
            {
                if (Merged.FirstSMDREvent == this.FirstSMDREvent)
                {
                    Merged.m_CallDirection = this.Direction;
                }
                else
                {
                    Merged.m_CallDirection = MergeFrom.Direction;
                }
            }
            else
            {
                //otherwise we have no info on the direction
                Merged.m_CallDirection = this.Direction;
            }
        }

        private void MergeClassificationCodes(CallInfo MergeFrom, CallInfo Merged) {
            ClassificationCodeEntry[] entries = MergeFrom.m_ClassificationCodesEntered.ToArray();

            foreach (ClassificationCodeEntry classificationCodeEntry in entries) {
                Merged.AddClassificationCode(classificationCodeEntry.ClassificationCode, classificationCodeEntry.EntryTime, classificationCodeEntry.Extn, classificationCodeEntry.Agent, classificationCodeEntry.Media);
            }
        }

        /// <summary>
        /// Checks whether the call events contain the specified event.
        /// </summary>
        /// <param name="EventToMatch"></param>
        /// <param name="Matcher"></param>
        public Boolean EventExists(CallEvent EventToMatch, EventMatcher Matcher) {
            foreach (CallEvent TempCallEvent in CallEvents) {
                if (Matcher(EventToMatch, TempCallEvent)) return true;
            }
            return false;
        }

        /// <summary>
        /// Flush the records those belong to the current call.
        /// </summary>
        public bool Flush()
        {
            // Check if the ACD Life Cycle is ON. If yes, then it would be necessary to run the SetSegmentCompletedEventsToFlush method.
            // Also it necessary to check the LifeCyle Passive Historical setting is ON.
            if (CallInfoManager.IsLifeCycleReportingOn || StatisticGlobal.Settings.EnableLifeCycleHistorical)
            {
                if (Properties.Settings.Default.LogCallInfoMgrRecordProcessingVerbosely && Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "CallInfo.Flush(): {0}", this);
                }

                //Sort the events
                try
                {
                    // Sorting must come first: the phone lookup, the segment rebuild and the
                    // flushed order all read CallEvents in this order. A comparer failure is
                    // logged and rethrown, so Flush does not return.
                    CallEvents.Sort(new CallEventComparer());
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                    throw;
                }

                // Set the call events flag to ToFlush
                if (StatisticGlobal.Settings.ProcessConferenceRecordsInLifeCycle)
                {
                    CreditConferenceCall();
                }

                // Set the phone number
                SetPhoneNumber();

                //Update the call event accordingly and subsequent flush process
                if (PhoneNumber != "0000000000")
                {
                    SetSegmentCompletedEventsToFlush();

                    //Update the Call with Classification code
                    UpdateCallWithClassificationCodeEvents();
                    AddInterflownToRecord();
                    AddSummaryEvent();
                    FlushLifeCycleReportData();
                }
            }
            if (ShouldFlushClassificationCodes()) {
                FlushClassificationCodes();
            }
            // Always runs last, even when nothing was flushed, so the IVR map does not keep
            // finished calls.
            CallInfoManager.RemoveGlobalCallIdsFromIvrMap(this);
            return true;
        }

        /// <summary>
        /// The goal for this method is to take any ACD events that have UII events on them.
        /// Iterate through the call events, finding all events that contain ininterflowed events.
        /// Then iterate through all ringing events, finding the first ringing event that has a time
        /// (Ringing Time) later then the interflow event (Time of interflow event + call duration => Answer Time).
        /// When we find a ringing event, we want to remove it from the ringing collection (because we are going to
        /// create an ACDCallEvent with it). From there we create a new ACDCallEvent and modify the settings of 
        /// devices involved.
        /// </summary>
        public void AddInterflownToRecord() {
            List<CallEvent> interflownEvents   = new List<CallEvent>();
            List<CallEvent> ringingEvents      = new List<CallEvent>();
            
            foreach (CallEvent TempCallEvent in CallEvents) {
                if (TempCallEvent.EventType == CallEventType.Interflowed) {
                    interflownEvents.Add(TempCallEvent);
                }
                else if (TempCallEvent.EventType == CallEventType.Ringing) {
                    ringingEvents.Add(TempCallEvent);
                }
            }

            List<Tuple<CallEvent, CallEvent>> interflownObjects = new List<Tuple<CallEvent, CallEvent>>();
            //if there are events we are going to reverse iterate
            for (int index = interflownEvents.Count - 1; index >= 0; index--) {
                CallEvent interflowEvent   = interflownEvents[index];
                
                //iterate over the ringing events
                for (int indexRingings = 0; indexRingings < ringingEvents.Count; indexRingings++) {
                    CallEvent ringing = ringingEvents[indexRingings];
                    if (ringing.EventTime > interflowEvent.EventTime) {
                        interflownObjects.Add(new Tuple<CallEvent, CallEvent>(interflowEvent, ringing));
                        
                        //remove elems from ringings
                        ringingEvents.RemoveRange(indexRingings, ringingEvents.Count - indexRingings);
                        break;
                    }
                }
            }

            //now that we have a collection that looks like (interflow/firstRingingEvent), create ACD events
            foreach (Tuple<CallEvent, CallEvent>Item in interflownObjects) {
                //acquire our base event interflow
                CallEvent InterflowEvent         = Item.Item1;
                CallEvent RingingEvent           = Item.Item2;
                // Only ringing events backed by ACD records become InterflowDestination events.
                // Each is timed from the end of the interflow: interflow time plus interflow
                // duration. Its duration runs up to the ringing time, rounded by Convert.ToInt32.
                if (RingingEvent.Record is IACDRecord) {
                    ACDCallEvent InterflownCallEvent = new ACDCallEvent(RingingEvent.Record as IACDRecord, this);
                    InterflownCallEvent.Agent             = null;
                    InterflownCallEvent.Extension         = null;
                    InterflownCallEvent.EventType         = CallEventType.InterflowDestination;
                    InterflownCallEvent.Queue             = InterflowEvent.PrimaryDevice as Queue;
                    InterflownCallEvent.PrimaryDevice     = InterflowEvent.PrimaryDevice as Queue;
                    InterflownCallEvent.EventTime         = InterflowEvent.EventTime.AddSeconds(InterflowEvent.Duration);                    
                    InterflownCallEvent.Duration          = Convert.ToInt32(RingingEvent.EventTime.Subtract(InterflownCallEvent.EventTime).TotalSeconds);
                    foreach (CallEvent CallEvent in CallEvents) {
                        if (CallEvent == InterflowEvent) {
                            CallEvent.PrimaryDevice = InterflowEvent.Queue;
                            break;
                        }
                    }
                    // Added through AddACDEvent, so it updates the ACD pointers and counts as a
                    // pure ACD event.
                    AddACDEvent(InterflownCallEvent);
                }
            }
        }

        /// <summary>
        /// Adds a Summary Event for the call to the call info.
        /// </summary>
        public void AddSummaryEvent() {

            // The summary copies the first SMDR record and stamps it with the call Duration.
            // Internal calls with both parties present credit the calling agent, or else the
            // calling extension. Calls to the organisation only set the caller identification.
            // With no SMDR event, the first ACD record is used instead.
            if (FirstSMDREvent != null && FirstSMDREvent.Record != null) {
                ISMDRRecord SMDRRecord = FirstSMDREvent.Record as ISMDRRecord;
                CallEvent Event = new SMDRCallEvent(SMDRRecord, this);
                Event.SummaryRecordDuration = Duration;
                Event.EventType = CallEventType.Summary;
                // Changed the internal logic to determine agenbt and ext for internal calls.
                if (SMDRRecord != null && SMDRRecord.IsInternalCall && SMDRRecord.CalledParty != null && SMDRRecord.CallingParty != null) {
                    if (SMDRRecord.CallingAgent != null) {
                        Event.Agent = SMDRRecord.CallingAgent as VoiceAgent;
                        Event.CallerIdentification = Event.Agent.ID;
                    }
                    else if (SMDRRecord.CallingExtn != null) {
                        Event.Extension = SMDRRecord.CallingExtn as VoiceExtn;
                        Event.CallerIdentification = Event.Extension.ID;
                    }
                }
                else if (SMDRRecord != null && SMDRRecord.IsInternalCallToOrganisation && SMDRRecord.CallingParty != null) {
                    // Set up the caller identification if the call is an internal call to a huntgroup.
                    if (SMDRRecord.CallingAgent != null) {
                        Event.CallerIdentification = SMDRRecord.CallingAgent.ID;
                    }
                    else if (SMDRRecord.CallingExtn != null) {
                        Event.CallerIdentification = SMDRRecord.CallingExtn.ID;
                    }
                }
                // Adding the summary through AddSMDREvent counts it in the SMDR total and can move
                // the SMDR pointers.
                AddSMDREvent(Event);
            }
            else {

                if (FirstACDEvent != null && FirstACDEvent.Record is IACDRecord) {
                    CallEvent Event = new ACDCallEvent(FirstACDEvent.Record as IACDRecord, this);
                    Event.SummaryRecordDuration = Duration;
                    Event.EventType = CallEventType.Summary;
                    AddACDEvent(Event);
                }
            }
        }
        #endregion

        private void CreditConferenceCall() {
            if (m_IsConferenceCall) {
                //conference call
                StatisticsConference conference = new StatisticsConference(this.CallEvents);
                conference.CreditDevicesForConference();
            }
        }

        private void SetPhoneNumber() {
            try {
                StatisticMgr statisticManager = CallInfoManager.DeviceManager;
                Guid matchedMedia = Guid.Empty;

                // Phone number sources in order of preference: the same-direction SMDR record, the
                // first SMDR record, the external party, and then the first matching MiTai control
                // event. A failure in any step is logged at debug level only and leaves the number
                // as it was.
                SMDRCallEvent firstsmdrEvent = FirstSMDREventWithSameCallDirection;
                //If there is no SMDR call event with the same call direction, try to find the first SMDR call event in the call
                if (firstsmdrEvent == null) {
                    firstsmdrEvent = FirstSMDREvent;
                }

                if (firstsmdrEvent != null) {
                    // Try to set the Phone Number from the SMDR Event (It is the most reliable information if it is an SMDR call)
                    m_PhoneNumber = this.GetPhoneNumber(firstsmdrEvent.SourceSMDRRecord);

                    // If not, try to set the Phone Number from the External Party
                    if (string.IsNullOrEmpty(m_PhoneNumber)) {
                        // The external party is looked up on FirstSMDREvent, even when the number
                        // came from the same-direction event.
                        Device externalCaller = FirstSMDREvent.GetExternalParty(firstsmdrEvent.PrimaryDevice);
                        if (externalCaller != null) {
                            m_PhoneNumber = externalCaller.ID;
                            if (externalCaller.MediaServer != null) {
                                matchedMedia = externalCaller.MediaServer.PKey;
                            }
                        }
                    }
                    else {//Assume the SMDR info is trusted info
                        matchedMedia = FirstSMDREvent.SourceSMDRRecord.Media.PKey;
                    }
                }

                // If not, try to set the Phone Number from the Mitai Event, dial() or rdvs()
                if (string.IsNullOrEmpty(m_PhoneNumber)) {
                    foreach (CallEvent TempCallEvent in this.CallEvents) {
                        if (TempCallEvent is MiTaiCallEvent) {
                            BaseEvent controlEvent = (((MiTaiCallEvent)TempCallEvent).CallControlEvent);
                            if (controlEvent != null &&
                                ((this.Direction == CallVector.Inbound && controlEvent.EventType == EventType.CallReceivedEvent) ||
                                (this.Direction == CallVector.Outbound && controlEvent.EventType == EventType.CallDeliveredEvent))) {
                                m_PhoneNumber = this.GetPhoneNumber(controlEvent);
                                matchedMedia = statisticManager.GetMedia(TempCallEvent.MediaID).PKey;
                                break;
                            }
                        }
                    }
                }

                // Hide the phone number if necessary
                if (!string.IsNullOrEmpty(m_PhoneNumber) && StatStreamHelper.IsHideInReportNumber(m_PhoneNumber, matchedMedia)) {
                    m_PhoneNumber = StatStreamHelper.MaskPhoneNumber(m_PhoneNumber, MaskingType.Zeros);
                }

                // Set Phone Location
                if (!string.IsNullOrEmpty(m_PhoneNumber) && matchedMedia != Guid.Empty) {
                    // Set the location of internal call to "Internal"
                    if (firstsmdrEvent != null && firstsmdrEvent.SourceSMDRRecord != null && firstsmdrEvent.SourceSMDRRecord.IsInternalCallToOrganisation) {
                        this.m_Location = "Internal";
                    }
                    else {
                        m_Location = StatStreamHelper.DetermineLocation(m_PhoneNumber, matchedMedia);
                    }
                }
            }
            catch (Exception ex) {
                if (Logger.ShouldLog(Level.Debug)) {
                    Logger.Log(Level.Debug, new Token(typeof(CallInfo)), "CallInfo - SetPhoneNumber - Error to popluate the phone number for the call {0}", ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Direction decides the primary source. When the number is empty, the record's own phone
        /// number is used instead. If the number equals the handling device ID, the record's own
        /// phone number is used when it differs from that ID.
        /// </summary>
        private string GetPhoneNumber(ISMDRRecord smdrRecord) {
            string phone = null;
            string deviceId = null;
            if (this.Direction == CallVector.Outbound) {
                phone = this.GetPhoneNumberForOutbound(smdrRecord);
            }
            else {
                phone = this.GetPhoneNumberForInbound(smdrRecord);
            }

            if (this.FirstACDEvent != null) {
                Device device = this.FirstACDEvent.PrimaryDevice;
                if (device != null) {
                    deviceId = device.ID;
                }
            }
            else {
                if (smdrRecord.IsInternalCall) {
                    deviceId = smdrRecord.Parser.CalledParty;
                }
            }

            if (string.IsNullOrEmpty(phone) || phone == deviceId) {
                if (smdrRecord.PhoneNumber != null && string.IsNullOrEmpty(smdrRecord.PhoneNumber.ID) == false &&
                    smdrRecord.PhoneNumber.ID != deviceId) {
                    phone = smdrRecord.PhoneNumber.ID;
                }
            }

            return phone;
        }

        private string GetPhoneNumberForInbound(ISMDRRecord smdrRecord) {
            string phone = null;
            if (smdrRecord.IsInternalCall && smdrRecord.Parser.IsCallingPartyValid) {
                phone = smdrRecord.Parser.CallingParty;
            }
            else if (smdrRecord.Parser.IsANIValid) {
                phone = smdrRecord.Parser.ANIDigits;
            }
            
            return phone;

        }

        /// <summary>
        /// Outbound preference: the internal called party, then the outbound pulsed digits, then a
        /// non-trunk called party, then dialed digits without queue reporting.
        /// </summary>
        private string GetPhoneNumberForOutbound(ISMDRRecord smdrRecord) {
            string phone = null;
            if (smdrRecord.IsInternalCall && smdrRecord.Parser.IsCalledPartyValid) {
                phone = smdrRecord.Parser.CalledParty;
            }
            else if (!string.IsNullOrEmpty(smdrRecord.OutboundPulsedDigitsDialed)) {
                phone = smdrRecord.OutboundPulsedDigitsDialed;
            }
            else if (smdrRecord.Parser.IsCalledPartyValid && !smdrRecord.Parser.IsCalledPartyTrunk) {
                phone = smdrRecord.Parser.CalledParty;
            }
            else if (smdrRecord.Parser.IsDigitsDialedValid && smdrRecord.Parser.DoesDigitsDialedContainQueueReporting == false) {
                phone = smdrRecord.PulsedDigitsDialed;
            }

           return phone;
        }

        /// <summary>
        /// Uses the DN when present, otherwise the dialed digits. Event types other than the three
        /// handled return null.
        /// </summary>
        private string GetPhoneNumber(BaseEvent callControlEvent) {
            string phone = null;
            switch (callControlEvent.EventType) {
                case EventType.CallReceivedEvent:
                    CallReceivedEvent evt = (CallReceivedEvent)callControlEvent;
                    if (string.IsNullOrEmpty(evt.CallingDevice.Dn)) {
                        phone = evt.CallingDevice.DialedDigits;
                    }
                    else {
                        phone = evt.CallingDevice.Dn;
                    }
                    break;
                case EventType.CallDeliveredEvent:
                    CallDeliveredEvent evt2 = (CallDeliveredEvent)callControlEvent;
                    if (string.IsNullOrEmpty(evt2.CalledDevice.Dn)) {
                        phone = evt2.CalledDevice.DialedDigits;
                    }
                    else {
                        phone = evt2.CalledDevice.Dn;
                    }
                    break;
                case EventType.PathRequestEvent:
                    PathRequestEvent evt3 = (PathRequestEvent)callControlEvent;
                    if (string.IsNullOrEmpty(evt3.AcdCallerDevice.Dn)) {
                        phone = evt3.AcdCallerDevice.DialedDigits;
                    }
                    else {
                        phone = evt3.AcdCallerDevice.Dn;
                    }
                    break;
            }

            return phone;
        }

        #region Support Methods for Flush

        /// <summary>
        /// Rebuilds the event list so that every SetAccountCode event is followed directly by a
        /// SegmentCompleted copy built from the same record. The original events stay where they
        /// were. The per-device dictionary keeps only the latest segment event for each device key,
        /// and nothing after the loop reads it.
        /// </summary>
        private void SetSegmentCompletedEventsToFlush() {
            // Set the SegmentCompleted Events ToFlush 
            //Create a list of call events and add each batch of events to the list in order.
            //Add the first segmentcompleted event to the call for statistical purposes
            Dictionary<string, CallEvent> latestCallEventsInBatch = new Dictionary<string, CallEvent>();
            List<CallEvent> tempCallEventList = new List<CallEvent>();

            for (int index = 0; index < CallEvents.Count; ++index) {
                CallEvent Event = CallEvents[index];
                tempCallEventList.Add(Event);

                Device TempDevice = null;
                if (Event.EventType == CallEventType.SegmentCompleted
                    || Event.EventType == CallEventType.SetAccountCode) {
                    // A SetAccountCode event is not changed in place. A new SMDR event of type
                    // SegmentCompleted is inserted right after it, so both appear in the list that
                    // replaces CallEvents.
                    if (Event.EventType == CallEventType.SetAccountCode) {
                        //make a new event from the Set Account Code event and set the event to 
                        //a CallSegment event
                        SMDRCallEvent NewEvent = new SMDRCallEvent(Event.Record, this);
                        NewEvent.EventType = CallEventType.SegmentCompleted;

                        tempCallEventList.Add(NewEvent);
                        Event = NewEvent;
                    }
                    TempDevice = Event.PrimaryDevice;
                }


                if (TempDevice != null) {
                    string DeviceKey = TempDevice.MakeKey();
                    if (latestCallEventsInBatch.ContainsKey(DeviceKey)) {
                        latestCallEventsInBatch[DeviceKey] = Event;
                    }
                    else {
                        latestCallEventsInBatch.Add(DeviceKey, Event);
                    }
                }
            }

            //Clear the original collection and set a new one
            CallEvents.Clear();
            CallEvents = tempCallEventList;
        }

        /// <summary>
        /// Flushes every event except CallEstablishedAtExtension. Those are flushed only when the
        /// call also holds a MiTaiCallDistributed event.
        /// </summary>
        private void FlushLifeCycleReportData()
        {
            foreach (CallEvent TempCallEvent in CallEvents) {
                //The earlier implementation on this part is the call follow on is followed by the main call
                //This might cause some problems for Daily Performance report and cannot find the customer's name and number
                //So they are flushed as long as they are set to be flushed
                //If there is distributed record, the Call extension estblished record would be ignored.
                if (TempCallEvent.EventType == CallEventType.CallEstablishedAtExtension) {
                    if (CollectionContainsDistributedRecord(CallEvents)) {
                        TempCallEvent.Flush();
                    }
                }
                else {
                    TempCallEvent.Flush();
                }
            }
        }

        private bool CollectionContainsDistributedRecord(List<CallEvent> events) {
            CallEvent distributedRecord = events.Find(delegate(CallEvent evt) {
                return evt.EventType == CallEventType.MiTaiCallDistributed;
            });
            return distributedRecord != null;
        }

        /// <summary>
        /// Enforcement runs first, so a mandatory default code can be added before the check. Codes
        /// are flushed only when the call lasted at least one second: a Duration of zero or less
        /// skips them even if codes exist.
        /// </summary>
        private bool ShouldFlushClassificationCodes() {
            EnforceClassificationCodeRequirements();
            if (WereAnyClassificationCodesEntered() == false) {
                return false;
            }
            return (Duration > 0);
        }

        /// <summary>
        /// Each classification code record credits every affected device, then the code itself,
        /// then the costing trace. A device that appears in several events is credited only once
        /// per record, because the set removes duplicates.
        /// </summary>
        protected void FlushClassificationCodes() {
            int totalDurationSeconds = Duration;
            ClassificationCodeRecord[] Records = GetClassificationCodeRecords(totalDurationSeconds);
            HashSet<Device> AffectedDevices = GetAffectedDevices();

            for (int RecordIndex = 0; RecordIndex < Records.Length; ++RecordIndex) {
                foreach (Device dev in AffectedDevices) {
                    dev.CreditDevice(Records[RecordIndex]);
                }
                Records[RecordIndex].ClassificationCode.CreditDevice(Records[RecordIndex]);
                CallInfoManager.StatisticManager.VoiceDeviceStatStream.UpdateCostingTrace(Records[RecordIndex]);
            }
        }

        private bool WereAnyClassificationCodesEntered() {
            if (m_ClassificationCodesEntered.Count > 0) {
                return true;
            }
            foreach (CallEvent TempCallEvent in CallEvents) {
                ISMDRRecord smdrRecord = TempCallEvent.Record as ISMDRRecord;
                if (smdrRecord != null) {
                    AccCode ClassificationCode = smdrRecord.AccountCode;
                    if (ClassificationCode != null && ClassificationCode.IsClassificationCode) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Computes the duration of the current call for statistical purposes.
        /// </summary>
        public int Duration {
            // Duration in whole seconds. For a call with SMDR events, only SMDR events with a
            // positive duration set the span: the earliest EventTime to the latest
            // EventGeneratedTime. ACD event times count only when no SMDR event was added.
            // Example: SMDR from 10:00:00 to 10:02:30 gives 150 seconds. If a queue includes the
            // work timer and StartWorkTimer events total 40 seconds, the result is 190.
            get {
                Boolean UseWorkTimerToDetermineDuration = false;
                int AdjustedDuration = 0;
                DateTime OldestTime = DateTime.MaxValue;
                DateTime NewestTime = DateTime.MinValue;

                foreach (CallEvent Event in CallEvents) {
                    ACDCallEvent AcdCallEvent = Event as ACDCallEvent;
                    if (AcdCallEvent != null) {

                        // The work timer setting is taken from the first ACD event whose queue
                        // reports true. Once it is true it is never reset, because later events
                        // are not tested.
                        if (!UseWorkTimerToDetermineDuration) {
                            //Once we have determined that the work timer should be used once on outermost while loop, we do not need to continue testing
                            if (AcdCallEvent.Record is IACDRecord) {
                                Queue queue = (AcdCallEvent.Record as IACDRecord).Queue;
                                if (queue != null) {
                                    UseWorkTimerToDetermineDuration = queue.IncludeWorkTimer;
                                }
                            }
                        }

                        if (AcdCallEvent.EventType == CallEventType.StartWorkTimer && AcdCallEvent.Duration > 0) {
                            AdjustedDuration += AcdCallEvent.Duration;
                        }

                        //Only process ACD event times if the call has no SMDR events
                        if (SMDRRecordEventsCount == 0) {
                            if (AcdCallEvent.EventTime.ToUniversalTime() < OldestTime.ToUniversalTime()) {
                                OldestTime = AcdCallEvent.EventTime;
                            }
                            if (AcdCallEvent.EventTime.ToUniversalTime() > NewestTime.ToUniversalTime()) {
                                NewestTime = AcdCallEvent.EventTime;
                            }
                        }
                    }
                    SMDRCallEvent SmdrCallEvent = Event as SMDRCallEvent;
                    if (SmdrCallEvent != null && SmdrCallEvent.Duration > 0) {
                        if (SmdrCallEvent.EventTime.ToUniversalTime() < OldestTime.ToUniversalTime()) {
                            OldestTime = SmdrCallEvent.EventTime;
                        }
                        if (SmdrCallEvent.EventGeneratedTime.ToUniversalTime() > NewestTime.ToUniversalTime()) {
                            NewestTime = SmdrCallEvent.EventGeneratedTime;
                        }
                    }
                }

                int intTimeDiff = 0;
                // If no event supplied a time, both bounds stay at their sentinels and the span is
                // 0 instead of overflowing.
                if (OldestTime < DateTime.MaxValue && NewestTime > DateTime.MinValue) {
                    // The cast truncates fractional seconds, so 59.9 seconds becomes 59.
                    intTimeDiff = (int)(NewestTime.ToUniversalTime() - OldestTime.ToUniversalTime()).TotalSeconds;
                }
                if (UseWorkTimerToDetermineDuration) {
                    intTimeDiff += AdjustedDuration;
                }

                return intTimeDiff;
            }
        }

        /// <summary>
        /// Builds the set of devices to credit for classification codes. The HashSet means an agent
        /// seen in both an ACD and an SMDR record is credited once. Network ACD answers leave the
        /// queue out; other ACD events include agent, extension and queue. Null and invalid devices
        /// are removed before the union.
        /// </summary>
        private HashSet<Device> GetAffectedDevices() {
            //We're crediting both ACD and SMDR records for agent answer connections therefore the agent should exist in
            //the hash set to ONLY credit once
            HashSet<Device> ToReturn = new HashSet<Device>();
            foreach (CallEvent Event in CallEvents) {
                if (Event.CreditAssociatedDevicesForClassCode) {
                    IRecord record = Event.Record;
                    HashSet<Device> devices = null;
                    if (record.IsSMDR()) {
                        ISMDRRecord smdr = record.SMDRCast();
                        devices = smdr.GetUniqueDevicesToCredit();
                    } 
                    else if (record.IsACD()) {
                        IACDRecord acd = (IACDRecord) Event.Record;
                        IACDFunctionCode function = acd.Parser;
                        if (function != null && function.IsAgentAnsNetACDEvent) {
                            devices = new HashSet<Device>()
                            {
                                acd.Agent,
                                acd.Extn,
                            };
                        }
                        else {
                            devices = new HashSet<Device>()
                            {
                                acd.Agent,
                                acd.Extn,
                                acd.Queue,
                            };
                        }
                    }
                    
                    if (devices != null) {
                        devices.Remove(null);
                        devices.RemoveWhere(item => !GetIsValidDeviceForClassCode(item));
                        ToReturn.UnionWith(devices);
                    }
                }
            }
            return ToReturn;
        }

        /// <summary>
        /// Only agents, extensions, statistics queues and account codes qualify. Extensions with an
        /// empty ID or the "????" ID are rejected as well.
        /// </summary>
        private Boolean GetIsValidDeviceForClassCode(Device device) {
            if (device == null || device.IsValid == false) {
                return false;
            }
            if (!(device is VoiceAgent || device is VoiceExtn || device is StatisticsQueue || device is AccCode)) {
                return false;
            }
            if (device is VoiceExtn) {
                if (device.ID == "" || device.ID == "????") {
                    return false;
                }
            }
            return true;
        }

        private ClassificationCodeRecord[] GetClassificationCodeRecords(int totalDurationSeconds) {
            List<ClassificationCodeRecord> Records = new List<ClassificationCodeRecord>(m_ClassificationCodesEntered.Count);

            ISMDRRecord firstSMDRRecord = GetFirstSMDRRecord();

            CreateRecordsFromEntries(Records, totalDurationSeconds, firstSMDRRecord);

            return Records.ToArray();
        }

        /// <summary>
        /// Builds one record per entered code, in entry order. Only the first record is flagged as
        /// the first classification code for the call. All records share the same total duration
        /// and the same first SMDR record.
        /// </summary>
        private void CreateRecordsFromEntries(ICollection<ClassificationCodeRecord> records, int totalDurationSeconds, ISMDRRecord firstSMDRRecord) {            
            Boolean foundFirst = false;
            for (int index = 0; index < m_ClassificationCodesEntered.Count; ++index) {
                ClassificationCodeEntry entry = m_ClassificationCodesEntered[index];
                Employee employee = this.GetEmployeeFromExtn(entry);
                ClassificationCodeRecord record = 
                    new ClassificationCodeRecord(
                        entry.ClassificationCode,
                        entry.EntryTime,
                        totalDurationSeconds,
                        IsACDCall,
                        Direction,
                        firstSMDRRecord,
                        employee,
                        entry.Extn,
                        entry.Agent,
                        this,
                        entry.Media,
                        entry.GlobalCallID);
                if (!foundFirst) {
                    foundFirst = true;
                    record.IsFirstClassificationCodeForCall = true;
                }
                else {
                    record.IsFirstClassificationCodeForCall = false;
                }
                records.Add(record);
            }
        }

        /// <summary>
        /// Picks the SMDR-backed event with the earliest EventTime. Ties keep the earlier event in
        /// list order because the comparison is strict. Returns null when the call has no SMDR
        /// record.
        /// </summary>
        private ISMDRRecord GetFirstSMDRRecord() {
            ISMDRRecord firstSMDRRecord = null;
            DateTime first = DateTime.MaxValue;
            foreach (CallEvent TempCallEvent in CallEvents) {
                if (TempCallEvent.Record is ISMDRRecord) {
                    if (TempCallEvent.EventTime.ToUniversalTime() < first.ToUniversalTime()) {
                        first = TempCallEvent.EventTime;
                        firstSMDRRecord = TempCallEvent.Record as ISMDRRecord;
                    }
                }
            }
            return firstSMDRRecord;
        }

        /// <summary>
        /// Mirror of GetFirstSMDRRecord using the latest EventTime. Ties keep the earlier event in
        /// list order.
        /// </summary>
        private ISMDRRecord GetLastSMDRRecord() {
            ISMDRRecord lastSMDRRecord = null;
            DateTime last = DateTime.MinValue;
            foreach (CallEvent TempCallEvent in CallEvents) {
                if (TempCallEvent.Record is ISMDRRecord) {
                    if (TempCallEvent.EventTime.ToUniversalTime() > last.ToUniversalTime()) {
                        last = TempCallEvent.EventTime;
                        lastSMDRRecord = TempCallEvent.Record as ISMDRRecord;
                    }
                }
            }
            return lastSMDRRecord;
        }

        /// <summary>
        /// The extension's own employee key is used first. Otherwise the employee of the associated
        /// agent is used. Returns null when there is no extension or no statistic manager.
        /// </summary>
        private Employee GetEmployeeFromExtn(ClassificationCodeEntry entry) {
            StatisticMgr statisticManager = CallInfoManager.StatisticManager;

            if (entry.Extn == null || statisticManager == null) {
                return null;
            }
            Guid? employeePKey = entry.Extn.EmployeePKey;
            if (employeePKey != null) {
                return statisticManager.GetEmployee(employeePKey);
            }
            VoiceAgent agent = entry.Extn.AssocAgent;
            if (agent != null) {
                return statisticManager.GetEmployee(agent.EmployeePKey);
            }

            return null;
        }
        #endregion

        #region Business Rules
        public bool IsACDCall {
            get {
                return m_PureACDCallEvents > 0;
            }
        }
        /// <summary>
        /// Flag indicating that Worktimer event existed on a call that was not due to to hold
        /// </summary>
        public bool ContainsWorktimer { get; private set; }
        /// <summary>
        /// Flag indicating that Worktimer id turned OFF on a call
        /// </summary>
        public bool ContainsEndedWorktimer { get; private set; }
        /// <summary>
        /// Flag indicating that PFWKT existed on a call
        /// </summary>
        public bool ContainsPFWKT { get; set; }
        #endregion

        #region AccountCodes
        /// <summary>
        /// Enters the default non compliance classification code for the call when a queue of the call
        /// requires a classification code and none was entered.
        /// </summary>
        protected void EnforceClassificationCodeRequirements() {
            // A default code is entered only when all of these hold: no code was entered yet, at
            // least one affected queue makes codes mandatory, and the call was answered. Because
            // the count check comes first, the method is idempotent when called again from Flush.
            if (m_ClassificationCodesEntered.Count > 0 || !IsClassificationCodeRequired() || IsCallUnanswered()) {
                return;
            }

            ISMDRRecord lastSMDRRecord = GetLastSMDRRecord();
            if (lastSMDRRecord == null) {
                return;
            }

            VoiceExtn extn = null;
            Agent agent = null;
            MediaServer media = null;
            // Outbound and internal calls charge the calling side. Inbound external calls charge
            // the called side.
            if (!lastSMDRRecord.Parser.IsInboundCall || lastSMDRRecord.IsInternalCall) {
                extn = lastSMDRRecord.CallingExtn as VoiceExtn;
                agent = lastSMDRRecord.CallingAgent as VoiceAgent;
            }
            else {
                extn = lastSMDRRecord.CalledExtn as VoiceExtn;
                agent = lastSMDRRecord.CalledAgent as VoiceAgent;
            }

            // ACD data fills in only the parts the last SMDR record left missing.
            if (agent == null && LastACDEvent != null) {
                agent = LastACDEvent.Agent as VoiceAgent;
            }
            if (extn == null && LastACDEvent != null) {
                extn = LastACDEvent.Extension as VoiceExtn;
            }
            // Without an agent, the code needs an extension with logged-in agents. The agent
            // associated at the record's generation time is then used. Otherwise nothing is
            // entered.
            if (agent == null) {
                if (extn == null || !extn.HaveAgentsLoggedIn) {
                    return;
                }
                agent = extn.GetAssocAgent(lastSMDRRecord.Parser.RecordGenerated) as VoiceAgent;
            }
            media = lastSMDRRecord.Media;

            //A requeued call does not need a classification code from the agent
            foreach (CallEvent TempCallEvent in CallEvents) {
                if (TempCallEvent.Agent == agent && TempCallEvent.EventType == CallEventType.Requeue) {
                    return;
                }
            }

            if (Logger.ShouldLog(Level.Debug)) {
                Logger.Log(Level.Debug, new Token(typeof(CallInfo)), "CallInfo - EnforceClassificationCodeRequirements - Entering default classification code");
            }
            // The entry time is the time of the last record, which is DateTime.MinValue when
            // LastCallEvent is null.
            m_ClassificationCodesEntered.Add(new ClassificationCodeEntry(m_CallInfoManager.DefaultNonComplianceCode, TimeOfLastRecord, extn, agent, media, GlobalCallID));
        }

        /// <summary>
        /// Adds a classification code call event for each classification code entered on the call.
        /// </summary>
        private void UpdateCallWithClassificationCodeEvents() {
            // Calls the enforcement before building the events, so a default non-compliance code
            // also gets its own ClassCodeCallEvent.
            EnforceClassificationCodeRequirements();
            foreach (ClassificationCodeRecord record in GetClassificationCodeRecords(Duration)) {
                ClassCodeCallEvent classCodeEvent = new ClassCodeCallEvent(record, this);
                CallEvents.Add(classCodeEvent);
            }
        }

        /// <summary>
        /// An abandoned event marks the call as unanswered. So does any Interflowed or
        /// QueueUnavailable event that lacks either an agent or an extension.
        /// </summary>
        private bool IsCallUnanswered() {
            if (m_AbandonedCallEvent != null) {
                return true;
            }
            return CallEvents
                .Where(callEvent => callEvent.EventType == CallEventType.Interflowed || callEvent.EventType == CallEventType.QueueUnavailable)
                .Any(callEvent => callEvent.Agent == null || callEvent.Extension == null);
        }

        private bool IsClassificationCodeRequired() {
            bool required = false;
            foreach (Device device in GetAffectedDevices()) {
                Queue queue = device as Queue;
                if (queue != null && queue.IsClassificationCodeMandatory) {
                    required = true;
                    break;
                }
            }
            return required;
        }

        /// <summary>
        /// Adds a classification code entered by the extension or agent to the call.
        /// </summary>
        public void AddClassificationCode(AccCode classificationCode, DateTime time, VoiceExtn extn, Agent agent, MediaServer media) {
            // Plain account codes are logged and ignored. A null classificationCode would throw
            // here.
            if (!classificationCode.IsClassificationCode) {
                Logger.Log(Level.Warning, new Token("AddClassificationCode"), "Cannot treat account code {0} as classification code", classificationCode.ID);
                return;
            }

            // Entering a real code replaces a default non-compliance entry that has exactly the
            // same agent and extension. The default code itself never triggers a replacement.
            if (m_CallInfoManager.DefaultNonComplianceCode != classificationCode) {
                ReplaceDefaultNonCompliantCode(classificationCode, extn, agent, time, media);
            }

            // Duplicate check: the same code is not stored again when either the agent or the
            // extension matches an existing entry. After a replacement this check stops the code
            // from being added twice.
            if (!ClassificationCodeWasEnteredByDevice(classificationCode, extn, agent)) {
                m_ClassificationCodesEntered.Add(new ClassificationCodeEntry(classificationCode, time, extn, agent, media, GlobalCallID));
            }
        }

        private bool ClassificationCodeWasEnteredByDevice(AccCode classificationCode, VoiceExtn extn, Agent agent) {
            // Two entries with null agents count as matching on agent, so one null-agent entry
            // blocks the same code from any other null-agent device.
            return m_ClassificationCodesEntered.Any(entry =>
                entry.ClassificationCode == classificationCode && (entry.Agent == agent || entry.Extn == extn));
        }

        private void ReplaceDefaultNonCompliantCode(AccCode classificationCode, VoiceExtn extn, Agent agent, DateTime time, MediaServer media) {
            // Only the first matching default entry is replaced. The new entry goes to the end of
            // the list, which can change which record is flagged as first.
            ClassificationCodeEntry defaultEntry = m_ClassificationCodesEntered
                .Where(entry => entry.Agent == agent
                    && entry.Extn == extn
                    && entry.ClassificationCode == m_CallInfoManager.DefaultNonComplianceCode)
                .FirstOrDefault();

            if (defaultEntry != null) {
                if (Logger.ShouldLog(Level.Debug)) {
                    Logger.Log(Level.Debug, new Token("ReplaceDefaultNonCompliantCode"), "Replacing a default non-compliant classification code with new code {0}", classificationCode.ID);
                }
                m_ClassificationCodesEntered.Remove(defaultEntry);
                m_ClassificationCodesEntered.Add(new ClassificationCodeEntry(classificationCode, time, extn, agent, media, GlobalCallID));
            }
        }
        #endregion

        #region CallInfo Constructors
        /// <summary>
        /// Single param constructor for the call info class
        /// </summary>
        public CallInfo(CallInfoMgr CallInfoManager) {
            // Init runs before the manager is stored and does not use it.
            Init();
            m_CallInfoManager = CallInfoManager;
        }
        #endregion

        #region Basic Accessors
        /// <summary>
        /// CallInfoManager maintains the reference to all the calls in the call life cycle.
        /// </summary>
        public CallInfoMgr CallInfoManager {
            get {
                return m_CallInfoManager;
            }
        }
        /// <summary>
        /// A globally unique identifier that identifies this call.
        /// </summary>
        public Guid GlobalCallID {
            get {
                return m_GlobalCallID;
            }
        }
        /// <summary>
        /// Get a list of LocalIDs for this call for easy lookups.
        /// </summary>
        public Dictionary<string, string> LocalIDs {
            get {
                return m_LocalIDs;
            }
        }
        /// <summary>
        /// Returns the start time of the first record with respect to the CSV DLL.
        /// </summary>
        public DateTime StartTimeOfFirstRecord {
            get {
                if (FirstCallEvent == null) {
                    return DateTime.MinValue;
                }
                return FirstCallEvent.EventStartTime;
            }
        }
        /// <summary>
        /// Returns the time of the first record with respect to the CSV DLL.
        /// </summary>
        public DateTime TimeOfFirstRecord {
            get {
                if (FirstCallEvent == null) {
                    return DateTime.MinValue;
                }
                return FirstCallEvent.EventTime;
            }
        }
        /// <summary>
        /// Returns the generated time of the first record with respect to the CSV DLL.
        /// </summary>
        public DateTime GeneratedTimeOfFirstRecord {
            get {
                if (FirstCallEvent == null) {
                    return DateTime.MinValue;
                }
                return FirstCallEvent.EventGeneratedTime;
            }
        }
        /// <summary>
        /// Returns the absolute start time of the first record with respect to the CSV DLL.
        /// </summary>
        public DateTime AbsoluteStartTimeOfFirstRecord {
            get {
                if (FirstCallEvent == null) {
                    return DateTime.MinValue;
                }
                return FirstCallEvent.EventStartAbsoluteTime;
            }
        }

        /// <summary>
        /// Returns the absolute time of the first record with respect to the CSV DLL.
        /// </summary>
        public DateTime AbsoluteTimeOfFirstRecord {
            get {
                if (FirstCallEvent == null) {
                    return DateTime.MinValue;
                }
                return FirstCallEvent.EventAbsoluteTime;
            }
        }
        /// <summary>
        /// Returns the absolute generated time of the first record with respect to the CSV DLL.
        /// </summary>
        public DateTime AbsoluteGeneratedTimeOfFirstRecord {
            get {
                if (FirstCallEvent == null) {
                    return DateTime.MinValue;
                }
                return FirstCallEvent.EventGeneratedAbsoluteTime;
            }
        }
        /// <summary>
        /// Returns the time of the first acd record with respect to the CSV DLL.
        /// </summary>
        public DateTime TimeOfFirstACDRecord {
            get {
                if (FirstACDEvent == null) {
                    return DateTime.MinValue;
                }
                return FirstACDEvent.EventTime;
            }
        }
        /// <summary>
        /// Returns the time of the last acd record with respect to the CSV DLL.
        /// </summary>
        public DateTime TimeOfLastACDRecord {
            get {
                if (LastACDEvent == null) {
                    return DateTime.MinValue;
                }
                return LastACDEvent.EventTime;
            }
        }
        /// <summary>
        /// Returns the start time of the last record with respect to the CSV DLL.
        /// </summary>
        public DateTime StartTimeOfLastRecord {
            get {
                if (LastCallEvent == null) {
                    return DateTime.MinValue;
                }
                return LastCallEvent.EventStartTime;
            }
        }
        /// <summary>
        /// Returns the time of the last record with respect to the CSV DLL.
        /// </summary>
        public DateTime TimeOfLastRecord {
            get {
                if (LastCallEvent == null) {
                    return DateTime.MinValue;
                }
                return LastCallEvent.EventTime;
            }
        }
        /// <summary>
        /// Returns the generated time of the last record with respect to the CSV DLL.
        /// </summary>
        public DateTime GeneratedTimeOfLastRecord {
            get {
                if (LastCallEvent == null) {
                    return DateTime.MinValue;
                }
                return LastCallEvent.EventGeneratedTime;
            }
        }
        /// <summary>
        /// Returns the absolute start time of the last record with respect to the CSV DLL.
        /// </summary>
        public DateTime AbsoluteStartTimeOfLastRecord {
            get {
                if (LastCallEvent == null) {
                    return DateTime.MinValue;
                }
                return LastCallEvent.EventStartAbsoluteTime;
            }
        }

        /// <summary>
        /// Returns the absolute time of the last record with respect to the CSV DLL.
        /// </summary>
        public DateTime AbsoluteTimeOfLastRecord {
            get {
                if (LastCallEvent == null) {
                    return DateTime.MinValue;
                }
                return LastCallEvent.EventAbsoluteTime;
            }
        }
        /// <summary>
        /// Returns the absolute generated time of the last record with respect to the CSV DLL.
        /// </summary>
        public DateTime AbsoluteGeneratedTimeOfLastRecord {
            get {
                if (LastCallEvent == null) {
                    return DateTime.MinValue;
                }
                return LastCallEvent.EventGeneratedAbsoluteTime;
            }
        }
        /// <summary>
        /// Returns a boolean indicating if the last ACD call event is idle or not.
        /// </summary>
        public Boolean IsACDIdleEventReceived {
            get {
                return m_IsACDIdleEventReceived;
            }
        }
        /// <summary>
        /// Returns a boolean indicating if the call contains atlease one SMDR event.
        /// </summary>
        public Boolean IsSMDREventReceived {
            get {
                return m_SMDREventsCount > 0;
            }
        }

        /// <summary>
        /// Returns the number of pure ACD events recorded on the call
        /// </summary>
        public int PureACDCallEvents {
            get {
                return m_PureACDCallEvents;
            }
        }
        /// <summary>
        /// Flag for acquiring if a pure ACD event was sent to this call
        /// </summary>
        public bool IsPureACDEventReceived {
            get {
                return m_PureACDCallEvents > 0;
            }
        }
        /// <summary>
        /// Gets the value indicating the number of SMDR events tacked onto this call
        /// </summary>
        public short SMDRRecordEventsCount {
            get {
                return m_SMDREventsCount;
            }
        }
        /// <summary>
        /// Returns the call vector information present in the callinfo object
        /// </summary>
        public CallVector Direction {
            get {
                return m_CallDirection;
            }
        }
        /// <summary>
        /// Returns a list of call events attached with the current callinfo object.
        /// </summary>
        public List<CallEvent> CallEvents { get; private set; }
        /// <summary>
        /// Returns a list of media servers involved in the call (by ID).
        /// </summary>
        public List<string> MediaServersInvolved { get; private set; }
        /// <summary>
        /// The ACD call event that has the time earliest call time.
        /// </summary>
        public ACDCallEvent FirstACDEvent { get; private set; }
        /// <summary>
        /// The ACD call event that has the latest call time.
        /// </summary>
        public ACDCallEvent LastACDEvent { get; private set; }
        /// <summary>
        /// The ACD last event not called remove worktimer event
        /// </summary>
        public ACDCallEvent LastACDEventNotRemoveWorktimer { get; private set; }
        /// <summary>
        /// The ACD call event that represents the start of a call (contains an UII).
        /// </summary>
        public ACDCallEvent CallStartedEvent { get; private set; }

        /// <summary>
        /// The first SMDR event to be entered into the call Info.
        /// </summary>
        public SMDRCallEvent FirstSMDREvent { get; private set; }
        /// <summary>
        /// The last SMDR event to be entered into the call Info.
        /// </summary>
        public SMDRCallEvent LastSMDREvent { get; private set; }
        /// <summary>
        /// The SMDR event of the call with the same call direction as the call.
        /// </summary>
        public SMDRCallEvent FirstSMDREventWithSameCallDirection {
            get { return m_FirstSMDREventWithSameCallDirection; }
        }
        /// <summary>
        /// Returns the call event with the earliest event time.
        /// </summary>
        public CallEvent FirstCallEvent { get; private set; }
        /// <summary>
        /// Returns the call event with the latest event time.
        /// </summary>
        public CallEvent LastCallEvent { get; private set; }

        /// <summary>
        /// Returns the MiTai call event with (a) CallEnd event type (b) Latest event time
        /// </summary>
        public MiTaiCallEvent CallEndEvent { get; private set; }
        /// <summary>
        /// Returns the data object from ZENVAFEN mitai call table and conversation table for the current call info
        /// </summary>
        public ConvMetadata MiTaiCall {
            get {
                return m_MiTaiCallInfo;
            }
            set {
                m_MiTaiCallInfo = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// Return true if MiTai Add was already successful
        /// </summary>
        public bool MitaiAddedToCall {
            get {
                return MiTaiCall != null || mMitaiAdded;
            }
            set {
                mMitaiAdded = value;
            }
        }

        /// <summary>
        /// this will be used for the phone number and voice mail group
        /// </summary>
        private string m_CallerIdentification;        
        /// <summary>
        /// Returns the device ID who handled/has initiated the current call
        /// </summary>
        public string CallerIdentification {
            get {
                return m_CallerIdentification;
            }
            set {
                m_CallerIdentification = value;
                IsDirty = true;
                
                //Update the caller identification of the call to all the record of the call
                foreach (CallEvent evt in this.CallEvents) {
                    evt.CallerIdentification = value;
                }
            }
        }
        /// <summary>
        /// This is an external caller phone number for a call.
        /// </summary>
        private string m_PhoneNumber;
        /// <summary>
        /// Returns the phone number 
        /// </summary>
        public string PhoneNumber {
            get {
                return m_PhoneNumber;
            }
        }
        /// <summary>
        /// Member to hold the location.
        /// </summary>
        private string m_Location;
        /// <summary>
        /// Returns the external caller known location
        /// </summary>
        public string Location {
            get {
                return m_Location;
            }
        }
        /// <summary>
        /// Returns true if the calllinfo object has dirty info.
        /// </summary>
        public Boolean IsDirty {
            get {
                return m_IsDirty;
            }
            set {
                m_IsDirty = value;
            }
        }

        /// <summary>
        /// Member indicating that this call contains at least one conference SMDR
        /// segment.
        /// </summary>
        public bool ContainsConferenceSegment {
            get {
                return m_ContainsConferenceSegment;
            }
            set {
                m_ContainsConferenceSegment = value;
                IsDirty = true;
            }
        }
        private Boolean m_IsConferenceCall;
        private Boolean mMitaiAdded;

        /// <summary>
        /// Flag if the call can be linked
        /// </summary>
        /// <param name="callEventType"></param>
        public bool CanLinkEventType(CallEventType callEventType) {
            // A call without a work timer accepts any event type. Once a work timer exists, only
            // finish-worktimer, interposition and MiTai classification events may link.
            if (ContainsWorktimer == false) {
                return true;
            }

            Boolean ContainedRightType = false;
            if (callEventType == CallEventType.FinishWorktimer) {
                ContainedRightType = true;
            }
            else if (callEventType == CallEventType.InterpositionAcknowledge || callEventType == CallEventType.InterpositionCompleted) {
                ContainedRightType = true;
            }
            else if (callEventType == CallEventType.MiTaiClassificationCode) {
                ContainedRightType = true;
            }
            return ContainedRightType;
        }

        /// <summary>
        /// Find the call event that matches the specified outbound call event from the call
        /// In the call life cycle, the correlated call event is a transfer call event 
        /// </summary>
        /// <param name="callEventToMatch">The outbound call event to match with</param>
        /// <returns>The transfer call event in the same call</returns>
        public CallEvent FindMatchedTransferCallEventForOutbound(CallEvent callEventToMatch) {
            CallEvent returnedEvent = null;
            try {
                ISMDRRecord callEventToMatchSMDR = callEventToMatch.Record as ISMDRRecord;
                if (!(callEventToMatch is SMDRCallEvent) || callEventToMatchSMDR == null || !callEventToMatchSMDR.IsOutboundCall) {
                    return returnedEvent;
                }

                //Loop the call events reversely starting with the eventToMatch to see if there is any transfer call event that is correlated
                for (int index = this.CallEvents.Count - 1; index >= 0; --index) {
                    CallEvent ce = this.CallEvents[index];
                    if (ce is SMDRCallEvent) {
                        if (ce.EventTime.ToUniversalTime() <= callEventToMatch.EventTime.ToUniversalTime()) {
                            ISMDRRecord smdrRecord = ce.Record as ISMDRRecord;
                            if (smdrRecord != null && smdrRecord.IsTransferedCall
                                && !smdrRecord.Parser.IsCalledPartyTrunk && smdrRecord.CalledParty != null
                                && smdrRecord.CalledParty == callEventToMatchSMDR.CallingParty) {
                                returnedEvent = ce;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                if (Logger.ShouldLog(Level.Debug)) {
                    Logger.Log(Level.Debug, new Token("FindMatchedTransferCallEventForOutbound"), "Failed to find transfer call event {0}", ex.Message);
                }
            }
            return returnedEvent;
        }

        /// <summary>
        /// Find the call event that matches the specified transfer call event from the call
        /// </summary>
        /// <param name="callEventToMatch">The transfer call event to match with</param>
        /// <returns>The original outbound call event in the same call</returns>
        public CallEvent FindMatchedOutboundCallEventForTransfer(CallEvent callEventToMatch) {
            CallEvent returnedEvent = null;
            try {
                ISMDRRecord callEventToMatchSMDR = callEventToMatch.Record as ISMDRRecord;
                if (!(callEventToMatch is SMDRCallEvent) || callEventToMatchSMDR == null || !callEventToMatchSMDR.IsTransferedCall) {
                    return returnedEvent;
                }
                //Loop the call events to see if there is any outbound call event that is correlated
                for (int index = 0; index < this.CallEvents.Count; ++index) {
                    CallEvent ce = this.CallEvents[index];
                    if (ce is SMDRCallEvent) {
                        if (ce.EventTime.ToUniversalTime() >= callEventToMatch.EventTime.ToUniversalTime()) {
                            ISMDRRecord smdrRecord = ce.Record as ISMDRRecord;
                            if (smdrRecord != null && smdrRecord.IsOutboundCall
                                && !smdrRecord.Parser.IsCallingPartyTrunk
                                && smdrRecord.CallingParty == callEventToMatchSMDR.CalledParty) {
                                returnedEvent = ce;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                if (Logger.ShouldLog(Level.Debug)) {
                    Logger.Log(Level.Debug, new Token("FindMatchedOutboundCallEventForTransfer"), "Failed to find outbound call event {0}", ex.Message);
                }
            }
            return returnedEvent;
        }

        /// <summary>
        /// Find the matched SMDR call event in the same call by looking into the call events back and forth
        /// </summary>
        /// <param name="callEvent"></param>
        /// <returns></returns>
        public SMDRCallEvent FindMatchedSMDRCallEvent(CallEvent callEvent) {
            SMDRCallEvent returnedEvent = null;
            if (callEvent == null) {
                return returnedEvent;
            }

            try {
                int index = this.CallEvents.IndexOf(callEvent);

                //Find forward first
                for (int i = index + 1; i < this.CallEvents.Count; ++i) {
                    SMDRCallEvent ce = this.CallEvents[i] as SMDRCallEvent;
                    if (this.CallEventsMatched(callEvent, ce)) {
                        returnedEvent = ce;
                        break;
                    }
                }

                //Find backward if it is not found in forward
                if (returnedEvent == null) {
                    for (int i = index - 1; i >= 0; --i) {
                        SMDRCallEvent ce = this.CallEvents[i] as SMDRCallEvent;
                        if (this.CallEventsMatched(callEvent, ce)) {
                            returnedEvent = ce;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                if (Logger.ShouldLog(Level.Debug)) {
                    Logger.Log(Level.Debug, new Token("FindMatchedSMDRCallEvent"), "Cannot find the matched SMDR call event {0}", ex.Message);
                }
            }
            return returnedEvent;
        }

        /// <summary>
        /// Check if two call events are matched
        /// </summary>
        /// <param name="callEventToMatch"></param>
        /// <param name="callEventToBeMatched"></param>
        /// <returns></returns>
        public bool CallEventsMatched(CallEvent callEventToMatch, CallEvent callEventToBeMatched) {
            // Two events match when their generated times are within 5 seconds (MiTai events) or 3
            // seconds (others), truncated to whole seconds, and their devices match. Example: 4.9
            // seconds counts as 4 and matches a MiTai event.
            bool matched = false;
            if (callEventToMatch != null && callEventToBeMatched != null) {
                //Parameterize the maximum duration the two events can be apart
                int diff = (callEventToMatch is MiTaiCallEvent ? 5 : 3);
                TimeSpan timespan = (callEventToBeMatched.EventGeneratedTime.ToUniversalTime() - callEventToMatch.EventGeneratedTime.ToUniversalTime()).Duration();
                if ((long)timespan.TotalSeconds <= diff) {
                    matched = this.CallEventDeviceMatched(callEventToMatch, callEventToBeMatched);
                }
            }
            return matched;
        }

        private bool CallEventDeviceMatched(CallEvent callEventToMatch, CallEvent callEventToBeMatched) {
            bool deviceMatched = false;
            // Events of the same runtime type never match. The agent is preferred over the
            // extension as the event's device. SMDR records match when their creditable devices
            // contain either event's device.
            if (callEventToMatch.GetType() != callEventToBeMatched.GetType()) {
                Device deviceFromMatchedEvent = null;
                Device deviceFromBeMatchedEvent = null;
                ISMDRRecord smdrRecord = null;//assume there is at most one SMDR record

                if ((callEventToMatch is ACDCallEvent) || (callEventToMatch is MiTaiCallEvent)) {
                    deviceFromMatchedEvent = callEventToMatch.Agent == null ? (Device)callEventToMatch.Extension : (Device)callEventToMatch.Agent;
                }
                if ((callEventToBeMatched is ACDCallEvent) || (callEventToBeMatched is MiTaiCallEvent)) {
                    deviceFromBeMatchedEvent = callEventToBeMatched.Agent == null ? (Device)callEventToBeMatched.Extension : (Device)callEventToBeMatched.Agent;
                }

                if (callEventToMatch is SMDRCallEvent) {
                    smdrRecord = (callEventToMatch as SMDRCallEvent).SourceSMDRRecord;
                }
                else if (callEventToBeMatched is SMDRCallEvent) {
                    smdrRecord = (callEventToBeMatched as SMDRCallEvent).SourceSMDRRecord;
                }

                //Check with the device first. This will happen when we are trying to find the matched SMDR call event for ACD or MiTai call event
                if (deviceFromMatchedEvent != null && deviceFromBeMatchedEvent != null && deviceFromMatchedEvent == deviceFromBeMatchedEvent) {
                    deviceMatched = true;
                }
                else if (smdrRecord != null) {
                    //Otherwise, try to check if either of the device is in the list of the SMDR record
                    HashSet<Device> devices = smdrRecord.GetUniqueDevicesToCredit();
                    if ((deviceFromMatchedEvent != null && devices.Contains(deviceFromMatchedEvent)) ||
                        (deviceFromBeMatchedEvent != null && devices.Contains(deviceFromBeMatchedEvent))) {
                        deviceMatched = true;
                    }
                }
            }

            return deviceMatched;
        }

        public bool IsACDCallForDevice(Device device) {
            foreach (CallEvent ce in this.CallEvents) {
                if ((ce is SMDRCallEvent) && IsSmdrRecordAcdForDevice(ce, device)) {
                    return true;
                }
            }

            return false;
        }

        public bool IsFirsClassRecordForDevice(Device device) {
            // True until PegDeviceWithClassificationCode has been called for the device. The list
            // allows duplicates.
            return !m_PeggedDevicesList.Contains(device);
        }

        public void PegDeviceWithClassificationCode(Device device) {
            m_PeggedDevicesList.Add(device);
        }

        private static bool IsSmdrRecordAcdForDevice(CallEvent callEvent, Device device) {
            int extnId = 0;
            bool useExternalOverride = false;
            return ((SMDRCallEvent) callEvent).SourceSMDRRecord.CreditAnswerACD(device, ref useExternalOverride, ref extnId);
        }

        /// <summary>
        /// This method checks if this event belongs to the same line on which
        /// the call has been going on. Only the answer, pure ACD, ringing, inbound
        /// and outbound ACD events of the call carry line information; if any of
        /// them is on a different line this function will return false.
        /// </summary>
        public bool IsEventForSameLine(IACDRecord acdRecord) {
            // Every line-bearing ACD event already on the call must be on the record's line. A
            // call with no such events accepts any line.
            foreach (ACDCallEvent callEvent in CallEvents.OfType<ACDCallEvent>()) {
                switch (callEvent.EventType) {
                    case CallEventType.AnswerACD:
                    case CallEventType.AnswerNonACD:
                    case CallEventType.PureACD:
                    case CallEventType.Ringing:
                    case CallEventType.Inbound:
                    case CallEventType.Outbound:
                        if (callEvent.ACDRecord.Parser.Line != acdRecord.Parser.Line) {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        public bool IsSMDRIvrCallingIntraswitch(CallEvent currentCall) {
            if (null != currentCall &&
                currentCall.Record is ISMDRRecord) {
                ISMDRRecord smdrRecord = currentCall.Record as ISMDRRecord;

                if (null != smdrRecord && 
                    smdrRecord.IsVWMCall && 
                    smdrRecord.IsIntraSwitchOutboundCall) {
                    return true;
                }
            }
            
            return false;
        }

        private class ClassificationCodeEntry {
            public ClassificationCodeEntry(AccCode classificationCode, DateTime entryTime, VoiceExtn extn, Agent agent, MediaServer media, Guid callId) {
                ClassificationCode = classificationCode;
                Extn = extn;
                EntryTime = entryTime;
                Agent = agent;
                GlobalCallID = callId;
                Media = media;
            }

            public Agent Agent { get; private set; }
            public VoiceExtn Extn { get; private set; }
            public DateTime EntryTime { get; private set; }
            public AccCode ClassificationCode { get; private set; }
            public Guid GlobalCallID { get; private set; }
            public MediaServer Media { get; private set; }
        }
        #endregion
    }
}
