/*
 * Edits the OAI port, data alarm timeout and business-hours schedule of a Callator5000MediaServer
 * taken from the page's data source. LoadState sets BindingSuspended before filling the controls,
 * and the change handlers attached in hookEvents do nothing while it is set. Each user edit first
 * raises DataChangeCollection; if the subscriber leaves ChangeValue false, the control is reset to
 * the stored value instead of writing the entity. OAI validation errors reach the information bar
 * through this page's own handler.
 */
namespace YourSiteExplorer.Controls
{
	using System;
	using System.Windows.Forms;
	using ObjectModel;
	using ObjectModel.Types;
	using jaltaRen.Configuration.BusinessObjects;
	using Utils;
	using jaltaRen.Common;
	using Pages;

	public partial class DataCollectionTCPOAIControl : DataPageBase
	{
		#region Events

		public event EventHandler<DataCollectionChangeEventArgs> DataChangeCollection;

		#endregion
		
		#region Constructors

		public DataCollectionTCPOAIControl()
		{
			InitializeComponent();
		}

		public DataCollectionTCPOAIControl(BusinessObjectContainer entityContainer) : this()
		{
			DataSourceContainer = entityContainer;
		}

		#endregion

		#region Public Properties

		public Callator5000MediaServer DataSource
		{
			get
			{
				// The "as" cast yields null for other entity types; LoadState, Activate and the
				// handlers dereference it without checking.
				return base.DataSource as Callator5000MediaServer;
			}
		}

		#endregion

		#region Public Methods

		public override void LoadState()
		{
			BindingSuspended = true;
			// Silences property notifications while the port is displayed; the finally block
			// restores them even if filling a control throws.
			DataSource.OAIConnection.RaisePropertyChangedEvents = false;

			try
			{
				textBoxOAIPort.Text = DataSource.OAIConnection.PortNumber.ToString();

				comboBoxDataAlarmTimeoutMinutes.ValueMember = "Key";
				comboBoxDataAlarmTimeoutMinutes.DataSource = LookUpManager.DataAlarmTimeoutMinutes;
				comboBoxDataAlarmTimeoutMinutes.DisplayMember = "Value";
				// ValueMember is set before DataSource and DisplayMember after it, and binding is
				// then suspended before the stored minutes are selected.
				comboBoxDataAlarmTimeoutMinutes.BindingContext[LookUpManager.DataAlarmTimeoutMinutes].SuspendBinding();
				comboBoxDataAlarmTimeoutMinutes.SelectedValue = DataSource.DataAlarmTimeOutMinutes;
				comboBoxDataAlarmTimeoutMinutes.Enabled = true;

				ucBusinessHoursSchedule.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>().FindNameByID(id);
				ucBusinessHoursSchedule.Value = DataSource.FKSchedule;
				ucBusinessHoursSchedule.ShowLaunchButton = true;
				ucBusinessHoursSchedule.ShowClearButton = false;
			}
			finally
			{
				DataSource.OAIConnection.RaisePropertyChangedEvents = true;
			}

			base.LoadState();

			// Without save rights, every input is disabled after loading, so values are visible
			// but not editable.
			if (!App.SaveButtonEnabled)
			{
				textBoxOAIPort.Enabled = false;
				comboBoxDataAlarmTimeoutMinutes.Enabled = false;
				ucBusinessHoursSchedule.Enabled = false;
			}
		}

		public override void Activate()
		{
			//Need to ensure validation occurs in case of disabled came back
			DataSource.OAIConnection.Validate();

			base.Activate();
		}
		#endregion

		#region Event Methods

		#region Inherited Methods

		protected override void hookEvents()
		{
			if (DataSource != null)
			{
				DataSource.OAIConnection.ValidationError += OAIConnection_ValidationError;
			}

			textBoxOAIPort.TextChanged += textBoxSMDRPort_TextChanged;
			comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged += comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged;
			ucBusinessHoursSchedule.LaunchSelectionDialog += ucBusinessHoursSchedule_LaunchSelectionDialog;

			base.hookEvents();
		}

		protected override void unhookEvents()
		{
			if (DataSource != null)
			{
				DataSource.OAIConnection.ValidationError -= OAIConnection_ValidationError;
			}

			textBoxOAIPort.TextChanged -= textBoxSMDRPort_TextChanged;
			comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged -= comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged;
			ucBusinessHoursSchedule.LaunchSelectionDialog -= ucBusinessHoursSchedule_LaunchSelectionDialog;

			base.unhookEvents();
		}

		protected override void updateHeader()
		{
			kryptonHeader.Values.Heading = Properties.Resources.DataCollectionTCPHeading;
		}

		/// <summary>
		/// Left empty so the base page does not also report errors; OAIConnection_ValidationError
		/// handles them instead.
		/// </summary>
		protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
		{
			//We will handle our own notification
		}

		#endregion

		#region Private Event Methods

		private void textBoxSMDRPort_TextChanged(object sender, EventArgs e)
		{
			if (!BindingSuspended)
			{
				DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(Properties.Resources.ChangeDataCollection_Text, Properties.Resources.ChangeDataCollection_Caption);
				// This overload ignores e and sends the control itself as sender, matching the
				// combo handler.
				OnDataCollectionChangeProperty(e, args);
				if (args.ChangeValue)
				{
					if (string.IsNullOrEmpty(textBoxOAIPort.Text))
					{
                        // An empty box stores -1 rather than a port; Validate then reports any
                        // rule failure through the information bar.
                        DataSource.OAIConnection.PortNumber = -1;
					}
					else
					{
						DataSource.OAIConnection.PortNumber = Convert.ToInt32(textBoxOAIPort.IntegerValue);
					}
					DataSource.OAIConnection.Validate();

					DataSource.MarkDirty();
				}
				else
				{
					// Unhooking around the reset keeps the restoring write from re-entering this
					// handler and raising the change event again.
					textBoxOAIPort.TextChanged -= textBoxSMDRPort_TextChanged;
					textBoxOAIPort.Text = DataSource.OAIConnection.PortNumber.ToString();
					textBoxOAIPort.TextChanged += textBoxSMDRPort_TextChanged;
				}
			}
		}

		private void comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!BindingSuspended)
			{
				DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(Properties.Resources.ChangeDataCollection_Text, Properties.Resources.ChangeDataCollection_Caption);
				OnDataCollectionChangeProperty(this, args);
				if (args.ChangeValue)
				{
					// Values below 1 collapse to -1, for example 0 becomes -1 while 15 stays 15.
					int minutes = (int)comboBoxDataAlarmTimeoutMinutes.SelectedValue < 1 ? -1 : (int)comboBoxDataAlarmTimeoutMinutes.SelectedValue;
					DataSource.DataAlarmTimeOutMinutes = minutes;
				}
				else
				{
					// Same unhook, reset and rehook pattern as the port box, so the reverted
					// selection is not treated as a new edit.
					comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged -= comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged;
					comboBoxDataAlarmTimeoutMinutes.SelectedValue = DataSource.DataAlarmTimeOutMinutes;
					comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged += comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged;
				}
			}
		}

		private void OAIConnection_ValidationError(object sender, ValidationErrorEventArgs e)
		{
			UpdateInformationBar(e.Rule);
		}
		#endregion

		#region Private Event Methods - Handling utilities for Selecting Business Hours
		private void ucBusinessHoursSchedule_LaunchSelectionDialog(object sender, EventArgs e)
		{
			// After the dialog, the control is refreshed from FKSchedule and the whole entity is
			// revalidated, not just the OAI connection.
			BrowseEntityUtil.LaunchScheduleSelectionDialog(DataSource, MediaServerBase.Properties.FKSchedule);
			ucBusinessHoursSchedule.Value = DataSource.FKSchedule;
			DataSource.Validate();
		}
		#endregion 

		private void OnDataCollectionChangeProperty(object sender, DataCollectionChangeEventArgs args)
		{
			DataChangeCollection.Fire(sender, args);
		}
		private void OnDataCollectionChangeProperty(EventArgs e, DataCollectionChangeEventArgs args)
		{
			DataChangeCollection.Fire(this, args);
		}
		#endregion
	}
}
