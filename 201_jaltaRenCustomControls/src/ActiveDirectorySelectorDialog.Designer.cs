namespace jaltaRen.CustomControls
{
    partial class ActiveDirectorySelectorDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveDirectorySelectorDialog));
            this.mActiveDirectorySelector = new ActiveDirectorySelector();
            this.mOkayButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mActiveDirectorySelector
            // 
            resources.ApplyResources(this.mActiveDirectorySelector, "mActiveDirectorySelector");
            this.mActiveDirectorySelector.Name = "mActiveDirectorySelector";
            // 
            // mOkayButton
            // 
            resources.ApplyResources(this.mOkayButton, "mOkayButton");
            this.mOkayButton.Name = "mOkayButton";
            this.mOkayButton.UseVisualStyleBackColor = true;
            this.mOkayButton.Click += new System.EventHandler(this.mOkayButton_Click);
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // ActiveDirectorySelectorDialog
            // 
            this.AcceptButton = this.mOkayButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkayButton);
            this.Controls.Add(this.mActiveDirectorySelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ActiveDirectorySelectorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private ActiveDirectorySelector mActiveDirectorySelector;
        private System.Windows.Forms.Button mOkayButton;
        private System.Windows.Forms.Button mCancelButton;
    }
}
