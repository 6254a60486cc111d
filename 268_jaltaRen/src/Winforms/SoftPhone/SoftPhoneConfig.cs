/*
 * Settings dialog for the phone client: on load it merges the controller's SoftPhoneState config
 * data into the local phoneConfigData and copies its flags into check boxes and combo boxes, then
 * runs a fixed series of populate and load steps. The extension grid groups devices by whether
 * they count as real time, hides the other group, and tries to reselect the extension stored in
 * the state. The settings tab cannot be left without a selected extension that passes
 * verifyExtension. Each time the function-buttons tab is shown, the toolbar editor's available
 * buttons are rebuilt from fixed phone actions plus the live speed-call rows, and toolbar rows
 * pointing at removed speed calls are deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jaltaRen.Common.WaveLib;
using jaltaRen.Lookup;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.WinForms.SoftPhone.Dialogs;

namespace jaltaRen.WinForms.SoftPhone
{
	public partial class SoftPhoneConfig : System.Windows.Forms.Form
	{
		#region Class Variables
		public const string NODE_ACDCALL = "ACDCallNode";
		public const string NODE_REQUESTHELP = "RequestHelpNode";
		public const string NODE_CALLBACK_MATURING = "CallBackMaturingNode";
		public const string NODE_LINE_DEVICE = "LineDeviceNode";
		public const string NODE_INTERNAL_CALL = "InternalCall";
		public const string NODE_EXTERNAL_CALL = "ExternalCall";
		public const string NODE_RECALL = "Recall";
		public const string NODE_DIVERTED = "Diverted";
		public const string NODE_TRANSFERRED = "Transferred";
		public const string NODE_WAITINGCALL = "WaitingCall";
		public const string NODE_KEYHOLD_RECALL = "HoldRecall";
		/// <summary>
		/// Used at load as the DisplayMember of the media server combo that shows the FKNode
		/// column.
		/// </summary>
		private const string NAME = "Name";
		private const string NUMBER = "Number";
		private WaveOut m_sampleSoundPlayer;
		private bool m_bRingingSoundDeviceDirty;
		private PreAnnounceRuleCollection m_preAnnounceCollection;
		private bool m_bMovingRows;
		System.Windows.Forms.TabControl mainTabStrip;
		System.Windows.Forms.TabPage settingsPage;
		System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		System.Windows.Forms.Button btnOK;
		System.Windows.Forms.Button btnCancel;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.RadioButton rbSoftPhone;
		System.Windows.Forms.RadioButton rbHardPhone;
		System.Windows.Forms.TabPage soundsPage;
		System.Windows.Forms.GroupBox softPhoneGroup;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.Label label4;
		System.Windows.Forms.ComboBox cbAudioInput;
		System.Windows.Forms.ComboBox cbAudioOutput;
		System.Windows.Forms.Button btnHeadsetSettings;
		System.Windows.Forms.TabPage forwardPage;
		System.Windows.Forms.Panel panel1;
		System.Windows.Forms.Label label7;
		private System.Windows.Forms.OpenFileDialog soundOpenDialog;
		System.Windows.Forms.Button btnBrowse;
		System.Windows.Forms.Button btnPlay;
		System.Windows.Forms.TreeView treeLineSounds;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		System.Windows.Forms.Label label8;
		System.Windows.Forms.Label label9;
		System.Windows.Forms.Label label10;
		System.Windows.Forms.Label label11;
		System.Windows.Forms.TextBox txtAlwaysDestination;
		System.Windows.Forms.CheckBox cbAlwaysEnabled;
		System.Windows.Forms.Label label12;
		System.Windows.Forms.TextBox txtExtBusyDestination;
		System.Windows.Forms.CheckBox cbExtBusyEnabled;
		System.Windows.Forms.Label label13;
		System.Windows.Forms.Label label14;
		System.Windows.Forms.Label label15;
		System.Windows.Forms.TextBox txtExtNADestination;
		System.Windows.Forms.TextBox txtIntBusyDestination;
		System.Windows.Forms.TextBox txtIntNADestination;
		System.Windows.Forms.CheckBox cbExtNAEnabled;
		System.Windows.Forms.CheckBox cbIntBusyEnabled;
		System.Windows.Forms.CheckBox cbIntNAEnabled;
		System.Windows.Forms.Button btnStop;
		System.Windows.Forms.Label label16;
		System.Windows.Forms.Panel panel2;
		System.Windows.Forms.CheckBox cbDialedDigit;
		System.Windows.Forms.Label label18;
		System.Windows.Forms.CheckBox cbIncomingCall;
		System.Windows.Forms.CheckBox cbSecIncomingCall;
		System.Windows.Forms.TabPage speedCallPage;
		System.Windows.Forms.Label label5;
		private Xceed.Grid.GridControl gridSpeedCall;
		private Xceed.Grid.DataBoundColumn colPKey;
		private Xceed.Grid.DataBoundColumn colName;
		private Xceed.Grid.DataBoundColumn colNumber;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1PKey;
		private Xceed.Grid.DataCell celldataRowTemplate1Name;
		private Xceed.Grid.DataCell celldataRowTemplate1Number;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1PKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Name;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Number;
		System.Windows.Forms.Button btnSpeedCallDelete;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1PKey;
		private Xceed.Grid.InsertionCell cellinsertionRow1Name;
		private Xceed.Grid.InsertionCell cellinsertionRow1Number;
		System.Windows.Forms.ImageList treeNodeImageList;
		System.Windows.Forms.Button btnSoundApplyAll;
		SoftPhoneConfigData phoneConfigData;
		System.Windows.Forms.ComboBox cbSoundSelect;
		private Xceed.Grid.GridControl gridExtensions;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.GroupByRow groupByRow2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private jaltaRen.Application.Data.Configuration.ApplicationData dsCccData;

		private Xceed.Grid.GridControl gridForwardDestinations;
		private Xceed.Grid.DataBoundColumn colPKey2;
		private Xceed.Grid.DataBoundColumn colName2;
		private Xceed.Grid.DataBoundColumn colNumber1;
		private Xceed.Grid.DataRow dataRowTemplate3;
		private Xceed.Grid.DataCell celldataRowTemplate3PKey;
		private Xceed.Grid.DataCell celldataRowTemplate3Name;
		private Xceed.Grid.DataCell celldataRowTemplate3Number;
		private Xceed.Grid.GroupByRow groupByRow3;
		private Xceed.Grid.ColumnManagerRow columnManagerRow3;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3PKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3Name;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3Number;
		private Xceed.Grid.InsertionRow insertionRow2;
		private Xceed.Grid.InsertionCell cellinsertionRow2PKey;
		private Xceed.Grid.InsertionCell cellinsertionRow2Name;
		private Xceed.Grid.InsertionCell cellinsertionRow2Number;
		System.Windows.Forms.Button btnDeleteForwardDestination;
		System.Windows.Forms.Label label6;
		System.Windows.Forms.TabPage shortcutKeyPage;
		System.Windows.Forms.Label label19;
		private Xceed.Grid.GridControl gridShortcutKeys;
		private Xceed.Grid.DataRow dataRowTemplate4;
		private Xceed.Grid.GroupByRow groupByRow4;
		private Xceed.Grid.ColumnManagerRow columnManagerRow4;
		private Xceed.Grid.DataBoundColumn colPKey3;
		private Xceed.Grid.DataBoundColumn colShortcutKey;
		private Xceed.Grid.DataCell celldataRowTemplate4PKey;
		private Xceed.Grid.DataCell celldataRowTemplate4ShortcutKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow4PKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow4ShortcutKey;
		System.Windows.Forms.TabPage functionButtonsPage;
		ToolbarEditor toolbarEditor1;
		System.Windows.Forms.Label label20;
		System.Windows.Forms.ComboBox cbFunctionBarIconSize;
		System.Windows.Forms.ComboBox cbPhoneBarIconSize;
		System.Windows.Forms.Label label21;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.Group filterMediaServer;
		private Xceed.Grid.GroupManagerRow groupManagerRow1;
		System.Windows.Forms.Label label22;
		System.Windows.Forms.Label label17;
		System.Windows.Forms.ErrorProvider errorProvider;
		System.Windows.Forms.CheckBox cbRememberExtension;
		bool m_bWriteForwardingInfo;
		System.Windows.Forms.CheckBox cbShowPopup;
		System.Windows.Forms.ComboBox cbRingPlayDevice;
		System.Windows.Forms.Label label24;
		System.Windows.Forms.GroupBox groupBox1;
		System.Windows.Forms.CheckBox cbAutoLogOutACD;
		System.Windows.Forms.GroupBox addressBookProviderGroup;
		System.Windows.Forms.ComboBox cbAddrBookProvider;
		private bool m_bIsLoading;
		System.Windows.Forms.CheckBox cbBringToFrontRing;
		/// <summary>
		/// Set once in the constructor; the SoftPhoneController property returns it, and all load
		/// steps read the current SoftPhoneState through it.
		/// </summary>
		private readonly SoftPhoneController m_controller;
		System.Windows.Forms.TabPage preAnnouncePage;
		System.Windows.Forms.GroupBox rulesGroup;
		System.Windows.Forms.ToolStripContainer preAnnounceContainer;
		System.Windows.Forms.ToolStrip preAnnouceToolStrip;
	    System.Windows.Forms.ToolStripButton btnNewRule;
		System.Windows.Forms.ToolStripButton btnDeleteRule;
		System.Windows.Forms.ToolStripButton btnMoveRuleUp;
		System.Windows.Forms.ToolStripButton btnMoveRuleDown;
		Xceed.Grid.GridControl rulesGrid;
		private Xceed.Grid.DataRow dataRowTemplate5;
		private Xceed.Grid.GroupByRow groupByRow5;
		private Xceed.Grid.ColumnManagerRow columnManagerRow5;
		ScrollableLinkArea ruleDisplayArea;
		private Xceed.Grid.Column colSelected;
		private Xceed.Grid.DataCell celldataRowTemplate5column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow5column1;
		private Xceed.Grid.Column colRule;
		private Xceed.Grid.DataCell celldataRowTemplate5column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow5column11;
		private Xceed.Grid.Column colFile;
		private Xceed.Grid.DataCell celldataRowTemplate5column12;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow5column12;
		System.Windows.Forms.GroupBox grpPhoneSync;
		System.Windows.Forms.CheckBox cbSyncPhone;
		System.Windows.Forms.TabPage screenPopPage;
		System.Windows.Forms.CheckBox cbDisableScreenPop;
		System.Windows.Forms.Button btnTest;
		System.Windows.Forms.Label label25;
		System.Windows.Forms.TextBox txtScreenPopCommand;
        /// <summary>
        /// Copied from SoftPhoneState at load and held in a field, since no control on this form
        /// shows it; m_strReplacementCode and m_bUseQoS are handled the same way.
        /// </summary>
        private string m_strRegCode;
        private string m_strNicIpAddressSelected;
        System.Windows.Forms.ToolStripButton btnEditRule;
        System.Windows.Forms.GroupBox groupBox2;
		System.Windows.Forms.CheckBox cbDisplayAnnotations;
		System.Windows.Forms.Button btnSoftphoneSettings;
        private EnterpriseDataHelper m_enterpriseData;
        private string m_strReplacementCode;
        System.Windows.Forms.CheckBox cbUseAudioDevice;
		bool m_bUseQoS;
        string m_bNiCAddressUsed;
        private GroupBox dskPhonePreAnnoucentSettingsGroup;
		private CheckBox cbEnableRingingDskPhone;
        private Button mAddExtensionsButton;
        /// <summary>
        /// Created empty in the constructor after InitializeComponent; it is not filled anywhere in
        /// the code shown.
        /// </summary>
        private readonly HashSet<Guid> m_displayedDevices;
        private CheckBox cbDisableToaster;
		private CheckBox cbBringToFrontCallNotes;
        /// <summary>
        /// Readonly copy of the constructor argument, fixed for the life of the dialog.
        /// </summary>
        private readonly bool m_bOnCancelDisconnectPhone;
        private DeviceSelectionHelper mDeviceSelectionHelper;
        private Xceed.Grid.DataBoundColumn colID;
        private Xceed.Grid.DataBoundColumn colMediaServerName;
        private Xceed.Grid.DataBoundColumn colDialable;
        private Xceed.Grid.DataBoundColumn colName1;
        private Xceed.Grid.DataCell celldataRowTemplate2ID;
        private Xceed.Grid.DataCell celldataRowTemplate2MediaServerName;
        private Xceed.Grid.DataCell celldataRowTemplate2Dialable;
        private Xceed.Grid.DataCell celldataRowTemplate2Name;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2ID;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2MediaServerName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Dialable;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Name;
        private Xceed.Grid.DataBoundColumn colReporting;
        private Xceed.Grid.DataBoundColumn colFKNode;
        private Xceed.Grid.DataBoundColumn colIsRealTime;
        private Xceed.Grid.DataCell celldataRowTemplate2Reporting;
        private Xceed.Grid.DataCell celldataRowTemplate2FKNode;
        private Xceed.Grid.DataCell celldataRowTemplate2IsRealTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Reporting;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2FKNode;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2IsRealTime;
        private Xceed.Grid.DataBoundColumn colExternalHotDeskingType;
        private Xceed.Grid.DataCell celldataRowTemplate2ExternalHotDeskingType;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2ExternalHotDeskingType;
        private Button mAddExternalAgentsButton;
        private CheckBox cbAutoLaunchIgnite;
        private FlowLayoutPanel flowLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel3;
        #endregion

     #region Class Constructor
        /// <summary>
        /// Stores the controller and resets the flags and code strings to false or empty before
        /// InitializeComponent runs, so they never hold null even if Load never runs.
        /// </summary>
        public SoftPhoneConfig(SoftPhoneController controller, bool OnCancelDisconnectPhone)
		{
			m_controller = controller;
			m_bWriteForwardingInfo = false;
			m_bIsLoading = false;
			m_strRegCode = string.Empty;
			m_strReplacementCode = string.Empty;
			m_bUseQoS = false;
            m_bNiCAddressUsed = string.Empty;
			m_strNicIpAddressSelected = string.Empty;
            m_bOnCancelDisconnectPhone = OnCancelDisconnectPhone;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Without the screen pop licence the whole tab is taken off the tab control, so the
            // user never sees its controls.
            if (!EnterpriseDataHelper.IsLicensedForScreenPop)
            {
                mainTabStrip.TabPages.Remove(screenPopPage);
            }
            m_displayedDevices = new HashSet<Guid>();
            // Built after InitializeComponent so that phoneConfigData, gridExtensions, rbSoftPhone
            // and btnSoftphoneSettings it receives already exist; Load later calls
            // GridExtensionSetDataBinding on it.
            mDeviceSelectionHelper = new DeviceSelectionHelper(phoneConfigData, gridExtensions, controller, rbSoftPhone, btnSoftphoneSettings, null);
		}
        #endregion

     #region Forms Event Handlers
        private void SoftPhoneConfig_Load(object sender, System.EventArgs e)
		{
			// Stays true until every populate step below has run, and is cleared before the
			// softphone-dependent enabling at the end.
			m_bIsLoading = true;
			if (this.SoftPhoneController.SoftPhoneState.ConfigData != null)
			{
				// Merge copies the state's rows into the dialog's own dataset; AcceptChanges then
				// marks them Unchanged, so any row state seen later comes only from edits made in
				// this dialog.
				phoneConfigData.Merge(this.SoftPhoneController.SoftPhoneState.ConfigData);
				phoneConfigData.AcceptChanges();
			}
			cbDialedDigit.Checked = this.SoftPhoneController.SoftPhoneState.PlaySoundOnDigitDialed;
			cbIncomingCall.Checked = this.SoftPhoneController.SoftPhoneState.PlaySoundOnIncomingCall;
			cbSecIncomingCall.Checked = this.SoftPhoneController.SoftPhoneState.PlaySoundOnSecondaryIncomingCall;
			// The stored toolbar size is used directly as the combo index, so it must fall within
			// the number of items the combo holds.
			cbPhoneBarIconSize.SelectedIndex = this.SoftPhoneController.SoftPhoneState.PhoneToolbarSize;
			cbFunctionBarIconSize.SelectedIndex = this.SoftPhoneController.SoftPhoneState.FunctionToolbarSize;
			cbRememberExtension.Checked = this.SoftPhoneController.SoftPhoneState.RememberExtension;
			cbBringToFrontRing.Checked = this.SoftPhoneController.SoftPhoneState.BringToFrontOnRing;
			cbDisableToaster.Checked = this.SoftPhoneController.SoftPhoneState.DisableToasterOnRing;
			cbAutoLogOutACD.Checked = this.SoftPhoneController.SoftPhoneState.AutoLogoutACDAgent;
            cbAutoLaunchIgnite.Checked = this.SoftPhoneController.SoftPhoneState.AutoLaunchIgnite;
			// The check box shows the inverse of IsScreenPopDisabled: it is checked when screen
			// pop is enabled.
			cbDisableScreenPop.Checked = !this.SoftPhoneController.SoftPhoneState.IsScreenPopDisabled;
			cbDisplayAnnotations.Checked = this.SoftPhoneController.SoftPhoneState.ShowCallAnnotations;
			cbUseAudioDevice.Checked = this.SoftPhoneController.SoftPhoneState.UseAudioDevices;
			cbEnableRingingDskPhone.Checked = this.SoftPhoneController.SoftPhoneState.EnableRingingDskPhone;
			m_strRegCode = this.SoftPhoneController.SoftPhoneState.SoftphoneRegistrationCode;
			m_strReplacementCode = this.SoftPhoneController.SoftPhoneState.SoftphoneReplacementCode;
			m_bUseQoS = this.SoftPhoneController.SoftPhoneState.SoftphoneUseQoS;
			cbBringToFrontCallNotes.Checked = this.SoftPhoneController.SoftPhoneState.BringToFrontCallNotes;

			m_enterpriseData = this.SoftPhoneController.SoftPhoneState.GetEnterpriseData();
			// Shows each device's FKNode id as the matching media server's Name from the
			// voice-only lookup, matched on its ID field.
			Xceed.Grid.Editors.GridComboBox combo = new Xceed.Grid.Editors.GridComboBox { DataSource = jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServerVoiceOnly, DisplayMember = NAME, ValueMember = "ID" };
			colFKNode.CellViewer = combo;
			mDeviceSelectionHelper.GridExtensionSetDataBinding();
			colFile.CellEditor = new WaveFileNameEditor();

			// A false result means an extension is stored in the state but no row in the extension
			// grid has that ID; the user is warned and loading continues.
			if(!selectCurrentExtensionRow())
            {
                MessageBox.Show(MyResources.MessageDifferentExtension, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			// The sync group is shown only when GetLyncProcess returns a process and the
			// UseCccChatOnly setting is off; otherwise it is hidden and cbSyncPhone is left
			// untouched.
			if (UCClientCtrl.GetLyncProcess() != null && !jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.UseCccChatOnly)
			{
					grpPhoneSync.Visible = true;
					// The shared property is read with a default of true; if it still comes back
					// null, the null-coalescing turns it into false before the cast to bool.
					cbSyncPhone.Checked = (bool)(SoftPhoneController.SoftPhoneState.GetSharedProperty("PhoneIMSyncOption", true) ?? false);
			}
			else
				grpPhoneSync.Visible = false;

			// These steps run in this order while m_bIsLoading is true; the ringing device list is
			// populated before selectRingingAudioDevice picks an entry from it.
			this.populateAddressBookProviders();
			loadSoftPhoneSettings();
			loadToolbarImages();
			rePopulateSoundTree();
			populateRingingAudioDeviceSelection();
			selectRingingAudioDevice();
			setShortcutKeyEditor();
			populateShortcutPhoneActions();
			populateForwardingInfo();
			populatePreAnnounceRules();
			loadScreenPopSettings();
			m_bIsLoading = false;
			// With the softphone chosen, the audio device and desk phone ringing boxes are
			// disabled, but they keep the values loaded above.
			if (this.rbSoftPhone.Checked)
		    {
				cbUseAudioDevice.Enabled = false;
				cbEnableRingingDskPhone.Enabled = false;
			} 
			// Pre-announce rules are editable when either audio devices are in use or the
			// softphone is chosen; for example a hard phone with cbUseAudioDevice unchecked
			// disables the group.
			rulesGroup.Enabled = cbUseAudioDevice.Checked || rbSoftPhone.Checked;

		    // Makes the application's main form the owner of this dialog.
		    this.Owner = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
        }
        #endregion

        #region Extension Handling
		public SoftPhoneController SoftPhoneController
		{
			get
			{
				return m_controller;
			}
		}

        /// <summary>
        /// Returns true either when no extension is stored (Guid.Empty) or when a grid row whose ID
        /// cell equals it is found and made current and the only selected row; returns false only
        /// when a stored extension has no matching row.
        /// </summary>
        private bool selectCurrentExtensionRow()
		{
			bool result = false;
			if (SelectedExtension != Guid.Empty)
			{
				foreach (Xceed.Grid.DataRow row in gridExtensions.DataRows)
				{
					if (SelectedExtension.Equals(((Xceed.Grid.CellRow)row).Cells[phoneConfigData.tblSelectableDevices.IDColumn.ColumnName].Value))
					{
						// gridExtensions_QueryGroupKeys sets CanBeCurrent to false for devices
						// that are not real time, so it is turned back on here before the row is
						// made current.
						if (!((Xceed.Grid.Row)row).CanBeCurrent)
						{
							((Xceed.Grid.Row)row).CanBeCurrent = true;
						}
						((Xceed.Grid.GridElement)row).BringIntoView();
						gridExtensions.CurrentRow = row;
						gridExtensions.SelectedRows.ResetTo(row);
						result = true;
						break;
					}
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Read from the controller's state on each access, so it reflects the stored extension
		/// rather than the grid selection.
		/// </summary>
		Guid SelectedExtension
		{
			get { return this.SoftPhoneController.SoftPhoneState.SelectedExtension; }
		}

		/// <summary>
		/// Groups each device row by a true or false key: true only when its IsRealTime cell is
		/// true and its media server type is CTI, CallManager6_1 or CallManager. The same value
		/// sets CanBeCurrent, so rows in the false group cannot become current.
		/// </summary>
		void gridExtensions_QueryGroupKeys(object aSender, Xceed.Grid.QueryGroupKeysEventArgs aArgs)
		{
			Guid fkNode = (Guid)((Xceed.Grid.CellRow)aArgs.DataRow).Cells[phoneConfigData.tblSelectableDevices.FKNodeColumn.ColumnName].Value;
            bool realTime = false;
			if ((bool)((Xceed.Grid.CellRow)aArgs.DataRow).Cells[phoneConfigData.tblSelectableDevices.IsRealTimeColumn.ColumnName].Value)
			{
				// The FKNode value is used as a key into the voice-only media server lookup to get
				// the server type.
				NodeTypes type = jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServerVoiceOnly[fkNode].MediaServerType;
				realTime = (type == NodeTypes.Nodetypes_CTI || type == NodeTypes.Nodetypes_CallManager6_1 || type == NodeTypes.Nodetypes_CallManager);
			}
			((Xceed.Grid.Row)aArgs.DataRow).CanBeCurrent = realTime;
			// The key is written into slot 0 of GroupKeys, matching a single grouping level.
			aArgs.GroupKeys[0] = realTime;
		}

		/// <summary>
		/// After grouping, each group whose key is false is made invisible, so only the real-time
		/// group is shown; for example a row with IsRealTime false lands in the false group and is
		/// hidden.
		/// </summary>
		void gridExtensions_GroupingUpdated(object aSender, System.EventArgs aArgs)
		{
			foreach (Xceed.Grid.Group group in gridExtensions.Groups)
			{
				((Xceed.Grid.GridElement)group).Visible = System.Convert.ToBoolean(group.Key);
			}
		}
        #endregion

        /// <summary>
        /// Leaving the settings tab is cancelled when no extension row is selected, or when
        /// verifyExtension returns false for the selection, which keeps the user on that tab.
        /// </summary>
        private void mainTabStrip_Deselecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
		{
			if (e.TabPage == settingsPage)
			{
				if (gridExtensions.SelectedRows.Count < 1)
				{
                    MessageBox.Show(MyResources.NoExtensionSelectedMessage, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					e.Cancel = true;
				}
				else
				{
					e.Cancel = !this.verifyExtension();
				}
			}
		}

		/// <summary>
		/// Images are added in a fixed order, and the last argument of AddAvailableButton in
		/// mainTabStrip_Selected matches these positions: answerBig is 0, speedCallBig is 17,
		/// unMuteBig is 18 and callHistoryBig is 22.
		/// </summary>
		private void loadToolbarImages()
		{
			toolbarEditor1.AddToolbarButtonImage(MyResources.answerBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.hangupBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.consultBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.cancelBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.dialPadBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.swapBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.transferBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.conferenceBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.splitBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.camponBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.callbackBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.leaveMsgBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.forwardBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.holdBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.retreiveBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.requestHelpBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.acctCodeBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.speedCallBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.unMuteBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.AAOnBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.volumeBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.preAnnounceStopBig);
			toolbarEditor1.AddToolbarButtonImage(MyResources.callHistoryBig);
		}

		/// <summary>
		/// Finds main toolbar rows whose key starts with SpeedCallEntry and whose speed-call PKey
		/// no longer matches a tblSpeedCall row, then deletes them.
		/// </summary>
		private void removeDeletedSpeedCallsFromToolbar()
		{
			// Remove items in toolbars that don't exist anymore
			List<DataRow> deletedRows = new List<DataRow>();
			foreach(SoftPhoneConfigData.tblMainToolbarButtonsRow row in phoneConfigData.tblMainToolbarButtons)
			{
				// Rows already marked Deleted are skipped, because ADO.NET throws when reading a
				// field of a deleted row.
				if (row.RowState != DataRowState.Deleted && row.Key.StartsWith("SpeedCallEntry"))
				{
					// Keys are built in mainTabStrip_Selected as "SpeedCallEntry\n{Name}\n{PKey}";
					// for name Desk and PKey 5 the split gives SpeedCallEntry, Desk and 5, so part
					// 2 is the key 5.
					string[] keyParts = row.Key.Split('\n');
					int pkey = Convert.ToInt32(keyParts[2]);
					// The typed FindByPKey returns null when no row has that key, which marks the
					// toolbar row as stale.
					SoftPhoneConfigData.tblSpeedCallRow speedRow = phoneConfigData.tblSpeedCall.FindByPKey(pkey);
					if (speedRow == null)
					{
						deletedRows.Add(row);
					}
				}
			}
			// Deleting is done in a second loop so the table is not changed while the first loop
			// is still enumerating it.
			foreach (DataRow row in deletedRows)
			{
				row.Delete();
			}
		}
		/// <summary>
		/// Runs each time a tab is selected, but only acts on the function-buttons tab; the list is
		/// cleared first so reselecting the tab does not add duplicates.
		/// </summary>
		private void mainTabStrip_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			if (e.TabPage == functionButtonsPage)
			{
				toolbarEditor1.ClearAvailableButtons();
				toolbarEditor1.AddAvailableButton("PhoneActionAnswer", "jaltaRen.WinForms.SoftPhone.AnswerFunctionButtonDefinition", string.Empty, 0);
				toolbarEditor1.AddAvailableButton("PhoneActionHangup", "jaltaRen.WinForms.SoftPhone.HangupFunctionButtonDefinition", string.Empty, 1);
				toolbarEditor1.AddAvailableButton("PhoneActionConsult", "jaltaRen.WinForms.SoftPhone.ConsultFunctionButtonDefinition", string.Empty, 2);
				toolbarEditor1.AddAvailableButton("PhoneActionCancel", "jaltaRen.WinForms.SoftPhone.CancelFunctionButtonDefinition", string.Empty, 3);
				toolbarEditor1.AddAvailableButton("PhoneActionDialPad", "jaltaRen.WinForms.SoftPhone.DialPadFunctionButtonDefinition", string.Empty, 4);
				toolbarEditor1.AddAvailableButton("PhoneActionSwap", "jaltaRen.WinForms.SoftPhone.SwapFunctionButtonDefinition", string.Empty, 5);
				toolbarEditor1.AddAvailableButton("PhoneActionTransfer", "jaltaRen.WinForms.SoftPhone.TransferFunctionButtonDefinition", string.Empty, 6);
				toolbarEditor1.AddAvailableButton("PhoneActionConference", "jaltaRen.WinForms.SoftPhone.ConferenceFunctionButtonDefinition", string.Empty, 7);
				toolbarEditor1.AddAvailableButton("PhoneActionSplit", "jaltaRen.WinForms.SoftPhone.SplitFunctionButtonDefinition", string.Empty, 8);
				toolbarEditor1.AddAvailableButton("PhoneActionCampon", "jaltaRen.WinForms.SoftPhone.CamponFunctionButtonDefinition", string.Empty, 9);
				toolbarEditor1.AddAvailableButton("PhoneActionCallback", "jaltaRen.WinForms.SoftPhone.CallBackFunctionButtonDefinition", string.Empty, 10);
				toolbarEditor1.AddAvailableButton("PhoneActionLeaveMsg", "jaltaRen.WinForms.SoftPhone.LeaveMsgFunctionButtonDefinition", string.Empty, 11);
				toolbarEditor1.AddAvailableButton("PhoneActionForward", "jaltaRen.WinForms.SoftPhone.ForwardFunctionButtonDefinition", string.Empty, 12);
				toolbarEditor1.AddAvailableButton("PhoneActionHold", "jaltaRen.WinForms.SoftPhone.HoldFunctionButtonDefinition", string.Empty, 13);
				toolbarEditor1.AddAvailableButton("PhoneActionRetreive", "jaltaRen.WinForms.SoftPhone.RetreiveFunctionButtonDefinition", string.Empty, 14);
				toolbarEditor1.AddAvailableButton("PhoneActionRequestHelp", "jaltaRen.WinForms.SoftPhone.RequestHelpFunctionButtonDefinition", string.Empty, 15);
				toolbarEditor1.AddAvailableButton("PhoneActionSetAccountCode", "jaltaRen.WinForms.SoftPhone.AccountCodeFunctionButtonDefinition", string.Empty, 16);
				// Image index 17 is skipped here because speedCallBig is used by the speed-call
				// entries and the speed-call label below; Mute uses 18, the unMuteBig image.
				toolbarEditor1.AddAvailableButton("PhoneActionMute", "jaltaRen.WinForms.SoftPhone.MuteFunctionButtonDefinition", string.Empty, 18);
				toolbarEditor1.AddAvailableButton("LabelToolbarButtonAutoAnswer", "jaltaRen.WinForms.SoftPhone.AutoAnswerButtonDefinition", string.Empty, 19);
				toolbarEditor1.AddAvailableButton("VolumeControlLabel", "jaltaRen.WinForms.SoftPhone.VolumeControlButtonDefinition", string.Empty, 20);
				toolbarEditor1.AddAvailableButton("PhoneActionStopPreAnnounce", "jaltaRen.WinForms.SoftPhone.PreAnnounceStopButtonDefinition", string.Empty, 21);
				toolbarEditor1.AddAvailableButton("LabelCallAnnotation", "jaltaRen.WinForms.SoftPhone.CallAnnotationDefinition", string.Empty, 22);
				foreach (SoftPhoneConfigData.tblSpeedCallRow speedRow in phoneConfigData.tblSpeedCall)
				{
					// Speed calls deleted in this dialog but not yet saved are left out of the
					// available buttons.
					if (speedRow.RowState == DataRowState.Deleted)
					{
						continue;
					}
					// Each speed call becomes its own button with the PKey as its parameter, and
					// its key carries name and PKey separated by newlines, the format
					// removeDeletedSpeedCallsFromToolbar parses.
					toolbarEditor1.AddAvailableButton(string.Format("SpeedCallEntry\n{0}\n{1}", speedRow.Name, speedRow.PKey), "jaltaRen.WinForms.SoftPhone.SpeedCallEntryButtonDefinition", speedRow.PKey.ToString(), 17);
				}
				toolbarEditor1.AddAvailableButton("SpeedCallLabel", "jaltaRen.WinForms.SoftPhone.SpeedCallsFunctionButtonDefinition", string.Empty, 17);
				// Stale speed-call rows are removed from the dataset before setSelectedToolbars
				// reads it, so the selected toolbars no longer show buttons for speed calls that
				// are gone.
				removeDeletedSpeedCallsFromToolbar();
				toolbarEditor1.setSelectedToolbars(phoneConfigData);
			}
		}

	}
}
