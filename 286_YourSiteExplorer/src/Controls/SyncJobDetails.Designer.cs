namespace YourSiteExplorer.Controls
{
    partial class SyncJobDetails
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncJobDetails));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblSyncType = new System.Windows.Forms.Label();
            this.lblRequstedBy = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblAutoCommit = new System.Windows.Forms.Label();
            this.lblStartTimeValue = new System.Windows.Forms.Label();
            this.lblRequestedByValue = new System.Windows.Forms.Label();
            this.lblAutoCommitValue = new System.Windows.Forms.Label();
            this.lblSyncTypeValue = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.lblEndTimeValue = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblDurationValue = new System.Windows.Forms.Label();
            this.lblMediaServers = new System.Windows.Forms.Label();
            this.lblMediaServersValue = new System.Windows.Forms.Label();
            this.lblJobId = new System.Windows.Forms.Label();
            this.lblRequestIdValue = new System.Windows.Forms.Label();
            this.mErrorLinkLabel = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblEndTime, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.mErrorLinkLabel, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.lblSyncType, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblRequstedBy, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lblStartTime, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.lblAutoCommit, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.lblStartTimeValue, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.lblRequestedByValue, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.lblAutoCommitValue, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.lblSyncTypeValue, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblError, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.lblEndTimeValue, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.lblDuration, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.lblDurationValue, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.lblMediaServers, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.lblMediaServersValue, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblJobId, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lblRequestIdValue, 1, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // lblSyncType
            // 
            resources.ApplyResources(this.lblSyncType, "lblSyncType");
            this.lblSyncType.Name = "lblSyncType";
            // 
            // lblRequstedBy
            // 
            resources.ApplyResources(this.lblRequstedBy, "lblRequstedBy");
            this.lblRequstedBy.Name = "lblRequstedBy";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // lblAutoCommit
            // 
            resources.ApplyResources(this.lblAutoCommit, "lblAutoCommit");
            this.lblAutoCommit.Name = "lblAutoCommit";
            // 
            // lblStartTimeValue
            // 
            resources.ApplyResources(this.lblStartTimeValue, "lblStartTimeValue");
            this.lblStartTimeValue.Name = "lblStartTimeValue";
            // 
            // lblRequestedByValue
            // 
            resources.ApplyResources(this.lblRequestedByValue, "lblRequestedByValue");
            this.lblRequestedByValue.Name = "lblRequestedByValue";
            // 
            // lblAutoCommitValue
            // 
            resources.ApplyResources(this.lblAutoCommitValue, "lblAutoCommitValue");
            this.lblAutoCommitValue.Name = "lblAutoCommitValue";
            // 
            // lblSyncTypeValue
            // 
            resources.ApplyResources(this.lblSyncTypeValue, "lblSyncTypeValue");
            this.lblSyncTypeValue.Name = "lblSyncTypeValue";
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            // 
            // lblEndTimeValue
            // 
            resources.ApplyResources(this.lblEndTimeValue, "lblEndTimeValue");
            this.lblEndTimeValue.Name = "lblEndTimeValue";
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, "lblDuration");
            this.lblDuration.Name = "lblDuration";
            // 
            // lblDurationValue
            // 
            resources.ApplyResources(this.lblDurationValue, "lblDurationValue");
            this.lblDurationValue.Name = "lblDurationValue";
            // 
            // lblMediaServers
            // 
            resources.ApplyResources(this.lblMediaServers, "lblMediaServers");
            this.lblMediaServers.Name = "lblMediaServers";
            // 
            // lblMediaServersValue
            // 
            resources.ApplyResources(this.lblMediaServersValue, "lblMediaServersValue");
            this.lblMediaServersValue.Name = "lblMediaServersValue";
            // 
            // lblJobId
            // 
            resources.ApplyResources(this.lblJobId, "lblJobId");
            this.lblJobId.Name = "lblJobId";
            // 
            // lblRequestIdValue
            // 
            resources.ApplyResources(this.lblRequestIdValue, "lblRequestIdValue");
            this.lblRequestIdValue.Name = "lblRequestIdValue";
            // 
            // mErrorLinkLabel
            // 
            resources.ApplyResources(this.mErrorLinkLabel, "mErrorLinkLabel");
            this.mErrorLinkLabel.Name = "mErrorLinkLabel";
            this.mErrorLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnErrorLinkLabelLinkClicked);
            // 
            // SyncJobDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SyncJobDetails";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblRequstedBy;
        private System.Windows.Forms.Label lblAutoCommit;
        private System.Windows.Forms.Label lblStartTimeValue;
        private System.Windows.Forms.Label lblRequestedByValue;
        private System.Windows.Forms.Label lblAutoCommitValue;
        private System.Windows.Forms.Label lblSyncType;
        private System.Windows.Forms.Label lblSyncTypeValue;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblEndTimeValue;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblDurationValue;
        private System.Windows.Forms.Label lblMediaServers;
        private System.Windows.Forms.Label lblMediaServersValue;
        private System.Windows.Forms.Label lblJobId;
        private System.Windows.Forms.Label lblRequestIdValue;
        private System.Windows.Forms.LinkLabel mErrorLinkLabel;
    }
}
