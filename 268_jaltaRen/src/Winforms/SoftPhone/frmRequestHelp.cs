using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Asks for the number (DN) that the softphone's Request Help button calls for help; OK is
    /// offered only once a number is entered.
    /// </summary>
    public class frmRequestHelp : Form
    {
        private Label lblDN;
        private TextBox txtDN;
        private Button btnOK;
        private Button btnCancel;

        public frmRequestHelp()
        {
            InitializeComponent();
            txtDN.TextChanged += (sender, e) => btnOK.Enabled = DN.Length > 0;
            btnOK.Enabled = false;
        }

        /// <summary>The number to request help from.</summary>
        public string DN
        {
            get { return txtDN.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            this.lblDN = new Label();
            this.txtDN = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblDN.Location = new Point(12, 15);
            this.lblDN.Size = new Size(90, 16);
            this.lblDN.Text = "Help number:";
            this.txtDN.Location = new Point(108, 12);
            this.txtDN.Size = new Size(150, 20);
            this.btnOK.Location = new Point(102, 44);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(183, 44);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(270, 79);
            this.Controls.Add(this.lblDN);
            this.Controls.Add(this.txtDN);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Request Help";
            this.ResumeLayout(false);
        }
    }
}
