/*
 * Edits one port connection setting as a semicolon-delimited string in one of three forms: serial
 * (COM), TCP, or FTP. The host page stores a string through CollectionString, which only goes into
 * view state. On the first request Page_Load fills the drop-downs and picks default values, then
 * SetString parses the stored string back into the controls. Reading CollectionString calls
 * BuildString, which rebuilds the string from whatever the controls hold at that moment.
 * rblPortType_SelectedIndexChanged and ShowDefault keep exactly one of the three panels visible.
 * Render appends a script that puts the parsed FTP password back into its input.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace DalvoRia
{
	public class EnterprisePortConfig : System.Web.UI.UserControl
	{
		private System.Web.UI.WebControls.RadioButtonList _rblPortType;
		
		/// <summary>
		/// The setter unhooks both handlers from the old list before it stores the new one, then
		/// hooks them onto the new one. Delegates built from the same instance and method compare
		/// equal, so the -= removes the earlier subscription and reassignment never leaves a list
		/// with doubled handlers.
		/// </summary>
		protected virtual System.Web.UI.WebControls.RadioButtonList rblPortType
		{
			get
			{
				return _rblPortType;
			}
				// Synchronized makes this setter take a lock on the control instance; every
				// generated setter below carries the same attribute.
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __handler1 = new EventHandler(rblPortType_SelectedIndexChanged);
				EventHandler __handler2 = new EventHandler(rblPortType_Init);
				if (_rblPortType != null)
				{
					_rblPortType.SelectedIndexChanged -= __handler1;
					_rblPortType.Init -= __handler2;
				}
				_rblPortType = value;
				if (_rblPortType != null)
				{
					_rblPortType.SelectedIndexChanged += __handler1;
					_rblPortType.Init += __handler2;
				}
			}
		}

		private System.Web.UI.WebControls.RadioButtonList _rblFTPSettings_DNS_IP;
		
		/// <summary>
		/// This list chooses between an address and a host name for FTP. It uses the same wiring as
		/// rblPortType, and its two items are created in rblFTPSettings_DNS_IP_Init.
		/// </summary>
		protected virtual System.Web.UI.WebControls.RadioButtonList rblFTPSettings_DNS_IP
		{
			get
			{
				return _rblFTPSettings_DNS_IP;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __handler1 = new EventHandler(rblFTPSettings_DNS_IP_SelectedIndexChanged);
				EventHandler __handler2 = new EventHandler(rblFTPSettings_DNS_IP_Init);
				if (_rblFTPSettings_DNS_IP != null)
				{
					_rblFTPSettings_DNS_IP.SelectedIndexChanged -= __handler1;
					_rblFTPSettings_DNS_IP.Init -= __handler2;
				}
				_rblFTPSettings_DNS_IP = value;
				if (_rblFTPSettings_DNS_IP != null)
				{
					_rblFTPSettings_DNS_IP.SelectedIndexChanged += __handler1;
					_rblFTPSettings_DNS_IP.Init += __handler2;
				}
			}
		}

		/// <summary>
		/// FTP host name box, shown only while rblFTPSettings_DNS_IP is on its second item (value
		/// "1").
		/// </summary>
		private System.Web.UI.WebControls.TextBox _txtFTPDNS;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPDNS
		{
			get
			{
				return _txtFTPDNS;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPDNS = value;
			}
		}

		/// <summary>
		/// First of four FTP address octet boxes. BuildString overwrites a non-numeric entry with
		/// "0" before joining the four with dots.
		/// </summary>
		private System.Web.UI.WebControls.TextBox _txtFTPIP_1;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPIP_1
		{
			get
			{
				return _txtFTPIP_1;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPIP_1 = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtFTPIP_2;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPIP_2
		{
			get
			{
				return _txtFTPIP_2;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPIP_2 = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtFTPIP_3;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPIP_3
		{
			get
			{
				return _txtFTPIP_3;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPIP_3 = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtFTPIP_4;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPIP_4
		{
			get
			{
				return _txtFTPIP_4;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPIP_4 = value;
			}
		}

		/// <summary>
		/// Wraps the four FTP octet boxes, so hiding it hides them all; it is always toggled
		/// opposite to txtFTPDNS.
		/// </summary>
		private System.Web.UI.HtmlControls.HtmlGenericControl _txtFTPIPContainer;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl txtFTPIPContainer
		{
			get
			{
				return _txtFTPIPContainer;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPIPContainer = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblFTPPort;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblFTPPort
		{
			get
			{
				return _lblFTPPort;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblFTPPort = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtFTPPort;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPPort
		{
			get
			{
				return _txtFTPPort;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPPort = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblFTPUserName;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblFTPUserName
		{
			get
			{
				return _lblFTPUserName;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblFTPUserName = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtFTPUserName;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPUserName
		{
			get
			{
				return _txtFTPUserName;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPUserName = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblPassword;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblPassword
		{
			get
			{
				return _lblPassword;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblPassword = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlInputPassword _txtFTPPWD;
		
		/// <summary>
		/// BuildString reads the password from Value. On the way out, its client value is set by
		/// the script that Render writes from FTPPwd, not from server state.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlInputPassword txtFTPPWD
		{
			get
			{
				return _txtFTPPWD;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPPWD = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblFTPRemoteDir;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblFTPRemoteDir
		{
			get
			{
				return _lblFTPRemoteDir;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblFTPRemoteDir = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtFTPRemoteDir;
		
		protected virtual System.Web.UI.WebControls.TextBox txtFTPRemoteDir
		{
			get
			{
				return _txtFTPRemoteDir;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtFTPRemoteDir = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblSampleDIr;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblSampleDIr
		{
			get
			{
				return _lblSampleDIr;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblSampleDIr = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _pnlFTPSettings;
		
		/// <summary>
		/// One of the three settings panels. ShowDefault and rblPortType_SelectedIndexChanged each
		/// set all three Visible flags for type values 0 to 2, so only one panel shows.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl pnlFTPSettings
		{
			get
			{
				return _pnlFTPSettings;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_pnlFTPSettings = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblComport;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblComport
		{
			get
			{
				return _lblComport;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblComport = value;
			}
		}

		private System.Web.UI.WebControls.DropDownList _cboCompport;
		
		/// <summary>
		/// Holds the port numbers "1" to "15" from _PORTS. Its selected value feeds
		/// SelectedCOMPort, ValidateComPort and the second field of a COM string.
		/// </summary>
		protected virtual System.Web.UI.WebControls.DropDownList cboCompport
		{
			get
			{
				return _cboCompport;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_cboCompport = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblBaudRate;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblBaudRate
		{
			get
			{
				return _lblBaudRate;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblBaudRate = value;
			}
		}

		private System.Web.UI.WebControls.DropDownList _cboBaudRate;
		
		protected virtual System.Web.UI.WebControls.DropDownList cboBaudRate
		{
			get
			{
				return _cboBaudRate;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_cboBaudRate = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblDatabits;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblDatabits
		{
			get
			{
				return _lblDatabits;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblDatabits = value;
			}
		}

		private System.Web.UI.WebControls.DropDownList _cboDatabits;
		
		protected virtual System.Web.UI.WebControls.DropDownList cboDatabits
		{
			get
			{
				return _cboDatabits;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_cboDatabits = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblParity;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblParity
		{
			get
			{
				return _lblParity;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblParity = value;
			}
		}

		private System.Web.UI.WebControls.DropDownList _cboParity;
		
		/// <summary>
		/// Item values are the letters E, O and N, which is what a COM string stores in its parity
		/// field.
		/// </summary>
		protected virtual System.Web.UI.WebControls.DropDownList cboParity
		{
			get
			{
				return _cboParity;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_cboParity = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblStopbits;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblStopbits
		{
			get
			{
				return _lblStopbits;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblStopbits = value;
			}
		}

		private System.Web.UI.WebControls.DropDownList _cboStopbits;
		
		protected virtual System.Web.UI.WebControls.DropDownList cboStopbits
		{
			get
			{
				return _cboStopbits;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_cboStopbits = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _pnlComPortSettings;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl pnlComPortSettings
		{
			get
			{
				return _pnlComPortSettings;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_pnlComPortSettings = value;
			}
		}

		private System.Web.UI.WebControls.RadioButtonList _rblDNSIP;
		
		/// <summary>
		/// Chooses between an IP address and a host name for TCP. Its items have values "0" and
		/// "1", which match TCPType.IP and TCPType.DNS.
		/// </summary>
		protected virtual System.Web.UI.WebControls.RadioButtonList rblDNSIP
		{
			get
			{
				return _rblDNSIP;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler __handler1 = new EventHandler(rblDNSIP_Init);
				EventHandler __handler2 = new EventHandler(rblDNSIP_SelectedIndexChanged);
				if (_rblDNSIP != null)
				{
					_rblDNSIP.Init -= __handler1;
					_rblDNSIP.SelectedIndexChanged -= __handler2;
				}
				_rblDNSIP = value;
				if (_rblDNSIP != null)
				{
					_rblDNSIP.Init += __handler1;
					_rblDNSIP.SelectedIndexChanged += __handler2;
				}
			}
		}

		private System.Web.UI.WebControls.TextBox _txtDNS;
		
		protected virtual System.Web.UI.WebControls.TextBox txtDNS
		{
			get
			{
				return _txtDNS;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtDNS = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtIP1;
		
		/// <summary>
		/// First TCP address octet; with txtIP2 to txtIP4 it forms the dotted address in a TCP
		/// string.
		/// </summary>
		protected virtual System.Web.UI.WebControls.TextBox txtIP1
		{
			get
			{
				return _txtIP1;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtIP1 = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtIP2;
		
		protected virtual System.Web.UI.WebControls.TextBox txtIP2
		{
			get
			{
				return _txtIP2;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtIP2 = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtIP3;
		
		protected virtual System.Web.UI.WebControls.TextBox txtIP3
		{
			get
			{
				return _txtIP3;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtIP3 = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtIP4;
		
		protected virtual System.Web.UI.WebControls.TextBox txtIP4
		{
			get
			{
				return _txtIP4;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtIP4 = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _txtIP;
		
		/// <summary>
		/// Despite the name, this is a container, not a text box: it wraps the four TCP octet boxes
		/// and is shown opposite to txtDNS.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl txtIP
		{
			get
			{
				return _txtIP;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtIP = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _lblPortNumber;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblPortNumber
		{
			get
			{
				return _lblPortNumber;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_lblPortNumber = value;
			}
		}

		private System.Web.UI.WebControls.TextBox _txtPortNumber;
		
		/// <summary>
		/// Its text goes after the ':' in a TCP string without being checked here. valNumericPort
		/// is enabled only while the TCP option is selected.
		/// </summary>
		protected virtual System.Web.UI.WebControls.TextBox txtPortNumber
		{
			get
			{
				return _txtPortNumber;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_txtPortNumber = value;
			}
		}

		private System.Web.UI.WebControls.CheckBox _chkUsesSSL;
		
		/// <summary>
		/// Hidden when WithSSL is NO, both by the WithSSL setter and again in Page_Load on the
		/// first request.
		/// </summary>
		protected virtual System.Web.UI.WebControls.CheckBox chkUsesSSL
		{
			get
			{
				return _chkUsesSSL;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_chkUsesSSL = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlGenericControl _pnlTCPPortSettings;
		
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl pnlTCPPortSettings
		{
			get
			{
				return _pnlTCPPortSettings;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_pnlTCPPortSettings = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlTable _tblPortSettings;
		
		protected virtual System.Web.UI.HtmlControls.HtmlTable tblPortSettings
		{
			get
			{
				return _tblPortSettings;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_tblPortSettings = value;
			}
		}

		private System.Web.UI.HtmlControls.HtmlInputHidden _comportFileSetting;
		
		/// <summary>
		/// A hidden input the Render script addresses as ClientID + "_comportFileSetting" and fills
		/// with a changed value.
		/// </summary>
		protected virtual System.Web.UI.HtmlControls.HtmlInputHidden comportFileSetting
		{
			get
			{
				return _comportFileSetting;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_comportFileSetting = value;
			}
		}

		private System.Web.UI.WebControls.RegularExpressionValidator _valNumericPort;
		
		/// <summary>
		/// Turned on for the TCP option and off for the COM option; switching to FTP leaves its
		/// previous state.
		/// </summary>
		protected virtual System.Web.UI.WebControls.RegularExpressionValidator valNumericPort
		{
			get
			{
				return _valNumericPort;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_valNumericPort = value;
			}
		}

		private System.Web.UI.WebControls.RequiredFieldValidator _valIpAddress;
		
		protected virtual System.Web.UI.WebControls.RequiredFieldValidator valIpAddress
		{
			get
			{
				return _valIpAddress;
			}
				[MethodImplAttribute(MethodImplOptions.Synchronized)]
			set
			{
				_valIpAddress = value;
			}
		}

		/// <summary>
		/// Defaults to YES in the constructor, so the SSL checkbox stays visible unless a host sets
		/// NO.
		/// </summary>
		private WithSSLEnum _WithSSL;
		private const int RESOURCE_COM_PORT = 568;
		private const int RESOURCE_BAUD_RATE = 572;
		private const int RESOURCE_PARITY_BIT = 569;
		private const int RESOURCE_STOPBIT = 570;
		private const int RESOURCE_DATABITS = 571;
		private const int RESOURCE_PORT_SETTINGS = 573;
		private const int RESOURCE_TCP_IP = 574;
		private const int RESOURCE_USES_SSL = 576;
		private const int RESOURCE_OK = 577;
		private const int RESOURCE_PORT_NUMBER = 578;
		private const int RESOURCE_FTP = 2013;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblPort;
		/// <summary>
		/// Set to "COM;", "TCP;" or "FTP;" by rblPortType_SelectedIndexChanged, which is the same
		/// prefix BuildString writes for that type.
		/// </summary>
		private string _CurrentPortSettings;
		private string _DockingControl;
		private int _CustomOffset;
		/// <summary>
		/// View-state key names are assigned in the constructor: "SettingsType" holds DefaultView
		/// and "CONNSTRING" holds the value given to CollectionString.
		/// </summary>
		private string VIEWSTATE_SETTINGSTYPE;
		private string VIEWSTATE_CONN_STRING;
		private string _defaultComPort;
		private int _DefaultTCPIPPort;
		/// <summary>
		/// Together with _ShowComPort, this is read only in rblPortType_Init, so both must be set
		/// before the type list's Init event to change which options it offers.
		/// </summary>
		private bool _FtpSupported;
		private bool _ShowComPort;
		/// <summary>
		/// The password parsed from a stored FTP string. It is written into the page only by
		/// Render's script and is never assigned to txtFTPPWD on the server.
		/// </summary>
		protected string FTPPwd;
		/// <summary>
		/// Fixed option lists built once per instance in the constructor. _PARITYBITS is instead
		/// rebuilt on every load because its item texts come from resource strings.
		/// </summary>
		private System.Web.UI.WebControls.ListItem[] _PORTS;
		private System.Web.UI.WebControls.ListItem[] _STOPBITS;
		private System.Web.UI.WebControls.ListItem[] _PARITYBITS;
		private System.Web.UI.WebControls.ListItem[] _DataBits;
		private System.Web.UI.WebControls.ListItem[] _BaudRate;
		
		/// <summary>
		/// Typed view of the request's profile object, cast directly with no checks.
		/// </summary>
		protected DefaultProfile Profile {
			get {
				return ((DefaultProfile)(this.Context.Profile));
			}
		}
		
		protected ASP.global_asax ApplicationInstance {
			get {
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
				[DebuggerStepThrough()]
		private void InitializeComponent()
		{
        }

		/// <summary>
		/// Hooks Page_Load and Page_Init, then sets the defaults: SSL shown, COM port "1", TCP port
		/// -1 meaning none, FTP off, COM option on. It also builds the fixed option lists for
		/// ports, stop bits, data bits and baud rates.
		/// </summary>
		public EnterprisePortConfig()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.Init += new System.EventHandler(this.Page_Init);
			this._WithSSL = WithSSLEnum.YES;
			
			this.VIEWSTATE_SETTINGSTYPE = "SettingsType";
			this.VIEWSTATE_CONN_STRING = "CONNSTRING";

			// Gives "1", which must match an item text in _PORTS, because Page_Load selects the
			// default port with FindByText.
			this._defaultComPort = Conversions.ToString(1);

			// -1 is the sentinel Page_Load checks: with it, the port number box is left as the
			// markup has it.
			_DefaultTCPIPPort = -1;
			_FtpSupported = false;
			_ShowComPort = true;

			_PORTS = new System.Web.UI.WebControls.ListItem[] { new System.Web.UI.WebControls.ListItem("1", "1"), new System.Web.UI.WebControls.ListItem("2", "2"), new System.Web.UI.WebControls.ListItem("3", "3"), new System.Web.UI.WebControls.ListItem("4", "4"), new System.Web.UI.WebControls.ListItem("5", "5"), new System.Web.UI.WebControls.ListItem("6", "6"), new System.Web.UI.WebControls.ListItem("7", "7"), new System.Web.UI.WebControls.ListItem("8", "8"), new System.Web.UI.WebControls.ListItem("9", "9"), new System.Web.UI.WebControls.ListItem("10", "10"), new System.Web.UI.WebControls.ListItem("11", "11"), new System.Web.UI.WebControls.ListItem("12", "12"), new System.Web.UI.WebControls.ListItem("13", "13"), new System.Web.UI.WebControls.ListItem("14", "14"), new System.Web.UI.WebControls.ListItem("15", "15") };
			_STOPBITS = new System.Web.UI.WebControls.ListItem[] { new System.Web.UI.WebControls.ListItem("1", "1"), new System.Web.UI.WebControls.ListItem("2", "2") };
			_DataBits = new System.Web.UI.WebControls.ListItem[] { new System.Web.UI.WebControls.ListItem("7", "7"), new System.Web.UI.WebControls.ListItem("8", "8") };
			_BaudRate = new System.Web.UI.WebControls.ListItem[] { new System.Web.UI.WebControls.ListItem("1200", "1200"), new System.Web.UI.WebControls.ListItem("2400", "2400"), new System.Web.UI.WebControls.ListItem("9600", "9600"), new System.Web.UI.WebControls.ListItem("19200", "19200") };
		}

		private void Page_Init(object sender, System.EventArgs e)
		{
            InitializeComponent();
        }

		#region "Properties"


		/// <summary>
		/// Only affects the options if set before rblPortType raises Init, because that handler is
		/// the only reader.
		/// </summary>
		public bool FTPSupported
		{
			get
			{
				return _FtpSupported;
			}
			set
			{
				_FtpSupported = value;
			}
        }

		/// <summary>
		/// Setting NO hides the checkbox at once, but setting YES later does not show it again.
		/// Page_Load also hides it on the first request when the value is NO.
		/// </summary>
		public WithSSLEnum WithSSL
		{
			get
			{
				return _WithSSL;
			}
			set
			{
				_WithSSL = value;
				if (value == WithSSLEnum.NO)
				{
					chkUsesSSL.Visible = false;
				}
			}
        }
		/// <summary>
		/// The two sides are asymmetric. Get builds a fresh string from the current controls
		/// through BuildString. Set only stores the text in view state, and the controls change
		/// only when SetString runs, which Page_Load does on the first request.
		/// </summary>
		public string CollectionString
		{
			get
			{
				return this.BuildString();
			}
			set
			{
				ViewState[VIEWSTATE_CONN_STRING] = value;
			}
        }

		public bool ShowCOMPort
		{
			get
			{
				return _ShowComPort;
			}
			set
			{
				_ShowComPort = value;
			}
        }

		/// <summary>
		/// Get converts the stored object with Conversions.ToInteger, which turns a missing entry
		/// into 0, so an unset view reads as COMPORT. Set calls ShowDefault only when the request
		/// is not a postback.
		/// </summary>
		public SettingsType DefaultView
		{
			get
			{
				return (SettingsType)Conversions.ToInteger(this.ViewState[VIEWSTATE_SETTINGSTYPE]);
			}
			set
			{
				this.ViewState[VIEWSTATE_SETTINGSTYPE] = value;
				if (!IsPostBack)
				{
					this.ShowDefault();
				}
			}
        }

		/// <summary>
		/// Must equal one of the port texts "1" to "15", because Page_Load looks it up with
		/// FindByText and sets Selected on the result.
		/// </summary>
		public string DefaultCOMPort
		{
			get
			{
				return this._defaultComPort;
			}
			set
			{
				_defaultComPort = value;
			}
        }

		/// <summary>
		/// Any value other than -1 is written into txtPortNumber on the first request.
		/// </summary>
		public int DefaultTCPIPPort
		{
			get
			{
				return this._DefaultTCPIPPort;
			}
			set
			{
				_DefaultTCPIPPort = value;
			}
        }
		/// <summary>
		/// Parses the selected drop-down value, for example "3" gives 3.
		/// </summary>
		public int SelectedCOMPort
		{
			get
			{
				return Conversions.ToInteger(cboCompport.SelectedItem.Value);
			}
        }
		/// <summary>
		/// With no option selected this reports TCPIP. Otherwise the item value "0", "1" or "2"
		/// maps onto the enum in its declared order.
		/// </summary>
		public SettingsType SettingType
		{
			get
			{
				if (rblPortType.SelectedItem == null)
				{
					return SettingsType.TCPIP;
				}
				else
				{
					return (SettingsType)Conversions.ToInteger(rblPortType.SelectedItem.Value);
				}
			}
        }
		#endregion

		/// <summary>
		/// Parity items are built on every load, with values E, O and N and resource texts. The
		/// drop-downs are filled only on the first request, and later requests keep the items the
		/// page restores.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			ListItem[] PARITYBITS = { 
				new ListItem(Resources.ZENVAFENWebstrings._1830, "E"),
				new ListItem(Resources.ZENVAFENWebstrings._1831, "O"),
				new ListItem(Resources.ZENVAFENWebstrings._1832, "N")
			};
			this._PARITYBITS = PARITYBITS;
			if (!IsPostBack)
			{
				this.cboBaudRate.Items.AddRange(this._BaudRate);
				this.cboCompport.Items.AddRange(this._PORTS);
				this.cboDatabits.Items.AddRange(this._DataBits);
				this.cboParity.Items.AddRange(PARITYBITS);
                this.cboStopbits.Items.AddRange(this._STOPBITS);
                // After AddRange, a DropDownList reports its first item as selected. Each one is
                // cleared before the default is marked, so no list ends up with two selected
                // items, which the control rejects when it renders.
                this.cboBaudRate.SelectedItem.Selected = false;
                this.cboCompport.SelectedItem.Selected = false;
                this.cboDatabits.SelectedItem.Selected = false;
                this.cboParity.SelectedItem.Selected = false;
                this.cboStopbits.SelectedItem.Selected = false;
                // Defaults are 9600 baud, the DefaultCOMPort value, 8 data bits, parity N and 1
                // stop bit. Each lookup assumes the item exists.
                this.cboBaudRate.Items.FindByText("9600").Selected = true;
                this.cboCompport.Items.FindByText(this._defaultComPort).Selected = true;
                this.cboDatabits.Items.FindByText("8").Selected = true;
                this.cboParity.Items.FindByValue("N").Selected = true;
                this.cboStopbits.Items.FindByText("1").Selected = true;
                this.SetUpFormLanguage();

				if (this.DefaultTCPIPPort != -1)
				{
					this.txtPortNumber.Text = Conversions.ToString(this._DefaultTCPIPPort);
				}
				if (this._WithSSL == WithSSLEnum.NO)
				{
					this.chkUsesSSL.Visible = false;
				}
				// Runs last, so a stored connection string overrides every default set above.
				this.SetString();
			}
		}

		/// <summary>
		/// Applies resource texts to every label, builds both validator messages with
		/// ResourceHelper.ReplaceInString from a template and one argument, and renames the type
		/// options by value.
		/// </summary>
		private void SetUpFormLanguage()
		{
			this.lblSampleDIr.InnerHtml = Resources.ZENVAFENWebstrings._2030;
			this.lblFTPRemoteDir.InnerHtml = Resources.ZENVAFENWebstrings._2014;
			this.lblPassword.InnerHtml = Resources.ZENVAFENWebstrings._2029;
			this.lblFTPUserName.InnerHtml = Resources.ZENVAFENWebstrings._2028;
			this.lblFTPPort.InnerHtml = Resources.ZENVAFENWebstrings._2027;
			this.lblPortNumber.InnerHtml = Resources.ZENVAFENWebstrings._578;
			this.chkUsesSSL.Text = Resources.ZENVAFENWebstrings._576;
			this.lblBaudRate.InnerHtml = Resources.ZENVAFENWebstrings._572;
			this.lblComport.InnerHtml = Resources.ZENVAFENWebstrings._568;
			this.lblDatabits.InnerHtml = Resources.ZENVAFENWebstrings._571;
			this.lblParity.InnerHtml = Resources.ZENVAFENWebstrings._569;
			this.lblStopbits.InnerHtml = Resources.ZENVAFENWebstrings._570;
			this.valNumericPort.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._260, new string[] { Resources.ZENVAFENWebstrings._297 });

			this.valIpAddress.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._296 });
			// Matches options by numeric value rather than position, so it works whichever subset
			// rblPortType_Init added.
			foreach (ListItem item in this.rblPortType.Items)
			{
				switch (Conversions.ToInteger(item.Value))
				{
					case 0:
						{
                            item.Text = Resources.ZENVAFENWebstrings._568;
							break;
						}

					case 1:
						{
                            item.Text = Resources.ZENVAFENWebstrings._574;
							break;
						}

					case 2:
						{
                            item.Text = Resources.ZENVAFENWebstrings._2013;
							break;
						}
				}
			}

		}
		/// <summary>
		/// Runs on the list's Init, before Page_Load. COM is offered only when _ShowComPort is
		/// true, TCP when either flag is true, and FTP only when _FtpSupported is true. With both
		/// flags false the list stays empty, SettingType reports TCPIP, and BuildString takes the
		/// TCP branch.
		/// </summary>
		private void rblPortType_Init(object sender, System.EventArgs e)
		{
			RadioButtonList RBL = this.rblPortType;
			if (this._ShowComPort)
			{
				RBL.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._568, Conversions.ToString((int)SettingsType.COMPORT)));
			}
			if (this._ShowComPort | this._FtpSupported)
			{
				RBL.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._574, Conversions.ToString((int)SettingsType.TCPIP)));
			}
			if (this._FtpSupported)
			{
				RBL.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._2013, Conversions.ToString((int)SettingsType.FTP)));
			}
			RBL = null;
		}

		/// <summary>
		/// This handles the user's choice, and SetString also calls it directly with null
		/// arguments. Each case sets the panels, the validators and the _CurrentPortSettings prefix
		/// together.
		/// </summary>
		private void rblPortType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.rblPortType.SelectedItem == null)
			{
				// With nothing selected, the first option is chosen, but ShowDefault picks the
				// panel from the stored DefaultView value, not from that option.
				if (this.rblPortType.Items.Count > 0)
				{
					this.rblPortType.Items[0].Selected = true;
					this.ShowDefault();
				}
			}
			else
			{
				switch (Conversions.ToInteger(this.rblPortType.SelectedItem.Value))
				{
					case 0:
						{
							this.pnlComPortSettings.Visible = true;
							this.pnlTCPPortSettings.Visible = false;
							this.pnlFTPSettings.Visible = false;

							this.lblBaudRate.InnerHtml = Resources.ZENVAFENWebstrings._572;
							this.lblComport.InnerHtml = Resources.ZENVAFENWebstrings._568;
							this.lblDatabits.InnerHtml = Resources.ZENVAFENWebstrings._571;
							this.lblParity.InnerHtml = Resources.ZENVAFENWebstrings._569;
							this.lblStopbits.InnerHtml = Resources.ZENVAFENWebstrings._570;
							this._CurrentPortSettings = "COM;";
							// Disabling both validators keeps the hidden TCP fields from blocking
							// a postback while the COM option is selected.
							this.valNumericPort.Enabled = false;
							this.valIpAddress.Enabled = false;
                            break;
						}
					case 1:
						{
							this.pnlComPortSettings.Visible = false;
							this.pnlTCPPortSettings.Visible = true;
							this.pnlFTPSettings.Visible = false;

							this.valNumericPort.Enabled = true;
							this.valIpAddress.Enabled = true;
							this._CurrentPortSettings = "TCP;";
							this.chkUsesSSL.Text = Resources.ZENVAFENWebstrings._576;
							this.lblPortNumber.InnerHtml = Resources.ZENVAFENWebstrings._578;
                            break;
						}

					case 2:
						{
							this.pnlComPortSettings.Visible = false;
							this.pnlTCPPortSettings.Visible = false;
							this.pnlFTPSettings.Visible = true;

							this._CurrentPortSettings = "FTP;";
                            break;
						}
				}
			}
		}
		/// <summary>
		/// Adds "TCP" with value "0" (TCPType.IP) and "DNS" with value "1", then selects the first.
		/// This gives BuildString and SetString a selected item to read on a fresh list.
		/// </summary>
		private void rblDNSIP_Init(object sender, System.EventArgs e)
		{
			RadioButtonList RBL = this.rblDNSIP;
			RBL.Items.Add(new ListItem("TCP", "0"));
			RBL.Items.Add(new ListItem("DNS", "1"));
			RBL = null;
			this.rblDNSIP.Items[0].Selected = true;
		}
		/// <summary>
		/// Resets the serial lists to 9600, 1, 8, the parity item whose text is "None", and 1, then
		/// empties the TCP port and host boxes. The two groups sit in separate try blocks, so a
		/// failure in the first still lets the second run, and exceptions are discarded.
		/// </summary>
		private void Clear()
		{
			try
			{
				this.cboBaudRate.SelectedItem.Selected = false;
				this.cboCompport.SelectedItem.Selected = false;
				this.cboDatabits.SelectedItem.Selected = false;
				this.cboParity.SelectedItem.Selected = false;
                this.cboStopbits.SelectedItem.Selected = false;
                this.cboBaudRate.Items.FindByText("9600").Selected = true;
                this.cboCompport.Items.FindByText("1").Selected = true;
                this.cboDatabits.Items.FindByText("8").Selected = true;
                this.cboParity.Items.FindByText("None").Selected = true;
                this.cboStopbits.Items.FindByText("1").Selected = true;
			}
			catch (Exception exc)
			{
			}
			try
			{
				this.txtPortNumber.Text = "";
				this.txtDNS.Text = "";
				this.rblDNSIP.Items[0].Selected = true;
			}
			catch (Exception exc)
			{
			}
		}

		/// <summary>
		/// Reads the type from view state, where a missing entry counts as 0 and shows the COM
		/// panel. Values other than 0 to 2 leave visibility unchanged.
		/// </summary>
		private void ShowDefault()
		{
			switch (Conversions.ToInteger(this.ViewState[VIEWSTATE_SETTINGSTYPE]))
			{
				case 0:
					{
						this.pnlComPortSettings.Visible = true;
						this.pnlTCPPortSettings.Visible = false;
						this.pnlFTPSettings.Visible = false;
                        break;
					}
				case 1:
					{
						this.pnlComPortSettings.Visible = false;
						this.pnlTCPPortSettings.Visible = true;
						this.pnlFTPSettings.Visible = false;
                        break;
					}
				case 2:
					{
						this.pnlComPortSettings.Visible = false;
						this.pnlTCPPortSettings.Visible = false;
						this.pnlFTPSettings.Visible = true;
                        break;
					}
			}
		}

		/// <summary>
		/// Builds the string from the current selection. The TCP form is "TCP;a.b.c.d:port;" or
		/// "TCP;host:port;". The FTP form adds ";user;password;dir;" after the address and port. An
		/// unmatched type or address mode returns an empty string. SetString splits on ';', so a
		/// field containing ';' would shift every later field when read back.
		/// </summary>
		private string BuildString()
		{
			string sReturn;
			string strReturn = string.Empty;
			SettingsType portType;
			if (this.rblPortType.SelectedItem == null)
			{
				portType = SettingsType.TCPIP;
			}
			else
			{
				// Mirrors SettingType: no selection means TCPIP, and the item value maps to the
				// enum in declared order.
				portType = this.rblPortType.SelectedItem.Value == null ? (SettingsType)0 : (SettingsType)Conversions.ToInteger(this.rblPortType.SelectedItem.Value);
			}
			switch (portType)
			{
				case SettingsType.COMPORT:
					{
						//COM;2;19200;2;E;2;
						strReturn = "COM;" + cboCompport.SelectedItem.Text + ";" + cboBaudRate.SelectedItem.Text + ";" + cboDatabits.SelectedItem.Text + ";" + cboParity.SelectedItem.Value + ";" + cboStopbits.SelectedItem.Text + ";";
                        break;
					}
				case SettingsType.TCPIP:
					{
						switch (Convert.ToInt32(this.rblDNSIP.SelectedItem.Value))
						{
							case (int)TCPType.IP:
								{
									if (!Versioned.IsNumeric(this.txtIP1.Text))
									{
										this.txtIP1.Text = Conversions.ToString(0);
									}
									if (!Versioned.IsNumeric(this.txtIP2.Text))
									{
										this.txtIP2.Text = Conversions.ToString(0);
									}
									if (!Versioned.IsNumeric(this.txtIP3.Text))
									{
										this.txtIP3.Text = Conversions.ToString(0);
									}
									if (!Versioned.IsNumeric(this.txtIP4.Text))
									{
										this.txtIP4.Text = Conversions.ToString(0);
									}
									strReturn = "TCP;" + Conversion.Val(this.txtIP1.Text) + "." + Conversion.Val(this.txtIP2.Text) + "." + Conversion.Val(this.txtIP3.Text) + "." + Conversion.Val(this.txtIP4.Text) + ":" + this.txtPortNumber.Text + ";";
                                    break;
								}

							case (int)TCPType.DNS:
								{
									strReturn = "TCP;" + this.txtDNS.Text + ":" + this.txtPortNumber.Text + ";";
                                    break;
								}
						}
                        break;
					}
				case SettingsType.FTP:
					{
						// Same address-or-host choice as the TCP branch, read from the FTP list.
						// Its value "0" or "1" is compared against TCPType.
						switch (Convert.ToInt32(this.rblFTPSettings_DNS_IP.SelectedItem.Value))
						{
							case (int)TCPType.IP:
								{
									if (!Versioned.IsNumeric(this.txtFTPIP_1.Text))
									{
										this.txtFTPIP_1.Text = Conversions.ToString(0);
									}
									if (!Versioned.IsNumeric(this.txtFTPIP_2.Text))
									{
										this.txtFTPIP_2.Text = Conversions.ToString(0);
									}
									if (!Versioned.IsNumeric(this.txtFTPIP_3.Text))
									{
										this.txtFTPIP_3.Text = Conversions.ToString(0);
									}
									if (!Versioned.IsNumeric(this.txtFTPIP_4.Text))
									{
										this.txtFTPIP_4.Text = Conversions.ToString(0);
                                    }
									strReturn = "FTP;" + Conversion.Val(this.txtFTPIP_1.Text) + "." + Conversion.Val(this.txtFTPIP_2.Text) + "." + Conversion.Val(this.txtFTPIP_3.Text) + "." + Conversion.Val(this.txtFTPIP_4.Text) + ":" + this.txtFTPPort.Text + ";" + this.txtFTPUserName.Text + ";" + this.txtFTPPWD.Value + ";" + this.txtFTPRemoteDir.Text + ";";
                                    break;
								}

							case (int)TCPType.DNS:
								{
									// For example, host "srv", port "21", user "u", password "p"
									// and directory "/in" give "FTP;srv:21;u;p;/in;".
									strReturn = "FTP;" + this.txtFTPDNS.Text + ":" + this.txtFTPPort.Text + ";" + this.txtFTPUserName.Text + ";" + this.txtFTPPWD.Value + ";" + this.txtFTPRemoteDir.Text + ";";
                                    break;
								}
						}
                        break;
					}
			}
			sReturn = strReturn;
			return sReturn;

		}

		/// <summary>
		/// Parses the view-state string back into the controls and then always runs the
		/// type-selection handler, so panels and validators match. An empty or missing string skips
		/// the parsing, and the handler then selects the first option if none is set.
		/// </summary>
		public void SetString()
		{
			string str = Conversions.ToString(this.ViewState[VIEWSTATE_CONN_STRING]);
			if (str != null && str.Length > 0)
			{
                string[] Parts;

                Parts = str.Split(';');

				string portSetting = Parts[0];

				// clear current item
				if (this.rblPortType.SelectedItem != null)
				{
					this.rblPortType.SelectedItem.Selected = false;
				}

				// A COM string needs at least six fields. For example, "COM;2;19200;8;e;1;" splits
				// into seven parts, the last one empty, and selects port 2, 19200 baud, 8 data
				// bits, parity E and 1 stop bit. Its values are applied only if the COM option
				// exists in the list.
				if (portSetting.Equals("COM"))
				{
					ListItem PortItem = this.rblPortType.Items.FindByValue(Conversions.ToString((int)SettingsType.COMPORT));
					if (PortItem != null)
					{
						PortItem.Selected = true;
						this.cboBaudRate.SelectedItem.Selected = false;
						this.cboCompport.SelectedItem.Selected = false;
						this.cboDatabits.SelectedItem.Selected = false;
						this.cboParity.SelectedItem.Selected = false;
						this.cboStopbits.SelectedItem.Selected = false;

						this.cboCompport.Items.FindByText(Parts[1]).Selected = true;
						this.cboBaudRate.Items.FindByText(Parts[2]).Selected = true;
						this.cboDatabits.Items.FindByText(Parts[3]).Selected = true;
						// Upper-casing lets a lower-case parity letter match the item values E, O
						// and N.
						this.cboParity.Items.FindByValue(Parts[4].ToUpper()).Selected = true;
                        this.cboStopbits.Items.FindByText(Parts[5]).Selected = true;
                    }
				}
				else if (portSetting.Equals("TCP"))
				{
					ListItem PortItem = this.rblPortType.Items.FindByValue(Conversions.ToString((int)SettingsType.TCPIP));
					// Clears the current address-or-host choice first, so only the item selected
					// below stays selected.
					this.rblDNSIP.SelectedItem.Selected = false;
					if (PortItem != null)
					{
						if (this.rblPortType.SelectedItem != null)
						{
							this.rblPortType.SelectedItem.Selected = false;
						}
                        PortItem.Selected = true;
                    }

					string[] parts = Parts[1].Split(':');
                    string[] ip;
                    
					if (parts[0].Split('.').Length == 4)
					{
						ip = parts[0].Split('.');
						this.txtIP1.Text = ip[0];
						this.txtIP2.Text = ip[1];
						this.txtIP3.Text = ip[2];
						this.txtIP4.Text = ip[3];
						this.rblDNSIP.Items[0].Selected = true;
						this.txtIP.Visible = true;
						this.txtDNS.Visible = false;
					}
					else
					{
						this.txtDNS.Text = parts[0];
						this.rblDNSIP.Items[1].Selected = true;
						this.txtIP.Visible = false;
						this.txtDNS.Visible = true;
					}
					this.txtPortNumber.Text = parts[1];

				}
				else if (portSetting.Equals("FTP"))
				{
					ListItem PortItem = this.rblPortType.Items.FindByValue(Conversions.ToString((int)SettingsType.FTP));
					if (PortItem != null)
					{
						if (this.rblPortType.SelectedItem != null)
						{
							this.rblPortType.SelectedItem.Selected = false;
                        }
						PortItem.Selected = true;
                    }

					// The address and port are parsed the same way as for TCP, into the FTP boxes.
					// The user, password and directory then come from fields 2, 3 and 4.
					string[] parts = Parts[1].Split(':');
                    string[] ip;

					this.rblFTPSettings_DNS_IP.SelectedItem.Selected = false;
					if (parts[0].Split('.').Length == 4)
					{
						ip = parts[0].Split('.');
						this.txtFTPIP_1.Text = ip[0];
						this.txtFTPIP_2.Text = ip[1];
						this.txtFTPIP_3.Text = ip[2];
						this.txtFTPIP_4.Text = ip[3];
						this.rblFTPSettings_DNS_IP.Items[0].Selected = true;
						this.txtFTPIPContainer.Visible = true;
						this.txtFTPDNS.Visible = false;
					}
					else
					{
						this.rblFTPSettings_DNS_IP.Items[1].Selected = true;
						this.txtFTPIPContainer.Visible = false;
						this.txtFTPDNS.Visible = true;
						this.txtFTPDNS.Text = parts[0];
					}
					this.txtFTPPort.Text = parts[1];
					this.txtFTPUserName.Text = Parts[2];
					// The password goes to FTPPwd, which Render writes into the page, not to the
					// password input.
					this.FTPPwd = Parts[3];
                    this.txtFTPRemoteDir.Text = Parts[4];
				}
			}

            // Called even when no string was stored, so the visible panel always follows the
            // current selection after parsing.
            this.rblPortType_SelectedIndexChanged(null, null);
		}
		#region "Enum"

		public enum WithSSLEnum
		{
			YES,
			NO
        }

		/// <summary>
		/// Declared in the order COMPORT=0, TCPIP=1, FTP=2. These integers are the rblPortType item
		/// values and the number stored under the settings-type view-state key.
		/// </summary>
		public enum SettingsType
		{
			COMPORT,
			TCPIP,
			FTP
        }

		/// <summary>
		/// IP=0 and DNS=1 match the item values of both address-or-host lists.
		/// </summary>
		private enum TCPType
		{
			IP,
			DNS
		}
		#endregion

		/// <summary>
		/// After the normal output, writes a script containing a function named with the ClientID
		/// suffix. On a change to the "value" property, it copies the new value into the label and
		/// hidden input named after the control. The script uses window.event and document.all. It
		/// then sets the password input's value from FTPPwd, after JavaScriptStringEncode escapes
		/// quotes and backslashes and turns null into an empty string.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
			writer.WriteLine("<script  language=javascript>");
			writer.WriteLine("    function fnPropChange" + this.ClientID + "(obj)");
			writer.WriteLine("    {");
			writer.WriteLine("        if(window.event.propertyName == 'value')");
			writer.WriteLine("        {");
			writer.WriteLine("                        document.all." + this.ClientID + "_lblPreviouslySelecetedFile.innerHTML=obj.value;");
			writer.WriteLine("                        document.all." + this.ClientID + "_comportFileSetting.value = obj.value;");
			writer.WriteLine("        }");
			writer.WriteLine("    }");
			writer.WriteLine();
			writer.WriteLine();
			writer.WriteLine("if(document.all." + this.txtFTPPWD.ClientID + ")");
			writer.WriteLine(" document.all." + txtFTPPWD.ClientID + ".value='" + HttpUtility.JavaScriptStringEncode(FTPPwd) + "'");
			writer.WriteLine("</script>");
		}

		/// <summary>
		/// Shows the octet container for value "0" or the host box for value "1". The string
		/// comparison is binary, and any other value changes nothing.
		/// </summary>
		private void rblDNSIP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string type = this.rblDNSIP.SelectedItem.Value;

			if (Operators.CompareString(type, Conversions.ToString((int)TCPType.IP), false) == 0)
			{
				this.txtIP.Visible = true;
				this.txtDNS.Visible = false;
			}
			else if (Operators.CompareString(type, Conversions.ToString((int)TCPType.DNS), false) == 0)
			{
				this.txtIP.Visible = false;
				this.txtDNS.Visible = true;
			}
		}

		/// <summary>
		/// Returns true unless the selected type is COM. Otherwise it passes the selected port
		/// number, the three keys and the connection string from SiteConfig to
		/// DataUtilities.ValidateComportNotInUseForComputer, and returns that call's answer.
		/// </summary>
		public bool ValidateComPort(System.Guid ComputerNamePkey, System.Guid DeviceKey, System.Guid SignGroup)
		{
			if (Conversions.ToDouble(this.rblPortType.SelectedValue) != (int)SettingsType.COMPORT)
			{
				return true;
			}
			bool success = jaltaRen.DataUtilities.ValidateComportNotInUseForComputer(Conversions.ToInteger(this.cboCompport.SelectedItem.Value), ComputerNamePkey, DeviceKey, SiteConfig.getConnectionString(), SignGroup);
			return success;
        }

		/// <summary>
		/// Adds "IP" with value "0" and "DNS" with value "1", then selects the first, so the FTP
		/// branches of BuildString and SetString find a selected item.
		/// </summary>
		private void rblFTPSettings_DNS_IP_Init(object sender, System.EventArgs e)
		{
			RadioButtonList RBL = this.rblFTPSettings_DNS_IP;
			RBL.Items.Add(new ListItem("IP", "0"));
			RBL.Items.Add(new ListItem("DNS", "1"));
			RBL = null;
			this.rblFTPSettings_DNS_IP.Items[0].Selected = true;
		}

		/// <summary>
		/// Same toggle as for TCP, but for the FTP octet container and FTP host box.
		/// </summary>
		private void rblFTPSettings_DNS_IP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string type = this.rblFTPSettings_DNS_IP.SelectedItem.Value;

			if (Operators.CompareString(type, Conversions.ToString((int)TCPType.IP), false) == 0)
			{
				this.txtFTPIPContainer.Visible = true;
				this.txtFTPDNS.Visible = false;
			}
			else if (Operators.CompareString(type, Conversions.ToString((int)TCPType.DNS), false) == 0)
			{
				this.txtFTPIPContainer.Visible = false;
				this.txtFTPDNS.Visible = true;
			}
		}
	}
}
