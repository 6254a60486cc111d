/*
 * Backs a page that creates or edits the wall board service record for one site and sends
 * diagnostic commands to that service. On the first request the site key arrives in the SiteID
 * query string and is copied into ViewState under "ID", which every later handler reads. Page_Load
 * picks Add or Edit mode by whether a service already exists for the site, loads lookups and, in
 * Edit mode, saved values through GetData. On a save request it runs Save, which validates the
 * computer choice before calling AddNew or Update. The Query Signs, Refresh and Set Time buttons
 * build comma-separated command strings, raise them as wall board events and, for the first two,
 * reload the shown data.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;

using jaltaRen;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.WallBoard.Business;
using jaltaRen.Configuration.BusinessObjects;

namespace DalvoRia
{
    /// <summary>
    /// IRequiresSessionState gives the page read and write access to session state for the whole
    /// request.
    /// </summary>
    public class wallsignsite : SecurityFreeBaseManageWallBoards, IRequiresSessionState
    {

        /// <summary>
        /// Init and Load handlers are attached here, so they run for every request served by this
        /// page instance.
        /// </summary>
        public wallsignsite()
        {
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
        }

        #region Web Form Designer generated code
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Both templates take six positional values and end with a trailing comma; the click
        /// handlers fill them as service key, sender key, user-name byte count, user name,
        /// computer-name byte count, computer name.
        /// </summary>
        private const string FORMAT_QUERY_SIGNS = "PFWALL1,WB_QUERY_ALL_SIGNS,{0},{1},{2},{3},{4},{5},";
        private const string FORMAT_SET_TIME = "PFWALL1,WB_SETTIME,{0},{1},{2},{3},{4},{5},";
        /// <summary>
        /// ViewState key holding the StateManagement value that tells Save whether to add or
        /// update.
        /// </summary>
        private const string VIEWSTATE_MODE = "Mode";
        /// <summary>
        /// ViewState key for the site key; the same text "ID" is also the DataValueField of the
        /// computer list, so each computer item's value is its ID column.
        /// </summary>
        private const string VIEWSTATE_ID = "ID";
        /// <summary>
        /// Set only on the first request; on a postback this field is Guid.Empty, which is why
        /// handlers read the site key from ViewState.
        /// </summary>
        private Guid SiteID;

        /// <summary>
        /// Backing fields for the controls whose property setters move event handlers from one
        /// control instance to the next.
        /// </summary>
        private System.Web.UI.WebControls.Button btnSetTime_member;
        private System.Web.UI.WebControls.Button btnQuerySigns_member;
        private System.Web.UI.WebControls.Button btnRefresh_member;
        private System.Web.UI.WebControls.DataGrid QuerySignsDataGrid_member;
        private System.Web.UI.WebControls.Button AddButton_member;

        /// <summary>
        /// Cell positions in QuerySignsDataGrid used to label headers and rewrite the IsProgrammed
        /// cell; they must match the grid's column order.
        /// </summary>
        private enum Colpos
        {
            ResponseDate = 0,
            ComportString = 1,
            FKSign = 2,
            SignReportedAddress = 3,
            SignType = 4,
            IsProgrammed = 5
        }

        /// <summary>
        /// Held in ViewState under Mode; Save reads it back through Conversions.ToInteger and
        /// compares it with these integer values.
        /// </summary>
        private enum StateManagement
        {
            Add = 0,
            Edit = 1
        }

        /// <summary>
        /// Casts the context profile to the default profile type; a different profile type throws
        /// InvalidCastException here.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
        }

        /// <summary>
        /// Casts the running application object to the global.asax class type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        #region controls
        #region global controls

        /// <summary>
        /// Page_Load restores its scroll position, and Page_Load and Save select the site's node at
        /// the second level.
        /// </summary>
        protected virtual WallSignTree pfWallSignTree
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor aBaseSite
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl tabBaseSite
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor aPriorityMessage
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl tabPriorityMessage
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor aDiagnostics
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl tabDiagnostics
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblCountDown
        { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList cboCountDown
        { get; set; }
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblComputerName
        { get; set; }

        protected virtual System.Web.UI.WebControls.DropDownList cboComputerName
        { get; set; }
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblSetTime
        { get; set; }

        /// <summary>
        /// Assigning a button moves btnSetTime_Click onto it, so the click reaches this page
        /// whichever instance is current.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button btnSetTime
        {
            get
            {
                return btnSetTime_member;
            }
            // Synchronized locks on the page instance, so the detach and attach run as one step.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate for the same method and instance compares equal to the one
                // attached earlier, so -= removes it from the old button; assigning null only
                // detaches.
                EventHandler eh = new EventHandler(this.btnSetTime_Click);
                if (btnSetTime_member != null)
                {
                    btnSetTime_member.Click -= eh;
                }

                btnSetTime_member = value;
                if (btnSetTime_member != null)
                {
                    btnSetTime_member.Click += eh;
                }
            }
        }
        #endregion

        #region Diagnostics tab controls

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl PriorityMessageLabel
        {
            get;
            set;
        }

        protected virtual System.Web.UI.WebControls.CheckBox ActivateMessageCheckBox
        {
            get;
            set;
        }

        protected virtual System.Web.UI.WebControls.DropDownList PriorityMessagesDropDown
        {
            get;
            set;
        }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl forThisSignGroupLabel
        {
            get;
            set;
        }

        protected virtual CheckBox chkPriorityBeep
        {
            get;
            set;
        }

        #endregion

        #region Log tab controls

        protected virtual System.Web.UI.HtmlControls.HtmlTableCell lblDateLoadedLabel
        {
            get;
            set;
        }

        protected virtual System.Web.UI.HtmlControls.HtmlTableCell lblDateLoadedValue
        {
            get;
            set;
        }

        protected virtual System.Web.UI.HtmlControls.HtmlTableCell lblLogLabel
        {
            get;
            set;
        }

        protected virtual System.Web.UI.WebControls.TextBox txtLogValue
        {
            get;
            set;
        }
        #endregion

        #region QuerySigns tab controls
        /// <summary>
        /// Same handler move as btnSetTime, wiring btnQuerySigns_Click.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button btnQuerySigns
        {
            get
            {
                return btnQuerySigns_member;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eh = new EventHandler(this.btnQuerySigns_Click);
                if (btnQuerySigns_member != null)
                {
                    btnQuerySigns_member.Click -= eh;
                }

                btnQuerySigns_member = value;
                if (btnQuerySigns_member != null)
                {
                    btnQuerySigns_member.Click += eh;
                }
            }
        }
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblQuerySigns
        {
            get;
            set;
        }

        protected virtual System.Web.UI.HtmlControls.HtmlTableCell lblErrorsOnResponseLabel
        {
            get;
            set;
        }
        protected virtual System.Web.UI.HtmlControls.HtmlTableCell lblErrorsOnResponseValue
        {
            get;
            set;
        }

        /// <summary>
        /// Same handler move, wiring btnRefresh_Click.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button btnRefresh
        {
            get
            {
                return btnRefresh_member;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eh = new EventHandler(this.btnRefresh_Click);
                if (btnRefresh_member != null)
                {
                    btnRefresh_member.Click -= eh;
                }

                btnRefresh_member = value;
                if (btnRefresh_member != null)
                {
                    btnRefresh_member.Click += eh;
                }
            }
        }

        /// <summary>
        /// Same handler move for the grid's ItemDataBound event, so each bind runs
        /// QuerySignsDataGrid_ItemDataBound.
        /// </summary>
        protected virtual System.Web.UI.WebControls.DataGrid QuerySignsDataGrid
        {
            get
            {
                return QuerySignsDataGrid_member;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridItemEventHandler eh = new DataGridItemEventHandler(this.QuerySignsDataGrid_ItemDataBound);
                if (QuerySignsDataGrid_member != null)
                {
                    QuerySignsDataGrid_member.ItemDataBound -= eh;
                }

                QuerySignsDataGrid_member = value;
                if (QuerySignsDataGrid_member != null)
                {
                    QuerySignsDataGrid_member.ItemDataBound += eh;
                }
            }
        }
        #endregion

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor aDBLog
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor aQuerySigns
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl tabQuerySigns
        { get; set; }

        /// <summary>
        /// Same handler move, wiring AddButton_Click.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button AddButton
        {
            get
            {
                return AddButton_member;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eh = new EventHandler(this.AddButton_Click);
                if (AddButton_member != null)
                {
                    AddButton_member.Click -= eh;
                }

                AddButton_member = value;
                if (AddButton_member != null)
                {
                    AddButton_member.Click += eh;
                }
            }
        }
        /// <summary>
        /// Only its text is set in this class; no click handler is attached here.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button DeleteButton
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlAnchor lnkInstructions
        { get; set; }

        /// <summary>
        /// Carries the server-side result: ValidateData can mark it invalid, Save and Page_Load
        /// read IsValid, and Page_Load clears its message when the request does not redirect.
        /// </summary>
        protected virtual PFServerSideValidator ucServerValidator
        { get; set; }

        /// <summary>
        /// Enabled only while the activate-message checkbox is checked, as set in GetData.
        /// </summary>
        protected virtual CompareValidator comparePriorityMessageDropDown
        { get; set; }

        protected virtual ValidationSummary valSummary
        { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlForm Form1
        { get; set; }
        #endregion

        #region Event Handlers

        /// <summary>
        /// InitializeComponent is empty, so this has no effect on the page.
        /// </summary>
        private void Page_Init(object sender, System.EventArgs e)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every request; the block guarded by IsPostBack fills controls and mode once, and
        /// ViewState carries them to postbacks.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            SetIsDirty(true);
            Page.Title = Resources.ZENVAFENWebstrings._51;
            // The raw LeftScroll and TopScroll query-string values are passed on every request,
            // postbacks included.
            pfWallSignTree.SetScrollPosition(Request.QueryString["LeftScroll"], Request.QueryString["TopScroll"]);

            if (!IsPostBack)
            {

                // Both lines parse the same query-string value; the local copy goes into ViewState
                // and the field is used nowhere else in this class.
                Guid currSiteID = Utility.GetGuidFromString(Request.QueryString["SiteID"]);
                SiteID = Utility.GetGuidFromString(Request.QueryString["SiteID"]);

                // Must come before GetLookupData and the calls below, which all read the site key
                // back from ViewState.
                ViewState[VIEWSTATE_ID] = currSiteID.ToString();

                GetLookupData();
                SetUpFormLanguage();

                // Text comes from the Name column and value from the ID column of the lookup data.
                cboComputerName.DataSource = LookUpManager.ComputersWithNotAssigned;
                cboComputerName.DataTextField = "Name";
                cboComputerName.DataValueField = VIEWSTATE_ID;
                cboComputerName.DataBind();
                // FindByValue returns null when no item has the all-zero key, and setting Selected
                // on it would then throw NullReferenceException, so the lookup must include such
                // an item.
                cboComputerName.Items.FindByValue(System.Guid.Empty.ToString()).Selected = true;

                // Only 0 and 300 are offered; GetData selects a saved CountDown only when its text
                // matches one of these.
                cboCountDown.DataSource = new string[] { "0", "300" };
                cboCountDown.DataBind();
                bool doesWallBoardServiceExists = default(bool);
                // An existing service puts the page in Edit mode and loads its saved values;
                // otherwise the page starts in Add mode with default selections.
                doesWallBoardServiceExists = DataUtilities.DoesWallBoardServiceExistsForSite(new Guid(ViewState[VIEWSTATE_ID].ToString()), SiteConfig.getConnectionString());
                Sites enterprId = Sites.GetByID(new Guid(ViewState[VIEWSTATE_ID].ToString()));
                if (doesWallBoardServiceExists)
                {
                    ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
                    GetData(new Guid(ViewState[VIEWSTATE_ID].ToString()));
                    // The tab caption differs by mode and ends with the site's name, e.g. a site
                    // named North gives the edit caption followed by ": North".
                    aBaseSite.InnerHtml = Resources.ZENVAFENWebstrings._1328 + ": " + enterprId.Name;
                }
                else
                {
                    ViewState[VIEWSTATE_MODE] = StateManagement.Add;
                    aBaseSite.InnerHtml = Resources.ZENVAFENWebstrings._1327 + ": " + enterprId.Name;
                }
                enterprId = null;

                // Highlights this site's node in the tree; the other two keys are passed as empty.
                pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.SecondLevel, Guid.Empty, new Guid(ViewState[VIEWSTATE_ID].ToString()), Guid.Empty);
            }

            // Also runs on postbacks, so captions follow a culture change made after the first
            // load.
            if (ShouldSetCulture())
            {
                SetUpFormLanguage();
            }

            // Response.Redirect ends the request, so nothing after it runs once a valid save has
            // happened. That includes the validator clear below. A rejected save stays on the page
            // so its error script is shown.
            if (ShouldSave())
            {
                Save();
                if (ucServerValidator.IsValid)
                {
                    this.Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignInstructions.aspx");
                }
            }

            // On a rejected save this runs after Save has registered the error script, so the
            // script still reaches the browser.
            ucServerValidator.ClearMessage();

        }

        /// <summary>
        /// Sets every caption, tab, label and button text from the resource strings; each control
        /// it touches must exist, as each one is dereferenced.
        /// </summary>
        private void SetUpFormLanguage()
        {
            chkPriorityBeep.Text = Resources.ZENVAFENWebstrings._2041;
            valSummary.HeaderText = Resources.ZENVAFENWebstrings._241;
            comparePriorityMessageDropDown.ErrorMessage = Resources.ZENVAFENWebstrings._1732;
            lblErrorsOnResponseLabel.InnerHtml = Resources.ZENVAFENWebstrings._1644;
            lblQuerySigns.InnerHtml = Resources.ZENVAFENWebstrings._1643;
            btnQuerySigns.Text = Resources.ZENVAFENWebstrings._1640;
            aQuerySigns.InnerText = Resources.ZENVAFENWebstrings._1640;
            aDBLog.InnerText = Resources.ZENVAFENWebstrings._1639;
            aDiagnostics.InnerText = Resources.ZENVAFENWebstrings._1326;
            lnkInstructions.InnerText = Resources.ZENVAFENWebstrings._1598;
            lblComputerName.InnerHtml = Resources.ZENVAFENWebstrings._1441;
            lblCountDown.InnerHtml = Resources.ZENVAFENWebstrings.Selectthecountdownnumber;
            PriorityMessageLabel.InnerHtml = Resources.ZENVAFENWebstrings._1335;
            aPriorityMessage.InnerText = Resources.ZENVAFENWebstrings._619;
            forThisSignGroupLabel.InnerHtml = Resources.ZENVAFENWebstrings._1337;
            ActivateMessageCheckBox.Text = Resources.ZENVAFENWebstrings._1336;
            lblDateLoadedLabel.InnerHtml = Resources.ZENVAFENWebstrings._1641;
            lblLogLabel.InnerHtml = Resources.ZENVAFENWebstrings._1642;
            btnRefresh.Text = Resources.ZENVAFENWebstrings._904;
            btnSetTime.Text = Resources.ZENVAFENWebstrings._2287;
            lblSetTime.InnerHtml = Resources.ZENVAFENWebstrings._2288;
            AddButton.Text = Resources.ZENVAFENWebstrings._449;
            DeleteButton.Text = Resources.ZENVAFENWebstrings._116;
        }

        #endregion Event Handlers

        #region Business Functions

        /// <summary>
        /// Loads the service for the given site key and copies its values into the controls; called
        /// on first load in Edit mode, on Refresh and after Query Signs.
        /// </summary>
        private void GetData(Guid ID)
        {
            jaltaRen.WallBoard.Business.WallSignService svc = new jaltaRen.WallBoard.Business.WallSignService(SiteConfig.getConnectionString(), ID);

            ListItem liTemp;

            {
                var withBlock = svc;
                // A saved value is selected only if the list has a matching item; the current
                // selection is cleared first because a DropDownList throws when two items are
                // selected.
                liTemp = cboComputerName.Items.FindByValue(withBlock.ComputerNamePkey.ToString());
                if ((liTemp != null))
                {
                    cboComputerName.SelectedItem.Selected = false;
                    liTemp.Selected = true;
                }

                // CountDown is matched by its integer text, e.g. 300 matches the "300" item; any
                // other value leaves the current item selected.
                liTemp = cboCountDown.Items.FindByValue(withBlock.CountDown.ToString());
                if ((liTemp != null))
                {
                    cboCountDown.SelectedItem.Selected = false;
                    liTemp.Selected = true;
                }
    
                liTemp = PriorityMessagesDropDown.Items.FindByValue(withBlock.FKPriorityMessagePkey.ToString());
                if ((liTemp != null))
                {
                    PriorityMessagesDropDown.SelectedItem.Selected = false;
                    liTemp.Selected = true;
                }

                ActivateMessageCheckBox.Checked = withBlock.PriorityMessageActive;
                // The compare validator on the message list applies only while a priority message
                // is active.
                comparePriorityMessageDropDown.Enabled = ActivateMessageCheckBox.Checked;

                // The load log, last load date and error count are shown as text.
                txtLogValue.Text = withBlock.LoadDBLog;
                lblDateLoadedValue.InnerHtml = Conversions.ToString(withBlock.LastLoadDBDate);
                lblErrorsOnResponseValue.InnerHtml = Conversions.ToString(withBlock.ErrorsOnResponse);
                chkPriorityBeep.Checked = withBlock.PriorityMessageBeep;
                // Binding raises ItemDataBound for each row, which relabels the header and
                // rewrites the IsProgrammed cell.
                QuerySignsDataGrid.DataSource = withBlock.Data;
                QuerySignsDataGrid.DataBind();
            }
            svc = null;


            // This "none" entry is added after the saved selection is made, at index 0, once only,
            // as GetData runs again on Refresh and Query Signs. A service without a saved message
            // therefore keeps whatever item was already selected. Its all-zero value matches
            // Guid.Empty, which Save treats as no message.
            if (PriorityMessagesDropDown.Items.FindByValue("00000000-0000-0000-0000-000000000000") == null)
            {
                PriorityMessagesDropDown.Items.Insert(0, new ListItem(Resources.ZENVAFENWebstrings._1613, "00000000-0000-0000-0000-000000000000"));
            }
        }

        /// <summary>
        /// Marks ucServerValidator invalid when the chosen computer is already associated according
        /// to the data layer; it never sets IsValid back to true.
        /// </summary>
        private void ValidateData()
        {
            //Check if the addressed computer name is in the list

            Guid compNameGuid;
            Guid index;
            Guid wallboardPkey;

            // An empty key, as for the item selected by default in Page_Load, skips the whole
            // check.
            compNameGuid = Utility.GetGuidFromString(cboComputerName.SelectedItem.Value.ToString());

            //OTHER will be accepted always because the user may not want to use the communication application
            if (!compNameGuid.Equals(Guid.Empty))
            {
                // index ends up equal to the site key in either branch: an empty key stays empty,
                // and any other is parsed again from ViewState.
                wallboardPkey = new Guid(ViewState[VIEWSTATE_ID].ToString());
                if (wallboardPkey.Equals(Guid.Empty))
                {
                    index = Guid.Empty;
                }
                else
                {
                    index = new Guid(ViewState[VIEWSTATE_ID].ToString());
                }

                //FIX:EN-3279 needed to check if the computer name is OTHER
                compNameGuid = new Guid(cboComputerName.SelectedItem.Value.ToString());
                // The not-assigned computer key is also exempt; for any other key the association
                // lookup decides whether the choice fails.
                if (!compNameGuid.Equals(Utility.GetNotAssignedComputerGuid()) && DataUtilities.IsComputerNameAssociated(index, compNameGuid, SiteConfig.getConnectionString()))
                {
                    var withBlock1 = ucServerValidator;
                    withBlock1.HeaderText = Resources.ZENVAFENWebstrings._241;
                    withBlock1.ErrorMessage = Resources.ZENVAFENWebstrings._1495;
                    withBlock1.IsValid = false;
                }
            }
        }

        /// <summary>
        /// Runs ValidateData, then adds or updates according to the Mode in ViewState; on failure
        /// it only queues the error script.
        /// </summary>
        protected override void Save()
        {
            Guid customerDialogPkey = Guid.Empty;
            string wbComputerName;
            jaltaRen.WallBoard.Business.WallSignService svc;

            ValidateData();

            if (ucServerValidator.IsValid)
            {
                switch (Conversions.ToInteger(ViewState[VIEWSTATE_MODE]))
                {
                    // Add mode creates a new record for the site; the message list value is parsed
                    // directly with new Guid, so it must hold a GUID string.
                    case (int)StateManagement.Add:
                        svc = new jaltaRen.WallBoard.Business.WallSignService(SiteConfig.getConnectionString());

                        {
                            var withBlock5 = svc;
                            withBlock5.ComputerNamePkey = new Guid(cboComputerName.SelectedItem.Value.ToString());
                            withBlock5.SiteKey = new Guid(ViewState[VIEWSTATE_ID].ToString());
                            withBlock5.PriorityMessageActive = ActivateMessageCheckBox.Checked;
                            withBlock5.FKPriorityMessagePkey = new Guid(PriorityMessagesDropDown.SelectedItem.Value.ToString());
                            //Bug fix for #768 
                            withBlock5.PriorityMessageBeep = chkPriorityBeep.Checked;
                            withBlock5.CountDown = System.Convert.ToInt32(cboCountDown.SelectedItem.Value);
                            // AddNew returns the new record's key, which is then announced as an
                            // added entity.
                            customerDialogPkey = withBlock5.AddNew();
                            ChangeManager.NotifyEntityChanged(Wallboard.Empty, customerDialogPkey, EntityDataChangeType.Add);
                        }
                        svc = null;
                        break;

                    // Edit mode loads the existing service by site key, overwrites its fields and
                    // updates it.
                    case (int)StateManagement.Edit:
                        Guid temp;
                        svc = new jaltaRen.WallBoard.Business.WallSignService(SiteConfig.getConnectionString(), new Guid(ViewState[VIEWSTATE_ID].ToString()));

                        {
                            var withBlock6 = svc;
                            withBlock6.ComputerNamePkey = new Guid(cboComputerName.SelectedItem.Value.ToString());
                            withBlock6.PriorityMessageActive = ActivateMessageCheckBox.Checked;
                            // The all-zero value of the "none" entry is stored as default(Guid),
                            // which is the same all-zero key.
                            temp = Utility.GetGuidFromString(PriorityMessagesDropDown.SelectedItem.Value);
                            if (temp.Equals(Guid.Empty))
                            {
                                withBlock6.FKPriorityMessagePkey = default(Guid);
                            }
                            else
                            {
                                withBlock6.FKPriorityMessagePkey = temp;
                            }
                            withBlock6.PriorityMessageBeep = chkPriorityBeep.Checked;
                            withBlock6.CountDown = System.Convert.ToInt32(cboCountDown.SelectedItem.Value);
                            // Every edit clears OnLine on the record before Update.
                            withBlock6.OnLine = false;

                            withBlock6.Update();

                            // After the update the site tab is relabelled with the edit caption,
                            // the change is announced, and a Reload command is raised for the
                            // service key.
                            customerDialogPkey = withBlock6.Pkey;
                            jaltaRen.Enterprise.Business.Site site = new jaltaRen.Enterprise.Business.Site(SiteConfig.getConnectionString(), new Guid(ViewState[VIEWSTATE_ID].ToString()), RoleId);
                            aBaseSite.InnerText = Resources.ZENVAFENWebstrings._1328 + " " + site.Name;
                            site = null;
                            ChangeManager.NotifyEntityChanged(Wallboard.Empty, customerDialogPkey, EntityDataChangeType.Edit);
                            Utility.FireWallBoardEvent(WallboardCommandTypes.Reload, customerDialogPkey, string.Empty);
                        }
                        svc = null;
                        break;
                }

                // Runs after either mode; setting Mode to Edit makes a further save from this page
                // update the record instead of adding a second one.
                pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.SecondLevel, Guid.Empty, new Guid(ViewState[VIEWSTATE_ID].ToString()), Guid.Empty);
                wbComputerName = Utility.GetWallBoarderServiceComputerName(new Guid(ViewState[VIEWSTATE_ID].ToString()));
                ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
            }
            else
            {
                // The summary is disabled and the validator's ErrorMessage is registered as a
                // script block under the key CustomValidation; passing true wraps it in script
                // tags, and the key check registers it at most once per request.
                valSummary.Enabled = false;
                ucServerValidator.IsValid = false;
                if (!this.ClientScript.IsClientScriptBlockRegistered("CustomValidation"))
                {
                    this.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "CustomValidation", ucServerValidator.ErrorMessage, true);
                }
            }
        }

        /// <summary>
        /// Loads the priority messages for the site key in ViewState into PriorityMessagesDropDown;
        /// a ref argument needs a ListControl variable, so the list goes through a local and is
        /// cast back.
        /// </summary>
        private void GetLookupData()
        {
            DataTable tblTemp;

            jaltaRen.WallBoard.Data.WallSignMessage msg = new jaltaRen.WallBoard.Data.WallSignMessage(SiteConfig.getConnectionString());
            tblTemp = msg.GetAll(new Guid(ViewState[VIEWSTATE_ID].ToString()));
            ListControl lstTemp = PriorityMessagesDropDown;
            Utility.BindData(ref lstTemp, ref tblTemp, false, "");
            PriorityMessagesDropDown = (DropDownList)lstTemp;

        }
        #endregion

        #region QuerySigns tab event handlers
        /// <summary>
        /// Sends a query-all-signs command, e.g. user "ops" and computer "WB01" give
        /// "PFWALL1,WB_QUERY_ALL_SIGNS,&lt;site key&gt;,&lt;user key&gt;,3,ops,4,WB01,", then
        /// reloads the page data.
        /// </summary>
        private void btnQuerySigns_Click(System.Object sender, System.EventArgs e)
        {
            string computerName;
            string commandToSend;
            string strUserName;
            computerName = Utility.GetWallBoarderServiceComputerName(new Guid(ViewState[VIEWSTATE_ID].ToString()));
            // A missing session user name becomes empty, giving a byte count of 0, because
            // Encoding.GetByteCount throws ArgumentNullException on null.
            strUserName = LoginHelper.GetSessionUserName() == null ? "" : LoginHelper.GetSessionUserName();

            //command:
            //"PFWALL1,WB_QUERY_ALL_SIGNS,{0},{1},{2},{3},{4},{5},"
            //           0 - WallSignservice Key (Not use actually)
            //           1 - Sender Key
            //           2 - Number of bytes in the user name field
            //           3 - The user name
            //           4 - Number of bytes in the computer name
            //           5 - The computer name
            commandToSend = string.Format(FORMAT_QUERY_SIGNS, new Guid(ViewState[VIEWSTATE_ID].ToString()), LoginHelper.GetSessionUserKey(), Encoding.ASCII.GetByteCount(strUserName), strUserName, Encoding.ASCII.GetByteCount(computerName), computerName);
            // The command is raised as a wall board event addressed by the site key from
            // ViewState.
            Utility.FireWallBoardEvent(WallboardCommandTypes.QueryAllSigns, new Guid(ViewState[VIEWSTATE_ID].ToString()), commandToSend);

            // FlushWallSignResponse is called for the site before GetData rebinds the grid and the
            // other fields.
            jaltaRen.WallBoard.Business.WallSignService.FlushWallSignResponse(new Guid(ViewState[VIEWSTATE_ID].ToString()), SiteConfig.getConnectionString());
            GetData(new Guid(ViewState[VIEWSTATE_ID].ToString()));
        }

        /// <summary>
        /// Replaces header captions with resource strings and rewrites the IsProgrammed cell for
        /// data rows and for all other row types.
        /// </summary>
        private void QuerySignsDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Header)
            {
                { e.Item.Cells[(int)Colpos.ComportString].Text = Resources.ZENVAFENWebstrings._568; }
                { e.Item.Cells[(int)Colpos.FKSign].Text = Resources.ZENVAFENWebstrings._910; }
                { e.Item.Cells[(int)Colpos.IsProgrammed].Text = Resources.ZENVAFENWebstrings._1646; }
                { e.Item.Cells[(int)Colpos.ResponseDate].Text = Resources.ZENVAFENWebstrings._1645; }
                { e.Item.Cells[(int)Colpos.SignReportedAddress].Text = Resources.ZENVAFENWebstrings._1647; }
                { e.Item.Cells[(int)Colpos.SignType].Text = Resources.ZENVAFENWebstrings._810; }
            }
            else if ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem | e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item))
            {
                // Rows without a sign keep the bound text; with a sign, any non-null IsProgrammed
                // value shows True and a null one shows False.
                if (((System.Data.DataRowView)e.Item.DataItem)["FKSign"] != System.DBNull.Value)
                {
                    if (((System.Data.DataRowView)e.Item.DataItem)["IsProgrammed"] == System.DBNull.Value)
                    {
                        e.Item.Cells[(int)Colpos.IsProgrammed].Text = Boolean.FalseString;
                    }
                    else
                    {
                        e.Item.Cells[(int)Colpos.IsProgrammed].Text = Boolean.TrueString;
                    }
                }
            }
            else
            {
                { e.Item.Cells[(int)Colpos.IsProgrammed].Text = string.Empty; }
            }
        }

        /// <summary>
        /// Rebinds all fields and the grid from the stored service record without sending any
        /// command.
        /// </summary>
        private void btnRefresh_Click(System.Object sender, System.EventArgs e)
        {
            GetData(new Guid(ViewState[VIEWSTATE_ID].ToString()));
        }
        #endregion
        #region Diagnostics tab handlers

        /// <summary>
        /// Builds the same field layout with WB_SETTIME and raises it; unlike Query Signs it does
        /// not reload the page data.
        /// </summary>
        private void btnSetTime_Click(object sender, System.EventArgs e)
        {
            string computerName;
            string commandToSend;
            string strUserName;

            computerName = Utility.GetWallBoarderServiceComputerName(new Guid(ViewState[VIEWSTATE_ID].ToString()));

            strUserName = LoginHelper.GetSessionUserName() == null ? "" : LoginHelper.GetSessionUserName();
            //command:
            //"PFWALL1,WB_SETTIME,{0},{1},{2},{3},{4},{5},"
            //           0 - WallSignservice Key (Not use actually)
            //           1 - Sender Key
            //           2 - Number of bytes in the user name field
            //           3 - The user name
            //           4 - Number of bytes in the computer name
            //           5 - The computer name
            commandToSend = string.Format(FORMAT_SET_TIME, new Guid(ViewState[VIEWSTATE_ID].ToString()), LoginHelper.GetSessionUserKey(), Encoding.ASCII.GetByteCount(strUserName), strUserName, Encoding.ASCII.GetByteCount(computerName), computerName);
            Utility.FireWallBoardEvent(WallboardCommandTypes.WB_SETTIME, new Guid(ViewState[VIEWSTATE_ID].ToString()), commandToSend);
        }
        #endregion
        private void AddButtonClick()
        {
            // ID=0 opens the variable page for a new entry. The site key comes from ViewState,
            // because the SiteID field is empty on a postback.
            this.Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignVariable.aspx?ID=0&SiteID=" + ViewState[VIEWSTATE_ID]);
        }

        /// <summary>
        /// DebuggerStepThrough makes the debugger step through this wrapper without stopping in it.
        /// </summary>
        [DebuggerStepThrough]
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            AddButtonClick();
        }

    }
}
