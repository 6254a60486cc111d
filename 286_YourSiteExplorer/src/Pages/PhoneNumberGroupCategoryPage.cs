/*
 * Lists phone number groups in a grid and adds rows to the grid. Each LoadState and ResetState
 * gives the page a new, empty PhoneNumberGroupCollection. New rows are created as PhoneNumberGroup
 * objects in the shared DataSourceContainer before the base class handles them. The grid's columns
 * and search are set up once, when the page is not yet loaded and the grid has no data source.
 */
using System;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using Csla;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

using jaltaRen.Framework.Common;
using jaltaRen.Routing.Common;

using YourSiteExplorer.ObjectModel;

using YourSiteExplorer.Utils;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class PhoneNumberGroupCategoryPage : CategoryPageBase
    {
        public override Guid ID
        {
            get { return App.PhoneNumberGroupCategoryIdentifier; }
        }

        public PhoneNumberGroupCategoryPage()
        {
          InitializeComponent();
        }

        public override void LoadState()
        {
            // Binding is marked suspended before the collection is swapped and the base load runs,
            // which is the same order the other pages here use in LoadState.
            BindingSuspended = true;

            // A fresh collection is assigned before base.LoadState, so the base load works on it
            // rather than on groups left from an earlier load.
            m_collection = new PhoneNumberGroupCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            // The collection is replaced after the base reset, so a later load does not start from
            // the groups held before the reset.
            m_collection = new PhoneNumberGroupCollection();
        }

        #region Event Handlers

        #region Event Handlers - Grid

        protected override void AddRowToGrid(Int32 pos)
        {
            // The new group is added to the shared data source first, so base.AddRowToGrid finds
            // an item already there for the new row.
            this.DataSourceContainer.DataSource.Add(PhoneNumberGroup.New());

            base.AddRowToGrid(pos);
        }

        #endregion //Event Handlers - Grid

        #endregion //Event Handlers

        protected override void InitializeGrid()
        {
            // this needs to go before checking IsLoaded otherwise it will not update !!!
            base.InitializeGrid();

            // Check if the Grid has been initialized.
            if (IsLoaded)
                return;

            // Check that there is no current datasource
            if (this.groupingFilteredList.Grid.DataSource != null)
                return;

            // BeginUpdate is paired with EndUpdate in the finally block, so grid drawing resumes
            // even if loading the columns throws.
            this.groupingFilteredList.Grid.BeginUpdate();

            try
            {
                LoadColumns();

                // Only the Reporting column is registered for searching, and the search toolbar is
                // switched on just below.
                AddColumnsToSearchOn(this.groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                this.groupingFilteredList.ShowGroupByToolBar = false;
                this.groupingFilteredList.ShowSearchToolBar = true;
                this.groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.PhoneNumberGroup;
                this.groupingFilteredList.Grid.ContextMenuStrip = this.GridContextMenu;
            }
            finally
            {
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

    }
}
