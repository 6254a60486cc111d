/*
 * Turns a classification code record into a call event that is stamped with the record's start
 * time and a fixed MiTaiClassificationCode type. The event carries the record's agent and
 * extension, plus the queue of the call's first ACD event on ACD calls. When the base class
 * credits the event, CreateEventData yields one VoiceCallEventData. Flush then flushes that data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Engine;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    public class ClassCodeCallEvent : CallEvent
    {
        public override string MediaID
        {
            get
            {
                return Record.Media.ID;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassCodeCallEvent"/> class.
        /// </summary>
        /// <param name="Record">The record.</param>
        /// <param name="Call">The call.</param>
        public ClassCodeCallEvent(ClassificationCodeRecord Record, CallInfo Call)
            : base(Record, Call)
        {
            // The as casts leave these fields null for devices of other types, while
            // CreateEventData checks the record's own devices.
            m_Agent = Record.Agent as VoiceAgent;
            m_Extension = Record.Extension as VoiceExtn;

            m_EventTime = Record.StartTime;

            // Start, event and generated times all start equal, and CallEventComparer falls back
            // to the generated time when absolute times tie or the media matches.
            m_EventStartTime = EventGeneratedTime = m_EventTime;

            DateTime eventGeneratedAbsoluteTime = m_EventTime;
            // With no call, the absolute time equals the local start time.
            if (Call != null)
            {
                eventGeneratedAbsoluteTime = Call.CallInfoManager.GetAbsoluteACDTime(m_EventTime);
            }
            m_EventAbsoluteTime = m_EventGeneratedAbsoluteTime = m_EventStartAbsoluteTime = eventGeneratedAbsoluteTime;

            m_EventSource = CallEventSource.ACD;
            m_EventType = CallEventType.MiTaiClassificationCode;
			
			// Call may be null, so it is checked first. On ACD calls the queue comes from the
			// first ACD event, which must exist.
			if (Call != null && Call.IsACDCall)
			{
				m_Queue = Call.FirstACDEvent.Queue as StatisticsQueue;
			}
			
			// Replaces the base default of -1 with the record's seconds; the event is already
			// dirty from the base constructor.
			m_Duration = Record.DurationInSeconds;
        }

        /// <summary>
        /// Flushes this event.
        /// </summary>
        /// <returns></returns>
        public override bool Flush()
        {
            if (base.Flush())
            {
                // m_Data holds what CreditEventData produced during base.Flush, so a later flush
                // of a clean event flushes the same objects again.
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

            ClassificationCodeRecord record = (ClassificationCodeRecord)Record;

            // Runs only while the event is dirty; the exception propagates out of GetEventData or
            // Flush.
            if (record.Agent == null &&
                record.Extension == null)
            {
                throw new Exception("Classification code record does not have valid devices");
            }

            // Exactly one data item, timed with the local event time rather than the absolute
            // time.
            data.Add(new VoiceCallEventData(m_EventTime,
                m_EventType));

            return data.ToArray();
        }

        /// <summary>
        /// Create a device to be used as the primary device for an event.
        /// </summary>
        /// <returns></returns>
        protected override Devices.Device GetPrimaryDeviceForEvent()
        {
            Devices.Device primaryDevice = null;

            ClassificationCodeRecord classCodeRecord = Record as ClassificationCodeRecord;
            if (classCodeRecord != null)
            {
                // The first non-null wins: classification code, record agent, event agent, record
                // extension, then event extension; null is returned if none is set.
                if (classCodeRecord.ClassificationCode != null)
                {
                    primaryDevice = classCodeRecord.ClassificationCode;
                }
                else if (classCodeRecord.Agent != null)
                {
                    primaryDevice = classCodeRecord.Agent;
                }
                else if (this.Agent != null)
                {
                    primaryDevice = this.Agent;
                }
                else if (classCodeRecord.Extension != null)
                {
                    primaryDevice = classCodeRecord.Extension;
                }
                else if (this.Extension != null)
                {
                    primaryDevice = this.Extension;
                }
            }

            return primaryDevice;
        }
    }
}
