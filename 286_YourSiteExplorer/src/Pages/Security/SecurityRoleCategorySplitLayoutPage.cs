/*
 * Places a SecurityRoleCategoryPage in the first pane of a split layout and exposes it as the
 * page's CategoryPage. LoadState passes this page's DataSourceContainer to the inner page and
 * loads the inner page before the base. Both therefore share one data source, so roles the inner
 * page filters or adds appear in this page's container. ResetState resets the base first, then the
 * inner page if it exists, and the event and timer overrides only forward to the base.
 */
#region Using

using System.ComponentModel;
using System.Windows.Forms;

using YourSiteExplorer;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

using Syncfusion.Windows.Forms.Grid.Grouping;

using BO = jaltaRen.Configuration.BusinessObjects;

#endregion

namespace YourSiteExplorer.Pages.Security
{
    public partial class SecurityRoleCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Data Members

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Inner role page, created in InitializeComponent and added to splitContainer.Panel1.
        /// </summary>
        private SecurityRoleCategoryPage securityRoleCategoryPage;

        #endregion

        public override CategoryPageBase CategoryPage
        {
            get
            {
                return securityRoleCategoryPage;
            }
        }

        #region Constructor

        public SecurityRoleCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        #endregion

        public override void LoadState()
        {
            BindingSuspended = true;
            // The container is shared before the inner LoadState, so the non-system role
            // collection it chooses goes into the same container.
            securityRoleCategoryPage.DataSourceContainer = DataSourceContainer;
            securityRoleCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // Null check because the inner page may not exist when ResetState runs.
            if (securityRoleCategoryPage != null)
                securityRoleCategoryPage.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                // All three layout flags are combined, so every one of these display layouts is
                // offered.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #region Overridden Event Handlers

        /// <summary>
        /// These overrides only call the base.
        /// </summary>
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

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityRoleCategorySplitLayoutPage));
            this.securityRoleCategoryPage = new YourSiteExplorer.Pages.Security.SecurityRoleCategoryPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.securityRoleCategoryPage);
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // securityRoleCategoryPage
            // 
            resources.ApplyResources(this.securityRoleCategoryPage, "securityRoleCategoryPage");
            this.securityRoleCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.securityRoleCategoryPage.BackColor = System.Drawing.Color.White;
            this.securityRoleCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.securityRoleCategoryPage.FillLastColumn = true;
            this.securityRoleCategoryPage.HeaderVisible = false;
            this.securityRoleCategoryPage.Name = "securityRoleCategoryPage";
            this.securityRoleCategoryPage.StandardColumns = null;
            this.securityRoleCategoryPage.SupressDataSourceChangedHandle = false;
            this.securityRoleCategoryPage.UsePagingControl = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SecurityRoleCategorySplitLayoutPage";
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

    }
}
