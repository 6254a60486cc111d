/*
 * Hosts a CarrierPlanCategoryPage in the first panel of a split layout and drives it. LoadState
 * hands the child page this page's DataSourceContainer and loads the child before the base load.
 * ResetState resets the child after the base reset. The property page is never collapsed, and when
 * an entity is opened in a new window, a shown CarrierPlanPropertiesPage refreshes its membership
 * controls. The import event of the hosted grid opens an import/export wizard; hookEvents
 * subscribes it and unhookEvents removes it.
 */
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Wizards;

namespace YourSiteExplorer.Pages
{
    public class CarrierPlanCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Fields (1) 

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created by InitializeComponent and placed in splitContainer.Panel1; CategoryPage returns
        /// this same instance.
        /// </summary>
        public CarrierPlanCategoryPage carrierPlanCategoryPage;

        #endregion Fields 

        #region Constructors (1) 

        public CarrierPlanCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (2) 

        public override CategoryPageBase CategoryPage
        {
            get { return carrierPlanCategoryPage; }
        }

        /// <summary>
        /// Gets the Property Page or null.
        /// </summary>
        public CarrierPlanPropertiesPage PropertyPage
        {
            // The as cast yields null when no property page is shown or when the page is of
            // another type.
            get { return base.PropertyPage as CarrierPlanPropertiesPage; }
        }

        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            // Both flags are combined, so this page supports either layout.
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical; }
        }

        #endregion Properties 

        #region Methods (8) 

        #region Data Pages (2) 

        public override void LoadState()
        {
            BindingSuspended = true;
            // retrieve the carrierplans
            carrierPlanCategoryPage.DataSourceContainer = DataSourceContainer;
            // The container is handed over first, so the child's LoadState works on this page's
            // data, and the child loads ahead of the base load.
            carrierPlanCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The child is reset after the base reset, the reverse of the load order.
            carrierPlanCategoryPage.ResetState();
        }

        #endregion Data Pages 

        #region Other Methods (6) 

        /// <summary>
        /// Don't want to collapse the property page.
        /// </summary>
        /// <returns></returns>
        protected override bool PropertyPageCollapsed(DisplayLayout layout)
        {
            // Returns false for every layout, so the property page stays expanded.
            return false;
        }

        /// <summary>
        /// Overriden since we need to update the entire collection Membership controls. Parents ust be current.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void CategoryPage_OpenedEntityInNewWindow(object sender, OpenedEntityInNewWindowEventArgs e)
        {
            base.CategoryPage_OpenedEntityInNewWindow(sender, e);

            // force collection to be updated as parents may have membeship
            if (m_propertyPage != null
                && m_propertyPage is CarrierPlanPropertiesPage)
            {
                (m_propertyPage as CarrierPlanPropertiesPage).RefreshMembershipControls();
            }
        }

        private void GroupingFilteredList_ImportClicked(object sender, EventArgs e)
        {
            ImportExportWizard wiz = new ImportExportWizard();
            // ShowDialog blocks until the wizard closes, and the wizard is disposed right after,
            // because a form shown with ShowDialog is not disposed when it closes.
            wiz.ShowDialog();
            wiz.Dispose();
        }

        protected override void hookEvents()
        {
            // The null check skips the subscription when the child page does not exist, and base
            // hooking still runs.
            if (carrierPlanCategoryPage != null)
            {
                carrierPlanCategoryPage.GroupingFilteredList.ImportClicked +=
                    GroupingFilteredList_ImportClicked;
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (carrierPlanCategoryPage != null)
            {
                // Removes the same handler that hookEvents added, so a hook and unhook pair leaves
                // no extra subscription.
                carrierPlanCategoryPage.GroupingFilteredList.ImportClicked -=
                    GroupingFilteredList_ImportClicked;
            }
            base.unhookEvents();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarrierPlanCategorySplitLayoutPage));
            this.carrierPlanCategoryPage = new YourSiteExplorer.Pages.CarrierPlanCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.carrierPlanCategoryPage);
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
            // carrierPlanCategoryPage
            // 
            resources.ApplyResources(this.carrierPlanCategoryPage, "carrierPlanCategoryPage");
            this.carrierPlanCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.carrierPlanCategoryPage.BackColor = System.Drawing.Color.White;
            this.carrierPlanCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.carrierPlanCategoryPage.FillLastColumn = true;
            this.carrierPlanCategoryPage.HeaderVisible = false;
            this.carrierPlanCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.carrierPlanCategoryPage.Name = "carrierPlanCategoryPage";
            this.carrierPlanCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("carrierPlanCategoryPage.StandardColumns")));
            // 
            // CarrierPlanCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CarrierPlanCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion Other Methods 
    }

    #endregion Methods 
}
