using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Client.TimebarView
{
    /// <summary>
    /// The container's hit testing, selection and insert-timebar helpers that its other pieces call:
    /// rows are CellHeight high from RowOffset, embedded timebars lie relative to their shift's
    /// timebar, the insert timebar in the container's own coordinates.
    /// </summary>
    public partial class TimebarContainer
    {
        private int m_drawingSuspended;

        private int getRowFromOffset(int y)
        {
            return (int)System.Math.Floor(y / CellHeight) + RowOffset;
        }

        private int getRowFromPoint(Point location)
        {
            return getRowFromOffset(location.Y);
        }

        private DateTime getDateTimeFromPoint(Point location)
        {
            return getDateTimeFromXOffset(location.X);
        }

        /// <summary>The employee shown on the row at y; Guid.Empty off the employee rows.</summary>
        private Guid getEmployeeIDFromVertical(int y)
        {
            Guid employeeID;
            return m_rowEmployeeMappings != null && m_rowEmployeeMappings.TryGetValue(getRowFromOffset(y), out employeeID) ? employeeID : Guid.Empty;
        }

        /// <summary>
        /// True when y lies on a row that shows an employee; a supervisor's heading row counts only
        /// when allowSupervisorRows.
        /// </summary>
        private bool isOnEmployeeRow(int y, bool allowSupervisorRows)
        {
            if (y < 0 || y >= Height)
                return false;
            int row = getRowFromOffset(y);
            if (!allowSupervisorRows && Array.IndexOf(m_supervisorRowIndexes, row) >= 0)
                return false;
            return m_rowEmployeeMappings != null && m_rowEmployeeMappings.ContainsKey(row);
        }

        /// <summary>Whether the displayed timebar types show this event type; breaks and jobs only on shown shifts.</summary>
        private bool canShowEventType(EventType eventType)
        {
            switch (eventType)
            {
                case EventType.Shift:
                    return (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Shifts) != 0;
                case EventType.Break:
                    return (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Shifts) != 0 && (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Breaks) != 0;
                case EventType.Job:
                    return (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Shifts) != 0 && (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Jobs) != 0;
                case EventType.Timeoff:
                    return (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Timeoffs) != 0;
                case EventType.Unavailable:
                    return (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Unavailables) != 0;
                case EventType.Shadow:
                    return (m_displayedTimebarTypes & DisplayedTimebarTypesFlag.Shadows) != 0;
                default:
                    return true;
            }
        }

        /// <summary>The visible timebar of the employee's time event (an embedded one inside its shift's), or null.</summary>
        internal Timebar GetTimebar(Guid employeeID, Guid timeEventID)
        {
            Timebar timebar;
            if (m_visibleTimebarsByTimeEventID.TryGetValue(timeEventID, out timebar))
                return timebar;
            foreach (Timebar primary in m_visibleTimebarsList)
            {
                if (primary.TimeEvent == null || (primary.TimeEvent as PrimaryTimeEvent)?.EmployeeID != employeeID)
                    continue;
                foreach (Timebar embedded in primary.EmbeddedTimebarList)
                    if (embedded.TimeEvent != null && embedded.TimeEvent.TimeEventID == timeEventID)
                        return embedded;
            }
            return null;
        }

        /// <summary>The shown timebar under the point: an embedded timebar over its shift, the later of two overlapping primaries.</summary>
        private Timebar GetTopMostTimebarAtPoint(Point location)
        {
            Timebar found = null;
            foreach (Timebar primary in m_visibleTimebarsList)
            {
                if (!primary.IsVisible || !primary.ClientRectangle.Contains(location))
                    continue;
                found = primary;
                foreach (Timebar embedded in primary.EmbeddedTimebarList)
                {
                    Rectangle rect = embedded.ClientRectangle;
                    rect.Offset(primary.ClientRectangle.Location);
                    if (embedded.IsVisible && rect.Contains(location))
                        found = embedded;
                }
            }
            return found;
        }

        private void selectTimebar(Timebar timebar)
        {
            selectTimebar(timebar, false, false);
        }

        /// <summary>
        /// Selects the timebar, alone or (multiSelect) with the others of its kind: embedded
        /// timebars are selected only with embeddeds of the same shift, primaries with primaries.
        /// suppressEvent: the selection was set from outside, so TimebarSelectionChanged is not raised.
        /// </summary>
        private void selectTimebar(Timebar timebar, bool suppressEvent, bool multiSelect)
        {
            bool embedded = timebar.ParentTimebar != null;
            if (!multiSelect || (m_selectedTimebars.Count > 0 &&
                (m_embeddedsSelected != embedded || (embedded && m_selectedTimebars[0].ParentTimebar != timebar.ParentTimebar))))
                DeSelectTimebars(true, true);
            m_embeddedsSelected = embedded;
            timebar.Selected = true;
            if (!m_selectedTimebars.Contains(timebar))
                m_selectedTimebars.Add(timebar);
            repaintRowToBackBuffer(getRowFromOffset(embedded ? timebar.ParentTimebar.ClientRectangle.Y : timebar.ClientRectangle.Y));
            OnSelectedTimebarLockChanged(embedded ? timebar.ParentTimebar.Locked : timebar.Locked);
            if (!suppressEvent)
                OnTimebarSelectionChanged();
        }

        private bool lockedTimebarsSelected()
        {
            foreach (Timebar timebar in m_selectedTimebars)
                if (timebar.Locked || (timebar.ParentTimebar != null && timebar.ParentTimebar.Locked))
                    return true;
            return false;
        }

        private bool onlyUnlockedShiftsSelected()
        {
            foreach (Timebar timebar in m_selectedTimebars)
                if (timebar.Locked || timebar.TimeEvent == null || timebar.TimeEvent.EventType != EventType.Shift)
                    return false;
            return true;
        }

        /// <summary>A primary timebar may be drawn over another one that the insert then trims: not over a locked or an embedded one.</summary>
        private bool isValidInsertOverlap(Timebar timebar)
        {
            return timebar.ParentTimebar == null && !timebar.Locked;
        }

        private bool handlePrimaryTimebarOverlap(Rectangle clientRect)
        {
            return handlePrimaryTimebarOverlap(null, clientRect);
        }

        /// <summary>
        /// Whether a primary insert timebar may stand at clientRect: on an employee row, and over no
        /// locked timebar of that row (the insert trims the others, adjustOverlappedTimebarsOnPrimaryInsert).
        /// </summary>
        private bool handlePrimaryTimebarOverlap(Timebar insertTimebar, Rectangle clientRect)
        {
            if (clientRect.Width <= 0 || !isOnEmployeeRow(clientRect.Y, false))
                return false;
            SortedList<DateTime, Timebar> rowTimebars;
            if (!m_timebarsByEmployeeRowSortedByDateTime.TryGetValue(getRowFromOffset(clientRect.Y), out rowTimebars))
                return true;
            foreach (Timebar timebar in rowTimebars.Values)
            {
                if (timebar != insertTimebar && timebar.IsVisible && timebar.ClientRectangle.Left < clientRect.Right &&
                    clientRect.Left < timebar.ClientRectangle.Right && !isValidInsertOverlap(timebar))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the unlocked shift timebar that the break or job at clientRect falls in, makes it
        /// the insert's parent, and keeps clientRect within the shift; false when there is none.
        /// </summary>
        private bool insertEmbeddedSetParentTimebar(ref Rectangle clientRect)
        {
            Timebar shift = GetTopMostTimebarAtPoint(new Point(clientRect.X, clientRect.Y + clientRect.Height / 2));
            if (shift != null && shift.ParentTimebar != null)
                shift = shift.ParentTimebar;
            if (shift == null || shift.Locked || !(shift.TimeEvent is ShiftTimeEvent))
            {
                m_insertParentTimebar = null;
                return false;
            }
            Rectangle shiftRect = shift.ClientRectangle;
            clientRect.Y = shiftRect.Y;
            clientRect.Height = shiftRect.Height;
            if (clientRect.Right > shiftRect.Right)
                clientRect.Width = shiftRect.Right - clientRect.X;
            if (clientRect.Width <= 0)
                return false;
            m_insertParentTimebar = shift;
            return true;
        }

        private void CreateInsertTimebar(Point location)
        {
            CreateInsertTimebar(new Rectangle(location, new Size(
                Convert.ToInt32(m_insertEventTypeDuration.TotalMinutes / MinutesPerCell * CellWidth), Convert.ToInt32(CellHeight))));
        }

        /// <summary>The preview timebar of the event type being inserted, at clientRect; it stays until DeleteInsertTimebar.</summary>
        private void CreateInsertTimebar(Rectangle clientRect)
        {
            DeleteInsertTimebar();
            m_insertTimebar = new Timebar(m_insertEventType, m_insertEventTypeID, clientRect, Font, this, true);
            OnTimebarInserted(m_insertTimebar);
        }

        /// <summary>Removes the preview timebar, if any, and repaints its row.</summary>
        internal void DeleteInsertTimebar()
        {
            if (m_insertTimebar == null)
                return;
            Timebar insertTimebar = m_insertTimebar;
            m_insertTimebar = null;
            repaintRowToBackBuffer(getRowFromOffset(insertTimebar.ClientRectangle.Y));
            OnTimebarRemoved(insertTimebar);
        }

        /// <summary>The insert timebar's type name and times as the tool tip at the cursor.</summary>
        private void insertTimebarSetTooltip()
        {
            TimeEventValues values = getTimeEventValuesFromRectangle(m_insertTimebar.ClientRectangle);
            string format = m_use12HourFormat ? "h:mm tt" : "HH:mm";
            m_toolTip.Show(string.Format("{0}{1}{2} - {3}", m_insertTimebar.Text, Environment.NewLine,
                values.Start.ToString(format), values.End.ToString(format)), this, PointToClient(Cursor.Position), 5000);
        }

        /// <summary>In drag-insert mode, the cursor shows where an insert may begin.</summary>
        private void MouseMoveDragInsert(Point snappedLocation)
        {
            bool embedded = m_insertEventType == EventType.Break || m_insertEventType == EventType.Job;
            Rectangle probe = new Rectangle(snappedLocation, new Size(System.Math.Max(1, GetSnapToGridPixels()), Convert.ToInt32(CellHeight)));
            Cursor = (embedded ? insertEmbeddedSetParentTimebar(ref probe) : handlePrimaryTimebarOverlap(probe)) ? Cursors.Cross : Cursors.No;
            m_prevSnappedLocation = snappedLocation;
        }

        /// <summary>
        /// Moves or resizes the selected timebars by the snapped distance from the left click: a
        /// move takes the rows along (primaries) and the embeddeds with their shift; a resize keeps
        /// at least one snap interval.
        /// </summary>
        private void MouseMoveTimebarResizeOrMove(Point snappedLocation)
        {
            if (snappedLocation == m_prevSnappedLocation)
                return;
            int dx = snappedLocation.X - m_leftClickLocation.X;
            int dy = m_embeddedsSelected ? 0 : snappedLocation.Y - snapToLocation(m_leftClickLocation).Y;
            int minWidth = System.Math.Max(1, GetSnapToGridPixels());
            List<int> dirtyRows = new List<int>();
            foreach (Timebar timebar in m_selectedTimebars)
            {
                Rectangle prev = timebar.PrevClientRectangle;
                Rectangle rect = prev;
                switch (m_currentAction)
                {
                    case TimebarContainerAction.DragMoving:
                        rect.Offset(dx, dy);
                        break;
                    case TimebarContainerAction.LeftSideResize:
                        rect.X = System.Math.Min(prev.X + dx, prev.Right - minWidth);
                        rect.Width = prev.Right - rect.X;
                        break;
                    case TimebarContainerAction.RightSideResize:
                        rect.Width = System.Math.Max(minWidth, prev.Width + dx);
                        break;
                    default:
                        return;
                }
                int oldRow = getRowFromOffset((m_embeddedsSelected ? timebar.ParentTimebar.ClientRectangle : timebar.ClientRectangle).Y);
                timebar.ClientRectangle = rect;
                if (!m_embeddedsSelected && m_currentAction == TimebarContainerAction.DragMoving)
                    foreach (Timebar embedded in timebar.EmbeddedTimebarList)
                        embedded.ClientRectangle = embedded.PrevClientRectangle;
                int newRow = getRowFromOffset((m_embeddedsSelected ? timebar.ParentTimebar.ClientRectangle : timebar.ClientRectangle).Y);
                if (!dirtyRows.Contains(oldRow))
                    dirtyRows.Add(oldRow);
                if (!dirtyRows.Contains(newRow))
                    dirtyRows.Add(newRow);
            }
            foreach (int row in dirtyRows)
                repaintRowToBackBuffer(row);
            m_prevSnappedLocation = snappedLocation;
        }

        /// <summary>Over a selected, unlocked timebar: SizeWE near an edge (resize), SizeAll inside (move); else the default cursor.</summary>
        private void SetCursor(Point location)
        {
            Cursor cursor = Cursors.Default;
            Timebar timebar = GetTopMostTimebarAtPoint(location);
            if (timebar != null && timebar.Selected && !lockedTimebarsSelected())
            {
                Rectangle rect = timebar.ClientRectangle;
                if (timebar.ParentTimebar != null)
                    rect.Offset(timebar.ParentTimebar.ClientRectangle.Location);
                int edge = System.Math.Max(3, System.Math.Min(6, rect.Width / 4));
                cursor = location.X - rect.Left <= edge || rect.Right - location.X <= edge ? Cursors.SizeWE : Cursors.SizeAll;
            }
            if (Cursor != cursor)
                Cursor = cursor;
        }

        /// <summary>While a modal dialog is open: layout waits, and ResumeDrawing repaints the whole container.</summary>
        internal void SuspendDrawing()
        {
            m_drawingSuspended++;
            SuspendLayout();
        }

        internal void ResumeDrawing()
        {
            if (m_drawingSuspended > 0)
                m_drawingSuspended--;
            ResumeLayout();
            if (m_drawingSuspended == 0)
                repaintEntireControlToBackBuffer();
        }
    }
}
