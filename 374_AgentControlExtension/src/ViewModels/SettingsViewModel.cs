/*
 * Drives the Settings power panel, whose tabs cover startup and sidebar switches, sidebar
 * statistics, queue selection and agent greetings. `EnableSettings` builds the child view models,
 * loads their stored values and subscribes to their change events; any later edit enables
 * `ApplyAction`. `Apply` saves only the tab currently selected in `HostView` and then dismisses
 * the panel. `Cancel` reloads every child from storage. `Apply` reads `HostView`'s tabs directly,
 * so `RegisterView` must have been called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Ignite.Extensibility.UI;
using AgentControlExtension.Views;
using AgentControlExtension.Models;
using Ignite.Extensibility.Extensions;
using System.ComponentModel;
using Ignite.Extensibility.Models;
using jaltaRen.Framework.Common.Logging;
using Ignite.Extensibility.Utilities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace AgentControlExtension.ViewModels
{
    internal class SettingsViewModel : ViewModelBase, ISidebarPopoverContent, IContentLabelModel, IDisposable, IPowerPanelViewModel
    {
        #region Events

        /// <summary>
        /// Raised through `RaiseDismissPopoverContent`, which calls it only when there are
        /// subscribers.
        /// </summary>
        public event Action<ISidebarPopoverContent> DismissPopoverContent;

        #endregion



        #region State Data

        /// <summary>
        /// Feature whose `SideBarStats` monitor is reinitialized after settings load and after
        /// stats are applied.
        /// </summary>
        private Feature AgentControlExtensionFeature;

        #endregion

        #region Filter Data

        /// <summary>
        /// The two lists start empty and are filled by `EnableSettings`; calling it again appends a
        /// second set of rows.
        /// </summary>
        public List<SettingsBoolViewModel> SettingsBools { get; private set; }
        public List<SettingsStatsViewModel> SettingsStats { get; private set; }
        public SettingsAgentGreetingViewModel SettingsAgentGreeting { get; private set; }
        public SettingsQueueSelectViewModel SettingsQueueSelect { get; private set; }

        #endregion

        #region ContentOverivewModel Implementation

        public bool IsVisible { get { return true; } }

        public PowerPanelType ViewKey { get { return PowerPanelType.SettingsView; } }

        public string PanelTitle { get { return "Settings"; } }

        public object Items { get { return null; } }

        /// <summary>
        /// Only a `SettingsViewModel` is kept; any other value is stored as null by the `as` cast.
        /// </summary>
        private SettingsViewModel mSelectedItem;
        public object SelectedItem
        {
            get { return mSelectedItem; }
            set
            {
                SetPropertyValue(value as SettingsViewModel, ref mSelectedItem);
            }
        }

        private bool mAgentGreetingTabVisible;
        public bool AgentGreetingTabVisible
        {
            get
            {
                return mAgentGreetingTabVisible;
            }
            set
            {
                SetPropertyValue(value, ref mAgentGreetingTabVisible);
            }
        }

        private int mSelectedIndex;
        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            // Hides Apply and retitles Cancel to Close while the greeting tab is selected. It
            // restores both otherwise, including when no view is registered yet.
            set
            {
                SetPropertyValue(value, ref mSelectedIndex);
                if (this.HostView != null && this.HostView.AgentGreetingTab.IsSelected)
                {
                    this.ApplyAction.Visible = false;
                    this.CancelAction.Title = Properties.Resources.Close;
                }
                else
                {
                    this.ApplyAction.Visible = true;
                    this.CancelAction.Title = Properties.Resources.Cancel;
                }
            }
        }
        public List<IContentAction> Actions { get; private set; }

        public IContentAction ApplyAction { get; private set; }
        public IContentAction CancelAction { get; private set; }
        public IContentAction ClearAction { get; private set; }

        public string PopoverInformation { get { return string.Empty; } }

        public string Title { get; set; }

        public Geometry Glyph { get; set; }

        public Brush Fill { get; set; }

        public bool ContentHasChanged { get; set; }

        #endregion

        /// <summary>
        /// Apply starts disabled and only becomes enabled through the change handlers. `Actions`
        /// holds just Apply and Cancel.
        /// </summary>
        public SettingsViewModel(Feature feature)
            : base(false)
        {
            
            //set our state data here
            AgentControlExtensionFeature = feature;

            SettingsBools = new List<SettingsBoolViewModel>();
            SettingsStats = new List<SettingsStatsViewModel>();
            SettingsAgentGreeting = new SettingsAgentGreetingViewModel(this);
            SettingsQueueSelect = new SettingsQueueSelectViewModel();

           
            ApplyAction = new AgentCommandItem(ActionName.Apply, Apply) { Title = Properties.Resources.Apply, Enabled = false} as IContentAction;
            CancelAction = new AgentCommandItem(ActionName.Cancel, Cancel) { Title = Properties.Resources.Cancel, Enabled = true} as IContentAction;
            Actions = new List<IContentAction>() { ApplyAction, CancelAction };

            this.ApplyAction.Enabled = false;

        }

        /// <summary>
        /// Order matters: `InitializeStatSettings` cleans and stores the stats list before the
        /// sidebar monitor is reinitialized at the end.
        /// </summary>
        public void EnableSettings(bool miCollabEnabled, bool lyncEnabled, IObservableCollection<QueueBase> queues, IObservableCollection<QueueGroup> unifiedQueues, IObservableCollection<QueueGroup> reportingQueues, IObservableCollection<PreAnnounce> agentGreetings)
        {

            InitializeBoolSettings(miCollabEnabled, lyncEnabled);
            InitializeStatSettings();
            InitializeQueueSelectSettings(queues, unifiedQueues, reportingQueues);
            InitializeAgentGreetingSettings(queues, agentGreetings);
            this.AgentControlExtensionFeature.SideBarStats.InitializeAgentMonitor();
        }

        public void AddQueueForAgentGreeting(QueueBase queue)
        {
            this.SettingsAgentGreeting.AddQueue(queue);
        }

        public void RemoveQueueForAgentGreeting(QueueBase queue)
        {
            this.SettingsAgentGreeting.RemoveQueue(queue);
        }

        public void ResyncAgentGreeting(bool eventCheck)
        {
            this.SettingsAgentGreeting.ResyncEmployeeGreetingModel(eventCheck);
        }

        /// <summary>
        /// MiCollab takes precedence, so at most one startup option is added. The four expand and
        /// collapse options receive the always-show row as their parent.
        /// </summary>
        private void InitializeBoolSettings(bool miCollabEnabled, bool lyncEnabled)
        {
            try
            {
                if (miCollabEnabled)
                    SettingsBools.Add(new SettingsBoolViewModel(Properties.Resources.MiCollabStart, "micollabstart", true));
                else if (lyncEnabled)
                    SettingsBools.Add(new SettingsBoolViewModel(Properties.Resources.LyncStart, "lyncstart", true));

                var parentSettingsToSet = new SettingsBoolViewModel(Properties.Resources.AlwaysShowSideBar, "sidebaralwaysshow", true);
                SettingsBools.Add(parentSettingsToSet);
                SettingsBools.Add(new SettingsBoolViewModel(Properties.Resources.ExpandIgniteOnMultimediaItemAccepted, "sidebarmultimediaaccept", true, parentSettingsToSet));
                SettingsBools.Add(new SettingsBoolViewModel(Properties.Resources.ExpandIgniteOnVoiceCallAccepted, "sidebarvoiceaccept", false, parentSettingsToSet));
                SettingsBools.Add(new SettingsBoolViewModel(Properties.Resources.CollapseIgniteOnStartUp, "sidebarcollapseonstart", false, parentSettingsToSet));
                SettingsBools.Add(new SettingsBoolViewModel(Properties.Resources.CollapseIgniteWhenInboxEmptied, "sidebarcollapseonemptied", false, parentSettingsToSet));


                // Rows are initialized before subscribing, so loading stored values does not trip
                // the handler and enable Apply.
                SettingsBools.ForEach(s => s.Initialize());
                SettingsBools.ForEach(s => s.PropertyChanged += SettingsBoolViewModel_PropertyChanged);
            }
            catch (Exception ex)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Prunes the stored list to keys still present in `AgentShiftStats.Stats`, keeping stored
        /// order, and rewrites it only if something was dropped. For example, "a,x,b", where x is
        /// no longer a stat, becomes "a,b". A stored "empty" is pruned to "", so each row's
        /// `Initialize` then sees a blank value and writes the defaults.
        /// </summary>
        private void InitializeStatSettings()
        {
            try
            {
                string stats = "";

                Extension.Instance.ExtensionHost.LoadProfileData("sidebarstats", out stats);
                List<string> statList = stats.Split(',').ToList();

                List<string> collectionStatList = new List<string>();
                foreach (KeyValuePair<string, string> stat in Resources.AgentShiftStats.Stats)
                {
                    collectionStatList.Add(stat.Key);
                    SettingsStats.Add(new SettingsStatsViewModel(stat.Key, stat.Value, "sidebarstats", Resources.AgentShiftStats.DefaultStats.Contains(stat.Key)));
                }

                string finalList = string.Empty;
                foreach (string stat in statList)
                {
                    if (collectionStatList.Contains(stat))
                    {
                        if (!string.IsNullOrEmpty(finalList))
                        {
                            finalList += ",";
                        }
                        finalList += stat;
                    }
                }


                // Only writes when pruning changed the value; a blank store splits to one empty
                // entry, yields "" and stays unwritten.
                if (stats != finalList)
                {
                    Extension.Instance.ExtensionHost.StoreProfileData("sidebarstats", finalList);
                }


                SettingsStats.ForEach(s => s.Initialize());
                SettingsStats.ForEach(s => s.PropertyChanged += SettingsStatsViewModel_PropertyChanged);

                // Applies the three-item limit to the loaded checks before the user interacts.
                SettingsStatsCheckCount();


            }
            catch (Exception ex)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Subscribes to every queue in all three collections; only `IsChecked` changes enable
        /// Apply.
        /// </summary>
        public void InitializeQueueSelectSettings(IObservableCollection<QueueBase> queues, IObservableCollection<QueueGroup> unifiedQueues, IObservableCollection<QueueGroup> reportingQueues)
        {
            this.SettingsQueueSelect.InitializeQueueSelection(queues, unifiedQueues, reportingQueues);

            this.SettingsQueueSelect.IndividualQueuesCollection.SmartForEach(q => q.PropertyChanged += SettingsQueueSelect_PropertyChanged);
            this.SettingsQueueSelect.UnifiedQueuesCollection.SmartForEach(q => q.PropertyChanged += SettingsQueueSelect_PropertyChanged);
            this.SettingsQueueSelect.ReportingQueuesCollection.SmartForEach(q => q.PropertyChanged += SettingsQueueSelect_PropertyChanged);
        }

        void SettingsQueueSelect_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
                this.ApplyAction.Enabled = true;
        }

        private void InitializeAgentGreetingSettings(IObservableCollection<QueueBase> queues, IObservableCollection<PreAnnounce> agentGreetings)
        {
            try
            {
                this.SettingsAgentGreeting.InitializeQueuesAndRecordings(queues, agentGreetings);
            }
            catch (Exception ex)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Any property change on a switch row counts as an edit.
        /// </summary>
        void SettingsBoolViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ApplyAction.Enabled = true;
        }
        /// <summary>
        /// Re-applies the three-item limit before marking the panel as edited.
        /// </summary>
        void SettingsStatsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SettingsStatsCheckCount();
            this.ApplyAction.Enabled = true;

        }

        /// <summary>
        /// Caps selection at three. When exactly three rows are checked, every unchecked row is
        /// disabled; otherwise all rows are enabled. For example, with 8 rows and 3 checked, 5 are
        /// disabled, and unchecking one re-enables all 8. A stored list of four keys also leaves
        /// every row enabled, because the test is for equality with 3.
        /// </summary>
        private void SettingsStatsCheckCount()
        {
            int checkedCount = 0;
            SettingsStats.ForEach(s => { if (s.IsChecked) checkedCount++; });

          
            if (checkedCount == 3)
            {
                SettingsStats.ForEach(s => { if (s.IsChecked == false) s.IsEnabled = false; });
            }
            else
            {
                SettingsStats.ForEach(s => s.IsEnabled = true);
            }
        }

        #region ViewModelBase Overrides

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        #endregion

        public void RegisterView(SettingsView view)
        {
            HostView = view as SettingsView;
        }
        public SettingsView HostView { get; private set; }

        /// <summary>
        /// Child resets change properties and so fire the handlers that enable Apply. Disabling
        /// Apply must therefore come last.
        /// </summary>
        public void Reset()
        {
            if (this.HostView != null && this.HostView.AgentGreetingTab.IsSelected)
            {
                this.ApplyAction.Visible = false;
            }

            this.SettingsBools.ForEach(s => s.Reset());
            this.SettingsStats.ForEach(s => s.Reset());
            this.SettingsQueueSelect.Reset();
            this.SettingsAgentGreeting.Reset();
            this.ApplyAction.Enabled = false;
        }

        public void SelectItem(object itemData)
        {
        }

        /// <summary>
        /// Saves only the selected tab, so edits on other tabs stay unsaved until their own Apply.
        /// The greeting tab matches no branch and saves nothing here.
        /// </summary>
        private void Apply(IContentAction contentAction)
        {
            if (this.HostView.GeneralTab.IsSelected)
            {
                this.SettingsBools.ForEach(s => s.Save());
            }
            else if (this.HostView.StatsTab.IsSelected)
            {
                // Clears the shared list so each checked row's `Save` appends itself, in
                // `SettingsStats` order.
                Extension.Instance.ExtensionHost.StoreProfileData("sidebarstats", "");
                this.SettingsStats.ForEach(s => s.Save());

                string stats = "";
                Extension.Instance.ExtensionHost.LoadProfileData("sidebarstats", out stats);
                // With no row checked the key would be blank. "empty" is stored instead, and
                // because it is not a stat key, `Reset` leaves every row unchecked.
                if (string.IsNullOrWhiteSpace(stats))
                {
                    Extension.Instance.ExtensionHost.StoreProfileData("sidebarstats", "empty");
                }



                this.AgentControlExtensionFeature.SideBarStats.InitializeAgentMonitor();
            }
            else if (this.HostView.QueueSelectTab.IsSelected)
            {
                this.SettingsQueueSelect.UpdateFolders();
            }
            this.ApplyAction.Enabled = false;

            if (HostView != null)
                HostView.FireDismissPowerPanel();
        }

        /// <summary>
        /// Discards edits by reloading every child from storage, then closes the panel.
        /// </summary>
        private void Cancel(IContentAction contentAction)
        {
            this.Reset();
            if (HostView != null)
                HostView.FireDismissPowerPanel();
        }

        private void RaiseDismissPopoverContent(ISidebarPopoverContent sidebarPopoverContent)
        {
            if (DismissPopoverContent != null)
                DismissPopoverContent(sidebarPopoverContent);
        }
    }
}
