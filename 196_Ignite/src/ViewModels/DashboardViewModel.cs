/*
 * View model for the main window: it builds dashboard, sidebar, power-panel and status-panel
 * collections from the loaded features, registers app commands that route to its window, panel and
 * sign-out methods, and reacts to enterprise sign-in and employee load events. Sign-out and exit
 * both pass through ShouldDeferDueToActiveAgents, which runs the chosen action at once or holds it
 * until the user confirms or the last ACD conversation ends. Collapse and expand switch the window
 * between a narrow sidebar strip and its full layout, docking it to the communicator when allowed.
 * Each overlay flag change recomputes and reports whether any overlay is in use.
 */
#pragma warning disable CS0168
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using AgentControlExtension.ViewModels;
using Ignite.Controllers;
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.Utilities;
using Ignite.Properties;
using Microsoft.Win32;
using MultimediaExtension.ViewModels;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace Ignite.ViewModels
{
    using Resources = Ignite.Properties.Resources;
  internal class DashboardViewModel : ViewModelBase, IStatusPanelHost, IEnterpriseStatusObserver
  {
    /// <summary>
    /// Key under which the window position string is saved at pre-sign-out and read back when the
    /// enterprise or an employee is loaded.
    /// </summary>
    private static readonly string ProfileKey = "mainwindowsizeandposition";

    /// <summary>
    /// Bound visibility held as a string; CommunicatorControllerOnOnRestore sets it to "Hidden"
    /// while it replays restore and maximize, then back to "Visible".
    /// </summary>
    private string mIsVisible = "Visible";
    /// <summary>
    /// Chooses exit (true) or restart (false) when a forced or deferred sign-out completes. The
    /// deferred branches of SignOutAndRestart and SignOutAndExit record which one was asked for, so
    /// SignOutExitOrRestart can repeat the same choice later.
    /// </summary>
    private bool mExitOnSignout = true;
    /// <summary>
    /// Remote sign-out warning text; the sign-out methods swap it between the normal and the
    /// deferred resource string depending on whether other agents must be logged out first.
    /// </summary>
    private string mSignoutRemoteWarning = Resources.AgentSignOutWarning;

    private IStatusPanelItem mCurrentStatusView;
    private IFeature mSelectedFeature;
    private object mSelectedFeatureViewModel;
    private IPowerPanelView mSelectedPowerPanelView;
    private ISidebarPopoverContent mSidebarPopoverContentViewModel;
    private UIWindowState mWindowState;
    /// <summary>
    /// Captured when the real-time connection is found down; TimeSinceDisconnect is measured from
    /// it on every read.
    /// </summary>
    private DateTime mTimeOfDisconnect;
    /// <summary>
    /// Ticking subscription that exists only while real-time is disconnected. Null means no timer
    /// is running, which is what stops UpdateRealtimeConnectionState from starting a second one on
    /// repeated disconnect notifications.
    /// </summary>
    private IDisposable mObserverDisconnectionTimer;
    private TimeSpan mTimeTillForcedSignout;
    /// <summary>
    /// Sign-out or exit action held while the user decides whether to sign out with active agents.
    /// ContinueSignout runs it, the conversation handler runs it when the list empties, and
    /// CancelSignout drops it.
    /// </summary>
    private Action mSignOutWithActiveAgentsAction;
    private string mWindowPosition;
    private string mShowShutdownOverlayMessage;

    private bool mAGPChecked;
    private bool mShowPowerPanelView;
    private bool mShowSidebarView;
    private bool mSidebarDirectionRight;
    private bool mShowSignInOverlay;
    private bool mShowStatusBar;
    private bool mShowAGPPanel;
    /// <summary>
    /// False until the application signs in. While false, the warning getters return false,
    /// ShutdownOverlayMessage returns null and IsRealtimeConnected reports true, so no disconnect
    /// or shutdown overlay can appear before sign-in.
    /// </summary>
    private bool mRealtimeStatusIsAvailable;
    private bool mShowForcedSignoutWarning;
    private bool mShowDisconnectExitButton;
    private bool mShowVoiceAgentWarning;
    private bool mShowSignOutWithActiveAgents;
    private double mMinHeight;

    private double mSideBarIconButtonHeight;
    private double mSideBarIconViewBoxHeight;
    private bool mSideBarCollapsed;
    private bool mAlwaysShowSidebar;
    /// <summary>
    /// Set only by ShowSideBarIfCollapsed, so HideSideBarIfCollapsable closes just a sidebar that
    /// the classification warning opened and leaves one the user opened alone.
    /// </summary>
    private bool mSideBarTemporarlyShown;
    private string mSignOutMessage;
    private IEnterpriseAssistant EnterpriseAssistant;
    private FeedbackViewModel mFeedbackViewModel;

    /// <summary>
    /// Construction order matters: commands and event handlers are attached before the collections
    /// are built, and PowerPanelViews gets its CollectionChanged handler before any view is added,
    /// so PowerPanelViewModels mirrors every view from the start.
    /// </summary>
    public DashboardViewModel() : base(false)
    {
      // Each app command name maps to a delegate on this instance, so other code can trigger
      // sign-out, exit, window and panel actions by name without holding a reference to the view
      // model.
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.SignOut.ToString(), new DelegateCommand<bool>(SignOut));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.Exit.ToString(), new DelegateCommand<object>(Exit));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.Help.ToString(), new DelegateCommand(Help));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.MaximizeWindow.ToString(), new DelegateCommand(MaximizeWindow));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.RestoreWindow.ToString(), new DelegateCommand(RestoreWindow));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.MinimizeWindow.ToString(), new DelegateCommand(MinimizeWindow));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.SelectNextTheme.ToString(), new DelegateCommand(SelectNextTheme));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.ShowPowerPanel.ToString(), new DelegateCommand<PowerPanelType>(ShowPowerPanel));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.ClosePowerPanel.ToString(), new DelegateCommand<PowerPanelType>(ClosePowerPanel));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.SelectDashboard.ToString(), new DelegateCommand<IFeature>(SelectDashboard));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.ShowSidebarRegion.ToString(), new DelegateCommand(ShowSidebarRegion));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.CloseSidebarRegion.ToString(), new DelegateCommand(CloseSidebarRegion));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.ShowSignInRegion.ToString(), new DelegateCommand(ShowSignInRegion));
      ApplicationStateController.Instance.RegisterAppCommand(AppCommandActionNames.CloseSignInRegion.ToString(), new DelegateCommand(CloseSignInRegion));

      ClientCommunicatorPosition = null;
      IsApplicationExitRequested = false;
      IsApplicationExiting = false;
      ((App)Application.Current).AddObserver(this);

      // Features register status panels later through AddStatus into AvailableStatusPanels;
      // ActiveStatusPanels holds the subset currently shown, in the order SetStatus added them.
      AvailableStatusPanels = new List<IStatusPanelItem>();
      ActiveStatusPanels = new List<IStatusPanelItem>();

      // These three handlers drive the disconnect overlay and the voice-agent warning overlay.
      ExtensionController.Instance.RealtimeConnectedChanged += OnRealtimeConnectedChanged;
      ExtensionController.Instance.VoiceAgentsUnavailable += OnVoiceAgentsUnavailable;
      ExtensionController.Instance.VoiceAgentsAvailable += OnVoiceAgentsAvailable;

      // When the extension controller has no feature list, Features, Dashboards, SidebarActions,
      // PowerPanelViews and PowerPanelViewModels all stay null.
      if (ExtensionController.Instance.Features != null)
      {
        Features = new ObservableCollection<IFeature>(ExtensionController.Instance.Features);

        // If the agent-control feature is loaded it supplies the sidebar statistics, and its
        // AddShutDownPowerPanel call is made before the power panel views are gathered further
        // down.
        IFeature agentControlFeature = Features.FirstOrDefault(f => f is AgentControlExtension.Feature);
        if (agentControlFeature != null)
        {
          SideBarStats = ((AgentControlExtension.Feature)agentControlFeature).SideBarStats;
          ((AgentControlExtension.Feature)agentControlFeature).AddShutDownPowerPanel();
        }

        // Only features with at least one dashboard view model become dashboards, highest Rank
        // first; selecting one later shows its first dashboard view model.
        Dashboards = new ObservableCollection<IFeature>(ExtensionController.Instance.Features.Where(f => f.DashboardViewModels != null && f.DashboardViewModels.Count != 0).OrderByDescending(f => f.Rank));
        Dashboards.CollectionChanged += OnFeaturesChanged;

        // One CollectionContainer per feature wraps that feature's live SidebarActions collection,
        // so items the feature adds or removes later appear in the composite. The cast to
        // INotifyCollectionChanged requires each such collection to raise change notifications.
        SidebarActions = new CompositeCollection();
        ExtensionController.Instance.Features.Where(f => f.SidebarActions != null).ToList().ForEach(f =>
        {
          // Items already present are wired here; later additions and removals are wired by
          // OnSidebarActionCollectionChanged.
          foreach (IContentInformation item in f.SidebarActions)
          {
            RegisterSidebarAction(item);
          }

          var collection = new CollectionContainer { Collection = f.SidebarActions };
          ((INotifyCollectionChanged)collection.Collection).CollectionChanged += OnSidebarActionCollectionChanged;
          SidebarActions.Add(collection);
        }
        );

        PowerPanelViews = new ObservableCollection<IPowerPanelView>();
        PowerPanelViews.CollectionChanged += OnPowerPanelViewsCollectionChanged;
        ExtensionController.Instance.Features.Where(f => f.PowerPanelViews != null).SelectMany(i => i.PowerPanelViews).ToList().ForEach(f =>
        {
          PowerPanelViews.Add(f);
        }
        );

        // Each feature with status panels calls back into this host, which is how
        // AvailableStatusPanels gets filled through AddStatus.
        ExtensionController.Instance.Features.Where(f => f.HasStatusPanels).ToList().ForEach(f => f.RegisterStatusPanels(this));
      }

      // Five window commands, each with a path geometry for its icon and routed through
      // ExecuteWindowCommand by its ActionName key. UpdateWindowCommandStates looks up Minimize,
      // Restore and Maximize with First, so all three must stay in this collection.
      WindowCommands = new ObservableCollection<IContentAction>
      {
        new WindowCommandItem(ActionName.Feedback, Resources.Feedback, "M63.999996,18.073C75.039375,18.073 83.987999,27.021107 83.987999,38.060093 83.987999,45.185016 80.249702,51.420254 74.638161,54.960716L78.53746,66.255996 67.361382,57.743488C66.266457,57.929485 65.14843,58.048084 63.999996,58.048084 52.960621,58.048084 44.012001,49.098976 44.012001,38.060093 44.012001,27.021107 52.960621,18.073 63.999996,18.073z M0,0L64,0 64,11.406C49.302826,11.405999 37.346001,23.36313 37.346001,38.060093 37.346001,41.045597 37.839336,43.918018 38.748764,46.600113L38.955521,47.186001 21.946999,47.186001 11.108,63.462002 11.108,47.186001 0,47.186001z", ExecuteWindowCommand),
        new WindowCommandItem(ActionName.Help, Resources.Help, "F1M1355.27,1727.8L1346.08,1727.8C1346.06,1726.48 1346.05,1725.67 1346.05,1725.38 1346.05,1722.41 1346.54,1719.96 1347.52,1718.04 1348.51,1716.12 1350.47,1713.96 1353.43,1711.56 1356.38,1709.16 1358.14,1707.58 1358.72,1706.84 1359.61,1705.66 1360.05,1704.37 1360.05,1702.95 1360.05,1700.98 1359.27,1699.29 1357.7,1697.89 1356.12,1696.49 1354,1695.78 1351.34,1695.78 1348.77,1695.78 1346.62,1696.52 1344.89,1697.98 1343.16,1699.44 1341.98,1701.68 1341.33,1704.68L1332.04,1703.53C1332.3,1699.23 1334.13,1695.58 1337.53,1692.58 1340.93,1689.58 1345.38,1688.08 1350.91,1688.08 1356.72,1688.08 1361.34,1689.6 1364.77,1692.63 1368.21,1695.67 1369.92,1699.2 1369.92,1703.24 1369.92,1705.47 1369.29,1707.58 1368.03,1709.58 1366.77,1711.57 1364.08,1714.28 1359.95,1717.71 1357.81,1719.49 1356.48,1720.92 1355.97,1722 1355.45,1723.08 1355.22,1725.01 1355.27,1727.8z M1346.08,1741.41L1346.08,1731.29 1356.2,1731.29 1356.2,1741.41 1346.08,1741.41z", ExecuteWindowCommand),
        new WindowCommandItem(ActionName.Minimize, Resources.Minimize, "M0,0L53.333,0 53.333,8.888 0,8.888z", ExecuteWindowCommand),
        new WindowCommandItem(ActionName.Restore, Resources.Restore, "M7.6501404,21.210974C6.6003032,21.210974,5.7401686,21.970794,5.7401686,22.890781L5.7401686,43.472335C5.7401686,44.402579,6.6003032,45.162398,7.6501404,45.162398L46.211398,45.162398C47.261481,45.162398,48.121615,44.402579,48.121615,43.472335L48.121615,22.890781C48.121615,21.970794,47.261481,21.210974,46.211398,21.210974z M25.910718,13.400355C24.380885,13.400354 23.140613,14.640189 23.140613,16.170573 23.140613,17.700468 24.380885,18.950558 25.910718,18.950558 27.440795,18.950558 28.690833,17.700468 28.690833,16.170573 28.690833,14.640189 27.440795,13.400354 25.910718,13.400355z M16.850621,13.400355C15.320545,13.400354 14.080516,14.640189 14.080516,16.170573 14.080516,17.700468 15.320545,18.950558 16.850621,18.950558 18.390464,18.950558 19.630738,17.700468 19.630738,16.170573 19.630738,14.640189 18.390464,13.400354 16.850621,13.400355z M7.8002916,13.400355C6.2602044,13.400354 5.0201755,14.640189 5.020176,16.170573 5.0201755,17.700468 6.2602044,18.950558 7.8002916,18.950558 9.3303681,18.950558 10.570397,17.700468 10.570397,16.170573 10.570397,14.640189 9.3303681,13.400354 7.8002916,13.400355z M1.9099715,9.7199147L51.371715,9.7199147C52.431563,9.7199145,53.291698,10.580328,53.291698,11.639974L53.291698,48.442908C53.291698,49.503043,52.431563,50.352714,51.371715,50.352714L1.9099715,50.352714C0.85012413,50.352714,0,49.503043,0,48.442908L0,11.639974C0,10.580328,0.85012413,9.7199145,1.9099715,9.7199147z M15.069444,0L59.340991,0C61.170642,0,62.660358,1.4898348,62.660358,3.3196311L62.660358,40.425508C62.660358,42.145316 61.270621,43.535163 59.550948,43.535163 57.831279,43.535163 56.441543,42.145316 56.441543,40.425508L56.441543,6.6292632 15.069444,6.6292632C13.239793,6.6292636 11.750077,5.1494279 11.750077,3.3196311 11.750077,1.4898348 13.239793,0 15.069444,0z", ExecuteWindowCommand),
        new WindowCommandItem(ActionName.Maximize, Resources.Maximize, "F1M2302.41,5429.26L2244.22,5429.26C2242.98,5429.26,2241.99,5430.27,2241.99,5431.51L2241.99,5474.78C2241.99,5476.03,2242.98,5477.04,2244.22,5477.04L2302.41,5477.04C2303.64,5477.04,2304.66,5476.03,2304.66,5474.78L2304.66,5431.51C2304.66,5430.27,2303.64,5429.26,2302.41,5429.26 M2272.45,5433.57C2274.26,5433.57 2275.72,5435.03 2275.72,5436.84 2275.72,5438.64 2274.26,5440.1 2272.45,5440.1 2270.64,5440.1 2269.19,5438.64 2269.19,5436.84 2269.19,5435.03 2270.64,5433.57 2272.45,5433.57 M2261.8,5433.57C2263.61,5433.57 2265.08,5435.03 2265.08,5436.84 2265.08,5438.64 2263.61,5440.1 2261.8,5440.1 2260,5440.1 2258.54,5438.64 2258.54,5436.84 2258.54,5435.03 2260,5433.57 2261.8,5433.57 M2251.15,5433.57C2252.96,5433.57 2254.41,5435.03 2254.41,5436.84 2254.41,5438.64 2252.96,5440.1 2251.15,5440.1 2249.35,5440.1 2247.89,5438.64 2247.89,5436.84 2247.89,5435.03 2249.35,5433.57 2251.15,5433.57 M2298.57,5469.15C2298.57,5470.24,2297.56,5471.13,2296.32,5471.13L2250.98,5471.13C2249.74,5471.13,2248.74,5470.24,2248.74,5469.15L2248.74,5444.95C2248.74,5443.85,2249.74,5442.96,2250.98,5442.96L2296.32,5442.96C2297.56,5442.96,2298.57,5443.85,2298.57,5444.95L2298.57,5469.15z", ExecuteWindowCommand)
      };
      // Running Restore at start hides the Restore button and sets WindowState to Normal, whose
      // setter then shows Minimize and Maximize and hides Restore.
      ExecuteWindowCommand(WindowCommands.FirstOrDefault(c => c.Key == ActionName.Restore));
      mFeedbackViewModel = new FeedbackViewModel();
    }

    public IEmployeeAssistant EmployeeAssistant { get; private set; }

    public ObservableCollection<IFeature> Features { get; private set; }

    public ObservableCollection<IFeature> Dashboards { get; private set; }

    public MainWindow MainWindow { get; set; }

    /// <summary>
    /// Setting null is ignored while any dashboard exists, so bindings cannot clear the selection;
    /// null only sticks when the list is empty. A new selection replaces SelectedDashboardViewModel
    /// with the feature's first dashboard view model, or null when the feature has none.
    /// </summary>
    public IFeature SelectedDashboard
    {
      get { return mSelectedFeature; }
      set
      {
        if (value == null && Dashboards.Count != 0) return;
        if (mSelectedFeature == value) return;

        SetPropertyValue(value, ref mSelectedFeature, "SelectedDashboard");

        SelectedDashboardViewModel = mSelectedFeature != null && mSelectedFeature.DashboardViewModels.Count != 0
          ? mSelectedFeature.DashboardViewModels[0]
          : null;
      }
    }

    public object SelectedDashboardViewModel
    {
      get { return mSelectedFeatureViewModel; }
      set { SetPropertyValue(value, ref mSelectedFeatureViewModel, "SelectedDashboardViewModel"); }
    }

    /// <summary>
    /// Opening a popover first closes any open power panel so only one of the two is visible. The
    /// setter also raises ShowSidebarInformationToolTips, which is true only while no popover is
    /// open, and recomputes the overlay state.
    /// </summary>
    public ISidebarPopoverContent SidebarPopoverContentViewModel
    {
      get { return mSidebarPopoverContentViewModel; }
      set
      {
        if (value != null && ShowPowerPanelView)
        {
          ClosePowerPanel(PowerPanelType.None);
        }

        SetPropertyValue(value, ref mSidebarPopoverContentViewModel, "SidebarPopoverContentViewModel", "ShowSidebarInformationToolTips");
        UpdateNotifyOverlayIsInUse();
      }
    }

    public CompositeCollection SidebarActions { get; private set; }

    public ObservableCollection<IContentAction> WindowCommands { get; private set; }

    /// <summary>
    /// Every state change reruns UpdateWindowCommandStates so the Minimize, Restore and Maximize
    /// buttons match the new state.
    /// </summary>
    public UIWindowState WindowState
    {
      get { return mWindowState; }
      set
      {
        SetPropertyValue(value, ref mWindowState, "WindowState");
        UpdateWindowCommandStates();
      }
    }

    /// <summary>
    /// While maximized, the stored position becomes the localized Maximize text whatever value is
    /// passed. This string is saved under ProfileKey at pre-sign-out and later handed back to
    /// MainWindow.SetWindowPosition on load.
    /// </summary>
    public string WindowPosition
    {
      get { return mWindowPosition; }
      set
      {
        string newvalue = value;
        if (WindowState == UIWindowState.Maximized)
        {
          newvalue = Resources.Maximize;
        }
        SetPropertyValue(newvalue, ref mWindowPosition, "WindowPosition");
      }
    }

    /// <summary>
    /// Plain title until an employee is loaded; OnApplicationLoadedEmployee raises the change once
    /// one is, adding the employee's name.
    /// </summary>
    public string IgniteTitle
    {
      get
      {
        if (EmployeeAssistant == null)
        {
          return "Ignite";
        }
        return "Ignite - " + EmployeeAssistant.Employee.Name;
      }
    }

    /// <summary>
    /// This property will return the minimum width of Ignite, taking into account any OS scaling that may be in place.
    /// </summary>
    public double GetScaledMinWidth
    {
      get
      {
        // Horizontal DPI is read from a non-public static property of SystemParameters by
        // reflection and divided by 96, the base DPI. At 144 DPI the factor is 1.5 and the result
        // is 800 / 1.5, about 533.3; at 96 DPI it is 800.
        double scalingFactor = (int)typeof(SystemParameters).GetProperty("DpiX", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null) / 96.0;

        return 800 / scalingFactor;
      }
    }

    public double MinHeight
    {
      get { return mMinHeight; }
      set
      {
        SetPropertyValue(value, ref mMinHeight, "MinHeight");
      }
    }

    public double SideBarIconButtonHeight
    {
      get { return mSideBarIconButtonHeight; }
      set
      {
        SetPropertyValue(value, ref mSideBarIconButtonHeight, "SideBarIconButtonHeight");
      }
    }

    public double SideBarIconViewBoxHeight
    {
      get { return mSideBarIconViewBoxHeight; }
      set
      {
        SetPropertyValue(value, ref mSideBarIconViewBoxHeight, "SideBarIconViewBoxHeight");
      }
    }

    public ISignInServiceProvider SignInService
    {
      get { return ExtensionController.Instance.SignInService; }
    }

    public ObservableCollection<IPowerPanelView> PowerPanelViews { get; private set; }

    public IPowerPanelView SelectedPowerPanelView
    {
      get { return mSelectedPowerPanelView; }
      set
      {
        // Each selection adds a DismissPowerPanel handler. ClosePowerPanel removes it; a view
        // selected twice without closing still has it once.
        if (mSelectedPowerPanelView != null)
        {
          mSelectedPowerPanelView.DismissPowerPanel -= OnDismissPowerPanel;
        }
        // Both names are raised because SelectedPowerPanelViewModel is derived from the selected
        // view.
        SetPropertyValue(value, ref mSelectedPowerPanelView, "SelectedPowerPanelView", "SelectedPowerPanelViewModel");

        if (SelectedPowerPanelView != null)
        {
          SelectedPowerPanelView.DismissPowerPanel += OnDismissPowerPanel;
        }
      }
    }

    /// <summary>
    /// Setting looks up the view whose ViewModel matches and selects it, so a value with no
    /// matching view selects null. The change notification is raised even when the value equals the
    /// current one.
    /// </summary>
    public IPowerPanelViewModel SelectedPowerPanelViewModel
    {
      get { return SelectedPowerPanelView == null ? null : SelectedPowerPanelView.ViewModel; }
      set
      {
        IPowerPanelViewModel currentPowerPanelViewModel = SelectedPowerPanelView != null
          ? SelectedPowerPanelView.ViewModel
          : null;

        if (value != currentPowerPanelViewModel)
        {
          SelectedPowerPanelView = PowerPanelViews.FirstOrDefault(p => p.ViewModel == value);
        }

        OnPropertyChanged("SelectedPowerPanelViewModel");
      }
    }

    public ObservableCollection<IPowerPanelViewModel> PowerPanelViewModels { get; private set; }

    public List<IStatusPanelItem> AvailableStatusPanels { get; private set; }

    public List<IStatusPanelItem> ActiveStatusPanels { get; private set; }

    /// <summary>
    /// Panel shown in the status area; SetStatus, ClearStatus, NextStatus and PreviousStatus move
    /// it among ActiveStatusPanels.
    /// </summary>
    public IStatusPanelItem VisibleStatusPanel
    {
      get { return mCurrentStatusView; }
      set { SetPropertyValue(value, ref mCurrentStatusView, "VisibleStatusPanel"); }
    }

    public SideBarStatsViewModel SideBarStats { get; private set; }

    /// <summary>
    /// Computed on each read; the disconnect timer raises its change once a second so bound text
    /// refreshes.
    /// </summary>
    public TimeSpan TimeSinceDisconnect
    {
      get { return DateTime.Now - mTimeOfDisconnect; }
    }

    public TimeSpan TimeTillForcedSignout
    {
      get { return mTimeTillForcedSignout; }
      set { SetPropertyValue(value, ref mTimeTillForcedSignout, "TimeTillForcedSignout"); }
    }

    public bool WasMaximized { get; set; }

    public bool IsApplicationExitRequested { get; private set; }

    public bool IsApplicationExiting { get; private set; }

    /// <summary>
    /// The selector appears only with two or more active panels, since with one there is nothing to
    /// cycle to.
    /// </summary>
    public bool ShowStatusPanelSelector
    {
      get { return ActiveStatusPanels != null && ActiveStatusPanels.Count > 1; }
    }

    public bool ShowSignInOverlay
    {
      get { return mShowSignInOverlay; }
      set
      {
        SetPropertyValue(value, ref mShowSignInOverlay, "ShowSignInOverlay");
        UpdateNotifyOverlayIsInUse();
      }
    }

    public bool ShowSidebarInformationToolTips
    {
      get { return SidebarPopoverContentViewModel == null; }
    }

    /// <summary>
    /// Direction is set before the flag, so SidebarDirectionRight already follows the always-shown
    /// rule when bindings see ShowSidebarView change.
    /// </summary>
    public bool ShowSidebarView
    {
      get { return mShowSidebarView; }
      set
      {
        SidebarDirectionRight = value;
        SetPropertyValue(value, ref mShowSidebarView, "ShowSidebarView");
      }
    }

    /// <summary>
    /// With the always-shown setting on, the value is inverted and AlwaysShowSidebar set true;
    /// otherwise it is stored as given and AlwaysShowSidebar cleared. For example ShowSidebarView =
    /// true gives SidebarDirectionRight false when always-shown is on and true when it is off. The
    /// change is raised even when nothing changed.
    /// </summary>
    public bool SidebarDirectionRight
    {
      get { return mSidebarDirectionRight; }
      set
      {
        if (SettingsPanelKeys.IsSideBarAlwaysShown((App)Application.Current))
        {
          AlwaysShowSidebar = true;
          mSidebarDirectionRight = !value;
        }
        else
        {
          AlwaysShowSidebar = false;
          mSidebarDirectionRight = value;
        }
        OnPropertyChanged("SidebarDirectionRight");
      }
    }

    public bool ShowPowerPanelView
    {
      get { return mShowPowerPanelView; }
      set
      {
        SetPropertyValue(value, ref mShowPowerPanelView, "ShowPowerPanelView");
        UpdateNotifyOverlayIsInUse();
      }
    }

    public bool AGPChecked
    {
      get { return mAGPChecked; }
      set { SetPropertyValue(value, ref mAGPChecked, "AGPChecked"); }
    }

    public bool ShowAGPPanel
    {
      get { return mShowAGPPanel; }
      set { SetPropertyValue(value, ref mShowAGPPanel, "ShowAGPPanel"); }
    }

    public bool ShowStatusBar
    {
      get { return mShowStatusBar; }
      set { SetPropertyValue(value, ref mShowStatusBar, "ShowStatusBar"); }
    }

    public bool ShowDisconnectExitButton
    {
      get { return mShowDisconnectExitButton; }
      set { SetPropertyValue(value, ref mShowDisconnectExitButton, "ShowDisconnectExitButton"); }
    }

    public bool SideBarCollapsed
    {
      get { return mSideBarCollapsed; }
      set
      {
        SetPropertyValue(value, ref mSideBarCollapsed, "SideBarCollapsed");
      }
    }

    public bool AlwaysShowSidebar
    {
      get { return mAlwaysShowSidebar; }
      set
      {
        SetPropertyValue(value, ref mAlwaysShowSidebar, "AlwaysShowSidebar");
      }
    }

    /// <summary>
    /// Reports connected while real-time status is not yet available or no extension controller
    /// exists, so startup never shows the disconnect overlay; the log call evaluates the same
    /// expression.
    /// </summary>
    public bool IsRealtimeConnected
    {
      get
      {
        Logger.Log(this, Level.Debug, "IsRealtimeConnected {0}", !mRealtimeStatusIsAvailable || ExtensionController.Instance == null ? true : ExtensionController.Instance.IsRealtimeConnected);
        if (!mRealtimeStatusIsAvailable) return true;
        return ExtensionController.Instance == null ? true : ExtensionController.Instance.IsRealtimeConnected;
      }
    }

    public bool ShowVoiceAgentWarning
    {
      get
      {
        Logger.Log(this, Level.Debug, ("ShowVoiceAgentWarning {0}"), mRealtimeStatusIsAvailable && mShowVoiceAgentWarning);
        return mRealtimeStatusIsAvailable && mShowVoiceAgentWarning;
      }
      set
      {
        Logger.Log(this, Level.Debug, ("Setting ShowVoiceAgentWarning to: {0}"), value);

        // While this overlay is up, MainWindow_PreviewKeyDown swallows Tab so focus cannot move
        // behind it. The handler is attached or detached only when the flag actually changes, so
        // setting the same value twice adds no second subscription here. MainWindow must be set
        // before the value changes.
        if (value != mShowVoiceAgentWarning)
        {
          if (value)
          {
            MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
          }
          else
          {
            MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
          }
        }
        SetPropertyValue(value, ref mShowVoiceAgentWarning, "ShowVoiceAgentWarning");
        UpdateNotifyOverlayIsInUse();
      }
    }

    public bool ShowForcedSignoutWarning
    {
      get
      {
        Logger.Log(this, Level.Debug, ("ShowForcedSignoutWarning {0}"), mRealtimeStatusIsAvailable && mShowForcedSignoutWarning);
        return mRealtimeStatusIsAvailable && mShowForcedSignoutWarning;
      }
      set
      {
        Logger.Log(this, Level.Debug, ("Setting ShowForcedSignoutWarning to: {0}"), value);

        // Same Tab-blocking hook as ShowVoiceAgentWarning, toggled only on an actual change of
        // this flag.
        if (value != mShowForcedSignoutWarning)
        {
          if (value)
          {
            MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
          }
          else
          {
            MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
          }
        }

        SetPropertyValue(value, ref mShowForcedSignoutWarning, "ShowForcedSignoutWarning");
        UpdateNotifyOverlayIsInUse();
      }
    }

    public bool ShowSignOutWithActiveAgents
    {
      get
      {
        Logger.Log(this, Level.Debug, ("ShowSignOutWithActiveAgents {0}"), mRealtimeStatusIsAvailable && mShowSignOutWithActiveAgents);
        return mRealtimeStatusIsAvailable && mShowSignOutWithActiveAgents;
      }
      set
      {
        Logger.Log(this, Level.Debug, ("Setting ShowSignOutWithActiveAgents to: {0}"), value);

        // Same Tab-blocking hook as ShowVoiceAgentWarning, toggled only on an actual change of
        // this flag.
        if (value != mShowSignOutWithActiveAgents)
        {
          if (value)
          {
            MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
          }
          else
          {
            MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
          }
        }

        SetPropertyValue(value, ref mShowSignOutWithActiveAgents, "ShowSignOutWithActiveAgents");
        UpdateNotifyOverlayIsInUse();
      }
    }

    public string ShutdownOverlayMessage
    {
      get
      {
        Logger.Log(this, Level.Debug, ("ShutdownOverlayMessage {0}"), mRealtimeStatusIsAvailable ? mShowShutdownOverlayMessage : null);
        return mRealtimeStatusIsAvailable ? mShowShutdownOverlayMessage : null;
      }
      set
      {
        Logger.Log(this, Level.Debug, ("Setting ShutdownOverlayMessage to: {0}"), value);

        // A non-empty message supersedes the three warning overlays and turns them off before it
        // is stored. Null or empty leaves the stored message as it was and only refreshes the
        // overlay-in-use state.
        if (!string.IsNullOrEmpty(value))
        {
          ShowVoiceAgentWarning = false;
          ShowForcedSignoutWarning = false;
          ShowSignOutWithActiveAgents = false;
          SetPropertyValue(value, ref mShowShutdownOverlayMessage, "ShutdownOverlayMessage");
        }
        UpdateNotifyOverlayIsInUse();
      }
    }

    public string SignOutMessage
    {
      get { return mSignOutMessage; }
      set { SetPropertyValue(value, ref mSignOutMessage, "SignOutMessage"); }
    }

    public string SignoutRemoteWarning
    {
      get { return mSignoutRemoteWarning; }
      set
      {
        Logger.Log(this, Level.Debug, ("Setting SignoutRemoteWarning to: {0}"), value);
        SetPropertyValue(value, ref mSignoutRemoteWarning, "SignoutRemoteWarning");
      }
    }

    public string IsVisible
    {
      get { return mIsVisible; }
      set { SetPropertyValue(value, ref mIsVisible, "IsVisible"); }
    }

    /// <summary>
    /// Side on which the communicator sits; CollapseIgnite and ExpandIgnite derive
    /// SidebarDirectionRight from it when the always-shown setting is on.
    /// </summary>
    public CommunicatorPosition? ClientCommunicatorPosition { get; set; }

    /// <summary>
    /// Returns null, so no property names are listed for automatic updates.
    /// </summary>
    public override List<string> GetAutoUpdatePropertyNames()
    {
      return null;
    }

    private void OnFeaturesChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          // Selection is delayed 100 ms through an Rx timer so it runs after the collection change
          // has completed; a newly added feature becomes the selected dashboard. The callback runs
          // on the timer's scheduler.
          Observable.Timer(TimeSpan.FromMilliseconds(100)).Subscribe(t => SelectDashboard(e.NewItems[0] as IFeature));
          break;

        case NotifyCollectionChangedAction.Remove:
          Observable.Timer(TimeSpan.FromMilliseconds(100)).Subscribe(t =>
          {
            // After a removal, the current dashboard is replaced by the first remaining one, or
            // cleared when none remain, which is the only case SelectedDashboard's setter accepts
            // null.
            if (e.OldItems.Count == 0) return;

            if (e.OldItems.Contains(SelectedDashboard))
            {
              SelectDashboard(Dashboards.Count != 0 ? Dashboards[0] : null);
            }
          }
           );
          break;
      }
    }

    /// <summary>
    /// Dispatches by the command's ActionName key. Restore and Maximize hide their own button
    /// before changing state, after which the WindowState setter resets every button's visibility.
    /// A key that matches none of these does nothing.
    /// </summary>
    private void ExecuteWindowCommand(IContentAction item)
    {
      // If this is a theme change action, select the next theme and leave.
      if (item.Key == ActionName.SelectNextTheme)
      {
        SelectNextTheme();
        return;
      }

      // If this is a minimize action, minimize and leave.
      if (item.Key == ActionName.Minimize)
      {
        MinimizeWindow();
        return;
      }

      // If this is a restore action, hide it and restore the window.
      if (item.Key == ActionName.Restore)
      {
        item.Visible = false;

        RestoreWindow();
        return;
      }

      // If this is a maximize action, hide it and maximize the window.
      if (item.Key == ActionName.Maximize)
      {
        item.Visible = false;
        MaximizeWindow();
        return;
      }

      // If this is help, show online help and leave.
      if (item.Key == ActionName.Help)
      {
        Help();
        return;
      }
      
      // If this is a feedback, show the feedback window
      if (item.Key == ActionName.Feedback)
      {
        Feedback();
        return;
      }
    }

    /// <summary>
    /// Keeps ActionInvoked subscriptions in step with each feature's sidebar collection; Reset,
    /// Replace and Move notifications are not handled here.
    /// </summary>
    private void OnSidebarActionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          foreach (object val in e.NewItems)
          {
            RegisterSidebarAction(val as IContentAction);
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          foreach (object val in e.OldItems)
          {
            UnregisterSidebarAction(val as IContentAction);
          }
          break;
      }
    }

    // OnSidebarActionInvoked is the callback that executes when a sidebar item is invoked
    // (i.e. clicked, tapped, etc).
    private void OnSidebarActionInvoked(object sender, EventArgs e)
    {
      // Cleanup any existing sidebar popover content.
      DismissSidebarPopover();

      // Do nothing if this isn't a sidebar action.
      ISidebarAction action = sender as ISidebarAction;
      if (action == null)
        return;

      // Set the sidebar popover content to the content specified on the action.
      SidebarPopoverContentViewModel = action.PopoverContent;
      // The new popover's own dismiss request is routed to OnDismissPopoverContent;
      // DismissSidebarPopover detaches it again.
      if (SidebarPopoverContentViewModel != null)
      {
        SidebarPopoverContentViewModel.DismissPopoverContent += OnDismissPopoverContent;
      }
    }

    // This is called when client content wants to programmatically dismiss itself.
    private void OnDismissPopoverContent(ISidebarPopoverContent obj)
    {
      // If the content that needs to be dismissed is currently being presented to the
      // user, then dismiss it.
      if (SidebarPopoverContentViewModel == obj)
      {
        DismissSidebarPopover();
      }
    }

    // This is called when client content wants to dismiss the power panel programmatically
    private void OnDismissPowerPanel()
    {
      ClosePowerPanel(PowerPanelType.None);
    }

    /// <summary>
    /// Null items, including items that are not IContentAction after the as-cast in
    /// OnSidebarActionCollectionChanged, are skipped.
    /// </summary>
    private void RegisterSidebarAction(IContentAction item)
    {
      if (item == null)
        return;

      item.ActionInvoked += OnSidebarActionInvoked;
    }

    private void UnregisterSidebarAction(IContentAction item)
    {
      if (item == null)
        return;

      item.ActionInvoked -= OnSidebarActionInvoked;
    }

    // Provides common boilerplate code for updating the visible status panel.
    // Returns true if the panelIndex contains a valid value. False otherwise.
    private bool CommonUpdateVisibleStatusView(out int panelIndex)
    {
      // Returns true only when VisibleStatusPanel is found in ActiveStatusPanels, with panelIndex
      // at its position; every false return has already settled the visible panel or found the
      // list empty. Example: two active panels and a visible panel not among them give index -1,
      // the first panel becomes visible, and false stops the caller from moving further.
      panelIndex = -1;

      // Bail out if there are no status panels to show.
      if (ActiveStatusPanels.Count == 0)
        return false;

      // If there is only 1 status view, then it must be the current visible view.
      if (ActiveStatusPanels.Count == 1 && VisibleStatusPanel == null)
      {
        VisibleStatusPanel = ActiveStatusPanels[0];
        return false;
      }

      panelIndex = ActiveStatusPanels.IndexOf(VisibleStatusPanel);
      if (panelIndex == -1)
      {
        VisibleStatusPanel = ActiveStatusPanels[0];
        return false;
      }

      // Found valid panel... better give it back...
      return true;
    }

    /// <summary>
    /// Guid.Empty and null views are ignored. IDs are not checked for duplicates, so a repeated ID
    /// adds a second entry and SetStatus finds only the first.
    /// </summary>
    public void AddStatus(Guid panelID, IStatusPanelView view)
    {
      if (panelID == Guid.Empty || view == null)
        return;

      AvailableStatusPanels.Add(new ImplStatusPanelItem(panelID, view));
    }

    public void SetStatus(Guid panelID)
    {
      // Find the status panel by identifier.
      IStatusPanelItem item = AvailableStatusPanels.FirstOrDefault(i => i.PanelID == panelID);

      // Bail out if the panel requested wasn't registered.
      if (item == null)
        return;

      // Ensure the panel is not already in the active panel list...
      if (!ActiveStatusPanels.Contains(item))
      {
        ActiveStatusPanels.Add(item);
      }

      // The requested panel becomes the visible one even when it was already active.
      VisibleStatusPanel = item;
      OnPropertyChanged("ShowStatusPanelSelector");
    }

    /// <summary>
    /// Because the removed item is no longer in the list, NextStatus finds index -1 and shows the
    /// first remaining panel rather than the one after it.
    /// </summary>
    public void ClearStatus(Guid panelID)
    {
      // Find the status panel by identifier.
      IStatusPanelItem item = ActiveStatusPanels.FirstOrDefault(i => i.PanelID == panelID);

      // Bail out if the panel requested wasn't registered.
      if (item == null)
        return;

      // Remove the item from the active panels
      ActiveStatusPanels.Remove(item);

      // If we removed the current visible panel, then try to advance to the next
      // panel...
      if (VisibleStatusPanel == item)
        NextStatus();

      OnPropertyChanged("ShowStatusPanelSelector");
    }

    /// <summary>
    /// Example: with three active panels and the third visible, the index goes from 2 to 3, wraps
    /// to 0, and the first panel is shown.
    /// </summary>
    public void NextStatus()
    {
      int panelIndex;
      if (!CommonUpdateVisibleStatusView(out panelIndex))
        return;

      // Advance to the next panel....
      panelIndex++;

      // Start back over from the first panel when we are on the last one,,,
      if (panelIndex >= ActiveStatusPanels.Count)
        panelIndex = 0;

      VisibleStatusPanel = ActiveStatusPanels[panelIndex];
    }

    /// <summary>
    /// Example: with the first of three panels visible, the index goes from 0 to -1, wraps to 2,
    /// and the last panel is shown.
    /// </summary>
    public void PreviousStatus()
    {
      int panelIndex;
      if (!CommonUpdateVisibleStatusView(out panelIndex))
        return;

      // Advance to the previous panel....
      panelIndex--;

      // Start back over from the last panel when we are on the first one,,,
      if (panelIndex < 0)
        panelIndex = ActiveStatusPanels.Count - 1;

      VisibleStatusPanel = ActiveStatusPanels[panelIndex];
    }


    /// <summary>
    /// The dismiss handler is removed before the content is disposed; clearing the property
    /// afterwards raises the tooltip flag and recomputes the overlay state.
    /// </summary>
    public void DismissSidebarPopover()
    {
      if (SidebarPopoverContentViewModel == null)
        return;

      SidebarPopoverContentViewModel.DismissPopoverContent -= OnDismissPopoverContent;
      SidebarPopoverContentViewModel.Dispose();
      SidebarPopoverContentViewModel = null;
    }

    public void DismissPowerPanelPopover()
    {
      ClosePowerPanel(PowerPanelType.None);
    }

    /// <summary>
    /// The Restore command is the one held as minimizeAction. A hidden Maximize button means the
    /// window is maximized, so Restore runs; otherwise Maximize runs. Nothing happens if either
    /// command is missing.
    /// </summary>
    public void ToggleMinMaxWindow()
    {
      IContentAction maximizeAction = WindowCommands.FirstOrDefault(i => i.Key == ActionName.Maximize);
      IContentAction minimizeAction = WindowCommands.FirstOrDefault(i => i.Key == ActionName.Restore);

      if (maximizeAction == null || minimizeAction == null)
        return;

      ExecuteWindowCommand(!maximizeAction.Visible ? minimizeAction : maximizeAction);
    }

    /// <summary>
    /// Counts ACD conversations that would be requeued on logout: voice and two-stage conversations
    /// are skipped, and each remaining one counts when its email queue has RequeueOnLogout set. A
    /// conversation whose queue cannot be found is logged and not counted. With no employee loaded
    /// the result is 0.
    /// </summary>
    private int CheckRequeueContacts()
    {
      int requeueContacts = 0;

      if (EmployeeAssistant != null)
      {
        EmployeeAssistant.AcdConversations.ToSafeList().ForEach(conversation =>
        {
          if (conversation.MediaServerType.IsVoiceServer() || conversation.MediaServerType == NodeTypes.ACDTwoStageNode) return;

          EmailQueue queue = EmailQueue.GetByID(conversation.QueueId);
          if (queue == null)
          {
            Logger.Log(this, Level.Error, "Can't find a valid queue for QueueId {0} for ACD conversation {1}", conversation.QueueId,
              conversation.ConversationId);
            return;
          }

          if (queue.RequeueOnLogout) ++requeueContacts;
        });
      }

      return requeueContacts;
    }

    /// <summary>
    /// Closes the power panel and marks exit requested in both modes. A forced sign-out shows its
    /// warning and starts a countdown; a normal one goes through ShouldDeferDueToActiveAgents with
    /// restart as the action.
    /// </summary>
    public void SignOut(bool isForcedSignout)
    {
      OnDismissPowerPanel();

      IsApplicationExitRequested = true;
      if (isForcedSignout)
      {
        // This check only logs; the sign-out path continues the same way whatever it finds.
        if (
          EmployeeAssistant.AgentStates.Query(x => x.Any(state => state.AgentMediaServerType.IsVoiceServer() && state.CurrentState == CurrentState.AfterWork)))
        {
          Logger.Log(this, Level.Debug, "Voice agent is logged out...");
        }
      }

      Logger.Log(this, Level.Debug, "Requesting Sign Out...");

      // Allow the user to sign out without exiting if there are no active agents...

      if (isForcedSignout)
      {
        Logger.Log(this, Level.Debug, "...Forced Sign Out detected.");

        ShowForcedSignoutWarning = true;

        // Start a timer that will wait 15 seconds before aolicing the Exit setting default....
        Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1)).Take(16).Subscribe(t =>
        {
          // Take(16) yields ticks 0 to 15 one second apart, the first at once, so remainder counts
          // 15, 14, down to 0. On tick 15 the remainder is 0 and the exit or restart action chosen
          // by mExitOnSignout is handed to the UI thread, about 15 seconds after the warning
          // appeared.
          long remainder = 15 - t;
          if (remainder <= 0)
          {
            if(mExitOnSignout)
            {
              App.ExecuteOnUIThread = SignOutAndExit;
            }
            else
            {
              App.ExecuteOnUIThread = SignOutAndRestart;
            }

          }

          // This runs on every tick, including the last one at zero, so
          // TimeTillForcedSignout can be set to zero after the sign-out action
          // has been queued.
          App.ExecuteOnUIThread = () =>
          {
            TimeTillForcedSignout = TimeSpan.FromSeconds((double) remainder);
          };
        });
      }
      else
      {
        // CheckRequeueContacts runs first so the deferral message can tell requeued contacts apart
        // from the rest.
        ShouldDeferDueToActiveAgents(SignOutAndRestart, CheckRequeueContacts());
      }
    }


    /// <summary>
    /// Same path as a normal sign-out but with SignOutAndExit as the action taken once sign-out may
    /// proceed.
    /// </summary>
    public void Exit(object param)
    {
      Logger.Log(this, Level.Debug, "Exit...");
      OnDismissPowerPanel();

      IsApplicationExitRequested = true;
      ShouldDeferDueToActiveAgents(SignOutAndExit, CheckRequeueContacts());
    }

    /// <summary>
    /// The stored action is copied before the overlay is hidden and the field cleared, so it runs
    /// once and only after the warning is gone; null means nothing was pending.
    /// </summary>
    public void ContinueSignout()
    {
      Logger.Log(this, Level.Debug, "...Sign Out, user continued with sign out.");
      var signOutAction = mSignOutWithActiveAgentsAction;
      ShowSignOutWithActiveAgents = false;
      mSignOutWithActiveAgentsAction = null;
      if (signOutAction != null)
      {
        signOutAction();
      }
    }

    /// <summary>
    /// Hides the overlay and drops the stored action, so a later empty conversation list will not
    /// start it.
    /// </summary>
    public void CancelSignout()
    {
      Logger.Log(this, Level.Debug, "...Sign Out, user cancelled sign out.");
      ShowSignOutWithActiveAgents = false;
      mSignOutWithActiveAgentsAction = null;
    }

    /// <summary>
    /// The URL scheme follows the SSL setting and the host is the configured enterprise address;
    /// Process.Start hands the URL to the shell to open.
    /// </summary>
    public void Help()
    {
      Process.Start(String.Format("{0}{1}{2}", jaltaRen.BAL.Settings.Common.SSL ? "https://" : "http://", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress,
          "/ZENVAFENWeb/webforms/help/securityfreehelp.aspx"));
    }

    public void Feedback()
    {
      if (mFeedbackViewModel != null)
      {
        mFeedbackViewModel.ShowWindow();
      }
    }

    public void MaximizeWindow()
    {
      WindowState = UIWindowState.Maximized;
    }

    public void RestoreWindow()
    {
      WindowState = UIWindowState.Normal;
    }

    /// <summary>
    /// Records whether the window was maximized so that a later communicator restore can bring the
    /// same state back.
    /// </summary>
    public void MinimizeWindow()
    {
      WasMaximized = WindowState == UIWindowState.Maximized;
      WindowState = UIWindowState.Minimized;
    }

    /// <summary>
    /// Normal shows Minimize and Maximize; Maximized shows Minimize and Restore; Minimized hides
    /// all three. First throws if a command is missing, which is why all three are created in the
    /// constructor.
    /// </summary>
    private void UpdateWindowCommandStates()
    {
      switch (WindowState)
      {
        case UIWindowState.Normal:
          WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
          WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
          WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = true;
          break;
        case UIWindowState.Minimized:
          WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
          WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = false;
          WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
          break;
        case UIWindowState.Maximized:
          WindowCommands.First(c => c.Key == ActionName.Restore).Visible = true;
          WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
          WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
          break;
      }
    }

    public void SelectNextTheme()
    {
      ((App)Application.Current).NextTheme();
    }

    /// <summary>
    /// Runs through App.ExecuteOnUIThread. An unmatched panel type falls back to the first view,
    /// and nothing happens with no views. Opening the agent presence panel checks the AGP toggle;
    /// the two sign-out panel types anchor the popover grid to the bottom and all others stretch
    /// it.
    /// </summary>
    public void ShowPowerPanel(PowerPanelType panelID)
    {
      App.ExecuteOnUIThread = () =>
      {
        if (PowerPanelViews.Count == 0) return;

        SelectedPowerPanelView = PowerPanelViews.FirstOrDefault(v => v.ViewModel.ViewKey == panelID) ?? PowerPanelViews.First();
        ShowPowerPanelView = true;

        if(SelectedPowerPanelView.ViewModel.ViewKey == PowerPanelType.AgentPresence)
        {
          AGPChecked = true;
        }

        if (panelID == PowerPanelType.SignOut || panelID == PowerPanelType.SignOutOrExit)
        {
          MainWindow.PART_PowerPanelPopoverGrid.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
        }
        else
        {
          MainWindow.PART_PowerPanelPopoverGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
        }
      };
    }

    /// <summary>
    /// PowerPanelType.None closes whatever is open; any other type acts only when that panel is the
    /// selected one. On a match the view is told it was dismissed and its dismiss handler is
    /// removed before the type-specific cleanup.
    /// </summary>
    public void ClosePowerPanel(PowerPanelType panelID)
    {
      App.ExecuteOnUIThread = () =>
      {
        if (SelectedPowerPanelView != null && (panelID == PowerPanelType.None || SelectedPowerPanelView.ViewModel.ViewKey == panelID))
        {
          SelectedPowerPanelView.OnDismissed();
          SelectedPowerPanelView.DismissPowerPanel -= OnDismissPowerPanel;
          switch (SelectedPowerPanelView.ViewModel.ViewKey)
          {
            case PowerPanelType.AgentPresence:
              AGPChecked = false;
              break;
            // Closing Settings applies settings that may have changed: termination monitoring is
            // refreshed and the sidebar mode is reconciled. If always-shown is now on but not yet
            // in effect, the window collapses and the sidebar opens; if it is now off while still
            // in effect, a collapsed window closes its sidebar and an expanded one resets the
            // direction.
            case PowerPanelType.Settings:
              MonitorCommunicatorTermination();
              if (SettingsPanelKeys.IsSideBarAlwaysShown((App)Application.Current))
              {
                if (!AlwaysShowSidebar)
                {
                  CollapseIgnite();
                  ShowSidebarView = true;
                }
              }
              else
              {
                if (AlwaysShowSidebar)
                {
                  if (SideBarCollapsed)
                  {
                    ShowSidebarView = false;
                  }
                  else
                  {
                    SidebarDirectionRight = false;
                  }
                }
              }
              break;
            default:
              break;
          }
        }

        // Only None hides the power panel view; closing a specific type clears the selection but
        // leaves ShowPowerPanelView as it was.
        if (panelID == PowerPanelType.None)
        {
          SelectedPowerPanelView = null;
          ShowPowerPanelView = false;
        }
        else
        {
          if (SelectedPowerPanelViewModel != null && SelectedPowerPanelViewModel.ViewKey == panelID)
          {
            SelectedPowerPanelView = null;
          }
        }
      };
    }

    /// <summary>
    /// Opening the sidebar hides the power panel; with always-shown on, the window also collapses
    /// to the sidebar strip.
    /// </summary>
    public void ShowSidebarRegion()
    {
      App.ExecuteOnUIThread = () =>
      {
        ShowPowerPanelView = false;
        ShowSidebarView = true;
        if (SettingsPanelKeys.IsSideBarAlwaysShown((App)Application.Current))
        {
          CollapseIgnite();
        }
      };
    }

    /// <summary>
    /// Closing hides both regions and calls ExpandIgnite to return to the full layout.
    /// </summary>
    public void CloseSidebarRegion()
    {
      App.ExecuteOnUIThread = () =>
      {
        ShowPowerPanelView = false;
        ShowSidebarView = false;
        ExpandIgnite();
      };
    }

    public void ReverseSidebarRegion()
    {
      if (ShowSidebarView)
      {
        CloseSidebarRegion();
      }
      else
      {
        ShowSidebarRegion();
      }
    }

    /// <summary>
    /// Collapses the window to a 52-unit sidebar strip with transparent backgrounds and borders,
    /// hides the status bar and disables horizontal resize; ExpandIgnite sets each of these back.
    /// </summary>
    public void CollapseIgnite()
    {
      App.ExecuteOnUIThread = () =>
      {
        SideBarCollapsed = true;
        ShowStatusBar = false;
        MainWindow.PART_ActionBar.Width = 52;
        MainWindow.PART_ActionBar.Height = 51;
        MainWindow.PART_ActionBar.HorizontalAlignment = HorizontalAlignment.Right;
        MainWindow.PART_SidebarPopover.Background = Brushes.Transparent;
        MainWindow.PART_PowerPanelPopover.Background = Brushes.Transparent;
        MainWindow.Background = new SolidColorBrush(Colors.Transparent);
        MainWindow.PART_LayoutRoot.BorderBrush = Brushes.Transparent;
        MainWindow.PART_LayoutRoot.BorderThickness = new Thickness(0, 0, 0, 0);
        MainWindow.PART_SideBar.Width = 52;
        MainWindow.PART_SideBar.BorderThickness = new Thickness(1, 1, 1, 0);
        MainWindow.PART_SideBar.SetResourceReference(Control.BorderBrushProperty, "Border1Brush");
        MainWindow.PART_ActionBar.ActionBarBorder.HorizontalAlignment = HorizontalAlignment.Center;
        MainWindow.PART_ActionBar.ActionBarBorder.BorderThickness = new Thickness(1, 0, 1, 1);
        MainWindow.PART_ActionBar.ActionBarBorder.SetResourceReference(Control.BorderBrushProperty, "Border1Brush");
        MainWindow.PART_LayoutRootGrid.Background = Brushes.Transparent;
        MainWindow.DisableHorizontalResize();

        if (SettingsPanelKeys.IsSideBarAlwaysShown((App)Application.Current))
        {
          // With always-shown on, the sidebar faces away from the communicator: right unless the
          // communicator is on the left.
          this.SidebarDirectionRight = !(ClientCommunicatorPosition == CommunicatorPosition.Left);
        }

        // Docking passes the window handle and its bounds, with left, top and width run through
        // Scale, to StartReverseDock. Each handler is removed before being added so repeated
        // collapses keep a single subscription.
        if (Application.Current != null && ((App) Application.Current).CommunicatorController != null && Settings.Default.AllowCommunicatorDocking)
        {
          var clientProcMainWindowHandle = new WindowInteropHelper(MainWindow).Handle;
          var q = new Rect(Scale(MainWindow.Left), Scale(MainWindow.Top), Scale(MainWindow.ActualWidth), MainWindow.ActualHeight);
          ((App) Application.Current).CommunicatorController.ClientProcess.OnMinimized -= CommunicatorControllerOnOnMinimized;
          ((App) Application.Current).CommunicatorController.ClientProcess.OnMinimized += CommunicatorControllerOnOnMinimized;
          ((App) Application.Current).CommunicatorController.ClientProcess.OnRestore -= CommunicatorControllerOnOnRestore;
          ((App) Application.Current).CommunicatorController.ClientProcess.OnRestore += CommunicatorControllerOnOnRestore;
          ((App) Application.Current).CommunicatorController.StartReverseDock(clientProcMainWindowHandle, q, Settings.Default.DockingInterval, SidebarDirectionRight);
        }
      };
    }

    /// <summary>
    /// Converts to pixels with the same reflected DPI factor as GetScaledMinWidth and truncates.
    /// Example: 100 at 120 DPI gives 100 × 1.25 = 125.
    /// </summary>
    private int Scale(double value)
    {
      var scalingFactor = (int)typeof(SystemParameters).GetProperty("DpiX", BindingFlags.NonPublic | BindingFlags.Static)
        .GetValue(null, null) / 96.0;
      return (int)(value * scalingFactor);
    }

    /// <summary>
    /// Skips the layout and docking work when MainWindow is missing or its Width is not positive,
    /// but still clears the collapse flag, shows the status bar and refreshes the browser view.
    /// </summary>
    public void ExpandIgnite()
    {
      App.ExecuteOnUIThread = () =>
      {
        if (MainWindow != null && MainWindow.Width > 0)
        {
          MainWindow.EnableHorizontalResize();
          MainWindow.PART_ActionBar.Width = Double.NaN;
          MainWindow.PART_ActionBar.Height = 50;
          MainWindow.PART_ActionBar.HorizontalAlignment = HorizontalAlignment.Stretch;
          MainWindow.PART_SidebarPopover.Background = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#88000000")));
          MainWindow.PART_PowerPanelPopover.Background = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#88000000")));
          MainWindow.Background = ((SolidColorBrush)(new BrushConverter().ConvertFrom("#01000000")));
          MainWindow.PART_LayoutRoot.SetResourceReference(Control.BorderBrushProperty, "Border1Brush");
          MainWindow.PART_LayoutRoot.BorderThickness = new Thickness(1, 1, 1, 1);
          MainWindow.PART_SideBar.Width = Double.NaN;
          MainWindow.PART_SideBar.BorderBrush = Brushes.Transparent;
          MainWindow.PART_SideBar.BorderThickness = new Thickness(1, 0, 0, 0);
          MainWindow.PART_ActionBar.ActionBarBorder.HorizontalAlignment = HorizontalAlignment.Stretch;
          MainWindow.PART_ActionBar.ActionBarBorder.BorderBrush = Brushes.Transparent;
          MainWindow.PART_ActionBar.ActionBarBorder.BorderThickness = new Thickness(0, 0, 0, 0);
          MainWindow.PART_LayoutRootGrid.SetResourceReference(Panel.BackgroundProperty, "Basic1Brush");
          var clientProcMainWindowHandle = new WindowInteropHelper(MainWindow).Handle;
          Rect q = new Rect(MainWindow.Left, MainWindow.Top, MainWindow.ActualWidth, MainWindow.ActualHeight);

          var isCommUsingPrimaryScreen = Settings.Default.PreserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated;

          if (SettingsPanelKeys.IsSideBarAlwaysShown((App)Application.Current))
          {
            // With always-shown on, direction becomes right only when the communicator is on the
            // left, the reverse of the rule used when collapsing.
            this.SidebarDirectionRight = ClientCommunicatorPosition == CommunicatorPosition.Left;
          }

          // Reverse docking stops and the minimize and restore relays are removed before
          // ExpandMaster, which receives the window bounds by reference.
          if (Application.Current != null && ((App)Application.Current).CommunicatorController != null && Settings.Default.AllowCommunicatorDocking)
          {
            ((App)Application.Current).CommunicatorController.ClientProcess.OnMinimized -= CommunicatorControllerOnOnMinimized;
            ((App)Application.Current).CommunicatorController.ClientProcess.OnRestore -= CommunicatorControllerOnOnRestore;
            ((App)Application.Current).CommunicatorController.StopReverseDock();
            ((App)Application.Current).CommunicatorController.ExpandMaster(clientProcMainWindowHandle, ref q, isCommUsingPrimaryScreen);
          }
        }

        SideBarCollapsed = false;
        ShowStatusBar = true;

        MakeBrowserTopMostAfterIgniteExpand();
      };
    }

    /// <summary>
    /// The power panel and sidebar close first so the sign-in overlay is the only thing shown; it
    /// appears only when a sign-in service exists and is not signed in.
    /// </summary>
    public void ShowSignInRegion()
    {
      ClosePowerPanel(PowerPanelType.None);
      CloseSidebarRegion();

      if (SignInService != null && !SignInService.IsSignedIn)
      {
        ShowSignInOverlay = true;
      }
    }

    /// <summary>
    /// The overlay stays up while the service is missing or reports not signed in.
    /// </summary>
    public void CloseSignInRegion()
    {
      if (SignInService != null && SignInService.IsSignedIn)
      {
        ShowSignInOverlay = false;
      }
    }

    /// <summary>
    /// Features not in Dashboards, null included, clear the selection, which the setter ignores
    /// unless Dashboards is empty. Choosing the current dashboard again only re-raises its change
    /// notifications so bound views refresh.
    /// </summary>
    public void SelectDashboard(IFeature feature)
    {
      if (!Dashboards.Contains(feature))
      {
        SelectedDashboard = null;
        return;
      }

      if (feature == null || feature == SelectedDashboard && Dashboards.Count != 0)
      {
        OnPropertyChanged("SelectedDashboard");
        OnPropertyChanged("SelectedDashboardViewModel");
        return;
      }

      SelectedDashboard = feature;
    }

    /// <summary>
    /// Picks exit or restart from mExitOnSignout, which the deferred sign-out branches set, and
    /// hands it to the UI thread.
    /// </summary>
    public void SignOutExitOrRestart()
    {
      Logger.Log(this, Level.Debug, "SignOutExitOrRestart... mExitOnSignout: {0}", mExitOnSignout);

      if (mExitOnSignout)
      {
        App.ExecuteOnUIThread = SignOutAndExit;
      }
      else
      {
        App.ExecuteOnUIThread = SignOutAndRestart;
      }
    }

    public void SignOutAndRestart()
    {
      // IsApplicationExiting keeps this from running a second time once a restart is under way.
      if (!IsApplicationExiting)
      {
        Logger.Log(this, Level.Debug, "...Sign Out and Restart.");

        // With an active inbox item of the checked types and active agents, other agents are
        // logged out first and the method returns; mExitOnSignout = false remembers that a restart
        // was asked for.
        if (HasActiveSipLyncORChatInboxItem() && EmployeeAssistant.HasActiveAgents())
        {
          SignoutRemoteWarning = Resources.DeferredSignOutWarning;
          mExitOnSignout = false;
          Logger.Log(this, Level.Debug, "Agent has an active mivb, sip or lync inbox item. Logging out other agents.");
          SignInService.LogoutAgentsTask();
          return;
        }
        SignoutRemoteWarning = Resources.AgentSignOutWarning;
        IsApplicationExiting = true;

        if (!ShowForcedSignoutWarning)
        { 
          ShutdownOverlayMessage = Resources.SignOutAndRestart;
        }

        if (SignInService != null)
        {
          SignInService.StartProfile(LogInfoMessage);
          // Sign-out is waited on for at most 30 seconds, after which the restart continues
          // whether or not it finished; the profiling calls log how long it took.
          SignInService.SignOut("").Wait(TimeSpan.FromSeconds(30));
          SignInService.StopProfile("Sign Out took {0}ms", LogInfoMessage);

        }

        // Remembered credentials are cleared so the restarted application does not sign in again
        // on its own.
        jaltaRen.BAL.Settings.Client.RememberCredentials = false;
        Logger.Log(this, Level.Debug, "Restarting...");
        ((App)App.Current).Restart();
      }
    }

    private void CommunicatorControllerOnOnMinimized()
    {
      MinimizeWindow();
    }

    /// <summary>
    /// A window that was maximized before minimizing is hidden while Restore and then Maximize run,
    /// and shown again afterwards.
    /// </summary>
    private void CommunicatorControllerOnOnRestore()
    {
      if (WasMaximized)
      {
        IsVisible = "Hidden";
        RestoreWindow();
        MaximizeWindow();
        IsVisible = "Visible";
      }
      else
      {
        RestoreWindow();
      }
    }

    public void RestoreCommunicator()
    {
      // Acts only while the window is collapsed to the sidebar and communicator docking is
      // allowed.
      if (Application.Current != null && ((App)Application.Current).CommunicatorController != null && Settings.Default.AllowCommunicatorDocking && SideBarCollapsed)
        ((App)Application.Current).CommunicatorController.Restore();
    }

    public void MinimizeCommunicator()
    {
      if (Application.Current != null && ((App)Application.Current).CommunicatorController != null && Settings.Default.AllowCommunicatorDocking && SideBarCollapsed)
        ((App)Application.Current).CommunicatorController.Minimize();
    } 

    /// <summary>
    /// Mirrors SignOutAndRestart but shuts the application down; in the deferred branch
    /// mExitOnSignout = true records that an exit was asked for.
    /// </summary>
    private void SignOutAndExit()
    {
      Logger.Log(this, Level.Debug, "...Sign Out and Exit.");

      if (HasActiveSipLyncORChatInboxItem() && EmployeeAssistant.HasActiveAgents())
      {
        mExitOnSignout = true;
        SignoutRemoteWarning = Resources.DeferredSignOutWarning;
        Logger.Log(this, Level.Debug, "Agent has an active mivb, sip or lync inbox item. Logging out other agents.");
        SignInService.LogoutAgentsTask();

        return;
      }
      SignoutRemoteWarning = Resources.AgentSignOutWarning;

      if (!ShowForcedSignoutWarning)
      {
        ShutdownOverlayMessage = Resources.SignOutAndExit;
      }

      if (SignInService != null)
      {
        SignInService.StartProfile(LogInfoMessage);
        SignInService.SignOut("").Wait(TimeSpan.FromSeconds(30));
        SignInService.StopProfile("Sign Out took {0}ms", LogInfoMessage);

      }

      Logger.Log(this, Level.Debug, "Shutdown...");
      ((App)App.Current).Shutdown();
    }

    /// <summary>
    /// Re-raises ShowWebView on the selected media of the multimedia feature's first dashboard view
    /// model so the web view is re-evaluated after the layout changes; any exception is logged and
    /// swallowed.
    /// </summary>
    private void MakeBrowserTopMostAfterIgniteExpand()
    {
      try
      {
        var multimediaFeature = ((App)Application.Current).GetMultimediaFeature();
        if (multimediaFeature != null)
        {
          var viewmodel = (MultimediaViewModel)multimediaFeature.DashboardViewModels[0];
          if (viewmodel != null && viewmodel.CurrentFolder != null && viewmodel.CurrentFolder.SelectedMedia != null)
          {
            viewmodel.CurrentFolder.SelectedMedia.OnPropertyChanged("ShowWebView");
          }
        }
      }
      catch (Exception e)
      {
        Logger.Log(this, Level.Error, "Error making browser window topmost", e);
      }
    }

    /// <summary>
    /// True when the multimedia inbox holds any item of the three checked node types that is not in
    /// edit mode. A missing feature or inbox gives false, and any exception is logged and also
    /// gives false.
    /// </summary>
    private bool HasActiveSipLyncORChatInboxItem()
    {
      try
      {
        var multimediaFeature = ((App)Application.Current).GetMultimediaFeature();
        if (multimediaFeature != null)
        {
          var folder = ((MultimediaViewModel)multimediaFeature.DashboardViewModels[0]).SelectInbox(false);
          if (folder != null)
          {
            if (folder.Content.Any(c => (c.Model.MediaServerType == NodeTypes.LyncNode || c.Model.MediaServerType == NodeTypes.ACDTwoStageNode || c.Model.MediaServerType == NodeTypes.MiCollabChatNode) &&
                   c.Model.MediaState != MediaMetaState.EditMode))
            {
              return true;
            }
          }
        }
        return false;
      }
      catch (Exception e)
      {
        Logger.Log(this, Level.Error, "Error in HasActiveSipLyncInboxItem: {0}", e);
        return false;
      }
    }

    /// <summary>
    /// Keeps PowerPanelViewModels in step with PowerPanelViews, creating it on the first
    /// notification; Replace and Move are not mirrored.
    /// </summary>
    void OnPowerPanelViewsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (PowerPanelViewModels == null)
      {
        PowerPanelViewModels = new ObservableCollection<IPowerPanelViewModel>();
      }
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          e.NewItems.OfType<IPowerPanelView>().ToList().ForEach(i => { PowerPanelViewModels.Add(i.ViewModel); });
          break;

        case NotifyCollectionChangedAction.Remove:
          e.OldItems.OfType<IPowerPanelView>().ToList().ForEach(i => { PowerPanelViewModels.Remove(i.ViewModel); });
          break;

        case NotifyCollectionChangedAction.Reset:
          PowerPanelViewModels.Clear();
          break;
      }
    }

    /// <summary>
    /// Attached while a blocking overlay is up, so Tab cannot move focus to controls behind it.
    /// </summary>
    void MainWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
      if (e.Key == Key.Tab)
      {
        e.Handled = true;
      }
    }

    private void OnVoiceAgentsUnavailable()
    {
      ShowVoiceAgentWarning = true;
    }

    private void OnVoiceAgentsAvailable()
    {
      ShowVoiceAgentWarning = false;
    }

    private void OnRealtimeConnectedChanged(bool obj)
    {
      UpdateRealtimeConnectionState();
    }

    /// <summary>
    /// Starts one disconnect timer on the default scheduler when the connection drops and disposes
    /// it on reconnect. Ticks start after 1 s with t = 0, so t &gt; 30 first holds on the tick at
    /// about 32 s, when the exit button appears.
    /// </summary>
    private void UpdateRealtimeConnectionState()
    {
      OnPropertyChanged("IsRealtimeConnected");

      if (!IsRealtimeConnected && mObserverDisconnectionTimer == null)
      {
        mTimeOfDisconnect = DateTime.Now;
        mObserverDisconnectionTimer = Observable.Timer(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1), Scheduler.Default).Subscribe(t =>
        {
          ShowDisconnectExitButton = t > 30;

          OnPropertyChanged("TimeSinceDisconnect");
        });
      }

      if (IsRealtimeConnected && mObserverDisconnectionTimer != null)
      {
        mObserverDisconnectionTimer.Dispose();
        mObserverDisconnectionTimer = null;
      }

      UpdateNotifyOverlayIsInUse();
    }

    /// <summary>
    /// With active agents and at least one conversation, the warning overlay shows and the action
    /// is stored; otherwise the action starts at once on a task. Example: 3 conversations, 1 voice
    /// and 2 multimedia, with requeueContacts 2, give the requeue multimedia-and-voice message;
    /// with requeueContacts 1 the mixed message is formatted with 3 and 1.
    /// </summary>
    private void ShouldDeferDueToActiveAgents(Action signOutAction, int requeueContacts)
    {
      Logger.Log(this, Level.Debug, "...Checking on activity.");

      if (EmployeeAssistant != null && EmployeeAssistant.HasActiveAgents())
      {
        Logger.Log(this, Level.Debug, "...Sign Out with active agents detected, defering to user response.");
        int totalActiveAgents = CollectionUtil.Count(EmployeeAssistant.AcdConversations);
        int activeVoiceAgents = EmployeeAssistant.AcdConversations.Query(x => x.Where(y => y.MediaServerType.IsVoiceServer() || y.MediaServerType == NodeTypes.ACDTwoStageNode)).Count();
        int activeMultimediaAgents = EmployeeAssistant.AcdConversations.Query(x => x.Where(y => !y.MediaServerType.IsVoiceServer() && y.MediaServerType != NodeTypes.ACDTwoStageNode)).Count();

        if (totalActiveAgents > 0)
        {
          // Show the sign out with active agents overlay...
          ShowSignOutWithActiveAgents = true;
          if (requeueContacts > 0)
          {
            if (totalActiveAgents == requeueContacts)
            {
              SignOutMessage = Resources.ActiveRequeuedMultimediaContactsWarning;
            }
            else if (activeVoiceAgents > 0 && activeMultimediaAgents == requeueContacts)
            {
              SignOutMessage = Resources.ActiveRequeueMultimediaAndVoiceContactsWarning;
            }
            else
            {
              SignOutMessage = string.Format(Resources.ActiveMixOfMultimediaAndVoiceContactsWarning, totalActiveAgents, requeueContacts);
            }
          }
          else
          {
            // Without requeued contacts, the message depends on whether all conversations are
            // voice, all are multimedia, or they are a mix.
            if (totalActiveAgents == activeVoiceAgents)
            {
              SignOutMessage = Resources.ActiveVoiceContactsWarning;
            }
            else if (totalActiveAgents == activeMultimediaAgents)
            {
              SignOutMessage = Resources.ActiveDelayedRequeueMultimediaContactsWarning;
            }
            else
            {
              SignOutMessage = Resources.ActiveDelayedRequeueMultimediaAndVoiceContactsWarning;
            }
          }

          mSignOutWithActiveAgentsAction = signOutAction;
        }
        else
        {
          Logger.Log(this, Level.Debug, "...No active contact(s) belonging to queue(s) having 'requeue on logout' option set, sign out clean.");
          Task.Factory.StartNew(signOutAction);
        }
      }
      else
      {
        Logger.Log(this, Level.Debug, "...No active agents, sign out clean.");
        Task.Factory.StartNew(signOutAction);
      }
    }

    /// <summary>
    /// Reads the backing fields directly, so the sign-in gating in the warning getters does not
    /// apply here; only the real-time check uses its getter.
    /// </summary>
    private void UpdateNotifyOverlayIsInUse()
    {
      bool isInUse = mSidebarPopoverContentViewModel != null ||
                      mShowSignInOverlay ||
                      mShowPowerPanelView ||
                      mShowVoiceAgentWarning ||
                      mShowForcedSignoutWarning ||
                      mShowSignOutWithActiveAgents ||
                      !String.IsNullOrEmpty(mShowShutdownOverlayMessage) ||
                      !IsRealtimeConnected;

      ExtensionController.Instance.NotifyOverlayIsInUse(isInUse);
    }

    /// <summary>
    /// Builds a new delegate that logs at Debug level; it is passed to the sign-in service's
    /// profiling calls.
    /// </summary>
    private static Action<string> LogInfoMessage
    {
      get { return (message => Logger.Log(Level.Debug, message)); }
    }

    void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
    {
      // Sign-in opens the gate on real-time status and the warnings, then re-evaluates the
      // connection at once so an outage already in progress starts its timer.
      mRealtimeStatusIsAvailable = true;
      UpdateRealtimeConnectionState();
    }

    public void LaunchCommunicator()
    {
      try
      {
        // The launch setting checked depends on the controller type. Lifecycle handlers are
        // attached before Launch so no event is missed; conversation-window monitoring runs for
        // one communicator type whether or not launching was enabled. Errors are logged by message
        // only.
        if (((App)Application.Current).CommunicatorController != null)
        {
          bool IntegrationEnabled = false;
          if (((App) Application.Current).CommunicatorController is MiCollabClientController)
          {
            IntegrationEnabled = SettingsPanelKeys.ShouldMiCollabClientStart((App)Application.Current);
          }
          else
          {
            IntegrationEnabled = SettingsPanelKeys.ShouldLyncStart((App)Application.Current);
          }

          if (IntegrationEnabled)
          {
            ((App)Application.Current).CommunicatorController.OnLaunching += CommunicatorController_OnLaunching;
            ((App)Application.Current).CommunicatorController.OnLaunched += CommunicatorController_OnLaunched;
            ((App)Application.Current).CommunicatorController.OnLaunchError += CommunicatorController_OnLaunchError;
            ((App)Application.Current).CommunicatorController.OnLoggedIn += CommunicatorController_OnLoggedIn;

            ((App)Application.Current).CommunicatorController.Launch();
          }

          if (((App) Application.Current).CommunicatorController.Type == CommunicatorType.MiCollab)
          {
            ((App) Application.Current).CommunicatorController.MonitorConversationWindow(Settings.Default.CloseConversationWindow);
          }
        }
      }
      catch (Exception e)
      {
        Logger.Log(this, Level.Error, e.Message);
      }
    }

    void CommunicatorController_OnLaunching()
    {
      Logger.Log(this, Level.Debug, "DashboardViewModel: Launching ICommunicatorController...");
    }

    void CommunicatorController_OnLaunched()
    {
      // Launch handlers are detached once launching succeeds or fails; OnLoggedIn stays attached
      // until the login event.
      Logger.Log(this, Level.Debug, "DashboardViewModel: ICommunicatorController launched!");
      ((App)Application.Current).CommunicatorController.OnLaunching -= CommunicatorController_OnLaunching;
      ((App)Application.Current).CommunicatorController.OnLaunched -= CommunicatorController_OnLaunched;
      ((App)Application.Current).CommunicatorController.OnLaunchError -= CommunicatorController_OnLaunchError;

      // Set "Do Not Disturb" for specific client types.
      if (Settings.Default.DisableCommunicatorToaster)
      {
        ((App)Application.Current).CommunicatorController.EnableToaster(false, EmployeeAssistant);
      }
    }

    void CommunicatorController_OnLaunchError(CommunicatorLaunchEventArgs args)
    {
      Logger.Log(this, Level.Error, "DashboardViewModel: ICommunicatorController launch error: {0}", args.LaunchError);
      ((App)Application.Current).CommunicatorController.OnLaunching -= CommunicatorController_OnLaunching;
      ((App)Application.Current).CommunicatorController.OnLaunched -= CommunicatorController_OnLaunched;
      ((App)Application.Current).CommunicatorController.OnLaunchError -= CommunicatorController_OnLaunchError;
    }

    void CommunicatorController_OnLoggedIn()
    {
      Logger.Log(this, Level.Debug, "DashboardViewModel: ICommunicatorController logged in!");

      ((App)Application.Current).CommunicatorController.OnLoggedIn -= CommunicatorController_OnLoggedIn;

      if (Application.Current != null && Settings.Default.AllowCommunicatorDocking)
      {
        // Redocking is queued on the dispatcher rather than run inside the login callback.
        Application.Current.Dispatcher.BeginInvoke(new Action(RedockMasterAfterLogin));
        ((App) Application.Current).UpdateCommunicatorVoiceAgentPresence(false, false);
      }
    }

    /// <summary>
    /// Dock can adjust the bounds passed by reference; a changed width is applied back to the
    /// window.
    /// </summary>
    private void RedockMasterAfterLogin()
    {
      Rect q = new Rect(MainWindow.Left, MainWindow.Top, MainWindow.ActualWidth, MainWindow.ActualHeight);
      var isCommUsingPrimaryScreen = Settings.Default.PreserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated;
      ((App)Application.Current).CommunicatorController.Dock(new WindowInteropHelper(MainWindow).Handle, ref q, isCommUsingPrimaryScreen);
      if (MainWindow.Width != q.Width)
      {
        MainWindow.Width = q.Width;
      }
    }

    /// <summary>
    /// Attaches the termination handlers when the shut-down-with-communicator setting applies and
    /// detaches them otherwise; ClosePowerPanel calls this after the Settings panel closes so a
    /// changed setting takes effect.
    /// </summary>
    public void MonitorCommunicatorTermination()
    {
      try
      {
        if (((App)Application.Current).CommunicatorController != null)
        {

          bool IntegrationEnabled = false;
          if (((App)Application.Current).CommunicatorController is MiCollabClientController)
          {
            IntegrationEnabled = SettingsPanelKeys.ShouldMiCollabClientShutDown((App)Application.Current);
          }
          else
          {
            IntegrationEnabled = SettingsPanelKeys.ShouldLyncShutDown((App)Application.Current);
          }

          if (IntegrationEnabled)
          {
            ((App) Application.Current).CommunicatorController.OnTerminating += CommunicatorController_OnTerminating;
            ((App)Application.Current).CommunicatorController.OnTerminated += CommunicatorController_OnTerminated;
          }
          else
          {
            ((App) Application.Current).CommunicatorController.OnTerminating -= CommunicatorController_OnTerminating;
            ((App) Application.Current).CommunicatorController.OnTerminated -= CommunicatorController_OnTerminated;
          }
        }
      }
      catch (Exception e)
      {
        Logger.Log(this, Level.Error, e.Message);
      }
    }

    void CommunicatorController_OnTerminating()
    {
      Logger.Log(this, Level.Debug, "DashboardViewModel: ICommunicatorController terminating...");
    }

    void CommunicatorController_OnTerminated()
    {
      Logger.Log(this, Level.Debug, "DashboardViewModel: ICommunicatorController terminated!");

      ((App)Application.Current).CommunicatorController.OnTerminating -= CommunicatorController_OnTerminating;
      ((App)Application.Current).CommunicatorController.OnTerminated -= CommunicatorController_OnTerminated;
      // Communicator termination signs out and restarts the application.
      SignOutAndRestart();
    }

    void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
    {
      // On sign-out the power panel closes and the sign-in overlay shows while the service reports
      // signed out.
      this.ClosePowerPanel(PowerPanelType.None);
      this.ShowSignInOverlay = !this.SignInService.IsSignedIn;
    }

    void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
    {
      // Handlers on any previous assistant are removed before the new one is stored, so events
      // from an earlier employee stop reaching this view model.
      if (EmployeeAssistant != null)
      {
        EmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
        if (EmployeeAssistant.AcdConversations != null)
        {
          EmployeeAssistant.AcdConversations.CollectionChanged -= AcdConversationsOnCollectionChanged;
        }
      }

      if (assistant != null)
      {
        EmployeeAssistant = assistant;
        OnPropertyChanged("IgniteTitle");
        EmployeeAssistant.PropertyChanged += OnEmployeePropertyChanged;
        // Monitor active conversations to see if they go to zero and we should then sign out
        EmployeeAssistant.AcdConversations.CollectionChanged += AcdConversationsOnCollectionChanged;
        // Find the feature that is requesting commuincator integration for the required client.
        var feature = Features.First(f => f is AgentControlExtension.Feature) as AgentControlExtension.Feature;
        // The First call above throws if Features holds no agent-control feature.
        var employeeTelephonyEndPoint = EmployeeAssistant.Employee.TelephonyEndPoint;
        if (Settings.Default.AllowCommunicatorIntegration)
        {
          Logger.Log(this, Level.Debug, "DashboardViewModel: Picking communicator...");

          MainWindow.PickVoiceCommunicator();
          MainWindow.PickIMCommunicator();
        }
        var communicator = ((App)Application.Current).CommunicatorController;
        bool installed = false;
        // Settings are enabled for whichever controller type is present, passing its installed
        // state to the matching slot; without a controller or feature match both are disabled.
        if (feature != null && communicator != null)
        {
          if (communicator is MiCollabClientController)
          {
            feature.EnableSettings(communicator.IsCommunicatorInstalled, false);
          }
          else if (communicator is LyncController)
          {
            feature.EnableSettings(false, communicator.IsCommunicatorInstalled);
          }
          installed = true;
        }

        if (!installed && feature != null)
        {
          feature.EnableSettings(false, false);
        }

        this.ShowSignInOverlay = !this.SignInService.IsSignedIn;

        // Reduced mode hides both the agent presence panel and the status bar.
        ShowAGPPanel = EmployeeAssistant.CanChangeAgentPresence && !EmployeeAssistant.AllowReducedMode;
        ShowStatusBar = !EmployeeAssistant.AllowReducedMode;

        // If ignite side bar is supposed to be always shown and sidebar is collapsed on start show it.
        // Else, hide the sidebar and the power panel.
        if (SettingsPanelKeys.IsSideBarAlwaysShown((App)Application.Current) && SettingsPanelKeys.IsIgniteCollapsedOnStart((App)Application.Current))
        {
          this.ShowSidebarRegion();
        }
        else
        {
          App.ExecuteOnUIThread = () =>
          {
            ShowPowerPanelView = false;
            ShowSidebarView = false;
          };
        }
      }
      // Runs even when assistant is null. The saved position is applied after the show request; an
      // empty or missing value falls back to the Maximize text.
      string outVar;
      ((App)Application.Current).LoadProfileData(ProfileKey, out outVar);
      if (string.IsNullOrEmpty(outVar))
      {
        outVar = Resources.Maximize;
      }
      App.ExecuteOnUIThread = () =>
      {
        // Display the main window.
        MainWindow.Show();
      };
      MainWindow.SetWindowPosition(outVar);
    }

    private void AcdConversationsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      if (EmployeeAssistant != null && EmployeeAssistant.AcdConversations != null && ShowSignOutWithActiveAgents)
      {
        // When the last conversation ends while the warning is showing, the stored sign-out runs.
        // The overlay is hidden and the field cleared here, so a further change with an empty
        // list cannot start it again.
        if (EmployeeAssistant.AcdConversations.Query(x => x.Any()) == false)
        {
          Logger.Log(this, Level.Debug, "...No active conversations, sign out clean.");
          // Interlocked.Exchange takes and clears the action in one step, so of two overlapping
          // notifications only one receives it.
          var signOutAction = Interlocked.Exchange(ref mSignOutWithActiveAgentsAction, null);
          if (signOutAction != null)
          {
            App.ExecuteOnUIThread = () => { ShowSignOutWithActiveAgents = false; };
            Task.Factory.StartNew(signOutAction);
          }
        }
      }
    }

    void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
    {
      if (EmployeeAssistant != null)
      {
        // Set "Do Not Disturb" on MiCollab Client first, release back to normal on logout
        if (Settings.Default.DisableCommunicatorToaster)
        {
          ((App)Application.Current).CommunicatorController.EnableToaster(true, EmployeeAssistant);
        }

        EmployeeAssistant.PropertyChanged -= OnEmployeePropertyChanged;
        if (EmployeeAssistant.AcdConversations != null)
        {
          EmployeeAssistant.AcdConversations.CollectionChanged -= AcdConversationsOnCollectionChanged;
        }
      }

      // The AcdConversations handler is removed here, as OnApplicationLoadedEmployee cannot reach
      // this assistant on the next load.
      EmployeeAssistant = null;
    }

    void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
    {
      
      // Applies the saved window position, defaulting to the Maximize text, and resets the sidebar
      // direction once the enterprise loads.
      EnterpriseAssistant = enterpriseAssistant;
      string vout;
      ((App)Application.Current).LoadProfileData(ProfileKey, out vout);
      
      if (string.IsNullOrEmpty(vout))
      {
        vout = Resources.Maximize;
      }
      
      MainWindow.SetWindowPosition(vout);
      SidebarDirectionRight = false;

    }

    void IEnterpriseStatusObserver.OnApplicationPreSignOut()
    {
      // WindowPosition is saved before sign-out so the next load can restore it.
      Logger.Log(this, Level.Debug, "DashboardViewModel: OnApplicationPreSignOut Called");

      ((App)Application.Current).StoreProfileData(ProfileKey, WindowPosition);
    }

    private void OnEmployeePropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      // Only HasClassificationWarning changes are acted on.
      if (args.PropertyName == "HasClassificationWarning")
      {
        HandleClassificationWarning();
      }
    }

    private void HandleClassificationWarning()
    {
      if (EmployeeAssistant.HasClassificationWarning)
      {
        ShowSideBarIfCollapsed();
      }
      else
      {
        HideSideBarIfCollapsable();
      }
    }

    private void ShowSideBarIfCollapsed()
    {
      // Opens the sidebar only when it is neither always shown nor already open, and marks it as
      // temporarily shown.
      if (!AlwaysShowSidebar && !ShowSidebarView)
      {
        ShowSidebarView = true;
        mSideBarTemporarlyShown = true;
      }
    }

    private void HideSideBarIfCollapsable()
    {
      if (mSideBarTemporarlyShown)
      {
        ShowSidebarView = false;
        mSideBarTemporarlyShown = false;
      }
    }
  }
}
#pragma warning restore CS0168
