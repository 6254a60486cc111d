using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{
    /// <summary>
    /// Interval data produced by a call event. Subclasses fill the device fields in Credit. This
    /// base only sets the time and type.
    /// </summary>
    public abstract class CallEventData : IntervalData
    {
        #region data members
        /// <summary>
        /// Agent related to the data
        /// </summary>
        protected Agent m_Agent;
        /// <summary>
        /// Agent group related to the data
        /// </summary>
        protected AgentGrp m_AgentGroup;
        /// <summary>
        /// Queue related to the data
        /// </summary>
        protected Queue m_Queue;
        /// <summary>
        /// Accounting code related to the data
        /// </summary>
        protected AccCode m_AccountCode;
        /// <summary>
        /// Global call ID related to the data
        /// </summary>
        protected Guid m_GlobalID;
        /// <summary>
        ///  data start time
        /// </summary>
        protected DateTime m_StartTime;
        /// <summary>
        /// data event type
        /// </summary>
        protected CallEventType m_EventType;
        /// <summary>
        /// media server
        /// </summary>
        protected MediaServer m_MediaServer;
        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CallEventData"/> class.
        /// </summary>
        /// <param name="Time">The time.</param>
        /// <param name="Type">The type.</param>
        protected CallEventData(DateTime Time, CallEventType Type)
            : base(Time, null)
        {
            m_EventType = Type;
        }

        #endregion

        #region methods

        /// <summary>
        /// Credits the data.
        /// </summary>
        /// <param name="SourceCallEvent">The source call event.</param>
        public abstract void Credit(CallEvent SourceCallEvent);

        /// <summary>
        /// Flushes the data.
        /// </summary>
        public abstract bool Flush();
        #endregion

        #region properties
        /// <summary>
        /// Media Server
        /// </summary>
        public virtual MediaServer Media
        {
            get
            {
                return m_MediaServer;
            }
        }

        /// <summary>
        /// Gets the PrimaryDevice
        /// </summary>
        /// <value>The PrimaryDevice.</value>
        public virtual Device PrimaryDevice
        {
            get
            {
                // Returns the Device inherited from IntervalData, so it is only meaningful after
                // crediting has set it.
                return this.Device;
            }
        }

        /// <summary>
        /// Gets the global ID.
        /// </summary>
        /// <value>The global ID.</value>
        public virtual Guid GlobalID
        {
            get
            {
                // Empty Guid until a subclass assigns it.
                return m_GlobalID;
            }
        }
        /// <summary>
        /// Gets or sets the Agent device.
        /// </summary>
        /// <value>The Agent.</value>
        public virtual Agent Agent
        {
            get
            {
                return m_Agent;
            }
        }
        /// <summary>
        /// Gets or sets the Agent Group device.
        /// </summary>
        /// <value>The Agent Group.</value>
        public virtual AgentGrp AgentGroup
        {
            get
            {
                return m_AgentGroup;
            }
        }
        /// <summary>
        /// Gets or sets the Queue device.
        /// </summary>
        /// <value>The Queue.</value>
        public virtual Queue Queue
        {
            get
            {
                return m_Queue;
            }
        }

        /// <summary>
        /// Gets or sets the accounting code associated with the call.
        /// </summary>
        /// <value>The accounting code.</value>
        public virtual AccCode AccountCode
        {
            get
            {
                return m_AccountCode;
            }
        }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        public virtual DateTime StartTime
        {
            get
            {
                return m_StartTime;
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
        }
        #endregion
    }
}
