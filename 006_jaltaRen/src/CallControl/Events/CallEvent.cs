/*
 * Base for events tied to a call id. It marks the event class as CallEvent, holds the event state,
 * the allowed feature sets and the call id, and pre-fills two extra device slots so readers find
 * non-null devices with empty Dn and Name. ToString reports only the event type and state.
 */
namespace jaltaRen.CallControl.Events 
{
    /// <summary>
    /// Abstract class for all events that have call IDs.
    /// </summary>
    public abstract class CallEvent:BaseCallControlEvent,ICallIdEvent 
	{
		// Logging
		private const string cLogEventType = "MiTAIEventType[";
		private const string cLogEventState = "EventState[";
		protected const string cLogEventCause = "EventCause[";
		protected EventState m_eventState;
		protected Features m_featuresAllowed;
		protected Features m_extnFeaturesAllowed;
		protected CallID m_callID;
		public BaseDevice OtherDevice;
		public BaseDevice ThirdDevice;

        public EventState EventState
		{
			get {return m_eventState;} 
            set {m_eventState=value;}
		}
		public Features FeaturesAllowed
		{
			get {return m_featuresAllowed;} 
			set {m_featuresAllowed=value;}
		}
        public Features ExtnFeaturesAllowed
        {
            get { return m_extnFeaturesAllowed; }
            set { m_extnFeaturesAllowed = value; }
        }

        public CallID CallID
        {
            get { return m_callID; }
            set { m_callID = value; }
        }
		/// <summary>
		/// OtherDevice and ThirdDevice get their DeviceDomain tags here, along with empty strings
		/// rather than nulls; the chained assignment sets Name and then Dn to the same empty
		/// string.
		/// </summary>
		public CallEvent() : base() 
		{
			EventClass = EventClass.CallEvent;
            OtherDevice = new BaseDevice();
            OtherDevice.DeviceDomain = DeviceDomain.OtherDevice;
            OtherDevice.Dn = OtherDevice.Name = string.Empty;
			ThirdDevice = new BaseDevice();
			ThirdDevice.DeviceDomain = DeviceDomain.ThirdDevice;
			ThirdDevice.Dn = ThirdDevice.Name = string.Empty;
		}

		/// <summary>
		/// ToString that prints the event type and state.
		/// </summary>
		public override string ToString() 
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
		// Each label is closed with "] ", so the result reads MiTAIEventType[X] EventState[Y] with
		// a trailing space.
		sb.Append(cLogEventType).Append(EventType.ToString()).Append("] ");
		sb.Append(cLogEventState).Append(EventState.ToString()).Append("] ");
            return sb.ToString(); 
		}
	}
}
