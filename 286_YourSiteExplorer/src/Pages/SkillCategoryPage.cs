/*
 * Sets up the Syncfusion grouping grid that lists skills. InitializeGrid sets the grid options,
 * registers custom cell models and marks the Name column as filterable but not groupable.
 * ChangeLayout inserts that column through setColumnVisibility, whose overloads all funnel into
 * the six-argument version. LoadState and ResetState give the page a new empty SkillCollection,
 * and AddRowToGrid puts a blank Skill into the shared data source before the base adds the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using YourSiteExplorer.ObjectModel.Types;
using DataSourcesLayer = jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class SkillCategoryPage : CategoryPageBase
    {
        #region INITIALIZE
        public SkillCategoryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called from the split layout page on every layout change, so it must be repeatable; the
        /// Contains check in setColumnVisibility stops the Name column from being inserted twice.
        /// </summary>
        public void ChangeLayout(DisplayLayout displayLayout)
        {
            // columnIndex++ passes 0 and then advances, so Name lands at position 0 and a next
            // column would take 1.
            int columnIndex = 0;
            setColumnVisibility(DataSourcesLayer.CCS.Skill.Properties.Name.FieldName, DataSourcesLayer.CCS.Skill.Properties.Name.FieldName,
                                Resources.Name, columnIndex++, true);

            int lastIndex = groupingFilteredList.Grid.TableModel.ColCount - 2;

            groupingFilteredList.Grid.TableModel.ColWidths.SetSize(1, 300);
        }
        
        /// <summary>
        /// The shorter overloads fill in defaults: the column name defaults to the field name, and
        /// the cell type to an empty string.
        /// </summary>
        private void setColumnVisibility(string fieldName, string displayName, int columnIndex,
                                         bool isVisible)
        {
            setColumnVisibility(fieldName, fieldName, displayName, columnIndex, string.Empty, isVisible);
        }

        private void setColumnVisibility(string fieldName, string displayName, int columnIndex, string cellViewer,
                                         bool isVisible)
        {
            setColumnVisibility(fieldName, fieldName, displayName, columnIndex, cellViewer, isVisible);
        }

        private void setColumnVisibility(string fieldName, string columnName, string displayName, int columnIndex,
                                         bool isVisible)
        {
            setColumnVisibility(fieldName, columnName, displayName, columnIndex, string.Empty, isVisible);
        }

        /// <summary>
        /// Showing a column is idempotent: a column already present under columnName is left as it
        /// is, header text and cell type included. Hiding looks the column up and removes it by
        /// fieldName, and hiding a column that is absent does nothing.
        /// </summary>
        private void setColumnVisibility(string fieldName, string columnName, string displayName, int columnIndex,
                                         string cellViewer, bool isVisible)
        {
            if (isVisible && !groupingFilteredList.Grid.TableDescriptor.Columns.Contains(columnName))
            {
                GridColumnDescriptor descriptor = new GridColumnDescriptor();
                descriptor.MappingName = fieldName;
                descriptor.Name = columnName;
                descriptor.HeaderText = displayName;
                descriptor.Width = -1;
                groupingFilteredList.Grid.TableDescriptor.Columns.Insert(columnIndex, descriptor);

                // A null or empty value keeps the default cell type; any other value names a cell
                // model, such as those registered in InitializeGrid.
                if (cellViewer != null && cellViewer != string.Empty)
                {
                    descriptor.Appearance.AnyRecordFieldCell.CellType = cellViewer;
                }
            }
            else if (!isVisible && groupingFilteredList.Grid.TableDescriptor.Columns.Contains(fieldName))
            {
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove(fieldName);
            }
        }

        #endregion
        #region STATE
        public override Guid ID
        {
            get { return ObjectModel.App.SkillCategoryIdentifier; }
        }

        /// <summary>
        /// The fresh collection is assigned before base.LoadState, so the base load runs after it
        /// is in place.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = new DataSourcesLayer.CCS.SkillCollection();
            
            base.LoadState();
        }
        
        /// <summary>
        /// The base reset runs first, and the page then ends with an empty collection.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            m_collection = new DataSourcesLayer.CCS.SkillCollection();
        }

        #endregion
        #region CONFIGURATION
        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;

            groupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
            groupingFilteredList.Grid.AutoPopulateRelations = false;
            groupingFilteredList.Grid.BindToCurrencyManager = false;
            groupingFilteredList.Grid.SortPositionChangedBehavior = default(GridListChangedInsertRemoveBehavior);

            groupingFilteredList.ShowCheckBoxesForEachRecord = false;

            groupingFilteredList.ShowSearchToolBar = true;
            groupingFilteredList.ShowGroupByToolBar = true;

            groupingFilteredList.Grid.TableDescriptor.Name = Resources.Overtime;

            // Only ColorControl is checked because the three models are registered together; a
            // repeated InitializeGrid call skips all three Adds.
            if (!groupingFilteredList.Grid.TableModel.CellModels.ContainsKey("ColorControl"))
            {
                groupingFilteredList.Grid.TableModel.CellModels.Add("ColorControl", new ColorCellModel(groupingFilteredList.Grid.TableModel));
                groupingFilteredList.Grid.TableModel.CellModels.Add("LongTimeSpanControl", new LongTimespanCellModel(groupingFilteredList.Grid.TableModel));
                groupingFilteredList.Grid.TableModel.CellModels.Add("DateTimeControl", new DateTimeCellModel(groupingFilteredList.Grid.TableModel));
            }
            // LoadColumns must run first, because the lines below fetch the Name column descriptor
            // by name from the table descriptor.
            LoadColumns();
            groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(groupingFilteredList.Grid.TableDescriptor.Columns[DataSourcesLayer.CCS.Skill.Properties.Name.Name]);

            groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(groupingFilteredList.Grid.TableDescriptor.Columns[DataSourcesLayer.CCS.Skill.Properties.Name.Name]);
        }
        
        /// <summary>
        /// Each handler is removed before it is added, so repeated calls leave at most one
        /// subscription. Extended layout drops the key-press handler, and double-click stays wired
        /// in every layout.
        /// </summary>
        public override void SetGridToMode(DisplayLayout displayLayout)
        {
            groupingFilteredList.Grid.TableControl.CellDoubleClick -= new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(OnRecordDoubleClicked);
            groupingFilteredList.Grid.TableControl.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(OnRecordDoubleClicked);
            if (displayLayout == DisplayLayout.Extended)
            {
                groupingFilteredList.Grid.TableControlKeyPress -= Grid_TableControlKeyPress;
            }
            else
            {
                groupingFilteredList.Grid.TableControlKeyPress -= Grid_TableControlKeyPress;
                groupingFilteredList.Grid.TableControlKeyPress += Grid_TableControlKeyPress;
            }

            SetColumnAppearance();
        }
        
        /// <summary>
        /// The blank Skill is added to DataSourceContainer before base.AddRowToGrid(pos) runs, so
        /// the new row has a record behind it.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            DataSourcesLayer.CCS.Skill overtime = DataSourcesLayer.CCS.Skill.New();
            overtime.Name = String.Empty;
            DataSourceContainer.DataSource.Add(overtime);
            base.AddRowToGrid(pos);
        }
        #endregion
        #region EVENTS

        /// <summary>
        /// The import button is hidden only after base.PageLoad has run.
        /// </summary>
        public override void PageLoad()
        {
            base.PageLoad();
            groupingFilteredList.ShowImportButton = false;
        }

        #endregion
    }
}
