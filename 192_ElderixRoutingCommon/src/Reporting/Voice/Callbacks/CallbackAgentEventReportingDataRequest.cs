/*
 * Reporting record for one agent-side callback event: the agent and device identifiers, the
 * callback destination, the device's own node, outcome flags and handling time. All three
 * constructors end in the router base, with the shorter ones filling in DateTime.Now, node -1 and
 * an empty contact ID.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting.Voice.Callbacks
{
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), Serializable]
    [KnownType( typeof( ReportingRequestBase ) )]
    [KnownType( typeof( CallbackAgentEventReportingDataRequest ) )]
    public class CallbackAgentEventReportingDataRequest : RouterReportingRequestBase
    {
        public CallbackAgentEventReportingDataRequest(DateTime dateTime, string globalContactID, int nodeId)
            : base(dateTime, globalContactID, nodeId)
        {
        }

        public CallbackAgentEventReportingDataRequest(string globalContactID)
            : this(DateTime.Now, globalContactID, -1)
        {
        }

        public CallbackAgentEventReportingDataRequest()
            : this(string.Empty)
        {
        }

        [DataMember]
        public Guid AgentRefId { get; set; }

        [DataMember]
        public string AgentDN { get; set; }

        [DataMember]
        public Guid DeviceRefId { get; set; }

        [DataMember]
        public string CallbackDestination { get; set; }

        /// <summary>
        /// Separate from the inherited NodeId, which the constructors set to the request's node.
        /// </summary>
        [DataMember]
        public int DeviceNodeId { get; set; }
        
        /// <summary>
        /// The outcome flags are plain independent booleans; nothing here keeps them mutually
        /// exclusive.
        /// </summary>
        [DataMember]
        public bool Requeued { get; set; }

        [DataMember]
        public bool Rejected { get; set; }

        [DataMember]
        public bool Offerred { get; set; }

        [DataMember]
        public TimeSpan HandlingTime { get; set; }

        [DataMember]
        public bool Handled { get; set; }
        
        [DataMember]
        public bool Answered { get; set; }
        
        /// <summary>
        /// Returns an empty string, so this record adds no data-filing text.
        /// </summary>
        public override string ToDataFiling()
        {
            return string.Empty;
        }
    }// class CallbackAgentEventReportingDataRequest
}// namespace global::Elderix.Routing.Common.Reporting.Voice.Callbacks
