using System;
using System.Collections.Generic;
using System.Text;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    /// <summary>
    /// Encapsulates a call based event.
    /// </summary>
    public abstract class CallEvent
    {
        /// <summary>
        /// Event source
        /// </summary>
        protected CallEventSource m_EventSource;

        /// <summary>
        /// Event type
        /// </summary>
        protected CallEventType m_EventType;

        /// <summary>
        /// Record based on which the event is generated.
        /// </summary>
        protected IRecord m_Record;

        /// <summary>
        /// Event start time
        /// </summary>
        protected DateTime m_EventStartTime;

        /// <summary>
        /// Event time
        /// </summary>
        protected DateTime m_EventTime;

        /// <summary>
        /// Call info
        /// </summary>
        protected CallInfo m_CallInfo;
        
        /// <summary>
        /// Event start absolute time
        /// </summary>
        protected DateTime m_EventStartAbsoluteTime;
        
        /// <summary>
        /// Event absolute time
        /// </summary>
        protected DateTime m_EventAbsoluteTime;

        /// <summary>
        /// Event generation absolute time
        /// </summary>
        protected DateTime m_EventGeneratedAbsoluteTime;

        /// <summary>
        /// Call identification
        /// </summary>
        protected string m_CallerIdentification;

        /// <summary>
        /// Agent device
        /// </summary>
        protected Agent m_Agent;

        /// <summary>
        /// Queue device
        /// </summary>
        protected Queue m_Queue;

        /// <summary>
        /// Extn device
        /// </summary>
        protected Extn m_Extension;

        /// <summary>
        /// Primary device associated with the event
        /// </summary>
        protected Device m_PrimaryDevice;

        /// <summary>
        /// Flag to indicate whether the event is dirty. Credit events only if the state is dirty.
        /// </summary>
        protected bool m_IsDirty;

        /// <summary>
        /// Event duration
        /// </summary>
        protected int m_Duration = -1;

        /// <summary>
        /// Event data
        /// </summary>
        protected CallEventData[] m_Data;

        /// <summary>
        /// MediaID
        /// </summary>
        public abstract string MediaID { get; }

        /// <summary>
        /// Flag to indicate whether the event can be flushed or not.
        /// </summary>
        protected bool m_ToFlush = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallEvent"/> class.
        /// </summary>
        /// <param name="Record">The record.</param>
        /// <param name="CallInfo">The call info.</param>
        protected CallEvent(IRecord Record, CallInfo CallInfo)
        {
            // Base for all call events. New events start dirty, so the first GetEventData or Flush
            // builds and credits their data.
            m_Record = Record;
            m_CallInfo = CallInfo;
            m_IsDirty = true;
            // MinValue means "not set". The absolute-time getters then fall back to their local
            // equivalents.
            m_EventGeneratedAbsoluteTime = DateTime.MinValue;

            if (CallInfo != null && String.IsNullOrEmpty(CallInfo.CallerIdentification) == false)
            {
                m_CallerIdentification = CallInfo.CallerIdentification;
            }
        }

        /// <summary>
        /// Gets the global call ID.
        /// </summary>
        /// <value>The global call ID.</value>
        public virtual Guid GlobalCallID
        {
            get
            {
                if (m_CallInfo == null)
                {
                    return Guid.Empty;
                }
                return m_CallInfo.GlobalCallID;
            }
        }

        /// <summary>
        /// Gets or sets the call info.
        /// </summary>
        /// <value>The call info.</value>
        public virtual CallInfo CallInfo
        {
            get
            {
                return m_CallInfo;
            }
            set
            {
                m_CallInfo = value;
                // Changing the call, duration or caller ID marks the event dirty, so the data is
                // rebuilt and credited again on the next flush. The EventTime, Agent, Queue and
                // Extension setters do not do this.
                m_IsDirty = true;
            }
        }


        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public virtual int Duration
        {
            get
            {
                return m_Duration;
            }
            set
            {
                m_Duration = value;
                m_IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the duration assigned to the event the summary record will be attributed with.
        /// </summary>
        /// <value>The duration.</value>
        public virtual int SummaryRecordDuration { get; set; }

        /// <summary>
        /// Gets the record.
        /// </summary>
        /// <value>The record.</value>
        public virtual IRecord Record
        {
            get
            {
                return m_Record;
            }
        }

        /// <summary>
        /// Gets the event start time.
        /// </summary>
        /// <value>The event start time.</value>
        public virtual DateTime EventStartTime
        {
            get
            {
                return m_EventStartTime;
            }
        }

        /// <summary>
        /// Gets or sets the event time.
        /// </summary>
        /// <value>The event time.</value>
        public virtual DateTime EventTime
        {
            get
            {
                return m_EventTime;
            }
            set
            {
                m_EventTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the time the event object was actually created.
        /// </summary>
        /// <value>The time the event object was actually created.</value>
        public virtual DateTime EventGeneratedTime { get; set; }

        /// <summary>
        /// Gets the event start absolute time.
        /// </summary>
        /// <value>The event start absolute time.</value>
        public virtual DateTime EventStartAbsoluteTime
        {
            get
            {
                // Falls back to the local start time when no absolute time was assigned.
                if (m_EventStartAbsoluteTime == DateTime.MinValue)
                {
                    return m_EventStartTime;
                }

                return m_EventStartAbsoluteTime;
            }
        }

        /// <summary>
        /// Gets the event absolute time.
        /// </summary>
        /// <value>The event absolute time.</value>
        public virtual DateTime EventAbsoluteTime
        {
            get
            {
                if (m_EventAbsoluteTime == DateTime.MinValue)
                {
                    return m_EventTime;
                }

                return m_EventAbsoluteTime;
            }
        }

        /// <summary>
        /// Gets the time the event object was created in absolute time.
        /// </summary>
        /// <value>The event generation time expressed in absolute time.</value>
        public virtual DateTime EventGeneratedAbsoluteTime
        {
            get
            {
                if (m_EventGeneratedAbsoluteTime == DateTime.MinValue)
                {
                    return EventGeneratedTime;
                }

                return m_EventGeneratedAbsoluteTime;
            }
        }

        /// <summary>
        /// Gets the event source.
        /// </summary>
        /// <value>The event source.</value>
        public virtual CallEventSource EventSource
        {
            get
            {
                return m_EventSource;
            }
        }

        /// <summary>
        /// Gets or sets the type of the event.
        /// </summary>
        /// <value>The type of the event.</value>
        public virtual CallEventType EventType
        {
            get
            {
                return m_EventType;
            }
            internal set
            {
                m_EventType = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        public virtual bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
        }

        /// <summary>
        /// Gets or sets the agent device
        /// </summary>
        /// <value>The agent.</value>
        public virtual Agent Agent
        {
            get
            {
                return m_Agent;
            }
            set
            {
                m_Agent = value;
            }
        }

        /// <summary>
        /// Gets or sets the extension device
        /// </summary>
        /// <value>The extension.</value>
        public virtual Extn Extension
        {
            get
            {
                return m_Extension;
            }
            set
            {
                m_Extension = value;
            }
        }

        /// <summary>
        /// Gets or sets the queue
        /// </summary>
        /// <value>The queue.</value>
        public virtual Queue Queue
        {
            get
            {
                return m_Queue;
            }
            set
            {
                m_Queue = value;
            }
        }

        /// <summary>
        /// Gets or sets the caller identification.
        /// </summary>
        /// <value>The caller identification.</value>
        public virtual string CallerIdentification
        {
            get
            {
                return m_CallerIdentification;
            }
            set
            {
                m_CallerIdentification = value;
                m_IsDirty = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [credit associated devices for class code].
        /// </summary>
        /// <value><c>true</c> if [credit associated devices for class code]; otherwise, <c>false</c>.</value>
        public virtual bool CreditAssociatedDevicesForClassCode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is to flush.
        /// </summary>
        /// <value><c>true</c> if this instance is to flush; otherwise, <c>false</c>.</value>
        public virtual bool IsToFlush
        {
            get
            {
                return m_ToFlush;
            }
            set
            {
                m_ToFlush = value;
            }
        }

        /// <summary>
        /// Callflow Name associated with call
        /// </summary>
        /// <value>Callflow name</value>
        public string CallflowName { get; set; }

        /// <summary>
        /// Call flow conditions
        /// </summary>
        /// <value>Call flow conditions</value>
        public string CallflowConditions { get; set; }

        /// <summary>
        /// Gets the event data.
        /// </summary>
        /// <returns></returns>
        public virtual CallEventData[] GetEventData()
        {
            CreditEventData();
            return m_Data;
        }

        /// <summary>
        /// Credits the event data.
        /// </summary>
        public virtual void CreditEventData()
        {
            // Data is created and credited once per dirty state. Repeated calls return the same
            // array without crediting again.
            if (m_IsDirty)
            {
                m_Data = CreateEventData();
                // CreateEventData must never return null, or this loop throws.
                foreach (CallEventData data in m_Data)
                {
                    data.Credit(this);
                }

                m_IsDirty = false;
            }
        }

        /// <summary>
        /// Flushes this instance.
        /// </summary>
        /// <returns></returns>
        public virtual bool Flush()
        {
            CreditEventData();
            // The base implementation always reports success after crediting. Subclasses flush
            // their data only when this returns true.
            return true;
        }

        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <returns></returns>
        public abstract CallEventData[] CreateEventData();

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            
            if (String.IsNullOrEmpty(m_CallerIdentification) == false)
            {
                builder.AppendLine(m_CallerIdentification);
            }

            // Prints the raw absolute field, which can show MinValue even though the property
            // falls back to the local time.
            builder.AppendFormat("Generated Time {0} - Absolute Time {1}", EventGeneratedTime, m_EventGeneratedAbsoluteTime);

            return builder.ToString();
        }

        /// <summary>
        /// Determines whether [is call terminating event].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is call terminating event]; otherwise, <c>false</c>.
        /// </returns>
        protected internal virtual bool IsCallTerminatingEvent()
        {
            bool isCallTerminatingEvent = false;

            // Is the record an IACD record?
            IACDRecord iacdRecord = Record as IACDRecord;
            if (iacdRecord != null)
            {
                // Only ACD records can end a call in the base rule. Any other record returns
                // false.
                isCallTerminatingEvent = CallLifeCycleHelper.IsCallTerminatingRecord(iacdRecord);
            }

            return isCallTerminatingEvent;
        }

        public virtual bool IsACDDurationNeeded
        {
            get { return false; }
        }

        public virtual bool IsToAddEventNeeded
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the primary device.
        /// </summary>
        /// <value>The primary device.</value>
        public Device PrimaryDevice
        {
            get
            {
                // Resolved lazily and cached. A null result is looked up again on every access.
                if (m_PrimaryDevice == null)
                {
                    m_PrimaryDevice = GetPrimaryDeviceForEvent();
                }

                return m_PrimaryDevice;
            }
            set
            {
                m_PrimaryDevice = value;
            }
        }

        /// <summary>
        /// Create a device to be used as the primary device for an event.
        /// </summary>
        /// <returns></returns>
        protected virtual Device GetPrimaryDeviceForEvent()
        {
            // The default returns whatever has been set, possibly null. Subclasses derive a device
            // from their record.
            return m_PrimaryDevice;
        }
    }
}
