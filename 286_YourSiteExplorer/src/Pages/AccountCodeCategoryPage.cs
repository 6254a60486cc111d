using System;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using jaltaRen.CustomControls.Types;
using System.Linq;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// The Account Code Category Page
    /// </summary>
    public partial class AccountCodeCategoryPage : CategoryPageBase
    {
        #region Constructors/Properties/Overrides

        /// <summary>
        /// Constructs a <see cref="AccountCodeCategoryPage"/> instance.
        /// </summary>
        public AccountCodeCategoryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the ID (or alias) of this <see cref="AccountCodeCategoryPage"/> integrated within the workspace.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return App.AccountCodeCategoryIdentifier;
            }
        }

        /// <summary>
        /// Loads the listing of information for the Account Code Category Page.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            // A fresh collection is assigned before the base load, which presumably fills the grid
            // from m_collection.
            m_collection = new AccountCodeCollection();

            base.LoadState();
        }

        /// <summary>
        /// Overriding resetting this page to also reset the collection.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // Replaced after the base reset so the next LoadState does not reuse stale records.
            m_collection = new AccountCodeCollection();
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
            // A new code gets an empty Name rather than null before it enters the data source; the
            // base call then adds the grid row for it.
            var account = AccountCode.New();
            account.Name = string.Empty;
            DataSourceContainer.DataSource.Add(account);
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Initialize the grid.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns and toolbars are set up only once, on the first initialization before a data
            // source is attached.
            if (!IsLoaded && (groupingFilteredList.Grid.DataSource == null))
            {
                // BeginUpdate batches the column and toolbar changes, and the finally block
                // ensures EndUpdate runs even if loading the columns throws.
                groupingFilteredList.Grid.BeginUpdate();
                try
                {

                    LoadColumns();
                    //Add columns to search
                    AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                    //hide the show/hide record check boxes until adding/removing availability is needed
                    groupingFilteredList.ShowCheckBoxesForEachRecord = false;

                    //hide the group by option button, show the search option button
                    groupingFilteredList.ShowGroupByToolBar = false;
                    groupingFilteredList.ShowSearchToolBar = true;

                    groupingFilteredList.Grid.TableDescriptor.Name = Resources.AccountCodes;

                    //don't move records when their sort position changes
                    groupingFilteredList.Grid.SortPositionChangedBehavior = Syncfusion.Windows.Forms.Grid.Grouping.GridListChangedInsertRemoveBehavior.None;
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Processing any delete event and not allowing the deletion of system account codes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="aArgs"></param>
        protected override void OnBeforeDelete(Object sender, BeforeDeleteEventArgs aArgs)
        {
            // Adding an error message is used to block the delete; the base call still runs either
            // way.
            if (aArgs != null && aArgs.Entities != null)
            {
                // Collect the names of all system reason codes marked for delete
                var systemReasonCodes = aArgs.Entities.Where(lEntity => ((AccountCode)lEntity).IsSystemReasonCode())
                                                      .Select(lEntity => lEntity.Name);

                // Aggregate throws on an empty sequence, so the Any check guards it. Names are
                // joined with ", " and a newline, e.g. "A, \nB".
                if (systemReasonCodes.Any())
                    aArgs.ErrorMessages.Add(Resources.ErrorCannotDeleteSystemAccountCodes + Environment.NewLine + systemReasonCodes.Aggregate((aCurrent, aNext) => aCurrent + ", " + Environment.NewLine + aNext));
            }

            base.OnBeforeDelete(sender, aArgs);
        }

        #endregion

        /// <summary>
        /// Overriding page load functionality so we can turn on import button during page load.
        /// </summary>
        public override void PageLoad()
        {
            // Must be set before the base PageLoad builds the toolbar.
            groupingFilteredList.ShowImportButton = true;

            base.PageLoad();
        }
    }
}
