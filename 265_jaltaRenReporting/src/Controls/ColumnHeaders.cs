using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;

using jaltaRen.CustomControls.Types;

using Syncfusion.Windows.Forms.Tools;

using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.EventArg;

using jaltaRen.RDL;

using jaltaRen.Reporting.Properties;

namespace jaltaRen.Reporting.Controls
{
	public partial class ColumnHeaders : UserControl
	{
        /// <summary>
        /// The descriptors are kept as fields because setUpGridFilter configures them once and
        /// OnAddedNewDevice later groups by the device-type one.
        /// </summary>
        private readonly GridColumnDescriptor displayNameColumnDescriptor = new GridColumnDescriptor();
        private readonly GridColumnDescriptor displayDeviceTypeColumnDescriptor = new GridColumnDescriptor();

        /// <summary>
        /// Each access reads DesignerModel.Instance(), so every handler here works on the same
        /// AvailableColumns and SelectedColumns.
        /// </summary>
        public DesignerModel Model { get { return DesignerModel.Instance(); } }

        public jaltaRen.CustomControls.GroupingFilteredList GroupingFilteredList
        {
            get { return this.groupingFilteredList; }
        }

        #region Constructors

        public ColumnHeaders()
        {
            InitializeComponent();

            // These model events, together with deviceType_Click, are what rebind the available
            // list.
            Model.AddDevice += OnAddedNewDevice;
            Model.AddSelectedColumnReceived += OnAddSelectedColumns;
            Model.RemoveSelectedColumnReceived += OnRemoveSelectedColumn;
            Model.ClearReportReceived += OnClearReports;

            this.groupingFilteredList.SearchReset += groupingFilteredList_SearchReset;

            setUpGridFilter();
        }

        /// <summary>
        /// Clearing the record filters when the search is reset shows every available column again.
        /// </summary>
        void groupingFilteredList_SearchReset(object sender, System.EventArgs e)
        {
            this.groupingFilteredList.Grid.Engine.TableDescriptor.RecordFilters.Clear();
        }

  #endregion

        #region Methods

        /// <summary>
        /// Grouped column names are joined with the Then resource text, for example "A Then B". The
        /// brace tokens are filled in by the grid when it draws the caption.
        /// </summary>
        private void UpdateCaptionText()
        {
            StringBuilder groupText = new StringBuilder();

            for (var i = 0; i < this.groupingFilteredList.Grid.Engine.TableDescriptor.GroupedColumns.Count; i++)
            {
                GridColumnDescriptor c = this.groupingFilteredList.Grid.TableDescriptor.Columns.FindByMappingName(this.groupingFilteredList.Grid.Engine.TableDescriptor.GroupedColumns[i].Name);
                if (c != null)
                {
                    groupText.Append(c.Name);
                    if (i + 1 < this.groupingFilteredList.Grid.Engine.TableDescriptor.GroupedColumns.Count)
                    {
                        groupText.Append(" " + Properties.Resources.Then + " ");
                    }
                }
            }

            string captionText = "{TableName}: {RecordCount} " + Properties.Resources.Items +
                  (this.groupingFilteredList.SearchText.Length > 0 ? String.Format(" " + Properties.Resources.FilteredBy + " '{0}' ", this.groupingFilteredList.SearchText) : String.Empty) +
                  (groupText.Length > 0 ? " " + Properties.Resources.GroupedBy + ": " + groupText.ToString() : groupText.ToString());

            this.groupingFilteredList.Grid.TableDescriptor.TopLevelGroupOptions.CaptionText = captionText;
        }

        private EntityList BuildSearchWithFilterWhereClause(EntityList entityList, PerformSearchEventArgs e, string filterString, string filterOnColumnName)
        {
            for (var i = 0; i < e.ColumNames.Count; i++)
            {
                for (var j = 0; j < e.TokenizedSearchString.Count; j++)
                {
                    //** Check to see if we are doing an AND search and ignore it if we are **
                    var performAndSearch = (e.TokenizedSearchString.Count > 1) && (j + 1 < e.TokenizedSearchString.Count) && e.TokenizedSearchString[j].Token.ToLower().Equals("and");

                    if (performAndSearch)
                        continue;

                    //** Check to see if we are doing an OR search and ignore it if we are **
                    var performOrSearch = (e.TokenizedSearchString.Count > 1) && (j + 1 < e.TokenizedSearchString.Count) && e.TokenizedSearchString[j].Token.ToLower().Equals("or");

                    if (performOrSearch)
                        continue;
                }
            }
            
            return entityList;
        }

        /// <summary>
        /// get the list of expanded groups
        /// </summary>
        /// <returns></returns>
        private List<string> GetExpandedGroups()
        {
            var lstGroupsExpanded = new List<string>();

            for (var i = 0; i < this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups.Count; i++)
            {
                // Check if the group is expanded
                if (this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups[i].IsExpanded)
                {
                    // Group is expanded; remember its category
                    lstGroupsExpanded.Add(
                        this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups[i].Category.ToString()
                    );
                }
            }

            return lstGroupsExpanded;
        }

        private void SetExpandedGroups(List<string> lstExpandedGroups)
        {
            // A category that no longer exists after the rebind is skipped.
            foreach (var sExpandedGroup in lstExpandedGroups)
            {
                if (this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups.Contains(sExpandedGroup))
                {
                    this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups[sExpandedGroup].IsExpanded = true;
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handler used if the column was successfully added to the report. Update the available columns to reflect that particular column
        /// is no longer in the list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddSelectedColumns(object sender, ColumnEventArgs e)
        {
           // A null EntityList means nothing was added, so the grid is left untouched.
           if (e.EntityList == null) { return; }
            
            // get the list of expanded groups
            var lstExpandedGroups = GetExpandedGroups();
            
            // sort the Available Columns
            Model.AvailableColumns.Sort( 
                (e1,e2)=>
                    e1.DisplayName.CompareTo(e2.DisplayName)
                );

            // DataSource is cleared first so that the grid rebinds to the same list object and
            // shows the new sort and contents.
            groupingFilteredList.Grid.DataSource = null;
            this.groupingFilteredList.Grid.DataSource = Model.AvailableColumns;
            
            // Rebinding rebuilds the groups, so the expansion captured before the rebind is
            // applied again here.
            SetExpandedGroups(lstExpandedGroups);

            // need to refresh the control so the grouped and searched title is set
            // expanding the rows needs to be done before the refresh
            this.groupingFilteredList.Refresh();
        }

        /// <summary>
        /// Handler for removing the columns from the report. Update the available columns to reflect that the column can be added.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRemoveSelectedColumn(object sender, ColumnEventArgs e)
        {
            // Expansion is remembered by group position, not category. It is restored correctly
            // only while the group order is the same after rebinding.
            List<int> lstExpanded = new List<int>();

            for (int i = 0; i < this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups.Count; i++)
            {
                if (this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups.Count > 0 && this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups[i].IsExpanded)
                {
                    lstExpanded.Add(i);
                }
            }

            // The clear, rebind and re-expansion are batched into one update. Selection is cleared
            // first so it does not refer to records from the old binding.
            this.groupingFilteredList.Grid.BeginUpdate();
            this.groupingFilteredList.Grid.Table.SelectedRecords.Clear();
            this.groupingFilteredList.Grid.DataSource = null;
            this.groupingFilteredList.Grid.DataSource = Model.AvailableColumns;

            foreach (var iGroup in lstExpanded)
            {
                if (this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups.Count > 0)
                {
                    this.groupingFilteredList.Grid.Table.TopLevelGroup.Groups[iGroup].IsExpanded = true;
                }
            }

            this.groupingFilteredList.Grid.EndUpdate(true);
        }

        /// <summary>
        /// Clear the available columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearReports(object sender, EventArgs e)
        {
            // This only unbinds. The column setup is kept because
            // AllowResetTableDescriptorWhenDataSourceSetNull is false.
            this.groupingFilteredList.Grid.DataSource = null;
        }

        /// <summary>
        /// Handler used to update the available columns for the device.
        /// </summary>
        /// <param name="e"></param>
        private void OnAddedNewDevice(object sender, AddDeviceEventArgs e)
        {
            // The device menu is rebuilt on every added device, with one checkable item per
            // display device type.
            ContextMenuStrip cmsDevicesLocal = new ContextMenuStrip();

            // An empty filter returns every row, sorted here by Name.
            DataRow[] drRows = Model.getDisplayDeviceTypes(Model.getMasterDevicesList()).Select("", "Name");

            for (int i = 0; i < drRows.Length; i++)
            {
                DataRow dr = drRows[i];

                ToolStripMenuItem deviceMenu = new ToolStripMenuItem();
                // Column 0 must hold the int device type and column 1 the display text. The casts
                // throw on any other layout.
                deviceMenu.Text = (string)dr[1];
                deviceMenu.Tag = (int)dr[0];
                deviceMenu.CheckOnClick = true;
                deviceMenu.Click += new EventHandler(deviceType_Click);
                // An item starts checked when at least one available column already belongs to
                // that device type.
                deviceMenu.Checked = Model.AvailableColumns.Exists(ent => ent.DeviceType == (int)dr[0]);

                // Add the menu item
                cmsDevicesLocal.Items.Add(deviceMenu);
            }

            // The field is replaced so that the MouseDown handler shows the menu built last.
            ContextMenuStrip cmsDevicesOld = cmsDevices;
            cmsDevices = cmsDevicesLocal;

            this.groupingFilteredList.Grid.DataSource = Model.AvailableColumns;
            // Available columns are grouped by device type from the start, even though that column
            // is hidden.
            this.groupingFilteredList.SetPreGroupedBy(this.displayDeviceTypeColumnDescriptor);

            this.groupingFilteredList.ContextMenuStrip = cmsDevices;
            if (cmsDevicesOld != null && cmsDevicesOld != cmsDevices)
            {
                cmsDevicesOld.Dispose();
            }
        }

        /// <summary>
        /// Set up subcomponents of grid filter.
        /// </summary>
        private void setUpGridFilter()
        {
            this.groupingFilteredList.Grid.BeginUpdate();

            // The add-new rows are hidden because both columns are read-only.
            this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;

            this.groupingFilteredList.Grid.TableDescriptor.Columns.Clear();

            this.displayNameColumnDescriptor.MappingName = "DisplayName";
            this.displayNameColumnDescriptor.Name = Resources.DisplayName_Text;
            this.displayNameColumnDescriptor.ReadOnly = true;
            this.displayNameColumnDescriptor.Width = -1;

            this.displayDeviceTypeColumnDescriptor.MappingName = "DisplayDeviceType";
            this.displayDeviceTypeColumnDescriptor.Name = Resources.DisplayDeviceType_Text;
            this.displayDeviceTypeColumnDescriptor.ReadOnly = true;
            this.displayDeviceTypeColumnDescriptor.Width = -1;

            this.groupingFilteredList.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { displayNameColumnDescriptor, displayDeviceTypeColumnDescriptor });
            // Removal is by the Name set above, so it must match Resources.DisplayDeviceType_Text.
            // The column stays in the descriptor so it can still be grouped on.
            this.groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove(Resources.DisplayDeviceType_Text);

            // Search filtering looks only at the display name.
            this.groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(displayNameColumnDescriptor);

            //** This determines the name that is displayed as the group header - default is TableName.
            this.groupingFilteredList.Grid.TableDescriptor.Name = Resources.Available_Text;

            // The display name and checkbox columns cannot be used for grouping.
            this.groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(displayNameColumnDescriptor);
            this.groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(this.groupingFilteredList.Grid.TableDescriptor.Columns["checkbox"]);

            // Handlers set DataSource to null before every rebind. This keeps the descriptors and
            // grouping configured above from being reset.
            this.groupingFilteredList.Grid.AllowResetTableDescriptorWhenDataSourceSetNull = false;

            this.groupingFilteredList.MouseDown += groupingFilteredList_MouseDown;
            this.groupingFilteredList.GroupByNothingText = Resources.Nothing;

            this.groupingFilteredList.Grid.EndUpdate(true);
        }

        /// <summary>
        /// Handler for mouse down events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupingFilteredList_MouseDown(object sender, MouseEventArgs e)
        {
            // Check to see if this was a right mouse button press
            if (e.Button == MouseButtons.Right)
            {
                // Cursor.Position is in screen coordinates, which is what
                // ContextMenuStrip.Show(Point) expects.
                cmsDevices.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
            }
        }

        /// <summary>
        /// Set the drag drop highlight color.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void treeViewDragHighlightTracker_QueryDragInsertInfo(object sender, QueryDragInsertInfoEventArgs args)
        {
            args.DragInsertColor = Color.Blue;
        }

        /// <summary>
        /// Handles the click for each device. Updates available and selected columns accordingly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceType_Click(object sender, EventArgs e)
        {
            // The sender is one of the device menu items, and its Tag holds the int device type.
            // With CheckOnClick, Checked already holds the new state when Click is raised.
            ToolStripMenuItem curItemClick = sender as ToolStripMenuItem;

            // checking or unchecking a device type
            if (curItemClick.Checked)
            {
                List<int> subList = new List<int>();
                subList.Add((int)curItemClick.Tag);

                // Checking an item merges in every master column of that device type.
                Model.AvailableColumns.Merge((List<Entity>)Model.GetMaster().GetByDeviceType(subList));
            }
            else if (!curItemClick.Checked)
            {
                List<int> subList = new List<int>();
                subList.Add((int)curItemClick.Tag);
                // Unchecking an item removes every available column of that device type.
                Model.AvailableColumns.RemoveDevices(subList);

            }

            //Since Model.AvailableColumns has had devices added to it we need to remove any we might have already selected
            // also... if there are selected columns in the selection window but not the report... they need to be removed if the device type is changed

            foreach (var ent in Model.SelectedColumns)
            {
                if (Model.AvailableColumns.Contains(ent))
                {
                    Model.AvailableColumns.Remove(ent);
                }
            }

            // After the change, the RDL document's device types are reset from what is now
            // available.
            Model.RDLDocument.SetDeviceTypes(this.Model.GetAvailableDeviceTypes());

            // DataSource is cleared first so the grid rebinds to the modified list.
            this.groupingFilteredList.Grid.DataSource = null;
            this.groupingFilteredList.Grid.DataSource = Model.AvailableColumns;
        }

        /// <summary>
        /// Handles the drag event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeViewAdv source = sender as TreeViewAdv;
            TreeNodeAdv[] node = e.Item as TreeNodeAdv[];

            // store the name of the controlname in the treenode helptext for comparison
            node[0].HelpText = source.Name;

            // make sure it is not a root node being dragged
            if (node[0].Parent.Parent != null)
            {
                DoDragDrop(node[0], DragDropEffects.Move);
            }
        }

        #endregion

        /// <summary>
        /// The new child node carries only the display name; no tag or image is set.
        /// </summary>
        public void AddNode(TreeNodeAdv rootNode, Entity ent)
        {
            TreeNodeAdv headchild = new TreeNodeAdv();
            headchild.Text = ent.DisplayName;

            rootNode.Nodes.Add(headchild);
        }
    }
}
