/*
 * Collects a schedule name, an employee association (all employees, one queue group or one queue)
 * and an active flag, then adds one row to the schedule table of the ConfigurationData passed in.
 * When that object is the same reference as SchedulingData.Instance.ConfigurationData, the
 * constructor begins a server update, OK adds the row and sends it, and closing without an OK
 * result cancels a pending update. For any other ConfigurationData the row is only added locally
 * and the active/inactive choice is disabled. The constructor fills both combo boxes from
 * RemoteDataAccessManager, with ListItem pairing each Guid with its display name. Callers read
 * NewScheduleID after the dialog closes with OK.
 */
namespace jaltaRen.CCS.Client.Dialogs
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading;
	using jaltaRen.CCS.Common;
	using jaltaRen.CCS.Data;

	public class NewScheduleDialog : Form
	{
		/// <summary>
		/// Stays Guid.Empty unless okButton_Click adds a row and keeps it, so a closed dialog with
		/// any other result reports Empty.
		/// </summary>
		private Guid m_newScheduleID = Guid.Empty;

		private AutoResetEvent m_databaseUpdatedEvent = null;
		/// <summary>
		/// Target dataset for the new row. Its reference is compared with
		/// SchedulingData.Instance.ConfigurationData in the constructor, in OnClosing and in
		/// okButton_Click, and those three checks must agree so that every BeginSendServerUpdate is
		/// later either sent or cancelled.
		/// </summary>
		private ConfigurationData m_configurationData = null;

		private IContainer components;
		private TextBox newScheduleName;
		private Label m_labelScheduleName;
		private RadioButton unboundRadioButton;
		private RadioButton boundToQueueRadioButton;
		private RadioButton boundToQueueGroupRadioButton;
		private ComboBox queueGroupListComboBox;
		private ComboBox queueListComboBox;
		private Button buttonCancel;
		private Button okButton;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label1;
		private Label label2;
		private RadioButton radioButtonIsInactiveSchedule;
		private RadioButton radioButtonIsActiveSchedule;

		public NewScheduleDialog (ConfigurationData configurationData)
		{
			InitializeComponent ();

			// Reference comparison, not content comparison: only the exact shared instance takes
			// the server-update path.
			if (configurationData == SchedulingData.Instance.ConfigurationData)
			{
				// Started before the user does anything, so OnClosing has to cancel it on every
				// close that is not OK.
				ServerUpdateManager.BeginSendServerUpdate (DataUpdateType.NewSchedule);
			}
			else
			{
				// Not the server's configuration: the active/inactive choice does not apply
				label1.Enabled = false;
				radioButtonIsActiveSchedule.Enabled = false;
				radioButtonIsInactiveSchedule.Enabled = false;
			}

			m_configurationData = configurationData;

			// get the current list of Queues
			System.Collections.Generic.Dictionary<Guid, string> queues = RemoteDataAccessManager.GetQueues ();
			// Items appear in the dictionary's enumeration order and show their name through
			// ListItem.ToString.
			foreach (Guid queueID in queues.Keys)
			{
				queueListComboBox.Items.Add (new ListItem (queueID, queues [queueID]));
			}
			// Preselects the first queue so choosing the queue option already has a value. With no
			// queues, SelectedIndex stays -1 and SelectedItem stays null, which okButton_Click
			// tests before reading an ID.
			if (queueListComboBox.SelectedIndex == -1 && queueListComboBox.Items.Count > 0)
			{
				queueListComboBox.SelectedIndex = 0;
			}

			// get the current list of QueueGroups
			System.Collections.Generic.Dictionary<Guid, string> queueGroups = RemoteDataAccessManager.GetQueueGroups ();
			foreach (Guid queueGroupID in queueGroups.Keys)
			{
				queueGroupListComboBox.Items.Add (new ListItem (queueGroupID, queueGroups [queueGroupID]));
			}
			// Same preselection for queue groups; an empty list leaves nothing selected.
			if (queueGroupListComboBox.SelectedIndex == -1 && queueGroupListComboBox.Items.Count > 0)
			{
				queueGroupListComboBox.SelectedIndex = 0;
			}

			m_databaseUpdatedEvent = new AutoResetEvent (false);
		}

		/// <summary>
		/// Meaningful only after an OK result; after Cancel or Abort it returns Guid.Empty.
		/// </summary>
		public Guid NewScheduleID
		{
			get
			{
				return m_newScheduleID;
			}
		}

		/// <summary>
		/// Runs on every close, including the one okButton_Click triggers. Because DialogResult is
		/// already OK on success, the sent update is left alone. For Cancel or Abort, cancellation
		/// happens only if HasPendingUpdateToSend is true.
		/// </summary>
		protected override void OnClosing (CancelEventArgs e)
		{
			base.OnClosing (e);
			if (m_configurationData == SchedulingData.Instance.ConfigurationData)
			{
				if (DialogResult != DialogResult.OK && ServerUpdateManager.HasPendingUpdateToSend)
				{
					ServerUpdateManager.CancelServerUpdate (false);
				}
			}
		}

		/// <summary>
		/// Enables OK for any non-empty text, including spaces only; okButton_Click rejects blank
		/// names with Trim.
		/// </summary>
		private void newScheduleName_TextChanged (object sender, EventArgs e)
		{
			okButton.Enabled = (newScheduleName.Text.Length > 0);
		}

		/// <summary>
		/// Each combo box is enabled only while its own radio button is checked. Both start
		/// disabled because "All employees" is checked by default.
		/// </summary>
		private void boundToQueueRadioButton_CheckedChanged (object sender, EventArgs e)
		{
			queueListComboBox.Enabled = boundToQueueRadioButton.Checked;
		}

		private void boundToQueueGroupRadioButton_CheckedChanged (object sender, EventArgs e)
		{
			queueGroupListComboBox.Enabled = boundToQueueGroupRadioButton.Checked;
		}

		/// <summary>
		/// Only the first failing check shows its message. On failure the dialog stays open with
		/// its fields unchanged, so the user can edit and press OK again.
		/// </summary>
		private void okButton_Click (object sender, EventArgs e)
		{
			bool valid = true;

			// The apostrophe check must run before the duplicate check. The name is placed inside
			// a quoted literal in a DataTable filter expression, and an apostrophe would end that
			// literal early. The duplicate check reads the table the row will be added to.
			if (newScheduleName.Text.Contains ("'"))
			{
				MessageBox.Show (DialogResources.NewSchedule_InvalidCharacter, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				valid = false;
			}
			else if (m_configurationData.tblSchedule.Select (string.Format ("DisplayName = '{0}'", newScheduleName.Text)).Length > 0)
			{
				MessageBox.Show (string.Format (DialogResources.NewSchedule_NameAlreadyExists, newScheduleName.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				valid = false;
			}
			else if (newScheduleName.Text.Trim ().Length == 0)
			{
				MessageBox.Show (string.Format (DialogResources.NewSchedule_NameBlank, newScheduleName.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				valid = false;
			}

			if (valid)
			{
				// The new row is detached until AddtblScheduleRow, so every field is filled in
				// before it joins the table.
				ConfigurationData.tblScheduleRow newSchedule = m_configurationData.tblSchedule.NewtblScheduleRow ();
				newSchedule.ScheduleID = Guid.NewGuid ();
				newSchedule.DisplayName = newScheduleName.Text;
				// Stored as the byte value of DayOfWeek.Monday, which is 1.
				newSchedule.FirstDayOfScheduleWeek = (byte)DayOfWeek.Monday;
				// When this radio button is disabled, its designer default of Checked = true still
				// applies, so locally added schedules are active.
				newSchedule.IsActive = radioButtonIsActiveSchedule.Checked;

				// Fixed value of 1 January 1970; the dialog offers no control for it.
				newSchedule.AnnualStartDate = new DateTime (1970, 01, 01);

				// The three radio buttons share groupBox1, so at most one is checked. "All
				// employees" leaves both QueueID and QueueGroupID unset, and an empty list leaves
				// the chosen ID unset too.
				if (boundToQueueRadioButton.Checked && queueListComboBox.SelectedItem != null)
				{
					newSchedule.QueueID = ((ListItem)(queueListComboBox.SelectedItem)).ID;
				}
				if (boundToQueueGroupRadioButton.Checked && queueGroupListComboBox.SelectedItem != null)
				{
					newSchedule.QueueGroupID = ((ListItem)(queueGroupListComboBox.SelectedItem)).ID;
				}

				if (m_configurationData == SchedulingData.Instance.ConfigurationData)
				{
					// Added before SendServerUpdate so the update carries the new row.
					m_configurationData.tblSchedule.AddtblScheduleRow (newSchedule);

					ServerUpdateManager.SendServerUpdate (false);

					// The row state after sending shows whether the change survived. A Detached or
					// Deleted row means it was rolled back, so the result is Abort and
					// NewScheduleID stays Empty.
					if (newSchedule.RowState != System.Data.DataRowState.Detached && newSchedule.RowState != System.Data.DataRowState.Deleted)
					{
						m_newScheduleID = newSchedule.ScheduleID;
						DialogResult = DialogResult.OK;
					}
					else
					{
						// the update was rolled back.
						DialogResult = DialogResult.Abort;
					}
				}
				else
				{
					// Local path: no server traffic, and the result is always OK once validation
					// passes.
					m_configurationData.tblSchedule.AddtblScheduleRow (newSchedule);

					m_newScheduleID = newSchedule.ScheduleID;
					DialogResult = DialogResult.OK;
				}

				// Closing triggers OnClosing with DialogResult already set, so a successful send
				// is not cancelled while an Abort still is if anything remains pending.
				Close ();
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
		{
			// Releases the designer container when one exists, then lets Form dispose the
			// controls.
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Besides layout, this sets behaviour the handlers rely on: OK starts disabled, both combo
		/// boxes start disabled as drop-down lists, "All employees" and "active" start checked, and
		/// Cancel carries DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewScheduleDialog));
			this.newScheduleName = new System.Windows.Forms.TextBox();
			this.m_labelScheduleName = new System.Windows.Forms.Label();
			this.unboundRadioButton = new System.Windows.Forms.RadioButton();
			this.boundToQueueRadioButton = new System.Windows.Forms.RadioButton();
			this.boundToQueueGroupRadioButton = new System.Windows.Forms.RadioButton();
			this.queueGroupListComboBox = new System.Windows.Forms.ComboBox();
			this.queueListComboBox = new System.Windows.Forms.ComboBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButtonIsInactiveSchedule = new System.Windows.Forms.RadioButton();
			this.radioButtonIsActiveSchedule = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// newScheduleName
			// 
			this.newScheduleName.Location = new System.Drawing.Point(104, 12);
			// Limits a typed name to 50 characters before any of the checks in okButton_Click run.
			this.newScheduleName.MaxLength = 50;
			this.newScheduleName.Name = "newScheduleName";
			this.newScheduleName.Size = new System.Drawing.Size(273, 20);
			this.newScheduleName.TabIndex = 9;
			this.newScheduleName.TextChanged += new System.EventHandler(this.newScheduleName_TextChanged);
			// 
			// m_labelScheduleName
			// 
			this.m_labelScheduleName.AutoSize = true;
			this.m_labelScheduleName.Location = new System.Drawing.Point(12, 15);
			this.m_labelScheduleName.Name = "m_labelScheduleName";
			this.m_labelScheduleName.Size = new System.Drawing.Size(81, 13);
			this.m_labelScheduleName.TabIndex = 7;
			this.m_labelScheduleName.Text = "Schedule name";
			// 
			// unboundRadioButton
			// 
			this.unboundRadioButton.AutoSize = true;
			this.unboundRadioButton.Checked = true;
			this.unboundRadioButton.Location = new System.Drawing.Point(6, 33);
			this.unboundRadioButton.Name = "unboundRadioButton";
			this.unboundRadioButton.Size = new System.Drawing.Size(89, 17);
			this.unboundRadioButton.TabIndex = 10;
			this.unboundRadioButton.TabStop = true;
			this.unboundRadioButton.Text = "All employees";
			this.unboundRadioButton.UseVisualStyleBackColor = true;
			// 
			// boundToQueueRadioButton
			// 
			this.boundToQueueRadioButton.AutoSize = true;
			this.boundToQueueRadioButton.Location = new System.Drawing.Point(6, 110);
			this.boundToQueueRadioButton.Name = "boundToQueueRadioButton";
			this.boundToQueueRadioButton.Size = new System.Drawing.Size(228, 17);
			this.boundToQueueRadioButton.TabIndex = 11;
			this.boundToQueueRadioButton.Text = "Employees associated with this Queue only";
			this.boundToQueueRadioButton.UseVisualStyleBackColor = true;
			this.boundToQueueRadioButton.CheckedChanged += new System.EventHandler(this.boundToQueueRadioButton_CheckedChanged);
			// 
			// boundToQueueGroupRadioButton
			// 
			this.boundToQueueGroupRadioButton.AutoSize = true;
			this.boundToQueueGroupRadioButton.Location = new System.Drawing.Point(6, 60);
			this.boundToQueueGroupRadioButton.Name = "boundToQueueGroupRadioButton";
			this.boundToQueueGroupRadioButton.Size = new System.Drawing.Size(260, 17);
			this.boundToQueueGroupRadioButton.TabIndex = 12;
			this.boundToQueueGroupRadioButton.Text = "Employees associated with this Queue Group only";
			this.boundToQueueGroupRadioButton.UseVisualStyleBackColor = true;
			this.boundToQueueGroupRadioButton.CheckedChanged += new System.EventHandler(this.boundToQueueGroupRadioButton_CheckedChanged);
			// 
			// queueGroupListComboBox
			// 
			this.queueGroupListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// Drop-down lists accept only listed items, so SelectedItem is always a ListItem or
			// null.
			this.queueGroupListComboBox.Enabled = false;
			this.queueGroupListComboBox.FormattingEnabled = true;
			this.queueGroupListComboBox.Location = new System.Drawing.Point(25, 83);
			this.queueGroupListComboBox.Name = "queueGroupListComboBox";
			this.queueGroupListComboBox.Size = new System.Drawing.Size(334, 21);
			this.queueGroupListComboBox.TabIndex = 13;
			// 
			// queueListComboBox
			// 
			this.queueListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.queueListComboBox.Enabled = false;
			this.queueListComboBox.FormattingEnabled = true;
			this.queueListComboBox.Location = new System.Drawing.Point(25, 133);
			this.queueListComboBox.Name = "queueListComboBox";
			this.queueListComboBox.Size = new System.Drawing.Size(334, 21);
			this.queueListComboBox.TabIndex = 14;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(305, 355);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(224, 355);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 16;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.unboundRadioButton);
			this.groupBox1.Controls.Add(this.boundToQueueRadioButton);
			this.groupBox1.Controls.Add(this.boundToQueueGroupRadioButton);
			this.groupBox1.Controls.Add(this.queueListComboBox);
			this.groupBox1.Controls.Add(this.queueGroupListComboBox);
			this.groupBox1.Location = new System.Drawing.Point(12, 38);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(365, 167);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Employee association";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(147, 13);
			this.label2.TabIndex = 16;
			this.label2.Text = "You can use this schedule for";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButtonIsInactiveSchedule);
			this.groupBox2.Controls.Add(this.radioButtonIsActiveSchedule);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(12, 211);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(368, 138);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Active Schedule";
			// 
			// radioButtonIsInactiveSchedule
			// 
			this.radioButtonIsInactiveSchedule.AutoSize = true;
			this.radioButtonIsInactiveSchedule.Location = new System.Drawing.Point(6, 42);
			this.radioButtonIsInactiveSchedule.Name = "radioButtonIsInactiveSchedule";
			this.radioButtonIsInactiveSchedule.Size = new System.Drawing.Size(253, 17);
			this.radioButtonIsInactiveSchedule.TabIndex = 13;
			this.radioButtonIsInactiveSchedule.Text = "This schedule is used for planning purposes only";
			this.radioButtonIsInactiveSchedule.UseVisualStyleBackColor = true;
			// 
			// radioButtonIsActiveSchedule
			// 
			this.radioButtonIsActiveSchedule.AutoSize = true;
			this.radioButtonIsActiveSchedule.Checked = true;
			this.radioButtonIsActiveSchedule.Location = new System.Drawing.Point(6, 19);
			this.radioButtonIsActiveSchedule.Name = "radioButtonIsActiveSchedule";
			this.radioButtonIsActiveSchedule.Size = new System.Drawing.Size(133, 17);
			this.radioButtonIsActiveSchedule.TabIndex = 12;
			this.radioButtonIsActiveSchedule.TabStop = true;
			this.radioButtonIsActiveSchedule.Text = "This schedule is active";
			this.radioButtonIsActiveSchedule.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(356, 71);
			this.label1.TabIndex = 9;
			// Loaded from the form's resource file rather than set in code.
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// NewScheduleDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(389, 387);
			// No title-bar control box, so the dialog is normally left through the OK or Cancel
			// buttons.
			this.ControlBox = false;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.newScheduleName);
			this.Controls.Add(this.m_labelScheduleName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "NewScheduleDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Schedule";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Combo box entry holding a queue or group Guid with its name. ToString supplies the
		/// displayed text, and okButton_Click casts SelectedItem back to this struct to read ID.
		/// </summary>
		private struct ListItem
		{
			private Guid m_id;
			private string m_name;

			public ListItem (Guid id, string name)
			{
				m_id = id;
				m_name = name;
			}

			public Guid ID
			{
				get
				{
					return m_id;
				}
			}

			public string Name
			{
				get
				{
					return m_name;
				}
			}

			public override string ToString ()
			{
				return m_name;
			}
		}
	}
}
