/*
 * Defines how the presence activity is built, when it is offered in the toolbox, and how it is
 * configured through a dialog. Create binds MediaRecord, sets the display name and adds success
 * and failure branches. GetActivityContextMenu returns a single Configure item. Its handler reads
 * employee, reason, state and action from the activity's model item and turns stored GUID strings
 * into typed references using the LookUpManager lists. It then opens PresenceActivityDialog, and
 * on confirmation SetActivityPropertiesFromDialogResult writes the dialog's values back. The four
 * name constants are the keys both steps use to find the model properties.
 */
namespace YourSiteExplorer.Workflow.Definitions.Composite
{
    using Csla;
    using System;
    using System.Activities;
    using System.Activities.Presentation;
    using System.Activities.Presentation.Model;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using Microsoft.VisualBasic.Activities;
    using Elderix.Routing.Workflow.Activities.EntityReferences;
    using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using Elderix.Routing.Workflow.Activities.Interfaces;
    using Elderix.Routing.Workflow.Common.Media;
    using Elderix.Routing.Workflow.Presentation;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
    using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
    using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
    using YourSiteExplorer.Dialogs.Ivr;
    using YourSiteExplorer.Workflow.Definitions.Branches;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

    public class PresenceActivityDefinition : ActivityDefinition<PresenceActivity>
    {
        /// <summary>
        /// Property names on the activity model item, used as keys into Parent.Properties when
        /// reading and writing.
        /// </summary>
        const string mEmployeeReferenceField = "EmployeeReference";

        const string mReasonReferenceField = "PresenceReason";

        const string mPresenceStateField = "PresenceState";

        const string mPresenceActionField = "PresenceAction";

        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get
            {
                // A new empty dictionary is returned on each get, so entries added to the returned
                // map are not kept between calls.
                return new Dictionary<PropertyInfo, ObjectEditorSettings>();
            }
        }

        public override IDictionary<PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>> PropertyConfigSettings
        {
            get
            {
                return new Dictionary<PropertyInfo, IDictionary<string, Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.PropertyConfiguration>>();
            }
        }

        public override Activity Create(DependencyObject target)
        {
            var presenceActivity = new PresenceActivity
            {
                MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord")
            };

            PresenceActivity activityModel = presenceActivity;

            // Set display name
            ActivityDefinitionHelper.SetDisplayName(target, activityModel);

            // Creating branches
            activityModel.SuccessBranch = BranchDefinition.SuccessBranch(
                target, activityModel, WorkflowLocalizationHelper.Branches.Success);

            activityModel.FailureBranch = BranchDefinition.FailureBranch(
                target, activityModel, WorkflowLocalizationHelper.Branches.Failure);

            return activityModel;
        }

        public override bool ShowInToolbox(EditingContext context)
        {
            var platform = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
            var workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;

            var licenseInformation = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
            IvrLicenseType licenseType = ActivityDefinitionHelper.GetLicenseType(licenseInformation);

            // Telephony, Email, Chat and SMS share one rule: the activity is shown unless the
            // license has the Standalone flag. SIP applies the same rule but is always hidden in
            // SipConfigurationWorkflow. Any other platform returns false. For example, SIP with a
            // Normal workflow and no Standalone flag gives true.
            switch (platform)
            {
                case PlatformType.Telephony:
                    return !licenseType.HasFlag(IvrLicenseType.Standalone);
                case PlatformType.SIP:
                    if (workflowType == WorkflowType.SipConfigurationWorkflow)
                    {
                        return false;
                    }

                    return !licenseType.HasFlag(IvrLicenseType.Standalone);
                case PlatformType.Email:
                case PlatformType.Chat:
                case PlatformType.SMS:
                    return !licenseType.HasFlag(IvrLicenseType.Standalone);
            }

            return false;
        }

        public override List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            var ContextMenus = new List<IDynamicObject>();
            // The menu item is tied to the EmployeeReference property. Its handler receives that
            // property as mp, whose Parent is the whole activity model item.
            var presenceActivityMenu = new ModelPropertyMenuItem(
                mEmployeeReferenceField,
                mp =>
                {
                    var presenceState = (PresenceAvailability)mp.Parent.Properties[mPresenceStateField].Value.GetCurrentValue();

                    // The dialog is given Available in place of AvailableOrGone, and the result of
                    // this mapping is also what the reason lookup below switches on.
                    if (presenceState == PresenceAvailability.AvailableOrGone)
                    {
                        presenceState = PresenceAvailability.Available;
                    }

                    var presenceAction = (PresenceAction)mp.Parent.Properties[mPresenceActionField].Value.GetCurrentValue();

                    IEntityReference employeeEntityReference = null;

                    // Only a non-null value whose string form parses as a Guid produces a
                    // reference; otherwise the dialog gets a null employee.
                    if (mp.Parent.Properties[mEmployeeReferenceField].Value is { } presenceActivityEmployeeReferenceValue
                        && Guid.TryParse(presenceActivityEmployeeReferenceValue.ToString(), out Guid employeeGuid))
                    {
                        // A GUID that matches an entry in EmployeeAll becomes an
                        // EmployeeReference. Any other GUID is treated as a CallVariableReference
                        // with the same value.
                        employeeEntityReference = LookUpManager.EmployeeAll.FirstOrDefault(employee => employee.ID == employeeGuid) is { }
                            ? (IEntityReference)new EmployeeReference(employeeGuid)
                            : new CallVariableReference(employeeGuid);
                    }

                    IEntityReference reasonEntityReference = null;

                    if (mp.Parent.Properties[mReasonReferenceField].Value is { } presenceActivityReasonReferenceValue
                        && Guid.TryParse(presenceActivityReasonReferenceValue.ToString(), out Guid reasonGuid))
                    {
                        // A typed reason is produced only for Busy, checked against
                        // MakeBusyCodeAll, and for DoNotDisturb, checked against DNDReasonCodeAll.
                        switch (presenceState)
                        {
                            case PresenceAvailability.Busy:
                                if (LookUpManager.MakeBusyCodeAll.FirstOrDefault(busyReason => busyReason.ID == reasonGuid) is { })
                                {
                                    reasonEntityReference = new BusyReasonReference(reasonGuid);
                                }

                                break;
                            case PresenceAvailability.DoNotDisturb:
                                if (LookUpManager.DNDReasonCodeAll.FirstOrDefault(dndReason => dndReason.ID == reasonGuid) is { })
                                {
                                    reasonEntityReference = new DndReasonReference(reasonGuid);
                                }

                                break;
                        }

                        // Any parsed GUID that was not resolved above, including a GUID stored
                        // under any other state, falls back to a CallVariableReference.
                        reasonEntityReference ??= new CallVariableReference(reasonGuid);
                    }

                    var presenceActivityDialog = new PresenceActivityDialog(employeeEntityReference, reasonEntityReference, presenceState, presenceAction);

                    // ShowDialog returns a nullable bool. Only true writes the dialog's values
                    // back; false or null leaves the model unchanged.
                    if (presenceActivityDialog.ShowDialog() is { } result
                        && result)
                    {
                        SetActivityPropertiesFromDialogResult(mp, presenceActivityDialog);
                    }
                })
            {
                Header = WorkflowLocalizationHelper.Configure
            };

            ContextMenus.Add(presenceActivityMenu);
            return ContextMenus;
        }

        static void SetActivityPropertiesFromDialogResult(ModelProperty activityModelProperty, PresenceActivityDialog presenceActivityDialog)
        {
            // All of the writes below go through one edit scope opened on the model item, so they
            // are grouped as one edit.
            using (var editScope = activityModelProperty.Parent.BeginEdit())
            {
                // The employee and the action are written on every confirmation, whatever action
                // was chosen.
                activityModelProperty.Parent.Properties[mEmployeeReferenceField].SetValue(
                    presenceActivityDialog.EmployeeEntityReference.Reference.ToString());

                activityModelProperty.Parent.Properties[mPresenceActionField].SetValue(
                    presenceActivityDialog.PresenceAction);

                // With SetToUseCurrentSettings, state and reason are both reset to default, so the
                // activity holds no explicit state or reason.
                if (presenceActivityDialog.PresenceAction == PresenceAction.SetToUseCurrentSettings)
                {
                    activityModelProperty.Parent.Properties[mPresenceStateField].SetValue(default);
                    activityModelProperty.Parent.Properties[mReasonReferenceField].SetValue(default);
                }
                else
                {
                    activityModelProperty.Parent.Properties[mPresenceStateField].SetValue(
                        presenceActivityDialog.PresenceState);

                    // A reason is written only for Busy and DND; for other states the previous
                    // reason value is cleared.
                    if (presenceActivityDialog.PresenceState == PresenceAvailability.Busy
                        || presenceActivityDialog.PresenceState == PresenceAvailability.DoNotDisturb)
                    {
                        activityModelProperty.Parent.Properties[mReasonReferenceField].SetValue(
                            presenceActivityDialog.ReasonEntityReference.Reference.ToString());
                    }
                    else
                    {
                        activityModelProperty.Parent.Properties[mReasonReferenceField].SetValue(default);
                    }
                }

                // Completes the scope; this line runs only if every SetValue before it succeeded.
                editScope.Complete();
            }
        }
    }
}
