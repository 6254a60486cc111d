/*
 * Same chain over raw conversation events: the first filter that returns true stops the chain.
 * DoFilter returns false only when every filter up to the end of the chain returns false.
 */
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    public abstract class PreFilter
    {
        public PreFilter NextFilter { get; set; }

        public bool DoFilter(ConversationEvent cEvent)
        {
            if (DoInstanceFilter(cEvent))
            {
                return true;
            }

            return NextFilter != null && NextFilter.DoFilter(cEvent);
        }

        protected abstract bool DoInstanceFilter(ConversationEvent cEvent);
    }
}
