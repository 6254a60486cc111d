/*
 * Shows and edits the variables of one routing rule through a nested designer host instead of the
 * grid the base page provides. The owner calls SetParentRule first. LoadState and ResetState then
 * fetch the rule's variables into m_collection and let the base class bind them into
 * DataSourceContainer. With BindingSuspended set, they hand that source to ndhbSetVariables.
 * Changes the host makes to its own DataSource flow back into DataSourceContainer through
 * NdhbSetVariables_PropertyChanged, while the grid-related overrides do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Interfaces;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class VariablesCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Set by LoadState. It holds a state object only when the parent rule was new at load
        /// time, and is null otherwise.
        /// </summary>
        public IPageStateInfo PageStateInfo { get; set; }

        public override DisplayLayout PageLayout => DisplayLayout.Extended;

        /// <summary>
        /// Set by SetParentRule and dereferenced without a null check in LoadState and ResetState,
        /// so it must be set before either runs.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Rules m_parentRule;

        public override Guid ID => App.VariablesCategoryIdentifier;

        public VariablesCategoryPage()
        {
            InitializeComponent();
            // The grid list created by the base page is removed and dropped, and the grid
            // overrides below are left empty to match; editing happens in ndhbSetVariables.
            this.Controls.Remove(this.groupingFilteredList);
            this.groupingFilteredList = null;
            // A fresh paging control is created but kept hidden, with its page size taken from the
            // application options.
            pagingControl = new jaltaRen.CustomControls.PagingControl();
            pagingControl.CurrentPageSize = App.Options.PageSize;
            pagingControl.Visible = false;

            // Kept for the page's lifetime so that edits made inside the host reach the shared
            // data source.
            ndhbSetVariables.PropertyChanged += NdhbSetVariables_PropertyChanged;

            if (App.VwmPortCallflowDeviceReadOnlyEnabled)
            {
                this.ExecuteReadOnlyHiding();
            }
        }

        private void NdhbSetVariables_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only DataSource changes are forwarded, and none while BindingSuspended is true, so
            // the assignments in LoadState and ResetState do not write back into
            // DataSourceContainer.
            if (!BindingSuspended && e.PropertyName == "DataSource")
                this.DataSourceContainer.DataSource = ndhbSetVariables.DataSource;
        }

        void lookup_GridDualButtonClick(object sender, YourSiteExplorer.Controls.DualLookupButtonEditCellClickedEventArgs e)
        {
        }

        void m_dynamicLookupCell_LookupCellSelectedValueChanged(object sender, Controls.LookupBrowseButtonCellSelectedValueChangedArgs e)
        {

        }

        internal void SetParentRule(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Rules parentRule)
        {
            this.m_parentRule = parentRule;
        }
        /// <summary>
        /// Displays the column.
        /// </summary>
        /// <param name="displayLayout">The start up start.</param>
        public override void DisplayColumns(DisplayLayout displayLayout)
        {
            // Base columns are laid out first, then the time and user fields are taken out of that
            // layout.
            base.DisplayColumns(displayLayout);
            RemoveTimeUserFields();
        }

        /// <summary>
        /// Selects the first record.
        /// </summary>
        public override void SelectFirstRecord()
        {
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            IPageStateInfo pageState = null;
            // For a new rule, state is looked up by the container ID and is created and registered
            // on a miss, so a second load of the same container reuses it. For an existing rule,
            // pageState stays null.
            if (m_parentRule.IsNew)
            {
                if (!App.TryGetPageStateInfo(DataSourceContainer.ID, out pageState))
                {
                    pageState = new VariablesCategoryPageStateInfo();
                    App.AddPageStateInfo(DataSourceContainer.ID, pageState);
                }
            }

            PageStateInfo = pageState;
            // m_collection must be set before base.LoadState, which binds it into
            // DataSourceContainer.
            m_collection = m_parentRule.GetVariables();
            base.LoadState();


            HeaderVisible = true;
            this.kryptonHeader.Text = YourSiteExplorer.Properties.Resources.Variables;
            pagingControl.Visible = false;

            // If the bound source is not a VariableCollection, the as cast gives null and the host
            // gets no data.
            ndhbSetVariables.DataSource = this.DataSourceContainer.DataSource as VariableCollection;


            BindingSuspended = false;
        }

        public override void ResetState()
        {
            try
            {
                BindingSuspended = true;

                // Rule events are stopped while the collection is rebuilt. The finally block turns
                // them back on and clears BindingSuspended even when the reset throws.
                m_parentRule.StopFiringEventsForRoutingRules(true);

                base.ResetState();
                m_collection = m_parentRule.GetVariables();
                ndhbSetVariables.DataSource = this.DataSourceContainer.DataSource as VariableCollection;

            }
            finally
            {
                m_parentRule.StopFiringEventsForRoutingRules(false);
                BindingSuspended = false;
            }
        }

        protected override bool ViewSupportsEditing()
        {
            return true;
        }

        /// <summary>
        /// Aftersaveses the event handler.  Useful subscribing to within a class so that you can handle the individual save process 
        /// of each object
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AfterSaveEventArgs"/> instance containing the event data.</param>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);

            // Page state is reset only after a save with neither errors nor broken rules. For a
            // VariablesCategoryPageStateInfo, that puts IsBasicViewChecked back to true.
            if (this.PageStateInfo != null && !e.SaveResponse.HasErrors && !e.SaveResponse.HasBrokenRules)
            {
                this.PageStateInfo.ResetState();
            }
        }

        /// <summary>
        /// Populates the grid.
        /// overidde it so that it does not populate datagrid
        /// </summary>
        protected override void PopulateGrid()
        {
        }
        
        protected override void EntityCollectionLookupCell_LookupCellSelectedValueChanged(object sender, YourSiteExplorer.ObjectModel.Types.LookupCellSelectedValueChangedArgs e)
        {
        }

        protected override void InitializeGrid()
        {
        }

        /// <summary>
        /// Initializes the custom cell models.
        /// nothing to implement for now
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
        }

        /// <summary>
        /// Adds the row to grid.
        /// </summary>
        /// <param name="pos">The pos.</param>
        protected override void AddRowToGrid(int pos)
        {
        }
        
        protected override void OnAfterDeleteRows()
        {
        }

        /// <summary>
        /// Deletes the rows.
        /// </summary>
        /// <param name="gridRowsToDelete">The grid rows to delete.</param>
        protected override void DeleteRows(List<object> gridRowsToDelete)
        {

        }

        /// <summary>
        /// Handles the grid source list record changed.
        /// </summary>
        /// <param name="e">The <see cref="Syncfusion.Grouping.RecordChangedEventArgs"/> instance containing the event data.</param>
        protected override void HandleGridSourceListRecordChanged(RecordChangedEventArgs e)
        {
        }

        public override void SetGridToMode(DisplayLayout displayLayout)
        {
            // this class does not deal with grid
        }

        public override void PageShown()
        {

        }

        /// <summary>
        /// Saves the state.
        /// </summary>
        protected override void SaveState()
        {
            // No layout is saved once the page is disposed or closing.
            if (this.IsDisposed || IsClosing)
                return;

            ObjectModel.Profile.CategoryView categoryView = App.Options.GetCategoryView(this.ID);
            if (categoryView != null)
            {
                ObjectModel.Profile.PageView pageView = App.Options.GetPageView(categoryView);
                List<ObjectModel.Profile.ColumnInfo> savedColumnInfos = pageView.ColumnInfos;
                // Row height and the grouped, sorted and visible column lists are cleared before
                // saving, while the page view's ColumnInfos are left as they are.
                pageView.RowHeight = 0;
 
                pageView.GroupColumns = new List<string>();
                pageView.SortedColumns = new List<string>();
                pageView.VisibleColumns = new List<string>();
                
                // save layout
                App.Options.SaveCategoryView(categoryView);
            }
            return;
        }

        protected override void SortedColumns_Changing(object sender, ListPropertyChangedEventArgs e)
        {
            //Dont implement anything
        }

        protected override void SortedColumns_Changed(object sender, ListPropertyChangedEventArgs e)
        {
            //Dont implement anything

        }

    }

    /// <summary>
    /// View state for new rules, kept per data source container. IsBasicViewChecked starts true,
    /// and ResetState returns it to true.
    /// </summary>
    public class VariablesCategoryPageStateInfo : IPageStateInfo, jaltaRen.Framework.Common.Interfaces.IUniqueID
    {
        public VariablesCategoryPageStateInfo()
        {
            this.IsBasicViewChecked = true;
        }

        public bool IsBasicViewChecked { get; set; }

        public void ResetState()
        {
            this.IsBasicViewChecked = true;
        }

        public Guid ID
        {
            get { return Guid.Empty; }
        }
    }
}
