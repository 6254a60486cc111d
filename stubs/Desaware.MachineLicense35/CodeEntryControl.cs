// Stand-in for Desaware MachineLicense35's CodeEntryControl: a text box for an install code. It
// raises LicenseCodeEntered as the code changes, valid only when its License accepts the code,
// which the stand-in ClientLicense never does.
using System;
using System.Windows.Forms;

namespace Desaware.MachineLicense35
{
    public class CodeEntryEventArgs : EventArgs
    {
        public CodeEntryEventArgs(bool isValid) { IsValid = isValid; }
        public bool IsValid { get; private set; }
    }

    public class CodeEntryControl : UserControl
    {
        public delegate void LicenseCodeEnteredEventHandler(object sender, CodeEntryEventArgs e);

        public event LicenseCodeEnteredEventHandler LicenseCodeEntered;

        readonly TextBox box = new TextBox { Dock = DockStyle.Fill };

        public CodeEntryControl()
        {
            Controls.Add(box);
            box.TextChanged += (s, e) =>
            {
                if (LicenseCodeEntered != null)
                    LicenseCodeEntered(this, new CodeEntryEventArgs(License != null && License.VerifyInstallationCode(box.Text)));
            };
        }

        public string InstallCode { get { return box.Text; } set { box.Text = value; } }

        public ToolTip ToolTip { get; set; }

        public ClientLicense License { get; set; }
    }
}
