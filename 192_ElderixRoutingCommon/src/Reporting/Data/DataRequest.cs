/*
 * Request data naming a workflow and a device, with a flag for inbound calls; each property is
 * marked as a data member for serialization.
 */
using jaltaRen.CallControl.Events;

namespace Elderix.Routing.Common.Reporting.Data
{
    using System.Runtime.Serialization;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using jaltaRen.Common;

    public class DataRequest
    {
        [DataMember]
        public string WorkflowName { get; set; }

        [DataMember]
        public string DeviceID { get; set; }

        [DataMember]
        public bool IsInbound { get; set; }
    }
}
