/*
 * Wraps a DBCategoryPage in the first panel of a split layout and forwards state calls to it.
 * LoadState hands this page's DataSourceContainer to the inner page, loads the inner page and then
 * the base. ResetState resets the base first and then the inner page. CategoryPage exposes the
 * inner page, and the event and timer overrides only call the base.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.CustomControls.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Represents a category page that allows the inputting of data for a specific category.
    /// </summary>
    public class DBCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The inner page lives in splitContainer.Panel1, and CategoryPage returns it.
        /// </summary>
        private DBCategoryPage odbcCategoryPage;

        public DBCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        public override CategoryPageBase CategoryPage
        {
            get
            {
                return odbcCategoryPage;
            }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            // The container must be assigned before the inner LoadState runs, because the inner
            // page's add handlers write new providers into DataSourceContainer.DataSource.
            odbcCategoryPage.DataSourceContainer = DataSourceContainer;
            odbcCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            odbcCategoryPage.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                // Combines the horizontal, vertical and extended layout flags into a single value.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();
        }
        protected override void hookEvents()
        {
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBCategorySplitLayoutPage));
            odbcCategoryPage = new DBCategoryPage();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.SuspendLayout();
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Panel1.Controls.Add(odbcCategoryPage);
            splitContainer.Size = new System.Drawing.Size(1494, 391);
            splitContainer.SplitterDistance = 590;
            // 
            // kryptonHeader
            // 
            kryptonHeader.Size = new System.Drawing.Size(1494, 40);
            kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
            kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            informationBarControl.CloseVisible = false;
            informationBarControl.Size = new System.Drawing.Size(1494, 22);
            // 
            // panelContentContainer
            // 
            panelContentContainer.Size = new System.Drawing.Size(1494, 413);
            // 
            // m_selectionTimer
            // 
            m_selectionTimer.Enabled = false;
            // 
            // odbcCategoryPage
            // 
            odbcCategoryPage.AutoScroll = true;
            odbcCategoryPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            odbcCategoryPage.BackColor = System.Drawing.Color.White;
            odbcCategoryPage.BorderStyle = BorderStyle.FixedSingle;
            odbcCategoryPage.Dock = DockStyle.Fill;
            odbcCategoryPage.FillLastColumn = true;
            odbcCategoryPage.HeaderVisible = false;
            odbcCategoryPage.Location = new System.Drawing.Point(0, 0);
            odbcCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            odbcCategoryPage.Name = "odbcCategoryPage";
            odbcCategoryPage.Size = new System.Drawing.Size(590, 391);
            odbcCategoryPage.StandardColumns = (List<string>)resources.GetObject("odbcCategoryPage.StandardColumns");
            odbcCategoryPage.TabIndex = 0;
            odbcCategoryPage.UsePagingControl = true;
            // 
            // DBCategorySplitLayoutPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OdbcCategorySplitLayoutPage";
            Size = new System.Drawing.Size(1494, 453);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
