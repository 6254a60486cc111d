/*
 * Post filter that drops call-control events caused by an agent and passes every other event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    public class EventTypePostFilter : PostFilter
    {
        private const double REJECTED_ID_TIMEOUT = 10.0d; //seconds
        private readonly Queue<Tuple<DateTime, string>> rejectedIdListQueue = new Queue<Tuple<DateTime, string>>();

        /// <summary>
        /// Synchronized locks on the filter instance, so concurrent events are checked one at a
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override bool DoInstanceFilter(ConvEvent cEvent)
        {
            try
            {
                if (cEvent.EventType == EventType.CallControl && cEvent.EventCause == EventCause.Agent)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // If reading the event's fields throws, the warning is logged and the event
                // passes; details are logged only at debug level.
                Logger.Log(Level.Warning, "Filter issue occured. Allowing event to pass.");
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, e);
                }
            }

            return false;
        }
    }
}
