namespace YourSiteExplorer.Pages
{
	partial class SchedulePage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulePage));
			this.kryptonButtonManageScheduleExclusionList = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.lblDisableForDay = new System.Windows.Forms.Label();
			this.checkBoxIsSundayDisabled = new System.Windows.Forms.CheckBox();
			this.checkBoxIsSaturdayDisabled = new System.Windows.Forms.CheckBox();
			this.checkBoxIsFridayDisabled = new System.Windows.Forms.CheckBox();
			this.checkBoxIsThursdayDisabled = new System.Windows.Forms.CheckBox();
			this.checkBoxIsWednesdayDisabled = new System.Windows.Forms.CheckBox();
			this.checkBoxIsTuesdayDisabled = new System.Windows.Forms.CheckBox();
			this.checkBoxIsMondayDisabled = new System.Windows.Forms.CheckBox();
			this.comboBoxSundayEndTime = new System.Windows.Forms.ComboBox();
			this.comboBoxSaturdayEndTime = new System.Windows.Forms.ComboBox();
			this.comboBoxFridayEndTime = new System.Windows.Forms.ComboBox();
			this.comboBoxThursdayEndTime = new System.Windows.Forms.ComboBox();
			this.comboBoxWednesdayEndTime = new System.Windows.Forms.ComboBox();
			this.comboBoxTuesdayEndTime = new System.Windows.Forms.ComboBox();
			this.comboBoxMondayEndTime = new System.Windows.Forms.ComboBox();
			this.comboBoxSundayStartTime = new System.Windows.Forms.ComboBox();
			this.comboBoxSaturdayStartTime = new System.Windows.Forms.ComboBox();
			this.comboBoxFridayStartTime = new System.Windows.Forms.ComboBox();
			this.comboBoxThursdayStartTime = new System.Windows.Forms.ComboBox();
			this.comboBoxWednesdayStartTime = new System.Windows.Forms.ComboBox();
			this.comboBoxTuesdayStartTime = new System.Windows.Forms.ComboBox();
			this.comboBoxMondayStartTime = new System.Windows.Forms.ComboBox();
			this.lblSunday = new System.Windows.Forms.Label();
			this.lblSaturday = new System.Windows.Forms.Label();
			this.lblFriday = new System.Windows.Forms.Label();
			this.lblThursday = new System.Windows.Forms.Label();
			this.lblWednesday = new System.Windows.Forms.Label();
			this.lblTuesday = new System.Windows.Forms.Label();
			this.lblMonday = new System.Windows.Forms.Label();
			this.lblEndTime = new System.Windows.Forms.Label();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.lblScheduleExclusionList = new System.Windows.Forms.Label();
			this.lblScheduleName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.ucScheduleExclusionList = new YourSiteExplorer.Controls.EntityCollectionControl();
			this.mGeneralPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mSchedulePanel = new System.Windows.Forms.TableLayoutPanel();
			this.panelContentContainer.SuspendLayout();
			this.mGeneralPanel.SuspendLayout();
			this.mSchedulePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonHeader
			// 
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
			this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
			this.kryptonHeader.Values.Image = null;
			// 
			// informationBarControl
			// 
			resources.ApplyResources(this.informationBarControl, "informationBarControl");
			// 
			// panelContentContainer
			// 
			this.panelContentContainer.Controls.Add(this.mSchedulePanel);
			this.panelContentContainer.Controls.Add(this.mGeneralPanel);
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			// 
			// kryptonButtonManageScheduleExclusionList
			// 
			resources.ApplyResources(this.kryptonButtonManageScheduleExclusionList, "kryptonButtonManageScheduleExclusionList");
			this.kryptonButtonManageScheduleExclusionList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.kryptonButtonManageScheduleExclusionList.Name = "kryptonButtonManageScheduleExclusionList";
			this.kryptonButtonManageScheduleExclusionList.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
			this.kryptonButtonManageScheduleExclusionList.Values.Image = null;
			this.kryptonButtonManageScheduleExclusionList.Values.ImageStates.ImageCheckedNormal = null;
			this.kryptonButtonManageScheduleExclusionList.Values.ImageStates.ImageCheckedPressed = null;
			this.kryptonButtonManageScheduleExclusionList.Values.ImageStates.ImageCheckedTracking = null;
			this.kryptonButtonManageScheduleExclusionList.Values.Text = resources.GetString("kryptonButtonManageScheduleExclusionList.Values.Text");
			this.kryptonButtonManageScheduleExclusionList.Click += new System.EventHandler(this.kryptonButtonManageScheduleExclusionList_Click);
			// 
			// lblDisableForDay
			// 
			resources.ApplyResources(this.lblDisableForDay, "lblDisableForDay");
			this.lblDisableForDay.Name = "lblDisableForDay";
			// 
			// checkBoxIsSundayDisabled
			// 
			resources.ApplyResources(this.checkBoxIsSundayDisabled, "checkBoxIsSundayDisabled");
			this.checkBoxIsSundayDisabled.Name = "checkBoxIsSundayDisabled";
			this.checkBoxIsSundayDisabled.UseVisualStyleBackColor = true;
			this.checkBoxIsSundayDisabled.CheckedChanged += new System.EventHandler(this.checkBoxIsSundayDisabled_CheckedChanged);
			// 
			// checkBoxIsSaturdayDisabled
			// 
			resources.ApplyResources(this.checkBoxIsSaturdayDisabled, "checkBoxIsSaturdayDisabled");
			this.checkBoxIsSaturdayDisabled.Name = "checkBoxIsSaturdayDisabled";
			this.checkBoxIsSaturdayDisabled.UseVisualStyleBackColor = true;
			this.checkBoxIsSaturdayDisabled.CheckedChanged += new System.EventHandler(this.checkBoxIsSaturdayDisabled_CheckedChanged);
			// 
			// checkBoxIsFridayDisabled
			// 
			resources.ApplyResources(this.checkBoxIsFridayDisabled, "checkBoxIsFridayDisabled");
			this.checkBoxIsFridayDisabled.Name = "checkBoxIsFridayDisabled";
			this.checkBoxIsFridayDisabled.UseVisualStyleBackColor = true;
			this.checkBoxIsFridayDisabled.CheckedChanged += new System.EventHandler(this.checkBoxIsFridayDisabled_CheckedChanged);
			// 
			// checkBoxIsThursdayDisabled
			// 
			resources.ApplyResources(this.checkBoxIsThursdayDisabled, "checkBoxIsThursdayDisabled");
			this.checkBoxIsThursdayDisabled.Name = "checkBoxIsThursdayDisabled";
			this.checkBoxIsThursdayDisabled.UseVisualStyleBackColor = true;
			this.checkBoxIsThursdayDisabled.CheckedChanged += new System.EventHandler(this.checkBoxIsThursdayDisabled_CheckedChanged);
			// 
			// checkBoxIsWednesdayDisabled
			// 
			resources.ApplyResources(this.checkBoxIsWednesdayDisabled, "checkBoxIsWednesdayDisabled");
			this.checkBoxIsWednesdayDisabled.Name = "checkBoxIsWednesdayDisabled";
			this.checkBoxIsWednesdayDisabled.UseVisualStyleBackColor = true;
			this.checkBoxIsWednesdayDisabled.CheckedChanged += new System.EventHandler(this.checkBoxIsWednesdayDisabled_CheckedChanged);
			// 
			// checkBoxIsTuesdayDisabled
			// 
			resources.ApplyResources(this.checkBoxIsTuesdayDisabled, "checkBoxIsTuesdayDisabled");
			this.checkBoxIsTuesdayDisabled.Name = "checkBoxIsTuesdayDisabled";
			this.checkBoxIsTuesdayDisabled.UseVisualStyleBackColor = true;
			this.checkBoxIsTuesdayDisabled.CheckedChanged += new System.EventHandler(this.checkBoxIsTuesdayDisabled_CheckedChanged);
			// 
			// checkBoxIsMondayDisabled
			// 
			resources.ApplyResources(this.checkBoxIsMondayDisabled, "checkBoxIsMondayDisabled");
			this.checkBoxIsMondayDisabled.Name = "checkBoxIsMondayDisabled";
			this.checkBoxIsMondayDisabled.UseVisualStyleBackColor = true;
			this.checkBoxIsMondayDisabled.CheckedChanged += new System.EventHandler(this.checkBoxIsMondayDisabled_CheckedChanged);
			// 
			// comboBoxSundayEndTime
			// 
			this.comboBoxSundayEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSundayEndTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSundayEndTime, "comboBoxSundayEndTime");
			this.comboBoxSundayEndTime.Name = "comboBoxSundayEndTime";
			// 
			// comboBoxSaturdayEndTime
			// 
			this.comboBoxSaturdayEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSaturdayEndTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSaturdayEndTime, "comboBoxSaturdayEndTime");
			this.comboBoxSaturdayEndTime.Name = "comboBoxSaturdayEndTime";
			// 
			// comboBoxFridayEndTime
			// 
			this.comboBoxFridayEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFridayEndTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxFridayEndTime, "comboBoxFridayEndTime");
			this.comboBoxFridayEndTime.Name = "comboBoxFridayEndTime";
			// 
			// comboBoxThursdayEndTime
			// 
			this.comboBoxThursdayEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxThursdayEndTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxThursdayEndTime, "comboBoxThursdayEndTime");
			this.comboBoxThursdayEndTime.Name = "comboBoxThursdayEndTime";
			// 
			// comboBoxWednesdayEndTime
			// 
			this.comboBoxWednesdayEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWednesdayEndTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxWednesdayEndTime, "comboBoxWednesdayEndTime");
			this.comboBoxWednesdayEndTime.Name = "comboBoxWednesdayEndTime";
			// 
			// comboBoxTuesdayEndTime
			// 
			this.comboBoxTuesdayEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTuesdayEndTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxTuesdayEndTime, "comboBoxTuesdayEndTime");
			this.comboBoxTuesdayEndTime.Name = "comboBoxTuesdayEndTime";
			// 
			// comboBoxMondayEndTime
			// 
			this.comboBoxMondayEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMondayEndTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxMondayEndTime, "comboBoxMondayEndTime");
			this.comboBoxMondayEndTime.Name = "comboBoxMondayEndTime";
			// 
			// comboBoxSundayStartTime
			// 
			this.comboBoxSundayStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSundayStartTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSundayStartTime, "comboBoxSundayStartTime");
			this.comboBoxSundayStartTime.Name = "comboBoxSundayStartTime";
			// 
			// comboBoxSaturdayStartTime
			// 
			this.comboBoxSaturdayStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSaturdayStartTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSaturdayStartTime, "comboBoxSaturdayStartTime");
			this.comboBoxSaturdayStartTime.Name = "comboBoxSaturdayStartTime";
			// 
			// comboBoxFridayStartTime
			// 
			this.comboBoxFridayStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFridayStartTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxFridayStartTime, "comboBoxFridayStartTime");
			this.comboBoxFridayStartTime.Name = "comboBoxFridayStartTime";
			// 
			// comboBoxThursdayStartTime
			// 
			this.comboBoxThursdayStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxThursdayStartTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxThursdayStartTime, "comboBoxThursdayStartTime");
			this.comboBoxThursdayStartTime.Name = "comboBoxThursdayStartTime";
			// 
			// comboBoxWednesdayStartTime
			// 
			this.comboBoxWednesdayStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWednesdayStartTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxWednesdayStartTime, "comboBoxWednesdayStartTime");
			this.comboBoxWednesdayStartTime.Name = "comboBoxWednesdayStartTime";
			// 
			// comboBoxTuesdayStartTime
			// 
			this.comboBoxTuesdayStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTuesdayStartTime.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxTuesdayStartTime, "comboBoxTuesdayStartTime");
			this.comboBoxTuesdayStartTime.Name = "comboBoxTuesdayStartTime";
			// 
			// comboBoxMondayStartTime
			// 
			this.comboBoxMondayStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxMondayStartTime, "comboBoxMondayStartTime");
			this.comboBoxMondayStartTime.FormattingEnabled = true;
			this.comboBoxMondayStartTime.Name = "comboBoxMondayStartTime";
			// 
			// lblSunday
			// 
			resources.ApplyResources(this.lblSunday, "lblSunday");
			this.lblSunday.Name = "lblSunday";
			// 
			// lblSaturday
			// 
			resources.ApplyResources(this.lblSaturday, "lblSaturday");
			this.lblSaturday.Name = "lblSaturday";
			// 
			// lblFriday
			// 
			resources.ApplyResources(this.lblFriday, "lblFriday");
			this.lblFriday.Name = "lblFriday";
			// 
			// lblThursday
			// 
			resources.ApplyResources(this.lblThursday, "lblThursday");
			this.lblThursday.Name = "lblThursday";
			// 
			// lblWednesday
			// 
			resources.ApplyResources(this.lblWednesday, "lblWednesday");
			this.lblWednesday.Name = "lblWednesday";
			// 
			// lblTuesday
			// 
			resources.ApplyResources(this.lblTuesday, "lblTuesday");
			this.lblTuesday.Name = "lblTuesday";
			// 
			// lblMonday
			// 
			resources.ApplyResources(this.lblMonday, "lblMonday");
			this.lblMonday.Name = "lblMonday";
			// 
			// lblEndTime
			// 
			resources.ApplyResources(this.lblEndTime, "lblEndTime");
			this.lblEndTime.Name = "lblEndTime";
			// 
			// lblStartTime
			// 
			resources.ApplyResources(this.lblStartTime, "lblStartTime");
			this.lblStartTime.Name = "lblStartTime";
			// 
			// lblScheduleExclusionList
			// 
			resources.ApplyResources(this.lblScheduleExclusionList, "lblScheduleExclusionList");
			this.lblScheduleExclusionList.Name = "lblScheduleExclusionList";
			// 
			// lblScheduleName
			// 
			resources.ApplyResources(this.lblScheduleName, "lblScheduleName");
			this.lblScheduleName.Name = "lblScheduleName";
			// 
			// textBoxName
			// 
			resources.ApplyResources(this.textBoxName, "textBoxName");
			this.textBoxName.Name = "textBoxName";
			// 
			// ucScheduleExclusionList
			// 
			resources.ApplyResources(this.ucScheduleExclusionList, "ucScheduleExclusionList");
			this.ucScheduleExclusionList.Name = "ucScheduleExclusionList";
			this.ucScheduleExclusionList.LaunchSelectionDialog += new System.EventHandler(this.ucScheduleExclusionList_LaunchSelectionDialog);
			this.ucScheduleExclusionList.EnabledChanged += new System.EventHandler(this.ucScheduleExclusionList_EnabledChanged);
			// 
			// mGeneralPanel
			// 
			resources.ApplyResources(this.mGeneralPanel, "mGeneralPanel");
			this.mGeneralPanel.Controls.Add(this.lblScheduleName, 0, 0);
			this.mGeneralPanel.Controls.Add(this.kryptonButtonManageScheduleExclusionList, 2, 1);
			this.mGeneralPanel.Controls.Add(this.ucScheduleExclusionList, 1, 1);
			this.mGeneralPanel.Controls.Add(this.textBoxName, 1, 0);
			this.mGeneralPanel.Controls.Add(this.lblScheduleExclusionList, 0, 1);
			this.mGeneralPanel.Name = "mGeneralPanel";
			// 
			// mSchedulePanel
			// 
			resources.ApplyResources(this.mSchedulePanel, "mSchedulePanel");
			this.mSchedulePanel.Controls.Add(this.lblMonday, 1, 0);
			this.mSchedulePanel.Controls.Add(this.lblTuesday, 2, 0);
			this.mSchedulePanel.Controls.Add(this.checkBoxIsSundayDisabled, 7, 3);
			this.mSchedulePanel.Controls.Add(this.lblDisableForDay, 0, 3);
			this.mSchedulePanel.Controls.Add(this.checkBoxIsSaturdayDisabled, 6, 3);
			this.mSchedulePanel.Controls.Add(this.lblWednesday, 3, 0);
			this.mSchedulePanel.Controls.Add(this.checkBoxIsFridayDisabled, 5, 3);
			this.mSchedulePanel.Controls.Add(this.lblThursday, 4, 0);
			this.mSchedulePanel.Controls.Add(this.checkBoxIsThursdayDisabled, 4, 3);
			this.mSchedulePanel.Controls.Add(this.lblFriday, 5, 0);
			this.mSchedulePanel.Controls.Add(this.checkBoxIsWednesdayDisabled, 3, 3);
			this.mSchedulePanel.Controls.Add(this.lblSaturday, 6, 0);
			this.mSchedulePanel.Controls.Add(this.checkBoxIsTuesdayDisabled, 2, 3);
			this.mSchedulePanel.Controls.Add(this.lblSunday, 7, 0);
			this.mSchedulePanel.Controls.Add(this.checkBoxIsMondayDisabled, 1, 3);
			this.mSchedulePanel.Controls.Add(this.lblStartTime, 0, 1);
			this.mSchedulePanel.Controls.Add(this.lblEndTime, 0, 2);
			this.mSchedulePanel.Controls.Add(this.comboBoxMondayStartTime, 1, 1);
			this.mSchedulePanel.Controls.Add(this.comboBoxSundayEndTime, 7, 2);
			this.mSchedulePanel.Controls.Add(this.comboBoxTuesdayStartTime, 2, 1);
			this.mSchedulePanel.Controls.Add(this.comboBoxSaturdayEndTime, 6, 2);
			this.mSchedulePanel.Controls.Add(this.comboBoxWednesdayStartTime, 3, 1);
			this.mSchedulePanel.Controls.Add(this.comboBoxFridayEndTime, 5, 2);
			this.mSchedulePanel.Controls.Add(this.comboBoxThursdayStartTime, 4, 1);
			this.mSchedulePanel.Controls.Add(this.comboBoxThursdayEndTime, 4, 2);
			this.mSchedulePanel.Controls.Add(this.comboBoxFridayStartTime, 5, 1);
			this.mSchedulePanel.Controls.Add(this.comboBoxWednesdayEndTime, 3, 2);
			this.mSchedulePanel.Controls.Add(this.comboBoxSaturdayStartTime, 6, 1);
			this.mSchedulePanel.Controls.Add(this.comboBoxTuesdayEndTime, 2, 2);
			this.mSchedulePanel.Controls.Add(this.comboBoxSundayStartTime, 7, 1);
			this.mSchedulePanel.Controls.Add(this.comboBoxMondayEndTime, 1, 2);
			this.mSchedulePanel.Name = "mSchedulePanel";
			// 
			// SchedulePage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SchedulePage";
			this.panelContentContainer.ResumeLayout(false);
			this.mGeneralPanel.ResumeLayout(false);
			this.mGeneralPanel.PerformLayout();
			this.mSchedulePanel.ResumeLayout(false);
			this.mSchedulePanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonManageScheduleExclusionList;
		private System.Windows.Forms.Label lblDisableForDay;
		private System.Windows.Forms.CheckBox checkBoxIsSundayDisabled;
		private System.Windows.Forms.CheckBox checkBoxIsSaturdayDisabled;
		private System.Windows.Forms.CheckBox checkBoxIsFridayDisabled;
		private System.Windows.Forms.CheckBox checkBoxIsThursdayDisabled;
		private System.Windows.Forms.CheckBox checkBoxIsWednesdayDisabled;
		private System.Windows.Forms.CheckBox checkBoxIsTuesdayDisabled;
		private System.Windows.Forms.CheckBox checkBoxIsMondayDisabled;
		private System.Windows.Forms.ComboBox comboBoxSundayEndTime;
		private System.Windows.Forms.ComboBox comboBoxSaturdayEndTime;
		private System.Windows.Forms.ComboBox comboBoxFridayEndTime;
		private System.Windows.Forms.ComboBox comboBoxThursdayEndTime;
		private System.Windows.Forms.ComboBox comboBoxWednesdayEndTime;
		private System.Windows.Forms.ComboBox comboBoxTuesdayEndTime;
		private System.Windows.Forms.ComboBox comboBoxMondayEndTime;
		private System.Windows.Forms.ComboBox comboBoxSundayStartTime;
		private System.Windows.Forms.ComboBox comboBoxSaturdayStartTime;
		private System.Windows.Forms.ComboBox comboBoxFridayStartTime;
		private System.Windows.Forms.ComboBox comboBoxThursdayStartTime;
		private System.Windows.Forms.ComboBox comboBoxWednesdayStartTime;
		private System.Windows.Forms.ComboBox comboBoxTuesdayStartTime;
		private System.Windows.Forms.ComboBox comboBoxMondayStartTime;
		private System.Windows.Forms.Label lblSunday;
		private System.Windows.Forms.Label lblSaturday;
		private System.Windows.Forms.Label lblFriday;
		private System.Windows.Forms.Label lblThursday;
		private System.Windows.Forms.Label lblWednesday;
		private System.Windows.Forms.Label lblTuesday;
		private System.Windows.Forms.Label lblMonday;
		private System.Windows.Forms.Label lblEndTime;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.Label lblScheduleExclusionList;
		private System.Windows.Forms.Label lblScheduleName;
		private System.Windows.Forms.TextBox textBoxName;
		private YourSiteExplorer.Controls.EntityCollectionControl ucScheduleExclusionList;
		private System.Windows.Forms.TableLayoutPanel mGeneralPanel;
		private System.Windows.Forms.TableLayoutPanel mSchedulePanel;
	}
}
