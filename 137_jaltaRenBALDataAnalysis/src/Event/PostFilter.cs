/*
 * Base of a chain of filters over converted events. DoFilter returns true, meaning the event is
 * dropped, as soon as this filter or a later one in NextFilter returns true, and no filter after
 * that runs.
 */
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    public abstract class PostFilter
    {
        public PostFilter NextFilter { get; set; }

        public bool DoFilter(ConvEvent cEvent)
        {
            if (DoInstanceFilter(cEvent))
            {
                return true;
            }

            return NextFilter != null && NextFilter.DoFilter(cEvent);
        }

        protected abstract bool DoInstanceFilter(ConvEvent cEvent);
    }
}
