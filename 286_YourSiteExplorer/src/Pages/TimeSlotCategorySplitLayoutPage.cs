using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using Syncfusion.Grouping;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>Represents the TimeSlotCategorySplitLayoutPage</summary>
    public partial class TimeSlotCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private TimeSlotCategoryPage mTimeSlotCategoryPage;

        /// <summary>Initializes a new instance of <see cref="TimeSlotCategorySplitLayoutPage"/></summary>
        public TimeSlotCategorySplitLayoutPage()
        {
            // The designer creates the embedded time slot page and docks it in the first split
            // panel.
            this.InitializeComponent();
        }

        /// <summary>Gets the current category page in a split layout</summary>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return this.mTimeSlotCategoryPage;
            }
        }

        /// <summary>Gets the display layout</summary>
        public override DisplayLayout PageLayout 
        {
            // The page accepts horizontal, vertical and extended layouts.
            get { return DisplayLayout.Horizontal|DisplayLayout.Vertical | DisplayLayout.Extended; }
        }

        /// <summary>
        /// Loads the contents on the form. Implementation varies per dialog level.
        /// </summary>
        public override void LoadState()
        {
            // The embedded page must receive this page's data source container before its own
            // LoadState, so both pages work on the same data.
            this.BindingSuspended = true;
            this.mTimeSlotCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.mTimeSlotCategoryPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state of the form.
        /// </summary>
        public override void ResetState()
        {
            // The embedded page is reset after the base reset, so its collection is replaced last.
            base.ResetState();
            
            this.mTimeSlotCategoryPage.ResetState();
        }

       #region Events

        /// <summary>Hooks up to events</summary>
        protected override void hookEvents()
        {
            // The deleting handler is attached only when the embedded page exists; unhookEvents
            // also checks GroupingFilteredList before detaching.
            if (this.mTimeSlotCategoryPage != null)
            {
                this.mTimeSlotCategoryPage.GroupingFilteredList.Grid.RecordDeleting += new Syncfusion.Grouping.RecordEventHandler(this.Grid_RecordDeleting);
            }

            base.hookEvents();
        }
                
        protected override void unhookEvents()
        {
            if (this.mTimeSlotCategoryPage != null && this.mTimeSlotCategoryPage.GroupingFilteredList != null )
            {
                this.mTimeSlotCategoryPage.GroupingFilteredList.Grid.RecordDeleting -= new Syncfusion.Grouping.RecordEventHandler(this.Grid_RecordDeleting);
            }

            base.unhookEvents();
        }

       
        /// <summary>
        /// Saves the time slot data source when a record that has no business object container is being deleted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_RecordDeleting(object sender, RecordEventArgs e)
        {
            // Records whose data is not a TimeSlot are ignored.
            jaltaRen.Configuration.BusinessObjects.CCS.TimeSlot businessObject = e.Record.GetData() as jaltaRen.Configuration.BusinessObjects.CCS.TimeSlot;

            if (businessObject != null)
            {                
                BusinessObjectContainer container = App.BusinessObjectContainers.FindByID(businessObject.ID) as BusinessObjectContainer;

                // A time slot with no business object container is saved straight away; one with a
                // container is left alone.
                if (container == null)
                {
                    try
                    {
                        this.mTimeSlotCategoryPage.DataSource.Save();
                    }
                    catch (Exception ex)
                    {

                        // A failed save is reported in a message box and the delete is not
                        // cancelled.
                        MessageBox.Show(ex.Message);
                    }
                }

            }
        }
      #endregion
    }
}
