using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    /// <summary>
    /// Call event built from an ACD record. The constructor fixes the event time, type and devices
    /// once; the rest of the class decides whether the event produces data and which device it is
    /// credited to.
    /// </summary>
    public class ACDCallEvent : CallEvent
    {
        /// <summary>
        /// Gets the mediaID.
        /// </summary>
        /// <value></value>
        public override string MediaID
        {
            get
            {
                return Record.Media.ID;
            }
        }

        /// <summary>
        /// Gets the IACD record.
        /// </summary>
        /// <value>The IACD record.</value>
        public IACDRecord ACDRecord
        {
            get
            {
                return Record as IACDRecord;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is PBX event.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is PBX event; otherwise, <c>false</c>.
        /// </value>
        public bool IsPBXEvent
        {
            get
            {
                IACDRecord IACDRecord = Record as IACDRecord;

                return (IACDRecord != null && IACDRecord.Parser.IsPBXEvent);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can flush the sp for the event
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance should flush; otherwise, <c>false</c>.
        /// </value>
        private bool ShouldFlushEvent
        {
            get
            {
                // Flag to indicate whether we need to flush the event or not.
                bool shouldFlushEvent = false;

                // A direct cast, so this throws if Record is not an IACDRecord. A null Parser
                // means no data is produced.
                IACDFunctionCode functionCode = ((IACDRecord)Record).Parser;
                if (functionCode != null)
                {
                    // Without PFWKT on the call, every event except agent idle produces data. With
                    // PFWKT, the work timer set and remove events are also left out, so they never
                    // create interval data of their own.
                    if ((!CallInfo.ContainsPFWKT && !functionCode.IsAgentIdleEvent) ||
                        (CallInfo.ContainsPFWKT && !functionCode.IsAgentRemoveWorktimerEvent && !functionCode.IsAgentWorktimerEvent && !functionCode.IsAgentIdleEvent))
                    {
                        shouldFlushEvent = true;
                    }
                }

                return shouldFlushEvent;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ACDCallEvent"/> class.
        /// </summary>
        /// <param name="Record">The record.</param>
        /// <param name="Call">The call.</param>
        public ACDCallEvent(IACDRecord Record, CallInfo Call)
            : base(Record, Call)
        {
            m_Agent = Record.Agent as VoiceAgent;
            m_Queue = Record.Queue as StatisticsQueue;
            m_Extension = Record.Extn as VoiceExtn;

            VoiceMediaServer voiceMediaServer = Record.Media as VoiceMediaServer;

            // If the ACD time is sent as 000000 for CallPilot requeue events, generate a
            // event time with date & time set to that of the SMDR call start time
            // for further processing
            if ((Record.ACDTime.Year == 1) && (voiceMediaServer != null))
            {
                m_EventTime = new DateTime(voiceMediaServer.SMDRTime.Year,
                    voiceMediaServer.SMDRTime.Month,
                    voiceMediaServer.SMDRTime.Day,
                    Record.ACDTime.Hour,
                    Record.ACDTime.Minute,
                    Record.ACDTime.Second);
            }
            else
            {
                m_EventTime = Record.ACDTime;
            }

            // MiTai call recording events don't have any device timing information on
            // which agent the event is associated with. Also, MiTai IVR doesn't automatically
            // move the agent to "logged out" state until the agent logs out or logs back
            // in. So if we see a call recording event on a MiTai IVR that doesn't have any
            // devices, we use the first ACD event's agent (if available) or the current agent
            // on that extension (if available).
            if (Record.Parser.IsCallRecordingEvent)
            {
                // Call recording events take their time from the recording record. This replaces
                // any value set above, and the agent lookup below uses this time.
                m_EventTime = CallLifeCycleHelper.GetCallRecordingRecordTimeStamp(Record);

                if (m_Agent == null)
                {
                    bool agentResolved = false;
                    ACDCallEvent firstACDEvent = Call.FirstACDEvent;
                    if (firstACDEvent != null && firstACDEvent.Agent != null)
                    {
                        // The first ACD event's agent is only considered when that event had no
                        // extension, or an extension other than the one on this record.
                        if ((firstACDEvent.Extension == null) ||
                            ((firstACDEvent.Extension != null) &&
                            (firstACDEvent.Extension.ID != Record.Parser.Extn)))
                        {
                            // When the first event's agent ID equals this record's extension, the
                            // agent is looked up by reporting DN. It is kept only if logged in.
                            // Either way the extension fallback below is skipped, so m_Agent can
                            // stay null.
                            if (firstACDEvent.Agent.ID == Record.Parser.Extn)
                            {
                                Devices.Agent tmpAgent = CallInfo.CallInfoManager.DeviceManager.GetAgentByReportingDN(voiceMediaServer.ID, Record.Parser.Extn);
                                if ((tmpAgent != null) && (tmpAgent.LoggedIn))
                                {
                                    m_Agent = tmpAgent;
                                }
                                agentResolved = true;
                            }
                        }
                    }

                    if (!agentResolved)
                    {
                        VoiceExtn extn = Record.Extn as VoiceExtn;
                        if (extn != null)
                        {
                            // Falls back to the agent associated with the extension at the event
                            // time.
                            m_Agent = extn.GetAssocAgent(m_EventTime);
                        }
                    }
                }
            }

            // Start and generated times match the event time at creation. Only EventTime is
            // settable later.
            m_EventStartTime = m_EventTime;
            EventGeneratedTime = m_EventTime;

            DateTime eventGeneratedAbsoluteTime = m_EventTime;
            if (Call != null)
            {
                // With no call the local time is used as the absolute time. Call is still
                // dereferenced without a check a few lines above, in the call recording
                // branch.
                eventGeneratedAbsoluteTime = Call.CallInfoManager.GetAbsoluteACDTime(m_EventTime);
            }
            m_EventAbsoluteTime = m_EventGeneratedAbsoluteTime = m_EventStartAbsoluteTime = eventGeneratedAbsoluteTime;

            m_EventSource = CallEventSource.ACD;
            m_EventType = CallLifeCycleHelper.GetCallEventType(Record);

            // If there was a previous ACD event, check for a change in event type for certain work timer events.

            if (Call != null && Call.LastACDEvent != null)
            {
                // On a PFWKT call, a remove-make-busy event becomes FinishWorktimer unless the
                // previous ACD event already finished the work timer. This avoids finishing the
                // work timer twice.
                if (Call != null && Call.ContainsPFWKT == true && EventType == CallEventType.RemoveMakeBusy && Call.LastACDEvent.EventType != CallEventType.FinishWorktimer)
                {
                    m_EventType = CallEventType.FinishWorktimer;
                }
                // A make-busy set right after a work timer event is treated as the start of the
                // work timer.
                if (Call != null && Call.ContainsPFWKT == true && EventType == CallEventType.SetMakeBusy && Call.LastACDEvent.ACDRecord.Parser.IsAgentWorktimerEvent)
                {
                    m_EventType = CallEventType.StartWorkTimer;
                }
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            IACDRecord IACDrecord = Record as IACDRecord;
            if (IACDrecord != null)
            {
                builder.AppendLine(IACDrecord.Parser.Record);
            }

            builder.AppendLine(base.ToString());

            return builder.ToString();
        }

        /// <summary>
        /// Flushes this event.
        /// </summary>
        /// <returns></returns>
        public override bool Flush()
        {
            if (base.Flush())
            {
                // Runs only after base.Flush has credited the data. Every element must be a
                // VoiceCallEventData or the cast in the loop throws.
                foreach (VoiceCallEventData voiceData in m_Data)
                {
                    voiceData.Flush();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the event data for the event.
        /// </summary>
        /// <returns></returns>
        public override CallEventData[] CreateEventData()
        {
            List<CallEventData> data = new List<CallEventData>();

            IACDRecord record = (IACDRecord)Record;
            IACDFunctionCode functionCode = record.Parser;

            // An event that should produce data must carry at least one agent, extension or queue.
            // Otherwise creation throws instead of crediting an event with no device.
            if (ShouldFlushEvent)
            {
                if (record.Agent == null &&
                    record.Extn == null &&
                    record.Queue == null)
                {
                    throw new Exception("ACD Record does not have valid devices");
                }

                data.Add(new VoiceCallEventData(m_EventTime,
                    m_EventType));
            }

            return data.ToArray();
        }

        /// <summary>
        /// Returns true if this is call end call event
        /// </summary>
        /// <returns></returns>
        public bool IsEndCallEvent()
        {
            bool isEndCallEvent = false;

            // Only these three types end the call from the ACD side. Every other type returns
            // false.
            switch (EventType)
            {
                case CallEventType.HoldAbandon:
                case CallEventType.StartWorkTimer:
                case CallEventType.Idle:
                    isEndCallEvent = true;
                    break;
            }

            return isEndCallEvent;
        }

        /// <summary>
        /// Create a device to be used as the primary device for an event.
        /// </summary>
        /// <returns></returns>
        protected override Devices.Device GetPrimaryDeviceForEvent()
        {
            Devices.Device primaryDevice = null;

            IACDRecord IACDRecord = Record as IACDRecord;

            if (IACDRecord != null)
            {
                // Priority order: devices on the record first, then devices resolved on this event
                // (such as the recording-event agent), agent before extension.
                if (IACDRecord.Agent != null)
                {
                    primaryDevice = IACDRecord.Agent;
                }
                else if (this.Agent != null)
                {
                    primaryDevice = this.Agent;
                }
                else if (IACDRecord.Extn != null)
                {
                    primaryDevice = IACDRecord.Extn;
                }
                else if (this.Extension != null)
                {
                    primaryDevice = this.Extension;
                }

                if (primaryDevice == null)
                {
                    // With no known device, a placeholder device with an empty Guid is built from
                    // the parsed agent or extension ID. The result can still be null.
                    if (IACDRecord.Parser.IsAgentValid)
                    {
                        primaryDevice = new Devices.Device(jaltaRen.BAL.DeviceTypes.Agent, Guid.Empty, IACDRecord.Media, IACDRecord.Parser.Agent, String.Empty, CallInfo.CallInfoManager.DeviceManager);
                    }
                    else if (IACDRecord.Parser.IsExtnValid)
                    {
                        primaryDevice = new Devices.Device(jaltaRen.BAL.DeviceTypes.VoiceExtension, Guid.Empty, IACDRecord.Media, IACDRecord.Parser.Extn, String.Empty, CallInfo.CallInfoManager.DeviceManager);
                    }
                }
            }

            return primaryDevice;
        }

        /// <summary>
        /// Gets a value indicating whether we should credit the assocatied devices during processing the class code.
        /// </summary>
        public override bool CreditAssociatedDevicesForClassCode
        {
            get
            {
                IACDRecord currentIACDRecord = m_Record as IACDRecord;
                if (currentIACDRecord != null)
                {
                    IACDFunctionCode functionCode = currentIACDRecord.Parser;
                    if (functionCode != null)
                    {
                        // Ringing and logout events do not pass classification code credit to
                        // their associated devices.
                        if (functionCode.IsAgentRingingEvent || functionCode.IsAgentLogoutEvent)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Determines whether [is call terminating event].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is call terminating event]; otherwise, <c>false</c>.
        /// </returns>
        protected internal override bool IsCallTerminatingEvent()
        {
            bool isCallTerminatingEvent = false;

            // On PFWKT calls, the work timer remove event never ends the call, an MKB remove
            // always does, and idle with MKB set does not. All other cases use the base rule.
            if (m_CallInfo.ContainsPFWKT)
            {
                IACDRecord iacdRecord = Record as IACDRecord;
                if (iacdRecord == null) return false;

                IACDFunctionCode iacdFunctionode = iacdRecord.Parser;
                if (iacdFunctionode == null) return false;

                if (iacdFunctionode.IsAgentRemoveWorktimerEvent) return false;
                if (iacdFunctionode.IsAgentRemoveMKBEvent) return true;
                if (iacdFunctionode.IsAgentIdleEvent && iacdRecord.Parser.IdleModifier == IdleAgentModifier.MKBSet) return false;
            }

            isCallTerminatingEvent = base.IsCallTerminatingEvent();

            return isCallTerminatingEvent;
        }

        public override bool IsACDDurationNeeded
        {
            get
            {
                // Year-1 ACD times are already replaced in the constructor, so a MinValue time
                // here means the record carried no usable time.
                if (EventSource == CallEventSource.ACD &&
                    Record is IACDRecord &&
                    (Record as IACDRecord).ACDTime != DateTime.MinValue &&
                    CallLifeCycleHelper.IsEventDurationRequired(EventType))
                {
                    return true;
                }

                return false;
            }
        }
    }
}
