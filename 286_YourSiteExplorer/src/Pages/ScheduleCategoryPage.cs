/*
 * Provides a grid page for viewing and editing schedule entities on top of CategoryPageBase.
 * LoadState suspends binding, installs an empty BusinessScheduleCollection and a default ordering
 * by Name ascending, then hands off to the base load. New rows start as a BusinessSchedule.New()
 * added to the shared data source. Grid setup gives the per-day start and end columns 15-minute
 * time lookups and gives the exclusion-days-list column a browse button. Deleting every schedule
 * is refused, and sorting on the exclusion-days-list name rebuilds the whole page instead of
 * sorting in place.
 */
using System;
using System.ComponentModel;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using Csla;
using Csla.Core;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class ScheduleCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components = null;
        
        public ScheduleCategoryPage()
        {
            InitializeComponent();
        }

        #region CategoryPageBase

        public override Guid ID
        {
            get
            {
                return ObjectModel.App.ScheduleCategoryIdentifier;
            }
        }

        public override void LoadState()
        {
            // Binding stays suspended while the collection and default ordering are replaced;
            // base.LoadState is called last so it runs with both already set.
            BindingSuspended = true;

            m_collection = new BusinessScheduleCollection();
            
            m_defaultOrderByInfo = new OrderByInfo(BusinessSchedule.Properties.Name, ListSortDirection.Ascending);

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            // The base reset runs first, then the page is left holding a new empty collection.
            m_collection = new BusinessScheduleCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new entity is added to the data source before the base method handles the row at
            // pos.
            this.DataSourceContainer.DataSource.Add(BusinessSchedule.New());

            base.AddRowToGrid(pos);
        }

        protected override void OnBeforeDelete(object sender, BeforeDeleteEventArgs aArgs)
        {
            base.OnBeforeDelete(sender, aArgs);

            // The check compares counts only. If the number of entities selected for deletion
            // equals the number of schedules in the lookup list, the delete would remove every
            // schedule and is cancelled. For example, with 3 schedules, selecting 3 is refused and
            // selecting 2 goes ahead.
            if (aArgs.Entities.Count == LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>().Count)
            {
                aArgs.Cancel = true;
                aArgs.AbortOnFirstError = true;
                aArgs.ErrorMessages.Add(Resources.ErrorMustHaveAtLeastOneSchedule);
            }
        }

        protected override void initializeComboBoxCellViewer(GridColumnDescriptor columnDescriptor)
        {        
            // The seven per-day start columns are matched by exact mapping name. The combo box
            // shows each entry's Value and stores its Key. Columns that match neither the start
            // nor the end group are left unchanged.
            if (columnDescriptor.MappingName.Equals("MonStartTime") ||
                columnDescriptor.MappingName.Equals("TuesStartTime") ||
                columnDescriptor.MappingName.Equals("WedStartTime") ||
                columnDescriptor.MappingName.Equals("ThursStartTime") ||
                columnDescriptor.MappingName.Equals("FriStartTime") ||
                columnDescriptor.MappingName.Equals("SatStartTime") ||
                columnDescriptor.MappingName.Equals("SunStartTime"))
            {
                columnDescriptor.Appearance.AnyRecordFieldCell.DataSource = LookUpManager.StartTime15MinIntervals;
                columnDescriptor.Appearance.AnyRecordFieldCell.DisplayMember = "Value";
                columnDescriptor.Appearance.AnyRecordFieldCell.ValueMember = "Key";
            }
            else
            if (columnDescriptor.MappingName.Equals("MonEndTime") ||
                columnDescriptor.MappingName.Equals("TuesEndTime") ||
                columnDescriptor.MappingName.Equals("WedEndTime") ||
                columnDescriptor.MappingName.Equals("ThursEndTime") ||
                columnDescriptor.MappingName.Equals("FriEndTime") ||
                columnDescriptor.MappingName.Equals("SatEndTime") ||
                columnDescriptor.MappingName.Equals("SunEndTime"))
            {
                // The end-time columns use the separate end-time interval list, with the same
                // Value/Key mapping as the start columns.
                columnDescriptor.Appearance.AnyRecordFieldCell.DataSource = LookUpManager.EndTime15MinIntervals;
                columnDescriptor.Appearance.AnyRecordFieldCell.DisplayMember = "Value";
                columnDescriptor.Appearance.AnyRecordFieldCell.ValueMember = "Key";
            }
        }
        
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // The base setup runs on every call, but columns are loaded only when the page is not
            // yet loaded and the grid has no data source. This keeps a repeat call from adding the
            // columns again.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            // The finally block means EndUpdate runs even if LoadColumns throws, so grid updates
            // are not left suspended.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();    
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // The list is passed as a lambda, so the exclusion-days lookup values are read when
            // the cell model calls it rather than at setup time. The browse dialog shows only each
            // list's Name column.
            AddLookupBrowseButtonCell(
                BusinessSchedule.Properties.ScheduleExclusionDaysListRefId.Name,
                "ScheduleExclusionDaysListLookup",
                new LookupBrowseButtonCellModel<ScheduleExclusionDaysListCollection, ScheduleExclusionDaysList>(
                    this.groupingFilteredList.Grid.TableModel,
                    
                        () => LookupManagerEx.GetLookupValueList<ScheduleExclusionDaysListCollection>(),
                    BusinessSchedule.Properties.ScheduleExclusionDaysListRefId.Name
                    ),
                new BrowseEntityCollectionDialogInfo(
                    Resources.SelectScheduleExclutionDaysTitle,
                    new[] { ScheduleExclusionDaysList.Properties.Name.Name }
                    )
                );
        }

        protected override void SortedColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Only insertions or replacements of sort columns are handled. Any other list action,
            // or a non-sort item, is ignored and not passed to the base handler.
            if (e.Item != null && e.Item is Syncfusion.Grouping.SortColumnDescriptor)
            {
                if (e.Action == Syncfusion.Collections.ListPropertyChangedType.Insert ||
                    e.Action == Syncfusion.Collections.ListPropertyChangedType.Set)
                {
                    // Sorting by the exclusion-days-list name does not go to the base sort.
                    // Instead the page is torn down and rebuilt in this order: reset, page load,
                    // load state, activate, and reapply the current display layout.
                    if (((Syncfusion.Grouping.SortColumnDescriptor)e.Item).Name == 
                        BusinessSchedule.Properties.ScheduleExclusionDaysListName.Name)
                    {
                        ResetState();
                        PageLoad();
                        LoadState();
                        Activate();
                        SetGridToMode(App.Options.DisplayLayout);
                        return;
                    }
                    base.SortedColumns_Changed(sender, e);
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, before the base
            // class cleans up.
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(714, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(714, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(714, 377);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(714, 355);
            // 
            // ScheduleCategoryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            HeaderVisible = true;
            this.Name = "ScheduleCategoryPage";
            this.Size = new System.Drawing.Size(714, 467);
            UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
