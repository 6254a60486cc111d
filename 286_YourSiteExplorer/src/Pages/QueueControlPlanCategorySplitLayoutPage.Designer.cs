namespace YourSiteExplorer.Pages
{
    using System.Collections.Generic;

    public class QueueControlPlanCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Private Member Variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Private Member Variables

        private QueueControlPlanCategoryPage queueControlPlanCategoryPage;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the QueueControlPlanCategorySplitLayoutPage.
        /// </summary>
        public QueueControlPlanCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden Methods

        public override YourSiteExplorer.Pages.CategoryPageBase CategoryPage
        {
            get { return queueControlPlanCategoryPage; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            queueControlPlanCategoryPage.DataSourceContainer = DataSourceContainer;
            queueControlPlanCategoryPage.LoadState();

            base.LoadState();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueControlPlanCategorySplitLayoutPage));
            this.queueControlPlanCategoryPage = new YourSiteExplorer.Pages.QueueControlPlanCategoryPage();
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
			this.splitContainer.Panel1.Controls.Add(this.queueControlPlanCategoryPage);
			//
			// splitContainer
			//
			this.splitContainer.Size = new System.Drawing.Size(1494, 391);
			this.splitContainer.SplitterDistance = 590;
			//
			// kryptonHeader
			//
			this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
						this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb (((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
						this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
						this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
						this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
			// queueControlPlanCategoryPage
			//
			this.queueControlPlanCategoryPage.AutoScroll = true;
			this.queueControlPlanCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.queueControlPlanCategoryPage.BackColor = System.Drawing.Color.White;
			this.queueControlPlanCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.queueControlPlanCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.queueControlPlanCategoryPage.FillLastColumn = true;
			this.queueControlPlanCategoryPage.HeaderVisible = false;
			this.queueControlPlanCategoryPage.Location = new System.Drawing.Point(0, 0);
			this.queueControlPlanCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
			this.queueControlPlanCategoryPage.Name = "queueControlPlanCategoryPage";
			this.queueControlPlanCategoryPage.Size = new System.Drawing.Size(590, 391);
			this.queueControlPlanCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("queueControlPlanCategoryPage.StandardColumns")));
			this.queueControlPlanCategoryPage.TabIndex = 0;
			this.queueControlPlanCategoryPage.UsePagingControl = true;
			//
			// QueueControlPlanCategorySplitLayoutPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "QueueControlPlanCategorySplitLayoutPage";
			this.Size = new System.Drawing.Size(1494, 453);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.panelContentContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

        #endregion

        #endregion
    }
}
