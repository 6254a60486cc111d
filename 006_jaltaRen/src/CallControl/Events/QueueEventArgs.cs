using System;
using System.Linq;
using System.Runtime.Serialization;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Only members marked as data members take part in data-contract serialization; all four
    /// fields here are marked.
    /// </summary>
    [DataContractAttribute()]
    public class QueueEventArgs : EventArgs
    {
        #region Event Properties

        [DataMemberAttribute()]
        public string ConversationGroupID;
        [DataMemberAttribute()]
        public string ConversationID;
        /// <summary>
        /// A DateTimeOffset keeps the sender's offset through serialization, unlike the DateTime
        /// used on BaseEvent.
        /// </summary>
        [DataMemberAttribute()]
        public DateTimeOffset EventTime;
        [DataMemberAttribute()]
        public string QueueID;

        #endregion
    }

    // This is as close to the OpenMediaEvent as we could get, you should be using the one derived from this
    // one so that you have events as well as Queues.
    public abstract class BaseQueueEvent
    {
        #region Event Properties

        public string ConversationGroupID;
        public string ConversationID;
        public DateTimeOffset EventTime;
        public string QueueID;

        public BaseEvent Item;

        #endregion

        /// <summary>
        /// A null args throws NullReferenceException. The fields are copied by value, so later
        /// changes to args are not reflected here.
        /// </summary>
        public BaseQueueEvent(QueueEventArgs args)
        {
            this.ConversationGroupID = args.ConversationGroupID;
            this.ConversationID = args.ConversationID;
            this.EventTime = args.EventTime;
            this.QueueID = args.QueueID;
            // Item always starts null; derived classes or callers must attach the event
            // afterwards.
            this.Item = null;
        }

    }
}
