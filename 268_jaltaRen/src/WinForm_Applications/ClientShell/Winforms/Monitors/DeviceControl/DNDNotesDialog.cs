using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Asks for the notes that go with a do-not-disturb request; the set-DND commands send them
    /// when the user confirms with OK.
    /// </summary>
    public class DNDNotesDialog : Form
    {
        #region Designer Members
        private IContainer components;
        private Label lblNotes;
        private TextBox txtNotes;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        public DNDNotesDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The notes as typed.
        /// </summary>
        public string DNDNotes
        {
            get { return txtNotes.Text; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblNotes = new Label();
            this.txtNotes = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new Point(12, 9);
            this.lblNotes.Text = "DND notes:";
            this.txtNotes.Location = new Point(12, 27);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new Size(260, 60);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(116, 96);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 96);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 131);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Do Not Disturb";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
