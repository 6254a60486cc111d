/*
 * Event arguments that carry an HPiQ action for a node, plus an optional port DN, state and call
 * ID, marked as a serializable data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting.Data
{
    [Serializable,
        DataContract( Namespace = "http://www.jaltaren.com/ivr" )]
    public class HPiQArgs : EventArgs
    {
        /// <summary>
        /// Omitted optional arguments leave the port DN and call ID empty rather than null and the
        /// state at HPiQState.Idle.
        /// </summary>
        public HPiQArgs( HPiQAction action, int nodeId, string portDn = "", HPiQState state = HPiQState.Idle, string callID = "" )
        {
            this.Action = action;
            this.NodeId = nodeId;
            this.PortDn = portDn;
            this.State = state;
            this.CallID = callID;
        }

        [DataMember]
        public HPiQAction Action { get; set; }

        [DataMember]
        public int NodeId { get; set; }

        [DataMember]
        public String PortDn { get; set; }

        [DataMember]
        public HPiQState State { get; set; }

        [DataMember]
        public String CallID { get; set; }
    }// class HPiQArgs
}// namespace global::Elderix.Routing.Common.Reporting.Data
