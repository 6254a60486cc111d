using System;
using System.Windows.Forms;

namespace DeviceMonitor
{
	/// <summary>
	/// Written from its caller (Action.AddCallNotes): the notes to add to the current call, one a line.
	/// </summary>
	public class CallNotesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelCallNotes;
		private System.Windows.Forms.TextBox textboxCallNotes;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public string[] CallNotes
		{
			get { return this.textboxCallNotes.Lines; }
		}

		public CallNotesForm(string title)
		{
			this.labelCallNotes = new System.Windows.Forms.Label();
			this.textboxCallNotes = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.labelCallNotes.AutoSize = true;
			this.labelCallNotes.Location = new System.Drawing.Point(12, 9);
			this.labelCallNotes.Name = "labelCallNotes";
			this.labelCallNotes.Text = "Enter the call notes, one a line";
			this.textboxCallNotes.AcceptsReturn = true;
			this.textboxCallNotes.Location = new System.Drawing.Point(12, 27);
			this.textboxCallNotes.Multiline = true;
			this.textboxCallNotes.Name = "textboxCallNotes";
			this.textboxCallNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textboxCallNotes.Size = new System.Drawing.Size(263, 98);
			this.textboxCallNotes.TabIndex = 0;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(119, 131);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(200, 131);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(287, 166);
			this.Controls.Add(this.labelCallNotes);
			this.Controls.Add(this.textboxCallNotes);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CallNotesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = title;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
