/*
 * Shows an employee's availability codes in a sidebar popover, either make busy reasons or do not
 * disturb reasons depending on T, and lets the agent apply or remove one. The codes are copied
 * from the employee assistant's matching collection into AvailabilityCodes and kept in step
 * through its collection-change events, with edits done under a lock that WPF shares. A filtered,
 * sorted view of that list drives the UI. The employee's current reason code becomes both the
 * original and the selected item, and Apply stays disabled until the selection differs from it.
 * Employee load and unload notifications from the extension host rebuild or clear the list, and
 * OnDispose detaches every subscription.
 */
using Ignite.Extensibility;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using static jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Collections.Specialized;
using System.Threading.Tasks;
using AgentControlExtension.Models;
using Extensibility = Ignite.Extensibility;

namespace AgentControlExtension.ViewModels
{
    internal partial class AvailabilityViewModel<T> : ViewModelBase, IEnterpriseStatusObserver, ISidebarPopoverContent where T : class, IReportingEntity
    {
        # region Public Events
        /// <summary>
        /// Raised with this instance by Apply, Cancel and Remove so the host can close the popover.
        /// </summary>
        public event Action<ISidebarPopoverContent> DismissPopoverContent;
        # endregion

        # region Private Fields
        /// <summary>
        /// Built lazily by Actions and holds only ClearAction.
        /// </summary>
        private List<IContentAction> mActions;

        /// <summary>
        /// Shared with WPF through EnableCollectionSynchronization, and taken by the
        /// collection-change handler while it edits AvailabilityCodes, so edits from other threads
        /// and the bound view use the same lock.
        /// </summary>
        readonly object mCodesLock = new object();

        private readonly IRealtimeServer mRealtimeServer;
        private readonly IExtensionHost mExtensionHost;
        private AvailabilityCodeDisplayItem mSelectedItem;
        /// <summary>
        /// Cache for IsMakeBusyView, which stays null until the first read.
        /// </summary>
        private bool? mIsMakeBusyView;
        /// <summary>
        /// Queue found by TimeInState for the reseize countdown. It is set back to null whenever
        /// the reseize case does not apply, so the next read searches again.
        /// </summary>
        private QueueBase mReseizeQueue;
        private bool mIsChangingStateAllowed;
        /// <summary>
        /// The assistant collection that is currently subscribed. It is kept so the handler can be
        /// detached on reload, unload or dispose.
        /// </summary>
        private INotifyCollectionChanged mCodesSource;
        /// <summary>
        /// TimeInState is computed on each read and has no setter that raises a change, so it is
        /// reported through GetAutoUpdatePropertyNames.
        /// </summary>
        private static readonly List<string> mAutoUpdatePropertyNames = new List<string> { "TimeInState" };

        # endregion

        # region Public Properties

        /// <summary>
        /// Shared handler for the three command items built in the constructor. The action's Key
        /// selects Apply, Cancel or Remove, and any other key does nothing.
        /// </summary>
        private void ExecutePopoverAction(IContentAction action)
        {
            if (action.Key == ActionName.Apply)
            {
                Apply();
            }
            else if (action.Key == ActionName.Cancel)
            {
                Cancel();
            }
            else if (action.Key == ActionName.Remove)
            {
                Remove();
            }
        }

        public IFeature Feature => Extension.Instance.Feature;

        # region IEnterpriseStatusObserver

        public bool? IsMakeBusyView
        {
            get
            {
                if (mIsMakeBusyView != null) return mIsMakeBusyView;
                // The type test runs once and the assignment's value is returned. It is true only
                // when T is MakeBusyReason.
                return mIsMakeBusyView = typeof(T) == typeof(MakeBusyReason);
            }

        }
        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        # endregion

        # region Dispatched

        public ObservableCollection<AvailabilityCodeDisplayItem> AvailabilityCodes { get; private set; }

        public AvailabilityCodeDisplayItem OriginalAvailabilityCode { get; protected set; }

        public bool AllowMultipleSelection => false;

        public bool IsHelpRequestPopOver => false;

        public bool IsAccountsCodePopOver => false;

        public ICollectionView ContentView { get; private set; }

        /// <summary>
        /// Empty when nothing is selected.
        /// </summary>
        public string SelectedItemTitle => ((SelectedItem as AvailabilityCodeDisplayItem)?.Name ?? "");

        public bool AllowChangingState
        {
            get { return mIsChangingStateAllowed; }
            set { SetPropertyValue(value, ref mIsChangingStateAllowed); }
        }

        /// <summary>
        /// For the make busy code whose Reporting is "-2", returns the time left on the reseize
        /// timer of the agent's ACD call queue. In every other case it returns the employee's time
        /// in state.
        /// </summary>
        public TimeSpan TimeInState
        {
            get
            {
                // check if its a make busy code
                if (SelectedItem is AvailabilityCodeDisplayItem item && item.Entity is MakeBusyReason && item.Entity.Reporting == "-2")
                {
                    // See if there is a reseize queue
                    if (mReseizeQueue != null) return GetReseizeTime(mReseizeQueue.ReseizeTimerValue, EmployeeAssistant.EmployeeStateDuration);

                    // The ACD call agent state supplies the QueueId that identifies the reseize
                    // queue.
                    var state = EmployeeAssistant.AgentStates
                        .Query<AgentState>(a =>
                            a.FirstOrDefault(s => s.AgentMediaServerType == jaltaRen.Lookup.NodeTypes.ACDCall));

                    if (state != null)
                    {
                        mReseizeQueue = EmployeeAssistant.Queues
                            .Query(q => q.FirstOrDefault(e => e.ID == state.QueueId));

                        if (mReseizeQueue != null) return GetReseizeTime(mReseizeQueue.ReseizeTimerValue, EmployeeAssistant.EmployeeStateDuration);
                    }
                }

                // Reached when the selection is not the "-2" make busy code or no queue was found.
                mReseizeQueue = null;

                // Zero when no employee is loaded.
                return EmployeeAssistant?.EmployeeStateDuration ?? TimeSpan.Zero;
            }
        }

        # endregion

        # region IContentModel

        public object Items => AvailabilityCodes;

        # endregion

        # region IContentLabelModel

        public string Title { get; set; }

        public Geometry Glyph { get; set; }
        
        # endregion

        # region ISidebarPopoverContent

        public IContentAction ApplyAction { get; private set; }

        public IContentAction ClearAction { get; private set; }

        public IContentAction CancelAction { get; private set; }

        public string PopoverInformation { get; set; }

        public bool ContentHasChanged => false;

        # region ISelectionModel

        public object SelectedItem
        {
            get { return mSelectedItem; }
            set
            {
                // Any value that is not a display item is stored as null. SelectedItemTitle is
                // notified as well because it is derived from the selection.
                SetPropertyValue(value as AvailabilityCodeDisplayItem, ref mSelectedItem, "SelectedItem", "SelectedItemTitle");

                if (ApplyAction != null)
                {
                    // Compares by reference with the original, so selecting the current code again
                    // disables Apply.
                    ApplyAction.Enabled = mSelectedItem != OriginalAvailabilityCode;
                }
            }
        }

        /// <summary>
        /// Apply and Cancel are exposed through their own properties, so only the clear action is
        /// listed here.
        /// </summary>
        public List<IContentAction> Actions => mActions ?? (mActions = new List<IContentAction> { ClearAction });

        #endregion
        #endregion

        #endregion

        #region ctor

        public AvailabilityViewModel(IRealtimeServer realtimeServer, IExtensionHost extensionHost, IEmployeeAssistant employeeAssistant)
            : base(false)
        {
            mRealtimeServer = realtimeServer;
            mExtensionHost = extensionHost;
            AvailabilityCodes = new ObservableCollection<AvailabilityCodeDisplayItem>();
            // Lets WPF bind to AvailabilityCodes while it is changed from another thread, provided
            // the change holds mCodesLock.
            BindingOperations.EnableCollectionSynchronization(AvailabilityCodes, mCodesLock);
            ContentView = CollectionViewSource.GetDefaultView(AvailabilityCodes);
            // Hides codes whose SelectionKey parses to a negative number. For example, "-1" is
            // hidden and "3" is shown. An unparsable key leaves resultValue at 0, so that item
            // stays visible.
            ContentView.Filter = item => {
                int.TryParse((item as AvailabilityCodeDisplayItem).SelectionKey, out int resultValue);

                return resultValue >= 0;
            };

            // Orders the view by the display item's ReportingInt property.
            ContentView.SortDescriptions.Add(new SortDescription("ReportingInt", ListSortDirection.Ascending));

            // Registers for the employee load and unload callbacks below.
            mExtensionHost.AddObserver(this);

            var apply = new AgentControlExtension.Models.AgentCommandItem(ActionName.Apply, ExecutePopoverAction)
            {
                Title = AgentControlExtension.Properties.Resources.Apply
            };

            ApplyAction = apply;

            var cancel = new AgentControlExtension.Models.AgentCommandItem(ActionName.Cancel, ExecutePopoverAction)
            {
                Title = AgentControlExtension.Properties.Resources.Cancel
            };

            CancelAction = cancel;

            // The remove command starts hidden. UpdateClearActionButton shows it, with a title,
            // once an original code exists.
            var clear = new AgentControlExtension.Models.AgentCommandItem(ActionName.Remove, ExecutePopoverAction)
            {
                Visible = false,
            };

            ClearAction = clear;

            UpdateClearActionButton();

            // Both values are still null here, so Apply starts disabled.
            ApplyAction.Enabled = SelectedItem != OriginalAvailabilityCode;

            EmployeeAssistant = employeeAssistant;

            // Returns at once without an employee. The list is then filled when
            // OnApplicationLoadedEmployee supplies one.
            InitializeAvailability();

            if (EmployeeAssistant != null) AllowChangingState = IsChangingStateAllowed();

            OnPropertyChanged(nameof(SelectedItemTitle));
        }

        #endregion

        #region Overrides of BindableProperty

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return mAutoUpdatePropertyNames;
        }

        #endregion

        # region Public Methods

        /// <summary>
        /// Selecting an item applies it at once, with no separate Apply click. Anything that is not
        /// a display item is ignored.
        /// </summary>
        public void SelectItem(object itemData)
        {
            // Perform command
            if (itemData != null && itemData is AvailabilityCodeDisplayItem codeDisplayItem)
            {
                SelectedItem = itemData;
                Apply();
            }
        }

        public void Apply()
        {
            if (SelectedItem is AvailabilityCodeDisplayItem codeDisplayItem)
            {
                codeDisplayItem.ApplyChange();
            }

            // The popover closes even when nothing is selected.
            DismissPopoverContent?.Invoke(this);
        }

        public void Cancel()
        {
            DismissPopoverContent?.Invoke(this);
        }

        /// <summary>
        /// The Remove action: takes the employee's current code off every agent (make busy or do not
        /// disturb, as the code is), then closes the popover.
        /// </summary>
        public void Remove()
        {
            // Acts on the employee's current code, which is the original, not on the selection.
            var entity = OriginalAvailabilityCode?.Entity;
            if (entity is MakeBusyReason)
            {
                EmployeeAssistant.Agents.ToSafeList().ForEach(agent => mRealtimeServer.RemoveAgentMakeBusy(agent.ID));
            }
            else if (entity is DNDReasonCode)
            {
                EmployeeAssistant.Agents.ToSafeList().ForEach(agent => mRealtimeServer.RemoveAgentDoNotDisturb(agent.ID));
            }

            DismissPopoverContent?.Invoke(this);
        }
        
        # endregion
        
        #region Overrides of ViewModelBase

        protected override void OnDispose()
        {
            base.OnDispose();
            mExtensionHost.RemoveObserver(this);
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
            }
            if (mCodesSource != null)
            {
                mCodesSource.CollectionChanged -= OnAvailabilityCollectionChanged;
                mCodesSource = null;
            }
            // Going through the setter also refreshes ApplyAction.Enabled.
            SelectedItem = null;
        }

        #endregion

        # region Private Methods

        private void InitializeAvailability()
        {
            if (EmployeeAssistant == null) return;

            // Clears the list first so that a reload does not add each code twice.
            ResetAvailability();

            INotifyCollectionChanged elCollecttion;
            IEnumerable<IReportingEntity> codes;
            // Uses MakeBusyCodes when T is MakeBusyReason and otherwise uses DoNotDisturbCodes.
            // The live collection is subscribed, and a ToSafeList copy seeds the list.
            if (IsMakeBusyView != null)
            {
                if (IsMakeBusyView.Value)
                {
                    elCollecttion = EmployeeAssistant.MakeBusyCodes;
                    codes = EmployeeAssistant.MakeBusyCodes.ToSafeList();
                }
                else
                {
                    elCollecttion = EmployeeAssistant.DoNotDisturbCodes;
                    codes = EmployeeAssistant.DoNotDisturbCodes.ToSafeList();
                }
            }
            else
            {
                elCollecttion = EmployeeAssistant.DoNotDisturbCodes;
                codes = EmployeeAssistant.DoNotDisturbCodes.ToSafeList();
            }
            
            if (mCodesSource != null)
            {
                mCodesSource.CollectionChanged -= OnAvailabilityCollectionChanged;
            }

            mCodesSource = elCollecttion;

            if (elCollecttion != null)
            {
                // The earlier subscription is removed above, so each reload keeps one subscription.
                elCollecttion.CollectionChanged += OnAvailabilityCollectionChanged;
            }

            if (codes != null)
            {
                codes
                    .Select(item => new AvailabilityCodeDisplayItem(item, mRealtimeServer, EmployeeAssistant))
                    .ToList().ForEach(AvailabilityCodes.Add);
            }

            // The current code is recorded as the original before it is chosen. That is what
            // lets Apply stay disabled until the agent picks something else.
            var currentCode = SelectCurrentEmployeeAvailabilityCode() as AvailabilityCodeDisplayItem;

            OriginalAvailabilityCode = currentCode;

            SelectedItem = currentCode;

            UpdateClearActionButton();

            // Removing before adding leaves exactly one handler, however many times this runs.
            EmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
            EmployeeAssistant.PropertyChanged += OnEmployeePropertyChanged;

            OnPropertyChanged(nameof(AvailabilityCodes));
        }

        /// <summary>
        /// Mirrors source changes. Remove and Replace drop the display items whose Reporting
        /// matches an old item, Add and Replace append wrappers for new items, and Reset clears the
        /// list without refilling it. Any other action changes nothing.
        /// </summary>
        private void OnAvailabilityCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Remove || args.Action == NotifyCollectionChangedAction.Replace)
            {
                lock (mCodesLock)
                {
                    args.OldItems.OfType<IReportingEntity>().ToList()
                        .ForEach(item => AvailabilityCodes.Remove(AvailabilityCodes.FirstOrDefault(codeDisplayItem => codeDisplayItem.Reporting == item.Reporting)));
                }
            }

            if (args.Action == NotifyCollectionChangedAction.Add || args.Action == NotifyCollectionChangedAction.Replace)
            {
                lock (mCodesLock)
                {
                    args.NewItems.OfType<IReportingEntity>().ToList()
                        .ForEach(item => AvailabilityCodes.Add(new AvailabilityCodeDisplayItem(item, mRealtimeServer, EmployeeAssistant)));
                }
            }

            if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                lock (mCodesLock)
                {
                    ResetAvailability();
                }
            }
        }

        private void ResetAvailability()
        {
            AvailabilityCodes?.Clear();
            SelectedItem = null;
            OriginalAvailabilityCode = null;

            UpdateClearActionButton();
        }

        /// <summary>
        /// A new reason code reselects the matching item. A state change only refreshes the remove
        /// button. OriginalAvailabilityCode is not updated here, so the button keeps the name
        /// recorded at the last load.
        /// </summary>
        private void OnEmployeePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AvailabilityReasonCode" || e.PropertyName == "EmployeeState")
            {
                if (e.PropertyName == "AvailabilityReasonCode")
                {
                    SelectedItem = SelectCurrentEmployeeAvailabilityCode();
                }

                UpdateClearActionButton();
            }
        }

        /// <summary>
        /// Matches on Name and Reporting, and the employee's code must also be of this view's kind.
        /// If no match is found and Reporting is "-1", a new wrapper outside the list is returned.
        /// A make busy match whose Reporting parses below -2, such as "-3", gives null. A match
        /// whose Reporting is unparsable counts as 0 and is kept.
        /// </summary>
        private object SelectCurrentEmployeeAvailabilityCode()
        {
            if (EmployeeAssistant.AvailabilityReasonCode == null) return null;

            var item = AvailabilityCodes.FirstOrDefault(code => code.Name == EmployeeAssistant.AvailabilityReasonCode.Name
                && code.Reporting == EmployeeAssistant.AvailabilityReasonCode.Reporting
                && DoesCodeMatchModelType(EmployeeAssistant.AvailabilityReasonCode));
            if (item == null)
            {
                if (EmployeeAssistant.AvailabilityReasonCode.Reporting == "-1")
                {
                    item = new AvailabilityCodeDisplayItem(EmployeeAssistant.AvailabilityReasonCode, mRealtimeServer, EmployeeAssistant);
                }
            }
            else
            {
                int.TryParse(item.Reporting, out int val);
                if (item.Entity is MakeBusyReason && val < -2) return null;
            }

            return item;
        }

        /// <summary>
        /// True only for a MakeBusyReason in the make busy view or a DNDReasonCode in the other
        /// view. Null input gives false.
        /// </summary>
        private bool DoesCodeMatchModelType(IReportingEntity reportingEntity)
        {
            if (reportingEntity == null) return false;

            if (IsMakeBusyView != null)
            {
                if (reportingEntity is MakeBusyReason && IsMakeBusyView.Value)
                {
                    return true;
                }
                if (reportingEntity is DNDReasonCode && !IsMakeBusyView.Value)
                {
                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Sends one command per agent and does not wait for the returned tasks.
        /// </summary>
        private void RemoveUnavailability(Func<Guid, Task<CommandResult>> removeUnavailability)
        {
            var agents = EmployeeAssistant.Agents.ToSafeList();

            agents.ForEach(agent => removeUnavailability(agent.ID));
        }

        private void UpdateClearActionButton()
        {
            if (OriginalAvailabilityCode != null)
            {
                // The title reads as the Remove resource, a colon, then the code name.
                ClearAction.Title = $"{AgentControlExtension.Properties.Resources.Remove}: {OriginalAvailabilityCode.Name}";
                ClearAction.Visible = true;
            }
            else
            {
                ClearAction.Visible = false;
            }
        }

        /// <summary>
        /// A zero reseize timer means the time in state is shown instead. Otherwise the result is
        /// the time left, floored at zero. For example, 60s minus 45s gives 15s, and 60s minus 70s
        /// gives zero.
        /// </summary>
        private static TimeSpan GetReseizeTime(TimeSpan reseizeTime, TimeSpan timeInState)
        {
            if (reseizeTime == TimeSpan.Zero) return timeInState;

            var val = reseizeTime - timeInState;

            return val < TimeSpan.Zero ? TimeSpan.Zero : val;
        }

        private bool IsChangingStateAllowed()
        {
            var currentPrincipal = Authentication.Instance.CurrentPrincipal;

            // Writes the operation into the shared current principal's AuthorizationParameters
            // before checking access, so the check applies to that operation.
            currentPrincipal.AuthorizationParameters["operation"] = "uuid://OPERATION/devicecontrolcurrentuser";

            // False when the principal has no profile.
            return currentPrincipal.Profile != null && currentPrincipal.CheckAccess(new RuleParameters(true));
        }
        
        #endregion

        # region Enterprise Observer methods

        /// <summary>
        /// Sign-in, sign-out and enterprise-load notifications need no action here.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
        }

        /// <summary>
        /// Detaches the old employee, switches to the new one, rebuilds the list and checks the
        /// permission again. InitializeAvailability also moves the collection subscription.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
            }

            EmployeeAssistant = assistant;

            InitializeAvailability();

            AllowChangingState = IsChangingStateAllowed();
        }

        /// <summary>
        /// Detaches both subscriptions and empties the list. EmployeeAssistant and
        /// AllowChangingState keep their values.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
            }

            if (mCodesSource != null)
            {
                mCodesSource.CollectionChanged -= OnAvailabilityCollectionChanged;
                mCodesSource = null;
            }

            ResetAvailability();
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
        }
        # endregion
    }
}
