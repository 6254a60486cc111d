using System;
using jaltaRen.IQInterfaces;

namespace jaltaRen.CallControl.Events
{
    public class CallbackRecord
    {

        /// <summary>
        /// Call identifier.
        /// </summary>
        protected CallID m_callID;
        /// <summary>
        /// Device of agent for whom the call was queued.
        /// </summary>
        protected IDeviceID m_deviceID;
        /// <summary>
        /// Stays Guid.Empty when built with the parameterless constructor.
        /// </summary>
        protected Guid m_callbackRequestId;

        /// <summary>
        /// System time when this call was offered to the system.
        /// </summary>
        protected DateTime m_timeOfferedToSystem;
        /// <summary>
        /// Queue time when this call was first offered to a path.
        /// </summary>
        protected DateTime m_timeOfferedToQueue;
        /// <summary>
        /// Amount of time (in minutes) the call was in queue.
        /// </summary>
        protected DateTime m_timeInQueue;
        /// <summary>
        /// Time the call was abandoned from queue.
        /// </summary>
        protected DateTime m_timeAbandoned;
        protected string m_CallDetails;
        /// <summary>
        /// Call identifier
        /// </summary>
        public CallID ID { get { return m_callID; } }
        /// <summary>
        /// Device of agent for whom the call was queued.
        /// </summary>
        public IDeviceID DeviceID { get { return m_deviceID; } set { m_deviceID = value; ; } }
        /// <summary>
        /// System time when this call was offered to the system.
        /// </summary>
        public System.DateTime TimeOfferedToSystem { get { return m_timeOfferedToSystem; } set { m_timeOfferedToSystem = value; } }
        /// <summary>
        /// Queue time when this call was first offered to a path.
        /// </summary>
        public System.DateTime TimeOfferedToQueue { get { return m_timeOfferedToQueue; } set { m_timeOfferedToQueue = value; } }
        /// <summary>
        /// Amount of time (in minutes) the call was in queue.
        /// </summary>
        public System.DateTime TimeInQueue { get { return m_timeInQueue; } set { m_timeInQueue = value; } }
        public Guid CallbackRequestId { get { return m_callbackRequestId; } set { m_callbackRequestId = value; } }
        /// <summary>
        /// Time the call was abandoned from queue.
        /// </summary>
        public System.DateTime TimeAbandoned { get { return m_timeAbandoned; } set { m_timeAbandoned = value; } }
        /// <summary>
        /// Call Details Info
        /// </summary>
        public string CallDetails { get { return m_CallDetails; } set { m_CallDetails = value; } }
        /// <summary>
        /// default constructor.
        /// </summary>
        public CallbackRecord()
            : base()
        {
        }

        public CallbackRecord(Guid callbackRequestId, CallID callID)
            : base()
        {
            m_callID = callID;
            m_callbackRequestId = callbackRequestId;
        }

        /// <summary>
        /// Equals comparison.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Returns false for null or a non-CallbackRecord argument. Records are compared by
            // CallID only, so the callback request id plays no part.
            CallbackRecord other = obj as CallbackRecord;
            return (other != null && this.m_callID == other.ID);
        }

        /// <summary>
        /// Get the hash code for this structure.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Throws when there is no CallID, for example after the parameterless constructor, so
            // such records cannot be used as hash keys.
            return this.m_callID.GetHashCode();
        }

        /// <summary>
        /// Dump of key properties.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Throws when m_callID is null. Abnd is blank while the abandon time is still
            // DateTime.MinValue.
            return string.Format("ID:[{0}] CallbackRequestID:[{1}] SysOff:[{2}] QOff:[{3}] Abnd:[{4}]",
                                     this.m_callID.ID,
                                     this.m_callbackRequestId,
                                     this.m_timeOfferedToSystem.TimeOfDay,
                                     this.m_timeOfferedToQueue.TimeOfDay,
                                     this.m_timeAbandoned == DateTime.MinValue ? String.Empty : m_timeAbandoned.TimeOfDay.ToString());
        }

        /// <summary>
        /// Attempts to merge the CallRecord with this Call Record
        /// </summary>
        /// <param name="value">CallRecord to be merged with, called record contains the new information.</param>
        public void Merge(CallRecord value)
        {
            // Only the offered-to-system time is taken from the voice record; the rest of the
            // callback state is kept.
            this.m_timeOfferedToSystem = value.TimeOfferedToSystem;
        }

        /// <returns></returns>
        public CallbackRecord Clone()
        {
            CallbackRecord cloned;

            // Requires a non-null ID. DeviceID, TimeInQueue and CallDetails are not copied into
            // the clone.
            cloned = new CallbackRecord(this.m_callbackRequestId, this.ID.Clone());
            // This assignment repeats the value the constructor has just set.
            cloned.CallbackRequestId = this.m_callbackRequestId;
            cloned.TimeOfferedToSystem = this.m_timeOfferedToSystem;
            cloned.TimeOfferedToQueue = this.m_timeOfferedToQueue;
            cloned.TimeAbandoned = this.m_timeAbandoned;
            return cloned;
        }
    }
}
