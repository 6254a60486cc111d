/*
 * Lists queue groups in a searchable grid and lets the user add new ones from a small pop-up menu
 * whose choices depend on the license. Clicking Add fills the menu in pnlAddOptions and shows it,
 * while a second click or the panel losing focus empties and hides it. Choosing an item creates a
 * QueueGroup with the matching flag, adds it to the data source and has the base page insert the
 * grid row. Each load or reset replaces m_collection with a fresh QueueGroupCollection.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using System.Collections.Generic;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class QueueGroupCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pnlAddOptions;
        private System.Windows.Forms.MenuStrip mnuAdd;
        private System.Windows.Forms.ToolStripMenuItem tsAddReportingQueueGroup;
        private System.Windows.Forms.ToolStripMenuItem tsAddUnifiedQueueGroup;
        private System.Windows.Forms.ToolStripMenuItem tsAdd3300VirtualQueueGroup;

        public QueueGroupCategoryPage() : base()
        {
            InitializeComponent();

            // The menu is built on each Add click, so it starts empty.
            mnuAdd.Items.Clear();

            // Both Leave and LostFocus close the pop-up, so the menu is emptied when focus moves
            // away, and the next Add click rebuilds it instead of closing it.
            pnlAddOptions.LostFocus += new EventHandler(PnlAddOptionsOnLostFocus);
            pnlAddOptions.Leave += new EventHandler(PnlAddOptionsOnLeave);
        }

        public override Guid ID
        {
            get
            {
                return App.QueueGroupCategoryIdentifier;
            }
        }

        public override void LoadState()
        {
            // Binding is suspended and the collection replaced before base.LoadState runs, so the
            // base loads into a new, empty QueueGroupCollection.
            this.BindingSuspended = true;

            this.m_collection = new QueueGroupCollection();

            base.LoadState();            
        }

        public override void ResetState()
        {
            // The base reset runs first, and only then is a fresh collection put in place for the
            // next LoadState.
            base.ResetState();

            this.m_collection = new QueueGroupCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            // Adds a default QueueGroup to the data source before the base inserts the grid row;
            // the menu handlers call base.AddRowToGrid directly, so no second group is added
            // there.
            DataSourceContainer.DataSource.Add(QueueGroup.New());

			base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            // Should the import button show.
            groupingFilteredList.ShowImportButton = true;
            
            base.PageLoad();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Already loaded and initialized, nothing to do
            if (this.IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            // BeginUpdate pairs with EndUpdate in the finally block, so the grid leaves update
            // mode even if loading columns throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

                // Add the columns to search on.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                // Set the toolbar properties.
                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;

                // Set the name.
                groupingFilteredList.Grid.TableDescriptor.Name = Resources.QueueGroup;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void OnAddRow(object sender, AddRowEventArgs e)
        {
            // The Add button acts as a toggle: items in the menu mean it is open, so this click
            // empties and hides it.
            if (mnuAdd.Items.Count > 0)
            {
                mnuAdd.Items.Clear();
                pnlAddOptions.Visible = false;
                return;
            }

            // Reporting is always offered, Virtual needs both ElderixCC and Voice, and Unified
            // needs MCC or Voice; with a Voice license alone, for example, the menu shows
            // Reporting and Unified.
            mnuAdd.Items.Add(this.tsAddReportingQueueGroup);

            // Display the Virtual option.
            if (App.LicenseInfo.IsLicensedForElderixCC && App.LicenseInfo.IsLicensedForVoice)
                mnuAdd.Items.Add(this.tsAdd3300VirtualQueueGroup);
            
            // Display the Unified option.
            if (App.LicenseInfo.IsLicensedForMCC || App.LicenseInfo.IsLicensedForVoice)
                mnuAdd.Items.Add(this.tsAddUnifiedQueueGroup);

            // Placing the panel at the Add button, bringing it to the front and focusing it lets
            // the Leave and LostFocus handlers close it once focus moves elsewhere.
            pnlAddOptions.Location = groupingFilteredList.AddButtonLocation;
            pnlAddOptions.Visible = true;
            pnlAddOptions.BringToFront();
            pnlAddOptions.Focus();
        }

        private void tsAddReportingQueueGroup_Click(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;

            QueueGroup queueGroup = QueueGroup.New();
            DataSourceContainer.DataSource.Add(queueGroup);

            // The base method is called because the group is already in the data source, and the
            // override would add a second one.
            base.AddRowToGrid(0);
        }

        private void tsAddUnifiedQueueGroup_Click(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;

            QueueGroup queueGroup = QueueGroup.New();
            // Same as the reporting handler, except IsUnified is set before the group enters the
            // data source.
            queueGroup.IsUnified = true;

            DataSourceContainer.DataSource.Add(queueGroup);

            base.AddRowToGrid(0);
        }

#region 9.2
        private void tsAdd3300VirtualQueueGroup_Click(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;

            QueueGroup queueGroup = QueueGroup.New();
            queueGroup.IsVirtual = true;

            DataSourceContainer.DataSource.Add(queueGroup);

            base.AddRowToGrid(0);
        }
#endregion
        private void PnlAddOptionsOnLeave(object sender, EventArgs eventArgs)
        {
            mnuAdd.Items.Clear();
            pnlAddOptions.Visible = false;
        }

        private void PnlAddOptionsOnLostFocus(object sender, EventArgs eventArgs)
        {
            mnuAdd.Items.Clear();
            pnlAddOptions.Visible = false;
        }

		#region IDisposable Members

		protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
            {
                components.Dispose();
            }

			base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the panel with all three items in the menu; the constructor then clears them so
        /// that only licensed items appear when the menu opens.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueGroupCategoryPage));
            this.pnlAddOptions = new System.Windows.Forms.Panel();
            this.mnuAdd = new System.Windows.Forms.MenuStrip();
            this.tsAddReportingQueueGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAdd3300VirtualQueueGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddUnifiedQueueGroup = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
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
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.pnlAddOptions);
            this.panelContentContainer.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.pnlAddOptions, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.groupingFilteredList, 0);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.ShowQuickSetup = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // pnlAddOptions
            // 
            this.pnlAddOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.pnlAddOptions, "pnlAddOptions");
            this.pnlAddOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddOptions.Controls.Add(this.mnuAdd);
            this.pnlAddOptions.Name = "pnlAddOptions";
            // 
            // mnuAdd
            // 
            resources.ApplyResources(this.mnuAdd, "mnuAdd");
            this.mnuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddReportingQueueGroup,
            this.tsAdd3300VirtualQueueGroup,
            this.tsAddUnifiedQueueGroup});
            this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuAdd.Name = "mnuAdd";
            // 
            // tsAddReportingQueueGroup
            // 
            this.tsAddReportingQueueGroup.Name = "tsAddReportingQueueGroup";
            resources.ApplyResources(this.tsAddReportingQueueGroup, "tsAddReportingQueueGroup");
            this.tsAddReportingQueueGroup.Click += new System.EventHandler(this.tsAddReportingQueueGroup_Click);
            // 
            // tsAdd3300VirtualQueueGroup
            // 
            this.tsAdd3300VirtualQueueGroup.Name = "tsAdd3300VirtualQueueGroup";
            resources.ApplyResources(this.tsAdd3300VirtualQueueGroup, "tsAdd3300VirtualQueueGroup");
            this.tsAdd3300VirtualQueueGroup.Click += new System.EventHandler(this.tsAdd3300VirtualQueueGroup_Click);
            // 
            // tsAddUnifiedQueueGroup
            // 
            this.tsAddUnifiedQueueGroup.Name = "tsAddUnifiedQueueGroup";
            resources.ApplyResources(this.tsAddUnifiedQueueGroup, "tsAddUnifiedQueueGroup");
            this.tsAddUnifiedQueueGroup.Click += new System.EventHandler(this.tsAddUnifiedQueueGroup_Click);
            // 
            // QueueGroupCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "QueueGroupCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.pnlAddOptions.ResumeLayout(false);
            this.pnlAddOptions.PerformLayout();
            this.mnuAdd.ResumeLayout(false);
            this.mnuAdd.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
