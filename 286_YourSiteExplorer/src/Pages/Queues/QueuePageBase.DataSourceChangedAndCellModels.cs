/*
 * Drives the two membership grids of a queue page: members and non-members, each with its own grid
 * and paging control. The page's DataSource, cast to IEntityMembership, supplies the Members and
 * NonMembers collections. The paging handlers load a page in one of two ways. When a grid's search
 * box still holds the placeholder text, the page comes straight from that collection. Otherwise it
 * comes from a search collection built by PerformMembershipSearch, which is kept in
 * mMembersSearchResults or mNonMembersSearchResults and trimmed through PagingStateHelper. The
 * reset methods bind each grid back to its base collection at page 1 and drop the stored search
 * result. Grid setup runs only until the page reports IsLoaded, and changed records are drawn bold
 * and marked dirty on the membership.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Enums;

using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Csla.Core;

using eo = EO.WebBrowser;

using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

using p = YourSiteExplorer.Properties;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    using SearchStringToken = jaltaRen.CustomControls.Types.SearchStringToken;
    public partial class QueuePageBase : DataPageBase
    {
        /// <summary>
        /// Finds the queue's media server in LookUpManager.MediaServersAll by MediaServerRefId and
        /// passes it to WorkflowHelper. The cast throws if the entry found is not a
        /// MediaServerBase.
        /// </summary>
        protected PlatformType GetPlatformType(QueueBase queue)
        {
            MediaServerBase mediaServer = (MediaServerBase)LookUpManager.MediaServersAll[queue.MediaServerRefId];
            return WorkflowHelper.GetPlatformType(mediaServer);
        }

        /// <summary>
        /// Sets up the control to open a selection dialog through the launch button, with no clear
        /// button. Each call adds another LaunchSelectionDialog subscription, so call it once per
        /// control.
        /// </summary>
        protected void SetupBusinessHoursPicker(EntityCollectionControl control)
        {
            control.ShowLaunchButton = true;
            control.ShowClearButton = false;
            // Each Guid the control shows is turned into a name by searching the business schedule
            // lookup list whenever the control asks for it.
            control.DisplayMemberFunc = delegate(Guid id) { return LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>().FindNameByID(id); };
            control.LaunchSelectionDialog += OnBusinessScheduleLaunchSelectionDialog;
        }

        /// <summary>
        /// Returns null rather than throwing when the page has no data source yet.
        /// </summary>
        protected Callflow AgentWorkflow
        {
            get { return (DataSource != null) ? DataSource.AgentWorkflow : null; }
        }

        /// <summary>
        /// InitializeMembershipControlDataSources applies this ordering to Members after clearing
        /// any earlier where and order clauses.
        /// </summary>
        protected IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembers { get; set; }
        protected IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembers { get; set; }


        #region OnContainerDataSourceChanged Overrides

        /// <summary>
        /// Matches the changed property name against "Members" or "NonMembers", ignoring case under
        /// the current culture, so "members" also counts. A null ChangedPropertyName throws because
        /// Equals is called on it.
        /// </summary>
        private static bool MembershipChanged(ContainerDataSourceChangedEventArgs args)
        {
            return args.ChangedPropertyName.Equals("Members", StringComparison.CurrentCultureIgnoreCase) || args.ChangedPropertyName.Equals("NonMembers", StringComparison.CurrentCultureIgnoreCase);
        }


        /// <summary>
        /// Marks the page dirty and invalidates the grouping list of the category page in every tab
        /// that holds this container's category, so those lists rebuild. The membership grids are
        /// reinitialized only when this page is not the active tab.
        /// </summary>
        private void DirtyCategoryGrid()
        {
            this.PageIsDirty = true;
            Category category = App.GetCategoryForContainer(this.DataSourceContainer);

            if (category != null)
            {
                List<Tab> tabsToUpdate = App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);
                if (tabsToUpdate != null)
                {
                    foreach (Tab tabToUpdate in tabsToUpdate)
                    {
                        DataSplitLayoutPageBase dataSplit = tabToUpdate.Page as DataSplitLayoutPageBase;
                        if (dataSplit != null && dataSplit.CategoryPage != null)
                        {
                            dataSplit.CategoryPage.InvalidiateGroupingFilteredList();
                        }
                    }
                }
            }
            // FindTabForPage can return a tab other than the active one, or nothing at all. In
            // either case the grids are reinitialized so they are current when shown again.
            if (App.ActiveTab != App.Tabs.FindTabForPage(this))
            {
                this.dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                this.dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
            }
        }

        /// <summary>
        /// Reinitializes both membership grids, as DataGroupPageBase does for its pages, when the
        /// split layout shows this page again.
        /// </summary>
        public virtual void RefreshMembershipControl()
        {
            // Guard for a call made before the membership control exists.
            if (dualGridMembershipControl == null)
                return;

            dualGridMembershipControl.GridMembers.Grid.Reinitialize();
            dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
        }

        #endregion

        #region Initialization

        #region InitializeCustomCellModels
        /// <summary>
        /// Registers a browse-button lookup cell in both membership grids for the member media
        /// server column. The cell is bound to QueueBase's MediaServerRefId property and opens a
        /// dialog titled with SelectMediaServerTitle that lists the Name field.
        /// </summary>
        private void InitializeCustomCellModels()
        {
            this.AddLookupBrowseButtonCellToBothMembershipGrids<MediaServerCollection, MediaServerBase>("MemberMediaServerRefId", "MediaServerLookup", QueueBase.Properties.MediaServerRefId.Name, new BrowseEntityCollectionDialogInfo(Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName }));
        }
        #endregion
        #endregion

        #region Pagination

        #region NonMembers
        /// <summary>
        /// Loads one page of non-members for the paging control. If the search box still holds the
        /// Resources.Search placeholder, the page comes from NonMembers. Otherwise the search is
        /// rebuilt from the box text and the requested page is loaded from the search result. Any
        /// exception only sets e.Cancel, so the grid keeps the null DataSource set on entry.
        /// </summary>
        private void PerformNonMembersPageNavigation(PagingEventArgs e)
        {
            try
            {
                IEntityMembership membership = (IEntityMembership)this.DataSource;
                // The grid is detached before loading and reattached at the end of each path. It
                // stays detached if the data source is not an IEntityMembership or if an exception
                // is caught.
                this.dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

                if (membership != null)
                {

                    // A search box showing the placeholder text means no search has been typed.
                    if (dualGridMembershipControl.GridNonMembers.SearchText == Resources.Search)
                    {

                        if (membership.NonMembers != null)
                        {
                            // Where and order clauses are cleared only when the grid reports no
                            // active search, so the filter of an active search is kept on
                            // NonMembers.
                            if (!this.dualGridMembershipControl.GridNonMembers.IsSearchActive())
                            {
                                membership.NonMembers.ClearOrderBy().ClearWhere();
                            }
                            membership.LoadNonMembers(e.PageIndex, e.PageSize);
                            mCurrentPageNonMember = e.PageIndex;
                        }

                        // With no NonMembers collection, navigation is cancelled with zero
                        // records, and the grid is then bound to null.
                        if (membership.NonMembers == null)
                        {
                            e.RecordCount = 0;
                            e.Cancel = true;
                        }
                        else
                        {
                            // RecordCount is the size of the page just loaded, and
                            // TotalRecordCount is the count across all pages as the collection
                            // reports it.
                            e.RecordCount = ((ICollection)membership.NonMembers).Count;
                            e.TotalRecordCount = membership.NonMembers.TotalNumberOfRecords;
                        }

                        this.dualGridMembershipControl.GridNonMembers.Grid.DataSource = membership.NonMembers;

                    }
                    else
                    {

                        // Rebuilds the search on each navigation from the configured filter
                        // columns and the current box text, then loads the requested page of the
                        // result.
                        GroupingFilteredList nonMemberList = this.dualGridMembershipControl.GridNonMembers;
                        nonMemberList.Grid.BeginUpdate();
                        try
                        {
                            PerformSearchEventArgs perform = new PerformSearchEventArgs();
                            foreach (GridColumnDescriptor descriptor in nonMemberList.GridColumnDescriptorsToFilterOn)
                            {
                                perform.ColumNames.Add(descriptor.Name);
                            }

                            // The whole search text becomes a single token and is not split into
                            // words.
                            SearchStringToken token = new SearchStringToken(dualGridMembershipControl.GridNonMembers.SearchText);
                            perform.TokenizedSearchString.Add(token);

                            // mNonMembersSearchResults is replaced here, so the stored search
                            // result always matches the most recent navigation.
                            PerformMembershipSearch(perform, out mNonMembersSearchResults, nonMemberList, ((IEntityMembership)this.DataSource).NonMembers);

                            // The grid is detached while PagingStateHelper brings NonMembers into
                            // line with the loaded page. The count of removed records that it
                            // returns is not used on this path.
                            nonMemberList.Grid.DataSource = null;
                            ((IEntityMembership)this.DataSource).PagingStateHelper.SynchronizeNonMembersCollection(mNonMembersSearchResults.Load(e.PageIndex, e.PageSize), false);
                            nonMemberList.Grid.DataSource = mNonMembersSearchResults;
                        }
                        finally
                        {
                            // EndUpdate sits in finally, so grid painting resumes even when the
                            // search or load throws.
                            nonMemberList.Grid.EndUpdate(true);
                        }

                        // DataSource was just set to mNonMembersSearchResults, so it is null only
                        // when the search produced no collection. In that case the paging control
                        // resets to page 1 with 0 records and a total of -1.
                        if (nonMemberList.Grid.DataSource == null)
                        {
                            dualGridMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
                        }
                        else
                        {
                            mCurrentPageNonMember = e.PageIndex;
                            e.TotalRecordCount = mNonMembersSearchResults.TotalNumberOfRecords;
                            e.RecordCount = ((ICollection)mNonMembersSearchResults).Count;
                        }
                    }
                }
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Members counterpart of PerformNonMembersPageNavigation. In the unsearched path it keeps
        /// any where and order clauses already on Members. It also takes its total from
        /// GetTotalNumberOfMemberRecords instead of the collection.
        /// </summary>
        private void PerformMembersPageNavigation(PagingEventArgs e)
        {
            try
            {

                IEntityMembership membership = (IEntityMembership)this.DataSource;
                this.dualGridMembershipControl.GridMembers.Grid.DataSource = null;

                if (membership != null)
                {
                    // The placeholder test decides whether the page comes from Members or from a
                    // fresh search.
                    if (dualGridMembershipControl.GridMembers.SearchText == Resources.Search)
                    {

                        if (membership.Members != null)
                        {
                            membership.LoadMembers(e.PageIndex, e.PageSize);
                            mCurrentPageMember = e.PageIndex;
                        }

                        // With no Members collection, navigation is cancelled with zero records,
                        // and the grid is then bound to null.
                        if (membership.Members == null)
                        {
                            e.RecordCount = 0;
                            e.Cancel = true;
                        }
                        else
                        {
                            e.RecordCount = ((ICollection)membership.Members).Count;
                        }
                        // TotalRecordCount is set even when navigation was cancelled above.
                        e.TotalRecordCount = membership.GetTotalNumberOfMemberRecords();
                        dualGridMembershipControl.GridMembers.Grid.DataSource = membership.Members;

                    }
                    else
                    {
                        // Search path: it rebuilds the search from the member filter columns and
                        // loads the requested page of the result.
                        GroupingFilteredList memberList = this.dualGridMembershipControl.GridMembers;
                        memberList.Grid.BeginUpdate();
                        try
                        {
                            PerformSearchEventArgs perform = new PerformSearchEventArgs();
                            foreach (GridColumnDescriptor descriptor in memberList.GridColumnDescriptorsToFilterOn)
                            {
                                perform.ColumNames.Add(descriptor.Name);
                            }

                            SearchStringToken token = new SearchStringToken(this.dualGridMembershipControl.GridMembers.SearchText);
                            perform.TokenizedSearchString.Add(token);

                            // mMembersSearchResults is replaced by a new search result here.
                            PerformMembershipSearch(perform, out mMembersSearchResults, this.dualGridMembershipControl.GridMembers, ((IEntityMembership)this.DataSource).Members);

                            // The grid is detached while Members is synchronized with the loaded
                            // page. The returned count of removed records is ignored.
                            this.dualGridMembershipControl.GridMembers.Grid.DataSource = null;
                            ((IEntityMembership)this.DataSource).PagingStateHelper.SynchronizeMembersCollection(mMembersSearchResults.Load(e.PageIndex, e.PageSize), false);
                            this.dualGridMembershipControl.GridMembers.Grid.DataSource = mMembersSearchResults;
                        }
                        finally
                        {
                            // EndUpdate runs in finally so the members grid always resumes
                            // updating.
                            memberList.Grid.EndUpdate(true);
                        }

                        // This is null only if the search produced no collection. The paging
                        // control then shows an empty first page.
                        if (this.dualGridMembershipControl.GridMembers.Grid.DataSource == null)
                        {
                            this.dualGridMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
                        }
                        else
                        {
                            mCurrentPageMember = e.PageIndex;
                            e.TotalRecordCount = mMembersSearchResults.TotalNumberOfRecords;
                            e.RecordCount = ((ICollection)mMembersSearchResults).Count;
                        }
                    }
                }
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Search
        #region Non-Members
        /// <summary>
        /// Runs a non-member search from the toolbar request, then loads page 1 using the
        /// application page size. The paging control receives the page count and a total reduced by
        /// the records that synchronization removed.
        /// </summary>
        private void PerformNonMembersSearch(PerformSearchEventArgs e)
        {

            GroupingFilteredList nonMemberList = this.dualGridMembershipControl.GridNonMembers;
            nonMemberList.Grid.BeginUpdate();

            // The search result replaces mNonMembersSearchResults, which later paging requests
            // read.
            PerformMembershipSearch(e, out mNonMembersSearchResults, nonMemberList, ((IEntityMembership)this.DataSource).NonMembers);

            nonMemberList.Grid.DataSource = null;
            // For example, 130 matching records with 5 removed during synchronization gives a
            // paging total of 125.
            Int32 numberNonMebersRemoved = ((IEntityMembership)this.DataSource).PagingStateHelper.SynchronizeNonMembersCollection(mNonMembersSearchResults.Load(1, App.Options.PageSize), false);
            nonMemberList.Grid.DataSource = mNonMembersSearchResults;

            nonMemberList.Grid.EndUpdate(true);

            // This is null only when the search produced no collection. The paging control is
            // reset and the method returns before reading a count from that result.
            if (nonMemberList.Grid.DataSource == null)
            {
                this.dualGridMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
                return;
            }
            this.dualGridMembershipControl.NonMembersPagingControl.Initialize(1, ((ICollection)mNonMembersSearchResults).Count, mNonMembersSearchResults.TotalNumberOfRecords - numberNonMebersRemoved);
        }

        /// <summary>
        /// Builds a search collection from membershipCollection.Clone() without loading it, since
        /// callers load the page they need. The result's where clause becomes the original
        /// collection's conditions followed by the search conditions in their own group. The search
        /// therefore narrows the existing filter rather than widening it.
        /// </summary>
        private void PerformMembershipSearch(PerformSearchEventArgs e, out IEntityCollection searchResultsCollection, GroupingFilteredList groupingFilteredList, IEntityCollection membershipCollection)
        {
            // Read from the source collection before the search is built, so these are only the
            // conditions that were in force before the search.
            IEnumerable<WhereInfo> originalWhereInfos = membershipCollection.GetWhereInfos();

            searchResultsCollection = App.BuildSearchWhereClause(membershipCollection.Clone(), e);
            IEnumerable<WhereInfo> whereInfosToApplyToMemberCollection = searchResultsCollection.GetWhereInfos();
            // Clears the result's conditions and rebuilds them in a fixed order: original
            // conditions first, then the search conditions in a group.
            searchResultsCollection.ClearWhere();
            searchResultsCollection.Where(originalWhereInfos);
            searchResultsCollection.BeginWhereGroup();
            searchResultsCollection.Where(whereInfosToApplyToMemberCollection);
            searchResultsCollection.EndWhereGroup();

            // Only the first sorted grid column is carried over, replacing any order on the
            // result. The property is resolved by column name through the data source cast to
            // QueueBase.
            if (groupingFilteredList.Grid.TableDescriptor.SortedColumns.Count > 0)
            {
                SortColumnDescriptor descriptor = groupingFilteredList.Grid.TableDescriptor.SortedColumns[0];
                searchResultsCollection.ClearOrderBy();
                searchResultsCollection.OrderBy(((QueueBase)this.DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
            }
        }



        /// <summary>
        /// Members counterpart of PerformNonMembersSearch. It loads page 1 and sets the paging
        /// total to the result total minus the records removed, without suspending grid updates.
        /// </summary>
        private void PerformMembersSearch(PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e, out mMembersSearchResults, this.dualGridMembershipControl.GridMembers, ((IEntityMembership)this.DataSource).Members);

            this.dualGridMembershipControl.GridMembers.Grid.DataSource = null;
            // The removed count returned by synchronization is subtracted from the paging total
            // below.
            Int32 numberMebersRemoved = ((IEntityMembership)this.DataSource).PagingStateHelper.SynchronizeMembersCollection(mMembersSearchResults.Load(1, App.Options.PageSize), false);
            this.dualGridMembershipControl.GridMembers.Grid.DataSource = mMembersSearchResults;

            if (this.dualGridMembershipControl.GridMembers.Grid.DataSource == null)
            {
                this.dualGridMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
                return;
            }
            this.dualGridMembershipControl.MembersPagingControl.Initialize(1, ((ICollection)mMembersSearchResults).Count, mMembersSearchResults.TotalNumberOfRecords - numberMebersRemoved);
        }
        #endregion

        #region Reset
        /// <summary>
        /// Clears a non-member search. Whatever the filter state, the method ends with NonMembers
        /// cleared of where and order clauses, loaded at page 1 with the current page size, and
        /// bound to the grid. The search result is discarded.
        /// </summary>
        private void PerformNonMembersSearchReset()
        {
            PagingControl nonMembers = this.dualGridMembershipControl.NonMembersPagingControl;
            this.dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

            // A non-empty filter string means a search was applied. The search is then rebuilt
            // from the grid's request and loaded in full with Load().
            if (!string.IsNullOrEmpty(nonMembers.CurrentFilterString))
            {
                ((IEntityMembership)this.DataSource).LoadNonMembers(1, nonMembers.CurrentPageSize);
                PerformSearchEventArgs e = this.dualGridMembershipControl.GridNonMembers.BuildSearchRequest();
                mNonMembersSearchResults = App.BuildSearchWhereClause(((IEntityMembership)this.DataSource).NonMembers.Clone(), e);


                // Applies only the first sorted grid column to the rebuilt search result.
                if (this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor descriptor = this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    mNonMembersSearchResults.OrderBy(((QueueBase)this.DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
                }

                mNonMembersSearchResults.Load();
            }
            else
            {
                // Without a filter, the first sorted grid column is applied to NonMembers itself.
                // The later ClearOrderBy removes that order before the reload.
                if (this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    ((IEntityMembership)this.DataSource).NonMembers.ClearOrderBy();

                    SortColumnDescriptor descriptor = this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    ((IEntityMembership)this.DataSource).NonMembers.OrderBy(((QueueBase)this.DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
                }
            }

            ((IEntityMembership)this.DataSource).NonMembers.ClearOrderBy().ClearWhere();
            ((IEntityMembership)this.DataSource).LoadNonMembers(1, nonMembers.CurrentPageSize);
            // The paging control restarts at page 1 with the loaded page count and the
            // collection's total.
            nonMembers.Initialize(1, ((ICollection)((IEntityMembership)this.DataSource).NonMembers).Count, ((IEntityMembership)this.DataSource).NonMembers.TotalNumberOfRecords);
            this.dualGridMembershipControl.GridNonMembers.Grid.DataSource = ((IEntityMembership)this.DataSource).NonMembers;
            // A null search result marks that no non-member search is in effect.
            mNonMembersSearchResults = null;
        }

        #region PerformMembersSearchReset
        /// <summary>
        /// Members counterpart of PerformNonMembersSearchReset. The filtered branch calls
        /// LoadMembers with no arguments, and the total comes from GetTotalNumberOfMemberRecords.
        /// </summary>
        private void PerformMembersSearchReset()
        {
            PagingControl members = this.dualGridMembershipControl.MembersPagingControl;
            this.dualGridMembershipControl.GridMembers.Grid.DataSource = null;

            // A non-empty filter string means a members search was applied and is rebuilt before
            // the reset completes.
            if (!string.IsNullOrEmpty(members.CurrentFilterString))
            {
                ((IEntityMembership)this.DataSource).LoadMembers();
                PerformSearchEventArgs e = this.dualGridMembershipControl.GridMembers.BuildSearchRequest();
                mMembersSearchResults = App.BuildSearchWhereClause(((IEntityMembership)this.DataSource).Members.Clone(), e);

                // Only the first sorted grid column is applied to the rebuilt members search.
                if (this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor descriptor = this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    mMembersSearchResults.OrderBy(((QueueBase)this.DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
                }

                mMembersSearchResults.Load();
            }
            else
            {
                // The order set here on Members is cleared again before the final reload.
                if (this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    SortColumnDescriptor descriptor = this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    ((IEntityMembership)this.DataSource).Members.ClearOrderBy();
                    ((IEntityMembership)this.DataSource).Members.OrderBy(((QueueBase)this.DataSource).GetPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
                }
            }
            ((IEntityMembership)this.DataSource).Members.ClearOrderBy().ClearWhere();
            ((IEntityMembership)this.DataSource).LoadMembers(1, members.CurrentPageSize);
            // The paging control restarts at page 1 with the loaded count and the membership's own
            // member total.
            members.Initialize(1, ((ICollection)((IEntityMembership)this.DataSource).Members).Count, ((IEntityMembership)this.DataSource).GetTotalNumberOfMemberRecords());
            this.dualGridMembershipControl.GridMembers.Grid.DataSource = ((IEntityMembership)this.DataSource).Members;
            // Clears the stored members search so no search is in effect.
            mMembersSearchResults = null;
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region InitializeMembershipControlDataSources
        /// <summary>
        /// Resets Members to the configured column ordering with no filter and reloads the current
        /// member page. It then refreshes member times without raising list change events. Members
        /// must be non-null when the data source exists, because its clauses are cleared first.
        /// </summary>
        protected virtual void InitializeMembershipControlDataSources()
        {
            QueueMemberCollection members = null;
            IEntityMembership membership = (IEntityMembership)this.DataSource;

            if (membership != null)
            {
                membership.Members.ClearWhere().ClearOrderBy();
                membership.Members.OrderBy(ColumnSortOrderByColumnsForMembers);


                // Loading is skipped while the data source's IsNew is true.
                if (!DataSource.IsNew)
                {
                    membership.LoadMembers(mCurrentPageMember, App.Options.PageSize);
                }

                members = membership.Members as QueueMemberCollection;
            }

            if (members != null)
            {
                // The earlier setting is restored in finally rather than forced to true, so an
                // outer suppression is kept even if UpdateMemberTimes throws.
                bool eventSetting = members.RaiseListChangedEvents;
                try
                {
                    members.RaiseListChangedEvents = false;
                    members.UpdateMemberTimes(null, null);
                }
                finally
                {
                    members.RaiseListChangedEvents = eventSetting;
                }
            }
        }
        #endregion

        #region InitializeMembershipControlGrids
        /// <summary>
        /// One-time setup of both grids, skipped once the page is loaded. It sets binding and
        /// toolbar options and loads the member and non-member column sets. It also picks Name and
        /// Reporting as search columns, sorts members by AnswerByPosition, and attaches the cell
        /// style handler.
        /// </summary>
        private void InitializeMembershipControlGrids()
        {
            if (IsLoaded)
                return;
            this.dualGridMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControl.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;
            this.dualGridMembershipControl.GridNonMembers.Grid.AutoPopulateRelations = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControl.GridMembers.ShowCheckBoxesForEachRecord = false;
            this.dualGridMembershipControl.GridNonMembers.ShowCheckBoxesForEachRecord = false;
            // Columns are cleared so each grid holds only what LoadColumns adds. LoadColumns must
            // add Name and Reporting, because those columns are looked up by name below.
            this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.Clear();

            // This only turns double-click add and remove off. Nothing here turns it back on.
            if (!App.SaveButtonEnabled)
            {
                this.dualGridMembershipControl.AllowAddRemoveOnDoubleClick = false;
            }

            try
            {
                // Both grids stay in update mode while they are configured. The finally block ends
                // update mode on each even if configuration throws.
                this.dualGridMembershipControl.GridNonMembers.Grid.BeginUpdate();
                this.dualGridMembershipControl.GridMembers.Grid.BeginUpdate();

                // Member cells are editable unless the device is in read-only mode.
                this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.AllowEdit = !App.DeviceReadOnlyEnabled;

                // note cannot drag to this grid because it is NOT a collection of just 1 specific
                // class, thus we cannot drag into this control
                this.dualGridMembershipControl.GridMembers.AllowDragAndDropFromAnyCell = false;
                // Drop-down cells stay enabled in the members grid, although dropping data onto
                // the grid is turned off.
                this.dualGridMembershipControl.GridMembers.Grid.TableOptions.AllowDropDownCell = true;
                this.dualGridMembershipControl.GridMembers.Grid.AllowDrop = false;

                LoadColumns(this.dualGridMembershipControl.GridMembers, DataGroupPageBase.MEMBER_GRID);
                LoadColumns(this.dualGridMembershipControl.GridNonMembers, DataGroupPageBase.NONMEMBER_GRID);

                this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Clear();
                // The paging and search code builds its search column list from these descriptors,
                // so only Name and Reporting are searched.
                this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns[QueueMember.Properties.Name.Name]);
                this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns[QueueMember.Properties.Reporting.Name]);

                this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Clear();
                this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns[QueueMember.Properties.Name.Name]);
                this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns[QueueMember.Properties.Reporting.Name]);

                // The Contains check keeps AnswerByPosition from being added to the sort list a
                // second time.
                if (!this.dualGridMembershipControl.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Contains("AnswerByPosition"))
                {
                    this.dualGridMembershipControl.GridMembers.Grid.TableControl.TableDescriptor.SortedColumns.Add("AnswerByPosition");
                }

                // The handler is attached once, because this method returns early after the page
                // has loaded.
                this.dualGridMembershipControl.GridMembers.Grid.QueryCellStyleInfo += CellStyleFormatter;
                this.dualGridMembershipControl.Tag = "Membership"; this.dualGridMembershipControl.GridMembers.ShowToolStripTopContainer = true;
                this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = true;
                this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
                this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;
            }
            finally
            {
                this.dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                this.dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
            }
        }
        #endregion

        #region Event Handlers and Misc Methods

        #region Grid Related
        /// <summary>
        /// Sets bold for a record that is dirty or is a new group member, and clears bold
        /// otherwise. Elements with no record keep their style. Any exception, for example data
        /// that is an IEditableBusinessObject but not an IEntity, is swallowed and leaves the style
        /// unchanged.
        /// </summary>
        private static void dualGridMembershipControl_TableQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                Record rc = e.TableCellIdentity.DisplayElement.GetRecord();
                if (rc != null)
                {
                    if (rc.GetData() is IEditableBusinessObject && (((IEditableBusinessObject)rc.GetData()).IsDirty || ((IEntity)rc.GetData()).IsNewGroupMember))
                    {
                        e.Style.Font.Bold = true;
                    }
                    else
                    {
                        e.Style.Font.Bold = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards record changes from the members grid's source list to the shared handler.
        /// </summary>
        private void GridMembers_SourceListRecordChanged(object sender, RecordChangedEventArgs e)
        {
            HandleGridSourceListRecordChanged(this.dualGridMembershipControl.GridMembers.Grid, e);
        }

        /// <summary>
        /// Finds the changed record's row among the displayed elements and sets that row bold or
        /// normal through the table model. For a dirty or new group member it also marks the member
        /// dirty on the membership. The range is then refreshed, and any exception is swallowed.
        /// </summary>
        private void HandleGridSourceListRecordChanged(GridGroupingControl sourceControl, RecordChangedEventArgs e)
        {
            int rowIndex;
            GridRangeInfo gri;

            try
            {
                rowIndex = sourceControl.Table.NestedDisplayElements.IndexOf(e.Record);
                gri = GridRangeInfo.Auto(rowIndex, -1);

                Record rc = e.Record;

                if (rc != null)
                {
                    GridStyleInfo gs = new GridStyleInfo();

                    if (rc.GetData() is IEditableBusinessObject)
                    {
                        if (((IEditableBusinessObject)rc.GetData()).IsDirty || ((IEntity)rc.GetData()).IsNewGroupMember)
                        {
                            gs.Font.Bold = true;

                            // The IEntity cast on the test above already succeeded, so this null
                            // check passes for any record that reaches it.
                            IEntity child = rc.GetData() as IEntity;
                            if (child != null)
                            {
                                ((IEntityMembership)this.DataSource).MarkMemberDirty(child);
                            }
                        }
                        else
                        {
                            gs.Font.Bold = false;
                        }
                        sourceControl.TableModel.ChangeCells(gri, gs);
                    }
                    else
                    {
                        // Records that are not editable business objects are always shown in a
                        // normal font.
                        gs.Font.Bold = false;
                        sourceControl.TableModel.ChangeCells(gri, gs);
                    }
                }

                ((GridControlBase)(sourceControl.TableControl)).RefreshRange(gri, true);
            }
            catch (Exception)
            {
            }
        }
        #endregion


        #endregion
    }
}
