/*
 * Renders and sorts Xceed grid cells that hold time event IDs, showing a name looked up in the
 * scheduling data instead of the raw Guid. A shift event shows its shift type name and an embedded
 * event shows its break or job type name; otherwise the localized Unscheduled text is shown.
 * Painting and comparison both go through LookupValue, so rows sort by the text the user sees.
 */
using System;
using System.Collections;
using System.Drawing;
using Xceed.Grid;

using jaltaRen.CCS.Data;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
    internal class ScheduledEventLookupViewer : ICellViewer, IComparer
    {
        #region ICellViewer Members

        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return -1;
        }

        public int GetFittedWidth(Cell cell)
        {
            return -1;
        }

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            // A database null is read as Guid.Empty before the lookup; any other value that is not
            // a Guid fails the cast.
            var timeEventID = DBNull.Value.Equals(cell.Value) ? Guid.Empty : (Guid)cell.Value;
            string value = LookupValue(timeEventID);

            // GenericDefault is a shared instance, so it is copied before its alignment is changed
            // here, leaving it unchanged for every other user of it.
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            // Near is the fallback for any alignment not matched below.
            format.Alignment = StringAlignment.Near;
            switch (cell.HorizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    format.Alignment = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Left:
                    format.Alignment = StringAlignment.Near;
                    break;
                case HorizontalAlignment.Right:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            // Text is drawn in the cell's normal-state fore colour, laid out within the client
            // rectangle; the brush is disposed after drawing.
            using (Brush brush = new SolidBrush(cell.GetDisplayVisualStyle(Xceed.Grid.VisualGridElementState.Normal).ForeColor))
                e.Graphics.DrawString(value, cell.Font, brush, e.ClientRectangle, format);
            format.Dispose();
            return true;
        }

        #endregion ICellViewer Members

        #region IComparer Members

        /// <summary>
        /// As in painting, a database null is treated as the empty Guid while sorting.
        /// </summary>
        public int Compare(object x, object y)
        {
            string valueX = LookupValue(DBNull.Value.Equals(x) ? Guid.Empty : (Guid)x);
            string valueY = LookupValue(DBNull.Value.Equals(y) ? Guid.Empty : (Guid)y);
            // Comparer.Default orders the display strings, so sorting follows the looked-up names
            // and not the Guids.
            return Comparer.Default.Compare(valueX, valueY);
        }

        #endregion IComparer Members

        public string LookupValue(Guid timeEventID)
        {
            // Starts from the Unscheduled text, which is returned unchanged when no shift or
            // embedded event matches, or when an embedded event is neither a break nor a job.
            string value = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Unscheduled;
            TimeEventData.tblShiftTimeEventRow shiftEvent =
                            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(timeEventID);
            if (shiftEvent != null)
            {
                // Shift events are checked first, and the shift type row is found by the event's
                // ShiftTypeID.
                value = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftEvent.ShiftTypeID).DisplayName;
            }
            else
            {
                TimeEventData.tblEmbeddedTimeEventRow embeddedEvent =
                    SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(timeEventID);
                if (embeddedEvent != null)
                {
                    // For an embedded event, EventTypeID is a break type key or a job type key,
                    // depending on EventType.
                    if(embeddedEvent.EventType == (int)jaltaRen.CCS.Common.EventType.Break)
                    {
                        value = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(embeddedEvent.EventTypeID).DisplayName;
                    }
                    else if (embeddedEvent.EventType == (int)jaltaRen.CCS.Common.EventType.Job)
                    {
                        value = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(embeddedEvent.EventTypeID).DisplayName;
                    }
                }
            }
            return value;
        }
    }
}
