/*
 * Lists database providers in a grouped grid and lets the user add new ones from a pop-up menu
 * panel. Clicking the grid's add button shows pnlAddOptions at that button's position. Each menu
 * item creates one provider type, appends it to DataSourceContainer.DataSource and calls
 * AddRowToGrid(0), and the panel hides again when it loses focus or is left. While the grid
 * queries cell styles, the current record decides whether the delete button is shown. LoadState
 * and ResetState each give the page a fresh, empty DatabaseCollection in m_collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using YourSiteExplorer.ObjectModel;
using jaltaRen.CustomControls.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class DBCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Floating panel that holds mnuAdd; it starts hidden and is shown only by OnAddRow.
        /// </summary>
        private Panel pnlAddOptions;
        private MenuStrip mnuAdd;
        private ToolStripMenuItem tsAddMSSQLServer;
        private ToolStripMenuItem tsAddExcel;
        private ToolStripMenuItem lDAPToolStripMenuItem;
        /// <summary>
        /// Menu item captioned "Generic"; it starts hidden, and LoadState decides its visibility
        /// from the licence checks.
        /// </summary>
        private ToolStripMenuItem tsAddRSSBus;

        #region Constructor(s)

        public DBCategoryPage()
        {
            InitializeComponent();
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the ID represented by this PageBase object.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return App.DBCategoryIdentifier;
            }
        }

        #endregion

        #region Public methods

        public override void LoadState()
        {
            // Binding is marked suspended before the fields below are reset and the base load
            // runs.
            BindingSuspended = true;
            m_collection = new DatabaseCollection();
            groupingFilteredList.ShowQuickSetup = false;
            // The Generic item is offered when either licence check passes; otherwise it stays
            // hidden.
            tsAddRSSBus.Visible = App.HasPremiumIvrLicense || App.LicenseInfo.IsLicensedForMCC;
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            m_collection = new DatabaseCollection();
        }

        #endregion

        #region Event Handlers

        protected override void OnAddRow(object sender, AddRowEventArgs e)
        {
            // Places the panel at the grid's add button and focuses it, so that the LostFocus and
            // Leave handlers can hide it once focus moves elsewhere.
            pnlAddOptions.Location = groupingFilteredList.AddButtonLocation;
            pnlAddOptions.Visible = true;
            pnlAddOptions.Focus();
        }
        protected override void PopulateGrid()
        {
            base.PopulateGrid();
        }

        protected override void hookEvents()
        {
            pnlAddOptions.LostFocus += new EventHandler(pnlAddOptions_LostFocus);
            pnlAddOptions.Leave += new EventHandler(pnlAddOptions_Leave);
            if (groupingFilteredList != null)
            {
                // The grid is null-checked before the style handler is attached; the panel
                // handlers are attached unconditionally.
                groupingFilteredList.Grid.Table.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(ShowDeleteButton);
            }
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            // Removal works with new delegate instances because C# delegates compare equal when
            // they share the same target and method.
            pnlAddOptions.LostFocus -= new EventHandler(pnlAddOptions_LostFocus);
            pnlAddOptions.Leave -= new EventHandler(pnlAddOptions_Leave);
            if (groupingFilteredList != null)
            {
                groupingFilteredList.Grid.Table.QueryCellStyleInfo -= new GridTableCellStyleInfoEventHandler(ShowDeleteButton);
            }
            base.unhookEvents();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Columns are loaded only before the page is loaded and while the grid has no data
            // source. The finally block makes EndUpdate run even if LoadColumns throws, so the
            // grid does not stay in update mode.
            if ((!IsLoaded) && (groupingFilteredList.Grid.DataSource == null))
            {
                groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    LoadColumns();
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        private void ShowDeleteButton(object aSender, GridTableCellStyleInfoEventArgs aArgs)
        {
            // Uses the table's current record, not the cell being styled, so the button state
            // follows the selected row and is recomputed on every style query.
            Record rowRecord = ((Table)groupingFilteredList.Grid.Table).CurrentRecord;
            if (rowRecord != null)
            {
                DatabaseProvider database = (DatabaseProvider)((Element)rowRecord).GetData();
                if (database != null)
                {
                    // Generic providers never get a delete button. Other types get one unless
                    // either the read-only flag or the no-access flag is set; for example, a
                    // non-Generic row with read-only true gives false.
                    if (database.DatabaseType == DatabaseType.Generic)
                    {
                        groupingFilteredList.ShowDeleteButton = false;
                    }
                    else
                    {
                        groupingFilteredList.ShowDeleteButton = !(App.VwmPortCallflowDeviceReadOnlyEnabled || App.VwmPortCallflowDeviceNoAccessEnabled);
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Each add handler creates one provider of its type, appends it to the shared data source
        /// and then adds a grid row.
        /// </summary>
        private void tsAddMSSQLServer_Click(object sender, EventArgs e)
        {
            MSSQLDatabase mSSQLDatabase = MSSQLDatabase.New();
            DataSourceContainer.DataSource.Add(mSSQLDatabase);
            AddRowToGrid(0);
        }
        private void tsAddExcel_Click(object sender, EventArgs e)
        {
            OleDatabase obj = OleDatabase.New();
            DataSourceContainer.DataSource.Add(obj);
            AddRowToGrid(0);
        }
        private void pnlAddOptions_Leave(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }
        private void pnlAddOptions_LostFocus(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }
        private void lDAPToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            LDAPDatabase ldapDatabase = LDAPDatabase.New();
            DataSourceContainer.DataSource.Add(ldapDatabase);
            AddRowToGrid(0);
        }
        private void tsAddRSSBus_Click(object sender, EventArgs e)
        {
            RSSBusDatabase rssBusDatabase = RSSBusDatabase.New();
            DataSourceContainer.DataSource.Add(rssBusDatabase);
            AddRowToGrid(0);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, before the base
            // cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pnlAddOptions = new Panel();
            mnuAdd = new MenuStrip();
            tsAddMSSQLServer = new ToolStripMenuItem();
            tsAddExcel = new ToolStripMenuItem();
            lDAPToolStripMenuItem = new ToolStripMenuItem();
            tsAddRSSBus = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(mDataSourceChangedTimer)).BeginInit();
            panelContentContainer.SuspendLayout();
            pnlAddOptions.SuspendLayout();
            mnuAdd.SuspendLayout();
            SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            mDataSourceChangedTimer.Enabled = false;
            // 
            // informationBarControl
            // 
            informationBarControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
            informationBarControl.Cursor = Cursors.Default;
            informationBarControl.FixItVisible = true;
            informationBarControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            informationBarControl.ImeMode = ImeMode.NoControl;
            informationBarControl.RightToLeft = RightToLeft.No;
            informationBarControl.Size = new System.Drawing.Size(714, 22);
            // 
            // panelContentContainer
            // 
            panelContentContainer.Controls.Add(pnlAddOptions);
            panelContentContainer.Cursor = Cursors.Default;
            panelContentContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panelContentContainer.ImeMode = ImeMode.NoControl;
            panelContentContainer.Location = new System.Drawing.Point(0, 40);
            panelContentContainer.RightToLeft = RightToLeft.No;
            panelContentContainer.Size = new System.Drawing.Size(714, 377);
            panelContentContainer.Controls.SetChildIndex(informationBarControl, 0);
            panelContentContainer.Controls.SetChildIndex(groupingFilteredList, 0);
            panelContentContainer.Controls.SetChildIndex(pnlAddOptions, 0);
            // 
            // groupingFilteredList
            // 
            groupingFilteredList.AutoValidate = AutoValidate.EnableAllowFocusChange;
            groupingFilteredList.Cursor = Cursors.Default;
            groupingFilteredList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupingFilteredList.ImeMode = ImeMode.NoControl;
            groupingFilteredList.IsSupportedQuickSetUp = false;
            groupingFilteredList.RightToLeft = RightToLeft.No;
            groupingFilteredList.ShowEditButton = true;
            groupingFilteredList.Size = new System.Drawing.Size(714, 355);
            // 
            // kryptonHeader
            // 
            kryptonHeader.AutoSize = false;
            kryptonHeader.Cursor = Cursors.Default;
            kryptonHeader.Dock = DockStyle.Top;
            kryptonHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            kryptonHeader.ImeMode = ImeMode.NoControl;
            kryptonHeader.Location = new System.Drawing.Point(0, 0);
            kryptonHeader.Margin = new Padding(0);
            kryptonHeader.Name = "kryptonHeader";
            kryptonHeader.RightToLeft = RightToLeft.No;
            kryptonHeader.Size = new System.Drawing.Size(714, 40);
            kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            kryptonHeader.TabIndex = 3;
            kryptonHeader.Values.Description = "";
            kryptonHeader.Values.Heading = "";
            kryptonHeader.Values.Image = null;
            // 
            // pnlAddOptions
            // 
            pnlAddOptions.AutoSize = true;
            pnlAddOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlAddOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            pnlAddOptions.BackgroundImageLayout = ImageLayout.None;
            pnlAddOptions.BorderStyle = BorderStyle.FixedSingle;
            pnlAddOptions.Controls.Add(mnuAdd);
            pnlAddOptions.Cursor = Cursors.Default;
            pnlAddOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pnlAddOptions.ImeMode = ImeMode.NoControl;
            pnlAddOptions.Location = new System.Drawing.Point(76, 49);
            pnlAddOptions.Name = "pnlAddOptions";
            pnlAddOptions.RightToLeft = RightToLeft.No;
            pnlAddOptions.Size = new System.Drawing.Size(137, 65);
            pnlAddOptions.TabIndex = 11;
            pnlAddOptions.Visible = false;
            // 
            // mnuAdd
            // 
            mnuAdd.AllowMerge = false;
            mnuAdd.Dock = DockStyle.Fill;
            mnuAdd.Font = new System.Drawing.Font("Segoe UI", 9F);
            mnuAdd.ImeMode = ImeMode.NoControl;
            mnuAdd.Items.AddRange(new ToolStripItem[] {
            tsAddMSSQLServer,
            tsAddExcel,
            lDAPToolStripMenuItem,
            tsAddRSSBus});
            mnuAdd.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            mnuAdd.Location = new System.Drawing.Point(0, 0);
            mnuAdd.Name = "mnuAdd";
            mnuAdd.RightToLeft = RightToLeft.No;
            mnuAdd.Size = new System.Drawing.Size(135, 63);
            mnuAdd.TabIndex = 0;
            // 
            // tsAddMSSQLServer
            // 
            tsAddMSSQLServer.Checked = true;
            tsAddMSSQLServer.CheckOnClick = true;
            tsAddMSSQLServer.CheckState = CheckState.Checked;
            tsAddMSSQLServer.Name = "tsAddMSSQLServer";
            tsAddMSSQLServer.Size = new System.Drawing.Size(128, 19);
            tsAddMSSQLServer.Text = "Microsoft SQL Server";
            tsAddMSSQLServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsAddMSSQLServer.ToolTipText = "Microsoft SQL Server";
            tsAddMSSQLServer.Click += new EventHandler(tsAddMSSQLServer_Click);
            // 
            // tsAddExcel
            // 
            tsAddExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsAddExcel.Name = "tsAddExcel";
            tsAddExcel.Size = new System.Drawing.Size(128, 19);
            tsAddExcel.Text = "Excel";
            tsAddExcel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsAddExcel.Click += new EventHandler(tsAddExcel_Click);
            // 
            // lDAPToolStripMenuItem
            // 
            lDAPToolStripMenuItem.Name = "lDAPToolStripMenuItem";
            lDAPToolStripMenuItem.Size = new System.Drawing.Size(128, 19);
            lDAPToolStripMenuItem.Text = "LDAP";
            lDAPToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lDAPToolStripMenuItem.Click += new EventHandler(lDAPToolStripMenuItem_Click);
            // 
            // tsAddRSSBus
            // 
            tsAddRSSBus.Name = "tsAddRSSBus";
            tsAddRSSBus.Size = new System.Drawing.Size(128, 19);
            tsAddRSSBus.Text = "Generic";
            tsAddRSSBus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsAddRSSBus.Visible = false;
            tsAddRSSBus.Click += new EventHandler(tsAddRSSBus_Click);
            // 
            // DBCategoryPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Cursor = Cursors.Default;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            HeaderVisible = true;
            ImeMode = ImeMode.NoControl;
            Name = "DBCategoryPage";
            RightToLeft = RightToLeft.No;
            Size = new System.Drawing.Size(714, 467);
            UsePagingControl = true;
            Controls.SetChildIndex(kryptonHeader, 0);
            Controls.SetChildIndex(panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(mDataSourceChangedTimer)).EndInit();
            panelContentContainer.ResumeLayout(false);
            panelContentContainer.PerformLayout();
            pnlAddOptions.ResumeLayout(false);
            pnlAddOptions.PerformLayout();
            mnuAdd.ResumeLayout(false);
            mnuAdd.PerformLayout();
            ResumeLayout(false);
        }
    }
}
