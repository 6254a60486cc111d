using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms.Grid;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class NameID
    {
        private int m_id;
        private string m_name;
        public string Name { get { return m_name; } set { m_name = value; } }
        public int ID { get { return m_id; } set { m_id = value; } }
        public NameID(int id, string name)
        {
            this.m_id = id;
            this.Name = name;
        }
    }

    public class BillingOptionsCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Private Fields
        private System.ComponentModel.IContainer components;
        private BillingOptionsCategoryPage billingOptionsCategoryPage;
        #endregion Private Fields
        #region Construction
        public override CategoryPageBase CategoryPage
        {
            get { return this.billingOptionsCategoryPage; }
        }
        /// <summary>
        /// Initializes a new instance of the BillingOptionsCategorySplitLayoutPage class.
        /// </summary>
        public BillingOptionsCategorySplitLayoutPage()
        {
            this.InitializeComponent();
        }

        #endregion

        #region LoadState ResetState  and PageLoad
        /// <summary>
        /// Loads the state of this page and of the hosted billing options page.
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;
            this.billingOptionsCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.billingOptionsCategoryPage.LoadState();
            base.LoadState();
        }

        #endregion

        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get { return ObjectModel.Types.DisplayLayout.Horizontal | ObjectModel.Types.DisplayLayout.Vertical | ObjectModel.Types.DisplayLayout.Extended; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingOptionsCategorySplitLayoutPage));
            this.billingOptionsCategoryPage = new BillingOptionsCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.billingOptionsCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialBottomRight;
            this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // billingOptionsCategoryPage
            // 
            resources.ApplyResources(this.billingOptionsCategoryPage, "billingOptionsCategoryPage");
            this.billingOptionsCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.billingOptionsCategoryPage.BackColor = System.Drawing.Color.White;
            this.billingOptionsCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.billingOptionsCategoryPage.FillLastColumn = true;
            this.billingOptionsCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.billingOptionsCategoryPage.Name = "billingOptionsCategoryPage";
            this.billingOptionsCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("billingOptionsCategoryPage.StandardColumns")));
            this.billingOptionsCategoryPage.UsePagingControl = false;
            // 
            // BillingOptionsCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "BillingOptionsCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
