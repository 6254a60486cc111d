/*
 * Hosts a DNDReasonCodeCategoryPage in the first panel of a split layout and forwards state calls
 * to it. LoadState hands this page's DataSourceContainer to the inner page before that page loads,
 * so both work on the same container. ResetState resets this page first and then the inner page.
 */
using System.Collections.Generic;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{   
    public class DNDReasonCodeCategorySplitLayoutPage : DataSplitLayoutPageBase
	{
        private System.ComponentModel.IContainer components = null;
        private DNDReasonCodeCategoryPage dndReasonCodeCategoryPage;

        public override CategoryPageBase CategoryPage
        {
            get { return dndReasonCodeCategoryPage; }
        }

        public DNDReasonCodeCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            // This must come before the inner LoadState, because the inner page's AddRowToGrid
            // writes into DataSourceContainer.
            dndReasonCodeCategoryPage.DataSourceContainer = DataSourceContainer;
            dndReasonCodeCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            dndReasonCodeCategoryPage.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            // The flags are combined, so all three layouts are offered.
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }
		
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNDReasonCodeCategorySplitLayoutPage));
            this.dndReasonCodeCategoryPage = new DNDReasonCodeCategoryPage();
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
            this.splitContainer.Panel1.Controls.Add(this.dndReasonCodeCategoryPage);
            this.splitContainer.Size = new System.Drawing.Size(1496, 353);
            this.splitContainer.SplitterDistance = 591;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1496, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassBottom;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
            // dndReasonCodeCategoryPage
            // 
            this.dndReasonCodeCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dndReasonCodeCategoryPage.StandardColumns")));
            this.dndReasonCodeCategoryPage.AutoScroll = true;
            this.dndReasonCodeCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dndReasonCodeCategoryPage.BackColor = System.Drawing.Color.White;
            this.dndReasonCodeCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dndReasonCodeCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dndReasonCodeCategoryPage.FillLastColumn = true;
            this.dndReasonCodeCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.dndReasonCodeCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.dndReasonCodeCategoryPage.Name = "dndReasonCodeCategoryPage";
            this.dndReasonCodeCategoryPage.Size = new System.Drawing.Size(591, 353);
            this.dndReasonCodeCategoryPage.TabIndex = 0;
            // 
            // DNDReasonCodeCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DNDReasonCodeCategorySplitLayoutPage";
            this.Size = new System.Drawing.Size(1496, 455);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion
	}
}
