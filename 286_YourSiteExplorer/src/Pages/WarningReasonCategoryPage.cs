/*
 * Grid page that lists warning reasons with paging, add and delete, but with no filter bar or
 * import button. LoadState and ResetState start from a new, empty WarningReasonCollection. New
 * rows are created as WarningReason objects with an empty name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class WarningReasonCategoryPage : CategoryPageBase
    {
        private WarningReasonCollection mWarningReasonSourceCollection;
        public WarningReasonCollection WarningReasonSourceCollection
        {
            get { return mWarningReasonSourceCollection; }
            set { mWarningReasonSourceCollection = value; }
        }
     
        public WarningReasonCategoryPage()
        {
            InitializeComponent();
        }
        public override Guid ID
        {
            get { return App.WarningReasonCategoryIdentifier; }
        }
        public override void Activate()
        {
            base.Activate();
            // Set after the base call so the filter bar stays hidden whatever activation changed;
            // Options_PropertyChanged does the same when options change.
            pagingControl.ShowFilterByBar = false;
        }
        public override void LoadState()
        {
            BindingSuspended = true;

            m_collection = new WarningReasonCollection();

            base.LoadState();
        }
        public override void ResetState()
        {
            base.ResetState();
            // The new empty collection replaces the data only after the base reset has run.
            BindingSuspended = true;

            m_collection = new WarningReasonCollection();


            BindingSuspended = false;
        }
        public override void PageLoad()
        {
            base.PageLoad();
            groupingFilteredList.ShowImportButton = false;
        }
        protected override void AddRowToGrid(int pos)
        {
            WarningReason warningReason = WarningReason.New();
            warningReason.Name = string.Empty;
            // The object is added to the data source before the base adds the grid row for it.
            DataSourceContainer.DataSource.Add(warningReason);

            base.AddRowToGrid(pos);
        }
        protected override void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.Options_PropertyChanged(sender, e);
            pagingControl.ShowFilterByBar = false;
        }
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns are loaded only once. They are skipped when the page is already loaded or
            // the grid already has a data source.
            if (this.IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

            }
            finally
            {
                // EndUpdate runs in finally so grid updates resume even if LoadColumns throws.
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }
    }
}
