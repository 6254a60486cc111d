/*
 * Inherits all transfer behaviour unchanged; only the activity type differs.
 */
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class InQueueTransferActivity : TransferActivity
    {
        public InQueueTransferActivity()
        {           
        }   
    }
}
