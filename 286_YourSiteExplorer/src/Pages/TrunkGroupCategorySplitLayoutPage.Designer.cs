using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Pages
{
    partial class TrunkGroupCategorySplitLayoutPage
    {
       

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrunkGroupCategorySplitLayoutPage));
            this.trunkGroupCategoryPage = new TrunkGroupCategoryPage();
            this.trunkGroupQuickSetupPage = new TrunkGroupQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.trunkGroupCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.trunkGroupQuickSetupPage);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // trunkGroupCategoryPage
            // 
            resources.ApplyResources(this.trunkGroupCategoryPage, "trunkGroupCategoryPage");
            this.trunkGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.trunkGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.trunkGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trunkGroupCategoryPage.FillLastColumn = true;
            this.trunkGroupCategoryPage.HeaderVisible = false;
            this.trunkGroupCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.trunkGroupCategoryPage.Name = "trunkGroupCategoryPage";
            this.trunkGroupCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("trunkGroupCategoryPage.StandardColumns")));
            this.trunkGroupCategoryPage.UsePagingControl = false;
            // 
            // trunkGroupQuickSetupPage
            // 
            resources.ApplyResources(this.trunkGroupQuickSetupPage, "trunkGroupQuickSetupPage");
            this.trunkGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.trunkGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.trunkGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trunkGroupQuickSetupPage.DataSourceContainer = null;
            this.trunkGroupQuickSetupPage.CategoryPageBelonged = null;
            this.trunkGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.trunkGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.trunkGroupQuickSetupPage.Image = null;
            this.trunkGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.trunkGroupQuickSetupPage.Name = "trunkGroupQuickSetupPage";
            // 
            // TrunkGroupCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrunkGroupCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
