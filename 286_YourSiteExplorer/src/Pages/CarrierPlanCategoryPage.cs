/*
 * Shows carrier plans in a grid as a category page. LoadState and ResetState each give the page a
 * new, empty CarrierPlanCollection, and LoadState suspends binding before the base load runs. A
 * new row starts as a CarrierPlan with an empty name, added to the shared DataSourceContainer.
 * InitializeGrid sets up the custom cell type, the columns, the toolbars and the table name only
 * on the first pass, while the page is not yet loaded and the grid has no data source.
 */
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class CarrierPlanCategoryPage : CategoryPageBase
    {
        #region Fields (1) 

        private System.ComponentModel.IContainer components = null;

        #endregion Fields 

        #region Constructors (2) 

        public CarrierPlanCategoryPage()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Identifies this page through the application-wide carrier plan category identifier
        /// rather than through a value of its own.
        /// </summary>
        public override System.Guid ID
        {
            get { return YourSiteExplorer.ObjectModel.App.CarrierPlanCategoryIdentifier; }
        }

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal; }
        }

        #endregion Properties 

        #region Methods (11) 

        #region Data Pages (2) 

        public override void LoadState()
        {
            BindingSuspended = true;
            // The previous load's collection is replaced, and the new one is in place before
            // base.LoadState runs.
            m_collection = new CarrierPlanCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The new collection is assigned after the base reset, so the collection from the
            // previous load is not kept.
            m_collection = new CarrierPlanCollection();
        }

        #endregion Data Pages 

        #region Other Methods (9) 

        protected override void AddRowToGrid(int pos)
        {
            CarrierPlan _plan = CarrierPlan.New();
            _plan.Name = string.Empty;
            // The plan goes into the shared data source first, and only then does the base class
            // add the grid row at pos.
            DataSourceContainer.DataSource.Add(_plan);
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Pageload
        /// </summary>
        public override void PageLoad()
        {
            base.PageLoad();
            // Runs after the base page load, so the list it changes has already been set up.
            groupingFilteredList.ShowImportButton = false;
        }

        /// <summary>
        /// Initalize the grid
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // The grid is set up only once: if the page is already loaded or the grid already has
            // a data source, the method returns before the cell model could be registered a second
            // time.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            // suspend redraw until completely loaded
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                // add minutes and seconds cell
                groupingFilteredList.Grid.TableModel.CellModels.Add(
                    "MinutesSecondsTimeSpanCell", new MinutesSecondsTimespanCellModel(groupingFilteredList.Grid.TableModel));


                // The custom cell model is registered before the columns load, so any column that
                // uses the MinutesSecondsTimeSpanCell type can find it.
                LoadColumns();

                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;

                // data model settings

                groupingFilteredList.Grid.TableDescriptor.Name = Resources.CarrierPlans;
                groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.None;
            }
            finally
            {
                // EndUpdate runs in finally, so drawing resumes even if a setup step throws.
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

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

        #endregion Other Methods 

        #region Designer Generated Code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarrierPlanCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            //
            // kryptonHeader
            //
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // CarrierPlanCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "CarrierPlanCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }

    #endregion Methods 
}
