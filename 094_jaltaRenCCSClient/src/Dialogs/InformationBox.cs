using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Shows an information message with a "Do not show this message again" check box. ShowDialog
    /// returns DialogResult.Yes when the box was checked, which the caller keeps so that it does not
    /// show the message again, and DialogResult.OK otherwise.
    /// </summary>
    public class InformationBox : Form
    {
        private Label labelMessage;
        private CheckBox checkBoxDoNotShowAgain;
        private Button buttonOK;

        public InformationBox(string message)
        {
            InitializeComponent();
            this.labelMessage.Text = message;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = checkBoxDoNotShowAgain.Checked ? DialogResult.Yes : DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.checkBoxDoNotShowAgain = new CheckBox();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(330, 60);
            // 
            // checkBoxDoNotShowAgain
            // 
            this.checkBoxDoNotShowAgain.AutoSize = true;
            this.checkBoxDoNotShowAgain.Location = new Point(12, 82);
            this.checkBoxDoNotShowAgain.Name = "checkBoxDoNotShowAgain";
            this.checkBoxDoNotShowAgain.TabIndex = 1;
            this.checkBoxDoNotShowAgain.Text = "Do not show this message again";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(267, 78);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // InformationBox
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new Size(354, 113);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.checkBoxDoNotShowAgain);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformationBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
