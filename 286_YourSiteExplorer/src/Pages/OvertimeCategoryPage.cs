namespace YourSiteExplorer.Pages
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Grid.Grouping;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using Properties = YourSiteExplorer.Properties;
    using Rp = jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.CustomControls.CellModel;
    using jaltaRen.Configuration.BusinessObjects.CCS;
    using YourSiteExplorer.Controls;
    using System.Text;
    using jaltaRen.Configuration.BusinessObjects;
    using YourSiteExplorer.Dialogs;

    /// <summary>
    /// Allows set up overtime profile.
    /// </summary>
    public class OvertimeCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the OvertimeCategoryPage class.
        /// </summary>
        public OvertimeCategoryPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the category page ID.
        /// </summary>
        public override Guid ID
        {
            get { return ObjectModel.App.OvertimeCategoryIdentifier; }
        }

        #region Public Methods

        /// <summary>
        /// Loads the state of the control.
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;
            // A fresh collection is created on every load, so earlier rows are not carried into
            // the new state before the base loads it.
            this.m_collection = new OvertimeCollection();

            // Load the standard entity types.
            base.LoadState();
        }

        /// <summary>
        /// Resets the state of the control.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // The collection is replaced after the base reset, leaving the page with an empty set
            // for its next load.
            this.m_collection = new OvertimeCollection();
        }

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Performs custom grid initialization.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Configure grid display options.
            this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            // Records are added only through AddRowToGrid, so the grid shows no built-in add-new
            // row above or below the details.
            this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
            this.groupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
            this.groupingFilteredList.Grid.AutoPopulateRelations = false;
            this.groupingFilteredList.Grid.BindToCurrencyManager = false;
            // Sorting is applied on insert and remove, so a newly added overtime record moves
            // straight into its sorted position.
            this.groupingFilteredList.Grid.SortPositionChangedBehavior = Syncfusion.Windows.Forms.Grid.Grouping.GridListChangedInsertRemoveBehavior.SortOnInsertRemove;
            this.groupingFilteredList.ShowCheckBoxesForEachRecord = false;

            // Show search toolbar and group by toolbar.
            this.groupingFilteredList.ShowSearchToolBar = true;
            this.groupingFilteredList.ShowGroupByToolBar = true;

            // Set the table name.
            this.groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.Overtime;

            // Columns must be loaded before the grouping and filter setup below, because those
            // look up columns by name in the table descriptor.
            this.LoadColumns();

            // Configure grouping correctly.
            this.groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(this.groupingFilteredList.Grid.TableDescriptor.Columns[Overtime.Properties.Name.Name]);
            // Name and color cannot be grouped on; name is still the one column the search filter
            // uses.
            this.groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(this.groupingFilteredList.Grid.TableDescriptor.Columns[Overtime.Properties.Color.Name]);

            // Configure which grid column descriptors will allow filtering.
            this.groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(this.groupingFilteredList.Grid.TableDescriptor.Columns[Overtime.Properties.Name.Name]);
        }

        /// <summary>
        /// Performs (re)initialization of the grid's custom cell models.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // The cell models are registered once; a repeat initialization skips this block, since
            // adding an existing key again would fail.
            if (!this.groupingFilteredList.Grid.TableModel.CellModels.ContainsKey("ColorControl"))
            {
                // Create any new cell models needed for the grid.
                this.groupingFilteredList.Grid.TableModel.CellModels.Add("ColorControl", new ColorCellModel(this.groupingFilteredList.Grid.TableModel));
                this.groupingFilteredList.Grid.TableModel.CellModels.Add("LongTimeSpanControl", new LongTimespanCellModel(this.groupingFilteredList.Grid.TableModel));
                this.groupingFilteredList.Grid.TableModel.CellModels.Add("DateTimeControl", new DateTimeCellModel(this.groupingFilteredList.Grid.TableModel));

                // Holiday cells get a lookup browse button listing holidays by name, with values
                // fetched on demand from the lookup manager.
                AddLookupBrowseButtonCell(
                    Holiday.Properties.ID.Name,
                    "HolidayLookupControl",
                    new LookupBrowseButtonCellModel<HolidayCollection, Holiday>(this.groupingFilteredList.Grid.TableModel, () => LookupManagerEx.GetLookupValueList<HolidayCollection>(), Holiday.Properties.ID.Name),
                    new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectHolidayTitle, new string[] { Holiday.Properties.Name.Name }));
            }
        }

        /// <summary>
        /// Sets the grid depending on which display mode we are in.
        /// </summary>
        /// <param name="displayLayout">The display mode to put the grid into.</param>
        public override void SetGridToMode(DisplayLayout displayLayout)
        {
            // Removing the handler before adding it keeps exactly one double-click subscription
            // however often the mode changes.
            this.groupingFilteredList.Grid.TableControl.CellDoubleClick -= this.OnRecordDoubleClicked;
            this.groupingFilteredList.Grid.TableControl.CellDoubleClick += this.OnRecordDoubleClicked;

            // In the extended layout the F4 key handler is removed; the other layouts attach it.
            // Like the double-click handler it is removed first, so repeated non-extended
            // calls attach it only once.
            if (displayLayout == DisplayLayout.Extended)
            {
                // Make sure that we stop editing a cell if F4 key is pressed.
                this.groupingFilteredList.Grid.TableControlKeyPress -= this.Grid_TableControlKeyPress;
            }
            else
            {
                // Make sure that we stop editing a cell if F4 key is pressed.
                this.groupingFilteredList.Grid.TableControlKeyPress -= this.Grid_TableControlKeyPress;
                this.groupingFilteredList.Grid.TableControlKeyPress += this.Grid_TableControlKeyPress;
            }

            this.SetColumnAppearance();
        }

        /// <summary>
        /// Adds a new row to the grid.
        /// </summary>
        /// <param name="pos">The position to add the row in the grid.</param>
        protected override void AddRowToGrid(int pos)
        {
            // A new profile starts as time-worked triggered at 1.5 times pay after 8 daily hours,
            // with every other trigger off.
            Overtime overtime = Entity<Overtime>.New();
            overtime.Name = string.Empty;
            overtime.RateMultiplier = 1.5f;
            overtime.Color = Color.Purple.ToArgb();
            overtime.IsTimeWorkedTriggered = true;
            overtime.DailyTimeWorked = TimeSpan.FromHours(8);
            // TimeSpan.MinValue marks an unset weekly threshold; group captions show it as blank.
            overtime.WeeklyTimeWorked = TimeSpan.MinValue;
            overtime.IsDayOfWeekTriggered = false;
            overtime.IsDayOfYearTriggered = false;
            overtime.IsHolidayTriggered = false;

            this.DataSourceContainer.DataSource.Add(overtime);

            // The entity is added to the data source before the base call, so the base works with
            // a list that already holds it.
            base.AddRowToGrid(pos);
        }

        /// <summary>
        /// Performs action when data source is changed.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">An object that contains event data.</param>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            // A holiday change makes cached group captions stale, since they show holiday names;
            // the whole cache is cleared and rebuilt as cells are drawn.
            if (e.ListChangedArgs != null && e.ListChangedArgs.PropertyDescriptor != null && e.ListChangedArgs.PropertyDescriptor.Name.Equals("HolidayID"))
            {
                // Need to update the group captions.
                this.m_cachedGroupCaptions.Clear();
            }
        }

        /// <summary>
        /// Styles the record cells.
        /// </summary>
        /// <param name="e">An object that contains event data.</param>
        [CLSCompliant(false)]
        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);

            // Process only GroupCaption cell types.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.GroupCaptionCell && e.TableCellIdentity.GroupedColumn != null)
            {
                // Set the group caption text for holiday, time worked and day of year columns.
                if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("HolidayID") ||
                    e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("DailyTimeWorked") ||
                    e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("WeeklyTimeWorked") ||
                    e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("DayOfYear"))
                {
                    // Only these four grouped columns get custom captions; other groups keep the
                    // text set by the base handler.
                    this.SetStyleText(e);
                }
            }
        }

        private void SetStyleText(GridTableCellStyleInfoEventArgs e)
        {
            var captionSection = e.TableCellIdentity.DisplayElement as GridCaptionSection;
            // The cache key joins the grouped column with the group's ids, for example
            // "HolidayID:" followed by those ids, so equal values under different columns do not
            // collide.
            string key = string.Format("{0}:{1}", e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName, captionSection.ParentGroup.UniqueGroupIdsToString());
            string text = string.Empty;

            // If we have already cached the text we need to display, get it from the cache.
            if (this.m_cachedGroupCaptions.TryGetValue(key, out text))
            {
                e.Style.Text = text;
            }
            else
            {
                string groupCategoryData = string.Empty;

                if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("HolidayID"))
                {
                    Guid id = (Guid)captionSection.ParentGroup.GetFirstRecord().GetValue(e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName);
                    // The first record's holiday id names the whole group; an id absent from the
                    // lookup would fail here.
                    groupCategoryData = LookUpManager.HolidaysWithBlank[id].Name;
                }
                else if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("DailyTimeWorked") ||
                    e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("WeeklyTimeWorked"))
                {
                    // Hours are total hours, not the hour part, so 30 hours 5 minutes shows as
                    // "30:05" and not "6:05".
                    groupCategoryData = ((TimeSpan)captionSection.ParentGroup.Category == TimeSpan.MinValue) ? string.Empty :
                        string.Format("{0}:{1}", Math.Truncate(((TimeSpan)captionSection.ParentGroup.Category).TotalHours).ToString(), ((TimeSpan)captionSection.ParentGroup.Category).Minutes.ToString("00"));
                }
                else if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("DayOfYear"))
                {
                    // DateTime.MinValue marks an unset day of year and is shown blank.
                    groupCategoryData = ((DateTime)captionSection.ParentGroup.Category == DateTime.MinValue) ? string.Empty : ((DateTime)captionSection.ParentGroup.Category).Date.ToShortDateString();
                }

                // The caption reads header, value, then a count with the singular word for exactly
                // one child, for example "Holiday: New Year - 3 Items".
                e.Style.Text = string.Format("{0}: {1} - {2} {3}", e.TableCellIdentity.Table.TableDescriptor.Columns[e.TableCellIdentity.GroupedColumn.Name].HeaderText, groupCategoryData, captionSection.ParentGroup.GetChildCount(), captionSection.ParentGroup.GetChildCount() == 1 ? Properties.Resources.Item : Properties.Resources.Items);

                // Add the group to the cache so we don't have to calculate it more than once.
                this.m_cachedGroupCaptions.Add(key, e.Style.Text);
            }

            // Marking the event handled stops later handlers from overwriting the caption text.
            e.Handled = true;
        }

        /// <summary>
        /// Loads the grid with new values whenever it is activated.
        /// </summary>
        public override void PageLoad()
        {
            base.PageLoad();

            // Hidden after the base page load, which would otherwise leave its own setting for the
            // import button.
            this.groupingFilteredList.ShowImportButton = false;
        }

        #endregion

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        /// <param name="disposing">Value indicating whether to dispose managed and unmanaged resources,
        /// or unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OvertimeCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.FormMainHeader;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            // 
            // m_panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // OvertimeCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "OvertimeCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
    }
}
