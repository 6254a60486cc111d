namespace YourSiteExplorer.AccountCodeCategories {
    
    
    partial class AccountCodeCategoryDesigner {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Nodes for the tree view.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv mCategoryTreeView;
        private readonly Syncfusion.Windows.Forms.Tools.TreeViewAdvDragHighlightTracker mDragTracker;
        private System.Windows.Forms.SplitContainer mLayoutSplitContainer;
        private System.Windows.Forms.ListBox mAccountCodesListBox;
        private Syncfusion.Windows.Forms.Tools.TreeNodeAdv mLastDragNode;
        private System.Windows.Forms.ContextMenuStrip mTreeViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mAddContextItem;
        private System.Windows.Forms.ToolStripMenuItem mDeleteContextItem;
        private System.Windows.Forms.ToolStripMenuItem mRenameContextItem;
        private System.Windows.Forms.ImageList mTreeImages;
        private System.Windows.Forms.ToolStrip mControlsToolStrip;
        private System.Windows.Forms.ToolStripButton mAddStripButton;
        private System.Windows.Forms.ToolStripButton mRenameStripButton;
        private System.Windows.Forms.ToolStripButton mDeleteStripButton;
        private System.Windows.Forms.ToolStripSeparator mStripSeparator1;
        private System.Windows.Forms.ToolStripButton mMoveUpStripButton;
        private System.Windows.Forms.ToolStripButton mMoveDownStripButton;
        private System.Windows.Forms.ToolStripSeparator mContextSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mMoveUpItem;
        private System.Windows.Forms.ToolStripMenuItem mMoveDownItem;
        private readonly YourSiteExplorer.Controls.LoadingProgressForm mProgressDialog;
        private System.Windows.Forms.FlowLayoutPanel mButtonPanel;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mOkayButton;
        private jaltaRen.Configuration.BusinessObjects.AccountCodeCollection mAccountCodes;
        private System.ComponentModel.BackgroundWorker mAccountCodeLoaderWorker;
        private System.ComponentModel.BackgroundWorker mSaveChangesWorker;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo2 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountCodeCategoryDesigner));
            this.mCategoryTreeView = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.mTreeViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mAddContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRenameContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mContextSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mMoveUpItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMoveDownItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTreeImages = new System.Windows.Forms.ImageList(this.components);
            this.mLayoutSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mAccountCodesListBox = new System.Windows.Forms.ListBox();
            this.mControlsToolStrip = new System.Windows.Forms.ToolStrip();
            this.mAddStripButton = new System.Windows.Forms.ToolStripButton();
            this.mRenameStripButton = new System.Windows.Forms.ToolStripButton();
            this.mDeleteStripButton = new System.Windows.Forms.ToolStripButton();
            this.mStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mMoveUpStripButton = new System.Windows.Forms.ToolStripButton();
            this.mMoveDownStripButton = new System.Windows.Forms.ToolStripButton();
            this.mButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOkayButton = new System.Windows.Forms.Button();
            this.mAccountCodeLoaderWorker = new System.ComponentModel.BackgroundWorker();
            this.mSaveChangesWorker = new System.ComponentModel.BackgroundWorker();
            this.mTreeViewContextMenu.SuspendLayout();
            this.mLayoutSplitContainer.Panel1.SuspendLayout();
            this.mLayoutSplitContainer.Panel2.SuspendLayout();
            this.mLayoutSplitContainer.SuspendLayout();
            this.mControlsToolStrip.SuspendLayout();
            this.mButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCategoryTreeView
            // 
            this.mCategoryTreeView.AccelerateScrolling = Syncfusion.Windows.Forms.AccelerateScrollingBehavior.LeftClick;
            this.mCategoryTreeView.AddSeparatorAtEnd = true;
            this.mCategoryTreeView.AllowDrop = true;
            treeNodeAdvStyleInfo2.EnsureDefaultOptionedChild = true;
            this.mCategoryTreeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo2)});
            this.mCategoryTreeView.ClosedImgIndex = -1;
            this.mCategoryTreeView.ContextMenuStrip = this.mTreeViewContextMenu;
            this.mCategoryTreeView.DefaultCollapseImageIndex = 0;
            this.mCategoryTreeView.DefaultExpandImageIndex = 1;
            this.mCategoryTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCategoryTreeView.DragOnText = false;
            this.mCategoryTreeView.FullRowSelect = true;
            this.mCategoryTreeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mCategoryTreeView.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.mCategoryTreeView.HelpTextControl.Name = "helpText";
            this.mCategoryTreeView.HelpTextControl.Size = new System.Drawing.Size(49, 15);
            this.mCategoryTreeView.HelpTextControl.TabIndex = 0;
            this.mCategoryTreeView.HelpTextControl.Text = "help text";
            this.mCategoryTreeView.HideSelection = false;
            this.mCategoryTreeView.LeftImageList = this.mTreeImages;
            this.mCategoryTreeView.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.mCategoryTreeView.Location = new System.Drawing.Point(0, 0);
            this.mCategoryTreeView.Name = "mCategoryTreeView";
            this.mCategoryTreeView.NoChildrenImgIndex = -1;
            this.mCategoryTreeView.OpenImgIndex = -1;
            this.mCategoryTreeView.PathSeparator = "/";
            this.mCategoryTreeView.Size = new System.Drawing.Size(343, 370);
            this.mCategoryTreeView.StateImageList = this.mTreeImages;
            this.mCategoryTreeView.TabIndex = 0;
            this.mCategoryTreeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.mCategoryTreeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mCategoryTreeView.ToolTipControl.Location = new System.Drawing.Point(0, 0);
            this.mCategoryTreeView.ToolTipControl.Name = "toolTip";
            this.mCategoryTreeView.ToolTipControl.Size = new System.Drawing.Size(2, 15);
            this.mCategoryTreeView.ToolTipControl.TabIndex = 1;
            this.mCategoryTreeView.ToolTipControl.Text = "toolTip";
            this.mCategoryTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnCategoryTreeViewItemDrag);
            this.mCategoryTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnCategoryTreeViewDragDrop);
            this.mCategoryTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnCategoryTreeViewDragOver);
            this.mCategoryTreeView.DragLeave += new System.EventHandler(this.OnCategoryTreeViewDragLeave);
            this.mCategoryTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCategoryTreeViewMouseDown);
            // 
            // mTreeViewContextMenu
            // 
            this.mTreeViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddContextItem,
            this.mRenameContextItem,
            this.mDeleteContextItem,
            this.mContextSeparator1,
            this.mMoveUpItem,
            this.mMoveDownItem});
            this.mTreeViewContextMenu.Name = "mContextMenu";
            this.mTreeViewContextMenu.Size = new System.Drawing.Size(203, 120);
            // 
            // mAddContextItem
            // 
            this.mAddContextItem.Name = "mAddContextItem";
            this.mAddContextItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.mAddContextItem.Size = new System.Drawing.Size(202, 22);
            this.mAddContextItem.Text = "Add...";
            this.mAddContextItem.Click += new System.EventHandler(this.OnAddClick);
            // 
            // mRenameContextItem
            // 
            this.mRenameContextItem.Name = "mRenameContextItem";
            this.mRenameContextItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mRenameContextItem.Size = new System.Drawing.Size(202, 22);
            this.mRenameContextItem.Text = "Rename...";
            this.mRenameContextItem.Click += new System.EventHandler(this.OnRenameClick);
            // 
            // mDeleteContextItem
            // 
            this.mDeleteContextItem.Name = "mDeleteContextItem";
            this.mDeleteContextItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mDeleteContextItem.Size = new System.Drawing.Size(202, 22);
            this.mDeleteContextItem.Text = "Delete";
            this.mDeleteContextItem.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // mContextSeparator1
            // 
            this.mContextSeparator1.Name = "mContextSeparator1";
            this.mContextSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // mMoveUpItem
            // 
            this.mMoveUpItem.Name = "mMoveUpItem";
            this.mMoveUpItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.mMoveUpItem.Size = new System.Drawing.Size(202, 22);
            this.mMoveUpItem.Text = "Move up";
            this.mMoveUpItem.Click += new System.EventHandler(this.OnMoveUpClick);
            // 
            // mMoveDownItem
            // 
            this.mMoveDownItem.Name = "mMoveDownItem";
            this.mMoveDownItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.mMoveDownItem.Size = new System.Drawing.Size(202, 22);
            this.mMoveDownItem.Text = "Move down";
            this.mMoveDownItem.Click += new System.EventHandler(this.OnMoveDownClick);
            // 
            // mTreeImages
            // 
            this.mTreeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mTreeImages.ImageStream")));
            this.mTreeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mTreeImages.Images.SetKeyName(0, "arrow_green_right.png");
            this.mTreeImages.Images.SetKeyName(1, "arrow_green_angle_down.png");
            this.mTreeImages.Images.SetKeyName(2, "pin_yellow.png");
            this.mTreeImages.Images.SetKeyName(3, "book_open2.png");
            this.mTreeImages.Images.SetKeyName(4, "book_open.png");
            this.mTreeImages.Images.SetKeyName(5, "book_blue.png");
            // 
            // mLayoutSplitContainer
            // 
            this.mLayoutSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLayoutSplitContainer.Location = new System.Drawing.Point(0, 25);
            this.mLayoutSplitContainer.Name = "mLayoutSplitContainer";
            // 
            // mLayoutSplitContainer.Panel1
            // 
            this.mLayoutSplitContainer.Panel1.Controls.Add(this.mCategoryTreeView);
            // 
            // mLayoutSplitContainer.Panel2
            // 
            this.mLayoutSplitContainer.Panel2.Controls.Add(this.mAccountCodesListBox);
            this.mLayoutSplitContainer.Size = new System.Drawing.Size(684, 370);
            this.mLayoutSplitContainer.SplitterDistance = 343;
            this.mLayoutSplitContainer.TabIndex = 3;
            // 
            // mAccountCodesListBox
            // 
            this.mAccountCodesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mAccountCodesListBox.FormattingEnabled = true;
            this.mAccountCodesListBox.Location = new System.Drawing.Point(0, 0);
            this.mAccountCodesListBox.Name = "mAccountCodesListBox";
            this.mAccountCodesListBox.Size = new System.Drawing.Size(337, 370);
            this.mAccountCodesListBox.Sorted = true;
            this.mAccountCodesListBox.TabIndex = 0;
            this.mAccountCodesListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnAccountCodesListBoxMouseDown);
            // 
            // mControlsToolStrip
            // 
            this.mControlsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mControlsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddStripButton,
            this.mRenameStripButton,
            this.mDeleteStripButton,
            this.mStripSeparator1,
            this.mMoveUpStripButton,
            this.mMoveDownStripButton});
            this.mControlsToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mControlsToolStrip.Name = "mControlsToolStrip";
            this.mControlsToolStrip.Size = new System.Drawing.Size(684, 25);
            this.mControlsToolStrip.TabIndex = 5;
            this.mControlsToolStrip.Text = "toolStrip1";
            // 
            // mAddStripButton
            // 
            this.mAddStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mAddStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mAddStripButton.Image")));
            this.mAddStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mAddStripButton.Name = "mAddStripButton";
            this.mAddStripButton.Size = new System.Drawing.Size(23, 22);
            this.mAddStripButton.Text = "Add...";
            this.mAddStripButton.Click += new System.EventHandler(this.OnAddClick);
            // 
            // mRenameStripButton
            // 
            this.mRenameStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRenameStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mRenameStripButton.Image")));
            this.mRenameStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mRenameStripButton.Name = "mRenameStripButton";
            this.mRenameStripButton.Size = new System.Drawing.Size(23, 22);
            this.mRenameStripButton.Text = "Rename...";
            this.mRenameStripButton.Click += new System.EventHandler(this.OnRenameClick);
            // 
            // mDeleteStripButton
            // 
            this.mDeleteStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDeleteStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mDeleteStripButton.Image")));
            this.mDeleteStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mDeleteStripButton.Name = "mDeleteStripButton";
            this.mDeleteStripButton.Size = new System.Drawing.Size(23, 22);
            this.mDeleteStripButton.Text = "Delete";
            this.mDeleteStripButton.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // mStripSeparator1
            // 
            this.mStripSeparator1.Name = "mStripSeparator1";
            this.mStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // mMoveUpStripButton
            // 
            this.mMoveUpStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mMoveUpStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mMoveUpStripButton.Image")));
            this.mMoveUpStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mMoveUpStripButton.Name = "mMoveUpStripButton";
            this.mMoveUpStripButton.Size = new System.Drawing.Size(23, 22);
            this.mMoveUpStripButton.Text = "Move up";
            this.mMoveUpStripButton.Click += new System.EventHandler(this.OnMoveUpClick);
            // 
            // mMoveDownStripButton
            // 
            this.mMoveDownStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mMoveDownStripButton.Image = ((System.Drawing.Image)(resources.GetObject("mMoveDownStripButton.Image")));
            this.mMoveDownStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mMoveDownStripButton.Name = "mMoveDownStripButton";
            this.mMoveDownStripButton.Size = new System.Drawing.Size(23, 22);
            this.mMoveDownStripButton.Text = "Move down";
            this.mMoveDownStripButton.Click += new System.EventHandler(this.OnMoveDownClick);
            // 
            // mButtonPanel
            // 
            this.mButtonPanel.AutoSize = true;
            this.mButtonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mButtonPanel.Controls.Add(this.mCancelButton);
            this.mButtonPanel.Controls.Add(this.mOkayButton);
            this.mButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mButtonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.mButtonPanel.Location = new System.Drawing.Point(0, 395);
            this.mButtonPanel.Name = "mButtonPanel";
            this.mButtonPanel.Size = new System.Drawing.Size(684, 29);
            this.mButtonPanel.TabIndex = 1;
            // 
            // mCancelButton
            // 
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(606, 3);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 0;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mOkayButton
            // 
            this.mOkayButton.Location = new System.Drawing.Point(525, 3);
            this.mOkayButton.Name = "mOkayButton";
            this.mOkayButton.Size = new System.Drawing.Size(75, 23);
            this.mOkayButton.TabIndex = 1;
            this.mOkayButton.Text = "OK";
            this.mOkayButton.UseVisualStyleBackColor = true;
            this.mOkayButton.Click += new System.EventHandler(this.OnOkayButtonClick);
            // 
            // mAccountCodeLoaderWorker
            // 
            this.mAccountCodeLoaderWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnLoaderDoWork);
            this.mAccountCodeLoaderWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoaderWorkerRunWorkerCompleted);
            // 
            // mSaveChangesWorker
            // 
            this.mSaveChangesWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnSaveChangesWorkerDoWork);
            this.mSaveChangesWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSaveChangesWorkerRunWorkerCompleted);
            // 
            // AccountCodeCategoryDesigner
            // 
            this.AcceptButton = this.mOkayButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.ClientSize = new System.Drawing.Size(684, 424);
            this.Controls.Add(this.mLayoutSplitContainer);
            this.Controls.Add(this.mButtonPanel);
            this.Controls.Add(this.mControlsToolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccountCodeCategoryDesigner";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account code category designer";
            this.mTreeViewContextMenu.ResumeLayout(false);
            this.mLayoutSplitContainer.Panel1.ResumeLayout(false);
            this.mLayoutSplitContainer.Panel2.ResumeLayout(false);
            this.mLayoutSplitContainer.ResumeLayout(false);
            this.mControlsToolStrip.ResumeLayout(false);
            this.mControlsToolStrip.PerformLayout();
            this.mButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion
    }
}
