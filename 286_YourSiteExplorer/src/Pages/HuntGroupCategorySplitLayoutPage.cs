/*
 * Hosts the hunt group grid in the left panel of a split view, with a detail page and a quick
 * setup page in the right panel, both hidden at first. LoadState gives the grid page this page's
 * DataSourceContainer before loading it, so the grid and the split page share a single data
 * source. Clicking the grid's Quick Setup button clears the grid selection and switches the right
 * panel between the property page and the quick setup page. When a selection timer fires while
 * quick setup is open and records are selected, the Quick Setup button is set off. hookEvents and
 * unhookEvents attach and detach the Quick Setup click handler.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
	/// <summary>
	/// Summary description for HuntGroupCategorySplitLayoutPage.
	/// </summary>
	public class HuntGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
	{
		private System.ComponentModel.IContainer components;
		private HuntGroupCategoryPage huntGroupCategoryPage;
        private HuntGroupPage huntGroupPage;
        private HuntGroupQuickSetupPage huntGroupQuickSetupPage;

        #region properties
        /// <summary>
        /// The base and the handlers below reach the hunt group grid page through this property.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get 
            {
                return huntGroupCategoryPage;
            }
        }
        #endregion
		#region ctor
		public HuntGroupCategorySplitLayoutPage()
            :
            base()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}
		#endregion
        #region public methods

        /// <summary>
        /// The container is shared before the child's LoadState runs, so rows the child adds go
        /// into this page's data source. Both children load before the base.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            huntGroupCategoryPage.DataSourceContainer = this.DataSourceContainer;
            huntGroupCategoryPage.LoadState();
            huntGroupQuickSetupPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// The null check protects calls made before InitializeComponent has created the child
        /// page.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            if (huntGroupCategoryPage != null)
            {
                huntGroupCategoryPage.ResetState();
            }
        }

        /// <summary>
        /// Combines the three layout flags into one value.
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion

        #region protected methods
        /// <summary>
        /// After the base handles the selection, selected records while quick setup is open set the
        /// Quick Setup button to false.
        /// </summary>
        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();
            if (huntGroupQuickSetupPage.Visible && CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }
        #endregion
#region Event Handlers
        /// <summary>
        /// When the button is checked, the selection and current record are cleared first, so the
        /// right panel does not show a selected record while quick setup is open.
        /// </summary>
        private void GroupingFilteredList_QuickSetupClicked(object sender, jaltaRen.CustomControls.Types.QuickSetupEventArgs e)
        {
            if (e.Checked)
            {
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }
            togglePropertyPage(m_propertyPage, huntGroupQuickSetupPage, e.Checked);
        }
#endregion
#region Hook/Unhook events
        /// <summary>
        /// The child's click event is attached before the base hooks its own events.
        /// </summary>
        protected override void hookEvents()
        {
            if (this.huntGroupCategoryPage != null)
            {
                huntGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<jaltaRen.CustomControls.Types.QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.hookEvents();
        }

        /// <summary>
        /// Removing a new delegate for the same instance method detaches the handler that
        /// hookEvents attached, because delegates for the same target and method compare equal.
        /// </summary>
        protected override void unhookEvents()
        {
            if (this.huntGroupCategoryPage != null)
            {
                huntGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<jaltaRen.CustomControls.Types.QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.unhookEvents();
        }
#endregion
        #region IDisposable methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HuntGroupCategorySplitLayoutPage));
            this.huntGroupCategoryPage = new YourSiteExplorer.Pages.HuntGroupCategoryPage();
            this.huntGroupPage = new YourSiteExplorer.Pages.HuntGroupPage();
            this.huntGroupQuickSetupPage = new HuntGroupQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.huntGroupCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.huntGroupPage);
            this.splitContainer.Panel2.Controls.Add(this.huntGroupQuickSetupPage);
            this.splitContainer.Size = new System.Drawing.Size(1498, 355);
            this.splitContainer.SplitterDistance = 592;
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1498, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(1498, 22);
            // 
            // huntGroupCategoryPage
            // 
            this.huntGroupCategoryPage.AutoScroll = true;
            this.huntGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.huntGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.huntGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.huntGroupCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.huntGroupCategoryPage.FillLastColumn = true;
            this.huntGroupCategoryPage.HeaderVisible = false;
            this.huntGroupCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.huntGroupCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.huntGroupCategoryPage.Name = "portGroupCategoryPage";
            this.huntGroupCategoryPage.Size = new System.Drawing.Size(592, 355);
            this.huntGroupCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("portGroupCategoryPage.StandardColumns")));
            this.huntGroupCategoryPage.TabIndex = 0;
            this.huntGroupCategoryPage.UsePagingControl = false;
            // 
            // huntGroupPage
            // 
            this.huntGroupPage.AutoScroll = true;
            this.huntGroupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.huntGroupPage.BackColor = System.Drawing.Color.White;
            this.huntGroupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.huntGroupPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.huntGroupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.huntGroupPage.GradientStartColor = System.Drawing.Color.White;
            this.huntGroupPage.Location = new System.Drawing.Point(0, 0);
            this.huntGroupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.huntGroupPage.Name = "portGroupPage";
            this.huntGroupPage.Size = new System.Drawing.Size(899, 355);
            this.huntGroupPage.TabIndex = 5;
            this.huntGroupPage.Visible = false;
            // 
            // huntGroupQuickSetupPage
            // 
            this.huntGroupQuickSetupPage.AutoScroll = true;
            this.huntGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.huntGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.huntGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.huntGroupQuickSetupPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.huntGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.huntGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.huntGroupQuickSetupPage.Location = new System.Drawing.Point(0, 0);
            this.huntGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.huntGroupQuickSetupPage.Name = "portGroupQuickSetupPage";
            this.huntGroupQuickSetupPage.Size = new System.Drawing.Size(899, 355);
            this.huntGroupQuickSetupPage.TabIndex = 6;
            this.huntGroupQuickSetupPage.Visible = false;
            // 
            // HuntGroupCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "PortGroupCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
