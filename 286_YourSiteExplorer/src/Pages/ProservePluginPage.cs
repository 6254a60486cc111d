/*
 * Hosts a server web page in a WinForms browser and ties it to the application's save cycle. The
 * page's script reaches the host through a ScriptHelper exposed as the browser's scripting object,
 * and the host can run page functions through InvokeScript. Before the application saves, the
 * helper is asked to save. After the save, the dirty flag is cleared and the lookup cache is
 * reset. The browser refreshes when the business object container or its category is refreshed.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    public class ProservePluginPage : DataPageBase, IInvokeScriptable, IEntityPage
    {
        private const string mDefaultUri = "http{0}://{1}/PsExtensions/?Culture={2}";

        /// <summary>
        /// Created in the constructor and kept for the page's whole life, since BeforeSave calls
        /// Save on it.
        /// </summary>
        private readonly ScriptHelper helper;

        private System.ComponentModel.IContainer components;
        private CustomWebBrowser wbProserve;

        public ProservePluginPage()
        {
            InitializeComponent();

            // The helper is created after InitializeComponent, because it must be assigned to the
            // browser's ObjectForScripting before any page script calls into it.
            helper = new ScriptHelper(this);
            wbProserve.ObjectForScripting = helper;
        }

        public override void LoadState()
        {
            base.LoadState();
            NavigateToSecurityRoles();
        }

        /// <summary>
        /// The base handler runs first, then the helper saves the web page's data during the same
        /// save.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            base.App_BeforeSave(sender, e);

            helper.Save();
        }

        /// <summary>
        /// Clears the dirty flag and resets the cache so that lookups are read again after the
        /// saved changes.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);
            PageIsDirty = false;
            // Need to reset the cache
            LookupManagerEx.Reset();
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

        /// <summary>
        /// Both overloads call a named function in the loaded document, with or without arguments.
        /// </summary>
        public void InvokeScript(string script, object[] arguments)
        {
            wbProserve.Document.InvokeScript(script, arguments);
        }

        public void InvokeScript(string script)
        {
            wbProserve.Document.InvokeScript(script);
        }

        private void NavigateToSecurityRoles()
        {
            var uri = FormatUri(mDefaultUri);
            wbProserve.Navigate(uri);
        }

        /// <summary>
        /// Fills three placeholders: when Common.SSL is false, {0} is empty and the scheme stays
        /// http; {1} is the server address and {2} the UI culture.
        /// </summary>
        private static Uri FormatUri(string baseUri)
        {
            return
                new Uri(string.Format(baseUri, Common.SSL ? "s" : string.Empty,
                                      Authentication.Instance.ServerIPAddress, Thread.CurrentThread.CurrentUICulture));
        }

        private void RefreshWebBrowser()
        {
            // Need to refresh the browser so that we can see if there is any change in the server side
            wbProserve.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProservePluginPage));
            wbProserve = new CustomWebBrowser();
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
            panelContentContainer.Controls.Add(wbProserve);
            //
            // panelBaseHeader
            //
            panelBaseHeader.Controls.SetChildIndex(informationBarControl, 0);
            panelBaseHeader.Controls.SetChildIndex(kryptonHeader, 0);
            //
            // wbProserve
            //
            wbProserve.AllowWebBrowserDrop = false;
            wbProserve.Dock = DockStyle.Fill;
            wbProserve.IsWebBrowserContextMenuEnabled = false;
            wbProserve.Location = new Point(0, 0);
            wbProserve.MinimumSize = new Size(20, 20);
            wbProserve.Name = "wbProserve";
            wbProserve.ScriptErrorsSuppressed = true;
            wbProserve.Size = new Size(805, 368);
            wbProserve.TabIndex = 0;
            //
            // ProservePluginPage
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ProservePluginPage";
            Size = new Size(805, 421);
            panelContentContainer.ResumeLayout(false);
            panelBaseHeader.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
