/*
 * Hosts an Xceed grid in a user control for editing one AlarmItemCollection, with Add and Delete
 * buttons beside it. Callers set DataSource and ColumnDefinitions, and each setter reapplies the
 * column formatting. They also set a CreateAlarmItemHandler, which the Add button uses to build
 * new items. What Add does depends on the first item's type: a threshold item's range is split at
 * a value the user picks, a value item is copied, and an enum item takes the first enum value not
 * yet in use. Deleting a threshold row merges its range into a neighbouring row, and selection,
 * detail-grid and enum-choice changes are re-raised through this control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;
using jaltaRen.Alarms;
using jaltaRen.Alarms.Common;
using jaltaRen.Common;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Client;


namespace jaltaRen.Alarms.Client
{
    /// <summary>
    /// A user control grid, designed with the ability for user configuration through its public interface
    /// </summary>
    public class ThresholdsGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Shared by every instance; InitializeComponent reads layout and styles from it, and the
        /// Delete handler reads its warning texts from it.
        /// </summary>
        private static readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(ThresholdsGrid));

        /// <summary>This event is fired when the user selects an enum type from the editor combobox.</summary>
        public event System.EventHandler<EnableEventArgs> EnumSelectionChanged;

        #region Private Fields
        /// <summary>The array of column definitions for the group.</summary>
        private ColumnInfo[] m_columns;

        /// <summary>
        /// The AlarmItem collection factory for this dataset.
        /// </summary>
        private CreateAlarmItemHandler m_createAlarmItemDelegate;

        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// The hosted grid; most public members below forward to it unchanged.
        /// </summary>
        private Xceed.Grid.GridControl innerGrid;
        /// <summary>
        /// Exposed read-only through AddButton and DeleteButton so hosts can adjust them; the click
        /// handlers here also switch their Enabled state as items are added or removed.
        /// </summary>
        private System.Windows.Forms.Button AddThresholdButton;
        private System.Windows.Forms.Button DeleteThresholdButton;
        #endregion

        #region Public Properties

        /// <summary>
        /// Setting this calls formatColumns right away, so definitions only reach columns the grid
        /// already has; setting DataSource afterwards applies them again.
        /// </summary>
        public ColumnInfo[] ColumnDefinitions
        {
            get { return m_columns; }
            set {
                m_columns = value;
                formatColumns();
            }
        }

        /// <summary>
        /// The add button to allow for adding elements to the group.
        /// </summary>
        public System.Windows.Forms.Button AddButton
        {
            get {return AddThresholdButton;}
        }

        /// <summary>
        /// The delete button to allow for deleting elements from the group.
        /// </summary>
        public System.Windows.Forms.Button DeleteButton
        {
            get {return DeleteThresholdButton;}
        }

        /// <summary>
        /// Gets the create item handler.
        /// </summary>
        /// <value>The create item handler.</value>
        public CreateAlarmItemHandler CreateAlarmItemHandler
        {
            get { return m_createAlarmItemDelegate; }
            set { m_createAlarmItemDelegate = value; }
        }
        #endregion

        #region Grid Property Delegation
        /// <summary>
        /// The getter returns null when the grid is bound to anything other than an
        /// AlarmItemCollection, because of the 'as' cast.
        /// </summary>
        public AlarmItemCollection DataSource
        {
            get { return innerGrid.DataSource as AlarmItemCollection; }
            set {
                innerGrid.DataSource = value;
                formatColumns();
            }
        }

        public Xceed.Grid.Column CurrentColumn
        {
            get { return innerGrid.CurrentColumn; }
            set { innerGrid.CurrentColumn = value; }
        }

        public Xceed.Grid.Row CurrentRow
        {
            get { return innerGrid.CurrentRow; }
            set { innerGrid.CurrentRow = value; }
        }

        public Xceed.Grid.Collections.DataRowList DataRows
        {
            get { return innerGrid.DataRows; }
        }

        public Xceed.Grid.Collections.SelectedRowList SelectedRows
        {
            get { return innerGrid.SelectedRows; }
        }

        public Xceed.Grid.Collections.DetailGridList DetailGridTemplates
        {
            get { return innerGrid.DetailGridTemplates; }
        }

        public Xceed.Grid.Collections.ColumnList Columns
        {
            get { return innerGrid.Columns; }
        }

        public Xceed.Grid.Collections.GroupList GroupTemplates
        {
            get { return innerGrid.GroupTemplates; }
        }

        /// <summary>
        /// BeginInit and EndInit forward to the grid's own ISupportInitialize pair, so callers can
        /// batch changes to it.
        /// </summary>
        public void BeginInit()
        {
            innerGrid.BeginInit(); 
        }

        public void EndInit()
        {
            innerGrid.EndInit();
        }

        public void UpdateDetailGrids()
        {
            innerGrid.UpdateDetailGrids();
        }

        public void UpdateGrouping()
        {
            innerGrid.UpdateGrouping();
        }

        /// <summary>
        /// Adds a group template for the column only if none already groups by that name, so
        /// repeated calls leave a single group; each new group gets a GroupManagerRow as its
        /// header.
        /// </summary>
        public void CreateGroup(string columnName)
        {
            bool foundGroup = false;
            foreach (Group groups in innerGrid.GroupTemplates)
            {
                if (groups.GroupBy.Equals(columnName))
                {
                    foundGroup = true;
                    break;
                }
            }

            if (!foundGroup)
            {
                GroupManagerRow managerRow = new GroupManagerRow();

                Group group = new Group();
                group.GroupBy = columnName;
                group.HeaderRows.Add(managerRow);

                innerGrid.GroupTemplates.Add(group);
            }
        }

        /// <summary>
        /// Removes only the first group template whose GroupBy matches; an unknown name changes
        /// nothing.
        /// </summary>
        public void RemoveGroup(string columnName)
        {
            foreach (Group groups in innerGrid.GroupTemplates)
            {
                if (groups.GroupBy.Equals(columnName))
                {
                    innerGrid.GroupTemplates.Remove(groups);
                    // Leaves the loop right after the removal, so the enumeration does not
                    // continue over the collection it just changed.
                    break;
                }
            }
        }
        #endregion

        #region Public Events
        public event InitializingDetailGridEventHandler InitializingDetailGrid;

        public event System.EventHandler SelectedRowsChanged;

        #endregion

        public ThresholdsGrid()
        {
            try
            {
                // The key is assigned before InitializeComponent creates the grid.
                Licenser.LicenseKey = 
                                @"XCEED-GRID-LICENSE-KEY";

                InitializeComponent(); 

                // Forwards the grid's detail-grid setup to this control's InitializingDetailGrid
                // event.
                innerGrid.InitializingDetailGrid +=new InitializingDetailGridEventHandler(innerGrid_InitializingDetailGrid);
                
                // This subscribes to a static event, so every enum editor selection anywhere
                // raises this grid's check. It is unsubscribed when this control is disposed.
                jaltaRen.WinForms.Monitors.EnumAlarmItem.SelectionChanged += new System.EventHandler<EnumAlarmItemEventArgs>(newItem_SelectionChanged);
                // A new delegate for the same method and instance compares equal to the one added
                // above, so this unsubscribe removes it and the static event stops holding this
                // control.
                this.Disposed += delegate
                {
                    jaltaRen.WinForms.Monitors.EnumAlarmItem.SelectionChanged -= new System.EventHandler<EnumAlarmItemEventArgs>(newItem_SelectionChanged);
                };

            }

            catch(System.Exception ex)
            {
                // Any failure during construction is shown to the user with its stack trace rather
                // than thrown, so the control can exist without being fully initialized.
                System.Windows.Forms.MessageBox.Show("ThresholdsGrid " + ex.Message + ex.StackTrace);
            }

        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent() {
            this.innerGrid = new Xceed.Grid.GridControl();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.AddThresholdButton = new System.Windows.Forms.Button();
            this.DeleteThresholdButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.innerGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // innerGrid
            // 
            resources.ApplyResources(this.innerGrid, "innerGrid");
            this.innerGrid.DataRowTemplate = this.dataRowTemplate1;
            this.innerGrid.ErrorVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage2")));
            this.innerGrid.ErrorVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment2")));
            this.innerGrid.ErrorVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle2")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.ErrorVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font2")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.ErrorVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment2")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.ErrorVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment2")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("innerGrid.FixedColumnSplitter.BackgroundImage")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("innerGrid.FixedColumnSplitter.BackgroundImageAlignment")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("innerGrid.FixedColumnSplitter.BackgroundImageStyle")));
            ((Xceed.Grid.GridElement)(this.innerGrid.FixedColumnSplitter)).Font = ((System.Drawing.Font)(resources.GetObject("innerGrid.FixedColumnSplitter.Font")));
            ((Xceed.Grid.GridElement)(this.innerGrid.FixedColumnSplitter)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("innerGrid.FixedColumnSplitter.HorizontalAlignment")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage3")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment3")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle3")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font3")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment3")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.FixedColumnSplitter)).HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment3")));
            ((Xceed.Grid.GridElement)(this.innerGrid.FixedColumnSplitter)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("innerGrid.FixedColumnSplitter.VerticalAlignment")));
            this.innerGrid.FixedColumnSplitter.Width = ((int)(resources.GetObject("innerGrid.FixedColumnSplitter.Width")));
            this.innerGrid.FixedHeaderRows.Add(this.groupByRow1);
            this.innerGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.innerGrid.InactiveSelectionVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage8")));
            this.innerGrid.InactiveSelectionVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment8")));
            this.innerGrid.InactiveSelectionVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle8")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.InactiveSelectionVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font8")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.InactiveSelectionVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment8")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.InactiveSelectionVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment8")));
            this.innerGrid.Name = "innerGrid";
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("innerGrid.RowSelectorPane.BackgroundImage")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("innerGrid.RowSelectorPane.BackgroundImageAlignment")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("innerGrid.RowSelectorPane.BackgroundImageStyle")));
            this.innerGrid.RowSelectorPane.CurrentImageIndex = ((int)(resources.GetObject("innerGrid.RowSelectorPane.CurrentImageIndex")));
            this.innerGrid.RowSelectorPane.DefaultImageIndex = ((int)(resources.GetObject("innerGrid.RowSelectorPane.DefaultImageIndex")));
            this.innerGrid.RowSelectorPane.EditImageIndex = ((int)(resources.GetObject("innerGrid.RowSelectorPane.EditImageIndex")));
            this.innerGrid.RowSelectorPane.ErrorImageIndex = ((int)(resources.GetObject("innerGrid.RowSelectorPane.ErrorImageIndex")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage9")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment9")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle9")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font9")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment9")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.RowSelectorPane)).HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment9")));
            this.innerGrid.RowSelectorPane.InsertImageIndex = ((int)(resources.GetObject("innerGrid.RowSelectorPane.InsertImageIndex")));
            this.innerGrid.RowSelectorPane.SelectedImageIndex = ((int)(resources.GetObject("innerGrid.RowSelectorPane.SelectedImageIndex")));
            ((Xceed.Grid.GroupMargin)(this.innerGrid.RowSelectorPane)).Width = ((int)(resources.GetObject("innerGrid.RowSelectorPane.Width")));
            this.innerGrid.SelectionVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage10")));
            this.innerGrid.SelectionVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment10")));
            this.innerGrid.SelectionVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle10")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.SelectionVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font10")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.SelectionVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment10")));
            ((Xceed.Grid.GridElementStyle)(this.innerGrid.SelectionVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment10")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("innerGrid.SideMargin.BackgroundImage")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("innerGrid.SideMargin.BackgroundImageAlignment")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("innerGrid.SideMargin.BackgroundImageStyle")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage11")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment11")));
            ((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle11")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font11")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment11")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.innerGrid.SideMargin)).HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment11")));
            this.innerGrid.SideMargin.Width = ((int)(resources.GetObject("innerGrid.SideMargin.Width")));
            this.innerGrid.SingleClickEdit = true;
            this.innerGrid.SelectedRowsChanged += new System.EventHandler(this.innerGrid_SelectedRowsChanged);
            this.innerGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // dataRowTemplate1
            // 
            resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
            this.dataRowTemplate1.CanBeSelected = true;
            this.dataRowTemplate1.HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage")));
            this.dataRowTemplate1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment")));
            this.dataRowTemplate1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle")));
            ((Xceed.Grid.GridElementStyle)(this.dataRowTemplate1.HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            ((Xceed.Grid.GridElementStyle)(this.dataRowTemplate1.HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment")));
            ((Xceed.Grid.GridElementStyle)(this.dataRowTemplate1.HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment")));
            this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
            this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
            ((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImage")));
            ((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageAlignment")));
            ((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageStyle")));
            this.dataRowTemplate1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.CurrentImageIndex")));
            this.dataRowTemplate1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.DefaultImageIndex")));
            this.dataRowTemplate1.RowSelector.EditImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.EditImageIndex")));
            this.dataRowTemplate1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.ErrorImageIndex")));
            ((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage1")));
            ((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment1")));
            ((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle1")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment1")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.dataRowTemplate1.RowSelector)).HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment1")));
            this.dataRowTemplate1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.InsertImageIndex")));
            this.dataRowTemplate1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.SelectedImageIndex")));
            // 
            // groupByRow1
            // 
            resources.ApplyResources(this.groupByRow1, "groupByRow1");
            this.groupByRow1.HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage4")));
            this.groupByRow1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment4")));
            this.groupByRow1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle4")));
            ((Xceed.Grid.GridElementStyle)(this.groupByRow1.HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font4")));
            ((Xceed.Grid.GridElementStyle)(this.groupByRow1.HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment4")));
            ((Xceed.Grid.GridElementStyle)(this.groupByRow1.HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment4")));
            this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
            this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
            ((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupByRow1.RowSelector.BackgroundImage")));
            ((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageAlignment")));
            ((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageStyle")));
            this.groupByRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.CurrentImageIndex")));
            this.groupByRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.DefaultImageIndex")));
            this.groupByRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.EditImageIndex")));
            this.groupByRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.ErrorImageIndex")));
            ((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage5")));
            ((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment5")));
            ((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle5")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font5")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment5")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.groupByRow1.RowSelector)).HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment5")));
            this.groupByRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.InsertImageIndex")));
            this.groupByRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.SelectedImageIndex")));
            ((Xceed.Grid.GridElement)(this.groupByRow1)).Visible = false;
            // 
            // columnManagerRow1
            // 
            resources.ApplyResources(this.columnManagerRow1, "columnManagerRow1");
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AllowSort = false;
            this.columnManagerRow1.HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage6")));
            this.columnManagerRow1.HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment6")));
            this.columnManagerRow1.HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle6")));
            ((Xceed.Grid.GridElementStyle)(this.columnManagerRow1.HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font6")));
            ((Xceed.Grid.GridElementStyle)(this.columnManagerRow1.HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment6")));
            ((Xceed.Grid.GridElementStyle)(this.columnManagerRow1.HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment6")));
            this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
            this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
            ((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImage")));
            ((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageAlignment")));
            ((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageStyle")));
            this.columnManagerRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.CurrentImageIndex")));
            this.columnManagerRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.DefaultImageIndex")));
            this.columnManagerRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.EditImageIndex")));
            this.columnManagerRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.ErrorImageIndex")));
            ((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).HotVisualStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage7")));
            ((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).HotVisualStyle.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.BackgroundImageAlignment7")));
            ((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).HotVisualStyle.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("resource.BackgroundImageStyle7")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).HotVisualStyle)).Font = ((System.Drawing.Font)(resources.GetObject("resource.Font7")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).HotVisualStyle)).HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("resource.HorizontalAlignment7")));
            ((Xceed.Grid.GridElementStyle)(((Xceed.Grid.VisualGridElement)(this.columnManagerRow1.RowSelector)).HotVisualStyle)).VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("resource.VerticalAlignment7")));
            this.columnManagerRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.InsertImageIndex")));
            this.columnManagerRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.SelectedImageIndex")));
            // 
            // AddThresholdButton
            // 
            resources.ApplyResources(this.AddThresholdButton, "AddThresholdButton");
            this.AddThresholdButton.AutoEllipsis = true;
            this.AddThresholdButton.Name = "AddThresholdButton";
            this.AddThresholdButton.Click += new System.EventHandler(this.AddThresholdButton_Click);
            // 
            // DeleteThresholdButton
            // 
            resources.ApplyResources(this.DeleteThresholdButton, "DeleteThresholdButton");
            this.DeleteThresholdButton.Name = "DeleteThresholdButton";
            this.DeleteThresholdButton.Click += new System.EventHandler(this.DeleteThresholdButton_Click);
            // 
            // ThresholdsGrid
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.DeleteThresholdButton);
            this.Controls.Add(this.AddThresholdButton);
            this.Controls.Add(this.innerGrid);
            this.Name = "ThresholdsGrid";
            ((System.ComponentModel.ISupportInitialize)(this.innerGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        #region Private Member Functions
        /// <summary>
        /// Allows for dynamic definition of grid columns.
        /// </summary>
        private void formatColumns()
        {
            // Does nothing when no definitions are set. Definitions with a null FieldName, or
            // naming a column the grid lacks, are skipped without error.
            if (m_columns != null)
            {
                foreach (ColumnInfo columnDefn in m_columns)
                {
                    if (columnDefn.FieldName != null)
                    {
                        // Columns are matched by field name, so a definition only takes effect
                        // once the bound data has produced a column with that name.
                        Xceed.Grid.Column column = innerGrid.Columns[columnDefn.FieldName];

                        if (column != null)
                        {
                            // define title, visibility for specific column
                            column.Title = columnDefn.ColumnTitle;
                            column.Visible = columnDefn.IsVisible;
                            column.ReadOnly = columnDefn.ReadOnly;
                            column.VisibleIndex = columnDefn.VisibleIndex;
                            // define the background color for a column if needed.
                            if (columnDefn.BackColor != Color.Empty)
                            {
                                // Color.Empty counts as "no colour given", so the column keeps the
                                // grid's default back colour.
                                column.BackColor = columnDefn.BackColor;
                            }

                            // define the cell editor for a column if needed.
                            if (columnDefn.CellEditor != null)
                            {
                                column.CellEditor = columnDefn.CellEditor;
                            }

                            // define the cell viewer for a column if needed.
                            if (columnDefn.CellViewer != null)
                            {
                                column.CellViewer = columnDefn.CellViewer;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Symbol Editing Event Handlers
        /// <summary>
        /// Only acts when the grid is bound to a non-empty AlarmItemCollection, and the kind of its
        /// first item decides which of the three branches runs.
        /// </summary>
        private void AddThresholdButton_Click(object sender, EventArgs e) {

            ResourceManager rm = new ResourceManager("jaltaRen.Alarms.Client.Strings", 
                                                      this.GetType().Assembly);

            if (innerGrid.DataSource != null && innerGrid.DataSource is AlarmItemCollection)
            {
                AlarmItemCollection aic = innerGrid.DataSource as AlarmItemCollection;
                // Threshold branch: the range that contains the chosen split value is cut in two.
                // For example, an int item [0, 100] split at 40 becomes [0, 40], and a new item
                // [41, 100] is added.
                if ((aic.Count > 0) && (aic[0] is ThresholdAlarmItem))
                {
                    ThresholdAlarmItem template = (ThresholdAlarmItem)aic[0];

                    // The dialog is built for the first item's LowerBound type, so the entered
                    // split value has the same type as the bounds it is compared with.
                    AlarmSplittingPoint splittingPoint = new AlarmSplittingPoint(template.LowerBound.GetType());

                    if(DialogResult.OK == splittingPoint.ShowDialog())
                    {
                        IComparable splitValue = splittingPoint.SplitValue as IComparable;

                        ThresholdAlarmItem thresholdalarmitem = null;
                        // Without grouping, every item is searched. With grouping, only items
                        // whose PerformanceVariableName equals the key of the selected row's group
                        // are searched.
                        if(innerGrid.GroupTemplates.Count <= 0)
                            {
                                foreach (ThresholdAlarmItem taitem in aic)
                                {
                                    // Float bounds are converted to Single first, because
                                    // Single.CompareTo(object) only accepts another Single.
                                    if (splitValue.GetType() == Type.GetType("System.Single"))
                                    {
                                        taitem.UpperBound = Convert.ToSingle(taitem.UpperBound);
                                        taitem.LowerBound = Convert.ToSingle(taitem.LowerBound);

                                        // An upper bound of 0 is read as open-ended and raised to
                                        // float.MaxValue, so a split value above zero can still
                                        // fall inside that range.
                                        if (Convert.ToSingle(taitem.UpperBound) == Convert.ToSingle(0))
                                        {
                                            taitem.UpperBound = float.MaxValue;
                                        }

                                        // A range whose lower and upper bounds both equal the
                                        // split value cannot be divided; the user is told and no
                                        // item is chosen.
                                        if (splitValue.CompareTo(taitem.LowerBound) == 0 &&
                                           splitValue.CompareTo(taitem.UpperBound) == 0)
                                        {
                                            MessageBox.Show(rm.GetString("CantCreateThresholdMessage"),
                                                            rm.GetString("AlarmTitle"));
                                            break;
                                        }
                                        else if ((splitValue.CompareTo(taitem.LowerBound) >= 0 &&
                                            splitValue.CompareTo(taitem.UpperBound) < 0))
                                        {
                                            // The first range with LowerBound <= split <
                                            // UpperBound is chosen; the upper bound is exclusive,
                                            // so a split equal to it falls into the next range.
                                            thresholdalarmitem = taitem;
                                            break;
                                        }
                                        else
                                            continue;

                                    }
                                    else
                                    {
                                        if (splitValue.CompareTo(taitem.LowerBound) == 0 &&
                                           splitValue.CompareTo(taitem.UpperBound) == 0)
                                        {
                                            MessageBox.Show(Strings.CantCreateThresholdMessage,
                                                            Strings.AlarmTitle);
                                            break;
                                        }
                                        else if ((splitValue.CompareTo(taitem.LowerBound) >= 0 &&
                                                 splitValue.CompareTo(taitem.UpperBound) < 0))                                      
                                        {
                                            thresholdalarmitem = taitem;
                                            break;
                                        }
                                    }
                                }
                       

                            }
                        else
                        {
                            // In grouped mode nothing happens unless a row is selected, because
                            // the group key comes from that row.
                            if (innerGrid.SelectedRows.Count > 0)
                            {
                                Group group = (Group)innerGrid.SelectedRows[0].ParentGroup;
                                string key = (string)group.Key;

                                foreach (ThresholdAlarmItem taitem in aic)
                                {
                                    if (taitem.PerformanceVariableName.Equals(key))
                                    {
                                        if (splitValue.CompareTo(taitem.LowerBound) == 0 &&
                                            splitValue.CompareTo(taitem.UpperBound) == 0)
                                        {
                                            MessageBox.Show(Strings.CantCreateThresholdMessage,
                                                            Strings.AlarmTitle);
                                            break;
                                        }
                                        else if (splitValue.CompareTo(taitem.LowerBound) >= 0 &&
                                            splitValue.CompareTo(taitem.UpperBound) < 0)
                                        {
                                            thresholdalarmitem = taitem;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // If no range contained the split value, nothing is added and the
                        // collection stays unchanged.
                        if (thresholdalarmitem != null)
                        {
                            Alarm alarmInstance = thresholdalarmitem.Alarm;
                            // The new item gets a clone of the split item's Alarm rather than
                            // sharing the same instance.
                            Alarm newAlarmInstance = alarmInstance.Clone() as Alarm;

                            // Create pv template
                            PerformanceVariable thresholdPV = new PerformanceVariable() { VariableType = splitValue.GetType() };

                            // CreateAlarmItemHandler must have been set before Add is clicked;
                            // invoking an unset delegate throws a NullReferenceException.
                            ThresholdAlarmItem newItem = (ThresholdAlarmItem)m_createAlarmItemDelegate(
                                                                                        thresholdalarmitem.DeviceID, newAlarmInstance,
                                                                                        thresholdPV);
                            newItem.Scope = thresholdalarmitem.Scope;

                            // add newly created threshold to collection and grid
                            newItem.UpperBound = thresholdalarmitem.UpperBound;
                            // The old item is cut back so that it ends at the split value, and the
                            // new item inherits its previous upper bound.
                            thresholdalarmitem.UpperBound = splitValue;

                            // The new lower bound is one step above the split, and the step
                            // depends on the type: one second for TimeSpan and DateTime, 1 for
                            // int, and 0.01 for float, double and decimal. Other types leave
                            // LowerBound unset.
                            if (splitValue.GetType().Equals(typeof(TimeSpan)))
                            {
                                newItem.LowerBound = ((TimeSpan)splitValue).Add(new TimeSpan(0,0,0,1));
                            }
                            else if (splitValue.GetType().Equals(typeof(DateTime)))
                            {
                                newItem.LowerBound = ((DateTime)splitValue).AddSeconds(1);
                            }
                            else if (splitValue.GetType().Equals(typeof(int)))
                            {
                                newItem.LowerBound = ((int)splitValue) + 1;
                            }
                            else if (splitValue.GetType().Equals(typeof(float)))
                            {
                                newItem.LowerBound = ((float)splitValue) + 0.01f;
                            }
                            else if (splitValue.GetType().Equals(typeof(double)))
                            {
                                newItem.LowerBound = ((double)splitValue) + 0.01;
                            }
                            else if (splitValue.GetType().Equals(typeof(decimal)))
                            {
                                // Decimal(1,0,0,false,2) is 1 with scale 2, so a split at 5.00
                                // gives a new lower bound of 5.01.
                                newItem.LowerBound = ((decimal)splitValue) + new Decimal(1,0,0,false,2);
                            }

                            // Adding to the bound collection is what makes the new row appear in
                            // the grid.
                            aic.Add(newItem);
                            // Delete stays enabled only while more than one item remains.
                            DeleteButton.Enabled = (aic.Count > 1);
                        }

                    }
                }
                else if ((aic.Count > 0) && (aic[0] is ValueAlarmItem))
                {
                    // Value branch: a new item is made with the same device, scope and variable
                    // name as the first item, using a cloned Alarm.
                    ValueAlarmItem template = (ValueAlarmItem)aic[0];

                    Alarm alarmInstance = template.Alarm;
                    Alarm newAlarmInstance = alarmInstance.Clone() as Alarm;

                    // Create pv template
                    PerformanceVariable valPV = new PerformanceVariable(template.PerformanceVariableName, 
                                                                        template.PerformanceVariableName, 
                                                                        template.Value.GetType(), 
                                                                        template.Alarm, true);
                    // As in the threshold branch, this relies on CreateAlarmItemHandler being set.
                    ValueAlarmItem newItem = (ValueAlarmItem)m_createAlarmItemDelegate(template.DeviceID, 
                        newAlarmInstance, valPV);
                    newItem.Scope = template.Scope;

                    aic.Add(newItem);
                    DeleteButton.Enabled = (aic.Count > 1);
                }
                else if ((aic.Count > 0) && (aic[0] is EnumAlarmItem))
                {
                    // Enum branch: the new item takes the first enum value, in the editor's list
                    // order, that no row already uses.
                    EnumAlarmItem template = (EnumAlarmItem)aic[0];

                    Alarm alarmInstance = template.Alarm;
                    Alarm newAlarmInstance = alarmInstance.Clone() as Alarm;

                    // Create pv template
                    PerformanceVariable enumPV = new PerformanceVariable(template.PerformanceVariableName, 
                                                                         template.PerformanceVariableName, 
                                                                         template.Type.GetType(), 
                                                                         template.Alarm, true);
                    EnumAlarmItem newItem = (EnumAlarmItem)m_createAlarmItemDelegate(template.DeviceID, 
                                                                                      newAlarmInstance, 
                                                                                      enumPV);
                    newItem.Scope = template.Scope;

                    // The candidate values are the keys of the shared EnumEditor's data source,
                    // which must be a List of KeyValuePair<Enum,String>.
                    List<Enum> enums = new List<Enum>();
                    ((List<KeyValuePair<Enum,String>>)EnumAlarmItem.EnumEditor.DataSource).ForEach(delegate(
                        KeyValuePair<Enum,String> c) {enums.Add(c.Key);});

                    // For each candidate value, a match with any row resets selectedType to null
                    // and stops the inner loop; otherwise it keeps the candidate. With rows {A, B}
                    // and values [A, B, C], this picks C.
                    Enum selectedType = null;
                    foreach (Enum type in enums)
                    {
                        foreach (EnumAlarmItem itemAtRow in aic)
                        {
                            if(type.ToString() == itemAtRow.Type.ToString())
                            {
                                selectedType = null;
                                break;
                            }
                            selectedType = type;
                        }
                        if (selectedType != null)
                        {
                            newItem.Type = selectedType;
                            break;
                        }
                    }
                    // When every value is already used, the new item is dropped and nothing is
                    // added.
                    if (selectedType != null)
                    {
                        aic.Add(newItem);
                    }
                    // Add is disabled once the rows use up every enum value; for example, 3 rows
                    // and 3 values disable it.
                    AddThresholdButton.Enabled = !(aic.Count == enums.Count);
                    DeleteButton.Enabled = (aic.Count > 1);
                }
            }
        }

        /// <summary>
        /// Runs for every enum editor selection anywhere, since it listens to a static event. It
        /// only acts when this grid is bound to an AlarmItemCollection.
        /// </summary>
        void newItem_SelectionChanged(object sender, EnumAlarmItemEventArgs e)
        {
            if (innerGrid.DataSource != null && innerGrid.DataSource is AlarmItemCollection)
            {
                AlarmItemCollection aic = innerGrid.DataSource as AlarmItemCollection;

                bool alreadyAdded = false;

                // The duplicate check runs only when exactly one row is selected. With zero or
                // several rows selected, the event reports that the choice is allowed.
                if (innerGrid.SelectedRows.Count == 1)
                {
                    Xceed.Grid.DataRow thisRow = (Xceed.Grid.DataRow)innerGrid.SelectedRows[0];
                    for (int index = 0; index < innerGrid.DataRows.Count; index++)
                    {
                        Xceed.Grid.Collections.ReadOnlyDataRowList rowList = innerGrid.DataRows;
                        // Compares the chosen value, by its string form, with the Type cell of
                        // every other row; the selected row itself is skipped so that re-choosing
                        // its current value is allowed.
                        if ((rowList.IndexOf(thisRow) != index) &&
                            (((Xceed.Grid.CellRow)rowList[index]).Cells["Type"].Value.ToString()
                                 == e.Value.ToString()))
                        {
                            MessageBox.Show(Strings.CantCreateEnumAlarmMessage,
                                            Strings.AlarmTitle);
                            alreadyAdded = true;
                            break;
                        }
                    }            
                }
                // Listeners receive an EnableEventArgs that is false when another row already uses
                // the chosen value, and true otherwise.
                EventHandler<EnableEventArgs> handler = EnumSelectionChanged;
                jaltaRen.Common.EventsHelper.Fire<EnableEventArgs>(handler,
                    this,
                    new EnableEventArgs(!alreadyAdded));

            }
        }

        /// <summary>
        /// Only acts when exactly one row is selected; with none selected it shows a warning
        /// instead. For threshold rows, the deleted range is merged into a neighbour so the
        /// remaining ranges still meet.
        /// </summary>
        private void DeleteThresholdButton_Click(object sender, EventArgs e)
        {
            // Becomes the number of rows in scope, meaning the whole grid, or the selected row's
            // group when grouping is on.
            int size = -1;
            if (innerGrid.SelectedRows.Count == 1)
            {
                Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)innerGrid.SelectedRows[0];
                int thresholdIndex = 0;

                Xceed.Grid.Collections.ReadOnlyDataRowList rowList;
                // Position and neighbours are taken from the whole grid when there is no grouping,
                // and from the selected row's group when there is.
                if (innerGrid.GroupTemplates.Count <= 0)
                {
                    size = innerGrid.DataRows.Count;
                    thresholdIndex = row.Index;
                    rowList = innerGrid.DataRows;
                }
                else
                {
                    Group group = (Group)innerGrid.SelectedRows[0].ParentGroup;
                    rowList = group.GetSortedDataRows(false);
                    size = rowList.Count;
                    thresholdIndex = rowList.IndexOf(row);
                }

                // Rows without a LowerBound cell, such as value or enum items, are just removed
                // with no merging.
                if (((Xceed.Grid.CellRow)rowList[thresholdIndex]).Cells["LowerBound"] != null)
                {
                    // Deleting the first of [0,10], [11,20], [21,30] copies its lower bound 0 into
                    // the next row, giving [0,20], [21,30].
                    if (thresholdIndex == 0 && rowList.Count > 1)
                    {
                        ((Xceed.Grid.CellRow)rowList[1]).Cells["LowerBound"].Value = ((Xceed.Grid.CellRow)row).Cells["LowerBound"].Value;
                        row.Remove();
                    }
                    else if (thresholdIndex == (size - 1) && rowList.Count > 1)
                    {
                        ((Xceed.Grid.CellRow)rowList[thresholdIndex - 1]).Cells["UpperBound"].Value
                            = ((Xceed.Grid.CellRow)row).Cells["UpperBound"].Value;
                        // Before the last row is removed, the binding's current position moves
                        // back one row to its predecessor.
                        CurrencyManager cm = (CurrencyManager)BindingContext[innerGrid.DataSource];
                        cm.Position = cm.Position - 1;
                        row.Remove();
                    }
                    else if (rowList.Count > 1)
                    {
                        // A middle row asks the user which way to merge: upwards gives its upper
                        // bound to the row above, and downwards gives its lower bound to the row
                        // below. Cancelling removes nothing.
                        AlarmMergeDirection dirForm = new AlarmMergeDirection();
                        if (DialogResult.OK == dirForm.ShowDialog())
                        {
                            if (dirForm.MergeUpwards == true)
                            {
                                ((Xceed.Grid.CellRow)rowList[thresholdIndex - 1]).Cells["UpperBound"].Value
                                    = ((Xceed.Grid.CellRow)row).Cells["UpperBound"].Value;
                                row.Remove();
                            }
                            else
                            {
                                ((Xceed.Grid.CellRow)rowList[thresholdIndex + 1]).Cells["LowerBound"].Value
                                    = ((Xceed.Grid.CellRow)row).Cells["LowerBound"].Value;
                                row.Remove();
                            }
                            
                        }
                    }
                    
                
                }
                else
                {
                    // A lone threshold row in its scope is kept: none of the merge branches runs
                    // when only one row is in scope, so nothing is removed.
                    row.Remove();
                }

                AddThresholdButton.Enabled = true;
                // Uses the count taken before removal: 3 rows in scope leave 2, so Delete stays
                // enabled, while 2 rows leave 1 and Delete is disabled. Add is always re-enabled,
                // since enum values may have been freed.
                DeleteButton.Enabled = ((size - 1) > 1);
            }
            else if (innerGrid.SelectedRows.Count == 0)
            {
                // The note texts come from this control's own resource file, not from the Strings
                // class.
                MessageBox.Show(resources.GetString("NoteSelectAlarm"),
                                resources.GetString("Note"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles the InitializingDetailGrid event of the innerGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Xceed.Grid.InitializingDetailGridEventArgs"/> instance containing the event data.</param>
        private void innerGrid_InitializingDetailGrid(object sender, InitializingDetailGridEventArgs e)
        {
            // Raise our own InitializingDetailGrid event
            if (InitializingDetailGrid != null)
                InitializingDetailGrid(sender, e);
        }

        /// <summary>
        /// Passes the inner grid's sender through unchanged, so listeners see the grid as the
        /// source, not this control.
        /// </summary>
        private void innerGrid_SelectedRowsChanged(object sender, EventArgs e)
        {
            if (SelectedRowsChanged != null)
            {
                SelectedRowsChanged(sender, e);
            }
        }
        #endregion
    }
}
