using System;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// The Account Code Group Category Page
    /// </summary>
    public partial class AccountCodeGroupCategoryPage : CategoryPageBase
    {
        #region Constructors/Properties/Overrides

        /// <summary>
        /// Constructs a <see cref="AccountCodeGroupCategoryPage"/> instance.
        /// </summary>
        public AccountCodeGroupCategoryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the ID (or alias) of this <see cref="AccountCodeGroupCategoryPage"/> integrated within the workspace.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return App.AccountCodeGroupCategoryIdentifier;
            }
        }

        /// <summary>
        /// Loads the listing of information for the Account Code Group Category Page.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            // Paging is forced on here as well as in the designer, so a designer change cannot
            // turn it off.
            UsePagingControl = true;

            // A new collection is assigned before the base load, as on the account code page.
            m_collection = new AccountCodeGroupCollection();

            base.LoadState();
        }

        /// <summary>
        /// Overriding resetting this page to also reset the collection.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // Replaced after the base reset so the next load starts from an empty collection.
            m_collection = new AccountCodeGroupCollection();
        }

        #endregion

        #region Grid Handling
        /// <summary>
        /// Overrides the add row to grid method on base to normalize on the specific entities we add when we add 
        /// something to the grid.
        /// </summary>
        /// <param name="pos"></param>
        protected override void AddRowToGrid(Int32 pos)
        {
            // Unlike account codes, a new group is added without setting a Name.
            DataSourceContainer.DataSource.Add(AccountCodeGroup.New());
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Initialize the grid.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Runs only on the first initialization, before a data source is attached to the grid.
            if (!IsLoaded && (groupingFilteredList.Grid.DataSource == null))
            {
                groupingFilteredList.Grid.BeginUpdate();
                try
                {

                    LoadColumns();
                    //Add columns to search
                    AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                    //make the group by and search option buttons available
                    groupingFilteredList.ShowGroupByToolBar = true;
                    groupingFilteredList.ShowSearchToolBar = true;

                    groupingFilteredList.Grid.TableDescriptor.Name = Resources.AccountCodeGroups;
                    
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        #endregion
    }
}
