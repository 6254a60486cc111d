using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Edits a time event's notes in a multi-line box: EditedNote in, the edited text out when the
    /// dialog closes with OK.
    /// </summary>
    public class NotesEditor : Form
    {
        private readonly TextBox m_notes;

        public NotesEditor()
        {
            Text = "Notes";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 220);

            m_notes = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, 6) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 6) };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            CancelButton = cancel;

            Controls.Add(m_notes);
            Controls.Add(buttons);
        }

        public string EditedNote
        {
            get { return m_notes.Text; }
            set { m_notes.Text = value; }
        }
    }
}
