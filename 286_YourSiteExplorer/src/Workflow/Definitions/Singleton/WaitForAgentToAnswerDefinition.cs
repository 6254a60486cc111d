/*
 * Tells the designer how to build and show the wait-for-agent-to-answer activity. Create makes a
 * WaitForAgentToAnswerActivity that is bound to the workflow's MediaRecord expression, named from
 * the target, and given both a success and a failure branch. ShowInToolbox offers it only on the
 * MAS platform in MasInboundStaticBranch workflows, and unlike SwapPromptsDefinition it does not
 * check the licence.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Outbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches;
using Microsoft.VisualBasic.Activities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Linq;
using System.Windows;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    public sealed class WaitForAgentToAnswerDefinition : ActivityDefinition<WaitForAgentToAnswerActivity>
    {
        /// <summary>
        /// Each call makes a new activity. BranchDefinition builds both branches from target and
        /// the activity, labelled with the Success and Failure values from
        /// WorkflowLocalizationHelper.Branches.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var activity = new WaitForAgentToAnswerActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };

            var waitForAgentToAnswerActivity = activity;

            ActivityDefinitionHelper.SetDisplayName(target, waitForAgentToAnswerActivity);

            waitForAgentToAnswerActivity.SuccessBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.SuccessBranch(target, waitForAgentToAnswerActivity, Success);

            waitForAgentToAnswerActivity.FailureBranch = YourSiteExplorer.Workflow.Definitions.Branches.BranchDefinition.FailureBranch(target, waitForAgentToAnswerActivity, Failure);

            return waitForAgentToAnswerActivity;
        }

        /// <summary>
        /// For example, MAS with MasInboundStaticBranch gives true, while MAS with
        /// InboundStaticBranch, or IP500 with any workflow type, gives false.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;

            WorkflowType[] maswWorkflows =
            {
                WorkflowType.MasInboundStaticBranch,
            };

            return (platform == PlatformType.MAS) && maswWorkflows.Contains(workflowType);
        }
    }
}
