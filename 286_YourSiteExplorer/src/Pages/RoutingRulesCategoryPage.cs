using System;
    using System.Windows.Forms;
    
    namespace YourSiteExplorer.Pages
    {
        public class RoutingRulesCategoryPage : CategoryPageBase 
        {
            public IPageStateInfo PageStateInfo { get; set; }
            /// <summary>
            /// This page always reports the Extended layout, whatever layout is current.
            /// </summary>
            public override ObjectModel.Types.DisplayLayout PageLayout => ObjectModel.Types.DisplayLayout.Extended;
            public override Guid ID => ObjectModel.App.RoutingRulesCategoryIdentifier;
    
            #region Constructors
            /// <summary>
            /// Constructor for the Routing Rules Category Page
            /// </summary>
            public RoutingRulesCategoryPage()
            {
                InitializeComponent();
                // The grid configured by InitializeComponent is taken off the page and dropped,
                // leaving the designer host as the content. This must follow InitializeComponent,
                // which still sets the grid up. The grid overrides below are empty, so nothing
                // uses the null field afterwards.
                Controls.Remove(groupingFilteredList);
                groupingFilteredList = null;
                // The subscription must follow InitializeComponent, because ndhbRoutingRules is
                // created there.
                ndhbRoutingRules.PropertyChanged += ndhbRoutingRules_PropertyChanged;
            }
            #endregion
    
    
            /// <summary>
            /// Handles requests for a data source refresh from the NDHRoutingRules
            /// </summary>
            /// <param name="sender">The object that called the event handler/the sender of the event/the originator of the event</param>
            /// <param name="e">The event arguments</param>
            void ndhbRoutingRules_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                // The designer's DataSource is copied back to the container only while binding is
                // not suspended. LoadState and ResetState suspend binding around their own pushes
                // into the designer, so those assignments are not echoed back to the container.
                if (!BindingSuspended && e.PropertyName == "DataSource")
                {
                    DataSourceContainer.DataSource = ndhbRoutingRules.DataSource;
                }
            }
    
            /// <summary>
            /// Sets the parent rule for the NestedDesignerHost giving it knowledge about which rule is the parent to its rule collection
            /// </summary>
            /// <param name="parentRule">The parent rule</param>
            internal void SetParentRule(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Rules parentRule)
            {
                // The designer host needs the parent rule to know which rule owns the collection
                // it edits.
                ndhbRoutingRules.ParentRules = parentRule;
            }
            public override void SelectFirstRecord()
            {
            }
    
            #region IBaseView<T> Members
            /// <summary>
            /// Loads the control's state
            /// </summary>
            public override void LoadState()
            {
                // Binding is suspended before the state lookup and base.LoadState, so any
                // DataSource change raised by the designer in that time is not pushed to the
                // container.
                BindingSuspended = true;
                IPageStateInfo pageState;
    
                // Page state is keyed by DataSourceContainer.ID. The first load for an ID creates
                // and registers a fresh RoutingRulesCategoryPageStateInfo, and later loads for the
                // same ID reuse it, so IsBasicViewChecked carries over between visits.
                if (!ObjectModel.App.TryGetPageStateInfo(DataSourceContainer.ID, out pageState))
                {
                    pageState = new RoutingRulesCategoryPageStateInfo();
                    ObjectModel.App.AddPageStateInfo(DataSourceContainer.ID, pageState);
                }
                PageStateInfo = pageState;    
                base.LoadState();
    
                HeaderVisible = true;
                kryptonHeader.Text = Properties.Resources.RoutingRules;
                pagingControl.Visible = false;
    
                // Binding is suspended again because base.LoadState may have changed it. The
                // assignment below must run while suspended so the PropertyChanged handler ignores
                // it.
                BindingSuspended = true;
                // The cast with as yields null when the container does not hold a
                // RoutingRuleCollection, and the designer then receives null.
                ndhbRoutingRules.DataSource = DataSourceContainer.DataSource as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.RoutingRuleCollection;
                BindingSuspended = false;                                           
            }
    
            /// <summary>
            /// Resets the control's state
            /// </summary>
            public override void ResetState()
            {
                // The finally block clears BindingSuspended even if base.ResetState or the
                // assignment throws. Without it the page would stay suspended, and designer
                // DataSource changes would stop reaching the container.
                try
                {                            
                    BindingSuspended = true;
                    base.ResetState();
                    BindingSuspended = true;
                    // The cast with as yields null when the container does not hold a
                    // RoutingRuleCollection, and the designer then receives null.
                    ndhbRoutingRules.DataSource = DataSourceContainer.DataSource as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.RoutingRuleCollection;
                }
                finally
                {
                    BindingSuspended = false;
                }
            }
            /// <summary>
            /// Displays the columns for the specified layout.
            /// </summary>
            /// <param name="displayLayout">The display layout.</param>
            public override void DisplayColumns(ObjectModel.Types.DisplayLayout displayLayout)
            {
                base.DisplayColumns(displayLayout);
                // Time user fields are removed after the base call, so they are stripped from
                // whatever columns the base layout showed.
                RemoveTimeUserFields();
            }
            /// <summary>
            /// Returns a boolean idicating whether or not current view supports editing.
            /// </summary>
            /// <returns>A boolean idicating whether or not current view supports editing</returns>
            protected override bool ViewSupportsEditing()
            {
                return true;
            }
            #endregion
    
            #region CategoryPage<T> Overrides
            /// <summary>
            /// Event handler method that is called after the data has been saved
            /// </summary>
            /// <param name="sender">The sender of the event.</param>
            /// <param name="e">Information of after saved event.</param>
            protected override void App_AfterSave(object sender, ObjectModel.Types.AfterSaveEventArgs e)
            {
                base.App_AfterSave(sender, e);
                // The view state is reset only after a save with neither errors nor broken rules,
                // so a failed save keeps the user's current view. PageStateInfo is null until
                // LoadState has run, hence the check.
                if (PageStateInfo != null && !e.SaveResponse.HasErrors && !e.SaveResponse.HasBrokenRules)
                {
                    PageStateInfo.ResetState();
                }
            }
    
            /// <summary>
            /// Populates the grid.
            /// </summary>
            protected override void PopulateGrid()
            {
            }
    
            /// <summary>
            /// Initializes the grid.
            /// </summary>
            protected override void InitializeGrid()
            {
            }
    
            /// <summary>
            /// Initializes the custom cell models.
            /// </summary>
            protected override void InitializeCustomCellModels()
            {
            }
    
            /// <summary>
            /// Adds a new empty row to the gridcontrol
            /// </summary>
            /// <param name="pos">The pos.</param>
            protected override void AddRowToGrid(int pos)
            {
            }
    
            /// <summary>
            /// Invoked after rows are deleted from the grid
            /// </summary>
            protected override void OnAfterDeleteRows()
            {
            }
    
            /// <summary>
            /// Deletes the selected rows from the grid.
            /// </summary>
            /// <param name="gridRowsToDelete">The rows to be deleted from the grid.</param>
            protected override void DeleteRows(System.Collections.Generic.List<object> gridRowsToDelete)
            {
            }
    
            /// <summary>
            /// Handles when a gridsource's GridChanged event fires.
            /// </summary>
            /// <param name="e">The event args.</param>
            protected override void HandleGridSourceListRecordChanged(Syncfusion.Grouping.RecordChangedEventArgs e)
            {
            }
    
            /// <summary>
            /// Sets the grid to mode.
            /// </summary>
            /// <param name="displayLayout">The display layout.</param>
            public override void SetGridToMode(ObjectModel.Types.DisplayLayout displayLayout)
            {
            }
    
            /// <summary>
            /// Invoked when the page is shown
            /// </summary>
            public override void PageShown()
            {
            }
            /// <summary>
            /// Saves the state of this control
            /// </summary>
            protected override void SaveState()
            {
                // Nothing is written once the page is disposed or closing.
                if (IsDisposed || IsClosing)
                    return; 
                var categoryView = ObjectModel.App.Options.GetCategoryView(ID);
                if (categoryView != null)
                {
                    var pageView = ObjectModel.App.Options.GetPageView(categoryView);
                    var columnInfos = pageView.ColumnInfos;
                    // The stored layout is always written empty: zero row height and no grouped,
                    // sorted or visible columns. Rules are shown in the designer host rather than
                    // a grid, so there is no column layout to keep.
                    pageView.RowHeight = 0;
                    pageView.GroupColumns = new System.Collections.Generic.List<string>();
                    pageView.SortedColumns = new System.Collections.Generic.List<string>();
                    pageView.VisibleColumns = new System.Collections.Generic.List<string>();
                    ObjectModel.App.Options.SaveCategoryView(categoryView);
                }
            }
            #endregion
    
            #region Grid event handlers for this.groupingFilteredList
            /// <summary>
            /// Handles the UngroupSelection event of the groupingFilteredList control.
            /// </summary>
            /// <param name="sender">The object that called the event handler/the sender of the event/the originator of the event</param>
            /// <param name="e">The event arguments</param>
            void groupingFilteredList_UngroupSelection(object sender, EventArgs e)
            {
            }
    
            /// <summary>
            /// Handles the GroupSelection event of the groupingFilteredList control.
            /// </summary>
            /// <param name="sender">The object that called the event handler/the sender of the event/the originator of the event</param>
            /// <param name="e">The event arguments</param>
            void groupingFilteredList_GroupSelection(object sender, EventArgs e)
            {
            }

            void CellChangedEventHandler(object sender, System.EventArgs e)
            {       
            }
    
            /// <summary>
            /// Handles the SelectedRecordsChanged event of the groupingFilteredList control.
            /// </summary>
            /// <param name="sender">The object that called the event handler/the sender of the event/the originator of the event</param>
            /// <param name="e">The event arguments</param>
            void groupingFilteredList_SelectedRecordsChanged(object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
            {
            }
    
            /// <summary>
            /// Handles the group click.
            /// </summary>
            /// <param name="sender">The object that called the event handler/the sender of the event/the originator of the event</param>
            /// <param name="e">The event arguments</param>
            void OnGroupClick(object sender, System.EventArgs e)
            {
            }
    
            /// <summary>
            /// Handles the ungroup click.
            /// </summary>
            /// <param name="sender">The object that called the event handler/the sender of the event/the originator of the event</param>
            /// <param name="e">The event arguments</param>
            void OnUngroupClick(object sender, System.EventArgs e)
            {
            }
    
            /// <summary>
            /// Updates the dialog.
            /// </summary>
            private void UpdateDialog()
            {
                if (Disposing)
                    return;
                // Analysis disable once UnusedVariable
                var collection = m_collection;
            }
            #endregion
    
            #region Events from events source object
            protected override void EntityCollectionLookupCell_LookupCellSelectedValueChanged(object sender, ObjectModel.Types.LookupCellSelectedValueChangedArgs e)
            {        
            }
    
            protected override void SortedColumns_Changing(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
            {
            }
    
            protected override void SortedColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
            {
            }
            #endregion Events from events source object
    
            /// <summary>
            /// The designer components container is disposed only on an explicit dispose, before
            /// the base class releases its own resources.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            #region Windows Form Designer generated code
            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager CRM = new System.ComponentModel.ComponentResourceManager(typeof(RoutingRulesCategoryPage));
                this.ndhbRoutingRules = new YourSiteExplorer.NestedDesignerHost.Hosts.NDHRoutingRules();
                this.panelContentContainer.SuspendLayout();
                this.SuspendLayout();
                // 
                // kryptonHeader
                // 
                CRM.ApplyResources(this.kryptonHeader, "kryptonHeader");
                this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
                this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
                // 
                // kryptonHeader.Values
                // 
                this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
                this.kryptonHeader.Values.Heading = CRM.GetString("kryptonHeader.Values.Heading");
                this.kryptonHeader.Values.Image = ((System.Drawing.Image)(CRM.GetObject("kryptonHeader.Values.Image")));
                // 
                // informationBarControl
                // 
                CRM.ApplyResources(this.informationBarControl, "informationBarControl");
                // 
                // panelContentContainer
                // 
                this.panelContentContainer.Controls.Add(this.ndhbRoutingRules);
                CRM.ApplyResources(this.panelContentContainer, "panelContentContainer");
                // 
                // groupingFilteredList
                // 
                CRM.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
                this.groupingFilteredList.ShowGroupButton = true;
                this.groupingFilteredList.ShowGroupByToolBar = false;
                this.groupingFilteredList.ShowUngroupButton = true;
                this.groupingFilteredList.ShowEditButton = true;
                // 
                // mDataSourceChangedTimer
                // 
                this.mDataSourceChangedTimer.Enabled = false;
                // 
                // ndhbRoutingRules
                // 
                CRM.ApplyResources(this.ndhbRoutingRules, "ndhbRoutingRules");
                this.ndhbRoutingRules.Name = "ndhbRoutingRules";
                // 
                // RoutingRulesCategoryPage
                // 
                CRM.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.HeaderVisible = true;
                this.Name = "RoutingRulesCategoryPage";
                this.panelContentContainer.ResumeLayout(false);
                this.ResumeLayout(false);
            }
            private YourSiteExplorer.NestedDesignerHost.Hosts.NDHRoutingRules ndhbRoutingRules;
            private System.ComponentModel.IContainer components;
            #endregion
        }
    
        /// <summary>
        /// Stores information about routing rules category page's state of initialization
        /// </summary>
        public class RoutingRulesCategoryPageStateInfo : IPageStateInfo, jaltaRen.Framework.Common.Interfaces.IUniqueID
        {
            #region Constructors
            /// <summary>
            /// Constructor for class RoutingRulesCategoryPageStateInfo
            /// </summary>
            public RoutingRulesCategoryPageStateInfo()
            {
                // A new state starts with basic view checked, and ResetState returns to this same
                // default.
                IsBasicViewChecked = true;
            }
            #endregion
    
            /// <summary>
            /// Gets or sets a value indicating whether basic view has been checked or not.
            /// </summary>
            /// <value>
            ///   <c>true</c> if basic view has been checked; otherwise, <c>false</c>.
            /// </value>
            public bool IsBasicViewChecked { get; set; }
            /// <summary>
            /// Resets the state.
            /// </summary>
            public void ResetState()
            {
                // Matches the constructor's default, so a reset state looks like a newly created
                // one.
                IsBasicViewChecked = true;
    
            }
    
            public Guid ID
            {
                get { return Guid.Empty; }
            }
        }
    }
