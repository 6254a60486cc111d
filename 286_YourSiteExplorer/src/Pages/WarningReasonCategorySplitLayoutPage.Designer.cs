using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    partial class WarningReasonCategorySplitLayoutPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private WarningReasonCategoryPage warningReasonCategoryPage;

        private WarningReasonPage warningReasonPage;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WarningReasonCategorySplitLayoutPage));
            this.warningReasonCategoryPage = new YourSiteExplorer.Pages.WarningReasonCategoryPage();
            this.warningReasonPage = new YourSiteExplorer.Pages.WarningReasonPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
 
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.warningReasonCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.SplitterDistance = 590;
            this.splitContainer.Panel2.Controls.Add(this.warningReasonPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.SplitterDistance = 533;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // warningReasonCategoryPage
            // 
            resources.ApplyResources(this.warningReasonCategoryPage, "warningReasonCategoryPage");
            this.warningReasonCategoryPage.AutoScroll = true;
            this.warningReasonCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.warningReasonCategoryPage.BackColor = System.Drawing.Color.White;
            this.warningReasonCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.warningReasonCategoryPage.WarningReasonSourceCollection = null;
            this.warningReasonCategoryPage.FillLastColumn = true;
            this.warningReasonCategoryPage.Name = "warningReasonCategoryPage";
            this.warningReasonCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("warningReasonCategoryPage.StandardColumns")));
            this.warningReasonCategoryPage.SupressDataSourceChangedHandle = false;
            this.warningReasonCategoryPage.UsePagingControl = true;
            this.warningReasonCategoryPage.DataSourceContainer = null;
            this.warningReasonCategoryPage.HeaderVisible = false;
            // 
            // warningReasonPage
            // 
            resources.ApplyResources(this.warningReasonPage, "warningReasonPage");
            this.warningReasonPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.warningReasonPage.BackColor = System.Drawing.Color.White;
            this.warningReasonPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.warningReasonPage.DataSourceContainer = null;
            this.warningReasonPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.warningReasonPage.GradientStartColor = System.Drawing.Color.White;
            this.warningReasonPage.Image = null;
            this.warningReasonPage.Name = "warningReasonPage";
            this.warningReasonPage.Visible = false;
            this.warningReasonPage.Dock = DockStyle.Fill;
            // 
            // WarningReasonCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Name = "WarningReasonCategorySplitLayoutPage";
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
           

            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
