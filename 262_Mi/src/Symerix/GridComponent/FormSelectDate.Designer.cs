namespace Symerix.GridComponent
{
    partial class FormSelectDate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.chkEmail = new System.Windows.Forms.CheckBox();
            this.selectDayRadio = new System.Windows.Forms.RadioButton();
            this.dateSelectDay = new System.Windows.Forms.DateTimePicker();
            this.selectMonthRadio = new System.Windows.Forms.RadioButton();
            this.dateSelectMonth = new System.Windows.Forms.DateTimePicker();
            this.lblLess = new System.Windows.Forms.Label();
            this.lblGreater = new System.Windows.Forms.Label();
            this.dateRangeTo = new System.Windows.Forms.DateTimePicker();
            this.dateRangeFrom = new System.Windows.Forms.DateTimePicker();
            this.selectRangeRadio = new System.Windows.Forms.RadioButton();
            this.selectOlderthanRadio = new System.Windows.Forms.RadioButton();
            this.lblType = new System.Windows.Forms.Label();
            this.dateSelectOlder = new System.Windows.Forms.DateTimePicker();
            this.chkSms = new System.Windows.Forms.CheckBox();
            this.chkChat = new System.Windows.Forms.CheckBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.chkOpenMedia = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkEmail
            // 
            this.chkEmail.AutoSize = true;
            this.chkEmail.Location = new System.Drawing.Point(260, 253);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(51, 17);
            this.chkEmail.TabIndex = 13;
            this.chkEmail.Text = "Email";
            this.chkEmail.UseVisualStyleBackColor = true;
            // 
            // selectDayRadio
            // 
            this.selectDayRadio.AutoSize = true;
            this.selectDayRadio.Checked = true;
            this.selectDayRadio.Location = new System.Drawing.Point(52, 48);
            this.selectDayRadio.Name = "selectDayRadio";
            this.selectDayRadio.Size = new System.Drawing.Size(154, 17);
            this.selectDayRadio.TabIndex = 0;
            this.selectDayRadio.TabStop = true;
            this.selectDayRadio.Text = "Select records on this date:";
            this.selectDayRadio.UseVisualStyleBackColor = true;
            this.selectDayRadio.CheckedChanged += new System.EventHandler(this.selectDayRadio_CheckedChanged);
            // 
            // dateSelectDay
            // 
            this.dateSelectDay.CustomFormat = "";
            this.dateSelectDay.Location = new System.Drawing.Point(261, 47);
            this.dateSelectDay.Name = "dateSelectDay";
            this.dateSelectDay.Size = new System.Drawing.Size(204, 20);
            this.dateSelectDay.TabIndex = 1;
            // 
            // selectMonthRadio
            // 
            this.selectMonthRadio.AutoSize = true;
            this.selectMonthRadio.Location = new System.Drawing.Point(52, 90);
            this.selectMonthRadio.Name = "selectMonthRadio";
            this.selectMonthRadio.Size = new System.Drawing.Size(158, 17);
            this.selectMonthRadio.TabIndex = 2;
            this.selectMonthRadio.Text = "Select records in this month:";
            this.selectMonthRadio.UseVisualStyleBackColor = true;
            this.selectMonthRadio.CheckedChanged += new System.EventHandler(this.selectMonthRadio_CheckedChanged);
            // 
            // dateSelectMonth
            // 
            this.dateSelectMonth.CustomFormat = "MMMM yyyy";
            this.dateSelectMonth.Enabled = false;
            this.dateSelectMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateSelectMonth.Location = new System.Drawing.Point(261, 89);
            this.dateSelectMonth.Name = "dateSelectMonth";
            this.dateSelectMonth.ShowUpDown = true;
            this.dateSelectMonth.Size = new System.Drawing.Size(204, 20);
            this.dateSelectMonth.TabIndex = 3;
            this.dateSelectMonth.Value = new System.DateTime(2021, 10, 30, 12, 23, 0, 0);
            // 
            // lblLess
            // 
            this.lblLess.AutoSize = true;
            this.lblLess.Enabled = false;
            this.lblLess.Location = new System.Drawing.Point(411, 168);
            this.lblLess.Name = "lblLess";
            this.lblLess.Size = new System.Drawing.Size(97, 13);
            this.lblLess.TabIndex = 9;
            this.lblLess.Text = "Less than or equal:";
            // 
            // lblGreater
            // 
            this.lblGreater.AutoSize = true;
            this.lblGreater.Enabled = false;
            this.lblGreater.Location = new System.Drawing.Point(261, 168);
            this.lblGreater.Name = "lblGreater";
            this.lblGreater.Size = new System.Drawing.Size(110, 13);
            this.lblGreater.TabIndex = 7;
            this.lblGreater.Text = "Greater than or equal:";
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
            // dateRangeFrom
            // 
            this.dateRangeFrom.CustomFormat = "MMMM dd, yyyy";
            this.dateRangeFrom.Enabled = false;
            this.dateRangeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateRangeFrom.Location = new System.Drawing.Point(261, 184);
            this.dateRangeFrom.Name = "dateRangeFrom";
            this.dateRangeFrom.Size = new System.Drawing.Size(140, 20);
            this.dateRangeFrom.TabIndex = 8;
            // 
            // selectRangeRadio
            // 
            this.selectRangeRadio.AutoSize = true;
            this.selectRangeRadio.Location = new System.Drawing.Point(52, 186);
            this.selectRangeRadio.Name = "selectRangeRadio";
            this.selectRangeRadio.Size = new System.Drawing.Size(161, 17);
            this.selectRangeRadio.TabIndex = 6;
            this.selectRangeRadio.Text = "Select records in date range:";
            this.selectRangeRadio.UseVisualStyleBackColor = true;
            this.selectRangeRadio.CheckedChanged += new System.EventHandler(this.selectRangeRadio_CheckedChanged);
            // 
            // selectOlderthanRadio
            // 
            this.selectOlderthanRadio.AutoSize = true;
            this.selectOlderthanRadio.Location = new System.Drawing.Point(52, 131);
            this.selectOlderthanRadio.Name = "selectOlderthanRadio";
            this.selectOlderthanRadio.Size = new System.Drawing.Size(146, 17);
            this.selectOlderthanRadio.TabIndex = 4;
            this.selectOlderthanRadio.Text = "Select records older than:";
            this.selectOlderthanRadio.UseVisualStyleBackColor = true;
            this.selectOlderthanRadio.CheckedChanged += new System.EventHandler(this.selectOlderthanRadio_CheckedChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(90, 242);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(100, 13);
            this.lblType.TabIndex = 11;
            this.lblType.Text = "Filter by media type:";
            // 
            // dateSelectOlder
            // 
            this.dateSelectOlder.CustomFormat = "";
            this.dateSelectOlder.Enabled = false;
            this.dateSelectOlder.Location = new System.Drawing.Point(261, 130);
            this.dateSelectOlder.Name = "dateSelectOlder";
            this.dateSelectOlder.Size = new System.Drawing.Size(204, 20);
            this.dateSelectOlder.TabIndex = 5;
            // 
            // chkSms
            // 
            this.chkSms.AutoSize = true;
            this.chkSms.Location = new System.Drawing.Point(338, 230);
            this.chkSms.Name = "chkSms";
            this.chkSms.Size = new System.Drawing.Size(49, 17);
            this.chkSms.TabIndex = 14;
            this.chkSms.Text = "SMS";
            this.chkSms.UseVisualStyleBackColor = true;
            // 
            // chkChat
            // 
            this.chkChat.AutoSize = true;
            this.chkChat.Location = new System.Drawing.Point(260, 230);
            this.chkChat.Name = "chkChat";
            this.chkChat.Size = new System.Drawing.Size(48, 17);
            this.chkChat.TabIndex = 12;
            this.chkChat.Text = "Chat";
            this.chkChat.UseVisualStyleBackColor = true;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(431, 293);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(120, 23);
            this.btnRun.TabIndex = 17;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // chkOpenMedia
            // 
            this.chkOpenMedia.AutoSize = true;
            this.chkOpenMedia.Location = new System.Drawing.Point(338, 253);
            this.chkOpenMedia.Name = "chkOpenMedia";
            this.chkOpenMedia.Size = new System.Drawing.Size(84, 17);
            this.chkOpenMedia.TabIndex = 15;
            this.chkOpenMedia.Text = "Open Media";
            this.chkOpenMedia.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(305, 293);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormSelectDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 345);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.chkOpenMedia);
            this.Controls.Add(this.chkEmail);
            this.Controls.Add(this.selectDayRadio);
            this.Controls.Add(this.dateSelectDay);
            this.Controls.Add(this.selectMonthRadio);
            this.Controls.Add(this.dateSelectMonth);
            this.Controls.Add(this.lblLess);
            this.Controls.Add(this.lblGreater);
            this.Controls.Add(this.dateRangeTo);
            this.Controls.Add(this.dateRangeFrom);
            this.Controls.Add(this.selectRangeRadio);
            this.Controls.Add(this.selectOlderthanRadio);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.dateSelectOlder);
            this.Controls.Add(this.chkSms);
            this.Controls.Add(this.chkChat);
            this.Controls.Add(this.btnRun);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectDate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filter Records By DateCreated";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.RadioButton selectDayRadio;
        private System.Windows.Forms.DateTimePicker dateSelectDay;
        private System.Windows.Forms.RadioButton selectMonthRadio;
        private System.Windows.Forms.DateTimePicker dateSelectMonth;
        private System.Windows.Forms.Label lblLess;
        private System.Windows.Forms.Label lblGreater;
        private System.Windows.Forms.DateTimePicker dateRangeTo;
        private System.Windows.Forms.DateTimePicker dateRangeFrom;
        private System.Windows.Forms.RadioButton selectRangeRadio;
        private System.Windows.Forms.RadioButton selectOlderthanRadio;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.DateTimePicker dateSelectOlder;
        private System.Windows.Forms.CheckBox chkSms;
        private System.Windows.Forms.CheckBox chkChat;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.CheckBox chkOpenMedia;
        private System.Windows.Forms.Button btnClose;
    }
}
