using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceMonitor
{
	/// <summary>
	/// Written from its callers (DeviceMonitor's and QueueMonitor's Main.Connect): the connect dialog,
	/// filled from the saved or command-line values, read back after OK.
	/// </summary>
	public class Login : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelServerAddress;
		private System.Windows.Forms.Label labelServerPort;
		private System.Windows.Forms.Label labelUsername;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelTimeout;
		private System.Windows.Forms.TextBox textboxServerAddress;
		private System.Windows.Forms.TextBox textboxServerPort;
		private System.Windows.Forms.TextBox textboxUsername;
		private System.Windows.Forms.TextBox textboxPassword;
		private System.Windows.Forms.NumericUpDown numericTimeout;
		private System.Windows.Forms.CheckBox checkBoxUseWindowsIdentity;
		private System.Windows.Forms.CheckBox checkBoxRememberLoginValues;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public string ServerAddress
		{
			get { return this.textboxServerAddress.Text; }
		}

		/// <summary>
		/// The port typed; text that is not a number gives the toolkit's port 5024, as the saved
		/// values do when no port was stored.
		/// </summary>
		public int ServerPort
		{
			get
			{
				int port;
				return int.TryParse(this.textboxServerPort.Text, out port) ? port : 5024;
			}
		}

		public string Username
		{
			get { return this.textboxUsername.Text; }
		}

		public string Password
		{
			get { return this.textboxPassword.Text; }
		}

		/// <summary>
		/// Connect timeout in milliseconds, handed to DeviceManager.ConnectTimeout.
		/// </summary>
		public int Timeout
		{
			get { return (int)this.numericTimeout.Value; }
		}

		public bool UseWindowsIdentity
		{
			get { return this.checkBoxUseWindowsIdentity.Checked; }
		}

		public bool RememberLoginValues
		{
			get { return this.checkBoxRememberLoginValues.Checked; }
		}

		public Login(string serverAddress, string serverPort, string username, string password)
		{
			InitializeComponent();

			this.textboxServerAddress.Text = serverAddress;
			this.textboxServerPort.Text = serverPort;
			this.textboxUsername.Text = username;
			this.textboxPassword.Text = password;
			// Values that were saved are offered to be saved again.
			this.checkBoxRememberLoginValues.Checked = !string.IsNullOrEmpty(serverAddress);
		}

		private void checkBoxUseWindowsIdentity_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textboxUsername.Enabled = !this.checkBoxUseWindowsIdentity.Checked;
			this.textboxPassword.Enabled = !this.checkBoxUseWindowsIdentity.Checked;
		}

		private void InitializeComponent()
		{
			this.labelServerAddress = new System.Windows.Forms.Label();
			this.labelServerPort = new System.Windows.Forms.Label();
			this.labelUsername = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelTimeout = new System.Windows.Forms.Label();
			this.textboxServerAddress = new System.Windows.Forms.TextBox();
			this.textboxServerPort = new System.Windows.Forms.TextBox();
			this.textboxUsername = new System.Windows.Forms.TextBox();
			this.textboxPassword = new System.Windows.Forms.TextBox();
			this.numericTimeout = new System.Windows.Forms.NumericUpDown();
			this.checkBoxUseWindowsIdentity = new System.Windows.Forms.CheckBox();
			this.checkBoxRememberLoginValues = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericTimeout)).BeginInit();
			this.SuspendLayout();
			this.labelServerAddress.AutoSize = true;
			this.labelServerAddress.Location = new System.Drawing.Point(12, 15);
			this.labelServerAddress.Name = "labelServerAddress";
			this.labelServerAddress.Text = "Server";
			this.textboxServerAddress.Location = new System.Drawing.Point(102, 12);
			this.textboxServerAddress.Name = "textboxServerAddress";
			this.textboxServerAddress.Size = new System.Drawing.Size(173, 20);
			this.textboxServerAddress.TabIndex = 0;
			this.labelServerPort.AutoSize = true;
			this.labelServerPort.Location = new System.Drawing.Point(12, 41);
			this.labelServerPort.Name = "labelServerPort";
			this.labelServerPort.Text = "Port";
			this.textboxServerPort.Location = new System.Drawing.Point(102, 38);
			this.textboxServerPort.Name = "textboxServerPort";
			this.textboxServerPort.Size = new System.Drawing.Size(60, 20);
			this.textboxServerPort.TabIndex = 1;
			this.checkBoxUseWindowsIdentity.AutoSize = true;
			this.checkBoxUseWindowsIdentity.Location = new System.Drawing.Point(102, 64);
			this.checkBoxUseWindowsIdentity.Name = "checkBoxUseWindowsIdentity";
			this.checkBoxUseWindowsIdentity.TabIndex = 2;
			this.checkBoxUseWindowsIdentity.Text = "Use Windows identity";
			this.checkBoxUseWindowsIdentity.CheckedChanged += new System.EventHandler(this.checkBoxUseWindowsIdentity_CheckedChanged);
			this.labelUsername.AutoSize = true;
			this.labelUsername.Location = new System.Drawing.Point(12, 93);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Text = "Username";
			this.textboxUsername.Location = new System.Drawing.Point(102, 90);
			this.textboxUsername.Name = "textboxUsername";
			this.textboxUsername.Size = new System.Drawing.Size(173, 20);
			this.textboxUsername.TabIndex = 3;
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(12, 119);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Text = "Password";
			this.textboxPassword.Location = new System.Drawing.Point(102, 116);
			this.textboxPassword.Name = "textboxPassword";
			this.textboxPassword.PasswordChar = '*';
			this.textboxPassword.Size = new System.Drawing.Size(173, 20);
			this.textboxPassword.TabIndex = 4;
			this.labelTimeout.AutoSize = true;
			this.labelTimeout.Location = new System.Drawing.Point(12, 145);
			this.labelTimeout.Name = "labelTimeout";
			this.labelTimeout.Text = "Timeout (ms)";
			this.numericTimeout.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericTimeout.Location = new System.Drawing.Point(102, 142);
			this.numericTimeout.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
			this.numericTimeout.Name = "numericTimeout";
			this.numericTimeout.Size = new System.Drawing.Size(80, 20);
			this.numericTimeout.TabIndex = 5;
			this.numericTimeout.Value = new decimal(new int[] { 10000, 0, 0, 0 });
			this.checkBoxRememberLoginValues.AutoSize = true;
			this.checkBoxRememberLoginValues.Location = new System.Drawing.Point(102, 168);
			this.checkBoxRememberLoginValues.Name = "checkBoxRememberLoginValues";
			this.checkBoxRememberLoginValues.TabIndex = 6;
			this.checkBoxRememberLoginValues.Text = "Remember these values";
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(119, 197);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(200, 197);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(287, 232);
			this.Controls.Add(this.labelServerAddress);
			this.Controls.Add(this.textboxServerAddress);
			this.Controls.Add(this.labelServerPort);
			this.Controls.Add(this.textboxServerPort);
			this.Controls.Add(this.checkBoxUseWindowsIdentity);
			this.Controls.Add(this.labelUsername);
			this.Controls.Add(this.textboxUsername);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textboxPassword);
			this.Controls.Add(this.labelTimeout);
			this.Controls.Add(this.numericTimeout);
			this.Controls.Add(this.checkBoxRememberLoginValues);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Login";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connect";
			((System.ComponentModel.ISupportInitialize)(this.numericTimeout)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
