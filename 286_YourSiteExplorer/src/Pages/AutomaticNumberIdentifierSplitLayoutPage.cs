/*
 * Hosts a category page in the left panel of a split layout and hands it the shared data source.
 * The page exposes that child through CategoryPage, and its load and reset calls forward to it in
 * a fixed order: on load the child gets the container and loads before the base, and on reset the
 * base resets before the child.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using static jaltaRen.Configuration.BusinessObjects.Enterprise;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using Syncfusion.Grid;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Pages
{
	public class AutomaticNumberIdentifierSplitLayoutPage : DataSplitLayoutPageBase
	{
		private System.ComponentModel.IContainer components = null;
		private AutomaticNumberIdentifierCategoryPage mAutomaticNumberIdentifierCategory;

		public AutomaticNumberIdentifierSplitLayoutPage()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomaticNumberIdentifierSplitLayoutPage));
            this.mAutomaticNumberIdentifierCategory = new AutomaticNumberIdentifierCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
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
            this.splitContainer.Panel1.Controls.Add(this.mAutomaticNumberIdentifierCategory);
            this.splitContainer.Size = new System.Drawing.Size(1496, 353);
            this.splitContainer.SplitterDistance = 591;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1496, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HorizontalCenter;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(1496, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(1496, 375);
            // 
            // mAutomaticNumberIdentifierCategory
            // 
            this.mAutomaticNumberIdentifierCategory.AutoScroll = true;
            this.mAutomaticNumberIdentifierCategory.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAutomaticNumberIdentifierCategory.BackColor = System.Drawing.Color.White;
            this.mAutomaticNumberIdentifierCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mAutomaticNumberIdentifierCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mAutomaticNumberIdentifierCategory.FillLastColumn = true;
            this.mAutomaticNumberIdentifierCategory.Location = new System.Drawing.Point(0, 0);
            this.mAutomaticNumberIdentifierCategory.MinimumSize = new System.Drawing.Size(2, 2);
            this.mAutomaticNumberIdentifierCategory.Name = "dndReasonCodeCategoryPage";
            this.mAutomaticNumberIdentifierCategory.Size = new System.Drawing.Size(591, 353);
            this.mAutomaticNumberIdentifierCategory.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mAutomaticNumberIdentifierCategory.StandardColumns")));
            this.mAutomaticNumberIdentifierCategory.TabIndex = 0;
            // 
            // AutomaticNumberIdentifierSplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AutomaticNumberIdentifierSplitLayoutPage";
            this.Size = new System.Drawing.Size(1496, 455);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        public override CategoryPageBase CategoryPage
        {
            get { return mAutomaticNumberIdentifierCategory; }
        }

        public override void LoadState()
        {
            // Binding is suspended before the child loads, so base.LoadState runs with the flag
            // already set.
            this.BindingSuspended = true;

            // The child must get the container before its own LoadState, which works on that data
            // source.
            mAutomaticNumberIdentifierCategory.DataSourceContainer = DataSourceContainer;
            mAutomaticNumberIdentifierCategory.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            // The base resets first and the child second, the reverse of the load order.
            base.ResetState();

            mAutomaticNumberIdentifierCategory.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                // The three layout flags are OR-ed together, so this page declares support for all
                // of them at once.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }
	}
}
