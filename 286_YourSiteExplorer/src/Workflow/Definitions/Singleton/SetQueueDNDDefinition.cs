/*
 * Supplies the workflow designer with everything needed to place and edit a SetQueueDNDActivity.
 * Static reflection handles for the activity's InputVariable and QueueDNDState properties key both
 * the property-grid editor table and the configuration table, which the overridden properties
 * expose. Create builds a new activity with its media record expression, display name and
 * Success/Failure branches. ShowInToolbox decides visibility from the platform, workflow type and
 * licence held in the editing context. GetActivityContextMenu offers the same two properties as
 * right-click entries.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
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
    public class SetQueueDNDDefinition : ActivityDefinition<SetQueueDNDActivity>
    {
        /// <summary>
        /// GetProperty returns null if no public property has this exact name, and a null key would
        /// make the dictionary initializers below throw when the type is first used.
        /// </summary>
        private static readonly PropertyInfo InputVariable = typeof(SetQueueDNDActivity).GetProperty("InputVariable");
        private static readonly PropertyInfo QueueDNDState = typeof(SetQueueDNDActivity).GetProperty("QueueDNDState");

        /// <summary>
        /// The default configuration opens the call-variable selection dialog, which writes the
        /// chosen variable into InputVariable and its reference id into InputVariableRefId.
        /// </summary>
        private static readonly PropertyConfiguration SetQueueDNDInputVariable =
            PropertyConfiguration.BuildDefaultConfiguration(InputVariable, mp => ActivityDefinitionHelper.OpenCallVariableSelectionDialog(mp, "InputVariable", "InputVariableRefId"));

        /// <summary>
        /// InputVariable gets a read-only text box, so it is changed only through the selection
        /// dialog or the context menu. QueueDNDState is edited directly with a check box. The `as`
        /// cast yields null if the resource is not a DataTemplate.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {
                InputVariable,
                new ObjectEditorSettings(InputVariable, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate)
            },
            {
                QueueDNDState,
                new ObjectEditorSettings(QueueDNDState, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate)
            }
        };

        /// <summary>
        /// Only InputVariable has a configuration, stored under the default key. QueueDNDState has
        /// none because the check box edits it directly.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {
                InputVariable,
                new Dictionary<string, PropertyConfiguration> { { PropertyConfiguration.DefaultConfigKey, SetQueueDNDInputVariable } }
            }
        };

        /// <inheritdoc />
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

        /// <inheritdoc />
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        /// <inheritdoc />
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to a Visual Basic expression that names the workflow variable
            // "MediaRecord", and that expression is resolved when the workflow runs.
            var activity = new SetQueueDNDActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, activity);

            // Both branches are built from the same target and activity, so each one is attached
            // to this new activity and carries its localized label.
            activity.SuccessBranch = BranchDefinition.SuccessBranch(target, activity, WorkflowLocalizationHelper.Branches.Success);
            activity.FailureBranch = BranchDefinition.FailureBranch(target, activity, WorkflowLocalizationHelper.Branches.Failure);

            return activity;
        }

        /// <inheritdoc />
        public override bool ShowInToolbox(EditingContext context)
        {
            // The three requirements are read from the editing context items that the designer
            // host supplies.
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var ivrLicenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            // Singleton is the only workflow type in which this activity is offered.
            var allowedWorkflowTypes = new[]
            {
                WorkflowType.Singleton
            };

            bool showInToolbox;

            // Each platform branch applies the same test. A Singleton workflow whose licence lacks
            // the Standalone flag shows the activity. If Standalone is set, the activity is hidden
            // whatever other flags are present.
            if (platform == PlatformType.Elderix360Series)
            {
                showInToolbox = allowedWorkflowTypes.Contains(workflowType) && !ivrLicenseType.HasFlag(IvrLicenseType.Standalone);
            }
            else if (platform == PlatformType.ElderixSx200)
            {
                showInToolbox = allowedWorkflowTypes.Contains(workflowType) && !ivrLicenseType.HasFlag(IvrLicenseType.Standalone);
            }
            else
            {
                showInToolbox = allowedWorkflowTypes.Contains(workflowType) && !ivrLicenseType.HasFlag(IvrLicenseType.Standalone);
            }
            return showInToolbox;
        }

        /// <inheritdoc />
        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // The radio menu labels true and false through resource strings looked up by
            // bool.ToString(), which gives "True" and "False". The menu item reuses the same
            // selection dialog as the property configuration.
            return new List<IDynamicObject>
            {
                new ModelPropertyRadioMenu<bool>("QueueDNDState", new DisplayConverter<bool>(b => Properties.Resources.ResourceManager.GetString(b.ToString())),false)
                {
                    // The header text comes from the resource key "QueueDNDState_Header".
                    Header = Properties.Resources.ResourceManager.GetString("QueueDNDState_Header")
                },
                new ModelPropertyMenuItem("InputVariable",
                    mp => ActivityDefinitionHelper.OpenCallVariableSelectionDialog(mp, "InputVariable", "InputVariableRefId"))
                {
                    Header = WorkflowLocalizationHelper.Menu.SelectInputVariable
                },
            };
        }
    }
}
