using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// A Type of class to support QueueEvents from the CallControlInterface.
    /// </summary>
    [DataContract]
    public class InQueueEventArgs : QueueEventArgs
    {
        #region All Properties and Fields

        /// <summary>
        /// Gets the cause/reason for the Queue Event.
        /// </summary>
        [DataMember]
        public InQueueEventCause Cause;

        /// <summary>
        /// Gets the address of the contact based on the url scheme.
        /// </summary>
        [DataMember]
        public string CustomerAddress;

        /// <summary>
        /// Gets the friendly name of the person for the given address of the contact.
        /// </summary>
        [DataMember]
        public string CustomerName;

        /// <summary>
        /// Gets the queue address of the target queue
        /// </summary>
        [DataMember]
        public string QueueAddress;

        /// <summary>
        /// Gets the friendly name of the target queue.
        /// </summary>
        [DataMember]
        public string QueueName;

        /// <summary>
        /// Gets the subject of the email.
        /// </summary>
        [DataMember]
        public string Subject;
        #endregion Properties
    }

    /// <summary>
    /// A type of event to signal that a email session has entered in the queue for processing.
    /// </summary>
    public class InQueueEvent : BaseQueueEvent
    {
        #region All Properties
        
        public InQueueEventCause Cause;
        
        public string CustomerAddress;

        public string CustomerName;
 
        public string QueueAddress;

        public string QueueName;

        public string Subject;
        #endregion Properties

        /// <summary>
        /// Throws NullReferenceException when args is null. The base constructor also receives
        /// args.
        /// </summary>
        public InQueueEvent(InQueueEventArgs args)
            : base(args)
        {
            Cause = args.Cause;
            CustomerAddress = args.CustomerAddress;
            CustomerName = args.CustomerName;
            QueueAddress = args.QueueAddress;
            QueueName = args.QueueName;
            // Strings are copied by reference. Adding a field to the args class means adding it
            // here too.
            Subject    = args.Subject;
        }
    }
}
