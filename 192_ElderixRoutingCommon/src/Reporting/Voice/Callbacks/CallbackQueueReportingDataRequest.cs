/*
 * Reporting record for a callback's state in a queue: the queue's identifiers plus flags for
 * answered, handled, abandoned, requeued, rejected, offered, new and retries-exceeded outcomes.
 * Four constructors reach the router base, and all but the full one use node -1 and an empty
 * contact ID. Only the two that take a DateTime avoid stamping DateTime.Now.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting.Voice.Callbacks
{
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), Serializable]
    [KnownType( typeof( ReportingRequestBase ) )]
    [KnownType( typeof( CallbackQueueReportingDataRequest ) )]
    public class CallbackQueueReportingDataRequest : RouterReportingRequestBase
    {
        public CallbackQueueReportingDataRequest(DateTime dateTime, string globalContactID, int nodeId)
            : base(dateTime, globalContactID, nodeId)
        {
        }

        public CallbackQueueReportingDataRequest(string globalContactID)
            : this( DateTime.Now, globalContactID, -1 )
        {
        }

        public CallbackQueueReportingDataRequest()
            : this( DateTime.Now, string.Empty, -1 )
        {
        }

        /// <summary>
        /// Stamps the record at the given time with no contact ID and node -1.
        /// </summary>
        public CallbackQueueReportingDataRequest( DateTime datetime )
            : this( datetime, string.Empty, -1 )
        {

        }

        [DataMember]
        public Guid QueueRefId { get; set; }

        [DataMember]
        public string QueueDN { get; set; }

        [DataMember]
        public bool Answered { get; set; }

        [DataMember]
        public bool Handled { get; set; }

        /// <summary>
        /// Flags are set independently; ShortAbandoned and Abandoned can both be true, since no
        /// setter clears the other.
        /// </summary>
        [DataMember]
        public bool ShortAbandoned { get; set; }

        [DataMember]
        public bool Abandoned { get; set; }

        [DataMember]
        public bool Requeued { get; set; }

        [DataMember]
        public bool Rejected { get; set; }

        [DataMember]
        public bool Offered { get; set; }

        [DataMember]
        public bool IsNew { get; set; }
        
        [DataMember]
        public bool MaxRetriesExceeded { get; set; }

        public override string ToDataFiling()
        {
            return string.Empty;
        }
    }// class CallbackQueueReportingDataRequest
}// namespace global::Elderix.Routing.Common.Reporting.Voice.Callbacks
