namespace YourSiteExplorer.Dialogs.Ivr
{
    partial class SetVariableDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetVariableDialog));
            this.lblSelectQueueOrQueueGroup = new System.Windows.Forms.Label();
            this.mLblSetVariableName = new System.Windows.Forms.Label();
            this.mTbSetVariableName = new System.Windows.Forms.TextBox();
            this.mOkButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.mCancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lblName = new System.Windows.Forms.Label();
            this.ndhSetVariables = new YourSiteExplorer.NestedDesignerHost.Hosts.NDHSetVariable(m_workflowTypeFilter);
            this.SuspendLayout();
            // 
            // lblSelectQueueOrQueueGroup
            // 
            this.lblSelectQueueOrQueueGroup.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblSelectQueueOrQueueGroup, "lblSelectQueueOrQueueGroup");
            this.lblSelectQueueOrQueueGroup.Name = "lblSelectQueueOrQueueGroup";
            // 
            // mLblSetVariableName
            // 
            this.mLblSetVariableName.BackColor = System.Drawing.Color.Transparent;
            this.mLblSetVariableName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mLblSetVariableName, "mLblSetVariableName");
            this.mLblSetVariableName.Name = "mLblSetVariableName";
            // 
            // mTbSetVariableName
            // 
            this.mTbSetVariableName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.mTbSetVariableName, "mTbSetVariableName");
            this.mTbSetVariableName.Name = "mTbSetVariableName";
            // 
            // mOkButton
            // 
            this.mOkButton.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Values.Text = resources.GetString("mOkButton.Values.Text");
            this.mOkButton.Click += new System.EventHandler(this.OkButtonClicked);
            // 
            // mCancelButton
            // 
            this.mCancelButton.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Values.Text = resources.GetString("mCancelButton.Values.Text");
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // ndhSetVariables
            // 
            this.ndhSetVariables.Location = new System.Drawing.Point(3, 32);
            this.ndhSetVariables.Name = "ndhSetVariables";
            this.ndhSetVariables.Size = new System.Drawing.Size(686, 379);
            this.ndhSetVariables.TabIndex = 10;
            // 
            // SetVariableDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.mTbSetVariableName);
            this.Controls.Add(this.mLblSetVariableName);
            this.Controls.Add(this.lblSelectQueueOrQueueGroup);
            this.Controls.Add(this.ndhSetVariables);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetVariableDialog";
            this.UseOffice2007SchemeBackColor = true;
            this.Activated += new System.EventHandler(this.SetVariableDialog_Activated);
            this.Load += new System.EventHandler(this.SetVariableDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSelectQueueOrQueueGroup;
        private System.Windows.Forms.Label mLblSetVariableName;
        private System.Windows.Forms.TextBox mTbSetVariableName;
        private ComponentFactory.Krypton.Toolkit.KryptonButton mOkButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton mCancelButton;
        private System.Windows.Forms.Label lblName;
    }
}
