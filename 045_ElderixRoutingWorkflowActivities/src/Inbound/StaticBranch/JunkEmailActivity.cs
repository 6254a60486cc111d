/*
 * Marks an inbound email conversation as junk. It gives the base HttpPutActivity the Junk trigger
 * state, the "Junking" log text and a put function. That function calls the command controller's
 * JunkConversation and retries it when it reports a failure.
 */
using System.Activities;
using System.Threading.Tasks;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using System;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class JunkEmailActivity : HttpPutActivity
    {
        protected override AcdRouterConversationState StateToTriggerOn
        {
            get { return AcdRouterConversationState.Junk; }
        }
        protected override Task<CommandResult> PutFunction(Conversation conversation, Guid employeeId, ICommandController commandController, NativeActivityContext context)
        {
            var result = commandController.JunkConversation(conversation, employeeId);
            // Reading Result blocks until the first junk command completes. Only a Fail result
            // starts the retries below; any other result is returned at once.
            if (result.Result == CommandResult.Fail)
            {
                // There are at most three retries, so at most four calls in all. Each retry is
                // logged to the tracking database and the conversation log, then waits 500 ms. The
                // loop stops on the first Success; if every retry fails, the last failed task is
                // returned.
                for (var i = 0; i < 3; i++)
                {
                    var message = $"Attempt to mark email as Junk [{conversation.ConversationId}] failed, retry {i + 1}";
                    TraceHelper.DbTraceLog(this, context.GetExtension<ITrackingParticipant>(), MediaRecord.Get(context), message);
                    TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), message);
                    Thread.Sleep(500);
                    result = commandController.JunkConversation(conversation, employeeId);

                    if (result.Result == CommandResult.Success)
                        break;
                }
            }

            return result;
        }

        protected override string LogMessage
        {
            get { return "Junking"; }
        }

    }
}
