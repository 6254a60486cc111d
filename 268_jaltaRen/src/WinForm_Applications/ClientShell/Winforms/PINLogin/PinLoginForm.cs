using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin
{
    /// <summary>
    /// Asks for the login PIN of an agent or hot desking login (the device commands and the
    /// softphone open it when the profile holds no PIN). The PIN is typed masked; "Remember PIN"
    /// is offered only when the caller allows it (not for a public profile). OK gives the PIN typed,
    /// which may be empty.
    /// </summary>
    public class PinLoginForm : Form
    {
        private readonly TextBox mPinBox = new TextBox { UseSystemPasswordChar = true, Width = 160 };
        private readonly CheckBox mRememberPin = new CheckBox { Text = "Remember PIN", AutoSize = true };
        private readonly bool mShowRememberPin;

        public PinLoginForm(bool aShowRememberPin)
        {
            Text = "Login PIN";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(260, 110);

            var label = new Label { Text = "PIN:", AutoSize = true, Location = new Point(12, 15) };
            mPinBox.Location = new Point(80, 12);
            mRememberPin.Location = new Point(80, 40);
            mShowRememberPin = aShowRememberPin;
            mRememberPin.Visible = aShowRememberPin;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 75) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(172, 75) };
            Controls.AddRange(new Control[] { label, mPinBox, mRememberPin, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The PIN typed (empty when none).</summary>
        public string loginPin
        {
            get { return mPinBox.Text; }
        }

        /// <summary>Whether the user asked to keep the PIN in the profile (never when it was not offered).</summary>
        public bool isRememberPinChecked
        {
            get { return mShowRememberPin && mRememberPin.Checked; }
        }
    }
}
