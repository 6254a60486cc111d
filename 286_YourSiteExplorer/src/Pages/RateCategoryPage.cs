/*
 * Category page that lists call rates in a grouping grid backed by a RateCollection. LoadState and
 * ResetState each install a fresh collection, InitializeGrid sets up columns and number formats
 * once before any data source is bound, and AddRowToGrid inserts a new empty-named Rate.
 */
using System;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class RateCategoryPage : CategoryPageBase
    {
        public RateCategoryPage()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Identifier the application uses for the rate category page.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return YourSiteExplorer.ObjectModel.App.RateCategoryIdentifier;
            }
        }

		#endregion

		#region Methods

		public override void LoadState()
        {
            // Binding is suspended and the collection replaced before base.LoadState, so the base
            // loads into the new collection.
            BindingSuspended = true;
            m_collection = new RateCollection();
            base.LoadState();
        }

        public override void PageLoad()
        {
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        public override void ResetState()
        {
            // The collection is replaced after the base reset, so the page ends up holding an
            // empty RateCollection.
            base.ResetState();
            m_collection = new RateCollection();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            GridGroupingControl lGrid = groupingFilteredList.Grid;

            // Grid setup runs only while the page is not loaded and no data source is bound, so
            // later calls leave the columns alone.
            if (!IsLoaded && (lGrid.DataSource == null))
            {
                lGrid.BeginUpdate();
                try
                {
                    LoadColumns();
                    GridCurrencyEditInfo lColumn = (GridCurrencyEditInfo)lGrid.TableDescriptor.Columns[Rate.Properties.CostBoundaryPercentSurcharge.Name].Appearance.AnyRecordFieldCell.CurrencyEdit;
                    // The surcharge column shows a percent sign with two decimal digits.
                    lColumn.CurrencySymbol = "%";

                    lColumn.CurrencyNumberDigits = 2;
                    CustomCurrencyUpDownCellModel crUpDownCellModel = (CustomCurrencyUpDownCellModel)lGrid.TableModel.CellModels["CustomCurrencyUpDownCellModel"];
                    // Up/down currency cells in this grid step with four decimal places.
                    crUpDownCellModel.DecimalPlaces = 4;

                    lGrid.TableDescriptor.Name = Resources.CallRates;
                    lGrid.AllowDrop = false;
                    groupingFilteredList.ShowGroupByToolBar = true;
                    groupingFilteredList.ShowSearchToolBar = true;
                }

                finally
                {
                    // EndUpdate in finally restores painting even if column setup throws.
                    lGrid.EndUpdate(true);
                }
            }
        }

        protected override void AddRowToGrid(int aPosition)
        {
			// The new rate is added to the data source before base.AddRowToGrid, which then
			// handles the row at aPosition.
			Rate lBo = Rate.New();
            lBo.Name = string.Empty;
            DataSourceContainer.DataSource.Add(lBo);
            base.AddRowToGrid(aPosition);
        }

		#endregion
	}


}
