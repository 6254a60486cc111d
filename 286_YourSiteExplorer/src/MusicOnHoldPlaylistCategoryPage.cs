/*
 * Runs the music-on-hold playlist category page on top of CategoryPageBase, whose page and grid
 * lifecycle calls these overrides. LoadState and ResetState each give the page a fresh
 * PlaylistCollection. InitializeGrid configures the grouping grid a single time. AddRowToGrid puts
 * a new Playlist entity into the bound data source before the base class adds the grid row.
 * PageLoad hides import and quick setup before the base load runs.
 */
using System;
using System.Windows.Forms;
using System.Activities.Statements;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Xml.Utilities.Workflow;


using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;

using GridProperties = jaltaRen.CustomControls.Properties.Resources;

namespace YourSiteExplorer
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class MusicOnHoldPlaylistCategoryPage : CategoryPageBase
    {
        public MusicOnHoldPlaylistCategoryPage()
        {
            this.InitializeComponent();
        }

        public override Guid ID
        {
            get
            {
                return App.PlaylistCategoryIdentifier;
            }
        }


        public override void LoadState()
        {
            // The flags and the new collection are set first, so they are in place when
            // base.LoadState runs.
            BindingSuspended = true;
            UsePagingControl = true;

            m_collection = new PlaylistCollection();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The collection is replaced after the base reset, so the page never keeps the
            // playlists it held before.
            m_collection = new PlaylistCollection();
        }
        
        #region Grid Functions

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Returns early once the page is loaded or a data source is bound, so columns and
            // search settings are not added a second time.
            if (IsLoaded || (groupingFilteredList.Grid.DataSource != null))
            {
                return;
            }

            // EndUpdate sits in the finally block, so the grid resumes painting even if column
            // setup throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

                // Only the Name column is added to the search set.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Name"]);

                groupingFilteredList.ShowGroupByToolBar = false;
                groupingFilteredList.ShowSearchToolBar = true;
                groupingFilteredList.Grid.TableDescriptor.Name = Resources.MusicOnHoldPlaylists;
                  
                // Never keeps an edited record in place instead of moving it when its sort key
                // changes.
                groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.Never;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void AddRowToGrid(int pos)
        {
            // The entity goes into the data source first, so base.AddRowToGrid has a record to
            // show at pos.
            DataSourceContainer.DataSource.Add(Entity<Playlist>.New());
            base.AddRowToGrid(pos);
        }

        #endregion


        #region Page Functions
        public override void PageLoad()
        {
            groupingFilteredList.ShowImportButton = false;
            groupingFilteredList.EnableQuickSetup = false;
            groupingFilteredList.ShowQuickSetup = false;

            base.PageLoad();
        }
        #endregion
    }
}
