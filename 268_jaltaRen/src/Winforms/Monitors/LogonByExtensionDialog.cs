/*
 * Modal prompt that collects an agent from a drop-down and an extension from a text box, both
 * exposed as public fields for the caller to read once the dialog closes. OK and Cancel set the
 * matching DialogResult and close the form, and pressing Enter in the text box acts as OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Monitors
{
	public class LogonByExtensionDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Items are shown through their LoginMenuName property.
		/// </summary>
		public System.Windows.Forms.ComboBox lstAgents;
		public System.Windows.Forms.TextBox txtExtension;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LogonByExtensionDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogonByExtensionDialog));
			this.lstAgents = new System.Windows.Forms.ComboBox();
			this.txtExtension = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lstAgents
			// 
			this.lstAgents.AccessibleDescription = null;
			this.lstAgents.AccessibleName = null;
			resources.ApplyResources(this.lstAgents, "lstAgents");
			this.lstAgents.BackgroundImage = null;
			this.lstAgents.DisplayMember = "LoginMenuName";
			this.lstAgents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstAgents.Font = null;
			this.lstAgents.Name = "lstAgents";
			// 
			// txtExtension
			// 
			this.txtExtension.AccessibleDescription = null;
			this.txtExtension.AccessibleName = null;
			resources.ApplyResources(this.txtExtension, "txtExtension");
			this.txtExtension.BackgroundImage = null;
			this.txtExtension.Font = null;
			this.txtExtension.Name = "txtExtension";
			this.txtExtension.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExtension_KeyPress);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = null;
			this.btnOK.AccessibleName = null;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackgroundImage = null;
			this.btnOK.Font = null;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// LogonByExtensionDialog
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtExtension);
			this.Controls.Add(this.lstAgents);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = null;
			this.Name = "LogonByExtensionDialog";
			this.Load += new System.EventHandler(this.LogonByExtensionDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void LogonByExtensionDialog_Load(object sender, System.EventArgs e)
		{
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close is what lets the caller tell OK from Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void txtExtension_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter arrives as a carriage-return key press.
			if( e.KeyChar == '\r' )
			{
				this.btnOK_Click(this, System.EventArgs.Empty);
			}
		}
	}
}
