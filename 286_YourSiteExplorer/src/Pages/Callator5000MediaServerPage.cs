/*
 * Provides the editor page for one media-server business object, binding its properties to
 * WinForms controls spread over several tabs. LoadState registers each control with
 * AddBoundControl while BindingSuspended is set, fills the hold-time lists, builds the
 * data-collection child page and applies licensing and site rules, and then lets base.LoadState
 * finish. The data-collection tab holds one child page at a time in m_activeDataCollectionPage,
 * and the TCP/Simulation check set swaps it. The TCP child's DataChangeCollection event and the
 * IP-address edit path share MediaServerPage_DataChangeCollection to confirm a change. A static
 * historical-server event can disable the live-collection tabs, and ResetState and Dispose undo
 * what LoadState and the constructor wired up.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
	/// <summary>
	/// Leans on members of MediaServerBasePage, such as AddBoundControl, BindingSuspended,
	/// DataSourceContainer, MakeHistorical, informationBarControl and the base tab pages, for
	/// binding and layout.
	/// </summary>
	public class Callator5000MediaServerPage : MediaServerBasePage
	{
		/// <summary>
		/// Holds the only child page placed in panelDataCollectionContent, and stays null until
		/// LoadDataCollection or the check-set handler builds one. Whoever replaces it first
		/// detaches the TCP event and then disposes the old page.
		/// </summary>
		private DataPageBase m_activeDataCollectionPage;

		#region Initialization & State

		public Callator5000MediaServerPage()
		{
			InitializeComponent();
            // The event is static, so every page instance receives it and the handler filters on
            // its own DataSource. Dispose must remove this subscription, or the static event keeps
            // the page reachable.
            MediaServerBasePage.HistoricalMediaServer += new System.EventHandler(Callator5000MediaServerPage_HistoricalMediaServer);
			mRecorderConnectionInfoView.DataSourceChanged += new EventHandler(OnRecorderConnectionInfoView_DataSourceChanged);

			// Configure Entity Collection Controls
			entityCollectionSite.ShowClearButton = entityCollectionSite.ShowLaunchButton = true;
            // The designer sets both buttons to false on these two selectors. These lines run
            // after InitializeComponent, so they win over the designer values.
            entityCollectionComputerName.ShowClearButton = entityCollectionComputerName.ShowLaunchButton = true;

			// Hide the Ignore Secondary lines option.
			chkIgnoreSecLine.Visible = false;
		}
        /// <summary>
        /// Narrows the base DataSource with "as". It yields null when the base value is null or of
        /// another type, which is why updateHeader, LoadDataCollection and the historical handler
        /// test for null.
        /// </summary>
        public Callator5000MediaServer DataSource
		{
			get { return base.DataSource as Callator5000MediaServer; }
		}

		/// <summary>
		/// Teardown runs in a set order: the TCP child's event is detached before the child is
		/// disposed, so a disposed page is never left subscribed. The panel is cleared after that,
		/// and the tabs are re-enabled before base.ResetState runs.
		/// </summary>
		public override void ResetState()
		{
			if (m_activeDataCollectionPage != null)
			{
				if (m_activeDataCollectionPage is DataCollectionTCPOAIControl)
				{
					(m_activeDataCollectionPage as DataCollectionTCPOAIControl).DataChangeCollection -= new EventHandler<DataCollectionChangeEventArgs>(MediaServerPage_DataChangeCollection);
				}
				m_activeDataCollectionPage.ResetState();
				m_activeDataCollectionPage.Dispose();
				panelDataCollectionContent.Controls.Clear();
			}
			// Undoes the disabling done by the historical handler, so the next server loaded into
			// this page starts editable.
			this.tabPageDataCollection.Enabled = tabPageNetworkMonitor.Enabled = tabPageDataSummary.Enabled = true;
			base.ResetState();
		}

		public override void LoadState()
		{
            // While this flag is set, kryptonCheckSetDataCollection_CheckedButtonChanged does
            // nothing. Because of that, setting CheckedButton inside LoadDataCollection does not
            // build the child page a second time.
            BindingSuspended = true;
			try
			{
				BindCountrySelector(mSelectCountryControl, lblCountry);
				BindAreaSelector(mSelectAreaControl, lblArea);
				AddBoundControl(new BindingInfo(txtName, VoiceMediaServerBase.Properties.Name));
                AddBoundControl(new BindingInfo(lblNodeID, VoiceMediaServerBase.Properties.NodeID.Name, false));
				// Controls registered without a property name, like this one and
				// txtConfirmPassword, each carry a property name in their designer Tag, for
				// example EnterpriseOperates24hrs on chk24hrs.
				AddBoundControl(new BindingInfo(chk24hrs));
				AddBoundControl(new BindingInfo(chkIgnoreSecLine));
				AddBoundControl(new BindingInfo(chkTraceReporting));
				AddBoundControl(new BindingInfo(chkUnAnsOutbound));
				AddBoundControl(new BindingInfo(textBoxIpAddress, VoiceMediaServerBase.Properties.IPAddress.Name, false, true, new Control[] { labelIpAddress }));
				AddBoundControl(new BindingInfo(txtPassword, VoiceMediaServerBase.Properties.Password.Name, false, true, new Control[] { lblPassword }));
				AddBoundControl(new BindingInfo(txtConfirmPassword, false, true, labelConfirmPassword));
				AddBoundControl(new BindingInfo(numMaxDigits));
				AddBoundControl(new BindingInfo(numMinDigits));
				AddBoundControl(new BindingInfo(txtPostFixDigits));
				AddBoundControl(new BindingInfo(txtPrefixDigits));
				AddBoundControl(new BindingInfo(mRecorderTypeComboBox));
				AddBoundControl(new BindingInfo(mRecorderConnectionInfoView));
                AddBoundControl(new BindingInfo(textBoxOutboundDialingPrefix, VoiceMediaServerBase.Properties.OutboundDialingPrefix));
				AddBoundControl(new BindingInfo(chkCallatorGateway, Callator5000MediaServer.Properties.IsGatewayEnabled));
                AddBoundControl(new BindingInfo(txtGatewayID, Callator5000MediaServer.Properties.GatewayID.Name, false, false, lblGatewayID));
				AddBoundControl(new BindingInfo(mStartAwayTimerOnCallEndCheckBox));

				// LoadDataSummary sets each hold-time combo's list before binding it, so the bound
				// value can match an item in that list.
				LoadDataSummary();
				LoadDataCollection();

				PageUtil.LoadMediaRecorderTypesInto(mRecorderTypeComboBox, DataSource, false);
				LoadLicensingInfo();
				LoadSiteControlState();

				// Bind Computer selector
                entityCollectionComputerName.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<ComputerCollection>().FindNameByID(id);
				AddBoundControl(new BindingInfo(entityCollectionComputerName, MediaServerBase.Properties.ComputerRefID));
				AddBoundControl(new BindingInfo(mEnabledForAlarmsCheckBox, VoiceMediaServerBase.Properties.EnabledForAlarms));
			}
			finally
			{
    			// Runs even if a registration above throws. The gateway ID box and label take
    			// their enabled state from chkCallatorGateway after base.LoadState. This mirrors
    			// chkCallatorGateway_CheckedChanged without clearing the text.
    			updateMakeHistoricalUIState();
				base.LoadState();
				txtGatewayID.Enabled = chkCallatorGateway.Checked;
				lblGatewayID.Enabled = chkCallatorGateway.Checked;
			}
		}

		/// <summary>
		/// Uses the server name and a resource title when a typed DataSource is present, and
		/// otherwise uses the base header.
		/// </summary>
		protected override void updateHeader()
		{
			if (DataSource != null)
				base.updateHeader(true, DataSource.Name, Resources.Elderix5000);
			else
				base.updateHeader();
		}

		protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
		{
			base.OnDataSourceChanged(sender, e);
			// "CountryRefID" matches mSelectCountryControl's Tag. When the country changes, the
			// area selector is reset so that an area picked under the old country is not kept on
			// screen.
			if (e.ChangedPropertyName == "CountryRefID")
			{
				mSelectAreaControl.ResetState();
			}
		}

		protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
		{
			base.App_AfterSave(sender, e);
			// The node ID label is written directly from the saved object rather than through a
			// binding. The gateway controls are re-synced from the checkbox at the same time.
			lblNodeID.Text = DataSource.NodeID.ToString();
			txtGatewayID.Enabled = lblGatewayID.Enabled = chkCallatorGateway.Checked;
		}

		protected override void UpdateInformationBar(Csla.Validation.BrokenRule rule)
		{
			// For historical servers, broken validation rules are not passed to the information
			// bar, so the historical message set by the handler stays visible.
			if(!DataSource.IsHistorical)
				base.UpdateInformationBar(rule);
		}

		protected override void ControlChanged(object sender, EventArgs e)
		{
			// Make sure it isn't a child of a control within the designer.
			Control currentControl = sender as Control;
			if (currentControl == null)
				return;

			BindingInfo bindInfo = GetBindingInfo(currentControl);
			if (bindInfo == null || string.IsNullOrEmpty(bindInfo.PropertyName))
				return;

			if (bindInfo.PropertyName == VoiceMediaServerBase.Properties.IPAddress.Name &&
				!DataSource.IsNew)
			{
				DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(Resources.ChangeIP_Text, Resources.ChangeIP_Caption);

				// Make sure parent and child doesn't get triggered ie. collection change.
				MediaServerPage_DataChangeCollection(this, args);
				if (!args.ChangeValue)
				{
					// The handler is detached while the old text is written back, so the revert
					// does not re-enter this method and prompt again.
					currentControl.TextChanged -= new EventHandler(ControlChanged);
					currentControl.Text = DataSource.IPAddress;
					currentControl.TextChanged += new EventHandler(ControlChanged);
					return;
				}
			}
			base.ControlChanged(sender, e);
		}

		/// <summary>
		/// Raised through the static MediaServerBasePage.HistoricalMediaServer event; when this
		/// page's own server is historical, the tabs that edit live collection are disabled and a
		/// message is shown.
		/// </summary>
		void Callator5000MediaServerPage_HistoricalMediaServer(object sender, EventArgs e)
		{
			if (DataSource == null || !DataSource.IsHistorical)
				return;
			informationBarControl.ShowInformationMessage(Resources.MessageHistoricalMediaServer);
			this.tabPageDataCollection.Enabled = tabPageNetworkMonitor.Enabled = tabPageDataSummary.Enabled = false;
		}

		/// <summary>
		/// Binds the site selector only when site-based security is off. When it is on, the
		/// selector and label6 are hidden and never registered.
		/// </summary>
		void LoadSiteControlState()
		{
			// Configure Site Selection
            if (!LookUpManager.Enterprise.UseSiteBasedSecurity) // Hide/Show based on Site based security type.
			{
				entityCollectionSite.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<SiteCollection>().FindNameByID(id);
				AddBoundControl(new BindingInfo(entityCollectionSite, MCCMediaServer.Properties.SiteRefId));
			}
			else
			{
				entityCollectionSite.Enabled = entityCollectionSite.Visible = false;
				label6.Visible = false;
			}
		}

		/// <summary>
		/// Each combo lists every AuditTimeType except 0, with Licensed moved to the end and the
		/// rest in numeric order. For instance, with values 0, 1, 2, 3 and Licensed at 2, the list
		/// is 1, 3, 2. Each ToList call creates its own list, so the three combos do not share a
		/// selection.
		/// </summary>
		void LoadDataSummary()
		{
			// Line Hold Options
            cmbHoldTime.DataSource = (from e in Enum.GetValues(typeof(AuditTimeType)).Cast<AuditTimeType>()
                                      where e != 0
                                      orderby e != AuditTimeType.Licensed descending, (int)e
                                      select e).ToList();
			AddBoundControl(new BindingInfo(cmbHoldTime));

			// Line Hold Options
            cmbPrimaryHoldTime.DataSource = (from e in Enum.GetValues(typeof(AuditTimeType)).Cast<AuditTimeType>()
                                             where e != 0
                                             orderby e != AuditTimeType.Licensed descending, (int)e
                                             select e).ToList();
            AddBoundControl(new BindingInfo(cmbPrimaryHoldTime));

			// Secondary Line Hold Options
            cmbSecondaryHoldTime.DataSource = (from e in Enum.GetValues(typeof(AuditTimeType)).Cast<AuditTimeType>()
                                               where e != 0
                                               orderby e != AuditTimeType.Licensed descending, (int)e
                                               select e).ToList();
            AddBoundControl(new BindingInfo(cmbSecondaryHoldTime));

			// These two bindings use literal property names instead of a Properties descriptor, so
			// a renamed property is not caught by the compiler.
			AddBoundControl(new BindingInfo(checkBoxFileAllACDRedundentEvents, "FileAllACDStreamRedundantEvents"));
			AddBoundControl(new BindingInfo(checkBoxIgnoreACDSequenceErrorsAsRecordErrors, "IgnoreStreamSequenceNumberErrors"));
		}

		/// <summary>
		/// The license checkbox is enabled only while it is unchecked and a call-accounting license
		/// remains. With 0 remaining and the box unchecked it becomes disabled; when the box is
		/// already checked, its Enabled state is left unchanged.
		/// </summary>
		void LoadLicensingInfo()
		{
            var licenseInfo = App.LicenseInfo;
            LicenseAllocation allocation = licenseInfo.GetAllocation();
            AddBoundControl(new BindingInfo(checkBoxLicenseCA, MediaServerBase.Properties.IsLicensedForCallAccounting));
			// Only allow the checkbox to be enabled it is currently unchecked and there are enough licenses available
			if (!checkBoxLicenseCA.Checked)
			{
                checkBoxLicenseCA.Enabled = (allocation.RemainingCallAccountingMediaServerLicenses > 0);
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Unchecking the gateway clears the ID text and disables the box and its label. Checking
		/// it only re-enables them, so a cleared ID is not restored.
		/// </summary>
		private void chkCallatorGateway_CheckedChanged(object sender, EventArgs e)
		{
			if (chkCallatorGateway.Checked == false)
			{
				txtGatewayID.Text = string.Empty;
				txtGatewayID.Enabled = false;
				lblGatewayID.Enabled = false;
			}
			else
			{
				txtGatewayID.Enabled = true;
				lblGatewayID.Enabled = true;
			}
		}

		/// <summary>
		/// Ignored during LoadState and when no typed DataSource exists. Otherwise the old child is
		/// reset, removed from the panel, detached and disposed. The model's connection type is
		/// then changed, and a new child is built, loaded, activated and docked.
		/// </summary>
		private void kryptonCheckSetDataCollection_CheckedButtonChanged(object sender, EventArgs e)
		{
			// Show requested control.
			if (BindingSuspended == false)
			{
				if (DataSource != null)
				{
					// Reset any data before displaying new control
					if (m_activeDataCollectionPage != null)
						m_activeDataCollectionPage.ResetState();

					panelDataCollectionContent.Controls.Clear();

					if (m_activeDataCollectionPage != null)
					{
						if (m_activeDataCollectionPage is DataCollectionTCPOAIControl)
						{
							(m_activeDataCollectionPage as DataCollectionTCPOAIControl).DataChangeCollection -= new EventHandler<DataCollectionChangeEventArgs>(MediaServerPage_DataChangeCollection);
						}
						m_activeDataCollectionPage.Dispose();
					}

					if (kryptonCheckSetDataCollection.CheckedButton == kryptonCheckButtonTCP)
					{
                        // Records the choice on the model, so the next LoadDataCollection selects
                        // the same button.
                        DataSource.SetDataCollectionConnectionType(jaltaRen.Configuration.BusinessObjects.ConnectionTypes.TCP);
						groupBoxACDOptions.Enabled = true;
						m_activeDataCollectionPage = new DataCollectionTCPOAIControl(DataSourceContainer as BusinessObjectContainer);
						(m_activeDataCollectionPage as DataCollectionTCPOAIControl).DataChangeCollection += new EventHandler<DataCollectionChangeEventArgs>(MediaServerPage_DataChangeCollection);
					}
					else if (kryptonCheckSetDataCollection.CheckedButton == kryptonCheckButtonSimulation)
					{
						DataSource.SetDataCollectionConnectionType(jaltaRen.Configuration.BusinessObjects.ConnectionTypes.Simulation);
						groupBoxACDOptions.Enabled = true;
						m_activeDataCollectionPage = new DataCollectionSimulationControl(DataSourceContainer as BusinessObjectContainer);
					}

					m_activeDataCollectionPage.LoadState();
					m_activeDataCollectionPage.Activate();
					if (m_activeDataCollectionPage is DataCollectionTCPControl)
					{
						// When the child is a DataCollectionTCPControl, the ACD group's enabled
						// state comes from that control and replaces the true set above.
						groupBoxACDOptions.Enabled = (m_activeDataCollectionPage as DataCollectionTCPControl).IsACDEnabled;
					}
					m_activeDataCollectionPage.Dock = DockStyle.Fill;
					panelDataCollectionContent.Controls.Add(m_activeDataCollectionPage);
				}
			}
		}

        /// <summary>
        /// Without the traffic-reporting license, the ACD group is hidden. The later Enabled = true
        /// assignments do not make it visible again.
        /// </summary>
        void LoadDataCollection()
        {
            if (DataSource != null)
            {
                if (App.LicenseInfo.IsLicensedForTrafficReporting == false)
                {
                    groupBoxACDOptions.Visible = false;
                }

                // Binds the Simulation button to RunInSimulationMode. This happens before the
                // switch below sets CheckedButton from the stored connection type.
                AddBoundControl(new BindingInfo(kryptonCheckButtonSimulation, "RunInSimulationMode", true, true));

                // Data collection controls are only built for servers whose MediaServerType is
                // Elderix5000; for any other type the panel stays empty and
                // m_activeDataCollectionPage stays null.
                if (DataSource.MediaServerType == NodeTypes.Elderix5000)
                {
                    // Set Data Collection Control
                    switch (DataSource.OAIConnection.ConnectionType)
                    {
                        case jaltaRen.Configuration.BusinessObjects.ConnectionTypes.TCP:
                            kryptonCheckSetDataCollection.CheckedButton = kryptonCheckButtonTCP;
                            groupBoxACDOptions.Enabled = true;
                            m_activeDataCollectionPage = new DataCollectionTCPOAIControl(DataSourceContainer as BusinessObjectContainer);
							(m_activeDataCollectionPage as DataCollectionTCPOAIControl).DataChangeCollection += new EventHandler<DataCollectionChangeEventArgs>(MediaServerPage_DataChangeCollection);
                            break;
                        case jaltaRen.Configuration.BusinessObjects.ConnectionTypes.Simulation:
                            kryptonCheckSetDataCollection.CheckedButton = kryptonCheckButtonSimulation;
                            groupBoxACDOptions.Enabled = true;
                            m_activeDataCollectionPage = new DataCollectionSimulationControl(DataSourceContainer as BusinessObjectContainer);
                            break;
                    }

                    m_activeDataCollectionPage.LoadState();
                    m_activeDataCollectionPage.Activate();
                    m_activeDataCollectionPage.Dock = DockStyle.Fill;
                    panelDataCollectionContent.Controls.Add(m_activeDataCollectionPage);
                }

            }
        }
        #endregion

        #region Site & Area Selection

        private void OnLaunchCountrySelectionDialog(object aSender, EventArgs aArgs)
		{
			LaunchCountrySelectionDialog();
		}
		private void OnLaunchAreaSelectionDialog(object aSender, EventArgs aArgs)
		{
			LaunchAreaSelectionDialog();
		}

		/// <summary>
		/// Before opening, the dialog checks the current site and sorts checked rows first, and
		/// only one row may be selected. If OK is pressed with nothing selected, siteId becomes
		/// Guid.Empty, which clears the site on both the control and the model.
		/// </summary>
		void entityCollectionSite_LaunchSelectionDialog(object sender, EventArgs e)
		{
			using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectSiteTitle, new string[] { Sites.Properties.Name.Name }))
			{
				if (DataSource.GetSite() != null)
				{
					dlg.GroupingFilteredpagedList.CheckEntity(DataSource.GetSite().ID);
					dlg.GroupingFilteredpagedList.SortByChecked = true;
				}

                dlg.SetDataSource<SiteCollection, Sites>(Sites.New());
				dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					Sites site = (Sites)dlg.GetSelectedRecord();
					Guid siteId = site == null ? Guid.Empty : site.ID;
					entityCollectionSite.Value = siteId;
					DataSource.SiteRefId = siteId;
				}
			}
		}

		/// <summary>
		/// Works like the site dialog, except that CheckEntity is called even when ComputerRefID
		/// holds no computer.
		/// </summary>
		void entityCollectionComputerName_LaunchSelectionDialog(object sender, EventArgs e)
		{
			using (BrowseEntityCollectionDialog dlg = new BrowseEntityCollectionDialog(Resources.SelectComputer, new string[] { Computer.Properties.Name.Name }))
			{
				dlg.GroupingFilteredpagedList.CheckEntity(DataSource.ComputerRefID);
				dlg.GroupingFilteredpagedList.SortByChecked = true;

                dlg.SetDataSource<ComputerCollection, Computer>(Computer.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					Computer computer = (Computer)dlg.GetSelectedRecord();
					Guid computerId = computer == null ? Guid.Empty : computer.ID;
					entityCollectionComputerName.Value = computerId;
					DataSource.ComputerRefID = computerId;
				}
			}
		}
        #endregion

        #region MakeHistorical

        /// <summary>
        /// Once the server is historical, both the make-historical button and the license checkbox
        /// are disabled.
        /// </summary>
        private void updateMakeHistoricalUIState()
        {
            this.btnMakeHistorical.Enabled = checkBoxLicenseCA.Enabled = !DataSource.IsHistorical;
        }

        /// <summary>
        /// The UI state is read again after MakeHistorical, so the button disables itself once the
        /// server has become historical.
        /// </summary>
        private void btnMakeHistorical_Click(object sender, EventArgs e)
        {
            MakeHistorical();
            updateMakeHistoricalUIState();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the components created with it, namely the check set and the type loader, which
        /// Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageDataSummary;
        private System.Windows.Forms.GroupBox grpBoxOptions;
        private System.Windows.Forms.CheckBox chk24hrs;
        private System.Windows.Forms.CheckBox chkTraceReporting;
        private System.Windows.Forms.CheckBox chkUnAnsOutbound;
        private System.Windows.Forms.GroupBox grpBoxAgentState;
        /// <summary>
        /// Hidden in the constructor, yet still registered as a bound control in LoadState.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIgnoreSecLine;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbHoldTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSecondaryHoldTime;
        private System.Windows.Forms.ComboBox cmbPrimaryHoldTime;
        private System.Windows.Forms.TextBox txtConfirmPassword;
        private System.Windows.Forms.Label labelConfirmPassword;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageMyLocation;
        private System.Windows.Forms.GroupBox grpBoxDigits;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numMaxDigits;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numMinDigits;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCountry;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mCallRecordingTab;
        private System.Windows.Forms.GroupBox mCallRecordingOptionsGroupBox;
        private System.Windows.Forms.ComboBox mRecorderTypeComboBox;
        private System.Windows.Forms.Label mRecorderTypeLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelIpAddress;
        private System.Windows.Forms.TextBox textBoxIpAddress;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.Label labelLeading;
        private System.Windows.Forms.TextBox txtPostFixDigits;
        private System.Windows.Forms.TextBox txtPrefixDigits;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxOutboundDialingPrefix;
        private System.Windows.Forms.Label label11;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageDataCollection;
        private System.Windows.Forms.GroupBox gbGatewaySetting;
        private System.Windows.Forms.Label lblGatewayID;
        private System.Windows.Forms.TextBox txtGatewayID;
        private System.Windows.Forms.CheckBox chkCallatorGateway;
        private System.Windows.Forms.Label labelComputerName;
        private System.Windows.Forms.CheckBox checkBoxLicenseCA;
        private System.Windows.Forms.GroupBox groupBoxLicensing;
        /// <summary>
        /// Keeps the TCP and Simulation buttons mutually exclusive, and its CheckedButtonChanged
        /// event drives the child-page swap.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckSet kryptonCheckSetDataCollection;
        private System.Windows.Forms.GroupBox groupBoxACDOptions;
        private System.Windows.Forms.CheckBox checkBoxIgnoreACDSequenceErrorsAsRecordErrors;
        private System.Windows.Forms.CheckBox checkBoxFileAllACDRedundentEvents;
        private Syncfusion.Reflection.TypeLoader designTimeTabTypeLoader;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerDataCollection;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButtonTCP;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButtonSimulation;
        /// <summary>
        /// The only parent of m_activeDataCollectionPage, which is docked to fill it.
        /// </summary>
        private System.Windows.Forms.Panel panelDataCollectionContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDataCollection;
        private System.Windows.Forms.Label lblNodeID;
        private System.Windows.Forms.Label lblMediaServerID;
        private System.Windows.Forms.DataGridView mRecorderConnectionInfoView;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageNetworkMonitor;
        private System.Windows.Forms.CheckBox mStartAwayTimerOnCallEndCheckBox;
        private YourSiteExplorer.Controls.EntityCollectionControl mSelectCountryControl;
        private YourSiteExplorer.Controls.EntityCollectionControl mSelectAreaControl;
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionComputerName;
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionSite;
        private System.Windows.Forms.Button btnMakeHistorical;
        private System.Windows.Forms.CheckBox mEnabledForAlarmsCheckBox;

        /// <summary>
        /// The static handler is removed only when disposing is true. The container and the base
        /// are disposed after that.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MediaServerBasePage.HistoricalMediaServer -= new System.EventHandler(Callator5000MediaServerPage_HistoricalMediaServer);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are built, and resources.ApplyResources supplies their localized layout. Each
        /// tab is moved to child index 0 in reverse order, so tabPageGeneral ends at index 0, the
        /// three routing tabs follow it, and tabPageNetworkMonitor ends last at index 8. The
        /// designer default CheckedButton is TCP, so selecting TCP during load raises no change
        /// event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Callator5000MediaServerPage));
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.gbGatewaySetting = new System.Windows.Forms.GroupBox();
            this.chkCallatorGateway = new System.Windows.Forms.CheckBox();
            this.lblGatewayID = new System.Windows.Forms.Label();
            this.txtGatewayID = new System.Windows.Forms.TextBox();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelIpAddress = new System.Windows.Forms.Label();
            this.textBoxIpAddress = new System.Windows.Forms.TextBox();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.mEnabledForAlarmsCheckBox = new System.Windows.Forms.CheckBox();
            this.entityCollectionComputerName = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.entityCollectionSite = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblNodeID = new System.Windows.Forms.Label();
            this.lblMediaServerID = new System.Windows.Forms.Label();
            this.labelComputerName = new System.Windows.Forms.Label();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.checkBoxLicenseCA = new System.Windows.Forms.CheckBox();
            this.kryptonCheckSetDataCollection = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.kryptonCheckButtonTCP = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButtonSimulation = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.groupBoxLicensing = new System.Windows.Forms.GroupBox();
            this.btnMakeHistorical = new System.Windows.Forms.Button();
            this.designTimeTabTypeLoader = new Syncfusion.Reflection.TypeLoader(this.components);
            this.tabPageMyLocation = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.grpBoxDigits = new System.Windows.Forms.GroupBox();
            this.textBoxOutboundDialingPrefix = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.numMaxDigits = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.numMinDigits = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.mSelectAreaControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mSelectCountryControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.tabPageDataSummary = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBoxACDOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors = new System.Windows.Forms.CheckBox();
            this.checkBoxFileAllACDRedundentEvents = new System.Windows.Forms.CheckBox();
            this.grpBoxAgentState = new System.Windows.Forms.GroupBox();
            this.mStartAwayTimerOnCallEndCheckBox = new System.Windows.Forms.CheckBox();
            this.cmbSecondaryHoldTime = new System.Windows.Forms.ComboBox();
            this.cmbPrimaryHoldTime = new System.Windows.Forms.ComboBox();
            this.chkIgnoreSecLine = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbHoldTime = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grpBoxOptions = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labelLeading = new System.Windows.Forms.Label();
            this.txtPostFixDigits = new System.Windows.Forms.TextBox();
            this.txtPrefixDigits = new System.Windows.Forms.TextBox();
            this.chk24hrs = new System.Windows.Forms.CheckBox();
            this.chkTraceReporting = new System.Windows.Forms.CheckBox();
            this.chkUnAnsOutbound = new System.Windows.Forms.CheckBox();
            this.mCallRecordingTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mCallRecordingOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mRecorderConnectionInfoView = new System.Windows.Forms.DataGridView();
            this.mRecorderTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mRecorderTypeLabel = new System.Windows.Forms.Label();
            this.tabPageDataCollection = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.splitContainerDataCollection = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.tableLayoutPanelDataCollection = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDataCollectionContent = new System.Windows.Forms.Panel();
            this.tabPageNetworkMonitor = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageInboundRouting.SuspendLayout();
            this.tabPageOutboundRouting.SuspendLayout();
            this.mTabPageResponseRouting.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.gbGatewaySetting.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSetDataCollection)).BeginInit();
            this.groupBoxLicensing.SuspendLayout();
            this.tabPageMyLocation.SuspendLayout();
            this.grpBoxDigits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDigits)).BeginInit();
            this.tabPageDataSummary.SuspendLayout();
            this.groupBoxACDOptions.SuspendLayout();
            this.grpBoxAgentState.SuspendLayout();
            this.grpBoxOptions.SuspendLayout();
            this.mCallRecordingTab.SuspendLayout();
            this.mCallRecordingOptionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRecorderConnectionInfoView)).BeginInit();
            this.tabPageDataCollection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDataCollection)).BeginInit();
            this.splitContainerDataCollection.Panel1.SuspendLayout();
            this.splitContainerDataCollection.Panel2.SuspendLayout();
            this.splitContainerDataCollection.SuspendLayout();
            this.tableLayoutPanelDataCollection.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageMyLocation);
            this.tabControlMain.Controls.Add(this.tabPageDataSummary);
            this.tabControlMain.Controls.Add(this.mCallRecordingTab);
            this.tabControlMain.Controls.Add(this.tabPageDataCollection);
            this.tabControlMain.Controls.Add(this.tabPageNetworkMonitor);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.SetChildIndex(this.tabPageNetworkMonitor, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageDataCollection, 0);
            this.tabControlMain.Controls.SetChildIndex(this.mCallRecordingTab, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageDataSummary, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageMyLocation, 0);
            this.tabControlMain.Controls.SetChildIndex(this.mTabPageResponseRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageOutboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageInboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageGeneral, 0);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupBoxLicensing);
            this.tabPageGeneral.Controls.Add(this.gbGatewaySetting);
            this.tabPageGeneral.Controls.Add(this.groupBoxConnection);
            this.tabPageGeneral.Controls.Add(this.groupBoxGeneral);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.TabBackColor = System.Drawing.Color.Transparent;
            // 
            // tabPageInboundRouting
            // 
            resources.ApplyResources(this.tabPageInboundRouting, "tabPageInboundRouting");
            this.tabPageInboundRouting.TabBackColor = System.Drawing.Color.Transparent;
            // 
            // tabPageOutboundRouting
            // 
            resources.ApplyResources(this.tabPageOutboundRouting, "tabPageOutboundRouting");
            this.tabPageOutboundRouting.TabBackColor = System.Drawing.Color.Transparent;
            // 
            // mTabPageResponseRouting
            // 
            resources.ApplyResources(this.mTabPageResponseRouting, "mTabPageResponseRouting");
            this.mTabPageResponseRouting.TabBackColor = System.Drawing.Color.Transparent;
            // 
            // InboundDesignSurfaceHost
            // 
            resources.ApplyResources(this.InboundDesignSurfaceHost, "InboundDesignSurfaceHost");
            this.InboundDesignSurfaceHost.Child = null;
            // 
            // OutboundDesignSurfaceHost
            // 
            resources.ApplyResources(this.OutboundDesignSurfaceHost, "OutboundDesignSurfaceHost");
            this.OutboundDesignSurfaceHost.Child = null;
            // 
            // mResponseDesignSurfaceHost
            // 
            resources.ApplyResources(this.mResponseDesignSurfaceHost, "mResponseDesignSurfaceHost");
            this.mResponseDesignSurfaceHost.Child = null;
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // gbGatewaySetting
            // 
            this.gbGatewaySetting.Controls.Add(this.chkCallatorGateway);
            this.gbGatewaySetting.Controls.Add(this.lblGatewayID);
            this.gbGatewaySetting.Controls.Add(this.txtGatewayID);
            resources.ApplyResources(this.gbGatewaySetting, "gbGatewaySetting");
            this.gbGatewaySetting.Name = "gbGatewaySetting";
            this.gbGatewaySetting.TabStop = false;
            // 
            // chkCallatorGateway
            // 
            resources.ApplyResources(this.chkCallatorGateway, "chkCallatorGateway");
            this.chkCallatorGateway.Name = "chkCallatorGateway";
            this.chkCallatorGateway.UseVisualStyleBackColor = true;
            this.chkCallatorGateway.CheckedChanged += new System.EventHandler(this.chkCallatorGateway_CheckedChanged);
            // 
            // lblGatewayID
            // 
            resources.ApplyResources(this.lblGatewayID, "lblGatewayID");
            this.lblGatewayID.Name = "lblGatewayID";
            // 
            // txtGatewayID
            // 
            resources.ApplyResources(this.txtGatewayID, "txtGatewayID");
            this.txtGatewayID.Name = "txtGatewayID";
            // 
            // txtConfirmPassword
            // 
            resources.ApplyResources(this.txtConfirmPassword, "txtConfirmPassword");
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Tag = "ConfirmPassword";
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            // 
            // labelConfirmPassword
            // 
            resources.ApplyResources(this.labelConfirmPassword, "labelConfirmPassword");
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Tag = cPasswordKeyName;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // labelIpAddress
            // 
            resources.ApplyResources(this.labelIpAddress, "labelIpAddress");
            this.labelIpAddress.Name = "labelIpAddress";
            // 
            // textBoxIpAddress
            // 
            resources.ApplyResources(this.textBoxIpAddress, "textBoxIpAddress");
            this.textBoxIpAddress.Name = "textBoxIpAddress";
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.mEnabledForAlarmsCheckBox);
            this.groupBoxGeneral.Controls.Add(this.entityCollectionComputerName);
            this.groupBoxGeneral.Controls.Add(this.entityCollectionSite);
            this.groupBoxGeneral.Controls.Add(this.lblNodeID);
            this.groupBoxGeneral.Controls.Add(this.lblMediaServerID);
            this.groupBoxGeneral.Controls.Add(this.labelComputerName);
            this.groupBoxGeneral.Controls.Add(this.txtName);
            this.groupBoxGeneral.Controls.Add(this.lblName);
            this.groupBoxGeneral.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            // 
            // mEnabledForAlarmsCheckBox
            // 
            resources.ApplyResources(this.mEnabledForAlarmsCheckBox, "mEnabledForAlarmsCheckBox");
            this.mEnabledForAlarmsCheckBox.Name = "mEnabledForAlarmsCheckBox";
            this.mEnabledForAlarmsCheckBox.UseVisualStyleBackColor = true;
            // 
            // entityCollectionComputerName
            // 
            this.entityCollectionComputerName.CustomHandlingOfClear = false;
            resources.ApplyResources(this.entityCollectionComputerName, "entityCollectionComputerName");
            this.entityCollectionComputerName.Name = "entityCollectionComputerName";
            this.entityCollectionComputerName.ShowClearButton = false;
            this.entityCollectionComputerName.ShowLaunchButton = false;
            this.entityCollectionComputerName.LaunchSelectionDialog += new System.EventHandler(this.entityCollectionComputerName_LaunchSelectionDialog);
            // 
            // entityCollectionSite
            // 
            this.entityCollectionSite.CustomHandlingOfClear = false;
            resources.ApplyResources(this.entityCollectionSite, "entityCollectionSite");
            this.entityCollectionSite.Name = "entityCollectionSite";
            this.entityCollectionSite.ShowClearButton = false;
            this.entityCollectionSite.ShowLaunchButton = false;
            this.entityCollectionSite.LaunchSelectionDialog += new System.EventHandler(this.entityCollectionSite_LaunchSelectionDialog);
            // 
            // lblNodeID
            // 
            resources.ApplyResources(this.lblNodeID, "lblNodeID");
            this.lblNodeID.Name = "lblNodeID";
            // 
            // lblMediaServerID
            // 
            resources.ApplyResources(this.lblMediaServerID, "lblMediaServerID");
            this.lblMediaServerID.Name = "lblMediaServerID";
            // 
            // labelComputerName
            // 
            resources.ApplyResources(this.labelComputerName, "labelComputerName");
            this.labelComputerName.Name = "labelComputerName";
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.txtConfirmPassword);
            this.groupBoxConnection.Controls.Add(this.textBoxIpAddress);
            this.groupBoxConnection.Controls.Add(this.labelConfirmPassword);
            this.groupBoxConnection.Controls.Add(this.labelIpAddress);
            this.groupBoxConnection.Controls.Add(this.lblPassword);
            this.groupBoxConnection.Controls.Add(this.txtPassword);
            resources.ApplyResources(this.groupBoxConnection, "groupBoxConnection");
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.TabStop = false;
            // 
            // checkBoxLicenseCA
            // 
            resources.ApplyResources(this.checkBoxLicenseCA, "checkBoxLicenseCA");
            this.checkBoxLicenseCA.Name = "checkBoxLicenseCA";
            this.checkBoxLicenseCA.UseVisualStyleBackColor = true;
            // 
            // kryptonCheckSetDataCollection
            // 
            this.kryptonCheckSetDataCollection.CheckButtons.Add(this.kryptonCheckButtonTCP);
            this.kryptonCheckSetDataCollection.CheckButtons.Add(this.kryptonCheckButtonSimulation);
            this.kryptonCheckSetDataCollection.CheckedButton = this.kryptonCheckButtonTCP;
            this.kryptonCheckSetDataCollection.CheckedButtonChanged += new System.EventHandler(this.kryptonCheckSetDataCollection_CheckedButtonChanged);
            // 
            // kryptonCheckButtonTCP
            // 
            this.kryptonCheckButtonTCP.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.kryptonCheckButtonTCP.Checked = true;
            resources.ApplyResources(this.kryptonCheckButtonTCP, "kryptonCheckButtonTCP");
            this.kryptonCheckButtonTCP.Name = "kryptonCheckButtonTCP";
            this.kryptonCheckButtonTCP.Values.Text = resources.GetString("kryptonCheckButtonTCP.Values.Text");
            // 
            // kryptonCheckButtonSimulation
            // 
            this.kryptonCheckButtonSimulation.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            resources.ApplyResources(this.kryptonCheckButtonSimulation, "kryptonCheckButtonSimulation");
            this.kryptonCheckButtonSimulation.Name = "kryptonCheckButtonSimulation";
            this.kryptonCheckButtonSimulation.Values.Text = resources.GetString("kryptonCheckButtonSimulation.Values.Text");
            // 
            // groupBoxLicensing
            // 
            this.groupBoxLicensing.Controls.Add(this.btnMakeHistorical);
            this.groupBoxLicensing.Controls.Add(this.checkBoxLicenseCA);
            resources.ApplyResources(this.groupBoxLicensing, "groupBoxLicensing");
            this.groupBoxLicensing.Name = "groupBoxLicensing";
            this.groupBoxLicensing.TabStop = false;
            // 
            // btnMakeHistorical
            // 
            resources.ApplyResources(this.btnMakeHistorical, "btnMakeHistorical");
            this.btnMakeHistorical.Name = "btnMakeHistorical";
            this.btnMakeHistorical.UseVisualStyleBackColor = true;
            this.btnMakeHistorical.Click += new System.EventHandler(this.btnMakeHistorical_Click);
            // 
            // designTimeTabTypeLoader
            // 
            this.designTimeTabTypeLoader.InvokeMemberName = "TabStyleName";
            // 
            // tabPageMyLocation
            // 
            this.tabPageMyLocation.Controls.Add(this.grpBoxDigits);
            this.tabPageMyLocation.Image = null;
            this.tabPageMyLocation.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageMyLocation, "tabPageMyLocation");
            this.tabPageMyLocation.Name = "tabPageMyLocation";
            this.tabPageMyLocation.ShowCloseButton = true;
            this.tabPageMyLocation.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageMyLocation.ThemesEnabled = false;
            // 
            // grpBoxDigits
            // 
            this.grpBoxDigits.Controls.Add(this.textBoxOutboundDialingPrefix);
            this.grpBoxDigits.Controls.Add(this.label11);
            this.grpBoxDigits.Controls.Add(this.lblArea);
            this.grpBoxDigits.Controls.Add(this.lblCountry);
            this.grpBoxDigits.Controls.Add(this.numMaxDigits);
            this.grpBoxDigits.Controls.Add(this.numMinDigits);
            this.grpBoxDigits.Controls.Add(this.label10);
            this.grpBoxDigits.Controls.Add(this.label8);
            this.grpBoxDigits.Controls.Add(this.mSelectAreaControl);
            this.grpBoxDigits.Controls.Add(this.mSelectCountryControl);
            resources.ApplyResources(this.grpBoxDigits, "grpBoxDigits");
            this.grpBoxDigits.Name = "grpBoxDigits";
            this.grpBoxDigits.TabStop = false;
            // 
            // textBoxOutboundDialingPrefix
            // 
            resources.ApplyResources(this.textBoxOutboundDialingPrefix, "textBoxOutboundDialingPrefix");
            this.textBoxOutboundDialingPrefix.Name = "textBoxOutboundDialingPrefix";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Name = "lblArea";
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Name = "lblCountry";
            // 
            // numMaxDigits
            // 
            this.numMaxDigits.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            resources.ApplyResources(this.numMaxDigits, "numMaxDigits");
            this.numMaxDigits.MaxLength = 3;
            this.numMaxDigits.MetroColor = System.Drawing.Color.FromArgb(17, 158, 218);
            this.numMaxDigits.Name = "numMaxDigits";
            this.numMaxDigits.Tag = "MaxDigitsDialed";
            // 
            // numMinDigits
            // 
            this.numMinDigits.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            resources.ApplyResources(this.numMinDigits, "numMinDigits");
            this.numMinDigits.MaxLength = 3;
            this.numMinDigits.MetroColor = System.Drawing.Color.FromArgb(17, 158, 218);
            this.numMinDigits.Name = "numMinDigits";
            this.numMinDigits.Tag = "MinDigitsDialed";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // mSelectAreaControl
            // 
            this.mSelectAreaControl.CustomHandlingOfClear = false;
            resources.ApplyResources(this.mSelectAreaControl, "mSelectAreaControl");
            this.mSelectAreaControl.Name = "mSelectAreaControl";
            this.mSelectAreaControl.ShowClearButton = false;
            this.mSelectAreaControl.ShowLaunchButton = false;
            this.mSelectAreaControl.Tag = "AreaCodeID";
            this.mSelectAreaControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchAreaSelectionDialog);
            // 
            // mSelectCountryControl
            // 
            this.mSelectCountryControl.CustomHandlingOfClear = false;
            resources.ApplyResources(this.mSelectCountryControl, "mSelectCountryControl");
            this.mSelectCountryControl.Name = "mSelectCountryControl";
            this.mSelectCountryControl.ShowClearButton = false;
            this.mSelectCountryControl.ShowLaunchButton = false;
            this.mSelectCountryControl.Tag = "CountryRefID";
            this.mSelectCountryControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchCountrySelectionDialog);
            // 
            // tabPageDataSummary
            // 
            this.tabPageDataSummary.Controls.Add(this.groupBoxACDOptions);
            this.tabPageDataSummary.Controls.Add(this.grpBoxAgentState);
            this.tabPageDataSummary.Controls.Add(this.grpBoxOptions);
            this.tabPageDataSummary.Image = null;
            this.tabPageDataSummary.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageDataSummary, "tabPageDataSummary");
            this.tabPageDataSummary.Name = "tabPageDataSummary";
            this.tabPageDataSummary.ShowCloseButton = true;
            this.tabPageDataSummary.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageDataSummary.ThemesEnabled = false;
            // 
            // groupBoxACDOptions
            // 
            this.groupBoxACDOptions.Controls.Add(this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors);
            this.groupBoxACDOptions.Controls.Add(this.checkBoxFileAllACDRedundentEvents);
            resources.ApplyResources(this.groupBoxACDOptions, "groupBoxACDOptions");
            this.groupBoxACDOptions.Name = "groupBoxACDOptions";
            this.groupBoxACDOptions.TabStop = false;
            // 
            // checkBoxIgnoreACDSequenceErrorsAsRecordErrors
            // 
            resources.ApplyResources(this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors, "checkBoxIgnoreACDSequenceErrorsAsRecordErrors");
            this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors.Name = "checkBoxIgnoreACDSequenceErrorsAsRecordErrors";
            this.checkBoxIgnoreACDSequenceErrorsAsRecordErrors.UseVisualStyleBackColor = true;
            // 
            // checkBoxFileAllACDRedundentEvents
            // 
            resources.ApplyResources(this.checkBoxFileAllACDRedundentEvents, "checkBoxFileAllACDRedundentEvents");
            this.checkBoxFileAllACDRedundentEvents.Name = "checkBoxFileAllACDRedundentEvents";
            this.checkBoxFileAllACDRedundentEvents.UseVisualStyleBackColor = true;
            // 
            // grpBoxAgentState
            // 
            this.grpBoxAgentState.Controls.Add(this.mStartAwayTimerOnCallEndCheckBox);
            this.grpBoxAgentState.Controls.Add(this.cmbSecondaryHoldTime);
            this.grpBoxAgentState.Controls.Add(this.cmbPrimaryHoldTime);
            this.grpBoxAgentState.Controls.Add(this.chkIgnoreSecLine);
            this.grpBoxAgentState.Controls.Add(this.label5);
            this.grpBoxAgentState.Controls.Add(this.label4);
            this.grpBoxAgentState.Controls.Add(this.cmbHoldTime);
            this.grpBoxAgentState.Controls.Add(this.label3);
            resources.ApplyResources(this.grpBoxAgentState, "grpBoxAgentState");
            this.grpBoxAgentState.Name = "grpBoxAgentState";
            this.grpBoxAgentState.TabStop = false;
            // 
            // mStartAwayTimerOnCallEndCheckBox
            // 
            resources.ApplyResources(this.mStartAwayTimerOnCallEndCheckBox, "mStartAwayTimerOnCallEndCheckBox");
            this.mStartAwayTimerOnCallEndCheckBox.Name = "mStartAwayTimerOnCallEndCheckBox";
            this.mStartAwayTimerOnCallEndCheckBox.Tag = "StartAwayTimerOnCallEnd";
            this.mStartAwayTimerOnCallEndCheckBox.UseVisualStyleBackColor = true;
            // 
            // cmbSecondaryHoldTime
            // 
            resources.ApplyResources(this.cmbSecondaryHoldTime, "cmbSecondaryHoldTime");
            this.cmbSecondaryHoldTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondaryHoldTime.FormattingEnabled = true;
            this.cmbSecondaryHoldTime.Name = "cmbSecondaryHoldTime";
            this.cmbSecondaryHoldTime.Tag = "AuditSecondaryCalls";
            // 
            // cmbPrimaryHoldTime
            // 
            resources.ApplyResources(this.cmbPrimaryHoldTime, "cmbPrimaryHoldTime");
            this.cmbPrimaryHoldTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrimaryHoldTime.FormattingEnabled = true;
            this.cmbPrimaryHoldTime.Name = "cmbPrimaryHoldTime";
            this.cmbPrimaryHoldTime.Tag = "AuditPrimeLineCalls";
            // 
            // chkIgnoreSecLine
            // 
            resources.ApplyResources(this.chkIgnoreSecLine, "chkIgnoreSecLine");
            this.chkIgnoreSecLine.Name = "chkIgnoreSecLine";
            this.chkIgnoreSecLine.Tag = "IgnoreAllAgentSecondaryLines";
            this.chkIgnoreSecLine.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.Tag = "AuditSecondaryCalls";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Tag = "AuditPrinmeLineCalls";
            // 
            // cmbHoldTime
            // 
            resources.ApplyResources(this.cmbHoldTime, "cmbHoldTime");
            this.cmbHoldTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHoldTime.FormattingEnabled = true;
            this.cmbHoldTime.Name = "cmbHoldTime";
            this.cmbHoldTime.Tag = "AuditHoldingCalls";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Tag = "AuditHoldingCalls";
            // 
            // grpBoxOptions
            // 
            this.grpBoxOptions.Controls.Add(this.label9);
            this.grpBoxOptions.Controls.Add(this.labelLeading);
            this.grpBoxOptions.Controls.Add(this.txtPostFixDigits);
            this.grpBoxOptions.Controls.Add(this.txtPrefixDigits);
            this.grpBoxOptions.Controls.Add(this.chk24hrs);
            this.grpBoxOptions.Controls.Add(this.chkTraceReporting);
            this.grpBoxOptions.Controls.Add(this.chkUnAnsOutbound);
            resources.ApplyResources(this.grpBoxOptions, "grpBoxOptions");
            this.grpBoxOptions.Name = "grpBoxOptions";
            this.grpBoxOptions.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // labelLeading
            // 
            resources.ApplyResources(this.labelLeading, "labelLeading");
            this.labelLeading.Name = "labelLeading";
            // 
            // txtPostFixDigits
            // 
            resources.ApplyResources(this.txtPostFixDigits, "txtPostFixDigits");
            this.txtPostFixDigits.Name = "txtPostFixDigits";
            this.txtPostFixDigits.Tag = "PostfixDigits";
            // 
            // txtPrefixDigits
            // 
            resources.ApplyResources(this.txtPrefixDigits, "txtPrefixDigits");
            this.txtPrefixDigits.Name = "txtPrefixDigits";
            this.txtPrefixDigits.Tag = "PrefixDigits";
            // 
            // chk24hrs
            // 
            resources.ApplyResources(this.chk24hrs, "chk24hrs");
            this.chk24hrs.Name = "chk24hrs";
            this.chk24hrs.Tag = "EnterpriseOperates24hrs";
            this.chk24hrs.UseVisualStyleBackColor = true;
            // 
            // chkTraceReporting
            // 
            resources.ApplyResources(this.chkTraceReporting, "chkTraceReporting");
            this.chkTraceReporting.Name = "chkTraceReporting";
            this.chkTraceReporting.Tag = "IsTraceReportingEnabled";
            this.chkTraceReporting.UseVisualStyleBackColor = true;
            // 
            // chkUnAnsOutbound
            // 
            resources.ApplyResources(this.chkUnAnsOutbound, "chkUnAnsOutbound");
            this.chkUnAnsOutbound.Name = "chkUnAnsOutbound";
            this.chkUnAnsOutbound.Tag = "CreditUnansweredCalls";
            this.chkUnAnsOutbound.UseVisualStyleBackColor = true;
            // 
            // mCallRecordingTab
            // 
            this.mCallRecordingTab.Controls.Add(this.mCallRecordingOptionsGroupBox);
            this.mCallRecordingTab.Image = null;
            this.mCallRecordingTab.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.mCallRecordingTab, "mCallRecordingTab");
            this.mCallRecordingTab.Name = "mCallRecordingTab";
            this.mCallRecordingTab.ShowCloseButton = true;
            this.mCallRecordingTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mCallRecordingTab.ThemesEnabled = false;
            // 
            // mCallRecordingOptionsGroupBox
            // 
            this.mCallRecordingOptionsGroupBox.Controls.Add(this.mRecorderConnectionInfoView);
            this.mCallRecordingOptionsGroupBox.Controls.Add(this.mRecorderTypeComboBox);
            this.mCallRecordingOptionsGroupBox.Controls.Add(this.mRecorderTypeLabel);
            resources.ApplyResources(this.mCallRecordingOptionsGroupBox, "mCallRecordingOptionsGroupBox");
            this.mCallRecordingOptionsGroupBox.Name = "mCallRecordingOptionsGroupBox";
            this.mCallRecordingOptionsGroupBox.TabStop = false;
            // 
            // mRecorderConnectionInfoView
            // 
            this.mRecorderConnectionInfoView.AllowUserToAddRows = false;
            this.mRecorderConnectionInfoView.AllowUserToDeleteRows = false;
            this.mRecorderConnectionInfoView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.mRecorderConnectionInfoView, "mRecorderConnectionInfoView");
            this.mRecorderConnectionInfoView.Name = "mRecorderConnectionInfoView";
            this.mRecorderConnectionInfoView.RowHeadersVisible = false;
            this.mRecorderConnectionInfoView.ShowEditingIcon = false;
            this.mRecorderConnectionInfoView.Tag = "CallRecorderConnectionInfo";
            // 
            // mRecorderTypeComboBox
            // 
            this.mRecorderTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mRecorderTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mRecorderTypeComboBox, "mRecorderTypeComboBox");
            this.mRecorderTypeComboBox.Name = "mRecorderTypeComboBox";
            this.mRecorderTypeComboBox.Tag = "CallRecorderType";
            // 
            // mRecorderTypeLabel
            // 
            resources.ApplyResources(this.mRecorderTypeLabel, "mRecorderTypeLabel");
            this.mRecorderTypeLabel.Name = "mRecorderTypeLabel";
            // 
            // tabPageDataCollection
            // 
            this.tabPageDataCollection.Controls.Add(this.splitContainerDataCollection);
            this.tabPageDataCollection.Image = null;
            this.tabPageDataCollection.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageDataCollection, "tabPageDataCollection");
            this.tabPageDataCollection.Name = "tabPageDataCollection";
            this.tabPageDataCollection.ShowCloseButton = true;
            this.tabPageDataCollection.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageDataCollection.ThemesEnabled = false;
            // 
            // splitContainerDataCollection
            // 
            this.splitContainerDataCollection.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainerDataCollection, "splitContainerDataCollection");
            this.splitContainerDataCollection.IgnoreThemeBackground = true;
            this.splitContainerDataCollection.IsSplitterFixed = true;
            this.splitContainerDataCollection.Name = "splitContainerDataCollection";
            // 
            // splitContainerDataCollection.Panel1
            // 
            this.splitContainerDataCollection.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(128, 128, 128));
            this.splitContainerDataCollection.Panel1.Controls.Add(this.tableLayoutPanelDataCollection);
            this.splitContainerDataCollection.Panel1.Controls.Add(this.flowLayoutPanel1);
            // 
            // splitContainerDataCollection.Panel2
            // 
            this.splitContainerDataCollection.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(128, 128, 128));
            this.splitContainerDataCollection.Panel2.Controls.Add(this.panelDataCollectionContent);
            this.splitContainerDataCollection.SplitterDistance = 222;
            this.splitContainerDataCollection.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Metro;
            // 
            // tableLayoutPanelDataCollection
            // 
            this.tableLayoutPanelDataCollection.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanelDataCollection, "tableLayoutPanelDataCollection");
            this.tableLayoutPanelDataCollection.Controls.Add(this.kryptonCheckButtonSimulation, 0, 1);
            this.tableLayoutPanelDataCollection.Controls.Add(this.kryptonCheckButtonTCP, 0, 0);
            this.tableLayoutPanelDataCollection.Name = "tableLayoutPanelDataCollection";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panelDataCollectionContent
            // 
            this.panelDataCollectionContent.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panelDataCollectionContent, "panelDataCollectionContent");
            this.panelDataCollectionContent.Name = "panelDataCollectionContent";
            // 
            // tabPageNetworkMonitor
            // 
            this.tabPageNetworkMonitor.Image = null;
            this.tabPageNetworkMonitor.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageNetworkMonitor, "tabPageNetworkMonitor");
            this.tabPageNetworkMonitor.Name = "tabPageNetworkMonitor";
            this.tabPageNetworkMonitor.ShowCloseButton = true;
            this.tabPageNetworkMonitor.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageNetworkMonitor.ThemesEnabled = false;
            // 
            // Callator5000MediaServerPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Callator5000MediaServerPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageInboundRouting.ResumeLayout(false);
            this.tabPageOutboundRouting.ResumeLayout(false);
            this.mTabPageResponseRouting.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.gbGatewaySetting.ResumeLayout(false);
            this.gbGatewaySetting.PerformLayout();
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSetDataCollection)).EndInit();
            this.groupBoxLicensing.ResumeLayout(false);
            this.groupBoxLicensing.PerformLayout();
            this.tabPageMyLocation.ResumeLayout(false);
            this.grpBoxDigits.ResumeLayout(false);
            this.grpBoxDigits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDigits)).EndInit();
            this.tabPageDataSummary.ResumeLayout(false);
            this.groupBoxACDOptions.ResumeLayout(false);
            this.groupBoxACDOptions.PerformLayout();
            this.grpBoxAgentState.ResumeLayout(false);
            this.grpBoxAgentState.PerformLayout();
            this.grpBoxOptions.ResumeLayout(false);
            this.grpBoxOptions.PerformLayout();
            this.mCallRecordingTab.ResumeLayout(false);
            this.mCallRecordingOptionsGroupBox.ResumeLayout(false);
            this.mCallRecordingOptionsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRecorderConnectionInfoView)).EndInit();
            this.tabPageDataCollection.ResumeLayout(false);
            this.splitContainerDataCollection.Panel1.ResumeLayout(false);
            this.splitContainerDataCollection.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDataCollection)).EndInit();
            this.splitContainerDataCollection.ResumeLayout(false);
            this.tableLayoutPanelDataCollection.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
