/*
 * Drives the main form's ribbon toolbar and keeps its two schedule views in step: the timebar view
 * and the DevExpress details grid (mainDetailsView inside detailsView). Toolbar and quick-access
 * clicks are forwarded to UndoManager, the timebar view or dialogs, and UndoManager events come
 * back to refresh the undo and redo buttons. Selection, scrolling and list changes in either view
 * are mirrored into the other, and the cut, copy, delete and lock buttons are re-enabled from what
 * is selected. The shared m_ignoreGridViewEvents flag is raised around most programmatic grid
 * changes so that the resulting grid events don't bounce back into the timebar. Accept/reject
 * mode, held in SchedulingData.Instance, disables most commands while it is on.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Text;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.CCS;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.Configuration;
using jaltaRen.CustomControls.Dialog;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;

namespace jaltaRen.CCS.Client
{
	public partial class CCSClientForm : RibbonForm
	{
		#region Methods

        /// <summary>
        /// Switches the toolbar into or out of accept/reject mode. The mode is stored in
        /// SchedulingData.Instance first, so handlers that read IsInAcceptRejectMode see the new
        /// value. In that mode only accept and reject are enabled and the details grid is disabled;
        /// outside it this is reversed. The insert buttons also depend on the loaded schedule rows
        /// and the view combo, and these are read only at the moment of the call.
        /// </summary>
        private void setToolStripButtonsEnabled(bool isInAcceptRejectMode)
        {
            SchedulingData.Instance.IsInAcceptRejectMode = isInAcceptRejectMode;
            detailsView.Enabled = !isInAcceptRejectMode;

            // Select mode is forced on before the select button is disabled, so that while the
            // button is unusable the active tool is select rather than an insert mode.
            if (isInAcceptRejectMode && !selectToolStripButton.Checked)
            {
                selectToolStripButton.Checked = true;
            }

            selectToolStripButton.Enabled = !isInAcceptRejectMode;

            // The insert tools need at least one loaded schedule row. With an empty
            // tblLoadedSchedule, both insert buttons stay disabled.
            bool timeEventsExist = (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count > 0);

            dropInsertToolStripButton.Enabled = timeEventsExist && !isInAcceptRejectMode;
            // The byte cast turns a SelectedIndex of -1 (nothing selected) into 255. Drag insert
            // is therefore disabled in that case as well as for indices 6 and above; index 5, for
            // example, leaves it enabled.
            dragInsertToolStripButton.Enabled = timeEventsExist && 
                ((byte)schedViewToolStripComboBox.SelectedIndex < 6) && !isInAcceptRejectMode;
            selectEmployeesToolStripButton.Enabled = !isInAcceptRejectMode;
            configureEmployeesToolStripButton.Enabled = !isInAcceptRejectMode;
            schedConfigToolStripButton.Enabled = !isInAcceptRejectMode;
            configWizToolStripButton.Enabled = !isInAcceptRejectMode;
            stateGroupToolStripButton.Enabled = !isInAcceptRejectMode;
            adherenceConfigurationToolStripButton.Enabled = !isInAcceptRejectMode;
            massDeleteToolStripButton.Enabled = !isInAcceptRejectMode;
            massRecurrtoolStripButton.Enabled = !isInAcceptRejectMode;
            massJobToolStripButton.Enabled = !isInAcceptRejectMode;
            massTimeoffToolStripButton.Enabled = !isInAcceptRejectMode;
            schedBldrToolStripButton.Enabled = !isInAcceptRejectMode;
            schedBldrWizToolStripButton.Enabled = !isInAcceptRejectMode;
            acceptScheduleToolStripButton.Enabled = isInAcceptRejectMode;
            rejectScheduleToolStripButton.Enabled = isInAcceptRejectMode;
            forecastToolStripButton.Enabled = !isInAcceptRejectMode;
            requestModeToolStripButton.Enabled = !isInAcceptRejectMode;
            newSchedToolStripButton.Enabled = !isInAcceptRejectMode;
            newScheduleQuickAccessButton.Enabled = !isInAcceptRejectMode;
            closeToolStripButton.Enabled = !isInAcceptRejectMode;
            closeallToolStripButton.Enabled = !isInAcceptRejectMode;
            loadSchedToolStripButton.Enabled = !isInAcceptRejectMode;
            loadScheduleQuickAccessButton.Enabled = !isInAcceptRejectMode;
            schedPermsToolStripButton.Enabled = !isInAcceptRejectMode;
            activateDeactivateToolStripButton.Enabled = !isInAcceptRejectMode;
        }

		/// <summary>
		/// The dialog is modal and is created fresh on each click; nothing is read back from it
		/// here.
		/// </summary>
		private void stateGroupToolStripButton_Click(object sender, System.EventArgs e)
		{
			StateGroupDialog sgd = new StateGroupDialog();
			sgd.ShowDialog();
		}

        private void adherenceConfigurationToolStripButton_Click(object sender, EventArgs e)
        {
            AdherenceParameterDialog adherenceConfigurationDialog = new AdherenceParameterDialog();
            adherenceConfigurationDialog.ShowDialog();
        }

        /// <summary>
        /// The toolbar and quick-access buttons make the same UndoManager call, so the two can't
        /// behave differently.
        /// </summary>
        private void undoToolStripButton_Click(object sender, EventArgs e)
        {
            UndoManager.PerformUndo(false);
        }

        private void undoQuickAccessButton_Click(object sender, EventArgs e)
        {
            UndoManager.PerformUndo(false);
        }

        private void redoToolStripButton_Click(object sender, EventArgs e)
        {
            UndoManager.PerformRedo();
        }

        private void redoQuickAccessButton_Click(object sender, EventArgs e)
        {
            UndoManager.PerformRedo();
        }

        /// <summary>
        /// All three UndoManager events refresh the same four buttons, covering a newly logged
        /// action, a completed undo or redo, and a reset of the history.
        /// </summary>
        private void UndoManager_UserActionLogged(object sender, EventArgs e)
        {
            setUndoRedoControlState();
        }

        private void UndoManager_UndoRedoPerformed(object sender, EventArgs e)
        {
            setUndoRedoControlState();
        }

        private void UndoManager_ResetOccurred(object sender, EventArgs e)
        {
            setUndoRedoControlState();
        }

        /// <summary>
        /// Enables each undo button from UndoManager.MoreToUndo and each redo button from
        /// MoreToRedo, keeping the toolbar and quick-access copies identical.
        /// </summary>
        private void setUndoRedoControlState()
        {
            // Since this may be called on a different thread (by the UndoManager instance), check it out.
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the states, so
                // control properties are only touched on the thread that owns them.
                Invoke(new MethodInvoker(() =>
                    {
                        undoToolStripButton.Enabled = UndoManager.MoreToUndo;
                        undoQuickAccessButton.Enabled = UndoManager.MoreToUndo;
                        redoToolStripButton.Enabled = UndoManager.MoreToRedo;
                        redoQuickAccessButton.Enabled = UndoManager.MoreToRedo;
                    }));
            }
            else
            {
                this.undoToolStripButton.Enabled = UndoManager.MoreToUndo;
                this.undoQuickAccessButton.Enabled = UndoManager.MoreToUndo;
                this.redoToolStripButton.Enabled = UndoManager.MoreToRedo;
                this.redoQuickAccessButton.Enabled = UndoManager.MoreToRedo;
            }
        }

        /// <summary>
        /// Ctrl+Z and Ctrl+Y are routed through the toolbar buttons' PerformClick, so shortcuts
        /// reach the same handlers as the buttons. Modifiers must equal Control exactly, so
        /// Ctrl+Shift+Z does nothing here. Both shortcuts are ignored in accept/reject mode.
        /// </summary>
        private void controls_KeyDown(object sender, KeyEventArgs e)
        {
            if (!SchedulingData.Instance.IsInAcceptRejectMode)
            {
                if (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control)
                {
                    this.undoToolStripButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Y && e.Modifiers == Keys.Control)
                {
                    this.redoToolStripButton.PerformClick();
                }
            }
        }

        /// <summary>
        /// The flag passed to CutCopySelectedTimebar is the only difference between the cut and
        /// copy handlers.
        /// </summary>
        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            this.timebarView.CutCopySelectedTimebar(true);
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            this.timebarView.CutCopySelectedTimebar(false);
        }

        private void pasteToolStripButton_Click(object sender, EventArgs e)
        {
            this.timebarView.PasteClipboard();
        }

        /// <summary>
        /// Delete goes through the same grid delete path that the Delete key uses in
        /// gridView_KeyDown.
        /// </summary>
        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            this.performDeletesFromGrid();
        }

        private void lockToolStripButton_Click(object sender, EventArgs e)
        {
            this.timebarView.ToggleSelectedTimebarLock();
        }

        /// <summary>
        /// Gates the ribbon's Office menu. It never opens in accept/reject mode, and while a
        /// request is being previewed the user must first agree to leave request mode.
        /// </summary>
        private void ribbonControlAdv_OfficeMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //cancel opening the Office Menu if we are currently preview requests
            if (SchedulingData.Instance.IsInAcceptRejectMode)
            {
                e.Cancel = true;
            }
            else if (m_previewingRequest)
            {
                //Prompt the user
                if (MessageBox.Show(Strings.WarningExitRequestMode, Strings.CaptionWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    //cancel preview
                    undoRequestPreview(true);
                    // The preview is undone before request mode is left. The menu then opens,
                    // because e.Cancel stays false on this path.
                    switchFromRequestMode();
                }
            }

        }

        /// <summary>
        /// Opens the web help page in a modeless HelpDialog branded with the form's icon and
        /// product name. Setting e.Cancel suppresses the standard WinForms help-cursor mode that
        /// the title-bar help button would otherwise enter.
        /// </summary>
        private void CCSClientForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            HelpDialog help = new HelpDialog(FormatUri("http{0}://{1}/ZENVAFENWeb/webforms/help/securityfreehelp.aspx?Culture={2}").AbsoluteUri)
            {
                JaltarenProductLogo = this.Icon.ToBitmap(),
                JaltarenProductName = Strings.StringWFSClient
            };

            help.Show();
            e.Cancel = true;
        }

        /// <summary>
        /// A re-sort changes the employee order in the grid, so the timebar rows are reordered to
        /// match.
        /// </summary>
        private void mainDetailsView_EndSorting(object sender, EventArgs e)
        {
            SynchronizeViews();
        }

        /// <summary>
        /// Reacts to edits in the time-event list only while view synchronisation is checked.
        /// </summary>
        private void PrimaryTimeEventList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (synchViewsToolStripCheckBox.CheckState != CheckState.Checked)
            {
                return; // GUARD!!!
            }

            PrimaryTimeEventList<PrimaryTimeEvent> list = sender as PrimaryTimeEventList<PrimaryTimeEvent>;
            // An index outside the list, such as -1 on a reset, names no single row. In that case
            // every view is resynchronised, unless the timebar has suppressed synched-view events.
            if (e.NewIndex < 0 || e.NewIndex >= list.Count)
            {
                if (!timebarView.SuppressSynchedViewsEventing)
                {
                    SynchronizeViews();
                }
                return; // GUARD!!!
            }

            if (!SchedulingData.Instance.FilteredPrimaryTimeEventList.Contains(list[e.NewIndex]))
            { // Don't synchronize views if changed time event is not visible in the main details
                return; // GUARD!!!
            }

            if (timebarView.SuppressSynchedViewsEventing)
            {
                return; // GUARD!!!
            }

            // For a single visible change, the timebar is resynchronised first. The grid is then
            // scrolled so the changed event's employee is at its top.
            SynchronizeViews();

            SyncDetailsViewWithTimebarView(list[e.NewIndex]);
        }

        /// <summary>
        /// Keeps the totals view's header the same width as the timebar's people list, so their
        /// time columns line up.
        /// </summary>
        private void timebarView1_PeopleListWidthChanged(int newWidth)
        {
            this.totalsView1.HeaderWidth = newWidth;
            this.changeDateLabelText();
        }

        /// <summary>
        /// Moves the totals view and the calendar to the timebar's new first visible date.
        /// </summary>
        private void timebarView_FirstVisibleDateTimeChanged(DateTime newFirstVisibleDateTime)
        {
            totalsView1.StartDateTime = newFirstVisibleDateTime;

            // m_ignoreCalendarValueChanged is raised only while the calendar selection is being
            // set from here. Code that checks it can then tell this change apart from one made by
            // the user.
            m_ignoreCalendarValueChanged = true;
            m_visibleDateCalendar.SelectionStart = newFirstVisibleDateTime;
            changeDateLabelText();
            m_ignoreCalendarValueChanged = false;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket a timebar scroll so the grid redraws once at the end.
        /// The two events must arrive in pairs, or the grid stays locked against updates.
        /// </summary>
        private void timebarView_BeginScrolling(object sender, EventArgs e)
        {
            detailsView.BeginUpdate();
        }

        private void timebarView_EndScrolling(object sender, EventArgs e)
        {
            detailsView.EndUpdate();
        }

        /// <summary>
        /// Applies an insert choice made from the timebar's context menu to the toolbar.
        /// InsertMode.None returns to select mode. Otherwise the matching InsertType is looked up
        /// in that mode's list in m_comboBox1ItemsLists, the drop or drag button is checked and its
        /// click handler run, and only then is insertComboBox1 moved to the index that was found.
        /// </summary>
        private void timebarView_ContextMenuInsertModeSelected(InsertMode insertMode, InsertType insertType)
        {
            if (insertMode == InsertMode.None)
            {
                forceSelectMode();
            }
            else
            {
                // i stays -1 when no entry matches insertType, and that -1 is what gets assigned
                // to the combo.
                int i = -1;
                for (int j = 0; j < m_comboBox1ItemsLists[insertMode].Count; j++)
                {
                    if (m_comboBox1ItemsLists[insertMode][j].InsertType == insertType)
                    {
                        i = j;
                        break;
                    }
                }

                if (insertMode == InsertMode.DropInsert)
                {
                    dropInsertToolStripButton.Checked = true;
                    // Setting Checked alone does not raise Click, so the click handler is called
                    // directly, with null event args, to switch the mode.
                    dropInsertToolStripButton_Click(this, null);
                }
                else
                {
                    dragInsertToolStripButton.Checked = true;
                    dragInsertToolStripButton_Click(this, null);
                }

                insertComboBox1.SelectedIndex = i;
            }
        }

        /// <summary>
        /// The paste button follows the timebar's clipboard state directly.
        /// </summary>
        private void timebarView_CanPasteChanged(bool canPaste)
        {
            pasteToolStripButton.Enabled = canPaste;
        }

        /// <summary>
        /// When the views are synched, scrolls the grid so that the group row of the employee now
        /// at the top of the timebar becomes the grid's top row.
        /// </summary>
        private void timebarView_TopEmployeeChanged(Guid employeeID)
        {
            if (timebarView.ViewsSynched)
            {
                // At least this is as fast as getting the view information form a grid view.
                bool done = false;
                int newTopRowIndex = 0;
                // The scan stops at the first event for that employee. Its parent row handle is
                // the employee's group, and that group's visible index becomes TopRowIndex. If no
                // row matches, the grid stays where it is.
                for (int i = 0; i < mainDetailsView.RowCount; i++)
                {
                    PrimaryTimeEvent pte = mainDetailsView.GetRow(i) as PrimaryTimeEvent;
                    if (pte != null && pte.EmployeeID == employeeID)
                    {
                        int parentRowHandle = mainDetailsView.GetParentRowHandle(i);
                        newTopRowIndex = mainDetailsView.GetVisibleIndex(parentRowHandle);
                        done = true;
                        break;
                    }
                }

                if (done)
                {
                    // The flag keeps mainDetailsView_TopRowChanged from pushing this scroll back
                    // into the timebar.
                    m_ignoreGridViewEvents = true;
                    mainDetailsView.TopRowIndex = newTopRowIndex;
                    m_ignoreGridViewEvents = false;
                }
            }
        }

        /// <summary>
        /// The timebar brackets bulk work with this event and timebarView_EndSuspendGridViewSynch,
        /// and grid events are ignored in between.
        /// </summary>
        private void timebarView_BeginSuspendGridViewSynch()
        {
            m_ignoreGridViewEvents = true;
        }

        private void timebarView_EndSuspendGridViewSynch()
        {
            // The grid is re-sorted while its events are still ignored, so the sort itself
            // triggers no sync. Views are synchronised only after the flag is cleared.
            ReSortMainGridView();

            m_ignoreGridViewEvents = false;

            if (timebarView.ViewsSynched)
            {
                SynchronizeViews();
            }
        }

        /// <summary>
        /// Mirrors a timebar selection into the grid and sets cut, copy, delete and lock from it.
        /// With nothing selected, all four are off. One primary event selects its group row; one
        /// embedded event expands its parent shift and selects the child row. With several events,
        /// only delete remains, and only outside accept/reject mode.
        /// </summary>
        private void timebarView_TimebarSelectionChanged(TimeEvent[] selectedTimeEvents)
        {
            // The flag guards against re-entry: selecting grid rows here raises
            // gridView_SelectionChanged, which would otherwise select timebars again.
            if (m_ignoreGridViewEvents == false)
            {
                m_ignoreGridViewEvents = true;

                // UnSelect all currently selected rows.
                gridViewUnSelectAllRows(mainDetailsView);

                if (selectedTimeEvents.Length == 0)
                {
                    cutToolStripButton.Enabled = false;
                    copyToolStripButton.Enabled = false;
                    deleteToolStripButton.Enabled = false;
                    //prevent toggle events to fire
                    lockToolStripButton.Enabled = false;
                    lockToolStripButton.CheckState = CheckState.Unchecked;
                }
                else if (selectedTimeEvents.Length == 1)
                {
                    if (selectedTimeEvents[0] is PrimaryTimeEvent)
                    {
                        int parentRowHandle = c_undefinedRowHandle;
                        Guid eventID = selectedTimeEvents[0].TimeEventID;

                        //Now catch error
                        try
                        {
                            // A lookup failure is logged and leaves the handle undefined. The grid
                            // is then left with nothing selected, and the buttons keep their
                            // previous states.
                            parentRowHandle = getRowHandleFromTimeEventID(eventID, mainDetailsView);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, new Token("HandledEx"), ex.ToString());
                        }

                        if (parentRowHandle != c_undefinedRowHandle)
                        {
                            mainDetailsView.FocusedRowHandle = parentRowHandle;
                            mainDetailsView.SelectRow(parentRowHandle);

                            TimeEvent timeEvent = selectedTimeEvents[0] as TimeEvent;
                            PrimaryTimeEvent pte = timeEvent as PrimaryTimeEvent;

                            // Locked events can be copied but not cut or deleted. In accept/reject
                            // mode, none of the three is allowed.
                            cutToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode && !pte.Locked;
                            copyToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;
                            deleteToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode && !pte.Locked;

                            // If not a bidable shift then there is no option for locking.
                            if ((timeEvent is ShiftTimeEvent) &&
                                ((((ShiftTimeEvent)timeEvent).BidStatus != (short)BidStatus.None) &&
                                (((ShiftTimeEvent)timeEvent).BidStatus != (short)BidStatus.Pending)))
                            {
                                //prevent toggle events to fire
                                lockToolStripButton.Enabled = false;
                                lockToolStripButton.Checked = false;                     
                            }
                            else
                            {
                                // This branch is reached for non-shift events and for shifts whose
                                // BidStatus is None or Pending. Any other bid status takes the
                                // branch above, which disables and clears the lock toggle.
                                lockToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;
                                //prevent toggle events to fire
                                lockToolStripButton.Checked = ((PrimaryTimeEvent)timeEvent).Locked;
                            }
                        }
                    }
                    else // embedded is selected
                    {
                        EmbeddedTimeEvent timeEvent = selectedTimeEvents[0] as EmbeddedTimeEvent;
                        int parentRowHandle = c_undefinedRowHandle;

                        //Now catch error
                        try
                        {
                            // An embedded event's row lives in a detail view under its parent
                            // shift, so the parent's row is found first, by ParentShiftID.
                            parentRowHandle = getRowHandleFromTimeEventID(timeEvent.ParentShiftID, mainDetailsView);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, new Token("HandledEx"), ex.ToString());
                        }

                        if (parentRowHandle != c_undefinedRowHandle)
                        {
                            // The master row is expanded before GetDetailView is called, because
                            // DevExpress returns a detail view only for an expanded row. Level 0
                            // is the first detail relation.
                            mainDetailsView.ExpandMasterRow(parentRowHandle);
                            mainDetailsView.FocusedRowHandle = parentRowHandle;

                            GridView childView = mainDetailsView.GetDetailView(parentRowHandle, 0) as GridView;
                            gridViewUnSelectAllRows(childView);
                            int childRowHandle = c_undefinedRowHandle;

                            //Now catch error
                            try
                            {
                                childRowHandle = getRowHandleFromTimeEventID(timeEvent.TimeEventID, childView);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.Error, new Token("HandledEx"), ex.ToString());
                            }

                            if (childRowHandle != c_undefinedRowHandle)
                            {
                                childView.FocusedRowHandle = childRowHandle;
                                childView.SelectRow(childRowHandle);

                                // Embedded events can be deleted but not cut, copied or locked.
                                cutToolStripButton.Enabled = false;
                                copyToolStripButton.Enabled = false;
                                deleteToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;
                                lockToolStripButton.Enabled = false;
                                lockToolStripButton.CheckState = CheckState.Unchecked;
                            }
                        }
                    }
                }
                else // Multiple timebars selected
                {
                    // With several timebars selected, only delete is allowed; cut, copy and lock
                    // are turned off.
                    cutToolStripButton.Enabled = false;
                    copyToolStripButton.Enabled = false;
                    deleteToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;
                    lockToolStripButton.Enabled = false;
                    lockToolStripButton.CheckState = CheckState.Unchecked;
                }

                m_ignoreGridViewEvents = false;

                // m_selectedGridView is cleared because this selection came from the timebar, not
                // from a grid. gridView_SelectionChanged sets it when the user selects rows in a
                // grid.
                m_selectedGridView = null;
            }
        }

        /// <summary>
        /// Unselects every row currently selected in the given view, one row handle at a time.
        /// </summary>
        private void gridViewUnSelectAllRows(GridView gridView)
        {
            int[] selectedRows = gridView.GetSelectedRows();
            foreach (int i in selectedRows)
            {
                gridView.UnselectRow(i);
            }
        }

        /// <summary>
        /// Reflects a lock toggled in the timebar. The button's check state follows the lock, and
        /// cut and delete are disabled for a locked event, while copy is left as it was.
        /// </summary>
        private void timebarView_SelectedTimebarLockChanged(bool locked)
        {
            if (locked)
            {
                this.lockToolStripButton.CheckState = CheckState.Checked;
            }
            else
            {
                this.lockToolStripButton.CheckState = CheckState.Unchecked;
            }

            this.cutToolStripButton.Enabled = !locked;
            this.deleteToolStripButton.Enabled = !locked;
        }

        /// <summary>
        /// Scans data row handles 0 to DataRowCount-1 for a matching TimeEventID and returns the
        /// first match, or c_undefinedRowHandle when none matches. For example, with three rows
        /// whose second holds the ID, the result is 1. Callers wrap this call in try/catch and log
        /// any exception.
        /// </summary>
        private int getRowHandleFromTimeEventID(Guid timeEventID, GridView gridView)
        {
            int rowCount = gridView.DataRowCount;
            int rowHandle = c_undefinedRowHandle;

            for (int i = 0; i < rowCount; i++)
            {
                if ((gridView.GetRow(i) as TimeEvent).TimeEventID == timeEventID)
                {
                    rowHandle = i;
                    break;
                }
            }

            return rowHandle;
        }

        /// <summary>
        /// The server update is begun before ShowDialog because the dialog makes its changes while
        /// it is open. Any result other than OK cancels that pending update.
        /// </summary>
        private void timebarView_EditRecurrence(Guid primaryTimeEventID, RecurrenceChoice recurrenceChoice)
        {
            RecurringDialog dialog = new RecurringDialog(primaryTimeEventID, recurrenceChoice);

            // Log them together, so the use sees the edit as a recurrence.
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.Reccurrence);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }
        }

        /// <summary>
        /// Toggles the details pane between collapsed and its last height. Collapsing saves
        /// SplitterDistance in m_detailViewOldHeight and moves the splitter to the container height
        /// minus panel1's height (for example 700 - 40 = 660), leaving only that much below it.
        /// Expanding restores the saved distance.
        /// </summary>
        private void expandCollapseDetailsView_Click(object sender, EventArgs e)
        {
            if (!m_detailViewCollapsed)
            {
                //save the old height
                m_detailViewOldHeight = this.splitContainer1.SplitterDistance;

                splitContainer1.SplitterDistance = this.splitContainer1.Height - this.panel1.Height;

                expandCollapseDetailsView.Image = Properties.Resources.Up;

                m_detailViewCollapsed = true;
            }
            else
            {
                splitContainer1.SplitterDistance = m_detailViewOldHeight;

                expandCollapseDetailsView.Image = Properties.Resources.Down;

                m_detailViewCollapsed = false;
            }
        }

        /// <summary>
        /// Reorders the timebar to the grid's employees, but only when synchronisation is checked
        /// and m_suspendSynchingViews is not set.
        /// </summary>
        private void SynchronizeViews()
        {
            if (synchViewsToolStripCheckBox.CheckState != CheckState.Checked || m_suspendSynchingViews)
            {
                return;
            }

            List<Guid> employeeIDs = new List<Guid>();
            // Collects each employee once, in the order first met in the grid: rows for A, A, B, A
            // give [A, B]. Rows that aren't a PrimaryTimeEvent are skipped.
            for (int i = 0; i < mainDetailsView.RowCount; i++)
            {
                PrimaryTimeEvent pte = mainDetailsView.GetRow(i) as PrimaryTimeEvent;
                if (pte != null && !(employeeIDs.Contains(pte.EmployeeID)))
                {
                    employeeIDs.Add(pte.EmployeeID);
                }
            }

            // Grid events are ignored while the timebar reorders and optionally scrolls, so these
            // changes don't feed back through the grid handlers.
            m_ignoreGridViewEvents = true;
            timebarView.SynchronizeViews(employeeIDs);

            if (synchScrollToolStripCheckBox.CheckState == CheckState.Checked)
            {
                SyncTimebarViewWithDetailsView();
            }

            m_ignoreGridViewEvents = false;
        }

        /// <summary>
        /// Undoes the timebar synchronisation under the same event guard.
        /// </summary>
        private void UnSynchronizeViews()
        {
            m_ignoreGridViewEvents = true;
            timebarView.UnSynchronizeViews();

            m_ignoreGridViewEvents = false;
        }

        /// <summary>
        /// Scrolls the timebar to follow the grid only when vertical scrolling is synched, the
        /// change didn't come from this code, and the timebar hasn't suppressed synched events.
        /// </summary>
        private void mainDetailsView_TopRowChanged(object sender, System.EventArgs e)
        {
            if (m_ignoreGridViewEvents || !timebarView.VertScrollSynched
                || timebarView.SuppressSynchedViewsEventing)
            {
                return; // GUARD!!!
            }
         
            SyncTimebarViewWithDetailsView();
        }

        /// <summary>
        /// Makes the first grid row for the event's employee the top row. The loop index i is used
        /// directly as TopRowIndex, and nothing changes if no row matches.
        /// </summary>
        private void SyncDetailsViewWithTimebarView(PrimaryTimeEvent timeEvent)
        {
            for (int i = 0; i < mainDetailsView.RowCount; i++)
            {
                PrimaryTimeEvent pte = mainDetailsView.GetRow(i) as PrimaryTimeEvent;
                if (pte != null && pte.EmployeeID == timeEvent.EmployeeID)
                {
                    mainDetailsView.TopRowIndex = i;
                    return;
                }
            }
        }

        private void SyncTimebarViewWithDetailsView()
        {
            // Negative handles are group rows in a DevExpress grid. When a group is at the top,
            // its first child row is used instead to find an employee.
            int visibleRowHandle = mainDetailsView.GetVisibleRowHandle(mainDetailsView.TopRowIndex);
            if (visibleRowHandle < 0)
            {
                visibleRowHandle = mainDetailsView.GetChildRowHandle(visibleRowHandle, 0);
            }

            // Only a PrimaryTimeEvent supplies an employee to move to the timebar's top row; any
            // other row leaves the timebar as it is.
            PrimaryTimeEvent timeEvent = mainDetailsView.GetRow(visibleRowHandle) as PrimaryTimeEvent;
            if (timeEvent != null)
            {
                timebarView.SetEmployeeRowToTop(timeEvent.EmployeeID);
            }
        }

        /// <summary>
        /// Handles selection in the master grid or any detail grid and mirrors it into the timebar.
        /// </summary>
        private void gridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_ignoreGridViewEvents)
            {
                return;
            }

            // Enable valid options.
            GridView gridView = sender as GridView;
            int[] selectedRows = gridView.GetSelectedRows();

            m_ignoreGridViewEvents = true;

            if (selectedRows.Length == 1)  // Exactly one event selected.
            {
                TimeEvent timeEvent = gridView.GetRow(selectedRows[0]) as TimeEvent;

                // While an inactive schedule is loaded, request and request-exception rows can't
                // be selected. The row is unselected and the handler returns, clearing the guard
                // first so later events still run.
                if (timeEvent != null && SchedulingData.Instance.IsInactiveScheduleLoaded)
                {
                    if (timeEvent.EventType == EventType.Request
                        || timeEvent.EventType == EventType.RequestException)
                    {
                        gridView.UnselectRow(selectedRows[0]);
                        m_ignoreGridViewEvents = false;
                        return;
                    }
                }

                timebarView.SelectTimebarFromTimeEvent(timeEvent, false);

                cutToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;
                copyToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;
                deleteToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;

                // The same lock rule as in the timebar handler applies. Shifts with a bid status
                // other than None or Pending get a disabled, unchecked toggle.
                if (timeEvent is PrimaryTimeEvent)
                {
                    if ((timeEvent is ShiftTimeEvent) &&
                        (((ShiftTimeEvent)timeEvent).BidStatus != (short)BidStatus.None &&
                        ((ShiftTimeEvent)timeEvent).BidStatus != (short)BidStatus.Pending))
                    {
                        //prevent toggle events to fire
                        lockToolStripButton.Enabled = false;
                        lockToolStripButton.Checked = false;                        
                    }
                    else
                    {
                        lockToolStripButton.Enabled = !SchedulingData.Instance.IsInAcceptRejectMode;
                        //prevent toggle events to fire
                        lockToolStripButton.Checked = ((PrimaryTimeEvent)timeEvent).Locked;
                    }
                }             
            }
            else
            {
                // Zero or several selected rows deselect all timebars and the employee row. Delete
                // stays enabled when at least one row is selected, for example three.
                timebarView.DeSelectTimebars(true);

                cutToolStripButton.Enabled = false;
                copyToolStripButton.Enabled = false;
                deleteToolStripButton.Enabled = (selectedRows.Length != 0);
                //prevent toggle events to fire
                lockToolStripButton.Enabled = false;
                lockToolStripButton.Checked = false;
                timebarView.UnSelectEmployeeRow();
            }

            // Selecting in the grid leaves any insert mode: the select button is checked and its
            // click handler run.
            if (timebarView.InsertMode != InsertMode.None)
            {
                selectToolStripButton.Checked = true;
                selectToolStripButton_Click(this, EventArgs.Empty);
            }

            m_ignoreGridViewEvents = false;

            // The grid that produced the selection is remembered in m_selectedGridView; timebar
            // selections reset it to null.
            m_selectedGridView = gridView;
        }

        /// <summary>
        /// The forecast and scheduling buttons act as a pair. Checking one brings its surface
        /// forward and unchecks the other, and a click that leaves the button unchecked re-checks
        /// it.
        /// </summary>
        private void forecastToolStripButton_Click(object sender, System.EventArgs e)
        {
            if (forecastToolStripButton.Checked)
            {
                forecastingUI.BringToFront();

                // If forecast tab is clicked, it should become visible and the schedule tab inactive.
                schedulingToolStripButton.Checked = false;
            }
            else
            {
                forecastToolStripButton.Checked = true;
            }
        }

        private void schedulingToolStripButton_Click(object sender, System.EventArgs e)
        {
            if (schedulingToolStripButton.Checked)
            {
                forecastingUI.SendToBack();

                forecastToolStripButton.Checked = false;
            }
            else
            {
                schedulingToolStripButton.Checked = true;
            }
        }

        /// <summary>
        /// Builds an http address from the server's IP string followed directly by
        /// ForecastingAddress; no separator is added between them.
        /// </summary>
        private string GetForecastURI()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("http://");
            sb.Append(ServerUpdateManager.ServerIPString);
            sb.Append(ForecastingAddress);
            return sb.ToString();
        }

        /// <summary>
        /// The Delete key deletes only when the toolbar's delete button is enabled, so it follows
        /// the same selection and mode rules as the button.
        /// </summary>
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Delete && deleteToolStripButton.Enabled)
            {
                performDeletesFromGrid();
            }
        }

        /// <summary>
        /// Replaces the editor's default spin when the caret is at position 3 or later. The time
        /// moves by m_snapToGridMinutes: with a 15-minute snap, 08:00 spun up gives 08:15 and spun
        /// down gives 07:45.
        /// </summary>
        private void repositoryItemTimeEdit1_Spin(object sender, SpinEventArgs e)
        {
            TimeEdit timeEdit = sender as TimeEdit;

            // Ignore editing the time portion.
            if (timeEdit.SelectionStart >= 3)
            {
                int selectionStart = timeEdit.SelectionStart;
                int selectionLength = timeEdit.SelectionLength;

                if (e.IsSpinUp)
                {
                    timeEdit.Time = timeEdit.Time.AddMinutes((double)m_snapToGridMinutes);
                }
                else
                {
                    timeEdit.Time = timeEdit.Time.AddMinutes((double)(-m_snapToGridMinutes));
                }

                // Reset the selection to its previous values.
                timeEdit.SelectionStart = selectionStart;
                timeEdit.SelectionLength = selectionLength;

                // Marking the event handled stops the editor's own spin from being applied as
                // well.
                e.Handled = true;
            }
        }

        //make sure to update the timebar for notes-changes
        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // While m_ignoreNotesChanged is set, cell edits skip both the server update and the
            // grid refresh below.
            if (m_ignoreNotesChanged)
            {
                return;
            }

            // A pending server update is sent only while UndoManager is logging an action.
            if (UndoManager.CurrentlyLogging)
            {
                ServerUpdateManager.SendServerUpdate(false);
            }

            //save the selected row reference.
            object selectedItem = mainDetailsView.GetRow(e.RowHandle);

            //now refresh the grid since the cell has changed
            detailsView.RefreshDataSource();

            //now locate the row and set it to be selected
            mainDetailsView.ClearSelection();

            // The row is found again by object reference rather than by e.RowHandle, since
            // RefreshDataSource can move the item to another handle. Only the first match is
            // selected.
            for (int i = 0; i < mainDetailsView.RowCount; i++)
            {
                if (mainDetailsView.GetRow(i) == selectedItem)
                {
                    mainDetailsView.SelectRow(i);
                    break;
                }
            }
        }

		#endregion
	}
}
