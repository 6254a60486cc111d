namespace YourSiteExplorer.Pages
{
    partial class QuickSetupBasePage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickSetupBasePage));
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.mLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblStart = new System.Windows.Forms.Label();
            this.txtPostfix = new System.Windows.Forms.TextBox();
            this.txtEnd = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtStart = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.lblPostfix = new System.Windows.Forms.Label();
            this.btnRun = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pnlTab = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.mLayoutPanel.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.pnlTab);
            this.panelContentContainer.Controls.Add(this.pnlGeneral);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Controls.Add(this.mLayoutPanel);
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
            this.pnlGeneral.Name = "pnlGeneral";
            // 
            // mLayoutPanel
            // 
            resources.ApplyResources(this.mLayoutPanel, "mLayoutPanel");
            this.mLayoutPanel.Controls.Add(this.lblStart, 0, 0);
            this.mLayoutPanel.Controls.Add(this.txtPostfix, 3, 1);
            this.mLayoutPanel.Controls.Add(this.txtEnd, 3, 0);
            this.mLayoutPanel.Controls.Add(this.txtPrefix, 1, 1);
            this.mLayoutPanel.Controls.Add(this.txtStart, 1, 0);
            this.mLayoutPanel.Controls.Add(this.lblEnd, 2, 0);
            this.mLayoutPanel.Controls.Add(this.lblPrefix, 0, 1);
            this.mLayoutPanel.Controls.Add(this.lblPostfix, 2, 1);
            this.mLayoutPanel.Name = "mLayoutPanel";
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";
            // 
            // txtPostfix
            // 
            resources.ApplyResources(this.txtPostfix, "txtPostfix");
            this.txtPostfix.Name = "txtPostfix";
            this.txtPostfix.Tag = "Postfix";
            // 
            // txtEnd
            // 
            this.txtEnd.AcceptsReturn = true;
            this.txtEnd.AllowLeadingZeros = true;
            resources.ApplyResources(this.txtEnd, "txtEnd");
            this.txtEnd.BackGroundColor = System.Drawing.SystemColors.Window;
            this.txtEnd.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.txtEnd.ClipMode = Syncfusion.Windows.Forms.Tools.CurrencyClipModes.IncludeFormatting;
            this.txtEnd.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtEnd.IntegerValue = ((long)(0));
            this.txtEnd.MinValue = ((long)(0));
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.NullString = "0";
            this.txtEnd.NumberGroupSeparator = "";
            this.txtEnd.OverflowIndicatorToolTipText = null;
            this.txtEnd.Tag = "End";
            // 
            // txtPrefix
            // 
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Tag = "Prefix";
            // 
            // txtStart
            // 
            this.txtStart.AllowLeadingZeros = true;
            resources.ApplyResources(this.txtStart, "txtStart");
            this.txtStart.BackGroundColor = System.Drawing.SystemColors.Window;
            this.txtStart.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.txtStart.ClipMode = Syncfusion.Windows.Forms.Tools.CurrencyClipModes.IncludeFormatting;
            this.txtStart.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtStart.IntegerValue = ((long)(0));
            this.txtStart.MinValue = ((long)(0));
            this.txtStart.Name = "txtStart";
            this.txtStart.NullString = "0";
            this.txtStart.NumberGroupSeparator = "";
            this.txtStart.OverflowIndicatorToolTipText = null;
            this.txtStart.Tag = "Start";
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "lblEnd");
            this.lblEnd.Name = "lblEnd";
            // 
            // lblPrefix
            // 
            resources.ApplyResources(this.lblPrefix, "lblPrefix");
            this.lblPrefix.Name = "lblPrefix";
            // 
            // lblPostfix
            // 
            resources.ApplyResources(this.lblPostfix, "lblPostfix");
            this.lblPostfix.Name = "lblPostfix";
            // 
            // btnRun
            // 
            this.btnRun.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Themed;
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlTab, "pnlTab");
            this.pnlTab.Name = "pnlTab";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.panel1.Controls.Add(this.btnRun);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // QuickSetupBasePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QuickSetupBasePage";
            this.VisibleChanged += new System.EventHandler(this.QuickSetupBasePage_VisibleChanged);
            this.Resize += new System.EventHandler(this.QuickSetupBasePage_Resize);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.mLayoutPanel.ResumeLayout(false);
            this.mLayoutPanel.PerformLayout();
            this.pnlTab.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        protected System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.Label lblStart;
        protected System.Windows.Forms.TextBox txtPostfix;
        protected System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label lblPostfix;
        private System.Windows.Forms.Label lblEnd;
        protected Syncfusion.Windows.Forms.ButtonAdv btnRun;
        protected System.Windows.Forms.Panel pnlTab;
        private System.Windows.Forms.Panel panel1;
        protected Syncfusion.Windows.Forms.Tools.IntegerTextBox txtStart;
        protected Syncfusion.Windows.Forms.Tools.IntegerTextBox txtEnd;
        private System.Windows.Forms.TableLayoutPanel mLayoutPanel;
        
    }
}
