/*
 * Edits one schedule record: its name, a reference to an exclusion-days list, and a start and end
 * time plus a "disabled" flag for each weekday. LoadState wires every control to a property of the
 * record through AddBoundControl and then calls the base LoadState; ResetState clears the same
 * controls again. The checkbox handlers and App_AfterSave apply one rule: a day's two time combo
 * boxes are enabled only while that day is not disabled. The exclusion list is chosen through a
 * browse dialog or edited in a modal page. After editing, a reference the lookup no longer
 * contains is set back to Guid.Empty.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using static YourSiteExplorer.ObjectModel.App;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
	public partial class SchedulePage : DataPageBase
	{
		#region Constructor(s)

		public SchedulePage()
		{
			// Creates the controls and hooks the CheckedChanged, Click and exclusion-list events,
			// so it must run before LoadState touches any control.
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Uses an "as" cast, so it yields null when the base holds anything other than a
		/// BusinessSchedule; the members below dereference it without a check and need a schedule
		/// to be loaded first.
		/// </summary>
		public BusinessSchedule DataSource
		{
			get { return base.DataSource as BusinessSchedule; }
		}

		#endregion

		#region IDataPage Members

		/// <summary>
		/// Runs after the base save handling and re-derives each day's combo box Enabled state from
		/// the saved flags rather than from the checkboxes, using the same rule as the
		/// CheckedChanged handlers.
		/// </summary>
		protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
		{
			base.App_AfterSave(sender, e);
			// Cleared before the enabled states are re-applied, so the next lookup of schedule
			// collections is rebuilt instead of served from what was held before the save.
			LookupManagerEx.Clear<BusinessScheduleCollection>();
			comboBoxMondayStartTime.Enabled = comboBoxMondayEndTime.Enabled = !DataSource.IsMonDisabled;
			comboBoxTuesdayStartTime.Enabled = comboBoxTuesdayEndTime.Enabled = !DataSource.IsTuesDisabled;
			comboBoxWednesdayStartTime.Enabled = comboBoxWednesdayEndTime.Enabled = !DataSource.IsWedDisabled;
			comboBoxThursdayStartTime.Enabled = comboBoxThursdayEndTime.Enabled = !DataSource.IsThursDisabled;
			comboBoxFridayStartTime.Enabled = comboBoxFridayEndTime.Enabled = !DataSource.IsFriDisabled;
			comboBoxSaturdayStartTime.Enabled = comboBoxSaturdayEndTime.Enabled = !DataSource.IsSatDisabled;
			comboBoxSundayStartTime.Enabled = comboBoxSundayEndTime.Enabled = !DataSource.IsSunDisabled;
		}

		/// <summary>
		/// Focuses the first field
		/// </summary>
		public override void FocusFirstControl()
		{
			textBoxName.Focus();
		}

		/// <summary>
		/// Loads the form's state
		/// </summary>
		public override void LoadState()
		{
			// Set before any bound control is registered; this method never sets it back itself.
			BindingSuspended = true;

			//Add Bound Controls
			AddBoundControl(new BindingInfo(textBoxName,
				"Name",
				false, true, lblScheduleName));

			// Lets the exclusion-list control show the name found in the exclusion-list lookup for
			// its stored ID, instead of the ID itself.
			this.ucScheduleExclusionList.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<ScheduleExclusionDaysListCollection>().FindNameByID(id);

			AddBoundControl(new BindingInfo(ucScheduleExclusionList,
				BusinessSchedule.Properties.ScheduleExclusionDaysListRefId.Name,
				false, true, lblScheduleExclusionList));

			#region Monday

			// ValueMember is set before DataSource and DisplayMember after it, so the combo box
			// reports the Key of the selected entry as its value and shows the Value text.
			comboBoxMondayStartTime.ValueMember = "Key";
			// All seven start-time combo boxes share this one list object, which is why the
			// currency manager for it is taken from the BindingContext in the next step.
			comboBoxMondayStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
			comboBoxMondayStartTime.DisplayMember = "Value";
			// Suspends the currency manager that the BindingContext holds for the shared
			// start-time list before this combo box is bound to the schedule.
			comboBoxMondayStartTime.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
			// Leaves nothing selected until the bound property supplies a value; without it the
			// first interval of the list would show as chosen.
			comboBoxMondayStartTime.SelectedIndex = -1;
			// The day's disabled flag is read from DataSource once, here, when the binding is
			// registered; later checkbox changes do not change this argument. This is why
			// DataSource must be assigned before LoadState runs.
			AddBoundControl(new BindingInfo(comboBoxMondayStartTime,
				"MonStartTime",
				true, DataSource.IsMonDisabled, lblMonday));

			#endregion
			#region Tuesday

			comboBoxTuesdayStartTime.ValueMember = "Key";
			comboBoxTuesdayStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
			comboBoxTuesdayStartTime.DisplayMember = "Value";
			comboBoxTuesdayStartTime.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
			comboBoxTuesdayStartTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxTuesdayStartTime,
				"TuesStartTime",
				true, DataSource.IsTuesDisabled, lblTuesday));

			#endregion
			#region Wednesday

			comboBoxWednesdayStartTime.ValueMember = "Key";
			comboBoxWednesdayStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
			comboBoxWednesdayStartTime.DisplayMember = "Value";
			comboBoxWednesdayStartTime.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
			comboBoxWednesdayStartTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxWednesdayStartTime,
				"WedStartTime",
				true, DataSource.IsWedDisabled, lblWednesday));

			#endregion
			#region Thursday

			comboBoxThursdayStartTime.ValueMember = "Key";
			comboBoxThursdayStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
			comboBoxThursdayStartTime.DisplayMember = "Value";
			comboBoxThursdayStartTime.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
			comboBoxThursdayStartTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxThursdayStartTime,
				"ThursStartTime",
				true, DataSource.IsThursDisabled, lblThursday));

			#endregion
			#region Friday

			comboBoxFridayStartTime.ValueMember = "Key";
			comboBoxFridayStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
			comboBoxFridayStartTime.DisplayMember = "Value";
			comboBoxFridayStartTime.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
			comboBoxFridayStartTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxFridayStartTime,
				"FriStartTime",
				true, DataSource.IsFriDisabled, lblFriday));

			#endregion
			#region Saturday

			comboBoxSaturdayStartTime.ValueMember = "Key";
			comboBoxSaturdayStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
			comboBoxSaturdayStartTime.DisplayMember = "Value";
			comboBoxSaturdayStartTime.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
			comboBoxSaturdayStartTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxSaturdayStartTime,
				"SatStartTime",
				true, DataSource.IsSatDisabled, lblSaturday));

			#endregion
			#region Sunday

			comboBoxSundayStartTime.ValueMember = "Key";
			comboBoxSundayStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
			comboBoxSundayStartTime.DisplayMember = "Value";
			comboBoxSundayStartTime.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
			comboBoxSundayStartTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxSundayStartTime,
				"SunStartTime",
				true, DataSource.IsSunDisabled, lblSunday));

			#endregion

			#region Monday

			// End times repeat the start-time pattern but use the separate EndTime15MinIntervals
			// list, so start and end combo boxes go through different currency managers.
			comboBoxMondayEndTime.ValueMember = "Key";
			comboBoxMondayEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
			comboBoxMondayEndTime.DisplayMember = "Value";
			comboBoxMondayEndTime.BindingContext[LookUpManager.EndTime15MinIntervals].SuspendBinding();
			comboBoxMondayEndTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxMondayEndTime,
				"MonEndTime",
				true, DataSource.IsMonDisabled, lblMonday));

			#endregion
			#region Tuesday

			comboBoxTuesdayEndTime.ValueMember = "Key";
			comboBoxTuesdayEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
			comboBoxTuesdayEndTime.DisplayMember = "Value";
			comboBoxTuesdayEndTime.BindingContext[LookUpManager.EndTime15MinIntervals].SuspendBinding();
			comboBoxTuesdayEndTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxTuesdayEndTime,
				"TuesEndTime",
				true, DataSource.IsTuesDisabled, lblTuesday));

			#endregion
			#region Wednesday

			comboBoxWednesdayEndTime.ValueMember = "Key";
			comboBoxWednesdayEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
			comboBoxWednesdayEndTime.DisplayMember = "Value";
			comboBoxWednesdayEndTime.BindingContext[LookUpManager.EndTime15MinIntervals].SuspendBinding();
			comboBoxWednesdayEndTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxWednesdayEndTime,
				"WedEndTime",
				true, DataSource.IsWedDisabled, lblWednesday));

			#endregion
			#region Thursday

			comboBoxThursdayEndTime.ValueMember = "Key";
			comboBoxThursdayEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
			comboBoxThursdayEndTime.DisplayMember = "Value";
			comboBoxThursdayEndTime.BindingContext[LookUpManager.EndTime15MinIntervals].SuspendBinding();
			comboBoxThursdayEndTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxThursdayEndTime,
				"ThursEndTime",
				true, DataSource.IsThursDisabled, lblThursday));

			#endregion
			#region Friday

			comboBoxFridayEndTime.ValueMember = "Key";
			comboBoxFridayEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
			comboBoxFridayEndTime.DisplayMember = "Value";
			comboBoxFridayEndTime.BindingContext[LookUpManager.EndTime15MinIntervals].SuspendBinding();
			comboBoxFridayEndTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxFridayEndTime,
				"FriEndTime",
				true, DataSource.IsFriDisabled, lblFriday));

			#endregion
			#region Saturday

			comboBoxSaturdayEndTime.ValueMember = "Key";
			comboBoxSaturdayEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
			comboBoxSaturdayEndTime.DisplayMember = "Value";
			comboBoxSaturdayEndTime.BindingContext[LookUpManager.EndTime15MinIntervals].SuspendBinding();
			comboBoxSaturdayEndTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxSaturdayEndTime,
				"SatEndTime",
				true, DataSource.IsSatDisabled, lblSaturday));


			#endregion
			#region Sunday

			comboBoxSundayEndTime.ValueMember = "Key";
			comboBoxSundayEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
			comboBoxSundayEndTime.DisplayMember = "Value";
			comboBoxSundayEndTime.BindingContext[LookUpManager.EndTime15MinIntervals].SuspendBinding();
			comboBoxSundayEndTime.SelectedIndex = -1;
			AddBoundControl(new BindingInfo(comboBoxSundayEndTime,
				"SunEndTime",
				true, DataSource.IsSunDisabled, lblSunday));

			#endregion

			// The checkboxes are bound after the combo boxes; toggling one raises CheckedChanged,
			// whose handler enables or disables that day's two combo boxes.
			AddBoundControl(new BindingInfo(checkBoxIsMondayDisabled,
				"IsMonDisabled",
				true, true));
			AddBoundControl(new BindingInfo(checkBoxIsTuesdayDisabled,
				"IsTuesDisabled",
				true, true));
			AddBoundControl(new BindingInfo(checkBoxIsWednesdayDisabled,
				"IsWedDisabled",
				true, true));
			AddBoundControl(new BindingInfo(checkBoxIsThursdayDisabled,
				"IsThursDisabled",
				true, true));
			AddBoundControl(new BindingInfo(checkBoxIsFridayDisabled,
				"IsFriDisabled",
				true, true));
			AddBoundControl(new BindingInfo(checkBoxIsSaturdayDisabled,
				"IsSatDisabled",
				true, true));
			AddBoundControl(new BindingInfo(checkBoxIsSundayDisabled,
				"IsSunDisabled",
				true, true));

			// Called last, only after every bound control has been added.
			base.LoadState();
		}

		/// <summary>
		/// Resets the form's state
		/// </summary>
		public override void ResetState()
		{
			// The base reset runs first, then each control is cleared by hand.
			base.ResetState();

			textBoxName.Text = string.Empty;
			this.ucScheduleExclusionList.ResetState();

			// Index -1 clears the selection, returning each combo box to the same empty state
			// LoadState gives it before binding.
			comboBoxMondayStartTime.SelectedIndex = -1;
			comboBoxTuesdayStartTime.SelectedIndex = -1;
			comboBoxWednesdayStartTime.SelectedIndex = -1;
			comboBoxThursdayStartTime.SelectedIndex = -1;
			comboBoxFridayStartTime.SelectedIndex = -1;
			comboBoxSaturdayStartTime.SelectedIndex = -1;
			comboBoxSundayStartTime.SelectedIndex = -1;

			comboBoxMondayEndTime.SelectedIndex = -1;
			comboBoxTuesdayEndTime.SelectedIndex = -1;
			comboBoxWednesdayEndTime.SelectedIndex = -1;
			comboBoxThursdayEndTime.SelectedIndex = -1;
			comboBoxFridayEndTime.SelectedIndex = -1;
			comboBoxSaturdayEndTime.SelectedIndex = -1;
			comboBoxSundayEndTime.SelectedIndex = -1;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Ticking the box gives Checked = true, so both Monday combo boxes get Enabled = false;
		/// unticking enables both again. The chained assignment sets the end box first and the
		/// start box to the same value.
		/// </summary>
		private void checkBoxIsMondayDisabled_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxMondayStartTime.Enabled = comboBoxMondayEndTime.Enabled = !checkBoxIsMondayDisabled.Checked;
		}

		private void checkBoxIsTuesdayDisabled_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxTuesdayStartTime.Enabled = comboBoxTuesdayEndTime.Enabled = !checkBoxIsTuesdayDisabled.Checked;
		}

		private void checkBoxIsWednesdayDisabled_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxWednesdayStartTime.Enabled = comboBoxWednesdayEndTime.Enabled = !checkBoxIsWednesdayDisabled.Checked; ;
		}

		private void checkBoxIsThursdayDisabled_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxThursdayStartTime.Enabled = comboBoxThursdayEndTime.Enabled = !checkBoxIsThursdayDisabled.Checked;
		}

		private void checkBoxIsFridayDisabled_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxFridayStartTime.Enabled = comboBoxFridayEndTime.Enabled = !checkBoxIsFridayDisabled.Checked;
		}

		private void checkBoxIsSaturdayDisabled_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxSaturdayStartTime.Enabled = comboBoxSaturdayEndTime.Enabled = !checkBoxIsSaturdayDisabled.Checked;
		}

		private void checkBoxIsSundayDisabled_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxSundayStartTime.Enabled = comboBoxSundayEndTime.Enabled = !checkBoxIsSundayDisabled.Checked;
		}

		/// <summary>
		/// Opens a fixed-size 567 by 434 dialog, centred on its parent, for editing the schedule's
		/// exclusion-days list. The result is written back only on OK.
		/// </summary>
		private void kryptonButtonManageScheduleExclusionList_Click(object sender, EventArgs e)
		{
			var formWidth = 567;
			var formHeight = 434;
			var entityCollectionForm =
				new Office2007Form
				{
					Size = new Size(formWidth, formHeight),
					Icon = YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm.Icon,
					ShowIcon = false,
					ShowInTaskbar = false,
					FormBorderStyle = FormBorderStyle.FixedDialog,
					MinimizeBox = false,
					MaximizeBox = false,
					StartPosition = FormStartPosition.CenterParent
				};

			// Uses the list the schedule already refers to, or a new empty list when it has none.
			var dsScheduleExclusionList = DataSource.GetScheduleExclusionDaysList() ?? Entity<ScheduleExclusionDaysList>.New();

			//Add control(s)
			var pageScheduleExclusionList =
				new ScheduleExclusionListPage
				{
					DataSourceContainer = new BusinessObjectContainer(dsScheduleExclusionList),
					AssociatedSchedule = this.DataSource
				};
			// The finally block disposes the container, the page and the form even when LoadState
			// or ShowDialog throws.
			try
			{
				pageScheduleExclusionList.LoadState();
				entityCollectionForm.Controls.Add(pageScheduleExclusionList);
				pageScheduleExclusionList.Dock = DockStyle.Fill;

				var result = entityCollectionForm.ShowDialog(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm);
				// Cancel or close leaves the schedule's list untouched.
				if (result == DialogResult.OK)
					DataSource.SetScheduleExclusionDaysList(pageScheduleExclusionList.DataSource);

				// Runs whatever the dialog result was. A non-empty reference is set to Guid.Empty
				// when the page ends with no data source or when the exclusion-list lookup no
				// longer contains that ID.
				if (this.DataSource.ScheduleExclusionDaysListRefId != Guid.Empty)
				{
					if ((pageScheduleExclusionList.DataSource == null) || !((EntityCollection<ScheduleExclusionDaysListCollection, ScheduleExclusionDaysList>)LookUpManager.ScheduleExclusionDaysLists).Contains(this.DataSource.ScheduleExclusionDaysListRefId))
						this.DataSource.ScheduleExclusionDaysListRefId = Guid.Empty;
				}
			}
			finally
			{
				// The null-conditional skips disposal when the page's container has already been
				// cleared.
				pageScheduleExclusionList.DataSourceContainer?.Dispose(entityCollectionForm);
				pageScheduleExclusionList.Dispose();
				entityCollectionForm.Dispose();
			}
		}

		/// <summary>
		/// Offers a single-select browse of exclusion lists by name. The current list is
		/// pre-checked and checked rows are sorted first. OK with no record selected writes
		/// Guid.Empty.
		/// </summary>
		private void ucScheduleExclusionList_LaunchSelectionDialog(object sender, EventArgs e)
		{
			using (var browseEntityCollectionDialog =
				new BrowseEntityCollectionDialog(
					Resources.SelectAnExclusionList,
					new[] { ScheduleExclusionDaysList.Properties.Name.FieldName },
					false, false, null))
			{
				var currentExclusionList = DataSource.GetScheduleExclusionDaysList();
				// With no current list, nothing is pre-checked and the default sort is kept.
				if (currentExclusionList != null)
				{
					browseEntityCollectionDialog.GroupingFilteredpagedList.CheckEntity(currentExclusionList.ID);
					browseEntityCollectionDialog.GroupingFilteredpagedList.SortByChecked = true;
				}

				browseEntityCollectionDialog.SetDataSource<ScheduleExclusionDaysListCollection, ScheduleExclusionDaysList>(Entity<ScheduleExclusionDaysList>.New());
				browseEntityCollectionDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				browseEntityCollectionDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
				if (browseEntityCollectionDialog.ShowDialog() == DialogResult.OK)
				{
					var selected = browseEntityCollectionDialog.GetSelectedRecord() as ScheduleExclusionDaysList;
					// The control's Value is bound to the schedule's exclusion-list reference, so
					// this change flows back through that binding.
					ucScheduleExclusionList.Value = selected == null ? Guid.Empty : selected.ID;
				}
			}
		}

		/// <summary>
		/// Keeps the manage button's Enabled state matching the exclusion-list control's, so the
		/// list cannot be edited while its selector is disabled.
		/// </summary>
		private void ucScheduleExclusionList_EnabledChanged(object sender, EventArgs e)
		{
			kryptonButtonManageScheduleExclusionList.Enabled = ucScheduleExclusionList.Enabled;
		}

		#endregion
	}
}
