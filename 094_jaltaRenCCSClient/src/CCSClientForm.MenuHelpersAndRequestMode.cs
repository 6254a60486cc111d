using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using jaltaRen.CCS.Common;

using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.CCS.Client
{
    /// <summary>
    /// The main form's back-stage and request helpers that its other pieces call and none holds.
    /// </summary>
    public partial class CCSClientForm
    {
        private void newHelper(object sender, EventArgs e)
        {
            using (NewScheduleDialog dialog = new NewScheduleDialog(SchedulingData.Instance.ConfigurationData))
            {
                dialog.ShowDialog(this);
            }
        }

        private void closeHelper(object sender, EventArgs e)
        {
            using (CloseScheduleDialog dialog = new CloseScheduleDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>Closes every loaded schedule.</summary>
        private void closeAllHelper(object sender, EventArgs e)
        {
            SchedulingData.Instance.UnloadAllOtherSchedules(Guid.Empty);
        }

        private void preferencesHelper(object sender, EventArgs e)
        {
            using (UserPreferencesDialog dialog = new UserPreferencesDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        private void exitHelper(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Ends the user's session on the server and leaves the CCS server.</summary>
        private void logOffHelper(object sender, EventArgs e)
        {
            if (Authentication.Instance.IsLoggedIn)
            {
                Authentication.Instance.Logout();
            }
            ServerUpdateManager.DisconnectFromCCSServer();
        }

        /// <summary>The grid's delete: the selected time events, which the timebar view holds selected with it.</summary>
        private void performDeletesFromGrid()
        {
            timebarView.DeleteSelectedTimebars();
        }

        /// <summary>The scheduler's notes on a request, edited in the notes editor; unchanged when the editor is cancelled.</summary>
        private string promptForSchedulerNotes(string supervisorNotes)
        {
            using (NotesEditor editor = new NotesEditor())
            {
                editor.EditedNote = supervisorNotes;
                return editor.ShowDialog(this) == DialogResult.OK ? editor.EditedNote : supervisorNotes;
            }
        }

        /// <summary>
        /// Takes back a request preview: its one undo action (accepted locally, never sent) is
        /// undone locally, and the history starts again; endPreview also leaves previewing.
        /// </summary>
        private void undoRequestPreview(bool endPreview)
        {
            if (m_previewingRequest && UndoManager.MoreToUndo)
            {
                UndoManager.PerformUndo(true);
            }
            UndoManager.Reset();
            if (endPreview)
            {
                m_previewingRequest = false;
            }
            setUndoRedoControlState();
        }

        /// <summary>The forecast page of the DalvoRia site (020 Forecasting.aspx: the page that loads the forecasting client).</summary>
        private const string ForecastingAddress = "/ZENVAFENWeb/Forecasting.aspx";

        private Panel m_forecastingUI;

        /// <summary>The forecast view over the scheduling view: a link to the forecast page on the server.</summary>
        private Panel forecastingUI
        {
            get
            {
                if (m_forecastingUI == null)
                {
                    m_forecastingUI = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
                    LinkLabel link = new LinkLabel { Dock = DockStyle.Top, Height = 24, Text = GetForecastURI() };
                    link.LinkClicked += (sender, e) => System.Diagnostics.Process.Start(GetForecastURI());
                    m_forecastingUI.Controls.Add(link);
                    splitContainer1.Parent.Controls.Add(m_forecastingUI);
                    m_forecastingUI.SendToBack();
                }
                return m_forecastingUI;
            }
        }

        /// <summary>Sorts the main grid again by its sorted columns (after the timebar view changed the rows under it).</summary>
        private void ReSortMainGridView()
        {
            List<GridColumnSortInfo> sorting = new List<GridColumnSortInfo>();
            for (int i = 0; i < mainDetailsView.SortInfo.Count; i++)
                sorting.Add(mainDetailsView.SortInfo[i]);
            if (sorting.Count == 0)
                return;
            mainDetailsView.SortInfo.ClearSorting();
            foreach (GridColumnSortInfo sort in sorting)
                mainDetailsView.SortInfo.Add(sort);
        }

        /// <summary>Loads the schedules the user picks among those not loaded, then names them in the recent list.</summary>
        private void loadHelper(object sender, EventArgs e)
        {
            List<ConfigurationData.tblScheduleRow> schedules = new List<ConfigurationData.tblScheduleRow>();
            foreach (ConfigurationData.tblScheduleRow row in SchedulingData.Instance.ConfigurationData.tblSchedule)
                if (row.RowState != DataRowState.Deleted && SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(row.ScheduleID) == null)
                    schedules.Add(row);

            using (Form picker = new Form { Text = Strings.WordScheduleCapitalized, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 300), MinimizeBox = false, MaximizeBox = false })
            {
                CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (ConfigurationData.tblScheduleRow row in schedules)
                    list.Items.Add(row.DisplayName);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                picker.Controls.Add(list);
                picker.Controls.Add(ok);
                picker.AcceptButton = ok;
                if (picker.ShowDialog(this) != DialogResult.OK || list.CheckedIndices.Count == 0)
                    return;
                List<Guid> picked = new List<Guid>();
                foreach (int index in list.CheckedIndices)
                    picked.Add(schedules[index].ScheduleID);
                SchedulingData.Instance.LoadSchedules(picked.ToArray());
                foreach (int index in list.CheckedIndices)
                    SchedulingData.Instance.RecentSchedules.Insert(0, schedules[index]);
            }
        }

        /// <summary>Loads the recent schedule of the clicked button.</summary>
        private void handleRecentScheduleToolStripButtonClick(object sender, EventArgs e)
        {
            int index = m_recentSchedulesButtons.IndexOf(sender as ToolStripButton);
            if (index >= 0 && index < SchedulingData.Instance.RecentSchedules.Count)
                SchedulingData.Instance.LoadSchedules(new Guid[] { SchedulingData.Instance.RecentSchedules[index].ScheduleID });
        }

        /// <summary>
        /// Activates the loaded schedule, or deactivates it when it is active, through the server
        /// (ActivateDeactivateSchedule): activation asks whether its shifts override the other
        /// schedules' conflicting ones; deactivation asks first.
        /// </summary>
        private void activateHelper(object sender, EventArgs e)
        {
            if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count == 0)
                return;
            Guid scheduleID = SchedulingData.Instance.TimeEventData.tblLoadedSchedule[0].ScheduleID;
            ConfigurationData.tblScheduleRow schedule = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            if (schedule.IsActive)
            {
                if (MessageBox.Show(Strings.WarningDeActivateScheduleUnload, Strings.CaptionDeActivateSchedule, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.ActivateDeactivateSchedule);
                ServerUpdateManager.SendDeactivateScheduleUpdate(scheduleID);
            }
            else
            {
                DialogResult overrideOthers = MessageBox.Show(Strings.WarningActivateScheduleConflicts, Strings.CaptionCCS, MessageBoxButtons.YesNoCancel);
                if (overrideOthers == DialogResult.Cancel)
                    return;
                ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.ActivateDeactivateSchedule);
                ServerUpdateManager.SendActivateScheduleUpdate(scheduleID, overrideOthers == DialogResult.Yes);
            }
        }

        /// <summary>The time-off request the requests tab has chosen; the request buttons act on it.</summary>
        private TimeoftelviLor m_selectedRequest;

        /// <summary>Into request mode: the requests over the timebars, which stay locked while requests are reviewed.</summary>
        private void requestModeToolStripButton_Click(object sender, EventArgs e)
        {
            if (requestModeToolStripButton.CheckState != CheckState.Checked)
            {
                if (m_previewingRequest)
                    undoRequestPreview(true);
                switchFromRequestMode();
                return;
            }
            detailsView.Visible = false;
            employeeRequestsTabcontrol.Visible = true;
            previewToolStripButton.Enabled = approveToolStripButton.Enabled = denyToolStripButton.Enabled = m_selectedRequest != null;
            timebarView.LockTimebars();
        }

        private void previewToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_selectedRequest == null)
                return;
            undoRequestPreview(false);
            m_previewingRequest = GrantTimeoffAlterTimeEvents(m_selectedRequest, true);
        }

        private void approveToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_selectedRequest == null)
                return;
            undoRequestPreview(true);
            GrantTimeoffAlterTimeEvents(m_selectedRequest, false);
        }

        private void denyToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_selectedRequest == null)
                return;
            undoRequestPreview(true);
            m_selectedRequest.SupervisorNotes = promptForSchedulerNotes(m_selectedRequest.SupervisorNotes);
            m_selectedRequest.RequestState = RequestState.Denied;
        }

        /// <summary>
        /// After a time-off split a shift in two (either part may be gone), each break and job of
        /// the old shift goes back on the part that holds it whole; those the time-off covers go.
        /// </summary>
        private void GrantTimeoffAdjustEmbeddeds(TimeEventData.tblShiftTimeEventRow before, TimeEventData.tblShiftTimeEventRow after,
            TimeEventData.tblEmbeddedTimeEventRow[] embeddedRows, DateTime originalStart)
        {
            foreach (TimeEventData.tblEmbeddedTimeEventRow row in embeddedRows)
            {
                DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                if (!row.HasVersion(version))
                    continue;
                DateTime start = originalStart + (TimeSpan)row["StartDelta", version];
                TimeSpan duration = (TimeSpan)row["Duration", version];
                foreach (TimeEventData.tblShiftTimeEventRow shift in new[] { before, after })
                {
                    if (shift == null)
                        continue;
                    TimeEventData.tblPrimaryTimeEventRow primary = shift.tblPrimaryTimeEventRow;
                    if (start >= primary.StartDateTime && start + duration <= primary.EndDateTime)
                    {
                        SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.AddtblEmbeddedTimeEventRow(Guid.NewGuid(), shift,
                            start - primary.StartDateTime, duration, (byte)row["EventType", version], (Guid)row["EventTypeID", version], row["Notes", version] as string);
                        break;
                    }
                }
            }
        }
    }
}
