namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised for a conference feature action. It carries only a cause.
    /// </summary>
    public class ConferenceFeatureEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new ConferenceFeatureEvent
        /// </summary>
        public ConferenceFeatureEvent()
        {
            // Stamps the conference feature event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.ConferenceFeatureEvent;
        }

        /// <summary>
        /// Property to get or set the Conference Feature Event Cause
        /// </summary>
        public CallConferenceFeatureCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        protected CallConferenceFeatureCause m_eventCause;

        public override string ToString()
        {
            // Appends the feature cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
