/*
 * A split layout page whose first splitter panel holds a SiteCategoryPage, which it exposes as
 * CategoryPage. LoadState hands this page's DataSourceContainer to the embedded page and loads
 * that page before the base load runs. PageLayout allows horizontal, vertical and extended
 * layouts, and SetActiveRecord passes a record index on to the embedded grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    public class SiteSplitLayoutPage : DataSplitLayoutPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SiteCategoryPage siteCategoryPage1;

        #region CONSTRUCTOR
        public SiteSplitLayoutPage()
        {
            InitializeComponent();
        }
        #endregion

        #region PROPERTIES

        public override CategoryPageBase CategoryPage
        {
            get { return siteCategoryPage1; }
        }

        public override void LoadState()
        {
            // The embedded page must receive the container before its own LoadState, and it is
            // loaded before base.LoadState.
            BindingSuspended = true;
            siteCategoryPage1.DataSourceContainer = DataSourceContainer;
            siteCategoryPage1.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            // Resets only the base; the embedded category page is not reset here.
            base.ResetState();
        }
        public override DisplayLayout PageLayout
        {
            // The flags are combined with bitwise OR, so all three layouts are offered at once.
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }
        public void SetActiveRecord(int index)
        {
            // The index is passed on unchanged; range handling is left to the grid.
            siteCategoryPage1.GroupingFilteredList.SetActiveRecord(index);
        }
        #endregion

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region COMPONENT DESIGNER GENERATED CODE
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteSplitLayoutPage));
            this.siteCategoryPage1 = new YourSiteExplorer.Pages.SiteCategoryPage();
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
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.siteCategoryPage1);
            this.splitContainer.Size = new System.Drawing.Size(1494, 391);
            this.splitContainer.SplitterDistance = 590;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TileFlipXYRotate90;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(1494, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(1494, 413);
            // 
            // siteCategoryPage1
            // 
            this.siteCategoryPage1.AutoScroll = true;
            this.siteCategoryPage1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.siteCategoryPage1.BackColor = System.Drawing.Color.White;
            this.siteCategoryPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.siteCategoryPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.siteCategoryPage1.FillLastColumn = true;
            this.siteCategoryPage1.HeaderVisible = false;
            this.siteCategoryPage1.Location = new System.Drawing.Point(0, 0);
            this.siteCategoryPage1.MinimumSize = new System.Drawing.Size(2, 2);
            this.siteCategoryPage1.Name = "siteCategoryPage1";
            this.siteCategoryPage1.Size = new System.Drawing.Size(590, 391);
            this.siteCategoryPage1.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("siteCategoryPage1.StandardColumns")));
            this.siteCategoryPage1.TabIndex = 0;
            this.siteCategoryPage1.UsePagingControl = true;
            // 
            // SiteSplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SiteSplitLayoutPage";
            this.Size = new System.Drawing.Size(1494, 453);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
