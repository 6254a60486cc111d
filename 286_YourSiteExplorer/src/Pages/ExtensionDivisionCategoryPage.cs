/*
 * A list page for extension divisions. LoadState and ResetState each store a new
 * ExtensionDivisionCollection in m_collection. AddRowToGrid appends a new ExtensionDivision to the
 * data source before the base inserts the row. InitializeGrid sets up the columns, the search
 * column and the descriptor name only on the first load against an unbound grid.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using ComModel = jaltaRen.Configuration.BusinessObjects;
using Switch = YourSiteExplorer.Properties.Resources;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class ExtensionDivisionCategoryPage : CategoryPageBase
    {
        #region Constructors

        public ExtensionDivisionCategoryPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Member Methods

        public override Guid ID
        {
            get
            {
                // Returns App.ExtensionDivisionCategoryIdentifier, the fixed identifier for this
                // category.
                return App.ExtensionDivisionCategoryIdentifier;
            }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            // Each load starts from a fresh collection, so nothing from an earlier load is carried
            // over.
            m_collection = new ComModel.ExtensionDivisionCollection();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // After the base reset, m_collection is replaced with a new, empty collection.
            m_collection = new ComModel.ExtensionDivisionCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new object is appended to the data source first, so the base can find it when it
            // adds the row at pos.
            DataSourceContainer.DataSource.Add(ComModel::ExtensionDivision.New());
            base.AddRowToGrid(pos);
        }


        public override void PageLoad()
        {
            // The import button is switched on before base.PageLoad runs.
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Returns early when the page is already loaded or the grid already has a data source,
            // so the columns are not loaded twice.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            // BeginUpdate is paired with EndUpdate in the finally block, so the grid resumes
            // updating even if loading the columns throws.
            groupingFilteredList.Grid.BeginUpdate();

            try
            {
                LoadColumns();
                // The Reporting column is looked up after LoadColumns, which is what puts it in
                // the table descriptor.
                this.AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;

                // below listDescriptor.Name must be ExtensionDivision so it loads XML mapping file
                groupingFilteredList.Grid.TableDescriptor.Name = "ExtensionDivision";
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionDivisionCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowQuickSetup = true;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(718, 409);
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(718, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HeaderDesktopBottom;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(718, 22);
            // 
            // ExtensionDivisionCategoryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "ExtensionDivisionCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        #endregion

        private System.ComponentModel.IContainer components = null;

    }
}
