using jaltaRen.CustomControls.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using System.Drawing;

    partial class TimeOffCategorySplitLayoutPage
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeOffCategorySplitLayoutPage));
			this.timeOffCategoryPage = new YourSiteExplorer.Pages.TimeOffCategoryPage();
            this.timeOffQuickSetupPage = new YourSiteExplorer.Pages.TimeOffQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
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
            this.splitContainer.Panel1.Controls.Add(this.timeOffCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.timeOffQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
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
            // timeOffCategoryPage
            // 
            resources.ApplyResources(this.timeOffCategoryPage, "timeOffCategoryPage");
            this.timeOffCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.timeOffCategoryPage.BackColor = System.Drawing.Color.White;
            this.timeOffCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.timeOffCategoryPage.HeaderVisible = false;
            this.timeOffCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.timeOffCategoryPage.Name = "timeOffCategoryPage";
            this.timeOffCategoryPage.UsePagingControl = false;
            // 
            // timeOffQuickSetupPage
            // 
            resources.ApplyResources(this.timeOffQuickSetupPage, "timeOffQuickSetupPage");
            this.timeOffQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.timeOffQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.timeOffQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.timeOffQuickSetupPage.DataSourceContainer = null;
            this.timeOffQuickSetupPage.CategoryPageBelonged = null;
            this.timeOffQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.timeOffQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.timeOffQuickSetupPage.Image = null;
            this.timeOffQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.timeOffQuickSetupPage.Name = "timeOffQuickSetupPage";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeOffCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
