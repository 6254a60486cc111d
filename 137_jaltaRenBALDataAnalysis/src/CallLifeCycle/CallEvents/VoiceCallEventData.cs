/*
 * Builds one voice-call life-cycle record from a source call event and passes it to the voice
 * device statistics stream. Credit copies the fields every source shares: global ID, media server,
 * start time, phone number, location, direction and primary device. It then hands off to one
 * source-specific routine, either classification-code, ACD, SMDR or MiTai, and any other source
 * throws. After that routine returns, it settles the duration by event type. Flush must follow
 * Credit, because it reaches the statistics manager through the stored source event.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Statistics.ANI;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.DataExport;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    /// <summary>
    /// Holds the voice-specific fields of a call event. Fields stay at their defaults until Credit
    /// fills them, and the properties expose them read-only.
    /// </summary>
    public class VoiceCallEventData : CallEventData
    {
        /// <summary>
        /// Set by the ACD, SMDR, classification-code or MiTai routine and null before that. When
        /// its ID equals the literal tested at the end of Credit, its PKey is cleared to
        /// Guid.Empty.
        /// </summary>
        protected Extn m_Extension = null;

        // Set during credit
        protected CallEvent m_SourceCallEvent;
        /// <summary>
        /// A value of -1 means no duration is known. Credit's final duration step runs after the
        /// source routine, so a -1 set by a handler there can still be replaced by the source
        /// event's Duration.
        /// </summary>
        protected int m_Duration = -1;
        /// <summary>
        /// Stays -1 unless SMDR crediting copies TimeToAnswerSecs from the parser.
        /// </summary>
        protected int m_TimeToAnswer = -1;

        /// <summary>
        /// Starts as Unknown and changes only when the call vector is Inbound or Outbound.
        /// </summary>
        protected CallDirection m_Direction;
        protected string m_CallNote;
        protected DateTime m_CallNoteEnteredTime;
        protected string m_CallID;
        protected string m_AssociatedCallID;
        protected Trunk m_Trunk = null;
        protected AgentGrp m_AnsweringAgentGroup = null;
        protected DNISDigits m_VoiceDNIS = null;
        protected Device m_VoiceANI = null;
        protected Device m_ThirdParty = null;
        /// <summary>
        /// Copied from CalledPegCount for inbound SMDR calls and from CallingPegCount for answered
        /// outbound or internal ones. Otherwise it stays false.
        /// </summary>
        protected bool m_PegCount = false;
        protected string m_DigitsDialed = null;
        protected string m_RoutingDigits = null;
        /// <summary>
        /// Computed by StatStreamHelper.CalcTransConf from the SMDR record.
        /// </summary>
        protected int m_TransConfFlag = 0;
        protected string m_CallerIdentification = null;
        protected string m_CallRecording;
        protected string m_PhoneNumber = null;
        protected string m_Location = null;

        // Used by MiTai Call Events
        public bool MiTaiOverride = false;

        #region Properties
        public Extn Extension
        {
            get
            {
                return m_Extension;
            }
        }

        public int Duration
        {
            get
            {
                return m_Duration;
            }
        }

        public int TimeToAnswer
        {
            get
            {
                return m_TimeToAnswer;
            }
        }

        public Trunk Trunk
        {
            get
            {
                return m_Trunk;
            }
        }

        public AgentGrp AnsweringAgentGroup
        {
            get
            {
                return m_AnsweringAgentGroup;
            }
        }

        public DNISDigits VoiceDnis
        {
            get
            {
                return m_VoiceDNIS;
            }
        }

        public Device VoiceAni
        {
            get
            {
                return m_VoiceANI;
            }
        }

        public Device ThirdParty
        {
            get
            {
                return m_ThirdParty;
            }
        }

        public bool PegCount
        {
            get
            {
                return m_PegCount;
            }
        }

        public string DigitsDialed
        {
            get
            {
                return m_DigitsDialed;
            }
        }

        public string RoutingDigits
        {
            get
            {
                return m_RoutingDigits;
            }
        }

        public string CallID
        {
            get
            {
                return m_CallID;
            }
        }

        /// <summary>
        /// Always null.
        /// </summary>
        public string CallIDSequence
        {
            get
            {
                return null;
            }
        }

        public string AssociatedCallID
        {
            get
            {
                return m_AssociatedCallID;
            }
        }

        public int TransferConferenceFlag
        {
            get
            {
                return m_TransConfFlag;
            }
        }

        /// <summary>
        /// Always Guid.Empty.
        /// </summary>
        public Guid CostedCallType
        {
            get
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Always -1.
        /// </summary>
        public int CallType
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Exposes the direction enum as an int through the enum value's GetHashCode.
        /// </summary>
        public int CallDirection
        {
            get
            {
                return m_Direction.GetHashCode();
            }
        }

        public string CallNote
        {
            get
            {
                return this.m_CallNote;
            }
        }

        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, unless an ACD CallNote event set
        /// it.
        /// </summary>
        public DateTime CallNoteTime
        {
            get
            {
                return this.m_CallNoteEnteredTime;
            }
        }

        public string CallerIdentification
        {
            get
            {
                return this.m_CallerIdentification;
            }
        }

        public string CallRecording
        {
            get
            {
                return this.m_CallRecording;
            }
        }

        public string PhoneNumber
        {
            get
            {
                return this.m_PhoneNumber;
            }
        }

        public string Location
        {
            get
            {
                return this.m_Location;
            }
        }

        /// <summary>
        /// Set only for MiTai IVR enter and exit events.
        /// </summary>
        public string CallflowName { get; set; }
        #endregion

        /// <summary>
        /// Sets only the duration sentinel and the Unknown direction. Everything else is filled in
        /// by Credit.
        /// </summary>
        public VoiceCallEventData(DateTime Time, CallEventType Type)
            : base(Time, Type)
        {
            m_Duration = -1;
            m_Direction = CallAccounting.CallDirection.Unknown;
        }

        /// <summary>
        /// Stores the source event so that Flush and the source routines can reach it. The phone
        /// number and location are read from CallInfo without a check, so the source event must
        /// carry CallInfo. The Boolean results of the source routines are ignored.
        /// </summary>
        public override void Credit(CallEvent SourceCallEvent)
        {
            m_SourceCallEvent = SourceCallEvent;
            m_GlobalID = SourceCallEvent.GlobalCallID;

            // Takes the media server from the record when there is one. Otherwise it looks it up
            // by MediaID through the call info's device manager. The MiTai IVR branch may later
            // replace it.
            if (SourceCallEvent.Record != null)
                m_MediaServer = SourceCallEvent.Record.Media;
            else if (SourceCallEvent.CallInfo != null)
            {
                StatisticMgr deviceMgr = SourceCallEvent.CallInfo.CallInfoManager.DeviceManager;
                m_MediaServer = deviceMgr.GetMedia(SourceCallEvent.MediaID);
            }

            m_StartTime = SourceCallEvent.EventTime;
            m_PhoneNumber = SourceCallEvent.CallInfo.PhoneNumber;
            m_Location = SourceCallEvent.CallInfo.Location;

            // Any other call vector leaves the direction as Unknown.
            if (SourceCallEvent.CallInfo.Direction == CallVector.Inbound)
            {
                m_Direction = CallAccounting.CallDirection.Incomming;
            }
            else if (SourceCallEvent.CallInfo.Direction == CallVector.Outbound)
            {
                m_Direction = CallAccounting.CallDirection.Outgoing;
            }

            m_CallerIdentification = SourceCallEvent.CallerIdentification;
            // Sets a default device that the ACD, SMDR account-code and MiTai paths may overwrite.
            base.Device = SourceCallEvent.PrimaryDevice;

            // The classification-code check comes before the source check. Such a record is
            // therefore credited here whatever its EventSource is.
            if (SourceCallEvent.Record is ClassificationCodeRecord)
            {
                CreditClassificationCode();
            }
            else if (SourceCallEvent.EventSource == CallEventSource.ACD)
            {
                CreditACD();
            }
            else if (SourceCallEvent.EventSource == CallEventSource.SMDR)
            {
                CreditSMDR();
            }
            else if (SourceCallEvent.EventSource == CallEventSource.MiTai)
            {
                CreditMiTai();
            }
            else
            {
                throw new ArgumentException("Unrecognized CallEvent source");
            }


            // The branches are tried in order. A Summary takes SummaryRecordDuration only when it
            // is 0 or more, and otherwise keeps the routine's value. Diverted, transferred or
            // overridden events get 0. Everything else takes the source Duration when it is 0 or
            // more. For example, an InQueue duration computed by HandleInQueueEvent survives only
            // when the source event's Duration is negative.
            if (SourceCallEvent.EventType == CallEventType.Summary)
            {
                if (SourceCallEvent.SummaryRecordDuration >= 0)
                    m_Duration = SourceCallEvent.SummaryRecordDuration;
            }
            else if (SourceCallEvent.EventType == CallEventType.MiTaiCallDiverted || MiTaiOverride || SourceCallEvent.EventType == CallEventType.Transfered)
            {
                m_Duration = 0;
            }
            else if (SourceCallEvent.Duration >= 0)
            {
                m_Duration = SourceCallEvent.Duration;
            }

            if (m_Extension != null)
            {
                if (m_Extension.ID == "????")
                {
                    m_Extension.PKey = Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Sends this record to the voice device stat stream. It throws if Credit never stored a
        /// source event and returns true otherwise.
        /// </summary>
        public override bool Flush()
        {
            if (m_SourceCallEvent != null)
            {
                m_SourceCallEvent.CallInfo.CallInfoManager.StatisticManager.VoiceDeviceStatStream.UpdateLifeCycleVoiceData(this);
            }
            else
            {
                throw new Exception("Source CallEvent source is not set");
            }

            return true;
        }

        /// <summary>
        /// Both casts throw InvalidCastException if the event is not an ACDCallEvent or its record
        /// is not an IACDRecord. When the event has both an extension and an agent, Device ends as
        /// the agent because that assignment comes second. The `as` cast yields null for a
        /// non-VoiceAgent agent, and that null then becomes Device as well.
        /// </summary>
        protected virtual bool CreditACD()
        {
            ACDCallEvent acdevent = (ACDCallEvent)m_SourceCallEvent;
            IACDRecord acdrecord = (IACDRecord)acdevent.Record;

            if (acdevent.Extension != null)
            {
                base.Device = m_Extension = acdevent.Extension;
            }
            if (acdevent.Agent != null)
            {
                base.Device = m_Agent = acdevent.Agent as VoiceAgent;
            }
            if (acdevent.Queue != null)
            {
                m_Queue = acdevent.Queue as StatisticsQueue;
            }

            // Builds the note time from the parsed date and time. An invalid date falls back to
            // StartTime's date, and any negative time part falls back to StartTime. A result
            // earlier than StartTime, or one hour or more away from it, is replaced by StartTime.
            // With StartTime at 10:15:00, a parsed 10:40:00 is kept, while 11:20:00 (1.08 h away)
            // and 10:14:00 (earlier) both become 10:15:00.
            if (m_EventType == CallEventType.CallNote)
            {
                int seconds = acdrecord.Parser.Seconds;
                int minutes = acdrecord.Parser.Minutes;
                int hours = acdrecord.Parser.Hours;
                int day = acdrecord.Parser.Day;
                int month = acdrecord.Parser.Month;
                int year = acdrecord.Parser.Year;

                try
                {
                    m_CallNoteEnteredTime = new DateTime(year, month, day);
                }
                catch (ArgumentOutOfRangeException)
                {
                    m_CallNoteEnteredTime = StartTime.Date;   //set the time to the same day of StartTime
                }

                //if we cannot get the entered time, use the StartTime
                if (hours >= 0 && minutes >= 0 && seconds >= 0)
                {
                    m_CallNoteEnteredTime = m_CallNoteEnteredTime.AddHours(hours);
                    m_CallNoteEnteredTime = m_CallNoteEnteredTime.AddMinutes(minutes);
                    m_CallNoteEnteredTime = m_CallNoteEnteredTime.AddSeconds(seconds);
                }
                else
                {
                    m_CallNoteEnteredTime = StartTime;
                }

                // prevents junk data (invalid dates) from being created in the underlying tables
                if (m_CallNoteEnteredTime < StartTime || System.Math.Abs(m_CallNoteEnteredTime.Subtract(StartTime).TotalHours) >= 1)
                {
                    m_CallNoteEnteredTime = StartTime;
                }

                m_CallNote = acdrecord.Parser.CallInfo;
                m_CallID = acdrecord.Parser.CallID;
            }
            else if (m_EventType == CallEventType.Recording)
            {
                m_CallRecording = acdrecord.Parser.CallInfo;
                m_CallID = acdrecord.Parser.CallID;
                HandleCallRecordingEvent(acdevent);
            }

            return true;
        }

        /// <summary>
        /// The cast throws unless the source is an SMDRCallEvent. Start time is fixed here, before
        /// the common trace data and the event-specific handlers run, so those handlers can
        /// overwrite it.
        /// </summary>
        protected virtual bool CreditSMDR()
        {
            SMDRCallEvent smdrEvent = (SMDRCallEvent)m_SourceCallEvent;
            ISMDRRecord smdrRecord = smdrEvent.Record as ISMDRRecord;

            if (m_EventType == CallEventType.Transfered)
            {
                // Update start time to reflect the time for the event in SMDR record plus the time to answer the call.
                m_StartTime = smdrEvent.EventTime.AddSeconds(smdrEvent.Duration);
                m_StartTime = m_StartTime.AddSeconds(smdrRecord.Parser.TimeToAnswerSecs);
            }
            else
            {
                m_StartTime = smdrEvent.EventTime;
            }

            

            // Unlike the ACD path, these are copied even when null.
            m_Agent = smdrEvent.Agent as VoiceAgent;
            m_Extension = smdrEvent.Extension;
            // Runs before the switch, so the conference and account-code handlers get the final
            // say on start time, duration and account code.
            ExtractCommonSMDRTraceData(smdrRecord);

            switch (m_EventType)
            {
                case CallEventType.ConferenceStart:
                case CallEventType.ConferenceEnd:
                    {
                        HandleConferenceEvent(smdrEvent);
                        break;
                    }
                case CallEventType.SetAccountCode:
                    {
                        HandleAccountCodeEvent(smdrEvent);
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Logs an error and returns false when CallInfo or the device manager is missing. Credit
        /// ignores that result, so its duration step still runs.
        /// </summary>
        protected virtual bool CreditMiTai()
        {
            MiTaiCallEvent mitaiEvent = (MiTaiCallEvent)m_SourceCallEvent;

            if (mitaiEvent.CallInfo == null)
            {
                Logger.Log(Level.ERROR, "CreditMiTai - CallInfo is null");
                return false;
            }
            StatisticMgr deviceMgr = mitaiEvent.CallInfo.CallInfoManager.DeviceManager;
            if (deviceMgr == null)
            {
                Logger.Log(Level.ERROR, "CreditMiTai - DeviceMgr is null");
                return false;
            }

            switch (m_EventType)
            {
                case CallEventType.InQueue:
                    {
                        HandleInQueueEvent(mitaiEvent);
                        break;
                    }
                case CallEventType.IVREnter:
                case CallEventType.IVRExit:
                    {
                        // Replaces the media server chosen in Credit with the first media server
                        // the call involved, if there is one.
                        if (mitaiEvent.CallInfo.MediaServersInvolved.Count > 0)
                            m_MediaServer = deviceMgr.GetMedia(mitaiEvent.CallInfo.MediaServersInvolved[0]);
                        // On exit, a comma and the conditions are appended. For example, name Main
                        // with conditions x gives "Main,x" on IVRExit and "Main" on IVREnter.
                        if (!string.IsNullOrEmpty(mitaiEvent.CallflowName))
                            CallflowName = mitaiEvent.CallflowName + (m_EventType == CallEventType.IVRExit ? "," + mitaiEvent.CallflowConditions : "");
                        break;
                    }
                case CallEventType.MiTaiExtCallReceived:
                case CallEventType.CallEnd:
                case CallEventType.MiTaiCallDiverted:
                    {
                        // Fills only an agent or extension that is still missing, then resets
                        // Device to the primary device.
                        SetAgentAndExtensionIfNecessary(mitaiEvent);
                        base.Device = mitaiEvent.PrimaryDevice;
                        break;
                    }
            }

            return true;
        }


        /// <summary>
        /// Copies only the non-null extension, agent and queue. The agent cast yields null for a
        /// non-VoiceAgent. The account code is taken only for MiTaiClassificationCode events.
        /// </summary>
        protected virtual bool CreditClassificationCode()
        {
            ClassCodeCallEvent classCodeEvent = (ClassCodeCallEvent)m_SourceCallEvent;
            ClassificationCodeRecord classCodeEventRecord = (ClassificationCodeRecord)classCodeEvent.Record;

            if (classCodeEvent.Extension != null)
            {
                m_Extension = classCodeEvent.Extension;
            }
            if (classCodeEvent.Agent != null)
            {
                m_Agent = classCodeEvent.Agent as VoiceAgent;
            }
            if (classCodeEvent.Queue != null)
            {
                m_Queue = classCodeEvent.Queue as StatisticsQueue;
            }

            if (classCodeEvent.EventType == CallEventType.MiTaiClassificationCode)
            {
                m_AccountCode = classCodeEventRecord.ClassificationCode;
            }

            return true;
        }

        /// <summary>
        /// Checks the Agent and Extension properties and fills only empty ones, so values already
        /// set are never replaced. A null event does nothing.
        /// </summary>
        private void SetAgentAndExtensionIfNecessary(MiTaiCallEvent callEvent)
        {
            if (callEvent == null)
                return;

            // CallEnd event for MiTai traces contains Agent and Extension
            if (Agent == null && callEvent.Agent != null)
            {
                m_Agent = callEvent.Agent;
            }
            if (Extension == null && callEvent.Extension != null)
            {
                m_Extension = callEvent.Extension;
            }
        }

        /// <summary>
        /// Works out a recording's length from a related later event and stores it on the recording
        /// event's Duration, which Credit then reads. If nothing is found, or the span cannot be
        /// converted, it logs a warning and leaves Duration as it was.
        /// </summary>
        private void HandleCallRecordingEvent(ACDCallEvent callEvent)
        {
            CallEvent relatedCallEvent = null;

            List<CallEvent> events = callEvent.CallInfo.CallEvents;
            // Walks backward, skipping trailing non-terminating events, and stops at the first
            // non-terminating event before a run of terminating ones. The result is the earliest
            // event of the last such run. For example, with [A, T1, T2, B], where T1 and T2 are
            // terminating, B is skipped, T2 and then T1 are taken, and the walk stops at A,
            // leaving T1.
            for (int i = events.Count - 1; i >= 0; i--)
            {
                if (events[i].IsCallTerminatingEvent())
                {
                    relatedCallEvent = events[i];
                }
                else if (relatedCallEvent != null)
                    break;
            }

            // if events list doesn't contain any relevant event for recording, use the last SMDR event.
            if (relatedCallEvent == null && callEvent.CallInfo.LastSMDREvent != null)
            {
                relatedCallEvent = callEvent.CallInfo.LastSMDREvent;
            }

            if (relatedCallEvent != null)
            {
                // A finishing work timer is swapped for the first StartWorkTimer in the list, if
                // any. Otherwise the finish event stays.
                if (relatedCallEvent.EventType == CallEventType.FinishWorktimer)
                {
                    foreach (CallEvent item in events)
                    {
                        if (item.EventType == CallEventType.StartWorkTimer)
                        {
                            relatedCallEvent = item;
                            break;
                        }
                    }
                }

                // The span runs from the recording event's time to the related event's generated
                // time and can be negative. Convert.ToInt32 rounds to the nearest integer, with
                // halves going to even, so 12.5 s becomes 12. A value outside the int range throws
                // OverflowException, which the catch logs as a warning.
                TimeSpan span = relatedCallEvent.EventGeneratedTime.Subtract(callEvent.EventTime);
                try
                {
                    callEvent.Duration = Convert.ToInt32(span.TotalSeconds);
                }
                catch (Exception)
                {
                    if (Logger.ShouldLog(Level.WARN))
                    {
                        Logger.Log(Level.WARN, "VoiceCallEventData - HandleCallRecordingEvent - Could not calculate recording duration based on recording {0}. Last record {1} time is invalid", ((IACDRecord)callEvent.Record).Parser.Record, relatedCallEvent.EventGeneratedTime);
                    }
                }
            }
            else if (Logger.ShouldLog(Level.WARN))
            {
                Logger.Log(Level.WARN, "VoiceCallEventData - HandleCallRecordingEvent - Could not calculate recording duration based on recording {0}. Last record is null", ((IACDRecord)callEvent.Record).Parser.Record);
            }
        }

        /// <summary>
        /// Sets the in-queue duration from the time of the next answer, interflow or abandon event
        /// after this one. It throws when CallControlEvent is null.
        /// </summary>
        private void HandleInQueueEvent(MiTaiCallEvent sourceEvent)
        {
            if (sourceEvent.CallControlEvent == null)
            {
                throw new Exception("HandleInQueueEvent arguments are all null");
            }

            if (sourceEvent.CallInfo != null)
            {
                // DateTime.MinValue marks that no related time has been found yet.
                DateTime relatedEventTime = DateTime.MinValue;
                // If this event is not in the list, IndexOf returns -1 and the scan starts at
                // index 0, covering the whole list.
                for (int i = sourceEvent.CallInfo.CallEvents.IndexOf(sourceEvent) + 1; i < sourceEvent.CallInfo.CallEvents.Count; i++)
                {
                    CallEvent ev = sourceEvent.CallInfo.CallEvents[i];
                    if (ev.EventType == CallEventType.AnswerACD ||
                        ev.EventType == CallEventType.Interflowed ||
                        ev.EventType == CallEventType.Abandoned ||
                        ev.EventType == CallEventType.InterflowedAbandoned)
                    {
                        relatedEventTime = ev.EventGeneratedTime;
                        break;
                    }
                }

                // With no matching later event, it uses the EventTime of the call's last event
                // instead.
                if (relatedEventTime == DateTime.MinValue && sourceEvent.CallInfo.LastCallEvent != null)
                {
                    relatedEventTime = sourceEvent.CallInfo.LastCallEvent.EventTime;
                }

                if (relatedEventTime != DateTime.MinValue)
                {
                    m_Duration = CallLifeCycleHelper.CalculateEventDuration(relatedEventTime, sourceEvent.EventTime);
                }
            }
            else
            {
                Logger.Log(Level.ERROR, "VoiceCallEventData - HandleInQueueEvent - CallInfo is null");
            }
        }

        /// <summary>
        /// Takes the account code as the device only when the record both pegs account codes and
        /// carries one. It resets start time to the event time and duration to -1, but Credit's
        /// later duration step replaces that -1 if the source Duration is 0 or more.
        /// </summary>
        private void HandleAccountCodeEvent(SMDRCallEvent sourceEvent)
        {
            ISMDRRecord record = (ISMDRRecord)sourceEvent.Record;

            if (record.AccCodePegCount && record.AccountCode != null)
            {
                m_AccountCode = record.AccountCode;
                base.Device = record.AccountCode;
            }
            m_StartTime = sourceEvent.EventTime;
            m_Duration = -1;
        }

        /// <summary>
        /// ConferenceStart sets the start time to the event time. ConferenceEnd sets the duration
        /// to the -1 sentinel.
        /// </summary>
        private void HandleConferenceEvent(SMDRCallEvent sourceEvent)
        {
            if (m_EventType == CallEventType.ConferenceStart)
            {
                // ConferenceStart = Date and Time when third party answers. So, set start time to the traces date/time.

                m_StartTime = sourceEvent.EventTime;
            }
            else
            {
                // ConferenceEnd - Data and Time when the third party hangs up. So, set the duration to -1

                m_Duration = -1;
            }
        }

        /// <summary>
        /// Fills account code, digits, third party, IDs, time to answer, peg count, trunk, queue,
        /// DNIS and ANI from an SMDR record, masking numbers that are flagged as hidden. Objects
        /// the record has already resolved are preferred. When there is none, a new object is built
        /// from the parsed text with a Guid.Empty key and the statistic manager.
        /// </summary>
        private void ExtractCommonSMDRTraceData(ISMDRRecord smdrRecord)
        {
            StatisticMgr deviceMgr = null;
            if (m_SourceCallEvent != null)
            {
                deviceMgr = m_SourceCallEvent.CallInfo.CallInfoManager.StatisticManager;
            }

            // The `as` cast yields null when the resolved account code is not a VoiceAccCode.
            if (smdrRecord.AccountCode != null)
            {
                m_AccountCode = smdrRecord.AccountCode as VoiceAccCode;
            }
            else if (smdrRecord.Parser.IsAccCodeValid)
            {
                m_AccountCode = new VoiceAccCode(Guid.Empty, smdrRecord.Parser.AccCode, "", deviceMgr, Media.FKSite);
            }

            // Digits flagged by IsHideInReportNumber are replaced with a zero-masked form.
            if (!string.IsNullOrEmpty(smdrRecord.OutboundPulsedDigitsDialed))
            {
                m_RoutingDigits = smdrRecord.OutboundPulsedDigitsDialed;
                if (StatStreamHelper.IsHideInReportNumber(m_RoutingDigits, smdrRecord))
                {
                    m_RoutingDigits = StatStreamHelper.MaskPhoneNumber(m_RoutingDigits, MaskingType.Zeros);
                }
            }

            // Digits that contain queue reporting are skipped and never stored.
            if (smdrRecord.Parser.IsDigitsDialedValid && !smdrRecord.Parser.DoesDigitsDialedContainQueueReporting)
            {
                m_DigitsDialed = smdrRecord.Parser.DigitsDialed;
                if (StatStreamHelper.IsHideInReportNumber(m_DigitsDialed, smdrRecord))
                {
                    m_DigitsDialed = StatStreamHelper.MaskPhoneNumber(m_DigitsDialed, MaskingType.Zeros);
                }
            }

            if (smdrRecord.ThirdParty != null)
            {
                m_ThirdParty = smdrRecord.ThirdParty;
            }
            else if (smdrRecord.Parser.IsThirdPartyValid)
            {
                m_ThirdParty = new Device(DeviceTypes.OTHERNODE, Guid.Empty, smdrRecord.Media, smdrRecord.Parser.ThirdParty, "", deviceMgr);
            }

            m_TransConfFlag = StatStreamHelper.CalcTransConf(smdrRecord);
            m_CallID = smdrRecord.Parser.CallID;
            m_AssociatedCallID = smdrRecord.Parser.AssocCallID;
            m_TimeToAnswer = smdrRecord.Parser.TimeToAnswerSecs;

            // An inbound call that is also internal takes this branch, not the outbound or
            // internal one below.
            if (smdrRecord.Parser.IsInboundCall)
            {
                m_PegCount = smdrRecord.CalledPegCount;

                if (smdrRecord.CallingTrunk != null)
                {
                    m_Trunk = smdrRecord.CallingTrunk;
                }
                if (smdrRecord.DigitsDialedQueue != null)
                {
                    m_Queue = smdrRecord.DigitsDialedQueue as StatisticsQueue;
                }
                if (smdrRecord.AnsweringAgentGrp != null)
                {
                    m_AnsweringAgentGroup = smdrRecord.AnsweringAgentGrp;
                }
                if (smdrRecord.DNISDigits != null)
                {
                    m_VoiceDNIS = smdrRecord.DNISDigits;
                }
                else if (smdrRecord.Parser.IsDNISDigitsValid)
                {
                    m_VoiceDNIS = new VoiceDNIS(Guid.Empty, smdrRecord.Media, smdrRecord.Parser.DNISDigits, "", deviceMgr);
                }


                // A resolved ANI device is reused, but its ID is overwritten with the raw parsed
                // ANI digits. Without a resolved device, it falls back to the parsed ANI, then to
                // the calling party of an internal call.
                if (smdrRecord.ANIDigits != null)
                {
                    // at this stage, it only requires the lookup functionalities in the Device class. Not the creation of the device object.
                    // therefore ID should set to the SMDR ANI number
                    m_VoiceANI = smdrRecord.ANIDigits;
                    m_VoiceANI.ID = smdrRecord.Parser.ANIDigits;
                }
                else if (smdrRecord.Parser.IsANIValid)
                {
                    m_VoiceANI = new VoiceANI(Guid.Empty, smdrRecord.Parser.ANIDigits, "", deviceMgr);
                }
                else if (smdrRecord.IsInternalCall && smdrRecord.Parser.IsCallingPartyValid)
                {
                    m_VoiceANI = new VoiceANI(Guid.Empty, smdrRecord.Parser.CallingParty, "", deviceMgr);
                }
            }
            else if (smdrRecord.IsAnsweredOutboundCall || smdrRecord.IsInternalCall)
            {
                m_PegCount = smdrRecord.CallingPegCount;
                if (smdrRecord.CalledTrunk != null)
                {
                    m_Trunk = smdrRecord.CalledTrunk as VoiceTrunk;
                }
            }

            // Applies to either direction and overrides any ANI chosen above.
            if (smdrRecord.PhoneNumber != null)
            {
                // number translation feature. Update ANI number with the mapped in number
                m_VoiceANI = smdrRecord.PhoneNumber;
            }

            // Skips a null ANI or one with an empty ID. A flagged ANI becomes a new VoiceANI that
            // keeps the PKey but has a zero-masked ID. The caller identification that Credit
            // copied is also replaced with a fixed masked string.
            if (m_VoiceANI != null && m_VoiceANI.ID != string.Empty)
            {
                if (StatStreamHelper.IsHideInReportNumber(m_VoiceANI.ID, smdrRecord))
                {
                    m_VoiceANI = new VoiceANI(m_VoiceANI.PKey, StatStreamHelper.MaskPhoneNumber(m_VoiceANI.ID, MaskingType.Zeros), "", deviceMgr);
                    m_CallerIdentification = "XXXXXXXXXXXXXXXXXXXXXXXXXXX";
                }
            }
        }
    }
}
