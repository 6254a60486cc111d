/*
 * Shows holidays in a grouped, filterable grid and builds the caption text for groups on
 * lookup-backed columns. LoadState and ResetState each swap in a new HolidayCollection.
 * InitializeGrid registers the lookup and nullable cell models before LoadColumns and the
 * Name-column setup. AddRowToGrid fills a new Holiday with defaults before it reaches the data
 * source. HandleTableQueryCellStyleInfo caches group captions in m_cachedGroupCaptions, and
 * OnDataSourceChanged clears that cache when one of the five lookup-backed properties changes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// page for viewing the holidays
    /// </summary>
    public partial class HolidayCategoryPage : CategoryPageBase
    {
        #region Fields
        #endregion

        #region CTor
        /// <summary>
        /// constructor
        /// </summary>
        public HolidayCategoryPage()
        {
            InitializeComponent();
            // Until another order is chosen, records are sorted by holiday name, A to Z.
            m_defaultOrderByInfo = new OrderByInfo(Holiday.Properties.Name, ListSortDirection.Ascending);
        }

        #endregion

        #region Properties

        /// <summary>
        /// identifier for the page
        /// </summary>
        public override Guid ID
        {
            get
            {
                // Every instance returns the same identifier from App.
                return App.HolidayCategoryIdentifier;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// called to load initial state information
        /// </summary>
        public override void LoadState()
        {
            // Binding is flagged as suspended before the collection is replaced and before the
            // base class loads its state.
            BindingSuspended = true;
            // A fresh, empty HolidayCollection replaces any earlier one on every load.
            m_collection = new HolidayCollection();
            base.LoadState();
        }

        /// <summary>
        /// restores the original values
        /// </summary>
        public override void ResetState()
        {
            // The base class resets first, and only then is the collection replaced. This is the
            // reverse of the order in LoadState.
            base.ResetState();
            m_collection = new HolidayCollection();
        }

        /// <summary>
        /// called to initialize grid entity data object associations
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Rows are added only through AddRowToGrid, so the grid's built-in add-new rows are
            // turned off, above and below the details.
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
            groupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
            groupingFilteredList.Grid.AutoPopulateRelations = false;
            // The grid does not follow a CurrencyManager position.
            groupingFilteredList.Grid.BindToCurrencyManager = false;
            groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.Default;
            groupingFilteredList.ShowCheckBoxesForEachRecord = false;
            groupingFilteredList.ShowSearchToolBar = true;
            groupingFilteredList.ShowGroupByToolBar = true;
            // The resource string Holiday is used as the table name.
            groupingFilteredList.Grid.TableDescriptor.Name = Resources.Holiday;
            //ensure the cell renderer and style infos are defined
            if (!groupingFilteredList.Grid.TableModel.CellModels.ContainsKey("MonthLookupControl"))
            {
                // Only "MonthLookupControl" is checked, so all seven models are treated as one
                // set. They are added together the first time and skipped together on any later
                // call. Each lookup model shows the Value of a byte-keyed pair from LookUpManager.
                groupingFilteredList.Grid.TableModel.CellModels.Add("MonthLookupControl", new CollectionLookupCellModel<KeyValuePair<byte, string>>(groupingFilteredList.Grid.TableModel, LookUpManager.Months, "Key", "Value"));
                groupingFilteredList.Grid.TableModel.CellModels.Add("OccurenceLookupControl", new CollectionLookupCellModel<KeyValuePair<byte, string>>(groupingFilteredList.Grid.TableModel, LookUpManager.Occurence, "Key", "Value"));
                groupingFilteredList.Grid.TableModel.CellModels.Add("MarkersLookupControl", new CollectionLookupCellModel<KeyValuePair<byte, string>>(groupingFilteredList.Grid.TableModel, LookUpManager.DayOfWeek, "Key", "Value"));
                groupingFilteredList.Grid.TableModel.CellModels.Add("CalculatedLookupControl", new CollectionLookupCellModel<KeyValuePair<byte, string>>(groupingFilteredList.Grid.TableModel, LookUpManager.CalculatedHolidays, "Key", "Value"));
                // 255 here is the same byte.MaxValue that AddRowToGrid writes into Count, Marker,
                // MarkerMonth and CalculationType.
                groupingFilteredList.Grid.TableModel.CellModels.Add("NullableByte", new NullableCellModel<byte>(groupingFilteredList.Grid.TableModel, 255));
                groupingFilteredList.Grid.TableModel.CellModels.Add("NullableShort", new NullableCellModel<short>(groupingFilteredList.Grid.TableModel, short.MinValue));
                groupingFilteredList.Grid.TableModel.CellModels.Add("NullableFloat", new NullableCellModel<float>(groupingFilteredList.Grid.TableModel, 0f));
            }

            // Columns must be loaded before the next two lines look up the Name column by its
            // property name in TableDescriptor.Columns.
            LoadColumns();
            //don't allow grouping on the key column
            groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(groupingFilteredList.Grid.TableDescriptor.Columns[Holiday.Properties.Name.Name]);
            // Name is the one column given to the search filter.
            groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(groupingFilteredList.Grid.TableDescriptor.Columns[Holiday.Properties.Name.Name]);
        }

        /// <summary>
        /// called to set the grid to the current mode
        /// </summary>
        /// <param name="displayLayout">the layout of the page</param>
        public override void SetGridToMode(DisplayLayout displayLayout)
        {
            // Removing the handler before adding it keeps exactly one double-click subscription,
            // however often the layout changes.
            groupingFilteredList.Grid.TableControl.CellDoubleClick -= OnRecordDoubleClicked;
            groupingFilteredList.Grid.TableControl.CellDoubleClick += OnRecordDoubleClicked;
            // In the Extended layout the key-press handler is detached; in every other layout it
            // is attached. It is removed before it is added, so repeated non-Extended calls keep
            // a single subscription.
            if (displayLayout == DisplayLayout.Extended)
            {
                groupingFilteredList.Grid.TableControlKeyPress -= Grid_TableControlKeyPress;
            }
            else
            {
                groupingFilteredList.Grid.TableControlKeyPress -= Grid_TableControlKeyPress;
                groupingFilteredList.Grid.TableControlKeyPress += Grid_TableControlKeyPress;
            }
            // Column appearance is reapplied after the handlers are set, on every mode change.
            SetColumnAppearance();
        }

        /// <summary>
        /// called to add a record to the bound grid
        /// </summary>
        /// <param name="pos">the position of the row</param>
        protected override void AddRowToGrid(int pos)
        {
            Holiday newHoliday = Holiday.New();
            // A new row starts with an empty name and the resource text Custom as its type. It is
            // enabled and set to recur on a fixed date.
            newHoliday.Name = string.Empty;
            newHoliday.Type = Resources.Custom;
            newHoliday.Enabled = true;
            newHoliday.IsEveryDate = true;
            // The date defaults to today. Day is stored as the calendar day, but Month is
            // zero-based: in March, Month becomes 2.
            newHoliday.Day = (byte)DateTime.Now.Day;
            newHoliday.Month = (byte)(DateTime.Now.Month - 1);
            newHoliday.IsEveryPattern = false;
            // Every field that is not used by a fixed-date holiday gets byte.MaxValue (255).
            newHoliday.Count = byte.MaxValue;
            newHoliday.Marker = byte.MaxValue;
            newHoliday.MarkerMonth = byte.MaxValue;
            newHoliday.IsCalculated = false;
            newHoliday.CalculationType = byte.MaxValue;
            // The holiday goes into the shared data source before the base class adds the grid
            // row.
            DataSourceContainer.DataSource.Add(newHoliday);
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// called when the data source has been changed
        /// </summary>
        /// <param name="sender">object responsible for raising event</param>
        /// <param name="e">arguments associated with event</param>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
            // Some change notifications carry no ListChangedArgs or no PropertyDescriptor; both
            // are null-checked before the name is read.
            if (e.ListChangedArgs != null && e.ListChangedArgs.PropertyDescriptor != null)
            {
                if (e.ListChangedArgs.PropertyDescriptor.Name.Equals("Marker")
                    || e.ListChangedArgs.PropertyDescriptor.Name.Equals("Month")
                    || e.ListChangedArgs.PropertyDescriptor.Name.Equals("Count")
                    || e.ListChangedArgs.PropertyDescriptor.Name.Equals("MarkerMonth")
                    || e.ListChangedArgs.PropertyDescriptor.Name.Equals("CalculationType"))
                {
                    // A change to any one of these properties clears the whole caption cache,
                    // because group captions are built from these values.
                    m_cachedGroupCaptions.Clear();
                }
            }
        }

        /// <summary>
        /// returns the data for the captions associated with the grid
        /// </summary>
        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);
            // Only caption rows of groups on one of the five lookup-backed columns get custom
            // text; all other cells keep the base style.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.CaptionCell && e.TableCellIdentity.GroupedColumn != null)
            {
                if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("Marker")
                    || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("Month")
                    || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("Count")
                    || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("MarkerMonth")
                    || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("CalculationType"))
                {
                    GridCaptionSection captionSection = e.TableCellIdentity.DisplayElement as GridCaptionSection;
                    GridGroupsDetails details = captionSection.ParentSection as GridGroupsDetails;
                    // The cache key joins the column's mapping name with the group's unique ids,
                    // so each group on each grouped column has its own entry.
                    string key = string.Format("{0}:{1}", e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName, captionSection.ParentGroup.UniqueGroupIdsToString());
                    string cachedValue = string.Empty;
                    if (m_cachedGroupCaptions.TryGetValue(key, out cachedValue))
                    {
                        // A cached caption is reused and no lookup is done again.
                        e.Style.Text = cachedValue;
                    }
                    else
                    {
                        // Every record in a group shares the grouped value, so the first record's
                        // value stands for the group. The value is then unboxed as a byte.
                        var groupedById = captionSection.ParentGroup.GetFirstRecord().GetValue(e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName);
                        string displayValue = string.Empty;
                        string mappingName = e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName;
                        // Month and MarkerMonth both read from the month lookup. Marker reads from
                        // the day-of-week lookup, Count from the occurrence lookup and
                        // CalculationType from the calculated-holiday lookup.
                        if (mappingName.Equals("Month") || mappingName.Equals("MarkerMonth"))
                        {
                            displayValue = LookUpManager.Months.Find(month =>
                            {
                                return month.Key == (byte)groupedById;
                            }).Value;
                        }
                        else if (mappingName.Equals("Marker"))
                        {
                            displayValue = LookUpManager.DayOfWeek.Find(dayOfWeek =>
                            {
                                return dayOfWeek.Key == (byte)groupedById;
                            }).Value;
                        }
                        else if (mappingName.Equals("Count"))
                        {
                            displayValue = LookUpManager.Occurence.Find(occurence =>
                            {
                                return occurence.Key == (byte)groupedById;
                            }).Value;
                        }
                        else if (mappingName.Equals("CalculationType"))
                        {
                            displayValue = LookUpManager.CalculatedHolidays.Find(calcHoliday =>
                            {
                                return calcHoliday.Key == (byte)groupedById;
                            }).Value;
                        }
                        // The caption is built as "<column header>: <lookup text> - <count>
                        // <noun>". The noun is the resource Holiday when the group has exactly one
                        // child and Holidays otherwise, so a group of 3 ends in "3" followed by
                        // the Holidays text.
                        e.Style.Text = string.Format("{0}: {1} - {2} {3}", e.TableCellIdentity.Table.TableDescriptor.Columns[e.TableCellIdentity.GroupedColumn.Name].HeaderText, displayValue, captionSection.ParentGroup.GetChildCount(), captionSection.ParentGroup.GetChildCount() == 1 ? Resources.Holiday : Resources.Holidays);
                        // Captions are stored under the key and kept until OnDataSourceChanged
                        // clears the cache.
                        m_cachedGroupCaptions.Add(key, e.Style.Text);
                    }
                    // Setting Handled keeps the custom caption text in place of the default.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// called once on page load
        /// </summary>
        public override void PageLoad()
        {
            base.PageLoad();
            // The import button is hidden after base.PageLoad has run.
            groupingFilteredList.ShowImportButton = false;
		}
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // components belongs to the designer part of this class and is disposed only on an
            // explicit dispose, never from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Structures
        /// <summary>
        /// structure used for mapping up a holiday to readable text
        /// </summary>
        private struct ComboBoxDisplayMapping
        {
            #region Fields
            /// <summary>
            /// This struct pairs a byte value with its readable display text.
            /// </summary>
            byte m_value;
            string m_display;
            #endregion

            #region CTor
            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="value">the value to assign</param>
            /// <param name="display">readable text to display</param>
            public ComboBoxDisplayMapping(byte value, string display)
            {
                m_value = value;
                m_display = display;
            }
            #endregion

            #region Properties
            /// <summary>
            /// general value property
            /// </summary>
            public byte Value
            {
                get { return m_value; }
                set { m_value = value; }
            }

            /// <summary>
            /// readable text value property
            /// </summary>
            public string Display
            {
                get { return m_display; }
                set { m_display = value; }
            }
            #endregion
        }
        #endregion
    }
}
