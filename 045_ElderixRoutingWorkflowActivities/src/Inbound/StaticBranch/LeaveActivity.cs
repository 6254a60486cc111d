/*
 * Hangs up through EndHandleActivity. Any exception that escapes the base EndExecute is logged
 * here and is not rethrown.
 */
using System;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class LeaveActivity : EndHandleActivity
    {
        public LeaveActivity()
        {}

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                base.EndExecute(context, result);
            }
            catch (Exception caught)
            {
                Log(context, caught, true);
            }
        }
    }
}
