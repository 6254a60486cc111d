namespace YourSiteExplorer.Controls
{
    partial class PlanTreeViewControl
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv treeView;
        private System.Windows.Forms.ImageList imageListLeft;
        private System.Windows.Forms.ContextMenuStrip contextMenuEntity;
        private System.Windows.Forms.ToolStripMenuItem addDigitPatternContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDigitPatternContextMenuItem;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanTreeViewControl));
            this.treeView = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.imageListLeft = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuEntity = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDigitPatternContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDigitPatternContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEntity.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.treeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.EnableIntelliMouse = true;
            this.treeView.ForeColor = System.Drawing.Color.SteelBlue;
            // 
            // 
            // 
            this.treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.HelpTextControl.Location")));
            this.treeView.HelpTextControl.Name = "helpText";
            this.treeView.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.HelpTextControl.Size")));
            this.treeView.HelpTextControl.TabIndex = ((int)(resources.GetObject("treeView.HelpTextControl.TabIndex")));
            this.treeView.HelpTextControl.Text = resources.GetString("treeView.HelpTextControl.Text");
            this.treeView.HideSelection = false;
            this.treeView.HotTracking = true;
            this.treeView.InactiveSelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.GradientActiveCaption);
            this.treeView.InactiveSelectedNodeForeColor = System.Drawing.SystemColors.HighlightText;
            this.treeView.LeftImageList = this.imageListLeft;
            this.treeView.Name = "treeView";
            this.treeView.OwnerDrawNodes = true;
            this.treeView.OwnerDrawNodesBackground = true;
            this.treeView.SelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.None, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.GradientActiveCaption);
            this.treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.MultiSelectAll;
            // 
            // 
            // 
            this.treeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.ToolTipControl.Location")));
            this.treeView.ToolTipControl.Name = "toolTip";
            this.treeView.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.ToolTipControl.Size")));
            this.treeView.ToolTipControl.TabIndex = ((int)(resources.GetObject("treeView.ToolTipControl.TabIndex")));
            this.treeView.ToolTipControl.Text = resources.GetString("treeView.ToolTipControl.Text");
            this.treeView.Click += new System.EventHandler(this.treeView_Click);
            this.treeView.EditCancelled += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvEditEventHandler(this.treeView_EditCancelled);
            this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyUp);
            this.treeView.AfterNodePaint += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvPaintEventHandler(this.treeView_AfterNodePaint);
            this.treeView.NodeEditorValidated += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvEditEventHandler(this.treeView_NodeEditorValidated);
            this.treeView.BeforeNodePaint += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvPaintEventHandler(this.treeView_BeforeNodePaint);
            this.treeView.NodeEditorValidateString += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvCancelableEditEventHandler(this.treeView_NodeEditorValidateString);
            // 
            // imageListLeft
            // 
            this.imageListLeft.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListLeft, "imageListLeft");
            this.imageListLeft.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuEntity
            // 
            resources.ApplyResources(this.contextMenuEntity, "contextMenuEntity");
            this.contextMenuEntity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDigitPatternContextMenuItem,
            this.deleteDigitPatternContextMenuItem});
            this.contextMenuEntity.Name = "contextMenuEntity";
            this.contextMenuEntity.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuEntity_Opening);
            // 
            // addDigitPatternContextMenuItem
            // 
            this.addDigitPatternContextMenuItem.Name = "addDigitPatternContextMenuItem";
            resources.ApplyResources(this.addDigitPatternContextMenuItem, "addDigitPatternContextMenuItem");
            this.addDigitPatternContextMenuItem.Click += new System.EventHandler(this.addDigitPatternContextMenuItem_Click);
            // 
            // deleteDigitPatternContextMenuItem
            // 
            this.deleteDigitPatternContextMenuItem.Name = "deleteDigitPatternContextMenuItem";
            resources.ApplyResources(this.deleteDigitPatternContextMenuItem, "deleteDigitPatternContextMenuItem");
            this.deleteDigitPatternContextMenuItem.Click += new System.EventHandler(this.deleteDigitPatternContextMenuItem_Click);
            // 
            // PlanTreeViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "PlanTreeViewControl";
            this.contextMenuEntity.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
