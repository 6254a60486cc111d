namespace jaltaRen.CustomControls
{
    partial class ActiveDirectorySelector
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveDirectorySelector));
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.mAddedToolTipsLabel = new System.Windows.Forms.ToolTip(this.components);
            this.mSelectedItemsView = new System.Windows.Forms.ListView();
            this.mColumn = new System.Windows.Forms.ColumnHeader();
            this.mSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mActiveDirectoryBrowser = new ActiveDirectoryBrowser();
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mCountProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mNumberToImportLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mWarningTextBox = new System.Windows.Forms.TextBox();
            this.mEntryCountWorker = new System.ComponentModel.BackgroundWorker();
            this.mSplitContainer.Panel1.SuspendLayout();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            this.mStatusStrip.SuspendLayout();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.OnRemoveClick);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddClick);
            // 
            // mSelectedItemsView
            // 
            resources.ApplyResources(this.mSelectedItemsView, "mSelectedItemsView");
            this.mSelectedItemsView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumn});
            this.mSelectedItemsView.FullRowSelect = true;
            this.mSelectedItemsView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mSelectedItemsView.Name = "mSelectedItemsView";
            this.mSelectedItemsView.UseCompatibleStateImageBehavior = false;
            this.mSelectedItemsView.View = System.Windows.Forms.View.Details;
            // 
            // mColumn
            // 
            resources.ApplyResources(this.mColumn, "mColumn");
            // 
            // mSplitContainer
            // 
            resources.ApplyResources(this.mSplitContainer, "mSplitContainer");
            this.mSplitContainer.Name = "mSplitContainer";
            // 
            // mSplitContainer.Panel1
            // 
            this.mSplitContainer.Panel1.Controls.Add(this.mActiveDirectoryBrowser);
            // 
            // mSplitContainer.Panel2
            // 
            this.mSplitContainer.Panel2.Controls.Add(this.mSelectedItemsView);
            this.mSplitContainer.Panel2.Controls.Add(this.mStatusStrip);
            this.mSplitContainer.Panel2.Controls.Add(this.btnAdd);
            this.mSplitContainer.Panel2.Controls.Add(this.btnRemove);
            // 
            // mActiveDirectoryBrowser
            // 
            resources.ApplyResources(this.mActiveDirectoryBrowser, "mActiveDirectoryBrowser");
            this.mActiveDirectoryBrowser.Name = "mActiveDirectoryBrowser";
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCountProgressBar,
            this.mNumberToImportLabel});
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Name = "mStatusStrip";
            this.mStatusStrip.SizingGrip = false;
            // 
            // mCountProgressBar
            // 
            this.mCountProgressBar.Name = "mCountProgressBar";
            resources.ApplyResources(this.mCountProgressBar, "mCountProgressBar");
            // 
            // mNumberToImportLabel
            // 
            this.mNumberToImportLabel.Name = "mNumberToImportLabel";
            resources.ApplyResources(this.mNumberToImportLabel, "mNumberToImportLabel");
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mSplitContainer, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mWarningTextBox, 0, 0);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mWarningTextBox
            // 
            this.mWarningTextBox.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.mWarningTextBox, "mWarningTextBox");
            this.mWarningTextBox.Name = "mWarningTextBox";
            // 
            // mEntryCountWorker
            // 
            this.mEntryCountWorker.WorkerSupportsCancellation = true;
            this.mEntryCountWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnEntryCountWorkerDoWork);
            this.mEntryCountWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnEntryCountWorkerRunWorkerCompleted);
            // 
            // ActiveDirectorySelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayoutPanel);
            this.Name = "ActiveDirectorySelector";
            this.mSplitContainer.Panel1.ResumeLayout(false);
            this.mSplitContainer.Panel1.PerformLayout();
            this.mSplitContainer.Panel2.ResumeLayout(false);
            this.mSplitContainer.Panel2.PerformLayout();
            this.mSplitContainer.ResumeLayout(false);
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private ActiveDirectoryBrowser mActiveDirectoryBrowser;
        private System.Windows.Forms.ToolTip mAddedToolTipsLabel;
        private System.Windows.Forms.ListView mSelectedItemsView;
        private System.Windows.Forms.ColumnHeader mColumn;
        private System.Windows.Forms.SplitContainer mSplitContainer;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        private System.Windows.Forms.TextBox mWarningTextBox;
        private System.ComponentModel.BackgroundWorker mEntryCountWorker;
        private System.Windows.Forms.StatusStrip mStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mNumberToImportLabel;
        private System.Windows.Forms.ToolStripProgressBar mCountProgressBar;
    }
}
