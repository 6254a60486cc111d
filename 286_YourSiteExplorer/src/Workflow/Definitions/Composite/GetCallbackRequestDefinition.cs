/*
 * Builds a GetCallbackRequestActivity for the designer and decides when the toolbox offers it.
 * Create binds the media record, sets the site variable and display name, builds the success,
 * failure and timeout branches, then appends a hang-up activity to the failure and timeout
 * branches; the success branch gets nothing added. ShowInToolbox reads the platform, workflow type
 * and licence from the editing context and returns true only for IVR-licensed workflows that the
 * platform allows.
 */
using System.Activities;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions.Singleton;
using static Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using System.Windows;
using Microsoft.VisualBasic.Activities;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    /// <summary>
    /// Definition information to generate <see cref="Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.GetCallbackRequestActivity"/> Activity
    /// </summary>
    public class GetCallbackRequestDefinition :ActivityDefinition<GetCallbackRequestActivity>
    {
        /// <summary>
        /// Controls how instances of the activity are created when they are dragged onto the design surface
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is a Visual Basic expression that names the workflow variable
            // MediaRecord, while SiteRefIDVariable takes the value of ClientContext.AssociatedSite
            // at the moment the activity is created.
            GetCallbackRequestActivity ret = new GetCallbackRequestActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                SiteRefIDVariable = ClientContext.AssociatedSite
            };

            ActivityDefinitionHelper.SetDisplayName<GetCallbackRequestActivity>(target, ret);
            // All three outcome branches are created before the hang-dalsalor are added below, because
            // those lines read FailureBranch and TimeoutBranch.
            ret.SuccessBranch = BranchDefinition.SuccessBranch(target, ret, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.Success);
            ret.FailureBranch = BranchDefinition.FailureBranch(target, ret, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.Failure);
            ret.TimeoutBranch = BranchDefinition.TimeoutBranch(target, ret, Elderix.Routing.Workflow.Presentation.WorkflowLocalizationHelper.Branches.Timeout);

            (ret.FailureBranch.Handler as Branch).Activities.Add(new HangUpDefinition().Create(target));
            (ret.TimeoutBranch.Handler as Branch).Activities.Add(new HangUpDefinition().Create(target));

            return ret;
        }
        
        public override bool ShowInToolbox(EditingContext context)
        {
            // All three inputs come from requirement items kept in the designer's editing context,
            // and each is read through its DataSource.
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflow = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation licensing = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;

            // The licence is reduced to IVR licence flags, and only the Ivr flag is tested below.
            IvrLicenseType ivrLicense = ActivityDefinitionHelper.GetLicenseType(licensing);

            // Worked cases: ApplicationDirector with an IVRSURVEY workflow and the Ivr flag
            // returns true, Client with the same inputs returns false, and any other platform
            // falls through to false whatever the licence.
            switch (platform)
            {
                case PlatformType.ApplicationDirector:
                    // HasFlag is true whenever the Ivr bit is set, even if other licence bits are
                    // set too.
                    return ((workflow == WorkflowType.IVR || workflow == WorkflowType.IVRSURVEY) && ivrLicense.HasFlag(IvrLicenseType.Ivr)) ;
                case PlatformType.Client:
                    return workflow == WorkflowType.IVR && ivrLicense.HasFlag(IvrLicenseType.Ivr);
            }

            return false;
        }
    }
}
