using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The softphone's connection options (SoftPhoneConfig and frmExtSelect open it): the
    /// registration and replacement codes, QoS, and the network card (its IPv4 address) that the
    /// softphone connects from; an empty address lets the connection pick one. The caller reads
    /// the values back on OK.
    /// </summary>
    public class frmSoftphoneOptions : Form
    {
        private Label lblRegistrationCode;
        private TextBox txtRegistrationCode;
        private Label lblReplacementCode;
        private TextBox txtReplacementCode;
        private CheckBox cbUseQoS;
        private Label lblNic;
        private ComboBox cbNic;
        private Button btnOK;
        private Button btnCancel;

        public frmSoftphoneOptions()
        {
            InitializeComponent();
            cbNic.Items.Add(string.Empty);
            // The local IPv4 addresses, as frmConnectProgress lists them to connect from.
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork && !cbNic.Items.Contains(ip.ToString()))
                    cbNic.Items.Add(ip.ToString());
            }
        }

        public string RegistrationCode
        {
            get { return txtRegistrationCode.Text; }
            set { txtRegistrationCode.Text = value ?? string.Empty; }
        }

        public string ReplacementCode
        {
            get { return txtReplacementCode.Text; }
            set { txtReplacementCode.Text = value ?? string.Empty; }
        }

        public bool UseQoS
        {
            get { return cbUseQoS.Checked; }
            set { cbUseQoS.Checked = value; }
        }

        public string NicIPAddress
        {
            get { return cbNic.Text; }
            set
            {
                // An address that is no longer on this machine is still shown, so it is kept
                // unless the user picks another.
                if (!string.IsNullOrEmpty(value) && !cbNic.Items.Contains(value))
                    cbNic.Items.Add(value);
                cbNic.Text = value ?? string.Empty;
            }
        }

        private void InitializeComponent()
        {
            this.lblRegistrationCode = new Label();
            this.txtRegistrationCode = new TextBox();
            this.lblReplacementCode = new Label();
            this.txtReplacementCode = new TextBox();
            this.cbUseQoS = new CheckBox();
            this.lblNic = new Label();
            this.cbNic = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblRegistrationCode.Location = new Point(12, 15);
            this.lblRegistrationCode.Size = new Size(120, 16);
            this.lblRegistrationCode.Text = "Registration code:";
            this.txtRegistrationCode.Location = new Point(140, 12);
            this.txtRegistrationCode.Size = new Size(180, 20);
            this.lblReplacementCode.Location = new Point(12, 43);
            this.lblReplacementCode.Size = new Size(120, 16);
            this.lblReplacementCode.Text = "Replacement code:";
            this.txtReplacementCode.Location = new Point(140, 40);
            this.txtReplacementCode.Size = new Size(180, 20);
            this.lblNic.Location = new Point(12, 71);
            this.lblNic.Size = new Size(120, 16);
            this.lblNic.Text = "Network card:";
            this.cbNic.Location = new Point(140, 68);
            this.cbNic.Size = new Size(180, 21);
            this.cbNic.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUseQoS.Location = new Point(140, 96);
            this.cbUseQoS.Size = new Size(180, 20);
            this.cbUseQoS.Text = "Use QoS";
            this.btnOK.Location = new Point(164, 128);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(245, 128);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(332, 163);
            this.Controls.Add(this.lblRegistrationCode);
            this.Controls.Add(this.txtRegistrationCode);
            this.Controls.Add(this.lblReplacementCode);
            this.Controls.Add(this.txtReplacementCode);
            this.Controls.Add(this.lblNic);
            this.Controls.Add(this.cbNic);
            this.Controls.Add(this.cbUseQoS);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Softphone Options";
            this.ResumeLayout(false);
        }
    }
}
