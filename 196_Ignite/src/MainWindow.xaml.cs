/*
 * Hosts the main dashboard window. It builds its view model from the application state controller,
 * restores and clamps saved bounds, and keeps the view model's window state in step with the real
 * window state. It also picks an external communicator client and docks it beside the window.
 * Handlers for state, location, size and layout changes are attached only once the window has
 * loaded. After that, each size or position change records the bounds as a "left,top,width,height"
 * string, asks the communicator controller to dock, and recomputes size limits for the current
 * monitor.
 */
namespace Ignite
{
    using System;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;

    using Ignite.Controllers;
    using Ignite.Extensibility.Behaviours;
    using Ignite.Extensibility.Enterprise;
    using Ignite.Extensibility.EventArguments;
    using Ignite.Extensibility.Extensions;
    using Ignite.Extensibility.Models;
    using Ignite.Extensibility.UI;
    using Ignite.Extensibility.Utilities;
    using Win32 = Ignite.Extensibility.UI.Controls.Win32;
    using Ignite.Properties;
    using Ignite.ViewModels;

    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Prevents the start of Splash Screen after the initial run.
        /// </summary>
        private static bool _FirstShowing = true;

        #region Properties

        /// <summary>
        /// Null when DataContext is not a DashboardViewModel, so members reached through it rely on
        /// the constructor having assigned the dashboard view model.
        /// </summary>
        internal DashboardViewModel ViewModel => this.DataContext as DashboardViewModel;

        /// <summary>
        /// False while the full-screen behavior marks this window as full screen.
        /// </summary>
        public bool CanResize => !FullScreenBehavior.GetIsFullScreen(this);

        #endregion // Properties

        #region Constructor

        public MainWindow()
        {
            // The hook is added on SourceInitialized because the native window handle, and so its
            // HwndSource, exists only from that point; WindowProc then sees window messages before
            // WPF handles them.
            this.SourceInitialized += (obj, args) => HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(WindowProc);

            // F11 hands the toggle to the view model; the key is ignored when DataContext is not
            // the dashboard view model.
            this.KeyDown += (obj, args) =>
                {
                    if ((args.Key == Key.F11))
                    {
                        if (this.DataContext is DashboardViewModel viewModel)
                        {
                            viewModel.ToggleMinMaxWindow();
                        }
                    }
                };

            // DataContext is assigned before InitializeComponent so XAML bindings resolve against
            // the dashboard view model at once, and the view model then gets a back reference to
            // this window.
            this.DataContext = ApplicationStateController.Instance.CreateViewModel("DashboardViewModel");
            this.ViewModel.MainWindow = this;

            this.InitializeComponent();
            // Only Loaded, Closing and IsVisibleChanged are wired here; the state, location, size
            // and layout handlers are attached in OnLoaded.
            this.Loaded += this.OnLoaded;
            this.Closing += this.OnMainWindowClosing;
            this.IsVisibleChanged += this.OnMainWindowIsVisibleChangd;
            // Runs once at construction so MinHeight and sidebar icon sizes have values before the
            // first layout; it runs again after every size or position change.
            this.SetMinHeight();

        }

        /// <summary>
        /// Enables the user to resize the window horizontally.
        /// </summary>
        public void EnableHorizontalResize()
        {
            // Both side borders are switched together; vertical resizing is not touched here.
            ResizeWindowBehavior.SetAllowLeftBorderResize(this, true);
            ResizeWindowBehavior.SetAllowRightBorderResize(this, true);
        }

        /// <summary>
        /// Disables the user from resizing the window horizonally.
        /// </summary>
        public void DisableHorizontalResize()
        {
            ResizeWindowBehavior.SetAllowLeftBorderResize(this, false);
            ResizeWindowBehavior.SetAllowRightBorderResize(this, false);
        }

        /// <summary>
        /// Set window position
        /// </summary>
        /// <param name="position"></param>
        public void SetWindowPosition(string position)
        {
            // The whole update is handed to App.ExecuteOnUIThread because it sets window
            // properties.
            App.ExecuteOnUIThread = () =>
                {
                    // The Maximize resource string acts as a marker: it maximizes through the view
                    // model and skips bounds parsing and the final switch to Normal state.
                    if (position == Properties.Resources.Maximize)
                    {
                        this.ViewModel.MaximizeWindow();
                        return;
                    }

                    try
                    {
                        // Expects "left,top,width,height", the same shape as the WindowPosition
                        // string recorded in OnWindowSizeAndPositionChanged; "1930,40,420,900"
                        // gives Left 1930, Top 40, Width 420, Height 900. A malformed string
                        // throws and falls to the catch below.
                        Rect targetPosition = Rect.Parse(position);
                        bool isTheWindowOnAnExistingScreen = false; //flag indicating if the concerned window is on an already existing monitor
                        // Left is taken from the saved value only if it lies horizontally within
                        // some monitor's working area; with monitors spanning 0–1920 and
                        // 1920–3840, Left 1930 matches the second.
                        foreach (var monitor in System.Windows.Forms.Screen.AllScreens)
                        {
                            if (targetPosition.Left >= monitor.WorkingArea.Left && targetPosition.Left <= monitor.WorkingArea.Right)
                            {
                                Left = targetPosition.Left;
                                isTheWindowOnAnExistingScreen = true;
                            }
                        }
                        //when the monitor is disconnected from between restarts of the application and if that monitor was a screen other than the primary
                        if (!isTheWindowOnAnExistingScreen && System.Windows.Forms.Screen.AllScreens.Count() > 1)
                        {
                            // No monitor holds the saved Left and there is more than one screen,
                            // so the window moves to x 0; with a single screen the branch below is
                            // tried instead, and only when Left is already non-zero.
                            Left = 0;
                        }
                        //when the application had to be restarted due to hibernation (AS-2460)
                        else if (!isTheWindowOnAnExistingScreen && Left != 0)  //hardcoded zero
                        {
                            /*if window was on the disconnected screen then move it to primary or on top of the other screen*/
                            Left = targetPosition.Left > SystemParameters.VirtualScreenWidth ? 0 : Math.Max(0 - (this.MinWidth / 2), targetPosition.Left);
                        }
                        // Top may sit up to half the minimum height above zero; MinHeight 600 and
                        // a saved Top of -500 give Top -300.
                        Top = Math.Max(0 - (this.MinHeight / 2), targetPosition.Top);

                        //when monitor resolution lowers between restarts or the application gets restarted due to hibernation and resuming
                        Width = Math.Max(this.MinWidth, targetPosition.Width);
                        // Width and Height never drop below the minimums; a saved 300x400 with
                        // MinWidth 350 and MinHeight 600 becomes 350x600.
                        Height = Math.Max(this.MinHeight, targetPosition.Height);
                    }
                    catch (Exception ex)
                    {
                        // Any parse or placement failure leaves the window at 0,0 with its minimum
                        // size instead of letting the exception leave the action.
                        Logger.Log(this, Level.Warn, "Problem setting window position, setting to default: {0}", ex);
                        this.Left = 0;
                        this.Top = 0;
                        this.Width = this.MinWidth;
                        this.Height = this.MinHeight;
                    }

                    // Both the WPF state and the view model state end as Normal, so OnStateChanged
                    // sees them agree.
                    this.WindowState = WindowState.Normal;
                    this.ViewModel.WindowState = UIWindowState.Normal;
                };
        }

        #endregion // Constructor

        #region Event Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Registers this window with the App; the state and geometry handlers are attached
            // from here on.
            IgniteApp.MainWindow = this;
            this.StateChanged += this.OnStateChanged;

            this.LocationChanged += this.OnWindowSizeAndPositionChanged;
            this.SizeChanged += this.OnWindowSizeAndPositionChanged;
            this.LayoutUpdated += this.OnLayoutUpdated;

            // With no selected dashboard, the one titled with the MyFolders resource is chosen,
            // and FirstOrDefault leaves it null if none matches. A null Dashboards collection
            // closes the window instead, which goes through OnMainWindowClosing.
            if (this.ViewModel.SelectedDashboard == null)
            {
                if (this.ViewModel.Dashboards != null)
                {
                    this.ViewModel.SelectedDashboard = this.ViewModel.Dashboards
                        .FirstOrDefault(f => f.Title == Properties.Resources.MyFolders);
                }
                else
                {
                    this.Close();
                    return;
                }
            }

            this.Activate();

            // Checking this setting here (instead of App.OnStartup or Dashboard VM ctor) so that the communicator
            // launch sequence doesn't happen until after all the theme UI resources are loaded. Otherwise we'll
            // encounter a null resource exception when CaptionBar binds to a theme resource
            if (Settings.Default.AllowCommunicatorIntegration)
            {
                this.ViewModel.LaunchCommunicator();

                // Since the server request for initialization should have been sent, it is safe to begin listening
                // for soft phone launch
                this.ViewModel.MonitorCommunicatorTermination();
            }
        }

        /// <summary>
        /// Assumes Application.Current is this program's App class; the cast throws otherwise.
        /// </summary>
        private App IgniteApp => (App)Application.Current;

        /// <summary>
        /// Compares the configured communicator name with the enum member's name, ignoring case.
        /// checkVoice selects the voice setting; otherwise the IM setting is used. A null or empty
        /// setting gives false.
        /// </summary>
        private bool IsSettingsForCommunicator(App.ClientCommunicator clientCommunicator, bool checkVoice)
        {
            if (checkVoice)
                return !Settings.Default.VoiceCommunicator.IsNullOrEmpty() && Settings.Default.VoiceCommunicator.ToLower().Equals(clientCommunicator.ToString().ToLower());
            return !Settings.Default.IMCommunicator.IsNullOrEmpty() && Settings.Default.IMCommunicator.ToLower().Equals(clientCommunicator.ToString().ToLower());
        }

        /// <summary>
        /// Sets App.CommunicatorController from the voice setting. The first communicator type is
        /// kept only if it reports being installed, and the second is kept without that check. When
        /// neither matches, the existing controller is left as it is.
        /// </summary>
        public void PickVoiceCommunicator()
        {
            try
            {
                if (this.IsSettingsForCommunicator(App.ClientCommunicator.Lync, true))
                {
                    this.IgniteApp.CommunicatorController = new LyncController(
                        Settings.Default.LyncProcessName,
                        Settings.Default.LyncProcessHKLMRegistrySubKeyName);

                    if (!IgniteApp.CommunicatorController.IsCommunicatorInstalled)
                    {
                        this.IgniteApp.CommunicatorController = null;
                    }
                }
                else if (this.IsSettingsForCommunicator(App.ClientCommunicator.MiCollab, true))
                {
                    this.IgniteApp.CommunicatorController = new MiCollabClientController(
                        Settings.Default.MiCollabClientProcessName,
                        Settings.Default.MiCollabClientProcessHKLMRegistrySubKeyName,
                        Settings.Default.MiCollabResiliencyFromIgnite);
                }
                
                // Position changes of the client process then drive the sidebar direction through
                // CommunicatorControllerOnOnPositionChanged.
                if (this.IgniteApp.CommunicatorController != null)
                {
                    IgniteApp.CommunicatorController.ClientProcess.OnPositionChanged += CommunicatorControllerOnOnPositionChanged;
                }
            }
            catch (Exception e)
            {
                // Any failure while constructing or checking the controller leaves no voice
                // communicator set.
                Logger.Log(this, Level.Warn, "Error picking voice communicator: {0}", e);
                this.IgniteApp.CommunicatorController = null;
            }
        }

        /// <summary>
        /// Sets App.IMCommunicatorController from the IM setting. When the voice controller already
        /// has the same type, that instance is shared instead of creating a second one, so sharing
        /// depends on PickVoiceCommunicator having run first. No position subscription is made for
        /// the IM controller.
        /// </summary>
        public void PickIMCommunicator()
        {
            try
            {
                if (this.IsSettingsForCommunicator(App.ClientCommunicator.Lync, false))
                {
                    if (IgniteApp.CommunicatorController is { Type: CommunicatorType.Lync })
                        this.IgniteApp.IMCommunicatorController = this.IgniteApp.CommunicatorController;
                    else
                        this.IgniteApp.IMCommunicatorController = new LyncController(
                            Settings.Default.LyncProcessName,
                            Settings.Default.LyncProcessHKLMRegistrySubKeyName);
                }
                else if (this.IsSettingsForCommunicator(App.ClientCommunicator.MiCollab, false))
                {
                    if (IgniteApp.CommunicatorController is { Type: CommunicatorType.MiCollab })
                        this.IgniteApp.IMCommunicatorController = this.IgniteApp.CommunicatorController;
                    else
                        this.IgniteApp.IMCommunicatorController = new MiCollabClientController(
                            Settings.Default.MiCollabClientProcessName,
                            Settings.Default.MiCollabClientProcessHKLMRegistrySubKeyName,
                            Settings.Default.MiCollabResiliencyFromIgnite);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warn, "Error picking IM communicator: {0}", e);
                this.IgniteApp.IMCommunicatorController = null;
            }
        }

        private void CommunicatorControllerOnOnPositionChanged(CommunicatorPositionChangeEventArgs args)
        {
            // Events with null args, or arriving while DataContext is not the dashboard view
            // model, are ignored.
            if (this.DataContext is DashboardViewModel viewModel && args != null)
            {
                viewModel.ClientCommunicatorPosition = args.Position;

                // The position is always stored, but the sidebar direction changes only when the
                // sidebar is set to be always shown.
                if (SettingsPanelKeys.IsSideBarAlwaysShown(Application.Current as App))
                {
                    // A communicator on the left with an expanded sidebar gives
                    // SidebarDirectionRight true, and any other side with an expanded sidebar
                    // gives false; a collapsed sidebar inverts both results.
                    if (args.Position == CommunicatorPosition.Left)
                    {
                        viewModel.SidebarDirectionRight = !viewModel.SideBarCollapsed;
                    }
                    else
                    {
                        viewModel.SidebarDirectionRight = viewModel.SideBarCollapsed;
                    }
                }
            }
        }

        private void OnLayoutUpdated(object sender, EventArgs eventArgs)
        {
            // When a pending width change would push the right edge past the virtual screen width,
            // Left is pulled back; with width 1920, ActualWidth 500 and Left 1600, Left becomes
            // 1420.
            if (this.Width != ActualWidth && this.Left + ActualWidth > SystemParameters.VirtualScreenWidth)
            {
                this.Left = SystemParameters.VirtualScreenWidth - ActualWidth;
            }

            // Copies the rendered size back into Width and Height so later reads of Width match
            // what is on screen.
            this.Height = ActualHeight;
            this.Width = ActualWidth;
        }

        /// <summary>
        /// Keeps UIWindowState in step with WindowState and tells the view model to minimize or
        /// restore the communicator. The checks run one after another against the state as earlier
        /// branches leave it, so an earlier branch can change which later one fires.
        /// </summary>
        private void OnStateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == WindowState.Normal && this.ViewModel.WindowState != UIWindowState.Normal)
            {
                // A restore after a minimize puts the view model back to Maximized when
                // WasMaximized was recorded during the minimize.
                this.ViewModel.WindowState = this.ViewModel.WasMaximized ? UIWindowState.Maximized : UIWindowState.Normal;
                this.ViewModel.RestoreCommunicator();
            }

            if (this.WindowState == WindowState.Normal && this.ViewModel.WindowState == UIWindowState.Normal)
            {
                this.ViewModel.RestoreCommunicator();
            }

            if (this.WindowState == WindowState.Minimized && this.ViewModel.WindowState == UIWindowState.Normal)
            {
                this.ViewModel.MinimizeCommunicator();
            }

            // Minimizing from the view model's maximized state records WasMaximized so the restore
            // branch above can return to it.
            if (this.WindowState == WindowState.Minimized && this.ViewModel.WindowState == UIWindowState.Maximized)
            {
                this.WindowState = WindowState.Minimized;
                this.ViewModel.WasMaximized = true;
                this.ViewModel.MinimizeCommunicator();
                this.ViewModel.WindowState = UIWindowState.Minimized;
            }

            // A real maximize is mirrored into the view model.
            if (this.WindowState == WindowState.Maximized && this.ViewModel.WindowState != UIWindowState.Maximized)
            {
                this.ViewModel.WindowState = UIWindowState.Maximized;
            }
            else if (this.WindowState == WindowState.Maximized && this.ViewModel.WindowState == UIWindowState.Maximized)
            {
                // Fix for known issue.  See: http://stackoverflow.com/questions/2675190/borderless-wpf-window-goes-behind-taskbar
                this.StateChanged -= this.OnStateChanged;
                // The handler is detached just above, so this switch back to Normal does not
                // re-enter it, and the view model keeps its Maximized state.
                this.WindowState = WindowState.Normal;
                this.StateChanged += this.OnStateChanged;
            }
        }

        private void OnMainWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var viewModel = this.DataContext as DashboardViewModel;
            Logger.Log(this, Level.Info, "Main window closing. IsApplicationExitRequested: {0}", viewModel.IsApplicationExitRequested);

            // A close that did not come through the exit command is cancelled and routed to
            // viewModel.Exit. A close with IsApplicationExitRequested set proceeds and notifies
            // extensions.
            if (!viewModel.IsApplicationExitRequested)
            {
                // Handle case where window closes without going through Exit command with IsApplicationExitRequested = true,
                // e.g., Alt + F4 keyboard shortcut.
                e.Cancel = true;
                viewModel.Exit(null);
            }
            else
            {
                // Command does not trigger OnApplicationExit
                ExtensionController.Instance.OnApplicationExit();
            }
        }

        /// <summary>
        /// Chooses MinHeight and sidebar icon sizes from the working-area height of the monitor
        /// under two points of the window. The scale comes from SystemParameters' non-public static
        /// DpiX read by reflection, so 144 DPI gives 1.5.
        /// </summary>
        private void SetMinHeight()
        {
            var scale = (int)typeof(SystemParameters)
                .GetProperty("DpiX", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null) / 96.0;
            // The mouse X, clamped to 0..Width, picks the point along the window whose monitor
            // decides MinHeight, so a window spanning two screens follows the pointer's column.
            var x = Mouse.GetPosition(Application.Current.MainWindow).X;
            if (x < 0)
            {
                x = 0;
            }
            else if (x > Application.Current.MainWindow.Width)
            {
                x = Application.Current.MainWindow.Width;
            }

            var center = Application.Current.MainWindow.Left + x;
            var right = Application.Current.MainWindow.Left + Application.Current.MainWindow.Width - 35;

            foreach (var monitor in System.Windows.Forms.Screen.AllScreens)
            {
                // Monitor bounds are in device pixels and are divided by scale before comparing
                // with WPF units; at scale 1.5, a working area starting at pixel 2880 starts at
                // 1920 units. Only the first matching monitor counts, and no match leaves
                // MinHeight unchanged.
                if (center > monitor.WorkingArea.X / scale &&
                    center <= (monitor.WorkingArea.X + monitor.WorkingArea.Width) / scale)
                {
                    // Working areas 768 pixels tall or less get the smaller minimum height.
                    if (monitor.WorkingArea.Height <= 768)
                    {
                        this.ViewModel.MinHeight = 448;
                    }
                    else
                    {
                        this.ViewModel.MinHeight = 600;
                    }

                    break;
                }
            }

            // A second, independent pass uses a point 35 units in from the right edge to size the
            // sidebar icons.
            foreach (var monitor in System.Windows.Forms.Screen.AllScreens)
            {
                if (right > monitor.WorkingArea.X / scale &&
                    right <= (monitor.WorkingArea.X + monitor.WorkingArea.Width) / scale)
                {
                    if (monitor.WorkingArea.Height <= 768)
                    {
                        this.ViewModel.SideBarIconButtonHeight = 27;
                        this.ViewModel.SideBarIconViewBoxHeight = 15;
                    }
                    else
                    {
                        this.ViewModel.SideBarIconButtonHeight = 40;
                        this.ViewModel.SideBarIconViewBoxHeight = 28;
                    }

                    return;
                }
            }
        }
        private void OnWindowSizeAndPositionChanged(object sender, EventArgs e)
        {
            // A window at the top that is 800 units wide, as tall as the first listed screen's
            // working area and straddling that screen's right edge is shifted so its right edge
            // lines up with it; working width 1920 and Left 1300 give Left 1120.
            if (this.Top == 0 && this.ActualWidth == 800 &&
                this.ActualHeight == System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Height &&
                this.Left + this.ActualWidth >
                System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Width &&
                this.Left < System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Width)
            {
                this.Left = System.Windows.Forms.Screen.AllScreens[0].WorkingArea.Width -
                            this.ActualWidth;
            }

            var viewModel = this.DataContext as DashboardViewModel;
            // Bounds are recorded only while the sidebar is expanded, in invariant culture so the
            // separators match what Rect.Parse reads in SetWindowPosition.
            if (this.ViewModel != null && viewModel is { SideBarCollapsed: false })
            {
                this.ViewModel.WindowPosition =
                    FormattableString.Invariant($"{this.Left},{this.Top},{this.ActualWidth},{this.ActualHeight}");
            }

            // Docking runs only when a voice communicator controller exists and docking is
            // allowed.
            if (Application.Current != null &&
                ((App)Application.Current).CommunicatorController != null &&
                Settings.Default.AllowCommunicatorDocking)
            {
                // Deferred through the dispatcher, so the dock reads the bounds as they are when
                // the queued action runs. Dock may change r through its ref parameter, and the
                // width is adopted only when it moved by more than one unit, so rounding
                // differences do not trigger another size change.
                Application.Current.Dispatcher.BeginInvoke(
                    (Action)(() =>
                    {
                        var r = new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight);
                        var preserveSize = Settings.Default.PreserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated;

                        ((App)Application.Current).CommunicatorController.Dock(new WindowInteropHelper(this).Handle, ref r, preserveSize);
                        
                        if (Math.Abs(this.Width - r.Width) > 1)
                        {
                            this.Width = r.Width;
                        }
                    }));
            }
            this.SetMinHeight();
        }

        private void OnMainWindowIsVisibleChangd(object sender, DependencyPropertyChangedEventArgs e)
        {
            // _FirstShowing is static, so the splash is hidden on the first showing of any
            // MainWindow in the process and never again.
            if (this.IsVisible && _FirstShowing)
            {
                _FirstShowing = false;
                // The Rx timer fires after 250 ms on a scheduler thread, so the hide is passed to
                // App.ExecuteOnUIThread.
                Observable.Timer(TimeSpan.FromMilliseconds(250)).
                    Subscribe(x =>
                    {
                        //hide splash screen
                        App.ExecuteOnUIThread = () =>
                        {
                            ((App)Application.Current).HideSplash();
                        };
                    });
            }
        }

        /// <summary>
        /// Acts only on WM_GETMINMAXINFO and marks it handled; every message returns zero, and
        /// other messages keep handled as WPF passed it in.
        /// </summary>
        private static IntPtr WindowProc(
            IntPtr hwnd,
            int msg,
            IntPtr wParam,
            IntPtr lParam,
            ref bool handled)
        {
            if (msg == Win32.WM_GETMINMAXINFO)
            {
                WmGetMinMaxInfo(hwnd, lParam);
                handled = true;
            }

            return (IntPtr)0;
        }
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            // The MINMAXINFO passed through lParam is copied out, edited, and written back to the
            // same memory, where the system reads the result.
            var mmi = (Win32.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(Win32.MINMAXINFO));


            var primaryMonitor = Win32.MonitorFromPoint(new Win32.POINT(0, 0), Win32.MonitorOptions.MONITOR_DEFAULTTOPRIMARY);
            var currentMonitor =  Win32.MonitorFromWindow(hwnd, Win32.MONITOR_DEFAULTTONEAREST);

            // On any monitor other than the primary, the system's default limits stay in place.
            if (currentMonitor != primaryMonitor){//secondary monitor
                return;
            }

            if (currentMonitor != IntPtr.Zero)
            {
                var monitorInfo = new Win32.MonitorInfo();
                // Size must hold the structure's byte size before GetMonitorInfo fills it.
                monitorInfo.Size = 40;
                Win32.GetMonitorInfo(currentMonitor, ref monitorInfo);
                var rcWorkArea = monitorInfo.WorkArea;
                var rcMonitorArea = monitorInfo.Monitor;
                // The maximized position is the work area's offset within the monitor, and the
                // maximized size is the work area's size. A 1920x1080 monitor with a bottom
                // taskbar leaving a 1920x1040 work area at 0,0 yields position 0,0 and size
                // 1920x1040.
                mmi.ptMaxPosition.X = Math.Abs(rcWorkArea.Left - rcMonitorArea.Left);
                mmi.ptMaxPosition.Y = Math.Abs(rcWorkArea.Top - rcMonitorArea.Top);
                mmi.ptMaxSize.X = Math.Abs(rcWorkArea.Right - rcWorkArea.Left);
                mmi.ptMaxSize.Y = Math.Abs(rcWorkArea.Bottom - rcWorkArea.Top);
            }

            Marshal.StructureToPtr(mmi, lParam, true);

        }

        #endregion // Event Handlers
    }
}
