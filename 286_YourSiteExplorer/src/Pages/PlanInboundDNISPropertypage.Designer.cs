using YourSiteExplorer.Controls;

namespace YourSiteExplorer.Pages
{
    partial class PlanInboundDNISPropertyPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanInboundDNISPropertyPage));
            this.lblDNIS = new System.Windows.Forms.Label();
            this.lblCallRate = new System.Windows.Forms.Label();
            this.lblCallType = new System.Windows.Forms.Label();
            this.txtDNIS = new System.Windows.Forms.Label();
            this.toolStripBreadCrumbs = new System.Windows.Forms.ToolStrip();
            this.ucCallType = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucCallRate = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.mLayoutPanel);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // lblDNIS
            // 
            resources.ApplyResources(this.lblDNIS, "lblDNIS");
            this.lblDNIS.Name = "lblDNIS";
            // 
            // lblCallRate
            // 
            resources.ApplyResources(this.lblCallRate, "lblCallRate");
            this.lblCallRate.Name = "lblCallRate";
            // 
            // lblCallType
            // 
            resources.ApplyResources(this.lblCallType, "lblCallType");
            this.lblCallType.Name = "lblCallType";
            // 
            // txtDNIS
            // 
            resources.ApplyResources(this.txtDNIS, "txtDNIS");
            this.txtDNIS.Name = "txtDNIS";
            // 
            // toolStripBreadCrumbs
            // 
            resources.ApplyResources(this.toolStripBreadCrumbs, "toolStripBreadCrumbs");
            this.toolStripBreadCrumbs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripBreadCrumbs.Name = "toolStripBreadCrumbs";
            // 
            // ucCallType
            // 
            resources.ApplyResources(this.ucCallType, "ucCallType");
            this.ucCallType.Name = "ucCallType";
            this.ucCallType.LaunchSelectionDialog += new System.EventHandler(this.ucCallType_LaunchSelectionDialog);
            // 
            // ucCallRate
            // 
            resources.ApplyResources(this.ucCallRate, "ucCallRate");
            this.ucCallRate.Name = "ucCallRate";
            this.ucCallRate.LaunchSelectionDialog += new System.EventHandler(this.ucCallRate_LaunchSelectionDialog);
            //
            // mLayoutPanel
            //
            resources.ApplyResources(this.mLayoutPanel, "mLayoutPanel");
            this.mLayoutPanel.Controls.Add(this.lblDNIS, 0, 0);
            this.mLayoutPanel.Controls.Add(this.ucCallRate, 1, 2);
            this.mLayoutPanel.Controls.Add(this.txtDNIS, 1, 0);
            this.mLayoutPanel.Controls.Add(this.lblCallRate, 0, 2);
            this.mLayoutPanel.Controls.Add(this.ucCallType, 1, 1);
            this.mLayoutPanel.Controls.Add(this.lblCallType, 0, 1);
            this.mLayoutPanel.Name = "mLayoutPanel";
            // 
            // PlanInboundDNISPropertyPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripBreadCrumbs);
            this.HeaderVisible = false;
            this.Name = "PlanInboundDNISPropertyPage";
            this.Controls.SetChildIndex(this.toolStripBreadCrumbs, 0);
            this.Controls.SetChildIndex(this.panelBaseHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mLayoutPanel.ResumeLayout(false);
            this.mLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        protected System.Windows.Forms.Label lblDNIS;
        protected System.Windows.Forms.Label lblCallRate;
        protected System.Windows.Forms.Label lblCallType;
        protected System.Windows.Forms.Label txtDNIS;
        
        #region FormElements
        private System.Windows.Forms.ToolStrip toolStripBreadCrumbs;
        private EntityCollectionControl ucCallRate;
        private EntityCollectionControl ucCallType;
        private System.Windows.Forms.TableLayoutPanel mLayoutPanel;
        #endregion
    }
}
