/*
 * Lists SMTP server records in a grid and replaces the grid's single add action with a small
 * pop-up panel offering three kinds of server. Clicking the grid's add button toggles that panel.
 * Choosing an item creates a new SMTPServer with preset incoming and outgoing protocols, adds it
 * to the shared data source and inserts a grid row at index 0. The panel hides again when the
 * mouse leaves the menu, or when the panel is left or loses focus. LoadState and ResetState each
 * put a fresh SMTPServerCollection in place, and while the save button is enabled a delete shows
 * an SMTP-specific warning instead of the usual confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Linq;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    using jaltaRen.Framework.Common.Collections;
    public class SMTPServerCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel pnlAddOptions;
        private MenuStrip mnuAdd;
        private ToolStripMenuItem tsAddMicrosoftOAuth;
        private ToolStripMenuItem tsAddGmailOAuth;
        private ToolStripMenuItem tsAddGeneric;


        #region CONSTRUCTORS
        public SMTPServerCategoryPage()
        {
            InitializeComponent();

            // Runtime-only setup, skipped while the control is hosted in the designer.
            if (!DesignModeUserControl.InDesignMode)
            {
                // The chained assignment makes both the panel and the menu 60 pixels tall,
                // matching the vertically stacked items.
                pnlAddOptions.Height = mnuAdd.Height = 60;
                tsAddMicrosoftOAuth.Text = Resources.MicrosoftOAuthMailServer;
                tsAddGmailOAuth.Text = Resources.GmailOAuthMailServer;
                tsAddGeneric.Text = Resources.MailServer;

                // First() throws if the base toolbar has no item named "toolStripButtonAdd".
                // Tooltips are turned off on that button here and on each add-menu item below.
                ToolStripItem addButton = groupingFilteredList.ToolStrip.Items.Find("toolStripButtonAdd", false).First();
                addButton.ToolTipText = null;
                addButton.AutoToolTip = false;

                mnuAdd.Items.ForEach<ToolStripItem>(item =>
                {
                    item.AutoToolTip = false;
                    item.ToolTipText = null;
                });

            }
        }
        #endregion

        #region PROPERTIES

        public override Guid ID
        {
            get { return App.SMTPServerCategoryIdentifier; }
        }

        #endregion
        #region METHODS

        /// <summary>
        /// Acts as a toggle: a second click on add hides the open panel. Otherwise the items are
        /// re-enabled, and the panel is placed at the add button, shown and focused, so that a
        /// later focus loss hides it through PnlAddOptionsOnLostFocus.
        /// </summary>
        protected override void OnAddRow(object sender, AddRowEventArgs e)
        {
            if (this.pnlAddOptions.Visible)
            {
                this.pnlAddOptions.Visible = false;
            }
            else
            {
                tsAddMicrosoftOAuth.Enabled = true;
                tsAddGmailOAuth.Enabled = true;
                tsAddGeneric.Enabled = true;
                this.pnlAddOptions.Location = this.groupingFilteredList.AddButtonLocation;
                this.pnlAddOptions.Visible = true;
                this.pnlAddOptions.Focus();
            }
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Columns are built only once: after the base setup, the method returns if the page is
            // already loaded or the grid already has a data source.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;
            // The finally block ends the grid update even if LoadColumns throws, so the grid is
            // not left in update mode.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                var columns = groupingFilteredList.Grid.TableDescriptor.Columns;
                // Only the FromEmailAddress column is searchable; the lookup by name relies on
                // LoadColumns having created that column.
                AddColumnsToSearchOn(columns[SMTPServer.Properties.FromEmailAddress.Name]);
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        public override void LoadState()
        {
            // Binding is suspended and the collection replaced before base.LoadState runs, so the
            // base load sees a new SMTPServerCollection.
            BindingSuspended = true;
            m_collection = new SMTPServerCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // Here the new collection is created after the base reset, the reverse of the order in
            // LoadState.
            m_collection = new SMTPServerCollection();
        }

        protected override void OnGroupingFilteredListQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            // Acts only when no earlier handler set Handled and App.SaveButtonEnabled is true. It
            // then shows the SMTP server warning text and marks the event handled; in every other
            // case the event is left untouched.
            if (!e.Handled)
                if (App.SaveButtonEnabled)
                {
                    e.MessageBoxArgs.Text = Resources.DeleteSmtpServerWarning;
                    App.DisplayMessageBox(this, e.MessageBoxArgs);
                    e.Handled = true;
                }
        }

        #endregion

        #region EVENT HANDLERS

        private void tsAddMicrosoftOAuth_Click(object sender, EventArgs e)
        {
            // The three add handlers differ only in their presets. This one pairs IMAP4 with OAuth
            // inbound and SMTPS with OAuth outbound, leaves the host names unset, and adds the
            // record to the data source before inserting grid row 0.
            SMTPServer server = SMTPServer.New();
            server.Name = String.Empty;
            server.IncommingServerProtocol = IncommingMailServerProtocol.IMAP4WithOAuth;
            server.OutgoingServerProtocol = OutgoingMailServerProtocol.SMTPSWithOAuth;
            DataSourceContainer.DataSource.Add(server);
            AddRowToGrid(0);
        }

        private void tsAddGmailOAuth_Click(object sender, EventArgs e)
        {
            // Same as the Microsoft preset, except that it uses the Google Apps protocols and also
            // fills in the IMAP, SMTP and OAuth host names.
            SMTPServer server = SMTPServer.New();
            server.Name = String.Empty;
            server.IncommingServerProtocol = IncommingMailServerProtocol.GoogleAppsIMAP4WithOAuth;
            server.OutgoingServerProtocol = OutgoingMailServerProtocol.GoogleAppsSMTPSWithOAuth;
            server.IncommingServerName = "imap.gmail.com";
            server.OutgoingServerName = "smtp.gmail.com";
            server.OAuthServer = "mail.google.com";
            DataSourceContainer.DataSource.Add(server);
            AddRowToGrid(0);
        }

        private void tsAddGeneric_Click(object sender, EventArgs e)
        {
            // Plain preset: POP3 inbound and SMTP outbound, with no OAuth.
            SMTPServer server = SMTPServer.New();
            server.Name = String.Empty;
            server.IncommingServerProtocol = IncommingMailServerProtocol.POP3;
            server.OutgoingServerProtocol = OutgoingMailServerProtocol.SMTP;
            DataSourceContainer.DataSource.Add(server);
            AddRowToGrid(0);
        }

        /// <summary>
        /// This handler and the two below hide the add panel, so leaving it by mouse or by focus
        /// closes it.
        /// </summary>
        private void MnuAddOnMouseLeave(object sender, EventArgs eventArgs)
        {
            this.pnlAddOptions.Visible = false;
        }

        private void PnlAddOptionsOnLeave(object sender, EventArgs e)
        {
            this.pnlAddOptions.Visible = false;
        }

        private void PnlAddOptionsOnLostFocus(object sender, EventArgs e)
        {
            this.pnlAddOptions.Visible = false;
        }
        #endregion

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region COMPONENT DESIGNER GENERATED CODE
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMTPServerCategoryPage));
            this.pnlAddOptions = new System.Windows.Forms.Panel();
            this.mnuAdd = new System.Windows.Forms.MenuStrip();
            this.tsAddMicrosoftOAuth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddGmailOAuth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.panelContentContainer.SuspendLayout();
            this.pnlAddOptions.SuspendLayout();
            this.mnuAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(714, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TileFlipXYRotate90;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(714, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(714, 377);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(714, 355);
            // 
            // pnlAddOptions
            // 
            resources.ApplyResources(this.pnlAddOptions, "pnlAddOptions");
            this.pnlAddOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pnlAddOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddOptions.Controls.Add(this.mnuAdd);
            this.pnlAddOptions.Name = "pnlAddOptions";
            this.pnlAddOptions.Leave += new System.EventHandler(this.PnlAddOptionsOnLeave);
            this.pnlAddOptions.LostFocus += new System.EventHandler(this.PnlAddOptionsOnLostFocus);
            this.pnlAddOptions.Visible = false;
            // 
            // mnuAdd
            // 
            this.mnuAdd.AllowMerge = false;
            resources.ApplyResources(this.mnuAdd, "mnuAdd");
            this.mnuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddGeneric,
            this.tsAddMicrosoftOAuth,
            this.tsAddGmailOAuth});
            this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuAdd.Name = "mnuAdd";
            this.mnuAdd.MouseLeave += new System.EventHandler(this.MnuAddOnMouseLeave);
            // 
            // tsAddMicrosoftOAuth
            // 
            this.tsAddMicrosoftOAuth.Checked = true;
            this.tsAddMicrosoftOAuth.CheckOnClick = true;
            this.tsAddMicrosoftOAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsAddMicrosoftOAuth, "tsAddMicrosoftOAuth");
            this.tsAddMicrosoftOAuth.Name = "tsAddMicrosoftOAuth";
            this.tsAddMicrosoftOAuth.Click += new System.EventHandler(this.tsAddMicrosoftOAuth_Click);
            // 
            // tsAddGmailOAuth
            // 
            this.tsAddGmailOAuth.Checked = true;
            this.tsAddGmailOAuth.CheckOnClick = true;
            this.tsAddGmailOAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsAddGmailOAuth, "tsAddGmailOAuth");
            this.tsAddGmailOAuth.Name = "tsAddGmailOAuth";
            this.tsAddGmailOAuth.Click += new System.EventHandler(this.tsAddGmailOAuth_Click);
            // 
            // tsAddGeneric
            // 
            this.tsAddGeneric.Checked = true;
            this.tsAddGeneric.CheckOnClick = true;
            this.tsAddGeneric.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsAddGeneric, "tsAddGeneric");
            this.tsAddGeneric.Name = "tsAddGeneric";
            this.tsAddGeneric.Click += new System.EventHandler(this.tsAddGeneric_Click);
            // 
            // SMTPServerCategoryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAddOptions);
            this.HeaderVisible = true;
            this.Name = "SMTPServerCategoryPage";
            this.Size = new System.Drawing.Size(714, 467);
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.Controls.SetChildIndex(this.pnlAddOptions, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.pnlAddOptions.ResumeLayout(false);
            this.pnlAddOptions.PerformLayout();
            this.mnuAdd.ResumeLayout(false);
            this.mnuAdd.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
