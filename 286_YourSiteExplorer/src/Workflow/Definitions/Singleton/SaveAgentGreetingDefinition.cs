/*
 * Describes the save-agent-greeting activity for the workflow designer. It registers no
 * property-grid editors and no configuration actions. Create binds the media record expression and
 * names the activity. ShowInToolbox applies the same license and workflow rule on Linux and
 * Windows and hides the activity on any other platform.
 */
namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Activities.Presentation;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Activities.Base;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;

    [ToolboxHint(ToolboxCategory)]
    public class SaveAgentGreetingDefinition : ActivityDefinition<SaveAgentGreetingActivity>
    {
        /// <summary>
        /// Both dictionaries are empty, so this activity's properties get no custom editors or edit
        /// actions from this definition.
        /// </summary>
        private static Dictionary<System.Reflection.PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<System.Reflection.PropertyInfo, ObjectEditorSettings>();

        private static Dictionary<System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>>();

        public override IDictionary<System.Reflection.PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        public override IDictionary<System.Reflection.PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// MediaRecord binds to the workflow variable of that name when the workflow runs.
        /// </summary>
        public override System.Activities.Activity Create(System.Windows.DependencyObject target)
        {
            SaveAgentGreetingActivity saveAgentGreetingActivity = new SaveAgentGreetingActivity
            {
                MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, saveAgentGreetingActivity);

            return saveAgentGreetingActivity;
        }

        public override bool ShowInToolbox(System.Activities.Presentation.EditingContext context)
        {
            // All three requirements must already be present in the editing context.
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation license = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var licenseType = ActivityDefinitionHelper.GetLicenseType(license);

            // An Attendant workflow passes if the license flags include Ivr or
            // MessagingAndRouting, unless Standalone is also set. For example, Ivr alone returns
            // true, Ivr with Standalone returns false, and an Inqueue workflow returns false
            // whatever the license.
            switch (platform)
            {
                case PlatformType.Linux:
                    return new[] { WorkflowType.Attendant }.Contains(workflowType) && (licenseType.HasFlag(IvrLicenseType.Ivr)            || licenseType.HasFlag(IvrLicenseType.MessagingAndRouting)) && !licenseType.HasFlag(IvrLicenseType.Standalone);

                case PlatformType.Windows:
                    return new[] { WorkflowType.Attendant }.Contains(workflowType) && (licenseType.HasFlag(IvrLicenseType.Ivr)    ||    licenseType.HasFlag(IvrLicenseType.MessagingAndRouting)) && !licenseType.HasFlag(IvrLicenseType.Standalone);
            }

            // Any platform other than Linux or Windows hides the activity.
            return false;
        }
    }
}
