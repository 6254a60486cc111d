/*
 * Shows security roles in a filtered grid, loading only roles whose IsSystem is false. LoadState
 * sets that filtered collection before the base load, and ResetState replaces it with an
 * unfiltered one that the next LoadState filters again. Adding a row puts a new SecurityRole into
 * the shared data source before the base add runs. The grid's columns and search fields are set up
 * once, when InitializeGrid first runs on an unbound grid.
 */
#region Using

using System;
using System.ComponentModel;

using System.Windows.Forms;

using YourSiteExplorer;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Utils;

using jaltaRen.Configuration.BusinessObjects;

using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Grid = Syncfusion.Windows.Forms.Grid.Grouping;

#endregion

namespace YourSiteExplorer.Pages.Security
{
    public partial class SecurityRoleCategoryPage : CategoryPageBase
    {
        #region Data Members

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        public SecurityRoleCategoryPage()
        {
            InitializeComponent();
            
            // Quick setup is turned off here as well as in InitializeComponent.
            groupingFilteredList.EnableQuickSetup = false;
        }

        #endregion

        #region Base Class Overrides

        public override Guid ID
        {
            get
            {
                // Identifier under which the application knows the security role category.
                return ObjectModel.App.SecurityRoleCategoryIdentifier;
            }
        }

        #endregion

        public override void LoadState()
        {
            BindingSuspended = true;
            // Example: a role with IsSystem true is never loaded, so it cannot be seen or edited
            // on this page.
            m_collection = new SecurityRoleCollection().Where(SecurityRole.Properties.IsSystem, false);
            base.LoadState();
        }
      
        public override void ResetState()
        {
            base.ResetState();
            // Leaves the collection unfiltered until LoadState applies the IsSystem filter again.
            m_collection = new SecurityRoleCollection();
        }

        public override void PageLoad()
        {
            groupingFilteredList.ShowImportButton = false;
            base.PageLoad();
        }

        /// <summary>
        /// The new role is added to the data source before the base add, so the base sees it
        /// already in place at pos.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            DataSourceContainer.DataSource.Add(SecurityRole.New());
            base.AddRowToGrid(pos);
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Returns without changes when the page is loaded or the grid already has a data
            // source, so columns and search are not set up twice.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }
            
            groupingFilteredList.Grid.BeginUpdate();
            try
            {

                LoadColumns();

                // Columns are found by property name; one that is missing is skipped rather than
                // added to the search as null.
                GridColumnDescriptor columnDescription = groupingFilteredList.Grid.TableDescriptor.Columns[SecurityRole.Properties.Description.Name];
                if (columnDescription != null)
                    AddColumnsToSearchOn(columnDescription);

                columnDescription = groupingFilteredList.Grid.TableDescriptor.Columns[SecurityRole.Properties.Name.Name];
                if (columnDescription != null)
                    AddColumnsToSearchOn(columnDescription);


                // The group-by toolbar is hidden and the search toolbar shown once columns are
                // loaded, all within the BeginUpdate and EndUpdate pair.
                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;       
                groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.SecurityList;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }



        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        private void openInNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the selected role in its own window through the base page.
            base.OpenEntityInNewWindow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityRoleCategoryPage));
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.EnableImportButton = false;
            this.groupingFilteredList.EnableQuickSetup = false;
            this.groupingFilteredList.ShowEditButton = true;

            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.SystemColors.ActiveCaption;
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // SecurityRoleCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SecurityRoleCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
