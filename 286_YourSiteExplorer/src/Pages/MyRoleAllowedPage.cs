/*
 * Shows a server-hosted web page for the signed-in user's default security role inside an embedded
 * EO web view, under the page's shared header and information bar. LoadState attaches the
 * load-failure and client-certificate handlers, then builds the address and loads it. Whenever the
 * business object container or its category is refreshed, the page reloads the view so that
 * server-side changes appear. The view field and the control's WebView are the same object, joined
 * in InitializeComponent.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using EO.WebBrowser;
    using EO.WinForm;

    public class MyRoleAllowedPage : DataPageBase
    {
        /// <summary>
        /// Placeholders: {0} is "s" when Common.SSL is set, so the scheme becomes https, otherwise
        /// empty for http; {1} is the server address; {2} is the current UI culture; {3} is the
        /// role id.
        /// </summary>
        private const string mDefaultUri = "http{0}://{1}/ZENVAFENWeb/webforms/security/securityfree_myroleallowed.aspx?Culture={2}&ID={3}";

        private System.ComponentModel.IContainer components;
        private CustomWebBrowser wbMyRoleAllowed;
        private WebControl wcMyRoleAllowed;
        private WebView wvMyRoleAllowed;

        public MyRoleAllowedPage()
        {
            InitializeComponent();
        }

        public string CustomErrorMessage { get; private set; }

        /// <summary>
        /// Reads the default security role from the current identity, which must be a UserIdentity,
        /// and turns it into text for the {3} placeholder.
        /// </summary>
        private string GetRoleId()
        {
            var identity = Authentication.Instance.CurrentIdentity as UserIdentity;

            return identity.DefaultSecurityRole.ToString();
        }

        /// <summary>
        /// The handlers are attached before navigation so that a failure of the first load is
        /// already handled; remote debugging is limited to the local machine on port 8081.
        /// </summary>
        public override void LoadState()
        {
            base.LoadState();

            wcMyRoleAllowed.WebView.Engine.Options.RemoteDebugAnyAddress = false;
            wcMyRoleAllowed.WebView.Engine.Options.RemoteDebugPort = 8081;

            // Setup Error Handler
            wcMyRoleAllowed.WebView.NeedClientCertificate += wvMyRoleAllowed_NeedClientCertificate;
            wcMyRoleAllowed.WebView.LoadFailed += wvMyRoleAllowed_LoadFailed;

            NavigateToMyRoleAllowed();

        }

        /// <summary>
        /// When CustomErrorMessage has text, it is used as a format string: {0} takes the engine's
        /// message, {1} the error code and {2} the HTTP status. Otherwise the engine shows its
        /// default message.
        /// </summary>
        private void wvMyRoleAllowed_LoadFailed(object sender, LoadFailedEventArgs e)
        {
            if (!String.IsNullOrEmpty(CustomErrorMessage))
                e.ErrorMessage = String.Format(CustomErrorMessage,
                                               e.ErrorMessage, e.ErrorCode,
                                               e.HttpStatusCode);
            else
                e.UseDefaultMessage();
        }

        /// <summary>
        /// A server that asks for a client certificate gets none, and loading goes on without one.
        /// </summary>
        private static void wvMyRoleAllowed_NeedClientCertificate(object sender, NeedClientCertificateEventArgs e)
        {
            e.ContinueWithoutCertificate();
        }

        /// <summary>
        /// Uses the view's LoadUrlAndWait, so the call waits on the load before it returns.
        /// </summary>
        private void NavigateToMyRoleAllowed()
        {
            var uri = FormatUri(mDefaultUri);

            wvMyRoleAllowed.LoadUrlAndWait(uri.ToString());
        }

        protected override void businessObjectContainer_Category_Refreshed(object sender, RefreshEventArgs e)
        {
            base.businessObjectContainer_Category_Refreshed(sender, e);

            RefreshWebBrowser();
        }

        protected override void businessObjectContainer_Refreshed(object sender, RefreshEventArgs e)
        {
            base.businessObjectContainer_Refreshed(sender, e);

            RefreshWebBrowser();
        }

        private void RefreshWebBrowser()
        {
            // Need to refresh the browser so that we can see if there is any change in the server side
            wvMyRoleAllowed.Reload();
        }

        private Uri FormatUri(string baseUri)
        {
            return new Uri(string.Format(baseUri, Common.SSL ? "s" : String.Empty, Authentication.Instance.ServerIPAddress, Thread.CurrentThread.CurrentUICulture, GetRoleId()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the shared header, two browser controls are placed in the content panel, and
        /// wcMyRoleAllowed is bound to wvMyRoleAllowed, so handlers attached through
        /// wcMyRoleAllowed.WebView and calls on wvMyRoleAllowed reach one view.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MyRoleAllowedPage));
            wbMyRoleAllowed = new CustomWebBrowser();
            wcMyRoleAllowed = new WebControl();
            wvMyRoleAllowed = new WebView();
            panelContentContainer.SuspendLayout();
            panelBaseHeader.SuspendLayout();
            SuspendLayout();
            //
            // kryptonHeader
            //
            kryptonHeader.AutoSize = false;
            kryptonHeader.Dock = DockStyle.Fill;
            kryptonHeader.Location = new Point(0, 0);
            kryptonHeader.Margin = new Padding(0);
            kryptonHeader.MinimumSize = new Size(0, 25);
            kryptonHeader.Name = "kryptonHeader";
            kryptonHeader.Size = new Size(805, 31);
            kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Color2 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Image = (Image)resources.GetObject("kryptonHeader.StateCommon.Back.Image");
            kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            kryptonHeader.TabIndex = 3;
            kryptonHeader.Values.Description = "Sync Completed435435";
            kryptonHeader.Values.Heading = "";
            //
            // informationBarControl
            //
            informationBarControl.FixItVisible = true;
            informationBarControl.Size = new Size(805, 22);
            //
            // panelContentContainer
            //
            panelContentContainer.Controls.Add(wcMyRoleAllowed);
            panelContentContainer.Controls.Add(wbMyRoleAllowed);
            //
            // panelBaseHeader
            //
            panelBaseHeader.Controls.SetChildIndex(informationBarControl, 0);
            panelBaseHeader.Controls.SetChildIndex(kryptonHeader, 0);
            //
            // wbMyRoleAllowed
            //
            wbMyRoleAllowed.AllowWebBrowserDrop = false;
            wbMyRoleAllowed.Dock = DockStyle.Fill;
            wbMyRoleAllowed.IsWebBrowserContextMenuEnabled = false;
            wbMyRoleAllowed.Location = new Point(0, 0);
            wbMyRoleAllowed.MinimumSize = new Size(20, 20);
            wbMyRoleAllowed.Name = "wbMyRoleAllowed";
            wbMyRoleAllowed.ScriptErrorsSuppressed = true;
            wbMyRoleAllowed.Size = new Size(805, 368);
            wbMyRoleAllowed.TabIndex = 0;
            //
            // wcMyRoleAllowed
            //
            wcMyRoleAllowed.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            wcMyRoleAllowed.BackColor = Color.White;
            wcMyRoleAllowed.Location = new Point(35, 0);
            wcMyRoleAllowed.Name = "wcMyRoleAllowed";
            wcMyRoleAllowed.Size = new Size(753, 368);
            wcMyRoleAllowed.TabIndex = 0;
            wcMyRoleAllowed.Text = "wcMyRoleAllowed";
            wcMyRoleAllowed.WebView = wvMyRoleAllowed;
            //
            // MyRoleAllowedPage
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "MyRoleAllowed";
            Size = new Size(805, 421);
            panelContentContainer.ResumeLayout(false);
            panelBaseHeader.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
