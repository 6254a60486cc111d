/*
 * Code-behind for an ASP.NET user control that creates, edits and deletes one wallboard sign
 * variable. On the first request, Page_Load reads ID and SiteID from the query string and picks
 * Add mode for an empty ID or Edit mode otherwise. It then fills the lookup lists and, in Edit
 * mode, loads the stored record into the controls. Changing the device type reloads the variable
 * and device lists, and choosing a variable preselects its default width from VarWidths.
 * VariableID, SiteID, ScreenMode and VarWidths survive postbacks through the custom
 * SaveViewState/LoadViewState pair. Save adds or updates a business object filled from the
 * controls, and delete first checks whether any plan uses the variable.
 */
namespace DalvoRia 
{
	
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.VisualBasic.CompilerServices;
	using jaltaRen.Enterprise.Data;
	using jaltaRen.Lookup;
	using jaltaRen.Framework.ContactCenterManagement;
	using jaltaRen.WallBoard.Business;
	
	/// <summary>
	/// Page-level form for a single sign variable. It holds its own mode and identity fields, so
	/// the same instance handles both the add and the edit flow across postbacks.
	/// </summary>
	public class WallSignVariable : SecurityFreeBaseManageWallBoards, System.Web.SessionState.IRequiresSessionState
	{
		private WallSignTree _pfWallSignTree;
		private HtmlAnchor _aBaseSite;
		private HtmlAnchor _aAdvanced;
		private HtmlGenericControl _tabAdvanced;
		private HtmlGenericControl _name;
		private System.Web.UI.WebControls.TextBox _nameTextBox;
		private HtmlGenericControl _siteLabel;
		private System.Web.UI.WebControls.DropDownList _siteDropDown;
		private HtmlGenericControl _selectParams;
		private HtmlGenericControl _step1;
		private System.Web.UI.WebControls.RadioButtonList _deviceTypeRadioList;
		private HtmlGenericControl _step2;
		private System.Web.UI.WebControls.DropDownList _selectADeviceDropDown;
		private HtmlGenericControl _step3;
		private System.Web.UI.WebControls.DropDownList _selectAVariableDropDown;
		private HtmlGenericControl _step4;
		private HtmlGenericControl _selectDisplayOptions;
		private System.Web.UI.WebControls.RadioButtonList _displayOptionsRadioList;
		private HtmlGenericControl _VariableWidth;
		private System.Web.UI.WebControls.DropDownList _VariableWidthDropDown;
		private HtmlGenericControl _Colorcaption;
		private System.Web.UI.WebControls.CheckBox _colorActivatedCheckBox;
		private HtmlGenericControl _ifColor1LessThan;
		private System.Web.UI.WebControls.TextBox _ifColor1LessThanTextBox;
		private HtmlGenericControl _useThisColor1;
		private System.Web.UI.WebControls.DropDownList _Color1DropDown;
		private HtmlGenericControl _ifColor2LessThan;
		private System.Web.UI.WebControls.TextBox _ifColor2LessThanTextBox;
		private HtmlGenericControl _useThisColor2;
		private System.Web.UI.WebControls.DropDownList _Color2DropDown;
		private HtmlGenericControl _elseUseThisColor;
		private System.Web.UI.WebControls.DropDownList _elseColorDropDownList;
		private System.Web.UI.WebControls.Button _AddButton;
		private System.Web.UI.WebControls.Button _DeleteButton;
		private HtmlAnchor _lnkInstructions;
		private System.Web.UI.WebControls.CompareValidator _ComValDevice;
		private RequiredFieldValidator _reqDevice;
		private RequiredFieldValidator _reqName;
		private ValidationSummary _valSummary;
		private PFServerSideValidator _ucServerValidator;
		private HtmlForm _Form1;
		private HtmlGenericControl _MainBody;

		/// <summary>
		/// Each control property below wraps a private field with a synchronized setter. The
		/// setters that name a handler move that handler from the old control to the new one, so
		/// assigning a control never leaves it subscribed twice.
		/// </summary>
		protected virtual WallSignTree pfWallSignTree
		{
			get
			{
				return this._pfWallSignTree;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._pfWallSignTree = value;
			}
		}

		protected virtual HtmlAnchor aBaseSite
		{
			get
			{
				return this._aBaseSite;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._aBaseSite = value;
			}
		}

		protected virtual HtmlAnchor aAdvanced
		{
			get
			{
				return this._aAdvanced;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._aAdvanced = value;
			}
		}

		protected virtual HtmlGenericControl tabAdvanced
		{
			get
			{
				return this._tabAdvanced;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._tabAdvanced = value;
			}
		}

		protected virtual HtmlGenericControl name
		{
			get
			{
				return this._name;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._name = value;
			}
		}

		protected virtual System.Web.UI.WebControls.TextBox nameTextBox
		{
			get
			{
				return this._nameTextBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._nameTextBox = value;
			}
		}

		protected virtual HtmlGenericControl siteLabel
		{
			get
			{
				return this._siteLabel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._siteLabel = value;
			}
		}

		protected virtual System.Web.UI.WebControls.DropDownList siteDropDown
		{
			get
			{
				return this._siteDropDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._siteDropDown = value;
			}
		}

		protected virtual HtmlGenericControl selectParams
		{
			get
			{
				return this._selectParams;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._selectParams = value;
			}
		}

		protected virtual HtmlGenericControl step1
		{
			get
			{
				return this._step1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._step1 = value;
			}
		}

		protected virtual System.Web.UI.WebControls.RadioButtonList deviceTypeRadioList
		{
			get
			{
				return this._deviceTypeRadioList;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// A new delegate to the same method on the same instance compares equal to the one
				// already attached, so the -= here removes the earlier subscription before the new
				// control is wired.
				EventHandler handler = new EventHandler(this.deviceTypeRadioList_SelectedIndexChanged);
				if (this._deviceTypeRadioList != null)
				{
					this._deviceTypeRadioList.SelectedIndexChanged -= handler;
				}
				this._deviceTypeRadioList = value;
				if (this._deviceTypeRadioList != null)
				{
					this._deviceTypeRadioList.SelectedIndexChanged += handler;
				}
			}
		}

		protected virtual HtmlGenericControl step2
		{
			get
			{
				return this._step2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._step2 = value;
			}
		}

		protected virtual System.Web.UI.WebControls.DropDownList selectADeviceDropDown
		{
			get
			{
				return this._selectADeviceDropDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._selectADeviceDropDown = value;
			}
		}

		protected virtual HtmlGenericControl step3
		{
			get
			{
				return this._step3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._step3 = value;
			}
		}

		protected virtual System.Web.UI.WebControls.DropDownList selectAVariableDropDown
		{
			get
			{
				return this._selectAVariableDropDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// LoadLookupData and LoadDevices assign this same dropdown back after binding. The
				// remove-then-add pair keeps exactly one SelectedIndexChanged subscription when
				// the instance does not change.
				EventHandler handler = new EventHandler(this.selectAVariableDropDown_SelectedIndexChanged);
				if (this._selectAVariableDropDown != null)
				{
					this._selectAVariableDropDown.SelectedIndexChanged -= handler;
				}
				this._selectAVariableDropDown = value;
				if (this._selectAVariableDropDown != null)
				{
					this._selectAVariableDropDown.SelectedIndexChanged += handler;
				}
			}
		}

		protected virtual HtmlGenericControl step4
		{
			get
			{
				return this._step4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._step4 = value;
			}
		}

		protected virtual HtmlGenericControl selectDisplayOptions
		{
			get
			{
				return this._selectDisplayOptions;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._selectDisplayOptions = value;
			}
		}

		protected virtual System.Web.UI.WebControls.RadioButtonList displayOptionsRadioList
		{
			get
			{
				return this._displayOptionsRadioList;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// The handler is attached to the list's Load event, not its Init event, so it runs
				// after this control's own Page_Load.
				EventHandler handler = new EventHandler(this.displayOptionsRadioList_Init);
				if (this._displayOptionsRadioList != null)
				{
					this._displayOptionsRadioList.Load -= handler;
				}
				this._displayOptionsRadioList = value;
				if (this._displayOptionsRadioList != null)
				{
					this._displayOptionsRadioList.Load += handler;
				}
			}
		}

		protected virtual HtmlGenericControl VariableWidth
		{
			get
			{
				return this._VariableWidth;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._VariableWidth = value;
			}
		}

		protected virtual System.Web.UI.WebControls.DropDownList VariableWidthDropDown
		{
			get
			{
				return this._VariableWidthDropDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._VariableWidthDropDown = value;
			}
		}

		protected virtual HtmlGenericControl Colorcaption
		{
			get
			{
				return this._Colorcaption;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Colorcaption = value;
			}
		}

		protected virtual System.Web.UI.WebControls.CheckBox colorActivatedCheckBox
		{
			get
			{
				return this._colorActivatedCheckBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._colorActivatedCheckBox = value;
			}
		}

		protected virtual HtmlGenericControl ifColor1LessThan
		{
			get
			{
				return this._ifColor1LessThan;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ifColor1LessThan = value;
			}
		}

		protected virtual System.Web.UI.WebControls.TextBox ifColor1LessThanTextBox
		{
			get
			{
				return this._ifColor1LessThanTextBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ifColor1LessThanTextBox = value;
			}
		}

		protected virtual HtmlGenericControl useThisColor1
		{
			get
			{
				return this._useThisColor1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._useThisColor1 = value;
			}
		}

		protected virtual System.Web.UI.WebControls.DropDownList Color1DropDown
		{
			get
			{
				return this._Color1DropDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Color1DropDown = value;
			}
		}

		protected virtual HtmlGenericControl ifColor2LessThan
		{
			get
			{
				return this._ifColor2LessThan;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ifColor2LessThan = value;
			}
		}

		protected virtual System.Web.UI.WebControls.TextBox ifColor2LessThanTextBox
		{
			get
			{
				return this._ifColor2LessThanTextBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ifColor2LessThanTextBox = value;
			}
		}

		protected virtual HtmlGenericControl useThisColor2
		{
			get
			{
				return this._useThisColor2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._useThisColor2 = value;
			}
		}

		protected virtual System.Web.UI.WebControls.DropDownList Color2DropDown
		{
			get
			{
				return this._Color2DropDown;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Color2DropDown = value;
			}
		}

		protected virtual HtmlGenericControl elseUseThisColor
		{
			get
			{
				return this._elseUseThisColor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._elseUseThisColor = value;
			}
		}

		protected virtual System.Web.UI.WebControls.DropDownList elseColorDropDownList
		{
			get
			{
				return this._elseColorDropDownList;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._elseColorDropDownList = value;
			}
		}

		protected virtual System.Web.UI.WebControls.Button AddButton
		{
			get
			{
				return this._AddButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Clicking Add only redirects, through AddButtonClick, and never saves.
				EventHandler handler = new EventHandler(this.AddButton_Click);
				if (this._AddButton != null)
				{
					this._AddButton.Click -= handler;
				}
				this._AddButton = value;
				if (this._AddButton != null)
				{
					this._AddButton.Click += handler;
				}
			}
		}

		protected virtual System.Web.UI.WebControls.Button DeleteButton
		{
			get
			{
				return this._DeleteButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Delete is wired here. A client-side confirm set in SetUpFormLanguage runs before
				// the postback reaches DeleteButton_Click.
				EventHandler handler = new EventHandler(this.DeleteButton_Click);
				if (this._DeleteButton != null)
				{
					this._DeleteButton.Click -= handler;
				}
				this._DeleteButton = value;
				if (this._DeleteButton != null)
				{
					this._DeleteButton.Click += handler;
				}
			}
		}

		protected virtual HtmlAnchor lnkInstructions
		{
			get
			{
				return this._lnkInstructions;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lnkInstructions = value;
			}
		}

		protected virtual System.Web.UI.WebControls.CompareValidator ComValDevice
		{
			get
			{
				return this._ComValDevice;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ComValDevice = value;
			}
		}

		protected virtual RequiredFieldValidator reqDevice
		{
			get
			{
				return this._reqDevice;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._reqDevice = value;
			}
		}

		protected virtual RequiredFieldValidator reqName
		{
			get
			{
				return this._reqName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._reqName = value;
			}
		}

		protected virtual ValidationSummary valSummary
		{
			get
			{
				return this._valSummary;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._valSummary = value;
			}
		}

		protected virtual PFServerSideValidator ucServerValidator
		{
			get
			{
				return this._ucServerValidator;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ucServerValidator = value;
			}
		}

		protected virtual HtmlForm Form1
		{
			get
			{
				return this._Form1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Form1 = value;
			}
		}

		protected virtual HtmlGenericControl MainBody
		{
			get
			{
				return this._MainBody;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._MainBody = value;
			}
		}

		/// <summary>
		/// Casts the request context's profile to the default profile type, so it works only when
		/// that is the configured profile class.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// Casts the running HttpApplication to the site's global application class.
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		//Private Declarations 
		private ListItem[] VariableWidths;
		/// <summary>
		/// Add or Edit. It decides whether Save inserts a new record or updates the one at
		/// VariableID, and it persists through view state.
		/// </summary>
		private WallSignVariable.StateManagement ScreenMode;
		/// <summary>
		/// Key of the variable being edited. It is empty until an Add save returns a new key.
		/// </summary>
		private System.Guid VariableID;
		/// <summary>
		/// Site the variable belongs to. It comes from the query string on the first request and is
		/// replaced from the site list only when saving in Add mode.
		/// </summary>
		private System.Guid SiteID;
		/// <summary>
		/// Maps each variable-type PKey to its default Width. It is filled once on the first
		/// request and carried in view state, so postbacks can look widths up without a query.
		/// </summary>
		private SortedList VarWidths;

		/// <summary>
		/// The integer values are what SaveViewState stores and LoadViewState converts back.
		/// </summary>
		private enum StateManagement
		{
			Edit = 0,
			Add = 1,
		}

		/// <summary>
		/// The values are written into the device-type radio items and are matched against the
		/// stored VariableSourceType, so they must stay in step with the stored data. Only Queue
		/// and QueueGroup are offered in the radio list.
		/// </summary>
		private enum DeviceType
		{
			Queue = 11,
			QueueGroup = 12,
			AgentGroup = 3,
		}

		/// <summary>
		/// Wires the page events and prepares nine width choices, "1" through "9". Each ListItem
		/// built from a single string uses it as both text and value, so widths can be found by
		/// text and parsed from the value.
		/// </summary>
		public WallSignVariable()
		{ 
			Init += new EventHandler(Page_Init);
			Load += new EventHandler(Page_Load);
			VariableWidths = new ListItem[] {new ListItem(Conversions.ToString(1)), new ListItem(Conversions.ToString(2)), new ListItem(Conversions.ToString(3)), new ListItem(Conversions.ToString(4)), new ListItem(Conversions.ToString(5)), new ListItem(Conversions.ToString(6)), new ListItem(Conversions.ToString(7)), new ListItem(Conversions.ToString(8)), new ListItem(Conversions.ToString(9))};
			VarWidths = new SortedList();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// This call is required by the ASP.NET Web Form Designer.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
				  
		}
		#endregion

		/// <summary>
		/// Runs the empty designer initializer on Init.
		/// </summary>
		private void Page_Init(object sender, System.EventArgs e)
		{
			// CODEGEN: This method call is required by the ASP.NET Web Form Designer
			// Do not modify it using the code editor.
			InitializeComponent();
		}

		/// <summary>
		/// Runs on every request. Lookup loading, record loading and mode selection happen only on
		/// the first request, while text setup, alert handling and saving can also run on
		/// postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.SetIsDirty(true);
			Page.Title = Resources.ZENVAFENWebstrings._738;
			// Restores the tree's scroll position from the LeftScroll and TopScroll query values
			// on every request.
			this.pfWallSignTree.SetScrollPosition(Request.QueryString["LeftScroll"], Request.QueryString["TopScroll"]);
            if (! IsPostBack) 
            {																										   
                // Both keys are parsed once. On later postbacks they come back from view state
                // instead.
                this.VariableID = Utility.GetGuidFromString(Request.QueryString["ID"]);
                this.SiteID = Utility.GetGuidFromString(Request.QueryString["SiteID"]);

                // Must run before LoadLookupData, because it adds the width items that
                // LoadLookupData searches when it preselects a default width.
                this.SetUpFormLanguage();
                this.LoadLookupData();											   
                // A non-empty ID means an existing record: GetData selects its values among the
                // items LoadLookupData just bound, so the two calls must stay in this order.
                if (! this.VariableID.Equals(System.Guid.Empty)) 
                {																										   
                    this.ScreenMode = WallSignVariable.StateManagement.Edit;
                    this.GetData(this.VariableID);
                    this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.ACDVariable, this.VariableID, this.SiteID, System.Guid.Empty);
                    this.aBaseSite.InnerText = Resources.ZENVAFENWebstrings._1339;
                    // The site is locked in Edit mode, and FillPropertiesForSave ignores the site
                    // list outside Add mode.
                    this.siteDropDown.Enabled = false;
                }
                else 
                {  
                    this.ScreenMode = WallSignVariable.StateManagement.Add;
                    // A record not yet saved has nothing to delete. Save enables the button once a
                    // key exists.
                    this.DeleteButton.Enabled = false;
                    this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.ACDVariable, System.Guid.Empty, this.SiteID, System.Guid.Empty);
                    this.aBaseSite.InnerText = Resources.ZENVAFENWebstrings._1338;
                    
                    ListItem sitek = siteDropDown.Items.FindByValue(SiteID.ToString());
                    if (sitek != null)
                    {
                        // The current selection is cleared first, since a DropDownList with two
                        // items marked Selected fails when it renders. This pattern repeats before
                        // every reselection in this class.
                        this.siteDropDown.SelectedItem.Selected = false;
                        sitek.Selected = true;
                    }
                }
            }
            if (this.ShouldSetCulture())
                this.SetUpFormLanguage();
            // Control attributes are kept in view state, so an alert added on an earlier request
            // would fire again unless removed on each load.
            this.MainBody.Attributes.Remove("onload");
			if(this.ShouldSave())
			{
				// An empty name blocks the save and shows a browser alert through the body's
				// onload attribute instead.
				if (this.nameTextBox.Text == string.Empty)
				{
					this.MainBody.Attributes.Add("onload", ClientCodeHelper.JAVAScriptAlert(Resources.ZENVAFENWebstrings.NameCannotBeEmpty));
				}
				else
				{
					this.Save();
					// Redirects after a successful save, which ends the current response.
					Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignInstructions.aspx");
				}
			}
		}

		/// <summary>
		/// Applies the localized texts to every label, validator and button. It may run again on a
		/// postback when ShouldSetCulture is true.
		/// </summary>
		private void SetUpFormLanguage()
		{
			// Tab control text: 
			this.lnkInstructions.InnerText = Resources.ZENVAFENWebstrings._1598;
			this.name.InnerHtml = Resources.ZENVAFENWebstrings._119;
			this.siteLabel.InnerHtml = Resources.ZENVAFENWebstrings._298;
			this.valSummary.HeaderText = Resources.ZENVAFENWebstrings._241;
			// The three validator messages share one template. Each fills it with the name of the
			// field it checks.
			this.reqName.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._119 });
			this.ComValDevice.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._1462 });
			this.reqDevice.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._1462 });

			this.selectParams.InnerHtml = Resources.ZENVAFENWebstrings._1306;
			this.step1.InnerHtml = Resources.ZENVAFENWebstrings._1307;
			this.step2.InnerHtml = Resources.ZENVAFENWebstrings._1308;
			this.step3.InnerHtml = Resources.ZENVAFENWebstrings._1309;
			this.step4.InnerHtml = Resources.ZENVAFENWebstrings._1601;
			this.selectDisplayOptions.InnerHtml = Resources.ZENVAFENWebstrings._1310;
			this.Colorcaption.InnerHtml = Resources.ZENVAFENWebstrings._1311;
			this.ifColor1LessThan.InnerHtml = Resources.ZENVAFENWebstrings._1312;
			this.useThisColor1.InnerHtml = Resources.ZENVAFENWebstrings._1313;
			this.ifColor2LessThan.InnerHtml = Resources.ZENVAFENWebstrings._1312;
			this.useThisColor2.InnerHtml = Resources.ZENVAFENWebstrings._1313;
			this.colorActivatedCheckBox.Text = Resources.ZENVAFENWebstrings._1314;
			this.aAdvanced.InnerText = Resources.ZENVAFENWebstrings._660;
			this.elseUseThisColor.InnerHtml = Resources.ZENVAFENWebstrings._744;
			this.VariableWidth.InnerHtml = Resources.ZENVAFENWebstrings._1320;
			// Items persist in view state, so adding them only when the list is empty stops a
			// second call from duplicating the nine widths.
			if (this.VariableWidthDropDown.Items.Count == 0)
			{
				this.VariableWidthDropDown.Items.AddRange(VariableWidths);
			}
			this.DeleteButton.Text = Resources.ZENVAFENWebstrings._116;
			// Adds a browser confirm to Delete, so the postback is sent only if the user agrees.
			this.DeleteButton.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._490, new string[] { Resources.ZENVAFENWebstrings._738 })));
            this.AddButton.Text = Resources.ZENVAFENWebstrings._449;
		}

		/// <summary>
		/// Fills the color, variable, site and device-type lists and sets their defaults. It runs
		/// only on the first request, because it appends radio items and adds to VarWidths without
		/// clearing them first.
		/// </summary>
		private void LoadLookupData()
		{
			//Color information
			DataTable dt = jaltaRen.Lookup.Utility.getAllWallSignColors(SiteConfig.getConnectionString());
            jaltaRen.Lookup.Translation.TranslatorBase colorTranslator = new jaltaRen.Lookup.Translation.WallSignColor(Utility.getSessionLangCodeAsEnum());
            // One translated color table is bound to all three color lists, so they always offer
            // the same choices.
            dt = colorTranslator.replaceDataTableColumnValue("Pkey", "Name", dt);
			// BindData takes its list by ref as the base ListControl, so a local of that type is
			// passed and the result is cast back into the property.
			ListControl listControl = this.Color1DropDown;
			Utility.BindData(ref listControl, ref dt, false, "");
			this.Color1DropDown = (DropDownList)listControl;
			listControl = this.Color2DropDown;
			Utility.BindData(ref listControl, ref dt, false, "");
			this.Color2DropDown = (DropDownList)listControl;
			listControl = this.elseColorDropDownList;
			Utility.BindData(ref listControl, ref dt, false, "");
			this.elseColorDropDownList = (DropDownList)listControl;
            //Variable information    
			dt = jaltaRen.Lookup.Utility.getAllWallSignACDVariableTypes(SiteConfig.getConnectionString());
            jaltaRen.Lookup.Translation.TranslatorBase variableTranslator = new jaltaRen.Lookup.Translation.WallSignACDVariableTypes(Utility.getSessionLangCodeAsEnum());
            variableTranslator.replaceDataTableColumnValue("Pkey", "Name", dt);
			Int32 i;
			Int32 loopTo = dt.Rows.Count - 1;
			// Records each variable type's width by PKey. SortedList.Add throws on a duplicate
			// key, so PKey values must be unique in this table.
			for (i = 0; i <= loopTo; i++)
			{
				this.VarWidths.Add(RuntimeHelpers.GetObjectValue(dt.Rows[i]["PKey"]), RuntimeHelpers.GetObjectValue(dt.Rows[i]["Width"]));
			}
			listControl = this.selectAVariableDropDown;
			Utility.BindData(ref listControl, ref dt, false, "");
			this.selectAVariableDropDown = (DropDownList)listControl;
			// The default width comes from the first variable-type row, so the table must have at
			// least one row. For example, a first row with Width 4 selects the width item "4".
			ListItem newItem = this.VariableWidthDropDown.Items.FindByText(Conversions.ToString(dt.Rows[0]["Width"]));
			if (newItem != null)
			{
				this.VariableWidthDropDown.SelectedItem.Selected = false;
				newItem.Selected = true;
			}
			//Site information
			Site siteBusinessLogic = new Site(SiteConfig.getConnectionString(), RoleId);
			dt = siteBusinessLogic.getAll();
			listControl = this.siteDropDown;
			Utility.BindData(ref listControl, ref dt, false, "");
			this.siteDropDown = (DropDownList)listControl;
			newItem = siteDropDown.Items.FindByValue(SiteID.ToString());
			if (newItem != null)
			{
				this.siteDropDown.SelectedItem.Selected = false;
				newItem.Selected = true;
			}
			dt = null;
			// Only the two device types are offered, with the first one selected. LoadDevices is
			// then called for Queue so the device list matches that default.
			RadioButtonList rbList = this.deviceTypeRadioList;
			rbList.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._98, Convert.ToString((int)DeviceType.Queue)));
			rbList.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._97, Convert.ToString((int)DeviceType.QueueGroup)));
			rbList.Items[0].Selected = true;
			rbList = null;
			this.LoadDevices(DeviceType.Queue);
		}

		/// <summary>
		/// Reloads the variable and device lists for the newly chosen device type. The radio value
		/// is the integer of a DeviceType member.
		/// </summary>
		private void deviceTypeRadioList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.LoadDevices((DeviceType)Conversions.ToInteger(this.deviceTypeRadioList.SelectedItem.Value));
		}

		/// <summary>
		/// Rebinds the variable list from a freshly loaded, translated table sorted by Name, then
		/// binds the devices of the given type. The argument must be one of the three enum members,
		/// since otherwise no lookup object is created for getAll to run on.
		/// </summary>
		private void LoadDevices(DeviceType DeviceTypeEnum)
		{
			jaltaRen.Configuration.Data.BaseDeviceData lookup = null;
			DataView dtView;
			DataTable dt = jaltaRen.Lookup.Utility.getAllWallSignACDVariableTypes(SiteConfig.getConnectionString());
            jaltaRen.Lookup.Translation.WallSignACDVariableTypes variableTranslator = new jaltaRen.Lookup.Translation.WallSignACDVariableTypes(Utility.getSessionLangCodeAsEnum());
            variableTranslator.replaceDataTableColumnValue("Pkey", "Name", dt);
            dtView = dt.DefaultView;
            dtView.Sort = "Name asc";
            // ToTable copies the rows in the view's sort order, so the bound list appears sorted
            // by Name.
            dt = dtView.ToTable();
            ListControl listControl;
            switch (DeviceTypeEnum)
            {
	            case DeviceType.Queue:
	                lookup = new jaltaRen.Configuration.Data.Queue(SiteConfig.getConnectionString(), RoleId);
	                listControl = selectAVariableDropDown;
	                Utility.BindData(ref listControl, ref dt, false, "");
	                selectAVariableDropDown = (DropDownList)listControl;
	                break;
	            case DeviceType.AgentGroup:
	                lookup = new jaltaRen.Configuration.Data.AgentGroup(SiteConfig.getConnectionString(), RoleId);
	                // For agent groups only variable types with PKey 8 through 12 are listed. The
	                // filtered default view is bound directly instead of going through BindData.
	                dt.DefaultView.RowFilter = "PKey > 7 AND PKey < 13";
	                selectAVariableDropDown.DataSource = dt.DefaultView;
	                selectAVariableDropDown.DataBind();
	                break;
	            case DeviceType.QueueGroup:
	                lookup = new jaltaRen.Configuration.Data.QueueGroup(SiteConfig.getConnectionString());
	                listControl = selectAVariableDropDown;
	                Utility.BindData(ref listControl, ref dt, false, "");
	                selectAVariableDropDown = (DropDownList)listControl;
	                break;
            }
            listControl = selectADeviceDropDown;
            // Device rows come from the data object for the chosen type, which is disposed right
            // after binding.
            DataTable devices = lookup.getAll();
            Utility.BindData(ref listControl, ref devices, false, "");
            selectADeviceDropDown = (DropDownList)listControl;
            lookup.Dispose();
            lookup = null;

            //When no devices are in the dropdown, add a single default entry.
            if (this.selectADeviceDropDown.Items.Count == 0)
            {
	            // The placeholder's value is the empty Guid string, so FillPropertiesForSave can
	            // still parse it into a DeviceKey.
	            this.selectADeviceDropDown.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._1600, Guid.Empty.ToString()));
            }
		}

		/// <summary>
		/// Adds the three justification choices on the first request only. The values are 1, 3 and
		/// 2 in display order, and the middle one is preselected.
		/// </summary>
		private void displayOptionsRadioList_Init(object sender, System.EventArgs e)
		{
			// Checking Count makes this safe to call twice: GetData calls it directly, and the
			// list's own Load event calls it again later.
			if (! IsPostBack && this.displayOptionsRadioList.Items.Count == 0) 
            {
				RadioButtonList rbList = this.displayOptionsRadioList;
				rbList.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._1317, Conversions.ToString(1)));
				ListItem newItem = new ListItem(Resources.ZENVAFENWebstrings._1318, Conversions.ToString(3));
				newItem.Selected = true;
				rbList.Items.Add(newItem);
				rbList.Items.Add(new ListItem(Resources.ZENVAFENWebstrings._1319, Conversions.ToString(2)));
				rbList = null;
			}
		}

		/// <summary>
		/// Loads the stored variable and copies its values into the controls. A stored value with
		/// no matching list item leaves that list at its default.
		/// </summary>
		private void GetData(System.Guid ID)
		{
			jaltaRen.WallBoard.Business.WallSignVariable wbVar = new jaltaRen.WallBoard.Business.WallSignVariable(SiteConfig.getConnectionString(), ID);
			// The device type is restored first, because LoadDevices rebinds both the variable and
			// device lists. The variable and device selections below must come after that
			// rebinding.
			ListItem newItem = deviceTypeRadioList.Items.FindByValue(Conversions.ToString(wbVar.VariableSourceType));
			if (newItem != null)
            {
                deviceTypeRadioList.SelectedItem.Selected = false;
                newItem.Selected = true;
                LoadDevices((DeviceType)Conversions.ToInteger(newItem.Value));
            }
			ListItem newItem2 = selectAVariableDropDown.Items.FindByValue(Conversions.ToString(wbVar.ACDVariableType));
			if (newItem2 != null)
			{
				this.selectAVariableDropDown.SelectedItem.Selected = false;
				newItem2.Selected = true;
			}
			ListItem newItem0 = selectADeviceDropDown.Items.FindByValue(wbVar.DeviceKey.ToString());
			if (newItem0 != null)
            {
                selectADeviceDropDown.SelectedItem.Selected = false;
                newItem0.Selected = true;
            }

			ListItem newItem3 = Color1DropDown.Items.FindByValue(Conversions.ToString(wbVar.Color1));
			if (newItem3 != null)
			{
				this.Color1DropDown.SelectedItem.Selected = false;
				newItem3.Selected = true;
			}
			ListItem newItem4 = Color2DropDown.Items.FindByValue(Conversions.ToString(wbVar.Color2));
			if (newItem4 != null)
			{
				this.Color2DropDown.SelectedItem.Selected = false;
				newItem4.Selected = true;
			}
			ListItem newItem5 = elseColorDropDownList.Items.FindByValue(Conversions.ToString(wbVar.ElseColor));
			if (newItem5 != null)
			{
				this.elseColorDropDownList.SelectedItem.Selected = false;
				newItem5.Selected = true;
			}
			this.colorActivatedCheckBox.Checked = wbVar.IsActive;

			// This control's Load fires before its child list's Load, so the justification items
			// would not exist yet. Calling the handler here creates them before the stored value
			// is selected.
			this.displayOptionsRadioList_Init(this.displayOptionsRadioList, System.EventArgs.Empty);
			ListItem newItem1 = displayOptionsRadioList.Items.FindByValue(Conversions.ToString(wbVar.Justification));
			if (newItem1 != null)
			{
				this.displayOptionsRadioList.SelectedItem.Selected = false;
				newItem1.Selected = true;
			}
			// Widths are matched by text. A stored width of 6 selects the item "6", and a value
			// outside 1 to 9 leaves the current choice.
			ListItem newItem6 = VariableWidthDropDown.Items.FindByText(Conversions.ToString(wbVar.Width));
			if (newItem6 != null)
			{
				this.VariableWidthDropDown.SelectedItem.Selected = false;
				newItem6.Selected = true;
			}
			this.ifColor1LessThanTextBox.Text = Conversions.ToString(wbVar.Color1Threshold);
			this.ifColor2LessThanTextBox.Text = Conversions.ToString(wbVar.Color2Threshold);
			this.nameTextBox.Text = wbVar.Name;
			wbVar = null;
		}

		/// <summary>
		/// Inserts or updates the record depending on ScreenMode, then switches to Edit, enables
		/// Delete, reselects the tree node and raises a wallboard event for the variable key.
		/// </summary>
		protected override void Save()
		{
			jaltaRen.WallBoard.Business.WallSignVariable wbVar;

			switch (ScreenMode)
			{
			case WallSignVariable.StateManagement.Add:
                wbVar = new jaltaRen.WallBoard.Business.WallSignVariable(SiteConfig.getConnectionString());
                this.FillPropertiesForSave(ref wbVar);
                // The key returned by AddNew becomes VariableID. Later saves in this view state
                // then update this record instead of adding another.
                this.VariableID = wbVar.AddNew();
				aBaseSite.InnerText = Resources.ZENVAFENWebstrings._1339;
				siteDropDown.Enabled = false;
                break;
            case WallSignVariable.StateManagement.Edit:
				wbVar = new jaltaRen.WallBoard.Business.WallSignVariable(SiteConfig.getConnectionString(), VariableID);
				FillPropertiesForSave(ref wbVar);
                wbVar.Update();
				break;
            }
			// Set after both branches, so a second save on the same view state always goes through
			// Update.
			ScreenMode = WallSignVariable.StateManagement.Edit;
			DeleteButton.Enabled = true;
			pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.ACDVariable, VariableID, SiteID, System.Guid.Empty);
			Utility.FireWallBoardEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes.ACDVariable, VariableID, string.Empty);
		}

		/// <summary>
		/// Copies control values into the given business object. Selections are copied only when
		/// present, except the device type and justification lists, which must each have a selected
		/// item.
		/// </summary>
		private void FillPropertiesForSave(ref jaltaRen.WallBoard.Business.WallSignVariable wbVar)
		{
			jaltaRen.WallBoard.Business.WallSignVariable variable = wbVar;
			if (this.selectAVariableDropDown.SelectedItem != null)
			{
				variable.ACDVariableType = Conversions.ToInteger(this.selectAVariableDropDown.SelectedItem.Value);
			}
			variable.VariableSourceType = Conversions.ToInteger(this.deviceTypeRadioList.SelectedItem.Value);
			if (this.selectADeviceDropDown.SelectedItem != null)
			{
                // The Guid constructor throws a FormatException on a value that is not a Guid
                // string. The empty-list placeholder parses to Guid.Empty.
                variable.DeviceKey = new System.Guid(this.selectADeviceDropDown.SelectedItem.Value.ToString());
			}
			if (this.Color1DropDown.SelectedItem != null)
			{
				variable.Color1 = Conversions.ToInteger(this.Color1DropDown.SelectedItem.Value);
			}
			if (this.Color2DropDown.SelectedItem != null)
			{
				variable.Color2 = Conversions.ToInteger(this.Color2DropDown.SelectedItem.Value);
			}
			if (this.elseColorDropDownList.SelectedItem != null)
			{
				variable.ElseColor = Conversions.ToInteger(this.elseColorDropDownList.SelectedItem.Value);
			}
			variable.IsActive = this.colorActivatedCheckBox.Checked;
			variable.Justification = Conversions.ToInteger(this.displayOptionsRadioList.SelectedItem.Value);
			if (this.VariableWidthDropDown.SelectedItem != null)
			{
				variable.Width = Conversions.ToInteger(this.VariableWidthDropDown.SelectedItem.Value);
			}
			// Both thresholds are converted from free text, so an empty or non-numeric box throws
			// instead of saving.
			variable.Color1Threshold = Conversions.ToInteger(this.ifColor1LessThanTextBox.Text);
			variable.Color2Threshold = Conversions.ToInteger(this.ifColor2LessThanTextBox.Text);
			variable.Name = nameTextBox.Text;
			// In Add mode the site comes from the site list. In Edit mode it comes from the query
			// string or view state, so an existing variable keeps its site.
			if (this.ScreenMode == WallSignVariable.StateManagement.Add && this.siteDropDown.SelectedItem != null)
			{
				this.SiteID = new System.Guid(this.siteDropDown.SelectedItem.Value);
			}
			variable.SiteID = this.SiteID;
			variable = null;
		}

		/// <summary>
		/// Preselects the default width for the chosen variable type from VarWidths. An unknown
		/// key, or a width with no matching item, leaves the width unchanged.
		/// </summary>
		private void selectAVariableDropDown_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListItem newItem = this.VariableWidthDropDown.Items.FindByText(Conversions.ToString(this.VarWidths[Conversions.ToInteger(this.selectAVariableDropDown.SelectedItem.Value)]));
			if (newItem != null)
			{
				this.VariableWidthDropDown.SelectedItem.Selected = false;
				newItem.Selected = true;
			}
		}

		/// <summary>
		/// Stores only this control's own fields. The slot order must match the indices
		/// LoadViewState reads: key, site, mode and widths map.
		/// </summary>
		protected override object SaveViewState()
		{
			// Create an object array holding the page's own state values.
			object[] allStates = new object[5];
			allStates[0] = this.VariableID;
			allStates[1] = this.SiteID;
			// The enum is stored boxed. LoadViewState converts it back through an integer.
			allStates[2] = this.ScreenMode;
			allStates[3] = this.VarWidths;

			// Return the saved view state.
			return allStates;
		}

		/// <summary>
		/// Restores the four fields in the same slot order that SaveViewState writes. A missing
		/// Guid slot becomes Guid.Empty.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				// The savedState parameter is an object array containing the
				// values of the saved view state. You must cast it to an array.
				object[] allStates = (object[])savedState;
				this.VariableID = allStates[0] == null ? System.Guid.Empty : (System.Guid)allStates[0];
				this.SiteID = allStates[1] == null ? System.Guid.Empty : (System.Guid)allStates[1];
				this.ScreenMode = (WallSignVariable.StateManagement)Conversions.ToInteger(allStates[2]);
				this.VarWidths = (SortedList)allStates[3];
			}
		}

		/// <summary>
		/// Deletes the current variable unless a plan still uses it. On success it raises the
		/// wallboard event and reloads the form for the same site. Otherwise the validator's
		/// message is shown and the record is kept.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			jaltaRen.WallBoard.Data.WallSignVariable wbVar = new jaltaRen.WallBoard.Data.WallSignVariable(SiteConfig.getConnectionString());

			//First check and see if this variable is being used by a plan
			if (jaltaRen.DataUtilities.IsVariableUsedByPlan(VariableID, SiteConfig.getConnectionString()))
			{
				// Marking the server-side validator invalid is what stops the delete below.
				this.ucServerValidator.IsValid = false;
				this.ucServerValidator.HeaderText = Resources.ZENVAFENWebstrings._241;
				this.ucServerValidator.ErrorMessage = Resources.ZENVAFENWebstrings._1467;
			}
            if (this.ucServerValidator.IsValid)
            {
                wbVar.Delete(this.VariableID);
                wbVar = null;
                Utility.FireWallBoardEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes.ACDVariable, this.VariableID, string.Empty);
                Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignVariable.aspx?ID=0&SiteID=" + this.SiteID.ToString());
            }
            else
            {
                // The summary is disabled, and the validator's message is registered as a client
                // script under one key. The IsClientScriptBlockRegistered check adds it at most
                // once per page.
                this.valSummary.Enabled = false;
                PFServerSideValidator validator = this.ucServerValidator;
                validator.IsValid = false;
                if (!this.ClientScript.IsClientScriptBlockRegistered("CustomValidation"))
                {
                    this.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CustomValidation", validator.ErrorMessage, true);
                }
            }
		}
		
		/// <summary>
		/// Reloads the page for the current site with ID=0, so the form starts a new entry.
		/// </summary>
		private void AddButtonClick()
		{
			Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignVariable.aspx?ID=0&SiteID=" + this.SiteID.ToString());
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			AddButtonClick();
		}
	}
}
