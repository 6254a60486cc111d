/*
 * Describes the automation subroutine activity to the workflow designer: how a new instance is
 * built, when it appears in the toolbox, which editor each property uses in the property grid, and
 * what its context-menu commands do. PropertyInfo handles obtained by reflection key two static
 * tables. The property grid table picks a data template for each property, and the configuration
 * table maps string keys to actions. Each context-menu item names a model property and one of
 * those keys. Its action opens either the subroutine selection dialog or the variable dialog and
 * writes the result back through the model property.
 */
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Automation;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Utils;
using Elderix.Routing.Workflow.Presentation.Attributes;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;
using Elderix.Routing.Workflow.Presentation;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    /// <summary>
    /// A Singleton class for the AutomationSubroutine Automation activity.
    /// </summary>
    [Definition(
        typeof(AutomationSubroutineActivity),
        typeof(AutomationSubroutineDesigner),
        toolboxVisibility: WorkflowToolboxVisibility.Licensed,
        displayNameResource: "AutomationSubroutine_DisplayName",
        descriptionResource: "AutomationSubroutine_Description",
        iconResource: "Icon_Subroutine")]
    public sealed partial class AutomationSubroutineDefinition : ActivityDefinition<AutomationSubroutineActivity>
    {
        /// <summary>
        /// The same two strings key the entries in mPropertyConfigSettings and the commands of the
        /// context-menu items, so they must stay identical in both places.
        /// </summary>
        const string SetInputParams = "SetInputParams";
        const string SetAutoSubroutine = "SetAutoSubroutine";
        /// <summary>
        /// Property handles are looked up by name on AutomationSubroutineActivity, and a misspelled
        /// name yields null. A null key makes the dictionary initializers below throw when the type
        /// is first used. Static initializers run in declaration order, so these fields must stay
        /// above the configurations and tables that use them.
        /// </summary>
        static PropertyInfo Variables = typeof(AutomationSubroutineActivity).GetProperty("InputParameters");
        static PropertyInfo Subroutine = typeof(AutomationSubroutineActivity).GetProperty("SubroutineId");
        static PropertyInfo GoToParentOnFailure = typeof(AutomationSubroutineActivity).GetProperty("GoToParentOnFailure");
        static PropertyInfo SetError = typeof(AutomationSubroutineActivity).GetProperty("SetError");
        static PropertyInfo SetErrorOnSuccess = typeof(AutomationSubroutineActivity).GetProperty("SetErrorOnSuccess");
        static PropertyInfo ErrorCode = typeof(AutomationSubroutineActivity).GetProperty("ErrorCode");
        static PropertyInfo ErrorString = typeof(AutomationSubroutineActivity).GetProperty("ErrorString");

        /// <summary>
        /// Binds SubroutineId to the Assign action under the SetAutoSubroutine key. The grid only
        /// shows the id in a read-only text box, so editing it goes through this action.
        /// </summary>
        static PropertyConfiguration pAssignSubroutine = new PropertyConfiguration(
            Subroutine,
            SetAutoSubroutine,
            AssignSubroutine);

        /// <summary>
        /// The Assign menu item: picks a subroutine in the selection dialog (as the management
        /// step does) and stores its id; the header follows the chosen name. Cancel changes nothing.
        /// </summary>
        static void AssignSubroutine(ModelProperty mp)
        {
            // Data carries the current id into the dialog and the chosen entity back out, and Name
            // passes the current display name in.
            var eventArgs = new jaltaRen.Framework.Common.EventBroker.GlobalEventEventArgs();
            eventArgs.Data = (mp.Parent.GetCurrentValue() as AutomationSubroutineActivity).SubroutineId;
            eventArgs.Name = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
            // The display name is captured before the dialog so the header update can compare it
            // with the name read after the id changes.
            string oldName = ActivityDefinitionHelper.GetDisplayName(mp.Parent);
            ActivityDefinitionHelper.OpenSubroutineSelectionDialog(mp, null, eventArgs);
            if (eventArgs.Data != null)
            {
                var entity = eventArgs.Data as jaltaRen.Configuration.BusinessObjects.IEntity;
                // The id is written through the parent's model property, so the change goes
                // through the designer model rather than straight onto the activity object.
                mp.Parent.Properties["SubroutineId"].SetValue(entity.ID);
                ActivityDefinitionHelper.SetSmartHeaderValueNoDialogName(entity.Name, oldName, ActivityDefinitionHelper.GetDisplayName(mp.Parent), mp.Parent);
            }
        }

        /// <summary>
        /// Shared by both configurations of InputParameters. It needs the workflow root's content
        /// to be a SequenceActivity, whose Type is passed to the dialog. Any other root makes the
        /// cast yield null, and the Type access then throws.
        /// </summary>
        static Action<ModelProperty> aSetVariables = (mp) =>
        { 
            SetVariableContainer variables = (SetVariableContainer)mp.ComputedValue;
            using (SetVariableDialog svd = new SetVariableDialog(variables, (mp.Parent.Root.Content.ComputedValue as SequenceActivity).Type))
            {
                svd.LoadState();
                if (svd.ShowDialog() == DialogResult.OK)
                {
                    // On OK the container is cloned and the copy is assigned, so the model
                    // property receives a new object rather than the reference the dialog was
                    // given. On any other result nothing is written.
                    SetVariableContainer set = WorkflowHelper.Clone(variables);
                    mp.SetValue(set);
                }
            }
            return;
        };
        /// <summary>
        /// The default configuration and the SetInputParams configuration run the same action, so
        /// both routes to editing InputParameters behave alike.
        /// </summary>
        static PropertyConfiguration cSetVariable =
            PropertyConfiguration.BuildDefaultConfiguration(Variables, aSetVariables);
        static PropertyConfiguration pSetVariables = new PropertyConfiguration(
            Variables,
            SetInputParams,
            aSetVariables);

        /// <summary>
        /// A Key-Value pair that maps .NET properties to their custom property grid definitions.
        /// </summary>
        static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
                {
                    { Variables, new ObjectEditorSettings(Variables, ActivityDefinitionHelper.EditorSource["SetVariableContainerBox"] as DataTemplate)},
                    { Subroutine, new ObjectEditorSettings(Subroutine, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) },
                    { GoToParentOnFailure, new ObjectEditorSettings(GoToParentOnFailure, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
                    { SetError, new ObjectEditorSettings(SetError, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
                    { SetErrorOnSuccess, new ObjectEditorSettings(SetErrorOnSuccess, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate) },
                    { ErrorCode, new ObjectEditorSettings(ErrorCode, ActivityDefinitionHelper.EditorSource["NumericUpDownAutomation"] as DataTemplate) },
                    { ErrorString, new ObjectEditorSettings(ErrorString, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate) }
                };
        /// <summary>
        /// Represents the custom property grid settings for this singleton.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        /// <summary>
        /// Variables has both a default entry and the SetInputParams entry, while Subroutine has
        /// only the SetAutoSubroutine entry. Properties absent here, such as the error settings,
        /// have no custom action and rely on their grid templates alone.
        /// </summary>
        static Dictionary<PropertyInfo, IDictionary<String, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<String, PropertyConfiguration>>
            {
                {
                    Variables, new Dictionary<String, PropertyConfiguration>
                    {
                        { PropertyConfiguration.DefaultConfigKey, cSetVariable },
                        { SetInputParams, pSetVariables }
                    }
                },
                {
                    Subroutine, new Dictionary<String, PropertyConfiguration>
                    {
                        { SetAutoSubroutine, pAssignSubroutine }
                    }
                }
            };

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        public override Activity Create(DependencyObject target)
        {
            // Builds a fresh activity with designer defaults. MediaRecord is a Visual Basic
            // expression naming a variable called MediaRecord, so it resolves against a variable
            // of that name in scope. Input parameters start as an empty container named
            // InputParameters, and outputs start as an empty list. GoToParentOnFailure starts on,
            // no error is set on failure or success, and the error code is zero.
            AutomationSubroutineActivity sequence = new AutomationSubroutineActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                InputParameters = new SetVariableContainer() { Name = "InputParameters" },
                OutputParameters = new List<AutoSubOutputMapping>(),
                GoToParentOnFailure = true,
                SetError = false,
                SetErrorOnSuccess = false,
                ErrorCode = 0,
                ErrorString = null
            };

            // The display name is set from the drop target before the activity is handed back to
            // the designer.
            ActivityDefinitionHelper.SetDisplayName(target, sequence);

            
            return sequence;
        }
        public override bool ShowInToolbox(EditingContext context)
        {
            PlatformType platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType type = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            LicenseInformation LicenseInfo = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            InternalToolboxItemVisibility visibility = context.Items.GetValue<WorkflowDesignerRequirement<InternalToolboxItemVisibility>>().DataSource;
            IvrLicenseType ivrLicenseType = ActivityDefinitionHelper.GetLicenseType(LicenseInfo);
            // The toolbox item shows only when the internal visibility requirement held in the
            // editing context is Visible.
            return visibility == InternalToolboxItemVisibility.Visible;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Each item names the model property it edits and the configuration key whose action
            // it runs, matching the entries in mPropertyConfigSettings. The Assign item runs
            // AssignSubroutine, and the other runs the variable dialog.
            List<IDynamicObject> children = new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("InputParameters", SetInputParams)
                {
                    // Headers come from localized strings, so the menu text follows the designer's
                    // language.
                    Header = WorkflowLocalizationHelper.Variables.EditVariableSettings
                },
                new ModelPropertyMenuItem("SubroutineId", SetAutoSubroutine)
                {
                    Header = WorkflowLocalizationHelper.Assign
                }
            };
            return children;
        }
    }
}
