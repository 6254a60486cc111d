/*
 * Hands the current item to the conversation router for overflow. It logs, writes a database trace
 * entry with an empty message, then calls OverflowItem with this activity instance id and the
 * global call id.
 */
using System.Activities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class OverflowActivity : RoutingActivity
    {
        #region Constructors
        public OverflowActivity() : base()
        {
            IsAsync = false;
        }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
                        
            var globalCallId = MediaRecord.Get(context).GetVariableData<string>(Workflow.Common.Variable.SystemVariableConstants.GlobalCallId);
            // The router extension is used without a null check, so it must be registered.
            var office = context.GetExtension<IConversationRouterExtension>();
            TraceHelper.ConversationLog(this, jaltaRen.Framework.Common.Logging.Level.Info, MediaRecord.Get(context), "Overflowing");
            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), string.Empty);
            
            // No bookmark or child is scheduled, so the activity completes as soon as this call
            // returns.
            office.OverflowItem(context.ActivityInstanceId, globalCallId);
        }
    }
}
