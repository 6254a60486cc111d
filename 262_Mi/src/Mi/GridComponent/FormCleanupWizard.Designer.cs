namespace Mi.GridComponent
{
    partial class FormCleanupWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCleanupWizard));
            this.btnRun = new System.Windows.Forms.Button();
            this.deleteMessages = new System.Windows.Forms.CheckBox();
            this.deleteVoice = new System.Windows.Forms.CheckBox();
            this.dateDeleteOlder = new System.Windows.Forms.DateTimePicker();
            this.lblType = new System.Windows.Forms.Label();
            this.results = new System.Windows.Forms.Label();
            this.deleteOlderthanRadio = new System.Windows.Forms.RadioButton();
            this.deleteRangeRadio = new System.Windows.Forms.RadioButton();
            this.dateRangeFrom = new System.Windows.Forms.DateTimePicker();
            this.dateRangeTo = new System.Windows.Forms.DateTimePicker();
            this.lblGreater = new System.Windows.Forms.Label();
            this.lblLess = new System.Windows.Forms.Label();
            this.deleteOneAtATimeCheckBox = new System.Windows.Forms.CheckBox();
            this.deleteTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.results2 = new System.Windows.Forms.Label();
            this.deleteMonthRadio = new System.Windows.Forms.RadioButton();
            this.dateDeleteMonth = new System.Windows.Forms.DateTimePicker();
            this.deleteDayRadio = new System.Windows.Forms.RadioButton();
            this.dateDeleteDay = new System.Windows.Forms.DateTimePicker();
            this.deleteQueryRadio = new System.Windows.Forms.RadioButton();
            this.deleteQuery = new System.Windows.Forms.TextBox();
            this.deleteCase = new System.Windows.Forms.CheckBox();
            this.publishCompleteCheckBox = new System.Windows.Forms.CheckBox();
            this.publishTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(476, 371);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(120, 23);
            this.btnRun.TabIndex = 0;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // deleteMessages
            // 
            this.deleteMessages.AutoSize = true;
            this.deleteMessages.Location = new System.Drawing.Point(261, 297);
            this.deleteMessages.Name = "deleteMessages";
            this.deleteMessages.Size = new System.Drawing.Size(76, 17);
            this.deleteMessages.TabIndex = 1;
            this.deleteMessages.Text = "Multimedia";
            this.deleteMessages.UseVisualStyleBackColor = true;
            // 
            // deleteVoice
            // 
            this.deleteVoice.AutoSize = true;
            this.deleteVoice.Location = new System.Drawing.Point(261, 320);
            this.deleteVoice.Name = "deleteVoice";
            this.deleteVoice.Size = new System.Drawing.Size(53, 17);
            this.deleteVoice.TabIndex = 2;
            this.deleteVoice.Text = "Voice";
            this.deleteVoice.UseVisualStyleBackColor = true;
            // 
            // dateDeleteOlder
            // 
            this.dateDeleteOlder.CustomFormat = "";
            this.dateDeleteOlder.Enabled = false;
            this.dateDeleteOlder.Location = new System.Drawing.Point(261, 130);
            this.dateDeleteOlder.Name = "dateDeleteOlder";
            this.dateDeleteOlder.Size = new System.Drawing.Size(204, 20);
            this.dateDeleteOlder.TabIndex = 3;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(76, 297);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(145, 13);
            this.lblType.TabIndex = 5;
            this.lblType.Text = "Type of documents to delete:";
            // 
            // results
            // 
            this.results.AutoSize = true;
            this.results.Location = new System.Drawing.Point(25, 347);
            this.results.Name = "results";
            this.results.Size = new System.Drawing.Size(13, 13);
            this.results.TabIndex = 6;
            this.results.Text = "  ";
            // 
            // deleteOlderthanRadio
            // 
            this.deleteOlderthanRadio.AutoSize = true;
            this.deleteOlderthanRadio.Location = new System.Drawing.Point(52, 131);
            this.deleteOlderthanRadio.Name = "deleteOlderthanRadio";
            this.deleteOlderthanRadio.Size = new System.Drawing.Size(164, 17);
            this.deleteOlderthanRadio.TabIndex = 7;
            this.deleteOlderthanRadio.Text = "Delete documents older than:";
            this.deleteOlderthanRadio.UseVisualStyleBackColor = true;
            this.deleteOlderthanRadio.CheckedChanged += new System.EventHandler(this.deleteOlderthanRadio_CheckedChanged);
            // 
            // deleteRangeRadio
            // 
            this.deleteRangeRadio.AutoSize = true;
            this.deleteRangeRadio.Location = new System.Drawing.Point(52, 186);
            this.deleteRangeRadio.Name = "deleteRangeRadio";
            this.deleteRangeRadio.Size = new System.Drawing.Size(179, 17);
            this.deleteRangeRadio.TabIndex = 8;
            this.deleteRangeRadio.Text = "Delete documents in date range:";
            this.deleteRangeRadio.UseVisualStyleBackColor = true;
            this.deleteRangeRadio.CheckedChanged += new System.EventHandler(this.deleteRangeRadio_CheckedChanged);
            // 
            // dateRangeFrom
            // 
            this.dateRangeFrom.CustomFormat = "MMMM dd, yyyy";
            this.dateRangeFrom.Enabled = false;
            this.dateRangeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateRangeFrom.Location = new System.Drawing.Point(261, 184);
            this.dateRangeFrom.Name = "dateRangeFrom";
            this.dateRangeFrom.Size = new System.Drawing.Size(140, 20);
            this.dateRangeFrom.TabIndex = 9;
            this.dateRangeFrom.ValueChanged += new System.EventHandler(this.dateRangeFrom_ValueChanged);
            // 
            // dateRangeTo
            // 
            this.dateRangeTo.CustomFormat = "MMMM dd, yyyy";
            this.dateRangeTo.Enabled = false;
            this.dateRangeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateRangeTo.Location = new System.Drawing.Point(411, 184);
            this.dateRangeTo.Name = "dateRangeTo";
            this.dateRangeTo.Size = new System.Drawing.Size(140, 20);
            this.dateRangeTo.TabIndex = 10;
            // 
            // lblGreater
            // 
            this.lblGreater.AutoSize = true;
            this.lblGreater.Enabled = false;
            this.lblGreater.Location = new System.Drawing.Point(261, 168);
            this.lblGreater.Name = "lblGreater";
            this.lblGreater.Size = new System.Drawing.Size(110, 13);
            this.lblGreater.TabIndex = 11;
            this.lblGreater.Text = "Greater than or equal:";
            // 
            // lblLess
            // 
            this.lblLess.AutoSize = true;
            this.lblLess.Enabled = false;
            this.lblLess.Location = new System.Drawing.Point(411, 168);
            this.lblLess.Name = "lblLess";
            this.lblLess.Size = new System.Drawing.Size(97, 13);
            this.lblLess.TabIndex = 12;
            this.lblLess.Text = "Less than or equal:";
            // 
            // deleteOneAtATimeCheckBox
            // 
            this.deleteOneAtATimeCheckBox.AutoSize = true;
            this.deleteOneAtATimeCheckBox.Location = new System.Drawing.Point(380, 285);
            this.deleteOneAtATimeCheckBox.Name = "deleteOneAtATimeCheckBox";
            this.deleteOneAtATimeCheckBox.Size = new System.Drawing.Size(121, 17);
            this.deleteOneAtATimeCheckBox.TabIndex = 13;
            this.deleteOneAtATimeCheckBox.Text = "Delete one at a time";
            this.deleteTooltip.SetToolTip(this.deleteOneAtATimeCheckBox, resources.GetString("deleteOneAtATimeCheckBox.ToolTip"));
            this.deleteOneAtATimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // deleteTooltip
            // 
            this.deleteTooltip.AutoPopDelay = 30000;
            this.deleteTooltip.InitialDelay = 500;
            this.deleteTooltip.ReshowDelay = 100;
            // 
            // results2
            // 
            this.results2.AutoSize = true;
            this.results2.Location = new System.Drawing.Point(25, 367);
            this.results2.Name = "results2";
            this.results2.Size = new System.Drawing.Size(13, 13);
            this.results2.TabIndex = 14;
            this.results2.Text = "  ";
            // 
            // deleteMonthRadio
            // 
            this.deleteMonthRadio.AutoSize = true;
            this.deleteMonthRadio.Location = new System.Drawing.Point(52, 90);
            this.deleteMonthRadio.Name = "deleteMonthRadio";
            this.deleteMonthRadio.Size = new System.Drawing.Size(176, 17);
            this.deleteMonthRadio.TabIndex = 16;
            this.deleteMonthRadio.Text = "Delete documents in this month:";
            this.deleteMonthRadio.UseVisualStyleBackColor = true;
            this.deleteMonthRadio.CheckedChanged += new System.EventHandler(this.deleteMonthRadio_CheckedChanged);
            // 
            // dateDeleteMonth
            // 
            this.dateDeleteMonth.CustomFormat = "MMMM yyyy";
            this.dateDeleteMonth.Enabled = false;
            this.dateDeleteMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateDeleteMonth.Location = new System.Drawing.Point(261, 89);
            this.dateDeleteMonth.Name = "dateDeleteMonth";
            this.dateDeleteMonth.ShowUpDown = true;
            this.dateDeleteMonth.Size = new System.Drawing.Size(204, 20);
            this.dateDeleteMonth.TabIndex = 15;
            this.dateDeleteMonth.Value = new System.DateTime(2021, 10, 30, 12, 23, 0, 0);
            // 
            // deleteDayRadio
            // 
            this.deleteDayRadio.AutoSize = true;
            this.deleteDayRadio.Checked = true;
            this.deleteDayRadio.Location = new System.Drawing.Point(52, 48);
            this.deleteDayRadio.Name = "deleteDayRadio";
            this.deleteDayRadio.Size = new System.Drawing.Size(172, 17);
            this.deleteDayRadio.TabIndex = 18;
            this.deleteDayRadio.TabStop = true;
            this.deleteDayRadio.Text = "Delete documents on this date:";
            this.deleteDayRadio.UseVisualStyleBackColor = true;
            this.deleteDayRadio.CheckedChanged += new System.EventHandler(this.deleteDayRadio_CheckedChanged);
            // 
            // dateDeleteDay
            // 
            this.dateDeleteDay.CustomFormat = "";
            this.dateDeleteDay.Location = new System.Drawing.Point(261, 47);
            this.dateDeleteDay.Name = "dateDeleteDay";
            this.dateDeleteDay.Size = new System.Drawing.Size(204, 20);
            this.dateDeleteDay.TabIndex = 17;
            // 
            // deleteQueryRadio
            // 
            this.deleteQueryRadio.AutoSize = true;
            this.deleteQueryRadio.Location = new System.Drawing.Point(52, 226);
            this.deleteQueryRadio.Name = "deleteQueryRadio";
            this.deleteQueryRadio.Size = new System.Drawing.Size(139, 17);
            this.deleteQueryRadio.TabIndex = 19;
            this.deleteQueryRadio.Text = "Delete advanced query:";
            this.deleteQueryRadio.UseVisualStyleBackColor = true;
            this.deleteQueryRadio.CheckedChanged += new System.EventHandler(this.deleteQueryRadio_CheckedChanged);
            // 
            // deleteQuery
            // 
            this.deleteQuery.Enabled = false;
            this.deleteQuery.Location = new System.Drawing.Point(261, 226);
            this.deleteQuery.Name = "deleteQuery";
            this.deleteQuery.Size = new System.Drawing.Size(290, 20);
            this.deleteQuery.TabIndex = 20;
            // 
            // deleteCase
            // 
            this.deleteCase.AutoSize = true;
            this.deleteCase.Location = new System.Drawing.Point(261, 274);
            this.deleteCase.Name = "deleteCase";
            this.deleteCase.Size = new System.Drawing.Size(50, 17);
            this.deleteCase.TabIndex = 21;
            this.deleteCase.Text = "Case";
            this.deleteCase.UseVisualStyleBackColor = true;
            // 
            // publishCompleteCheckBox
            // 
            this.publishCompleteCheckBox.AutoSize = true;
            this.publishCompleteCheckBox.Checked = true;
            this.publishCompleteCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.publishCompleteCheckBox.Location = new System.Drawing.Point(380, 308);
            this.publishCompleteCheckBox.Name = "publishCompleteCheckBox";
            this.publishCompleteCheckBox.Size = new System.Drawing.Size(139, 17);
            this.publishCompleteCheckBox.TabIndex = 23;
            this.publishCompleteCheckBox.Text = "Publish record complete";
            this.publishTooltip.SetToolTip(this.publishCompleteCheckBox, "Checking this option will de-queue the item before deleting it.\r\nNOTE: Only applies to Multimedia and Voice items.");
            this.publishCompleteCheckBox.UseVisualStyleBackColor = true;
            // 
            // publishTooltip
            // 
            this.publishTooltip.AutoPopDelay = 30000;
            this.publishTooltip.InitialDelay = 500;
            this.publishTooltip.ReshowDelay = 100;
            // 
            // FormCleanupWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 412);
            this.Controls.Add(this.publishCompleteCheckBox);
            this.Controls.Add(this.deleteCase);
            this.Controls.Add(this.deleteQuery);
            this.Controls.Add(this.deleteQueryRadio);
            this.Controls.Add(this.deleteDayRadio);
            this.Controls.Add(this.dateDeleteDay);
            this.Controls.Add(this.deleteMonthRadio);
            this.Controls.Add(this.dateDeleteMonth);
            this.Controls.Add(this.results2);
            this.Controls.Add(this.deleteOneAtATimeCheckBox);
            this.Controls.Add(this.lblLess);
            this.Controls.Add(this.lblGreater);
            this.Controls.Add(this.dateRangeTo);
            this.Controls.Add(this.dateRangeFrom);
            this.Controls.Add(this.deleteRangeRadio);
            this.Controls.Add(this.deleteOlderthanRadio);
            this.Controls.Add(this.results);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.dateDeleteOlder);
            this.Controls.Add(this.deleteVoice);
            this.Controls.Add(this.deleteMessages);
            this.Controls.Add(this.btnRun);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCleanupWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Document Cleanup Wizard";
            this.Load += new System.EventHandler(this.FormCleanupWizard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.CheckBox deleteMessages;
        private System.Windows.Forms.CheckBox deleteVoice;
        private System.Windows.Forms.DateTimePicker dateDeleteOlder;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label results;
        private System.Windows.Forms.RadioButton deleteOlderthanRadio;
        private System.Windows.Forms.RadioButton deleteRangeRadio;
        private System.Windows.Forms.DateTimePicker dateRangeFrom;
        private System.Windows.Forms.DateTimePicker dateRangeTo;
        private System.Windows.Forms.Label lblGreater;
        private System.Windows.Forms.Label lblLess;
        private System.Windows.Forms.CheckBox deleteOneAtATimeCheckBox;
        private System.Windows.Forms.ToolTip deleteTooltip;
        private System.Windows.Forms.Label results2;
        private System.Windows.Forms.RadioButton deleteMonthRadio;
        private System.Windows.Forms.DateTimePicker dateDeleteMonth;
        private System.Windows.Forms.RadioButton deleteDayRadio;
        private System.Windows.Forms.DateTimePicker dateDeleteDay;
        private System.Windows.Forms.RadioButton deleteQueryRadio;
        private System.Windows.Forms.TextBox deleteQuery;
        private System.Windows.Forms.CheckBox deleteCase;
        private System.Windows.Forms.CheckBox publishCompleteCheckBox;
        private System.Windows.Forms.ToolTip publishTooltip;
    }
}
