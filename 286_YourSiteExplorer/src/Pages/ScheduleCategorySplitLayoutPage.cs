/*
 * Hosts a ScheduleCategoryPage in the first panel of a split layout. LoadState suspends binding,
 * gives the inner page this container's DataSourceContainer, and loads the inner page before the
 * base load. CategoryPage exposes the inner page, and PageLayout allows horizontal, vertical and
 * extended layouts.
 */
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Linq;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Provides the container for selection and management of schedule entities using a
    /// split layout model.
    /// </summary>
    public class ScheduleCategorySplitLayoutPage : DataSplitLayoutPageBase 
    {
        #region Data members

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created and placed in splitContainer.Panel1 by InitializeComponent; returned as this
        /// layout's CategoryPage.
        /// </summary>
        private ScheduleCategoryPage scheduleCategoryPage;

        #endregion

        #region CategorySplitLayoutPage members

        public override CategoryPageBase CategoryPage
        {
            get { return this.scheduleCategoryPage; }
        }

        #endregion
            
        public ScheduleCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            // The inner page must share this container's data source before its own LoadState
            // runs, because that load assigns its collection into the shared container.
            this.scheduleCategoryPage.DataSourceContainer = this.DataSourceContainer;
            
            this.scheduleCategoryPage.LoadState();

            base.LoadState();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, then base cleanup
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleCategorySplitLayoutPage));
            this.scheduleCategoryPage = new YourSiteExplorer.Pages.ScheduleCategoryPage();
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
            this.splitContainer.Panel1.Controls.Add(this.scheduleCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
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
            // scheduleCategoryPage
            // 
            resources.ApplyResources(this.scheduleCategoryPage, "scheduleCategoryPage");
            this.scheduleCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.scheduleCategoryPage.BackColor = System.Drawing.Color.White;
            this.scheduleCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scheduleCategoryPage.FillLastColumn = true;
            this.scheduleCategoryPage.HeaderVisible = false;
            this.scheduleCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.scheduleCategoryPage.Name = "scheduleCategoryPage";
            this.scheduleCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("scheduleCategoryPage.StandardColumns")));
            // 
            // ScheduleCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScheduleCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                // The three layout flags are combined with a bitwise OR, so the page supports all
                // three layouts.
                return YourSiteExplorer.ObjectModel.Types.DisplayLayout.Horizontal |
                       YourSiteExplorer.ObjectModel.Types.DisplayLayout.Vertical |
                       YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended;
            }
        }
    }
}
