/*
 * Describes the in-queue transfer activity to the workflow designer. Reflected PropertyInfo
 * handles key two static tables shared by every instance: one picks each property's grid editor,
 * plus a visibility test for MaintainQueuePriority, and one maps named configurations to actions
 * that write a property. Create builds a new activity with its MediaRecord expression, display
 * name and failure branch. ShowInToolbox decides from platform, workflow type and license whether
 * the activity is offered. GetActivityContextMenu supplies ExternalTransfer and Destination menu
 * entries.
 */
using Microsoft.VisualBasic.Activities;

using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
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

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    public sealed class InqueueTransferDefinition : ActivityDefinition<InQueueTransferActivity>
    {
        #region Properties

        /// <summary>
        /// Static initializers run in textual order, so these handles must stay above the
        /// configurations and tables that use them; GetProperty returns null for a name the type
        /// does not have.
        /// </summary>
        private static PropertyInfo Destination = typeof(InQueueTransferActivity).GetProperty("Destination");
        private static PropertyInfo ExternalTransfer = typeof(InQueueTransferActivity).GetProperty("ExternalTransfer");
        private static PropertyInfo SwitchTimeout = typeof(InQueueTransferActivity).GetProperty("SwitchTimeout");
        private static PropertyInfo MaintainQueuePriority = typeof(TransferActivity).GetProperty("MaintainQueuePriority");

        /// <summary>
        /// The default Destination configuration runs the same destination selection as the
        /// Destination menu item, passing the transfer display name resource.
        /// </summary>
        private static PropertyConfiguration cDestination = PropertyConfiguration.BuildDefaultConfiguration(Destination, (mp) => { ActivityDefinitionHelper.SelectDestination(mp, Elderix.Routing.Workflow.Presentation.Properties.Resources.Transfer_DisplayName); });
        /// <summary>
        /// Both ExternalTransfer configurations are keyed by designer constants and write a fixed
        /// true or false to the model property.
        /// </summary>
        private static PropertyConfiguration ExternalTransferTrue = new PropertyConfiguration(ExternalTransfer, InQueueTransferDesigner.ExternalTransferTrue, (mp) => mp.SetValue(true));
        private static PropertyConfiguration ExternalTransferFalse = new PropertyConfiguration(ExternalTransfer, InQueueTransferDesigner.ExternalTransferFalse, (mp) => mp.SetValue(false));

        /// <summary>
        /// Returns true only when the current workflow type is AnswerRouting.
        /// </summary>
        private static Func<EditingContext, bool> MaintainQueuePriorityVisibility = (context) => ActivityDefinitionHelper.GetWorkflowType(context) == WorkflowType.AnswerRouting;

        /// <summary>
        /// Each property may appear only once here, since a duplicate key throws ArgumentException
        /// during type initialization; the as cast gives null if an EditorSource entry is not a
        /// DataTemplate.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            {Destination, new ObjectEditorSettings(Destination, TransferDefinition.GetDestinationEditorTemplate()) },
            {ExternalTransfer, new ObjectEditorSettings(ExternalTransfer, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate)},
            {SwitchTimeout, new ObjectEditorSettings(SwitchTimeout, ActivityDefinitionHelper.EditorSource["TimeSpanEditor_HHMMSS"] as DataTemplate)},
            {MaintainQueuePriority, new ObjectEditorSettings(MaintainQueuePriority, ActivityDefinitionHelper.EditorSource["BoolCheckBox"] as DataTemplate, MaintainQueuePriorityVisibility)},
        };

        /// <summary>
        /// Only Destination and ExternalTransfer have named configurations; SwitchTimeout and
        /// MaintainQueuePriority are edited through the grid alone.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            {Destination, new Dictionary<string, PropertyConfiguration> { {PropertyConfiguration.DefaultConfigKey, cDestination}} },
            {ExternalTransfer, new Dictionary<string, PropertyConfiguration> { {InQueueTransferDesigner.ExternalTransferTrue, ExternalTransferTrue}, {InQueueTransferDesigner.ExternalTransferFalse,  ExternalTransferFalse} }}
        };

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;
        #endregion

        public override Activity Create(DependencyObject target)
        {
            // VisualBasicValue holds the expression MediaRecord, resolved by name against the
            // variables and arguments in scope when the workflow runs.
            InQueueTransferActivity retVal = new InQueueTransferActivity
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };
            ActivityDefinitionHelper.SetDisplayName(target, retVal);
            // The failure branch is built with the new activity as owner and the localized Failure
            // label, and it is the only branch this activity gets.
            retVal.FailureBranch = BranchDefinition.FailureBranch(target, retVal, WorkflowLocalizationHelper.Branches.Failure);

            return retVal;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            // All three requirements are read from the editing context's items, so they must be
            // published there before the toolbox is filled.
            PlatformType platformOption = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation>>().DataSource;
            var ivrLicense = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            // Both listed platforms apply the same rule: Linux_CCL with AnswerRouting and a
            // license lacking Standalone gives true, while adding Standalone or using another
            // workflow type gives false; unlisted platforms fall through to false.
            switch (platformOption)
            {                
                case PlatformType.Linux_UCMA:
                    return workflowType == WorkflowType.AnswerRouting && ivrLicense.HasFlag(IvrLicenseType.Standalone) == false;
                case PlatformType.Linux_CCL:
                    return (workflowType == WorkflowType.AnswerRouting) && (ivrLicense.HasFlag(IvrLicenseType.Standalone) == false);
            }
            return false;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            // Each ExternalTransfer choice is labelled with the resource whose name is the bool's
            // text, True or False.
            return new List<IDynamicObject>
            {
                new ModelPropertyRadioMenu<bool>("ExternalTransfer", new DisplayConverter<bool>((b) => Properties.Resources.ResourceManager.GetString(b.ToString())), false) { Header = WorkflowLocalizationHelper.Menu.ExternalTransfer},
                new ModelPropertyMenuItem("Destination", (mp) => ActivityDefinitionHelper.SelectDestination(mp, Elderix.Routing.Workflow.Presentation.Properties.Resources.Transfer_DisplayName)){ Header = WorkflowLocalizationHelper.Menu.Destination},
            };
        }
    }
}
