/*
 * OutQueueEventArgs is the DataContract form of an out-of-queue notification, and its Cause and
 * DestinationPoint are serialized as data members. OutQueueEvent copies those two fields after
 * running the base constructor with the same args.
 */
using System.Runtime.Serialization;

namespace jaltaRen.CallControl.Events
{
    [DataContract]
    public class OutQueueEventArgs : QueueEventArgs
    {
        [DataMember]
        public OutQueueEventCause Cause;
        [DataMember]
        public string DestinationPoint;
    }

    public class OutQueueEvent : BaseQueueEvent
    {
        public OutQueueEventCause Cause;
        public string DestinationPoint;

        public OutQueueEvent(OutQueueEventArgs args) : base(args)
        {
            Cause = args.Cause;
            DestinationPoint = args.DestinationPoint;
        }
    }
}
