/*
 * Wires this prompt page's five dual-grid membership controls (custom, queue stats, system,
 * variable and text) to shared and per-grid handlers, and keeps the header showing the prompt file
 * sync state of the remote IVR servers. After hookEvents subscribes, a remote sync update is
 * filtered by content type and passed to UpdateFileSyncHeaderStatus, which reads the shared
 * App.RemoteFileSynStatus map to choose between incomplete, in-progress and completed. Member
 * searches filter the shared members collection by the language selected in cmbLanguage and bind
 * that one result to all five member grids. Non-member searches and resets rebind the non-member
 * data and recount only the grid that raised them.
 */
using Csla;
using System;
using System.Drawing;
using System.Linq;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using YourSiteExplorer.ObjectModel;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class PromptPage : DataPageBase
    {
        protected override void hookEvents()
        {
            // The base subscriptions are made first, so base handlers for any shared event run
            // before the ones added here.
            base.hookEvents();

            // DataSource may be unset when this runs; in that case the property change handler is
            // simply not attached.
            if (DataSource != null)
            {
                DataSource.PropertyChanged += DataSource_PropertyChanged;
            }

            // Each block is guarded on GridNonMembers only, yet it also dereferences GridMembers,
            // so both grids must exist once GridNonMembers does. Every call adds another copy of
            // each handler, so this method must run once per page lifetime or handlers fire
            // repeatedly.
            if (this.dualGridMembershipControlCustomPrompt.GridNonMembers != null)
            {
                // Every dual grid shares Model_QueryColWidth, AddingToSelectedList, the delete and
                // move handlers and the member search handlers, so a change to any of these
                // affects all five prompt types.
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.TableControl.Model.QueryColWidth += Model_QueryColWidth;
                this.dualGridMembershipControlCustomPrompt.AddingToSelectedList += dualGridMembershipControlNonMembers_AddingToSelectedList;
                
                this.dualGridMembershipControlCustomPrompt.GridMembers.DeletingRow += GridMembers_DeletingRow;
                this.dualGridMembershipControlCustomPrompt.GridMembers.QueryConfirmDelete += QueryConfirmDelete;
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.AddRow += GridNonMembers_AddRow;
                this.dualGridMembershipControlCustomPrompt.MoveSelectedDown += gridSelectedPrompts_MoveSelectedDown;
                this.dualGridMembershipControlCustomPrompt.MoveSelectedUp += gridSelectedPrompts_MoveSelectedUp;
                this.dualGridMembershipControlCustomPrompt.GridMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.Table.QueryCellStyleInfo += dualGridNonMembershipControl_TableQueryCellStyleInfo;

                // Non-member rows in the custom grid can be deleted and confirmed here; the queue
                // stats and system blocks attach no non-member delete handlers.
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.DeletingRow += GridNonMembersRecording_DeletingRow;
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.QueryConfirmDelete += NonMembersRecording_QueryConfirmDelete;
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.PlayClicked += GridNonMembers_PlayClicked;
                this.dualGridMembershipControlCustomPrompt.GridMembers.PlayClicked += GridMembers_PlayClicked;

                this.dualGridMembershipControlCustomPrompt.GridMembers.PerformSearch += GridMembers_PerformSearch;
                this.dualGridMembershipControlCustomPrompt.GridMembers.SearchReset += GridMembers_SearchReset;
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.PerformSearch += GridCustomNonMembers_PerformSearch;
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.SearchReset += GridCustomNonMembers_SearchReset;

                this.dualGridMembershipControlCustomPrompt.GridNonMembers.SelectedRecordsChanged += GridNonMembers_SelectedRecordsChanged;
                this.dualGridMembershipControlCustomPrompt.GridMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;
            }

            // Unlike the other four, this block attaches no play or cell style handler to its
            // non-member grid and no AddRow handler.
            if (this.dualGridMembershipControlQueuestats.GridNonMembers != null)
            {
                this.dualGridMembershipControlQueuestats.GridNonMembers.Grid.TableControl.Model.QueryColWidth += Model_QueryColWidth;
                this.dualGridMembershipControlQueuestats.AddingToSelectedList += dualGridMembershipControlNonMembers_AddingToSelectedList;

                this.dualGridMembershipControlQueuestats.GridMembers.DeletingRow += GridMembers_DeletingRow;
                this.dualGridMembershipControlQueuestats.GridMembers.QueryConfirmDelete += QueryConfirmDelete;
                this.dualGridMembershipControlQueuestats.MoveSelectedDown += gridSelectedPrompts_MoveSelectedDown;
                this.dualGridMembershipControlQueuestats.MoveSelectedUp += gridSelectedPrompts_MoveSelectedUp;
                this.dualGridMembershipControlQueuestats.GridMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;

                this.dualGridMembershipControlQueuestats.GridMembers.PlayClicked += GridMembers_PlayClicked;

                this.dualGridMembershipControlQueuestats.GridMembers.PerformSearch += GridMembers_PerformSearch;
                this.dualGridMembershipControlQueuestats.GridMembers.SearchReset += GridMembers_SearchReset;
                this.dualGridMembershipControlQueuestats.GridNonMembers.PerformSearch += QueuestatsGridNonMembers_PerformSearch;
                this.dualGridMembershipControlQueuestats.GridNonMembers.SearchReset += QueuestatsGridNonMembers_SearchReset;

                this.dualGridMembershipControlQueuestats.GridNonMembers.SelectedRecordsChanged += GridNonMembers_SelectedRecordsChanged;
                this.dualGridMembershipControlQueuestats.GridMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;
            }

            // System prompts get play and search handlers on the non-member grid but no AddRow or
            // non-member delete handlers.
            if (this.dualGridMembershipControlSystemPrompt.GridNonMembers != null)
            {
                this.dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.TableControl.Model.QueryColWidth += Model_QueryColWidth;
                this.dualGridMembershipControlSystemPrompt.AddingToSelectedList += dualGridMembershipControlNonMembers_AddingToSelectedList;
                
                this.dualGridMembershipControlSystemPrompt.GridMembers.DeletingRow += GridMembers_DeletingRow;
                this.dualGridMembershipControlSystemPrompt.GridMembers.QueryConfirmDelete += QueryConfirmDelete;
                this.dualGridMembershipControlSystemPrompt.MoveSelectedDown += gridSelectedPrompts_MoveSelectedDown;
                this.dualGridMembershipControlSystemPrompt.MoveSelectedUp += gridSelectedPrompts_MoveSelectedUp;
                this.dualGridMembershipControlSystemPrompt.GridMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;

                this.dualGridMembershipControlSystemPrompt.GridNonMembers.PlayClicked += GridNonMembers_PlayClicked;
                this.dualGridMembershipControlSystemPrompt.GridMembers.PlayClicked += GridMembers_PlayClicked;

                this.dualGridMembershipControlSystemPrompt.GridMembers.PerformSearch += GridMembers_PerformSearch;
                this.dualGridMembershipControlSystemPrompt.GridMembers.SearchReset += GridMembers_SearchReset;
                this.dualGridMembershipControlSystemPrompt.GridNonMembers.PerformSearch += GridSystemNonMembers_PerformSearch;
                this.dualGridMembershipControlSystemPrompt.GridNonMembers.SearchReset += GridSystemNonMembers_SearchReset;

                this.dualGridMembershipControlSystemPrompt.GridNonMembers.SelectedRecordsChanged += GridNonMembers_SelectedRecordsChanged;
                this.dualGridMembershipControlSystemPrompt.GridMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;
            }

            if (this.dualGridMembershipControlVariablePrompt.GridNonMembers != null)
            {
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.TableControl.Model.QueryColWidth += Model_QueryColWidth;
                this.dualGridMembershipControlVariablePrompt.AddingToSelectedList += dualGridMembershipControlNonMembers_AddingToSelectedList;
                
                this.dualGridMembershipControlVariablePrompt.GridMembers.DeletingRow += GridMembers_DeletingRow;
                this.dualGridMembershipControlVariablePrompt.GridMembers.QueryConfirmDelete += QueryConfirmDelete;
                // Variable prompts use their own AddRow, delete and confirm handlers for the
                // non-member grid instead of the custom ones.
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.AddRow += GridVariableNonMembers_AddRow;
                this.dualGridMembershipControlVariablePrompt.MoveSelectedDown += gridSelectedPrompts_MoveSelectedDown;
                this.dualGridMembershipControlVariablePrompt.MoveSelectedUp += gridSelectedPrompts_MoveSelectedUp;
                this.dualGridMembershipControlVariablePrompt.GridMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.Table.QueryCellStyleInfo += dualGridNonMembershipControl_TableQueryCellStyleInfo;
                
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.PlayClicked += GridNonMembers_PlayClicked;
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.DeletingRow += GridNonMembersVariable_DeletingRow;
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.QueryConfirmDelete += NonMembersVarialbe_QueryConfirmDelete;
                this.dualGridMembershipControlVariablePrompt.GridMembers.PlayClicked += GridMembers_PlayClicked;
                this.dualGridMembershipControlVariablePrompt.GridMembers.PerformSearch += GridMembers_PerformSearch;
                this.dualGridMembershipControlVariablePrompt.GridMembers.SearchReset += GridMembers_SearchReset;
                // Two PerformSearch and two SearchReset handlers are attached to this non-member
                // grid; a multicast event calls them in the order they were added, so the later
                // handler runs last on each search.
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.PerformSearch += GridCustomNonMembers_PerformSearch;
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.SearchReset += GridCustomNonMembers_SearchReset;
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.PerformSearch += PromptGridNonMembers_PerformSearch;
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.SelectedRecordsChanged += GridNonMembers_SelectedRecordsChanged;
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.SearchReset += PromptGridNonMembers_SearchReset;
                this.dualGridMembershipControlVariablePrompt.GridMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;
            }

            if (this.dualGridMembershipControlText.GridNonMembers != null)
            {
                this.dualGridMembershipControlText.GridNonMembers.Grid.TableControl.Model.QueryColWidth += Model_QueryColWidth;
                this.dualGridMembershipControlText.AddingToSelectedList += dualGridMembershipControlNonMembers_AddingToSelectedList;
                
                this.dualGridMembershipControlText.GridMembers.DeletingRow += GridMembers_DeletingRow;
                this.dualGridMembershipControlText.GridMembers.QueryConfirmDelete += QueryConfirmDelete;
                this.dualGridMembershipControlText.GridNonMembers.AddRow += GridTextNonMembers_AddRow;
                this.dualGridMembershipControlText.MoveSelectedDown += gridSelectedPrompts_MoveSelectedDown;
                this.dualGridMembershipControlText.MoveSelectedUp += gridSelectedPrompts_MoveSelectedUp;
                this.dualGridMembershipControlText.GridMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;
                this.dualGridMembershipControlText.GridNonMembers.Grid.Table.QueryCellStyleInfo += dualGridNonMembershipControl_TableQueryCellStyleInfo;

                this.dualGridMembershipControlText.GridNonMembers.DeletingRow += GridNonMembersText_DeletingRow;
                this.dualGridMembershipControlText.GridNonMembers.QueryConfirmDelete += GridNonMembersText_QueryConfirmDelete;
                this.dualGridMembershipControlText.GridNonMembers.PlayClicked += GridNonMembers_PlayClicked;
                this.dualGridMembershipControlText.GridMembers.PlayClicked += GridMembers_PlayClicked;

                this.dualGridMembershipControlText.GridMembers.PerformSearch += GridMembers_PerformSearch;
                this.dualGridMembershipControlText.GridMembers.SearchReset += GridMembers_SearchReset;
                this.dualGridMembershipControlText.GridNonMembers.PerformSearch += GridTextNonMembers_PerformSearch;
                this.dualGridMembershipControlText.GridNonMembers.SearchReset += GridTextNonMembers_SearchReset;

                this.dualGridMembershipControlText.GridNonMembers.SelectedRecordsChanged += GridNonMembers_SelectedRecordsChanged;
                this.dualGridMembershipControlText.GridMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;
            }
            // Both LostFocus and Leave are handled for each add-options panel, as either event can
            // signal that focus has moved away from it.
            pnlAddOptions.LostFocus += pnlAddOptions_LostFocus;
            pnlAddOptions.Leave += pnlAddOptions_Leave;
            pnlAddTextOptions.LostFocus += pnlAddTextOptions_LostFocus;
            pnlAddTextOptions.Leave += pnlAddTextOptions_Leave;

            // These are static App events; hookEvents ends by refreshing the header once so it
            // reflects sync state that already existed before the subscription.
            App.RemoteFileSyncUpdated += App_RemoteFileSyncUpdated;
            YourSiteExplorer.ObjectModel.App.SaveButtonEnabledChangedEvent += this.SaveButtonEnabledChanged;
            UpdateFileSyncHeaderStatus();
        }

        private void App_RemoteFileSyncUpdated(object sender, FileSyncStatusEventArgs e)
        {
            // Updates are ignored when no remote IVR servers are configured, and also when the
            // update concerns content other than prompt files or all content.
            if(App.RemoteIvrServers.Count() > 0)
            {
                if (e.DownloadContentType == DownloadContentType.PromptFiles || e.DownloadContentType == DownloadContentType.All)
                {     
                    UpdateFileSyncHeaderStatus();
                }
            }  
        }

        private void UpdateFileSyncHeaderStatus()
        {
            // The first pass stops at the first server with any aborted transfer, whatever its
            // content type, and reports sync as incomplete without looking further.
            foreach (string ivrServer in App.RemoteFileSynStatus.Keys)
            {
                var abortedStream = App.RemoteFileSynStatus[ivrServer].FindAll(a => a.State == ProgressState.Aborted);

                if (abortedStream.Any())
                {
                    // The name logged comes from the first aborted entry, so only one offline
                    // server is named even when several are aborted.
                    Logger.Log(Level.Status, "{0} server is offline", abortedStream.First().RemoteIvrComputerName);
                    SyncIncomplete(this, null);
                    return;
                }
            }
            // A server with no entry in the status map yet counts as not synced, e.g. three
            // configured servers but two status entries reports incomplete.
            if (App.RemoteIvrServers.Count() != App.RemoteFileSynStatus.Count())
            {
                Logger.Log(Level.Debug, "PromptPage.App_RemoteFileSyncUpdated: Sync Incomplete...");
                SyncIncomplete(this, null);
                return;
            }

            // syncIncomplete counts servers, not files: a server with five unfinished prompt files
            // adds one.
            int syncIncomplete = 0;
            int totalServerCount = App.RemoteIvrServers.Count();

            foreach (string ivrServer in App.RemoteFileSynStatus.Keys)
            {
                // A file counts as unfinished when its state is anything other than Completed and
                // its content type is PromptFiles or All; entries of other content types are
                // ignored.
                var fileNotCompleted = App.RemoteFileSynStatus[ivrServer].Where(
                                        a => a.State != ProgressState.Completed &&
                                        (a.DownloadContentType == DownloadContentType.PromptFiles
                                        || a.DownloadContentType == DownloadContentType.All)).Count();

                if (fileNotCompleted > 0)
                {
                    ++syncIncomplete;
                    Logger.Log(Level.Verbose, "IVR '{0}' has {1} files not fully synced", ivrServer, fileNotCompleted);
                }
            }

            // Only when every server has all prompt files completed is the retry timer stopped and
            // the header reset to its normal font, color and completed text.
            if (syncIncomplete == 0)
            {
                this.mSyncIncompleteTimer.Enabled = false;
                this.mSyncIncompleteTimer.Stop();
                // Setting the font to null lets the header fall back to its inherited font,
                // undoing any emphasis applied while sync was incomplete.
                this.kryptonHeader.StateCommon.Content.LongText.Font = null;
                this.kryptonHeader.StateCommon.Content.LongText.Color1 = Color.FromArgb(30, 57, 91);

                this.kryptonHeader.Values.Description = Properties.Resources.SyncCompleted;
            }
            else
            {
                // The argument is the number of fully synced servers, e.g. four servers with one
                // incomplete passes 3.
                SyncInProgress(totalServerCount - syncIncomplete);
            }
        }

        #region Search Functionality

        private void GridMembers_SearchReset(object sender, EventArgs e)
        {
            // All five member grids are bound to the same members data, so a reset from any of
            // them refreshes the shared source and recounts every member grid.
            RefreshSelectedMembersDataSource();

            UpdateSelectedRecordCount(dualGridMembershipControlCustomPrompt.GridMembers.Grid, dualGridMembershipControlCustomPrompt.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlSystemPrompt.GridMembers.Grid, dualGridMembershipControlSystemPrompt.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlQueuestats.GridMembers.Grid, dualGridMembershipControlQueuestats.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlVariablePrompt.GridMembers.Grid, dualGridMembershipControlVariablePrompt.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlText.GridMembers.Grid, dualGridMembershipControlText.MembersPagingControl);
        }

        private void GridMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Members must be a PromptMemberCollection, since the as-cast otherwise yields null
            // and the call throws; cmbLanguage must hold a Languages value for the unboxing cast.
            // Matching is a case-insensitive substring test through ToLower, e.g. search "COME"
            // matches the name "Welcome".
            var filteredReports = (mMembershipEntity.Members as PromptMemberCollection).FilterOnLanguage((Languages)this.cmbLanguage.SelectedValue)
                                            .Where(ms => ms.Name.ToLower().Contains(e.RawSearchString.ToLower()));

            // The same deferred query object is bound to every grid, so each grid that enumerates
            // it reruns the filter against the current collection.
            this.dualGridMembershipControlCustomPrompt.GridMembers.Grid.DataSource = filteredReports;
            this.dualGridMembershipControlSystemPrompt.GridMembers.Grid.DataSource = filteredReports;
            this.dualGridMembershipControlQueuestats.GridMembers.Grid.DataSource = filteredReports;
            this.dualGridMembershipControlVariablePrompt.GridMembers.Grid.DataSource = filteredReports;
            this.dualGridMembershipControlText.GridMembers.Grid.DataSource = filteredReports;

            // Counts are refreshed on all five member grids because each one's data source was
            // just replaced.
            UpdateSelectedRecordCount(dualGridMembershipControlCustomPrompt.GridMembers.Grid, dualGridMembershipControlCustomPrompt.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlSystemPrompt.GridMembers.Grid, dualGridMembershipControlSystemPrompt.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlQueuestats.GridMembers.Grid, dualGridMembershipControlQueuestats.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlVariablePrompt.GridMembers.Grid, dualGridMembershipControlVariablePrompt.MembersPagingControl);
            UpdateSelectedRecordCount(dualGridMembershipControlText.GridMembers.Grid, dualGridMembershipControlText.MembersPagingControl);
        }

        private void GridSystemNonMembers_SearchReset(object sender, EventArgs e)
        {
            // Only the system grid's count is updated here, though RefreshNonMembersDataSource may
            // rebind other non-member grids as well.
            RefreshNonMembersDataSource();

            UpdateSelectedRecordCount(dualGridMembershipControlSystemPrompt.GridNonMembers.Grid, dualGridMembershipControlSystemPrompt.NonMembersPagingControl);
        }

        private void GridCustomNonMembers_SearchReset(object sender, EventArgs e)
        {
           RefreshNonMembersDataSource();

           UpdateSelectedRecordCount(dualGridMembershipControlCustomPrompt.GridNonMembers.Grid, dualGridMembershipControlCustomPrompt.NonMembersPagingControl);
        }

        private void GridTextNonMembers_SearchReset(object sender, EventArgs e)
        {
            RefreshNonMembersDataSource();

            UpdateSelectedRecordCount(dualGridMembershipControlText.GridNonMembers.Grid, dualGridMembershipControlText.NonMembersPagingControl);
        }

        private void GridCustomNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // The custom recordings are filtered both by name, with the same case-insensitive
            // substring test, and by the language selected in cmbLanguage, so recordings in other
            // languages are hidden even when their names match.
            var filteredReports = mPromptCustomRecordingCollection.Where(ms => ms.Name.ToLower().Contains(e.RawSearchString.ToLower()) && ms.Language == (Languages)cmbLanguage.SelectedValue);

            // Only the custom prompt non-member grid is rebound and recounted, whichever grid
            // raised the search.
            this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.DataSource = filteredReports;
            UpdateSelectedRecordCount(dualGridMembershipControlCustomPrompt.GridNonMembers.Grid, dualGridMembershipControlCustomPrompt.NonMembersPagingControl);
        }

        #endregion
    }
}
