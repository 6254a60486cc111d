/*
 * Supplies the workflow designer with everything needed to place and edit a
 * SetSystemModeOfOperationActivity. Its single editable property, ModeOfOperation, is found by
 * reflection. That property gets a dedicated property-grid template and an empty configuration
 * set. Create builds the activity with its media record expression, display name and
 * Success/Failure branches. ShowInToolbox limits the activity to Singleton workflows on the two
 * named platforms with a suitable licence. The context menu offers a radio choice among localized
 * PortState values.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Workflow.Definitions.Branches;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    /// <summary>
    /// Represents the design-time provider of Intelligent Queue capabilities.
    /// </summary>
    public class SetSystemModeOfOperationDefinition : ActivityDefinition<SetSystemModeOfOperationActivity>
    {
        /// <summary>
        /// A single shared converter turns each PortState value into its localized label for the
        /// context menu, using the current UI culture.
        /// </summary>
        private static readonly RoutingCommonEnumConverter<PortState> localizedPortState = new RoutingCommonEnumConverter<PortState>();
        /// <summary>
        /// If no public property named "ModeOfOperation" exists, GetProperty returns null, and the
        /// dictionary initializers below would then throw.
        /// </summary>
        private static readonly PropertyInfo ModeOfOperation = typeof(SetSystemModeOfOperationActivity).GetProperty("ModeOfOperation");

        /// <summary>
        /// The "SetModeOfOperation" template from the shared editor source is used in place of a
        /// generic editor. The `as` cast gives null if that resource is not a DataTemplate.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {
                ModeOfOperation,
                new ObjectEditorSettings(ModeOfOperation, ActivityDefinitionHelper.EditorSource["SetModeOfOperation"] as DataTemplate)
            }
        };

        /// <summary>
        /// ModeOfOperation is registered with an empty configuration dictionary, so it has an entry
        /// here but no default configuration.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                ModeOfOperation,
                new Dictionary<string, PropertyConfiguration>()
            }
        };

        /// <inheritdoc />
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

        /// <inheritdoc />
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        /// <inheritdoc />
        public override Activity Create(DependencyObject target)
        {
            // As in the other definitions, MediaRecord is a Visual Basic expression naming the
            // workflow's "MediaRecord" variable and is evaluated at run time.
            var activity = new SetSystemModeOfOperationActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);

            activity.SuccessBranch = BranchDefinition.SuccessBranch(target, activity, WorkflowLocalizationHelper.Branches.Success);
            activity.FailureBranch = BranchDefinition.FailureBranch(target, activity, WorkflowLocalizationHelper.Branches.Failure);

            return activity;
        }

        /// <inheritdoc />
        public override bool ShowInToolbox(EditingContext context)
        {
            // Platform, workflow type and licence are taken from the requirements stored in the
            // editing context.
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var ivrLicenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            var allowedWorkflowTypes = new[]
            {
                WorkflowType.Singleton
            };

            bool showInToolbox;

            // On Elderix360Series and ElderixSx200 the activity shows for a Singleton workflow
            // whose licence has either the MessagingAndRouting flag or the Ivr flag. For example,
            // a licence with only Ivr set passes, while one with neither flag hides the activity.
            if (platform == PlatformType.Elderix360Series)
            {
                showInToolbox = allowedWorkflowTypes.Contains(workflowType) && (ivrLicenseType.HasFlag(IvrLicenseType.MessagingAndRouting) || ivrLicenseType.HasFlag(IvrLicenseType.Ivr));
            }
            else if (platform == PlatformType.ElderixSx200)
            {
                showInToolbox = allowedWorkflowTypes.Contains(workflowType) && (ivrLicenseType.HasFlag(IvrLicenseType.MessagingAndRouting) || ivrLicenseType.HasFlag(IvrLicenseType.Ivr));
            }
            else
            {
                // Any other platform hides the activity regardless of workflow type or licence.
                showInToolbox = false;
            }

            return showInToolbox;
        }

        /// <inheritdoc />
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // The menu holds one radio group for ModeOfOperation. Its options are labelled through
            // localizedPortState, and its header comes from the presentation resources.
            return new List<IDynamicObject>
            {
                new ModelPropertyRadioMenu<PortState>("ModeOfOperation", new DisplayConverter<PortState>(b => localizedPortState.Convert(b, null, CultureInfo.CurrentUICulture)),false)
                {
                    Header = Elderix.Routing.Workflow.Presentation.Properties.Resources.ModeOfOperation_DisplayName
                },
            };
        }
    }
}
