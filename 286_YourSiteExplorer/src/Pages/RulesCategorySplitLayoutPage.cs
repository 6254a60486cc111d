/*
 * Shows a two-pane page that puts the rules category list in the left split panel and the rules
 * detail page, which starts hidden, in the right one; both are created and placed in
 * InitializeComponent. LoadState hands the shared DataSourceContainer to the category list and
 * loads it before the base state, and ResetState clears the base before the list.
 */
using System.Collections.Generic;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
	public class RulesCategorySplitLayoutPage : DataSplitLayoutPageBase
	{
        private System.ComponentModel.IContainer components = null;
        private RulesCategoryPage rulesCategoryPage = null;
        private RulesPage rulesPage = null;
        /// <summary>
        /// The left-hand list is the category page that the base class works with.
        /// </summary>
        public override CategoryPageBase CategoryPage
		{
			get { return rulesCategoryPage; }
		}

        public RulesCategorySplitLayoutPage()
			: base()
		{
            InitializeComponent();
		}

		public override void LoadState()
		{
			// Binding is suspended before the category list is given its container and loaded, and
			// before base.LoadState runs.
			BindingSuspended = true;

			// The container has to be assigned first, so the list's own LoadState runs against the
			// page's current container.
			rulesCategoryPage.DataSourceContainer = DataSourceContainer;
            rulesCategoryPage.LoadState();

			base.LoadState();
		}
		protected override void hookEvents()
		{
			base.hookEvents();
		}
		protected override void unhookEvents()
		{
			base.unhookEvents();
		}

        public override void ResetState()
        {
            base.ResetState();
            if (rulesCategoryPage != null)
                rulesCategoryPage.ResetState();
        }

		public override DisplayLayout PageLayout
		{
			// Both layout flags are set together, so the page offers horizontal and vertical
			// splits alike.
			get { return DisplayLayout.Horizontal | DisplayLayout.Vertical; }
		}

		/// <summary>
		/// The index is passed unchanged to the category list's grid, with no range check here.
		/// </summary>
		public void SetActiveRecord(int index)
		{
			rulesCategoryPage.GroupingFilteredList.SetActiveRecord(index);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesCategorySplitLayoutPage));
            this.rulesCategoryPage = new YourSiteExplorer.Pages.RulesCategoryPage();
            this.rulesPage = new YourSiteExplorer.Pages.RulesPage();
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
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.rulesCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.rulesPage);
            // 
            // splitContainer
            // 
            this.splitContainer.Size = new System.Drawing.Size(823, 347);
            this.splitContainer.SplitterDistance = 325;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(823, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialPercent;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(823, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(823, 369);
            // 
            // rulesCategoryPage
            // 
            this.rulesCategoryPage.AutoScroll = true;
            this.rulesCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.rulesCategoryPage.BackColor = System.Drawing.Color.White;
            this.rulesCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rulesCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rulesCategoryPage.FillLastColumn = true;
            this.rulesCategoryPage.HeaderVisible = false;
            this.rulesCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.rulesCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.rulesCategoryPage.Name = "rulesCategoryPage";
            this.rulesCategoryPage.Size = new System.Drawing.Size(325, 347);
            this.rulesCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("rulesCategoryPage.StandardColumns")));
            this.rulesCategoryPage.TabIndex = 0;
            this.rulesCategoryPage.UsePagingControl = true;
            // 
            // rulesPage
            // 
            this.rulesPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rulesPage.AutoScroll = true;
            this.rulesPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.rulesPage.BackColor = System.Drawing.Color.White;
            this.rulesPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rulesPage.DataSourceContainer = null;
            this.rulesPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.rulesPage.GradientStartColor = System.Drawing.Color.White;
            this.rulesPage.Image = null;
            this.rulesPage.Location = new System.Drawing.Point(0, 0);
            this.rulesPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.rulesPage.Name = "rulesPage";
            this.rulesPage.Size = new System.Drawing.Size(491, 347);
            this.rulesPage.TabIndex = 0;
            this.rulesPage.Visible = false;
            // 
            // RulesCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RulesCategorySplitLayoutPage";
            this.Size = new System.Drawing.Size(823, 409);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
