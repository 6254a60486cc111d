/*
 * A modal dialog lists agents by reporting ID and name, lets the user type an extension, and
 * exposes the chosen agent and extension through read-only properties after it closes. The
 * constructor fills the combo box in the same order as the agent list, so the selected index also
 * indexes that list. OK closes the dialog only when the extension is not blank, and the error
 * provider marks the text box until non-blank text is typed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Realtime;
using System.Drawing;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Form used to select from a list of Agents and enter an extension using the
	/// AgentDeviceControl to change the Agent's login options in a Monitor application instance.
	/// </summary>
	public class AgentDeviceControlForm : Form
	{
		/// <summary>
		/// Kept so AgentPkey can map the combo box index back to an agent, because each item is
		/// added at the same position as its agent in this list.
		/// </summary>
		private List<Agent> m_agents;

		#region Public Methods
		/// <summary>
		/// Creates a new instance of the <see cref="AgentDeviceControlForm"/> class.
		/// </summary>
		public AgentDeviceControlForm(List<Agent> agents)
		{
			m_agents = agents;

			InitializeComponent();
			// A null list leaves the combo box empty, while a non-empty one starts with its first
			// agent selected.
			if (agents != null)
			{
				foreach (Agent a in agents)
				{
					comboBoxAgents.Items.Add( a.Reporting + " : " + a.LastFirstName );
				}
				if( comboBoxAgents.Items.Count > 0 )
				{
					comboBoxAgents.SelectedIndex = 0;
				}
			}
			// Pressing Enter runs the OK handler, so the extension check also applies from the
			// keyboard.
			this.AcceptButton = this.buttonOK;
		}
		#endregion

		#region Public Current Values
		/// <summary>
		/// Gets the selected agent
		/// </summary>
		public string AgentID
		{
			get
			{
				// Returns the combo box display text, for example a reporting ID, " : " and the
				// last-first name, or null when nothing is selected.
				return comboBoxAgents.SelectedItem as string;
			}
		}

		/// <summary>
		/// Gets the pKey for the selected agent
		/// </summary>
		public Guid AgentPkey
		{
			get
			{
				// Relies on the combo box index matching m_agents and needs an item to be
				// selected.
				return m_agents[comboBoxAgents.SelectedIndex].Pkey;
			}
		}
		/// <summary>
		/// Gets the extension for the selected agent
		/// </summary>
		public string Extension
		{
			get
			{
				return textBoxAgentExtension.Text;
			}
		}
		#endregion

		#region Private Events
		private void textBoxAgentExtension_TextChanged(object sender, EventArgs e)
		{
			this.checkClearError(sender as TextBox);
		}
		#endregion

		#region Private Methods

		private void checkClearError(TextBox text)
		{
			// The error is cleared only once the box holds non-whitespace text, so the mark stays
			// while the text is still blank.
			if (text != null && text.Text.Trim() != String.Empty)
			{
				errorProvider1.SetError(text, String.Empty);
			}	
		}
		
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (this.validateExtension())
			{
				// Setting DialogResult closes the modal dialog; when the check fails the dialog
				// stays open with the error shown.
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Validate for extension info.
		/// </summary>
		private bool validateExtension()
		{
			bool allOk = false;
			// Text made only of whitespace counts as empty.
			if (this.textBoxAgentExtension.Text.Trim() != String.Empty)
			{
				allOk = true;
			}
			else
			{   // Mandatory error
				this.errorProvider1.SetError(this.textBoxAgentExtension, "Please enter a valid extension");
			}
			return allOk;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region IDE Generated
		private IContainer components;
		private ErrorProvider errorProvider1;
		private Button buttonCancel;
		private Button buttonOK;
		private Label labelAgentID;
		private Label labelAgentExtension;
		private TextBox textBoxAgentExtension;
		private ComboBox comboBoxAgents;
		private Label lblNote;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentDeviceControlForm));
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.textBoxAgentExtension = new System.Windows.Forms.TextBox();
			this.labelAgentExtension = new System.Windows.Forms.Label();
			this.labelAgentID = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboBoxAgents = new System.Windows.Forms.ComboBox();
			this.lblNote = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// textBoxAgentExtension
			// 
			resources.ApplyResources(this.textBoxAgentExtension, "textBoxAgentExtension");
			this.textBoxAgentExtension.Name = "textBoxAgentExtension";
			this.textBoxAgentExtension.TextChanged += new System.EventHandler(this.textBoxAgentExtension_TextChanged);
			// 
			// labelAgentExtension
			// 
			resources.ApplyResources(this.labelAgentExtension, "labelAgentExtension");
			this.labelAgentExtension.Name = "labelAgentExtension";
			// 
			// labelAgentID
			// 
			resources.ApplyResources(this.labelAgentID, "labelAgentID");
			this.labelAgentID.Name = "labelAgentID";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboBoxAgents
			// 
			resources.ApplyResources(this.comboBoxAgents, "comboBoxAgents");
			this.comboBoxAgents.FormattingEnabled = true;
			this.comboBoxAgents.Name = "comboBoxAgents";
			// 
			// lblNote
			// 
			resources.ApplyResources(this.lblNote, "lblNote");
			this.lblNote.Name = "lblNote";
			// 
			// AgentDeviceControlForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.comboBoxAgents);
			this.Controls.Add(this.textBoxAgentExtension);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelAgentExtension);
			this.Controls.Add(this.labelAgentID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AgentDeviceControlForm";
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
