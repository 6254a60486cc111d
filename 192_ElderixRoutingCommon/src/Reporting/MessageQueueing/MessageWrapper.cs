using System;

namespace Elderix.Routing.Common.Reporting.MessageQueueing
{
    /// <summary>
    /// Builds MSMQ messages for reporting records with the binary formatter, so payloads must be
    /// [Serializable].
    /// </summary>
    [Serializable]
    public class MessageWrapper
    {
        public bool Recoverable { get; set; }

        public System.Messaging.Message CreateMessage( object request )
        {
            // The label is the request's ToString, which for reporting records lists every
            // property; when that is too long for a label, the request's type name is used.
            var message = new System.Messaging.Message( request ) { Recoverable = Recoverable, Formatter = new System.Messaging.BinaryMessageFormatter() };
            try
            {
                message.Label = request.ToString();
            }
            catch ( ArgumentException )
            {
                message.Label = request.GetType().FullName;
            }
            return message;
        }

        public MessageWrapper( bool recoverable )
        {
            Recoverable = recoverable;
        }

        /// <summary>
        /// Messages default to recoverable, so they are kept on disk and survive a queue restart.
        /// </summary>
        public MessageWrapper()
            : this( true )
        {
        }       
    }// class MessageWrapper
}// namespace global::Elderix.Routing.Common.Reporting.MessageQueueing
