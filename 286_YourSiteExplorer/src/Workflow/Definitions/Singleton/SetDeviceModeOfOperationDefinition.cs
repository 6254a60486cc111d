/*
 * Describes the set-device-mode-of-operation activity to the workflow designer. It builds new
 * instances with success and failure branches, decides when the toolbox offers the activity, and
 * supplies property-grid editors and a context menu. The grid and the menu share static
 * PropertyInfo keys and configuration tables that are built once per type. Both the DeviceType
 * editor template and the DeviceType radio menu read the platform from the editing context, and
 * the two list classes at the end fix which device types each platform may pick. The input
 * variable is chosen through the same call-variable dialog from both the grid and the menu.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common;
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
    using Resources = Elderix.Routing.Workflow.Presentation.Properties.Resources;
    public class SetDeviceModeOfOperationDefinition : ActivityDefinition<SetDeviceModeOfOperationActivity>
    {
        /// <summary>
        /// Shared localizing converters that the context menu's display converters call with the
        /// current UI culture to label each PortState and device type value.
        /// </summary>
        private static RoutingCommonEnumConverter<PortState> localizedPortState = new RoutingCommonEnumConverter<PortState>();
        private static RoutingCommonEnumConverter<eSetDeviceModeOfOperationType> localizedModeOfOperationType = new RoutingCommonEnumConverter<eSetDeviceModeOfOperationType>();

        /// <summary>
        /// PropertyInfo lookups are resolved by nameof, so renaming an activity property changes
        /// these keys at compile time; the grid and config dictionaries below are keyed on these
        /// same instances.
        /// </summary>
        private static System.Reflection.PropertyInfo DeviceType = typeof(SetDeviceModeOfOperationActivity).GetProperty(nameof(SetDeviceModeOfOperationActivity.DeviceType));
        private static System.Reflection.PropertyInfo InputVariable = typeof(SetDeviceModeOfOperationActivity).GetProperty(nameof(SetDeviceModeOfOperationActivity.InputVariable));
        private static System.Reflection.PropertyInfo ModeOfOperation = typeof(SetDeviceModeOfOperationActivity).GetProperty(nameof(SetDeviceModeOfOperationActivity.ModeOfOperation));

        /// <summary>
        /// Default configuration for InputVariable: it opens the call-variable dialog and writes
        /// both InputVariable and InputVariableRefId, so the name and its reference id are set
        /// together.
        /// </summary>
        private static PropertyConfiguration SetDeviceModeOfOperationInputVariable = PropertyConfiguration.BuildDefaultConfiguration(InputVariable, mp =>
        {
            ActivityDefinitionHelper.OpenCallVariableSelectionDialog(mp, nameof(SetDeviceModeOfOperationActivity.InputVariable), nameof(SetDeviceModeOfOperationActivity.InputVariableRefId));
        });

        /// <summary>
        /// InputVariable uses a read-only text box, so it is set through the dialog configured
        /// above rather than typed in. DeviceType gets a template chosen per platform at edit time.
        /// </summary>
        private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>
        {
            { InputVariable, new ObjectEditorSettings(InputVariable, ActivityDefinitionHelper.EditorSource["ReadOnlyTextBox"] as DataTemplate) },
            { DeviceType, new ObjectEditorSettings(DeviceType, EditorTemplateFunc, IsVisibile) },
            { ModeOfOperation, new ObjectEditorSettings(ModeOfOperation, ActivityDefinitionHelper.EditorSource["SetModeOfOperation"] as DataTemplate) }
        };
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
            { InputVariable, new Dictionary<string, PropertyConfiguration>{ { PropertyConfiguration.DefaultConfigKey, SetDeviceModeOfOperationInputVariable } } }
        };

        /// <summary>
        /// Returns true for every context, so the DeviceType row is always shown; only its editor
        /// template changes with the platform.
        /// </summary>
        private static bool IsVisibile(EditingContext context)
        {
            return true;
        }

        /// <summary>
        /// Filters the DeviceType radio menu by platform. For example, on a non-iPhone platform
        /// Agent fails the first clause because of the platform, and fails the second because the
        /// Other list holds only VirtualAgent, so it is left out. On iPhone, Attendant, Station and
        /// Agent pass and VirtualAgent does not.
        /// </summary>
        private static bool IsIncluded(EditingContext context, eSetDeviceModeOfOperationType data)
        {
            var dataSource = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;

            return dataSource == PlatformType.Elderix_iPhone && new ModeOfOperationDeviceTypesElderix().GetValues().Contains(data)
                || dataSource != PlatformType.Elderix_iPhone && new ModeOfOperationDeviceTypesOther().GetValues().Contains(data);
        }

        /// <summary>
        /// Picks the DeviceType editor in step with IsIncluded: iPhone gets the SetDeviceType
        /// template and every other platform gets SetDeviceTypeOther.
        /// </summary>
        private static DataTemplate EditorTemplateFunc(EditingContext context)
        {
            var platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            if (platformType == PlatformType.Elderix_iPhone)
                return ActivityDefinitionHelper.EditorSource["SetDeviceType"] as DataTemplate;

            return ActivityDefinitionHelper.EditorSource["SetDeviceTypeOther"] as DataTemplate;
        }

        /// <summary>
        /// Hands back the same static dictionary on every call, so every definition instance shares
        /// one table.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                return mPropertyGridSettings;
            }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return mPropertyConfigSettings;
            }
        }

        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to the VB expression "MediaRecord", which is resolved by that
            // name when the workflow runs, not when it is created here.
            var setDeviceMode = new SetDeviceModeOfOperationActivity()
            {
                MediaRecord = new VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord")
            };

            ActivityDefinitionHelper.SetDisplayName(target, setDeviceMode);
            // Each new activity gets its own success and failure branches, labelled with the
            // localized branch names.
            setDeviceMode.SuccessBranch = BranchDefinition.SuccessBranch(target, setDeviceMode, WorkflowLocalizationHelper.Branches.Success);
            setDeviceMode.FailureBranch = BranchDefinition.FailureBranch(target, setDeviceMode, WorkflowLocalizationHelper.Branches.Failure);

            return setDeviceMode;
        }

        /// <summary>
        /// Shown only in IVR workflows. On DraleLio and iPhone it also needs a MessagingAndRouting or
        /// Ivr licence flag, and either flag alone is enough; other platforms skip the licence
        /// check.
        /// </summary>
        public override bool ShowInToolbox(EditingContext context)
        {
            var platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            var licenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);
            // IVR is the only workflow type listed, and all three return paths below test
            // membership in this array.
            var workflows = new[] { WorkflowType.IVR };


            // Example: a licence carrying only the MessagingAndRouting flag passes HasFlag, so on
            // DraleLio an IVR workflow shows the activity, while a licence with neither flag hides
            // it.
            if (platformType == PlatformType.Elderix_DraleLio)
                return workflows.Contains(workflowType) && (licenseType.HasFlag(IvrLicenseType.MessagingAndRouting) || licenseType.HasFlag(IvrLicenseType.Ivr));

            if (platformType == PlatformType.Elderix_iPhone)
                return workflows.Contains(workflowType) && (licenseType.HasFlag(IvrLicenseType.MessagingAndRouting) || licenseType.HasFlag(IvrLicenseType.Ivr));

            return workflows.Contains(workflowType);
        }

        public override List<IDynamicObject> GetActivityContextMenu(System.Activities.Presentation.Model.ModelItem target)
        {
            // Three menu entries are built: a radio list for ModeOfOperation over PortState
            // values, a radio list for DeviceType filtered through IsIncluded, and an item that
            // opens the same call-variable dialog the property grid uses.
            var list = new List<IDynamicObject>
            {
                new ModelPropertyRadioMenu<PortState>(nameof(SetDeviceModeOfOperationActivity.ModeOfOperation), new DisplayConverter<PortState>(mop => localizedPortState.Convert(mop, null, CultureInfo.CurrentUICulture)), false)
                {
                    Header = Resources.ModeOfOperation_DisplayName
                },
                new ModelPropertyRadioMenu<eSetDeviceModeOfOperationType>(nameof(SetDeviceModeOfOperationActivity.DeviceType), new DisplayConverter<eSetDeviceModeOfOperationType>(mop => localizedModeOfOperationType.Convert(mop, null, CultureInfo.CurrentUICulture)), IsIncluded)
                {
                    Header = WorkflowLocalizationHelper.Menu.DeviceType
                },
                new ModelPropertyMenuItem(nameof(SetDeviceModeOfOperationActivity.InputVariable), mp => ActivityDefinitionHelper.OpenCallVariableSelectionDialog(mp, nameof(SetDeviceModeOfOperationActivity.InputVariable), nameof(SetDeviceModeOfOperationActivity.InputVariableRefId)))
                {
                    Header = WorkflowLocalizationHelper.Menu.SelectInputVariable
                }
            };

            return list;
        }
    }

    /// <summary>
    /// Device types offered on the iPhone platform. Each call builds a new list, so callers can
    /// change the result without affecting later calls.
    /// </summary>
    public class ModeOfOperationDeviceTypesElderix
    {
        public List<eSetDeviceModeOfOperationType> GetValues()
        {
            return new List<eSetDeviceModeOfOperationType>
            {
                Elderix.Routing.Workflow.Common.eSetDeviceModeOfOperationType.Attendant,
                Elderix.Routing.Workflow.Common.eSetDeviceModeOfOperationType.Station,
                Elderix.Routing.Workflow.Common.eSetDeviceModeOfOperationType.Agent
            };
        }
    }

    /// <summary>
    /// Device types offered on every platform other than iPhone; this list holds a single value.
    /// </summary>
    public class ModeOfOperationDeviceTypesOther
    {
        public List<eSetDeviceModeOfOperationType> GetValues()
        {
            return new List<eSetDeviceModeOfOperationType>
            {
                Elderix.Routing.Workflow.Common.eSetDeviceModeOfOperationType.VirtualAgent
            };
        }
    }
}
