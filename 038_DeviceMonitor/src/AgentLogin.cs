/*
 * A modal login dialog that collects an extension, an optional PIN and an external-login choice.
 * The constructor fills the "{0}" placeholders in the designer's caption, name and ID texts with
 * the caller's caption, and prefills the read-only name and ID boxes. The two checkbox handlers
 * keep the PIN and Extension boxes enabled only when they apply. After the dialog closes, the
 * caller reads the typed values back through the read-only properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceMonitor
{
	/// <summary>
	/// Summary description for AgentLogin.
	/// </summary>
	public class AgentLogin : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label labelAgentID;
		private System.Windows.Forms.Label labelAgentName;
		private System.Windows.Forms.Label labelExtension;

		private System.Windows.Forms.TextBox textboxAgentFullName;
		private System.Windows.Forms.TextBox textboxAgentID;
		private System.Windows.Forms.TextBox textboxExtension;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public string AgentFullName
		{
			get { return textboxAgentFullName.Text; }
		}

		public string AgentID
		{
			get { return textboxAgentID.Text; }
		}

		public string Extension
		{
			get { return textboxExtension.Text; }
		}

		private System.Windows.Forms.Label labelAgentPIN;
		private System.Windows.Forms.TextBox textboxPIN;
		private System.Windows.Forms.CheckBox checkBoxSendPIN;

		private System.Windows.Forms.CheckBox checkBoxLoginExternally;

		public string PIN
		{
			get { return textboxPIN.Text; }
		}

		public bool SendPIN
		{
			get { return checkBoxSendPIN.Checked; }
		}

		public bool External
		{
			get { return checkBoxLoginExternally.Checked; }
		}

		public AgentLogin(string caption, string agentFullName, string agentID)
		{
			// InitializeComponent must run first because the formatting below uses the template
			// texts it sets.
			InitializeComponent();

			// The designer leaves the PIN box enabled while its checkbox starts unchecked, so the
			// two are synced here and stay disabled until Send PIN is ticked.
			this.textboxPIN.Enabled = this.checkBoxSendPIN.Checked;

			// Each of these templates holds one "{0}", so a caption of "Agent" gives "Agent
			// Login", "Agent Name" and "Agent ID"; formatting a second time would find no
			// placeholder left.
			this.Text = String.Format(this.Text, caption);
			this.labelAgentName.Text = String.Format(this.labelAgentName.Text, caption);
			this.labelAgentID.Text = String.Format(this.labelAgentID.Text, caption);

			this.textboxAgentFullName.Text = agentFullName;
			this.textboxAgentID.Text = agentID;

			// The prefix test ignores case and uses the current culture, so "AGENT" and "Agent"
			// both give "EHDA" and "Supervisor" gives "EHDU"; a null caption throws here.
			this.checkBoxLoginExternally.Text = caption.StartsWith("agent", true, null) ? "EHDA" : "EHDU";
		}

		private void checkBoxSendPIN_CheckedChanged(object sender, System.EventArgs e)
		{
			textboxPIN.Enabled = checkBoxSendPIN.Checked;
		}

		private void checkBoxLoginExternally_CheckedChanged(object sender, System.EventArgs e)
		{
			// A disabled box keeps its text, so Extension still returns whatever was typed before
			// External was ticked.
			textboxExtension.Enabled = !checkBoxLoginExternally.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelAgentID = new System.Windows.Forms.Label();
			this.labelAgentName = new System.Windows.Forms.Label();
			this.labelExtension = new System.Windows.Forms.Label();
			this.textboxAgentFullName = new System.Windows.Forms.TextBox();
			this.textboxAgentID = new System.Windows.Forms.TextBox();
			this.textboxExtension = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelAgentPIN = new System.Windows.Forms.Label();
			this.textboxPIN = new System.Windows.Forms.TextBox();
			this.checkBoxSendPIN = new System.Windows.Forms.CheckBox();
			this.checkBoxLoginExternally = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// labelAgentID
			// 
			this.labelAgentID.AutoSize = true;
			this.labelAgentID.Location = new System.Drawing.Point(12, 41);
			this.labelAgentID.Name = "labelAgentID";
			this.labelAgentID.Size = new System.Drawing.Size(35, 13);
			this.labelAgentID.TabIndex = 2;
			this.labelAgentID.Text = "{0} ID";
			// 
			// labelAgentName
			// 
			this.labelAgentName.AutoSize = true;
			this.labelAgentName.Location = new System.Drawing.Point(12, 15);
			this.labelAgentName.Name = "labelAgentName";
			this.labelAgentName.Size = new System.Drawing.Size(52, 13);
			this.labelAgentName.TabIndex = 0;
			this.labelAgentName.Text = "{0} Name";
			// 
			// labelExtension
			// 
			this.labelExtension.AutoSize = true;
			this.labelExtension.Location = new System.Drawing.Point(13, 70);
			this.labelExtension.Name = "labelExtension";
			this.labelExtension.Size = new System.Drawing.Size(53, 13);
			this.labelExtension.TabIndex = 4;
			this.labelExtension.Text = "Extension";
			// 
			// textboxAgentFullName
			// 
			this.textboxAgentFullName.Location = new System.Drawing.Point(102, 12);
			this.textboxAgentFullName.Name = "textboxAgentFullName";
			this.textboxAgentFullName.ReadOnly = true;
			this.textboxAgentFullName.Size = new System.Drawing.Size(173, 20);
			this.textboxAgentFullName.TabIndex = 1;
			this.textboxAgentFullName.TabStop = false;
			// 
			// textboxAgentID
			// 
			this.textboxAgentID.Location = new System.Drawing.Point(102, 38);
			this.textboxAgentID.Name = "textboxAgentID";
			this.textboxAgentID.ReadOnly = true;
			this.textboxAgentID.Size = new System.Drawing.Size(173, 20);
			this.textboxAgentID.TabIndex = 3;
			this.textboxAgentID.TabStop = false;
			// 
			// textboxExtension
			// 
			this.textboxExtension.Location = new System.Drawing.Point(77, 67);
			this.textboxExtension.Name = "textboxExtension";
			this.textboxExtension.Size = new System.Drawing.Size(117, 20);
			this.textboxExtension.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(119, 131);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(200, 131);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelAgentPIN
			// 
			this.labelAgentPIN.AutoSize = true;
			this.labelAgentPIN.Location = new System.Drawing.Point(13, 96);
			this.labelAgentPIN.Name = "labelAgentPIN";
			this.labelAgentPIN.Size = new System.Drawing.Size(25, 13);
			this.labelAgentPIN.TabIndex = 7;
			this.labelAgentPIN.Text = "PIN";
			// 
			// textboxPIN
			// 
			this.textboxPIN.Location = new System.Drawing.Point(77, 93);
			this.textboxPIN.Name = "textboxPIN";
			this.textboxPIN.Size = new System.Drawing.Size(117, 20);
			this.textboxPIN.TabIndex = 8;
			// 
			// checkBoxSendPIN
			// 
			this.checkBoxSendPIN.AutoSize = true;
			this.checkBoxSendPIN.Location = new System.Drawing.Point(210, 96);
			this.checkBoxSendPIN.Name = "checkBoxSendPIN";
			this.checkBoxSendPIN.Size = new System.Drawing.Size(72, 17);
			this.checkBoxSendPIN.TabIndex = 9;
			this.checkBoxSendPIN.Text = "Send PIN";
			this.checkBoxSendPIN.UseVisualStyleBackColor = true;
			this.checkBoxSendPIN.CheckedChanged += new System.EventHandler(this.checkBoxSendPIN_CheckedChanged);
			// 
			// checkBoxLoginExternally
			// 
			this.checkBoxLoginExternally.AutoSize = true;
			this.checkBoxLoginExternally.Location = new System.Drawing.Point(210, 69);
			this.checkBoxLoginExternally.Name = "checkBoxLoginExternally";
			this.checkBoxLoginExternally.Size = new System.Drawing.Size(64, 17);
			this.checkBoxLoginExternally.TabIndex = 6;
			this.checkBoxLoginExternally.Text = "External";
			this.checkBoxLoginExternally.UseVisualStyleBackColor = true;
			this.checkBoxLoginExternally.CheckedChanged += new System.EventHandler(this.checkBoxLoginExternally_CheckedChanged);
			// 
			// AgentLogin
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(287, 166);
			this.Controls.Add(this.checkBoxLoginExternally);
			this.Controls.Add(this.checkBoxSendPIN);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textboxPIN);
			this.Controls.Add(this.textboxExtension);
			this.Controls.Add(this.textboxAgentID);
			this.Controls.Add(this.textboxAgentFullName);
			this.Controls.Add(this.labelAgentName);
			this.Controls.Add(this.labelAgentPIN);
			this.Controls.Add(this.labelExtension);
			this.Controls.Add(this.labelAgentID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AgentLogin";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "{0} Login";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
