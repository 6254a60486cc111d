/*
 * Lists time slot business objects in a grid page. LoadState suspends binding and assigns a new
 * TimeSlotCollection before base loading runs, while ResetState runs the base reset first and then
 * replaces the collection. InitializeGrid sets up columns and toolbars only for a grid that is not
 * loaded and has no data source. AddRowToGrid puts a new, unnamed time slot into the data source
 * before the base method handles the row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;
using Syncfusion.Grouping;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class TimeSlotCategoryPage : CategoryPageBase
    {
        public TimeSlotCategoryPage()
        {
            this.InitializeComponent();
        }

        public override void LoadState()
        {
            this.BindingSuspended = true;

            // The new collection is in place before base.LoadState runs.
            this.m_collection = new jaltaRen.Configuration.BusinessObjects.CCS.TimeSlotCollection();         
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The new collection is assigned after the base reset, the reverse of the order in
            // LoadState.
            this.m_collection = new jaltaRen.Configuration.BusinessObjects.CCS.TimeSlotCollection();                  
        }

        public override Guid ID
        {
            get { return App.TimeSlotCategoryIdentifier; }
        }
             
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Once the page is loaded or the grid has a data source, column and toolbar setup is
            // skipped.
            if (!this.IsLoaded && this.groupingFilteredList.Grid.DataSource == null)
            {
                this.groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    //Load columns from xml and assign to objects
                    LoadColumns();                  

                    this.groupingFilteredList.Grid.TableDescriptor.Name = YourSiteExplorer.Properties.Resources.TimeSlots;
                    this.groupingFilteredList.Grid.AllowDrop = false;
                    this.groupingFilteredList.ShowGroupByToolBar = true;
                    this.groupingFilteredList.ShowSearchToolBar = true;
                    
                }
                finally
                {
                    // Runs in finally so the grid leaves update mode even if LoadColumns throws.
                    this.groupingFilteredList.Grid.EndUpdate(true);
                }
            }          
        }       

        protected override void AddRowToGrid(int pos)
        {
            jaltaRen.Configuration.BusinessObjects.CCS.TimeSlot businessObject = jaltaRen.Configuration.BusinessObjects.CCS.TimeSlot.New();
            businessObject.Name = string.Empty;            
            // The object is added to the data source before base.AddRowToGrid(pos) runs.
            this.DataSourceContainer.DataSource.Add(businessObject);

            base.AddRowToGrid(pos);        
        }
    }
}
