/*
 * Grid-based category page that lists Traffic records and lets the user add, search and edit them
 * in place. LoadState and ResetState each replace m_collection with a new TrafficCollection while
 * BindingSuspended is set, then defer to the base class. InitializeGrid builds the columns and
 * makes Name searchable, and AddRowToGrid puts a blank Traffic into the shared data source before
 * the base adds the row. Two column kinds get special editors: MediaServerRefId gets a lookup
 * browse button, and TrafficType gets a combo box fed from a device-type lookup.
 */
using System;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common;
using YourSiteExplorer.ObjectModel.Types;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class TrafficCategoryPage : CategoryPageBase
    {
        #region constructors
        public TrafficCategoryPage()
        {
            InitializeComponent();
        }
        #endregion
        #region public
        public override Guid ID
        { 
            get { return App.TrafficCategoryIdentifier; } 
        }
        
        public override void LoadState()
        {
            // Binding is suspended before the collection is swapped, so the base load starts from
            // the fresh, empty TrafficCollection.
            base.BindingSuspended = true;
            m_collection = new TrafficCollection();
            base.LoadState();
        }
        
        public override void PageLoad()
        {
            // For this page, we want a visible import button
            this.groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        /// <summary>
        /// Reset the state of each of the controls
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            // After the base reset, the collection is replaced with a new empty one while binding
            // is suspended, and binding is then resumed.
            base.BindingSuspended = true;
            m_collection = new TrafficCollection();
            base.BindingSuspended = false;
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns are rebuilt when the page is already loaded or the grid has no data source
            // yet; otherwise the existing column setup is kept.
            if (this.IsLoaded || this.groupingFilteredList.Grid.DataSource == null)
            {
                // EndUpdate is in a finally block, so the grid leaves update mode even if
                // LoadColumns or the search setup throws.
                this.groupingFilteredList.Grid.BeginUpdate();

                try
                {
                    LoadColumns();
                    // The Name column is looked up by its property name and registered as the
                    // column that searching matches against.
                    AddColumnsToSearchOn(this.groupingFilteredList.Grid.TableDescriptor.Columns[Traffic.Properties.Name.Name]);
                }
                finally { this.groupingFilteredList.Grid.EndUpdate(true); }
            }
        }

        /// <param name="pos"></param>
        protected override void AddRowToGrid(int pos)
        {
            // A new Traffic record is appended to the container's data source first, so the base
            // method has a record for the row it adds.
            DataSourceContainer.DataSource.Add( Traffic.New() );
            base.AddRowToGrid(pos);
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // The lookup list is built inside a lambda, so it is fetched when the cell needs it.
            // It is limited to servers that match WhereIsDeviceMediaOnly, and the browse dialog
            // shows only their Name column.
            this.AddLookupBrowseButtonCell(
                Traffic.Properties.MediaServerRefId.Name,
                "MediaServerLookup",
                new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(this.groupingFilteredList.Grid.TableModel, () => LookupManagerEx.GetLookupValueList<MediaServerCollection>(new MediaServerCollection().WhereIsDeviceMediaOnly()), Traffic.Properties.MediaServerRefId.Name)
                , new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.Name }));
        }

        /// <param name="columnDescriptor"></param>
        protected override void initializeComboBoxCellViewer(GridColumnDescriptor columnDescriptor)
        {
            // Only the TrafficType column is changed; every other column keeps its default cell
            // setup.
            if (columnDescriptor.MappingName.Equals(Traffic.Properties.TrafficType.Name))
            {
                columnDescriptor.Appearance.AnyRecordFieldCell.DataSource = jaltaRen.Configuration.BusinessObjects.LookUpManager.DeviceTypeValueStrings;
                columnDescriptor.Appearance.AnyRecordFieldCell.DisplayMember = "Value";
                // The grid stores the entry's Key and shows its Value.
                columnDescriptor.Appearance.AnyRecordFieldCell.ValueMember = "Key";
            }
        }
        #endregion
    }
}
