/*
 * Turns MiTai call-control data into call lifecycle events. The source can be an ACD record, a raw
 * call-control event, or an explicit event type. Each constructor sets the media ID, event type,
 * source and a wall-clock time. It resolves the agent and extension when a call-control event is
 * present, then calls SetupCallEventTime to fill the base start, generated and absolute times.
 * CreateEventData later emits at most one VoiceCallEventData, and GetPrimaryDeviceForEvent picks
 * the device that the event is attributed to, based on the event type.
 */
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.CallControl.Events;
using System;
using System.Collections.Generic;
using System.Text;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    public class MiTaiCallEvent : CallEvent
    {
        #region Private Member Variables
        private string m_MediaID;
        private string m_CallID = string.Empty;
        private string m_IVRPrimaryPort = string.Empty;
        private BaseEvent m_CallControlEvent;

        /// <summary>
        /// When set, CreateEventData emits data whatever the type and flush checks say, and copies
        /// this flag into the data's MiTaiOverride.
        /// </summary>
        public bool MitaiCallOverride = false;
        #endregion				

        #region Public Properties
        public string CallID => m_CallID;
        public override string MediaID => m_MediaID;
        public string MiTaiGlobalCallID => mGlobalCallID;
        public IACDRecord ACDRecord => this.Record as IACDRecord;
        /// <summary>
        /// Delivered and ExtCallReceived are listed in IsToAddEventNeeded, but this returns false
        /// for them, so they only produce data through MitaiCallOverride.
        /// </summary>
        public override bool IsToFlush => base.IsToFlush && this.EventType != CallEventType.MiTaiCallDelivered && this.EventType != CallEventType.MiTaiExtCallReceived;
        public BaseEvent CallControlEvent => m_CallControlEvent;
        #endregion

        /// <summary>
        /// Reads the same field as MiTaiGlobalCallID; only the ACD-record constructor assigns it,
        /// so the other constructors leave it null.
        /// </summary>
        public string OriginalGlobalCallID
        {
            get { return mGlobalCallID; }
        }

        private string mGlobalCallID;

        /// <summary>
        /// Media is needed for the media ID and Parser is read later by ToString, so a missing
        /// record, media or parser throws ArgumentException.
        /// </summary>
        public MiTaiCallEvent(IACDRecord Record, CallInfo Call)
            : base(Record, Call)
        {
            if (Record == null || Record.Media == null || (Record.Parser == null))
            {
                throw new ArgumentException();
            }

            var mediaServer = Record.Media as VoiceMediaServer;

            m_MediaID = Record.Media.ID;
            // Year 1 means the ACD time carries only a clock time, so the date comes from the
            // media server's SMDR time; for example, ACD 14:05:30 on the SMDR day becomes that day
            // at 14:05:30. Any other media type uses ACDTime as is.
            if ((Record.ACDTime.Year == 1) && (mediaServer != null))
            {
                m_EventTime = new DateTime(mediaServer.SMDRTime.Year, mediaServer.SMDRTime.Month, mediaServer.SMDRTime.Day, Record.ACDTime.Hour, Record.ACDTime.Minute, Record.ACDTime.Second);
            }
            else
            {
                m_EventTime = Record.ACDTime;
            }
            m_EventSource = CallEventSource.MiTai;
            m_EventType = CallEventType.Unknown;

            m_CallControlEvent = Record.MiTaiCallControlEvent;

            if (Record.MiTaiCallControlEvent != null && Record.MiTaiCallControlEvent.GlobalCallId != null)
            {
                mGlobalCallID = Record.MiTaiCallControlEvent.GlobalCallId.GetFirstCallID();
            }

            if (mediaServer != null && (m_CallControlEvent != null))
            {
                // The helper picks the event type and fills m_CallID by ref; without a
                // VoiceMediaServer or call-control event the type stays Unknown and CallID stays
                // empty.
                m_EventType = CallLifeCycleHelper.GetCallEventType(this.m_CallControlEvent, Record.Media.ID, mediaServer.DeviceManager, ref m_CallID);

                // Only a later time is adopted, so the event time never moves back: ACD 10:00:05
                // with control 10:00:07 gives 10:00:07, but control 09:59:58 keeps 10:00:05.
                DateTime eventTimeMadeFromACDAndSMDR =  new DateTime(m_EventTime.Year, m_EventTime.Month, m_EventTime.Day, m_CallControlEvent.EventTime.Hour, m_CallControlEvent.EventTime.Minute, m_CallControlEvent.EventTime.Second);
                if (eventTimeMadeFromACDAndSMDR > m_EventTime)
                {
                    m_EventTime = eventTimeMadeFromACDAndSMDR;
                }
                ExtractDeviceInfo();
            }

            // MinValue tells SetupCallEventTime to derive the absolute time from the call's
            // manager.
            SetupCallEventTime(DateTime.MinValue);
        }

        /// <summary>
        /// Call must be non-null, because its CallInfoManager is read directly for the device
        /// manager and the ACD and SMDR times.
        /// </summary>
        public MiTaiCallEvent(BaseEvent Event, string MediaID, CallInfo Call, DateTime EventGeneratedAbsoluteTime)
            : base(null, Call)
        {
            if (Event == null)
            {
                throw new ArgumentException("BaseCallControlEvent cannot be null");
            }

            m_MediaID = MediaID;

            m_EventType = CallLifeCycleHelper.GetCallEventType(Event, MediaID, Call.CallInfoManager.DeviceManager, ref m_CallID);
            m_EventSource = CallEventSource.MiTai;

            DateTime acdDateTime = Call.CallInfoManager.StatisticManager.GetACDTimeByMedia(MediaID);
            DateTime smdrDateTime = Call.CallInfoManager.StatisticManager.GetSMDRTimeByMedia(MediaID);

            // The date comes from the ACD time if known, else the SMDR time, else the event
            // itself; the clock time always comes from Event, truncated to whole seconds.
            if (acdDateTime.Year == 1)
            {
                if (smdrDateTime.Year != DateTime.MinValue.Year)
                {
                    m_EventTime = new DateTime(smdrDateTime.Year, smdrDateTime.Month, smdrDateTime.Day, Event.EventTime.Hour, Event.EventTime.Minute, Event.EventTime.Second);
                }
                else
                {
                    m_EventTime = new DateTime(Event.EventTime.Year,Event.EventTime.Month, Event.EventTime.Day, Event.EventTime.Hour, Event.EventTime.Minute, Event.EventTime.Second);
                }
            }
            else
            {
                m_EventTime = new DateTime(acdDateTime.Year, acdDateTime.Month, acdDateTime.Day, Event.EventTime.Hour, Event.EventTime.Minute, Event.EventTime.Second);
            }

            m_CallControlEvent = Event;
            ExtractDeviceInfo();
           
            // A caller-supplied absolute time is kept; MinValue makes SetupCallEventTime recompute
            // it.
            SetupCallEventTime(EventGeneratedAbsoluteTime);
        }
       
        /// <summary>
        /// No call-control event is stored here, so CallControlEvent stays null, no agent or
        /// extension is resolved and CallID stays empty.
        /// </summary>
        public MiTaiCallEvent(CallEventType EventType, string MediaID, CallInfo Call, DateTime EventTime, DateTime EventGeneratedAbsoluteTime)
            : base(null, Call)
        {
            m_MediaID = MediaID;
            m_EventType = EventType;
            m_EventSource = CallEventSource.MiTai;
            m_EventTime = EventTime;

            SetupCallEventTime(EventGeneratedAbsoluteTime);
        }

        /// <summary>
        /// iqPort becomes the IVR primary port, which makes GetPrimaryDeviceForIVREvent look up
        /// that extension instead of creating a generic IVR device.
        /// </summary>
        public MiTaiCallEvent(CallEventType EventType, string MediaID, CallInfo Call, DateTime EventTime, DateTime EventGeneratedAbsoluteTime,string iqPort)
            : base(null, Call)
        {
            m_MediaID = MediaID;
            m_EventType = EventType;
            m_EventSource = CallEventSource.MiTai;
            m_EventTime = EventTime;
            m_IVRPrimaryPort = iqPort;

            SetupCallEventTime(EventGeneratedAbsoluteTime);
        }

        /// <summary>
        /// The lookup order is: agent by reporting DN, and if it is a VoiceAgent, its extension;
        /// otherwise extension by DN, and if it is a VoiceExtn, its agent; otherwise, for
        /// CallDistributed group events, the group member's extension.
        /// </summary>
        private void ExtractDeviceInfo()
        {
            if (m_CallControlEvent != null && m_CallInfo != null)
            {
                string reportingDN = (this.m_CallControlEvent) != null
                    ? this.m_CallControlEvent.DN
                    : null;
                StatisticMgr deviceManager = m_CallInfo.CallInfoManager.DeviceManager;

                this.m_Agent = deviceManager.GetAgentByReportingDN(this.m_MediaID, reportingDN);

                if (this.m_Agent is VoiceAgent voiceAgent)
                {
                    this.m_Extension = voiceAgent.AssocExtn;
                }
                else
                {
                    this.m_Extension = deviceManager.GetExtn(this.m_MediaID, reportingDN);

                    if (this.m_Extension is VoiceExtn voiceExtn)
                    {
                        this.m_Agent = voiceExtn.AssocAgent;
                    }
                    else
                    {
                        // there was no extension for  CallControlEvent.DN, so extract it from the event data
                        GroupCallDistributedEvent groupEvent = this.m_CallControlEvent as GroupCallDistributedEvent;
                        if (m_CallControlEvent.EventType == CallControl.Events.EventType.CallDistributed && groupEvent != null)
                        {
                            if (groupEvent.GroupMemberDevice != null)
                            {
                                this.m_Extension = deviceManager.GetExtn(this.m_MediaID, groupEvent.GroupMemberDevice.Dn);
                            }                                
                        }
                    }
                }            
            }            
        }
       

        /// <summary>
        /// Start and generated times equal m_EventTime. The absolute times take the given value, or
        /// the manager's absolute ACD time when MinValue is passed and CallInfo exists. They stay
        /// MinValue if CallInfo is null.
        /// </summary>
        private void SetupCallEventTime(DateTime eventGeneratedAbsoluteTime)
        {
            m_EventStartTime = EventGeneratedTime = m_EventTime;

            DateTime absoultedEventTime = eventGeneratedAbsoluteTime;

            if ((this.CallInfo != null) && eventGeneratedAbsoluteTime == DateTime.MinValue)
            {
                absoultedEventTime = this.CallInfo.CallInfoManager.GetAbsoluteACDTime(m_EventTime);
            }

            m_EventStartAbsoluteTime = m_EventAbsoluteTime = m_EventGeneratedAbsoluteTime = absoultedEventTime;
        }

        /// <summary>
        /// Items are flushed only after base.Flush succeeds, and each must be a VoiceCallEventData
        /// for the cast; the result is true either way.
        /// </summary>
        public override bool Flush()
        {
            if (base.Flush())
            {
                foreach (CallEventData eventData in m_Data)
                {
                    ((VoiceCallEventData)eventData).Flush();
                }
            }
            return true;
        }

        /// <summary>
        /// For events built from an ACD record, the raw parsed record line precedes the base text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            if (Record != null)
            {
                IACDRecord acdRecord = Record as IACDRecord;
                if (acdRecord != null)
                {
                    builder.AppendLine(acdRecord.Parser.Record);
                }
            }

            builder.AppendLine(base.ToString());
            
            return builder.ToString();
        }

        /// <summary>
        /// Returns an empty array or a single item stamped with this event's time and type.
        /// </summary>
        public override CallEventData[] CreateEventData()
        {
            List<CallEventData> datas = new List<CallEventData>();

            if ((IsToAddEventNeeded && IsToFlush) || MitaiCallOverride)
            {
                datas.Add(new VoiceCallEventData(m_EventTime, m_EventType) { MiTaiOverride = this.MitaiCallOverride});
            }

            return datas.ToArray();
        }

        /// <summary>
        /// Only these types produce event data; ExtCallReceived and Delivered are further held back
        /// by IsToFlush.
        /// </summary>
        public override bool IsToAddEventNeeded
        {
            get
            {
                switch (m_EventType)
                {
                    case CallEventType.InQueue:
                    case CallEventType.IVREnter:
                    case CallEventType.IVRExit:
                    case CallEventType.MiTaiExtCallReceived:
                    case CallEventType.CallEnd:
                    case CallEventType.MiTaiCallDelivered:
                    case CallEventType.MiTaiCallDiverted:
                    case CallEventType.MiTaiCallWaiting:
                    case CallEventType.MiTaiCallDistributed:
                    case CallEventType.CallEstablishedAtExtension:

                        return true;

                    default:
                        return false;
                }
            }
        }

       
        /// <summary>
        /// Types not listed here yield null. Received and Diverted prefer the agent over the
        /// extension, and Distributed prefers the extension over the queue.
        /// </summary>
        protected override Device GetPrimaryDeviceForEvent()
        {
            Device primaryDevice = null;

            switch (m_EventType)
            {
                case CallEventType.InQueue:
                case CallEventType.MiTaiCallWaiting:
                {
                    primaryDevice = GetPrimaryDeviceForInQueueEvent();
                    break;
                }
                case CallEventType.MiTaiCallDistributed:
                {
                    primaryDevice = m_Extension ?? GetPrimaryDeviceForInQueueEvent() as Device;

                    break;
                }
                case CallEventType.IVREnter:
                case CallEventType.IVRExit:
                {
                   primaryDevice = GetPrimaryDeviceForIVREvent();
                   break;
                }
                case CallEventType.CallEnd:
                {
                    primaryDevice = GetPrimaryDeviceForCallEndEvent();
                    break;
                }
                case CallEventType.MiTaiExtCallReceived:
                {
                    primaryDevice = (Device)m_Agent ?? m_Extension;
                    break;
                }
                case CallEventType.MiTaiCallDiverted:
                {
                    primaryDevice = (Device)m_Agent ?? m_Extension;
                    break;
                }
                case CallEventType.CallEstablishedAtExtension:
                {
                    primaryDevice = m_Extension;
                    break;
                }   
            }            

            return primaryDevice;
        }
        #region Private Methods        
        /// <summary>
        /// The queue is found by media and the call-control event's DN, so this needs a stored
        /// call-control event.
        /// </summary>
        private Queue GetPrimaryDeviceForInQueueEvent()
        {
            Queue queue = null;

            if (this.CallInfo != null)
            {
                StatisticMgr manager = this.CallInfo.CallInfoManager.DeviceManager;

                if(manager != null)
                    queue = manager.GetQueue(MediaID, this.CallControlEvent.DN);
            }

            return queue;
        }

        private Device GetPrimaryDeviceForIVREvent()
        {
            Device primaryDevice = null;

            if (this.CallInfo != null)
            {
                StatisticMgr manager = this.CallInfo.CallInfoManager.DeviceManager;

                if (manager != null)
                {
                    // Without a port, a placeholder IVR device with an empty Guid and names on
                    // this media is created; with a port, its extension is searched on any media
                    // server.
                    if (string.IsNullOrEmpty(m_IVRPrimaryPort))
                    {
                        primaryDevice = new Device(DeviceTypes.IVR, Guid.Empty, manager.GetMedia(MediaID), string.Empty, string.Empty, manager);
                    }
                    else
                    {
                        primaryDevice = manager.GetExtnAnyMediaServer(this.MediaID, m_IVRPrimaryPort);
                    }
                }
            }

            return primaryDevice;
        }

        private Device GetPrimaryDeviceForCallEndEvent()
        {
            Device primaryDevice = null;

            if (this.CallInfo != null)
            {
                StatisticMgr manager = this.CallInfo.CallInfoManager.DeviceManager;

                if (manager != null)
                {
                    // CallEnd events reaching here must carry a CallClearedEvent, or the cast
                    // throws.
                    CallClearedEvent mitaiEvent = (CallClearedEvent)this.CallControlEvent;

                    // For crosslinked interruptions, the matched SMDR event names the external
                    // party relative to this event's agent or extension.
                    if (mitaiEvent.EventCause == CallClearedCause.DTEInterruptionCrosslinked)
                    {
                        SMDRCallEvent matchedSMDREvent = this.CallInfo.FindMatchedSMDRCallEvent(this);
                        if (matchedSMDREvent != null)
                        {
                            primaryDevice = matchedSMDREvent.GetExternalParty((Device)m_Agent ?? m_Extension);
                        }
                    }

                    // Normal clearing, or a crosslinked lookup that found nothing, falls back to
                    // the agent and then the extension.
                    if ((primaryDevice == null) || (mitaiEvent.EventCause == CallClearedCause.NormalCallClearing))
                    {
                        primaryDevice =(m_Agent != null) ? m_Agent : m_Extension;
                    }

                    if (primaryDevice == null)
                    {
                        // Once a manager exists, this placeholder external user means a CallEnd
                        // event still gets a device when no agent or extension was resolved.
                        primaryDevice = new Device(DeviceTypes.ExternalUser, Guid.Empty, manager.GetMedia(MediaID), string.Empty, string.Empty, manager);   //add new external user for unknown extension
                    }
                
                }
            }

            return primaryDevice;
        }
        #endregion   
    }
}
