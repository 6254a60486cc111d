/*
 * Builds a queue-state event from its args. It always takes State, and takes EventTime and QueueID
 * only when they are supplied.
 */
namespace jaltaRen.CallControl.Events
{
    using System;

    public class QueueStateEventArgs : QueueEventArgs
    {
        public DateTimeOffset EventTime;
        public string QueueID;
        public QueueState State;
    }

    public class QueueStateEvent : BaseQueueEvent
    {
        public QueueState State;

        public QueueStateEvent(QueueStateEventArgs args) : base(args)
        {
            // A default EventTime or a null QueueID leaves the inherited value in place instead of
            // overwriting it.
            if (args.EventTime != default(DateTimeOffset))
                EventTime = args.EventTime;
            if (args.QueueID != null)
                QueueID = args.QueueID;
            State = args.State;
        }
    }
}
