/*
 * Lists teams in a grouped, filterable grid and adds new team rows to it. LoadState and ResetState
 * each give the page a fresh TeamCollection in m_collection, and LoadState does so before the base
 * load runs. InitializeGrid builds the columns only once: after the base setup it returns early if
 * the page is already loaded or the grid already has a data source. The Import button is switched
 * on before the base PageLoad runs.
 */
namespace YourSiteExplorer.Pages
{
    using System;
    using System.Windows.Forms;
    using YourSiteExplorer.ObjectModel;

    public partial class TeamCategoryPage : CategoryPageBase
    {

        System.ComponentModel.IContainer components;


        public TeamCategoryPage( )
            : base( )
        {
            InitializeComponent( );
        }

        public override Guid ID => App.TeamCategoryIdentifier;

        public override void LoadState( )
        {
            // Binding is suspended before the collection is swapped and the base load runs.
            BindingSuspended = true;
            m_collection = new jaltaRen.Configuration.BusinessObjects.TeamCollection( );
            // The new collection is already in m_collection when the base load starts.
            base.LoadState( );
        }

        public override void ResetState( )
        {
            base.ResetState( );

            // The collection is replaced after the base reset has finished, so the page ends the
            // reset holding a new TeamCollection.
            m_collection = new jaltaRen.Configuration.BusinessObjects.TeamCollection( );

        }

        protected override void AddRowToGrid( int pos )
        {
            // The new team goes into the data source before the base call, so the base method
            // finds it there when it handles position pos.
            DataSourceContainer.DataSource.Add( jaltaRen.Configuration.BusinessObjects.Team.New( ) );
            base.AddRowToGrid( pos );
        }

        public override void PageLoad( )
        {
            // This is set before base.PageLoad, so the base code sees the Import button as
            // enabled.
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad( );
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // This guard runs after the base setup, so that setup always happens, but columns are
            // loaded at most once per grid.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            // BeginUpdate is paired with EndUpdate in the finally block, so the grid leaves update
            // mode even if loading the columns throws.
            groupingFilteredList.Grid.BeginUpdate();

            try
            {

                LoadColumns();

                // The "Reporting" column is looked up by name, so LoadColumns must already have
                // created it.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                //these columns are not to be groupable
                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;


                ((Syncfusion.Grouping.SourceListDescriptor)groupingFilteredList.Grid.TableDescriptor).Name = "Team";
            }
            finally
            {
                // The true argument is passed on to the grid's EndUpdate when updating ends.
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }
    }
}
