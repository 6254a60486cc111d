/*
 * Provides the grid page for trunk groups on top of CategoryPageBase. LoadState assigns a new
 * TrunkGroupCollection before the base load, and InitializeGrid sets up columns, search and
 * toolbars only while the page is unloaded and the grid is unbound. The outbound carrier plan and
 * media server columns get lookup cells with browse dialogs. Group caption cells for those two
 * columns show a looked-up name and a record count instead of a raw Guid. Those captions are
 * cached in m_cachedGroupCaptions, which OnDataSourceChanged clears when either reference property
 * changes.
 */
using System;
using System.Activities.Presentation.Converters;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing.Design;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using YourSiteExplorer.Controls;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Properties;
using System.Windows.Forms.Design;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class TrunkGroupCategoryPage : CategoryPageBase
    {

        public TrunkGroupCategoryPage()
        {
            InitializeComponent();
        }

        public override Guid ID
        {
            get { return App.TrunkGroupCategoryIdentifier; }
        }

        public override void LoadState()
        {
            // Binding suspension and paging are set before base.LoadState runs, so the base load
            // sees them; the collection is replaced with a new one on every load.
            BindingSuspended = true;
            UsePagingControl = true;
            m_collection = new TrunkGroupCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The base reset runs first, and then a new collection is assigned so the page does
            // not keep the previous one.
            m_collection = new TrunkGroupCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new trunk group gets an empty name and is added to the bound data source before
            // base.AddRowToGrid(pos) runs.
            TrunkGroup lObject = TrunkGroup.New();
            lObject.Name=String.Empty;
            DataSourceContainer.DataSource.Add(lObject);
            base.AddRowToGrid(pos);
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Both early exits keep column setup from running twice: it is skipped once the page
            // is loaded or once the grid already has a data source.
            if (IsLoaded)
            {
                return;
            }
            if (groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }
            // EndUpdate sits in finally, so grid updates resume even if LoadColumns or the
            // descriptor lookups throw.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
                groupingFilteredList.ShowGroupByToolBar = true;
                groupingFilteredList.ShowSearchToolBar = true;
                groupingFilteredList.Grid.TableDescriptor.Name = Resources.TrunkGroups;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // The lookup list is fetched through a delegate, so it is read when the cell model
            // calls it rather than once here; the browse dialog lists carrier plans by Name.
            AddLookupBrowseButtonCell(TrunkGroup.Properties.OutBoundCarrierPlanRefId.Name, "CarrierPlanLookup"
                            , new LookupBrowseButtonCellModel<CarrierPlanCollection, CarrierPlan>(
                                                      groupingFilteredList.Grid.TableModel,
                                                      delegate() { return LookupManagerEx.GetLookupValueList<CarrierPlanCollection>(); },
                                                      TrunkGroup.Properties.OutBoundCarrierPlanRefId.Name),
                             new BrowseEntityCollectionDialogInfo(Resources.SelectCarrierPlanTitle,
                             new string[] { CarrierPlan.Properties.Name.Name }));

            // Media server choices, both in the lookup and in the caption names below, are limited
            // to WhereIsVoiceOnly.
            AddLookupBrowseButtonCell(TrunkGroup.Properties.MediaServerRefId.Name, "MediaServerLookup"
                            , new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(
                                                      groupingFilteredList.Grid.TableModel,
                                                      delegate() { return LookupManagerEx.GetLookupValueList<MediaServerCollection>(new MediaServerCollection().WhereIsVoiceOnly()); },
                                                      TrunkGroup.Properties.MediaServerRefId.Name),
                             new BrowseEntityCollectionDialogInfo(Resources.SelectMediaServerTitle,
                             new string[] { MediaServerBase.Properties.Name.Name }));
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {

            base.OnDataSourceChanged(sender, e);
            // Only changes that name a property are checked; editing either reference id can
            // change a group's looked-up name, so every cached caption is dropped.
            if (e.ListChangedArgs != null && e.ListChangedArgs.PropertyDescriptor != null)
            {
                if (e.ListChangedArgs.PropertyDescriptor.Name.Equals("MediaServerRefId")
                    || e.ListChangedArgs.PropertyDescriptor.Name.Equals("OutBoundCarrierPlanRefId"))
                {
                    m_cachedGroupCaptions.Clear();
                }
            }
        }

        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);
            // Only group caption cells are rewritten, and only when the grouped column is
            // MediaServerRefId or OutBoundCarrierPlanRefId; other cells keep the base styling.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.GroupCaptionCell
                && e.TableCellIdentity.GroupedColumn != null)
            {
                if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("MediaServerRefId")
                    || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("OutBoundCarrierPlanRefId"))
                {
                    GridCaptionSection gcs = e.TableCellIdentity.DisplayElement as GridCaptionSection;
                    // The key joins the column mapping name with the group's ids, so the same
                    // group ids under the two different columns get separate cache entries.
                    string key = String.Format("{0}:{1}", e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName, gcs.ParentGroup.UniqueGroupIdsToString());
                    string caption = string.Empty;

                    // Try to get it from cache
                    if (m_cachedGroupCaptions.TryGetValue(key, out caption))
                    {
                        e.Style.Text = caption;
                    }
                    else
                    {
                        // The grouped value is read from the first record, since every record in a
                        // group shares it; Guid.Empty is shown as Resources.NotAssigned rather
                        // than looked up.
                        Guid value = (Guid)(gcs.ParentGroup.GetFirstRecord().GetValue(e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName));

                        string valueAsString=  string.Empty;

                        String mappingName = e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName;

                        if (mappingName.Equals("MediaServerRefId"))
                        {
                            valueAsString = (value == Guid.Empty) ? Resources.NotAssigned
                             : LookupManagerEx.GetMediaServerBaseLookupList(new MediaServerCollection().WhereIsVoiceOnly()).FindNameByID(value);
                        }
                        else if (mappingName.Equals("OutBoundCarrierPlanRefId"))
                        {
                            valueAsString = (value == Guid.Empty) ? Resources.NotAssigned
                             : LookupManagerEx.GetLookupValueList<CarrierPlanCollection>().FindNameByID(value);
                        }
                        // With header text H, looked-up name N and 3 records, the text is "H: N -
                        // 3 " followed by Resources.Agents; a group of one record uses
                        // Resources.Agent.
                        e.Style.Text = String.Format("{0}: {1} - {2} {3}", e.TableCellIdentity.Table.TableDescriptor.Columns[e.TableCellIdentity.GroupedColumn.Name].HeaderText,
                            valueAsString, gcs.ParentGroup.GroupTypedListRecords.Count,
                            gcs.ParentGroup.GroupTypedListRecords.Count == 1 ? Resources.Agent : Resources.Agents);

                        // The full formatted text is cached, so later paints of the same group
                        // skip both lookups.
                        m_cachedGroupCaptions.Add(key, e.Style.Text);
                    }
                    // Marking the event handled keeps the text set here for the caption cell.
                    e.Handled = true;
                }
            }
        }
        
        public override void PageLoad()
        {
            // The import button is enabled before base.PageLoad runs.
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }
    }
}
