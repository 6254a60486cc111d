namespace YourSiteExplorer.Pages
{
    partial class DNISQuickSetupPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISQuickSetupPage));
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tmShortAbandon = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.tmServiceLevel = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.lblServiceLevel = new System.Windows.Forms.Label();
            this.lblShrtAbdn = new System.Windows.Forms.Label();
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();

            this.pnlGeneral.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.tabControlAdv.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlGeneral
            //
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");

            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;

            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.tabControlAdv);
            resources.ApplyResources(this.pnlTab, "pnlTab");
            this.pnlTab.Controls.SetChildIndex(this.tabControlAdv, 0);
            //
            // kryptonHeader
            //
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));

            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;

            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            //
            // tabControlAdv
            //
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageGeneral);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            //
            // tabPageGeneral
            //
            this.tabPageGeneral.Controls.Add(this.ucMediaServer);
            this.tabPageGeneral.Controls.Add(this.tmShortAbandon);
            this.tabPageGeneral.Controls.Add(this.tmServiceLevel);
            this.tabPageGeneral.Controls.Add(this.lblServiceLevel);
            this.tabPageGeneral.Controls.Add(this.lblShrtAbdn);
            this.tabPageGeneral.Controls.Add(this.lblMediaServer);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ThemesEnabled = false;



            // 
            // tmShortAbandon
            // 
            this.tmShortAbandon.BackColor = System.Drawing.Color.White;
            this.tmShortAbandon.BorderColor = System.Drawing.Color.SteelBlue;
            this.tmShortAbandon.ChangeSecondsManually = true;
            this.tmShortAbandon.DisplaySeconds = true;
            resources.ApplyResources(this.tmShortAbandon, "tmShortAbandon");
            this.tmShortAbandon.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.tmShortAbandon.Name = "tmShortAbandon";
            this.tmShortAbandon.Tag = "Abandon";
            this.tmShortAbandon.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // tmServiceLevel
            // 
            this.tmServiceLevel.BackColor = System.Drawing.Color.White;
            this.tmServiceLevel.BorderColor = System.Drawing.Color.SteelBlue;
            this.tmServiceLevel.ChangeSecondsManually = true;
            this.tmServiceLevel.DisplaySeconds = true;
            resources.ApplyResources(this.tmServiceLevel, "tmServiceLevel");
            this.tmServiceLevel.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.tmServiceLevel.Name = "tmServiceLevel";
            this.tmServiceLevel.Tag = "ServiceLevel";
            this.tmServiceLevel.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // lblServiceLevel
            // 
            resources.ApplyResources(this.lblServiceLevel, "lblServiceLevel");
            this.lblServiceLevel.Name = "lblServiceLevel";
            // 
            // lblShrtAbdn
            // 
            resources.ApplyResources(this.lblShrtAbdn, "lblShrtAbdn");
            this.lblShrtAbdn.Name = "lblShrtAbdn";
            // 
            // lblMediaServer
            // 
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.Name = "lblMediaServer";

            // 
            // ucMediaServer
            // 
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButton = false;



            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);

            // 
            // DNISQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DNISQuickSetupPage";



            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.pnlTab.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Control Declarations
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;
        private System.Windows.Forms.Label lblMediaServer;
        private System.Windows.Forms.Label lblServiceLevel;
        private System.Windows.Forms.Label lblShrtAbdn;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl tmShortAbandon;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl tmServiceLevel;


        #endregion

        #endregion

        private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;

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
    }
}
