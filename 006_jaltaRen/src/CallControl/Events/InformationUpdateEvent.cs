/*
 * Internal call event whose constructor only tags it with the InformationUpdate type.
 */
namespace jaltaRen.CallControl.Events
{
    internal class InformationUpdateEvent : CallEvent
    {
        internal InformationUpdateEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.InformationUpdate;
        }
    }
}
