/*
 * Phone-number screens. PhoneNumberCategoryPage lists phone numbers in a paged, searchable grid.
 * Its Add button opens a small menu that creates an area, city or contact entry of the matching
 * classification. PhoneNumberCategorySplitLayoutPage puts that category page in the first split
 * panel and a PhoneNumberPage in the second. It hands its DataSourceContainer to the category page
 * before loading, and restricts add, edit and delete under site-based security.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    #region PhoneNumberCategoryPage
    /// <summary>
    /// Grid page over a PhoneNumberCollection, with a page-size cap and a three-choice add menu.
    /// </summary>
    public class PhoneNumberCategoryPage : CategoryPageBase
    {
        #region Components ( None) 
        private System.ComponentModel.IContainer components = null;
        #endregion Fields

        #region Fields (none) 

        private System.Windows.Forms.Panel pnlAddOptions;
        private System.Windows.Forms.MenuStrip mnuAdd;
        private System.Windows.Forms.ToolStripMenuItem tsAddCity;
        private System.Windows.Forms.ToolStripMenuItem tsAddArea;
        private System.Windows.Forms.ToolStripMenuItem tsAddContact;

        #endregion Fields 

        #region Constructors 
        public PhoneNumberCategoryPage()
        {
            InitializeComponent();
        }
        #endregion Constructors 

        #region CategoryPageBase Members
        /// <summary>
        /// A page size of -1 means all rows. It is replaced with 5000 before the base class
        /// queries, because loading every phone number times out the SQL query.
        /// </summary>
        protected override void PopulateGrid()
        {
            if (pagingControl.CurrentPageSize==-1)
            {
                pagingControl.CurrentPageSize = 5000;
                Logger.Log(this,Level.INFO,"PageSize was set to all , SQL will timeout because we try to load 670k records from the db. changing pagesize to {0} for Phone numbers", pagingControl.CurrentPageSize);
            }
           base.PopulateGrid();
        }
        #endregion

        #region IPageBase Members

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal; }
        }

        public override Guid ID
        {
            get { return App.PhoneNumberCategoryIdentifier; }
        }

        /// <summary>
        /// Binding is suspended and a fresh collection is set before base.LoadState, so the base
        /// loads into the new collection.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            this.m_collection = new PhoneNumberCollection();
            base.LoadState();
        }
        /// <summary>
        /// The base reset runs first. A new empty collection is assigned afterwards so that later
        /// loads start clean.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            this.m_collection = new PhoneNumberCollection();
        }
        /// <summary>
        /// The import button is hidden after base.PageLoad, so this page never offers import.
        /// </summary>
        public override void PageLoad()
        {
            base.PageLoad();
            groupingFilteredList.ShowImportButton = false;
        }
        #endregion

        #region Grid Initialization

        /// <summary>
        /// Columns and search setup run only once. The early return skips them once the page is
        /// loaded or the grid already has a data source. EndUpdate sits in finally, so the grid
        /// resumes painting even if column setup throws.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            if (IsLoaded || this.groupingFilteredList.Grid.DataSource != null) return;
            this.groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

                // These strings must match column names in the table descriptor, or the indexer
                // will not find the column.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["AreaName"]);
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["AreaCityNumber"]);
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["CityExchangeCode"]);
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["CityName"]);
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["ContactName"]);
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["DialingNumber"]);

                groupingFilteredList.ShowGroupByToolBar = true;
                groupingFilteredList.ShowSearchToolBar = true;
                groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.PhoneNumbers;
                groupingFilteredList.Grid.SortPositionChangedBehavior = Syncfusion.Windows.Forms.Grid.Grouping.GridListChangedInsertRemoveBehavior.Activate;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Instead of adding a row directly, shows the add-options menu at the Add button's
        /// position. Focusing the panel lets Leave or LostFocus hide it when the user clicks
        /// elsewhere.
        /// </summary>
        protected override void OnAddRow(object sender, jaltaRen.CustomControls.Types.AddRowEventArgs e)
        {
            pnlAddOptions.Visible = true;
            pnlAddOptions.Location = groupingFilteredList.AddButtonLocation;
            pnlAddOptions.Focus();
        }
        private void pnlAddOptions_Leave(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }
        private void pnlAddOptions_LostFocus(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }

        /// <summary>
        /// Each add handler hides the menu, adds a new PhoneNumber whose SubmitType fixes its
        /// classification, then selects record 0 and passes index 0 to AddRowToGrid.
        /// </summary>
        private void tsAddCity_Click(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
            PhoneNumber createdPhoneNumber = PhoneNumber.New();
            createdPhoneNumber.SubmitType = PhoneNumberClassification.CityExchange;
            this.DataSourceContainer.DataSource.Add(createdPhoneNumber);
            groupingFilteredList.SetActiveRecord(0);
            AddRowToGrid(0);
        }

        private void tsAddArea_Click(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
            PhoneNumber createdPhoneNumber = PhoneNumber.New();
            createdPhoneNumber.SubmitType = PhoneNumberClassification.AreaCityCode;
            this.DataSourceContainer.DataSource.Add(createdPhoneNumber);
            groupingFilteredList.SetActiveRecord(0);
            AddRowToGrid(0);
        }

        private void tsAddContact_Click(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
            PhoneNumber createdPhoneNumber = PhoneNumber.New();
            createdPhoneNumber.SubmitType = PhoneNumberClassification.ContactName;
            this.DataSourceContainer.DataSource.Add(createdPhoneNumber);
            groupingFilteredList.SetActiveRecord(0);
            AddRowToGrid(0);
        }


        /// <summary>
        /// The panel's hide handlers are attached here and detached in unhookEvents, in matching
        /// pairs, so repeated hook and unhook cycles do not stack handlers.
        /// </summary>
        protected override void hookEvents()
        {
            pnlAddOptions.LostFocus += pnlAddOptions_LostFocus;
            pnlAddOptions.Leave += pnlAddOptions_Leave;
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            pnlAddOptions.LostFocus -= pnlAddOptions_LostFocus;
            pnlAddOptions.Leave -= pnlAddOptions_Leave;
            base.unhookEvents();
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// pnlAddOptions is placed inside panelContentContainer, and its SetChildIndex 0 call comes
        /// last, so it sits in front of the grid and information bar. mnuAdd stacks its three items
        /// vertically.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (PhoneNumberCategoryPage));
            this.pnlAddOptions = new System.Windows.Forms.Panel();
            this.mnuAdd = new System.Windows.Forms.MenuStrip();
            this.tsAddArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddCity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddContact = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.pnlAddOptions.SuspendLayout();
            this.mnuAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.pnlAddOptions);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.groupingFilteredList, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.pnlAddOptions, 0);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // pnlAddOptions
            // 
            resources.ApplyResources(this.pnlAddOptions, "pnlAddOptions");
            this.pnlAddOptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pnlAddOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddOptions.Controls.Add(this.mnuAdd);
            this.pnlAddOptions.Name = "pnlAddOptions";
            // 
            // mnuAdd
            // 
            this.mnuAdd.AllowMerge = false;
            resources.ApplyResources(this.mnuAdd, "mnuAdd");
            this.mnuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddArea,
            this.tsAddCity,
            this.tsAddContact});
            this.mnuAdd.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.mnuAdd.Name = "mnuAdd";
            // 
            // tsAddArea
            // 
            this.tsAddArea.Checked = true;
            this.tsAddArea.CheckOnClick = true;
            this.tsAddArea.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tsAddArea, "tsAddArea");
            this.tsAddArea.Name = "tsAddArea";
            this.tsAddArea.Click += new System.EventHandler(this.tsAddArea_Click);
            // 
            // tsAddCity
            // 
            this.tsAddCity.AutoToolTip = true;
            resources.ApplyResources(this.tsAddCity, "tsAddCity");
            this.tsAddCity.Name = "tsAddCity";
            this.tsAddCity.Click += new System.EventHandler(this.tsAddCity_Click);
            // 
            // tsAddContact
            // 
            this.tsAddContact.AutoToolTip = true;
            resources.ApplyResources(this.tsAddContact, "tsAddContact");
            this.tsAddContact.Name = "tsAddContact";
            this.tsAddContact.Click += new System.EventHandler(this.tsAddContact_Click);
            // 
            // PhoneNumberCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.HeaderVisible = true;
            this.Name = "PhoneNumberCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.pnlAddOptions.ResumeLayout(false);
            this.pnlAddOptions.PerformLayout();
            this.mnuAdd.ResumeLayout(false);
            this.mnuAdd.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion

    #region PhoneNumberCategorySplitLayoutPage
    /// <summary>
    /// Split page that pairs the phone-number list with a detail page.
    /// </summary>
    public class PhoneNumberCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Components ( None) 
        private System.ComponentModel.IContainer components = null;
        #endregion Fields

        #region Fields (1) 

        protected PhoneNumberCategoryPage phoneNumberCategoryPage;
        private PhoneNumberPage phoneNumberPage;

        #endregion Fields 

        #region Constructors 
        public PhoneNumberCategorySplitLayoutPage()
        {
            InitializeComponent();
        }
        #endregion Constructors 

        #region DataSplitLayoutPageBase Members

        /// <summary>
        /// Exposes the embedded list so base-class code can work with its grid.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get { return phoneNumberCategoryPage; }
        }

        #endregion

        #region IPageBase Members
        /// <summary>
        /// Order matters. The category page gets the shared DataSourceContainer and loads before
        /// base.LoadState, and the security setup runs last so that its button settings are applied
        /// after loading.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            phoneNumberCategoryPage.DataSourceContainer = DataSourceContainer;
            phoneNumberCategoryPage.LoadState();
            base.LoadState();
            SetupForSiteBasedSecurity();            
        }


        /// <summary>
        /// Under site-based security, the Add, Edit and Delete buttons are shown only for
        /// enterprise admins. Otherwise the current button settings are left as they are.
        /// </summary>
        private void SetupForSiteBasedSecurity()
        {
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                CategoryPage.GroupingFilteredList.ShowEditButton = CategoryPage.GroupingFilteredList.ShowDeleteButton = CategoryPage.GroupingFilteredList.ShowAddButton = App.UserIsEnterpriseAdmin();
            }
        }
 
        /// <summary>
        /// The null check covers a reset after the embedded category page is gone.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            if (phoneNumberCategoryPage != null)
            {
                phoneNumberCategoryPage.ResetState();
            }
        }
        #region Properties
        
        /// <summary>
        /// Both flags are combined, so the page reports support for either layout.
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical;
            }
        }
        #endregion
        #endregion

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// phoneNumberCategoryPage goes into Panel1 and phoneNumberPage into Panel2. The category
        /// page's header is hidden, since the split page shows its own header.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (PhoneNumberCategorySplitLayoutPage));
            this.phoneNumberCategoryPage = new YourSiteExplorer.Pages.PhoneNumberCategoryPage();
            this.phoneNumberPage = new YourSiteExplorer.Pages.PhoneNumberPage();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.phoneNumberCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.phoneNumberPage);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // phoneNumberCategoryPage
            // 
            resources.ApplyResources(this.phoneNumberCategoryPage, "phoneNumberCategoryPage");
            this.phoneNumberCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.phoneNumberCategoryPage.BackColor = System.Drawing.Color.White;
            this.phoneNumberCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.phoneNumberCategoryPage.FillLastColumn = true;
            this.phoneNumberCategoryPage.HeaderVisible = false;
            this.phoneNumberCategoryPage.IsLoaded = false;
            this.phoneNumberCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.phoneNumberCategoryPage.Name = "phoneNumberCategoryPage";
            this.phoneNumberCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("phoneNumberCategoryPage.StandardColumns")));
            // 
            // phoneNumberPage
            // 
            resources.ApplyResources(this.phoneNumberPage, "phoneNumberPage");
            this.phoneNumberPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.phoneNumberPage.BackColor = System.Drawing.Color.White;
            this.phoneNumberPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.phoneNumberPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.phoneNumberPage.GradientStartColor = System.Drawing.Color.White;
            this.phoneNumberPage.IsLoaded = false;
            this.phoneNumberPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.phoneNumberPage.Name = "phoneNumberPage";
            // 
            // PhoneNumberCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PhoneNumberCategorySplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
