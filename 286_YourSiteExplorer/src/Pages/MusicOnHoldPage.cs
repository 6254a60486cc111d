/*
 * Edits one playlist. The name and description text boxes are bound to it, and two grids show the
 * songs: the left grid lists every song in the playlist's song collection, and the right grid
 * lists the playlist's members sorted by PlayOrder. LoadState loads songs, members and computer
 * lists, binds the grids, then configures their columns. hookEvents wires the grid events that
 * add, remove, reorder, delete, search and play songs, and each handler writes its change back
 * into the Playlist data source. The mAllSongs and mSelectedSongs fields are shared by these
 * handlers and are replaced on each load; on save, new songs are saved first when the collection's
 * total size is below a configured threshold, and afterwards the grids are rebound and dirty flags
 * cleared.
 */
using Csla;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.IO;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Audio;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// A data page whose base DataSource must be a Playlist, because most members below dereference
    /// the typed DataSource property without a null check.
    /// </summary>
    public class MusicOnHoldPage : DataPageBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlPlaylist;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageSongs;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridMembershipControlSongs;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        /// <summary>
        /// Starts empty and is replaced in LoadedData by the playlist's song collection. It backs
        /// the left grid, is the list deletions act on, and App_BeforeSave saves its new songs and
        /// hands it back to the playlist.
        /// </summary>
        private SongCollection mAllSongs = new SongCollection();
        /// <summary>
        /// Replaced in LoadedData by DataSource.Members and bound to the right grid.
        /// </summary>
        private PlaylistMemberCollection mSelectedSongs = new PlaylistMemberCollection();

        /// <summary>
        /// These three descriptors are kept as fields because GridNonMembers_QueryCellStyleInfo
        /// compares cell columns against them by reference. They must be the same instances that
        /// CreateSongMembershipControl adds to the grid, so they should not be recreated per call.
        /// </summary>
        private GridColumnDescriptor NameColumnDescriptor = new GridColumnDescriptor()
        {
            Name = "Name",
            MappingName = "Name",
            HeaderText = Properties.Resources.Name,
            ReadOnly = true,
            Width = 200
        };

        private GridColumnDescriptor ExtColumnDescriptor = new GridColumnDescriptor()
        {
            MappingName = "Extension",
            Name = "Extension",
            HeaderText = Properties.Resources.FileExtension,
            ReadOnly = true
        };

        /// <summary>
        /// Narrow fixed width; the last visible column is stretched separately by
        /// ModelQueryColWidth.
        /// </summary>
        private GridColumnDescriptor LengthColumnDescriptor = new GridColumnDescriptor()
        {
            MappingName = "Length",
            Name = "Length",
            HeaderText = Properties.Resources.Length,
            ReadOnly = true,
            Width = 40
        };

        public MusicOnHoldPage()
        {
            InitializeComponent();
            // The designer sets a literal header text; this overrides it with the resource string
            // after InitializeComponent, so the resource value is the one shown.
            dualGridMembershipControlSongs.LeftGridHeaderText = Properties.Resources.AvailableSongs;
        }

        /// <summary>
        /// Uses an as-cast, so the result is null whenever the base data source is not a Playlist.
        /// </summary>
        public Playlist DataSource
        {
            get
            {
                return base.DataSource as Playlist;
            }
        }

        #region DataPageBase Overrides

        public override DisplayLayout PageLayout
        {
            get
            {
                // The three layout flags are OR-ed together, so the page reports support for all
                // three layouts at once.
                return DisplayLayout.Horizontal
                    | DisplayLayout.Vertical
                    | DisplayLayout.Extended;
            }
        }

        public override void Activate()
        {
            // Cleared before the base call so the base activation runs with this flag already off.
            mValidateOnActivate = false;
            base.Activate();
        }

        #endregion

        #region IPage Members

        /// <summary>
        /// Binding is suspended while data loads so bound controls are not updated half way. The
        /// finally block makes sure the grids get their columns, binding resumes and the loading
        /// indicator is hidden even if LoadData throws. base.LoadState runs last, after the bound
        /// controls have been registered.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            AddBoundControl(new BindingInfo(txtName, Playlist.Properties.Name));
            AddBoundControl(new BindingInfo(textBoxDescription, Playlist.Properties.Description));
            AddBoundControl(new BindingInfo(dualGridMembershipControlSongs, false, true, false, tabPageSongs));

            try
            {
                LoadData();
            }
            finally
            {
                // Reset on every load; App_SaveCompleted later switches it between true and false
                // depending on the song count and IsSaveCompleted.
                DataSource.IsFirstSave = true;
                CreateSongMembershipControl();
                CreateSelectedSongsMembershipControl();
                BindingSuspended = false;
                App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());
            }
            base.LoadState();
        }

        /// <summary>
        /// Compares the changed property name case-insensitively with the current culture against
        /// six collection names. For example, "members" or "UNASSIGNEDQUEUES" both return true. A
        /// null name would throw, so the caller checks for null first.
        /// </summary>
        public bool MembershipChanged(ContainerDataSourceChangedEventArgs args)
        {
            return args.ChangedPropertyName.Equals("Members", StringComparison.CurrentCultureIgnoreCase)
                || args.ChangedPropertyName.Equals("NonMembers", StringComparison.CurrentCultureIgnoreCase)
                || args.ChangedPropertyName.Equals("AssignedComputers", StringComparison.CurrentCultureIgnoreCase)
                || args.ChangedPropertyName.Equals("UnassignedComputers", StringComparison.CurrentCultureIgnoreCase)
                || args.ChangedPropertyName.Equals("AssignedQueues", StringComparison.CurrentCultureIgnoreCase)
                || args.ChangedPropertyName.Equals("UnassignedQueues", StringComparison.CurrentCultureIgnoreCase);
        }

        public override void ResetState()
        {
            // Events are unhooked before the grids lose their data sources, so clearing the
            // sources does not run this page's handlers.
            unhookEvents();
            base.ResetState();
            dualGridMembershipControlSongs.GridMembers.Grid.DataSource = null;
            dualGridMembershipControlSongs.GridNonMembers.Grid.DataSource = null;
            BindingSuspended = false;
        }

        #endregion

        #region DataPageBase Member Overrides

        /// <summary>
        /// Every subscription here is mirrored in unhookEvents and guarded by the same null check
        /// on GridNonMembers. Both grids share ModelQueryColWidth and OnTableQueryCellStyleInfo.
        /// The members grid's reordering is wired twice: once through the dual control's
        /// MoveSelected events and once through the members list's own MoveSelected events.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();
            if (dualGridMembershipControlSongs.GridNonMembers != null)
            {
                dualGridMembershipControlSongs.GridNonMembers.Grid.TableControl.Model.QueryColWidth += ModelQueryColWidth;
                dualGridMembershipControlSongs.GridMembers.Grid.TableControl.Model.QueryColWidth += ModelQueryColWidth;
                dualGridMembershipControlSongs.GridMembers.DeletingRow += GridMembersDeletingRow;
                dualGridMembershipControlSongs.GridMembers.QueryConfirmDelete += QueryConfirmDelete;

                dualGridMembershipControlSongs.MoveSelectedDown += GridMoveSelectedDown;
                dualGridMembershipControlSongs.MoveSelectedUp += GridMoveSelectedUp;
                dualGridMembershipControlSongs.GridNonMembers.PlayClicked += OnPlayClickedGridNonMember;
                dualGridMembershipControlSongs.GridMembers.PlayClicked += OnPlayClickedGridMember;

                dualGridMembershipControlSongs.GridNonMembers.Grid.Table.QueryCellStyleInfo +=
                    OnTableQueryCellStyleInfo;
                dualGridMembershipControlSongs.GridMembers.Grid.Table.QueryCellStyleInfo +=
                    OnTableQueryCellStyleInfo;
                dualGridMembershipControlSongs.GridNonMembers.QueryConfirmDelete += NonMembersSongQueryConfirmDelete;
                dualGridMembershipControlSongs.GridNonMembers.DeletingRow += GridNonMembersSongDeletingRow;
                dualGridMembershipControlSongs.AddingToSelectedList += NonMembersAddingToSelectedList;
                dualGridMembershipControlSongs.GridNonMembers.PerformSearch += GridSongNonMembersPerformSearch;
                dualGridMembershipControlSongs.GridNonMembers.SearchReset += GridSongNonMembersSearchReset;
                dualGridMembershipControlSongs.GridMembers.Grid.SourceListRecordChanged += GridMembersSourceListRecordChanged;
                dualGridMembershipControlSongs.GridMembers.MoveSelectedUp += GridMembersMoveSelectedUp;
                dualGridMembershipControlSongs.GridMembers.MoveSelectedDown += GridMembersMoveSelectedDown;
                dualGridMembershipControlSongs.GridNonMembers.Grid.QueryCellStyleInfo +=
                    GridNonMembers_QueryCellStyleInfo;
            }
        }

        /// <summary>
        /// Forces the Name, Extension and Length cells of the left grid to read-only, matching the
        /// descriptors by reference. Cells of any other column keep the style they already have.
        /// </summary>
        private void GridNonMembers_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (e.TableCellIdentity.Column == NameColumnDescriptor)
            {
                e.Style.ReadOnly = true;
            }
            else if (e.TableCellIdentity.Column == ExtColumnDescriptor)
            {
                e.Style.ReadOnly = true;
            }
            else if (e.TableCellIdentity.Column == LengthColumnDescriptor)
            {
                e.Style.ReadOnly = true;
            }
        }

        /// <summary>
        /// A Saved change clears the dirty flag. A change to one of the membership collections,
        /// checked only when a property name is given, sets it again and makes the category pages
        /// re-read their lists. Both checks can apply to the same event, and the second one wins.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs args)
        {
            base.OnDataSourceChanged(sender, args);

            if (args.ChangeType == ItemChangeType.Saved)
            {
                PageIsDirty = false;
            }

            if (args.ChangedPropertyName != null && MembershipChanged(args))
            {
                PageIsDirty = true;
                InvalidateMusicOnHoldGrid();
            }
        }

        /// <summary>
        /// Runs before the base save. Only when the collection's total bytes are under
        /// Settings.Default.MaxByteSongThreshold are new songs saved and the collection passed to
        /// the playlist; otherwise both steps are skipped, but the base save still runs. For
        /// example, with a threshold of 100 and a total of 120, no song is saved here.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs args)
        {
            if (mAllSongs.GetTotalBytes() < Settings.Default.MaxByteSongThreshold)
            {
                foreach (Song song in mAllSongs)
                {
                    if (song.IsNew)
                    {
                        // In CSLA, MarkNew also flags the object as dirty, so the following Save
                        // treats the song as a pending insert.
                        song.MarkNew();
                        try
                        {
                            song.Save();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Exception, "Error Saving Song on MusicOnHoldPage-App_BeforeSave:");
                            Logger.Log(ex);
                        }
                    }
                }
                DataSource.SetSongCollection(mAllSongs);
            }
            base.App_BeforeSave(sender, args);
        }

        /// <summary>
        /// Sets the save flags. If the playlist has songs and IsSaveCompleted is still false,
        /// IsFirstSave becomes false and IsSaveCompleted stays false; otherwise both become true.
        /// For example, the first completion with three songs gives IsFirstSave false, and a later
        /// completion once IsSaveCompleted is true gives both true.
        /// </summary>
        protected override void App_SaveCompleted(object sender, SaveCompletedEventArgs args)
        {
            base.App_SaveCompleted(sender, args);
            if (DataSource.GetSongCollection(false).Count > 0 && !DataSource.IsSaveCompleted)
            {
                DataSource.IsFirstSave = false;
                DataSource.IsSaveCompleted = false;
            }
            else
            {
                DataSource.IsSaveCompleted = true;
                DataSource.IsFirstSave = true;
            }
            // Hands mAllSongs back to the playlist and rebinds the left grid to the collection the
            // playlist now returns.
            DataSource.SetSongCollection(mAllSongs);
            dualGridMembershipControlSongs.GridNonMembers.Grid.DataSource = DataSource.GetSongCollection(false);
            // The playlist is marked old and the page and its category page are marked clean only
            // when neither the save nor the pre-save validation reported problems. The tabs are
            // refreshed in either case.
            if (!args.SaveResponse.HasErrors && !args.BeforeSaveResponse.HasBrokenRules)
            {
                DataSource.MarkOld();
                PageIsDirty = false;
                MarkCategoryPage();
            }
            App.RefreshingTabs(this, EventArgs.Empty);
        }

        /// <summary>
        /// Redraws both grids so the bold, read-only and red styles from OnTableQueryCellStyleInfo
        /// reflect the saved state.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs args)
        {
            if (DataSource != null)
            {
                dualGridMembershipControlSongs.GridMembers.Grid.Refresh();
                dualGridMembershipControlSongs.GridNonMembers.Grid.Refresh();
            }

            base.App_AfterSave(sender, args);
        }

        /// <summary>
        /// Must remove exactly the handlers added in hookEvents, so any new subscription there
        /// needs a matching line here.
        /// </summary>
        protected override void unhookEvents()
        {
            base.unhookEvents();

            if (dualGridMembershipControlSongs.GridNonMembers != null)
            {
                dualGridMembershipControlSongs.GridMembers.Grid.TableControl.Model.QueryColWidth -= ModelQueryColWidth;
                dualGridMembershipControlSongs.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= ModelQueryColWidth;
                dualGridMembershipControlSongs.GridMembers.DeletingRow -= GridMembersDeletingRow;
                dualGridMembershipControlSongs.GridMembers.QueryConfirmDelete -= QueryConfirmDelete;

                dualGridMembershipControlSongs.MoveSelectedDown -= GridMoveSelectedDown;
                dualGridMembershipControlSongs.MoveSelectedUp -= GridMoveSelectedUp;
                dualGridMembershipControlSongs.GridNonMembers.PlayClicked -= OnPlayClickedGridNonMember;
                dualGridMembershipControlSongs.GridMembers.PlayClicked -= OnPlayClickedGridMember;
                dualGridMembershipControlSongs.GridNonMembers.Grid.Table.QueryCellStyleInfo -=
                    OnTableQueryCellStyleInfo;
                dualGridMembershipControlSongs.GridMembers.Grid.Table.QueryCellStyleInfo -=
                    OnTableQueryCellStyleInfo;
                dualGridMembershipControlSongs.GridNonMembers.QueryConfirmDelete -= NonMembersSongQueryConfirmDelete;
                dualGridMembershipControlSongs.GridNonMembers.DeletingRow -= GridNonMembersSongDeletingRow;
                dualGridMembershipControlSongs.AddingToSelectedList -= NonMembersAddingToSelectedList;
                dualGridMembershipControlSongs.GridNonMembers.PerformSearch -= GridSongNonMembersPerformSearch;
                dualGridMembershipControlSongs.GridNonMembers.SearchReset -= GridSongNonMembersSearchReset;
                dualGridMembershipControlSongs.GridMembers.Grid.SourceListRecordChanged -= GridMembersSourceListRecordChanged;
                dualGridMembershipControlSongs.GridMembers.MoveSelectedUp -= GridMembersMoveSelectedUp;
                dualGridMembershipControlSongs.GridMembers.MoveSelectedDown -= GridMembersMoveSelectedDown;
                dualGridMembershipControlSongs.GridNonMembers.Grid.QueryCellStyleInfo -=
                    GridNonMembers_QueryCellStyleInfo;
            }
        }

        /// <summary>
        /// Deleting from the members grid needs no prompt. The delete is confirmed only when no
        /// earlier handler has already decided, so a prior decision is left alone.
        /// </summary>
        private static void QueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs args)
        {
            if (!args.Handled)
            {
                args.Handled = true;
                args.ConfirmDelete = true;
            }
        }

        /// <summary>
        /// Deleting from the left grid asks the user first. OK confirms the delete and revalidates
        /// the playlist; Cancel leaves the request unhandled and unconfirmed.
        /// </summary>
        private void NonMembersSongQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs args)
        {
            var result = MessageBox.Show(
                Properties.Resources.DeleteWaveFilesText,
                Properties.Resources.DeleteWaveFilesCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            if (result == DialogResult.OK)
            {
                args.Handled = true;
                args.ConfirmDelete = true;
                DataSource.Validate();
            }
            else
            {
                args.Handled = false;
                args.ConfirmDelete = false;
            }
        }

        /// <summary>
        /// Styles each cell of both grids from the record behind it. A row is bold when it is dirty
        /// or a new group member, and editable only while its object is new. The cast to IEntity
        /// assumes every editable record also implements IEntity.
        /// </summary>
        private static void OnTableQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs args)
        {
            Record record = args.TableCellIdentity.DisplayElement.GetRecord();
            if (record != null)
            {
                IEditableBusinessObject businessobject = record.GetData() as IEditableBusinessObject;
                if (businessobject != null && (businessobject.IsDirty || ((IEntity)businessobject).IsNewGroupMember))
                {
                    args.Style.Font.Bold = true;
                }
                else
                {
                    args.Style.Font.Bold = false;
                }

                if (businessobject != null && businessobject.IsNew)
                {
                    args.Style.ReadOnly = false;
                }
                else
                {
                    args.Style.ReadOnly = true;
                }

                // A song cell turns red when its file is not on disk, when its Length is empty, or
                // when IsLicensedForSIPCC is set and the extension is not .wav (compared in lower
                // case). For example, a licensed install shows "Song.MP3" in red; otherwise the
                // cell is transparent.
                if (businessobject is Song)
                {
                    args.Style.BackColor = !(businessobject as IFileCheck).IsFileOnHardDrive
                    ? Color.Red
                    : (businessobject as Song).Length == string.Empty
                        ? Color.Red
                        : App.LicenseInfo.IsLicensedForSIPCC &&
                          (businessobject as Song).Extension.ToLower() != ".wav"
                            ? Color.Red
                            : Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Forwards to the shared handler with the members grid as the control to restyle.
        /// </summary>
        private void GridMembersSourceListRecordChanged(object sourceControl, RecordChangedEventArgs args)
        {
            HandleGridSourceListRecordChanged(dualGridMembershipControlSongs.GridMembers.Grid, args);
        }

        /// <summary>
        /// Restyles the row of a changed record and refreshes it. A dirty or newly added member is
        /// bolded and reported to the playlist through IEntityMembership.MarkMemberDirty; otherwise
        /// bold is removed. The refresh runs even when the record is null.
        /// </summary>
        private void HandleGridSourceListRecordChanged(GridGroupingControl sourceControl, RecordChangedEventArgs args)
        {
            Record rec = args.Record;
            // The row index is the record's position among the table's nested display elements, so
            // it follows the current sort order rather than the position in the source list.
            var range =
                GridRangeInfo.Auto(
                    (sourceControl.Table).NestedDisplayElements.IndexOf(
                        args.Record), -1);
            if (rec != null)
            {
                var bo = rec.GetData() as IEditableBusinessObject;
                var gsi = new GridStyleInfo();

                if (bo != null && (bo.IsDirty || ((IEntity)bo).IsNewGroupMember))
                {
                    gsi.Font.Bold = true;
                    var entity = rec.GetData() as IEntity;
                    if (entity != null)
                    {
                        ((IEntityMembership) DataSource).MarkMemberDirty(entity);
                    }
                }
                else
                {
                    gsi.Font.Bold = false;
                }
                sourceControl.TableModel.ChangeCells(range, gsi);
            }

            sourceControl.TableControl.RefreshRange(range, true);
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// LoadedData runs in the finally block, so the grids are bound even when loading fails. A
        /// thread abort is caught and the method returns; other exceptions continue to LoadState's
        /// finally block.
        /// </summary>
        private void LoadData()
        {
            try
            {
                InitializePromptandSongDataSources();
                InitializeDualComputerListBoxDataSources();
            }
            catch (System.Threading.ThreadAbortException)
            {
                return;
            }
            finally
            {
                LoadedData();
            }
        }

        /// <summary>
        /// Songs are loaded first. Members are reloaded from page 1 with the configured page size,
        /// with filters and ordering cleared, but only for a playlist that already exists.
        /// </summary>
        private void InitializePromptandSongDataSources()
        {
            DataSource.LoadSongCollection();
            if (DataSource != null)
            {
                PlaylistMemberCollection members = DataSource.Members;
                if (!DataSource.IsNew)
                {
                    members.ClearWhere().ClearOrderBy();
                    DataSource.LoadMembers(1,
                        App.Options.PageSize);
                }
            }
        }

        /// <summary>
        /// Loads the first page of assigned and unassigned computers after clearing any ordering
        /// and filters left from earlier use.
        /// </summary>
        private void InitializeDualComputerListBoxDataSources()
        {

            DataSource.AssignedComputers.ClearOrderBy().ClearWhere();
            DataSource.LoadAssignedComputers(1,
                App.Options.PageSize);
            DataSource.UnassignedComputers.ClearOrderBy().ClearWhere();
            DataSource.LoadUnassignedComputers(1,
                App.Options.PageSize);
        }

        /// <summary>
        /// Points both fields and grids at the playlist's current collections, then refreshes the
        /// paging totals and validates the playlist so broken rules show straight after loading.
        /// </summary>
        private void LoadedData()
        {
            mAllSongs = DataSource.GetSongCollection(false);
            mSelectedSongs = DataSource.Members;

            dualGridMembershipControlSongs.GridMembers.Grid.DataSource = mSelectedSongs;
            dualGridMembershipControlSongs.GridNonMembers.Grid.DataSource = mAllSongs;

            UpdateMembersTotalControl();
            DataSource.Validate();
        }

        /// <summary>
        /// Moves each selected member one step earlier by decrementing its PlayOrder, stopping at
        /// 0. Neighbours are not renumbered here. For example, PlayOrder 3 becomes 2, and 0 stays
        /// 0.
        /// </summary>
        private void GridMembersMoveSelectedUp(object sender, GridItemMovedEventArgs args)
        {

            try
            {
                dualGridMembershipControlSongs.GridMembers.Grid.BeginUpdate();
                foreach (PlaylistMember song in args.Items.Keys.Cast<PlaylistMember>())
                {
                    int newIndex = song.PlayOrder - 1;

                    if (newIndex >= 0)
                    {
                        song.PlayOrder = newIndex;
                    }
                }
            }
            finally
            {
                dualGridMembershipControlSongs.GridMembers.Grid.EndUpdate(true);
                dualGridMembershipControlSongs.GridMembers.Grid.Refresh();
                dualGridMembershipControlSongs.GridMembers.UpdatePriorityButtonStates();
            }
        }

        /// <summary>
        /// Moves each selected member one step later by incrementing its PlayOrder, as long as the
        /// result stays below the member count. For example, with 5 members, PlayOrder 3 becomes 4,
        /// but 4 stays 4.
        /// </summary>
        private void GridMembersMoveSelectedDown(object sender, GridItemMovedEventArgs args)
        {
            GroupingFilteredList list = dualGridMembershipControlSongs.GridMembers;
            try
            {
                list.Grid.BeginUpdate();
                foreach (PlaylistMember song in args.Items.Keys.Cast<PlaylistMember>())
                {
                    int newIndex = (song.PlayOrder) + 1;

                    // The upper bound is the last zero-based position, one below the member count.
                    if (newIndex < DataSource.Members.Count)
                    {
                        song.PlayOrder = newIndex;
                    }
                }
            }
            finally
            {
                list.Grid.EndUpdate(true);
                list.Grid.Refresh();
                list.UpdatePriorityButtonStates();
            }
        }

        /// <summary>
        /// Builds a search over a clone of the membership collection. The clone gets the
        /// collection's existing where clauses, followed by the search clauses inside a where
        /// group. If the grid has a sorted column, the first one sets the order, with its property
        /// looked up by name on the playlist.
        /// </summary>
        private void PerformMembershipSearch(PerformSearchEventArgs args,
            out IEntityCollection searchResultsCollection,
            GroupingFilteredList groupingFilteredList,
            IEntityCollection membershipCollection)
        {
            var clauses = membershipCollection.GetWhereInfos();
            searchResultsCollection = App.BuildSearchWhereClause(membershipCollection.Clone(), args);
            var newClauses = searchResultsCollection.GetWhereInfos();
            searchResultsCollection.ClearWhere();
            searchResultsCollection.Where(clauses);
            searchResultsCollection.BeginWhereGroup();
            searchResultsCollection.Where(newClauses);
            searchResultsCollection.EndWhereGroup();
            if (groupingFilteredList.Grid.TableDescriptor.SortedColumns.Cast<object>().Any())
            {
                var sortedPair = groupingFilteredList.Grid.TableDescriptor.SortedColumns[0];
                searchResultsCollection.ClearOrderBy();
                searchResultsCollection.OrderBy(
                    DataSource.GetPropertyInfoByName(sortedPair.Name),
                    sortedPair.SortDirection);
            }
        }

        /// <summary>
        /// Clears the dirty flag on the page of the first tab that shows this page's category. This
        /// requires at least one such tab, and its page must be a DataSplitLayoutPageBase or the
        /// cast throws.
        /// </summary>
        private void MarkCategoryPage()
        {
            var categoryContainer = DataSourceContainer;
            // now, find the category - there should only be one Tab associated w/the category
            var category = App.GetCategoryForContainer(categoryContainer);
            var category_tabs = App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);

            var holiday_tab = (DataSplitLayoutPageBase) category_tabs[0].Page;

            holiday_tab.PageIsDirty = false;
        }

        #endregion

        #region Data Control Management

        private void UpdateMembersTotalControl()
        {
            // Both paging controls keep their current page and take the full collection count as
            // both totals, so a filtered left grid still reports the whole song count here.
            dualGridMembershipControlSongs.MembersPagingControl.Initialize(
                dualGridMembershipControlSongs.MembersPagingControl.CurrentPageIndex,
                (DataSource.Members).Count,
                (DataSource.Members).Count,
                false);

            dualGridMembershipControlSongs.NonMembersPagingControl.Initialize(
                dualGridMembershipControlSongs.NonMembersPagingControl.CurrentPageIndex,
                (DataSource.GetSongCollection(false)).Count,
               (DataSource.GetSongCollection(false)).Count,
               false);
        }

        /// <summary>
        /// Sets up the left grid. Add, add-all, delete and play are hidden when
        /// VwmDeviceReadOnlyEnabled is on, and remove-all is always hidden. Search, filtering on
        /// Name and Extension, and the three shared columns are enabled, while drag and drop and
        /// per-row checkboxes are turned off.
        /// </summary>
        private void CreateSongMembershipControl()
        {
            dualGridMembershipControlSongs.AddAllButtonVisible = !App.VwmDeviceReadOnlyEnabled;
            dualGridMembershipControlSongs.ShowAddButton = !App.VwmDeviceReadOnlyEnabled;
            dualGridMembershipControlSongs.RemoveAllButtonVisible = false;

            dualGridMembershipControlSongs.GridNonMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControlSongs.GridNonMembers.ShowSearchToolBar = true;
            dualGridMembershipControlSongs.GridNonMembers.ShowAddButton = !App.VwmDeviceReadOnlyEnabled;
            dualGridMembershipControlSongs.GridNonMembers.ShowDeleteButton = !App.VwmDeviceReadOnlyEnabled;
            dualGridMembershipControlSongs.GridNonMembers.ShowPlayButton = !App.VwmDeviceReadOnlyEnabled;
            dualGridMembershipControlSongs.GridNonMembers.Grid.BindToCurrencyManager = false;
            dualGridMembershipControlSongs.GridNonMembers.Grid.AutoPopulateRelations = false;
            // Columns are cleared before they are added, so a repeated LoadState does not
            // duplicate them.
            dualGridMembershipControlSongs.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            dualGridMembershipControlSongs.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(
                new[]
                {
                    NameColumnDescriptor,
                    ExtColumnDescriptor,
                    LengthColumnDescriptor
                });

            dualGridMembershipControlSongs.GridNonMembers.AllowDragAndDropFromAnyCell = false;
            dualGridMembershipControlSongs.GridNonMembers.Grid.TableOptions.AllowDropDownCell = true;
            dualGridMembershipControlSongs.GridNonMembers.Grid.AllowDrop = false;

            dualGridMembershipControlSongs.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(
                NameColumnDescriptor);
            dualGridMembershipControlSongs.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(NameColumnDescriptor);
            dualGridMembershipControlSongs.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(ExtColumnDescriptor);

            dualGridMembershipControlSongs.GridNonMembers.ShowCheckBoxesForEachRecord = false;
        }

        /// <summary>
        /// Sets up the right grid with a single Name column and user sorting disabled. It stays
        /// sorted on PlayOrder so that changing PlayOrder moves rows. The Contains check keeps
        /// repeated loads from adding the sort twice. The play button is always shown, while delete
        /// follows the read-only setting.
        /// </summary>
        private void CreateSelectedSongsMembershipControl()
        {
            dualGridMembershipControlSongs.GridMembers.ShowToolStripTopContainer = true;
            dualGridMembershipControlSongs.GridMembers.ShowSearchToolBar = false;
            dualGridMembershipControlSongs.GridMembers.ShowDeleteButton = !App.VwmDeviceReadOnlyEnabled;
            dualGridMembershipControlSongs.GridMembers.ShowPlayButton = true;
            dualGridMembershipControlSongs.GridMembers.Grid.BindToCurrencyManager = false;
            dualGridMembershipControlSongs.GridMembers.Grid.AutoPopulateRelations = false;
            dualGridMembershipControlSongs.GridMembers.Grid.TableDescriptor.Columns.Clear();

            dualGridMembershipControlSongs.GridMembers.Grid.TableOptions.AllowSortColumns = false;

            // A new descriptor is created on each call, wider than the left grid's Name column.
            var nameColumn = new GridColumnDescriptor()
            {
                MappingName = "Name",
                Name = "Name",
                HeaderText = Properties.Resources.Name,
                ReadOnly = true,
                Width = 230
            };

            dualGridMembershipControlSongs.GridMembers.Grid.TableDescriptor.Columns.AddRange(
                new[] { nameColumn });

            if (!dualGridMembershipControlSongs.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains(
                "PlayOrder"))
            {
                dualGridMembershipControlSongs.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add(
                    "PlayOrder");
            }

            dualGridMembershipControlSongs.GridMembers.ShowCheckBoxesForEachRecord = false;
        }

        /// <summary>
        /// Returns the dual control only while the songs tab is selected, and null otherwise.
        /// </summary>
        private DualGridMembershipControl GetSelectedDualGrid()
        {
            DualGridMembershipControl selectedDualGrid = null;
            if (tabControlPlaylist.SelectedTab == tabPageSongs)
            {
                selectedDualGrid = dualGridMembershipControlSongs;
            }
            return selectedDualGrid;
        }

        /// <summary>
        /// Returns the members list only while the songs tab is selected, and null otherwise. The
        /// move handlers dereference the result directly.
        /// </summary>
        private GroupingFilteredList GetSelectedGridMember()
        {
            GroupingFilteredList selectedGroupingFilteredList = null;
            if (tabControlPlaylist.SelectedTab == tabPageSongs)
            {
                selectedGroupingFilteredList = dualGridMembershipControlSongs.GridMembers;
            }
            return selectedGroupingFilteredList;
        }

        /// <summary>
        /// Same tab check as above, for the left list.
        /// </summary>
        private GroupingFilteredList GetSelectedGridNonMember()
        {
            GroupingFilteredList selectedGroupingFilteredList = null;
            if (tabControlPlaylist.SelectedTab == tabPageSongs)
            {
                selectedGroupingFilteredList = dualGridMembershipControlSongs.GridNonMembers;
            }
            return selectedGroupingFilteredList;
        }

        /// <summary>
        /// Gathers the selected rows of the chosen grid for playback and resets that grid's play
        /// button. Every selected item must implement IAudioFile or the cast throws; with no grid
        /// the list is empty.
        /// </summary>
        private List<IAudioFile> GetSelectedAudioFiles(bool isGridMember)
        {
            GroupingFilteredList gfl = isGridMember ? GetSelectedGridMember() : GetSelectedGridNonMember();
            var retVal = new List<IAudioFile>();
            if (gfl != null)
            {
                gfl.PlayButtonChecked = false;
                List<object> selectedContent = gfl.GetAllSelectedItems();
                retVal.AddRange(selectedContent.Cast<IAudioFile>());
            }
            return retVal;
        }

        /// <summary>
        /// Ends the updates opened by BeginUpdateDualMembershipGrid, then reinitializes and redraws
        /// each grid so rows added or removed during the batch appear.
        /// </summary>
        private void EndUpdateDualMembershipGrid()
        {
            // Bring back the original state
            dualGridMembershipControlSongs.GridMembers.Grid.EndUpdate(true);
            dualGridMembershipControlSongs.GridMembers.Grid.Reinitialize();
            dualGridMembershipControlSongs.GridMembers.Grid.Refresh();
            dualGridMembershipControlSongs.GridNonMembers.Grid.EndUpdate(true);
            dualGridMembershipControlSongs.GridNonMembers.Grid.Reinitialize();
            dualGridMembershipControlSongs.GridNonMembers.Grid.Refresh();
        }

        /// <summary>
        /// Pauses redrawing of both grids; always pair with EndUpdateDualMembershipGrid in a
        /// finally block.
        /// </summary>
        private void BeginUpdateDualMembershipGrid()
        {
            dualGridMembershipControlSongs.GridMembers.Grid.BeginUpdate();
            dualGridMembershipControlSongs.GridNonMembers.Grid.BeginUpdate();
        }

        /// <summary>
        /// Finds every tab that shows this page's category and invalidates the list on each
        /// split-layout page that has a category page, so those lists re-read the membership.
        /// Nothing happens when no category is found.
        /// </summary>
        private void InvalidateMusicOnHoldGrid()
        {
            // Get the current category
            var categoryContainer = DataSourceContainer;
            var category = App.GetCategoryForContainer(categoryContainer);

            if (category != null)
            {
                var categoryTabs = App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);
                // Page associated w/the tab
                if (categoryTabs != null)
                {
                    var categoryPages = categoryTabs.Select(tab => tab.Page).OfType<DataSplitLayoutPageBase>().Where(
                        splitPage => splitPage != null && splitPage.CategoryPage != null);
                    // Invalidate
                    foreach (var categoryPage in categoryPages)
                    {
                        categoryPage.CategoryPage.InvalidiateGroupingFilteredList();
                    }
                }
            }
        }

        /// <summary>
        /// Sorts members by PlayOrder, moves each selected one a single place later (the last place
        /// is the limit), then renumbers every member 0..n-1. For example, [A,B,C] with B selected:
        /// B's index 1 becomes 2, removing B gives [A,C], inserting at 2 gives [A,C,B], so A=0,
        /// C=1, B=2.
        /// </summary>
        private void GridMoveSelectedDown(object sender, GridItemMovedEventArgs args)
        {
            GroupingFilteredList membersGrid = GetSelectedGridMember();

            membersGrid.Grid.BeginUpdate();
            try
            {
                List<PlaylistMember> items = args.Items.Keys.Select(obj => obj as PlaylistMember).ToList();
                var indexOrderedMembers =
                    DataSource.Members.ToList().OrderBy(m => m.PlayOrder).ToList();

                foreach (PlaylistMember plm in items)
                {
                    // For the last member the index stays at Count-1, which after the removal is
                    // the end of the list, so it is appended back in place.
                    int indexOfSecond = Math.Min(indexOrderedMembers.IndexOf(plm) + 1, indexOrderedMembers.Count - 1);
                    indexOrderedMembers.Remove(plm);
                    indexOrderedMembers.Insert(indexOfSecond, plm);
                }

                // Renumbering from the reordered list closes gaps and removes duplicate PlayOrder
                // values left by earlier moves.
                foreach (PlaylistMember plm in DataSource.Members)
                {
                    plm.PlayOrder = indexOrderedMembers.IndexOf(plm);
                }
            }
            finally
            {
                membersGrid.Grid.EndUpdate(true);
                membersGrid.Grid.Refresh();
                GetSelectedDualGrid().UpdateButtonStates();
            }
        }

        /// <summary>
        /// Same scheme as moving down, but each selected member moves one place earlier, clamped at
        /// 0. For example, [A,B,C] with A selected stays [A,B,C], and with C selected becomes
        /// [A,C,B].
        /// </summary>
        private void GridMoveSelectedUp(object sender, GridItemMovedEventArgs args)
        {
            GroupingFilteredList membersGrid = GetSelectedGridMember();

            membersGrid.Grid.BeginUpdate();
            try
            {
                List<PlaylistMember> items = args.Items.Keys.Select(obj => obj as PlaylistMember).ToList();
                var indexOrderedMembers =
                    DataSource.Members.ToList().OrderBy(m => m.PlayOrder).ToList();

                foreach (PlaylistMember plm in items)
                {
                    int indexOfSecond = Math.Max(indexOrderedMembers.IndexOf(plm) - 1, 0);
                    indexOrderedMembers.Remove(plm);
                    indexOrderedMembers.Insert(indexOfSecond, plm);
                }

                foreach (PlaylistMember plm in DataSource.Members)
                {
                    plm.PlayOrder = indexOrderedMembers.IndexOf(plm);
                }
            }
            finally
            {
                membersGrid.Grid.EndUpdate(true);
                membersGrid.Grid.Refresh();
                GetSelectedDualGrid().UpdateButtonStates();
            }
        }

        /// <summary>
        /// Opens a modal player at the mouse position for the selected members, with the language
        /// panel hidden, and disposes it once closed.
        /// </summary>
        private void OnPlayClickedGridMember(object sender, PlayEventArgs args)
        {
            List<IAudioFile> selectedContent = GetSelectedAudioFiles(true);
            var audioForm = new AudioForm(selectedContent)
            {
                ShowLanguagePanel = false,
                Location = PointToClient(Control.MousePosition)
            };
            audioForm.ShowDialog();
            audioForm.Dispose();
        }

        /// <summary>
        /// Same as above for the songs selected in the left grid.
        /// </summary>
        private void OnPlayClickedGridNonMember(object sender, PlayEventArgs args)
        {
            List<IAudioFile> selectedContent = GetSelectedAudioFiles(false);
            var audioForm = new AudioForm(selectedContent)
            {
                ShowLanguagePanel = false,
                Location = PointToClient(Control.MousePosition)
            };
            audioForm.ShowDialog();
            audioForm.Dispose();
        }

        /// <summary>
        /// Deletes songs from the left grid only when no playlist refers to them. If any playlist
        /// does, an error box is shown and nothing is deleted. A delete failure is logged and
        /// reported, and the paging totals and grid updates are restored in either case.
        /// </summary>
        private void GridNonMembersSongDeletingRow(object sender, DeleteRowEventArgs args)
        {
            if (args.DeletedRows != null)
            {
                var toDelete = args.DeletedRows.OfType<Song>();

                IEnumerable<PlaylistCollection> allPlaylists = App.GetActiveEntityCollections<PlaylistCollection, Playlist>().OfType<PlaylistCollection>(); 

                // A song counts as referenced when, in any active playlist collection, at least
                // one playlist has a current or a deleted-but-unsaved member whose SongRefId
                // equals the song's ID. Removing a song from a playlist without saving therefore
                // still blocks its deletion.
                bool songReferenceCount = allPlaylists.Any(plc => plc.Count(pl => pl.Members.Any(plm => toDelete.Any(song => song.ID == plm.SongRefId))
                                                                               || pl.MembersDeleted.Any(plm => toDelete.Any(song => song.ID == plm.SongRefId))) != 0);
               
                if (!songReferenceCount)
                {
                    try
                    {
                        BeginUpdateDualMembershipGrid();
                        mAllSongs.Delete(toDelete.ToList());
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Exception, "Error Deleting Song:");
                        Logger.Log(ex);
                        MessageBox.Show(ex.Message, Resources.ErrorDeletingSong_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        UpdateMembersTotalControl();
                        EndUpdateDualMembershipGrid();
                    }
                }
                else
                {
                    MessageBox.Show(
                        Resources.ErrorDeletingSong_Text,
                        Resources.SongReferenced_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Removes the deleted rows from the playlist's group inside a batched update, so both
        /// grids redraw once; the finally block always ends the update.
        /// </summary>
        private void GridMembersDeletingRow(object sender, DeleteRowEventArgs args)
        {
            if (args.DeletedRows != null)
            {
                try
                {
                    BeginUpdateDualMembershipGrid();
                    DataSource.RemoveFromGroup(args.DeletedRows.Cast<IEntity>().ToArray());

                    UpdateMembersTotalControl();
                }
                finally
                {
                    EndUpdateDualMembershipGrid();
                }
            }
        }

        /// <summary>
        /// Rebinds the left grid to the whole song collection and refreshes the selection or paging
        /// counts.
        /// </summary>
        private void GridSongNonMembersSearchReset(object sender, EventArgs args)
        {
            dualGridMembershipControlSongs.GridNonMembers.Grid.DataSource = DataSource.GetSongCollection(false);
            UpdateSelectedRecordCount(dualGridMembershipControlSongs.GridNonMembers.Grid,
                dualGridMembershipControlSongs.NonMembersPagingControl);
        }

        /// <summary>
        /// Filters songs by a case-insensitive substring of Name; for example, "jazz" matches
        /// "Smooth Jazz". The grid is bound to the unevaluated query, so it is evaluated when the
        /// grid reads it.
        /// </summary>
        private void GridSongNonMembersPerformSearch(object sender, PerformSearchEventArgs args)
        {
            var filteredAccessNumber = from ms in DataSource.GetSongCollection(false)
                                       where ms.Name.ToLower().Contains(args.RawSearchString.ToLower())
                                       select ms;

            dualGridMembershipControlSongs.GridNonMembers.Grid.DataSource = filteredAccessNumber;
            UpdateSelectedRecordCount(dualGridMembershipControlSongs.GridNonMembers.Grid,
                dualGridMembershipControlSongs.NonMembersPagingControl);
        }

        /// <summary>
        /// Adds the dropped or chosen items to the playlist only when the first item is an IEntity,
        /// then updates the totals and revalidates. The finally block redraws the members grid and
        /// ends the batched update even if adding throws.
        /// </summary>
        private void NonMembersAddingToSelectedList(object sender, GridItemsChangedEventArgs args)
        {
            try
            {
                BeginUpdateDualMembershipGrid();
                if (args.Items != null && args.Items[0] is IEntity)
                {
                    DataSource.AddToGroup(args.Items.Cast<IEntity>().ToArray());
                }
                UpdateMembersTotalControl();
                
                DataSource.Validate();
            }
            finally
            {
                RefreshMembersGrid();
                EndUpdateDualMembershipGrid();
            }
        }

        private void RefreshMembersGrid()
        {
            dualGridMembershipControlSongs.GridMembers.Grid.Refresh();
        }

        /// <summary>
        /// Stretches the last data column to fill the grid's remaining client width. For example,
        /// with ColCount 5 the last index is 3; if the client width is 600 and columns 0..2 total
        /// 300, column 3 gets 300.
        /// </summary>
        private static void ModelQueryColWidth(object sender, GridRowColSizeEventArgs args)
        {
            var gridTableModel = (GridTableModel)sender;
            GridControlBase gridControl = gridTableModel.ActiveGridView;
            if (gridControl != null)
            {
                // Account for the group by column
                int lastColumnIndex = gridTableModel.ColCount - 2;
                if (args.Index == lastColumnIndex)
                {
                    // Guards the width total for an empty model; otherwise it adds the widths of
                    // every column before the last one.
                    var totalColumnWidth = (gridTableModel.ColCount <= 0 ? 0 : gridTableModel.ColWidths.GetTotal(0, lastColumnIndex - 1));
                    args.Size = gridControl.ClientRectangle.Width - totalColumnWidth;
                    args.Handled = true;
                }
            }
        }

        /// <summary>
        /// Wired to the left grid's AddRow in InitializeComponent. The user picks audio files (only
        /// .wav when IsLicensedForSIPCC is set), then a background worker turns each file into a
        /// new song while a loading indicator is shown. On completion the left grid is rebound and
        /// the category lists invalidated.
        /// </summary>
        private void DualGridMembershipControlSongsGridNonMembersAddRow(object sender, AddRowEventArgs e)
        {
            var fileDialog = new OpenFileDialog
            {
                Filter = @"Audio Files(*.wav,*.mp3,*.wma)|*.wav;*.mp3;*.wma",
                Multiselect = true,
                Title = Properties.Resources.SelectSongFileName
            };

            if (App.LicenseInfo.IsLicensedForSIPCC)
            {
                fileDialog = new OpenFileDialog
                {
                    Filter = @"Audio Files(*.wav)|*.wav",
                    Multiselect = true,
                    Title = Properties.Resources.SelectSongFileName
                };
            }

            DialogResult result = fileDialog.ShowDialog(dualGridMembershipControlSongs);
            if (result == DialogResult.OK)
            {
                var backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += (
                    args,
                    e1) =>
                    {
                        foreach (String fileName in fileDialog.FileNames)
                        {
                            Song song = Song.New();

                            // Each song stores the compressed file bytes, its extension, its name
                            // without extension, its full path and its length text read from the
                            // file.
                            song.ExistsOnDisk = true;
                            song.Extension = Path.GetExtension(fileName);
                            song.FileData = Compressor.StreamFileCompressed(fileName);
                            song.Name = Path.GetFileNameWithoutExtension(fileName);
                            song.Filename = fileName; 
                            song.Length = SoundInfo.GetSoundLengthAsString(fileName);

                            // The song is added on the UI thread through Invoke, because the
                            // playlist's collection is bound to the grid.
                            Invoke((MethodInvoker)(() => DataSource.AddSong(song)));
                        }
                    };
                backgroundWorker.RunWorkerCompleted += (
                    args,
                    e2) =>
                    {
                        try
                        {
                            dualGridMembershipControlSongs.GridNonMembers.Grid.DataSource =
                                DataSource.GetSongCollection(false);
                            InvalidateMusicOnHoldGrid();
                        }
                        finally
                        {
                            // The indicator is hidden in finally, so it closes even if rebinding
                            // throws.
                            App.HideLoadingProgress(sender, new HideLoadingProgressEventArgs());
                        }
                    };
                // The total is computed before the worker starts, so it is the current song count
                // plus the picked files. For example, 10 songs and 3 files give 13, which the
                // paging control shows while the import runs.
                var totalWaveFilesToImport = fileDialog.FileNames.Count() +
                                             DataSource.GetSongCollection(false).Count;
                backgroundWorker.RunWorkerAsync();
                App.ShowLoadingProgress(sender, new ShowLoadingProgressEventArgs(Properties.Resources.LoadingSongs));
                dualGridMembershipControlSongs.NonMembersPagingControl.Initialize(dualGridMembershipControlSongs.NonMembersPagingControl.CurrentPageIndex, totalWaveFilesToImport, totalWaveFilesToImport, false);
            }
        }

        /// <summary>
        /// Applies only the bold rule of OnTableQueryCellStyleInfo: bold for dirty or newly grouped
        /// records, normal otherwise, with no read-only or colour changes.
        /// </summary>
        private static void DualMembershipGridsTableQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs args)
        {
            Record record = args.TableCellIdentity.DisplayElement.GetRecord();
            if (record != null)
            {
                IEditableBusinessObject businessobject = record.GetData() as IEditableBusinessObject;
                if (businessobject != null && (businessobject.IsDirty || ((IEntity)businessobject).IsNewGroupMember))
                {
                    args.Style.Font.Bold = true;
                }
                else
                {
                    args.Style.Font.Bold = false;
                }
            }
        }

        /// <summary>
        /// With a selection, the first selected record becomes current. Without one, the paging
        /// control is reinitialized from the table's record counts and its selected count is reset
        /// to 0.
        /// </summary>
        private static void UpdateSelectedRecordCount(GridGroupingControl grid, PagingControl pagingControl)
        {
            if (grid.Table.SelectedRecords.Count > 0)
            {
                grid.Table.SelectedRecords[0].Record.SetCurrent();
            }
            else
            {
                pagingControl.Initialize(pagingControl.CurrentPageIndex, grid.Table.GetRecordCount(),
                   (grid.Table).Records.Count);
                pagingControl.SelectedRecordsCount = 0;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base page
            // release its own resources.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicOnHoldPage));
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.tabPageSongs = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMembershipControlSongs = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabControlPlaylist = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tabPageSongs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPlaylist)).BeginInit();
            this.tabControlPlaylist.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.textBoxDescription);
            this.panelContentContainer.Controls.Add(this.labelDescription);
            this.panelContentContainer.Controls.Add(this.tabControlPlaylist);
            this.panelContentContainer.Controls.Add(this.lblName);
            this.panelContentContainer.Controls.Add(this.txtName);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            this.txtName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // tabPageSongs
            // 
            this.tabPageSongs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabPageSongs.Controls.Add(this.dualGridMembershipControlSongs);
            this.tabPageSongs.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageSongs, "tabPageSongs");
            this.tabPageSongs.Image = null;
            this.tabPageSongs.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageSongs.Name = "tabPageSongs";
            this.tabPageSongs.ShowCloseButton = true;
            this.tabPageSongs.ThemesEnabled = false;
            // 
            // dualGridMembershipControlSongs
            // 
            this.dualGridMembershipControlSongs.AddAllButtonEnable = false;
            this.dualGridMembershipControlSongs.AddAllButtonVisible = false;
            this.dualGridMembershipControlSongs.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlSongs.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControlSongs.CurrentPageSize = 50;
            this.dualGridMembershipControlSongs.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.dualGridMembershipControlSongs, "dualGridMembershipControlSongs");
            this.dualGridMembershipControlSongs.DownButtonEnable = false;
            this.dualGridMembershipControlSongs.EnableAddButton = false;
            this.dualGridMembershipControlSongs.EnableRemoveButton = false;
            // 
            // dualGridMembershipControlSongs.GridMembers
            // 
            this.dualGridMembershipControlSongs.GridMembers.AllowDrop = true;
            this.dualGridMembershipControlSongs.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlSongs.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlSongs.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlSongs.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.Dock")));
            this.dualGridMembershipControlSongs.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControlSongs.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControlSongs.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlSongs.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.Font")));
            this.dualGridMembershipControlSongs.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlSongs.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControlSongs.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.ImeMode")));
            this.dualGridMembershipControlSongs.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlSongs.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.Location")));
            this.dualGridMembershipControlSongs.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.Margin")));
            this.dualGridMembershipControlSongs.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControlSongs.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.RightToLeft")));
            this.dualGridMembershipControlSongs.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControlSongs.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlSongs.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControlSongs.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlSongs.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControlSongs.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlSongs.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlSongs.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlSongs.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.Size")));
            this.dualGridMembershipControlSongs.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlSongs.GridMembers.TabIndex")));
            // 
            // dualGridMembershipControlSongs.GridNonMembers
            // 
            this.dualGridMembershipControlSongs.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControlSongs.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControlSongs.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControlSongs.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControlSongs.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.Dock")));
            this.dualGridMembershipControlSongs.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControlSongs.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControlSongs.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControlSongs.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.Font")));
            this.dualGridMembershipControlSongs.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControlSongs.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControlSongs.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.ImeMode")));
            this.dualGridMembershipControlSongs.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControlSongs.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.Location")));
            this.dualGridMembershipControlSongs.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.Margin")));
            this.dualGridMembershipControlSongs.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControlSongs.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.RightToLeft")));
            this.dualGridMembershipControlSongs.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControlSongs.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControlSongs.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControlSongs.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControlSongs.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControlSongs.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControlSongs.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControlSongs.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControlSongs.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.Size")));
            this.dualGridMembershipControlSongs.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControlSongs.GridNonMembers.TabIndex")));
            this.dualGridMembershipControlSongs.GridNonMembers.AddRow += new System.EventHandler<jaltaRen.CustomControls.Types.AddRowEventArgs>(this.DualGridMembershipControlSongsGridNonMembersAddRow);
            this.dualGridMembershipControlSongs.LeftGridHeaderText = "Available songs";
            this.dualGridMembershipControlSongs.Name = "dualGridMembershipControlSongs";
            this.dualGridMembershipControlSongs.RemoveAllButtonEnable = false;
            this.dualGridMembershipControlSongs.RemoveAllButtonVisible = false;
            this.dualGridMembershipControlSongs.ShowAddButton = false;
            this.dualGridMembershipControlSongs.ShowRemoveButton = false;
            this.dualGridMembershipControlSongs.UpButtonEnable = false;
            this.dualGridMembershipControlSongs.UpDownButtonVisible = true;
            // 
            // tabControlPlaylist
            // 
            resources.ApplyResources(this.tabControlPlaylist, "tabControlPlaylist");
            this.tabControlPlaylist.Controls.Add(this.tabPageSongs);
            this.tabControlPlaylist.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabControlPlaylist.Name = "tabControlPlaylist";
            this.tabControlPlaylist.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlPlaylist.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelDescription.Name = "labelDescription";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MusicOnHoldPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.tabPageSongs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPlaylist)).EndInit();
            this.tabControlPlaylist.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
