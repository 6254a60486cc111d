/*
 * Media server that holds Guid references to its inbound, outbound and response routing workflows.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.MediaServers
{
    public interface IWorkFlowMediaServer
    {
        Guid InboundRoutingWorkflowRefID { get; set; }

        Guid OutboundRoutingWorkflowRefID { get; set; }

        Guid ResponseRoutingWorkflowRefID { get; set; }
    }
}
