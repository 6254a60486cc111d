/*
 * Runs the editor page for one telephony extension record (an Extension) and keeps its General,
 * 3300 options and port options tabs in step with the record, the licence state and the user's
 * role. LoadState binds each control to an Extension property, fills the extension-type,
 * class-of-service and port-state lists, and starts a background fetch of server IP addresses that
 * later fills the IP list. OnDataSourceChanged and ControlChanged then react to edits, re-running
 * the same toggle and default-selection helpers, so tab visibility, licence labels and the chosen
 * class of service follow the extension type. Licence events refresh the remaining-licence count,
 * and a successful save rebuilds the extension-type list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla;
using Csla.Validation;
using Elderix.Routing.Workflow.Common.Properties;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;
using jaltaRen.Windows.Forms.Controls;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
	public class ExtensionPage : DataPageBase
	{
		/// <summary>
		/// Designer component container; Dispose releases it.
		/// </summary>
		private IContainer components;

		private GroupBox groupBoxGeneral;

		private CheckBox mIsCostedCheckBox;

		private Label labelFailOver;

		private Label labelMediaServer;

		private Label labelName;

		private TextBox textBoxName;

		private Label labelReportingDialable;

		private TextBox textBoxDialable;

		private Label mExtensionLicensesLabel;

		private Label lblExtensionType;

		private ComboBox cmbExtensionTypes;

		private Label lblPreviousOwner;

		private TextBox txtPreviousOwner;

		/// <summary>
		/// Primary media server picker; its launch button opens a voice-only browse dialog.
		/// </summary>
		private EntityCollectionControl ucMediaServer;

		/// <summary>
		/// Failover media server picker, placed on the 3300 options tab; whether its launch button
		/// shows depends on the primary server's node type and the resiliency licence.
		/// </summary>
		private EntityCollectionControl ucFailoverMediaServer;

		private CheckBox mRealTimeMonitoringDisabledCheckBox;

		private TableLayoutPanel mGeneralPanel;

		private Label mIsCostedLabel;

		private Label mDisableRealTimeLabel;

		private ComboBox mCosComboBox;

		private Label mClassOfServiceLabel;

		private CheckBox mExternalHotDeskUserEnabledCheckBox;

		private TextBox textBox_HotDeskUserExternalNumber;

		private Label label_HotDeskUserExternalDialingPrefix;

		private Label label_HotDeskUserExternalNumber;

		private TextBox textBox_HotDeskUserExternalDialingPrefix;

		/// <summary>
		/// Port options child control; it shares this page's Extension as its data source and owns
		/// the callflow, remote computer, IP address and port-state controls.
		/// </summary>
		private ExtensionPortOpitons PortOptionControl;

		private Label mAcdEnabledLabel;

		private CheckBox mAcdEnabledCheckBox;

		private TabControlAdv mMainTabControl;

		private TabPageAdv mGeneralTabPage;

		private TabPageAdv mPortOptionsTabPage;

		/// <summary>
		/// Hidden by the designer and shown by LoadState only for the ElderixCC licence.
		/// </summary>
		private TabPageAdv m3300OptionsTabPage;

		private GroupBox m3300GroupBox;

		private TableLayoutPanel m3300OptionsPanel;

		private Label mExternalHotDeskUserEnabledLabel;

		/// <summary>
		/// Shows the remaining call-accounting extension licences; RefreshLicenses rewrites it.
		/// </summary>
		private Label mExtensionLicensesRemainingCountLabel;

		/// <summary>
		/// Null when the base data source is not an Extension.
		/// </summary>
		public Extension DataSource => base.DataSource as Extension;

		public ExtensionPage()
		{
			InitializeComponent();
			ucMediaServer.ShowLaunchButton = true;
		}

		/// <summary>
		/// Clears the name and costed state on top of the base reset.
		/// </summary>
		public override void ResetState()
		{
			base.ResetState();
			textBoxName.Text = string.Empty;
			mIsCostedCheckBox.Checked = false;
		}

		public override void FocusFirstControl()
		{
			textBoxName.Focus();
		}

		/// <summary>
		/// Wires everything for the current record. The order matters: binding is suspended first,
		/// the extension-type list is filtered before its combo is bound, and base.LoadState runs
		/// after all bindings and lists exist.
		/// </summary>
		public override void LoadState()
		{
			// Removing the handler before adding it leaves one subscription even if LoadState runs
			// again for another record.
			App.LicenseTracker.LicenseInformationChanged -= OnLicenseInformationChanged;
			App.LicenseTracker.LicenseInformationChanged += OnLicenseInformationChanged;
			BindingSuspended = true;
			// The port control must see the same record before its own LoadState runs.
			PortOptionControl.DataSource = DataSource;
			((ExtensionCollection)DataSource.Parent).SelectedRecords = DataSourceContainer.DataSource.Cast<Extension>().ToList();
			PortOptionControl.LoadState();
			AddBoundControl(new BindingInfo(textBoxName, Extension.Properties.Name));
			AddBoundControl(new BindingInfo(textBoxDialable, Extension.Properties.Reporting.Name, supportsMultiSelectEditing: false, originalEnabledState: true, labelReportingDialable));
			AddBoundControl(new BindingInfo(txtPreviousOwner, Extension.Properties.PreviousOwner));
			// The picker stores a Guid; this function turns it into the media server's display
			// name.
			ucMediaServer.DisplayMemberFunc = (Guid id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
			AddBoundControl(new BindingInfo(ucMediaServer, Extension.Properties.MediaServerRefId.Name));
			ucFailoverMediaServer.DisplayMemberFunc = (Guid id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
			AddBoundControl(new BindingInfo(ucFailoverMediaServer, Extension.Properties.FailOverMediaServerRefId.Name));
			AddBoundControl(new BindingInfo(mIsCostedCheckBox, Extension.Properties.IsCosted.Name, supportsMultiSelectEditing: true, originalEnabledState: true, new List<Control> { mExtensionLicensesLabel, mExtensionLicensesRemainingCountLabel }));
			// Bound by a string property name rather than a Properties entry.
			AddBoundControl(new BindingInfo(mRealTimeMonitoringDisabledCheckBox, "RealtimeMonitoringDisabled"));
			// Must run before the combo is bound so the bound value is found in the filtered list.
			FilterExtensionTypes();
			AddBoundControl(new BindingInfo(cmbExtensionTypes, Extension.Properties.ExtType));
			NodeTypes currentMediaServer = DataSource.MediaServerType;
			ucFailoverMediaServer.ShowLaunchButton = currentMediaServer == NodeTypes.isa || currentMediaServer == NodeTypes.ivrServerUom;
			AddBoundControl(new BindingInfo(PortOptionControl.CallFlowControl, Extension.Properties.CallflowRefId.Name, supportsMultiSelectEditing: true, originalEnabledState: true, PortOptionControl.LabelCallflow));
			LoadPortOptionControlState();
			AddBoundControl(new BindingInfo(PortOptionControl.MiTAIBindings, Extension.Properties.IPAddress.Name, supportsMultiSelectEditing: true, originalEnabledState: true, PortOptionControl.LabelIPAddress));
			AddBoundControl(new BindingInfo(PortOptionControl.CboPorts, Extension.Properties.PortState.Name, supportsMultiSelectEditing: true, originalEnabledState: true, PortOptionControl.CboPorts));
			AddBoundControl(new BindingInfo(mCosComboBox, Extension.Properties.CosRefId.Name));
			AddBoundControl(new BindingInfo(mExternalHotDeskUserEnabledCheckBox, Extension.Properties.IsExternalHotDeskUserEnabled)
			{
				RelatedControls = new List<Control> { mExternalHotDeskUserEnabledLabel }
			});
			AddBoundControl(new BindingInfo(textBox_HotDeskUserExternalDialingPrefix, Extension.Properties.HotDeskUserExternalDialingPrefix)
			{
				RelatedControls = new List<Control> { label_HotDeskUserExternalDialingPrefix }
			});
			AddBoundControl(new BindingInfo(textBox_HotDeskUserExternalNumber, Extension.Properties.HotDeskUserExternalNumber)
			{
				RelatedControls = new List<Control> { label_HotDeskUserExternalNumber }
			});
			AddBoundControl(new BindingInfo(PortOptionControl.TrustedServiceLevelCheckBox, Extension.Properties.HasTrustedServiceLevel));
			AddBoundControl(new BindingInfo(mAcdEnabledCheckBox, Extension.Properties.AcdEnabled)
			{
				RelatedControls = new List<Control> { mAcdEnabledLabel }
			});
			SetPortStateDataSource();
			// Placeholder item shown until GetIpAddressWorkCompleted replaces the list.
			PortOptionControl.MiTAIBindings.DataSource = new List<string> { Resources.Loading };
			LoadRemoteComputerIp();
			// Registers the port-state combo under the intelligent queue section so ControlChanged
			// can raise a context-info notice when it changes.
			base.EmployeeAdvancedSupervisorMapDeviceToControl.Add(App.IntelligentQueueSectionIdentifier, new List<Control>());
			base.EmployeeAdvancedSupervisorMapDeviceToControl[App.IntelligentQueueSectionIdentifier].Add(PortOptionControl.CboPorts);
			RefreshLicenses();
			EnableFormByActiveState(DataSource.IsActive);
			ToggleExtensionLicenseControls();
			SetupCosDropDown();
			PortOptionControl.RemoteComputerControl.ShowLaunchButton = true;
			PortOptionControl.RemoteComputerControl.ShowClearButton = true;
			if (App.LicenseInfo.IsLicensedForElderixCC)
			{
				m3300OptionsTabPage.TabVisible = true;
				lblExtensionType.Visible = true;
				cmbExtensionTypes.Visible = true;
				mDisableRealTimeLabel.Visible = true;
				mRealTimeMonitoringDisabledCheckBox.Visible = true;
				lblPreviousOwner.Visible = true;
				txtPreviousOwner.Visible = true;
			}
			base.LoadState();
			TogglePortUi();
			PortOptionControl.OldComputerRefID = DataSource.ComputerRefID;
			PortOptionControl.ControlChange(this, cmbExtensionTypes);
			// A new record gets a default primary media server only when exactly one voice-only
			// media server exists.
			if (DataSource.IsNew && LookUpManager.MediaServerVoiceOnly.Count == 1)
			{
				DataSource.MediaServerRefId = LookUpManager.MediaServerVoiceOnly.First().ID;
			}
		}

		/// <summary>
		/// Binds the remote computer picker and applies site-based security: under it only
		/// enterprise admins see the picker, and a record with no computer gets the associated
		/// site's default server.
		/// </summary>
		private void LoadPortOptionControlState()
		{
			if (LookUpManager.Enterprise.UseSiteBasedSecurity)
			{
				PortOptionControl.LabelRemoteComputer.Visible = (PortOptionControl.UcRemoteComputer.Visible = SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(Authentication.Instance.CurrentIdentity));
				if (DataSource != null && DataSource.ComputerRefID == Guid.Empty)
				{
					DataSource.ComputerRefID = LookUpManager.Sites[ClientContext.AssociatedSite].DefaultServerRefId;
				}
			}
			AddBoundControl(new BindingInfo(PortOptionControl.RemoteComputerControl, Extension.Properties.ComputerRefID.Name, supportsMultiSelectEditing: true, originalEnabledState: true, PortOptionControl.LabelRemoteComputer));
			TogglePortUi();
			ToggleExtensionLicenseControls();
		}

		/// <summary>
		/// Shows the port options tab only for VWM extension types when IVR is licensed, or
		/// ElderixCC is licensed without the business-reporter/call-accounting-only restriction. If
		/// the tab was hidden and is about to appear, the IP list is refetched first.
		/// </summary>
		private void TogglePortUi()
		{
			if (!mPortOptionsTabPage.TabVisible && MitaiBindingsIsRequired())
			{
				LoadRemoteComputerIp();
			}
			mPortOptionsTabPage.TabVisible = Extension.IsVWMExtensionType(DataSource.ExtType) && (App.LicenseInfo.IsLicensedForIVR || (App.LicenseInfo.IsLicensedForElderixCC && !App.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly));
			PortOptionControl.TogglePortUI(mRealTimeMonitoringDisabledCheckBox.Checked, ucFailoverMediaServer, labelFailOver, DataSource.ExtType);
		}

		/// <summary>
		/// Disables the IP list and fetches server addresses on a BackgroundWorker so the UI thread
		/// is not blocked; GetIpAddressWorkCompleted re-enables the list.
		/// </summary>
		private void LoadRemoteComputerIp()
		{
			PortOptionControl.MiTAIBindings.Enabled = false;
			BackgroundWorker backWorker = new BackgroundWorker();
			backWorker.DoWork += GetIpAddressWork;
			backWorker.RunWorkerCompleted += GetIpAddressWorkCompleted;
			backWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Same condition that TogglePortUi uses for the port options tab.
		/// </summary>
		private bool MitaiBindingsIsRequired()
		{
			return Extension.IsVWMExtensionType(DataSource.ExtType) && (App.LicenseInfo.IsLicensedForIVR || (App.LicenseInfo.IsLicensedForElderixCC && !App.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly));
		}

		/// <summary>
		/// Runs off the UI thread. When bindings are not required, it marks the run as cancelled,
		/// which makes the completion handler return without touching the IP list.
		/// </summary>
		private void GetIpAddressWork(object sender, DoWorkEventArgs e)
		{
			if (!MitaiBindingsIsRequired())
			{
				e.Cancel = true;
			}
			GetServerIpAddressesCommand command = new GetServerIpAddressesCommand(DataSource.ID);
			// The command's result is expected to be a List<string>, which the completion handler
			// casts.
			e.Result = DataPortal.Execute(command).Result;
		}

		private void GetIpAddressWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				return;
			}
			List<string> stringList = new List<string>();
			string text = PortOptionControl.DataSource.IPAddress;
			if (!string.IsNullOrEmpty(text) && !stringList.Contains(text))
			{
				stringList.Add(text);
			}
			if (e.Error == null && e.Result != null)
			{
				foreach (string item in (List<string>)e.Result)
				{
					if (!IsPacified(item) && !stringList.Contains(item))
					{
						stringList.Add(item);
					}
				}
			}
			AddBoundControl(new BindingInfo(PortOptionControl.MiTAIBindings, Extension.Properties.IPAddress.Name, supportsMultiSelectEditing: true, originalEnabledState: true, PortOptionControl.LabelIPAddress));
			PortOptionControl.MiTAIBindings.DataSource = stringList.Distinct().ToList();
			PortOptionControl.MiTAIBindings.Enabled = true;
		}

		private bool IsPacified(string IP)
		{
			return IP.Equals("0.0.0.0");
		}

		public override void PageLoad()
		{
			base.PageLoad();
			ucFailoverMediaServer.ShowLaunchButton = App.LicenseInfo.IsLicensedForResiliency;
			// The failover picker and its label show only with a resiliency licence outside the
			// workgroup edition.
			labelFailOver.Visible = (ucFailoverMediaServer.Visible = App.LicenseInfo.IsLicensedForResiliency && !App.LicenseInfo.IsWorkgroupEdition);
		}

		/// <summary>
		/// When the clicked information-bar message carries a broken rule on IsActive, the link
		/// reactivates the record and removes the disabled overlay.
		/// </summary>
		protected override void InformationBarMessageLinkClicked(object sender, InformationBarMessageLinkClickedEventArgs e)
		{
			base.InformationBarMessageLinkClicked(sender, e);
			if (informationBarControl.Tag != null)
			{
				BrokenRule brokenRule = informationBarControl.Tag as BrokenRule;
				if (brokenRule != null && brokenRule.Property == Extension.Properties.IsActive.Name)
				{
					DataSource.IsActive = true;
					EnableFormByActiveState(aIsActive: true);
				}
			}
		}

		/// <summary>
		/// Reacts to property changes on the record. IsActive toggles the disabled panel.
		/// MediaServerRefId resets the failover launch button and reloads class-of-service options.
		/// ExtType or the external hot-desk flag re-pick the default class of service. ExtType or
		/// IsRealTime re-toggle the port tab and licence controls.
		/// </summary>
		protected override void OnDataSourceChanged(object aSender, ContainerDataSourceChangedEventArgs aArgs)
		{
			base.OnDataSourceChanged(aSender, aArgs);
			if (aArgs.ChangedPropertyName == Extension.Properties.IsActive.Name)
			{
				EnableFormByActiveState(DataSource.IsActive);
			}
			else if (aArgs.ChangedPropertyName == Extension.Properties.MediaServerRefId.Name)
			{
				NodeTypes mediaServerType = DataSource.MediaServerType;
				ucFailoverMediaServer.ShowLaunchButton = (mediaServerType == NodeTypes.isa || mediaServerType == NodeTypes.ivrServerUom) && App.LicenseInfo.IsLicensedForResiliency;
				SetupCosDropDown();
			}
			if (aArgs.ChangedPropertyName == Extension.Properties.ExtType.Name || aArgs.ChangedPropertyName == Extension.Properties.IsExternalHotDeskUserEnabled.Name)
			{
				SetSelectedCos();
			}
			if (aArgs.ChangedPropertyName == Extension.Properties.ExtType.Name || aArgs.ChangedPropertyName == Extension.Properties.IsRealTime.Name)
			{
				TogglePortUi();
				ToggleExtensionLicenseControls();
			}
		}

		/// <summary>
		/// Paired with unhookEvents, which removes the same two handlers.
		/// </summary>
		protected override void hookEvents()
		{
			App.LicenseInfoRefreshedEvent += LicensesRefreshed;
			LicenseTracker.Get().LicenseInformationChanged += RefreshLicenses;
			base.hookEvents();
		}

		protected override void unhookEvents()
		{
			App.LicenseInfoRefreshedEvent -= LicensesRefreshed;
			LicenseTracker.Get().LicenseInformationChanged -= RefreshLicenses;
			base.unhookEvents();
		}

		/// <summary>
		/// After the base handling, a change to the extension-type combo re-toggles the port UI and
		/// clears IsCosted for VWM types, since those hide the costed controls. Changes to controls
		/// registered under the intelligent queue section raise a context-sensitive info notice.
		/// </summary>
		protected override void ControlChanged(object sender, EventArgs e)
		{
			base.ControlChanged(sender, e);
			if (((Control)sender).Name == cmbExtensionTypes.Name)
			{
				TogglePortUi();
				ToggleExtensionLicenseControls();
				if (DataSource != null && DataSource.IsVWMExtensionType() && DataSource.IsCosted)
				{
					DataSource.IsCosted = false;
				}
			}
			PortOptionControl.ControlChange(sender, cmbExtensionTypes);
			if (base.EmployeeAdvancedSupervisorMapDeviceToControl[App.IntelligentQueueSectionIdentifier].Contains((Control)sender))
			{
				App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(DataSourceContainer, Actions.Show));
			}
		}

		/// <summary>
		/// After an error-free save, rebuilds the extension-type list, because a record that is no
		/// longer new is limited to types it can convert to. It then reselects the saved type with
		/// binding suspended so the reselection is not written back.
		/// </summary>
		protected override void App_SaveCompleted(object sender, SaveCompletedEventArgs e)
		{
			base.App_SaveCompleted(sender, e);
			if (!e.SaveResponse.HasErrors)
			{
				try
				{
					BindingSuspended = true;
					FilterExtensionTypes();
					cmbExtensionTypes.SelectedValue = DataSource.ExtType;
				}
				finally
				{
					BindingSuspended = false;
				}
			}
		}

		/// <summary>
		/// Refills port licences and shows the remaining call-accounting extension licence count.
		/// </summary>
		private void RefreshLicenses()
		{
			PortOptionControl.FillPortLicenses();
			mExtensionLicensesRemainingCountLabel.Text = App.LicenseInfo.GetAllocation().RemainingCallAccountingExtensionLicenses.ToString();
		}

		private void EnableFormByActiveState(bool aIsActive)
		{
			// The disabled overlay appears only for an inactive record shown outside the Extended
			// layout.
			if (!aIsActive && base.PageLayout != DisplayLayout.Extended)
			{
				ShowDisabledPanel();
			}
			else
			{
				HideDisabledPanel();
			}
		}

		private void LicensesRefreshed(object sender, EventArgs e)
		{
			RefreshLicenses();
		}

		private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
		{
			MediaServerBase lVal = YourSiteExplorer.Utils.BrowseEntityUtil.ShowBrowseDialogFor(DataSource.GetMediaServerLookupValue(), YourSiteExplorer.Utils.BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
			if (lVal != null)
			{
				ucMediaServer.Value = lVal.ID;
			}
		}

		private void ucFailoverMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
		{
			MediaServerBase lVal = YourSiteExplorer.Utils.BrowseEntityUtil.ShowBrowseDialogFor(DataSource.GetFailOverMediaServer(), YourSiteExplorer.Utils.BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
			if (lVal != null)
			{
				ucFailoverMediaServer.Value = lVal.ID;
			}
		}

		/// <summary>
		/// Fills the class-of-service combo only when the record's media server resolves to an
		/// ICP3300MediaServer. The prior suspended state is restored, not forced to false, so a
		/// caller that already suspended binding stays suspended. New records get the default class
		/// of service for their type; existing ones select their stored CosRefId.
		/// </summary>
		private void SetupCosDropDown()
		{
			ICP3300MediaServer lMediaServer = LookUpManager.MediaServerVoiceOnly[DataSource.MediaServerRefId] as ICP3300MediaServer;
			bool priorBindingSuspendedState = BindingSuspended;
			if (lMediaServer != null)
			{
				COSCollection lCosCollection = lMediaServer.GetCosOptionsCollection();
				try
				{
					BindingSuspended = true;
					mCosComboBox.DataSource = lCosCollection;
					mCosComboBox.DisplayMember = "DisplayName";
				}
				finally
				{
					BindingSuspended = priorBindingSuspendedState;
				}
				if (DataSource.IsNew)
				{
					SetSelectedCos();
				}
				else
				{
					mCosComboBox.SelectedItem = lCosCollection[DataSource.CosRefId];
				}
			}
		}

		/// <summary>
		/// Maps the extension type to a default class-of-service kind. For example, usr, attendant,
		/// acd and both IVR types give Advanced, and hotdesk gives HotDesk. A standard extension
		/// with external hot desk enabled gives HotDeskSpecial, and anything else gives
		/// BasicFeatures. If no item in the combo has that kind, the selection and CosRefId stay
		/// unchanged.
		/// </summary>
		private void SetSelectedCos()
		{
			CosDefaultType lDefaultType = CosDefaultType.BasicFeatures;
			switch (DataSource.ExtType)
			{
			case ExtensionType.usr:
			case ExtensionType.attendant:
			case ExtensionType.ivrServerUomEnh:
			case ExtensionType.acd:
			case ExtensionType.ivrServerUom:
				lDefaultType = CosDefaultType.Advanced;
				break;
			case ExtensionType.hotdesk:
				lDefaultType = CosDefaultType.HotDesk;
				break;
			default:
				if (DataSource.IsExternalHotDeskUserEnabled && DataSource.ExtType == ExtensionType.standard)
				{
					lDefaultType = CosDefaultType.HotDeskSpecial;
				}
				break;
			}
			COS cos = mCosComboBox.Items.Cast<COS>().FirstOrDefault((COS aCos) => aCos.DefaultType == lDefaultType);
			if (cos != null)
			{
				mCosComboBox.SelectedItem = cos;
				DataSource.CosRefId = cos.ID;
			}
		}

		/// <summary>
		/// Keeps non-VWM types, plus acd, every VWM type when an IVR licence exists, and the
		/// record's current type. ivrServerUomEnh also needs the premium IVR licence. For saved
		/// records only types convertible from the current one remain.
		/// </summary>
		private void FilterExtensionTypes()
		{
			ExtensionType currentExtensionType = DataSource.ExtType;
			LicenseInformation license = App.LicenseInfo;
			IEnumerable<ExtensionType> filteredExtensionTypes = from extensionType in Enum.GetValues(typeof(ExtensionType)).Cast<ExtensionType>()
				where (!Extension.IsVWMExtensionType(extensionType) || extensionType == ExtensionType.acd || license.HasIvrLicense || extensionType == currentExtensionType)
				select extensionType into extensionType
				where extensionType != ExtensionType.ivrServerUomEnh || App.HasPremiumIvrLicense
				select extensionType;
			if (!DataSource.IsNew)
			{
				filteredExtensionTypes = filteredExtensionTypes.Where((ExtensionType extensionType) => Extension.IsConvertableType(extensionType, currentExtensionType));
			}
			SetExtensionTypeDataSource(filteredExtensionTypes);
		}

		/// <summary>
		/// Pairs each type with its localized name for display.
		/// </summary>
		private void SetExtensionTypeDataSource(IEnumerable<ExtensionType> extensionTypes)
		{
			SetExtensionTypeDataSource(extensionTypes.Select((ExtensionType extensionType) => new KeyValuePair<Enum, string>(extensionType, ResourceEnumConverter.ConvertToString(extensionType))));
		}

		/// <summary>
		/// Always drops route, and drops SipSoftphone without the SIPCC licence and acd without the
		/// ACD licence. The rest are ordered by display name.
		/// </summary>
		private void SetExtensionTypeDataSource(IEnumerable<KeyValuePair<Enum, string>> aExtensionEnumNamePair)
		{
			List<ExtensionType> excludedExtensionTypes = new List<ExtensionType> { ExtensionType.route };
			if (!App.LicenseInfo.IsLicensedForSIPCC)
			{
				excludedExtensionTypes.Add(ExtensionType.SipSoftphone);
			}
			if (!App.LicenseInfo.IsLicensedForAcd)
			{
				excludedExtensionTypes.Add(ExtensionType.acd);
			}
			// The designer sets Sorted to true; it is turned off because the list is already
			// ordered by the query and bound through DataSource.
			cmbExtensionTypes.Sorted = false;
			cmbExtensionTypes.DataSource = (from pair in aExtensionEnumNamePair
				where !excludedExtensionTypes.Contains((ExtensionType)pair.Key)
				orderby pair.Value
				select pair).ToList();
			cmbExtensionTypes.DisplayMember = "Value";
			cmbExtensionTypes.ValueMember = "Key";
		}

		private void SetPortStateDataSource()
		{
			// Builds the port-state choices from a localized lookup table for the current thread's
			// culture, as enum key and display text pairs.
			IDictionary<PortState, string> portStateLookup = LocalizableEnumConverter<PortState>.GetLocalizedLookupTable(Thread.CurrentThread.CurrentCulture, Resource.ResourceManager);
			PortOptionControl.CboPorts.DataSource = portStateLookup.Keys.Select((PortState key) => new KeyValuePair<Enum, string>(key, portStateLookup[key])).ToList();
			PortOptionControl.CboPorts.DisplayMember = "Value";
			PortOptionControl.CboPorts.ValueMember = "Key";
		}

		/// <summary>
		/// VWM types hide all costed and licence controls. Other types always show the costed
		/// checkbox. The licence count shows unless site-based security is on and the user is not
		/// an enterprise admin.
		/// </summary>
		private void ToggleExtensionLicenseControls()
		{
			if (DataSource.IsVWMExtensionType())
			{
				mIsCostedLabel.Visible = mIsCostedCheckBox.Visible = mExtensionLicensesLabel.Visible = mExtensionLicensesRemainingCountLabel.Visible = false;
			}
			else
			{
				mIsCostedLabel.Visible = mIsCostedCheckBox.Visible = true;
				bool isVisible = !LookUpManager.Enterprise.UseSiteBasedSecurity || (LookUpManager.Enterprise.UseSiteBasedSecurity && SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(Authentication.Instance.CurrentIdentity));
				mExtensionLicensesRemainingCountLabel.Visible = isVisible;
				mExtensionLicensesLabel.Visible = isVisible;
			}
		}

		/// <summary>
		/// Handler for the tracker subscription made in LoadState; it refreshes only the port
		/// licences.
		/// </summary>
		private void OnLicenseInformationChanged()
		{
			PortOptionControl.FillPortLicenses();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It places the general fields on the General tab, the class-of-service,
		/// failover and hot-desk fields on the 3300 options tab, which starts hidden, and the port
		/// options control on its own tab.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(YourSiteExplorer.Pages.ExtensionPage));
			this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
			this.mGeneralPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mIsCostedLabel = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelReportingDialable = new System.Windows.Forms.Label();
			this.textBoxDialable = new System.Windows.Forms.TextBox();
			this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
			this.lblExtensionType = new System.Windows.Forms.Label();
			this.cmbExtensionTypes = new System.Windows.Forms.ComboBox();
			this.labelMediaServer = new System.Windows.Forms.Label();
			this.mExtensionLicensesLabel = new System.Windows.Forms.Label();
			this.mIsCostedCheckBox = new System.Windows.Forms.CheckBox();
			this.mDisableRealTimeLabel = new System.Windows.Forms.Label();
			this.mRealTimeMonitoringDisabledCheckBox = new System.Windows.Forms.CheckBox();
			this.lblPreviousOwner = new System.Windows.Forms.Label();
			this.txtPreviousOwner = new System.Windows.Forms.TextBox();
			this.mExtensionLicensesRemainingCountLabel = new System.Windows.Forms.Label();
			this.ucFailoverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
			this.labelFailOver = new System.Windows.Forms.Label();
			this.mAcdEnabledLabel = new System.Windows.Forms.Label();
			this.mCosComboBox = new System.Windows.Forms.ComboBox();
			this.mClassOfServiceLabel = new System.Windows.Forms.Label();
			this.mAcdEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.label_HotDeskUserExternalNumber = new System.Windows.Forms.Label();
			this.textBox_HotDeskUserExternalDialingPrefix = new System.Windows.Forms.TextBox();
			this.textBox_HotDeskUserExternalNumber = new System.Windows.Forms.TextBox();
			this.mExternalHotDeskUserEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.label_HotDeskUserExternalDialingPrefix = new System.Windows.Forms.Label();
			this.PortOptionControl = new YourSiteExplorer.Controls.ExtensionPortOpitons();
			this.mMainTabControl = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
			this.mGeneralTabPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.m3300OptionsTabPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.m3300GroupBox = new System.Windows.Forms.GroupBox();
			this.m3300OptionsPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mExternalHotDeskUserEnabledLabel = new System.Windows.Forms.Label();
			this.mPortOptionsTabPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			((System.ComponentModel.ISupportInitialize)this.mSyncIncompleteTimer).BeginInit();
			this.panelContentContainer.SuspendLayout();
			this.panelBaseHeader.SuspendLayout();
			this.groupBoxGeneral.SuspendLayout();
			this.mGeneralPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.mMainTabControl).BeginInit();
			this.mMainTabControl.SuspendLayout();
			this.mGeneralTabPage.SuspendLayout();
			this.m3300OptionsTabPage.SuspendLayout();
			this.m3300GroupBox.SuspendLayout();
			this.m3300OptionsPanel.SuspendLayout();
			this.mPortOptionsTabPage.SuspendLayout();
			this.SuspendLayout();
			this.mSyncIncompleteTimer.Enabled = false;
			this.mUpdateInformationBarTimer.Enabled = false;
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.Name = "kryptonHeader";
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
			this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(153, 180, 209);
			this.kryptonHeader.StateCommon.Back.Image = (System.Drawing.Image)resources.GetObject("kryptonHeader.StateCommon.Back.Image");
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
			this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
			this.kryptonHeader.Values.Image = (System.Drawing.Image)resources.GetObject("kryptonHeader.Values.Image");
			this.informationBarControl.FixItVisible = true;
			resources.ApplyResources(this.informationBarControl, "informationBarControl");
			this.informationBarControl.TabStop = false;
			this.panelContentContainer.Controls.Add(this.mMainTabControl);
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
			this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
			this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
			resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
			this.groupBoxGeneral.Controls.Add(this.mGeneralPanel);
			this.groupBoxGeneral.Name = "groupBoxGeneral";
			this.groupBoxGeneral.TabStop = false;
			resources.ApplyResources(this.mGeneralPanel, "mGeneralPanel");
			this.mGeneralPanel.Controls.Add(this.mIsCostedLabel, 0, 5);
			this.mGeneralPanel.Controls.Add(this.labelName, 0, 0);
			this.mGeneralPanel.Controls.Add(this.textBoxName, 1, 0);
			this.mGeneralPanel.Controls.Add(this.labelReportingDialable, 0, 1);
			this.mGeneralPanel.Controls.Add(this.textBoxDialable, 1, 1);
			this.mGeneralPanel.Controls.Add(this.ucMediaServer, 1, 3);
			this.mGeneralPanel.Controls.Add(this.lblExtensionType, 0, 2);
			this.mGeneralPanel.Controls.Add(this.cmbExtensionTypes, 1, 2);
			this.mGeneralPanel.Controls.Add(this.labelMediaServer, 0, 3);
			this.mGeneralPanel.Controls.Add(this.mExtensionLicensesLabel, 0, 6);
			this.mGeneralPanel.Controls.Add(this.mIsCostedCheckBox, 1, 5);
			this.mGeneralPanel.Controls.Add(this.mDisableRealTimeLabel, 0, 4);
			this.mGeneralPanel.Controls.Add(this.mRealTimeMonitoringDisabledCheckBox, 1, 4);
			this.mGeneralPanel.Controls.Add(this.lblPreviousOwner, 0, 7);
			this.mGeneralPanel.Controls.Add(this.txtPreviousOwner, 1, 7);
			this.mGeneralPanel.Controls.Add(this.mExtensionLicensesRemainingCountLabel, 1, 6);
			this.mGeneralPanel.Name = "mGeneralPanel";
			resources.ApplyResources(this.mIsCostedLabel, "mIsCostedLabel");
			this.mIsCostedLabel.BackColor = System.Drawing.Color.Transparent;
			this.mIsCostedLabel.Name = "mIsCostedLabel";
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.BackColor = System.Drawing.Color.Transparent;
			this.labelName.Name = "labelName";
			this.textBoxName.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.textBoxName, "textBoxName");
			this.textBoxName.Name = "textBoxName";
			resources.ApplyResources(this.labelReportingDialable, "labelReportingDialable");
			this.labelReportingDialable.BackColor = System.Drawing.Color.Transparent;
			this.labelReportingDialable.Name = "labelReportingDialable";
			resources.ApplyResources(this.textBoxDialable, "textBoxDialable");
			this.textBoxDialable.Name = "textBoxDialable";
			this.textBoxDialable.Tag = "Dialable";
			this.ucMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
			resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
			this.ucMediaServer.CustomHandlingOfClear = false;
			this.ucMediaServer.Name = "ucMediaServer";
			this.ucMediaServer.ShowClearButton = false;
			this.ucMediaServer.ShowClearButtonOnDisabled = false;
			this.ucMediaServer.ShowLaunchButton = false;
			this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
			this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(ucMediaServer_LaunchSelectionDialog);
			resources.ApplyResources(this.lblExtensionType, "lblExtensionType");
			this.lblExtensionType.BackColor = System.Drawing.Color.Transparent;
			this.lblExtensionType.Name = "lblExtensionType";
			resources.ApplyResources(this.cmbExtensionTypes, "cmbExtensionTypes");
			this.cmbExtensionTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExtensionTypes.FormattingEnabled = true;
			this.cmbExtensionTypes.Name = "cmbExtensionTypes";
			this.cmbExtensionTypes.Sorted = true;
			this.cmbExtensionTypes.Tag = "";
			resources.ApplyResources(this.labelMediaServer, "labelMediaServer");
			this.labelMediaServer.BackColor = System.Drawing.Color.Transparent;
			this.labelMediaServer.Name = "labelMediaServer";
			resources.ApplyResources(this.mExtensionLicensesLabel, "mExtensionLicensesLabel");
			this.mExtensionLicensesLabel.Name = "mExtensionLicensesLabel";
			resources.ApplyResources(this.mIsCostedCheckBox, "mIsCostedCheckBox");
			this.mIsCostedCheckBox.Name = "mIsCostedCheckBox";
			this.mIsCostedCheckBox.UseVisualStyleBackColor = true;
			this.mDisableRealTimeLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mDisableRealTimeLabel, "mDisableRealTimeLabel");
			this.mDisableRealTimeLabel.Name = "mDisableRealTimeLabel";
			resources.ApplyResources(this.mRealTimeMonitoringDisabledCheckBox, "mRealTimeMonitoringDisabledCheckBox");
			this.mRealTimeMonitoringDisabledCheckBox.Name = "mRealTimeMonitoringDisabledCheckBox";
			this.mRealTimeMonitoringDisabledCheckBox.Tag = "";
			this.mRealTimeMonitoringDisabledCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.lblPreviousOwner, "lblPreviousOwner");
			this.lblPreviousOwner.BackColor = System.Drawing.Color.Transparent;
			this.lblPreviousOwner.Name = "lblPreviousOwner";
			resources.ApplyResources(this.txtPreviousOwner, "txtPreviousOwner");
			this.txtPreviousOwner.Name = "txtPreviousOwner";
			this.txtPreviousOwner.Tag = "PreviousOwner";
			resources.ApplyResources(this.mExtensionLicensesRemainingCountLabel, "mExtensionLicensesRemainingCountLabel");
			this.mExtensionLicensesRemainingCountLabel.Name = "mExtensionLicensesRemainingCountLabel";
			this.ucFailoverMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
			resources.ApplyResources(this.ucFailoverMediaServer, "ucFailoverMediaServer");
			this.ucFailoverMediaServer.CustomHandlingOfClear = false;
			this.ucFailoverMediaServer.Name = "ucFailoverMediaServer";
			this.ucFailoverMediaServer.ShowClearButton = false;
			this.ucFailoverMediaServer.ShowClearButtonOnDisabled = false;
			this.ucFailoverMediaServer.ShowLaunchButton = false;
			this.ucFailoverMediaServer.ShowLaunchButtonOnDisabled = false;
			this.ucFailoverMediaServer.LaunchSelectionDialog += new System.EventHandler(ucFailoverMediaServer_LaunchSelectionDialog);
			resources.ApplyResources(this.labelFailOver, "labelFailOver");
			this.labelFailOver.BackColor = System.Drawing.Color.Transparent;
			this.labelFailOver.Name = "labelFailOver";
			resources.ApplyResources(this.mAcdEnabledLabel, "mAcdEnabledLabel");
			this.mAcdEnabledLabel.BackColor = System.Drawing.Color.Transparent;
			this.mAcdEnabledLabel.Name = "mAcdEnabledLabel";
			this.mCosComboBox.DisplayMember = "Name";
			resources.ApplyResources(this.mCosComboBox, "mCosComboBox");
			this.mCosComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mCosComboBox.FormattingEnabled = true;
			this.mCosComboBox.Name = "mCosComboBox";
			this.mCosComboBox.Tag = "";
			this.mCosComboBox.ValueMember = "ID";
			resources.ApplyResources(this.mClassOfServiceLabel, "mClassOfServiceLabel");
			this.mClassOfServiceLabel.BackColor = System.Drawing.Color.Transparent;
			this.mClassOfServiceLabel.Name = "mClassOfServiceLabel";
			resources.ApplyResources(this.mAcdEnabledCheckBox, "mAcdEnabledCheckBox");
			this.mAcdEnabledCheckBox.Name = "mAcdEnabledCheckBox";
			this.mAcdEnabledCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label_HotDeskUserExternalNumber, "label_HotDeskUserExternalNumber");
			this.label_HotDeskUserExternalNumber.Name = "label_HotDeskUserExternalNumber";
			resources.ApplyResources(this.textBox_HotDeskUserExternalDialingPrefix, "textBox_HotDeskUserExternalDialingPrefix");
			this.textBox_HotDeskUserExternalDialingPrefix.Name = "textBox_HotDeskUserExternalDialingPrefix";
			resources.ApplyResources(this.textBox_HotDeskUserExternalNumber, "textBox_HotDeskUserExternalNumber");
			this.textBox_HotDeskUserExternalNumber.Name = "textBox_HotDeskUserExternalNumber";
			resources.ApplyResources(this.mExternalHotDeskUserEnabledCheckBox, "mExternalHotDeskUserEnabledCheckBox");
			this.mExternalHotDeskUserEnabledCheckBox.Name = "mExternalHotDeskUserEnabledCheckBox";
			this.mExternalHotDeskUserEnabledCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label_HotDeskUserExternalDialingPrefix, "label_HotDeskUserExternalDialingPrefix");
			this.label_HotDeskUserExternalDialingPrefix.Name = "label_HotDeskUserExternalDialingPrefix";
			resources.ApplyResources(this.PortOptionControl, "PortOptionControl");
			this.PortOptionControl.DataSource = null;
			this.PortOptionControl.Name = "PortOptionControl";
			this.PortOptionControl.OldComputerRefID = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.PortOptionControl.RecordsSelected = 0;
			this.mMainTabControl.Controls.Add(this.mGeneralTabPage);
			this.mMainTabControl.Controls.Add(this.m3300OptionsTabPage);
			this.mMainTabControl.Controls.Add(this.mPortOptionsTabPage);
			resources.ApplyResources(this.mMainTabControl, "mMainTabControl");
			this.mMainTabControl.InactiveTabColor = System.Drawing.Color.FromArgb(199, 216, 237);
			this.mMainTabControl.Name = "mMainTabControl";
			this.mMainTabControl.TabPanelBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
			this.mMainTabControl.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
			resources.ApplyResources(this.mGeneralTabPage, "mGeneralTabPage");
			this.mGeneralTabPage.Controls.Add(this.groupBoxGeneral);
			this.mGeneralTabPage.Image = null;
			this.mGeneralTabPage.ImageSize = new System.Drawing.Size(16, 16);
			this.mGeneralTabPage.Name = "mGeneralTabPage";
			this.mGeneralTabPage.ShowCloseButton = true;
			this.mGeneralTabPage.TabBackColor = System.Drawing.Color.Transparent;
			this.mGeneralTabPage.ThemesEnabled = false;
			this.m3300OptionsTabPage.Controls.Add(this.m3300GroupBox);
			this.m3300OptionsTabPage.Image = null;
			this.m3300OptionsTabPage.ImageSize = new System.Drawing.Size(16, 16);
			resources.ApplyResources(this.m3300OptionsTabPage, "m3300OptionsTabPage");
			this.m3300OptionsTabPage.Name = "m3300OptionsTabPage";
			this.m3300OptionsTabPage.ShowCloseButton = true;
			this.m3300OptionsTabPage.TabBackColor = System.Drawing.Color.Transparent;
			this.m3300OptionsTabPage.TabVisible = false;
			this.m3300OptionsTabPage.ThemesEnabled = false;
			resources.ApplyResources(this.m3300GroupBox, "m3300GroupBox");
			this.m3300GroupBox.Controls.Add(this.m3300OptionsPanel);
			this.m3300GroupBox.Name = "m3300GroupBox";
			this.m3300GroupBox.TabStop = false;
			resources.ApplyResources(this.m3300OptionsPanel, "m3300OptionsPanel");
			this.m3300OptionsPanel.Controls.Add(this.ucFailoverMediaServer, 1, 1);
			this.m3300OptionsPanel.Controls.Add(this.labelFailOver, 0, 1);
			this.m3300OptionsPanel.Controls.Add(this.mExternalHotDeskUserEnabledLabel, 0, 3);
			this.m3300OptionsPanel.Controls.Add(this.label_HotDeskUserExternalNumber, 0, 5);
			this.m3300OptionsPanel.Controls.Add(this.label_HotDeskUserExternalDialingPrefix, 0, 4);
			this.m3300OptionsPanel.Controls.Add(this.textBox_HotDeskUserExternalDialingPrefix, 1, 4);
			this.m3300OptionsPanel.Controls.Add(this.mCosComboBox, 1, 0);
			this.m3300OptionsPanel.Controls.Add(this.mClassOfServiceLabel, 0, 0);
			this.m3300OptionsPanel.Controls.Add(this.textBox_HotDeskUserExternalNumber, 1, 5);
			this.m3300OptionsPanel.Controls.Add(this.mExternalHotDeskUserEnabledCheckBox, 1, 3);
			this.m3300OptionsPanel.Controls.Add(this.mAcdEnabledLabel, 0, 2);
			this.m3300OptionsPanel.Controls.Add(this.mAcdEnabledCheckBox, 1, 2);
			this.m3300OptionsPanel.Name = "m3300OptionsPanel";
			resources.ApplyResources(this.mExternalHotDeskUserEnabledLabel, "mExternalHotDeskUserEnabledLabel");
			this.mExternalHotDeskUserEnabledLabel.Name = "mExternalHotDeskUserEnabledLabel";
			this.mPortOptionsTabPage.Controls.Add(this.PortOptionControl);
			this.mPortOptionsTabPage.Image = null;
			this.mPortOptionsTabPage.ImageSize = new System.Drawing.Size(16, 16);
			resources.ApplyResources(this.mPortOptionsTabPage, "mPortOptionsTabPage");
			this.mPortOptionsTabPage.Name = "mPortOptionsTabPage";
			this.mPortOptionsTabPage.ShowCloseButton = true;
			this.mPortOptionsTabPage.TabBackColor = System.Drawing.Color.Transparent;
			this.mPortOptionsTabPage.ThemesEnabled = false;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Name = "ExtensionPage";
			((System.ComponentModel.ISupportInitialize)this.mSyncIncompleteTimer).EndInit();
			this.panelContentContainer.ResumeLayout(false);
			this.panelBaseHeader.ResumeLayout(false);
			this.groupBoxGeneral.ResumeLayout(false);
			this.groupBoxGeneral.PerformLayout();
			this.mGeneralPanel.ResumeLayout(false);
			this.mGeneralPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.mMainTabControl).EndInit();
			this.mMainTabControl.ResumeLayout(false);
			this.mGeneralTabPage.ResumeLayout(false);
			this.mGeneralTabPage.PerformLayout();
			this.m3300OptionsTabPage.ResumeLayout(false);
			this.m3300OptionsTabPage.PerformLayout();
			this.m3300GroupBox.ResumeLayout(false);
			this.m3300GroupBox.PerformLayout();
			this.m3300OptionsPanel.ResumeLayout(false);
			this.m3300OptionsPanel.PerformLayout();
			this.mPortOptionsTabPage.ResumeLayout(false);
			this.mPortOptionsTabPage.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
