#pragma warning disable IDE0079 
#pragma warning disable IDE1006 

namespace jaltaRen.CustomControls
{
    partial class GroupingFilteredPagedList
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        #region Vom Komponenten-Designer generierter Code
    
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupingFilteredPagedList));
            this.mBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.mContentPanel = new System.Windows.Forms.Panel();
            this.mGroupingFilteredList = new jaltaRen.CustomControls.GroupingFilteredList();
            this.mPagingControl = new jaltaRen.CustomControls.PagingControl();
            this.mContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBackgroundWorker
            // 
            this.mBackgroundWorker.WorkerReportsProgress = true;
            this.mBackgroundWorker.WorkerSupportsCancellation = true;
            this.mBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mBackgroundWorker_DoWork);
            this.mBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mBackgroundWorker_RunWorkerCompleted);
            // 
            // mHeader
            // 
            resources.ApplyResources(this.mHeader, "mHeader");
            this.mHeader.Name = "mHeader";
            this.mHeader.Values.Description = resources.GetString("mHeader.Values.Description");
            this.mHeader.Values.Heading = resources.GetString("mHeader.Values.Heading");
            this.mHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("mHeader.Values.Image")));
            // 
            // mContentPanel
            // 
            this.mContentPanel.Controls.Add(this.mGroupingFilteredList);
            this.mContentPanel.Controls.Add(this.mPagingControl);
            resources.ApplyResources(this.mContentPanel, "mContentPanel");
            this.mContentPanel.Name = "mContentPanel";
            // 
            // mGroupingFilteredList
            // 
            this.mGroupingFilteredList.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.mGroupingFilteredList, "mGroupingFilteredList");
            this.mGroupingFilteredList.EnableAddButton = true;
            this.mGroupingFilteredList.EnableGroupButton = true;
            this.mGroupingFilteredList.EnableUngroupButton = true;
            this.mGroupingFilteredList.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.mGroupingFilteredList.GroupByNothingText = "";
            this.mGroupingFilteredList.IsInSelectAllCheckboxToggle = false;
            this.mGroupingFilteredList.Name = "mGroupingFilteredList";
            this.mGroupingFilteredList.ShowAddButton = false;
            this.mGroupingFilteredList.ShowDeleteButton = false;
            this.mGroupingFilteredList.ShowExportButton = false;
            this.mGroupingFilteredList.ShowGroupByToolBar = false;
            this.mGroupingFilteredList.ShowImportButton = false;
            this.mGroupingFilteredList.ShowQuickSetup = false;
            this.mGroupingFilteredList.ShowSearchToolBar = false;
            this.mGroupingFilteredList.PerformSearch += new System.EventHandler<jaltaRen.CustomControls.Types.PerformSearchEventArgs>(this.mGroupingFilteredList_PerformSearch);
            this.mGroupingFilteredList.SearchReset += new System.EventHandler<System.EventArgs>(this.mGroupingFilteredList_SearchReset);
            // 
            // mPagingControl
            // 
            resources.ApplyResources(this.mPagingControl, "mPagingControl");
            this.mPagingControl.CalculateIfNextPageButtonEnabled = true;
            this.mPagingControl.CurrentPageIndex = 1;
            this.mPagingControl.CurrentPageSize = 0;
            this.mPagingControl.HasMorePages = false;
            this.mPagingControl.Name = "mPagingControl";
            this.mPagingControl.RecordCount = 0;
            this.mPagingControl.SelectedRecordsCount = 0;
            this.mPagingControl.NavigateToFirstPage += new System.EventHandler<jaltaRen.CustomControls.PagingEventArgs>(this.mPagingControl_NavigateToFirstPage);
            this.mPagingControl.NavigateToNextPage += new System.EventHandler<jaltaRen.CustomControls.PagingEventArgs>(this.mPagingControl_NavigateToNextPage);
            this.mPagingControl.NavigateToPrevPage += new System.EventHandler<jaltaRen.CustomControls.PagingEventArgs>(this.mPagingControl_NavigateToPrevPage);
            this.mPagingControl.FilterBy += new System.EventHandler<jaltaRen.CustomControls.PagingEventArgs>(this.mPagingControl_FilterBy);
            // 
            // GroupingFilteredPagedList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mContentPanel);
            this.Controls.Add(this.mHeader);
            this.Name = "GroupingFilteredPagedList";
            this.mContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
    
        }
        #endregion
    
        private global::ComponentFactory.Krypton.Toolkit.KryptonHeader mHeader;
        private System.Windows.Forms.Panel mContentPanel;
        private GroupingFilteredList mGroupingFilteredList;
        private PagingControl mPagingControl;
        private System.ComponentModel.BackgroundWorker mBackgroundWorker;

    }
}
