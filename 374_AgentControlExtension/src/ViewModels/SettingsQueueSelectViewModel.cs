/*
 * Backs the queue-selection settings panel, where the agent picks unified groups, reporting groups
 * and individual queues, capped at a configured maximum. Three observable collections of item view
 * models are each wrapped in a sortable, filterable collection view that lists checked items
 * first. InitializeQueueSelection builds the collections from source queue lists and the stored
 * profile selection, and attaches change handlers. From then on, every IsChecked change keeps
 * SelectedQueues current and re-runs the enable/disable rules. UpdateProfile writes the checked
 * IDs back to profile data, and UpdateFolders saves them and asks the multimedia dashboard to
 * refresh its folders.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using AgentControlExtension.Properties;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.ViewModels;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System;

namespace AgentControlExtension.ViewModels
{
    internal class SettingsQueueSelectViewModel : ViewModelBase
    {
        #region Variables
        /// <summary>
        /// All three expanders start collapsed; the accordion handlers toggle these flags and copy
        /// them onto each item's IsVisible.
        /// </summary>
        private bool mIsUnifiedExpanded = false;
        private bool mIsReportingExpanded = false;
        private bool mIsIndividualExpanded = false;
        /// <summary>
        /// Always held lowercased, and empty rather than whitespace once it has been set; null
        /// until the first assignment.
        /// </summary>
        private string mSettingsSearchTerm;

        /// <summary>
        /// Running count of selected queues: a checked group adds its QueueMembersCount, and a
        /// checked individual queue adds one.
        /// </summary>
        private int mSelectedQueues;
        /// <summary>
        /// Counts the shown individual queues plus the members of every unified and reporting
        /// group, so a queue can be counted more than once.
        /// </summary>
        private int mTotalQueues;
        #endregion

        #region Properties

        #region Original Queue Banks to use as reference to build other settings queues
        /// <summary>
        /// Source lists kept from InitializeQueueSelection so the Initialize* methods can rebuild
        /// the collections; the individual list is also handed to each group view model.
        /// </summary>
        private IObservableCollection<QueueBase> IndividualQueuesOriginal;
        private IObservableCollection<QueueGroup> UnifiedQueuesOriginal;
        private IObservableCollection<QueueGroup> ReportingQueuesOriginal;
        #endregion

        #region Queue Collections

        /// <summary>
        /// The collection holds the items and the ICollectionView over it does sorting and
        /// filtering, so bindings should use the view.
        /// </summary>
        public ObservableCollection<SettingsQueueGroupViewModel> UnifiedQueuesCollection { get; set; }
        public ICollectionView UnifiedQueues { get; set; }

        public ObservableCollection<SettingsQueueGroupViewModel> ReportingQueuesCollection { get; set; }
        public ICollectionView ReportingQueues { get; set; }

        public ObservableCollection<SettingsQueueViewModel> IndividualQueuesCollection { get; set; }
        public ICollectionView IndividualQueues { get; set; }

        #endregion

        // <summary>
        // Returns whether the expander for the Unified Queues is expanded or not
        // </summary>
        public bool IsUnifiedExpanded
        {
            get => mIsUnifiedExpanded;
            set
            {
                SetPropertyValue(value, ref mIsUnifiedExpanded, "IsUnifiedExpanded");
            }
        }

        // <summary>
        // Returns whether the expander for the Reporting Queues is expanded or not
        // </summary>
        public bool IsReportingExpanded
        {
            get => mIsReportingExpanded;
            set
            {
                SetPropertyValue(value, ref mIsReportingExpanded, "IsReportingExpanded");
            }
        }

        // <summary>
        // Returns whether the expander for the Individual Queues is expanded or not
        // </summary>
        public bool IsIndividualExpanded
        {
            get => mIsIndividualExpanded;
            set
            {
                SetPropertyValue(value, ref mIsIndividualExpanded, "IsIndividualExpanded");
            }
        }

        // <summary>
        // Serch text for the user handled check in SettingsPanelView.xaml
        // </summary>
        public string SettingsSearchTerm
        {
            get => mSettingsSearchTerm; set
            {
                // The equality test runs before normalising, so a whitespace value differing from
                // the stored text still passes and is reduced to empty below.
                if (value != mSettingsSearchTerm)
                {
                    // Preventing null exception
                    if (value == null || string.IsNullOrWhiteSpace(value))
                    {
                        // An empty term makes UpdateSearch drop all filters, so blank input shows
                        // every queue.
                        value = string.Empty;
                    }
                    // Updating value
                    SetPropertyValue(value.ToLower(), ref mSettingsSearchTerm, "SettingsSearchTerm");
                    // Updating search results
                    UpdateSearch(mSettingsSearchTerm);
                }
            }
        }

        // <summary>
        // Returns the maximum number of queues allowed
        // </summary>
        public int MaxQueues
        {
            get
            {
                // Read from application settings on every access rather than cached, so the
                // OnPropertyChanged("MaxQueues") calls make bindings read it again.
                return Settings.Default.MaxSelectedQueues;
            }
        }

        // <summary>
        // Queue selection count
        // </summary>
        public int SelectedQueues
        {
            get => mSelectedQueues; set
            {
                // Besides binding, this setter is driven by the change handlers and Initialize*
                // methods through ++, --, += and -=.
                SetPropertyValue(value, ref mSelectedQueues, "SelectedQueues");
            }
        }

        // <summary>
        // All queues, regardless of whether already in a Multimedia folder or not
        // </summary>
        public int TotalQueues
        {
            get => mTotalQueues;
            set
            {
                SetPropertyValue(value, ref mTotalQueues, "TotalQueues");
            }
        }

        #endregion
        /// <summary>
        /// The constructor only builds empty views; the lists are filled later by
        /// InitializeQueueSelection.
        /// </summary>
        public SettingsQueueSelectViewModel() : base(false)
        {
            UnifiedQueuesCollection = new ObservableCollection<SettingsQueueGroupViewModel>();
            // A CollectionViewSource view sorts and filters for display without reordering the
            // underlying collection.
            UnifiedQueues = new CollectionViewSource { Source = UnifiedQueuesCollection }.View;
            // Descending on a bool puts true before false, so checked items sit at the top;
            // QueueName breaks ties. Sort keys are looked up by property name on each item.
            UnifiedQueues.SortDescriptions.Add(new SortDescription("IsChecked", ListSortDirection.Descending));
            UnifiedQueues.SortDescriptions.Add(new SortDescription("QueueName", ListSortDirection.Ascending));

            ReportingQueuesCollection = new ObservableCollection<SettingsQueueGroupViewModel>();
            ReportingQueues = new CollectionViewSource { Source = ReportingQueuesCollection }.View;
            ReportingQueues.SortDescriptions.Add(new SortDescription("IsChecked", ListSortDirection.Descending));
            ReportingQueues.SortDescriptions.Add(new SortDescription("QueueName", ListSortDirection.Ascending));

            IndividualQueuesCollection = new ObservableCollection<SettingsQueueViewModel>();
            IndividualQueues = new CollectionViewSource { Source = IndividualQueuesCollection }.View;
            IndividualQueues.SortDescriptions.Add(new SortDescription("IsChecked", ListSortDirection.Descending));
            IndividualQueues.SortDescriptions.Add(new SortDescription("QueueName", ListSortDirection.Ascending));

            SelectedQueues = 0;
            TotalQueues = 0;
        }

        /// <summary>
        /// Clears all three filters first, so an empty or whitespace term leaves them unfiltered.
        /// Group views keep a group if its own name or reporting text contains the term, or if any
        /// member's does. The individual view checks only the queue's own fields.
        /// </summary>
        private void UpdateSearch(string searchTerm)
        {
            UnifiedQueues.Filter = null;
            ReportingQueues.Filter = null;
            IndividualQueues.Filter = null;
            if (!string.IsNullOrWhiteSpace(searchTerm))
            {
                // The lambdas capture searchTerm, which the setter has already lowercased, and
                // cast each item to the view's element type.
                UnifiedQueues.Filter = queue =>
                {
                    bool QueueMatch = ((SettingsQueueGroupViewModel)queue).QueueName.ToLower().Contains(searchTerm) || ((SettingsQueueGroupViewModel)queue).QueueReporting.ToLower().Contains(searchTerm);
                    bool ContainsMatch = ((SettingsQueueGroupViewModel)queue).QueueMembers.Any(q => q.QueueName.ToLower().Contains(searchTerm) || q.QueueReporting.ToLower().Contains(searchTerm));
                    return QueueMatch || ContainsMatch;
                };
                ReportingQueues.Filter = queue =>
                {
                    bool QueueMatch = ((SettingsQueueGroupViewModel)queue).QueueName.ToLower().Contains(searchTerm) || ((SettingsQueueGroupViewModel)queue).QueueReporting.ToLower().Contains(searchTerm);
                    bool ContainsMatch = ((SettingsQueueGroupViewModel)queue).QueueMembers.Any(q => q.QueueName.ToLower().Contains(searchTerm) || q.QueueReporting.ToLower().Contains(searchTerm));
                    return QueueMatch || ContainsMatch;
                };
                IndividualQueues.Filter = queue =>
                {
                    return ((SettingsQueueViewModel)queue).QueueName.ToLower().Contains(searchTerm) || ((SettingsQueueViewModel)queue).QueueReporting.ToLower().Contains(searchTerm);
                };
            }
        }

        /// <summary>
        /// Handles individual queues only: a check adds one, an uncheck removes one, then the
        /// enablement rules run again.
        /// </summary>
        private void Queue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var queue = sender as SettingsQueueViewModel;
            if (e.PropertyName == "IsChecked")
            {
                if (queue.IsChecked)
                {
                    SelectedQueues++;
                }
                else
                {
                    SelectedQueues--;
                }
                CheckQueuesToDisable();
                OnPropertyChanged("MaxQueues");
            }
        }

        /// <summary>
        /// A group counts as all of its members. Example: with SelectedQueues at 2, checking a
        /// group of 3 members gives 5, and unchecking it returns to 2.
        /// </summary>
        private void QueueGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var queueGroup = sender as SettingsQueueGroupViewModel;
            if (e.PropertyName == "IsChecked")
            {
                if (queueGroup.IsChecked)
                {
                    SelectedQueues += queueGroup.QueueMembersCount;
                }
                else
                {
                    SelectedQueues -= queueGroup.QueueMembersCount;
                }
                CheckQueuesToDisable();
                OnPropertyChanged("MaxQueues");
            }
        }

        /// <summary>
        /// Auto-selects queues when the profile has no stored selection. Unified groups are taken
        /// in collection order until one does not fit, and the loop stops there rather than
        /// skipping it. Example with MaxQueues 10 and groups of 4, 7 and 2 members: the first is
        /// checked, leaving 6. The 7 does not fit, so the loop ends, and the group of 2 stays
        /// unchecked. Individual queues then fill the remaining 6 slots. Reporting groups are not
        /// auto-selected.
        /// </summary>
        private void InitializeDefaultQueues()
        {
            int queuesLeft = MaxQueues;

            // Adding Queues
            foreach (var qg in UnifiedQueuesCollection)
            {
                if (queuesLeft - qg.QueueMembersCount < 0) break;
                // Each IsChecked assignment fires QueueGroup_PropertyChanged, so SelectedQueues
                // and enablement update while this loop runs on its own queuesLeft count.
                qg.IsChecked = true;
                queuesLeft -= qg.QueueMembersCount;
            }

            // Adding Member Queues
            foreach (var q in IndividualQueuesCollection)
            {
                if (queuesLeft == 0) break;
                q.IsChecked = true;
                queuesLeft--;
            }

            // Update Folders
            UpdateFolders();


        }

        /// <summary>
        /// At or over the limit, only checked items stay enabled, so the user can only uncheck.
        /// Below it, every individual queue fits, because at least one slot is free. A group is
        /// enabled if it is checked or if all its members fit. Example: with MaxQueues 10 and
        /// SelectedQueues 7, a group of 3 is enabled (7 + 3 ≤ 10), but a group of 4 is disabled.
        /// </summary>
        private void CheckQueuesToDisable()
        {
            if (SelectedQueues >= MaxQueues)
            {
                // Disable every unchecked queue
                IndividualQueuesCollection.Where(q => !q.IsChecked).ForEach(c => c.IsEnabled = false);
                UnifiedQueuesCollection.Where(q => !q.IsChecked).ForEach(c => c.IsEnabled = false);
                ReportingQueuesCollection.Where(q => !q.IsChecked).ForEach(c => c.IsEnabled = false);
            }
            else
            {
                // Any queue can be allowed due to not being unified or unified with less owners than possibly allowed
                IndividualQueuesCollection.ForEach(c => c.IsEnabled = true);
                // Groups are disabled first, and the next line re-enables the ones that qualify,
                // so no group keeps a stale enabled state.
                UnifiedQueuesCollection.ForEach(c => c.IsEnabled = false); // Default to disable, only enable if necessary
                UnifiedQueuesCollection.Where(q => q.IsChecked || (q.QueueMembersCount + SelectedQueues <= MaxQueues)).ForEach(c => c.IsEnabled = true);

                ReportingQueuesCollection.ForEach(c => c.IsEnabled = false); // Default to disable, only enable if necessary
                ReportingQueuesCollection.Where(q => q.IsChecked || (q.QueueMembersCount + SelectedQueues <= MaxQueues)).ForEach(c => c.IsEnabled = true);
            }
        }

        #region Initializing & Updating Profile
        /// <summary>
        /// Writes each list as QueueIdString values, each followed by a comma. For example, two
        /// checked groups with IDs 12 and 15 give "12,15,", and nothing checked gives an empty
        /// string. The three lists are stored under separate profile keys.
        /// </summary>
        internal void UpdateProfile()
        {
            var unifiedQueueReportingList = "";
            UnifiedQueuesCollection.Where(q => q.IsChecked).SmartForEach(s =>
            {
                unifiedQueueReportingList += s.QueueIdString + ",";
            });

            Extension.Instance.ExtensionHost.StoreProfileData("unifiedqueueselection", unifiedQueueReportingList);

            var reportingQueueReportingList = "";
            ReportingQueuesCollection.Where(q => q.IsChecked).SmartForEach(s =>
            {
                reportingQueueReportingList += s.QueueIdString + ",";
            });

            Extension.Instance.ExtensionHost.StoreProfileData("reportingqueueselection", reportingQueueReportingList);

            var individualQueueReportingList = "";
            IndividualQueuesCollection.Where(q => q.IsChecked).SmartForEach(s =>
            {
                individualQueueReportingList += s.QueueIdString + ",";
            });

            Extension.Instance.ExtensionHost.StoreProfileData("individualqueueselection", individualQueueReportingList);

        }

        /// <summary>
        /// Saves the selection before refreshing the multimedia folders. A missing multimedia
        /// feature or view model is only logged, and the local views are still refreshed.
        /// </summary>
        internal void UpdateFolders()
        {
            /// SAVE TO PROFILE!!
            UpdateProfile();

            IFeature multimediaFeature = Extension.Instance.ExtensionHost.GetMultimediaFeature();

            if (multimediaFeature != null)
            {
                MultimediaViewModel multimediaViewModel = multimediaFeature.DashboardViewModels.FirstOrDefault(
                    vm => vm is MultimediaViewModel) as MultimediaViewModel;

                if (multimediaViewModel != null)
                {

                    multimediaViewModel.RefreshFolders();
                }
                else
                {
                    Logger.Log(this, Level.Error, "Can't find multimedia VM, unable to refresh folders");
                }
            }
            else
            {
                Logger.Log(this, Level.Error, "Can't find multimedia feature, unable to refresh folders");
            }

            // Refresh reapplies the sort, so newly checked items move to the top.
            IndividualQueues.Refresh();
            ReportingQueues.Refresh();
            UnifiedQueues.Refresh();
        }

        /// <summary>
        /// Restores each checkbox to the selection stored in the profile, for example to discard
        /// unsaved edits. Each assignment fires the change handlers, so SelectedQueues and
        /// enablement follow. Nothing is written back to the profile here.
        /// </summary>
        internal void Reset()
        {
            // Get selected queue banks
            var UnifiedQueuesSelected = SettingsPanelKeys.UnifiedQueuesSelected(Extension.Instance.ExtensionHost);

            foreach (var q in UnifiedQueuesCollection)
            {
                q.IsChecked = UnifiedQueuesSelected.Contains(q.QueueIdString);
            }

            // Get selected queue banks
            var ReportingQueuesSelected = SettingsPanelKeys.ReportingQueuesSelected(Extension.Instance.ExtensionHost);

            foreach (var q in ReportingQueuesCollection)
            {
                q.IsChecked = ReportingQueuesSelected.Contains(q.QueueIdString);
            }

            // Get selected queue banks
            var QueuesSelected = SettingsPanelKeys.IndividualQueuesSelected(Extension.Instance.ExtensionHost);

            foreach (var q in IndividualQueuesCollection)
            {
                q.IsChecked = QueuesSelected.Contains(q.QueueIdString);
            }

        }

        /// <summary>
        /// Entry point that builds all three lists. Unified groups must be built before individual
        /// queues, because IsOrphan reads UnifiedQueuesCollection to drop queues that belong to a
        /// unified group.
        /// </summary>
        internal void InitializeQueueSelection(IObservableCollection<QueueBase> queues, IObservableCollection<QueueGroup> unifiedQueues, IObservableCollection<QueueGroup> reportingQueues)
        {
            // Counters are zeroed because each Initialize* method adds its checked counts with +=.
            SelectedQueues = 0;
            TotalQueues = 0;

            IndividualQueuesOriginal = queues;
            UnifiedQueuesOriginal = unifiedQueues;
            ReportingQueuesOriginal = reportingQueues;

            InitializeUnifiedQueues();
            InitializeReportingQueues();
            InitializeIndividualQueues();

            // Only orphan individual queues are in IndividualQueuesCollection at this point, so
            // queues inside unified groups are counted through their group.
            TotalQueues += IndividualQueuesCollection.Count();
            UnifiedQueuesCollection.ForEach(q => { TotalQueues += q.QueueMembersCount; });
            ReportingQueuesCollection.ForEach(q => { TotalQueues += q.QueueMembersCount; });

            // Defaults apply only when the profile holds no stored selection; otherwise the stored
            // checks set by the Initialize* methods stand.
            if (!SettingsPanelKeys.ContainsQueueSelection(Extension.Instance.ExtensionHost))
            {
                InitializeDefaultQueues();
            }
            CheckQueuesToDisable();
            // The current selection is saved even when nothing changed, so the profile keys exist
            // after the first load.
            UpdateProfile();
        }

        #region Unified Queues
        /// <summary>
        /// Rebuilds the unified list from a ToSafeList snapshot of the source. Old items get
        /// RemoveEventHandlers before Clear. Initial checks come from stored ID strings compared
        /// with qb.ID.ToString(). Any exception is logged and swallowed, so the list may end up
        /// partly built.
        /// </summary>
        internal void InitializeUnifiedQueues()
        {
            try
            {
                var originalBanks = UnifiedQueuesOriginal.ToSafeList();

                UnifiedQueuesCollection.ForEach(i => i.RemoveEventHandlers());
                UnifiedQueuesCollection.Clear();
                List<string> unifiedqueuesstored = Ignite.Extensibility.Utilities.SettingsPanelKeys.UnifiedQueuesSelected(Extension.Instance.ExtensionHost);

                foreach (QueueGroup qb in originalBanks)
                {
                    UnifiedQueuesCollection.Add(new SettingsQueueGroupViewModel(qb, IndividualQueuesOriginal, unifiedqueuesstored.Contains(qb.ID.ToString())));
                }

                // Checked counts are added by hand because the handler is attached only
                // afterwards, so initial states do not pass through QueueGroup_PropertyChanged.
                foreach (var q in UnifiedQueuesCollection)
                {
                    if (q.IsChecked)
                    {
                        SelectedQueues += q.QueueMembersCount;
                    }
                }

                UnifiedQueuesCollection.SmartForEach(q => q.PropertyChanged += QueueGroup_PropertyChanged);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// A new group starts unchecked, so SelectedQueues is unchanged. CheckQueuesToDisable then
        /// decides whether the group fits under the limit.
        /// </summary>
        internal void AddQueueForUnifiedQueues(QueueGroup queue)
        {
            // Add to list
            var unifiedGroup = new SettingsQueueGroupViewModel(queue, IndividualQueuesOriginal, false);
            unifiedGroup.PropertyChanged += QueueGroup_PropertyChanged;
            UnifiedQueuesCollection.Add(unifiedGroup);
            CheckQueuesToDisable();
        }

        /// <summary>
        /// Finds the item whose QueueId equals the group's ID; if there is none, nothing happens.
        /// </summary>
        internal void RemoveQueueForUnifiedQueues(QueueGroup queue)
        {
            // Check if exists
            var existing = UnifiedQueuesCollection.FirstOrDefault(q => q.QueueId == queue.ID);
            if (existing != null)
            {
                UnifiedQueuesCollection.Remove(existing);
            }
        }
        #endregion

        #region Reporting Queues
        /// <summary>
        /// Same steps as InitializeUnifiedQueues, applied to reporting groups and their stored
        /// selection key.
        /// </summary>
        internal void InitializeReportingQueues()
        {
            try
            {
                var originalGroups = ReportingQueuesOriginal.ToSafeList();

                ReportingQueuesCollection.ForEach(i => i.RemoveEventHandlers());
                ReportingQueuesCollection.Clear();
                List<string> reportingqueuesselected = Ignite.Extensibility.Utilities.SettingsPanelKeys.ReportingQueuesSelected(Extension.Instance.ExtensionHost);

                foreach (QueueGroup qg in originalGroups)
                {
                    ReportingQueuesCollection.Add(new SettingsQueueGroupViewModel(qg, IndividualQueuesOriginal, reportingqueuesselected.Contains(qg.ID.ToString())));
                }

                foreach (var q in ReportingQueuesCollection)
                {
                    if (q.IsChecked)
                    {
                        SelectedQueues += q.QueueMembersCount;
                    }
                }

                ReportingQueuesCollection.SmartForEach(q => q.PropertyChanged += QueueGroup_PropertyChanged);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Starts unchecked, is subscribed before being added, and is then enabled or disabled by
        /// the current limit.
        /// </summary>
        internal void AddQueueForReportingQueues(QueueGroup queue)
        {
            // Add to list
            var reportingGroup = new SettingsQueueGroupViewModel(queue, IndividualQueuesOriginal, false);
            reportingGroup.PropertyChanged += QueueGroup_PropertyChanged;
            ReportingQueuesCollection.Add(reportingGroup);
            CheckQueuesToDisable();
        }

        /// <summary>
        /// No-op when no reporting item has the given ID.
        /// </summary>
        internal void RemoveQueueForReportingQueues(QueueGroup queue)
        {
            // Check if exists
            var existing = ReportingQueuesCollection.FirstOrDefault(q => q.QueueId == queue.ID);
            if (existing != null)
            {
                ReportingQueuesCollection.Remove(existing);
            }
        }
        #endregion

        #region Individual Queues

        /// <summary>
        /// Shows only queues that no unified group contains, and matches the stored selection by
        /// IDString. As in the other initialisers, exceptions are logged and the handler is
        /// attached after counting.
        /// </summary>
        internal void InitializeIndividualQueues()
        {
            try
            {
                var individualQueues = IndividualQueuesOriginal.ToSafeList();

                IndividualQueuesCollection.ForEach(i => i.RemoveEventHandlers());
                IndividualQueuesCollection.Clear();
                List<string> individualqueuesselected = Ignite.Extensibility.Utilities.SettingsPanelKeys.IndividualQueuesSelected(Extension.Instance.ExtensionHost);

                foreach (QueueBase q in individualQueues)
                {
                    if(IsOrphan(q)){
                        IndividualQueuesCollection.Add(new SettingsQueueViewModel(q, individualqueuesselected.Contains(q.IDString), true));
                    }
                }

                // Adds the checked count once, directly, since Queue_PropertyChanged is not yet
                // attached.
                SelectedQueues += IndividualQueuesCollection.Count(q => q.IsChecked);

                IndividualQueuesCollection.SmartForEach(q => q.PropertyChanged += Queue_PropertyChanged);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// True when no unified group lists the queue's ID in MemberIds. With no unified groups,
        /// All returns true, so every queue is an orphan. Reporting groups are not consulted.
        /// </summary>
        private bool IsOrphan(QueueBase queue)
        {
            return UnifiedQueuesCollection.All(queueGroup => !queueGroup.MemberIds.Contains(queue.ID));
        }

        internal void AddQueueForIndividualQueues(QueueBase queue)
        {
            // Starts unchecked, so the selection count stays the same; CheckQueuesToDisable then
            // sets its enabled state.
            var individualQueue = new SettingsQueueViewModel(queue, false, true);
            individualQueue.PropertyChanged += Queue_PropertyChanged;
            IndividualQueuesCollection.Add(individualQueue);
            CheckQueuesToDisable();
        }

        internal void RemoveQueueForIndividualQueues(QueueBase queue)
        {
            // Check if exists
            var existing = IndividualQueuesCollection.FirstOrDefault(q => q.QueueId == queue.ID);
            if (existing != null)
            {
                IndividualQueuesCollection.Remove(existing);
            }
        }
        #endregion
        #endregion

        #region Accordion Logic

        // <summary>
        // On clicking the expander for Unified Queues we need to change each Queue Group's Visibility and Tile Prompt
        // </summary>
        public void OnUnifiedClick()
        {
            // True or False expander icon
            IsUnifiedExpanded = !IsUnifiedExpanded;

            // Set QueueGroup Visibilities
            UnifiedQueuesCollection.SmartForEach(q => q.IsVisible = IsUnifiedExpanded);
        }

        // <summary>
        // On clicking the expander for Reporting Queues we need to change each Queue Group's Visibility and Tile Prompt
        // </summary>
        public void OnReportingClick()
        {
            // True or False expander icon
            IsReportingExpanded = !IsReportingExpanded;

            // Set QueueGroup Visibilities
            ReportingQueuesCollection.SmartForEach(q => q.IsVisible = IsReportingExpanded);
        }

        // <summary>
        // On clicking the expander for the Individual Queues we need a function that changes the accordion visibility for the queues
        // </summary>
        public void OnIndividualClick()
        {
            // True or False expander icon
            IsIndividualExpanded = !IsIndividualExpanded;

            // Individual Queue Visiblity
            IndividualQueuesCollection.SmartForEach(q => q.IsVisible = IsIndividualExpanded);

        }
        #endregion

        #region Disposing and destroying the object

        /// <summary>
        /// Returns null rather than a list of property names for the base class's auto-update.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        #endregion
    }
}
