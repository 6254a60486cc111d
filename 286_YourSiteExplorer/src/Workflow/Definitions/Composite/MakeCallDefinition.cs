/*
 * Describes the make-call activity to the workflow designer. Static PropertyInfo handles key one
 * table of grid editors, some with visibility tests, and one table of named configurations for
 * Destination and ExternalCall. The visibility tests read the workflow type, and for HPiQTimeout
 * also the platform, from the editing context each time they run. Create builds the activity with
 * five outcome branches and appends a separate hang-up activity to each. GetActivityContextMenu
 * offers destination selection and an ExternalCall choice.
 */
using Microsoft.CSharp.Activities;
using Microsoft.VisualBasic.Activities;

using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

using YourSiteExplorer.Workflow.Definitions.Branches;
using YourSiteExplorer.Workflow.Definitions.Singleton;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    public sealed class MakeCallDefinition : ActivityDefinition<MakeCallActivity>
    {
        #region Properties

        /// <summary>
        /// Static initializers run top to bottom, so these handles must be declared before the
        /// configurations and tables that use them.
        /// </summary>
        private static PropertyInfo DestinationMakeCall = typeof(MakeCallActivity).GetProperty("Destination");
        private static PropertyInfo ExternalCall = typeof(MakeCallActivity).GetProperty("ExternalCall");
        private static PropertyInfo SwitchTimeout = typeof(MakeCallActivity).GetProperty("SwitchTimeout");
        private static PropertyInfo HPiQTimeout = typeof(MakeCallActivity).GetProperty("HPiQTimeout");
        private static PropertyInfo CallerName = typeof(MakeCallActivity).GetProperty("CallerName");
        private static PropertyInfo CallerNumber = typeof(MakeCallActivity).GetProperty("CallerNumber");

        /// <summary>
        /// Runs the same destination selection as the Destination menu item, passing the make-call
        /// display name resource.
        /// </summary>
        private static PropertyConfiguration cDestination = PropertyConfiguration.BuildDefaultConfiguration(DestinationMakeCall, (mp) => { ActivityDefinitionHelper.SelectDestination(mp, Elderix.Routing.Workflow.Presentation.Properties.Resources.MakeCall_DisplayName); });
        /// <summary>
        /// The ExternalCall configurations, keyed by MakeCallDesigner constants, write a fixed true
        /// or false to the model property.
        /// </summary>
        private static PropertyConfiguration ExternalCallTrue = new PropertyConfiguration(ExternalCall, MakeCallDesigner.ExternalCallTrue, (mp) => mp.SetValue(true));
        private static PropertyConfiguration ExternalCallFalse = new PropertyConfiguration(ExternalCall, MakeCallDesigner.ExternalCallFalse, (mp) => mp.SetValue(false));

        /// <summary>
        /// CallerName and CallerNumber use identical tests, true for AlwaysConnectedPlaceAndTalk or
        /// ContactCenter; each evaluation may read the workflow type from the context twice.
        /// </summary>
        private static Func<EditingContext, bool> CallerNameVisibility = (context) => ActivityDefinitionHelper.GetWorkflowType(context) == WorkflowType.AlwaysConnectedPlaceAndTalk || ActivityDefinitionHelper.GetWorkflowType(context) == WorkflowType.ContactCenter;
        private static Func<EditingContext, bool> CallerNumberVisibility = (context) => ActivityDefinitionHelper.GetWorkflowType(context) == WorkflowType.AlwaysConnectedPlaceAndTalk || ActivityDefinitionHelper.GetWorkflowType(context) == WorkflowType.ContactCenter;
        /// <summary>
        /// Needs both conditions: ContactCenter on Linux_UCMA shows the caller fields but gives
        /// false here, while AlwaysConnectedPlaceAndTalk on Linux_UCMA gives true for all three
        /// tests.
        /// </summary>
        private static Func<EditingContext, bool> HPiQTimeoutVisibility = (context) => ActivityDefinitionHelper.GetWorkflowType(context) == WorkflowType.AlwaysConnectedPlaceAndTalk &&
                                                                     context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource == PlatformType.Linux_UCMA;

        /// <summary>
        /// Destination, ExternalCall and SwitchTimeout pass no visibility test; both timeouts use
        /// the TimeSpanEditor_HHMMSS template and the caller fields the StringTextBox template, and
        /// a duplicate key would throw during type initialization.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {DestinationMakeCall, new ObjectEditorSettings(DestinationMakeCall, TransferDefinition.GetDestinationEditorTemplate()) },
            {ExternalCall, new ObjectEditorSettings(ExternalCall, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate)},
            {SwitchTimeout, new ObjectEditorSettings(SwitchTimeout, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate)},
            {HPiQTimeout, new ObjectEditorSettings(HPiQTimeout, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate, HPiQTimeoutVisibility)},
            {CallerName, new ObjectEditorSettings(CallerName, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate, CallerNameVisibility)},
            {CallerNumber, new ObjectEditorSettings(CallerNumber, ActivityDefinitionHelper.EditorSource["StringTextBox"] as DataTemplate, CallerNumberVisibility)}
        };

        /// <summary>
        /// Named configurations exist only for Destination and ExternalCall; the timeouts and
        /// caller fields have grid editors only.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {DestinationMakeCall, new Dictionary<string, PropertyConfiguration> { {PropertyConfiguration.DefaultConfigKey, cDestination}} },
            {ExternalCall, new Dictionary<string, PropertyConfiguration> { {MakeCallDesigner.ExternalCallTrue, ExternalCallTrue}, {MakeCallDesigner.ExternalCallFalse, ExternalCallFalse} }}
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

        #endregion

        public override Activity Create(DependencyObject target)
        {
            // MediaRecord holds the expression MediaRecord, looked up by name in the running
            // workflow's scope.
            MakeCallActivity retVal = new MakeCallActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
            };

            ActivityDefinitionHelper.SetDisplayName(target, retVal);
            // Each branch is created with the new activity as owner and its own localized label;
            // the timeout branch uses NoAnswer and the busy branch DestinationBusy.
            retVal.SuccessBranch = BranchDefinition.SuccessBranch(target, retVal, WorkflowLocalizationHelper.Branches.Success);
            retVal.FailureBranch = BranchDefinition.FailureBranch(target, retVal, WorkflowLocalizationHelper.Branches.Failure);
            retVal.TimeoutBranch = BranchDefinition.TimeoutBranch(target, retVal, WorkflowLocalizationHelper.Branches.NoAnswer);
            retVal.InvalidBranch = BranchDefinition.InvalidBranch(target, retVal, WorkflowLocalizationHelper.Branches.InvalidDestination);
            retVal.DestinationBusyBranch = BranchDefinition.BusyDestinationBranch(target, retVal, WorkflowLocalizationHelper.Branches.DestinationBusy);

            // Place HangUpActivity on all App branches
            (retVal.SuccessBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities.Add(new HangUpDefinition().Create(target));
            (retVal.FailureBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities.Add(new HangUpDefinition().Create(target));
            (retVal.TimeoutBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities.Add(new HangUpDefinition().Create(target));
            (retVal.InvalidBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities.Add(new HangUpDefinition().Create(target));
            (retVal.DestinationBusyBranch.Handler as Elderix.Routing.Workflow.Activities.Base.Branch).Activities.Add(new HangUpDefinition().Create(target));

            return retVal;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // The ExternalCall choices are labelled with the resource named by the bool's text,
            // True or False.
            return new List<IDynamicObject>
            {
                new ModelPropertyMenuItem("Destination", (mp) => ActivityDefinitionHelper.SelectDestination(mp, Elderix.Routing.Workflow.Presentation.Properties.Resources.MakeCall_DisplayName)){ Header = WorkflowLocalizationHelper.Menu.Destination},
                new ModelPropertyRadioMenu<bool>("ExternalCall", new DisplayConverter<bool>((b) => Properties.Resources.ResourceManager.GetString(b.ToString())), false) { Header = WorkflowLocalizationHelper.Menu.ExternalCall}
            };
        }
    }
}
