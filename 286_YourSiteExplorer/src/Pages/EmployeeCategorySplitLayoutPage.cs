/*
 * Hosts an employee grid page in the split container's first panel and a quick setup page in the
 * second, and shares this page's DataSourceContainer with both. LoadState loads the grid page
 * before the base state. The grid's QuickSetupClicked event, wired in hookEvents and removed in
 * unhookEvents, loads or resets the quick setup page and passes it to togglePropertyPage.
 * Multi-select editing is allowed only when all selected employees share one IsScheduled value.
 */
using Syncfusion.Grouping;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class EmployeeCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private IContainer components;

        private EmployeeCategoryPage employeeCategoryPage;
        private EmployeeQuickSetupPage employeeQuickSetupPage;        

        private Dictionary<Guid, EmployeePageStateInfo> m_employeePageStateInfoLookup = new Dictionary<Guid, EmployeePageStateInfo>();

        public EmployeeCategorySplitLayoutPage()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so it replaces the designer's Panel1 setting and
            // panel 2 becomes the fixed panel.
            this.splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }

        public override CategoryPageBase CategoryPage
        {
            get { return this.employeeCategoryPage; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            // Gives the grid page this page's container before that page's LoadState call, and
            // loads the grid page before base.LoadState runs.
            employeeCategoryPage.DataSourceContainer = DataSourceContainer;
            employeeCategoryPage.LoadState();

            base.LoadState();
        }

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // While quick setup is visible, any selection present when the selection timer fires
            // sets the grid's quick setup button state to false.
            if (this.employeeQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        protected override void bindSelectionsToPropertyPage(Type selectionType, List<object> selectedObjects)
        {
            base.bindSelectionsToPropertyPage(selectionType, selectedObjects);
        }

        protected override bool IsValidMultiSelectEditOperation(List<object> selectedObjects)
        {
            bool ret = true;         

            // Indexes the first item directly, so it expects a non-empty list of Employee objects;
            // that item's IsScheduled value is the reference the others are compared to.
            Employee employee = selectedObjects[0] as Employee;
            bool lastIsScheduled = employee.IsScheduled;

            // Stops at the first mismatch, e.g. scheduled, scheduled, unscheduled gives false at i
            // = 2.
            for (int i = 1; i < selectedObjects.Count; i++)
            {
                employee = selectedObjects[i] as Employee;

                if (employee.IsScheduled != lastIsScheduled)
                {
                    ret = false;
                    break;
                }
            }        

            // The non-short-circuit & makes the base check always run, and both results must be
            // true.
            return base.IsValidMultiSelectEditOperation(selectedObjects) &
                   ret;
        }

        protected override void ChangeDisplayLayout()
        {
            base.ChangeDisplayLayout();
            // Hides the quick setup control after every layout change made by the base class.
            CategoryPage.GroupingFilteredList.ShowQuickSetup = false;
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Checked loads the quick setup page against the shared container; unchecked detaches
            // the container and resets the page.
            if (e.Checked)
            {
                employeeQuickSetupPage.DataSourceContainer = DataSourceContainer;
                employeeQuickSetupPage.LoadState();

                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();

                employeeQuickSetupPage.RefreshLicenses();
            }
            else
            {
                employeeQuickSetupPage.DataSourceContainer = null;
                employeeQuickSetupPage.ResetState();
            }

            // Hands both pages and the checked state to togglePropertyPage only after the quick
            // setup page has been loaded or reset.
            togglePropertyPage(m_propertyPage, this.employeeQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            if (this.employeeCategoryPage != null)
            {
                this.employeeCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (this.employeeCategoryPage != null)
            {
                // A new delegate for the same method removes the earlier subscription, because
                // delegates compare by target and method.
                this.employeeCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.unhookEvents();
        }        

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmployeeCategorySplitLayoutPage));
            this.employeeCategoryPage = new YourSiteExplorer.Pages.EmployeeCategoryPage();            
            this.employeeQuickSetupPage = new YourSiteExplorer.Pages.EmployeeQuickSetupPage();
            ((ISupportInitialize)(this.m_selectionTimer)).BeginInit();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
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
            // splitContainer
            // 
            this.splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel1;
            this.splitContainer.Panel1.Controls.Add(this.employeeCategoryPage);
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.Panel2.AutoSize = true;
            this.splitContainer.Panel2.Controls.Add(this.employeeQuickSetupPage);
            this.splitContainer.Size = new System.Drawing.Size(724, 374);
            this.splitContainer.SplitterDistance = 362;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.AutoSize = false;
            this.kryptonHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeader.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.Size = new System.Drawing.Size(724, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassBottomLeft;
            this.kryptonHeader.TabIndex = 3;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.Size = new System.Drawing.Size(724, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(724, 396);
            // 
            // employeeCategoryPage
            // 
            this.employeeCategoryPage.AutoScroll = true;
            this.employeeCategoryPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.employeeCategoryPage.BackColor = System.Drawing.Color.White;
            this.employeeCategoryPage.BorderStyle = BorderStyle.FixedSingle;
            this.employeeCategoryPage.Dock = DockStyle.Fill;
            this.employeeCategoryPage.FillLastColumn = true;
            this.employeeCategoryPage.HeaderVisible = false;
            this.employeeCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.employeeCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.employeeCategoryPage.Name = "employeeCategoryPage";
            this.employeeCategoryPage.Size = new System.Drawing.Size(362, 374);
            this.employeeCategoryPage.StandardColumns = (List<string>)resources.GetObject("employeeCategoryPage.StandardColumns");
            this.employeeCategoryPage.TabIndex = 0;
            // 
            // employeeQuickSetupPage
            // 
            this.employeeQuickSetupPage.AutoScroll = true;
            this.employeeQuickSetupPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.employeeQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.employeeQuickSetupPage.BorderStyle = BorderStyle.FixedSingle;
            this.employeeQuickSetupPage.DataSourceContainer = null;
            this.employeeQuickSetupPage.Dock = DockStyle.Fill;
            this.employeeQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.employeeQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.employeeQuickSetupPage.Image = null;
            this.employeeQuickSetupPage.Location = new System.Drawing.Point(0, 0);
            this.employeeQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.employeeQuickSetupPage.Name = "employeeQuickSetupPage";
            this.employeeQuickSetupPage.Size = new System.Drawing.Size(355, 374);
            this.employeeQuickSetupPage.TabIndex = 8;
            this.employeeQuickSetupPage.Visible = false;
            // 
            // EmployeeCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeeCategorySplitLayoutPage";
            this.Size = new System.Drawing.Size(724, 436);
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((ISupportInitialize)(this.m_selectionTimer)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.splitContainer.PerformLayout();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
