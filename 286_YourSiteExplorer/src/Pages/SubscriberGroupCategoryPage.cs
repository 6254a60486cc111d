using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Syncfusion.Grouping;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Provides the category client-side model for the Subscriber group.
    /// </summary>
    public partial class SubscriberGroupCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriberGroupCategoryPage"/> class.
        /// </summary>
        public SubscriberGroupCategoryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override Guid ID
        {
            get { return App.SubscriberGroupCategoryIdentifier; }
        }


        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            // Binding is suspended before the collection swap and the base load, as on the
            // subscriber page.
            BindingSuspended = true;
            m_collection = new SubscriberGroupCollection();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        public override void ResetState()
        {
            // Unlike the subscriber page, the base reset runs first and the collection is replaced
            // afterwards.
            base.ResetState();
            m_collection = new SubscriberGroupCollection();
        }

        /// <summary>
        /// Pages the load.
        /// </summary>
        public override void PageLoad()
        {
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns are configured only on the first initialisation, before any data source is
            // bound.
            if (IsLoaded)
                return;

            if (groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                // Assumes LoadColumns created a "Reporting" column.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
                // Grouping is turned off for groups; only search is offered.
                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;
                groupingFilteredList.Grid.TableDescriptor.Name = Resources.SubscriberGroup;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Adds the row to grid.
        /// </summary>
        /// <param name="pos">The position.</param>
        protected override void AddRowToGrid(int pos)
        {
            // The new group is added to the data source before the base class positions the row.
            DataSourceContainer.DataSource.Add(SubscriberGroup.New()); 

            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Context-menu handler that opens the current entity in its own window.
        /// </summary>
        private void openInNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenEntityInNewWindow();
        }
    }
}
