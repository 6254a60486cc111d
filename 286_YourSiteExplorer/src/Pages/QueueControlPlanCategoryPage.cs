/*
 * Shows queue control plans in a grouping grid as one category page of the explorer. LoadState and
 * ResetState each put a new QueueControlPlanCollection into the inherited m_collection field;
 * LoadState also turns off quick setup on the list before the base load runs. InitializeGrid
 * builds the columns once, after the base grid setup, while grid updates are batched.
 */
namespace YourSiteExplorer.Pages
{
    using jaltaRen.Configuration.BusinessObjects;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.Properties;
    using Csla;

    using System;
    using System.ComponentModel;
    using System.Drawing;
    
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid.Grouping;

    public class QueueControlPlanCategoryPage : CategoryPageBase
    {
        #region Fields

        private IContainer components;

        #endregion // Fields

        #region Constructors

        public QueueControlPlanCategoryPage()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        public override Guid ID
        {
            get { return App.QueueControlPlanCategoryIdentifier; }
        }
        public override void LoadState()
        {
            // Binding is suspended before the collection is replaced and the base load runs, and
            // this method does not turn it back on itself.
            BindingSuspended = true;
            m_collection = new QueueControlPlanCollection();
            // Quick setup is both disabled and hidden on the grouping list before base.LoadState
            // runs.
            groupingFilteredList.EnableQuickSetup = false;
            groupingFilteredList.ShowQuickSetup = false;

            base.LoadState();

        }

        public override void ResetState()
        {
            // The base reset runs first and the collection is replaced afterward, so the next load
            // works on a new collection.
            base.ResetState();
            m_collection = new QueueControlPlanCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            var record = Entity<QueueControlPlan>.New();
            DataSourceContainer.DataSource.Add(Entity<QueueControlPlan>.New());
            base.AddRowToGrid(pos);
        }
        #endregion

        #region Methods

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns are added only when the page is not yet loaded and the grid has no data
            // source, so calling this again does not add them twice.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();

            try
            {
                LoadColumns();
            }
            finally
            {
                // EndUpdate is in a finally block, so the grid is not left frozen if LoadColumns
                // throws.
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }
        
        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {

            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                // The base dispose runs even if disposing the components throws.
                base.Dispose(disposing);
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion // Methods


    }
}
