namespace YourSiteExplorer.Pages
{
    using System;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting;
    using jaltaRen.Framework.Common;
    using YourSiteExplorer.ObjectModel;

    public class CallTypeCategoryPage : CategoryPageBase
    {
        #region Private Member Variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the CallTypeCategoryPage.
        /// </summary>
        public CallTypeCategoryPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden Properties

        public override Guid ID
        {
            get { return App.CallTypeCategoryIdentifier; }
        }

        #endregion

        #region Overridden Members

        public override void LoadState()
        {
            BindingSuspended = true;

            this.m_collection = new CallTypeCollection();
            
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            this.m_collection = new CallTypeCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            CallType callType = CallType.New();
            callType.Name = string.Empty;

            this.DataSourceContainer.DataSource.Add(callType);

            base.AddRowToGrid(pos);
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // DataSource has already been set up, or grid has been
            // loaded previously. No need in setting up again.
            if (this.IsLoaded || this.groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            this.groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
            }
            finally
            {
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        #endregion

        #region Dispose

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallTypeCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowImportButton = true;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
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
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "CallTypeCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
