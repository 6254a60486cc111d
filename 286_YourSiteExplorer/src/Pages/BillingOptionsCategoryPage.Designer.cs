using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class BillingOptionsCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components;



        public BillingOptionsCategoryPage()
        {
            InitializeComponent();
        }

        #region ResetState LoadState and  PageLoad

        /// <summary>Loads the state of this instance.</summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = new jaltaRen.Configuration.BusinessObjects.CallAccounting.BillingPeriodOptionCollection();
            base.LoadState();
          

        }

        public override void ResetState()
        {
            m_collection = new jaltaRen.Configuration.BusinessObjects.CallAccounting.BillingPeriodOptionCollection();
            base.ResetState();
            BindingSuspended = true;

        }


        public override void PageLoad()
        {
            base.PageLoad();
            groupingFilteredList.ShowImportButton = false;
            
   
            
        }

        /// <summary>Gets the ID.</summary>
        /// <value>The ID.</value>
        public override System.Guid ID
        {
            get { return App.BillingPeriodOptionsCategoryIdentifier; }
        }
        
        #endregion

        #region CustomCellModels and InitializeGrid
        /// <summary>Initializes the grid.</summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            
            if (this.IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                groupingFilteredList.Grid.TableDescriptor.Name = Resources.BillingOptions;
                groupingFilteredList.Grid.AllowDrop = false;
                groupingFilteredList.ShowGroupByToolBar = true;
                groupingFilteredList.ShowSearchToolBar = true;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Registers the cell model that shows the localized recurrence type.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            Utils.GridHelper.InitializeCellModel(groupingFilteredList.Grid, "ReOccurranceTypeLookup", new jaltaRen.CustomControls.CellModel.LocalizedEnumCellModel<jaltaRen.Configuration.BusinessObjects.CallAccounting.ReOccuranceType>(groupingFilteredList.Grid.TableModel));
        }
        #endregion

        protected override void AddRowToGrid(int pos)
        {
            var item = jaltaRen.Configuration.BusinessObjects.CallAccounting.BillingPeriodOption.New();
            item.Name = string.Empty;
            DataSourceContainer.DataSource.Add(item);
            base.AddRowToGrid(pos);
        }

        public override void  SetColumnAppearance()
        {
            base.SetColumnAppearance();
            GridColumnDescriptor column = groupingFilteredList.Grid.TableDescriptor.Columns["SimplePercentMarkup"];
            column.Appearance.AnyRecordFieldCell.CurrencyEdit.CurrencySymbol = "%";
            column.Appearance.AnyRecordFieldCell.CurrencyEdit.CurrencyNumberDigits = 2;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingOptionsCategoryPage));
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
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialBottomRight;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // BillingOptionsCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "BillingOptionsCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
