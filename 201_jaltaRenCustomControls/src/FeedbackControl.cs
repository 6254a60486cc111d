/*
 * Hosts an embedded browser in a header group and shows a feedback page whose URL is built from
 * the SSL setting, the server address and the current UI culture. A loading panel covers the
 * control from construction until the first page load completes, and is then removed and disposed.
 * Browser events log certificate problems, carry on without a client certificate, and hand popup
 * requests with http or https targets to Process.Start. No page loads until Reload is called,
 * which navigates to the URL fixed at construction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EO.WebBrowser;
using EO.WebBrowser.DOM;
using jaltaRen.Framework.Common.Logging;
using System.IO;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.BAL.Settings;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Threading;

namespace jaltaRen.CustomControls
{
    public class FeedbackControl : UserControl
    {
        #region Private members

        /// <summary>
        /// Built once in the constructor, so later changes to the SSL setting, server address or
        /// culture need a new control.
        /// </summary>
        private Uri feedbackUrl;
        LoadingStatusPanel mLoadingStatusPanel;
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroup;
        private ComponentFactory.Krypton.Toolkit.KryptonPalette kryptonPalette;
        private EO.WinForm.WebControl webControl;
        private EO.WebBrowser.WebView webView;

        #endregion

        #region Constructor

        public FeedbackControl()
        {
            string mchDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elderix\\Feedback");
            // baseFeedbackUrl is set by a field initializer, so it already holds its value when
            // the constructor body runs.
            this.feedbackUrl = FormatUri(baseFeedbackUrl);
            EO.WebBrowser.Runtime.AddLicense("YOUR-EO-WEBBROWSER-LICENSE-KEY");
            InitializeComponent();

            // Clears the secondary heading that InitializeComponent loaded from resources.
            headerGroup.ValuesSecondary.Heading = "";

            this.webControl.WebView.LoadCompleted += new LoadCompletedEventHandler(WebView_LoadCompleted);
            this.webControl.WebView.NewWindow += new NewWindowHandler(WebView_NewWindow);
            this.webControl.WebView.CertificateError += new CertificateErrorHandler(WebView_CertificateError);
            this.webControl.WebView.NeedClientCertificate += new GetClientCertificateHandler(WebView_NeedClientCertificate);

            mLoadingStatusPanel = new LoadingStatusPanel(Properties.Resources.Loading);
            mLoadingStatusPanel.ProgressBar.Visible = false;
            this.Controls.Add(mLoadingStatusPanel);
            // Docked to fill and brought to the front so that it covers the header group and
            // browser until loading ends.
            mLoadingStatusPanel.Dock = DockStyle.Fill;
            mLoadingStatusPanel.BringToFront();
        }
        #endregion

        #region Webview Event Handling

        private void WebView_CertificateError(object sender, CertificateErrorEventArgs e)
        {
            // Certificates used by the feedback site must be trusted on this machine;
            // requests with invalid certificates are not continued.
            Logger.Log(this, Level.Warn,
                "Invalid Certificate: {0} for type {1} for URL {2}", e.ErrorCode, e.ResourceType, e.Url);
        }

        private void WebView_NeedClientCertificate(object sender, NeedClientCertificateEventArgs e)
        {
            // We don't need any certificates we should hope the site doesn't
            // attempt to secure its certificates that way as well
            Logger.Log(this, Level.Warn,
                "Certificate Request: for host {0} for port {1}", e.Host, e.Port);
            e.ContinueWithoutCertificate();
        }


        private void WebView_NewWindow(object sender, NewWindowEventArgs e)
        {
            Uri target;
            // Only absolute http or https targets go to Process.Start, which opens them outside
            // this control; other schemes and malformed URLs are only logged.
            if (Uri.TryCreate(e.TargetUrl, UriKind.Absolute, out target)
                && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(target.AbsoluteUri);
            }
            else
            {
                Logger.Log(this, Level.Warn,
                    "New window not opened for URL {0}", e.TargetUrl);
            }
        }        

        private void WebView_LoadCompleted(object sender, LoadCompletedEventArgs e)
        {            
            // Only the first completed load finds the panel here; after removal this check is
            // false, so later Reload calls neither show it nor dispose it again.
            if (this.Controls.Contains(mLoadingStatusPanel))
            {
                this.Controls.Remove(mLoadingStatusPanel);
                mLoadingStatusPanel.Dispose();
            }            
        }

        #endregion

        #region Private Methods

        private Uri FormatUri(string baseUri)
        {
            // Fills the three placeholders of baseFeedbackUrl: {0} becomes "s" when SSL is on,
            // which turns http into https, {1} the server address, and {2} the UI culture name,
            // such as en-US.
            return new Uri(string.Format(baseUri, jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty, Authentication.Instance.ServerIPAddress, Thread.CurrentThread.CurrentUICulture));
        }

        #endregion

        #region Public Properties

        public EO.WinForm.WebControl BrowserControl
        {
            get
            {
                return this.webControl;
            }
        }

        public void Reload()
        {
            // Navigates to the stored URL; the constructor never loads a page, so this call is
            // what first fills the browser.
            this.webControl.WebView.LoadUrl(this.feedbackUrl.AbsoluteUri);
        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackControl));
            this.headerGroup = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.webControl = new EO.WinForm.WebControl();
            this.webView = new EO.WebBrowser.WebView();
            this.kryptonPalette = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).BeginInit();
            this.headerGroup.Panel.SuspendLayout();
            this.headerGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerGroup
            // 
            resources.ApplyResources(this.headerGroup, "headerGroup");
            this.headerGroup.Name = "headerGroup";
            // 
            // headerGroup.Panel
            // 
            this.headerGroup.Panel.Controls.Add(this.webControl);
            this.headerGroup.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerGroup.ValuesPrimary.Heading = resources.GetString("headerGroup.ValuesPrimary.Heading");
            this.headerGroup.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("headerGroup.ValuesPrimary.Image")));
            this.headerGroup.ValuesSecondary.Heading = resources.GetString("headerGroup.ValuesSecondary.Heading");
            // 
            // webControl
            // 
            this.webControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.webControl, "webControl");
            this.webControl.Name = "webControl";
            this.webControl.WebView = this.webView;
            // 
            // webView
            // 
            this.webView.Url = "";
            // 
            // kryptonPalette
            // 
            this.kryptonPalette.Common.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonPalette.LabelStyles.LabelCommon.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // FeedbackControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.headerGroup);
            this.Name = "FeedbackControl";
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).EndInit();
            this.headerGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup)).EndInit();
            this.headerGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private string baseFeedbackUrl = "http{0}://{1}/ZENVAFENWeb/webforms/feedback/feedback.aspx?Culture={2}";

    }    
}
