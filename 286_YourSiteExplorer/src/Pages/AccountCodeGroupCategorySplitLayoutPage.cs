/*
 * Hosts an account code group category list beside a quick setup page in a split container and
 * keeps the two in step. LoadState hands the data source container to the category page, loads
 * both children and then the base page, while ResetState resets the base first and then each
 * child. Checking the quick setup button on the category list clears the grid selection and swaps
 * the quick setup page in through togglePropertyPage. While that page is visible, each elapsed
 * selection timer sets the button state back to false. hookEvents and unhookEvents attach and
 * detach that click handler as a pair.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Split layout page for account code groups.
    /// </summary>
    public class AccountCodeGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Data Members

        /// <summary>
        /// Stays null in this class's InitializeComponent, so Dispose skips it while it is null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Category list in the left split panel, also returned by CategoryPage.
        /// </summary>
        private AccountCodeGroupCategoryPage accountCodeGroupCategoryPage;
        /// <summary>
        /// Quick setup page in the right split panel; it is created hidden.
        /// </summary>
        private AccountCodeGroupQuickSetupPage accountCodeGroupQuickSetupPage;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountCodeGroupCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the [CategoryPage] reference.
        /// </summary>
        /// <value>
        /// A class inheriting from <see cref="YourSiteExplorer.ObjectModel.Controls.CategoryPageBase"/> 
        /// containing the category page reference.
        /// </value>
        public override CategoryPageBase CategoryPage
        {
            get { return accountCodeGroupCategoryPage; }
        }

        #endregion

        #region Methods (Public)

        /// <summary>
        /// Loads data for all pages.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            // The container is set before LoadState so the category page loads against it; the
            // quick setup page gets no container here.
            accountCodeGroupCategoryPage.DataSourceContainer = DataSourceContainer;
            accountCodeGroupCategoryPage.LoadState();

            accountCodeGroupQuickSetupPage.LoadState();

            base.LoadState();
        }

        /// <summary>
        /// Resets All Controls in Linked Pages.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            if (accountCodeGroupCategoryPage != null)
            {
                accountCodeGroupCategoryPage.ResetState();
            }

            if (accountCodeGroupQuickSetupPage != null)
            {
                accountCodeGroupQuickSetupPage.ResetState();
            }
        }
        /// <summary>
        /// Returns the layout available for the current instance.
        /// </summary>
        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                // A bitwise OR of flag values, so all three layouts are reported as available.
                return YourSiteExplorer.ObjectModel.Types.DisplayLayout.Horizontal | 
                    YourSiteExplorer.ObjectModel.Types.DisplayLayout.Vertical | 
                    YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended;            
            }
        }
        #endregion

        #region Methods (Protected)

        /// <summary>
        /// Handles event that occurs when the selection timer elapses.
        /// </summary>
        /// <remarks>
        /// This method is overriden to trigger the quick setup toggle.
        /// </remarks>
        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // The quick setup page starts hidden; once it is shown, every elapsed timer sets the
            // category list's quick setup button state to false.
            if (accountCodeGroupQuickSetupPage.Visible)
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // When quick setup is checked, the grid's selected records and current record are
            // cleared first, so no row stays selected behind the quick setup page.
            if (e.Checked)
            {
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // e.Checked decides the toggle; m_propertyPage comes from the base page.
            togglePropertyPage(m_propertyPage, accountCodeGroupQuickSetupPage, e.Checked);
        }

        /// <summary>
        /// Implements event hook logic.
        /// </summary>
        protected override void hookEvents()
        {            
            if (accountCodeGroupCategoryPage != null)
            {
                accountCodeGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.hookEvents();
        }

        /// <summary>
        /// Implements event unhook logic.
        /// </summary>
        protected override void unhookEvents()
        {
            if (accountCodeGroupCategoryPage != null)
            {
                // A new delegate over the same target and method compares equal, so this removes
                // the handler added in hookEvents.
                accountCodeGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.unhookEvents();
        }

        /// <summary>
        /// Releases the resources used by the <see cref="AccountCodeGroupCategorySplitLayoutPage"/> class.
        /// </summary>
        /// <param name="disposing">Indicates whether to release the managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only when it is non-null;
            // base.Dispose is called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Methods (Private)

        /// <summary>
        /// Layout is suspended while both child pages are created and docked into the split panels,
        /// then resumed. The splitter distance of 591 equals the category page width, and the
        /// selection timer starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountCodeGroupCategorySplitLayoutPage));
            this.accountCodeGroupCategoryPage = new YourSiteExplorer.Pages.AccountCodeGroupCategoryPage();
            this.accountCodeGroupQuickSetupPage = new YourSiteExplorer.Pages.AccountCodeGroupQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.accountCodeGroupCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.accountCodeGroupQuickSetupPage);
            this.splitContainer.Size = new System.Drawing.Size(1496, 353);
            this.splitContainer.SplitterDistance = 591;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1496, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.ButtonListItem;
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
            // accountCodeGroupCategoryPage
            // 
            this.accountCodeGroupCategoryPage.AutoScroll = true;
            this.accountCodeGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.accountCodeGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.accountCodeGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.accountCodeGroupCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountCodeGroupCategoryPage.FillLastColumn = true;
            this.accountCodeGroupCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.accountCodeGroupCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.accountCodeGroupCategoryPage.Name = "accountCodeGroupCategoryPage";
            this.accountCodeGroupCategoryPage.Size = new System.Drawing.Size(591, 353);
            this.accountCodeGroupCategoryPage.StandardColumns = null;
            this.accountCodeGroupCategoryPage.TabIndex = 0;
            // 
            // accountCodeGroupQuickSetupPage
            // 
            this.accountCodeGroupQuickSetupPage.AutoScroll = true;
            this.accountCodeGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.accountCodeGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.accountCodeGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.accountCodeGroupQuickSetupPage.DataSourceContainer = null;
            this.accountCodeGroupQuickSetupPage.CategoryPageBelonged = null;
            this.accountCodeGroupQuickSetupPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountCodeGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.accountCodeGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.accountCodeGroupQuickSetupPage.Image = null;
            this.accountCodeGroupQuickSetupPage.Location = new System.Drawing.Point(0, 0);
            this.accountCodeGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.accountCodeGroupQuickSetupPage.Name = "accountCodeGroupQuickSetupPage";
            this.accountCodeGroupQuickSetupPage.Size = new System.Drawing.Size(898, 353);
            this.accountCodeGroupQuickSetupPage.TabIndex = 5;
            this.accountCodeGroupQuickSetupPage.Visible = false;
            // 
            // AccountCodeGroupCategorySplitLayoutPage
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AccountCodeGroupCategorySplitLayoutPage";
            this.Size = new System.Drawing.Size(1496, 455);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
