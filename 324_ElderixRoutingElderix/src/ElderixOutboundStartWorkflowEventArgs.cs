/*
 * Data-free event arguments; the type alone identifies which event fired.
 */
using System;

namespace Elderix.Routing.Elderix
{
    public class ElderixOutboundStartWorkflowEventArgs : EventArgs
    {
        public ElderixOutboundStartWorkflowEventArgs()
        {

        }
    }
}
