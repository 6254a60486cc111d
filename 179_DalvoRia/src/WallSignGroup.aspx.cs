/*
 * Code-behind for an ASP.NET Web Forms page that creates, edits and deletes one wall sign group of
 * a site, and sends reset and update commands for it. On the first request, Page_Load copies the
 * query-string IDs into ViewState, fills the labels and dropdowns, loads the site list, and then
 * either prepares Add mode or loads the stored group in Edit mode. Every later postback and click
 * handler reads the group id, site id and mode back from ViewState instead of the query string.
 * Save and the delete handler switch that mode, update the tree selection and fire a WB_UPDATE_ALL
 * wallboard event. SetUpFormLanguage and LoadLookupData must fill the controls before GetData,
 * because GetData only selects items that already exist.
 */
#pragma warning disable 1591

namespace DalvoRia
{
    
    
    /// <summary>
    /// Edit page for one wall sign group; it runs with session state and uses the base class for
    /// dirty tracking, culture switching and save requests.
    /// </summary>
    public class WallSignGroup : SecurityFreeBaseManageWallBoards, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Reset command template with seven placeholders. They are filled in this order: group id,
        /// site id, user id, byte count of the user name, the user name, byte count of the service
        /// computer name, and that name.
        /// </summary>
        private const string FORMAT_RESETALLSIGNS_STRING = "PFWALL1,WB_RST_ALL,{0},{1},{2},{3},{4},{5},{6},";

        /// <summary>
        /// ViewState keys. The code below looks these keys up through the same literal strings, so
        /// changing a constant alone does not change what the page reads or writes.
        /// </summary>
        private const string VIEWSTATE_MODE = "Mode";

        private const string VIEWSTATE_ID = "id";

        private const string VIEWSTATE_SITEID = "SITEID";

        private const string VIEWSTATE_USERID = "UserId";

        private const string VIEWSTATE_USERNAME = "Username";

        protected global::System.Web.UI.HtmlControls.HtmlContainerControl advancedTitle;

        private System.Guid SiteID;

        private System.Web.UI.WebControls.Button _ApplyToAllSignsForThisSite;

        private System.Web.UI.WebControls.Button _ResetSignsButton;

        private System.Web.UI.WebControls.Button _AddButton;

        private System.Web.UI.WebControls.Button _DeleteButton;

        /// <summary>
        /// Stored in ViewState under "Mode" and read back with ToInteger plus a cast. Add is used
        /// while the group has no id yet. Edit is used once it has one.
        /// </summary>
        private enum StateManagement
        {
            Add,

            Edit
        }

        /// <summary>
        /// Hooks the Load and Init handlers in code, so they do not depend on markup auto-wiring.
        /// </summary>
        public WallSignGroup()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.Init += new System.EventHandler(this.Page_Init);
        }

        protected virtual WallSignTree pfWallSignTree { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor aBaseSite { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor aAdvanced { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl tabAdvanced { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl name { get; set; }

        protected virtual System.Web.UI.WebControls.TextBox nameTextBox { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl sitelabel { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList sitedropdown { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl UpdateAllWallSigns { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList UpdateWallSignsDropdown { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl UpdateSeconds { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl FullRefreshAllWallSigns { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList FullRefreshDropdown { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl FullRefreshSeconds { get; set; }

        protected virtual System.Web.UI.WebControls.CheckBox chkAllTransSingleSign { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl FullRefreshAllACDVariables { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList FullRefreshAllACDVariablesDropdown { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl FullRefreshAllACDVariablesSeconds { get; set; }

        protected virtual System.Web.UI.WebControls.CheckBox chkVariableUpdatesToSingleSign { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl MinQuietTimeBetweenAnyUpdateToWallboarder { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList MinQuietTimeBetweenAnyUpdateToWallboarderDropDown { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl MinQuietTimeBetweenAnyUpdateToWallboarderSeconds { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl MinDisplayTimeForAMessage { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList MinDisplayTimeForAMessageDropdown { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl MinDisplayTimeForAMessageSeconds { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl MinQuietTimeAfterBeepIsSent { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList MinQuietTimeAfterBeepIsSentDropdown { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl MinQuietTimeAfterBeepIsSentSeconds { get; set; }

        /// <summary>
        /// When a new button is assigned, the handler is removed from the old button and attached
        /// to the new one. The click handler therefore follows the assigned control and is never
        /// attached twice to the same instance. The other three button properties below follow the
        /// same pattern.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button ApplyToAllSignsForThisSite
        {
            get
            {
                return this._ApplyToAllSignsForThisSite;
            }
            set
            {
                if ((this._ApplyToAllSignsForThisSite != null))
                {
                    this._ApplyToAllSignsForThisSite.Click -= new System.EventHandler(this.ApplyToAllSignsForThisSite_Click);
                }
                this._ApplyToAllSignsForThisSite = value;
                if ((this._ApplyToAllSignsForThisSite != null))
                {
                    this._ApplyToAllSignsForThisSite.Click += new System.EventHandler(this.ApplyToAllSignsForThisSite_Click);
                }
            }
        }

        protected virtual System.Web.UI.WebControls.Button ResetSignsButton
        {
            get
            {
                return this._ResetSignsButton;
            }
            set
            {
                if ((this._ResetSignsButton != null))
                {
                    this._ResetSignsButton.Click -= new System.EventHandler(this.ResetSignsButton_Click);
                }
                this._ResetSignsButton = value;
                if ((this._ResetSignsButton != null))
                {
                    this._ResetSignsButton.Click += new System.EventHandler(this.ResetSignsButton_Click);
                }
            }
        }

        protected virtual System.Web.UI.WebControls.Button AddButton
        {
            get
            {
                return this._AddButton;
            }
            set
            {
                if ((this._AddButton != null))
                {
                    this._AddButton.Click -= new System.EventHandler(this.AddButton_Click);
                }
                this._AddButton = value;
                if ((this._AddButton != null))
                {
                    this._AddButton.Click += new System.EventHandler(this.AddButton_Click);
                }
            }
        }

        protected virtual System.Web.UI.WebControls.Button DeleteButton
        {
            get
            {
                return this._DeleteButton;
            }
            set
            {
                if ((this._DeleteButton != null))
                {
                    this._DeleteButton.Click -= new System.EventHandler(this.DeleteButton_Click);
                }
                this._DeleteButton = value;
                if ((this._DeleteButton != null))
                {
                    this._DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
                }
            }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor lnkInstructions { get; set; }

        protected virtual System.Web.UI.WebControls.RequiredFieldValidator reqName { get; set; }

        protected virtual System.Web.UI.WebControls.ValidationSummary valSummary { get; set; }

        protected virtual PFServerSideValidator ucServerValidator { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlForm Form1 { get; set; }

        /// <summary>
        /// Typed view of the request's profile. The cast fails if the context profile is not a
        /// DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Typed view of the running application object, cast from the request context.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {        
        }

        /// <summary>
        /// Init handler; all it does is call the empty InitializeComponent.
        /// </summary>
        private void Page_Init(object sender, System.EventArgs e)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs on every request. Setup and loading happen only on the first GET; the Delete-button
        /// state, culture switch and save check run on every request.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Marks the page dirty through the base class on every request, postbacks included.
            this.SetIsDirty(true);
            this.Page.Title = Resources.ZENVAFENWebstrings._813;
            // Scroll offsets come from the query string on every request, so the tree keeps its
            // position across the redirects this page issues.
            this.pfWallSignTree.SetScrollPosition(this.Request.QueryString["LeftScroll"], this.Request.QueryString["TopScroll"]);
            // First request only. Later postbacks rely on ViewState and on the posted control
            // values instead of reloading.
            if ((this.IsPostBack == false))
            {
                System.Guid _id = Utility.GetGuidFromString(this.Request.QueryString["ID"]);
                System.Guid _siteId = Utility.GetGuidFromString(this.Request.QueryString["SiteID"]);
                System.Guid userId = Utility.GetGuidFromString(this.Request.QueryString["UserId"]);
                // The ids are stored as strings and turned back into Guids with new Guid(...)
                // wherever they are used.
                this.ViewState["id"] = _id.ToString();
                this.ViewState["SITEID"] = _siteId.ToString();
                this.ViewState["UserId"] = userId.ToString();
                // The user name defaults to an empty string and is replaced only when the query
                // string has a Username. The reset command therefore always has a value to measure
                // and insert.
                string userName = string.Empty;
                this.ViewState["Username"] = userName;
                if ((Microsoft.VisualBasic.Information.IsNothing(this.Request.QueryString["Username"]) == false))
                {
                    this.ViewState["Username"] = this.Request.QueryString["Username"];
                }
                // The button's onclick returns the result of the client function
                // checkRefreshTimes. When that result is false, the browser cancels the postback
                // and the apply-to-all handler never runs.
                this.ApplyToAllSignsForThisSite.Attributes.Add("onclick", "return checkRefreshTimes()");
                // Both calls must come before GetData and before the site preselection below,
                // because those only pick items that these calls add to the dropdowns.
                this.SetUpFormLanguage();
                this.LoadLookupData();
                _siteId = new System.Guid(this.ViewState["SITEID"].ToString());
                // An empty group id means a new group. The delete and apply-to-all buttons are
                // hidden or disabled, and the site from the query string is preselected.
                if (_id.Equals(System.Guid.Empty))
                {
                    this.ViewState["Mode"] = StateManagement.Add;
                    this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.SiteGroup, System.Guid.Empty, new System.Guid(this.ViewState["SITEID"].ToString()), System.Guid.Empty);
                    this.DeleteButton.Enabled = false;
                    this.aBaseSite.InnerText = Resources.ZENVAFENWebstrings._823;
                    System.Web.UI.WebControls.ListItem draftSite = this.sitedropdown.Items.FindByValue(this.ViewState["SITEID"].ToString());
                    if ((draftSite != null))
                    {
                        // A DropDownList may hold only one selected item, so the current selection
                        // is cleared before the new one is set. The list cannot be empty here,
                        // since draftSite was found in it.
                        this.sitedropdown.SelectedItem.Selected = false;
                        draftSite.Selected = true;
                    }
                    this.ApplyToAllSignsForThisSite.Visible = false;
                }
                else
                {
                    // Edit mode: the stored group is loaded into the controls, and the site
                    // dropdown is locked, so the site of an existing group cannot be changed here.
                    this.ApplyToAllSignsForThisSite.Visible = true;
                    this.ViewState["Mode"] = StateManagement.Edit;
                    this.GetData(new System.Guid(this.ViewState["id"].ToString()));
                    this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallSignGroup, new System.Guid(this.ViewState["id"].ToString()), new System.Guid(this.ViewState["SITEID"].ToString()), System.Guid.Empty);
                    this.aBaseSite.InnerText = Resources.ZENVAFENWebstrings._825;
                    this.sitedropdown.Enabled = false;
                }
            }
            // Recounted on every request. Delete is enabled only in Edit mode and when the site
            // has more than one group; with a count of 1 it stays disabled. Load runs before click
            // handlers, so this state reflects the count before any delete in the same postback.
            jaltaRen.WallBoard.Data.WallSignGroup wallGroups = new jaltaRen.WallBoard.Data.WallSignGroup(SiteConfig.getConnectionString());
            System.Data.DataTable data = wallGroups.GetAll(new System.Guid(this.ViewState["SITEID"].ToString()));
            this.DeleteButton.Enabled = (data.Rows.Count > 1) && (((StateManagement)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.ViewState["Mode"]))) == StateManagement.Edit);
            // Reapplies the localized texts and lists when the base class reports that the culture
            // should be set.
            if (this.ShouldSetCulture())
            {
                this.SetUpFormLanguage();
            }


            // When the base class asks for a save, the group is stored and the browser is sent to
            // the instructions page. Response.Redirect with one argument ends the request, so
            // nothing on this page runs after it.
            if (this.ShouldSave())
            {
                this.Save();
				
					this.Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignInstructions.aspx");
				
            }
        }

        /// <summary>
        /// Fills the localized texts and the fixed choice lists, then sets the defaults for new
        /// groups: update every 0 seconds, full refresh every 300, and ACD variable refresh every
        /// 60. The three quiet and display lists get no explicit default, so a DropDownList shows
        /// their first item, "0".
        /// </summary>
        private void SetUpFormLanguage()
        {
            // Each dropdown gets its own array of new ListItem objects, even when the contents
            // match. Shared items would share their Selected flag, so a selection in one list
            // would change another.
            System.Web.UI.WebControls.ListItem[] minQuietTimeBetweenAnyUpdateToWallboarderListArray = new System.Web.UI.WebControls.ListItem[] {
                        new System.Web.UI.WebControls.ListItem("0", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0)),
                        new System.Web.UI.WebControls.ListItem("3", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(3)),
                        new System.Web.UI.WebControls.ListItem("5", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(5)),
                        new System.Web.UI.WebControls.ListItem("10", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(10))};
            // Second lists are 0, 60, 300 and 3600. The 0 entry carries an extra localized label,
            // while the others show only the number.
            System.Web.UI.WebControls.ListItem[] secondsItemsArray = new System.Web.UI.WebControls.ListItem[] {
                        new System.Web.UI.WebControls.ListItem(string.Format("0 - {0}", Resources.ZENVAFENWebstrings._1710), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0)),
                        new System.Web.UI.WebControls.ListItem("60", "60"),
                        new System.Web.UI.WebControls.ListItem("300", "300"),
                        new System.Web.UI.WebControls.ListItem("3600", "3600")};
            System.Web.UI.WebControls.ListItem[] fullRefreshAllACDVariablesListArray = new System.Web.UI.WebControls.ListItem[] {
                        new System.Web.UI.WebControls.ListItem(string.Format("0 - {0}", Resources.ZENVAFENWebstrings._1710), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0)),
                        new System.Web.UI.WebControls.ListItem("60", "60"),
                        new System.Web.UI.WebControls.ListItem("300", "300"),
                        new System.Web.UI.WebControls.ListItem("3600", "3600")};
            System.Web.UI.WebControls.ListItem[] inactiveSecondsItems = new System.Web.UI.WebControls.ListItem[] {
                        new System.Web.UI.WebControls.ListItem(string.Format("0 - {0}", Resources.ZENVAFENWebstrings._1710), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0)),
                        new System.Web.UI.WebControls.ListItem("60", "60"),
                        new System.Web.UI.WebControls.ListItem("300", "300"),
                        new System.Web.UI.WebControls.ListItem("3600", "3600")};
            System.Web.UI.WebControls.ListItem[] minDisplayTimeForAMessageArray = new System.Web.UI.WebControls.ListItem[] {
                        new System.Web.UI.WebControls.ListItem("0", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0)),
                        new System.Web.UI.WebControls.ListItem("3", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(3)),
                        new System.Web.UI.WebControls.ListItem("5", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(5)),
                        new System.Web.UI.WebControls.ListItem("10", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(10))};
            System.Web.UI.WebControls.ListItem[] minQuietTimeAfterBeepIsSentArray = new System.Web.UI.WebControls.ListItem[] {
                        new System.Web.UI.WebControls.ListItem("0", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0)),
                        new System.Web.UI.WebControls.ListItem("3", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(3)),
                        new System.Web.UI.WebControls.ListItem("5", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(5)),
                        new System.Web.UI.WebControls.ListItem("10", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(10))};
            this.MinQuietTimeBetweenAnyUpdateToWallboarder.InnerHtml = Resources.ZENVAFENWebstrings._1864;
            this.MinQuietTimeBetweenAnyUpdateToWallboarderSeconds.InnerHtml = Resources.ZENVAFENWebstrings._952;
            this.MinDisplayTimeForAMessage.InnerHtml = Resources.ZENVAFENWebstrings._1865;
            this.MinDisplayTimeForAMessageSeconds.InnerHtml = Resources.ZENVAFENWebstrings._952;
            this.MinQuietTimeAfterBeepIsSent.InnerHtml = Resources.ZENVAFENWebstrings._1866;
            this.MinQuietTimeAfterBeepIsSentSeconds.InnerHtml = Resources.ZENVAFENWebstrings._952;
            this.MinQuietTimeBetweenAnyUpdateToWallboarderDropDown.Items.AddRange(minQuietTimeBetweenAnyUpdateToWallboarderListArray);
            this.MinDisplayTimeForAMessageDropdown.Items.AddRange(minDisplayTimeForAMessageArray);
            this.MinQuietTimeAfterBeepIsSentDropdown.Items.AddRange(minQuietTimeAfterBeepIsSentArray);
            this.ApplyToAllSignsForThisSite.Text = Resources.ZENVAFENWebstrings._1762;
            this.chkVariableUpdatesToSingleSign.Text = Resources.ZENVAFENWebstrings._1761;
            this.chkAllTransSingleSign.Text = Resources.ZENVAFENWebstrings._1760;
            this.FullRefreshAllACDVariables.InnerText = Resources.ZENVAFENWebstrings._1759;
            this.FullRefreshAllACDVariablesSeconds.InnerText = Resources.ZENVAFENWebstrings._952;
            this.FullRefreshAllWallSigns.InnerText = Resources.ZENVAFENWebstrings._1758;
            this.FullRefreshSeconds.InnerText = Resources.ZENVAFENWebstrings._952;
            this.lnkInstructions.InnerText = Resources.ZENVAFENWebstrings._1598;
            this.valSummary.HeaderText = Resources.ZENVAFENWebstrings._241;
            this.reqName.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._119});
            this.aAdvanced.InnerText = Resources.ZENVAFENWebstrings._660;
            this.name.InnerHtml = Resources.ZENVAFENWebstrings._119;
            this.sitelabel.InnerHtml = Resources.ZENVAFENWebstrings._298;
            this.UpdateAllWallSigns.InnerHtml = Resources.ZENVAFENWebstrings._1757;
            this.UpdateSeconds.InnerHtml = Resources.ZENVAFENWebstrings._952;
            this.ResetSignsButton.Text = Resources.ZENVAFENWebstrings._1323;
            // The existing selection is cleared before a default is picked, so no list ends up
            // with two selected items.
            this.UpdateWallSignsDropdown.Items.AddRange(secondsItemsArray);
            if ((this.UpdateWallSignsDropdown.SelectedItem != null))
            {
                this.UpdateWallSignsDropdown.SelectedItem.Selected = false;
            }
            this.FullRefreshDropdown.Items.AddRange(inactiveSecondsItems);
            this.FullRefreshAllACDVariablesDropdown.Items.AddRange(fullRefreshAllACDVariablesListArray);
            if ((this.FullRefreshDropdown.SelectedItem != null))
            {
                this.FullRefreshDropdown.SelectedItem.Selected = false;
            }

            // FindByValue cannot return null here, because the matching values were added just
            // above in this method.
            this.FullRefreshDropdown.Items.FindByValue("300").Selected = true;
            if ((this.UpdateWallSignsDropdown.SelectedItem != null))
            {
                this.UpdateWallSignsDropdown.SelectedItem.Selected = false;
            }

            this.UpdateWallSignsDropdown.Items.FindByValue("0").Selected = true;
            if ((this.FullRefreshAllACDVariablesDropdown.SelectedItem != null))
            {
                this.FullRefreshAllACDVariablesDropdown.SelectedItem.Selected = false;
            }

            this.FullRefreshAllACDVariablesDropdown.Items.FindByValue("60").Selected = true;
            // Asks for browser confirmation before the delete postback, using a localized message
            // built from a replacement template.
            this.DeleteButton.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._490, new string[] { Resources.ZENVAFENWebstrings._813})));
            this.AddButton.Text = Resources.ZENVAFENWebstrings._449;
            this.DeleteButton.Text = Resources.ZENVAFENWebstrings._116;
        }

        /// <summary>
        /// Binds the site dropdown to all sites returned by the Site data class, which is created
        /// with the page's RoleId.
        /// </summary>
        private void LoadLookupData()
        {
            jaltaRen.Enterprise.Data.Site loc = new jaltaRen.Enterprise.Data.Site(SiteConfig.getConnectionString(), this.RoleId);
            // BindData takes the control by ref as a ListControl, so a variable of that exact type
            // is passed and then cast back to the dropdown field.
            System.Web.UI.WebControls.ListControl siteList = this.sitedropdown;
            System.Data.DataTable sites = loc.getAll();
            Utility.BindData(ref siteList, ref sites, false, "");
            this.sitedropdown = (System.Web.UI.WebControls.DropDownList)siteList;
            loc = null;
        }

        /// <summary>
        /// Copies a stored group into the controls. For each dropdown, the stored number is looked
        /// up by its string value. If it is not among the offered choices, a fixed fallback is
        /// selected instead. For example, a stored update interval of 120 is not among 0, 60, 300
        /// and 3600, so "0" is selected, and the next save writes 0.
        /// </summary>
        private void GetData(System.Guid ID)
        {
            jaltaRen.WallBoard.Business.WallSignGroup wGroup = new jaltaRen.WallBoard.Business.WallSignGroup(SiteConfig.getConnectionString(), ID);
            this.chkVariableUpdatesToSingleSign.Checked = wGroup.VariableUpdatesToSingleSign;
            this.nameTextBox.Text = wGroup.Name;
            this.chkAllTransSingleSign.Checked = wGroup.AllTransSingleSign;
            // If the stored site is not in the bound list, the current site selection is left
            // unchanged.
            System.Web.UI.WebControls.ListItem siteItem = this.sitedropdown.Items.FindByValue(wGroup.SiteID.ToString());
            if ((siteItem != null))
            {
                this.sitedropdown.SelectedItem.Selected = false;
                siteItem.Selected = true;
            }

            System.Web.UI.WebControls.ListItem findUpdateWallSignsIn = this.UpdateWallSignsDropdown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(wGroup.SecondsToUpdateAllWallSigns));
            if ((findUpdateWallSignsIn != null))
            {
                this.UpdateWallSignsDropdown.SelectedItem.Selected = false;
                findUpdateWallSignsIn.Selected = true;
            }
            else
            {
                // Fallback for the update interval is 0; the full-refresh fallback below is 300,
                // and the ACD variable fallback is 60. These match the defaults for new groups.
                findUpdateWallSignsIn = this.UpdateWallSignsDropdown.Items.FindByValue("0");
                this.UpdateWallSignsDropdown.SelectedItem.Selected = false;
                findUpdateWallSignsIn.Selected = true;
            }

            System.Web.UI.WebControls.ListItem fullRefreshAllWallSignsIn = this.FullRefreshDropdown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(wGroup.FullRefreshAllWallSigns));
            if ((fullRefreshAllWallSignsIn != null))
            {
                this.FullRefreshDropdown.SelectedItem.Selected = false;
                fullRefreshAllWallSignsIn.Selected = true;
            }
            else
            {
                fullRefreshAllWallSignsIn = this.FullRefreshDropdown.Items.FindByValue("300");
                this.FullRefreshDropdown.SelectedItem.Selected = false;
                fullRefreshAllWallSignsIn.Selected = true;
            }

            System.Web.UI.WebControls.ListItem fullRefreshAllACDVariablesIn = this.FullRefreshAllACDVariablesDropdown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(wGroup.FullRefreshAllACDVariables));
            if ((fullRefreshAllACDVariablesIn != null))
            {
                this.FullRefreshAllACDVariablesDropdown.SelectedItem.Selected = false;
                fullRefreshAllACDVariablesIn.Selected = true;
            }
            else
            {
                fullRefreshAllACDVariablesIn = this.FullRefreshAllACDVariablesDropdown.Items.FindByValue("60");
                this.FullRefreshAllACDVariablesDropdown.SelectedItem.Selected = false;
                fullRefreshAllACDVariablesIn.Selected = true;
            }

            System.Web.UI.WebControls.ListItem findMinDisplayTimeForAMessageIn = this.MinDisplayTimeForAMessageDropdown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(wGroup.MinDisplayTimeForAMessage));
            if ((findMinDisplayTimeForAMessageIn != null))
            {
                this.MinDisplayTimeForAMessageDropdown.SelectedItem.Selected = false;
                findMinDisplayTimeForAMessageIn.Selected = true;
            }
            else
            {
                // The minimum display time falls back to 0. The next two settings fall back to 3
                // instead, which differs from the "0" a new group starts with.
                findMinDisplayTimeForAMessageIn = this.MinDisplayTimeForAMessageDropdown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0));
                this.MinDisplayTimeForAMessageDropdown.SelectedItem.Selected = false;
                findMinDisplayTimeForAMessageIn.Selected = true;
            }

            System.Web.UI.WebControls.ListItem findMinQuietTimeAfterBeepIsSendIn = this.MinQuietTimeAfterBeepIsSentDropdown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(wGroup.MinQuietTimeAfterBeepIsSent));
            if ((findMinQuietTimeAfterBeepIsSendIn != null))
            {
                this.MinQuietTimeAfterBeepIsSentDropdown.SelectedItem.Selected = false;
                findMinQuietTimeAfterBeepIsSendIn.Selected = true;
            }
            else
            {
                findMinQuietTimeAfterBeepIsSendIn = this.MinQuietTimeAfterBeepIsSentDropdown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(3));
                this.MinQuietTimeAfterBeepIsSentDropdown.SelectedItem.Selected = false;
                findMinQuietTimeAfterBeepIsSendIn.Selected = true;
            }

            System.Web.UI.WebControls.ListItem findMinQuietTimeBetweenAnyUpateToWallboarderIn = this.MinQuietTimeBetweenAnyUpdateToWallboarderDropDown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(wGroup.MinQuietTimeBetweenAnyUpdateToWallboarder));
            if ((findMinQuietTimeBetweenAnyUpateToWallboarderIn != null))
            {
                this.MinQuietTimeBetweenAnyUpdateToWallboarderDropDown.SelectedItem.Selected = false;
                findMinQuietTimeBetweenAnyUpateToWallboarderIn.Selected = true;
            }
            else
            {
                findMinQuietTimeBetweenAnyUpateToWallboarderIn = this.MinQuietTimeBetweenAnyUpdateToWallboarderDropDown.Items.FindByValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(3));
                this.MinQuietTimeBetweenAnyUpdateToWallboarderDropDown.SelectedItem.Selected = false;
                findMinQuietTimeBetweenAnyUpateToWallboarderIn.Selected = true;
            }

            wGroup = null;
        }

        /// <summary>
        /// Stores the form according to the ViewState mode. Add calls AddNew, keeps the returned id
        /// and switches to Edit, so a later save updates the same row instead of inserting again.
        /// Edit loads the group by its id and calls Update. Both paths then fire WB_UPDATE_ALL for
        /// the group and reselect it in the tree.
        /// </summary>
        protected override void Save()
        {
            jaltaRen.WallBoard.Business.WallSignGroup wGroup = null;
            switch (((StateManagement)(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.ViewState["Mode"]))))
            {
                case StateManagement.Add:
                    wGroup = new jaltaRen.WallBoard.Business.WallSignGroup(SiteConfig.getConnectionString());
                    this.FillPropertiesForSave(ref wGroup);
                    // The returned id becomes the page's group id. Later saves, resets and deletes
                    // in this session use it.
                    this.ViewState["id"] = wGroup.AddNew().ToString();
                    this.ViewState["Mode"] = StateManagement.Edit;
                    this.aBaseSite.InnerText = Resources.ZENVAFENWebstrings._825;
                    // After the first insert the page behaves as in Edit mode: the site label
                    // changes and the site can no longer be changed.
                    this.sitedropdown.Enabled = false;
                    break;
                case StateManagement.Edit:
                    wGroup = new jaltaRen.WallBoard.Business.WallSignGroup(SiteConfig.getConnectionString(), new System.Guid(this.ViewState["id"].ToString()));
                    this.FillPropertiesForSave(ref wGroup);
                    wGroup.Update();
                    break;
            }

            Utility.FireWallBoardEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes.WB_UPDATE_ALL, new System.Guid(this.ViewState["id"].ToString()), string.Empty);
            // The site id in ViewState is taken from the saved group, because in Add mode the user
            // may have picked a different site from the one in the query string.
            this.ViewState["SITEID"] = wGroup.SiteID.ToString();
            this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallSignGroup, new System.Guid(this.ViewState["id"].ToString()), new System.Guid(this.ViewState["SITEID"].ToString()), System.Guid.Empty);
        }

        /// <summary>
        /// Copies every control value into the business object. Dropdown values are parsed with
        /// ToInteger, and the site value must be a Guid string, or new Guid throws.
        /// </summary>
        private void FillPropertiesForSave(ref jaltaRen.WallBoard.Business.WallSignGroup wb)
        {
            wb.VariableUpdatesToSingleSign = this.chkVariableUpdatesToSingleSign.Checked;
            wb.SecondsToUpdateAllWallSigns = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.UpdateWallSignsDropdown.SelectedItem.Value);
            wb.MinDisplayTimeForAMessage = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.MinDisplayTimeForAMessageDropdown.SelectedValue);
            wb.MinQuietTimeAfterBeepIsSent = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.MinQuietTimeAfterBeepIsSentDropdown.SelectedValue);
            wb.MinQuietTimeBetweenAnyUpdateToWallboarder = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.MinQuietTimeBetweenAnyUpdateToWallboarderDropDown.SelectedValue);
            wb.Name = this.nameTextBox.Text;
            wb.SiteID = new System.Guid(this.sitedropdown.SelectedItem.Value);
            wb.FullRefreshAllWallSigns = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.FullRefreshDropdown.SelectedItem.Value);
            wb.FullRefreshAllACDVariables = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.FullRefreshAllACDVariablesDropdown.SelectedItem.Value);
            wb.AllTransSingleSign = this.chkAllTransSingleSign.Checked;
        }

        /// <summary>
        /// Deletes the current group unless it is the last one of its site. When exactly one group
        /// exists, the server validator is marked invalid with a localized message, and the delete
        /// is skipped.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            System.Data.DataTable signs;
            jaltaRen.WallBoard.Data.WallSignGroup wg = new jaltaRen.WallBoard.Data.WallSignGroup(SiteConfig.getConnectionString());
            signs = wg.GetAll(new System.Guid(this.ViewState["SITEID"].ToString()));
            if ((signs.Rows.Count == 1))
            {
                this.ucServerValidator.HeaderText = Resources.ZENVAFENWebstrings._241;
                this.ucServerValidator.ErrorMessage = Resources.ZENVAFENWebstrings._1465;
                this.ucServerValidator.IsValid = false;
            }

            // After a delete, the page falls back to Add mode with an empty group id. The update
            // event and the tree selection are then sent with Guid.Empty as the group.
            if (this.ucServerValidator.IsValid)
            {
                wg.Delete(new System.Guid(this.ViewState["id"].ToString()));
                wg = null;
                this.ViewState["id"] = System.Guid.Empty.ToString();
                this.ViewState["Mode"] = StateManagement.Add;
                Utility.FireWallBoardEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes.WB_UPDATE_ALL, new System.Guid(this.ViewState["id"].ToString()), string.Empty);
                this.pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallSignGroup, new System.Guid(this.ViewState["id"].ToString()), new System.Guid(this.ViewState["SITEID"].ToString()), System.Guid.Empty);
            }
            else
            {
                // Turns off the summary and registers the validator's message as a script block.
                // The CustomValidation key keeps the block from being registered twice in one
                // response.
                this.valSummary.Enabled = false;
                this.ucServerValidator.IsValid = false;
                if ((this.ClientScript.IsClientScriptBlockRegistered("CustomValidation") == false))
                {
                    this.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CustomValidation", this.ucServerValidator.ErrorMessage, true);
                }
            }
        }

        /// <summary>
        /// Sends a reset command for the group to the wallboard service of the group's site. Each
        /// text field is preceded by its ASCII byte count. For example, a user name of "abc" is
        /// written as 3 followed by abc. ASCII counts one byte per character, so each count equals
        /// the string's length.
        /// </summary>
        private void ResetSignsButton_Click(object sender, System.EventArgs e)
        {
            string wsName;
            string msg;
            wsName = Utility.GetWallBoarderServiceComputerName(new System.Guid(this.ViewState["SITEID"].ToString()));
            msg = string.Format(FORMAT_RESETALLSIGNS_STRING, new object[] {
                        new System.Guid(this.ViewState["id"].ToString()),
                        new System.Guid(this.ViewState["SITEID"].ToString()),
                        new System.Guid(this.ViewState["UserId"].ToString()),
                        System.Text.Encoding.ASCII.GetByteCount(this.ViewState["Username"].ToString()),
                        this.ViewState["Username"].ToString(),
                        System.Text.Encoding.ASCII.GetByteCount(wsName),
                        wsName});
            Utility.FireWallBoardEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes.WB_RESET, new System.Guid(this.ViewState["id"].ToString()), msg);
        }

        /// <summary>
        /// Passes the dropdown and checkbox values currently shown, saved or not, to a static data
        /// method for every sign group of the site. Name and site are not part of the call.
        /// </summary>
        private void ApplyToAllSignsForThisSite_Click(object sender, System.EventArgs e)
        {
            jaltaRen.WallBoard.Data.WallSignGroup.ApplyPropertiesToAllSignGroupsForSight(new System.Guid(this.ViewState["SITEID"].ToString()), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.FullRefreshDropdown.SelectedItem.Value), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.FullRefreshAllACDVariablesDropdown.SelectedItem.Value), this.chkAllTransSingleSign.Checked, this.chkVariableUpdatesToSingleSign.Checked, Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.UpdateWallSignsDropdown.SelectedItem.Value), SiteConfig.getConnectionString(), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.MinQuietTimeBetweenAnyUpdateToWallboarderDropDown.SelectedValue), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.MinDisplayTimeForAMessageDropdown.SelectedValue), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.MinQuietTimeAfterBeepIsSentDropdown.SelectedValue));
        }

        /// <summary>
        /// Starts a fresh GET on this page with ID=0 and the current site. Page_Load therefore runs
        /// its first-request branch and rebuilds ViewState from the query string.
        /// </summary>
        private void AddButtonClick()
        {
            this.Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignGroup.aspx?ID=0&" + "SiteID=" + this.ViewState["SITEID"].ToString());
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            // Click handler that delegates to AddButtonClick, which ends the request with a
            // redirect.
            this.AddButtonClick();
        }
    }
}

#pragma warning restore 1591
