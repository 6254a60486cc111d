/*
 * Handles grid events for the prompt page, which shows prompts in five dual grids (custom, system,
 * queue-stat, variable and text), each pairing a members grid with a non-members grid. Members
 * come from the page's membership entity, filtered by the language picked in cmbLanguage, and one
 * shared list is bound to all five member grids, while each non-member grid gets its own filtered
 * collection. Moves, deletes and rebinds wrap their grid changes in BeginUpdateDualMembershipGrid
 * and EndUpdateDualMembershipGrid, ending the update in a finally block. Moves renumber Priority
 * and then reselect a row in every member grid; deletes remove items from a collection or the
 * group and rebind.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;
using System.Linq;
using Elderix.Routing.Workflow.Common;

//Application Imports
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Linq;
using Syncfusion.Grouping;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using Types = jaltaRen.CustomControls.Types;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Collections;
using static jaltaRen.Configuration.BusinessObjects.Contact;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;


namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class PromptPage : DataPageBase
    {
        #region language specific combo box refresh handler
        /// <summary>
        /// Rebinds only the text non-members grid, after text prompts are added or deleted. The
        /// language is unboxed from cmbLanguage.SelectedValue, so the combo must hold a selected
        /// value or the cast throws.
        /// </summary>
        private void RefreshLanguageSpecificTextCollection()
        {
            dualGridMembershipControlText.GridNonMembers.Grid.DataSource = mPromptTextCollection.FilterOnLanguage((Languages)cmbLanguage.SelectedValue);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Re-selects a row in all five member grids after a priority move. The new row is the
        /// index of the first selected record in the current member grid, shifted by one. For
        /// example, a row at index 2 moved up gives index 1, and moved down gives index 3.
        /// </summary>
        private void PriorityChangeSelectMember(MoveType type)
        {
            // Stays 0 when nothing is selected, so a move then targets index 1 (down) or -1 (up).
            int selectedIndex = 0;
            GroupingFilteredList selectedMemberList = GetSelectedGridMember();
            if (selectedMemberList.Grid.Table.SelectedRecords.Count > 0)
            {
                Record selectedMemberRecord = selectedMemberList.Grid.Table.SelectedRecords[0].Record;
                selectedIndex = selectedMemberList.Grid.Table.Records.IndexOf(selectedMemberRecord);
            }

            switch (type)
            {
                case MoveType.DOWN:
                    selectedIndex++;
                    break;
                case MoveType.UP:
                    selectedIndex--;
                    break;
            }
            // Every member grid is reinitialized, not just the active one, because all five share
            // one member list, and Priority values changed on its items.
            this.dualGridMembershipControlCustomPrompt.GridMembers.Grid.Reinitialize();
            this.dualGridMembershipControlSystemPrompt.GridMembers.Grid.Reinitialize();
            this.dualGridMembershipControlQueuestats.GridMembers.Grid.Reinitialize();
            this.dualGridMembershipControlVariablePrompt.GridMembers.Grid.Reinitialize();
            this.dualGridMembershipControlText.GridMembers.Grid.Reinitialize();
            this.dualGridMembershipControlSystemPrompt.GridMembers.SetActiveRecord(selectedIndex);
            this.dualGridMembershipControlQueuestats.GridMembers.SetActiveRecord(selectedIndex);
            this.dualGridMembershipControlCustomPrompt.GridMembers.SetActiveRecord(selectedIndex);
            this.dualGridMembershipControlVariablePrompt.GridMembers.SetActiveRecord(selectedIndex);
            this.dualGridMembershipControlText.GridMembers.SetActiveRecord(selectedIndex);
        }


        /// <summary>
        /// Rebinds all five member grids to one list built from the membership entity's
        /// PromptMemberCollection for the chosen language. Any cast or filter failure still ends
        /// the grid update through the finally block.
        /// </summary>
        private void RefreshSelectedMembersDataSource()
        {
            try
            {
                this.BeginUpdateDualMembershipGrid();

                // Grids are unbound before the new list is built, so if filtering throws they are
                // left empty rather than showing rows of another language.
                this.dualGridMembershipControlCustomPrompt.GridMembers.Grid.DataSource = null;
                this.dualGridMembershipControlSystemPrompt.GridMembers.Grid.DataSource = null;
                this.dualGridMembershipControlQueuestats.GridMembers.Grid.DataSource = null;
                this.dualGridMembershipControlVariablePrompt.GridMembers.Grid.DataSource = null;
                this.dualGridMembershipControlText.GridMembers.Grid.DataSource = null;

                // A single list instance backs every member grid, so a Priority change made
                // through one grid is seen by the others once they reinitialize.
                List<PromptMember> sourceList = (mMembershipEntity.Members as PromptMemberCollection).FilterOnLanguage((Languages)cmbLanguage.SelectedValue);

                this.dualGridMembershipControlCustomPrompt.GridMembers.Grid.DataSource = sourceList;
                this.dualGridMembershipControlSystemPrompt.GridMembers.Grid.DataSource = sourceList;
                this.dualGridMembershipControlQueuestats.GridMembers.Grid.DataSource = sourceList;
                this.dualGridMembershipControlVariablePrompt.GridMembers.Grid.DataSource = sourceList;
                this.dualGridMembershipControlText.GridMembers.Grid.DataSource = sourceList;
            }
            finally
            {
                this.EndUpdateDualMembershipGrid();
            }
        }

        /// <summary>
        /// Rebinds the non-member grids. Custom recordings are filtered by language and by the
        /// Recording prompt type, while system recordings and text prompts are filtered by language
        /// only. The call-variable collection is bound as it is, since variables do not depend on
        /// the chosen language.
        /// </summary>
        private void RefreshNonMembersDataSource()
        {
            try
            {
                this.BeginUpdateDualMembershipGrid();
                this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.DataSource = null;
                this.dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.DataSource = null;
                this.dualGridMembershipControlText.GridNonMembers.Grid.DataSource = null;

                this.dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.DataSource = mPromptCustomRecordingCollection.FilterOnLanguageAndType((Languages)cmbLanguage.SelectedValue, Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Recording);
                this.dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.DataSource = mPromptSystemRecordingCollection.FilterOnLanguage((Languages)cmbLanguage.SelectedValue);
                this.dualGridMembershipControlText.GridNonMembers.Grid.DataSource = mPromptTextCollection.FilterOnLanguage((Languages)cmbLanguage.SelectedValue);
                this.dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.DataSource = this.mCallVariableCollection;
            }
            finally
            {
                this.EndUpdateDualMembershipGrid();
            }
        }

        #endregion

        #region SelectedGrid Event Handler

        /// <summary>
        /// Example of the swap loop: with members A, B, C, D at priorities 0 to 3 and B and D
        /// selected, B swaps above A, giving B, A, C, D. D then swaps above C, giving B, A, D, C,
        /// and the final pass sets priorities 0 to 3 in that order.
        /// </summary>
        private void gridSelectedPrompts_MoveSelectedUp(object sender, GridItemMovedEventArgs e)
        {
            // The source list is re-sorted by Priority first so list positions match the current
            // order; each selected item then swaps one step up, top first, and an item already at
            // index 0, or just below a selected item that stayed, stays put, so a multi-selection
            // touching the top neither wraps nor swaps.
            List<PromptMember> promptMemberList = (e.SourceList.DataSource as IEnumerable<PromptMember>).OrderBy(pm => pm.Priority).ToList();
            // The selection is keyed by the bound objects themselves, so IndexOf and Contains
            // match by reference or Equals against the re-sorted list.
            List<PromptMember> selectedItems = e.Items.Keys.Cast<PromptMember>().ToList();
            foreach (PromptMember item in selectedItems.OrderBy(pm => promptMemberList.IndexOf(pm)))
            {
                int index = promptMemberList.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(promptMemberList[index - 1]))
                {
                    promptMemberList.Remove(item);
                    promptMemberList.Insert(index - 1, item);
                }
            }
            // Priorities are rewritten as consecutive positions from 0, so gaps or duplicates in
            // the old values are dropped. For example, priorities 5, 10 and 20 become 0, 1 and 2.
            // Only the objects' Priority changes; the bound list itself is not reordered.
            promptMemberList.ForEach(pm => pm.Priority = promptMemberList.IndexOf(pm));
            // When mApplyCopy is set, the data source is marked clean after the reorder, so the
            // priority change does not leave it flagged as edited.
            if (this.mApplyCopy)
            {
                this.DataSource.MarkClean();
            }
            this.PriorityChangeSelectMember(MoveType.UP);
        }

        /// <summary>
        /// Example: with A, B, C, D and C and D selected, D is last and stays, and C stays because
        /// D is selected below it. Priorities are still renumbered 0 to 3.
        /// </summary>
        private void gridSelectedPrompts_MoveSelectedDown(object sender, GridItemMovedEventArgs e)
        {
            // Mirror of the move-up handler: the loop walks the selected items bottom first, and
            // an item already last, or just above a selected item that stayed, keeps its place,
            // so two adjacent selected items move down together without passing each other.
            List<PromptMember> promptMemberList = (e.SourceList.DataSource as IEnumerable<PromptMember>).OrderBy(pm => pm.Priority).ToList();
            List<PromptMember> selectedItems = e.Items.Keys.Cast<PromptMember>().ToList();
            // Going bottom first means a selected item is tested only after any selected item
            // below it has moved. Without this, the item below would not yet have made room.
            foreach (PromptMember item in selectedItems.OrderByDescending(pm => promptMemberList.IndexOf(pm)))
            {
                int index = promptMemberList.IndexOf(item);
                if (index < promptMemberList.Count - 1 && !selectedItems.Contains(promptMemberList[index + 1]))
                {
                    promptMemberList.Remove(item);
                    promptMemberList.Insert(index + 1, item);
                }
            }
            promptMemberList.ForEach(pm => pm.Priority = promptMemberList.IndexOf(pm));
            if (this.mApplyCopy)
            {
                this.DataSource.MarkClean();
            }
            this.PriorityChangeSelectMember(MoveType.DOWN);
        }

        #endregion

        #region NonMembersGrid Event Handler

        /// <summary>
        /// Plays the recordings selected in the non-members grid in a modal AudioForm, with the
        /// form's default language set to the page's chosen language.
        /// </summary>
        private void GridNonMembers_PlayClicked(object sender, Types.PlayEventArgs e)
        {
            List<PromptRecording> promptRecordings = this.GetSelectedRecordings();
            // Each PromptRecording is cast to IAudioFile one by one, because the form takes a list
            // of the interface type.
            List<IAudioFile> recordingList = promptRecordings.ConvertAll(obj => (IAudioFile)obj);
            AudioForm f = new AudioForm(recordingList);
            f.DefaultLanguage = (Languages)cmbLanguage.SelectedValue;
            f.ShowLanguagePanel = false;
            // The form opens at the non-member toolstrip's position converted to screen
            // coordinates, so it appears over the grid.
            f.Location = this.PointToScreen(this.dualGridMembershipControlCustomPrompt.GridNonMembers.ToolStrip.Location);
            f.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after the dialog returns.
            f.Dispose();
        }

        #endregion

        #region MembersGrid Event Handler

        /// <summary>
        /// Plays the recordings selected in the members grid. Unlike the non-members handler, this
        /// does not set a default language on the form.
        /// </summary>
        private void GridMembers_PlayClicked(object sender, Types.PlayEventArgs e)
        {
            List<PromptRecording> promptRecordings = this.GetSelectedGridMemberRecordings();
            List<IAudioFile> recordingList = promptRecordings.ConvertAll(obj => (IAudioFile)obj);
            AudioForm f = new AudioForm(recordingList);
            f.ShowLanguagePanel = false;
            f.Location = this.PointToScreen(this.dualGridMembershipControlCustomPrompt.GridMembers.ToolStrip.Location);
            f.ShowDialog();
            f.Dispose();
        }

        #endregion

        #region Dual Membership Event Handler

        #region QueryConfirmDelete

        /// <summary>Handles the QueryConfirmDelete event.</summary>
        /// <remarks>
        /// QueryConfirmDelete fires when user is prompted to confirm items deletion
        /// We will overwrite the behavior.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs" /> instance containing the event data.</param>
        protected virtual void QueryConfirmDelete(object sender, Types.QueryConfirmDeleteEventArgs e)
        {
            // A handler that runs earlier and sets Handled keeps its decision. Otherwise the
            // deletion is confirmed without asking the user.
            if (e.Handled) return;
            e.Handled = true;
            e.ConfirmDelete = true;
        }
        /// <summary>Handles the QueryConfirmDelete event.</summary>
        /// <remarks>
        /// QueryConfirmDelete fires when user is prompted to confirm items deletion
        /// We will overwrite the behavior..
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs" /> instance containing the event data.</param>
        protected virtual void NonMembersRecording_QueryConfirmDelete(object sender, Types.QueryConfirmDeleteEventArgs e)
        {
            // Only OK confirms the delete. Cancel, or closing the box, clears both Handled and
            // ConfirmDelete.
            DialogResult response = MessageBox.Show(Resources.DeleteWaveFilesText, Resources.DeleteWaveFilesCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (response == DialogResult.OK)
            {
                e.Handled = true;
                e.ConfirmDelete = true;
                return;
            }
            e.Handled = false;
            e.ConfirmDelete = false;
        }
        /// <summary>Handles the QueryConfirmDelete event.</summary>
        /// <remarks>
        /// QueryConfirmDelete fires when user is prompted to confirm items deletion
        /// We will overwrite the behavior..
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs" /> instance containing the event data.</param>
        protected virtual void NonMembersVarialbe_QueryConfirmDelete(object sender, Types.QueryConfirmDeleteEventArgs e)
        {
            // Same confirm pattern as for recordings, with the variable deletion text and the
            // shared delete caption.
            DialogResult response = MessageBox.Show(Resources.DeleteVariableText, Resources.ConfirmDeleteItemsTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (response == DialogResult.OK)
            {
                e.Handled = true;
                e.ConfirmDelete = true;
                return;
            }
            e.Handled = false;
            e.ConfirmDelete = false;
        }

        #endregion

        #region DeletingRow

        /// <summary>
        /// Deletes custom recordings from the non-members grid. Once the collection delete
        /// succeeds, it releases any pending remote file-sync entries for the deleted names.
        /// </summary>
        private void GridNonMembersRecording_DeletingRow(object sender, Types.DeleteRowEventArgs e)
        {
            ConfigException exception = null;
            if (e.DeletedRows != null)
            {
                var list = new List<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording>();
                // The explicit cast in foreach throws InvalidCastException if a deleted row is not
                // a PromptRecording.
                foreach (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording item in e.DeletedRows)
                {
                    list.Add(item);
                }
                // Names are taken before the delete, because they are needed afterwards to match
                // sync entries by EntityName.
                string[] toBeDeletedFileNames = list.Select(p => p.Name).ToArray();
                try
                {
                    this.BeginUpdateDualMembershipGrid();
                    // If this throws a ConfigException, the refresh and the sync cleanup are
                    // skipped, and the error is shown after the update ends.
                    this.mPromptCustomRecordingCollection.Delete(list);
                    this.RefreshLanguageSpecificCustomCollection();

                    #region Clean the file event in remote file sync status collection

                    // Checks every key's status list. A file can have entries under more than one
                    // key, and each matching entry is completed and announced.
                    foreach (var key in App.RemoteFileSynStatus.Keys)
                    {
                        // This Where query is lazy, so Any and the foreach below each run the
                        // match again over the current list contents.
                        var itemToRemove = App.RemoteFileSynStatus[key].Where(s => toBeDeletedFileNames.Contains(s.EntityName));
                        if (itemToRemove.Any())
                        {
                            foreach (var args in itemToRemove)
                            {
                                Logger.Log(Level.Debug, "File deleteted while syncing to remote server. Manually firing completed event for file: [{0}]", args.EntityName);
                                // Since the file is deleted, manually fire the event to mark it as completed, other remote services can release the lock in time.
                                args.State = ProgressState.Completed;
                                RemoteEvent.Fire<FileSyncStatusEventArgs>("http://www.jaltaren.com/events/filesyncevent.evt", args);
                            }                           
                        }

                    }
                    #endregion

                }
                catch (ConfigException ex)
                {
                    // Only ConfigException is caught. Other exceptions still end the grid update
                    // through finally and then propagate to the caller.
                    exception = ex;
                }
                finally
                {
                    this.EndUpdateDualMembershipGrid();
                }
                // The error box opens only after EndUpdateDualMembershipGrid, so the grids are not
                // left mid-update while the modal dialog is open.
                if (exception != null)
                {
                    MessageBox.Show(exception.GetFriendlyErrorMessage(), Resources.RecordingReferenced_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Confirms deleting text prompts. Only OK sets both flags to true; any other answer clears
        /// them.
        /// </summary>
        protected virtual void GridNonMembersText_QueryConfirmDelete(object sender, Types.QueryConfirmDeleteEventArgs e)
        {
            DialogResult response = MessageBox.Show(Resources.DeleteSSMLFile, Resources.ConfirmDeleteItemsTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (response == DialogResult.OK)
            {
                e.Handled = true;
                e.ConfirmDelete = true;
                return;
            }
            e.Handled = false;
            e.ConfirmDelete = false;
        }

        /// <summary>
        /// Deletes text prompts from the non-members grid in the same way as the recording handler,
        /// using the text collection and rebinding only the text grid. Rows are cast to
        /// PromptRecording here too, and any ConfigException is reported under the
        /// recording-referenced caption.
        /// </summary>
        private void GridNonMembersText_DeletingRow(object sender, Types.DeleteRowEventArgs e)
        {
            ConfigException exception = null;
            if (e.DeletedRows != null)
            {
                var list = new List<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording>();
                foreach (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording item in e.DeletedRows)
                {
                    list.Add(item);
                }
                string[] toBeDeletedFileNames = list.Select(p => p.Name).ToArray();
                try
                {
                    this.BeginUpdateDualMembershipGrid();
                    this.mPromptTextCollection.Delete(list);
                    this.RefreshLanguageSpecificTextCollection();
                    #region Clean the file event in remote file sync status collection

                    foreach (var key in App.RemoteFileSynStatus.Keys)
                    {
                        var itemToRemove = App.RemoteFileSynStatus[key].Where(s => toBeDeletedFileNames.Contains(s.EntityName));
                        if (itemToRemove.Any())
                        {
                            foreach (var args in itemToRemove)
                            {
                                Logger.Log(Level.Debug, "File deleteted while syncing to remote server. Manually firing completed event for file: [{0}]", args.EntityName);
                                // Since the file is deleted, manually fire the event to mark it as completed, other remote services can release the lock in time.
                                args.State = ProgressState.Completed;
                                RemoteEvent.Fire<FileSyncStatusEventArgs>("http://www.jaltaren.com/events/filesyncevent.evt", args);
                            }
                        }

                    }
                    #endregion
                }
                catch (ConfigException ex)
                {
                    exception = ex;
                }
                finally
                {
                    this.EndUpdateDualMembershipGrid();
                }
                if (exception != null)
                {
                    MessageBox.Show(exception.GetFriendlyErrorMessage(), Resources.RecordingReferenced_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Deletes call variables. No sync cleanup is done, since variables are not files.
        /// </summary>
        private void GridNonMembersVariable_DeletingRow(object sender, Types.DeleteRowEventArgs e)
        {
            ConfigException exception = null;
            if (e.DeletedRows != null)
            {
                var list = new List<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>();
                foreach (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable item in e.DeletedRows)
                {
                    list.Add(item);
                }
                try
                {
                    this.BeginUpdateDualMembershipGrid();
                    // A ConfigException from deleting variables is shown to the user once the
                    // grid update has ended.
                    this.mCallVariableCollection.Delete(list);
                }
                catch (ConfigException ex)
                {
                    exception = ex;
                }
                finally
                {
                    this.EndUpdateDualMembershipGrid();
                }
                if (exception != null)
                {
                    // The variable grid is rebound only after a failed delete, so it again
                    // reflects the contents of the collection.
                    this.RefreshNonMembersDataSource();
                    MessageBox.Show(exception.GetFriendlyErrorMessage(), Resources.ConfirmDeleteItemsTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs after a members delete has finished and rebinds the member grids from the
        /// membership entity.
        /// </summary>
        private void GridMembers_DeletedComplete(object sender, EventArgs e)
        {
            RefreshSelectedMembersDataSource();
        }

        /// <summary>
        /// Removes the deleted member rows from the group behind this page, then rebinds the member
        /// grids and updates the totals shown by the paging controls.
        /// </summary>
        private void GridMembers_DeletingRow(object sender, Types.DeleteRowEventArgs e)
        {
            if (e.DeletedRows != null)
            {
                var list = new List<jaltaRen.Configuration.BusinessObjects.IEntity>();
                foreach (var item in e.DeletedRows)
                {
                    // The direct cast throws if a row is not an IEntity, before the grid update
                    // has begun.
                    list.Add((jaltaRen.Configuration.BusinessObjects.IEntity)item);
                }
                try
                {
                    this.BeginUpdateDualMembershipGrid();
                    this.DataSource.RemoveFromGroup(list.ToArray());
                    this.RefreshSelectedMembersDataSource();
                    this.UpdateMembersTotalControl();
                }
                finally
                {
                    this.EndUpdateDualMembershipGrid();
                    // The data source is marked dirty in finally, so it is flagged as changed even
                    // if RemoveFromGroup or the refresh throws. That exception then propagates,
                    // since there is no catch.
                    this.DataSource.MarkDirty();
                }
            }
        }

        /// <summary>
        /// Resets four paging controls to show the filtered member count, keeping each one's
        /// current page. The count is passed as both numeric arguments, so, for example, 7 members
        /// gives Initialize(page, 7, 7, false).
        /// </summary>
        private void UpdateMembersTotalControl()
        {
            List<PromptMember> sourceList = (mMembershipEntity.Members as PromptMemberCollection).FilterOnLanguage((Languages)cmbLanguage.SelectedValue);
            dualGridMembershipControlSystemPrompt.MembersPagingControl.Initialize(dualGridMembershipControlSystemPrompt.MembersPagingControl.CurrentPageIndex, sourceList.Count, sourceList.Count, false);
            dualGridMembershipControlCustomPrompt.MembersPagingControl.Initialize(dualGridMembershipControlCustomPrompt.MembersPagingControl.CurrentPageIndex, sourceList.Count, sourceList.Count, false);
            dualGridMembershipControlQueuestats.MembersPagingControl.Initialize(dualGridMembershipControlQueuestats.MembersPagingControl.CurrentPageIndex, sourceList.Count, sourceList.Count, false);
            dualGridMembershipControlVariablePrompt.MembersPagingControl.Initialize(dualGridMembershipControlVariablePrompt.MembersPagingControl.CurrentPageIndex, sourceList.Count, sourceList.Count, false);
        }
        #endregion

        #region QueryCellStyleInfo

        /// <summary>
        /// Sets how non-member cells look. Rows whose object is dirty or a new group member are
        /// shown in bold. For call variables, the Category cell shows the system text in italics,
        /// or the custom text when the category is Custom.
        /// </summary>
        protected virtual void dualGridNonMembershipControl_TableQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                //Define alternative appearance for an element that is new or dirty
                Record r = e.TableCellIdentity.DisplayElement.GetRecord();
                if (r != null)
                {
                    var obj = r.GetData() as Csla.Core.IEditableBusinessObject;
                    // The object is cast to IEntity whenever it is not null. If it is not an
                    // IEntity, the cast throws, and the empty catch below leaves the cell with
                    // whatever style was already set.
                    e.Style.Font.Bold = (obj != null && (obj.IsDirty || ((IEntity)obj).IsNewGroupMember));
                    if (obj != null && obj is jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable)
                    {
                        // A cell with no column gets an empty name, so it never matches
                        // "category". The compare ignores case, so "Category" and "CATEGORY" both
                        // match.
                        string column = (e.TableCellIdentity.Column != null) ? e.TableCellIdentity.Column.Name.ToLower() : string.Empty;
                        if (column.ToLower() == "category")
                        {
                            if (((jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable)obj).CategoryType != Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom)
                            {
                                e.Style.Font.Italic = true;
                                e.Style.Text = Resources.SystemText;
                            }
                            else
                            {
                                e.Style.Text = Resources.Custom;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        #endregion

        #region SelectedRecordChanged
        private void GridNonMembers_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            foreach (SelectedRecord record in dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.Table.SelectedRecords)
            {
                var varible = record.Record.GetData() as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable;
                if (varible != null && varible.CategoryType == Elderix.Routing.Workflow.Common.Variable.CategoryType.System)
                {
                    return;
                }
            }
        }

        private void GridMembers_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            GridMembers_UpdatePlayButtonStatus();
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Turns the play button on or off in four member grids. It is on only when a member list
        /// is found, at least one record is selected, and no selected member has the DataViewer or
        /// QueueStat prompt type. Selected records whose data is not a PromptMember do not turn it
        /// off.
        /// </summary>
        private void GridMembers_UpdatePlayButtonStatus()
        {
            bool enablePlayButton = true;
            GroupingFilteredList selectedMemberList = this.GetSelectedGridMember();
            if (selectedMemberList != null)
            {
                SelectedRecordsCollection selectedMemberRecordsCollection = selectedMemberList.Grid.Table.SelectedRecords;
                if (selectedMemberRecordsCollection.Count > 0)
                {

                    foreach (SelectedRecord record in selectedMemberRecordsCollection)
                    {
                        var promptMember = record.Record.GetData() as PromptMember;
                        if (promptMember != null)
                        {
                            // These two prompt types are skipped because they have no recording to
                            // play, and one such member in a selection turns the button off for
                            // the whole selection.
                            if (promptMember.PromptType == Elderix.Routing.Workflow.Common.Prompt.PromptTypes.DataViewer || promptMember.PromptType == Elderix.Routing.Workflow.Common.Prompt.PromptTypes.QueueStat)
                            {
                                enablePlayButton = false;
                                break;
                            }
                        }
                    }
                }
                else
                    enablePlayButton = false;
            }
            else
                enablePlayButton = false;

            this.dualGridMembershipControlSystemPrompt.GridMembers.EnablePlayButton = enablePlayButton;
            this.dualGridMembershipControlCustomPrompt.GridMembers.EnablePlayButton = enablePlayButton;
            this.dualGridMembershipControlQueuestats.GridMembers.EnablePlayButton = enablePlayButton;
            this.dualGridMembershipControlVariablePrompt.GridMembers.EnablePlayButton = enablePlayButton;
        }
        #endregion
        #endregion
    }
}
