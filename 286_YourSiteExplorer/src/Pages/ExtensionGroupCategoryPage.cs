/*
 * Category list page for extension groups. It creates a new ExtensionGroupCollection on load and
 * on reset, and adds a new ExtensionGroup entity to the data source whenever a row is added. Grid
 * columns are set up once, with the Reporting column searchable and the import, quick setup and
 * edit buttons shown. Opening a record in a new window is handed to the base page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class ExtensionGroupCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components;

        public ExtensionGroupCategoryPage()
        {
            InitializeComponent();
        }

        public override Guid ID { get { return ObjectModel.App.ExtensionGroupCategoryIdentifier; } }

        public override void LoadState()
        {
            // Binding is suspended and the collection is replaced before base.LoadState runs, so
            // the base works on the new collection.
            BindingSuspended = true;
            this.m_collection = new ExtensionGroupCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            // The base reset runs first, then an empty collection is installed, so the page is
            // left with a new collection rather than none.
            base.ResetState();
            this.m_collection = new ExtensionGroupCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new entity is added to the data source before the base adds its row.
            this.DataSourceContainer.DataSource.Add(Entity<ExtensionGroup>.New());
            base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            this.groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Column setup runs only once: a page that is already loaded, or a grid that already
            // has a data source, keeps its columns, so repeated calls add no duplicates.
            if (this.IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            this.groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                this.AddColumnsToSearchOn(this.groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
                this.groupingFilteredList.ShowGroupByToolBar = false;
                this.groupingFilteredList.ShowSearchToolBar = true;
                this.groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.ExtensionGroups;
            }
            finally
            {
                // Kept in finally so the grid leaves update mode even if column setup throws.
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        private void openInNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionGroupCategoryPage));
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
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.TopMiddle;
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
            // ExtensionGroupCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionGroupCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
