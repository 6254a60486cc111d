/*
 * Lists DNIS groups in a paged, searchable, groupable grid. LoadState turns paging on and installs
 * a fresh DNISGroupCollection before the base load, and ResetState replaces the collection after
 * the base reset. InitializeGrid configures columns, search and toolbars once, inside a grid
 * update block. A new row is added to the data source as a new DNISGroup before the base class
 * adds it to the grid, and PageLoad turns on the import button before the base page load.
 */
using System;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class DNISGroupCategoryPage : CategoryPageBase
    {
        private IContainer components = null;

        public DNISGroupCategoryPage()
        {
            this.InitializeComponent();
        }

        public override Guid ID
        {
            // The identifier is fixed and does not depend on the instance.
            get { return App.DNISGroupCategoryIdentifier; }
        }

        public override void LoadState()
        {
            this.BindingSuspended = true;

            // Paging and the collection are set before base.LoadState, so the base load sees them.
            this.UsePagingControl = true;

            this.m_collection = new DNISGroupCollection();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            // A new empty collection replaces the old one after the base reset, so no group from
            // before the reset remains.
            this.m_collection = new DNISGroupCollection();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Setup is skipped once the page is loaded or the grid already has data, so columns
            // are never added twice; base.InitializeGrid still runs every time.
            if (this.IsLoaded || this.groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            // EndUpdate sits in finally, so the grid leaves update mode even if LoadColumns
            // throws.
            this.groupingFilteredList.Grid.BeginUpdate();

            try
            {
                this.LoadColumns();

                // Searches match the Reporting column as well as the columns the base class sets
                // up.
                this.AddColumnsToSearchOn(this.groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                this.groupingFilteredList.ShowCheckBoxesForEachRecord = false;
                this.groupingFilteredList.ShowGroupByToolBar = true;
                this.groupingFilteredList.ShowSearchToolBar = true;
                this.groupingFilteredList.Grid.TableDescriptor.Name = Resources.DNISGroup;

                // Turns off the grid's insert and remove reaction when a row's sort position
                // changes.
                this.groupingFilteredList.Grid.SortPositionChangedBehavior = Syncfusion.Windows.Forms.Grid.Grouping.GridListChangedInsertRemoveBehavior.None;
            }
            finally
            {
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void AddRowToGrid(int pos)
        {
            // The data item is added before base.AddRowToGrid, so the base call finds the new
            // DNISGroup already in the data source.
            this.DataSourceContainer.DataSource.Add(DNISGroup.New());
            base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            // Set before base.PageLoad, so the base load sees the import button enabled.
            this.groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISGroupCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowQuickSetup = true;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HorizontalLarge;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // DNISGroupCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DNISGroupCategoryPage";
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
