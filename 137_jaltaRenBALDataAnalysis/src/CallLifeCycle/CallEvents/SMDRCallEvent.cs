/*
 * Turns one phone-system SMDR record, optionally wrapped in a costed record, into a call
 * life-cycle event with its agent, extension, queue, timestamps and event type. The constructor
 * reads the unwrapped record once to fill the shared fields: the device, the times (re-anchored to
 * the call's absolute ACD clock) and the event type. CreateEventData then decides from the event
 * type and the record's parser flags which VoiceCallEventData entries to emit.
 * GetPrimaryDeviceForEvent picks the device those entries are credited to, falling back through
 * called, calling and third-party resolution helpers. Flush pushes the stored event data onward
 * after the base class agrees, skipping entries with certain placeholder digit strings.
 */
using System;
using System.Linq;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.ANI;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.Framework.ContactCenterManagement;



namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    /// <summary>
    /// Call event built from an SMDR record; every property that inspects the record goes through
    /// the overridden Record so that costed wrappers are transparently unwrapped.
    /// </summary>
    public class SMDRCallEvent : CallEvent
    {
        /// <summary>
        /// Reads the media ID from the unwrapped record, so a costed wrapper and its inner record
        /// report the same media.
        /// </summary>
        public override string MediaID { get { return Record.Media.ID; } }
        /// <summary>
        /// When the stored record is a CostedRecord, returns its inner record instead; otherwise
        /// returns the stored record unchanged, so callers always see the raw SMDR data.
        /// </summary>
        public override IRecord Record
        {
            get
            {
                if (base.Record.RecordType == RecordTypes.CostedRecord)
                {
                    return ((CostedRecord)base.Record).Record;
                }
                else
                    return base.Record;
            }
        }
        
        /// <summary>
        /// Null when the unwrapped record is not an ISMDRRecord, since it uses an 'as' cast.
        /// </summary>
        public ISMDRRecord SourceSMDRRecord
        {
            get
            {
                return Record as ISMDRRecord;
            }
        }

        /// <summary>
        /// Gives access to the costing wrapper itself; null for plain SMDR records, so callers must
        /// check before reading cost data.
        /// </summary>
        public CostedRecord CostedRecord
        {
            get
            {
                if (base.Record.RecordType == RecordTypes.CostedRecord)
                    return base.Record as CostedRecord;
                else
                    return null;
            }
        }

        /// <summary>
        /// The getter always reports the parser's total call seconds; a value written through the
        /// setter is stored on the base but not returned by this getter.
        /// </summary>
        public override int Duration
        {
            get
            {
                return SourceSMDRRecord.Parser.CallDurationTotalSecs;
            }
            set
            {
                base.Duration = value;
            }
        }

        /// <summary>
        /// True when either the lifecycle helper classifies the record as informational or the
        /// record carries its own informational flag.
        /// </summary>
        public bool IsInformationalEventOrRecord
        {
            get
            {
                return (CallLifeCycleHelper.IsInformationalEvent(SourceSMDRRecord) == true) || (SourceSMDRRecord.IsInformationalRecord == true);
            }
        }

        /// <summary>
        /// Parsed as (base flush AND not informational) OR Summary, so Summary events are flushed
        /// even when informational or when the base says no.
        /// </summary>
        public override bool IsToFlush
        {
            get
            {
                return (base.IsToFlush == true) && (IsInformationalEventOrRecord == false) || (EventType == CallEventType.Summary);
            }
        }

        /// <summary>
        /// The Call argument may be null; only the absolute time calculation checks it.
        /// </summary>
        public SMDRCallEvent(IRecord Record, CallInfo Call)
            : base(Record, Call)
        {
            // Unwraps a costed record by hand because the overridden Record property is not used
            // here.
            ISMDRRecord _record = Record as ISMDRRecord;

            if (Record.RecordType == RecordTypes.CostedRecord)
                _record = (Record as CostedRecord).Record;
                               
            // Picks exactly one device in priority order: called agent, called extension, calling
            // agent, calling extension, then third party. The chain stops at the first non-null
            // property, so if that object is not the expected Voice type the field stays null and
            // later parties are not tried.
            if(_record.CalledAgent != null)
                    m_Agent = _record.CalledAgent as VoiceAgent;
            else if (_record.CalledExtn != null)
                    m_Extension = _record.CalledExtn as VoiceExtn;
            else if(_record.CallingAgent != null)
                    m_Agent = _record.CallingAgent as VoiceAgent;
            else if (_record.CallingExtn != null)
                    m_Extension = _record.CallingExtn as VoiceExtn;
            else if (_record.ThirdParty != null)
            {
                // A third party may be either an agent or an extension, so the agent cast is tried
                // first and the extension cast only when it fails.
                m_Agent = _record.ThirdParty as VoiceAgent;

                if (m_Agent == null)                  
                    m_Extension = _record.ThirdParty as VoiceExtn;
            }

            // The queue is set independently of the agent/extension choice, so an event can carry
            // both.
            if (_record.DigitsDialedQueue != null)
                m_Queue = _record.DigitsDialedQueue as StatisticsQueue;
                        
            m_EventSource = CallEventSource.SMDR;
            // Start, event and generated times all come straight from the parser, in the record's
            // own clock.
            m_EventStartTime = _record.Parser.RecordStarted;
            m_EventTime = _record.Parser.RecordTime;
            EventGeneratedTime = _record.Parser.RecordGenerated;
            // With a call, the generated time is mapped onto the call manager's absolute ACD
            // clock; without one, the record's own generated time is used as the absolute time.
            if (Call != null)
            {
                m_EventGeneratedAbsoluteTime = Call.CallInfoManager.GetAbsoluteACDTime(EventGeneratedTime);
            }
            else
            {
                m_EventGeneratedAbsoluteTime = EventGeneratedTime;
            }

            // Shifts start and event times by the same offset the generated time was shifted,
            // keeping their gaps. Example: generated 10:00:30, start 10:00:00 gives 30 s; absolute
            // generated 10:00:35 then yields absolute start 10:00:05. Both sides are converted to
            // UTC so differing DateTime kinds do not skew the gap.
            this.m_EventStartAbsoluteTime = m_EventGeneratedAbsoluteTime.Subtract(EventGeneratedTime.ToUniversalTime().Subtract(EventStartTime.ToUniversalTime()));
            this.m_EventAbsoluteTime = m_EventGeneratedAbsoluteTime.Subtract(EventGeneratedTime.ToUniversalTime().Subtract(m_EventTime.ToUniversalTime()));
            
            // The event type is derived from the unwrapped record after all timing fields are set.
            m_EventType = CallLifeCycleHelper.GetCallEventType(_record);
        }

        /// <summary>
        /// Requeued calls are never credited to associated devices for class codes; other records
        /// defer to the base rule. A non-SMDR record counts as not requeued.
        /// </summary>
        public override bool CreditAssociatedDevicesForClassCode
        {
            get
            {
                var isRequeued = (Record as ISMDRRecord)?.IsRequeuedCall ?? false;
                if (isRequeued)
                {
                    return false;
                }
                return base.CreditAssociatedDevicesForClassCode;
            }
        }

        /// <summary>
        /// Produces the raw record line (when the record is SMDR) followed by the base description,
        /// one per line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buff = new StringBuilder();

            ISMDRRecord _record = Record as ISMDRRecord;

            if (Record.RecordType == RecordTypes.CostedRecord)
                _record = (Record as CostedRecord).Record;

            if (_record != null)
            {
                buff.AppendLine(_record.Parser.Record);
            }

            buff.AppendLine(base.ToString());
            return buff.ToString();
        }


        #region public methods
        /// <summary>
        /// Child data is flushed only after the base flush succeeds; the method still returns true
        /// when some entries are skipped.
        /// </summary>
        public override bool Flush()
        {
            if (base.Flush() == true)
            {
                // Each entry of m_Data is cast to VoiceCallEventData by the foreach.
                foreach (VoiceCallEventData _cd in m_Data)
                {
                    // Entries whose dialed digits, routing digits or ANI ID equal the ten-zero
                    // string are left unflushed; a null ANI does not cause a skip.
                    if (_cd.DigitsDialed == "0000000000" || _cd.RoutingDigits == "0000000000" ||
                        _cd.VoiceAni != null && _cd.VoiceAni.ID == "0000000000")
                        continue;
                    _cd.Flush();
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Builds the event data rows for this event. Two paths exist: a flushable event emits rows
        /// by event type, and a non-flushable event that the base would flush (an informational
        /// one) may still emit an Abandoned row.
        /// </summary>
        public override CallEventData[] CreateEventData()
        {   
            List<CallEventData> _events = new List<CallEventData>();

            // Direct cast of the stored record; for costed records it is replaced with the inner
            // record on the next lines.
            ISMDRRecord _record = (ISMDRRecord)Record;

            if (Record.RecordType == RecordTypes.CostedRecord)
                _record = (Record as CostedRecord).Record;

            if (IsToFlush)
            {
                // _flag decides whether the main row is emitted; _cei is an optional second row
                // added only when _flag stays true.
                bool _flag = true;
                VoiceCallEventData _cei = null;
                switch (EventType)
                {   
                    case CallEventType.Abandoned:
                        // An abandoned event whose completion flag is 'B' produces no rows.
                        if (_record.Parser.CallCompletionFlag == 'B')
                        {
                            _flag = false;
                        }                        
                        break;
                    // Account-code rows are emitted only when the record says the account code
                    // should be pegged.
                    case CallEventType.SetAccountCode:
                        if (_record.AccCodePegCount == false)
                        {
                            _flag = false;
                        }
                        break;
                    // A requeue without a valid third party is suppressed; when it is kept and a
                    // pegged account code exists, an extra SetAccountCode row at the same event
                    // time follows.
                    case CallEventType.Requeue:
                        if (_record.Parser.IsThirdPartyValid == false)
                        {
                            _flag = false;
                        }
                        if (_record.AccountCode != null && _record.AccCodePegCount == true)
                        {
                            _cei = new VoiceCallEventData(m_EventTime, CallEventType.SetAccountCode);
                        }
                        break;
                    // Same rules as Requeue: a valid third party is required, and a pegged account
                    // code adds a SetAccountCode row.
                    case CallEventType.Transfered:
                        if (_record.Parser.IsThirdPartyValid == false)
                        {
                            _flag = false;
                        }
                        if (_record.AccountCode != null && _record.AccCodePegCount == true)
                        {
                            _cei = new VoiceCallEventData(m_EventTime, CallEventType.SetAccountCode);
                        }
                        break;
                    // Looks for a later ACD end event on the same device; if found, this event's
                    // EventGeneratedTime is overwritten with it, a side effect visible after this
                    // call. The paired ConferenceEnd row then uses that time, or the unchanged
                    // generated time when none is found.
                    case CallEventType.ConferenceStart:
                        DateTime endTime = GetConferenceEndTimestamp();
                        if (endTime != DateTime.MinValue)
                            EventGeneratedTime  = endTime;
                        _cei = new VoiceCallEventData(this.EventGeneratedTime, CallEventType.ConferenceEnd);
                        break;
                    // A completed segment is emitted only when the call has no transfer event
                    // matched to it.
                    case CallEventType.SegmentCompleted:
                        _flag = CreateEventDataForSegmentCompletedEvent(_events);
                        break;
                    case CallEventType.Outbound:
                        _flag = true;
                        break;
                    // Interflow, queue-unavailable, summary and interflow-destination events keep
                    // the default true flag and emit one row.
                    case CallEventType.Interflowed:
                        break;
                    case CallEventType.InterflowedAbandoned:
                        break;
                    case CallEventType.QueueUnavailable:
                        break;
                    case CallEventType.Summary:
                    case CallEventType.InterflowDestination:
                        break;
                    
                    // Any event type not listed here produces no rows.
                    default:
                        _flag = false;
                        break;
                }

                if (_flag)
                {
                    // For standard DataAnalysis reporting stick with EventTime instead of EventGeneratedTime (default stats scheduler is set to export based on EventTime).
                    _events.Add(new VoiceCallEventData(this.m_EventTime, EventType));
                    // The extra row always comes after the main row in the returned array.
                    if (_cei != null)
                        _events.Add(_cei);
                }
            }
            else if(base.IsToFlush)
            {
                // An abandoned record that is otherwise not flushable still yields an Abandoned
                // row when the call has a forwarded SMDR record generated at or before this event;
                // the scan stops at the first match.
                bool _isForwardedBeforeAbandon = false;
                if (_record.IsAbandonedCall == true)
                {
                    foreach (var evt in CallInfo.CallEvents)
                    {
                        if (evt is SMDRCallEvent)
                        {
                            ISMDRRecord _smdrRecord = (evt as SMDRCallEvent).Record as ISMDRRecord;

                            if (_smdrRecord.IsForwardedCall == true)
                            {
                                // Compared in UTC so records whose DateTime kinds differ are
                                // ordered correctly.
                                if (_smdrRecord.Parser.RecordGenerated.ToUniversalTime() <= EventGeneratedTime.ToUniversalTime())
                                {
                                    _isForwardedBeforeAbandon = true;
                                    break;
                                }
                            }
                        }
                    }                    
                }

                if (_isForwardedBeforeAbandon == true)
                {
                    // For standard DataAnalysis reporting stick with EventTime instead of EventGeneratedTime (default stats scheduler is set to export based on EventTime).
                    _events.Add(new VoiceCallEventData(this.m_EventTime, CallEventType.Abandoned));
                }
            }
            // Empty array when neither path adds a row.
            return _events.ToArray();
        }
        #endregion public methods

        #region protected methods
        /// <summary>
        /// Chooses how the primary device is found for each event type; types that are not handled,
        /// or listed with no action, return null.
        /// </summary>
        protected override Device GetPrimaryDeviceForEvent()
        {
            Device _device = null;
            switch (EventType)
            {
                case CallEventType.Requeue:
                    _device = GetDeviceForRequeuedEvent();
                    break;
                case CallEventType.Abandoned:
                    _device = GetDeviceForAbandonedEvent();
                    break;
                case CallEventType.SetAccountCode:
                    _device = GetDeviceForAccountCodeEvent();
                    break;
                case CallEventType.ConferenceStart:
                case CallEventType.ConferenceEnd:
                    _device = GetDeviceForConferenceEvent();
                    break;
                case CallEventType.SegmentCompleted:
                    _device = GetDeviceForSegmentCompletedEvent();
                    break;
                case CallEventType.Outbound:
                    _device = GetDeviceForOutboundEvent();
                    break;
                case CallEventType.Transfered:
                    _device = GetDeviceForTransferedEvent();
                    break;
                case CallEventType.Interflowed:
                case CallEventType.InterflowedAbandoned:
                    _device = GetDeviceForInterflowedEvent();
                    break;
                case CallEventType.QueueUnavailable:
                    _device = GetDeviceForQueueUnavailableEvent();
                    break;
                case CallEventType.MutliEvent: break;
                case CallEventType.Unknown: break;
                case CallEventType.MiTaiExtCallReceived: break;
                case CallEventType.SetMakeBusy: break;
                case CallEventType.RemoveMakeBusy: break;

            }
            return _device;
        }

        /// <summary>
        /// Finds the party outside the site for this record. The device argument, when given, is
        /// excluded so a party equal to it by ID is not returned. Returns null for non-SMDR
        /// records.
        /// </summary>
        public Device GetExternalParty(Device device)
        {
            Device _dialedDevice = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                // The call manager's DeviceManager is passed to every device created here.
                StatisticMgr _statMgr = this.m_CallInfo.CallInfoManager.DeviceManager;

                // Outbound: the outbound pulsed digits win, then valid dialed digits that are not
                // queue-reporting digits, otherwise the called trunk object.
                if (_record.IsOutboundCall == true)
                {
                    if (string.IsNullOrEmpty(_record.OutboundPulsedDigitsDialed) == false)
                    {
                        string ani = _record.OutboundPulsedDigitsDialed;
                        _dialedDevice = new Device(DeviceTypes.Unknown, Guid.Empty, _record.Media, ani, string.Empty, _statMgr);
                    }
                    else if (_record.Parser.IsDigitsDialedValid == true && _record.Parser.DoesDigitsDialedContainQueueReporting == false)
                    {
                        String digitsDialed = _record.PulsedDigitsDialed;
                        _dialedDevice = new Device(DeviceTypes.Unknown, Guid.Empty, _record.Media, digitsDialed, string.Empty, _statMgr);
                    }
                    else
                        _dialedDevice = _record.CalledTrunk;
                }
                else
                {
                    
                    // Inbound with a valid ANI: the helper builds the device from the ANI and the
                    // rest of the chain is skipped.
                    if (_record.Parser.IsANIValid == true)
                    {
                        _dialedDevice = CallLifeCycleHelper.GetDeviceFromANI(_record, _statMgr);
                    }
                    else
                    {
                        // Internal-call fallbacks, tried in order: calling party, called party,
                        // outbound pulsed digits (as a VoiceANI), then dialed digits; each is
                        // taken only if it differs from the excluded device's ID. A resolved party
                        // object is preferred over a new Unknown device built from the raw ID.
                        if (_record.IsInternalCall == true && _record.Parser.IsCallingPartyValid == true &&
                            (device == null || _record.Parser.CallingParty != device.ID))
                        {
                            if (_record.CallingParty == null)
                                _dialedDevice = new Device(DeviceTypes.Unknown, Guid.Empty, _record.Media, _record.Parser.CallingParty, string.Empty, _statMgr);
                            else
                                _dialedDevice = _record.CallingParty;
                        }
                        else if (_record.IsInternalCall == true && _record.Parser.IsCalledPartyValid == true &&
                            (device == null || _record.Parser.CalledParty != device.ID))
                        {
                            if (_record.CalledParty == null)
                                _dialedDevice = new Device(DeviceTypes.Unknown, Guid.Empty, _record.Media, _record.Parser.CalledParty, string.Empty, _statMgr);
                            else
                                _dialedDevice = _record.CalledParty;
                        }
                        else if (_record.IsInternalCall == true && string.IsNullOrEmpty(_record.OutboundPulsedDigitsDialed) == false &&
                            (device == null || _record.OutboundPulsedDigitsDialed != device.ID))
                        {
                            // Unlike the other fallbacks, this one creates a VoiceANI rather than
                            // a generic Device.
                            _dialedDevice = new VoiceANI(Guid.Empty, _record.OutboundPulsedDigitsDialed, string.Empty, _statMgr);
                        }
                        else if (_record.IsInternalCall == true && _record.Parser.IsDigitsDialedValid == true && _record.Parser.DoesDigitsDialedContainQueueReporting == false &&
                            (device == null || _record.PulsedDigitsDialed != device.ID))
                        {
                            String digitsDialed = _record.PulsedDigitsDialed;
                            _dialedDevice = new Device(DeviceTypes.Unknown, Guid.Empty, _record.Media, digitsDialed, string.Empty, _statMgr);
                        }
                        else
                            _dialedDevice =  _record.CallingTrunk;
                    }
                    // Last resort on the non-outbound branch only: the record's phone number ID
                    // becomes an Unknown device.
                    if (_dialedDevice == null && _record.PhoneNumber != null)
                    {
                        _dialedDevice = new Device(DeviceTypes.Unknown, Guid.Empty, _record.Media, _record.PhoneNumber.ID, string.Empty, _statMgr);
                           
                    }
                }
            }
            return _dialedDevice;
        }

        /// <summary>
        /// Requeue events are credited to the third party, resolved or synthesised.
        /// </summary>
        private Device GetDeviceForRequeuedEvent()
        {
            Device _device = null;

            if(Record is ISMDRRecord)
            {
                _device = GetDeviceForThirdParty();
            }
            return _device;
        }

        /// <summary>
        /// Abandoned events go to the external party when the called side is a trunk, otherwise to
        /// the called party; the dialed-digits queue is used if both fail.
        /// </summary>
        private Device GetDeviceForAbandonedEvent()
        {
            Device _device = null;
            
            ISMDRRecord _record = Record as ISMDRRecord;
            
            if (_record != null)
            {
                // Passing null means no party is excluded when searching for the external party.
                if (_record.Parser.IsCalledPartyTrunk == true)
                {
                    _device = GetExternalParty(null);
                }
                else
                {
                    _device = GetDeviceForCalledParty();
                }

                if (_device == null)
                    _device = _record.DigitsDialedQueue;
            }
            return _device;
        }

        /// <summary>
        /// Interflows credit the third party, falling back to the dialed-digits queue.
        /// </summary>
        private Device GetDeviceForInterflowedEvent()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                _device = GetDeviceForThirdParty();

                if (_device == null)
                    _device = _record.DigitsDialedQueue;
            }
            return _device;
        }

        /// <summary>
        /// Prefers the resolved dialed-digits queue; otherwise builds a Queue device from the first
        /// parsed dialed-digits entry when the digits are valid, using the StatisticManager rather
        /// than the DeviceManager.
        /// </summary>
        private Device GetDeviceForQueueUnavailableEvent()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                if (_record.DigitsDialedQueue != null)
                    _device = _record.DigitsDialedQueue;
                else if (_record.Parser.IsDigitsDialedValid == true)
                    _device = new Device(DeviceTypes.Queue, Guid.Empty, _record.Media, _record.Parser.DigitsDialedParsed[0], string.Empty, CallInfo.CallInfoManager.StatisticManager);
            }
            return _device;
        }

        /// <summary>
        /// Account-code events credit the account code object itself, which may be null.
        /// </summary>
        private Device GetDeviceForAccountCodeEvent()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
                _device = _record.AccountCode;
            
            return _device;
        }

        /// <summary>
        /// A trunk as called party is replaced by the external party; if none is found, the trunk
        /// itself is kept.
        /// </summary>
        private Device GetDeviceForConferenceEvent()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                if (_record.CalledParty is Trunk)
                {
                    _device = GetExternalParty(null);
                }

                if (_device == null)
                    _device = _record.CalledParty;
            }

            return _device;
        }

        /// <summary>
        /// Uses the third party. When it is a trunk, the matched outbound event's outbound pulsed
        /// digits, if any, replace it with an Unknown device; when there is no resolved third party
        /// but the raw field is valid, a device is built with a type from the parser flags.
        /// </summary>
        private Device GetDeviceForTransferedEvent()
        {
            Device _device = null;
            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
                _device = _record.ThirdParty;

            if (_device is Trunk)
            {
                CallEvent _outbound = this.CallInfo.FindMatchedOutboundCallEventForTransfer(this);
                if (_outbound != null)
                {
                    ISMDRRecord _outboundRecord = _outbound.Record as ISMDRRecord;
                    if (_outboundRecord != null && string.IsNullOrEmpty(_outboundRecord.OutboundPulsedDigitsDialed) == false)
                    {
                        Device _externalParty = new Device(DeviceTypes.Unknown, Guid.Empty, _record.Media, _outboundRecord.OutboundPulsedDigitsDialed, String.Empty, this.CallInfo.CallInfoManager.DeviceManager);
                        _device = _externalParty;
                    }
                }
            }
            else  if(_device == null && _record.Parser.IsThirdPartyValid == true)
            {
                DeviceTypes _type = DeviceTypes.Undefined;

                if (_record.Parser.IsThirdPartyQueue == true)
                    _type = DeviceTypes.Queue;
                else if (_record.Parser.IsThirdPartyTrunk == true)
                    _type = DeviceTypes.Trunk;

                // Type stays Undefined unless the parser marks the raw third party as a queue or
                // trunk.
                _device = new Device(_type, Guid.Empty, _record.Media, _record.Parser.ThirdParty, String.Empty, this.CallInfo.CallInfoManager.DeviceManager);
            }

            return _device;
        }

        /// <summary>
        /// Trunk-to-trunk calls with a valid third party that is neither trunk nor queue credit the
        /// third party. Inbound calls (internal calls on an inbound call, or parser-inbound
        /// records) credit the called party when it is known, otherwise the calling party; all
        /// other calls credit the calling party.
        /// </summary>
        private Device GetDeviceForSegmentCompletedEvent()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                
                if(_record.Parser.IsCallingPartyTrunk == true && _record.Parser.IsCalledPartyTrunk == true && 
                    _record.Parser.IsThirdPartyValid == true && _record.Parser.IsThirdPartyTrunk == false && _record.Parser.IsThirdPartyQueue == false)

                    _device = GetDeviceForThirdParty();
                else if( (_record.IsInternalCall == true && this.CallInfo.Direction == CallVector.Inbound) || _record.Parser.IsInboundCall == true)
                {                   
                    if((_record.CalledParty != null || _record.Parser.IsCalledPartyValid == true))
                        _device = GetDeviceForCalledParty();
                    else
                        _device = GetDeviceForCallingParty();
                }
                else
                    _device = GetDeviceForCallingParty();
            }
            return _device;
        }

        /// <summary>
        /// Only unanswered outbound calls that the stat-stream helper says to flush get a device:
        /// calling agent, then calling extension, then calling trunk. All other outbound events
        /// return null.
        /// </summary>
        private Device GetDeviceForOutboundEvent()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null && _record.IsOutboundCall == true && _record.Parser.IsAnsweredCall == false && StatStreamHelper.FlushUnansweredOutboundCall(_record) == true)
            {
                if (_record.CallingAgent != null)
                    _device = _record.CallingAgent;
                else if (_record.CallingExtn != null)
                    _device = _record.CallingExtn;
                else if (_record.CallingTrunk != null)
                    _device = _record.CallingTrunk;
            }
            return _device;
        }

        /// <summary>
        /// Scans the call's events in order for the first ACD end event with the same primary
        /// device (same object or same ID) whose time is strictly after this event. Returns
        /// DateTime.MinValue when this is not a ConferenceStart event or no such event exists.
        /// </summary>
        private DateTime GetConferenceEndTimestamp()
        {
            DateTime _endTime = DateTime.MinValue;
            
            if (m_EventType == CallEventType.ConferenceStart)
            {
                Device _primaryDevice = this.PrimaryDevice;

                for (int _index = 0; _index < m_CallInfo.CallEvents.Count; _index++)
                {
                    CallEvent _event = m_CallInfo.CallEvents[_index];

                    if (_event is ACDCallEvent)
                    {
                        ACDCallEvent _acdEvent = _event as ACDCallEvent;

                        Device _eventPrimey = _acdEvent.PrimaryDevice;

                        if (_primaryDevice == _eventPrimey || (_primaryDevice != null && _eventPrimey != null && _primaryDevice.ID == _eventPrimey.ID))
                        {
                            if (_acdEvent.IsEndCallEvent() == true)
                            {
                                // Times are compared in UTC; an end event at exactly the same
                                // moment is not accepted.
                                if (_acdEvent.EventTime.ToUniversalTime() > m_EventTime.ToUniversalTime())
                                {
                                    _endTime = _acdEvent.EventTime;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return _endTime;
        }

        /// <summary>
        /// Returns true only for SegmentCompleted events with no matched transfer event; the list
        /// argument is not modified.
        /// </summary>
        private bool CreateEventDataForSegmentCompletedEvent(List<CallEventData> data)
        {
            bool _flag = false;
            if (EventType == CallEventType.SegmentCompleted)
            {                
                CallEvent _transfer = this.CallInfo.FindMatchedTransferCallEventForOutbound(this);

                if (_transfer == null)
                {
                    _flag = true;
                }
            }
            return _flag;
        }

        /// <summary>
        /// Resolution order: resolved calling party object; else, for a valid raw ID, a queue match
        /// or lookup, a Trunk type, or Undefined; a new Device from the raw ID is made only if no
        /// existing device was found. Null when the raw field is invalid.
        /// </summary>
        private Device GetDeviceForCallingParty()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                if (_record.CallingParty != null)
                    _device = _record.CallingParty;
                else if (_record.Parser.IsCallingPartyValid == true)
                {
                    DeviceTypes _type = DeviceTypes.Undefined;
                    
                    if (_record.Parser.IsCallingPartyQueue == true)
                    {
                        // The dialed-digits queue is reused when its ID equals the raw calling
                        // party, avoiding a device-manager lookup.
                        if (_record.DigitsDialedQueue != null && _record.DigitsDialedQueue.ID == _record.Parser.CallingParty)
                            _device = _record.DigitsDialedQueue;
                        else
                        {
                            _type = DeviceTypes.Queue;
                            // Looked up by media ID and raw ID; if the lookup returns null, a
                            // Queue-typed device is created below.
                            _device = this.CallInfo.CallInfoManager.DeviceManager.GetQueue(Record.Media.ID, _record.Parser.CallingParty);
                            
                        }
                    }
                    else if (_record.Parser.IsCallingPartyTrunk == true)
                    {
                        _type = DeviceTypes.Trunk;
                    }
                    if(_device == null)
                        _device = new Device(_type, Guid.Empty, _record.Media, _record.Parser.CallingParty, String.Empty, this.CallInfo.CallInfoManager.DeviceManager);
                }
            }
            return _device;
        }

        /// <summary>
        /// Same resolution as the calling-party helper, applied to the called party fields.
        /// </summary>
        private Device GetDeviceForCalledParty()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                if (_record.CalledParty != null)
                    _device = _record.CalledParty;
                else if (_record.Parser.IsCalledPartyValid == true)
                {
                    DeviceTypes _type = DeviceTypes.Undefined;
                    
                    if (_record.Parser.IsCalledPartyQueue == true)
                    {
                        // Reuses the dialed-digits queue only when its ID matches the raw called
                        // party exactly.
                        if (_record.DigitsDialedQueue != null && _record.DigitsDialedQueue.ID == _record.Parser.CalledParty)
                            _device = _record.DigitsDialedQueue;
                        else
                        {
                            _type = DeviceTypes.Queue;
                            _device = this.CallInfo.CallInfoManager.DeviceManager.GetQueue(Record.Media.ID, _record.Parser.CalledParty);
                        }
                    }
                    else if (_record.Parser.IsCalledPartyTrunk == true)
                    {
                        _type = DeviceTypes.Trunk;
                    }
                    
                    if(_device == null)
                        _device = new Device(_type, Guid.Empty, _record.Media, _record.Parser.CalledParty, String.Empty, this.CallInfo.CallInfoManager.DeviceManager);
                }
            }
            return _device;
        }

        /// <summary>
        /// Same resolution as the calling and called helpers, except a queue third party first uses
        /// the record's ThirdQueue instead of matching the dialed-digits queue.
        /// </summary>
        private Device GetDeviceForThirdParty()
        {
            Device _device = null;

            ISMDRRecord _record = Record as ISMDRRecord;

            if (_record != null)
            {
                if (_record.ThirdParty != null)
                    _device = _record.ThirdParty;
                else if (_record.Parser.IsThirdPartyValid == true)
                {
                    DeviceTypes _type = DeviceTypes.Undefined;

                    if (_record.Parser.IsThirdPartyQueue == true)
                    {
                        if(_record.ThirdQueue != null)
                            _device = _record.ThirdQueue;
                        else
                        {
                            _type = DeviceTypes.Queue;
                            _device = this.CallInfo.CallInfoManager.DeviceManager.GetQueue(Record.Media.ID, _record.Parser.ThirdParty);
                        }
                    }
                    else if (_record.Parser.IsThirdPartyTrunk == true)
                    {
                        _type = DeviceTypes.Trunk;
                    }                    
                    
                    if(_device == null)
                        _device = new Device(_type, Guid.Empty, _record.Media, _record.Parser.ThirdParty, String.Empty, this.CallInfo.CallInfoManager.DeviceManager);
                }
            }
            return _device;
        }
        #endregion protected methods
    }
}
