/*
 * A grid page that lists scoring stop terms on top of CategoryPageBase. LoadState and ResetState
 * both swap the shared m_collection for a new, empty ScoringStopTermCollection while binding is
 * suspended. Activate, options changes and PageLoad keep the paging control's filter-by bar and
 * the import button hidden. A new row gets an item with an empty name, added to the data source
 * before the base class adds the grid row.
 */
namespace YourSiteExplorer.Pages
{
    using System;
    using jaltaRen.Configuration.BusinessObjects;

    using YourSiteExplorer.ObjectModel;

    public partial class ScoringStopTermCategoryPage : CategoryPageBase
    {
        private ScoringStopTermCollection mScoringStopTermSourceCollection;

        public ScoringStopTermCollection ScoringStopTermSourceCollection
        {
            get { return this.mScoringStopTermSourceCollection; }
            set { this.mScoringStopTermSourceCollection = value; }
        }


        public ScoringStopTermCategoryPage()
        {
            this.InitializeComponent();
        }


        public override Guid ID { get { return App.ScoringStopTermCategoryIdentifier; } }


        public override void Activate()
        {          
            base.Activate();
            // Runs after base.Activate so the hidden filter bar is the state left once activation
            // finishes.
            this.pagingControl.ShowFilterByBar = false;
        }


        public override void LoadState()
        {
            // Binding stays suspended here and is not switched back on in this method, so
            // base.LoadState starts with the new empty collection.
            BindingSuspended = true;
            m_collection = new ScoringStopTermCollection();            
            base.LoadState();
        }

        public override void ResetState()
        {
            // The base resets first; the collection is then replaced while binding is off, and
            // binding is switched back on.
            base.ResetState();

            this.BindingSuspended = true;
            m_collection = new ScoringStopTermCollection();            
            this.BindingSuspended = false;
        }


        public override void PageLoad()
        {
            base.PageLoad();
            this.groupingFilteredList.ShowImportButton = false;
        }


        protected override void AddRowToGrid(int pos)
        {
            var newItem = ScoringStopTerm.New();
            newItem.Name = string.Empty;
            // The item goes into the data source before base.AddRowToGrid(pos), so the new grid
            // row has an item behind it.
            DataSourceContainer.DataSource.Add(newItem);
            base.AddRowToGrid(pos);
        }


        protected override void Options_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.Options_PropertyChanged(sender, e);

            // The base handler may change the paging control, so the filter bar is hidden again
            // after each options change.
            this.pagingControl.ShowFilterByBar = false;
        }


        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns are loaded only once, while the page is not yet loaded and the grid has no
            // data source.
            if (this.IsLoaded || this.groupingFilteredList.Grid.DataSource != null)
                return;

            this.groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
            }
            finally
            {
                // In a finally block, so grid updates resume even if LoadColumns throws.
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }
    }
}
