/*
 * Shows a settings panel where a user picks how a PBX connection is made (serial COM port, TCP,
 * FTP, a simulation file or VT100) and edits the addresses, ports and credentials for that
 * transport. The host page sets the Enable/Supports flags and assigns PBXConnectionString objects
 * before the first load. On that first request Page_Load localises the captions, removes disabled
 * transport options, applies default ports and copies the stored objects into the form fields.
 * Reading PBXACDSettings, PBXSMDRSettings, PBXTrafficSettings or PBXVT100Settings later builds a
 * new object from the current field values, so those getters reflect the form rather than what was
 * assigned. The visible panel follows the selected transport on every request, and Render appends
 * a generated VBScript routine that the CustomValidator calls to check typed IP octets.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using jaltaRen.Enterprise.Business;

namespace DalvoRia
{
	/// <summary>
	/// The ACD, SMDR and traffic streams share one set of TCP and FTP address boxes and one
	/// transport choice. They differ only in their own COM panel, their own TCP port box and, for
	/// ACD and SMDR, their own simulation file box.
	/// </summary>
	public class MediaServerConnectionSettings : UserControl
	{
        protected string ClassIDPrefix = string.Empty;
        private string _FTPPassword = string.Empty;
		/// <summary>
		/// The Enable flags decide which options SetUpUI removes from rdbConnectionType and which
		/// blocks RegisterScript emits. They must be set before the first Load, because the removal
		/// happens only on the first request.
		/// </summary>
		private bool _enableCom = true;
		private bool _enableTCP = true;
		private bool _enableFTP = true;
		private bool _enableSimulation = true;
		private bool _enableVT100 = false;
		/// <summary>
		/// The Supports flags hide each stream's inputs in SetUpUI and decide which stored objects
		/// LoadUI copies into the form. SupportsTraffic can also be forced to false by the license
		/// check in its setter.
		/// </summary>
		private bool _supportsACD = true;
		private bool _supportsSMDR = true;
		private bool _supportsTraffic = false;
		private bool _supportsVT100 = false;
		/// <summary>
		/// These are the backing stores for the PBX settings properties. A setter stores the host's
		/// object for LoadUI to read, and each getter replaces it with an object rebuilt from the
		/// form.
		/// </summary>
		private PBXConnectionString _pbxAcdSettings;
		private PBXConnectionString _pbxSmdrSettings;
		private PBXConnectionString _pbxTrafficSettings;
		private PBXConnectionString _pbxVT100Settings;
		/// <summary>
		/// This field is never initialised here, so it defaults to the zero member, COM, unless the
		/// host assigns another value.
		/// </summary>
		private ConnectionTypePositions _defaultConnectionType;
		/// <summary>
		/// SetUpLanguage writes the size into the fieldset's inline style. With these defaults the
		/// style becomes "Width: 300px;HEIGHT:220px".
		/// </summary>
		private int _height = 220;
		private int _width = 300;
		/// <summary>
		/// This resource key is looked up through ResourceHelper and becomes either the legend text
		/// or the legend checkbox caption, depending on ShowLegendCheckBox.
		/// </summary>
		private string _legendTitleResourceKey = "2235";
		/// <summary>
		/// When true, the fieldset legend is replaced by a checkbox whose state enables or disables
		/// the panel's inputs through EnableControls.
		/// </summary>
		private bool _showLegendCheckBox = false;

        /// <summary>
        /// Each value is the ListItem value of a transport option in rdbConnectionType and, before
        /// SetUpUI removes anything, its index as well. SetUpLanguage and the FindByValue lookups
        /// depend on both matching.
        /// </summary>
        public enum ConnectionTypePositions
        {
            COM = 0,
            TCP = 1,
            FTP = 2,
            Simulation = 3,
            VT100 = 4
        }

        /// <summary>
        /// These values are the item values and indexes of the IP and DNS choices in rdbIPDNS,
        /// rdbFTP_IPDNS and rdbVT100. The generated script assumes the IP choice renders as item
        /// "_0".
        /// </summary>
        public enum IPDNSTypePositions : int
        {
            IP = 0,
            DNS = 1
        }

        /// <summary>
        /// Init wires the child-control events through InitializeComponent before Load runs, so
        /// postback change events reach the handlers below.
        /// </summary>
        public MediaServerConnectionSettings()
        {
            this.Load += new EventHandler(Page_Load);
            this.Init += new EventHandler(MediaServerConnectionSettings_Init);
        }

        private void MediaServerConnectionSettings_Init(object sender, System.EventArgs e)
        {
            //CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
        }
			
		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
		/// <summary>
		/// Holds the last TCP address built by SetSMDRConnectivity or SetACDConnectivity, exposed
		/// through IPAddess. It stays empty until one of those getters has run with TCP selected.
		/// </summary>
		private string _ipAddress = string.Empty;

		/// <summary>
		/// These child controls are dereferenced throughout without null checks, so they must be
		/// populated before Init and Load run.
		/// </summary>
		protected virtual HtmlGenericControl spnObjectHolder {get; set;}
		protected virtual HtmlGenericControl fieldSetLegend {get; set;}
		protected virtual CheckBox chkLegendCheckBox {get; set;}
		protected virtual RadioButtonList rdbConnectionType {get; set;}
		protected virtual HtmlGenericControl lblSimDescription {get; set;}
		protected virtual HtmlGenericControl lblSmdrFile {get; set;}
		protected virtual TextBox txtSMDRFileName {get; set;}
		protected virtual HtmlInputButton btnGetSMDRFile {get; set;}
		protected virtual HtmlGenericControl lblAcdFile {get; set;}
		protected virtual TextBox txtACDFileName {get; set;}
		protected virtual HtmlInputButton btnGetACDFile {get; set;}
		protected virtual HtmlTableRow showACDSimFile {get; set;}
		protected virtual HtmlGenericControl lblSimRequired {get; set;}
		protected virtual HtmlGenericControl lblSimWarning {get; set;}
		protected virtual HtmlGenericControl simConnectionArea {get; set;}
		/// <summary>
		/// There is one COM panel per stream, so each stream keeps its own serial parameters while
		/// sharing the transport choice.
		/// </summary>
		protected virtual COMPortSettings ACDComPortSettings {get; set;}
		protected virtual COMPortSettings SMDRComPortSettings {get; set;}
        protected virtual COMPortSettings TrafficComPortSettings { get; set; }
		protected virtual HtmlGenericControl comConnectionArea {get; set;}
		protected virtual RadioButtonList rdbIPDNS {get; set;}
		protected virtual TextBox txtTCPDnsName {get; set;}
		protected virtual HtmlGenericControl showTxtDNSForTCP {get; set;}
		protected virtual TextBox txtTCPIP1 {get; set;}
		protected virtual TextBox txtTCPIP2 {get; set;}
		protected virtual TextBox txtTCPIP3 {get; set;}
		protected virtual TextBox txtTCPIP4 {get; set;}
		protected virtual HtmlGenericControl showTxtIPAddressForTCP {get; set;}
		protected virtual HtmlGenericControl lblSpecifyTCPPorts {get; set;}
		protected virtual HtmlGenericControl lblTCPSMDRPort {get; set;}
		protected virtual TextBox txtTcpSmdrPort {get; set;}
		protected virtual CheckBox chkEnableAcd {get; set;}
		protected virtual HtmlGenericControl lblTCPACDPort {get; set;}
		protected virtual TextBox txtTcpAcdPort {get; set;}
		protected virtual CheckBox chkEnableTraffic {get; set;}
		protected virtual HtmlGenericControl lblTCPTrafficPort {get; set;}
		protected virtual TextBox txtTcpTrafficPort {get; set;}
        protected virtual HtmlGenericControl divtrafficSettingsID { get; set; }
		protected virtual HtmlGenericControl tcpConnectionArea {get; set;}
		protected virtual HtmlGenericControl lblFTPSettings {get; set;}
		protected virtual RadioButtonList rdbFTP_IPDNS {get; set;}
		protected virtual TextBox txtFTPDNSName {get; set;}
		protected virtual HtmlGenericControl showTxtDNSForFTP {get; set;}
		protected virtual TextBox txtFTPIP1 {get; set;}
		protected virtual TextBox txtFTPIP2 {get; set;}
		protected virtual TextBox txtFTPIP3 {get; set;}
		protected virtual TextBox txtFTPIP4 {get; set;}
		protected virtual HtmlGenericControl showTxtIPAddressForFTP {get; set;}
		protected virtual HtmlGenericControl lblFPTPort {get; set;}
		protected virtual TextBox txtFTPPort {get; set;}
		protected virtual HtmlGenericControl lblFTPUserName {get; set;}
		protected virtual TextBox txtFTPUserName {get; set;}
		protected virtual HtmlGenericControl lblFTPPassword {get; set;}
		protected virtual TextBox txtFTPPassword {get; set;}
		protected virtual HtmlGenericControl lblFTPRemoteDirToDataFiles {get; set;}
		protected virtual TextBox txtFTPRemoteDirToDataFiles {get; set;}
		protected virtual HtmlGenericControl lblFTPRemoteDirExample {get; set;}
		protected virtual HtmlGenericControl ftpConnectionArea {get; set;}

		protected virtual HtmlGenericControl lblVT100Settings {get; set;}
		protected virtual RadioButtonList rdbVT100 {get; set;}
		protected virtual TextBox txtVT100DNSName {get; set;}
		protected virtual HtmlGenericControl showTxtDNSForVT100 {get; set;}
		protected virtual TextBox txtVT1001 {get; set;}
		protected virtual TextBox txtVT1002 {get; set;}
		protected virtual TextBox txtVT1003 {get; set;}
		protected virtual TextBox txtVT1004 {get; set;}
		protected virtual HtmlGenericControl showTxtIPAddressForVT100 {get; set;}
		protected virtual HtmlGenericControl lblVT100Port {get; set;}
		protected virtual TextBox txtVT100Port {get; set;}
		protected virtual HtmlGenericControl lblVT100UserName {get; set;}
		protected virtual TextBox txtVT100UserName {get; set;}
		protected virtual HtmlGenericControl lblVT100Password {get; set;}
		protected virtual TextBox txtVT100Password {get; set;}
		protected virtual HtmlGenericControl vt100ConnectionArea {get; set;}

		protected virtual HtmlGenericControl fieldSet {get; set;}
		/// <summary>
		/// SetUpUI binds this validator to the generated client routine. Its Enabled state is
		/// changed by each IP/DNS handler and by EnableControls, and the last of those to run wins.
		/// </summary>
		protected virtual CustomValidator valCustom {get; set;}
        protected virtual HtmlGenericControl COMacdSection { get; set; }
        protected virtual HtmlGenericControl COMsmdrSection { get; set; }
        protected virtual HtmlGenericControl COMtrafficSection { get; set; }

		#region Persisted Properties
		/// <summary>
		/// evaluates setting to determine if Ip ACD Port should be enabled.
		/// </summary>
		public bool IPACDPortEnabled
		{
			get
			{
				// This reads and writes the checkbox directly. On the first request LoadUI
				// overwrites it from the stored ACD object's ConnectionDisabled flag.
				return chkEnableAcd.Checked;
			}
			set
			{
				chkEnableAcd.Checked = value;
			}
		}

		/// <summary>
		/// evaluates setting to determine if Ip Traffic Port should be enabled.
		/// </summary>
		public bool IPTrafficPortEnabled
		{
			get
			{
				// This reads and writes the traffic checkbox directly. LoadUI sets it from the
				// stored traffic object when traffic is supported.
				return chkEnableTraffic.Checked;
			}
			set
			{
				chkEnableTraffic.Checked = value;
			}
		}

        /// <summary>
        /// returns the user control's current connection type
        /// </summary>
		public ConnectionTypePositions SelectedConnectivityType
		{
			get
			{
				// Converts the selected radio value to the enum. If nothing is selected,
				// SelectedValue is empty and Convert.ToInt32 throws FormatException.
				// SetConnectionType normally prevents that by selecting the first remaining
				// option.
				return ((ConnectionTypePositions)Convert.ToInt32(this.rdbConnectionType.SelectedValue));
			}
		}

		/// <summary>
		/// Resource key of the fieldset legend title.
		/// </summary>
		public string LegendTitleResourceKey
		{
			get { return _legendTitleResourceKey; }
			set { _legendTitleResourceKey = value; }
		}

		public bool ShowLegendCheckBox
		{
			get { return _showLegendCheckBox; }
			set { _showLegendCheckBox = value; }
		}

		public int Height
		{
			// Height and Width are only read by SetUpLanguage on the first request, so changes
			// made on a postback have no effect.
			get { return _height; }
			set { _height = value; }
		}

		public int Width
		{
			get { return _width; }
			set { _width = value; }
		}

		public PBXConnectionString PBXACDSettings
		{
			get 
			{
				// The stored object is replaced by one rebuilt from the current form before it is
				// returned, discarding whatever the setter stored. Read this property only once
				// the fields hold the user's values, for example while handling a postback.
				SetACDConnectivity();
				return _pbxAcdSettings;
			}
			set 
			{
				// Assign before the first Load so that LoadUI can copy the stored values into the
				// fields.
				_pbxAcdSettings = value;
			}
		}

		public PBXConnectionString PBXSMDRSettings
		{
			get 
			{
				// Rebuilds the SMDR object from the form on every read, as with PBXACDSettings.
				// With TCP selected this also updates IPAddess.
				SetSMDRConnectivity();
				return _pbxSmdrSettings;
			}
			set 
			{
				_pbxSmdrSettings = value;
			}
		}

        public PBXConnectionString PBXTrafficSettings
        {
            get
            {
                // Rebuilds the traffic object from the form on every read, replacing any object
                // the setter stored.
                SetTrafficConnectivity();
                return _pbxTrafficSettings;
            }
            set
            {
                _pbxTrafficSettings = value;
            }
        }

		public ConnectionTypePositions DefaultConnectionType
		{
			get
			{
				// SetUpUI selects this transport first. Any stored object that LoadUI then parses
				// reselects its own transport and overrides it.
				return _defaultConnectionType;
			}
			set
			{
				_defaultConnectionType = value;
			}
		}

        /// <summary>
        /// When a ShowLegendCheckBox is [True], then perhaps we the legend activation state 
        /// will be of interest to the code behind, hence this Property exposed
        /// </summary>
		public bool LegendCheckBoxChecked
		{
			get
			{
				// This state is only meaningful to the panel when ShowLegendCheckBox is true,
				// because EnableControls does nothing while the checkbox is hidden.
				return chkLegendCheckBox.Checked;
			}
			set
			{
				chkLegendCheckBox.Checked=value;
			}
		}

		/// <summary>
		/// evaluates setting to determine if traffic should be available to the client.
		/// </summary>
		public bool SupportsTraffic
		{
			get
			{
				return _supportsTraffic;
			}

			set
			{
                // Assigning true is downgraded to false when the license manager reports no
                // traffic-reporting license. The page is reached through an "as" cast, so
                // assigning true on a page that is not a BaseWebForm dereferences null. Assigning
                // false skips the check because && short-circuits.
                if (value && (Page as BaseWebForm).LicenseManager.IsLicensedForTrafficReporting == false)
                {
                    value = false;
                }
					_supportsTraffic = value;
			}
		}

		/// <summary>
		/// evaluates setting to determine if SMDR should be available to the client.
		/// </summary>
		public bool SupportsSMDR
		{
			get
			{
				return _supportsSMDR;
			}

			set
			{
					_supportsSMDR = value;
			}
		}
		/// <summary>
		/// evaluates setting to determine if ACD should be available to the client.
		/// </summary>
		public bool SupportsACD
		{
			get
			{
				return _supportsACD;
			}

			set
			{
					_supportsACD = value;
			}
		}

		/// <summary>
		/// evaluates setting to determine if COM should be available to the client.
		/// </summary>
		public bool EnableCOM
		{
			get
			{
				return _enableCom;
			}

			set
			{
					_enableCom = value;
			}
		}

		/// <summary>
		/// evaluates setting to determine if TCP should be available to the client.
		/// </summary>
		public bool EnableTCP
		{
			get
			{
				return _enableTCP;
			}

			set
			{
					_enableTCP = value;
			}
		}

		/// <summary>
		/// evaluates setting to determine if FTP should be available to the client.
		/// </summary>
		public bool EnableFTP
		{
			get
			{
				return _enableFTP;
			}

			set
			{
					_enableFTP = value;
			}
		}

		/// <summary>
		/// evaluates setting to determine if Simulation should be available to the client.
		/// </summary>
		public bool EnableSimulation
		{
			get
			{
				return _enableSimulation;
			}

			set
			{
					_enableSimulation = value;
			}
		}

		public string VT100User
		{
			get
			{
				// Reads and writes the VT100 user box directly rather than going through the
				// stored PBXVT100Settings object.
				return this.txtVT100UserName.Text;
			}
			set
			{
				this.txtVT100UserName.Text = value;
			}
		}

		public string VT100Password
		{
			get
			{
				// Returns the password box's Text. ParseVT100 fills this box through its value
				// attribute, not through Text.
				return this.txtVT100Password.Text.ToString();
			}
			set
			{
				this.txtVT100Password.Text = value;
			}
		}

		public PBXConnectionString PBXVT100Settings
		{
			get 
			{
				SetVT100Connectivity();
				return _pbxVT100Settings;
			}
			set 
			{
				_pbxVT100Settings = value;
			}
		}


		/// <summary>
		/// Unlike the other Supports flags this one defaults to false. When false, SetUpUI hides
		/// the whole VT100 area.
		/// </summary>
		public bool SupportsVT100
		{
			get
			{
				return _supportsVT100;
			}

			set
			{
					_supportsVT100 = value;
			}
		}

		/// <summary>
		/// This defaults to false, so the VT100 option is removed from the transport list unless
		/// the host enables it.
		/// </summary>
		public bool EnableVT100
		{
			get
			{
				return _enableVT100;
			}

			set
			{
					_enableVT100 = value;
			}
		}
		/// <summary>
		/// Set as a side effect of reading PBXSMDRSettings or PBXACDSettings with TCP selected. It
		/// is the combined octets or the DNS name, whichever mode is chosen.
		/// </summary>
		public string IPAddess
		{
			get
			{
				return _ipAddress;
			}

			set
			{
					_ipAddress = value;
			}
		}
		#endregion

		#region Public SettingsChanged Event

		/// <summary>
		/// Raised from rdbConnectionType_SelectedIndexChanged. Page_Load calls that handler on
		/// every request, so subscribers hear about every load and not only about real changes.
		/// </summary>
		public event SettingsChangedEventHandler SettingsChanged;

		public delegate void SettingsChangedEventHandler(object Sender, ConnectionTypeChangedEventArgs e);


		/// <summary>
		/// Carries the transport position that was selected when the event was raised. It is set
		/// once in the constructor and is read-only afterwards.
		/// </summary>
		public class ConnectionTypeChangedEventArgs : EventArgs
		{
			//Private vars for the args
			private ConnectionTypePositions m_ConnectionType;

            public ConnectionTypeChangedEventArgs(ConnectionTypePositions connType)
			{
				this.m_ConnectionType = connType;
			}


			/// <summary>
			///  Handle new value assignment and reading
			/// </summary>
			public ConnectionTypePositions ConnectionType
			{
				get
				{
					return m_ConnectionType;
				}
			}
		}

		#endregion

		#region Page Event Handlers

		/// <summary>
		/// Builds the panel on the first request and then refreshes the transport visibility and
		/// raises SettingsChanged on every request.
		/// </summary>
		private void Page_Load(object sender,System.EventArgs e)
		{
			// The order matters: SetUpLanguage indexes the transport items by enum position, so it
			// must run before SetUpUI removes any of them. LoadUI must run after SetUpUI so that
			// stored values replace the default ports and default selection.
			if (!IsPostBack)
			{
				// language
				SetUpLanguage();
				// application setup
				SetUpUI();
				// read config settings 
				LoadUI();

				// Assign javascript control if needed
				if(chkLegendCheckBox.Visible)
				{
					// This runs after LoadUI so that the legend checkbox's state overrides the
					// validator setting left by the IP/DNS handlers.
					chkLegendCheckBox_CheckedChanged(null,null);
				}
			}
			// Always call this event as it affects visibilities
			rdbConnectionType_SelectedIndexChanged(null,null);
		}

		/// <summary>
		/// Removes disabled transports, selects the default one, hides the unsupported streams'
		/// inputs, fills default ports and hooks up the client validator.
		/// </summary>
		private void SetUpUI()
		{
			// Setup dynamic items for the class interface first
			if (!this._enableCom)
			{
				// FindByValue uses the enum's integer as a string, for example "0" for COM. Once
				// an item is removed, later items shift to lower indexes.
				rdbConnectionType.Items.Remove(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.COM).ToString()));
			}
			if (!this._enableFTP)
			{
				rdbConnectionType.Items.Remove(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.FTP).ToString()));
			}
			if (!this._enableTCP)
			{
				rdbConnectionType.Items.Remove(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.TCP).ToString()));
			}
			if (!this._enableSimulation)
			{
				rdbConnectionType.Items.Remove(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.Simulation).ToString()));
				// With simulation disabled, its holder element is hidden as well as its radio
				// option.
				spnObjectHolder.Visible = false;
			}

			if (!this._enableVT100)
			{
				rdbConnectionType.Items.Remove(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.VT100).ToString()));
			}
			


			// NOW handle data driven interface visibilities
			switch(this.DefaultConnectionType)
			{
				// This sets the initial selection and visible panel. Any stored settings that
				// LoadUI parses later replace it.
				case ConnectionTypePositions.COM:
					SetConnectionType(PBXConnectionString.ConnectionTypes.COM);
					break;

				case ConnectionTypePositions.FTP:
					SetConnectionType(PBXConnectionString.ConnectionTypes.FTP);
					break;

				case ConnectionTypePositions.Simulation:
					// The Simulation position corresponds to the File connection type used by
					// PBXConnectionString.
					SetConnectionType(PBXConnectionString.ConnectionTypes.File);
					break;

				case ConnectionTypePositions.TCP:
					SetConnectionType(PBXConnectionString.ConnectionTypes.TCP);
					break;

				case ConnectionTypePositions.VT100:
					SetConnectionType(PBXConnectionString.ConnectionTypes.VT100);
					break;
			}
			// Hides every ACD input across the COM, TCP and simulation panels, including the
			// enable checkbox. The transport options themselves stay in the list.
			if (!this.SupportsACD)
			{
				this.ACDComPortSettings.Visible = false;
				this.txtTcpAcdPort.Visible = false;
				this.lblTCPACDPort.Visible = false;
				this.showACDSimFile.Visible = false;
				this.chkEnableAcd.Visible = false;
			}
			if (!this.SupportsSMDR)
			{
				this.SMDRComPortSettings.Visible = false;
				this.txtTcpSmdrPort.Visible = false;
				this.lblTCPSMDRPort.Visible = false;
			}
            if (!this.SupportsTraffic)
            {
                this.TrafficComPortSettings.Visible = false;
                this.txtTcpTrafficPort.Visible = false;
                this.lblTCPTrafficPort.Visible = false;
                this.chkEnableTraffic.Visible = false;
            }

			if (!this.SupportsVT100)
			{
				this.vt100ConnectionArea.Visible = false;
			}


			// SMDR's COM panel shows its labels when ACD is hidden. Traffic's COM panel shows its
			// labels only when both ACD and SMDR are hidden.
			if(!SupportsACD)
			{
				SMDRComPortSettings.ShowLabels = true;
			}
			if(!SupportsACD && !SupportsSMDR)
			{
				TrafficComPortSettings.ShowLabels = true;
			}
			
			// These are defaults for a first request, such as 21 for FTP and 23 for VT100. LoadUI
			// overwrites whichever ports the stored objects supply.
			txtFTPPort.Text = "21";
			txtTcpAcdPort.Text = "15373";
			txtTcpSmdrPort.Text = "1752";
			txtTcpTrafficPort.Text = "1754";
			txtVT100Port.Text = "23";

			// register with this control for the validation event
			valCustom.ClientValidationFunction = ClientID+"_CustomValidation";

			// The traffic block's visibility comes from a separate license lookup through
			// LicenseHelper, independent of the SupportsTraffic flag.
			bool trafficLicense = LicenseHelper.GetLicenseManager().IsLicensedForTrafficReporting;
            divtrafficSettingsID.Visible = trafficLicense;
		}

		/// <summary>
		/// Assigns localised captions, the fieldset size and the file-picker click handlers. It
		/// runs only on the first request, before any transport items are removed.
		/// </summary>
		private void SetUpLanguage()
		{
			// Custom strings
			valCustom.ErrorMessage = Resources.ZENVAFENWebstrings._2262;

            // Fieldset Dynamic Size
			fieldSet.Attributes.Add("style","Width: " + _width + "px;HEIGHT:" + _height + "px");

			// Text assigned as InnerText is HTML-encoded, unlike the InnerHtml used for the
			// warning below.
			lblSimRequired.InnerText = Resources.ZENVAFENWebstrings._2241;
			
			// Exactly one of the legend checkbox or the plain legend is visible, and both use the
			// same resource key for their text.
			if(ShowLegendCheckBox)
			{
				chkLegendCheckBox.Visible = true;
				fieldSetLegend.Visible = false;
				chkLegendCheckBox.Text = ResourceHelper.GetGlobalResource(_legendTitleResourceKey.ToString());
			}
			else
			{
				chkLegendCheckBox.Visible = false;
				fieldSetLegend.Visible = true;
				fieldSetLegend.InnerText = ResourceHelper.GetGlobalResource(_legendTitleResourceKey.ToString());
			}

			//Connection types 
			rdbConnectionType.Items[(int)ConnectionTypePositions.COM].Text = Resources.ZENVAFENWebstrings._568;
			// Indexing by position is correct here only because no items have been removed yet.
			// After SetUpUI runs, an index such as TCP's 1 could point at a different option.
			rdbConnectionType.Items[(int)ConnectionTypePositions.TCP].Text = Resources.ZENVAFENWebstrings._1848;
			rdbConnectionType.Items[(int)ConnectionTypePositions.FTP].Text = Resources.ZENVAFENWebstrings._2013;
			rdbConnectionType.Items[(int)ConnectionTypePositions.Simulation].Text = Resources.ZENVAFENWebstrings._1491;
			rdbConnectionType.Items[(int)ConnectionTypePositions.VT100].Text = Resources.ZENVAFENWebstrings._2312;

			//Simulation
			lblSimDescription.InnerText = Resources.ZENVAFENWebstrings._2236;
			// The two warning strings are concatenated and wrapped in bold by ClientCodeHelper.
			// The result goes into InnerHtml, so it is not encoded.
			lblSimWarning.InnerHtml = ClientCodeHelper.HTMLBold(Resources.ZENVAFENWebstrings._691 + Resources.ZENVAFENWebstrings._2237);
			lblSmdrFile.InnerText = Resources.ZENVAFENWebstrings._1493;
			lblAcdFile.InnerText = Resources.ZENVAFENWebstrings._1494;


			// FTP          
			rdbFTP_IPDNS.Items[(int)IPDNSTypePositions.IP].Text = Resources.ZENVAFENWebstrings._296;
			// The TCP and FTP IP/DNS lists share the same two captions.
			rdbFTP_IPDNS.Items[(int)IPDNSTypePositions.DNS].Text = Resources.ZENVAFENWebstrings._2238;
			rdbIPDNS.Items[(int)IPDNSTypePositions.IP].Text = Resources.ZENVAFENWebstrings._296;
			rdbIPDNS.Items[(int)IPDNSTypePositions.DNS].Text = Resources.ZENVAFENWebstrings._2238;
			lblFPTPort.InnerText = Resources.ZENVAFENWebstrings._2027;
			lblFTPUserName.InnerText = Resources.ZENVAFENWebstrings._2028;
			lblFTPPassword.InnerText = Resources.ZENVAFENWebstrings._2029;
			lblFTPRemoteDirToDataFiles.InnerText = Resources.ZENVAFENWebstrings._2239;
			lblFTPRemoteDirExample.InnerText = Resources.ZENVAFENWebstrings._2030;
          

			//TCP
			lblSpecifyTCPPorts.InnerText = Resources.ZENVAFENWebstrings._2240;
			lblTCPSMDRPort.InnerText = Resources.ZENVAFENWebstrings._1493;
			lblTCPACDPort.InnerText = Resources.ZENVAFENWebstrings._1494;
			lblTCPTrafficPort.InnerText = Resources.ZENVAFENWebstrings._2233;


			// VT100
			rdbVT100.Items[(int)IPDNSTypePositions.IP].Text = Resources.ZENVAFENWebstrings._296;
			// In rdbVT100 only the IP item receives a localised caption; its DNS item keeps
			// whatever text the markup gives it.
			lblVT100Port.InnerText = Resources.ZENVAFENWebstrings._2308;
			lblVT100UserName.InnerText = Resources.ZENVAFENWebstrings._2309;
			lblVT100Password.InnerText = Resources.ZENVAFENWebstrings._2310;



			// Clicking calls the client function GetFile with the target text box's client ID and
			// two localised strings. The ACD and SMDR buttons share the second string.
			btnGetACDFile.Attributes.Add("onclick","GetFile("+txtACDFileName.ClientID+",'"
				+ Resources.ZENVAFENWebstrings._1617 + "', '"
				+ Resources.ZENVAFENWebstrings._1619 + "')");

			btnGetSMDRFile.Attributes.Add("onclick","GetFile("+txtSMDRFileName.ClientID+",'"
				+ Resources.ZENVAFENWebstrings._1618 + "', '"
				+ Resources.ZENVAFENWebstrings._1619 + "')");		
	
		}

        /// <summary>
        /// Builds the client-side validation script that checks the IP address
        /// fields of the selected connection type.
        /// </summary>
		private string RegisterScript()
		{
			// Builds the script fresh on each render, so it reflects the options left after
			// removal on that request.
			System.Text.StringBuilder scriptBuilder = new System.Text.StringBuilder();

			// The routine is VBScript and addresses elements through document.all, so it only runs
			// in a browser that supports both.
			scriptBuilder.Append("\r\n<SCRIPT language='vbscript'>\r\n");

			// The Sub name is the control's ClientID plus "_CustomValidation", matching the
			// ClientValidationFunction that SetUpUI assigns. The check starts valid and only sets
			// failure.
			scriptBuilder.Append("Sub "+ ClientID + "_CustomValidation(sender,arguments)\r\n");
			scriptBuilder.Append("   arguments.IsValid= True\r\n");
			if(this._enableFTP)
			{	// Handle validation for the FTP 
				// The radio element ID is the list's ClientID plus the option's current index. For
				// example, with COM removed, FTP sits at index 1, so the test reads
				// <ClientID>_1.checked.
				scriptBuilder.Append("   If document.all." + rdbConnectionType.ClientID + "_" + rdbConnectionType.Items.IndexOf(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.FTP).ToString())).ToString() + ".checked Then\r\n");
			
				// The "_0" element is the IP choice, so octets are checked only in IP mode; a DNS
				// name is not validated here.
				scriptBuilder.Append("      If document.all." + rdbFTP_IPDNS.ClientID + "_0.checked Then\r\n");
				scriptBuilder.Append("      \r\n");
				scriptBuilder.Append("          If _ \r\n");
				// Fails if any of the four FTP octet boxes is empty or not numeric according to
				// IsNumeric. No numeric range is checked.
				scriptBuilder.Append("             \"\" =  document.all." + txtFTPIP1.ClientID + ".value Or _\r\n");
				scriptBuilder.Append("             \"\" = document.all." + txtFTPIP2.ClientID + ".value Or _\r\n");
				scriptBuilder.Append("             \"\" = document.all." + txtFTPIP3.ClientID + ".value Or _\r\n");
				scriptBuilder.Append("             \"\" = document.all." + txtFTPIP4.ClientID + ".value  Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtFTPIP1.ClientID + ".value) Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtFTPIP2.ClientID + ".value) Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtFTPIP3.ClientID + ".value) Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtFTPIP4.ClientID + ".value)  _\r\n");
				scriptBuilder.Append("          Then \r\n");
				scriptBuilder.Append("                  arguments.IsValid = False\r\n");
				scriptBuilder.Append("          End If\r\n");
				scriptBuilder.Append("      End If\r\n");
				
				scriptBuilder.Append("   End If\r\n");
			}



			// This is the same check for the TCP octets, run only when the TCP option is checked
			// and its IP mode is chosen.
			if(this._enableTCP)
			{   // Handle validation for the TCP 
				scriptBuilder.Append("   If document.all." + rdbConnectionType.ClientID + "_" + rdbConnectionType.Items.IndexOf(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.TCP).ToString())).ToString() + ".checked Then\r\n");
			
				scriptBuilder.Append("      If document.all." + rdbIPDNS.ClientID + "_0.checked Then\r\n");
				scriptBuilder.Append("      \r\n");
				scriptBuilder.Append("          If _ \r\n");
				scriptBuilder.Append("             \"\" =  document.all." + txtTCPIP1.ClientID + ".value Or _\r\n");
				scriptBuilder.Append("             \"\" = document.all." + txtTCPIP2.ClientID + ".value Or _\r\n");
				scriptBuilder.Append("             \"\" = document.all." + txtTCPIP3.ClientID + ".value Or _\r\n");
				scriptBuilder.Append("             \"\" = document.all." + txtTCPIP4.ClientID + ".value  Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtTCPIP1.ClientID + ".value) Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtTCPIP2.ClientID + ".value) Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtTCPIP3.ClientID + ".value) Or _\r\n");
				scriptBuilder.Append("              not IsNumeric(document.all." + txtTCPIP4.ClientID + ".value)  _\r\n");
				scriptBuilder.Append("          Then \r\n");
				scriptBuilder.Append("                  arguments.IsValid = False\r\n");
				scriptBuilder.Append("          End If\r\n");
				scriptBuilder.Append("      End If\r\n");
				
				scriptBuilder.Append("   End If\r\n");
			}


            // This is the same check for the VT100 octets, emitted only when the VT100 option is
            // enabled.
            if (this._enableVT100)
            {   // Handle validation for the VT100 
                scriptBuilder.Append("   If document.all." + rdbConnectionType.ClientID + "_" + rdbConnectionType.Items.IndexOf(rdbConnectionType.Items.FindByValue(((int)ConnectionTypePositions.VT100).ToString())).ToString() + ".checked Then\r\n");

                scriptBuilder.Append("      If document.all." + rdbVT100.ClientID + "_0.checked Then\r\n");
                scriptBuilder.Append("      \r\n");
                scriptBuilder.Append("          If _ \r\n");
                scriptBuilder.Append("             \"\" =  document.all." + txtVT1001.ClientID + ".value Or _\r\n");
                scriptBuilder.Append("             \"\" = document.all." + txtVT1002.ClientID + ".value Or _\r\n");
                scriptBuilder.Append("             \"\" = document.all." + txtVT1003.ClientID + ".value Or _\r\n");
                scriptBuilder.Append("             \"\" = document.all." + txtVT1004.ClientID + ".value  Or _\r\n");
                scriptBuilder.Append("              not IsNumeric(document.all." + txtVT1001.ClientID + ".value) Or _\r\n");
                scriptBuilder.Append("              not IsNumeric(document.all." + txtVT1002.ClientID + ".value) Or _\r\n");
                scriptBuilder.Append("              not IsNumeric(document.all." + txtVT1003.ClientID + ".value) Or _\r\n");
                scriptBuilder.Append("              not IsNumeric(document.all." + txtVT1004.ClientID + ".value)  _\r\n");
                scriptBuilder.Append("          Then \r\n");
                scriptBuilder.Append("                  arguments.IsValid = False\r\n");
                scriptBuilder.Append("          End If\r\n");
                scriptBuilder.Append("      End If\r\n");

                scriptBuilder.Append("   End If\r\n");
            }

			scriptBuilder.Append("End Sub\r\n");
			scriptBuilder.Append("</SCRIPT>");

			return scriptBuilder.ToString();
		}

		/// <summary>
		/// Copies the host-supplied objects into the form on the first request. Each Parse method
		/// calls SetConnectionType, so the last stream parsed (traffic, then VT100, SMDR and ACD in
		/// reverse order) decides the selected transport. The shared TCP and FTP boxes keep the
		/// values of the last parse that wrote them.
		/// </summary>
		private void LoadUI()
		{
			// A stored ACD object marked ConnectionDisabled is not parsed at all; it only clears
			// the enable checkbox.
			if (SupportsACD && _pbxAcdSettings != null )
			{
                if (!_pbxAcdSettings.ConnectionDisabled)
                {
                    // ACD Port Settings
                    ParseACD();
                    // Check enable check box
                    chkEnableAcd.Checked = true;
                }
                else
                {
                    chkEnableAcd.Checked = false;
                }  
			}

			// SMDR has no enable checkbox, so a disabled SMDR object is simply skipped.
			if (SupportsSMDR && _pbxSmdrSettings != null && !_pbxSmdrSettings.ConnectionDisabled )
			{
				//SMDR Port Settings
				ParseSMDR();	
			}

			if (SupportsVT100 && _pbxVT100Settings != null && !_pbxVT100Settings.ConnectionDisabled)
			{
				//VT100 Port Settings
				ParseVT100();	
			}


			// Traffic mirrors ACD: an enabled object is parsed and checks the box, while a
			// disabled one only clears it.
			if (SupportsTraffic && _pbxTrafficSettings != null )
			{
                if (!_pbxTrafficSettings.ConnectionDisabled)
                {
                    // Traffic Port Settings
                    ParseTraffic();
                    //Check enable check box
                    chkEnableTraffic.Checked = true;
                }
                else
                {
                    chkEnableTraffic.Checked = false;
                }  
			}
			// Shows the IP or DNS inputs for each address list now that the selections are known.
			// The VT100 handler runs last, so its branch decides valCustom.Enabled whenever
			// rdbVT100 has a selection.
			rdbIPDNS_SelectedIndexChanged(null, null);
			rdbFTP_IPDNS_SelectedIndexChanged(null, null);
			rdbVT100_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Fills the form from the stored SMDR object: it selects its transport, then writes only
		/// that transport's fields.
		/// </summary>
		private void ParseSMDR()
		{
			//SMDR PORT
			// Initial values

			if (_pbxSmdrSettings != null)
			{
				// Connection type 
				SetConnectionType(_pbxSmdrSettings.ConnectionType);

				switch (_pbxSmdrSettings.ConnectionType)
				{
					case PBXConnectionString.ConnectionTypes.COM:	
						SMDRComPortSettings.BaudRate =  (int) _pbxSmdrSettings.BaudRate;
						SMDRComPortSettings.ComPort = _pbxSmdrSettings.ComPort;
						SMDRComPortSettings.DataBits = (int) _pbxSmdrSettings.DataBit;
						SMDRComPortSettings.ParityBit = _pbxSmdrSettings.ParityBit;
						SMDRComPortSettings.StopBit = (int) _pbxSmdrSettings.StopBit;
						break;
					case PBXConnectionString.ConnectionTypes.File:	
						txtSMDRFileName.Text = _pbxSmdrSettings.SimFilePath;
						break;
					case PBXConnectionString.ConnectionTypes.FTP:	
						if (_pbxSmdrSettings.TCPNameType == PBXConnectionString.TCPNameTypes.DNSName)
						{
							// The DNS name is stored in the same IPAddress property that holds a
							// dotted address in IP mode.
							txtFTPDNSName.Text = _pbxSmdrSettings.IPAddress;;
							// Selections are cleared first because a RadioButtonList reports its
							// first selected item. A leftover IP selection, which is item 0, would
							// otherwise win over DNS.
							ClearRadioFTPIP();
							rdbFTP_IPDNS.Items.FindByValue(((int)IPDNSTypePositions.DNS).ToString()).Selected = true;
						}
						else
						{
							txtFTPIP1.Text = _pbxSmdrSettings.IPOctet1;
							txtFTPIP2.Text = _pbxSmdrSettings.IPOctet2;
							txtFTPIP3.Text = _pbxSmdrSettings.IPOctet3;
							txtFTPIP4.Text = _pbxSmdrSettings.IPOctet4;
							ClearRadioFTPIP();
							rdbFTP_IPDNS.Items.FindByValue(((int)IPDNSTypePositions.IP).ToString()).Selected = true;
						}
						// The password is written into the rendered value attribute rather than
						// Text. FTP user, directory and port go into ordinary text boxes.
						txtFTPPassword.Attributes.Add("value",_pbxSmdrSettings.FTPPassword);
						txtFTPUserName.Text = _pbxSmdrSettings.FTPUserName;
						txtFTPRemoteDirToDataFiles.Text = _pbxSmdrSettings.FTPSubDir;
						txtFTPPort.Text = _pbxSmdrSettings.PortNumber.ToString() ;
						break;
                    case PBXConnectionString.ConnectionTypes.TCP:	
						if (_pbxSmdrSettings.TCPNameType == PBXConnectionString.TCPNameTypes.DNSName)
						{
							txtTCPDnsName.Text = _pbxSmdrSettings.IPAddress;;
							ClearRadioIP();
							rdbIPDNS.Items.FindByValue(((int)IPDNSTypePositions.DNS).ToString()).Selected = true;
						}
						else
						{
							txtTCPIP1.Text = _pbxSmdrSettings.IPOctet1;
							txtTCPIP2.Text = _pbxSmdrSettings.IPOctet2;
							txtTCPIP3.Text = _pbxSmdrSettings.IPOctet3;
							txtTCPIP4.Text = _pbxSmdrSettings.IPOctet4;
							ClearRadioIP();
							rdbIPDNS.Items.FindByValue(((int)IPDNSTypePositions.IP).ToString()).Selected = true;
						}
						// Only the port goes into an SMDR-specific box; the address goes into the
						// TCP boxes shared with ACD and traffic.
						txtTcpSmdrPort.Text = _pbxSmdrSettings.PortNumber.ToString();
						break;
				}
			}
		}

		/// <summary>
		/// Same as ParseSMDR but for the ACD object. Because ParseACD runs before SMDR, SMDR's
		/// values overwrite ACD's in any shared address or FTP box.
		/// </summary>
		private void ParseACD()
		{
			//ACD PORT
			// Initial values
			if ( _pbxAcdSettings != null)
			{
				// Connection type 
				SetConnectionType(_pbxAcdSettings.ConnectionType);

				switch (_pbxAcdSettings.ConnectionType)
				{
					case PBXConnectionString.ConnectionTypes.COM:	
						ACDComPortSettings.BaudRate =  (int) _pbxAcdSettings.BaudRate;
						ACDComPortSettings.ComPort = _pbxAcdSettings.ComPort;
						ACDComPortSettings.DataBits = (int) _pbxAcdSettings.DataBit;
						ACDComPortSettings.ParityBit = _pbxAcdSettings.ParityBit;
						ACDComPortSettings.StopBit = (int) _pbxAcdSettings.StopBit;
						break;
					case PBXConnectionString.ConnectionTypes.File:	
						txtACDFileName.Text = _pbxAcdSettings.SimFilePath;
						break;
					case PBXConnectionString.ConnectionTypes.FTP:	
						if (_pbxAcdSettings.TCPNameType == PBXConnectionString.TCPNameTypes.DNSName)
						{
							txtFTPDNSName.Text = _pbxAcdSettings.IPAddress;
							ClearRadioFTPIP();
							rdbFTP_IPDNS.Items.FindByValue(((int)IPDNSTypePositions.DNS).ToString()).Selected = true;
						}
						else
						{
							txtFTPIP1.Text = _pbxAcdSettings.IPOctet1;
							txtFTPIP2.Text = _pbxAcdSettings.IPOctet2;
							txtFTPIP3.Text = _pbxAcdSettings.IPOctet3;
							txtFTPIP4.Text = _pbxAcdSettings.IPOctet4;
							ClearRadioFTPIP();
							rdbFTP_IPDNS.Items.FindByValue(((int)IPDNSTypePositions.IP).ToString()).Selected = true;
						}
						txtFTPPassword.Attributes.Add("value",_pbxAcdSettings.FTPPassword);
						txtFTPUserName.Text = _pbxAcdSettings.FTPUserName;
						txtFTPRemoteDirToDataFiles.Text = _pbxAcdSettings.FTPSubDir;
						txtFTPPort.Text = _pbxAcdSettings.PortNumber.ToString() ;
						break;
					case PBXConnectionString.ConnectionTypes.TCP:	
						if (_pbxAcdSettings.TCPNameType == PBXConnectionString.TCPNameTypes.DNSName)
						{
							txtTCPDnsName.Text = _pbxAcdSettings.IPAddress;;
							ClearRadioIP();
							rdbIPDNS.Items.FindByValue(((int)IPDNSTypePositions.DNS).ToString()).Selected = true;
						}
						else
						{
							txtTCPIP1.Text = _pbxAcdSettings.IPOctet1;
							txtTCPIP2.Text = _pbxAcdSettings.IPOctet2;
							txtTCPIP3.Text = _pbxAcdSettings.IPOctet3;
							txtTCPIP4.Text = _pbxAcdSettings.IPOctet4;
							ClearRadioIP();
							rdbIPDNS.Items.FindByValue(((int)IPDNSTypePositions.IP).ToString()).Selected = true;
						}
						// The ACD port box is separate, so the ports of both streams survive even
						// when the address boxes are shared.
						txtTcpAcdPort.Text = _pbxAcdSettings.PortNumber.ToString();
						break;
				}
			}
		}
		
		/// <summary>
		/// Fills traffic fields from the stored object. For File and FTP it only selects the
		/// transport, since traffic has no file box and its FTP values come from the shared FTP
		/// fields.
		/// </summary>
		private void ParseTraffic()
		{
			//TRAFFIC PORT
			// Initial values

			if ( _pbxTrafficSettings != null)
			{
				// Connection type 
				SetConnectionType(_pbxTrafficSettings.ConnectionType);

				switch (_pbxTrafficSettings.ConnectionType)
				{
					case PBXConnectionString.ConnectionTypes.COM:	
						TrafficComPortSettings.BaudRate =  (int) _pbxTrafficSettings.BaudRate;
						TrafficComPortSettings.ComPort = _pbxTrafficSettings.ComPort;
						TrafficComPortSettings.DataBits = (int) _pbxTrafficSettings.DataBit;
						TrafficComPortSettings.ParityBit = _pbxTrafficSettings.ParityBit;
						TrafficComPortSettings.StopBit = (int) _pbxTrafficSettings.StopBit;
						break;
					case PBXConnectionString.ConnectionTypes.File:
						break;
					case PBXConnectionString.ConnectionTypes.FTP:	
						break;
					case PBXConnectionString.ConnectionTypes.TCP:	
						if (_pbxTrafficSettings.TCPNameType == PBXConnectionString.TCPNameTypes.DNSName)
						{
							// Traffic is parsed last in LoadUI, so its TCP address is the one left
							// in the shared TCP boxes.
							txtTCPDnsName.Text = _pbxTrafficSettings.IPAddress;
							ClearRadioIP();
							rdbIPDNS.Items.FindByValue(((int)IPDNSTypePositions.DNS).ToString()).Selected = true;
						}
						else
						{
							txtTCPIP1.Text = _pbxTrafficSettings.IPOctet1;
							txtTCPIP2.Text = _pbxTrafficSettings.IPOctet2;
							txtTCPIP3.Text = _pbxTrafficSettings.IPOctet3;
							txtTCPIP4.Text = _pbxTrafficSettings.IPOctet4;
							ClearRadioIP();
							rdbIPDNS.Items.FindByValue(((int)IPDNSTypePositions.IP).ToString()).Selected = true;
						}
						txtTcpTrafficPort.Text = _pbxTrafficSettings.PortNumber.ToString();
						break;
				}
			}
		}

		/// <summary>
		/// Fills the VT100 fields from the stored object. Only the VT100 transport writes anything;
		/// any other type just selects that transport.
		/// </summary>
		private void ParseVT100()
		{
			// Initial values
			if ( _pbxVT100Settings != null)
			{
				// Connection type 
				SetConnectionType(_pbxVT100Settings.ConnectionType);

				switch (_pbxVT100Settings.ConnectionType)
				{
					case PBXConnectionString.ConnectionTypes.VT100:	
						if (_pbxVT100Settings.TCPNameType == PBXConnectionString.TCPNameTypes.DNSName)
						{
							txtVT100DNSName.Text = _pbxVT100Settings.IPAddress;;
						}
						else
						{
							txtVT1001.Text = _pbxVT100Settings.IPOctet1;
							txtVT1002.Text = _pbxVT100Settings.IPOctet2;
							txtVT1003.Text = _pbxVT100Settings.IPOctet3;
							txtVT1004.Text = _pbxVT100Settings.IPOctet4;
							// Only the IP branch selects an item in rdbVT100, and the list is not
							// cleared first.
							rdbVT100.Items.FindByValue(((int)IPDNSTypePositions.IP).ToString()).Selected = true;
						}
						// The VT100 credentials travel in PBXConnectionString's FTPPassword and
						// FTPUserName properties, and the password is rendered through the value
						// attribute.
						txtVT100Password.Attributes.Add("value",_pbxVT100Settings.FTPPassword);
						txtVT100UserName.Text = _pbxVT100Settings.FTPUserName;
						txtVT100Port.Text = _pbxVT100Settings.PortNumber.ToString() ;
						break;
				}
			}
		}

		/// <summary>
		/// Selects the radio option matching a PBXConnectionString type and then refreshes the
		/// panels. The lookup uses the type's integer value as the item value.
		/// </summary>
		private void SetConnectionType(PBXConnectionString.ConnectionTypes connectionType)
		{
			// Deselects every option first, so the one chosen below is the only selection and is
			// the one SelectedValue reports.
			foreach (ListItem item in rdbConnectionType.Items)
			{
				item.Selected = false;
			}
			switch (connectionType)
			{
				case PBXConnectionString.ConnectionTypes.COM:	
					// FindByValue returns null when that transport was removed by an Enable flag,
					// in which case nothing is selected here.
					if (rdbConnectionType.Items.FindByValue(((int)connectionType).ToString())!= null)
						rdbConnectionType.Items.FindByValue(((int)connectionType).ToString()).Selected = true;
					break;
				case PBXConnectionString.ConnectionTypes.File:	
					if (rdbConnectionType.Items.FindByValue(((int)connectionType).ToString())!= null)
						rdbConnectionType.Items.FindByValue(((int)connectionType).ToString()).Selected = true;
					break;
				case PBXConnectionString.ConnectionTypes.FTP:	
					if (rdbConnectionType.Items.FindByValue(((int)connectionType).ToString())!= null)
						rdbConnectionType.Items.FindByValue(((int)connectionType).ToString()).Selected = true;
					break;
				case PBXConnectionString.ConnectionTypes.TCP:	
					if (rdbConnectionType.Items.FindByValue(((int)connectionType).ToString())!= null)
						rdbConnectionType.Items.FindByValue(((int)connectionType).ToString()).Selected = true;
					break;
				case PBXConnectionString.ConnectionTypes.VT100:	
					if (rdbConnectionType.Items.FindByValue(((int)connectionType).ToString())!= null)
						rdbConnectionType.Items.FindByValue(((int)connectionType).ToString()).Selected = true;
					break;
			}
			// Falls back to the first remaining option so that later
			// Convert.ToInt32(SelectedValue) calls have a value. If every option was removed,
			// nothing can be selected.
			if (rdbConnectionType.SelectedItem == null && rdbConnectionType.Items.Count >= 1)
			{
				rdbConnectionType.Items[0].Selected = true;
			}
			// Now make sure the UI is in sync with the selected option
			HandleUIForSelectedTransport();
		}

		/// <summary>
		/// Builds a new SMDR object from the form for the selected transport. When VT100 is
		/// selected no case matches, and the returned object keeps only its constructor defaults.
		/// </summary>
		private void SetSMDRConnectivity()
		{
			_pbxSmdrSettings = new PBXConnectionString();
			
			// An empty SelectedValue (no option selected) makes Convert.ToInt32 throw
			// FormatException.
			switch (Convert.ToInt32(this.rdbConnectionType.SelectedValue))
			{
				case (int)ConnectionTypePositions.COM:	
					_pbxSmdrSettings.ConnectionType = PBXConnectionString.ConnectionTypes.COM;
					_pbxSmdrSettings.BaudRate = (PBXConnectionString.BaudRates) SMDRComPortSettings.BaudRate;
					_pbxSmdrSettings.ComPort = SMDRComPortSettings.ComPort;
					_pbxSmdrSettings.DataBit = (PBXConnectionString.DataBits) SMDRComPortSettings.DataBits;
					_pbxSmdrSettings.ParityBit = SMDRComPortSettings.ParityBit;
					_pbxSmdrSettings.StopBit = (PBXConnectionString.StopBits) SMDRComPortSettings.StopBit;
					break;

				case (int)ConnectionTypePositions.FTP:	
					_pbxSmdrSettings.ConnectionType = PBXConnectionString.ConnectionTypes.FTP;
					// The radio value is parsed as a number and compared with 0, the IP position.
					// An empty selection throws FormatException here as well.
					if (Convert.ToDouble(this.rdbFTP_IPDNS.SelectedValue) == (double)IPDNSTypePositions.IP)
					{
						_pbxSmdrSettings.IPAddress = 
							FormatIPAddressPart(txtFTPIP1.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP2.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP3.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP4.Text);
					}
					else
					{
						_pbxSmdrSettings.IPAddress = txtFTPDNSName.Text; 
					}
					_pbxSmdrSettings.FTPPassword = txtFTPPassword.Text; 
					_pbxSmdrSettings.FTPUserName = txtFTPUserName.Text; 
					_pbxSmdrSettings.FTPSubDir = txtFTPRemoteDirToDataFiles.Text; 
					// Convert.ToInt32 throws FormatException when the port box is empty or not an
					// integer, so reading this property can fail on bad input.
					_pbxSmdrSettings.PortNumber = Convert.ToInt32(txtFTPPort.Text) ; 

					break;

				case (int)ConnectionTypePositions.Simulation:	
					_pbxSmdrSettings.ConnectionType = PBXConnectionString.ConnectionTypes.File;
					// Simulation mode keeps only the file path typed into the SMDR file box.
					_pbxSmdrSettings.SimFilePath = txtSMDRFileName.Text; 
					break;

				case (int)ConnectionTypePositions.TCP:	
					_pbxSmdrSettings.ConnectionType = PBXConnectionString.ConnectionTypes.TCP;
					// add to combine octets
					if (Convert.ToDouble(this.rdbIPDNS.SelectedValue) == (double)IPDNSTypePositions.IP)
					{
						_pbxSmdrSettings.IPAddress = 
							FormatIPAddressPart(txtTCPIP1.Text) 
							+ "." + FormatIPAddressPart(txtTCPIP2.Text) 
							+ "." + FormatIPAddressPart(txtTCPIP3.Text) 
							+ "." + FormatIPAddressPart(txtTCPIP4.Text);
					}
					else
					{
						_pbxSmdrSettings.IPAddress = txtTCPDnsName.Text; 
					}
					// The resulting address or DNS name is also published through IPAddess.
					IPAddess = _pbxSmdrSettings.IPAddress;
					_pbxSmdrSettings.PortNumber = Convert.ToInt32(txtTcpSmdrPort.Text); 
					break;
			}
		}

		/// <summary>
		/// Builds a new ACD object from the form. It is public and is also called by the
		/// PBXACDSettings getter, so each call discards the previous object.
		/// </summary>
		public void SetACDConnectivity()
		{
			_pbxAcdSettings = new PBXConnectionString();

			switch (Convert.ToInt32(this.rdbConnectionType.SelectedValue))
			{
				case (int)ConnectionTypePositions.COM:	
					_pbxAcdSettings.ConnectionType = PBXConnectionString.ConnectionTypes.COM;
					_pbxAcdSettings.BaudRate = (PBXConnectionString.BaudRates) ACDComPortSettings.BaudRate;
					_pbxAcdSettings.ComPort = ACDComPortSettings.ComPort;
					_pbxAcdSettings.DataBit = (PBXConnectionString.DataBits) ACDComPortSettings.DataBits;
					_pbxAcdSettings.ParityBit = ACDComPortSettings.ParityBit;
					_pbxAcdSettings.StopBit = (PBXConnectionString.StopBits) ACDComPortSettings.StopBit;
					break;

				case (int)ConnectionTypePositions.FTP:	
					_pbxAcdSettings.ConnectionType = PBXConnectionString.ConnectionTypes.FTP;
					if (Convert.ToDouble(this.rdbFTP_IPDNS.SelectedValue) == (double)IPDNSTypePositions.IP)
					{
						_pbxAcdSettings.IPAddress = 
							FormatIPAddressPart(txtFTPIP1.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP2.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP3.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP4.Text);
					}
					else
					{
						_pbxAcdSettings.IPAddress = txtFTPDNSName.Text; 
					}
					_pbxAcdSettings.FTPPassword = txtFTPPassword.Text; 
					_pbxAcdSettings.FTPUserName = txtFTPUserName.Text; 
					_pbxAcdSettings.FTPSubDir = txtFTPRemoteDirToDataFiles.Text; 
					_pbxAcdSettings.PortNumber = Convert.ToInt32(txtFTPPort.Text) ; 

					break;

				case (int)ConnectionTypePositions.Simulation:	
					_pbxAcdSettings.ConnectionType = PBXConnectionString.ConnectionTypes.File;
					_pbxAcdSettings.SimFilePath = txtACDFileName.Text; 
					break;

				case (int)ConnectionTypePositions.TCP:	
					// For TCP, the object is filled only when ACD is enabled and the port box is
					// non-empty. Otherwise it keeps its constructor defaults. The checkbox is not
					// consulted for the other transports.
					if (chkEnableAcd.Checked && !txtTcpAcdPort.Text.Equals(string.Empty))
					{
						_pbxAcdSettings.ConnectionType = PBXConnectionString.ConnectionTypes.TCP;
						if (Convert.ToDouble(this.rdbIPDNS.SelectedValue) == (double)IPDNSTypePositions.IP)
						{
							_pbxAcdSettings.IPAddress = 
								FormatIPAddressPart(txtTCPIP1.Text) 
								+ "." + FormatIPAddressPart(txtTCPIP2.Text) 
								+ "." + FormatIPAddressPart(txtTCPIP3.Text) 
								+ "." + FormatIPAddressPart(txtTCPIP4.Text);
						}
						else
						{
							_pbxAcdSettings.IPAddress = txtTCPDnsName.Text; 
						}
						IPAddess = _pbxAcdSettings.IPAddress;
						// Throws FormatException if the non-empty port text is not an integer, for
						// example "15a".
						_pbxAcdSettings.PortNumber = Convert.ToInt32(txtTcpAcdPort.Text); 
					}
					break;
			}
		}

		/// <summary>
		/// Builds a new traffic object from the form for the selected transport, replacing any
		/// stored one.
		/// </summary>
		public void SetTrafficConnectivity()
		{
			_pbxTrafficSettings = new PBXConnectionString();

			switch (Convert.ToInt32(this.rdbConnectionType.SelectedValue))
			{
				case (int)ConnectionTypePositions.COM:	
					_pbxTrafficSettings.ConnectionType = PBXConnectionString.ConnectionTypes.COM;
					_pbxTrafficSettings.BaudRate = (PBXConnectionString.BaudRates) TrafficComPortSettings.BaudRate;
					_pbxTrafficSettings.ComPort = TrafficComPortSettings.ComPort;
					_pbxTrafficSettings.DataBit = (PBXConnectionString.DataBits) TrafficComPortSettings.DataBits;
					_pbxTrafficSettings.ParityBit = TrafficComPortSettings.ParityBit;
					_pbxTrafficSettings.StopBit = (PBXConnectionString.StopBits) TrafficComPortSettings.StopBit;
					break;

				case (int)ConnectionTypePositions.VT100:	
					_pbxTrafficSettings.ConnectionType = PBXConnectionString.ConnectionTypes.FTP;
					if (Convert.ToDouble(this.rdbFTP_IPDNS.SelectedValue) == (double)IPDNSTypePositions.IP)
					{
						_pbxTrafficSettings.IPAddress = 
							FormatIPAddressPart(txtFTPIP1.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP2.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP3.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP4.Text);
					}
					else
					{
						_pbxTrafficSettings.IPAddress = txtTCPDnsName.Text; 
					}
					_pbxTrafficSettings.FTPPassword = txtFTPPassword.Text; 
					_pbxTrafficSettings.FTPUserName = txtFTPUserName.Text; 
					_pbxTrafficSettings.FTPSubDir = txtFTPRemoteDirToDataFiles.Text; 
					_pbxTrafficSettings.PortNumber = Convert.ToInt32(txtFTPPort.Text) ; 
					break;

				// FTP traffic uses the same shared FTP address, credentials, directory and port as
				// the other streams.
				case (int)ConnectionTypePositions.FTP:	
					_pbxTrafficSettings.ConnectionType = PBXConnectionString.ConnectionTypes.FTP;
					if (Convert.ToDouble(this.rdbFTP_IPDNS.SelectedValue) == (double)IPDNSTypePositions.IP)
					{
						_pbxTrafficSettings.IPAddress = 
							FormatIPAddressPart(txtFTPIP1.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP2.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP3.Text) 
							+ "." + FormatIPAddressPart(txtFTPIP4.Text);
					}
					else
					{
						_pbxTrafficSettings.IPAddress = txtFTPDNSName.Text; 
					}
					_pbxTrafficSettings.FTPPassword = txtFTPPassword.Text; 
					_pbxTrafficSettings.FTPUserName = txtFTPUserName.Text; 
					_pbxTrafficSettings.FTPSubDir = txtFTPRemoteDirToDataFiles.Text; 
					_pbxTrafficSettings.PortNumber = Convert.ToInt32(txtFTPPort.Text) ; 

					break;

				// Traffic has no simulation file box, so the path is set to the empty string.
				case (int)ConnectionTypePositions.Simulation:	
					_pbxTrafficSettings.ConnectionType = PBXConnectionString.ConnectionTypes.File;
					_pbxTrafficSettings.SimFilePath = string.Empty;
					break;

				case (int)ConnectionTypePositions.TCP:	
					// As with ACD, the TCP details are filled only when the traffic checkbox is
					// ticked and its port box is non-empty.
					if (chkEnableTraffic.Checked && !txtTcpTrafficPort.Text.Equals(string.Empty))
					{
						_pbxTrafficSettings.ConnectionType = PBXConnectionString.ConnectionTypes.TCP;
						if (Convert.ToDouble(this.rdbIPDNS.SelectedValue) == (double)IPDNSTypePositions.IP)
						{
							_pbxTrafficSettings.IPAddress = 
								FormatIPAddressPart(txtTCPIP1.Text) 
								+ "." + FormatIPAddressPart(txtTCPIP2.Text) 
								+ "." + FormatIPAddressPart(txtTCPIP3.Text) 
								+ "." + FormatIPAddressPart(txtTCPIP4.Text);
						}
						else
						{
							_pbxTrafficSettings.IPAddress = txtTCPDnsName.Text; 
						}
						_pbxTrafficSettings.PortNumber = Convert.ToInt32(txtTcpTrafficPort.Text);	
					}
					break;
			}
		}

		/// <summary>
		/// Builds a new VT100 object, disabled by default; only the VT100 transport fills it and
		/// enables it.
		/// </summary>
		public void SetVT100Connectivity()
		{
			_pbxVT100Settings = new PBXConnectionString();
			// This is set first so that any other selected transport yields an object marked
			// ConnectionDisabled.
			_pbxVT100Settings.ConnectionDisabled = true;

			switch ((ConnectionTypePositions)Convert.ToInt32(this.rdbConnectionType.SelectedValue))
			{
				case ConnectionTypePositions.VT100:	
					_pbxVT100Settings.ConnectionType = PBXConnectionString.ConnectionTypes.VT100;
					if (Convert.ToDouble(this.rdbVT100.SelectedValue) == (double)IPDNSTypePositions.IP)
					{
						// Unlike the other streams, the VT100 octets are joined as typed, without
						// trimming leading zeros.
						_pbxVT100Settings.IPAddress = 
							this.txtVT1001.Text 
							+ "." + this.txtVT1002.Text
							+ "." + this.txtVT1003.Text 
							+ "." + this.txtVT1004.Text;
					}
					else
					{
						_pbxVT100Settings.IPAddress = this.txtVT100DNSName.Text; 
					}
					_pbxVT100Settings.FTPPassword = txtVT100Password.Text; 
					_pbxVT100Settings.FTPUserName = txtVT100UserName.Text; 
					// A non-integer or empty VT100 port makes Convert.ToInt32 throw before
					// ConnectionDisabled is cleared.
					_pbxVT100Settings.PortNumber = Convert.ToInt32(txtVT100Port.Text) ; 
					_pbxVT100Settings.ConnectionDisabled = false;
					break;
			}
		}

		
		#endregion

		/// <summary>
		/// Writes the control's markup and then the validation script right after it, so the Sub
		/// exists on the page when the validator calls it.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			base.Render (writer);
			writer.WriteLine(this.RegisterScript());
		}


		#region Connection Stuff

		/// <summary>
		/// Updates the visible panel and notifies subscribers. Page_Load also calls it with null
		/// arguments, so subscribers must not rely on sender being the list.
		/// </summary>
		private void rdbConnectionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Change the UI to reflect the newly Selected option
			HandleUIForSelectedTransport();

			// The handler is copied to a local before the null check so that an unsubscription
			// between the check and the call cannot leave a null delegate to invoke.
			SettingsChangedEventHandler eventHandler = this.SettingsChanged; 
			if (eventHandler != null)
				eventHandler(this, new ConnectionTypeChangedEventArgs((ConnectionTypePositions)Convert.ToInt32(this.rdbConnectionType.SelectedValue)));
		}

		/// <summary>
		/// Shows exactly the panel for the selected transport and hides the others. An unrecognised
		/// value changes nothing.
		/// </summary>
		private void HandleUIForSelectedTransport()
		{
			
			// If every transport option was removed, SelectedValue is empty and this conversion
			// throws FormatException.
			switch (Convert.ToInt32(this.rdbConnectionType.SelectedValue))
			{
				case (int)ConnectionTypePositions.COM:	
					this.simConnectionArea.Visible = false;
					this.ftpConnectionArea.Visible = false;
					this.comConnectionArea.Visible = true;
					this.tcpConnectionArea.Visible = false;
					this.vt100ConnectionArea.Visible = false;
					break;

				case (int)ConnectionTypePositions.FTP:	
					this.simConnectionArea.Visible = false;
					this.ftpConnectionArea.Visible = true;
					this.comConnectionArea.Visible = false;
					this.tcpConnectionArea.Visible = false;
					this.vt100ConnectionArea.Visible = false;
					break;

				case (int)ConnectionTypePositions.Simulation:	
					this.simConnectionArea.Visible = true;
					this.ftpConnectionArea.Visible = false;
					this.comConnectionArea.Visible = false;
					this.tcpConnectionArea.Visible = false;
					this.vt100ConnectionArea.Visible = false;
					break;

				case (int)ConnectionTypePositions.TCP:	
					this.simConnectionArea.Visible = false;
					this.ftpConnectionArea.Visible = false;
					this.comConnectionArea.Visible = false;
					this.tcpConnectionArea.Visible = true;
					this.vt100ConnectionArea.Visible = false;
					break;

				case (int)ConnectionTypePositions.VT100:	
					this.simConnectionArea.Visible = false;
					this.vt100ConnectionArea.Visible = true;
					this.ftpConnectionArea.Visible = true;
					this.comConnectionArea.Visible = false;
					this.tcpConnectionArea.Visible = false;
					break;
			}

		}
		#endregion

		/// <summary>
		/// Shows either the four octet boxes or the DNS box for TCP. Octet checking is enabled only
		/// in IP mode, matching the script's "_0" test.
		/// </summary>
		private void rdbIPDNS_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string radioValue =Convert.ToString(this.rdbIPDNS.SelectedValue);
			if ( radioValue ==Convert.ToString((int)IPDNSTypePositions.IP))
			{
				this.showTxtIPAddressForTCP.Visible= true;
				this.showTxtDNSForTCP.Visible= false;
				// valCustom is shared by all three address lists, so this setting lasts only until
				// another handler or EnableControls changes it.
				this.valCustom.Enabled = true;
			}
			else if ( radioValue ==Convert.ToString((int)IPDNSTypePositions.DNS))
			{
				this.showTxtIPAddressForTCP.Visible= false;
				this.showTxtDNSForTCP.Visible= true;
				this.valCustom.Enabled = false;
			}
		}

		/// <summary>
		/// The VT100 counterpart of rdbIPDNS_SelectedIndexChanged. If rdbVT100 has no selection,
		/// neither branch runs and the current visibility is kept.
		/// </summary>
		private void rdbVT100_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string radioValue =Convert.ToString(this.rdbVT100.SelectedValue);
			if ( radioValue ==Convert.ToString((int)IPDNSTypePositions.IP))
			{
				this.showTxtIPAddressForVT100.Visible= true;
				this.showTxtDNSForVT100.Visible= false;
				this.valCustom.Enabled = true;
			}
			else if ( radioValue ==Convert.ToString((int)IPDNSTypePositions.DNS))
			{
				this.showTxtIPAddressForVT100.Visible= false;
				this.showTxtDNSForVT100.Visible= true;
				this.valCustom.Enabled = false;
			}
		}


		/// <summary>
		/// The FTP counterpart, toggling the FTP octet and DNS inputs together with the shared
		/// validator.
		/// </summary>
		private void rdbFTP_IPDNS_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string radioValue =Convert.ToString(this.rdbFTP_IPDNS.SelectedValue);
			if ( radioValue ==Convert.ToString((int)IPDNSTypePositions.IP))
			{
				this.showTxtIPAddressForFTP.Visible= true;
				this.showTxtDNSForFTP.Visible= false;
				this.valCustom.Enabled = true;
			}
			else if ( radioValue ==Convert.ToString((int)IPDNSTypePositions.DNS))
			{
				this.showTxtIPAddressForFTP.Visible= false;
				this.showTxtDNSForFTP.Visible= true;
				this.valCustom.Enabled = false;
			}
		}

		#region Convenience IP Setting Methods
		/// <summary>
		/// Deselects every TCP IP/DNS item so that a single later selection is the one the list
		/// reports.
		/// </summary>
		private void ClearRadioIP()
		{
			foreach (ListItem item in this.rdbIPDNS.Items)
				item.Selected = false;
		}

		/// <summary>
		/// Deselects every FTP IP/DNS item for the same reason.
		/// </summary>
		private void ClearRadioFTPIP()
		{
			foreach (ListItem item in this.rdbFTP_IPDNS.Items)
				item.Selected = false;
		}
		#endregion

		#region Legend Support

		/// <summary>
		/// Enables or disables the inputs to match the legend checkbox. It is also called directly
		/// from Page_Load with null arguments.
		/// </summary>
		private void chkLegendCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkLegendCheckBox.Checked)
			{
				EnableControls(true);
			}
			else
			{
				EnableControls(false);
			}
		}

		/// <summary>
		/// Does nothing unless the legend checkbox is visible, so panels without it stay editable.
		/// The COM panels, password boxes, file buttons and VT100 DNS selection are left as they
		/// are.
		/// </summary>
		private void EnableControls(bool bEnable)
		{
			if(chkLegendCheckBox.Visible)
			{
				//Connection types 
				rdbConnectionType.Enabled = bEnable;

				//SMDR Port Settings
				txtSMDRFileName.Enabled = bEnable;
				rdbIPDNS.Enabled = bEnable;
				txtTCPDnsName.Enabled = bEnable;
				txtTCPIP1.Enabled = bEnable;
				txtTCPIP2.Enabled = bEnable;
				txtTCPIP3.Enabled = bEnable;
				txtTCPIP4.Enabled = bEnable;
				txtTcpSmdrPort.Enabled = bEnable;
	
				//ACD Port Settings
				txtACDFileName.Enabled = bEnable;
				txtTcpAcdPort.Enabled = bEnable;
				chkEnableTraffic.Enabled = bEnable;
				chkEnableAcd.Enabled = bEnable;

				//Traffic Port Settings
				txtTcpTrafficPort.Enabled = bEnable;

				//FTP
				rdbFTP_IPDNS.Enabled = bEnable;
				txtFTPDNSName.Enabled = bEnable;
				txtFTPIP1.Enabled = bEnable;
				txtFTPIP2.Enabled = bEnable;
				txtFTPIP3.Enabled = bEnable;
				txtFTPIP4.Enabled = bEnable;
				txtFTPPort.Enabled = bEnable;
				txtFTPUserName.Enabled = bEnable;
				txtFTPRemoteDirToDataFiles.Enabled = bEnable;

				// vt100
				rdbVT100.Enabled = bEnable;
				txtVT100DNSName.Enabled = bEnable;
				txtVT1001.Enabled = bEnable;
				txtVT1002.Enabled = bEnable;
				txtVT1003.Enabled = bEnable;
				txtVT1004.Enabled = bEnable;
				txtVT100Port.Enabled = bEnable;
				// The validator follows the same flag, so a disabled panel is never validated on
				// the client.
				txtVT100UserName.Enabled = bEnable;

				// validator
				valCustom.Enabled = bEnable;
			}

		}

		/// <summary>
		/// Strips leading zeros from one octet. "010" becomes "10", and a single "0" is left
		/// unchanged because strings of length 1 are skipped. "00" trims to an empty string. Empty
		/// or null input is returned as given.
		/// </summary>
		private string FormatIPAddressPart(string aString)
		{
			string mystring = aString;;
			// The length check keeps a lone "0" intact, since trimming it would leave an empty
			// octet.
			if (!string.IsNullOrEmpty(aString) && aString.Length > 1 && aString.StartsWith("0")) 
				mystring = aString.TrimStart('0');

			return mystring;
		}
		#endregion

		#region Web Form Designer generated code

		/// <summary>
		/// Wires the change events of the legend checkbox and the four radio lists. It is called
		/// from the Init handler so the events are attached before postback data is processed.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.chkLegendCheckBox.CheckedChanged += new EventHandler(this.chkLegendCheckBox_CheckedChanged);
			this.rdbConnectionType.SelectedIndexChanged += new EventHandler(this.rdbConnectionType_SelectedIndexChanged);
			this.rdbIPDNS.SelectedIndexChanged += new EventHandler(this.rdbIPDNS_SelectedIndexChanged);
			this.rdbFTP_IPDNS.SelectedIndexChanged += new EventHandler(this.rdbFTP_IPDNS_SelectedIndexChanged);
			this.rdbVT100.SelectedIndexChanged += new EventHandler(this.rdbVT100_SelectedIndexChanged);
		}

		#endregion
	}
}
