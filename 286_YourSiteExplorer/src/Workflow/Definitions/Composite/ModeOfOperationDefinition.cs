/*
 * Builds the workflow-designer definition for the mode-of-operation activity and decides when it
 * appears in the toolbox. Create makes a new activity whose MediaRecord is bound to the VB
 * expression "MediaRecord" and sets its display name. It then attaches a normal success branch and
 * an emergency failure branch, and gives the failure branch's handler a ConditionModeOfOperation
 * condition. ShowInToolbox reads the platform, workflow type and license from the editing context.
 * Both settings maps are static, so every instance of this definition shares the same two
 * dictionaries.
 */
namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using Microsoft.VisualBasic.Activities;
    using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Common.Media;
    using Elderix.Routing.Workflow.Presentation;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using System.Activities;
    using System.Activities.Presentation;
    using System.Activities.Presentation.Model;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using YourSiteExplorer.Workflow.Definitions.Branches;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

    public class ModeOfOperationDefinition : ActivityDefinition<ModeOfOperationActivity>
    {
        /// <summary>
        /// Static and initialised empty; anything added through PropertyGridSettings is seen by
        /// every instance of this definition.
        /// </summary>
        static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>();

        static Dictionary<PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>> mPropertyConfigSettings =
            new Dictionary<PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>>();

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        public override Activity Create(DependencyObject target)
        {
            var modeOfOperationModel = new ModeOfOperationActivity()
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            // The as-cast is to the activity's own type, so activityModel always refers to the
            // object built above.
            var activityModel = modeOfOperationModel as ModeOfOperationActivity;

            // Set display name
            ActivityDefinitionHelper.SetDisplayName(target, activityModel);

            // Creating branches
            activityModel.SuccessBranch = BranchDefinition.NormalBranch(target, activityModel, WorkflowLocalizationHelper.Branches.Normal);
            activityModel.FailureBranch = BranchDefinition.EmergencyBranch(target, activityModel, WorkflowLocalizationHelper.Branches.Emergency);

            //The Failure Branch of Mode Of Operation is the Emergency Branch
            var emergencyBranch = activityModel.FailureBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch;
            // This has to run after FailureBranch is assigned, because the branch whose condition
            // is set is read back from that branch's Handler.
            emergencyBranch.Condition = new ConditionModeOfOperation();

            return activityModel;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            // Each requirement item is read from the context's Items, and its DataSource carries
            // the actual value.
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;

            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            // Both accepted platforms allow only these two workflow types.
            var licenseSupportedWorkflows = new [] { WorkflowType.Normal, WorkflowType.UmsCallProcessing };

            // UMS and Telephony apply the same test: the workflow type must be in the list and the
            // license must have MessagingAndRouting or Ivr. For example, Telephony with a Normal
            // workflow and only the Ivr flag gives true. Any other platform gives false.
            return platform switch
            {
                PlatformType.UMS => licenseSupportedWorkflows.Contains(workflowType) && (licenseType.HasFlag(IvrLicenseType.MessagingAndRouting) || licenseType.HasFlag(IvrLicenseType.Ivr)),
                PlatformType.Telephony =>
                // If the IVR license type is MC, UMS, or IVR, then allow services
                licenseSupportedWorkflows.Contains(workflowType) && (licenseType.HasFlag(IvrLicenseType.MessagingAndRouting) || licenseType.HasFlag(IvrLicenseType.Ivr)),
                _ => false,
            };
        }
    }
}
