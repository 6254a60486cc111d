namespace YourSiteExplorer.Pages
{
    partial class TrafficPage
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrafficPage));
            this.label1 = new System.Windows.Forms.Label();
            this.mReportingLabel = new System.Windows.Forms.Label();
            this.mMediaServerLabel = new System.Windows.Forms.Label();
            this.mNameTextBox = new System.Windows.Forms.TextBox();
            this.mReportingTextBox = new System.Windows.Forms.TextBox();
            this.mMediaServerCollectionControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mTrafficTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mTrafficTypeLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mReportingLabel
            // 
            resources.ApplyResources(this.mReportingLabel, "mReportingLabel");
            this.mReportingLabel.Name = "mReportingLabel";
            // 
            // mMediaServerLabel
            // 
            resources.ApplyResources(this.mMediaServerLabel, "mMediaServerLabel");
            this.mMediaServerLabel.Name = "mMediaServerLabel";
            // 
            // mNameTextBox
            // 
            resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
            this.mNameTextBox.Name = "mNameTextBox";
            // 
            // mReportingTextBox
            // 
            resources.ApplyResources(this.mReportingTextBox, "mReportingTextBox");
            this.mReportingTextBox.Name = "mReportingTextBox";
            // 
            // mMediaServerCollectionControl
            // 
            this.mMediaServerCollectionControl.CustomHandlingOfClear = false;
            resources.ApplyResources(this.mMediaServerCollectionControl, "mMediaServerCollectionControl");
            this.mMediaServerCollectionControl.Name = "mMediaServerCollectionControl";
            this.mMediaServerCollectionControl.LaunchSelectionDialog += new System.EventHandler(this.mMediaServerCollectionControl_LaunchSelectionDialog);
            // 
            // mTrafficTypeComboBox
            // 
            this.mTrafficTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTrafficTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mTrafficTypeComboBox, "mTrafficTypeComboBox");
            this.mTrafficTypeComboBox.Name = "mTrafficTypeComboBox";
            // 
            // mTrafficTypeLabel
            // 
            resources.ApplyResources(this.mTrafficTypeLabel, "mTrafficTypeLabel");
            this.mTrafficTypeLabel.Name = "mTrafficTypeLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mMediaServerLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.mTrafficTypeLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mReportingLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mMediaServerCollectionControl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.mTrafficTypeComboBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mReportingTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mNameTextBox, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TrafficPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrafficPage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label mMediaServerLabel;
        private System.Windows.Forms.Label mReportingLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mReportingTextBox;
        private System.Windows.Forms.TextBox mNameTextBox;
        private YourSiteExplorer.Controls.EntityCollectionControl mMediaServerCollectionControl;
        private System.Windows.Forms.Label mTrafficTypeLabel;
        private System.Windows.Forms.ComboBox mTrafficTypeComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
