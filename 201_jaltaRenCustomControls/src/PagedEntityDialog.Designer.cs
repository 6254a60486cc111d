namespace jaltaRen.CustomControls
{
    partial class PagedEntityDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagedEntityDialog));
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mGroupingFilteredPagedList = new jaltaRen.CustomControls.GroupingFilteredPagedList();
            this.mButtonPanel = new System.Windows.Forms.Panel();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOkayButton = new System.Windows.Forms.Button();
            this.mTableLayoutPanel.SuspendLayout();
            this.mButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mGroupingFilteredPagedList, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mButtonPanel, 0, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mGroupingFilteredPagedList
            // 
            resources.ApplyResources(this.mGroupingFilteredPagedList, "mGroupingFilteredPagedList");
            this.mGroupingFilteredPagedList.HeaderText = "Page Header";
            this.mGroupingFilteredPagedList.HeaderVisible = true;
            this.mGroupingFilteredPagedList.Name = "mGroupingFilteredPagedList";
            this.mGroupingFilteredPagedList.PageSize = 0;
            this.mGroupingFilteredPagedList.ShowCheckBoxes = false;
            this.mGroupingFilteredPagedList.SortByColumnName = null;
            // 
            // mButtonPanel
            // 
            resources.ApplyResources(this.mButtonPanel, "mButtonPanel");
            this.mButtonPanel.Controls.Add(this.mCancelButton);
            this.mButtonPanel.Controls.Add(this.mOkayButton);
            this.mButtonPanel.Name = "mButtonPanel";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mOkayButton
            // 
            resources.ApplyResources(this.mOkayButton, "mOkayButton");
            this.mOkayButton.Name = "mOkayButton";
            this.mOkayButton.UseVisualStyleBackColor = true;
            this.mOkayButton.Click += new System.EventHandler(this.mOkayButton_Click);
            // 
            // PagedEntityDialog
            // 
            this.AcceptButton = this.mOkayButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mTableLayoutPanel);
            this.MinimizeBox = false;
            this.Name = "PagedEntityDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PagedEntityDialog_FormClosing);
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.mButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        private GroupingFilteredPagedList mGroupingFilteredPagedList;
        private System.Windows.Forms.Panel mButtonPanel;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mOkayButton;
    }
}
