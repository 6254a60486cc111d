using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using AgentControlExtension.Models;
using AgentControlExtension.ViewModels;
using AgentControlExtension.Views;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;

namespace AgentControlExtension
{
    /// <summary>
    /// The agent control feature (it stood nowhere; written from its callers, in the form of the
    /// multimedia and realtime features): the sidebar statistics and the sidebar actions that set an
    /// account code, classify, remove the worktimer and request help.
    /// </summary>
    public partial class Feature : ImplNotifyPropertyChanged, IFeature
    {
        /// <summary>Plain glyph of the sidebar actions (no glyph data of this extension stands anywhere).</summary>
        private const string ActionGlyph = "M0,0";

        private IRealtimeServer mRealtimeServer;
        private IContentInformation mClassifyAction;
        private ReadOnlyObservableCollection<IContentInformation> mSidebarActions;

        public IRealtimeServer RealtimeServer
        {
            get { return this.mRealtimeServer ?? (this.mRealtimeServer = Extension.Instance.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>(null)); }
        }

        public SideBarStatsViewModel SideBarStats { get; private set; }

        public IContentInformation SetAccountCodeAction { get; private set; }

        public List<IDashboardPanel> DashboardViewModels { get; private set; } = new List<IDashboardPanel>();

        public FrameworkElement FeatureView { get { return null; } }

        public ReadOnlyObservableCollection<IContentInformation> SidebarActions { get { return mSidebarActions; } }

        private readonly ObservableCollection<IPowerPanelView> mPowerPanelViews = new ObservableCollection<IPowerPanelView>();

        public ReadOnlyObservableCollection<IPowerPanelView> PowerPanelViews { get { return new ReadOnlyObservableCollection<IPowerPanelView>(mPowerPanelViews); } }

        public ISidebarPopoverContent SidebarPopoverViewModel { get { return null; } }

        public FrameworkElement DashboardBadge { get { return null; } }

        public string Title { get { return ExtensionTitle; } set { } }

        public Geometry Glyph { get; set; }

        public int Rank { get { return 9997; } }

        public bool HasStatusPanels { get { return false; } }
        public string ExtensionTitle { get { return "Agent Control Extension"; } }

        public string Version { get { return "7.1.0.0"; } }
        public string Copyright { get { return "© 2014 Elderix Networks Corporation,"; } }
        public string Summary { get { return "Lets the agent set account codes, classify, end the worktimer and request help."; } }

        public Feature()
        {
            // Extension must be constructed first; Shutdown and the view models read the feature from it.
            Extension.Instance.SetFeature(this);
        }

        public void Initialize()
        {
            IExtensionHost host = Extension.Instance.ExtensionHost;
            SideBarStats = new SideBarStatsViewModel();
            InitializeSettings();

            var actions = new ObservableCollection<IContentInformation>();
            AddSetAccountCodeAction(host, actions);
            mClassifyAction = AgentSidebarFactory.CreateCommandAction(ActionName.Classify, Properties.Resources.Classify, ActionGlyph,
                () => new ClassifyViewModel(host, Extension.Instance.EmployeeAssistant), () => Properties.Resources.ClassifyInfo, OpenPopover);
            actions.Add(mClassifyAction);
            actions.Add(AgentSidebarFactory.CreateCommandAction(ActionName.RemoveWorktimer, Properties.Resources.RemoveWorktimer, ActionGlyph,
                null, () => Properties.Resources.RemoveWorktimer, CancelWorktimer));
            AddRequestHelpAction(host, actions);

            mSidebarActions = new ReadOnlyObservableCollection<IContentInformation>(actions);
            OnPropertyChanged("SidebarActions");
        }

        /// <summary>
        /// The set-account-code and request-help actions, with their popovers, are added in
        /// Feature.Popovers.cs; while their view models do not build, the sidebar goes without them.
        /// </summary>
        partial void AddSetAccountCodeAction(IExtensionHost host, ObservableCollection<IContentInformation> actions);

        partial void AddRequestHelpAction(IExtensionHost host, ObservableCollection<IContentInformation> actions);

        /// <summary>
        /// The popover actions' own work: none; the host opens the action's PopoverContent when the
        /// action reports ActionInvoked, which ImplContentInformation does only for an action that has one.
        /// </summary>
        private static void OpenPopover(IContentAction action)
        {
        }

        /// <summary>
        /// Opens the classify popover, as a click on the classify action does.
        /// </summary>
        internal void DisplayClassifyView()
        {
            (mClassifyAction as ImplContentInformation)?.InvokeAction();
        }

        /// <summary>
        /// Ends the employee's worktimer on the realtime server (the remove-worktimer action).
        /// </summary>
        internal void CancelWorktimer(IContentAction action)
        {
            RealtimeServer.CancelWorkTimer();
        }

        /// <summary>
        /// Adds the shut-down panel (sign out or exit) to the power panels; the dashboard calls it once
        /// when it takes the features in, before it reads their power panels.
        /// </summary>
        public void AddShutDownPowerPanel()
        {
            var viewModel = new ShutDownViewModel();
            var view = new ShutDownView { DataContext = viewModel };
            viewModel.RegisterView(view);
            mPowerPanelViews.Add(view);
        }

        /// <summary>
        /// The agent's settings, with the members that App and the dashboard call, are in
        /// Feature.Settings.cs; while their view models do not build, the feature goes without them.
        /// </summary>
        partial void InitializeSettings();

        public void RegisterStatusPanels(IStatusPanelHost host)
        {
            // HasStatusPanels is false, so the host is not expected to call this.
            throw new System.NotSupportedException();
        }

        public IFeature OnNotificationClicked(string notificationKey)
        {
            return null;
        }

        public void Dispose()
        {
        }
    }
}
