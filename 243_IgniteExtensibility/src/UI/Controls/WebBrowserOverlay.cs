/*
 * Hosts an EO WebView in a separate WPF window that floats over a placement control in the owner
 * window and keeps its screen position and size matched to that control. Navigation is debounced:
 * setting Address stores the target and restarts a one-second DispatcherTimer, and the tick loads
 * the URL only if it differs from the browser's current Url or a forced reload was requested.
 * RegisterEventHandlers wires the browser, owner and placement events when called, and closing
 * removes them unless an Alt+F4 arrived within the last second. Downloads go through a modal
 * open/save dialog whose choice lands in a shared field that is read after ShowDialog returns and
 * again when the download completes. The Navigating flag is set in BeforeNavigate and cleared in
 * LoadCompleted, and it decides whether Address reports the requested address or the browser's
 * live URL.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using EO.Base;
using EO.WebBrowser;
using ExceptionEventArgs = EO.Base.ExceptionEventArgs;
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.Properties;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;
using System.IO;

namespace Ignite.Extensibility.UI.Controls
{
    public partial class WebBrowserOverlay : Window
    {
        /// <summary>
        /// Feature and mode arguments passed to CoInternetSetFeatureEnabled in the constructor.
        /// </summary>
        private const int FEATURE_DISABLE_NAVIGATION_SOUNDS = 21;
        private const int SET_FEATURE_ON_PROCESS = 2;
        /// <summary>
        /// Compared in PART_Browser_KeyDown: a system key-down message whose key is F4 is how
        /// Alt+F4 is detected.
        /// </summary>
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int VK_F4 = 0x73;
        /// <summary>
        /// Download choice codes, written by OpenSaveDialogOnClosed and read in
        /// PART_Browser_OnBeforeDownload.
        /// </summary>
        private const int DownloadOpen = 1;
        private const int DownloadSave = 2;
        private const int DownloadIgnore = 3;

        /// <summary>
        /// Latest value assigned through Address. LoadBrowserURL reads it when the timer fires, so
        /// of several assignments within one interval only the last one is loaded.
        /// </summary>
        private string mAddress;
        private static readonly Uri AboutBlankUri = new Uri("about:blank");

        /// <summary>
        /// Ids returned by CommandIds.RegisterUserCommand in the constructor and matched in
        /// PART_Browser_Command.
        /// </summary>
        private int mGetUriCommand;
        private int mOpenUriCommand;
        private int mCopyCommand;
        /// <summary>
        /// Subscription that clears mAltF4 one second after the last Alt+F4. It is replaced on each
        /// new Alt+F4.
        /// </summary>
        private IDisposable mTimer;
        /// <summary>
        /// While true, OnClosing cancels every close request.
        /// </summary>
        private bool mAltF4;
        private int mOpenSaveIgnoreDownload = DownloadIgnore;
        /// <summary>
        /// True only when the user chose Open. PART_Browser_DownloadCompleted then launches
        /// mDownloadPath instead of recording a save location.
        /// </summary>
        private bool mOpenOnDownload;
        private string mDownloadPath;
        public static string WebBrowserWindowIdentifier => "IGNITE_WEBBROWSER_A0531FA8-9562-4A0F-B449-5CD9C0E07820";

        public WebView Browser => PART_Browser;
        public WebBrowserControl PlacementTarget { get; private set; }
        /// <summary>
        /// Task returned by the most recent LoadUrl. It is used only for logging.
        /// </summary>
        private NavigationTask mNavigationTask;
        private DispatcherTimer mBrowserLoadTimer;
        /// <summary>
        /// Set by ForceNavigate. It makes the next LoadBrowserURL load even when the target equals
        /// the current Url, and it is cleared once used.
        /// </summary>
        private bool forceNavigate;
        /// <summary>
        /// Type label prefixed to most log messages from this overlay.
        /// </summary>
        private string mBrowserType;

        public DispatcherTimer BrowserLoadTimer => mBrowserLoadTimer;

        /// <summary>
        /// True between a main-frame BeforeNavigate and the following LoadCompleted.
        /// </summary>
        public bool Navigating { get; internal set; }

        /// <summary>
        /// The getter returns the requested address while a navigation is in flight, or the literal
        /// "{null}" if none was set, and otherwise the browser's live Url. The setter stores the
        /// value and schedules a debounced navigation.
        /// </summary>
        public string Address
        {
            get
            {
                if (Navigating)
                {
                    if (mAddress == null)
                    {
                        return "{null}";
                    }
                    return mAddress;
                }

                return GetCurrentLocation();
            }
            set
            {
                mAddress = value;
                PerformNavigation(mAddress);
            }
        }
        
        public WebBrowserOverlay(WebBrowserControl placementTarget, string webBrowserType)
        {
            //Stop duplicate clicking sounds of browser control.
            DisableFeature.CoInternetSetFeatureEnabled(FEATURE_DISABLE_NAVIGATION_SOUNDS, SET_FEATURE_ON_PROCESS, true);

            // Debounce timer. DoNavigateTo restarts it and the tick calls LoadBrowserURL, which
            // stops it. Example: Address is set at 0s and again at 0.5s, and a single load of the
            // second value happens at about 1.5s.
            mBrowserLoadTimer = new DispatcherTimer();
            mBrowserLoadTimer.Interval = new TimeSpan(0, 0, 0, 1);
            mBrowserLoadTimer.Tick += (o, args) => { LoadBrowserURL(); };

            // Set before InitializeComponent so XAML bindings resolve against this overlay's own
            // properties.
            DataContext = this;
            InitializeComponent();

            PlacementTarget = placementTarget;

            // OnSizeLocationChanged positions the overlay relative to this window.
            // RegisterEventHandlers subscribes the browser events only when an owner is present.
            Owner = Application.Current.MainWindow;

            mGetUriCommand = CommandIds.RegisterUserCommand("GetUrl");
            mOpenUriCommand = CommandIds.RegisterUserCommand("OpenUrl");
            mCopyCommand = CommandIds.RegisterUserCommand("Copy");
            mBrowserType = webBrowserType;
        }

        /// <summary>
        /// Each call adds another subscription to every event, so handlers fire once per call made.
        /// Browser, owner and runtime events are wired only when Owner is non-null.
        /// </summary>
        public void RegisterEventHandlers()
        {
            if (PlacementTarget != null)
            {
                PlacementTarget.SizeChanged += OnSizeChanged;
            }

            if (Owner != null)
            {
                Owner.LocationChanged += OnLocationChanged;
                Browser.BeforeNavigate += PART_Browser_BeforeNavigate;
                Browser.LoadCompleted += PART_Browser_LoadCompleted;
                Browser.LoadFailed += PART_Browser_LoadFailed;
                Browser.NewWindow += PART_Browser_NewWindow;
                Browser.BeforeContextMenu += PART_Browser_BeforeContextMenu;
                Browser.Command += PART_Browser_Command;
                Browser.ConsoleMessage += PART_Browser_OnConsoleMessage;
                Browser.KeyDown += PART_Browser_KeyDown;
                Browser.CertificateError += PART_Browser_OnCertificateError;
                Browser.NeedClientCertificate += PART_Browser_OnNeedClientCertificate;
                Browser.BeforeDownload += PART_Browser_OnBeforeDownload;
                Browser.DownloadCompleted += PART_Browser_DownloadCompleted;
                // Owner visibility drives hiding and re-showing the overlay through
                // OnIsVisibleChanged.
                Owner.IsVisibleChanged += OnIsVisibleChanged;
                Browser.IsLoadingChanged += PartBrowserOnIsLoadingChanged;
                Browser.UrlChanged += PartBrowserOnUrlChanged;
                Deactivated += WebBrowserOverlay_Deactivated;
                Activated += WebBrowserOverlay_Activated;
                IsVisibleChanged += OnOverlayIsVisibleChanged;

                // Process-wide EO runtime event. It is removed again in UnregisterEventHandlers.
                Runtime.Exception += RuntimeOnException;

                // F5 reloads. F1 and F2, with all three modifier flags set, run the copy-URL and
                // open-URL user commands.
                Browser.Shortcuts = new[]
                {
                    new Shortcut(CommandIds.Reload, KeyCode.F5, false, false, false),
                    new Shortcut(mGetUriCommand, KeyCode.F1, true, true, true),
                    new Shortcut(mOpenUriCommand, KeyCode.F2, true, true, true),
                };
            }
        }

        private void RuntimeOnException(object sender, ExceptionEventArgs e)
        {
            Logger.Log(this, Level.WARN, "EO Runtime Exception: {0}", e.ErrorException);
        }

        /// <summary>
        /// Acts only on a hidden-to-visible transition. It reads ShowWebView, IsSelected and
        /// IsInFolderAndCurrentMedia by reflection from the placement target's DataContext, so that
        /// object must expose those members with bool values or these calls throw. If any of the
        /// three is false, the overlay hides itself again.
        /// </summary>
        private void OnOverlayIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool) e.OldValue == false && (bool) e.NewValue == true)
            {
                object dataContext = PlacementTarget.DataContext;
                if (dataContext != null)
                {
                    bool showWebView = (bool) dataContext.GetType().GetProperty("ShowWebView").GetValue(dataContext, null);
                    bool isSelected = (bool) dataContext.GetType().GetProperty("IsSelected").GetValue(dataContext, null);
                    bool isInFolderAndCurrentMedia = (bool) dataContext.GetType().GetMethod("IsInFolderAndCurrentMedia")
                        .Invoke(dataContext, null);

                    if (!isSelected || !isInFolderAndCurrentMedia || !showWebView)
                    {
                        Logger.Log(this, Level.DEBUG, mBrowserType + "Hiding web browser, should not be visible");
                        // The Rx timer callback runs off the UI thread, so Hide is marshalled
                        // through Dispatcher.Invoke about 0.1 seconds later.
                        Observable.Timer(TimeSpan.FromSeconds(0.1)).Subscribe(t =>
                        {
                            Dispatcher.Invoke(() => { this.Hide(); });
                        });
                    }
                }
            }
        }

        private void PartBrowserOnUrlChanged(object sender, EventArgs eventArgs)
        {
            Logger.Log(this, Level.DEBUG, mBrowserType + $"url changed {Browser.Url}");
        }

        /// <summary>
        /// Swaps between the loading panel and the web control as the browser's loading state
        /// flips.
        /// </summary>
        private void PartBrowserOnIsLoadingChanged(object sender, EventArgs eventArgs)
        {
            if (PART_Browser != null)
            {
                if (PART_Browser.IsLoading)
                {
                    PART_WebControl.Visibility = Visibility.Collapsed;
                    PART_Loading.Visibility = Visibility.Visible;
                    Logger.Log(this, Level.DEBUG, mBrowserType + "Browser loading started...");
                }

                if (!PART_Browser.IsLoading)
                {
                    PART_Loading.Visibility = Visibility.Collapsed;
                    PART_WebControl.Visibility = Visibility.Visible;
                    Logger.Log(this, Level.DEBUG, mBrowserType + $"... Browser loading done {Browser.Url}");
                }
            }
        }

        private void WebBrowserOverlay_Deactivated(object sender, EventArgs e)
        {
            Logger.Log(this, Level.INFO, mBrowserType + "Overlay was deactivated");
        }

        private void WebBrowserOverlay_Activated(object sender, EventArgs e)
        {
            Logger.Log(this, Level.INFO, mBrowserType + "Overlay was ACTIVATED");
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes, and OpenSaveDialogOnClosed writes the choice
        /// before it is read below. Open keeps the suggested path, suppresses EO's save dialog and
        /// remembers the path to launch later. Save leaves the save dialog shown but may redirect
        /// its folder. Any other outcome cancels the download.
        /// </summary>
        private void PART_Browser_OnBeforeDownload(object sender, BeforeDownloadEventArgs e)
        {
            mOpenOnDownload = false;
            mDownloadPath = string.Empty;
            var openSaveDialog = new OpenSaveDialog()
            {
                Owner = this
            };
            // Reset before the dialog so that closing it without a choice counts as Ignore.
            mOpenSaveIgnoreDownload = DownloadIgnore;
            openSaveDialog.Closed += OpenSaveDialogOnClosed;
            openSaveDialog.ShowDialog();
            if (mOpenSaveIgnoreDownload == DownloadOpen)
            {
                mOpenOnDownload = true;
                mDownloadPath = e.FilePath;
                e.ShowDialog = false;
            }
            else if (mOpenSaveIgnoreDownload == DownloadSave)
            {
                // Asks the placement target to refresh LastAccessedAttachmentLocation, then keeps
                // only the downloaded file name and moves it into that location's folder if the
                // folder exists. Example: last location D:\Att\old.pdf and download report.xlsx
                // give D:\Att\report.xlsx.
                LastAccessedLocationEventArgs args = new LastAccessedLocationEventArgs(string.Empty, false, false);
                PlacementTarget.OnGetLastAttachmentLocation(args);
                string lastAccessedAttachmentLocation = PlacementTarget.LastAccessedAttachmentLocation;
                string rootDirectory = string.Empty;
                if (!string.IsNullOrEmpty(lastAccessedAttachmentLocation))
                {
                    rootDirectory = Path.GetDirectoryName(lastAccessedAttachmentLocation);
                }

                if (!string.IsNullOrEmpty(rootDirectory) && Directory.Exists(rootDirectory))
                {
                    e.FilePath = Path.Combine(rootDirectory, Path.GetFileName(e.FilePath));
                }
            }
            else
            {
                // Ignore: no save dialog, and the download item is cancelled.
                e.ShowDialog = false;
                e.Item.Cancel();
            }
        }

        /// <summary>
        /// The handler detaches itself. IsOpen is checked before IsSave, so if both are set, Open
        /// wins.
        /// </summary>
        private void OpenSaveDialogOnClosed(object sender, EventArgs eventArgs)
        {
            (sender as OpenSaveDialog).Closed -= OpenSaveDialogOnClosed;
            if ((sender as OpenSaveDialog).IsOpen)
            {
                mOpenSaveIgnoreDownload = DownloadOpen;
            }
            else if ((sender as OpenSaveDialog).IsSave)
            {
                mOpenSaveIgnoreDownload = DownloadSave;
            }
            else
            {
                mOpenSaveIgnoreDownload = DownloadIgnore;
            }
        }

        /// <summary>
        /// Open: launches the remembered path through the shell and logs any failure. Otherwise it
        /// hands the item's full path to the placement target so the next Save starts from that
        /// folder.
        /// </summary>
        private void PART_Browser_DownloadCompleted(object sender, DownloadEventArgs downloadEventArgs)
        {
            if (mOpenOnDownload)
            {
                try
                {
                    Process.Start(mDownloadPath);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.ERROR, "Error occurred on opening/saving file [{0}]. [{1}]",
                        mDownloadPath, ex);
                }
            }
            else
            {
                LastAccessedLocationEventArgs args =
                    new LastAccessedLocationEventArgs(downloadEventArgs.Item.FullPath, false, false);
                PlacementTarget.OnSaveLastAttachmentLocation(args);
            }
        }

        private void PART_Browser_OnCertificateError(object sender, CertificateErrorEventArgs e)
        {
            Logger.Log(this, Level.WARN, mBrowserType + "Invalid Certificate: {0} for type {1} for URL {2}",
                e.ErrorCode, e.ResourceType, e.Url);
        }

        /// <summary>
        /// No client certificate is ever supplied; the request is logged and continued without one.
        /// </summary>
        private void PART_Browser_OnNeedClientCertificate(object sender, NeedClientCertificateEventArgs e)
        {
            Logger.Log(this, Level.WARN, mBrowserType + "Certificate Request: for host {0} for port {1}", e.Host,
                e.Port);
            e.ContinueWithoutCertificate();
        }


        /// <summary>
        /// Sets mAltF4 and restarts a one-second window during which OnClosing cancels close
        /// requests. Disposing the previous subscription keeps an older timer from clearing the
        /// flag early.
        /// </summary>
        private void PART_Browser_KeyDown(object sender, EO.Base.UI.WndMsgEventArgs e)
        {
            if (e.Message == WM_SYSKEYDOWN && e.WParam == (IntPtr) VK_F4)
            {
                mAltF4 = true;
                //For some reason when alt+f4 comes in through here, the exit happens 2x, so we need to ignore the 2nd one
                if (mTimer != null)
                {
                    mTimer.Dispose();
                    mTimer = null;
                }

                // Declared before assignment so the lambda can capture it and compare it with
                // mTimer.
                IDisposable timer = null;
                timer = Observable.Timer(new TimeSpan(0, 0, 0, 1)).Subscribe(t =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        // A callback from a superseded subscription finds mTimer pointing
                        // elsewhere and does nothing.
                        if (mTimer != timer)
                        {
                            return;
                        }

                        mAltF4 = false;

                        mTimer.Dispose();
                        mTimer = null;
                    });
                });
                mTimer = timer;
            }
        }

        /// <summary>
        /// Error messages are always logged. Debug, Log and Warning messages are logged only when
        /// the placement target enables console logging, and other severities are dropped.
        /// </summary>
        private void PART_Browser_OnConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            if (e.Severity == ConsoleMessageSeverity.Error)
            {
                var lastJavaScriptException = Browser.LastJSException;
                Logger.Log(this, Level.ERROR, mBrowserType + "Script Error at line {0} from source {1} - {2}",
                    e.LineNumber, e.Source, e.Message);
            }

            if (PlacementTarget != null && PlacementTarget.EnableBrowserConsoleLogging)
            {
                if (e.Severity == ConsoleMessageSeverity.Debug)
                {
                    Logger.Log(this, Level.DEBUG, mBrowserType + "Console Log {0} at line {1}: {2}", e.Source,
                        e.LineNumber, e.Message);
                }
                else if (e.Severity == ConsoleMessageSeverity.Log)
                {
                    Logger.Log(this, Level.INFO, mBrowserType + "Console Log {0} line {1}: {2}", e.Source,
                        e.LineNumber, e.Message);
                }
                else if (e.Severity == ConsoleMessageSeverity.Warning)
                {
                    Logger.Log(this, Level.WARN, mBrowserType + "Console Log {0} line {1}: {2}", e.Source,
                        e.LineNumber, e.Message);
                }
            }
        }

        /// <summary>
        /// Dispatches the three user commands. Get URL copies the live Url to the clipboard. Open
        /// URL launches it through the shell only if it is an absolute http or https address. Copy
        /// runs the page's own copy command, which backs the custom Copy menu item.
        /// </summary>
        private void PART_Browser_Command(object sender, CommandEventArgs e)
        {
            if (e.CommandId == mGetUriCommand)
            {
                Clipboard.SetText(GetCurrentLocation());
                return;
            }

            if (e.CommandId == mOpenUriCommand)
            {
                string currentLocation = GetCurrentLocation();
                if (IsWebAddress(currentLocation))
                {
                    Process.Start(currentLocation);
                }
                else
                {
                    Logger.Log(this, Level.WARN, mBrowserType + "Not opening non-web location externally: {0}", currentLocation);
                }
                return;
            }

            if (e.CommandId == mCopyCommand)
            {
                Browser.EvalScript("document.execCommand('copy')");
                return;
            }
        }

        /// <summary>
        /// Called from OnClosing when the close goes ahead.
        /// </summary>
        private void UnregisterEventHandlers()
        {
            if (PlacementTarget != null)
            {
                PlacementTarget.SizeChanged -= OnSizeChanged;
            }

            if (Owner != null)
            {
                Owner.LocationChanged -= OnLocationChanged;
                Browser.BeforeNavigate -= PART_Browser_BeforeNavigate;
                Browser.LoadCompleted -= PART_Browser_LoadCompleted;
                Browser.LoadFailed -= PART_Browser_LoadFailed;
                Browser.NewWindow -= PART_Browser_NewWindow;
                Browser.BeforeContextMenu -= PART_Browser_BeforeContextMenu;
                Browser.Command -= PART_Browser_Command;
                Browser.KeyDown -= PART_Browser_KeyDown;
                Browser.CertificateError -= PART_Browser_OnCertificateError;
                Browser.BeforeDownload -= PART_Browser_OnBeforeDownload;
                Browser.DownloadCompleted -= PART_Browser_DownloadCompleted;
                Runtime.Exception -= RuntimeOnException;
                Owner.IsVisibleChanged -= OnIsVisibleChanged;
                IsVisibleChanged -= OnOverlayIsVisibleChanged;
            }
        }

        /// <summary>
        /// Public entry point for repositioning the overlay over the placement target.
        /// </summary>
        public void UpdateTargetLayout()
        {
            OnSizeLocationChanged();
        }

        private string GetCurrentLocation()
        {
            return Browser.Url;
        }

        /// <summary>
        /// The Uri passed in is checked only for null. The load itself happens in LoadBrowserURL,
        /// which reads mAddress when the timer fires.
        /// </summary>
        private void DoNavigateTo(Uri address)
        {
            try
            {
                if (Browser == null)
                {
                    return;
                }

                if (address == null)
                {
                    address = AboutBlankUri;
                }

                if (Browser.IsLoading)
                {
                    Logger.Log(this, Level.DEBUG, mBrowserType + "Previous browser is still loading... URL: {0}",
                        Browser.Url);
                }

                if (mNavigationTask != null)
                {
                    Logger.Log(this, Level.DEBUG, mBrowserType +
                                                  "Browser state is: ID:{0} - Canceled:{1} - Done:{2} - URL: {3}",
                        mNavigationTask.ID, mNavigationTask.IsCanceled, mNavigationTask.IsDone, mNavigationTask.Url);
                }

                // Stop then Start restarts the interval, so the one-second wait counts from this
                // call.
                mBrowserLoadTimer.Stop();
                mBrowserLoadTimer.Start();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, mBrowserType + "An error occured attempting to navigate to new web view: {0}",
                    ex.Message);
            }
        }

        /// <summary>
        /// Stopping first makes each scheduling produce a single tick. An empty mAddress targets
        /// about:blank.
        /// </summary>
        private void LoadBrowserURL()
        {
            mBrowserLoadTimer.Stop();
            string targetAddress = string.IsNullOrEmpty(mAddress) ? AboutBlankUri.AbsoluteUri : mAddress;
            // Plain string comparison with the browser's Url. If they are equal and no reload is
            // forced, nothing is loaded.
            if (forceNavigate || !targetAddress.Equals(Browser.Url))
            {
                forceNavigate = false;
                Logger.Log(this, Level.DEBUG, mBrowserType +"Browser is about to load url:{0}", targetAddress);
                mNavigationTask = Browser.LoadUrl(targetAddress);
                Logger.Log(this, Level.DEBUG, mBrowserType + "Current browser navigation ID:{0} - URL: {1}",
                    mNavigationTask.ID, mNavigationTask.Url);
                mNavigationTask.OnDone(() =>
                {
                    Logger.Log(this, Level.DEBUG,
                        mBrowserType + "Previous browser's OnDone event fired... ID:{0}, URL: {1}",
                        mNavigationTask.ID, mNavigationTask.Url);
                }, false);
            }
            else
            {
                // No load is started here, so the web control is revealed and the loading panel
                // hidden directly.
                PART_WebControl.Visibility = Visibility.Visible;
                PART_Loading.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Empty input goes to about:blank. Otherwise the value is path-encoded (for example "a b"
        /// becomes "a%20b") and turned into a Uri, and a relative string makes the constructor
        /// throw, which is logged. mAddress keeps the raw, unencoded value that LoadBrowserURL
        /// later loads.
        /// </summary>
        private void PerformNavigation(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                DoNavigateTo(AboutBlankUri);
                return;
            }

            string targetAddress = System.Web.HttpUtility.UrlPathEncode(value);

            if (!string.IsNullOrEmpty(targetAddress))
            {
                if (!Uri.IsWellFormedUriString(targetAddress, UriKind.Absolute))
                {
                    Logger.Log(this, Level.WARN, mBrowserType +
                        "...Microsoft is reporting this URI as not well formed, will attempt to navigate anyways.");
                }
                
                try
                {
                    DoNavigateTo(new Uri(targetAddress));
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.ERROR, mBrowserType +
                                                  "Could not navigate to the location specified for the following reason: {0}",
                        ex.Message);
                }
            }
            else
            {
                Logger.Log(this, Level.ERROR, mBrowserType + "Could not navigate to the location specified as {0}:", value);
            }
        }

        /// <summary>
        /// Within a second of Alt+F4 the close is cancelled. Otherwise handlers are removed before
        /// the base close runs. If unregistering throws, the error is logged and base.OnClosing is
        /// skipped.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (mAltF4)
                {
                    e.Cancel = true;
                }
                else
                {
                    UnregisterEventHandlers();
                    base.OnClosing(e);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, mBrowserType + "An error occured while closing the WebBrowser Host: {0}",
                    ex.Message);
            }
        }

        /// <summary>
        /// Clears Navigating so Address reports the live Url again. Focus goes to the browser
        /// unless the URL contains "voice", and a URL containing "ccmwa" makes the placement target
        /// update its chat cookie; both checks ignore case. The overlay is then repositioned.
        /// </summary>
        private void PART_Browser_LoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            PART_Loading.Visibility = Visibility.Collapsed;
            PART_WebControl.Visibility = Visibility.Visible;
            Navigating = false;
            if (e != null && e.Task != null)
            {
                Logger.Log(this, Level.DEBUG, mBrowserType + $"...browser navigation complete {e.Task.Url}");

                if (e.Task.Url != null)
                {
                    if (!e.Task.Url.ToLower().Contains("voice"))
                    {
                        Browser.SetFocus(true);
                    }

                    if (e.Task.Url.ToLower().Contains("ccmwa"))
                    {
                        PlacementTarget.UpdateChatCookieWithQueue();
                    }
                }
            }
            OnSizeLocationChanged();
        }

        private void PART_Browser_LoadFailed(object sender, LoadFailedEventArgs e)
        {
            e.ErrorMessage = null;
        }

        /// <summary>
        /// True only for absolute http or https URIs. File, mailto, relative and null inputs all
        /// give false.
        /// </summary>
        private static bool IsWebAddress(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Launches the target through the shell. Non-web targets are logged and dropped.
        /// </summary>
        private void PART_Browser_NewWindow(object sender, NewWindowEventArgs e)
        {
            try
            {
                if (!IsWebAddress(e.TargetUrl))
                {
                    Logger.Log(this, Level.WARN, mBrowserType + "Not launching non-web external link {0}", e.TargetUrl);
                    return;
                }

                Process.Start(e.TargetUrl);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, mBrowserType + "Error launching external link {0} with error: {1}", e.TargetUrl, ex);
            }
        }

        /// <summary>
        /// Main-frame navigations set Navigating, except those whose URL contains "EmailAttachment"
        /// or starts with "javascript:". Those leave Address reporting the live Url. A sub-frame
        /// named "emailBody_ifr" gives the browser focus.
        /// </summary>
        private void PART_Browser_BeforeNavigate(object sender, BeforeNavigateEventArgs e)
        {
            if (e.IsMainFrame && !e.NewUrl.Contains("EmailAttachment") && !e.NewUrl.StartsWith("javascript:"))
            {
                Logger.Log(this, Level.DEBUG, mBrowserType + $"...browser is actively navigating {e.NewUrl}");
                Navigating = true;
            }

            if (!e.IsMainFrame && e.FrameName == "emailBody_ifr")
            {
                Browser.SetFocus(true);
            }
        }

        /// <summary>
        /// Replaces the whole context menu. Copy uses the custom command handled in
        /// PART_Browser_Command; the other items use built-in command ids.
        /// </summary>
        private void PART_Browser_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e)
        {
            e.Menu.Items.Clear();
            e.Menu.Items.Add(new MenuItem(Ignite.Extensibility.Properties.Resources.Cut, CommandIds.Cut));
            e.Menu.Items.Add(new MenuItem(Ignite.Extensibility.Properties.Resources.Copy, mCopyCommand));
            e.Menu.Items.Add(new MenuItem(Ignite.Extensibility.Properties.Resources.Paste, CommandIds.Paste));
            e.Menu.Items.Add(new MenuItem(Ignite.Extensibility.Properties.Resources.Delete, CommandIds.Delete));
            e.Menu.Items.Add(MenuItem.CreateSeparator());
            e.Menu.Items.Add(new MenuItem(Ignite.Extensibility.Properties.Resources.Refresh, CommandIds.Reload));
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            OnSizeLocationChanged();
        }

        private void OnLocationChanged(object sender, EventArgs e)
        {
            OnSizeLocationChanged();
        }

        /// <summary>
        /// Does nothing while the target is hidden. The target's origin is translated into owner
        /// coordinates, scaled to device pixels, then converted from the owner's client area to the
        /// screen before MoveWindow. Example: at 150% scaling, a target at (100,40) sized 800x600
        /// maps to (150,60) and 1200x900, and the window is 1195 pixels wide.
        /// </summary>
        internal void OnSizeLocationChanged()
        {
            if (PlacementTarget == null || Owner == null || PlacementTarget.IsVisible == false)
            {
                return;
            }

            try
            {
                Point pt = PlacementTarget.TranslatePoint(new Point(), Owner);
                Point width = new Point(PlacementTarget.ActualWidth, PlacementTarget.ActualHeight);

                HwndSource src = (HwndSource)PresentationSource.FromVisual(Owner);
                if (src != null)
                {
                    HwndTarget target = src.CompositionTarget;
                    pt = target.TransformToDevice.Transform(pt);
                    width = target.TransformToDevice.Transform(width);

                    Win32.POINT nativePt = new Win32.POINT(pt);
                    Win32.ClientToScreen(src.Handle, ref nativePt);

                    Win32.POINT nativeWidth = new Win32.POINT(width);

                    // The overlay has no window handle until its source exists, and until then the
                    // move is skipped.
                    if (PresentationSource.FromVisual(this) != null)
                    {
                        var handle = ((HwndSource) PresentationSource.FromVisual(this)).Handle;
                        Win32.MoveWindow(handle, nativePt.X, nativePt.Y, nativeWidth.X - 5,
                            nativeWidth.Y, true);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR,
                    mBrowserType + "Attempting to move the location of the web browser, however it is no longer available: {0}", e.Message);
            }
        }

        /// <summary>
        /// The sender is the owner window. When it becomes visible, it is re-assigned as Owner and
        /// the placement target is asked to show the browser. When it hides, the overlay hides too.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Window w = sender as Window;
            if (w == null)
            {
                return;
            }

            try
            {
                if (w.IsVisible)
                {
                    Logger.Log(this, Level.INFO, mBrowserType + "Showing web browser on overlay visible changed");
                    Owner = w;
                    PlacementTarget.ShowWebBrowser(false);
                }
                else
                {
                    Logger.Log(this, Level.INFO, mBrowserType + "Hiding web browser on overlay visible changed");
                    Hide();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, mBrowserType + "An error occured while attempting to change visibility of the WebBrowser Host: {0}"
                    , ex.Message);
            }
        }

        /// <summary>
        /// Only sets the flag. It takes effect at the next timer tick, so re-setting the same
        /// Address after this call reloads it.
        /// </summary>
        internal void ForceNavigate()
        {
            forceNavigate = true;
        }
    }
}
