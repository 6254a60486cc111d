/*
 * A dockable view that hosts a WebBrowser under a toolbar with back, forward, refresh and
 * properties buttons and a read-only address box, and that can reload the page on a timer. Its
 * settings (start URL, title, refresh rate and address bar visibility) live in the WebBrowserState
 * reached through the controller. Initialize fills that state from task arguments, and
 * LoadStateProperties applies it on load and whenever the controller shows the browser again. The
 * refresh timer is stopped while a page is loading and restarted once navigation completes. A
 * ScriptHandler exposed to page script hands the user's access token only to pages on the
 * logged-in server.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Windows.Forms;
using System.Collections.Specialized;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Runtime.InteropServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates;

namespace jaltaRen.WinForms.Monitors.WebBrowser
{
    public class WebBrowserMonitor : WindowsFormView
    //--------------------------------------------------
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser mWebBrowser;
        private System.Windows.Forms.Timer mRefreshTimer;
        private System.Windows.Forms.ToolStrip mMenuToolStrip;
        private System.Windows.Forms.ToolStripButton mPropertiesButton;
        private System.Windows.Forms.ToolStripButton mBackButton;
        private System.Windows.Forms.ToolStripButton mForwardButton;
        private System.Windows.Forms.ToolStripButton mRefreshButton;
        private System.Windows.Forms.ToolStripTextBox mUrlTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        public WebBrowserMonitor()
        //--------------------------------------------------
        {
            InitializeComponent();

            mWebBrowser.Navigating += OnWebBrowserNavigating;
            mWebBrowser.Navigated += OnWebBrowserNavigated;
            mWebBrowser.CanGoBackChanged += OnCanGoBackChanged;
            mWebBrowser.CanGoForwardChanged+= OnCanGoForwardChanged;
            // Page script can reach this object through window.external.
            mWebBrowser.ObjectForScripting = new ScriptHandler(mWebBrowser);
            mRefreshTimer.Tick += OnRefreshTimerTick;
            mMenuToolStrip.SizeChanged+= OnMenuSizeChanged;
        }

        public void LoadStateProperties()
        {
            // With no title, the start URL is shown; Convert.ToString of a null Uri gives an empty
            // string.
            this.Text = string.IsNullOrEmpty(State.Title) ? Convert.ToString(State.StartUrl) : State.Title;
            mWebBrowser.Navigate(State.StartUrl);
            // A zero refresh rate disables the timer. The interval is only set when refresh is
            // enabled, otherwise the designer's 300000 ms stays. For example, a rate of 2 minutes
            // gives an interval of 120000 ms, and fractional milliseconds are truncated by the int
            // cast.
            mRefreshTimer.Enabled = RefreshEnabled;
            if (RefreshEnabled)
                mRefreshTimer.Interval = (int)State.RefreshRate.TotalMilliseconds;
            mMenuToolStrip.Visible = State.ShowAddressBar;
        }

        public override void WinFormViewOnLoad(object aSource, EventArgs aArgs)
        {
            base.WinFormViewOnLoad(aSource, aArgs);

            LoadStateProperties();
        }

        public override void Initialize(TaskArgumentsHolder aArgs, ViewSettings aSettings)
        {
            // Without task arguments, only the address bar is switched on; the other settings keep
            // their defaults, such as the 5-minute refresh rate.
            if (aArgs == null || aArgs.TaskArguments == null)
            {
                State.ShowAddressBar = true;
                return;
            }
            
            try
            {
                EndpointMonitorParameters lParams = EndpointMonitorParameters.ParseParameters(aArgs.TaskArguments as StringDictionary);
                State.StartUrl = new Uri(lParams.Url);
                State.ShowAddressBar = lParams.ShowAddressBar;
                State.Title = lParams.Title;
                // A new TimeSpan is zero, so a monitor configured from task parameters starts with
                // refresh disabled. If parsing or the Uri constructor throws, the error is logged
                // and any properties assigned before the failure keep their new values.
                State.RefreshRate = new TimeSpan();
            }
            catch (Exception e)
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.ERROR, "Failed to initialize web browser monitor using task parameters. {0}", e);
            }
        }

        private WebBrowserController Controller { get { return (WebBrowserController)base.Controller; } }
        private WebBrowserState State { get { return Controller.State; } }
        /// <summary>
        /// Zero is the only value that turns periodic refresh off.
        /// </summary>
        private bool RefreshEnabled { get { return State.RefreshRate != TimeSpan.Zero; } }

        private void OnRefreshTimerTick(object aSender, EventArgs aArgs)
        {
            RefreshBrowser();
        }

        private void RefreshBrowser()
        {
            mWebBrowser.Refresh(WebBrowserRefreshOption.Normal);
        }

        private void OnPropertiesButtonClick(object sender, EventArgs e)
        {
            Controller.ShowProperties();
        }

        private void OnWebBrowserNavigated(object aSender, WebBrowserNavigatedEventArgs aArgs)
        {
            // Navigating disabled the timer, so toggling it back on here restarts the countdown
            // from a full interval after each completed load.
            mRefreshTimer.Enabled = RefreshEnabled;
            mUrlTextBox.Text = mWebBrowser.Url.ToString();
        }

        private void OnWebBrowserNavigating(object aSender, WebBrowserNavigatingEventArgs aArgs)
        {
            // Stops a tick from refreshing a page that is still loading.
            mRefreshTimer.Enabled = false;
        }

        private void OnRefreshButtonClick(object aSender, EventArgs aArgs)
        {
            RefreshBrowser();
        }

        private void OnForwardButtonClick(object aSender, EventArgs aArgs)
        {
            mWebBrowser.GoForward();
        }

        private void OnBackButtonClick(object aSender, EventArgs aArgs)
        {
            mWebBrowser.GoBack();
        }

        private void OnCanGoForwardChanged(object aSender, EventArgs aArgs)
        {
            // Keeps the forward button in step with the browser history; the back handler below
            // does the same.
            mForwardButton.Enabled = mWebBrowser.CanGoForward;
        }

        private void OnCanGoBackChanged(object aSender, EventArgs aArgs)
        {
            mBackButton.Enabled = mWebBrowser.CanGoBack;
        }

        /// <summary>
        /// This will keep the Url box sized properly with the instrument size.
        /// </summary>
        private void OnMenuSizeChanged(object sender, EventArgs e)
        {
            ToolStrip lStrip = (ToolStrip)mUrlTextBox.Owner;
            // Stretches the address box to the strip's width minus its own offset and a 120-pixel
            // margin. For example, a strip 800 wide at X 0 with the box at X 150 gives a width of
            // 530.
            mUrlTextBox.Width = lStrip.Width- mUrlTextBox.Control.Location.X-lStrip.Location.X - 120;
        }
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebBrowserMonitor));
            this.mWebBrowser = new System.Windows.Forms.WebBrowser();
            this.mRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.mMenuToolStrip = new System.Windows.Forms.ToolStrip();
            this.mBackButton = new System.Windows.Forms.ToolStripButton();
            this.mForwardButton = new System.Windows.Forms.ToolStripButton();
            this.mRefreshButton = new System.Windows.Forms.ToolStripButton();
            this.mPropertiesButton = new System.Windows.Forms.ToolStripButton();
            this.mUrlTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mMenuToolStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mWebBrowser
            // 
            resources.ApplyResources(this.mWebBrowser, "mWebBrowser");
            this.mWebBrowser.Name = "mWebBrowser";
            // 
            // mRefreshTimer
            // 
            this.mRefreshTimer.Interval = 300000;
            // 
            // mMenuToolStrip
            // 
            resources.ApplyResources(this.mMenuToolStrip, "mMenuToolStrip");
            this.mMenuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBackButton,
            this.mForwardButton,
            this.mRefreshButton,
            this.mPropertiesButton,
            this.mUrlTextBox});
            this.mMenuToolStrip.Name = "mMenuToolStrip";
            // 
            // mBackButton
            // 
            this.mBackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mBackButton, "mBackButton");
            this.mBackButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources.nav_left_blue;
            this.mBackButton.Name = "mBackButton";
            this.mBackButton.Click += new System.EventHandler(this.OnBackButtonClick);
            // 
            // mForwardButton
            // 
            this.mForwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mForwardButton, "mForwardButton");
            this.mForwardButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources.nav_right_blue;
            this.mForwardButton.Name = "mForwardButton";
            this.mForwardButton.Click += new System.EventHandler(this.OnForwardButtonClick);
            // 
            // mRefreshButton
            // 
            this.mRefreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRefreshButton.Image = global::jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources.refresh;
            resources.ApplyResources(this.mRefreshButton, "mRefreshButton");
            this.mRefreshButton.Name = "mRefreshButton";
            this.mRefreshButton.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // mPropertiesButton
            // 
            this.mPropertiesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mPropertiesButton, "mPropertiesButton");
            this.mPropertiesButton.Name = "mPropertiesButton";
            this.mPropertiesButton.Click += new System.EventHandler(this.OnPropertiesButtonClick);
            // 
            // mUrlTextBox
            // 
            resources.ApplyResources(this.mUrlTextBox, "mUrlTextBox");
            this.mUrlTextBox.AutoToolTip = true;
            this.mUrlTextBox.Name = "mUrlTextBox";
            this.mUrlTextBox.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mMenuToolStrip, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mWebBrowser, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // WebBrowserMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WebBrowserMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mMenuToolStrip.ResumeLayout(false);
            this.mMenuToolStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// The WebBrowser control rejects an ObjectForScripting whose class is not COM-visible.
    /// </summary>
    [ComVisible(true)]
    public class ScriptHandler
    {
        private readonly System.Windows.Forms.WebBrowser mBrowser;

        public ScriptHandler(System.Windows.Forms.WebBrowser aBrowser)
        {
            mBrowser = aBrowser;
        }

        /// <summary>
        /// Only a page of the server the user is logged in to gets the token; any other page gets null.
        /// </summary>
        public string GetAuthToken()
        {
            Uri lServer;
            if (mBrowser.Url == null || !Uri.TryCreate(Authentication.Instance.ServerAddress, UriKind.Absolute, out lServer)
                || Uri.Compare(mBrowser.Url, lServer, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) != 0)
                return null;
            return Authentication.Instance.CurrentIdentity.AccessToken;
        }
    }
}
