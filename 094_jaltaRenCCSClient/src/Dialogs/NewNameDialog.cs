using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Asks for the name of a new (or renamed) schedule, shift, break, job or state group. OK closes
    /// the dialog only when the caller's ValidateNewName accepts the name; otherwise its error text
    /// is shown and the dialog stays open. The caller reads the name from NewNameValue.
    /// </summary>
    public class NewNameDialog : Form
    {
        private readonly ValidateNewName m_validateNewName;

        private Label labelName;
        private TextBox textBoxName;
        private Button buttonOK;
        private Button buttonCancel;

        public NewNameDialog(string caption, ValidateNewName validateNewName)
            : this(caption, String.Empty, validateNewName)
        {
        }

        public NewNameDialog(string caption, string currentName, ValidateNewName validateNewName)
        {
            InitializeComponent();
            this.Text = caption;
            this.textBoxName.Text = currentName;
            m_validateNewName = validateNewName;
        }

        public string NewNameValue
        {
            get { return textBoxName.Text; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string errorText = String.Empty;
            if (m_validateNewName == null || m_validateNewName(NewNameValue, out errorText))
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(this, errorText, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxName.Focus();
            }
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new Point(60, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(222, 20);
            this.textBoxName.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(126, 44);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(207, 44);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // NewNameDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(294, 79);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewNameDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
