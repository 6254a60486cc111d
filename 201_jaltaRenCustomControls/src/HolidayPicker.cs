/*
 * Picker that shows the holidays from LookUpManager in a checkbox grid and reports the user's
 * choice to its host through CellUserControl events. Callers pre-check holidays by name or ID, and
 * GetSelectedHolidays reads back what is checked. OK raises the added event. Cancel, or moving the
 * pointer off the panel, hides the control and raises the leave event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;

namespace jaltaRen.CustomControls
{
    public partial class HolidayPicker : CellUserControl
    {
        /// <summary>
        /// Holds every holiday passed to SetSelectedRecord so that OK can restore them when nothing
        /// is left checked. Code here only adds to this list.
        /// </summary>
        private List<Holiday> m_preSelectedHolidays;

        public HolidayPicker()
        {
            InitializeComponent();

            m_preSelectedHolidays = new List<Holiday>();
        }

        #region Events

        /// <summary>
        /// Sets up the Name, MonthName, Day and Type columns, with Type shown under the header
        /// "Region". It then binds the shared holiday collection and attaches the
        /// check-all/uncheck-all context menu.
        /// </summary>
        private void HolidayPicker_Load(object sender, EventArgs e)
        {
            HolidayCollection holidays = LookUpManager.Holidays;

            gridHoliday.setColumnDescriptor("Name", "Name", Properties.Resources.Name, "", 90);
            gridHoliday.setColumnDescriptor("MonthName", "MonthName", Properties.Resources.Month, "", 70);
            gridHoliday.setColumnDescriptor(Holiday.Properties.Day.FieldName, Holiday.Properties.Day.Name, Properties.Resources.Day, "", 50);
            gridHoliday.setColumnDescriptor("Type", "Type", "Region", "", 70);

            gridHoliday.Grid.AutoPopulateRelations = false;
            gridHoliday.ColumnAutoSize = true;
            gridHoliday.Grid.DataSource = holidays;
            gridHoliday.Grid.ContextMenuStrip = gridContextMenu;
            gridHoliday.ShowContextMenu = true;
        }

        #endregion

        public void SetDefaults()
        {
            gridHoliday.UncheckAll();
        }

        public void AllowMultiSelect(bool allowMultiSelect)
        {
            if (allowMultiSelect)
            {
                gridHoliday.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.MultiExtended;
            }
            else
            {
                gridHoliday.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.One;
            }
        }

        /// <summary>
        /// Builds a new list on each call from the grid's checked rows. An empty list means nothing
        /// is checked.
        /// </summary>
        public List<Holiday> GetSelectedHolidays()
        {
            List<Holiday> holidays = new List<Holiday>();

            foreach (object item in gridHoliday.GetAllCheckedItems())
            {
                holidays.Add(item as Holiday);
            }

            return holidays;
        }

        /// <summary>
        /// Looks the holiday up by name, pre-checks it in the grid and remembers it for the OK
        /// fallback. Repeated calls keep adding to the remembered list.
        /// </summary>
        public void SetSelectedRecord(string holidayName)
        {
            Holiday holiday = LookUpManager.Holidays.Find(holidayName);
            gridHoliday.SetPreCheckedRecords(holiday);
            m_preSelectedHolidays.Add(holiday);
        }

        /// <summary>
        /// Works like the name overload but matches on ID.
        /// </summary>
        public void SetSelectedRecord(Guid holidayGuid)
        {
            Predicate<Holiday> predicate = delegate(Holiday x) { return x.ID == holidayGuid; };
            Holiday holiday = LookUpManager.Holidays.Find(predicate);
            gridHoliday.SetPreCheckedRecords(holiday);
            m_preSelectedHolidays.Add(holiday);
        }

        public string GetHolidayName(Holiday h)
        {
            return h.Name;
        }

        /// <summary>
        /// MouseLeave also fires when the pointer moves onto a child control such as the grid. The
        /// control therefore hides only when the pointer's screen position is outside the panel's
        /// bounds.
        /// </summary>
        private void pnlHoliday_MouseLeave(object sender, EventArgs e)
        {
            Point p = Control.MousePosition;
            Rectangle r = new Rectangle(pnlHoliday.PointToScreen(Point.Empty), pnlHoliday.Size);

            if (!r.Contains(p))
            {
                this.Visible = false;
                FireLeaveUserControlEvent(sender, e);
            }
        }

        private void btnHolidayOK_Click(object sender, EventArgs e)
        {
            // If the user unchecked everything, the holidays set through SetSelectedRecord are
            // checked again before the added event. The host then reads back the original
            // selection, not an empty one.
            if (GetSelectedHolidays().Count == 0)
            {
                gridHoliday.SetPreCheckedRecords(m_preSelectedHolidays.ToArray());
            }

            FireAddedEvent(sender, e);
        }

        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.gridHoliday.CheckAll();
        }

        private void uncheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.gridHoliday.UncheckAll();
        }

        private void btnHolidayCancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            FireLeaveUserControlEvent(sender, e);
        }
    }
}
