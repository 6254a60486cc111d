/*
 * Runs an ASP.NET page that creates, edits, deletes and test-sends wall sign messages for a site.
 * On first load Page_Load reads the message ID and site ID from the query string, stores both in
 * ViewState as strings, and picks Add or Edit mode. Later postbacks read those entries back,
 * because page fields are rebuilt on every request. The lookup lists and the site list are bound
 * before any site is selected. Saving starts from Page_Load when the base page asks for it, and
 * Save, delete and the test button each notify the wall boards through Utility.FireWallBoardEvent.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoRia;
using jaltaRen.Framework.ContactCenterManagement;
using System.Web.SessionState;
namespace DalvoRia
{
	/// <summary>
	/// The page class implements IRequiresSessionState, so it gets read and write session state
	/// during its request.
	/// </summary>
	public class WallSignMessage : SecurityFreeBaseManageWallBoards, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlAnchor aBaseSite;
		protected WallSignTree pfWallSignTree;
		protected HtmlGenericControl tabBaseSite;
        protected HtmlGenericControl lblMessageName;
        protected TextBox txtMessageName;
        protected HtmlGenericControl lblSite;
        protected DropDownList cboSite;
        protected Button btnTestMessage;
        protected TextBox txtMsgContents;
        protected HtmlGenericControl lblExampleMessage;
        protected ListBox lstPosition;
        protected ListBox lstColor;
        protected ListBox lstEffects;
        protected ListBox lstSpecial;
        protected ListBox lstMisc;
        protected ListBox lstVars;
        protected HtmlAnchor aVariables;
        protected HtmlAnchor aPosition;
        protected HtmlGenericControl tabPosition;
        protected HtmlAnchor aColor;
        protected HtmlAnchor aEffect;
        protected HtmlAnchor aSpecial;
        protected HtmlAnchor aMisc;

        /// <summary>
        /// Add is chosen when the page opens with an empty message ID, and Edit otherwise. Save
        /// switches Add to Edit after the first insert so that a later save updates the record
        /// instead of inserting it again.
        /// </summary>
        private enum StateManagement { Add, Edit };
		/// <summary>
		/// These keys name the ViewState entries. ID and SiteID are also the query-string parameter
		/// names that Page_Load reads.
		/// </summary>
		private const string VIEWSTATE_MODE = "Mode";
		private const string VIEWSTATE_ID = "ID";
		private const string VIEWSTATE_SITEID = "SiteID";

		/// <summary>
		/// This field is set only during the first, non-postback load, so handlers on later
		/// postbacks read the site ID from ViewState instead.
		/// </summary>
		private Guid SiteID;
        protected Button AddButton;
        protected Button DeleteButton;
        protected HtmlForm Form1;
        protected HtmlAnchor lnkInstructions;
        protected RequiredFieldValidator reqName;
        protected RegularExpressionValidator valMessage;
        protected ValidationSummary valSummary;
        protected DalvoRia.PFServerSideValidator ucServerValidator;
        protected string ClassIDPrefix = String.Empty;

        /// <summary>
        /// Casts the request's profile to the default profile type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// The handlers are attached here so that Page_Init wires the control events before the
        /// load stage runs.
        /// </summary>
        public WallSignMessage()
		{
            Init += new EventHandler(Page_Init);
			Load += new EventHandler(Page_Load);
		}

		#region Web Form Designer generated code
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{    
			this.cboSite.SelectedIndexChanged += new System.EventHandler(this.cboSite_SelectedIndexChanged);
			this.btnTestMessage.Click += new System.EventHandler(this.btnTestMessage_Click);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
		}

		#endregion

		#region Event Handling
		private void Page_Init(object sender, System.EventArgs e)
		{
			// CODEGEN: This method call is required by the Web Form Designer
			// Do not modify it using the code editor.
			InitializeComponent();
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Any postback marks the form as changed through the base page.
			if(IsPostBack)
			{
				SetIsDirty(true);
			}

			this.Page.Title = Resources.ZENVAFENWebstrings._1316;

			// The tree's scroll offsets come from the query string on every request, not only on
			// the first load.
			this.pfWallSignTree.SetScrollPosition(this.Request.QueryString["LeftScroll"],
				this.Request.QueryString["TopScroll"]);

			if (!IsPostBack)
			{
				Guid ID;
				ListItem li;

				// The IDs are stored as strings, and every later handler rebuilds them with new
				// Guid(...).
				ID = Utility.GetGuidFromString(Request.QueryString[VIEWSTATE_ID]);
				SiteID = Utility.GetGuidFromString(Request.QueryString[VIEWSTATE_SITEID]);

				// register state data
				ViewState[VIEWSTATE_ID] = ID.ToString();
				ViewState[VIEWSTATE_SITEID] = SiteID.ToString();

				SetupFormLanguage();
				// This call must follow the ViewState writes above, because it binds the variables
				// list from the stored SiteID. It must also come before the site preselection
				// below, because it fills cboSite.
				LoadLookupData();

				// A non-empty ID means an existing message. Its fields are loaded and the site
				// list is locked, since the site only changes when a message is added.
				if (!ID.Equals(Guid.Empty))
				{
					ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
					GetData();
					this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallBoardMessage, ID, SiteID, Guid.Empty);
					aBaseSite.InnerText = Resources.ZENVAFENWebstrings._838;
					cboSite.Enabled = false;
				}
				else
				{
					ViewState[VIEWSTATE_MODE] = StateManagement.Add;
					this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallBoardMessage, Guid.Empty, SiteID, Guid.Empty);
					DeleteButton.Enabled = false;
					aBaseSite.InnerText = Resources.ZENVAFENWebstrings._837;

					// In Add mode the site from the query string is preselected when cboSite has
					// an item with that value. Otherwise the default selection stays.
					li = cboSite.Items.FindByValue(SiteID.ToString());
					if (li != null)
					{
						// The current selection is cleared first, because a DropDownList throws
						// when more than one item is selected.
						cboSite.SelectedItem.Selected = false;
						li.Selected = true;
					}
				}
			}

			// The captions are set again when the base page reports that the culture must be
			// applied on this request.
			if (ShouldSetCulture())
			{
				SetupFormLanguage();
			}

			// Save runs from Page_Load when the base page requests it, then, if the input was
			// valid, the user is sent to the instructions page.
			if (ShouldSave())
			{
				// Save runs Page.Validate itself, so the redirect follows only when every
				// validator passed.
				Save();
				if (Page.IsValid)
					Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignInstructions.aspx");
			}

		}

		/// <summary>
		/// Fills the visible captions and validator messages from resources. The delete button also
		/// gets a client-side confirm prompt built from a resource string.
		/// </summary>
		private void SetupFormLanguage()
		{
			lblExampleMessage.InnerHtml = Resources.ZENVAFENWebstrings._1599;
			lnkInstructions.InnerText = Resources.ZENVAFENWebstrings._1598;
			valSummary.HeaderText = Resources.ZENVAFENWebstrings._241;
			reqName.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, Resources.ZENVAFENWebstrings._119);
			btnTestMessage.Text = Resources.ZENVAFENWebstrings._1305;
			aColor.InnerText = Resources.ZENVAFENWebstrings._804;
			aEffect.InnerText = Resources.ZENVAFENWebstrings._805;
			aMisc.InnerText = Resources.ZENVAFENWebstrings._807;
			aPosition.InnerText = Resources.ZENVAFENWebstrings._803;
			aSpecial.InnerText = Resources.ZENVAFENWebstrings._806;
			aVariables.InnerText = Resources.ZENVAFENWebstrings._617;
			lblMessageName.InnerHtml = Resources.ZENVAFENWebstrings._119;
			lblSite.InnerHtml = Resources.ZENVAFENWebstrings._298;
			DeleteButton.Text = Resources.ZENVAFENWebstrings._116;
			DeleteButton.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._490, Resources.ZENVAFENWebstrings._1316)));
			valMessage.ErrorMessage = Resources.ZENVAFENWebstrings._1754;
			AddButton.Text = Resources.ZENVAFENWebstrings._449;
		}

		/// <summary>
		/// Each lookup table is fetched, passed through a translation object for the session
		/// language with the Pkey and Name column names, and bound. BindData takes a ListControl by
		/// reference, so the result is cast back and stored in the field each time.
		/// </summary>
		private void LoadLookupData()
		{
			DataTable dt;
			ListControl aList;

			dt = jaltaRen.Lookup.Utility.getAllWallSignColors(SiteConfig.getConnectionString());
			dt = new jaltaRen.Lookup.Translation.WallSignColor(Utility.getSessionLangCodeAsEnum()).replaceDataTableColumnValue("Pkey", "Name", dt);
			aList = lstColor;
			Utility.BindData(ref aList, ref dt, false, "");
			this.lstColor = (ListBox) aList;

            dt = jaltaRen.Lookup.Utility.getAllWallSignEffect(SiteConfig.getConnectionString());
            dt = new jaltaRen.Lookup.Translation.WallSignEffect(Utility.getSessionLangCodeAsEnum()).replaceDataTableColumnValue("Pkey", "Name", dt);
            aList = lstEffects;
            Utility.BindData(ref aList, ref dt, false, "");
            this.lstEffects = (ListBox)aList;

            dt = jaltaRen.Lookup.Utility.getAllWallSignMiscDisplayMode(SiteConfig.getConnectionString());
            dt = new jaltaRen.Lookup.Translation.WallSignMiscDisplayMode(Utility.getSessionLangCodeAsEnum()).replaceDataTableColumnValue("Pkey", "Name", dt);
            aList = lstMisc;
            Utility.BindData(ref aList, ref dt, false, "");
            this.lstMisc = (ListBox)aList;

            dt = jaltaRen.Lookup.Utility.getAllWallSignPosition(SiteConfig.getConnectionString());
            dt = new jaltaRen.Lookup.Translation.WallSignPosition(Utility.getSessionLangCodeAsEnum()).replaceDataTableColumnValue("Pkey", "Name", dt);
            aList = lstPosition;
            Utility.BindData(ref aList, ref dt, false, "");
            this.lstPosition = (ListBox)aList;

            dt = jaltaRen.Lookup.Utility.getAllWallSignSpecialDisplayMode(SiteConfig.getConnectionString());
            dt = new jaltaRen.Lookup.Translation.WallSignSpecialDisplayMode(Utility.getSessionLangCodeAsEnum()).replaceDataTableColumnValue("Pkey", "Name", dt);
            aList = lstSpecial;
            Utility.BindData(ref aList, ref dt, false, "");
            this.lstSpecial = (ListBox)aList;

            jaltaRen.WallBoard.Data.WallSignVariable aWV;
			aWV = new jaltaRen.WallBoard.Data.WallSignVariable(SiteConfig.getConnectionString());
			aList = lstVars;
			// The variables list is filtered by the site ID in ViewState, so this works only after
			// Page_Load has stored that entry.
			dt = aWV.GetAll(new Guid(ViewState[VIEWSTATE_SITEID].ToString()));
			Utility.BindData(ref aList, ref dt, false, "");
			lstVars = (ListBox) aList;
			aWV = null;

			jaltaRen.Enterprise.Data.Site aSite;
			// The site list is fetched with the current RoleId and bound last.
			aSite = new jaltaRen.Enterprise.Data.Site(SiteConfig.getConnectionString(), RoleId);
			aList = cboSite;
			dt = aSite.getAll();
			Utility.BindData(ref aList, ref dt, false, "");
			cboSite = (DropDownList) aList;
			aSite = null;  // no need to carry this
		}


		/// <summary>
		/// Loads the message whose ID is in ViewState, copies its name and contents into the text
		/// boxes, and selects its site when that site is in the list.
		/// </summary>
		private void GetData()
		{
			jaltaRen.WallBoard.Business.WallSignMessage aMSG = new jaltaRen.WallBoard.Business.WallSignMessage(SiteConfig.getConnectionString(), new Guid(ViewState[VIEWSTATE_ID].ToString()));

		    txtMessageName.Text = aMSG.Name;
			txtMsgContents.Text = aMSG.MessageContents;

			ListItem li;
			li = cboSite.Items.FindByValue(aMSG.SiteID.ToString());
			if (li != null)
			{
				cboSite.SelectedItem.Selected = false;
				li.Selected = true;
			}

			aMSG = null;			
		}

		/// <summary>
		/// Refuses the delete and shows a server validator message when GetAll for the stored site
		/// returns exactly one row, or when the message is used by a plan. Otherwise it deletes the
		/// message, notifies the wall boards and reopens the page for the same site.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			Guid aGuid;
			jaltaRen.WallBoard.Data.WallSignMessage aWM;
			aWM = new jaltaRen.WallBoard.Data.WallSignMessage(SiteConfig.getConnectionString());
			DataTable dt = aWM.GetAll(new Guid(ViewState[VIEWSTATE_SITEID].ToString()));
			// For example, a site whose GetAll returns one row leaves the validator invalid, and
			// nothing is deleted.
			if (dt.Rows.Count == 1)
			{
				this.ucServerValidator.HeaderText = Resources.ZENVAFENWebstrings._241;
				this.ucServerValidator.ErrorMessage = Resources.ZENVAFENWebstrings._1463;
				this.ucServerValidator.IsValid = false;
			}

			else //Make sure the WallBoard Message isn't used in any plans
			{
				aGuid = new Guid(ViewState[VIEWSTATE_ID].ToString());
				if(jaltaRen.DataUtilities.IsMessageUsedByPlan(aGuid,SiteConfig.getConnectionString())) 
				{
					this.ucServerValidator.IsValid = false; 
					this.ucServerValidator.HeaderText = Resources.ZENVAFENWebstrings._241;
					this.ucServerValidator.ErrorMessage = Resources.ZENVAFENWebstrings._1780;
				}
			}

			// On failure the summary is disabled, and the error message is registered once under
			// the key CustomValidation, with script tags added.
			if (!this.ucServerValidator.IsValid)
			{
				valSummary.Enabled = false;
				this.ucServerValidator.IsValid = false;
				if (!Page.ClientScript.IsClientScriptBlockRegistered("CustomValidation"))
					Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "CustomValidation", this.ucServerValidator.ErrorMessage, true);
			}
			else
			{
				aGuid = new Guid(ViewState[VIEWSTATE_ID].ToString());
				aWM.Delete(aGuid);
				aWM = null;
				WallboardCommandTypes CommandType = WallboardCommandTypes.WALLBOARD_MESSAGE;
				aGuid = new Guid(ViewState[VIEWSTATE_ID].ToString());
				Utility.FireWallBoardEvent(CommandType,aGuid,string.Empty);
				// The redirect passes ID=0 and the stored site ID, which Page_Load parses with
				// Utility.GetGuidFromString to choose the mode.
				Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignMessage.aspx?ID=0&SiteID=" + ViewState[VIEWSTATE_SITEID].ToString());
			}

		}

		/// <summary>
		/// Validates the page, then inserts or updates according to the stored mode. It then
		/// selects the saved message in the tree, enables delete and fires a WALLBOARD_MESSAGE
		/// event with the message ID.
		/// </summary>
		protected override void Save()
		{
			Page.Validate();
			if(Page.IsValid)
			{
				jaltaRen.WallBoard.Business.WallSignMessage aMSG;
				// The stored value is the boxed StateManagement enum and is unboxed as its
				// underlying int.
				int saveType = (int) ViewState[VIEWSTATE_MODE];
				switch (saveType)
				{
					case (int) StateManagement.Add:
					{
						aMSG = new jaltaRen.WallBoard.Business.WallSignMessage(SiteConfig.getConnectionString());
						FillPropertiesForSave(ref aMSG);
						// The ID returned by AddNew replaces the stored ID, so the tree selection
						// and the event below use the new message.
						ViewState[VIEWSTATE_ID] =  aMSG.AddNew().ToString();
						ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
						aBaseSite.InnerText = Resources.ZENVAFENWebstrings._838;
						cboSite.Enabled = false;
						break;
					}
					case (int) StateManagement.Edit:
					{
						aMSG = new jaltaRen.WallBoard.Business.WallSignMessage(SiteConfig.getConnectionString(),new Guid(ViewState[VIEWSTATE_ID].ToString()));
						FillPropertiesForSave(ref aMSG);
						aMSG.Update();
						break;
					}
				}

				this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallBoardMessage, new Guid(ViewState[VIEWSTATE_ID].ToString()), new Guid(ViewState[VIEWSTATE_SITEID].ToString() ), Guid.Empty);
				DeleteButton.Enabled = true;
				WallboardCommandTypes CommandType = WallboardCommandTypes.WALLBOARD_MESSAGE;
				Utility.FireWallBoardEvent(CommandType,new Guid(ViewState[VIEWSTATE_ID].ToString()),string.Empty);
			}	
		}

		/// <summary>
		/// Copies the form values into the business object, cutting the name to 20 characters and
		/// the contents to 1500. For example, a 25-character name keeps its first 20 characters,
		/// and an 8-character name is kept whole.
		/// </summary>
		private void FillPropertiesForSave(ref jaltaRen.WallBoard.Business.WallSignMessage wbMessage)
		{
            string messageName;
            string messageContents;

            // truncate strings to max length
            messageName = txtMessageName.Text;
            messageContents = txtMsgContents.Text;
            if (txtMessageName.Text.Length > 20)
            {
                messageName = txtMessageName.Text.Substring(0, 20);
            }
            if (txtMsgContents.Text.Length > 1500)
            {
                messageContents = txtMsgContents.Text.Substring(0, 1500);
            }

            wbMessage.Name = messageName;
            wbMessage.MessageContents = messageContents;
			// The site comes from the selected list value, which is parsed as a Guid.
			wbMessage.SiteID = new Guid(cboSite.SelectedItem.Value);
		}

		/// <summary>
		/// Sends the current text box contents as a TEST_MESSAGE with an empty ID, without
		/// validating or saving anything.
		/// </summary>
		private void btnTestMessage_Click(object sender, System.EventArgs e)
		{
			string MessageContents = txtMsgContents.Text;
			WallboardCommandTypes CommandType = WallboardCommandTypes.TEST_MESSAGE;
			Utility.FireWallBoardEvent(CommandType,Guid.Empty,MessageContents);
		}

		/// <summary>
		/// Rebinds the variables list for the newly selected site. The site ID stored in ViewState
		/// is left unchanged.
		/// </summary>
		private void	cboSite_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			jaltaRen.WallBoard.Data.WallSignVariable aWV;
			aWV = new jaltaRen.WallBoard.Data.WallSignVariable(SiteConfig.getConnectionString());
			lstVars.DataSource = aWV.GetAll(new Guid(cboSite.SelectedItem.Value.ToString()));
			lstVars.DataBind();
		}

        private void AddButtonClick()
        {
            // Convert.ToString turns a missing ViewState entry into an empty string, so building
            // the URL does not throw when SiteID is absent.
            Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignMessage.aspx?ID=0&SiteID=" + Convert.ToString(ViewState[VIEWSTATE_SITEID]));
        }

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            AddButtonClick();
        }

	}
}
