/*
 * User control that shows a dropdown list with a label for each of five serial port settings: port
 * number, baud rate, data bits, parity and stop bits. Each setting is exposed as a typed property.
 * The constructor hooks Page_Init and Page_Load. Page_Init fills the parity list and preselects
 * "N". Page_Load, on the first request only, sets the label texts from resources and the header
 * from the resource key kept in view state. Each getter reads the selected item's value, and each
 * setter selects the item whose value matches.
 */
using System;
using System.ComponentModel;

using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

// NOTE: To enable strongly typed access to this user control, add the directive
// <%@ Reference Control="comportsettings.ascx"%>
// to the aspx page or control that is using this user control to enable Intellisense.

namespace DalvoRia
{
public class COMPortSettings : System.Web.UI.UserControl
{
	/// <summary>
	/// Backing fields for the protected label and list properties below. Each label field is
	/// followed by the list it names.
	/// </summary>
	private System.Web.UI.HtmlControls.HtmlGenericControl _lblHeader;
	private System.Web.UI.HtmlControls.HtmlGenericControl _lblPortNumber;
	private System.Web.UI.WebControls.DropDownList _cboPortNumber;
	private System.Web.UI.HtmlControls.HtmlGenericControl _lblBaudRate;
	private System.Web.UI.WebControls.DropDownList _cboBaudRate;
	private System.Web.UI.HtmlControls.HtmlGenericControl _lblDataBits;
	private System.Web.UI.WebControls.DropDownList _cboDataBits;
	private System.Web.UI.HtmlControls.HtmlGenericControl _lblParityBit;
	private System.Web.UI.WebControls.DropDownList _cboParityBit;
	private System.Web.UI.HtmlControls.HtmlGenericControl _lblStopBits;
	private System.Web.UI.WebControls.DropDownList _cboStopBits;

#region " Control Declarations "

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblHeader
	{
		get
		{
			return _lblHeader;
		}

		// Synchronized makes this setter lock on the control instance while assigning, so
		// concurrent assignments on one instance run one at a time.
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblHeader = value;
		}
	}

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblPortNumber
	{
		get
		{
			return _lblPortNumber;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblPortNumber = value;
		}
	}

	protected virtual System.Web.UI.WebControls.DropDownList cboPortNumber
	{
		get
		{
			return _cboPortNumber;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_cboPortNumber = value;
		}
	}

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblBaudRate
	{
		get
		{
			return _lblBaudRate;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblBaudRate = value;
		}
	}

	protected virtual System.Web.UI.WebControls.DropDownList cboBaudRate
	{
		get
		{
			return _cboBaudRate;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_cboBaudRate = value;
		}
	}

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblDataBits
	{
		get
		{
			return _lblDataBits;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblDataBits = value;
		}
	}

	protected virtual System.Web.UI.WebControls.DropDownList cboDataBits
	{
		get
		{
			return _cboDataBits;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_cboDataBits = value;
		}
	}

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblParityBit
	{
		get
		{
			return _lblParityBit;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblParityBit = value;
		}
	}

	protected virtual System.Web.UI.WebControls.DropDownList cboParityBit
	{
		get
		{
			return _cboParityBit;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_cboParityBit = value;
		}
	}

	protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblStopBits
	{
		get
		{
			return _lblStopBits;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblStopBits = value;
		}
	}

	protected virtual System.Web.UI.WebControls.DropDownList cboStopBits
	{
		get
		{
			return _cboStopBits;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_cboStopBits = value;
		}
	}

#endregion

	protected DefaultProfile Profile
	{
		get
		{
			// Plain cast, so it throws InvalidCastException if the request's profile is not a
			// DefaultProfile.
			return ((DefaultProfile)(this.Context.Profile));
		}
	}
	
	protected ASP.global_asax ApplicationInstance
	{
		get
		{
			// Plain cast, so it throws InvalidCastException if the running application object is
			// not ASP.global_asax.
			return ((ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}
	
	public COMPortSettings()
	{
		// Init fires before Load, so the parity list is already filled when Load runs and when
		// posted values are applied.
		this.Load += new System.EventHandler(Page_Load);
		this.Init += new System.EventHandler(Page_Init);
	}

	[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
	{
	}

	private void Page_Init(System.Object sender, System.EventArgs e)
	{
	    //CODEGEN: This method call is required by the Web Form Designer
	    //Do not modify it using the code editor.
	    InitializeComponent();

	    {
	        // Runs on every request, before posted values are applied, so a posted parity choice
	        // can find its item on postback. Item values are "E", "O" and "N", and the texts come
	        // from resources.
	        cboParityBit.Items.AddRange(new[] {new ListItem(Resources.ZENVAFENWebstrings._1830, "E"), new ListItem(Resources.ZENVAFENWebstrings._1831, "O"), new ListItem(Resources.ZENVAFENWebstrings._1832, "N")});
	        // This is only the default. A posted value or the ParityBit setter replaces it.
	        cboParityBit.Items.FindByValue("N").Selected = true;
	    }
	}

	public int BaudRate
	{
		get
		{
			// Returns 0 when nothing is selected. Otherwise the item value is parsed with
			// Convert.ToInt32, so the items must carry numeric values.
			if ((cboBaudRate.SelectedItem != null))
				return Convert.ToInt32(cboBaudRate.SelectedValue);
			return 0;
		}
		set
		{
			// The int is matched by its string form, e.g. 9600 looks for an item whose value is
			// "9600". If no item matches, the current selection stays as it was.
			ListItem litm = (cboBaudRate.Items.FindByValue(Convert.ToString(value)));
			if ((litm != null))
			{
				// The old selection is cleared first because a DropDownList with more than one
				// selected item throws when it renders.
				if ((cboBaudRate.SelectedItem != null))
                    cboBaudRate.SelectedItem.Selected = false;
                
				litm.Selected = true;
			}
		}
	}

	public int StopBit
	{
		get
		{
			// Same pattern as BaudRate: 0 when nothing is selected, otherwise the parsed item
			// value.
			if ((cboStopBits.SelectedItem != null))
				return Convert.ToInt32(cboStopBits.SelectedValue);
			return 0;
		}
		set
		{
			// Same as BaudRate, e.g. 1 looks for an item valued "1". Values with no item are
			// ignored.
			ListItem litm = (cboStopBits.Items.FindByValue(Convert.ToString(value)));
			if ((litm != null))
			{
				if ((cboStopBits.SelectedItem != null))
                    cboStopBits.SelectedItem.Selected = false;
                
				litm.Selected = true;
			}
		}
	}

	public string ParityBit
	{
		get
		{
			if ((cboParityBit.SelectedItem != null))
				return cboParityBit.SelectedValue;
			// Returns the string "0" when nothing is selected, unlike the int properties, which
			// return 0.
			return Convert.ToString(0);
		}
		set
		{
			// The string is matched exactly and is case-sensitive, so only "E", "O" or "N" change
			// the selection.
			ListItem litm = (cboParityBit.Items.FindByValue(value));
			if ((litm != null))
			{
				if ((cboParityBit.SelectedItem != null))
                    cboParityBit.SelectedItem.Selected = false;
                
				litm.Selected = true;
			}
		}
	}

	public int ComPort
	{
		get
		{
			if ((cboPortNumber.SelectedItem != null))
				return Convert.ToInt32(cboPortNumber.SelectedValue);
			return 0;
		}
		set
		{
			// Port 3 looks for an item valued "3". Ports with no item are ignored.
			ListItem litm = (cboPortNumber.Items.FindByValue(Convert.ToString(value)));
			if ((litm != null))
			{
				if ((cboPortNumber.SelectedItem != null))
                    cboPortNumber.SelectedItem.Selected = false;
                
				litm.Selected = true;
			}
		}
	}

	public int DataBits
	{
		get
		{
			if ((cboDataBits.SelectedItem != null))
				return Convert.ToInt32(cboDataBits.SelectedValue);
			return 0;
		}
		set
		{
			// Matched by string form like the other int setters. An unmatched count leaves the
			// selection unchanged.
			ListItem litm = cboDataBits.Items.FindByValue(Convert.ToString(value));
			if ((litm != null))
			{
				if ((cboDataBits.SelectedItem != null))
                    cboDataBits.SelectedItem.Selected = false;
                
				litm.Selected = true;
			}
		}
	}

	//Provides showing of the header strings passed in.
	//When the string is empty, it assumes the strings
	//should be hidden.
	private const string HEADER_RES_ID = "HEADER_RES_ID";
	/// <summary>
	/// Stored in view state so the key survives postbacks. SetUpLanguage reads it only on the first
	/// request, so it must be set before Load runs on that request for the header to show.
	/// </summary>
	public string HeaderResourceID
	{
		get
		{
            {
                return (string)ViewState[HEADER_RES_ID];
            }
		}
		set
		{
			ViewState[HEADER_RES_ID] = value;
		}
	}

	/// <summary>
	/// Set-only. It toggles the five field labels together, and the header label is not affected.
	/// </summary>
	public bool ShowLabels
	{
		set
		{
			lblPortNumber.Visible = value;
			lblBaudRate.Visible = value;
			lblDataBits.Visible = value;
			lblParityBit.Visible = value;
			lblStopBits.Visible = value;
		}
	}

	//Attach any other controls you need to set up for the form here
	private void Page_Load(System.Object sender, System.EventArgs e)
	{
		// Texts are set only on the first request. On postbacks the labels keep the values saved
		// in their view state.
		if (! IsPostBack) {
			SetUpLanguage();
			
		}
	}

	private void SetUpLanguage()
	{
		//change the resource strings they are equal to the strings returned
		//by the resource manager
		{
			// A null key gives an empty header. Otherwise the key is resolved through
			// ResourceHelper and written as HTML without encoding.
			lblHeader.InnerHtml = Convert.ToString(this.ViewState[HEADER_RES_ID] != null ? ResourceHelper.GetGlobalResource(Convert.ToString(this.ViewState[HEADER_RES_ID])) : string.Empty);
		}
		// Field label texts come straight from the resource class and do not depend on
		// HeaderResourceID.
		lblPortNumber.InnerText = Resources.ZENVAFENWebstrings._568;
		lblBaudRate.InnerText = Resources.ZENVAFENWebstrings._572;
		lblDataBits.InnerText = Resources.ZENVAFENWebstrings._571;
		lblParityBit.InnerText = Resources.ZENVAFENWebstrings._569;
		lblStopBits.InnerText = Resources.ZENVAFENWebstrings._570;
	}
}
}
