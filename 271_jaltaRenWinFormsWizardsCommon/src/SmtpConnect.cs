/*
 * Carries a flag, a path string and a cancellation flag as event data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Mail;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.Wizards.Common
{
	public class SmtpConnect : UserControl
	{
		private IContainer components;
		private Label lblMailServer;
		private Label lblPassword;
		private Label lblUserName;
		private Label lblFromAddress;
		private Label lblSmtpPort;
		private Label lblAdminAddress;
		public TextBox txtFromAddress;
		public TextBox txtUserName;
		public TextBox txtMailServer;
		public CheckBox chkAuthenticate;
		public TextBox txtPassword;
		public TextBox txtSmtpPort;
		public CheckBox chkSSL;
		public RadioButton rdoNow;
		public RadioButton rdoLater;
		public TextBox txtAdminAddress;
		private Label labelDomain;
		public TextBox textBoxDomain;
		private Label labelFromName;
		public TextBox textBoxFromName;
		private Button buttonTestEmail;

		/// <summary>
		/// Raised after every validation pass with null EventArgs, so subscribers must read
		/// AllowContinue rather than the event data.
		/// </summary>
		public event EventHandler ValidationChanged;

		/// <summary>
		/// Stays true until the first validation pass, and is always true while "later" is
		/// selected.
		/// </summary>
		public bool AllowContinue = true;

		public SmtpConnect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Authentication changes which fields are required, so the credential boxes are toggled
		/// and the form is revalidated.
		/// </summary>
		private void chkAuthenticate_CheckedChanged(object sender, EventArgs e)
		{
			this.txtUserName.Enabled = this.chkAuthenticate.Checked;
			this.txtPassword.Enabled = this.chkAuthenticate.Checked;
			this.textBoxDomain.Enabled = this.chkAuthenticate.Checked;
			ValidationCheck();
		}

		/// <summary>
		/// The credential boxes start disabled to match chkAuthenticate, which starts unchecked.
		/// </summary>
		private void SMTPConnect_Load(object sender, EventArgs e)
		{
			this.txtUserName.Enabled = false;
			this.txtPassword.Enabled = false;
			this.textBoxDomain.Enabled = false;
			this.txtMailServer.Focus();
		}

		private void txtPassword_TextChanged(object sender, EventArgs e)
		{
			ValidationCheck();
		}

		private void txtUserName_TextChanged(object sender, EventArgs e)
		{
			ValidationCheck();
		}

		private void txtMailServer_TextChanged(object sender, EventArgs e)
		{
			ValidationCheck();
		}

		private void txtFromAddress_TextChanged(object sender, EventArgs e)
		{
			ValidationCheck();
		}

		private void txtSmtpPort_TextChanged(object sender, EventArgs e)
		{
			ValidationCheck();
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			ValidationCheck();
		}

		/// <summary>
		/// Codes 48–57 are the top-row digit keys and 96–105 are the numeric keypad digits. Any
		/// other key is suppressed unless it is an editing or navigation key. Shift+digit gets
		/// through here and is caught by KeyPress.
		/// </summary>
		private void txtSmtpPort_KeyDown(object sender, KeyEventArgs e)
		{
			if ((int)e.KeyCode < 48 || (int)e.KeyCode > 57)
			{
				if ((int)e.KeyCode < 96 || (int)e.KeyCode > 105)
				{
					if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Menu && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Right && e.KeyCode != Keys.Left && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Tab)
					{
						e.Handled = true;
						e.SuppressKeyPress = true;
					}
				}
			}
		}

		/// <summary>
		/// Shifted digit keys give symbols on most layouts (and digits on some), so the typed
		/// character itself must be a digit.
		/// </summary>
		private void txtSmtpPort_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters such as backspace pass. For example, Shift+1 passes KeyDown as
			// D1, but its character is '!', so it is rejected here.
			if (!char.IsControl(e.KeyChar) && (e.KeyChar < '0' || e.KeyChar > '9'))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// With "now" selected and authentication off, five fields must be non-empty; with
		/// authentication on, username and password are also required. The domain is never
		/// required. For example, if server, from, admin, port and name are filled and
		/// authentication is off, AllowContinue becomes true.
		/// </summary>
		private void ValidationCheck()
		{
			if (this.rdoLater.Checked)
			{
				this.AllowContinue = true;
			}
			else
			{
				if (this.chkAuthenticate.Checked)
				{
					if (this.txtUserName.Text == string.Empty || this.txtPassword.Text == string.Empty || this.txtMailServer.Text == string.Empty || this.txtFromAddress.Text == string.Empty || this.txtAdminAddress.Text == string.Empty || this.txtSmtpPort.Text == string.Empty || this.textBoxFromName.Text == string.Empty)
					{
						this.AllowContinue = false;
					}
					else
					{
						this.AllowContinue = true;
					}
				}
				else
				{
					if (this.txtMailServer.Text == string.Empty || this.txtFromAddress.Text == string.Empty || this.txtAdminAddress.Text == string.Empty || this.txtSmtpPort.Text == string.Empty || this.textBoxFromName.Text == string.Empty)
					{
						this.AllowContinue = false;
					}
					else
					{
						this.AllowContinue = true;
					}
				}
			}
			// When "later" is selected, AllowContinue is true but the button stays off, because
			// there is nothing to test.
			this.buttonTestEmail.Enabled = this.AllowContinue && this.rdoNow.Checked;
			OnValidationChanged(this, null);
		}

		/// <summary>
		/// An empty field is accepted here; whether it is required is left to ValidationCheck. The
		/// text needs an '@' and a '.' somewhere after the first '@'. For example, "a@b" fails
		/// because LastIndexOf('.') is -1, and "a.b@c" fails because the last '.' (index 1) comes
		/// before '@' (index 3). Setting e.Cancel keeps focus in the box.
		/// </summary>
		private void txtFromAddress_Validating(object sender, CancelEventArgs e)
		{
			if (this.txtFromAddress.Text.Length == 0)
			{
				return;
			}
			if (this.rdoNow.Checked)
			{
				if (!this.txtFromAddress.Text.Contains("@"))
				{
					MessageBox.Show("Please type a valid email address", "Invalid email address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					return;
				}
				int atIndex = this.txtFromAddress.Text.IndexOf("@");
				if (this.txtFromAddress.Text.LastIndexOf(".") < atIndex)
				{
					MessageBox.Show("Please type a valid email address", "Invalid email address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
				}
			}
		}

		private void txtAdminAddress_Validating(object sender, CancelEventArgs e)
		{
			if (this.txtAdminAddress.Text.Length == 0)
			{
				return;
			}
			if (this.rdoNow.Checked)
			{
				if (this.txtAdminAddress.Text.Contains(";"))
				{
					MessageBox.Show("Please use , to seperate multiple email address", "Invalid email address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					return;
				}
				string[] addresses = this.txtAdminAddress.Text.Split(new char[]
				{
					','
				});
				for (int i = 0; i < addresses.Length; i++)
				{
					if (!addresses[i].Contains("@"))
					{
						MessageBox.Show("Not a valid email address -> " + addresses[i], "Invalid email address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.Cancel = true;
						return;
					}
					int atIndex = addresses[i].IndexOf("@");
					if (addresses[i].LastIndexOf(".") < atIndex)
					{
						MessageBox.Show("Not a valid email address -> " + addresses[i], "Invalid email address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.Cancel = true;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Every input except the domain box and the test button depends on "now". The credential
		/// boxes additionally depend on the authentication checkbox.
		/// </summary>
		internal void UpdateControlStates()
		{
			this.txtMailServer.Enabled = this.rdoNow.Checked;
			this.txtSmtpPort.Enabled = this.rdoNow.Checked;
			this.chkSSL.Enabled = this.rdoNow.Checked;
			this.txtFromAddress.Enabled = this.rdoNow.Checked;
			this.txtAdminAddress.Enabled = this.rdoNow.Checked;
			this.textBoxFromName.Enabled = this.rdoNow.Checked;
			this.chkAuthenticate.Enabled = this.rdoNow.Checked;
			if (this.rdoNow.Checked)
			{
				this.txtUserName.Enabled = this.chkAuthenticate.Checked;
				this.txtPassword.Enabled = this.chkAuthenticate.Checked;
				this.textBoxDomain.Enabled = this.chkAuthenticate.Checked;
			}
			else
			{
				this.txtUserName.Enabled = false;
				this.txtPassword.Enabled = false;
				this.textBoxDomain.Enabled = false;
			}
			ValidationCheck();
		}

		/// <summary>
		/// Switching radios fires CheckedChanged on both buttons, so UpdateControlStates runs twice
		/// per switch.
		/// </summary>
		private void RdoLaterCheckedChanged(object sender, EventArgs e)
		{
			UpdateControlStates();
		}

		private void RdoNowCheckedChanged(object sender, EventArgs e)
		{
			UpdateControlStates();
		}

		private void TextBoxFromNameTextChanged(object sender, EventArgs e)
		{
			ValidationCheck();
		}

		private void chkSSL_CheckedChanged(object sender, EventArgs e)
		{
			// This overwrites any typed port. Setting Text fires txtSmtpPort_TextChanged, which
			// revalidates.
			this.txtSmtpPort.Text = (this.chkSSL.Checked ? "587" : "25");
		}

		/// <summary>
		/// Sends one real test message through the configured server and reports success or failure
		/// in a message box.
		/// </summary>
		private void buttonTestEmail_Click(object sender, EventArgs e)
		{
			string mailServer = this.txtMailServer.Text;
			string port = this.txtSmtpPort.Text;
			bool enableSsl = this.chkSSL.Checked;
			string fromAddress = this.txtFromAddress.Text;
			string adminAddresses = this.txtAdminAddress.Text;
			string fromName = this.textBoxFromName.Text;
			bool authenticate = this.chkAuthenticate.Checked;
			string userName = this.txtUserName.Text;
			string password = this.txtPassword.Text;
            string domain = this.textBoxDomain.Text;
			SmtpClient smtpClient = new SmtpClient();
			MailMessage mailMessage = new MailMessage();
			try
			{
				smtpClient.Host = mailServer;
				// Throws FormatException on a non-numeric or empty port; this is caught below.
				smtpClient.Port = int.Parse(port);
				smtpClient.EnableSsl = enableSsl;
				// Without authentication, the default network credentials of the running process
				// are sent.
				smtpClient.Credentials = authenticate ? new System.Net.NetworkCredential(userName, password, domain) : (System.Net.ICredentialsByHost)System.Net.CredentialCache.DefaultNetworkCredentials;
				mailMessage.Body = "Your SMTP server settings are setup correctly.";
				mailMessage.Subject = "Contact Center Management Configuration Wizard Test Message";
				// Both MailAddress calls can throw FormatException on malformed addresses, and that is
				// caught below.
				MailAddress from = new MailAddress(fromAddress, fromName);
				mailMessage.From = from;
				// Each comma-separated admin entry becomes one recipient. An entry that
				// MailAddress rejects raises FormatException, and no message is sent.
				string[] addresses = adminAddresses.Split(new char[]
				{
					','
				});
				for (int i = 0; i < addresses.Length; i++)
				{
					mailMessage.To.Add(new MailAddress(addresses[i]));
				}
				// Send is synchronous, so the UI is blocked until the server responds or the send
				// fails.
				smtpClient.Send(mailMessage);
				MessageBox.Show("SMTP configuration was successful", "SMTP configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (SmtpException ex)
			{
				// The full exception is logged and a short message shown.
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, ex.ToString(), new object[0]);
				MessageBox.Show(ex.Message + Environment.NewLine + "Please check your SMTP configuration", "SMTP configuration error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (FormatException ex)
			{
				// Format errors are reported the same way as SMTP failures. Exceptions of other
				// types are not caught here.
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, ex.ToString(), new object[0]);
				MessageBox.Show(ex.Message + Environment.NewLine + "Please check your SMTP configuration", "SMTP configuration error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Runs whether or not sending succeeded, so both objects are always released.
				mailMessage.Dispose();
				smtpClient.Dispose();
			}
		}

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		protected virtual void OnValidationChanged(object sender, EventArgs e)
		{
			if (this.ValidationChanged != null)
			{
				this.ValidationChanged(sender, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls and wires the handlers. "Now" starts selected and the test button
		/// starts disabled until a validation pass enables it. The domain box gets no TextChanged
		/// handler because validation never reads it.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMailServer = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblFromAddress = new System.Windows.Forms.Label();
			this.txtFromAddress = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtMailServer = new System.Windows.Forms.TextBox();
			this.chkAuthenticate = new System.Windows.Forms.CheckBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblSmtpPort = new System.Windows.Forms.Label();
			this.txtSmtpPort = new System.Windows.Forms.TextBox();
			this.chkSSL = new System.Windows.Forms.CheckBox();
			this.rdoNow = new System.Windows.Forms.RadioButton();
			this.rdoLater = new System.Windows.Forms.RadioButton();
			this.lblAdminAddress = new System.Windows.Forms.Label();
			this.txtAdminAddress = new System.Windows.Forms.TextBox();
			this.labelDomain = new System.Windows.Forms.Label();
			this.textBoxDomain = new System.Windows.Forms.TextBox();
			this.labelFromName = new System.Windows.Forms.Label();
			this.textBoxFromName = new System.Windows.Forms.TextBox();
			this.buttonTestEmail = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.lblMailServer.AutoSize = true;
			this.lblMailServer.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblMailServer.Location = new System.Drawing.Point(12, 29);
			this.lblMailServer.Name = "lblMailServer";
			this.lblMailServer.Size = new System.Drawing.Size(39, 13);
			this.lblMailServer.TabIndex = 1;
			this.lblMailServer.Text = "Server";
			this.lblPassword.AutoSize = true;
			this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblPassword.Location = new System.Drawing.Point(69, 151);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(53, 13);
			this.lblPassword.TabIndex = 13;
			this.lblPassword.Text = "Password";
			this.lblUserName.AutoSize = true;
			this.lblUserName.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblUserName.Location = new System.Drawing.Point(69, 124);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(55, 13);
			this.lblUserName.TabIndex = 11;
			this.lblUserName.Text = "Username";
			this.lblFromAddress.AutoSize = true;
			this.lblFromAddress.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblFromAddress.Location = new System.Drawing.Point(13, 77);
			this.lblFromAddress.Name = "lblFromAddress";
			this.lblFromAddress.Size = new System.Drawing.Size(99, 13);
			this.lblFromAddress.TabIndex = 8;
			this.lblFromAddress.Text = "From email address";
			this.txtFromAddress.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.txtFromAddress.Location = new System.Drawing.Point(167, 77);
			this.txtFromAddress.Name = "txtFromAddress";
			this.txtFromAddress.Size = new System.Drawing.Size(203, 21);
			this.txtFromAddress.TabIndex = 9;
			this.txtFromAddress.TextChanged += new System.EventHandler(this.txtFromAddress_TextChanged);
			this.txtFromAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtFromAddress_Validating);
			this.txtUserName.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.txtUserName.Location = new System.Drawing.Point(167, 124);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(203, 21);
			this.txtUserName.TabIndex = 12;
			this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
			this.txtMailServer.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.txtMailServer.Location = new System.Drawing.Point(57, 24);
			this.txtMailServer.Name = "txtMailServer";
			this.txtMailServer.Size = new System.Drawing.Size(112, 21);
			this.txtMailServer.TabIndex = 2;
			this.txtMailServer.TextChanged += new System.EventHandler(this.txtMailServer_TextChanged);
			this.chkAuthenticate.AutoSize = true;
			this.chkAuthenticate.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.chkAuthenticate.Location = new System.Drawing.Point(33, 104);
			this.chkAuthenticate.Name = "chkAuthenticate";
			this.chkAuthenticate.Size = new System.Drawing.Size(238, 17);
			this.chkAuthenticate.TabIndex = 10;
			this.chkAuthenticate.Text = "My SMTP mail server requires authentication";
			this.chkAuthenticate.UseVisualStyleBackColor = true;
			this.chkAuthenticate.CheckedChanged += new System.EventHandler(this.chkAuthenticate_CheckedChanged);
			this.txtPassword.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.txtPassword.Location = new System.Drawing.Point(167, 151);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(203, 21);
			this.txtPassword.TabIndex = 14;
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			this.lblSmtpPort.AutoSize = true;
			this.lblSmtpPort.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblSmtpPort.Location = new System.Drawing.Point(175, 29);
			this.lblSmtpPort.Name = "lblSmtpPort";
			this.lblSmtpPort.Size = new System.Drawing.Size(27, 13);
			this.lblSmtpPort.TabIndex = 3;
			this.lblSmtpPort.Text = "Port";
			this.txtSmtpPort.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.txtSmtpPort.Location = new System.Drawing.Point(208, 26);
			this.txtSmtpPort.Name = "txtSmtpPort";
			this.txtSmtpPort.Size = new System.Drawing.Size(75, 21);
			this.txtSmtpPort.TabIndex = 4;
			this.txtSmtpPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSmtpPort_KeyDown);
			this.txtSmtpPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSmtpPort_KeyPress);
			this.txtSmtpPort.TextChanged += new System.EventHandler(this.txtSmtpPort_TextChanged);
			this.chkSSL.AutoSize = true;
			this.chkSSL.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.chkSSL.Location = new System.Drawing.Point(306, 28);
			this.chkSSL.Name = "chkSSL";
			this.chkSSL.Size = new System.Drawing.Size(64, 17);
			this.chkSSL.TabIndex = 5;
			this.chkSSL.Text = "Use SSL";
			this.chkSSL.UseVisualStyleBackColor = true;
			this.chkSSL.CheckedChanged += new System.EventHandler(this.chkSSL_CheckedChanged);
			this.rdoNow.AutoSize = true;
			this.rdoNow.Checked = true;
			this.rdoNow.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.rdoNow.Location = new System.Drawing.Point(0, 3);
			this.rdoNow.Name = "rdoNow";
			this.rdoNow.Size = new System.Drawing.Size(208, 17);
			this.rdoNow.TabIndex = 0;
			this.rdoNow.TabStop = true;
			this.rdoNow.Text = "Specify SMTP mail server settings now";
			this.rdoNow.UseVisualStyleBackColor = true;
			this.rdoNow.CheckedChanged += new System.EventHandler(this.RdoNowCheckedChanged);
			this.rdoLater.AutoSize = true;
			this.rdoLater.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.rdoLater.Location = new System.Drawing.Point(0, 254);
			this.rdoLater.Name = "rdoLater";
			this.rdoLater.Size = new System.Drawing.Size(210, 17);
			this.rdoLater.TabIndex = 20;
			this.rdoLater.TabStop = true;
			this.rdoLater.Text = "Specify SMTP mail server settings later";
			this.rdoLater.UseVisualStyleBackColor = true;
			this.rdoLater.CheckedChanged += new System.EventHandler(this.RdoLaterCheckedChanged);
			this.lblAdminAddress.AutoSize = true;
			this.lblAdminAddress.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblAdminAddress.Location = new System.Drawing.Point(12, 207);
			this.lblAdminAddress.Name = "lblAdminAddress";
			this.lblAdminAddress.Size = new System.Drawing.Size(112, 13);
			this.lblAdminAddress.TabIndex = 17;
			this.lblAdminAddress.Text = "Send server alarms to";
			this.txtAdminAddress.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.txtAdminAddress.Location = new System.Drawing.Point(167, 204);
			this.txtAdminAddress.Name = "txtAdminAddress";
			this.txtAdminAddress.Size = new System.Drawing.Size(203, 21);
			this.txtAdminAddress.TabIndex = 18;
			this.txtAdminAddress.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.txtAdminAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtAdminAddress_Validating);
			this.labelDomain.AutoSize = true;
			this.labelDomain.Location = new System.Drawing.Point(69, 178);
			this.labelDomain.Name = "labelDomain";
			this.labelDomain.Size = new System.Drawing.Size(43, 13);
			this.labelDomain.TabIndex = 15;
			this.labelDomain.Text = "Domain";
			this.textBoxDomain.Location = new System.Drawing.Point(167, 178);
			this.textBoxDomain.Name = "textBoxDomain";
			this.textBoxDomain.Size = new System.Drawing.Size(203, 20);
			this.textBoxDomain.TabIndex = 16;
			this.labelFromName.AutoSize = true;
			this.labelFromName.Location = new System.Drawing.Point(12, 51);
			this.labelFromName.Name = "labelFromName";
			this.labelFromName.Size = new System.Drawing.Size(59, 13);
			this.labelFromName.TabIndex = 6;
			this.labelFromName.Text = "From name";
			this.textBoxFromName.Location = new System.Drawing.Point(167, 51);
			this.textBoxFromName.Name = "textBoxFromName";
			this.textBoxFromName.Size = new System.Drawing.Size(203, 20);
			this.textBoxFromName.TabIndex = 7;
			this.textBoxFromName.TextChanged += new System.EventHandler(this.TextBoxFromNameTextChanged);
			this.buttonTestEmail.Location = new System.Drawing.Point(256, 231);
			this.buttonTestEmail.Name = "buttonTestEmail";
			this.buttonTestEmail.Size = new System.Drawing.Size(114, 23);
			this.buttonTestEmail.TabIndex = 19;
			this.buttonTestEmail.Text = "Test email";
			this.buttonTestEmail.UseVisualStyleBackColor = true;
			this.buttonTestEmail.Enabled = false;
			this.buttonTestEmail.Click += new System.EventHandler(this.buttonTestEmail_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.buttonTestEmail);
			base.Controls.Add(this.textBoxFromName);
			base.Controls.Add(this.labelFromName);
			base.Controls.Add(this.textBoxDomain);
			base.Controls.Add(this.labelDomain);
			base.Controls.Add(this.txtAdminAddress);
			base.Controls.Add(this.lblAdminAddress);
			base.Controls.Add(this.rdoLater);
			base.Controls.Add(this.rdoNow);
			base.Controls.Add(this.chkSSL);
			base.Controls.Add(this.txtSmtpPort);
			base.Controls.Add(this.lblSmtpPort);
			base.Controls.Add(this.txtPassword);
			base.Controls.Add(this.chkAuthenticate);
			base.Controls.Add(this.txtMailServer);
			base.Controls.Add(this.txtUserName);
			base.Controls.Add(this.txtFromAddress);
			base.Controls.Add(this.lblFromAddress);
			base.Controls.Add(this.lblUserName);
			base.Controls.Add(this.lblPassword);
			base.Controls.Add(this.lblMailServer);
			base.Name = "SmtpConnect";
			base.Size = new System.Drawing.Size(383, 279);
			base.Load += new System.EventHandler(this.SMTPConnect_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
