/*
 * Lists call variables in a Syncfusion grouping grid with paging, sorting, filtering and name
 * search. LoadState and ResetState install a fresh CallVariableCollection, and PopulateGrid turns
 * it into a query: order by the grid's sorted columns (mapped by GetColumnSortInfo), keep visible
 * variables only, and load the current page. InitializeGrid registers the Name filter column, then
 * builds the columns and predefined filters only the first time. setColumnDescriptor builds each
 * column and attaches cell models, combo lookups and UTC converters. A sort change on any column
 * but description triggers a full reset and reload, and a style handler greys out and italicises
 * rows whose category is not Custom.
 */
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common;
using Elderix.Routing.Workflow.Common.Properties;
using Elderix.Routing.Workflow.Common.Variable;
using YourSiteExplorer.ObjectModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Overrides CategoryPageBase hooks to supply the call-variable collection, columns, filters,
    /// sorting and row styling.
    /// </summary>
    public class CallVariableCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Container released in Dispose when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Converts VariableType and CategoryType enum values into localized lookup lists, read
        /// from Resource.ResourceManager, for the two combo box columns.
        /// </summary>
        private readonly LocalizableEnumConverter<VariableType> mLECVariableType = new LocalizableEnumConverter<VariableType>(Resource.ResourceManager);
        private readonly LocalizableEnumConverter<CategoryType> mLECCategoryType = new LocalizableEnumConverter<CategoryType>(Resource.ResourceManager);

        /// <summary>
        /// Constructor
        /// </summary>
        public CallVariableCategoryPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the filtered record count.
        /// </summary>
        /// <value>
        /// The filtered record count.
        /// </value>
        private int FilteredRecordCount { get; set; }

        /// <summary>
        /// Call variable category id
        /// </summary>
        public override Guid ID
        {
            // Identifies this page as the call-variable category through a constant on App.
            get { return App.CallVariableCategoryIdentifier; }
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            // Binding is suspended before the new collection is installed and base.LoadState runs.
            BindingSuspended = true;
            m_collection = new CallVariableCollection();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // The base reset runs first, then the collection is replaced, so the next LoadState or
            // PopulateGrid starts from an unfiltered query.
            m_collection = new CallVariableCollection();
        }

        /// <summary>
        /// Adds the new row to grid.
        /// </summary>
        /// <param name="pos">The position.</param>
        protected override void AddRowToGrid(int pos)
        {
            // A new CallVariable is appended to the data source before the base class adds the
            // grid row at pos.
            DataSourceContainer.DataSource.Add(CallVariable.New());
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // The Name filter column is added on every call, before the early return below.
            var lGColumnDescriptor = new GridColumnDescriptor
            {
                MappingName = "Name",
                Name = "Name"
            };
            this.groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(lGColumnDescriptor);

            // Columns and filters are built only once: when the page is not loaded yet and the
            // grid has no data source.
            if (IsLoaded || this.groupingFilteredList.Grid.DataSource != null) return;

            // EndUpdate sits in finally so the grid resumes painting even if loading columns or
            // filters throws.
            this.groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                // Each filter comes from a throwaway CallVariableCollection with one condition
                // applied, whose where infos are stored under a resource label: one filter for
                // system variables and one for each of seven category types.
                AddFilterBy(Properties.Resources.FilterBySystem, new CallVariableCollection().WhereIsSystem(CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
                AddFilterBy(Properties.Resources.FilterByVoice, new CallVariableCollection().Where(CallVariable.Properties.CategoryType, CategoryType.Voice, CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
                AddFilterBy(Properties.Resources.FilterByEmail, new CallVariableCollection().Where(CallVariable.Properties.CategoryType, CategoryType.Email, CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
                AddFilterBy(Properties.Resources.FilterByChat, new CallVariableCollection().Where(CallVariable.Properties.CategoryType, CategoryType.Chat, CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
                AddFilterBy(Properties.Resources.FilterByOpenMedia, new CallVariableCollection().Where(CallVariable.Properties.CategoryType, CategoryType.OpenMedia, CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
                AddFilterBy(Properties.Resources.FilterBySms, new CallVariableCollection().Where(CallVariable.Properties.CategoryType, CategoryType.Sms, CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
                AddFilterBy(Properties.Resources.FilterByInqeue, new CallVariableCollection().Where(CallVariable.Properties.CategoryType, CategoryType.Inqueue, CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
                AddFilterBy(Properties.Resources.FilterByCustom, new CallVariableCollection().Where(CallVariable.Properties.CategoryType, CategoryType.Custom, CombinationOperator.AndIfNeeded).GetWhereInfos().ToList());
            }
            finally
            {
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Overrides the basic hook events to add additional events.
        /// </summary>
        protected override void hookEvents()
        {
            if (this.groupingFilteredList != null)
            {
                // The style handler is attached before the base hooks run, and unhookEvents
                // detaches it the same way; both skip it when the list is null.
                this.groupingFilteredList.Grid.Table.QueryCellStyleInfo += CellStyleFormatter;
            }
            base.hookEvents();
        }

        /// <summary>
        /// Overrides the basic unhook events to add additional events.
        /// </summary>
        protected override void unhookEvents()
        {
            if (this.groupingFilteredList != null)
            {
                this.groupingFilteredList.Grid.Table.QueryCellStyleInfo -= CellStyleFormatter;
            }
            base.unhookEvents();
        }

        /// <summary>
        /// Grouping Filtered List's Perform Search event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Argurment.</param>
        protected override void groupingFilteredList_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // The Name property is added to the search columns before the base search runs, so
            // typed text is matched against variable names.
            e.ColumNames.Add(CallVariable.Properties.Name.Name);
            this.PerformSearch(e);
        }

        /// <summary>
        /// Method to populate the grid
        /// </summary>
        protected override void PopulateGrid()
        {
            //fetch collection information for coloumns of the Grid and set it to the grid.
            ColumnSortOrderByColumns = GetColumnSortInfo();
            // The query chain orders by the current sort info, keeps only variables with IsVisible
            // true, and loads m_currentPage at the paging control's page size; the last argument
            // is true only on the first page.
            this.m_collection = GetSynchronizedCollection(this.m_collection.OrderBy(this.ColumnSortOrderByColumns)
                .Where(CallVariable.Properties.IsVisible, true)
                .Load(this.m_currentPage, this.pagingControl.CurrentPageSize), this.m_currentPage == 1);
            // The number of items in the synchronized collection feeds both the paging control and
            // GetTotalRecordCount.
            this.FilteredRecordCount = Enumerable.Count(this.m_collection);
            this.pagingControl.TotalRecordCount = this.FilteredRecordCount;
        }

        /// <summary>
        /// Gets the total record count.
        /// </summary>
        /// <returns></returns>
        protected override int GetTotalRecordCount()
        {
            return this.FilteredRecordCount;
        }

        /// <summary>
        /// Fired when the collection of columns to sort on is changing
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">The event args object</param>
        protected override void SortedColumns_Changing(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Changes to the description column are ignored, compared case-insensitively. Any
            // other sort change clears the selection and reinitializes the grid.
            if (e.Item != null && e.Item is SortColumnDescriptor && ((SortColumnDescriptor)e.Item).Name.ToLower() != "description")
            {
                // The handler detaches itself so that Reinitialize cannot raise Changing into this
                // method again; finally reattaches it even if reinitializing fails.
                this.groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changing -= new Syncfusion.Collections.ListPropertyChangedEventHandler(this.SortedColumns_Changing);
                try
                {
                    this.groupingFilteredList.Grid.Table.SelectedRecords.Clear();
                    this.OnForceSelectedRecordsChanged(this, new System.EventArgs());
                    this.groupingFilteredList.Grid.Reinitialize();
                }
                finally
                {
                    this.groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changing += new Syncfusion.Collections.ListPropertyChangedEventHandler(this.SortedColumns_Changing);
                }
            }
        }

        /// <summary>
        /// Fired when the collection of columns to sort on is changed
        /// </summary>
        /// <param name="aSender">The calling object</param>
        /// <param name="aArgs">The event args object</param>
        protected override void SortedColumns_Changed(object aSender, Syncfusion.Collections.ListPropertyChangedEventArgs aArgs)
        {
            // Only Add or Clear actions on a non-description column, where the changed property is
            // not Comparer, cause a reload.
            if (aArgs.Item != null && aArgs.Property != "Comparer" && aArgs.Item is SortColumnDescriptor && ((SortColumnDescriptor)aArgs.Item).Name.ToLower() != "description")
            {
                if (aArgs.Action == Syncfusion.Collections.ListPropertyChangedType.Add || aArgs.Action == Syncfusion.Collections.ListPropertyChangedType.Clear)
                {
                    //fetch collection information for coloumns of the Grid and set it to the grid.
                    ColumnSortOrderByColumns = GetColumnSortInfo();
                    // Order matters: ResetState replaces the collection, PageLoad and LoadState
                    // rebuild it with the new sort info, Activate shows it, and the layout from
                    // App.Options is reapplied last.
                    ResetState();
                    PageLoad();
                    LoadState();
                    Activate();
                    SetGridToMode(App.Options.DisplayLayout);
                }
            }
        }

        /// <summary>
        /// Method to set Column descriptor information
        /// </summary>
        /// <param name="fieldName">Field name.</param>
        /// <param name="columnName">Column name</param>
        /// <param name="displayName">Display Name</param>
        /// <param name="cellViewer">cellViewer</param>
        /// <param name="width">Width</param>
        protected override void setColumnDescriptor(string fieldName, string columnName, string displayName, string cellViewer, double width)
        {
            //Checks if there exists already a descriptor with the same name, if not creates a new descriptor and adds it to the Grid.
            if (!this.groupingFilteredList.Grid.TableDescriptor.Columns.Contains(columnName))
            {
                // The header text is looked up in resources by displayName. Sorting uses the
                // displayed member rather than the raw value.
                GridColumnDescriptor lDescriptor = new GridColumnDescriptor
                {
                    MappingName = fieldName,
                    Name = columnName,
                    HeaderText = Properties.Resources.ResourceManager.GetString(displayName),
                    SortByDisplayMember = true                    
                };

                // A missing resource falls back to the column name and logs an error, so the
                // column still gets a visible header.
                if (lDescriptor.HeaderText == null)
                {
                    lDescriptor.HeaderText = columnName;
                    Logger.Log(Level.Error, "CategoryPageBase - setColumnDescriptor: Missing column header resource string for column {0}", displayName);
                }
                
                lDescriptor.Width = -1; //default to DefaultColumnWidth;
                // Long cell text is cut with an ellipsis.
                lDescriptor.Appearance.AnyRecordFieldCell.Trimming = StringTrimming.EllipsisCharacter;

                //Adds the new column at the end.
                int lInsertLocation = this.groupingFilteredList.Grid.TableDescriptor.Columns.Count;
                // Inserting at Columns.Count appends the column after all existing ones.
                this.groupingFilteredList.Grid.TableDescriptor.Columns.Insert(lInsertLocation, lDescriptor);

                if (!string.IsNullOrEmpty(cellViewer))
                {
                    if (!this.groupingFilteredList.Grid.TableModel.CellModels.ContainsKey(cellViewer))
                    {
                        // A cell model not yet registered is looked up by reflection, first as
                        // YourSiteExplorer.Controls.<cellViewer> (for example "Foo" becomes
                        // "YourSiteExplorer.Controls.Foo"), then in the assembly of
                        // CustomCurrencyUpDownCellModel under jaltaRen.CustomControls.CellModel.
                        Type lCellModelType = Type.GetType(string.Format("{0}.{1}", "YourSiteExplorer.Controls", cellViewer));
                        if (lCellModelType == null)
                        {
                            Assembly lAssembly = typeof(CustomCurrencyUpDownCellModel).Assembly;
                            lCellModelType = lAssembly.GetType(string.Format("{0}.{1}", "jaltaRen.CustomControls.CellModel", cellViewer));
                        }

                        // If neither type is found, no model is registered, but the column's
                        // CellType is still set below.
                        if (lCellModelType != null)
                        {
                            GridCellModelBase lCellModel = Activator.CreateInstance(lCellModelType, this.groupingFilteredList.Grid.TableModel) as GridCellModelBase;
                            this.groupingFilteredList.Grid.TableModel.CellModels.Add(cellViewer, lCellModel);
                        }
                    }

                    lDescriptor.Appearance.AnyRecordFieldCell.CellType = cellViewer;
                    // Combo box columns also receive their lookup data source.
                    if (cellViewer.Equals("ComboBox"))
                    {
                        initializeComboBoxCellViewer(lDescriptor);
                    }
                }

                // Lowercase comparison lets "Name" or "NAME" both mark the column as searchable.
                if (fieldName.ToLower() == "name")
                {
                    AddColumnsToSearchOn(lDescriptor);
                }

                if (fieldName.ToLower() == "lastmodified"
                    || fieldName.ToLower() == "created")
                {
                    // LastModified and Created use one shared UTC converter model under the
                    // UTCConverter key. It is registered only once and overrides any cellViewer
                    // type set above.
                    UtcFromConverterCellModel lCellModel = new UtcFromConverterCellModel(this.groupingFilteredList.Grid.TableModel);
                    if (!this.groupingFilteredList.Grid.TableModel.CellModels.ContainsKey(UTCConverter))
                    {
                        this.groupingFilteredList.Grid.TableModel.CellModels.Add(UTCConverter, lCellModel);
                    }
                    lDescriptor.Appearance.AnyRecordFieldCell.CellType = UTCConverter;
                }

                // The description column cannot be sorted, which matches the sort handlers
                // ignoring it.
                lDescriptor.AllowSort = fieldName.ToLower() == "description" ? false : true;
            }
        }

        /// <summary>
        /// Overrides the base to initialize the grid's cell viewer.
        /// </summary>
        /// <param name="columnDescriptor">The grid column descriptor containing the cell viewer</param>
        protected override void initializeComboBoxCellViewer(GridColumnDescriptor columnDescriptor)
        {
            //Sets the Variable Type column
            if (columnDescriptor.MappingName.Equals(CallVariable.Properties.VariableType.Name))
            {
                //Load the Variable Type lookuptable
                columnDescriptor.Appearance.AnyRecordFieldCell.DataSource = mLECVariableType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
                // The combo shows the localized Value and stores the enum Key.
                columnDescriptor.Appearance.AnyRecordFieldCell.DisplayMember = "Value";
                columnDescriptor.Appearance.AnyRecordFieldCell.ValueMember = "Key";
            }

            //Sets the Category column
            if (columnDescriptor.MappingName.Equals(CallVariable.Properties.CategoryType.Name))
            {
                //Load the Category Type lookuptable
                columnDescriptor.Appearance.AnyRecordFieldCell.DataSource = mLECCategoryType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
                columnDescriptor.Appearance.AnyRecordFieldCell.DisplayMember = "Value";
                columnDescriptor.Appearance.AnyRecordFieldCell.ValueMember = "Key";
            }           
        }

        /// <summary>
        /// Cell style formatter handler.
        /// </summary>
        /// <param name="aSender">Sender</param>
        /// <param name="aArgs">Event Argument</param>
        private static void CellStyleFormatter(object aSender, GridTableCellStyleInfoEventArgs aArgs)
        {
            // GetRecord yields null for display elements that are not records, such as headers,
            // and those cells are left unstyled.
            var lRecord = aArgs.TableCellIdentity.DisplayElement.GetRecord();
            if (lRecord != null)
            {
                var lCallVariable = (CallVariable)lRecord.GetData();
                if(lCallVariable != null && aArgs.Style != null)
                {
                    // Custom variables keep normal control text; any other category is drawn grey
                    // and italic.
                    aArgs.Style.TextColor = (lCallVariable.CategoryType == CategoryType.Custom ? SystemColors.ControlText : SystemColors.GrayText);
                    aArgs.Style.Font.Italic = !(lCallVariable.CategoryType == CategoryType.Custom);
                }
            }
        }

        /// <summary>
        /// Gets findcolumn sort infoquiered to attach the sort
        /// </summary>
        /// <returns>collection of orderby info</returns>
        private IEnumerable<OrderByInfo> GetColumnSortInfo()
        {
            // If the data source is not an IEntityCollection, no sort info is returned and the
            // query stays unordered.
            var lCollection = DataSourceContainer.DataSource as IEntityCollection;
            if (lCollection != null)
            {
                // The sorted columns are copied now, but the Select body runs only when the result
                // is enumerated, so the profile check below throws at query time.
                return  this.groupingFilteredList.Grid.TableDescriptor.SortedColumns.ToArray().Select(aColumn => 
                    {
                        var lAllInfos = lCollection.GetAllChildPropertyInfos();
                        // The DisplayName column sorts by the Name property.
                        string lName = aColumn.Name == "DisplayName" ? "Name" : aColumn.Name;
            
                        if (!lAllInfos.ContainsKey(lName))
                        {
                            // A sorted column without profile metadata stops the query with a
                            // ProfileMismatchException.
                            throw new CustomException.ProfileMismatchException(string.Format("There is no metadata for property {0} found in the profile", lName));
                        }

                        var lPropertyInfo = lAllInfos[lName];

                        //if the property exists in a nested element (name appears to come from profile more than the business object) 
                        //then we should attempt to sort on it's name as well
                        if (lName.EndsWith("RefId"))
                        {
                            // A reference id column sorts by its matching name property when one
                            // exists; for example "QueueRefId" becomes "QueueName", and if no such
                            // key exists the id itself is used.
                            string lNameKey = lName.Substring(0, lName.Length - "RefId".Length) + "Name";
                            if (lAllInfos.ContainsKey(lNameKey))
                            {
                                lPropertyInfo = lAllInfos[lNameKey];
                            }
                        }

                        return new OrderByInfo(lPropertyInfo, aColumn.SortDirection); 
                    });
            }
            else
            {
                return new List<OrderByInfo>();
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="T:System.ComponentModel.Component" />.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, before the base cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while resources, header colours and text, and grid options are
        /// applied, then resumed without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallVariableCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowFilterDropDown = true;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "CallVariableCategoryPage";
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
