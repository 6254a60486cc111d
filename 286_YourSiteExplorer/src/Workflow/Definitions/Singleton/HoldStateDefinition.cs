/*
 * Tells the workflow designer how to create a hold-state activity and when to offer it in the
 * toolbox. Creation attaches a success branch and a failure branch, built by BranchDefinition with
 * localized labels. The toolbox check reads the platform, workflow type and license from the
 * designer's editing context. No grid editors, property actions or context menu entries are
 * registered.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using System.Activities;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using Elderix.Routing.Workflow.Presentation;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
    using Elderix.Routing.Workflow.Activities.Base;
    using YourSiteExplorer.Workflow.Definitions.Branches;
    using Microsoft.VisualBasic.Activities;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;

    public class HoldStateDefinition : ActivityDefinition<HoldStateActivity>
    {
        /// <summary>
        /// Empty and static, so PropertyGridSettings hands the same dictionary to every instance.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings { get { return mPropertyGridSettings; } }

        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {

        };


        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// The display name is set before the branches are built. Both branch builders receive the
        /// same target and the new activity, so each branch is tied to its parent.
        /// </summary>
        public override Activity Create(DependencyObject target)
        {
            var activity = new HoldStateActivity()
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);



            activity.SuccessBranch = BranchDefinition.SuccessBranch(target, activity, WorkflowLocalizationHelper.Branches.Success);
            activity.FailureBranch = BranchDefinition.FailureBranch(target, activity, WorkflowLocalizationHelper.Branches.Failure);

            return activity;
        }

        /// <summary>
        /// Returns true only when all three conditions hold: the platform is ACD, the workflow type
        /// is Voice, and the license has the Ivr flag. HasFlag is true when all Ivr bits are set,
        /// so a license that combines Ivr with other flags still qualifies. A Voice workflow on any
        /// other platform returns false.
        /// </summary>
        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context)
        {          
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInfo = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            // GetLicenseType turns the raw license information into IvrLicenseType flags for the
            // HasFlag test below.
            var license = ActivityDefinitionHelper.GetLicenseType(licenseInfo);

            return platform == PlatformType.ACD && workflowType == WorkflowType.Voice && license.HasFlag(IvrLicenseType.Ivr);
        }

        /// <summary>
        /// Returns an empty list, so this activity's context menu has no property entries.
        /// </summary>
        public override List<IDynamicObject> GetActivityContextMenu(System.Activities.Presentation.Model.ModelItem target)
        {
            var menuItems = new List<IDynamicObject>
                {
                    
                };
            
            return menuItems;
        }
    }
}
