/*
 * Event handlers on the employee page open modal browse dialogs to pick a supervisor, site,
 * workload or security role. Each handler writes the chosen record's ID, or Guid.Empty when
 * nothing is chosen, into the matching picker control. The workload dialog is kept in a field so
 * that its delete guard can read the current selection and refuse to delete protected workloads.
 * Further helpers set the media split buttons' enabled state from live media servers and license
 * flags, build SIP addresses, fill in a generated password and start the background loader for
 * associated devices.
 */
using System;
using Csla;
using System.Linq;
using System.Windows.Forms;
using System.Activities;
using System.Activities.Presentation.Services;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.Security;

using YourSiteExplorer.Controls;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using System.Text;



namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
	{
		#region Event Handlers

		// Supervisor Events

		private void OnSupervisorLaunchSelectionDialog(object sender, EventArgs e)
		{
			// The dialog is created only to choose one supervisor, and the list shows only the
			// name column.
			BrowseEntityCollectionDialog browseDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectSupervisorTitle,
				new string[] { Employee.Properties.Name.FieldName });

			// The list is limited to employees whose IsSupervisor flag is true, and Employee.New()
			// supplies the entity type for the list.
			browseDialog.SetDataSource(Employee.New(), new EmployeeCollection().Where(Employee.Properties.IsSupervisor, true));
			browseDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
			browseDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

			// A cancelled dialog leaves the current supervisor value as it is, but the text is
			// still refreshed below.
			if (browseDialog.ShowDialog() == DialogResult.OK)
			{
				Employee supervisor = (Employee)browseDialog.GetSelectedRecord();
				// A confirmed dialog with no row selected clears the supervisor by storing
				// Guid.Empty.
				ucSupervisor.Value = supervisor == null ? Guid.Empty : supervisor.ID;
			}
			browseDialog.Dispose();
			ucSupervisor.RefreshText();
		}

		/// <summary>
		/// This handler follows the same pattern as the supervisor picker. It also pre-checks the
		/// employee's current site and fills in the language for a new employee.
		/// </summary>
		private void OnSiteLaunchSelectionDialog(object sender, EventArgs e)
		{
			using (BrowseEntityCollectionDialog browseDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectSiteTitle,
				new string[] { Sites.Properties.Name.FieldName }))
			{
				// When a site is already assigned, its row is checked and the list is sorted by
				// checked state, so the current choice is easy to find.
				if (DataSource.GetRealtimeSite() != null)
				{
					browseDialog.GroupingFilteredpagedList.CheckEntity(DataSource.GetRealtimeSite().ID);
					browseDialog.GroupingFilteredpagedList.SortByChecked = true;
				}

				browseDialog.SetDataSource<SiteCollection, Sites>(Sites.New());
				browseDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				browseDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

				if (browseDialog.ShowDialog() == DialogResult.OK)
				{
					Sites site = (Sites)browseDialog.GetSelectedRecord();

					ucSite.Value = site == null ? Guid.Empty : site.ID;

					// Set the employee's language to the site's language if the user is new, 
					// so that messages assigned to the employee are in the correct language by default.
					if (site != null && DataSource.IsNew)
					{
						// The assignment inside the indexer stores the site's LanguageRefId on the
						// employee first. That same value is then the key used to show the
						// language name in the combo box.
						mLanguageComboBox.Text = Language.LanguageStrings[DataSource.Language = site.LanguageRefId];
					}
				}
			}
			ucSite.RefreshText();
		}

		/// <summary>
		/// Unlike the other pickers, this dialog allows deletion, and the selection is applied to
		/// every employee in the container.
		/// </summary>
		private void OnWorkLoadLaunchSelectionDialog(object sender, EventArgs e)
		{
			WorkLoadPage workLoadPage = new WorkLoadPage();
			// The dialog is stored in mBrowseEntityCollectionDialog instead of a local variable,
			// because OnBrowseDialogBeforeDelete reads its selection while the dialog is open.
			using (mBrowseEntityCollectionDialog =
				new BrowseEntityCollectionDialog(Properties.Resources.SelectWorkLoadTitle,
						new string[] { WorkLoad.Properties.Name.FieldName, WorkLoad.Properties.CreatedBy.FieldName },
						true, true, workLoadPage)
				{ EnableDelete = true, CustomWarningDeletionMessage = Properties.Resources.WarningWorkloadDeletionMessage, CustomWarningDeletionCaption = Properties.Resources.WarningWorkloadDeletionCaption })
			{
				// The employee's current workload is pre-checked and sorted by checked state. This
				// works like the site picker, with Guid.Empty meaning no workload.
				if (DataSource.WorkLoadID != Guid.Empty)
				{
					this.mBrowseEntityCollectionDialog.GroupingFilteredpagedList.CheckEntity(this.DataSource.WorkLoadID);
					this.mBrowseEntityCollectionDialog.GroupingFilteredpagedList.SortByChecked = true;
				}

				this.mBrowseEntityCollectionDialog.SetDataSource<WorkLoadCollection, WorkLoad>(WorkLoad.New());
				this.mBrowseEntityCollectionDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				this.mBrowseEntityCollectionDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
				// Each delete request in the dialog first passes through
				// OnBrowseDialogBeforeDelete, which can cancel it.
				this.mBrowseEntityCollectionDialog.BeforeDelete += new EventHandler<BeforeDeleteEventArgs>(this.OnBrowseDialogBeforeDelete);

				if (this.mBrowseEntityCollectionDialog.ShowDialog() == DialogResult.OK)
				{
					// With several employees in the container, each one receives the same workload
					// ID. The picker ends up showing that ID as well.
					foreach (Employee employee in this.DataSourceContainer.DataSource)
					{
						WorkLoad workLoad = (WorkLoad)this.mBrowseEntityCollectionDialog.GetSelectedRecord();
						employee.WorkLoadID = this.mWorkLoadPicker.Value = (workLoad == null) ? Guid.Empty : workLoad.ID;
					}
				}
			}

			this.mWorkLoadPicker.RefreshText();
		}

		/// <summary>
		/// A delete is cancelled when the selected workload is the default one or is the workload
		/// assigned to the current employee. For example, a non-default workload whose ID equals
		/// DataSource.WorkLoadID is kept, and the user sees the assigned-workload message.
		/// </summary>
		private void OnBrowseDialogBeforeDelete(object sender, BeforeDeleteEventArgs e)
		{
			// When no row is selected, the delete is not cancelled here.
			if (this.mBrowseEntityCollectionDialog.GetSelectedRecord() != null)
			{
				WorkLoad workLoad = (WorkLoad)this.mBrowseEntityCollectionDialog.GetSelectedRecord();
				if (workLoad.IsDefault || workLoad.ID == this.DataSource.WorkLoadID)
				{
					e.Cancel = true;
					string promptMessage = Properties.Resources.DefaultWorkLoadDeleteMessage;
					string promptCaption = Properties.Resources.DefaultWorkLoadDeleteCaption;
					// The default-workload text is chosen first. It is replaced only when the
					// workload is blocked because it is assigned, not because it is the default.
					if (workLoad.IsDefault == false)
					{
						promptMessage = Properties.Resources.AssignedWorkloadDeleteMessage;
						promptCaption = Properties.Resources.AssignedWorkloadDeleteCaption;
					}
					MessageBox.Show(promptMessage, promptCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		private void OnSecurityRolesLaunchSelectionDialog(object sender, EventArgs e)
		{
			using (BrowseEntityCollectionDialog browseDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectSecurityRoleTitle,
				new string[] { SecurityRole.Properties.Name.Name }))
			{
				if (DataSource.GetSecurityRole() != null)
				{
					browseDialog.GroupingFilteredpagedList.CheckEntity(DataSource.GetSecurityRole().ID);
					browseDialog.GroupingFilteredpagedList.SortByChecked = true;
				}

				browseDialog.SetDataSource<SecurityRoleCollection, SecurityRole>(SecurityRole.New());
				browseDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				browseDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

				if (browseDialog.ShowDialog() == DialogResult.OK)
				{
					// The 'as' cast returns null for any record that is not a SecurityRole, so the
					// value becomes Guid.Empty.
					SecurityRole securityRole = browseDialog.GetSelectedRecord() as SecurityRole;
					ucSecurityRoles.Value = securityRole == null ? Guid.Empty : securityRole.ID;
				}
			}
		}

		#endregion


		#region Methods

		private void OnLaunchCountrySelectionDialog(object aSender, EventArgs aE)
		{
			// Country selection is handed to BrowseEntityUtil, which works on the Country property
			// of the current employee.
			BrowseEntityUtil.LaunchCountrySelectionDialog(DataSource, Employee.Properties.Country);
		}

		private static void SetAcdButtonToolTipBehavior(CustomSplitButton splitButton, string toolTipText)
		{
			// The tooltip is recomputed each time the button's enabled state changes. The direct
			// call after the subscription sets the text for the current state.
			splitButton.ButtonEnabledChanged += (object sender, CustomSplitButtonOptionsClickEventArgs args) => SetAcdButtonToolTipText(splitButton, toolTipText);
			SetAcdButtonToolTipText(splitButton, toolTipText);
		}

		private static void SetAcdButtonToolTipText(CustomSplitButton splitButton, string toolTipText)
		{
			// A disabled button shows the media-type-unavailable text instead of its own tooltip.
			splitButton.ToolTipText = splitButton.ButtonEnabled ? toolTipText : Properties.Resources.MediaTypeSelectionUnavailable;
		}

		private static bool EqualsTolerance(double double1, double double2, double tolerance = 0.000000001)
		{
			// The comparison is strict. With the default tolerance, 0.1 + 0.2 compared with 0.3
			// differs by about 5.6e-17 and returns true, while a difference of exactly 1e-9
			// returns false.
			return Math.Abs(double1 - double2) < tolerance;
		}

		private void StartMemberLoadingThread()
		{
			// InitializeAssociatedDeviceList runs as the worker's job, and
			// OnBackgroundWorkerLoadWorkerCompleted receives the completion arguments.
			mAgentBackgroundWorker = new LoadWorker()
				.OnDoWork(InitializeAssociatedDeviceList)
				.OnWorkComplete((sender, args) => OnBackgroundWorkerLoadWorkerCompleted(args));

			mAgentBackgroundWorker.WorkerSupportsCancellation = true;
			mAgentBackgroundWorker.RunWorkerAsyncWithBeforeAction(null);
		}

		/// <summary>
		/// Loads acd splitbutton control state 
		/// </summary>
		private void LoadSplitButtonControlState()
		{
			// A media server counts as available only if it is not historical.
			bool hasVoiceOnlyMediaServer = LookUpManager.MediaServerVoiceOnly.Any(ms => !ms.IsHistorical);
			bool sipcExsitbleForUser = App.LicenseInfo.IsLicensedForSIPCC;
			// With a selected voice media server, the extension button is enabled for every type
			// except A6MetaswitchVoip. With none selected, the Elderix license decides.
			bool elderixExtensionExsitbleForUser = (null != mSelectedVoiceMediaServer) ? mSelectedVoiceMediaServer.MediaServerType != NodeTypes.A6MetaswitchVoip : App.LicenseInfo.IsLicensedForElderixCC;
			// Under a Elderix license the voice button needs exactly one employee in the container
			// plus a live voice-only media server. Without that license a live server is enough.
			bool voiceGenericButtonEnabled = App.LicenseInfo.IsLicensedForElderixCC
				? DataSourceContainer.DataSource.Count == 1 && hasVoiceOnlyMediaServer
				: hasVoiceOnlyMediaServer;

			// The assignment sets ButtonEnabled and passes the same value to the binding. The
			// binding therefore records the enabled state that was just applied.
			AddBoundControl(new BindingInfo(customSplitButtonVoiceGeneric, sipcExsitbleForUser,
				customSplitButtonVoiceGeneric.ButtonEnabled = voiceGenericButtonEnabled));
			// ShowOnlyDelete is true only when no gateway media servers exist and, in addition,
			// the selected server is A6MetaswitchVoip or the SIPCC license is present.
			customSplitButtonVoiceGeneric.ShowOnlyDelete = ((null != mSelectedVoiceMediaServer && mSelectedVoiceMediaServer.MediaServerType == NodeTypes.A6MetaswitchVoip) ||
				App.LicenseInfo.IsLicensedForSIPCC) && LookUpManager.GatewayMediaServers.Count == 0;

			AddBoundControl(new BindingInfo(customSplitButtonExtension, sipcExsitbleForUser,
				customSplitButtonExtension.Enabled = elderixExtensionExsitbleForUser));
			customSplitButtonExtension.ShowOnlyDelete = false;

			// The account code button depends only on a live voice-only media server and supports
			// multi-select editing.
			AddBoundControl(new BindingInfo(customSplitButtonAccountcode, supportsMultiSelectEditing: true, originalEnabledState: customSplitButtonAccountcode.Enabled = hasVoiceOnlyMediaServer));

			SetupMccButtonBindings();

			// When TotalVoiceMediaServerLicenses is 0 or less, the voice button allows a single
			// item, and both creation and association are turned off. Any positive count reverses
			// all three settings.
			customSplitButtonVoiceGeneric.AllowOnlyOneItem = App.LicenseInfo.TotalVoiceMediaServerLicenses <= 0;
			customSplitButtonVoiceGeneric.AllowCreation = customSplitButtonVoiceGeneric.AllowAssociation = !customSplitButtonVoiceGeneric.AllowOnlyOneItem;
		}

		/// <summary>
		/// Setup SplitButton's Media Server specific bindings
		/// </summary>
		private void SetupMccButtonBindings()
		{
			// Each media button is enabled only when its own media-server lookup contains at least
			// one non-historical server. The binding stores that state.
			AddBoundControl(new BindingInfo(customSplitButtonChat, supportsMultiSelectEditing: true, originalEnabledState: customSplitButtonChat.ButtonEnabled = LookUpManager.ChatMediaServerOnly.Any(ms => !ms.IsHistorical)));
			AddBoundControl(new BindingInfo(customSplitButtonEmail, supportsMultiSelectEditing: true, originalEnabledState: customSplitButtonEmail.ButtonEnabled = LookUpManager.EmailMediaServerOnly.Any(ms => !ms.IsHistorical)));
			AddBoundControl(new BindingInfo(customSplitButtonFax, supportsMultiSelectEditing: true, originalEnabledState: customSplitButtonFax.ButtonEnabled = LookUpManager.OpenMediaMediaServerOnly.Any(ms => !ms.IsHistorical)));
			AddBoundControl(new BindingInfo(customSplitButtonSMS, supportsMultiSelectEditing: true, originalEnabledState: customSplitButtonSMS.ButtonEnabled = LookUpManager.SmsMediaServerOnly.Any(ms => !ms.IsHistorical)));
		}

		/// <summary>
		/// Launches the random password dialog, stores the generated password in the user's password field, and turns on the masking for password character.
		/// </summary>
		/// <param name="sender">The source control that generated this event.</param>
		/// <param name="e">
		/// An <see cref="System.EventArgs">EventArgs</see> that contains the event data.
		/// </param>
		void LaunchGeneratePasswordDialog(object sender, EventArgs e)
		{
			GeneratePasswordDialog generatePasswordDialog = new GeneratePasswordDialog();
			generatePasswordDialog.Text = Properties.Resources.GenerateRandomPassword;
			generatePasswordDialog.StartPosition = FormStartPosition.CenterParent;
			// The password box changes only when the dialog returns OK.
			if (generatePasswordDialog.ShowDialog() == DialogResult.OK)
			{
				txtPassword.Text = generatePasswordDialog.getGeneratedRandomPassword();
			}
			generatePasswordDialog.Dispose();
			// Masking is switched on even when the dialog is cancelled.
			txtPassword.UseSystemPasswordChar = true;
		}

		/// <summary>
		/// Takes the line uri and sip media server ip address and creates the sip address.
		/// </summary>
		private string CreateSipAddress(string lineUri, string sipMediaServerIpAddress)
		{
			// An empty string is returned when either part is null or empty, as tested by
			// CollectionUtil.
			if (CollectionUtil.IsNullOrEmpty(lineUri) || CollectionUtil.IsNullOrEmpty(sipMediaServerIpAddress))
			{
				return string.Empty;
			}

			StringBuilder sipAddress = new StringBuilder("sip:");
			sipAddress.Append(lineUri);
			sipAddress.Append("@");
			sipAddress.Append(sipMediaServerIpAddress);

			return sipAddress.ToString();
		}

		/// <summary>
		/// Sets properties when state of checkbox <see cref="checkBoxForceChangePasswordWhenPasswordIsReset"/> is changed
		/// </summary>
		private void CheckBoxForceChangePasswordWhenPasswordIsResetChanged(object sender, EventArgs args)
		{
			// Changes raised while binding is suspended are ignored, so programmatic updates of
			// the checkbox do not write back to the employee.
			if(!this.BindingSuspended)
			{
				// Both ForceChangePassword and ForceChangePasswordWhenPasswordIsReset receive the
				// checkbox state.
				this.DataSource.ForceChangePassword = this.DataSource.ForceChangePasswordWhenPasswordIsReset = this.checkBoxForceChangePasswordWhenPasswordIsReset.Checked;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// superToolTip1 is disposed together with the designer components, and only on an
			// explicit dispose while components exists.
			if (disposing && components != null)
			{
				components.Dispose();
				superToolTip1.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
