namespace YourSiteExplorer.Pages
{
    using jaltaRen.Configuration.BusinessObjects.CallAccounting;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;

    public class CallTypeCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Private Member Variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Protected Member Variables

        protected CallTypeCategoryPage callTypeCategoryPage;

        #endregion

        #region Public Properties

        public override CategoryPageBase CategoryPage
        {
            get { return this.callTypeCategoryPage; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the CallTypeCategorySplitLayoutPage.
        /// </summary>
        public CallTypeCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden Methods

        public override void LoadState()
        {
            BindingSuspended = true;

            callTypeCategoryPage.DataSourceContainer = DataSourceContainer;

            callTypeCategoryPage.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }

		public void SetActiveRecord(int index)
		{
			this.callTypeCategoryPage.GroupingFilteredList.SetActiveRecord(index);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallTypeCategorySplitLayoutPage));
            this.callTypeCategoryPage = new CallTypeCategoryPage();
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
            this.splitContainer.Panel1.Controls.Add(this.callTypeCategoryPage);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
						this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb (((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
						this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
						this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
						this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
            // callTypeCategoryPage
            // 
            resources.ApplyResources(this.callTypeCategoryPage, "callTypeCategoryPage");
            this.callTypeCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.callTypeCategoryPage.BackColor = System.Drawing.Color.White;
            this.callTypeCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.callTypeCategoryPage.FillLastColumn = true;
            this.callTypeCategoryPage.HeaderVisible = false;
            this.callTypeCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.callTypeCategoryPage.Name = "callTypeCategoryPage";
            this.callTypeCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("callTypeCategoryPage.StandardColumns")));
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "CallTypeCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
