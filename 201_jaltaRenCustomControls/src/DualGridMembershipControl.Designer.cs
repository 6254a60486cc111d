namespace jaltaRen.CustomControls
{
	partial class DualGridMembershipControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNonMember;
		private PagingControl pagingControlMembers;
		private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader headerMembers;
		private GroupingFilteredList groupingFilteredListMembers;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonUp;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonDown;
		private System.Windows.Forms.ContextMenuStrip gridContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem autosizeColumnHeadersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem headerRowHeightToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem columnWidthsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem headerRowHeightAndColumnWidthsToolStripMenuItem;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonAdd;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonRemove;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonAddAll;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonRemoveAll;
		private GroupingFilteredList groupingFilteredListNonMembers;
		private PagingControl pagingControlNonMembers;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader headerNonMembers;
		private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainer;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMember;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualGridMembershipControl));
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo4 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo5 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo6 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			this.splitContainer = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
			this.tableLayoutPanelNonMember = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonRemove = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonAddAll = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonRemoveAll = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.groupingFilteredListNonMembers = new GroupingFilteredList();
			this.pagingControlNonMembers = new PagingControl();
			this.headerNonMembers = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.tableLayoutPanelMember = new System.Windows.Forms.TableLayoutPanel();
			this.groupingFilteredListMembers = new GroupingFilteredList();
			this.pagingControlMembers = new PagingControl();
			this.headerMembers = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonUp = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonDown = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.superToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip(null);
			this.gridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.autosizeColumnHeadersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.headerRowHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.columnWidthsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.headerRowHeightAndColumnWidthsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.tableLayoutPanelNonMember.SuspendLayout();
			this.flowLayoutPanel.SuspendLayout();
			this.tableLayoutPanelMember.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.gridContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.BackColor = System.Drawing.Color.White;
			this.splitContainer.CausesValidation = false;
			this.splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb(179, 209, 252), System.Drawing.Color.FromArgb(231, 242, 255));
			this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanelNonMember);
			this.splitContainer.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb(179, 209, 252), System.Drawing.Color.FromArgb(231, 242, 255));
			this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelMember);
			resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
			this.splitContainer.SplitterDistance = 347;
			this.splitContainer.SplitterWidth = 8;
			this.splitContainer.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007Blue;
			// 
			// tableLayoutPanelNonMember
			// 
			resources.ApplyResources(this.tableLayoutPanelNonMember, "tableLayoutPanelNonMember");
			this.tableLayoutPanelNonMember.Controls.Add(this.flowLayoutPanel, 1, 2);
			this.tableLayoutPanelNonMember.Controls.Add(this.groupingFilteredListNonMembers, 0, 1);
			this.tableLayoutPanelNonMember.Controls.Add(this.pagingControlNonMembers, 0, 5);
			this.tableLayoutPanelNonMember.Controls.Add(this.headerNonMembers, 0, 0);
			this.tableLayoutPanelNonMember.Name = "tableLayoutPanelNonMember";
			// 
			// flowLayoutPanel
			// 
			resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
			this.flowLayoutPanel.Controls.Add(this.buttonAdd);
			this.flowLayoutPanel.Controls.Add(this.buttonRemove);
			this.flowLayoutPanel.Controls.Add(this.buttonAddAll);
			this.flowLayoutPanel.Controls.Add(this.buttonRemoveAll);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			toolTipInfo1.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo1.Body.Text = resources.GetString("resource.Text");
			toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonAdd, toolTipInfo1);
			this.buttonAdd.Values.Text = resources.GetString("buttonAdd.Values.Text");
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			this.buttonRemove.Name = "buttonRemove";
			toolTipInfo2.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo2.Body.Text = resources.GetString("resource.Text1");
			toolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonRemove, toolTipInfo2);
			this.buttonRemove.Values.Text = resources.GetString("buttonRemove.Values.Text");
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAddAll
			// 
			resources.ApplyResources(this.buttonAddAll, "buttonAddAll");
			this.buttonAddAll.Name = "buttonAddAll";
			toolTipInfo3.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo3.Body.Text = resources.GetString("resource.Text2");
			toolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonAddAll, toolTipInfo3);
			this.buttonAddAll.Values.Text = resources.GetString("buttonAddAll.Values.Text");
			this.buttonAddAll.Click += new System.EventHandler(this.buttonAddAll_Click);
			// 
			// buttonRemoveAll
			// 
			resources.ApplyResources(this.buttonRemoveAll, "buttonRemoveAll");
			this.buttonRemoveAll.Name = "buttonRemoveAll";
			toolTipInfo4.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo4.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo4.Body.Text = resources.GetString("resource.Text3");
			toolTipInfo4.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo4.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonRemoveAll, toolTipInfo4);
			this.buttonRemoveAll.Values.Text = resources.GetString("buttonRemoveAll.Values.Text");
			this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
			// 
			// groupingFilteredListNonMembers
			// 
			this.groupingFilteredListNonMembers.AllowDrop = true;
			this.groupingFilteredListNonMembers.AllwaysDisableDeleteButton = false;
			resources.ApplyResources(this.groupingFilteredListNonMembers, "groupingFilteredListNonMembers");
			this.groupingFilteredListNonMembers.EnableAddButton = true;
			this.groupingFilteredListNonMembers.EnableGroupButton = true;
			this.groupingFilteredListNonMembers.EnableUngroupButton = true;
			this.groupingFilteredListNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
			this.groupingFilteredListNonMembers.GroupByNothingText = "";
			this.groupingFilteredListNonMembers.IsInSelectAllCheckboxToggle = false;
			this.groupingFilteredListNonMembers.Name = "groupingFilteredListNonMembers";
			this.tableLayoutPanelNonMember.SetRowSpan(this.groupingFilteredListNonMembers, 3);
			this.groupingFilteredListNonMembers.ShowAddButton = false;
			this.groupingFilteredListNonMembers.ShowDeleteButton = false;
			this.groupingFilteredListNonMembers.ShowExportButton = false;
			this.groupingFilteredListNonMembers.ShowGroupByToolBar = false;
			this.groupingFilteredListNonMembers.ShowImportButton = false;
			this.groupingFilteredListNonMembers.ShowQuickSetup = false;
			this.groupingFilteredListNonMembers.ShowSearchToolBar = false;
			this.groupingFilteredListNonMembers.ShowToolStripTopContainer = false;
			// 
			// pagingControlNonMembers
			// 
			this.pagingControlNonMembers.CalculateIfNextPageButtonEnabled = true;
			this.pagingControlNonMembers.CurrentPageIndex = 1;
			this.pagingControlNonMembers.CurrentPageSize = 50;
			resources.ApplyResources(this.pagingControlNonMembers, "pagingControlNonMembers");
			this.pagingControlNonMembers.HasMorePages = false;
			this.pagingControlNonMembers.Name = "pagingControlNonMembers";
			this.pagingControlNonMembers.RecordCount = 0;
			this.pagingControlNonMembers.SelectedRecordsCount = 0;
			this.pagingControlNonMembers.ShowFilterByBar = false;
			// 
			// headerNonMembers
			// 
			resources.ApplyResources(this.headerNonMembers, "headerNonMembers");
			this.headerNonMembers.Name = "headerNonMembers";
			this.headerNonMembers.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headerNonMembers.Values.Description = resources.GetString("headerNonMembers.Values.Description");
			this.headerNonMembers.Values.Heading = resources.GetString("headerNonMembers.Values.Heading");
			this.headerNonMembers.Values.Image = ((System.Drawing.Image)(resources.GetObject("headerNonMembers.Values.Image")));
			// 
			// tableLayoutPanelMember
			// 
			resources.ApplyResources(this.tableLayoutPanelMember, "tableLayoutPanelMember");
			this.tableLayoutPanelMember.Controls.Add(this.groupingFilteredListMembers, 0, 1);
			this.tableLayoutPanelMember.Controls.Add(this.pagingControlMembers, 0, 5);
			this.tableLayoutPanelMember.Controls.Add(this.headerMembers, 0, 0);
			this.tableLayoutPanelMember.Controls.Add(this.flowLayoutPanel2, 1, 2);
			this.tableLayoutPanelMember.Name = "tableLayoutPanelMember";
			// 
			// groupingFilteredListMembers
			// 
			this.groupingFilteredListMembers.AllowDrop = true;
			this.groupingFilteredListMembers.AllwaysDisableDeleteButton = false;
			resources.ApplyResources(this.groupingFilteredListMembers, "groupingFilteredListMembers");
			this.groupingFilteredListMembers.EnableAddButton = true;
			this.groupingFilteredListMembers.EnableGroupButton = true;
			this.groupingFilteredListMembers.EnableUngroupButton = true;
			this.groupingFilteredListMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
			this.groupingFilteredListMembers.GroupByNothingText = "";
			this.groupingFilteredListMembers.IsInSelectAllCheckboxToggle = false;
			this.groupingFilteredListMembers.Name = "groupingFilteredListMembers";
			this.tableLayoutPanelMember.SetRowSpan(this.groupingFilteredListMembers, 3);
			this.groupingFilteredListMembers.ShowAddButton = false;
			this.groupingFilteredListMembers.ShowDeleteButton = false;
			this.groupingFilteredListMembers.ShowExportButton = false;
			this.groupingFilteredListMembers.ShowGroupByToolBar = false;
			this.groupingFilteredListMembers.ShowImportButton = false;
			this.groupingFilteredListMembers.ShowQuickSetup = false;
			this.groupingFilteredListMembers.ShowSearchToolBar = false;
			// 
			// pagingControlMembers
			// 
			this.pagingControlMembers.CalculateIfNextPageButtonEnabled = true;
			this.pagingControlMembers.CurrentPageIndex = 1;
			this.pagingControlMembers.CurrentPageSize = 50;
			resources.ApplyResources(this.pagingControlMembers, "pagingControlMembers");
			this.pagingControlMembers.HasMorePages = false;
			this.pagingControlMembers.Name = "pagingControlMembers";
			this.pagingControlMembers.RecordCount = 0;
			this.pagingControlMembers.SelectedRecordsCount = 0;
			this.pagingControlMembers.ShowFilterByBar = false;
			// 
			// headerMembers
			// 
			resources.ApplyResources(this.headerMembers, "headerMembers");
			this.headerMembers.Name = "headerMembers";
			this.headerMembers.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headerMembers.Values.Description = resources.GetString("headerMembers.Values.Description");
			this.headerMembers.Values.Heading = resources.GetString("headerMembers.Values.Heading");
			this.headerMembers.Values.Image = ((System.Drawing.Image)(resources.GetObject("headerMembers.Values.Image")));
			// 
			// flowLayoutPanel2
			// 
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Controls.Add(this.buttonUp);
			this.flowLayoutPanel2.Controls.Add(this.buttonDown);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Name = "buttonUp";
			toolTipInfo5.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo5.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo5.Body.Text = resources.GetString("resource.Text4");
			toolTipInfo5.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo5.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonUp, toolTipInfo5);
			this.buttonUp.Values.Text = resources.GetString("buttonUp.Values.Text");
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.Name = "buttonDown";
			toolTipInfo6.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo6.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo6.Body.Text = resources.GetString("resource.Text5");
			toolTipInfo6.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo6.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonDown, toolTipInfo6);
			this.buttonDown.Values.Text = resources.GetString("buttonDown.Values.Text");
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// gridContextMenuStrip
			// 
			resources.ApplyResources(this.gridContextMenuStrip, "gridContextMenuStrip");
			this.gridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.autosizeColumnHeadersToolStripMenuItem});
			this.gridContextMenuStrip.Name = "contextMenuStrip";
			// 
			// autosizeColumnHeadersToolStripMenuItem
			// 
			this.autosizeColumnHeadersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.headerRowHeightToolStripMenuItem,
			this.columnWidthsToolStripMenuItem,
			this.headerRowHeightAndColumnWidthsToolStripMenuItem});
			this.autosizeColumnHeadersToolStripMenuItem.Name = "autosizeColumnHeadersToolStripMenuItem";
			resources.ApplyResources(this.autosizeColumnHeadersToolStripMenuItem, "autosizeColumnHeadersToolStripMenuItem");
			// 
			// headerRowHeightToolStripMenuItem
			// 
			this.headerRowHeightToolStripMenuItem.Name = "headerRowHeightToolStripMenuItem";
			resources.ApplyResources(this.headerRowHeightToolStripMenuItem, "headerRowHeightToolStripMenuItem");
			this.headerRowHeightToolStripMenuItem.Click += new System.EventHandler(this.headerRowHeightToolStripMenuItem_Click);
			// 
			// columnWidthsToolStripMenuItem
			// 
			this.columnWidthsToolStripMenuItem.Name = "columnWidthsToolStripMenuItem";
			resources.ApplyResources(this.columnWidthsToolStripMenuItem, "columnWidthsToolStripMenuItem");
			this.columnWidthsToolStripMenuItem.Click += new System.EventHandler(this.columnWidthsToolStripMenuItem_Click);
			// 
			// headerRowHeightAndColumnWidthsToolStripMenuItem
			// 
			this.headerRowHeightAndColumnWidthsToolStripMenuItem.Name = "headerRowHeightAndColumnWidthsToolStripMenuItem";
			resources.ApplyResources(this.headerRowHeightAndColumnWidthsToolStripMenuItem, "headerRowHeightAndColumnWidthsToolStripMenuItem");
			this.headerRowHeightAndColumnWidthsToolStripMenuItem.Click += new System.EventHandler(this.headerRowHeightAndColumnWidthsToolStripMenuItem_Click);
			// 
			// DualGridMembershipControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.splitContainer);
			this.Name = "DualGridMembershipControl";
			this.Load += new System.EventHandler(this.DuelGridSelectionControl_Load);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.tableLayoutPanelNonMember.ResumeLayout(false);
			this.tableLayoutPanelNonMember.PerformLayout();
			this.flowLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanelMember.ResumeLayout(false);
			this.tableLayoutPanelMember.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.gridContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
