namespace jaltaRen.CCS.Client.Dialogs {
	partial class MassDeleteDialog {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.groupBoxDates = new System.Windows.Forms.GroupBox();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.labelTo = new System.Windows.Forms.Label();
			this.labelFrom = new System.Windows.Forms.Label();
			this.groupBoxEventTypes = new System.Windows.Forms.GroupBox();
			this.checkBoxLockedJobs = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedJobs = new System.Windows.Forms.CheckBox();
			this.checkBoxLockedBreaks = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedBreaks = new System.Windows.Forms.CheckBox();
			this.checkBoxLockedUnavailables = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedUnavailables = new System.Windows.Forms.CheckBox();
			this.checkBoxLockedTimeoffs = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedTimeoffs = new System.Windows.Forms.CheckBox();
			this.checkBoxLockedShifts = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedShifts = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxRecurring = new System.Windows.Forms.GroupBox();
			this.checkBoxDeleteRecurring = new System.Windows.Forms.CheckBox();
			this.groupBoxSchedules = new System.Windows.Forms.GroupBox();
			this.checkedListBoxSchedules = new System.Windows.Forms.CheckedListBox();
			this.checkBoxAllSchedules = new System.Windows.Forms.CheckBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.groupBoxDates.SuspendLayout();
			this.groupBoxEventTypes.SuspendLayout();
			this.groupBoxRecurring.SuspendLayout();
			this.groupBoxSchedules.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDates
			// 
			this.groupBoxDates.Controls.Add(this.dateTimePickerTo);
			this.groupBoxDates.Controls.Add(this.dateTimePickerFrom);
			this.groupBoxDates.Controls.Add(this.labelTo);
			this.groupBoxDates.Controls.Add(this.labelFrom);
			this.groupBoxDates.Location = new System.Drawing.Point(13, 13);
			this.groupBoxDates.Name = "groupBoxDates";
			this.groupBoxDates.Size = new System.Drawing.Size(168, 74);
			this.groupBoxDates.TabIndex = 0;
			this.groupBoxDates.TabStop = false;
			this.groupBoxDates.Text = "Date Range Affected";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerTo.Location = new System.Drawing.Point(47, 47);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(115, 20);
			this.dateTimePickerTo.TabIndex = 3;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(47, 20);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(115, 20);
			this.dateTimePickerFrom.TabIndex = 2;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			// 
			// labelTo
			// 
			this.labelTo.AutoSize = true;
			this.labelTo.Location = new System.Drawing.Point(6, 53);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(23, 13);
			this.labelTo.TabIndex = 1;
			this.labelTo.Text = "To:";
			// 
			// labelFrom
			// 
			this.labelFrom.AutoSize = true;
			this.labelFrom.Location = new System.Drawing.Point(6, 26);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(33, 13);
			this.labelFrom.TabIndex = 0;
			this.labelFrom.Text = "From:";
			// 
			// groupBoxEventTypes
			// 
			this.groupBoxEventTypes.Controls.Add(this.checkBoxLockedJobs);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxUnlockedJobs);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxLockedBreaks);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxUnlockedBreaks);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxLockedUnavailables);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxUnlockedUnavailables);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxLockedTimeoffs);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxUnlockedTimeoffs);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxLockedShifts);
			this.groupBoxEventTypes.Controls.Add(this.checkBoxUnlockedShifts);
			this.groupBoxEventTypes.Location = new System.Drawing.Point(188, 13);
			this.groupBoxEventTypes.Name = "groupBoxEventTypes";
			this.groupBoxEventTypes.Size = new System.Drawing.Size(184, 224);
			this.groupBoxEventTypes.TabIndex = 1;
			this.groupBoxEventTypes.TabStop = false;
			this.groupBoxEventTypes.Text = "Event Types to Delete";
			// 
			// checkBoxLockedJobs
			// 
			this.checkBoxLockedJobs.AutoSize = true;
			this.checkBoxLockedJobs.Location = new System.Drawing.Point(7, 198);
			this.checkBoxLockedJobs.Name = "checkBoxLockedJobs";
			this.checkBoxLockedJobs.Size = new System.Drawing.Size(87, 17);
			this.checkBoxLockedJobs.TabIndex = 9;
			this.checkBoxLockedJobs.Text = "Locked Jobs";
			this.checkBoxLockedJobs.UseVisualStyleBackColor = true;
			this.checkBoxLockedJobs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedJobs
			// 
			this.checkBoxUnlockedJobs.AutoSize = true;
			this.checkBoxUnlockedJobs.Checked = true;
			this.checkBoxUnlockedJobs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedJobs.Enabled = false;
			this.checkBoxUnlockedJobs.Location = new System.Drawing.Point(7, 181);
			this.checkBoxUnlockedJobs.Name = "checkBoxUnlockedJobs";
			this.checkBoxUnlockedJobs.Size = new System.Drawing.Size(97, 17);
			this.checkBoxUnlockedJobs.TabIndex = 8;
			this.checkBoxUnlockedJobs.Text = "Unlocked Jobs";
			this.checkBoxUnlockedJobs.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedJobs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxLockedBreaks
			// 
			this.checkBoxLockedBreaks.AutoSize = true;
			this.checkBoxLockedBreaks.Location = new System.Drawing.Point(7, 157);
			this.checkBoxLockedBreaks.Name = "checkBoxLockedBreaks";
			this.checkBoxLockedBreaks.Size = new System.Drawing.Size(98, 17);
			this.checkBoxLockedBreaks.TabIndex = 7;
			this.checkBoxLockedBreaks.Text = "Locked Breaks";
			this.checkBoxLockedBreaks.UseVisualStyleBackColor = true;
			this.checkBoxLockedBreaks.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedBreaks
			// 
			this.checkBoxUnlockedBreaks.AutoSize = true;
			this.checkBoxUnlockedBreaks.Checked = true;
			this.checkBoxUnlockedBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedBreaks.Enabled = false;
			this.checkBoxUnlockedBreaks.Location = new System.Drawing.Point(7, 140);
			this.checkBoxUnlockedBreaks.Name = "checkBoxUnlockedBreaks";
			this.checkBoxUnlockedBreaks.Size = new System.Drawing.Size(108, 17);
			this.checkBoxUnlockedBreaks.TabIndex = 6;
			this.checkBoxUnlockedBreaks.Text = "Unlocked Breaks";
			this.checkBoxUnlockedBreaks.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedBreaks.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxLockedUnavailables
			// 
			this.checkBoxLockedUnavailables.AutoSize = true;
			this.checkBoxLockedUnavailables.Location = new System.Drawing.Point(7, 116);
			this.checkBoxLockedUnavailables.Name = "checkBoxLockedUnavailables";
			this.checkBoxLockedUnavailables.Size = new System.Drawing.Size(126, 17);
			this.checkBoxLockedUnavailables.TabIndex = 5;
			this.checkBoxLockedUnavailables.Text = "Locked Unavailables";
			this.checkBoxLockedUnavailables.UseVisualStyleBackColor = true;
			this.checkBoxLockedUnavailables.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedUnavailables
			// 
			this.checkBoxUnlockedUnavailables.AutoSize = true;
			this.checkBoxUnlockedUnavailables.Checked = true;
			this.checkBoxUnlockedUnavailables.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedUnavailables.Location = new System.Drawing.Point(7, 99);
			this.checkBoxUnlockedUnavailables.Name = "checkBoxUnlockedUnavailables";
			this.checkBoxUnlockedUnavailables.Size = new System.Drawing.Size(136, 17);
			this.checkBoxUnlockedUnavailables.TabIndex = 4;
			this.checkBoxUnlockedUnavailables.Text = "Unlocked Unavailables";
			this.checkBoxUnlockedUnavailables.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedUnavailables.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxLockedTimeoffs
			// 
			this.checkBoxLockedTimeoffs.AutoSize = true;
			this.checkBoxLockedTimeoffs.Location = new System.Drawing.Point(7, 76);
			this.checkBoxLockedTimeoffs.Name = "checkBoxLockedTimeoffs";
			this.checkBoxLockedTimeoffs.Size = new System.Drawing.Size(105, 17);
			this.checkBoxLockedTimeoffs.TabIndex = 3;
			this.checkBoxLockedTimeoffs.Text = "Locked Timeoffs";
			this.checkBoxLockedTimeoffs.UseVisualStyleBackColor = true;
			this.checkBoxLockedTimeoffs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedTimeoffs
			// 
			this.checkBoxUnlockedTimeoffs.AutoSize = true;
			this.checkBoxUnlockedTimeoffs.Checked = true;
			this.checkBoxUnlockedTimeoffs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedTimeoffs.Location = new System.Drawing.Point(7, 59);
			this.checkBoxUnlockedTimeoffs.Name = "checkBoxUnlockedTimeoffs";
			this.checkBoxUnlockedTimeoffs.Size = new System.Drawing.Size(115, 17);
			this.checkBoxUnlockedTimeoffs.TabIndex = 2;
			this.checkBoxUnlockedTimeoffs.Text = "Unlocked Timeoffs";
			this.checkBoxUnlockedTimeoffs.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedTimeoffs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxLockedShifts
			// 
			this.checkBoxLockedShifts.AutoSize = true;
			this.checkBoxLockedShifts.Location = new System.Drawing.Point(7, 36);
			this.checkBoxLockedShifts.Name = "checkBoxLockedShifts";
			this.checkBoxLockedShifts.Size = new System.Drawing.Size(91, 17);
			this.checkBoxLockedShifts.TabIndex = 1;
			this.checkBoxLockedShifts.Text = "Locked Shifts";
			this.checkBoxLockedShifts.UseVisualStyleBackColor = true;
			this.checkBoxLockedShifts.CheckedChanged += new System.EventHandler(this.checkBoxLockedShifts_CheckedChanged);
			// 
			// checkBoxUnlockedShifts
			// 
			this.checkBoxUnlockedShifts.AutoSize = true;
			this.checkBoxUnlockedShifts.Checked = true;
			this.checkBoxUnlockedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedShifts.Location = new System.Drawing.Point(7, 19);
			this.checkBoxUnlockedShifts.Name = "checkBoxUnlockedShifts";
			this.checkBoxUnlockedShifts.Size = new System.Drawing.Size(101, 17);
			this.checkBoxUnlockedShifts.TabIndex = 0;
			this.checkBoxUnlockedShifts.Text = "Unlocked Shifts";
			this.checkBoxUnlockedShifts.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedShifts.CheckedChanged += new System.EventHandler(this.checkBoxUnlockedShifts_CheckedChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 301);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(216, 300);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBoxRecurring
			// 
			this.groupBoxRecurring.Controls.Add(this.checkBoxDeleteRecurring);
			this.groupBoxRecurring.Location = new System.Drawing.Point(12, 243);
			this.groupBoxRecurring.Name = "groupBoxRecurring";
			this.groupBoxRecurring.Size = new System.Drawing.Size(360, 51);
			this.groupBoxRecurring.TabIndex = 4;
			this.groupBoxRecurring.TabStop = false;
			this.groupBoxRecurring.Text = "Recurring";
			// 
			// checkBoxDeleteRecurring
			// 
			this.checkBoxDeleteRecurring.AutoSize = true;
			this.checkBoxDeleteRecurring.Checked = true;
			this.checkBoxDeleteRecurring.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDeleteRecurring.Location = new System.Drawing.Point(10, 20);
			this.checkBoxDeleteRecurring.Name = "checkBoxDeleteRecurring";
			this.checkBoxDeleteRecurring.Size = new System.Drawing.Size(319, 17);
			this.checkBoxDeleteRecurring.TabIndex = 0;
			this.checkBoxDeleteRecurring.Text = "Delete the portion of the recurrences within the selected dates";
			this.checkBoxDeleteRecurring.UseVisualStyleBackColor = true;
			// 
			// groupBoxSchedules
			// 
			this.groupBoxSchedules.Controls.Add(this.checkedListBoxSchedules);
			this.groupBoxSchedules.Controls.Add(this.checkBoxAllSchedules);
			this.groupBoxSchedules.Location = new System.Drawing.Point(13, 93);
			this.groupBoxSchedules.Name = "groupBoxSchedules";
			this.groupBoxSchedules.Size = new System.Drawing.Size(168, 144);
			this.groupBoxSchedules.TabIndex = 5;
			this.groupBoxSchedules.TabStop = false;
			this.groupBoxSchedules.Text = "Schedules";
			// 
			// checkedListBoxSchedules
			// 
			this.checkedListBoxSchedules.CheckOnClick = true;
			this.checkedListBoxSchedules.FormattingEnabled = true;
			this.checkedListBoxSchedules.Location = new System.Drawing.Point(6, 41);
			this.checkedListBoxSchedules.Name = "checkedListBoxSchedules";
			this.checkedListBoxSchedules.Size = new System.Drawing.Size(156, 94);
			this.checkedListBoxSchedules.TabIndex = 1;
			this.checkedListBoxSchedules.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxSchedules_SelectedIndexChanged);
			// 
			// checkBoxAllSchedules
			// 
			this.checkBoxAllSchedules.AutoSize = true;
			this.checkBoxAllSchedules.Checked = true;
			this.checkBoxAllSchedules.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAllSchedules.Location = new System.Drawing.Point(6, 17);
			this.checkBoxAllSchedules.Name = "checkBoxAllSchedules";
			this.checkBoxAllSchedules.Size = new System.Drawing.Size(90, 17);
			this.checkBoxAllSchedules.TabIndex = 0;
			this.checkBoxAllSchedules.Text = "All Schedules";
			this.checkBoxAllSchedules.UseVisualStyleBackColor = true;
			this.checkBoxAllSchedules.CheckedChanged += new System.EventHandler(this.checkBoxAllSchedules_CheckedChanged);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 336);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(360, 23);
			this.progressBar.TabIndex = 6;
			// 
			// MassDeleteDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 374);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.groupBoxSchedules);
			this.Controls.Add(this.groupBoxRecurring);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxEventTypes);
			this.Controls.Add(this.groupBoxDates);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MassDeleteDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mass Delete";
			this.groupBoxDates.ResumeLayout(false);
			this.groupBoxDates.PerformLayout();
			this.groupBoxEventTypes.ResumeLayout(false);
			this.groupBoxEventTypes.PerformLayout();
			this.groupBoxRecurring.ResumeLayout(false);
			this.groupBoxRecurring.PerformLayout();
			this.groupBoxSchedules.ResumeLayout(false);
			this.groupBoxSchedules.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBoxDates;
		private System.Windows.Forms.GroupBox groupBoxEventTypes;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBoxRecurring;
		private System.Windows.Forms.GroupBox groupBoxSchedules;
		private System.Windows.Forms.CheckBox checkBoxLockedUnavailables;
		private System.Windows.Forms.CheckBox checkBoxUnlockedUnavailables;
		private System.Windows.Forms.CheckBox checkBoxLockedTimeoffs;
		private System.Windows.Forms.CheckBox checkBoxUnlockedTimeoffs;
		private System.Windows.Forms.CheckBox checkBoxLockedShifts;
		private System.Windows.Forms.CheckBox checkBoxUnlockedShifts;
		private System.Windows.Forms.CheckBox checkBoxLockedJobs;
		private System.Windows.Forms.CheckBox checkBoxUnlockedJobs;
		private System.Windows.Forms.CheckBox checkBoxLockedBreaks;
		private System.Windows.Forms.CheckBox checkBoxUnlockedBreaks;
		private System.Windows.Forms.CheckBox checkBoxDeleteRecurring;
		private System.Windows.Forms.CheckedListBox checkedListBoxSchedules;
		private System.Windows.Forms.CheckBox checkBoxAllSchedules;
		private System.Windows.Forms.ProgressBar progressBar;
	}
}
