namespace YourSiteExplorer.Controls
{
	partial class DataCollectionTCPOAIControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		System.ComponentModel.IContainer components = null;

		#region Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		///		True if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCollectionTCPOAIControl));
            this.textBoxOAIPort = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.labelOAI = new System.Windows.Forms.Label();
            this.groupBoxDataAlarmTimeoutSettings = new System.Windows.Forms.GroupBox();
            this.ucBusinessHoursSchedule = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblNotifyMeDuringTheseBusinessHours = new System.Windows.Forms.Label();
            this.lblDataAlarmTimeoutMinutes = new System.Windows.Forms.Label();
            this.comboBoxDataAlarmTimeoutMinutes = new System.Windows.Forms.ComboBox();
            this.panelContentContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxOAIPort)).BeginInit();
            this.groupBoxDataAlarmTimeoutSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(673, 31);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(673, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.groupBoxDataAlarmTimeoutSettings);
            this.panelContentContainer.Controls.Add(this.textBoxOAIPort);
            this.panelContentContainer.Controls.Add(this.labelOAI);
            this.panelContentContainer.Size = new System.Drawing.Size(673, 217);
            // 
            // textBoxOAIPort
            // 
            this.textBoxOAIPort.AllowNull = true;
            this.textBoxOAIPort.BackGroundColor = System.Drawing.SystemColors.Window;
            this.textBoxOAIPort.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxOAIPort.IntegerValue = ((long)(4000));
            this.textBoxOAIPort.Location = new System.Drawing.Point(136, 51);
            this.textBoxOAIPort.MinValue = ((long)(0));
            this.textBoxOAIPort.Name = "textBoxOAIPort";
            this.textBoxOAIPort.NullString = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.textBoxOAIPort.NumberGroupSeparator = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.textBoxOAIPort.OverflowIndicatorToolTipText = null;
            this.textBoxOAIPort.SelectAllOnFocus = false;
            this.textBoxOAIPort.Size = new System.Drawing.Size(86, 20);
            this.textBoxOAIPort.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InstalledCulture;
            this.textBoxOAIPort.TabIndex = 25;
            this.textBoxOAIPort.Text = "4000";
            // 
            // labelOAI
            // 
            this.labelOAI.AutoSize = true;
            this.labelOAI.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelOAI.Location = new System.Drawing.Point(38, 54);
            this.labelOAI.Name = "labelOAI";
            this.labelOAI.Size = new System.Drawing.Size(92, 13);
            this.labelOAI.TabIndex = 24;
            resources.ApplyResources(this.labelOAI, "labelOAI");
            // 
            // groupBoxDataAlarmTimeoutSettings
            // 
            this.groupBoxDataAlarmTimeoutSettings.Controls.Add(this.ucBusinessHoursSchedule);
            this.groupBoxDataAlarmTimeoutSettings.Controls.Add(this.lblNotifyMeDuringTheseBusinessHours);
            this.groupBoxDataAlarmTimeoutSettings.Controls.Add(this.lblDataAlarmTimeoutMinutes);
            this.groupBoxDataAlarmTimeoutSettings.Controls.Add(this.comboBoxDataAlarmTimeoutMinutes);
            this.groupBoxDataAlarmTimeoutSettings.Location = new System.Drawing.Point(31, 90);
            this.groupBoxDataAlarmTimeoutSettings.Name = "groupBoxDataAlarmTimeoutSettings";
            this.groupBoxDataAlarmTimeoutSettings.Size = new System.Drawing.Size(560, 100);
            this.groupBoxDataAlarmTimeoutSettings.TabIndex = 26;
            this.groupBoxDataAlarmTimeoutSettings.TabStop = false;
            resources.ApplyResources(this.groupBoxDataAlarmTimeoutSettings, "groupBoxDataAlarmTimeoutSettings");
            // 
            // ucBusinessHoursSchedule
            // 
            this.ucBusinessHoursSchedule.CustomHandlingOfClear = false;
            this.ucBusinessHoursSchedule.Location = new System.Drawing.Point(223, 56);
            this.ucBusinessHoursSchedule.Name = "ucBusinessHoursSchedule";
            this.ucBusinessHoursSchedule.Size = new System.Drawing.Size(317, 20);
            this.ucBusinessHoursSchedule.TabIndex = 3;
            // 
            // lblNotifyMeDuringTheseBusinessHours
            // 
            this.lblNotifyMeDuringTheseBusinessHours.AutoSize = true;
            this.lblNotifyMeDuringTheseBusinessHours.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNotifyMeDuringTheseBusinessHours.Location = new System.Drawing.Point(13, 63);
            this.lblNotifyMeDuringTheseBusinessHours.Name = "lblNotifyMeDuringTheseBusinessHours";
            this.lblNotifyMeDuringTheseBusinessHours.Size = new System.Drawing.Size(185, 13);
            this.lblNotifyMeDuringTheseBusinessHours.TabIndex = 2;
            resources.ApplyResources(this.lblNotifyMeDuringTheseBusinessHours, "lblNotifyMeDuringTheseBusinessHours");
            // 
            // lblDataAlarmTimeoutMinutes
            // 
            this.lblDataAlarmTimeoutMinutes.AutoSize = true;
            this.lblDataAlarmTimeoutMinutes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDataAlarmTimeoutMinutes.Location = new System.Drawing.Point(13, 23);
            this.lblDataAlarmTimeoutMinutes.Name = "lblDataAlarmTimeoutMinutes";
            this.lblDataAlarmTimeoutMinutes.Size = new System.Drawing.Size(140, 13);
            this.lblDataAlarmTimeoutMinutes.TabIndex = 1;
            resources.ApplyResources(this.lblDataAlarmTimeoutMinutes, "lblDataAlarmTimeoutMinutes");
            // 
            // comboBoxDataAlarmTimeoutMinutes
            // 
            this.comboBoxDataAlarmTimeoutMinutes.FormattingEnabled = true;
            this.comboBoxDataAlarmTimeoutMinutes.Location = new System.Drawing.Point(223, 20);
            this.comboBoxDataAlarmTimeoutMinutes.Name = "comboBoxDataAlarmTimeoutMinutes";
            this.comboBoxDataAlarmTimeoutMinutes.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDataAlarmTimeoutMinutes.TabIndex = 0;
            // 
            // DataCollectionTCPOAIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataCollectionTCPOAIControl";
            this.Size = new System.Drawing.Size(673, 248);
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxOAIPort)).EndInit();
            this.groupBoxDataAlarmTimeoutSettings.ResumeLayout(false);
            this.groupBoxDataAlarmTimeoutSettings.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
		#endregion
        #region Fields

        private Syncfusion.Windows.Forms.Tools.IntegerTextBox textBoxOAIPort;
        private System.Windows.Forms.Label labelOAI;
        private System.Windows.Forms.GroupBox groupBoxDataAlarmTimeoutSettings;
		private EntityCollectionControl ucBusinessHoursSchedule;
        private System.Windows.Forms.Label lblNotifyMeDuringTheseBusinessHours;
        private System.Windows.Forms.Label lblDataAlarmTimeoutMinutes;
        private System.Windows.Forms.ComboBox comboBoxDataAlarmTimeoutMinutes;

		#endregion

	}
}
