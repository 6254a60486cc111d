/*
 * Code-behind for a WPF window that edits a presence activity: whose presence (an employee or a
 * call variable), whether to read or update it, the target availability and the reason. The
 * constructor fills the state and action dropdowns from localized enum lookups and hooks both
 * reference selectors to callbacks that open a tabbed entity browser through
 * ShowEntitySelectionDialog. It then applies the initial values. Changes to the PresenceState and
 * PresenceAction dependency properties run static handlers that show or hide the reason and
 * variable controls, so the layout always follows the current action and state. OK and Cancel only
 * set DialogResult.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using CallVariable = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable;
using System.Windows.Media;
using System.Windows.Controls;
using Elderix.Routing.Workflow.Activities.EntityReferences;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace YourSiteExplorer.Dialogs.Ivr
{
    /// <summary>
    /// Interaction logic for PresenceActivityDialog.xaml
    /// </summary>
    public partial class PresenceActivityDialog : Window
    {
        public bool IsReadSelected { get; set; }
        /// <summary>
        /// Preselected when the employee browser opens, and returned unchanged if that browser is
        /// cancelled.
        /// </summary>
        public IEntityReference EmployeeEntityReference { get; set; }
        /// <summary>
        /// Preselected when the reason browser opens, and returned unchanged if that browser is
        /// cancelled.
        /// </summary>
        public IEntityReference ReasonEntityReference { get; set; }

        public PresenceAvailability PresenceState
        {
            get { return (PresenceAvailability)GetValue(PresenceStateProperty); }
            set { SetValue(PresenceStateProperty, value); }
        }

        public PresenceAction PresenceAction
        {
            get { return (PresenceAction)GetValue(PresenceActionProperty); }
            set { SetValue(PresenceActionProperty, value); }
        }

        /// <summary>
        /// The change callback fires only when the new value differs from the old one, so the
        /// constructor calls the handlers directly as well.
        /// </summary>
        public static DependencyProperty PresenceStateProperty
            = DependencyProperty.Register(
                "PresenceState",
                typeof(PresenceAvailability),
                typeof(PresenceActivityDialog),
                new PropertyMetadata(
                    (s, e) =>
                    {
                        if (s is PresenceActivityDialog dialog)
                        {
                            var selectedState = (PresenceAvailability)e.NewValue;
                            ReactToPresenceStateChange(dialog, selectedState);
                        }
                    }));

        /// <summary>
        /// Same pattern as PresenceStateProperty: each real change of action re-runs the visibility
        /// rules.
        /// </summary>
        public static DependencyProperty PresenceActionProperty
            = DependencyProperty.Register(
                "PresenceAction",
                typeof(PresenceAction),
                typeof(PresenceActivityDialog),
                new PropertyMetadata(
                    (s, e) =>
                    {
                        if (s is PresenceActivityDialog dialog)
                        {
                            var selectedAction = (PresenceAction)e.NewValue;
                            ReactToPresenceActionChange(dialog, selectedAction);
                        }
                    }));

        /// <summary>
        /// Any state change clears the selected reason, because the reason browser offers busy
        /// reasons only for Busy and DND codes only for DoNotDisturb. A reason picked under one
        /// state would not fit the other.
        /// </summary>
        private static void ReactToPresenceStateChange(PresenceActivityDialog dialog, PresenceAvailability state)
		{
            dialog.ReasonReferenceSelector.EntityReference = null;
            if (state == PresenceAvailability.Busy || state == PresenceAvailability.DoNotDisturb)
            {
                dialog.ReasonReferenceSelector.Visibility = Visibility.Visible;
                dialog.ReasonLabel.Visibility = Visibility.Visible;
			}
            else
            {
                dialog.ReasonReferenceSelector.Visibility = Visibility.Collapsed;
                dialog.ReasonLabel.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Read mode shows variable text fields in place of the state dropdown and reason selector,
        /// but keeps the reason label visible. Update mode applies the same Busy/DoNotDisturb rule
        /// as ReactToPresenceStateChange.
        /// </summary>
        private static void ReactToPresenceActionChange(PresenceActivityDialog dialog, PresenceAction action)
        {
            if (action == PresenceAction.Read)
            {
                dialog.StateVariableText.Visibility = Visibility.Visible;
                dialog.PresenceStateDropdown.Visibility = Visibility.Collapsed;
                dialog.ReasonVariableText.Visibility = Visibility.Visible;
                dialog.ReasonLabel.Visibility = Visibility.Visible;
                dialog.ReasonReferenceSelector.Visibility = Visibility.Collapsed;
            }
            else
            {
                dialog.StateVariableText.Visibility = Visibility.Collapsed;
                dialog.PresenceStateDropdown.Visibility = Visibility.Visible;
                dialog.ReasonVariableText.Visibility = Visibility.Collapsed;
                // The chained assignment gives the selector and the label the same visibility.
                dialog.ReasonReferenceSelector.Visibility = dialog.ReasonLabel.Visibility = dialog.PresenceState == PresenceAvailability.Busy
                || dialog.PresenceState == PresenceAvailability.DoNotDisturb ? Visibility.Visible : Visibility.Collapsed;
            }
        }

		public PresenceActivityDialog(IEntityReference employeeRef, IEntityReference reasonRef, PresenceAvailability state, PresenceAction action)
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this window's own properties.
            DataContext = this;

            var localeResource = jaltaRen.Framework.Common.Properties.Resources.ResourceManager;

            // Offline and Custom are removed from the state choices; the remaining keys and
            // localized names become the dropdown's items.
            PresenceStateDropdown.ItemsSource = new LocalizableEnumConverter<PresenceAvailability>(localeResource)
                .GetLocalizedLookup()
                .Where(kvp => kvp.Key != PresenceAvailability.Offline && kvp.Key != PresenceAvailability.Custom)
                .ToDictionary(s => s.Key, s => s.Value);

            PresenceActionDropdown.ItemsSource = new LocalizableEnumConverter<PresenceAction>(localeResource).GetLocalizedLookup();

            // The selectors call these when the user browses; each callback returns the reference
            // to store.
            EmployeeReferenceSelector.GetReference = GetEmployeeEntity;
            ReasonReferenceSelector.GetReference = GetReasonEntity;

            EmployeeEntityReference = employeeRef;
            ReasonEntityReference = reasonRef;
            // Assigning the properties may or may not fire the change callbacks, depending on
            // whether the values differ from the defaults. The handlers are therefore run
            // explicitly below so the layout is correct in every case.
            PresenceAction = action;
            PresenceState = state;

            ReactToPresenceStateChange(this, PresenceState);
            ReactToPresenceActionChange(this, PresenceAction);
            // The state handler has just cleared the reason selector, so the incoming reason is
            // restored only after both handlers have run.
            ReasonReferenceSelector.EntityReference = reasonRef;
            ReasonEntityReference = reasonRef;
		}

        /// <summary>
        /// Offers two tabs, employees and call variables, each listing the named property columns.
        /// Cancelling keeps the current reference. A selection is wrapped in a reference of the
        /// matching kind, keyed by the entity ID.
        /// </summary>
        private IEntityReference GetEmployeeEntity(System.Activities.Presentation.EditingContext context)
        {
            var displayLabels = new[] { Properties.Resources.Employee, Properties.Resources.CallVariable };
            var columnDescMap = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
            {
                {
                    new EmployeeCollection(),
                    new BrowseDualEntityCollectionDialogMember(new[]{
                        Employee.Properties.Reporting.Name,
                        Employee.Properties.Name.Name
                    }, typeof(Employee), Employee.New())
                },
                {
                    new CallVariableCollection(),
                    new BrowseDualEntityCollectionDialogMember(new[]{
                        CallVariable.Properties.Name.Name
                    }, typeof(CallVariable), CallVariable.New())
                }
            };

            var selectedEntity = ShowEntitySelectionDialog(EmployeeEntityReference, displayLabels, columnDescMap);
            if(selectedEntity == null)
            {
                return EmployeeEntityReference;
            }

            if(selectedEntity is CallVariable)
            {
                return new CallVariableReference(selectedEntity.ID);
            }
            if(selectedEntity is Employee)
            {
                return new EmployeeReference(selectedEntity.ID);
            }

            // Reached only if the browser returns an entity of neither offered type.
            return null;
        }

        /// <summary>
        /// Treats a reporting code as a system code when it parses as a negative integer. Example:
        /// "-3" gives true; "5" gives false; "abc" fails to parse and gives false.
        /// </summary>
        private static bool IsSystemReasonCode(string reasonCode)
        {
            var reasonCodeAsInt = -1;

            return int.TryParse(reasonCode, out reasonCodeAsInt) && reasonCodeAsInt < 0;
        }

        private IEntityReference GetReasonEntity(System.Activities.Presentation.EditingContext context)
        {
            // Reporting codes of all system busy reasons are gathered first. The NotIn criterion
            // below then leaves them out of the browsable busy reason list.
            var systemBusyReasonCodes = MakeBusyReasonCollection.GetAll()
                .Where(mbrc => IsSystemReasonCode(mbrc.Reporting))
                .Select(e => e.Reporting)
                .ToList();

            var busyReasonEntity = new KeyValuePair<IEntityCollection, BrowseDualEntityCollectionDialogMember>(
                new MakeBusyReasonCollection().Where(jaltaRen.Configuration.BusinessObjects.MakeBusyReason.Properties.Reporting, systemBusyReasonCodes, CriteriaOperator.NotIn, CombinationOperator.And),
                new BrowseDualEntityCollectionDialogMember(new[]{
                    jaltaRen.Configuration.BusinessObjects.MakeBusyReason.Properties.Reporting.Name,
                    jaltaRen.Configuration.BusinessObjects.MakeBusyReason.Properties.Name.Name
                }, typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), jaltaRen.Configuration.BusinessObjects.MakeBusyReason.New()));

            // The same exclusion of system codes, applied to DND reason codes.
            var systemDndReasonCodes = DNDReasonCodeCollection.GetAll()
                    .Where(dndrc => IsSystemReasonCode(dndrc.Reporting))
                    .Select(e => e.Reporting)
                    .ToList();

            var dndReasonEntity = new KeyValuePair<IEntityCollection, BrowseDualEntityCollectionDialogMember>(
                new DNDReasonCodeCollection().Where(DNDReasonCode.Properties.Reporting, systemDndReasonCodes, CriteriaOperator.NotIn, CombinationOperator.And),
                new BrowseDualEntityCollectionDialogMember(new[]{
                    DNDReasonCode.Properties.Reporting.Name,
                    DNDReasonCode.Properties.Name.Name
                }, typeof(DNDReasonCode), DNDReasonCode.New()));

            var callVariableEntity = new KeyValuePair<IEntityCollection, BrowseDualEntityCollectionDialogMember>(
                new CallVariableCollection(),
                new BrowseDualEntityCollectionDialogMember(new[]{
                    CallVariable.Properties.Name.Name
                }, typeof(CallVariable), CallVariable.New()));

            // The call variable tab is always last. A reason tab matching the current state is
            // inserted in front of it, and the map entries are added in the same order as the
            // titles.
            var displayLabels = new List<string>{ Properties.Resources.CallVariable };
            var columnDescMap = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>();
            // Example: with DoNotDisturb the titles become DND reason code, then call variable,
            // and the map holds the filtered DND collection followed by the call variables.
            if (PresenceState == PresenceAvailability.Busy)
            {
                displayLabels.Insert(0, Properties.Resources.MakeBusyReason);
                columnDescMap.Add(busyReasonEntity.Key, busyReasonEntity.Value);
                columnDescMap.Add(callVariableEntity.Key, callVariableEntity.Value);
            }
            else if (PresenceState == PresenceAvailability.DoNotDisturb)
            {
                displayLabels.Insert(0, Properties.Resources.DNDReasonCode);
                columnDescMap.Add(dndReasonEntity.Key, dndReasonEntity.Value);
                columnDescMap.Add(callVariableEntity.Key, callVariableEntity.Value);
            }


            // Cancelling keeps the existing reason reference; otherwise the record's type decides
            // which reference kind wraps its ID.
            var selectedEntity = ShowEntitySelectionDialog(ReasonEntityReference, displayLabels.ToArray(), columnDescMap);
            if (selectedEntity == null)
            {
                return ReasonEntityReference;
            }

            if (selectedEntity is CallVariable)
            {
                return new CallVariableReference(selectedEntity.ID);
            }
            if (selectedEntity is MakeBusyReason)
            {
                return new BusyReasonReference(selectedEntity.ID);
            }
            if (selectedEntity is DNDReasonCode)
            {
                return new DndReasonReference(selectedEntity.ID);
            }

            // Reached only if the selected record is none of the three offered types.
            return null;

        }

        /// <summary>
        /// A null current reference becomes Guid.Empty as the preselection. The browser is a modal
        /// Windows Forms dialog of fixed size, disposed on exit. It returns the chosen record on OK
        /// and null otherwise.
        /// </summary>
        private static IEntity ShowEntitySelectionDialog(IEntityReference selectedValue, string[] tabTitles, Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> columnDescMap)
        {
            var preSelectedValue = Guid.Empty;
            if(selectedValue != null)
            {
                preSelectedValue = selectedValue.Reference;
            }

            using (var entitySelectDialog = new BrowseDualEntityCollectionDialog(Properties.Resources.SelectDeviceTitle, tabTitles, columnDescMap, preSelectedValue))
            {
                entitySelectDialog.Size = new System.Drawing.Size(715, 600);
                return (entitySelectDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    ? entitySelectDialog.GetSelectedRecord()
                    : null;
            }
        }

        private void Ok_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and hands that
            // value back to the caller.
            this.DialogResult = true;
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Reports cancellation; the caller receives false.
            this.DialogResult = false;
        }
    }
}
