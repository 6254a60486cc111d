namespace jaltaRen.CustomControls
{
    partial class GroupingFilteredList
    {
        private System.ComponentModel.IContainer components;
        private AccessibleGridGroupingControl gridGroupingControl;
        private System.Windows.Forms.ToolStrip toolStripSearch;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxSearch;
        private System.Windows.Forms.ToolStripButton toolStripButtonResetSearch;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonGroupBy;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.ToolStripButton toolStripButtonImport;
        private System.Windows.Forms.ToolStripButton toolStripButtonExport;
        public System.Windows.Forms.ContextMenuStrip contextMenuStripForGrid;
        private System.Windows.Forms.Timer tmr_Search;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
        private System.Windows.Forms.ToolStripButton toolStripButtonQuickSetUp;
        private System.Windows.Forms.ToolStripButton tsPlay;
        private System.Windows.Forms.ToolStripButton tsRecStopButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ContextMenuStrip cxtMenuStripMain;
        private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
        private System.Windows.Forms.ToolStripButton toolStripButtonGroup;
        private System.Windows.Forms.ToolStripButton toolStripButtonUngroup;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownFilter;
        private System.Windows.Forms.ToolStripButton toolStripButtonGroupConfiguration;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonUp;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonDown;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupingFilteredList));
            this.contextMenuStripForGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmr_Search = new System.Windows.Forms.Timer(this.components);
            this.cxtMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.toolStripSearch = new System.Windows.Forms.ToolStrip();
            this.toolStripTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonResetSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonGroupBy = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.tsPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonQuickSetUp = new System.Windows.Forms.ToolStripButton();
            this.tsRecStopButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUngroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonGroupConfiguration = new System.Windows.Forms.ToolStripButton();
            this.gridGroupingControl = new AccessibleGridGroupingControl();
            this.buttonDown = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonUp = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.toolStripSearch.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripForGrid
            // 
            resources.ApplyResources(this.contextMenuStripForGrid, "contextMenuStripForGrid");
            this.contextMenuStripForGrid.Name = "contextMenuStripForGrid";
            // 
            // tmr_Search
            // 
            this.tmr_Search.Interval = 2000;
            this.tmr_Search.Tick += new System.EventHandler(this.tmr_Search_Tick);
            // 
            // cxtMenuStripMain
            // 
            resources.ApplyResources(this.cxtMenuStripMain, "cxtMenuStripMain");
            this.cxtMenuStripMain.Name = "mainStripMenu";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.toolStripContainer, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.gridGroupingControl);
            this.toolStripContainer.ContentPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            resources.ApplyResources(this.toolStripContainer.ContentPanel, "toolStripContainer.ContentPanel");
            resources.ApplyResources(this.toolStripContainer, "toolStripContainer");
            this.toolStripContainer.Name = "toolStripContainer";
            this.tableLayoutPanel1.SetRowSpan(this.toolStripContainer, 2);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripSearch);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripMain);
            // 
            // toolStripSearch
            // 
            this.toolStripSearch.CanOverflow = false;
            resources.ApplyResources(this.toolStripSearch, "toolStripSearch");
            this.toolStripSearch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxSearch,
            this.toolStripButtonResetSearch});
            this.toolStripSearch.Name = "toolStripSearch";
            // 
            // toolStripTextBoxSearch
            // 
            this.toolStripTextBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxSearch.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.toolStripTextBoxSearch.Margin = new System.Windows.Forms.Padding(-1);
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            resources.ApplyResources(this.toolStripTextBoxSearch, "toolStripTextBoxSearch");
            this.toolStripTextBoxSearch.Enter += new System.EventHandler(this.toolStripTextBoxSearch_Enter);
            this.toolStripTextBoxSearch.Leave += new System.EventHandler(this.toolStripTextBoxSearch_Leave);
            this.toolStripTextBoxSearch.TextChanged += new System.EventHandler(this.toolStripTextBoxSearch_TextChanged);
            // 
            // toolStripButtonResetSearch
            // 
            this.toolStripButtonResetSearch.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonResetSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonResetSearch.Image = global::jaltaRen.CustomControls.Properties.Resources.exitword_icon_16;
            resources.ApplyResources(this.toolStripButtonResetSearch, "toolStripButtonResetSearch");
            this.toolStripButtonResetSearch.Name = "toolStripButtonResetSearch";
            this.toolStripButtonResetSearch.Click += new System.EventHandler(this.toolStripButtonResetSearch_Click);
            // 
            // toolStripMain
            // 
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonGroupBy,
            this.toolStripButtonAdd,
            this.toolStripButtonEdit,
            this.toolStripButtonDelete,
            this.toolStripButtonImport,
            this.toolStripButtonExport,
            this.tsPlay,
            this.toolStripButtonQuickSetUp,
            this.tsRecStopButton,
            this.toolStripButtonGroup,
            this.toolStripButtonUngroup,
            this.toolStripDropDownFilter,
            this.toolStripButtonGroupConfiguration});
            this.toolStripMain.Name = "toolStripMain";
            // 
            // toolStripDropDownButtonGroupBy
            // 
            this.toolStripDropDownButtonGroupBy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripDropDownButtonGroupBy, "toolStripDropDownButtonGroupBy");
            this.toolStripDropDownButtonGroupBy.Name = "toolStripDropDownButtonGroupBy";
            // 
            // toolStripButtonAdd
            // 
            resources.ApplyResources(this.toolStripButtonAdd, "toolStripButtonAdd");
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
            // 
            // toolStripButtonEdit
            // 
            resources.ApplyResources(this.toolStripButtonEdit, "toolStripButtonEdit");
            this.toolStripButtonEdit.Image = global::jaltaRen.CustomControls.Properties.Resources.edit_16x16;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
            // 
            // toolStripButtonDelete
            // 
            resources.ApplyResources(this.toolStripButtonDelete, "toolStripButtonDelete");
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonImport
            // 
            resources.ApplyResources(this.toolStripButtonImport, "toolStripButtonImport");
            this.toolStripButtonImport.Name = "toolStripButtonImport";
            this.toolStripButtonImport.Click += new System.EventHandler(this.toolStripButtonImport_Click);
            // 
            // toolStripButtonExport
            // 
            resources.ApplyResources(this.toolStripButtonExport, "toolStripButtonExport");
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // tsPlay
            // 
            this.tsPlay.CheckOnClick = true;
            resources.ApplyResources(this.tsPlay, "tsPlay");
            this.tsPlay.Name = "tsPlay";
            this.tsPlay.Click += new System.EventHandler(this.tsPlay_Click);
            // 
            // toolStripButtonQuickSetUp
            // 
            this.toolStripButtonQuickSetUp.CheckOnClick = true;
            resources.ApplyResources(this.toolStripButtonQuickSetUp, "toolStripButtonQuickSetUp");
            this.toolStripButtonQuickSetUp.Name = "toolStripButtonQuickSetUp";
            this.toolStripButtonQuickSetUp.Click += new System.EventHandler(this.toolStripButtonQuickSetUp_Click);
            // 
            // tsRecStopButton
            // 
            this.tsRecStopButton.CheckOnClick = true;
            this.tsRecStopButton.Image = global::jaltaRen.CustomControls.Properties.Resources.media_rec16x16;
            resources.ApplyResources(this.tsRecStopButton, "tsRecStopButton");
            this.tsRecStopButton.Name = "tsRecStopButton";
            this.tsRecStopButton.Tag = "Recording";
            this.tsRecStopButton.Click += new System.EventHandler(this.tsRecStopButton_Click);
            // 
            // toolStripButtonGroup
            // 
            resources.ApplyResources(this.toolStripButtonGroup, "toolStripButtonGroup");
            this.toolStripButtonGroup.Name = "toolStripButtonGroup";
            this.toolStripButtonGroup.Click += new System.EventHandler(this.toolStripButtonGroup_Click);
            // 
            // toolStripButtonUngroup
            // 
            resources.ApplyResources(this.toolStripButtonUngroup, "toolStripButtonUngroup");
            this.toolStripButtonUngroup.Name = "toolStripButtonUngroup";
            this.toolStripButtonUngroup.Click += new System.EventHandler(this.toolStripButtonUngroup_Click);
            // 
            // toolStripDropDownFilter
            // 
            resources.ApplyResources(this.toolStripDropDownFilter, "toolStripDropDownFilter");
            this.toolStripDropDownFilter.Name = "toolStripDropDownFilter";
            // 
            // toolStripButtonGroupConfiguration
            // 
            this.toolStripButtonGroupConfiguration.CheckOnClick = true;
            resources.ApplyResources(this.toolStripButtonGroupConfiguration, "toolStripButtonGroupConfiguration");
            this.toolStripButtonGroupConfiguration.Name = "toolStripButtonGroupConfiguration";
            this.toolStripButtonGroupConfiguration.Tag = "Recording";
            this.toolStripButtonGroupConfiguration.Click += new System.EventHandler(this.toolStripButtonAdvancedGroupConfiguration_Click);
            // 
            // gridGroupingControl
            // 
            this.gridGroupingControl.AllowDrop = true;
            this.gridGroupingControl.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroupingControl.ChildGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGroupingControl.ChildGroupOptions.ShowSummaries = false;
            this.gridGroupingControl.ContextMenuStrip = this.contextMenuStripForGrid;
            resources.ApplyResources(this.gridGroupingControl, "gridGroupingControl");
            this.gridGroupingControl.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;
            this.gridGroupingControl.Name = "gridGroupingControl";
            this.gridGroupingControl.TableOptions.ListBoxSelectionColorOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionColorOptions.ApplySelectionColor;
            this.gridGroupingControl.TableOptions.ListBoxSelectionCurrentCellOptions = Syncfusion.Windows.Forms.Grid.Grouping.GridListBoxSelectionCurrentCellOptions.WhiteCurrentCell;
            this.gridGroupingControl.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.gridGroupingControl.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            this.gridGroupingControl.VersionInfo = "4.402.0.51";
            this.gridGroupingControl.QueryCellStyleInfo += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(this.gridGroupingControl_QueryCellStyleInfo);
            this.gridGroupingControl.TableControlResizingColumns += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlResizingColumnsEventHandler(this.gridGroupingControl_TableControlResizingColumns);
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Values.Text = resources.GetString("buttonDown.Values.Text");
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Values.Text = resources.GetString("buttonUp.Values.Text");
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.buttonUp);
            this.flowLayoutPanel2.Controls.Add(this.buttonDown);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // GroupingFilteredList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GroupingFilteredList";
            this.Load += new System.EventHandler(this.GroupingFilteredList_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.toolStripSearch.ResumeLayout(false);
            this.toolStripSearch.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
