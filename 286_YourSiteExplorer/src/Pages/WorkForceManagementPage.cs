/*
 * Hosts a web-based workforce management screen inside a data page through an embedded browser
 * view. LoadState attaches a certificate handler and a load-failure handler to the view. It then
 * navigates to a URL built from the SSL setting, the server address and the current UI culture.
 * The save cycle is passed on to the page: before a save, the script Save() runs in the loaded
 * page, and after the save the dirty flag is cleared. Refresh events from the business object
 * container reload the view.
 */
using System;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
    public class WorkForceManagementPage : DataPageBase
    {
        #region Constructors

        public WorkForceManagementPage()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Composite format filled in by FormatUri: {0} is "s" when SSL is on and empty otherwise,
        /// which makes the scheme https or http; {1} is the server address and {2} the current UI
        /// culture.
        /// </summary>
        private const string mDefaultUri = "http{0}://{1}/ZENVAFENWeb/webforms/enterprisemanager/securityfree_workforcemanagement.aspx?Culture={2}";

        private System.ComponentModel.IContainer components;
        private YourSiteExplorer.Controls.CustomWebBrowser wbWorkForceManagement;
        private EO.WinForm.WebControl wcWorkForceManagement;
        /// <summary>
        /// This is the same instance as wcWorkForceManagement.WebView, since InitializeComponent
        /// assigns it there, so handlers added through the control and calls made on this field act
        /// on one view.
        /// </summary>
        private EO.WebBrowser.WebView wvWorkForceManagement;

        #region Properties

        /// <summary>
        /// When non-empty, the load-failure handler uses this as a format string, with the error
        /// message, error code and HTTP status as {0}, {1} and {2}.
        /// </summary>
        public string CustomErrorMessage { get; private set; }

        #endregion

        #region Overrides
        public override void LoadState()
        {
            base.LoadState();
            //Enable remote debugging on port 8081
            wcWorkForceManagement.WebView.Engine.Options.RemoteDebugAnyAddress = false;
            wcWorkForceManagement.WebView.Engine.Options.RemoteDebugPort = 8081;
            //client certificate will be omitted.
            wcWorkForceManagement.WebView.NeedClientCertificate += new EO.WebBrowser.GetClientCertificateHandler(wvWorkForceManagement_NeedClientCertificate);
            wcWorkForceManagement.WebView.LoadFailed += new EO.WebBrowser.LoadFailedEventHandler(wvWorkForceManagement_LoadFailed);
            // Navigation blocks until the page finishes loading, so the handlers above are
            // attached before the first load.
            NavigateToWorkForceManagement();
        }

        void wvWorkForceManagement_LoadFailed(object sender, EO.WebBrowser.LoadFailedEventArgs e)
        {
            // With no custom message set, the engine's default error text is shown.
            if (!string.IsNullOrEmpty(CustomErrorMessage)) e.ErrorMessage = string.Format(CustomErrorMessage, e.ErrorMessage, e.ErrorCode, e.HttpStatusCode);
            else e.UseDefaultMessage();
        }

        /// <summary>
        /// Every client certificate request is answered by continuing without a certificate.
        /// </summary>
        static void wvWorkForceManagement_NeedClientCertificate(object sender, EO.WebBrowser.NeedClientCertificateEventArgs e)
        {
            e.ContinueWithoutCertificate();
        }

        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            // The base handling runs first; then Save() is evaluated in the loaded page, which
            // expects that page to define a script function named Save.
            base.App_BeforeSave(sender, e);

            wvWorkForceManagement.EvalScript("Save();");
        }

        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);

            //Reset Page Save Bar
            this.PageIsDirty = false;
        }

        /// <summary>
        /// Both container refresh events reload the page that is already loaded instead of
        /// navigating again, so the URL from the first load is kept.
        /// </summary>
        protected override void businessObjectContainer_Category_Refreshed(object sender, YourSiteExplorer.ObjectModel.Types.RefreshEventArgs e)
        {
            base.businessObjectContainer_Category_Refreshed(sender, e);
            RefreshWebBrowser();
        }

        protected override void businessObjectContainer_Refreshed(object sender, YourSiteExplorer.ObjectModel.Types.RefreshEventArgs e)
        {
            base.businessObjectContainer_Refreshed(sender, e);
            RefreshWebBrowser();
        }


        #region Navigation

        private void NavigateToWorkForceManagement()
        {
            // The Uri constructor throws if the formatted text is not a valid absolute URI; the
            // view is then given the string form of the Uri.
            var url = FormatUri(mDefaultUri);
            wvWorkForceManagement.LoadUrlAndWait(url.ToString());
        }

        private static Uri FormatUri(string baseUri)
        {
            // With SSL on and a UI culture of en-US, the result is an https URL ending in
            // ?Culture=en-US, because the culture is formatted by its name.
            return new Uri(string.Format(baseUri, jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty,
                                               jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress,
                                               System.Threading.Thread.CurrentThread.CurrentUICulture));
        }

        private void RefreshWebBrowser()
        {
            wvWorkForceManagement.Reload();
        }
        #endregion

        #endregion

        #region Component Designer Generated Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on the explicit disposing path, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkForceManagementPage));
            this.wbWorkForceManagement = new YourSiteExplorer.Controls.CustomWebBrowser();
            wcWorkForceManagement = new EO.WinForm.WebControl();
            wvWorkForceManagement = new EO.WebBrowser.WebView();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.AutoSize = false;
            this.kryptonHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeader.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonHeader.MinimumSize = new System.Drawing.Size(0, 25);
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.Size = new System.Drawing.Size(805, 31);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.TabIndex = 3;
            this.kryptonHeader.Values.Description = "Sync Completed435435";
            this.kryptonHeader.Values.Heading = "";
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.Size = new System.Drawing.Size(805, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.wcWorkForceManagement);
            this.panelContentContainer.Controls.Add(this.wbWorkForceManagement);
            //
            // panelBaseHeader
            // 
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // wbWorkForceManagement
            // 
            this.wbWorkForceManagement.AllowWebBrowserDrop = false;
            this.wbWorkForceManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbWorkForceManagement.IsWebBrowserContextMenuEnabled = false;
            this.wbWorkForceManagement.Location = new System.Drawing.Point(0, 0);
            this.wbWorkForceManagement.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbWorkForceManagement.Name = "wbWorkForceManagement";
            this.wbWorkForceManagement.ScriptErrorsSuppressed = true;
            this.wbWorkForceManagement.Size = new System.Drawing.Size(805, 368);
            this.wbWorkForceManagement.TabIndex = 0;
            //
            // wcWorkForceManagement
            //  
            wcWorkForceManagement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            wcWorkForceManagement.BackColor = System.Drawing.Color.White;
            wcWorkForceManagement.Location = new System.Drawing.Point(35, 0);
            wcWorkForceManagement.Name = "wcWorkForceManagement";
            wcWorkForceManagement.Size = new System.Drawing.Size(753, 368);
            wcWorkForceManagement.TabIndex = 0;
            wcWorkForceManagement.Text = "wcWorkForceManagement";
            wcWorkForceManagement.WebView = wvWorkForceManagement;
            // 
            // WorkForceManagementPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WorkForceManagementPage";
            this.Size = new System.Drawing.Size(805, 421);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
