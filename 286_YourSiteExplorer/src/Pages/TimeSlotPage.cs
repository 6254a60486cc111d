/*
 * Builds an edit page for one time slot: a name, seven day check boxes, start and end times and a
 * default flag. The constructor lays out all controls through InitializeComponent and gives each
 * editable control a Tag string. LoadState registers the eleven editable controls while binding is
 * suspended, then hands over to the base class. ResetState puts every control back to its blank
 * value after the base reset.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
	public class TimeSlotPage : DataPageBase
	{
		private IContainer components;
		private Label mNameLabel;
		private CheckBox mSaturdayCheckBox;
		private CheckBox mFridayCheckBox;
		private CheckBox mThursdayCheckBox;
		private CheckBox mWednesdayCheckBox;
		private CheckBox mTuesdayCheckBox;
		private CheckBox mMondayCheckBox;
		private CheckBox mSundayCheckBox;
		private Label mEndTimeLabel;
		private Label mStartTimeLabel;
		private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mEndTimePicker;
		private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mStartTimePicker;
		private TextBox mNameTextBox;
		private CheckBox mUseAsDefaultCheckBox;
		/// <summary>
		/// Note label in row 1 that spans all four table columns; its text comes only from
		/// resources.
		/// </summary>
		private Label mOvernightNoteLabel;

		private TableLayoutPanel tableLayoutPanel1;

		public TimeSlotPage()
			: base()
		{
			// Must run before LoadState or ResetState, because both dereference control fields
			// that are null until this call creates them.
			InitializeComponent();
		}

		#region Public methods

		/// <summary>
		/// Clears every field back to empty, unchecked and midnight. The default check box is
		/// cleared too.
		/// </summary>
		public override void ResetState()
		{
			base.ResetState();
			this.mNameTextBox.Text = String.Empty;
			this.mSundayCheckBox.Checked = false;
			this.mMondayCheckBox.Checked = false;
			this.mTuesdayCheckBox.Checked = false;
			this.mWednesdayCheckBox.Checked = false;
			this.mThursdayCheckBox.Checked = false;
			this.mFridayCheckBox.Checked = false;
			this.mSaturdayCheckBox.Checked = false;
			this.mUseAsDefaultCheckBox.Checked = false;
			// Zero ticks matches the designer's initial 00:00:00 and is the lower end of each
			// picker's 0 to 1.00:00:00 range.
			this.mStartTimePicker.Value = new TimeSpan(0);
			this.mEndTimePicker.Value = new TimeSpan(0);
		}

		public override void FocusFirstControl()
		{
			this.mNameTextBox.Focus();
		}

		public override void LoadState()
		{
			// suspend binding
			BindingSuspended = true;
			this.AddBoundControl(new BindingInfo(this.mNameTextBox));
			this.AddBoundControl(new BindingInfo(this.mSundayCheckBox));
			this.AddBoundControl(new BindingInfo(this.mMondayCheckBox));
			this.AddBoundControl(new BindingInfo(this.mTuesdayCheckBox));
			this.AddBoundControl(new BindingInfo(this.mWednesdayCheckBox));
			this.AddBoundControl(new BindingInfo(this.mThursdayCheckBox));
			this.AddBoundControl(new BindingInfo(this.mFridayCheckBox));
			this.AddBoundControl(new BindingInfo(this.mSaturdayCheckBox));
			this.AddBoundControl(new BindingInfo(this.mStartTimePicker));
			this.AddBoundControl(new BindingInfo(this.mEndTimePicker));
			// The default flag is bound here and ResetState clears it.
			this.AddBoundControl(new BindingInfo(this.mUseAsDefaultCheckBox));
			base.LoadState();
		}

		#endregion Public methods

		#region handleDispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		#endregion handleDispose

		#region Windows Form Designer



		/// <summary>
		/// Table layout: name label and box in row 0, note in row 1, Sunday to Saturday down column
		/// 0 in rows 2 to 8, start and end labels and pickers in columns 2 and 3 of rows 2 and 3,
		/// and the default box at column 2, row 4. Both pickers show seconds.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeSlotPage));
			this.mNameLabel = new System.Windows.Forms.Label();
			this.mSundayCheckBox = new System.Windows.Forms.CheckBox();
			this.mMondayCheckBox = new System.Windows.Forms.CheckBox();
			this.mTuesdayCheckBox = new System.Windows.Forms.CheckBox();
			this.mWednesdayCheckBox = new System.Windows.Forms.CheckBox();
			this.mThursdayCheckBox = new System.Windows.Forms.CheckBox();
			this.mFridayCheckBox = new System.Windows.Forms.CheckBox();
			this.mSaturdayCheckBox = new System.Windows.Forms.CheckBox();
			this.mStartTimeLabel = new System.Windows.Forms.Label();
			this.mEndTimeLabel = new System.Windows.Forms.Label();
			this.mStartTimePicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
			this.mEndTimePicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
			this.mNameTextBox = new System.Windows.Forms.TextBox();
			this.mUseAsDefaultCheckBox = new System.Windows.Forms.CheckBox();
			this.mOvernightNoteLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
			this.panelContentContainer.SuspendLayout();
			this.panelBaseHeader.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonHeader
			// 
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.Name = "kryptonHeader";
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
			this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
			this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
			this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
			this.informationBarControl.FixItVisible = true;
			resources.ApplyResources(this.informationBarControl, "informationBarControl");
			// 
			// panelContentContainer
			// 
			this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
			this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
			this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
			// 
			// mNameLabel
			// 
			resources.ApplyResources(this.mNameLabel, "mNameLabel");
			this.mNameLabel.Name = "mNameLabel";
			// 
			// mSundayCheckBox
			// 
			resources.ApplyResources(this.mSundayCheckBox, "mSundayCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mSundayCheckBox, 2);
			this.mSundayCheckBox.Name = "mSundayCheckBox";
			this.mSundayCheckBox.Tag = "Sunday";
			this.mSundayCheckBox.UseVisualStyleBackColor = true;
			// 
			// mMondayCheckBox
			// 
			resources.ApplyResources(this.mMondayCheckBox, "mMondayCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mMondayCheckBox, 2);
			this.mMondayCheckBox.Name = "mMondayCheckBox";
			this.mMondayCheckBox.Tag = "Monday";
			this.mMondayCheckBox.UseVisualStyleBackColor = true;
			// 
			// mTuesdayCheckBox
			// 
			resources.ApplyResources(this.mTuesdayCheckBox, "mTuesdayCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mTuesdayCheckBox, 2);
			this.mTuesdayCheckBox.Name = "mTuesdayCheckBox";
			this.mTuesdayCheckBox.Tag = "Tuesday";
			this.mTuesdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// mWednesdayCheckBox
			// 
			resources.ApplyResources(this.mWednesdayCheckBox, "mWednesdayCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mWednesdayCheckBox, 2);
			this.mWednesdayCheckBox.Name = "mWednesdayCheckBox";
			this.mWednesdayCheckBox.Tag = "Wednesday";
			this.mWednesdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// mThursdayCheckBox
			// 
			resources.ApplyResources(this.mThursdayCheckBox, "mThursdayCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mThursdayCheckBox, 2);
			this.mThursdayCheckBox.Name = "mThursdayCheckBox";
			this.mThursdayCheckBox.Tag = "Thursday";
			this.mThursdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// mFridayCheckBox
			// 
			resources.ApplyResources(this.mFridayCheckBox, "mFridayCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mFridayCheckBox, 2);
			this.mFridayCheckBox.Name = "mFridayCheckBox";
			this.mFridayCheckBox.Tag = "Friday";
			this.mFridayCheckBox.UseVisualStyleBackColor = true;
			// 
			// mSaturdayCheckBox
			// 
			resources.ApplyResources(this.mSaturdayCheckBox, "mSaturdayCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mSaturdayCheckBox, 2);
			this.mSaturdayCheckBox.Name = "mSaturdayCheckBox";
			this.mSaturdayCheckBox.Tag = "Saturday";
			this.mSaturdayCheckBox.UseVisualStyleBackColor = true;
			// 
			// mStartTimeLabel
			// 
			resources.ApplyResources(this.mStartTimeLabel, "mStartTimeLabel");
			this.mStartTimeLabel.Name = "mStartTimeLabel";
			// 
			// mEndTimeLabel
			// 
			resources.ApplyResources(this.mEndTimeLabel, "mEndTimeLabel");
			this.mEndTimeLabel.Name = "mEndTimeLabel";
			// 
			// mStartTimePicker
			// 
			resources.ApplyResources(this.mStartTimePicker, "mStartTimePicker");
			this.mStartTimePicker.BackColor = Color.White;
			this.mStartTimePicker.BorderColor = Color.SteelBlue;
			this.mStartTimePicker.ChangeSecondsManually = true;
			this.mStartTimePicker.DisplaySeconds = true;
			this.mStartTimePicker.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
			this.mStartTimePicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
			this.mStartTimePicker.Name = "mStartTimePicker";
			this.mStartTimePicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
			this.mStartTimePicker.Tag = "StartTime";
			this.mStartTimePicker.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// mEndTimePicker
			// 
			resources.ApplyResources(this.mEndTimePicker, "mEndTimePicker");
			this.mEndTimePicker.BackColor = Color.White;
			this.mEndTimePicker.BorderColor = Color.SteelBlue;
			this.mEndTimePicker.ChangeSecondsManually = true;
			this.mEndTimePicker.DisplaySeconds = true;
			this.mEndTimePicker.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
			this.mEndTimePicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
			this.mEndTimePicker.Name = "mEndTimePicker";
			this.mEndTimePicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
			this.mEndTimePicker.Tag = "EndTime";
			this.mEndTimePicker.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// mNameTextBox
			// 
			resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mNameTextBox, 3);
			this.mNameTextBox.Name = "mNameTextBox";
			this.mNameTextBox.Tag = "Name";
			// 
			// mUseAsDefaultCheckBox
			// 
			resources.ApplyResources(this.mUseAsDefaultCheckBox, "mUseAsDefaultCheckBox");
			this.tableLayoutPanel1.SetColumnSpan(this.mUseAsDefaultCheckBox, 2);
			this.mUseAsDefaultCheckBox.Name = "mUseAsDefaultCheckBox";
			this.mUseAsDefaultCheckBox.Tag = "UseAsDefault";
			this.mUseAsDefaultCheckBox.UseVisualStyleBackColor = true;
			// 
			// mOvernightNoteLabel
			// 
			resources.ApplyResources(this.mOvernightNoteLabel, "mOvernightNoteLabel");
			this.tableLayoutPanel1.SetColumnSpan(this.mOvernightNoteLabel, 4);
			this.mOvernightNoteLabel.Name = "mOvernightNoteLabel";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.mNameLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.mSaturdayCheckBox, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.mUseAsDefaultCheckBox, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.mFridayCheckBox, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.mOvernightNoteLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.mThursdayCheckBox, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.mEndTimePicker, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.mWednesdayCheckBox, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.mNameTextBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.mTuesdayCheckBox, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.mEndTimeLabel, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.mMondayCheckBox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.mStartTimePicker, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.mSundayCheckBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.mStartTimeLabel, 2, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// TimeSlotPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TimeSlotPage";
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
			this.panelContentContainer.ResumeLayout(false);
			this.panelBaseHeader.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
