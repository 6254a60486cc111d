using System;
using System.Windows.Forms;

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
    }
}
