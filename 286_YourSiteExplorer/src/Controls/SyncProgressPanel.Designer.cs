namespace YourSiteExplorer.Controls
{
    partial class SyncProgressPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncProgressPanel));
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.progressBarOverall = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.lblOverallStatus = new System.Windows.Forms.Label();
            this.buttonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tvMediaServersSubPhaseProgress = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pictureBoxAnimatedGif = new System.Windows.Forms.PictureBox();
            this.syncJobDetails = new YourSiteExplorer.Controls.SyncJobDetails();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.Controls.Add(this.progressBarOverall, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.lblOverallStatus, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.tvMediaServersSubPhaseProgress, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.lblHeader, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pictureBoxAnimatedGif, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.syncJobDetails, 0, 2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // progressBarOverall
            // 
            resources.ApplyResources(this.progressBarOverall, "progressBarOverall");
            this.progressBarOverall.BackGradientEndColor = System.Drawing.Color.White;
            this.progressBarOverall.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.progressBarOverall.BackgroundFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.Custom;
            this.progressBarOverall.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.Gradient;
            this.progressBarOverall.BackMultipleColors = new System.Drawing.Color[0];
            this.progressBarOverall.BackSegments = false;
            this.progressBarOverall.BackTubeEndColor = System.Drawing.Color.White;
            this.progressBarOverall.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.progressBarOverall.BorderColor = System.Drawing.Color.Black;
            this.progressBarOverall.CustomWaitingRender = false;
            this.progressBarOverall.FontColor = System.Drawing.Color.Black;
            this.progressBarOverall.ForeColor = System.Drawing.Color.Lime;
            this.progressBarOverall.ForegroundImage = null;
            this.progressBarOverall.ForeSegments = false;
            this.progressBarOverall.GradientEndColor = System.Drawing.Color.Lime;
            this.progressBarOverall.GradientStartColor = System.Drawing.Color.Transparent;
            this.progressBarOverall.MultipleColors = new System.Drawing.Color[0];
            this.progressBarOverall.Name = "progressBarOverall";
            this.progressBarOverall.ProgressFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Custom;
            this.progressBarOverall.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Custom;
            this.progressBarOverall.SegmentWidth = 12;
            this.progressBarOverall.TextShadow = false;
            this.progressBarOverall.ThemesEnabled = true;
            this.progressBarOverall.TubeEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.progressBarOverall.TubeStartColor = System.Drawing.Color.Lime;
            this.progressBarOverall.Value = 0;
            this.progressBarOverall.WaitingGradientInterval = 100;
            this.progressBarOverall.WaitingGradientWidth = 100;
            // 
            // lblOverallStatus
            // 
            resources.ApplyResources(this.lblOverallStatus, "lblOverallStatus");
            this.lblOverallStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblOverallStatus.ForeColor = System.Drawing.Color.Black;
            this.lblOverallStatus.Name = "lblOverallStatus";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Values.ExtraText = resources.GetString("buttonCancel.Values.ExtraText");
            this.buttonCancel.Values.Image = null;
            this.buttonCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonCancel.Values.Text = resources.GetString("buttonCancel.Values.Text");
            // 
            // tvMediaServersSubPhaseProgress
            // 
            resources.ApplyResources(this.tvMediaServersSubPhaseProgress, "tvMediaServersSubPhaseProgress");
            this.tvMediaServersSubPhaseProgress.BackColor = System.Drawing.Color.Transparent;
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.tvMediaServersSubPhaseProgress.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.tvMediaServersSubPhaseProgress.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.tvMediaServersSubPhaseProgress.BorderColor = System.Drawing.Color.Transparent;
            this.tvMediaServersSubPhaseProgress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMediaServersSubPhaseProgress.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMediaServersSubPhaseProgress.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("tvMediaServersSubPhaseProgress.HelpTextControl.Location")));
            this.tvMediaServersSubPhaseProgress.HelpTextControl.Name = "helpText";
            this.tvMediaServersSubPhaseProgress.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("tvMediaServersSubPhaseProgress.HelpTextControl.Size")));
            this.tvMediaServersSubPhaseProgress.HelpTextControl.TabIndex = ((int)(resources.GetObject("tvMediaServersSubPhaseProgress.HelpTextControl.TabIndex")));
            this.tvMediaServersSubPhaseProgress.HelpTextControl.Text = resources.GetString("tvMediaServersSubPhaseProgress.HelpTextControl.Text");
            this.tvMediaServersSubPhaseProgress.Name = "tvMediaServersSubPhaseProgress";
            this.tvMediaServersSubPhaseProgress.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.tvMediaServersSubPhaseProgress.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMediaServersSubPhaseProgress.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("tvMediaServersSubPhaseProgress.ToolTipControl.Location")));
            this.tvMediaServersSubPhaseProgress.ToolTipControl.Name = "toolTip";
            this.tvMediaServersSubPhaseProgress.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("tvMediaServersSubPhaseProgress.ToolTipControl.Size")));
            this.tvMediaServersSubPhaseProgress.ToolTipControl.TabIndex = ((int)(resources.GetObject("tvMediaServersSubPhaseProgress.ToolTipControl.TabIndex")));
            this.tvMediaServersSubPhaseProgress.ToolTipControl.Text = resources.GetString("tvMediaServersSubPhaseProgress.ToolTipControl.Text");
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.ForeColor = System.Drawing.Color.Black;
            this.lblHeader.Name = "lblHeader";
            // 
            // pictureBoxAnimatedGif
            // 
            resources.ApplyResources(this.pictureBoxAnimatedGif, "pictureBoxAnimatedGif");
            this.pictureBoxAnimatedGif.Name = "pictureBoxAnimatedGif";
            this.pictureBoxAnimatedGif.TabStop = false;
            // 
            // syncJobDetails
            // 
            resources.ApplyResources(this.syncJobDetails, "syncJobDetails");
            this.syncJobDetails.BackColor = System.Drawing.Color.Transparent;
            this.syncJobDetails.Name = "syncJobDetails";
            // 
            // SyncProgressPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "SyncProgressPanel";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBarOverall;
        private System.Windows.Forms.Label lblOverallStatus;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonCancel;
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv tvMediaServersSubPhaseProgress;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox pictureBoxAnimatedGif;
        private SyncJobDetails syncJobDetails;
    }
}
