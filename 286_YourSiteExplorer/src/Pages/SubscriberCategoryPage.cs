/*
 * Drives the subscriber grid page. LoadState and ResetState each replace m_collection with a new
 * SubscriberCollection, in a different order relative to the base call and to suspending binding.
 * InitializeGrid sets up columns, toolbars and search once, on a grid that has no data source yet.
 * AddRowToGrid puts a new Subscriber into the shared DataSourceContainer before the base adds the
 * row. InitializeCustomCellModels attaches a subscriber-plan lookup cell to the
 * SubscriberPlanRefId column. The cell-style handler then writes the caption text of groups formed
 * on that same column.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Syncfusion.Grouping;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Provides the category client-side model for the Subscriber group.
    /// </summary>
    public partial class SubscriberCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriberCategoryPage"/> class.
        /// </summary>
        public SubscriberCategoryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override Guid ID
        {
            get { return App.SubscriberCategoryIdentifier; }
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            // Binding is suspended before the collection is replaced and before the base load
            // runs.
            BindingSuspended = true;
            m_collection = new SubscriberCollection();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        public override void ResetState()
        {
            m_collection = new SubscriberCollection();
            // Unlike LoadState, binding is suspended here only after the base reset has finished.
            base.ResetState();
            BindingSuspended = true;
        }

        /// <summary>
        /// Pages the load.
        /// </summary>
        public override void PageLoad()
        {
            // The import button is enabled before base.PageLoad runs.
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Setup is skipped for a page that is already loaded.
            if (IsLoaded)
                return;

            // It is also skipped for a grid that already has a data source, so columns are never
            // loaded twice onto a bound grid.
            if (groupingFilteredList.Grid.DataSource != null)
                return;

            // EndUpdate(true) in the finally block resumes grid updates even if LoadColumns or a
            // column lookup throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

                groupingFilteredList.Grid.TableDescriptor.Name = Resources.Subscriber;
                groupingFilteredList.Grid.AllowDrop = false;

                groupingFilteredList.ShowGroupByToolBar = true;
                groupingFilteredList.ShowSearchToolBar = true;
                // The "Reporting" column is looked up by name among the loaded columns and added
                // to the columns the search toolbar searches.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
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
            // The new subscriber starts with an empty name and is added to the data source before
            // base.AddRowToGrid(pos) runs.
            var rowItem = Subscriber.New(); 
            rowItem.Name = string.Empty;

            DataSourceContainer.DataSource.Add(rowItem);

            base.AddRowToGrid(pos);
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            // The lambda defers building the plan lookup list until the cell model calls it. The
            // browse dialog is titled with the plan-name resource and shows the SubscriberPlanName
            // property.
            AddLookupBrowseButtonCell(Subscriber.Properties.SubscriberPlanRefId.Name, "SubscriberPlanLookup",
                           new Controls.LookupBrowseButtonCellModel<SubscriberCollection, Subscriber>(
                              groupingFilteredList.Grid.TableModel,
                                   () => LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>(LookUpManager.SubscriberPlanAll), Subscriber.Properties.SubscriberPlanRefId.Name), new Dialogs.BrowseEntityCollectionDialogInfo(Resources.SubscriberPlanName, new[] { Subscriber.Properties.SubscriberPlanName.Name }));
        }

        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);

           // Only group caption cells are handled, and only when the grouped column has a field
           // descriptor, so the MappingName reads below are not made on a null.
           if (e.TableCellIdentity.TableCellType == GridTableCellType.GroupCaptionCell && e.TableCellIdentity.GroupedColumn != null &&
                e.TableCellIdentity.GroupedColumn.FieldDescriptor != null)
            {
                if (((string)e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName).Equals("SubscriberPlanRefId"))
                {

                    var captionSection = e.TableCellIdentity.DisplayElement as GridCaptionSection;
                    var parentSection = captionSection.ParentSection as GridGroupsDetails;
                    // Every record in a group shares the grouped value, so the plan ID is read
                    // from the group's first record and cast to Guid.
                    var groupValue =
                        (Guid)
                        captionSection.ParentGroup.GetFirstRecord().GetValue(
                            e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName);
                    string groupDisplayText = string.Empty;

                    switch ((string)e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName)
                    {

                        case "SubscriberPlanRefId":
                            // Guid.Empty shows the NotAssigned text. Any other ID is resolved to a
                            // plan name through FindNameByID.
                            groupDisplayText = groupValue == Guid.Empty
                                                   ? Resources.NotAssigned :   

                                               LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>(new SubscriberPlanCollection()).
                                                   FindNameByID(groupValue);
                            break;
                    }


                    // Example: a group of 3 records under header text "Plan", whose plan resolves
                    // to "Gold", reads "Plan: Gold - 3" followed by the Items text. A group of
                    // exactly 1 record uses the Item text instead.
                    e.Style.Text = string.Format("{0}: {1} - {2} {3}", e.TableCellIdentity.Table.TableDescriptor.Columns[
                                                          e.TableCellIdentity.GroupedColumn.Name].HeaderText, groupDisplayText,
                                                 captionSection.ParentGroup.GroupTypedListRecords.Count, captionSection.ParentGroup.GroupTypedListRecords.Count == 1?Resources.Item:Resources.Items);

                    e.Handled = true;

                }

            }
        }
    }
}
