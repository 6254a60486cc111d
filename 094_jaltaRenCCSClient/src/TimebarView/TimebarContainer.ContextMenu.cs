/*
 * Keeps the timebar grid's right-click menu in step with the current selection, the clipboard and
 * the per-type insert permissions, and carries out the menu's commands. Each time the menu opens,
 * updateToolStripMenuItems first disables the selection-dependent items and then re-enables them
 * from what is selected; its result decides whether the menu may open at all. Each submenu
 * rebuilds or re-gates its own items in its DropDownOpening handler. Convert commands replace each
 * selected event's data row with a new row between BeginSendServerUpdate and SendServerUpdate.
 * Other commands hand off to clipboard, undo, insert-mode, recurrence and lock routines defined
 * elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common;
using jaltaRen.CCS.Data.BusinessObjects;
using System.Security.Permissions;
using jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;
using jaltaRen.CCS.Common;
using System.Linq;

namespace jaltaRen.CCS.Client.TimebarView {
  public partial class TimebarContainer : UserControl {

    /// <summary>
    /// Returns true only when the menu may open: no insert mode is active and scheduling data is
    /// not in accept/reject mode. Any exception also returns false, and the caller then cancels the
    /// opening.
    /// </summary>
    bool updateToolStripMenuItems() {
      try {
        bool ret = false;
        if (InsertMode == Common.InsertMode.None && !SchedulingData.Instance.IsInAcceptRejectMode) {
          undoToolStripMenuItem.Enabled = UndoManager.MoreToUndo;
          redoToolStripMenuItem.Enabled = UndoManager.MoreToRedo;
          clearClipboardToolStripMenuItem.Enabled = m_clipBoardSet;
          // Start from a disabled state so the selection branches below only have to turn items
          // on.
          recurringToolStripMenuItem.Enabled = false;
          massToolStripMenuItem.Enabled = false;
          lockToolStripMenuItem.Enabled = false;
          cutToolStripMenuItem.Enabled = false;
          copyToolStripMenuItem.Enabled = false;
          pasteToolStripMenuItem.Enabled = false;
          deleteToolStripMenuItem.Enabled = false;
          // Drag insert is offered in every view except the summary view.
          if (m_scheduleView == ScheduleView.Summary) {
            dragInsertToolStripMenuItem.Enabled = false;
          } else {
            dragInsertToolStripMenuItem.Enabled = true;
          }

          if (m_selectedTimebars.Count == 0) { // nothing selected
            Guid employeeID = new Guid();
            
            // With nothing selected, paste is checked against the first selected employee row, if
            // any.
            if (SelectedRows != null && SelectedRows.Count > 0) {
              employeeID = SelectedRows[0];
            }
            // Paste is allowed if the clipboard's schedule is linked to that employee, or if the
            // clipboard holds time off or unavailable time and inserting that type is enabled. It
            // is then enabled only if the clipboard is actually set.
            if (SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(m_clipBoardScheduleID, employeeID) != null || (m_clipBoardEventType == EventType.Timeoff && m_timeoffInsertEnabled) || (m_clipBoardEventType == EventType.Unavailable && m_unavailableInsertEnabled)) {
              pasteToolStripMenuItem.Enabled = m_clipBoardSet;
            }
          } else if (m_selectedTimebars.Count == 1) { // one selected
            TimeEvent te = m_selectedTimebars[0].TimeEvent;
            if (te is ShiftTimeEvent) {
              // For a shift, locking is offered only while its bid status is Draft or None. A
              // shift in any other bid state cannot be locked from here.
              BidStatus m_ShiftBidStatus = (BidStatus)((ShiftTimeEvent)te).BidStatus;
              lockToolStripMenuItem.Enabled = (m_ShiftBidStatus == BidStatus.Draft) || (m_ShiftBidStatus == BidStatus.None);
            } else {
              // Non-shift events: time off and unavailable time follow their insert permissions,
              // and any other primary event can always be locked.
              if (te.EventType == EventType.Timeoff) {
                lockToolStripMenuItem.Enabled = m_timeoffInsertEnabled;
              } else if (te.EventType == EventType.Unavailable) {
                lockToolStripMenuItem.Enabled = m_unavailableInsertEnabled;
              } else if (te is PrimaryTimeEvent) {
                lockToolStripMenuItem.Enabled = true;
              }
            }
            // Recurrence, cut, copy and mass convert apply to primary events only, and tasks are
            // excluded.
            if (te is PrimaryTimeEvent && te.EventType != EventType.Task) {
              PrimaryTimeEvent pte = te as PrimaryTimeEvent;
              if (!pte.IsRecurringExempted) {
                // Adds a blank placeholder item so the Recurring item has a drop-down to open.
                // recurringToolStripMenuItem_DropDownOpening clears it and fills in the real
                // entries.
                recurringToolStripMenuItem.DropDownItems.Add(String.Empty);
                // Time off and unavailable time need their insert permission to be made recurring.
                // Every other primary type is allowed.
                recurringToolStripMenuItem.Enabled = (pte.EventType == EventType.Timeoff) ? m_timeoffInsertEnabled : (pte.EventType == EventType.Unavailable) ? m_unavailableInsertEnabled : true;
              }

              // Cut also requires the timebar to be unlocked. Copy needs only the type's
              // permission.
              if (pte.EventType == EventType.Timeoff) {
                cutToolStripMenuItem.Enabled = m_timeoffInsertEnabled && !m_selectedTimebars[0].Locked;
                copyToolStripMenuItem.Enabled = m_timeoffInsertEnabled;
              } else if (pte.EventType == EventType.Unavailable) {
                cutToolStripMenuItem.Enabled = m_unavailableInsertEnabled && !m_selectedTimebars[0].Locked;
                copyToolStripMenuItem.Enabled = m_unavailableInsertEnabled;
              } else {
                cutToolStripMenuItem.Enabled = !m_selectedTimebars[0].Locked;
                copyToolStripMenuItem.Enabled = true;
              }

              if (m_selectedTimebars[0].TimeEvent.EventType == EventType.Shift) {
                massToolStripMenuItem.Enabled = true;
              }
            }
            // An embedded event is deleted as part of its parent, so the parent's lock decides
            // whether delete is offered.
            if (te is EmbeddedTimeEvent) {
              deleteToolStripMenuItem.Enabled = !m_selectedTimebars[0].ParentTimebar.Locked;
            } else {
              if (te.EventType == EventType.Timeoff) {
                deleteToolStripMenuItem.Enabled = m_timeoffInsertEnabled && !m_selectedTimebars[0].Locked;
              } else if (te.EventType == EventType.Unavailable) {
                deleteToolStripMenuItem.Enabled = m_unavailableInsertEnabled && !m_selectedTimebars[0].Locked;
              } else {
                deleteToolStripMenuItem.Enabled = !m_selectedTimebars[0].Locked;
              }
            }
          } else { // multiple selected
            // With several timebars selected, only delete can be enabled.
            bool lockstate = true;
            if (!m_embeddedsSelected) {
              // Delete is refused if any timebar is locked, or is time off or unavailable time
              // without its insert permission. For example, three unlocked shifts and one locked
              // break leave delete disabled.
              foreach (Timebar i_timebar in m_selectedTimebars) {
                if (i_timebar.Locked || (i_timebar.TimeEvent is TimeOffTimeEvent && !m_timeoffInsertEnabled) || (i_timebar.TimeEvent is UnavailableTimeEvent && !m_unavailableInsertEnabled)) {
                  lockstate = false;
                  break;
                }
              }
            } else {
              // When embedded events are selected, only the first one's parent lock is checked.
              if (m_selectedTimebars[0].ParentTimebar.Locked) {
                lockstate = false;
              }
            }
            deleteToolStripMenuItem.Enabled = lockstate;
          }
          ret = true;
        }
        return ret;
      } catch (System.Exception) {
        return false;
      }
    }

    private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
      // Cancelling the opening keeps a stale or half-updated menu from being shown.
      if (!updateToolStripMenuItems())
        e.Cancel = true;
    }

    private void closeContextMenu() {
      // Close may be requested from a thread other than the UI thread, so the call is marshalled
      // through Invoke when needed.
      if (InvokeRequired) {
        Invoke(new MethodInvoker(delegate {
          contextMenuStrip.Close();
        }));
      } else
        contextMenuStrip.Close();
    }

    #region Cut Copy Paste functionality

    private void cutToolStripMenuItem_Click(object sender, EventArgs e) {
      CutCopyToClipBoard(true);
    }

    private void copyToolStripMenuItem_Click(object sender, EventArgs e) {
      CutCopyToClipBoard(false);
    }

    private void pasteToolStripMenuItem_Click(object sender, EventArgs e) {
      PasteTimebar(true);
    }

    private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
      DeleteSelectedTimebars();
    }

    private void clearClipboardToolStripMenuItem_Click(object sender, EventArgs e) {
      // Clears the clipboard flag and its embedded items, tells listeners that pasting is no
      // longer possible, and resets the selected employee rows.
      m_clipBoardSet = false;
      m_clipBoardEmbeddeds.Clear();
      OnCanPasteStatusChanged(false);
      SelectedRows = new List<Guid>();
    }
    #endregion

    #region Undo Redo Functionality

    private void undoToolStripMenuItem_Click(object sender, EventArgs e) {
      // The selection is cleared before the undo changes the underlying data.
      DeSelectTimebars(true);
      try {
        // An UndoException is swallowed, so a failed undo is not reported to the user.
        UndoManager.PerformUndo(false);
      } catch (UndoException) {
      }
    }

    private void redoToolStripMenuItem_Click(object sender, EventArgs e) {
      DeSelectTimebars(true);
      try {
        // A RedoException is swallowed in the same way as a failed undo.
        UndoManager.PerformRedo();
      } catch (RedoException) {

      }
    }
    #endregion

    #region InsertToolStripMenuItems

    /// <summary>
    /// Each drop-insert item mirrors its type's insert permission every time the submenu opens.
    /// </summary>
    private void dropInsertToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
      fixedShiftToolStripMenuItem.Enabled = m_fixedShiftInsertEnabled;
      variableShiftToolStripMenuItem.Enabled = m_variableShiftInsertEnabled;
      timeoffToolStripMenuItem.Enabled = m_timeoffInsertEnabled;
      unavailableToolStripMenuItem.Enabled = m_unavailableInsertEnabled;
      breakToolStripMenuItem.Enabled = m_breakInsertEnabled;
      jobToolStripMenuItem.Enabled = m_jobInsertEnabled;
    }

    private void fixedShiftToolStripMenuItem_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DropInsert, InsertType.FixedShift);
    }

    private void variableShiftToolStripMenuItem_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DropInsert, InsertType.VariableShift);
    }

    private void unavailableToolStripMenuItem_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DropInsert, InsertType.Unavailable);
    }

    private void timeoffToolStripMenuItem_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DropInsert, InsertType.Timeoff);
    }

    private void breakToolStripMenuItem_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DropInsert, InsertType.Break);
    }

    private void jobToolStripMenuItem_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DropInsert, InsertType.Job);
    }

    /// <summary>
    /// The drag-insert submenu offers only variable shift, time off, unavailable time and job.
    /// </summary>
    private void dragInsertToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
      variableShiftToolStripMenuItem1.Enabled = m_variableShiftInsertEnabled;
      timeoffToolStripMenuItem1.Enabled = m_timeoffInsertEnabled;
      unavailableToolStripMenuItem1.Enabled = m_unavailableInsertEnabled;
      jobToolStripMenuItem1.Enabled = m_jobInsertEnabled;
    }

    private void variableShiftToolStripMenuItem1_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DragInsert, InsertType.VariableShift);
    }

    private void unavailableToolStripMenuItem1_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DragInsert, InsertType.Unavailable);
    }

    private void timeoffToolStripMenuItem1_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DragInsert, InsertType.Timeoff);
    }

    private void jobToolStripMenuItem1_Click(object sender, EventArgs e) {
      OnContextMenuInsertModeSelected(Common.InsertMode.DragInsert, InsertType.Job);
    }

    #endregion

    #region Convert toolstripMenuItems

    private void convertToToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
      // Conversion is offered only when something is selected and onlyUnlockedShiftsSelected
      // approves the selection. Otherwise both targets are disabled.
      if (m_selectedTimebars.Count > 0 && onlyUnlockedShiftsSelected()) {
        unavailableToolStripMenuItem2.Enabled = true;
        timeoffToolStripMenuItem2.Enabled = true;
        timeoffToolStripMenuItem2.DropDown.Enabled = true;
        // The time-off submenu and its item-to-type map are rebuilt on every opening, so entries
        // from an earlier selection do not linger.
        m_convertToTimeoffDropDownItemsDict.Clear();
        timeoffToolStripMenuItem2.DropDown.Items.Clear();

        // Collects each selected employee once.
        List<Guid> employeeIDs = new List<Guid>();
        foreach (Timebar timebar in m_selectedTimebars) {
          if (!employeeIDs.Contains(timebar.TimeEvent.EmployeeID))
            employeeIDs.Add(timebar.TimeEvent.EmployeeID);
        }

        // A time-off type is listed only if every selected employee is linked to it. For example,
        // if a type is linked to employee A but not to employee B, selecting shifts of both hides
        // that type.
        foreach (DataRow row in SchedulingData.Instance.ConfigurationData.tblTimeOffType.Rows) {
          ConfigurationData.tblTimeOffTypeRow timeOffTypeRow = row as ConfigurationData.tblTimeOffTypeRow;
          bool allowedForAll = true;
          foreach (Guid employeeID in employeeIDs) {
            if (SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.FindByEmployeeIDTimeOffTypeID(employeeID, timeOffTypeRow.TimeOffTypeID) == null) {
              allowedForAll = false;
              break;
            }
          }
          if (allowedForAll) {
            ToolStripItem item = timeoffToolStripMenuItem2.DropDown.Items.Add(timeOffTypeRow.DisplayName);
            m_convertToTimeoffDropDownItemsDict.Add(item, timeOffTypeRow.TimeOffTypeID);
          }
        }

        // If no type is allowed for all employees, the time-off target is disabled.
        bool hasTimeOffTypes = m_convertToTimeoffDropDownItemsDict.Count > 0;
        timeoffToolStripMenuItem2.Enabled = hasTimeOffTypes;
        timeoffToolStripMenuItem2.DropDown.Enabled = hasTimeOffTypes;
      } else {
        unavailableToolStripMenuItem2.Enabled = false;
        timeoffToolStripMenuItem2.Enabled = false;
        timeoffToolStripMenuItem2.DropDown.Enabled = false;
      }
    }

    private void unavailableToolStripMenuItem2_Click(object sender, EventArgs e) {
      // The selected events are copied to an array first, so the loop walks a fixed list while
      // rows are deleted and added.
      TimeEvent[] timeEvents = m_selectedTimebars.Select(t => t.TimeEvent).ToArray();
      // All conversions are grouped into one server update, which is sent after the loop.
      ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
      foreach (TimeEvent te in timeEvents) {
        Guid employeeID = te.EmployeeID;
        // Employee, times and notes are read before the old row is deleted, because they are
        // carried over to the new row.
        DateTime start = te.StartDateTime;
        DateTime end = te.EndDateTime;
        string notes = te.Notes;
        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(te.TimeEventID).Delete();

        TimeEventData.tblPrimaryTimeEventRow newRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
        // The replacement gets a fresh ID, the Unavailable type and an unlocked state. Anything
        // else on the old event is not copied.
        newRow.TimeEventID = Guid.NewGuid();
        newRow.EmployeeID = employeeID;
        newRow.StartDateTime = start;
        newRow.EndDateTime = end;
        newRow.EventType = (byte)EventType.Unavailable;
        newRow.Locked = false;
        newRow.Notes = notes;
        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newRow);
      }
      ServerUpdateManager.SendServerUpdate(false);
    }

    private void timeoffToolStripMenuItem2DropDown_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
      TimeEvent[] timeEvents = m_selectedTimebars.Select(t => t.TimeEvent).ToArray();
      ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
      foreach (TimeEvent te in timeEvents) {
        Guid employeeID = te.EmployeeID;
        DateTime start = te.StartDateTime;
        DateTime end = te.EndDateTime;
        string notes = te.Notes;
        // The clicked item is looked up in the map built when the submenu opened, which gives the
        // chosen time-off type.
        Guid timeOffTypeID = m_convertToTimeoffDropDownItemsDict[e.ClickedItem];
        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(te.TimeEventID).Delete();

        TimeEventData.tblPrimaryTimeEventRow newRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
        newRow.TimeEventID = Guid.NewGuid();
        newRow.EmployeeID = employeeID;
        newRow.StartDateTime = start;
        newRow.EndDateTime = end;
        newRow.EventType = (byte)EventType.Timeoff;
        newRow.Locked = false;
        newRow.Notes = notes;
        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newRow);
        // Time off also needs a row in the time-off table linking the new event to its type.
        SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newRow, timeOffTypeID);
      }
      ServerUpdateManager.SendServerUpdate(false);
    }

    private void massConvertToolStripMenuItem_Click(object sender, EventArgs e) {
      int row;
      Guid employeeID;
      string employeeName;
      DateTime date;
      // The target comes from where the user right-clicked: either the topmost timebar there, or,
      // on empty space, the grid row and date under the cursor.
      Timebar timebar = GetTopMostTimebarAtPoint(m_rightClickLocation);
      if (timebar == null) {
        row = getRowFromPoint(m_rightClickLocation);
        // On empty space, the employee comes from the row mapping and the date is the cursor's
        // time with the time of day dropped.
        employeeID = RowEmployeeMappings[row];
        employeeName = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID).FullName;
        date = getDateTimeFromPoint(m_rightClickLocation).Date;
      } else {
        // On a timebar, its primary event gives the employee, name and start date.
        PrimaryTimeEvent pte = timebar.TimeEvent as PrimaryTimeEvent;
        row = EmployeeRowMappings[pte.EmployeeID];
        employeeID = pte.EmployeeID;
        employeeName = pte.EmployeeName;
        date = pte.StartDate;
      }
      MassConvertDialog dialog = new MassConvertDialog(employeeID, employeeName, date);
      // Only the affected row is repainted, and only when the dialog is confirmed with OK.
      if (dialog.ShowDialog() == DialogResult.OK) {
        repaintRowToBackBuffer(row);
      }
    }
    #endregion

    #region Recurring toolstripMenuItems

    private void recurringToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
      // The entries are rebuilt only for a single, non-embedded selection.
      if (m_selectedTimebars.Count == 1 && !m_embeddedsSelected) {
        Guid tEventID = m_selectedTimebars[0].TimeEvent.TimeEventID;
        TimeEventData.tblPrimaryTimeEventRow ptRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(tEventID);
        // Clearing also drops the blank placeholder and any earlier items along with their
        // handlers, so handlers are not attached twice to the same item.
        recurringToolStripMenuItem.DropDownItems.Clear();
        // An event that already has a recurrence ID gets one edit entry. Otherwise daily, weekly
        // and monthly entries are offered, and their click handlers are bound by position.
        if (!ptRow.IsRecurrenceIDNull()) {
          recurringToolStripMenuItem.DropDownItems.Add(Strings.StringEditRecurring);
          recurringToolStripMenuItem.DropDownItems[0].Click += new EventHandler(editRecurring_Click);
        } else {
          recurringToolStripMenuItem.DropDownItems.Add(Strings.StringDailyRecurring);
          recurringToolStripMenuItem.DropDownItems.Add(Strings.StringWeeklyRecurring);
          recurringToolStripMenuItem.DropDownItems.Add(Strings.StringMonthlyRecurring);
          recurringToolStripMenuItem.DropDownItems[0].Click += new EventHandler(dailyRecurring_Click);
          recurringToolStripMenuItem.DropDownItems[1].Click += new EventHandler(weeklyRecurring_Click);
          recurringToolStripMenuItem.DropDownItems[2].Click += new EventHandler(monthlyRecurring_Click);
        }
      }
    }

    private void editRecurring_Click(object sender, EventArgs e) {
      // Editing an existing recurrence passes RecurrenceChoice.Unknown rather than a pattern.
      OnEditRecurrence(m_selectedTimebars[0].TimeEvent.TimeEventID, RecurrenceChoice.Unknown);
    }

    private void dailyRecurring_Click(object sender, EventArgs e) {
      OnEditRecurrence(m_selectedTimebars[0].TimeEvent.TimeEventID, RecurrenceChoice.Daily);
    }

    private void weeklyRecurring_Click(object sender, EventArgs e) {
      OnEditRecurrence(m_selectedTimebars[0].TimeEvent.TimeEventID, RecurrenceChoice.Weekly);
    }

    private void monthlyRecurring_Click(object sender, EventArgs e) {
      OnEditRecurrence(m_selectedTimebars[0].TimeEvent.TimeEventID, RecurrenceChoice.Monthly);
    }

    private void yearlyRecurring_Click(object sender, EventArgs e) {
      OnEditRecurrence(m_selectedTimebars[0].TimeEvent.TimeEventID, RecurrenceChoice.Yearly);
    }
    #endregion

    #region Lock functionality

    private void lockToolStripMenuItem_Click(object sender, EventArgs e) {
      // Toggles the lock of the selected timebars. Whether the item is enabled is decided in
      // updateToolStripMenuItems.
      ToggleSelectedTimebarLock();
    }
    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // The designer's component container is released only on an explicit dispose, before the
      // base control cleans up.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
