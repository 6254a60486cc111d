namespace jaltaRen.CallControl.Events
{
     /// <summary>
     /// Raised for a resilient device change. It carries only a cause.
     /// </summary>
     public class ResilientDeviceEvent : CallEvent
     {
         /// <summary>
         /// Instantiates a new ResilientDeviceEvent
         /// </summary>
         public ResilientDeviceEvent()
         {
             // Stamps the resilient event type.
             this.EventType = jaltaRen.CallControl.Events.EventType.ResilientDeviceEvent;
         }

         /// <summary>
         /// Property to get or set the ResilientDevice Event Cause.
         /// </summary>
         public ResilientDeviceCause EventCause
         {
             get { return m_eventCause; }
             set { m_eventCause = value; }
         }

         protected ResilientDeviceCause m_eventCause;

         public override string ToString()
         {
             // Appends the resilient cause to the log text.
             return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
         }
     }
}
