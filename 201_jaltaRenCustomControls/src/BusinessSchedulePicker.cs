/*
 * Shows the business schedules from LookUpManager in a checkbox grid and reports the choice to its
 * host through the events of CellUserControl. SetSelectedRecord pre-checks one schedule and
 * remembers it. OK raises Added, first restoring that remembered check if the user left none
 * checked. Leaving the panel with the mouse, or pressing Close, hides the control and raises
 * LeaveUserControl.
 */
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    public partial class BusinessSchedulePicker : CellUserControl
    {
        /// <summary>
        /// Holds the schedule last given to SetSelectedRecord, so OK can put it back when nothing
        /// is checked; empty until then.
        /// </summary>
        List<BusinessSchedule> m_preSelectedSchedules;
        public BusinessSchedulePicker()
        {
            InitializeComponent();
            m_preSelectedSchedules = new List<BusinessSchedule>();
        }

        private void BusinessSchedulePicker_Load(object sender, EventArgs e)
        {
            BusinessScheduleCollection schedules = LookUpManager.Schedules;
            gridBusinessSchedule.setColumnDescriptor("Name", "Name", jaltaRen.CustomControls.Properties.Resources.Name, "", 120);
            gridBusinessSchedule.Grid.AutoPopulateRelations = false;
            gridBusinessSchedule.ColumnAutoSize = true;
            // The grid is bound on Load, so the schedules are read from the lookup only once the
            // control loads.
            gridBusinessSchedule.Grid.DataSource = schedules;
            this.gridBusinessSchedule.Grid.ContextMenuStrip = gridContextMenu;
            gridBusinessSchedule.ShowContextMenu = true;
        }

        public void SetDefaults()
        {
            gridBusinessSchedule.UncheckAll();
        }

        public void AllowMultiSelect(bool allowMultiSelect)
        {
            if (allowMultiSelect)
                gridBusinessSchedule.Grid.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            else
                gridBusinessSchedule.Grid.TableOptions.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.One;
        }

        public List<BusinessSchedule> GetSelectedBusinessSchedules()
        {
            List<BusinessSchedule> selectedBusinessSchedules = new List<BusinessSchedule>();

            // Checked items come back as objects; the as cast below gives null for any item that
            // is not a BusinessSchedule.
            object[] lstCheckedItems = gridBusinessSchedule.GetAllCheckedItems().ToArray();

            for (int i = 0; i < lstCheckedItems.Length; i++)
                selectedBusinessSchedules.Add(lstCheckedItems[i] as BusinessSchedule);

            return selectedBusinessSchedules;
        }

        public void SetSelectedRecord(string BusinessScheduleName)
        {          
            BusinessSchedule p = LookUpManager.Schedules.Find(BusinessScheduleName);
            gridBusinessSchedule.SetPreCheckedRecords(new object[] { p });
            // Clearing first keeps only the latest schedule as the remembered one.
            m_preSelectedSchedules.Clear();
            m_preSelectedSchedules.Add(p);
        }
        public string GetBusinessScheduleName(BusinessSchedule h)
        {
            return h.Name;
        }

        private void pnlBusinessSchedule_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the pointer moves onto a child control such as the grid,
            // so the control hides only when the screen position is truly outside the panel.
            Point pt = Control.MousePosition;
            Rectangle rect = new Rectangle(this.pnlBusinessSchedule.PointToScreen(Point.Empty), this.pnlBusinessSchedule.Size);

            if (!rect.Contains(pt))
            {
                this.Visible = false;

                FireLeaveUserControlEvent(sender, e);
            }
        }

        private void btnBusinessScheduleOK_Click(object sender, EventArgs e)
        {
            // With nothing checked, the remembered schedule is re-checked before Added is raised,
            // so a handler reading the selection gets it back; if none was remembered, the
            // selection stays empty.
            if (GetSelectedBusinessSchedules().Count == 0)
            {
                gridBusinessSchedule.SetPreCheckedRecords(m_preSelectedSchedules.ToArray());
            }

            FireAddedEvent(sender, e);
        }

        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gridBusinessSchedule.CheckAll();
        }

        private void uncheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gridBusinessSchedule.UncheckAll();
        }

        private void btnBusinessScheduleClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;

            FireLeaveUserControlEvent(sender, e);
        }
    }
}
