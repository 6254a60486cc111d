/*
 * Detaches the prompt page's event handlers and fills its five dual-grid membership controls
 * (custom, system, queue stats, text and variable prompts) from the membership entity.
 * unhookEvents calls the base version first. It then removes handlers from the static App events,
 * the bound DataSource and each dual-grid control. Last it removes them from the two option
 * panels. LoadData copies DataSource into mMembershipEntity and reloads the stored members of an
 * entity that is not new. InitializateMembershipControls reads mMembershipEntity, which LoadData
 * assigns, builds one language-filtered member list shared by every member grid, sets up each
 * paging control, and renumbers priorities when two members share one.
 */
#region USING STATEMENTS
using Csla;
using Csla.Core;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.CustomControls;
using jaltaRen.Lookup;
using Syncfusion.Linq;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Framework.Common.Collections;
#endregion USING STATEMENTS

namespace YourSiteExplorer.Pages
{
    public partial class PromptPage : DataPageBase
    {
        /// <summary>
        /// Undoes the subscriptions for the page's app events, data source and grids, checking each
        /// control and sub-grid for null before touching it so a partly built page can still be
        /// unhooked. In C#, removing a delegate that was never added does nothing, so running this
        /// twice or before hooking leaves the events as they were.
        /// </summary>
        protected override void unhookEvents()
        {
            // The base class releases its own subscriptions first, before this page detaches its
            // own handlers.
            base.unhookEvents();
            // App exposes these events statically, so a handler left attached would keep a
            // reference to this page and could still run after the page is no longer shown.
            YourSiteExplorer.ObjectModel.App.RemoteFileSyncUpdated -= App_RemoteFileSyncUpdated;
            YourSiteExplorer.ObjectModel.App.SaveButtonEnabledChangedEvent -= SaveButtonEnabledChanged;

            // DataSource may be unset when the page never received an entity, so its
            // PropertyChanged handler is only removed when there is one.
            if (DataSource != null)
            {
                DataSource.PropertyChanged -= DataSource_PropertyChanged;
            }

            // Events for Custom Prompts

            if (dualGridMembershipControlCustomPrompt != null)
            {
                // The same AddingToSelectedList, MoveSelectedDown and MoveSelectedUp handlers are
                // shared by all five dual-grid controls, so each control removes the same three
                // delegates.
                dualGridMembershipControlCustomPrompt.AddingToSelectedList -= dualGridMembershipControlNonMembers_AddingToSelectedList;
                dualGridMembershipControlCustomPrompt.MoveSelectedDown -= gridSelectedPrompts_MoveSelectedDown;
                dualGridMembershipControlCustomPrompt.MoveSelectedUp -= gridSelectedPrompts_MoveSelectedUp;

                // Left Side
                if (dualGridMembershipControlCustomPrompt.GridMembers != null)
                {
                    // The left (member) grids of every control share one set of delete, confirm,
                    // play and search handlers, so these five lines repeat for each control.
                    dualGridMembershipControlCustomPrompt.GridMembers.DeletingRow -= GridMembers_DeletingRow;
                    dualGridMembershipControlCustomPrompt.GridMembers.QueryConfirmDelete -= QueryConfirmDelete;
                    dualGridMembershipControlCustomPrompt.GridMembers.PlayClicked -= GridMembers_PlayClicked;

                    dualGridMembershipControlCustomPrompt.GridMembers.PerformSearch -= GridMembers_PerformSearch;
                    dualGridMembershipControlCustomPrompt.GridMembers.SearchReset -= GridMembers_SearchReset;

                    // The cell-style handler hangs off the inner Grid's Table, so the Grid itself
                    // must exist before it can be reached.
                    if (dualGridMembershipControlCustomPrompt.GridMembers.Grid != null)
                    {
                        dualGridMembershipControlCustomPrompt.GridMembers.Grid.Table.QueryCellStyleInfo -= dualGridMembershipControl_TableQueryCellStyleInfo;
                    }
                }

                // Right Side
                if (dualGridMembershipControlCustomPrompt.GridNonMembers != null)
                {
                    // Only the custom right-hand grid has its own add and delete handlers for
                    // recordings, distinct from the member-side delete handlers above.
                    dualGridMembershipControlCustomPrompt.GridNonMembers.AddRow -= GridNonMembers_AddRow;
                    dualGridMembershipControlCustomPrompt.GridNonMembers.DeletingRow -= GridNonMembersRecording_DeletingRow;
                    dualGridMembershipControlCustomPrompt.GridNonMembers.QueryConfirmDelete -= NonMembersRecording_QueryConfirmDelete;

                    dualGridMembershipControlCustomPrompt.GridNonMembers.PlayClicked -= GridNonMembers_PlayClicked;
                    dualGridMembershipControlCustomPrompt.GridNonMembers.PerformSearch -= GridCustomNonMembers_PerformSearch;
                    dualGridMembershipControlCustomPrompt.GridNonMembers.SearchReset -= GridCustomNonMembers_SearchReset;
                    dualGridMembershipControlCustomPrompt.GridNonMembers.SelectedRecordsChanged -= GridNonMembers_SelectedRecordsChanged;

                    // Column widths are supplied through the TableControl model, so QueryColWidth
                    // is removed there, while cell styling is removed from Table.
                    if (dualGridMembershipControlCustomPrompt.GridNonMembers.Grid != null)
                    {
                        dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                        dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.Table.QueryCellStyleInfo -= dualGridNonMembershipControl_TableQueryCellStyleInfo;
                    }
                }
            }

            if (dualGridMembershipControlQueuestats != null)
            {
                // Queue stats reuse the shared selection and ordering handlers of the prompt
                // controls.
                dualGridMembershipControlQueuestats.AddingToSelectedList -= dualGridMembershipControlNonMembers_AddingToSelectedList;
                dualGridMembershipControlQueuestats.MoveSelectedDown -= gridSelectedPrompts_MoveSelectedDown;
                dualGridMembershipControlQueuestats.MoveSelectedUp -= gridSelectedPrompts_MoveSelectedUp;

                // Left Side
                if (dualGridMembershipControlQueuestats.GridMembers != null)
                {
                    dualGridMembershipControlQueuestats.GridMembers.QueryConfirmDelete -= QueryConfirmDelete;
                    dualGridMembershipControlQueuestats.GridMembers.DeletingRow -= GridMembers_DeletingRow;
                    dualGridMembershipControlQueuestats.GridMembers.PlayClicked -= GridMembers_PlayClicked;

                    dualGridMembershipControlQueuestats.GridMembers.PerformSearch -= GridMembers_PerformSearch;
                    dualGridMembershipControlQueuestats.GridMembers.SearchReset -= GridMembers_SearchReset;

                    if (dualGridMembershipControlQueuestats.GridMembers.Grid != null)
                    {
                        dualGridMembershipControlQueuestats.GridMembers.Grid.Table.QueryCellStyleInfo -= dualGridMembershipControl_TableQueryCellStyleInfo;
                    }
                }

                // Right Side
                if (dualGridMembershipControlQueuestats.GridNonMembers != null)
                {
                    // The queue-stats right-hand list has no add, delete, play or cell-style
                    // handlers to remove, only search, reset and selection changes.
                    dualGridMembershipControlQueuestats.GridNonMembers.PerformSearch -= QueuestatsGridNonMembers_PerformSearch;
                    dualGridMembershipControlQueuestats.GridNonMembers.SearchReset -= QueuestatsGridNonMembers_SearchReset;
                    dualGridMembershipControlQueuestats.GridNonMembers.SelectedRecordsChanged -= GridNonMembers_SelectedRecordsChanged;

                    if (dualGridMembershipControlQueuestats.GridNonMembers.Grid != null)
                    {
                        dualGridMembershipControlQueuestats.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                    }
                }
            }

            // Events for System Prompts

            if (dualGridMembershipControlSystemPrompt != null)
            {
                dualGridMembershipControlSystemPrompt.AddingToSelectedList -= dualGridMembershipControlNonMembers_AddingToSelectedList;
                dualGridMembershipControlSystemPrompt.MoveSelectedDown -= gridSelectedPrompts_MoveSelectedDown;
                dualGridMembershipControlSystemPrompt.MoveSelectedUp -= gridSelectedPrompts_MoveSelectedUp;

                // Left Side
                if (dualGridMembershipControlSystemPrompt.GridMembers != null)
                {
                    dualGridMembershipControlSystemPrompt.GridMembers.QueryConfirmDelete -= QueryConfirmDelete;
                    dualGridMembershipControlSystemPrompt.GridMembers.DeletingRow -= GridMembers_DeletingRow;
                    dualGridMembershipControlSystemPrompt.GridMembers.PlayClicked -= GridMembers_PlayClicked;

                    dualGridMembershipControlSystemPrompt.GridMembers.PerformSearch -= GridMembers_PerformSearch;
                    dualGridMembershipControlSystemPrompt.GridMembers.SearchReset -= GridMembers_SearchReset;

                    if (dualGridMembershipControlSystemPrompt.GridMembers.Grid != null)
                    {
                        dualGridMembershipControlSystemPrompt.GridMembers.Grid.Table.QueryCellStyleInfo -= dualGridMembershipControl_TableQueryCellStyleInfo;
                    }
                }

                // Right Side
                if (dualGridMembershipControlSystemPrompt.GridNonMembers != null)
                {
                    // The system right-hand grid removes play, search and selection handlers but
                    // has no add or delete handlers.
                    dualGridMembershipControlSystemPrompt.GridNonMembers.PlayClicked -= GridNonMembers_PlayClicked;
                    dualGridMembershipControlSystemPrompt.GridNonMembers.PerformSearch -= GridSystemNonMembers_PerformSearch;
                    dualGridMembershipControlSystemPrompt.GridNonMembers.SearchReset -= GridSystemNonMembers_SearchReset;
                    dualGridMembershipControlSystemPrompt.GridNonMembers.SelectedRecordsChanged -= GridNonMembers_SelectedRecordsChanged;

                    if (dualGridMembershipControlSystemPrompt.GridNonMembers.Grid != null)
                    {
                        dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                    }
                }
            }

            // Events for Variable Prompts

            if (dualGridMembershipControlVariablePrompt != null)
            {
                // Variable prompts repeat the shared selection and ordering handlers.
                dualGridMembershipControlVariablePrompt.AddingToSelectedList -= dualGridMembershipControlNonMembers_AddingToSelectedList;
                dualGridMembershipControlVariablePrompt.MoveSelectedDown -= gridSelectedPrompts_MoveSelectedDown;
                dualGridMembershipControlVariablePrompt.MoveSelectedUp -= gridSelectedPrompts_MoveSelectedUp;

                // Left Side
                if (dualGridMembershipControlVariablePrompt.GridMembers != null)
                {
                    dualGridMembershipControlVariablePrompt.GridMembers.DeletingRow -= GridMembers_DeletingRow;
                    dualGridMembershipControlVariablePrompt.GridMembers.QueryConfirmDelete -= QueryConfirmDelete;
                    dualGridMembershipControlVariablePrompt.GridMembers.PlayClicked -= GridMembers_PlayClicked;

                    dualGridMembershipControlVariablePrompt.GridMembers.PerformSearch -= GridMembers_PerformSearch;
                    dualGridMembershipControlVariablePrompt.GridMembers.SearchReset -= GridMembers_SearchReset;
                    
                    if (dualGridMembershipControlVariablePrompt.GridMembers.Grid != null)
                    {
                        dualGridMembershipControlVariablePrompt.GridMembers.Grid.Table.QueryCellStyleInfo -= dualGridMembershipControl_TableQueryCellStyleInfo;
                    }
                }

                // Right Side
                if (dualGridMembershipControlVariablePrompt.GridNonMembers != null)
                {
                    // Variable prompts add rows through their own AddRow handler rather than the
                    // custom one.
                    dualGridMembershipControlVariablePrompt.GridNonMembers.AddRow -= GridVariableNonMembers_AddRow;

                    dualGridMembershipControlVariablePrompt.GridNonMembers.PlayClicked -= GridNonMembers_PlayClicked;

                    // The variable right-hand grid reuses the custom search and reset handlers.
                    dualGridMembershipControlVariablePrompt.GridNonMembers.PerformSearch -= GridCustomNonMembers_PerformSearch;
                    dualGridMembershipControlVariablePrompt.GridNonMembers.SearchReset -= GridCustomNonMembers_SearchReset;
                    dualGridMembershipControlVariablePrompt.GridNonMembers.SelectedRecordsChanged -= GridNonMembers_SelectedRecordsChanged;

                    // A second PerformSearch handler is also removed from the same grid, so both
                    // delegates that may be attached to that event are detached.
                    dualGridMembershipControlVariablePrompt.GridNonMembers.PerformSearch -= PromptGridNonMembers_PerformSearch;
                    // Deletion on the variable right-hand grid has its own delete and confirm
                    // handlers.
                    dualGridMembershipControlVariablePrompt.GridNonMembers.DeletingRow -= GridNonMembersVariable_DeletingRow;
                    dualGridMembershipControlVariablePrompt.GridNonMembers.QueryConfirmDelete -= NonMembersVarialbe_QueryConfirmDelete;

                    if (dualGridMembershipControlVariablePrompt.GridNonMembers.Grid != null)
                    {
                        // This grid removes both its cell-style and column-width handlers, as the
                        // custom right-hand grid does.
                        dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.Table.QueryCellStyleInfo -= dualGridNonMembershipControl_TableQueryCellStyleInfo;
                        dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;
                    }
                }
            }

            // Events for Text Promts
            if (dualGridMembershipControlText != null)
            {
                // Text prompts use the same three shared handlers as the other controls.
                dualGridMembershipControlText.AddingToSelectedList -= dualGridMembershipControlNonMembers_AddingToSelectedList;
                dualGridMembershipControlText.MoveSelectedDown -= gridSelectedPrompts_MoveSelectedDown;
                dualGridMembershipControlText.MoveSelectedUp -= gridSelectedPrompts_MoveSelectedUp;

                // The text member grid uses the same shared member-side handlers.
                if (dualGridMembershipControlText.GridMembers != null)
                {
                    dualGridMembershipControlText.GridMembers.QueryConfirmDelete -= QueryConfirmDelete;
                    dualGridMembershipControlText.GridMembers.DeletingRow -= GridMembers_DeletingRow;
                    dualGridMembershipControlText.GridMembers.PlayClicked -= GridMembers_PlayClicked;

                    dualGridMembershipControlText.GridMembers.PerformSearch -= GridMembers_PerformSearch;
                    dualGridMembershipControlText.GridMembers.SearchReset -= GridMembers_SearchReset;

                    if (dualGridMembershipControlText.GridMembers.Grid != null)
                    {
                        dualGridMembershipControlText.GridMembers.Grid.Table.QueryCellStyleInfo -= dualGridMembershipControl_TableQueryCellStyleInfo;
                    }
                }

                if (dualGridMembershipControlText.GridNonMembers != null)
                {
                    // The text right-hand grid reuses the system search and reset handlers while
                    // keeping its own add, delete and confirm handlers.
                    dualGridMembershipControlText.GridNonMembers.PlayClicked -= GridNonMembers_PlayClicked;
                    dualGridMembershipControlText.GridNonMembers.PerformSearch -= GridSystemNonMembers_PerformSearch;
                    dualGridMembershipControlText.GridNonMembers.SearchReset -= GridSystemNonMembers_SearchReset;
                    dualGridMembershipControlText.GridNonMembers.SelectedRecordsChanged -= GridNonMembers_SelectedRecordsChanged;
                    dualGridMembershipControlText.GridNonMembers.AddRow -= GridTextNonMembers_AddRow;
                    dualGridMembershipControlText.GridNonMembers.DeletingRow -= GridNonMembersText_DeletingRow;
                    dualGridMembershipControlText.GridNonMembers.QueryConfirmDelete -= GridNonMembersText_QueryConfirmDelete;

                    if (dualGridMembershipControlText.GridNonMembers.Grid != null)
                    {
                        // Only the column-width handler is removed from the text right-hand grid;
                        // no cell-style handler is removed here.
                        dualGridMembershipControlText.GridNonMembers.Grid.TableControl.Model.QueryColWidth -= Model_QueryColWidth;

                    }
                }
            }
            // Events for Option Panels
            pnlAddOptions.LostFocus -= pnlAddOptions_LostFocus;
            // Each option panel has both a LostFocus and a Leave handler removed.
            pnlAddOptions.Leave -= pnlAddOptions_Leave;
            pnlAddTextOptions.LostFocus -= pnlAddTextOptions_LostFocus;
            pnlAddTextOptions.Leave -= pnlAddTextOptions_Leave;
        }

        /// <summary>
        /// Stores the current DataSource as the membership entity and, when it is already
        /// persisted, reloads its members without any filter or sort.
        /// </summary>
        private void LoadData()
        {
            // mMembershipEntity is the field InitializateMembershipControls reads, so it is
            // assigned even when the reload below is skipped.
            mMembershipEntity = DataSource;

            if (mMembershipEntity == null)
            {
                // With no entity there are no members to load, and the field stays null.
                return;
            }
            var entityCollection = mMembershipEntity.Members;
            // IsNew is the CSLA flag for an object not yet saved, so a new entity has no stored
            // members to fetch.
            if (!DataSource.IsNew)
            {
                // Clearing the where and order-by state first keeps an earlier search or sort from
                // limiting the reload.
                entityCollection.ClearWhere().ClearOrderBy();


                // LoadMembers is called with -1 for both arguments.
                mMembershipEntity.LoadMembers(-1, -1);
            }
        }

        /// <summary>
        /// Intialize the Controls displaying the Multiple System and Custom Prompt Grids
        /// </summary>
        private void InitializateMembershipControls()
        {
            // All grid binding and paging happens only when the custom recording collection has
            // been loaded.
            if (mPromptCustomRecordingCollection != null)
            {
                // Right side
                dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.DataSource = mPromptCustomRecordingCollection.FilterOnLanguageAndType((Languages)cmbLanguage.SelectedValue, Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Custom);
                dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.DataSource = mPromptSystemRecordingCollection.FilterOnLanguage((Languages)cmbLanguage.SelectedValue);
                dualGridMembershipControlText.GridNonMembers.Grid.DataSource = mPromptTextCollection.FilterOnLanguage((Languages)cmbLanguage.SelectedValue);

                // The queue-stats choices are built from the eQueueStatType enum as a localized
                // lookup and kept in mListQueueStats, which also supplies the queue-stats paging
                // count below.
                LocalizableEnumConverter<eQueueStatType> qs = new LocalizableEnumConverter<eQueueStatType>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager);
                mListQueueStats = qs.GetLocalizedLookup();
                dualGridMembershipControlQueuestats.GridNonMembers.Grid.DataSource = mListQueueStats;

                // The members are filtered to the selected language into one list that all member
                // grids then share.
                var members = (mMembershipEntity.Members as PromptMemberCollection).FilterOnLanguage((Languages)cmbLanguage.SelectedValue);
                // New group members still waiting in PagingStateHelper.MembersDirtied are appended
                // when they match the language and are not already present. For example, with
                // English selected, an unsaved English member not yet in the list is added, while
                // a French one is skipped.
                DataSource.PagingStateHelper.MembersDirtied.Where(i => i.IsNewGroupMember && !members.Contains(i)).Where(m => m.Langauge == (Languages)cmbLanguage.SelectedValue).ForEach(j => { members.Add(j); });

                // Each member grid is cleared and then bound to the same members object, so a
                // change to that list is seen by all of these grids.
                dualGridMembershipControlCustomPrompt.GridMembers.Grid.DataSource = null;
                dualGridMembershipControlCustomPrompt.GridMembers.Grid.DataSource = members;
                dualGridMembershipControlSystemPrompt.GridMembers.Grid.DataSource = null;
                dualGridMembershipControlSystemPrompt.GridMembers.Grid.DataSource = members;
                dualGridMembershipControlQueuestats.GridMembers.Grid.DataSource = null;
                dualGridMembershipControlQueuestats.GridMembers.Grid.DataSource = members;
                dualGridMembershipControlText.GridMembers.Grid.DataSource = null;
                dualGridMembershipControlText.GridMembers.Grid.DataSource = members;


                //Custom
                int currentPageLeftHandList = (dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.DataSource as IList).Count;
                // Each paging control starts on page 1 with the page size from
                // App.Options.PageSize. For example, 45 members and a page size of 20 give 45
                // items and a total of 45.
                dualGridMembershipControlCustomPrompt.MembersPagingControl.Initialize(
                    1    //Page Number
                    , members.Count    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize   //items per page
                    , members.Count //Total Records
                    );
                dualGridMembershipControlCustomPrompt.NonMembersPagingControl.Initialize(
                    1    //Page Number
                    , currentPageLeftHandList    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize    //items per page
                    , currentPageLeftHandList //Total Records
                    );

                //System
                int currentPageRightHandList = (dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.DataSource as IList).Count;
                dualGridMembershipControlSystemPrompt.MembersPagingControl.Initialize(
                    1    //Page Number
                    , members.Count    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize   //items per page
                    , members.Count //Total Records
                    );
                dualGridMembershipControlSystemPrompt.NonMembersPagingControl.Initialize(
                    1    //Page Number
                    , currentPageRightHandList    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize    //items per page
                    , currentPageRightHandList //Total Records
                    );

                //QueueStats
                int currentPageQueuestatsRight = (mListQueueStats).Count;
                dualGridMembershipControlQueuestats.MembersPagingControl.Initialize(
                    1    //Page Number
                    , members.Count    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize   //items per page
                    , members.Count //Total Records
                    );
                dualGridMembershipControlQueuestats.NonMembersPagingControl.Initialize(
                    1    //Page Number
                    , currentPageQueuestatsRight    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize    //items per page
                    , currentPageQueuestatsRight //Total Records
                    );

                //Text
                int currentPageTextRightHandList = (dualGridMembershipControlText.GridNonMembers.Grid.DataSource as IList).Count;
                dualGridMembershipControlText.MembersPagingControl.Initialize(
                    1    //Page Number
                    , members.Count    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize   //items per page
                    , members.Count //Total Records
                    );
                dualGridMembershipControlText.NonMembersPagingControl.Initialize(
                    1    //Page Number
                    , currentPageTextRightHandList    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize    //items per page
                    , currentPageTextRightHandList //Total Records
                    );

                //Variable

                dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.DataSource = null;
                dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.DataSource = mCallVariableCollection;
                // The variable member grid is bound to the shared members list directly, without
                // being set to null first.
                dualGridMembershipControlVariablePrompt.GridMembers.Grid.DataSource = members;
                dualGridMembershipControlVariablePrompt.MembersPagingControl.Initialize(
                    1    //Page Number
                    , members.Count    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize   //items per page
                    , members.Count //Total Records
                    );

                // The variable right-hand paging count comes from LookUpManager.CallVariableAll
                // rather than from the list bound to the grid.
                dualGridMembershipControlVariablePrompt.NonMembersPagingControl.Initialize(
                    1    //Page Number
                    , LookUpManager.CallVariableAll.Count    //Number of items in the records
                    , YourSiteExplorer.ObjectModel.App.Options.PageSize    //items per page
                    , LookUpManager.CallVariableAll.Count //Total Records
                    );
                // Collects the distinct priorities. A count lower than the member count means at
                // least two members share a priority.
                var Msequence = members.Select(item => item.Priority).Distinct().ToList();
                // Only duplicates trigger renumbering. Gaps alone, such as 0, 2, 5, leave the
                // priorities unchanged.
                if (Msequence.Count != members.Count)
                {
                    var counter = 0;
                    // Members are sorted by priority and numbered from 0. For example, priorities
                    // 1, 1, 3 give 2 distinct values against 3 members, so they become 0, 1, 2,
                    // with the two tied members keeping their list order because OrderBy is
                    // stable. ToList supplies the List ForEach method.
                    members.OrderBy(pmptmember => pmptmember.Priority).ToList().ForEach(item =>
                    {
                        item.SetPriority(counter++);
                        // Each renumbered member is marked dirty so its new priority is treated as
                        // an unsaved change.
                        item.MarkDirty();
                    });
                    // The parent entity is marked dirty and validated so the page sees it as
                    // changed and its rules run again.
                    DataSource.MarkDirty();
                    DataSource.Validate();
                }
            }
        }
    }

}
