using System;
using System.Reactive.Concurrency;

namespace Elderix.Routing.Acd
{
    /// <summary>
    /// The ACD router's clock: ConversationRouter sets the scheduler (an injected one, or the default
    /// Rx scheduler), and every queue, offer and requeue time is read from it, so that time can be
    /// driven from outside.
    /// </summary>
    public static class TimeManager
    {
        public static IScheduler Scheduler { get; set; }

        public static DateTimeOffset CurrentTime
        {
            get { return (Scheduler ?? DefaultScheduler.Instance).Now; }
        }
    }
}
