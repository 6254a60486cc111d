/*
 * Shows the queue group grid and a quick setup page side by side in a split container that shares
 * one data source container. Loading passes that container to the grid page before loading it,
 * then loads the quick setup page and finally the base. The grid's Quick Setup button swaps the
 * second panel between the property page and the quick setup page, and its handler is attached and
 * detached through hookEvents and unhookEvents.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.CustomControls.Types;
using System.Collections.Generic;

namespace YourSiteExplorer.Pages
{
    public class QueueGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components;

        private QueueGroupCategoryPage queueGroupCategoryPage;
        private QueueGroupQuickSetupPage queueGroupQuickSetupPage;

        public override CategoryPageBase CategoryPage
        {
            get
            {
                return queueGroupCategoryPage;
            }
        }

        public QueueGroupCategorySplitLayoutPage() : base()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            this.BindingSuspended = true;

            // The grid page must receive the shared container before its own LoadState, so that
            // both pages work on the same data.
            queueGroupCategoryPage.DataSourceContainer = DataSourceContainer;
            queueGroupCategoryPage.LoadState();

            queueGroupQuickSetupPage.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            if (queueGroupCategoryPage != null)
                queueGroupCategoryPage.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // When the quick setup page is showing and rows are selected, the grid's Quick Setup
            // button state is set to false.
            if (queueGroupQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            if (e.Checked)
            {
                //Clear the current selection because there is 
                //no need to highlight any of the rows.
                this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                this.CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // togglePropertyPage gets e.Checked to choose between m_propertyPage and the quick
            // setup page.
            togglePropertyPage(m_propertyPage, queueGroupQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            // The null check skips the subscription when the grid page is not set, and
            // unhookEvents mirrors it so the handler is removed the same way it was added.
            if (queueGroupCategoryPage != null)
                this.queueGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (queueGroupCategoryPage != null)
                this.queueGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;

            base.unhookEvents();
        }

		#region IDisposable Members

		protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
            {
                components.Dispose();
            }

			base.Dispose(disposing);
        }
        
        #endregion

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueGroupCategorySplitLayoutPage));
            this.queueGroupCategoryPage = new YourSiteExplorer.Pages.QueueGroupCategoryPage();
            this.queueGroupQuickSetupPage = new YourSiteExplorer.Pages.QueueGroupQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.queueGroupCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.queueGroupQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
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
            // queueGroupCategoryPage
            // 
            resources.ApplyResources(this.queueGroupCategoryPage, "queueGroupCategoryPage");
            this.queueGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.queueGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.queueGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.queueGroupCategoryPage.FillLastColumn = true;
            this.queueGroupCategoryPage.HeaderVisible = false;
            this.queueGroupCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.queueGroupCategoryPage.Name = "queueGroupCategoryPage";
            this.queueGroupCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("queueGroupCategoryPage.StandardColumns")));
            // 
            // queueGroupQuickSetupPage
            // 
            resources.ApplyResources(this.queueGroupQuickSetupPage, "queueGroupQuickSetupPage");
            this.queueGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.queueGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.queueGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.queueGroupQuickSetupPage.DataSourceContainer = null;
            this.queueGroupQuickSetupPage.CategoryPageBelonged = null;
            this.queueGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.queueGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.queueGroupQuickSetupPage.Image = null;
            this.queueGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.queueGroupQuickSetupPage.Name = "queueGroupQuickSetupPage";
            // 
            // QueueGroupCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QueueGroupCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
