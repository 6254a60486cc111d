/*
 * Shows and edits the spectrum entries of one parent queue in a grid. LoadState points the page's
 * collection at the parent queue's SpectrumCollection before the base class loads, then hides
 * paging. InitializeGrid sets up columns and turns off toolbars, buttons, drag-and-drop and column
 * headers, but only on first setup. New rows are QueueSpectrum objects tied to the parent queue.
 * Population, deletion and sort-change handling are overridden as empty methods, so the base
 * class's versions never run for this page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using YourSiteExplorer.ObjectModel;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class QueueSpectrumCategoryPage : CategoryPageBase
    {
        public QueueSpectrumCategoryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before AddRowToGrid, which reads its ID with no null check; LoadState
        /// tolerates null.
        /// </summary>
        public QueueBase ParentQueue
        {
            get;
            set;
        }

        public override Guid ID
        {
            get
            {
                return App.QueueSpectrumCategoryIdentifier;
            }
        }

        #region Overrides

        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                return YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended;
            }
        }

        public override void LoadState()
        {
            // Set before the collection is swapped and base.LoadState runs; nothing in this class
            // sets it back.
            this.BindingSuspended = true;
            if (this.ParentQueue != null)
            {
                // When ParentQueue is null, m_collection keeps whatever it already held.
                m_collection = ParentQueue.SpectrumCollection;
            }

            base.LoadState();
            pagingControl.Visible = false;
        }

        /// <summary>
        /// The pos argument is ignored; the new spectrum is appended to the data source and the
        /// base call gets the last record's index.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            QueueSpectrum spectrum = QueueSpectrum.New();
            spectrum.QueueRefID = ParentQueue.ID;
            this.DataSourceContainer.DataSource.Add(spectrum);

            // The count is read after the Add, so with 3 records afterwards the index passed is 2,
            // the newly added one.
            base.AddRowToGrid(groupingFilteredList.Grid.Table.Records.Count - 1);
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Columns and options are applied only on first setup, before the page is loaded or
            // any data source is bound.
            if (!IsLoaded && groupingFilteredList.Grid.DataSource == null)
            {
                groupingFilteredList.Grid.BeginUpdate();
                // The try/finally makes EndUpdate run even if LoadColumns throws, so the grid does
                // not stay in update mode.
                try
                {
                    LoadColumns();
                    groupingFilteredList.AllowDragAndDropFromAnyCell = false;
                    groupingFilteredList.AllowDrop = false;
                    groupingFilteredList.ShowSearchToolBar = false;
                    groupingFilteredList.ShowAddButton = false;
                    groupingFilteredList.ShowDeleteButton = false;
                    groupingFilteredList.ShowGroupByToolBar = false;
                    groupingFilteredList.ShowToolStripTopContainer = false;
                    groupingFilteredList.Grid.TableDescriptor.Name = "QueueSpectrum";
                    groupingFilteredList.Grid.AllowDrop = false;
                    groupingFilteredList.Grid.TableControl.ForceCurrentCellMoveTo = false;
                    groupingFilteredList.Grid.TableControl.FocusOnMouseDown = false;
                    groupingFilteredList.Grid.TopLevelGroupOptions.ShowColumnHeaders = false;
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Left empty so the base reload never runs here.
        /// </summary>
        protected override void PopulateGrid()
        {
            //Do Not Execute Any Base Calls And Do Not Populate Here, Must Override to Disable Reload
        }

        protected override void OnAfterDeleteRows()
        {
        }

        /// <summary>
        /// Requested rows are discarded, so rows cannot be removed through this page.
        /// </summary>
        protected override void DeleteRows(List<object> gridRowsToDelete)
        {
        }

        /// <summary>
        /// Empty overrides stop sort changes from reaching the base handling.
        /// </summary>
        protected override void SortedColumns_Changing(object sender, ListPropertyChangedEventArgs e)
        {
            //We do not Want Any of These Events Firing At This Time 
        }

        protected override void SortedColumns_Changed(object sender, ListPropertyChangedEventArgs e)
        {
            //Do not Want This Event Firing At This Time
        }

        #endregion Overrides
    }
}
