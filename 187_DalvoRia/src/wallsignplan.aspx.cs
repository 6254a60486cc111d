/*
 * Serves a web form for creating, editing and deleting one wall sign plan of a site. A plan holds
 * up to four if-conditions, each comparing a sign variable with a number and naming a message and
 * a beep, plus an else message, business-hours and outside-hours settings, and three scheduled
 * messages. On the first request Page_Load copies the plan and site IDs from the query string into
 * ViewState and picks Add or Edit mode from whether the plan ID is empty. It then fills every
 * drop-down through LoadLookupData and, in Edit mode, loads the stored plan with GetData, which
 * selects items by value and so must follow the binding. Later requests read only ViewState. Save
 * copies the form into a business object through FillPropertiesForSave, inserts or updates it,
 * switches the mode to Edit and fires a wallboard update event, while DeleteButton_Click removes
 * the plan unless it is the site's last one.
 */
namespace DalvoRia
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.Security;
    using Microsoft.VisualBasic.CompilerServices;
    /// <summary>
    /// Page class that requires session state through IRequiresSessionState; its Save override is
    /// invoked from Page_Load when the inherited ShouldSave check returns true.
    /// </summary>
    public class WallSignPlan : SecurityFreeBaseManageWallBoards, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Mode of the form, kept in ViewState under VIEWSTATE_MODE: Add inserts a new plan on
        /// Save, Edit updates the plan whose ID is in ViewState. The members take the implicit
        /// values 0 and 1, which LoadLookupData and Save compare against after
        /// Conversions.ToInteger turns the stored enum back into a number.
        /// </summary>
        private enum StateManagement
        {
            Add,
            Edit,
        }

        /// <summary>
        /// These keys serve both ViewState and, on the first request, the query string: ID names
        /// the plan and SiteID the site, so the redirect URLs built in this class feed the same
        /// keys back in.
        /// </summary>
        private const string VIEWSTATE_ID = "ID";
        private const string VIEWSTATE_SITEID = "SiteID";
        /// <summary>
        /// ViewState key for the StateManagement value; Page_Load sets it on the first request and
        /// Save switches it to Edit after an insert.
        /// </summary>
        private const string VIEWSTATE_MODE = "Mode";

        protected System.Web.UI.HtmlControls.HtmlContainerControl lblSignGroup;
        protected System.Web.UI.WebControls.DropDownList cboSignGroup;

        /// <summary>
        /// Tree of the site's wall sign items; Page_Load passes it the scroll values from the query
        /// string, and Page_Load and Save set its selected node.
        /// </summary>
        protected WallSignTree pfWallSignTree;
        /// <summary>
        /// The text of this link switches between two resources depending on whether the page
        /// opened in Add or Edit mode.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor aBaseSite;
        protected System.Web.UI.HtmlControls.HtmlAnchor aPlans;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tabPlans;
        protected System.Web.UI.HtmlControls.HtmlAnchor aScheduledMessages;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tabScheduledMessages;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblName;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl signgroupLabel;
        protected System.Web.UI.WebControls.DropDownList SignGroupDropdown;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblIfHeader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSignVariableHeader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblEvaluatesToHeader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPlayMessageHeader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblBeepHeader;
        /// <summary>
        /// Condition rows 1 to 4 each have the same six controls: an active check box, a variable
        /// list, an operator list, a numeric value box, a message list and a beep check box.
        /// GetData and FillPropertiesForSave handle them row by row with the matching DecisionN
        /// properties.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chkIfCondition1;
        protected System.Web.UI.WebControls.DropDownList cboVariableCondition1;
        protected System.Web.UI.WebControls.DropDownList cboEvaluatesToOperatorCondition1;
        protected System.Web.UI.WebControls.TextBox txtEvaluatesToValueCondition1;
        protected System.Web.UI.WebControls.DropDownList cboMessageToPlayCondition1;
        protected System.Web.UI.WebControls.CheckBox chkBeepCondition1;
        protected System.Web.UI.WebControls.CheckBox chkIfCondition2;
        protected System.Web.UI.WebControls.DropDownList cboVariableCondition2;
        protected System.Web.UI.WebControls.DropDownList cboEvaluatesToOperatorCondition2;
        protected System.Web.UI.WebControls.TextBox txtEvaluatesToValueCondition2;
        protected System.Web.UI.WebControls.DropDownList cboMessageToPlayCondition2;
        protected System.Web.UI.WebControls.CheckBox chkBeepCondition2;
        protected System.Web.UI.WebControls.CheckBox chkIfCondition3;
        protected System.Web.UI.WebControls.DropDownList cboVariableCondition3;
        protected System.Web.UI.WebControls.DropDownList cboEvaluatesToOperatorCondition3;
        protected System.Web.UI.WebControls.TextBox txtEvaluatesToValueCondition3;
        protected System.Web.UI.WebControls.DropDownList cboMessageToPlayCondition3;
        protected System.Web.UI.WebControls.CheckBox chkBeepCondition3;
        protected System.Web.UI.WebControls.CheckBox chkIfCondition4;
        protected System.Web.UI.WebControls.DropDownList cboVariableCondition4;
        protected System.Web.UI.WebControls.DropDownList cboEvaluatesToOperatorCondition4;
        protected System.Web.UI.WebControls.TextBox txtEvaluatesToValueCondition4;
        protected System.Web.UI.WebControls.DropDownList cboMessageToPlayCondition4;
        protected System.Web.UI.WebControls.CheckBox chkBeepCondition4;
        /// <summary>
        /// The else row supplies the plan's ElseMessage and ElseMessageBeep values.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMessageToPlayElse;
        protected System.Web.UI.WebControls.DropDownList cboMessageToPlayConditionElse;
        protected System.Web.UI.WebControls.CheckBox chkBeepConditionElse;
        protected System.Web.UI.HtmlControls.HtmlTable tblSignGroupsMessagePlanTable;
        protected System.Web.UI.HtmlControls.HtmlGenericControl OutsideBusinessHoursLabel;
        protected System.Web.UI.WebControls.DropDownList OutsideBusinessHoursDropDown;
        protected System.Web.UI.HtmlControls.HtmlGenericControl BusinessHoursLabel;
        /// <summary>
        /// Backing field of the BusinessHoursDropDown property; assign through the property so the
        /// change handler stays attached.
        /// </summary>
        private System.Web.UI.WebControls.DropDownList _BusinessHoursDropDown;
        /// <summary>
        /// Hidden input that, when it holds a schedule ID, makes
        /// BusinessHoursDropDown_SelectedIndexChanged reload the schedule list and select that ID
        /// once, after which the input is cleared.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden ScheduleId;
        /// <summary>
        /// Read-only schedule display whose ScheduleID follows the selected business-hours
        /// schedule; Page_Load, GetData, LoadLookupData and the change handler all set it.
        /// </summary>
        protected ReadOnlySchedule ReadSchedule;
        protected System.Web.UI.WebControls.CheckBox ApplySceduleToAllGroupsCheckBox;
        protected System.Web.UI.HtmlControls.HtmlTableCell ExplanationForScheduledMessages;
        /// <summary>
        /// Scheduled message rows 1 to 3 each have a check box, a message list and a schedule list.
        /// The checked state enables the row's compareScheduledMessageN validator in GetData and
        /// decides in FillPropertiesForSave whether the message ID or Guid.Empty is saved.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chkScheduledMessage1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PlayThisMessage1;
        protected System.Web.UI.WebControls.DropDownList MessageToPlayDuringHours1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DuringTheseHours1;
        protected System.Web.UI.WebControls.DropDownList ScheduleForMessageToPlayDuringHours1;
        protected System.Web.UI.WebControls.CheckBox chkScheduledMessage2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PlayThisMessage2;
        protected System.Web.UI.WebControls.DropDownList MessageToPlayDuringHours2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DuringTheseHours2;
        protected System.Web.UI.WebControls.DropDownList ScheduleForMessageToPlayDuringHours2;
        protected System.Web.UI.WebControls.CheckBox chkScheduledMessage3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PlayThisMessage3;
        protected System.Web.UI.WebControls.DropDownList MessageToPlayDuringHours3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DuringTheseHours3;
        protected System.Web.UI.WebControls.DropDownList ScheduleForMessageToPlayDuringHours3;
        /// <summary>
        /// Backing fields of the AddButton and DeleteButton properties, whose setters keep the
        /// Click handlers wired.
        /// </summary>
        private System.Web.UI.WebControls.Button _AddButton;
        private System.Web.UI.WebControls.Button _DeleteButton;
        protected System.Web.UI.HtmlControls.HtmlAnchor lnkInstructions;
        /// <summary>
        /// Server-side validator that DeleteButton_Click marks invalid to block deleting the site's
        /// last plan.
        /// </summary>
        protected PFServerSideValidator ucServerValidator;
        protected System.Web.UI.WebControls.RequiredFieldValidator reqName;
        protected System.Web.UI.WebControls.CompareValidator SignGroupValidator;
        /// <summary>
        /// Compare validators for the else message, the four variables, the four messages and the
        /// three scheduled messages; SetUpFormLanguage sets their error texts and GetData enables
        /// the scheduled ones only for checked rows.
        /// </summary>
        protected System.Web.UI.WebControls.CompareValidator compareElseMessage;
        protected System.Web.UI.WebControls.CompareValidator compareVar1;
        protected System.Web.UI.WebControls.CompareValidator compareVar2;
        protected System.Web.UI.WebControls.CompareValidator compareVar3;
        protected System.Web.UI.WebControls.CompareValidator compareVar4;
        protected System.Web.UI.WebControls.CompareValidator compareMessage1;
        protected System.Web.UI.WebControls.CompareValidator compareMessage2;
        protected System.Web.UI.WebControls.CompareValidator compareMessage3;
        protected System.Web.UI.WebControls.CompareValidator compareMessage4;
        protected System.Web.UI.WebControls.CompareValidator compareScheduledMessage1;
        protected System.Web.UI.WebControls.CompareValidator compareScheduledMessage2;
        protected System.Web.UI.WebControls.CompareValidator compareScheduledMessage3;
        protected System.Web.UI.WebControls.RequiredFieldValidator valSignGroupRequired;
        protected System.Web.UI.WebControls.ValidationSummary valSummary;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Handlers are attached in the constructor, so Page_Init runs InitializeComponent before
        /// Page_Load does any work.
        /// </summary>
        public WallSignPlan()
        {
            this.Init += new System.EventHandler(Page_Init);
            this.Load += new System.EventHandler(Page_Load);
        }

        /// <summary>
        /// Swapping the control detaches SelectedIndexChanged from the old instance before
        /// attaching it to the new one. LoadLookupData assigns the same list back after binding,
        /// and because the handler is first removed and then added, that reassignment leaves
        /// exactly one subscription instead of two.
        /// </summary>
        protected virtual System.Web.UI.WebControls.DropDownList BusinessHoursDropDown
        {
            get { return _BusinessHoursDropDown; }
            set
            {
                if (_BusinessHoursDropDown != null)
                {
                    _BusinessHoursDropDown.SelectedIndexChanged -= BusinessHoursDropDown_SelectedIndexChanged;
                }
                _BusinessHoursDropDown = value;
                if (_BusinessHoursDropDown != null)
                {
                    _BusinessHoursDropDown.SelectedIndexChanged += BusinessHoursDropDown_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Same detach-then-attach pattern as BusinessHoursDropDown, here for the Click event that
        /// routes to AddButtonClick.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button AddButton
        {
            get { return _AddButton; }
            set
            {
                if (_AddButton != null)
                {
                    _AddButton.Click -= AddButton_Click;
                }
                _AddButton = value;
                if (_AddButton != null)
                {
                    _AddButton.Click += AddButton_Click;
                }
            }
        }

        /// <summary>
        /// Same pattern, wiring Click to DeleteButton_Click; Page_Load and Save both change Enabled
        /// on this button.
        /// </summary>
        protected virtual System.Web.UI.WebControls.Button DeleteButton
        {
            get { return _DeleteButton; }
            set
            {
                if (_DeleteButton != null)
                {
                    _DeleteButton.Click -= DeleteButton_Click;
                }
                _DeleteButton = value;
                if (_DeleteButton != null)
                {
                    _DeleteButton.Click += DeleteButton_Click;
                }
            }
        }

        //Provide access to Profile, and Application for code compatible with CWP
        protected System.Web.Profile.DefaultProfile Profile
        {
            // The cast throws InvalidCastException if the context holds a profile of another type.
            get { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
        }

        //Provide access to Profile, and Application for code compatible with CWP
        protected ASP.global_asax ApplicationInstance
        {
            // The cast throws InvalidCastException if the running application instance is not the
            // global_asax class.
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }



        /// <summary>
        /// Filled only while handling the first request, from the query string; page instances are
        /// rebuilt per request, so every later read of the site goes to
        /// ViewState[VIEWSTATE_SITEID].
        /// </summary>
        private System.Guid SiteID;

        #region " Web Form Designer Generated Code "

        //This call is required by the Web Form Designer.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(System.Object sender, System.EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Runs on every request. The first-request block sets up ViewState, mode, lookup lists and
        /// stored data; the schedule preview, culture, save and delete-button steps after it run on
        /// postbacks too.
        /// </summary>
        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Marks the form dirty through the inherited SetIsDirty on every request, postbacks
            // included.
            this.SetIsDirty(true);

            Page.Title = Resources.ZENVAFENWebstrings._1301;
            // Request.QueryString returns null for a key absent from the URL, so either scroll
            // value may reach the tree as null.
            this.pfWallSignTree.SetScrollPosition(Request.QueryString["LeftScroll"], Request.QueryString["TopScroll"]);

            if (!(IsPostBack))
            {
                // The plan ID read here decides the mode below: Guid.Empty means Add, anything
                // else means Edit.
                System.Guid selectedNodeID = Utility.GetGuidFromString(Request.QueryString[VIEWSTATE_ID]);
                SiteID = Utility.GetGuidFromString(Request.QueryString[VIEWSTATE_SITEID]);
                // Both IDs are stored as strings; every later method rebuilds them with new
                // Guid(...), which throws if the stored text is not a Guid.
                ViewState[VIEWSTATE_ID] = selectedNodeID.ToString();
                ViewState[VIEWSTATE_SITEID] = SiteID.ToString();
                // Runs before LoadLookupData so resource texts are in place on first render.
                this.SetUpFormLanguage();

                if (!(selectedNodeID.Equals(System.Guid.Empty)))
                {
                    ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
                }
                else
                {
                    ViewState[VIEWSTATE_MODE] = StateManagement.Add;
                }

                // Lookup lists must be bound after the mode is set, because LoadLookupData picks
                // the sign-group source by mode, and before GetData, which selects stored values
                // with FindByValue in those lists.
                LoadLookupData();

                if (!(selectedNodeID.Equals(System.Guid.Empty)))
                {
                    ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
                    // Edit mode loads the plan into the controls and then marks its node in the
                    // tree.
                    GetData();
                    aBaseSite.InnerText = Resources.ZENVAFENWebstrings._1341;
                    // The node is selected at the WallSignPlan level with the plan and site IDs
                    // and Guid.Empty as the last argument.
                    pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallSignPlan, selectedNodeID, SiteID, System.Guid.Empty);
                }
                else
                {
                    // Add mode has nothing to delete yet, so the button stays off until Save
                    // enables it; the tree gets Guid.Empty for the plan together with the site.
                    this.DeleteButton.Enabled = false;
                    pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallSignPlan, System.Guid.Empty, SiteID, System.Guid.Empty);
                    aBaseSite.InnerText = Resources.ZENVAFENWebstrings._1340;

                }
                // Called directly with null arguments to show the preview for whatever schedule is
                // now selected; the handler needs BusinessHoursDropDown to have a selected item,
                // which binding the schedule list in LoadLookupData provides when schedules exist.
                BusinessHoursDropDown_SelectedIndexChanged(null, null);
            }

            // Runs on every request so the preview follows the schedule posted back in the list.
            // Example: picking another schedule and posting back sets ScheduleID to that item's
            // value here, before the change handler runs later in the page cycle.
            if ((BusinessHoursDropDown.SelectedItem != null))
            {
                ReadSchedule.ScheduleID = new System.Guid(BusinessHoursDropDown.SelectedItem.Value.ToString());
            }

            // Reapplies resource texts whenever the inherited ShouldSetCulture check returns true.
            if ((ShouldSetCulture()))
            {
                SetUpFormLanguage();
            }

            // Response.Redirect ends the response, so after a save the delete-button check below
            // does not run for this request.
            if ((ShouldSave()))
            {
                Save();
                Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignInstructions.aspx");
            }
            //disable the delete button if this is the last plan
            jaltaRen.WallBoard.Data.WallSignPlan wsp = new jaltaRen.WallBoard.Data.WallSignPlan(SiteConfig.getConnectionString());
            // Counts the site's plans on every request, postbacks included. Example: a site whose
            // only plan is this one returns one row and Delete is disabled; with two plans the
            // button keeps the state set earlier.
            System.Data.DataTable dt = wsp.GetAll(new Guid(this.ViewState[VIEWSTATE_SITEID].ToString()));
            if (dt.Rows.Count == 1) {
                DeleteButton.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the plan whose ID is in ViewState through the business object and copies each
        /// stored value into its control. Every list follows one pattern: FindByValue on the stored
        /// value's string form, and when found the current selection is cleared first, because a
        /// DropDownList with two items marked Selected throws when it renders. A value missing from
        /// the list leaves the default selection in place.
        /// </summary>
        private void GetData()
        {
            //get data and populate controls on Page
            string sConnectionString;
            jaltaRen.WallBoard.Business.WallSignPlan wsp;
            System.Web.UI.WebControls.ListItem item;
            System.Guid id;

            sConnectionString = SiteConfig.getConnectionString();
            // Requires VIEWSTATE_ID to hold a non-empty plan ID; Page_Load calls this only in Edit
            // mode, after storing that ID.
            id = new System.Guid(ViewState[VIEWSTATE_ID].ToString());
            wsp = new jaltaRen.WallBoard.Business.WallSignPlan(sConnectionString, id);
            chkBeepCondition1.Checked = wsp.Decision1BeepAtEnd;
            chkBeepCondition2.Checked = wsp.Decision2BeepAtEnd;
            chkBeepCondition3.Checked = wsp.Decision3BeepAtEnd;
            chkBeepCondition4.Checked = wsp.Decision4BeepAtEnd;
            chkBeepConditionElse.Checked = wsp.ElseMessageBeep;
            chkIfCondition1.Checked = wsp.Decision1Active;
            chkIfCondition2.Checked = wsp.Decision2Active;
            chkIfCondition3.Checked = wsp.Decision3Active;
            chkIfCondition4.Checked = wsp.Decision4Active;
            chkScheduledMessage1.Checked = wsp.ScheduledMessage1Active;
            // Each scheduled-message validator is active only when its row is checked, so
            // unchecked rows are not validated on submit.
            compareScheduledMessage1.Enabled =chkScheduledMessage1.Checked;
            chkScheduledMessage2.Checked = wsp.ScheduledMessage2Active;
            compareScheduledMessage2.Enabled = chkScheduledMessage2.Checked;
            chkScheduledMessage3.Checked = wsp.ScheduledMessage3Active;
            compareScheduledMessage3.Enabled = chkScheduledMessage3.Checked;
            // FindByValue compares text exactly, so the stored ID's ToString form must equal the
            // list item's value for the item to be found.
            item = MessageToPlayDuringHours1.Items.FindByValue(wsp.ScheduleMessage1Pkey.ToString());

            if ((item != null))
            {
                this.MessageToPlayDuringHours1.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = MessageToPlayDuringHours2.Items.FindByValue(wsp.ScheduleMessage2Pkey.ToString());

            if ((item != null))
            {
                this.MessageToPlayDuringHours2.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = MessageToPlayDuringHours3.Items.FindByValue(wsp.ScheduleMessage3Pkey.ToString());

            if ((item != null))
            {
                this.MessageToPlayDuringHours3.SelectedItem.Selected = false;
                item.Selected = true;
            }

            // The schedule of each scheduled message is selected with the same pattern,
            // independent of whether the row is checked.
            item = ScheduleForMessageToPlayDuringHours1.Items.FindByValue(wsp.ScheduleMessage1SchedulePkey.ToString());

            if ((item != null))
            {
                this.ScheduleForMessageToPlayDuringHours1.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = ScheduleForMessageToPlayDuringHours2.Items.FindByValue(wsp.ScheduleMessage2SchedulePkey.ToString());

            if ((item != null))
            {
                this.ScheduleForMessageToPlayDuringHours2.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = ScheduleForMessageToPlayDuringHours3.Items.FindByValue(wsp.ScheduleMessage3SchedulePkey.ToString());

            if ((item != null))
            {
                this.ScheduleForMessageToPlayDuringHours3.SelectedItem.Selected = false;
                item.Selected = true;
            }

            // Operators are matched by their number as text: a stored Decision1Evaluation of 2
            // looks for the item whose value is 2.
            item = cboEvaluatesToOperatorCondition1.Items.FindByValue(Conversions.ToString(wsp.Decision1Evaluation));

            if ((item != null))
            {
                this.cboEvaluatesToOperatorCondition1.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboEvaluatesToOperatorCondition2.Items.FindByValue(Conversions.ToString(wsp.Decision2Evaluation));

            if ((item != null))
            {
                this.cboEvaluatesToOperatorCondition2.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboEvaluatesToOperatorCondition3.Items.FindByValue(Conversions.ToString(wsp.Decision3Evaluation));

            if ((item != null))
            {
                this.cboEvaluatesToOperatorCondition3.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboEvaluatesToOperatorCondition4.Items.FindByValue(Conversions.ToString(wsp.Decision4Evaluation));

            if ((item != null))
            {
                this.cboEvaluatesToOperatorCondition4.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboMessageToPlayCondition1.Items.FindByValue(wsp.Decision1MessageToPlay.ToString());

            if ((item != null))
            {
                this.cboMessageToPlayCondition1.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboMessageToPlayCondition2.Items.FindByValue(wsp.Decision2MessageToPlay.ToString());

            if ((item != null))
            {
                this.cboMessageToPlayCondition2.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboMessageToPlayCondition3.Items.FindByValue(wsp.Decision3MessageToPlay.ToString());

            if ((item != null))
            {
                cboMessageToPlayCondition3.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboMessageToPlayCondition4.Items.FindByValue(wsp.Decision4MessageToPlay.ToString());

            if ((item != null))
            {
                this.cboMessageToPlayCondition4.SelectedItem.Selected = false;
                item.Selected = true;
            }

            // Variables are matched by their Guid text; if the list holds only the fallback item,
            // nothing matches and that item stays selected.
            item = cboVariableCondition1.Items.FindByValue(wsp.Decision1Variable.ToString());

            if ((item != null))
            {
                this.cboVariableCondition1.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboVariableCondition2.Items.FindByValue(wsp.Decision2Variable.ToString());

            if ((item != null))
            {
                this.cboVariableCondition2.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboVariableCondition3.Items.FindByValue(wsp.Decision3Variable.ToString());

            if ((item != null))
            {
                this.cboVariableCondition3.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = cboVariableCondition4.Items.FindByValue(wsp.Decision4Variable.ToString());

            if ((item != null))
            {
                this.cboVariableCondition4.SelectedItem.Selected = false;
                item.Selected = true;
            }

            item = SignGroupDropdown.Items.FindByValue(wsp.SignGroup.ToString());

            if ((item != null))
            {
                this.SignGroupDropdown.SelectedItem.Selected = false;
                item.Selected = true;
            }
            // The plan's sign group is shown but the list is then disabled, so this form cannot
            // move an existing plan to another group.
            SignGroupDropdown.Enabled = false;
            // The else message uses the same select-by-value pattern as the condition rows.
            item = cboMessageToPlayConditionElse.Items.FindByValue(wsp.ElseMessage.ToString());

            if ((item != null))
            {
                this.cboMessageToPlayConditionElse.SelectedItem.Selected = false;
                item.Selected = true;
            }

            // The outside-hours message is selected the same way from the message list.
            item = this.OutsideBusinessHoursDropDown.Items.FindByValue(wsp.OutsideBusinessHoursMessage.ToString());

            if ((item != null))
            {
                this.OutsideBusinessHoursDropDown.SelectedItem.Selected = false;
                item.Selected = true;
            }
            // The business-hours item is found here but selected only after the text fields are
            // filled; selecting it also points the schedule preview at the plan's schedule.
            item = this.BusinessHoursDropDown.Items.FindByValue(wsp.BusinessHours.ToString());
            // Condition values are shown as text; FillPropertiesForSave parses them back with
            // Conversions.ToInteger.
            txtEvaluatesToValueCondition1.Text = Conversions.ToString(wsp.Decision1EvaluateTo);
            txtEvaluatesToValueCondition2.Text = Conversions.ToString(wsp.Decision2EvaluateTo);
            txtEvaluatesToValueCondition3.Text = Conversions.ToString(wsp.Decision3EvaluateTo);
            txtEvaluatesToValueCondition4.Text = Conversions.ToString(wsp.Decision4EvaluateTo);
            txtName.Text = wsp.Name;

            if ((item != null))
            {
                this.BusinessHoursDropDown.SelectedItem.Selected = false;
                item.Selected = true;
                ReadSchedule.ScheduleID = new System.Guid(item.Value.ToString());
            }

            //clear the object
            wsp = null;
        }

        /// <summary>
        /// Puts resource texts into labels, header cells, validator messages and buttons. It runs
        /// on the first request and again whenever ShouldSetCulture returns true, and it sets only
        /// display text, leaving list selections and check boxes untouched.
        /// </summary>
        private void SetUpFormLanguage()
        {
            //set text of all controls from resx
            this.PlayThisMessage1.InnerText = Resources.ZENVAFENWebstrings._1810;
            this.PlayThisMessage2.InnerText = Resources.ZENVAFENWebstrings._1810;
            this.PlayThisMessage3.InnerText = Resources.ZENVAFENWebstrings._1810;
            this.DuringTheseHours1.InnerText = Resources.ZENVAFENWebstrings._2015;
            this.DuringTheseHours2.InnerText = Resources.ZENVAFENWebstrings._2015;
            this.DuringTheseHours3.InnerText = Resources.ZENVAFENWebstrings._2015;
            this.compareScheduledMessage1.ErrorMessage = Resources.ZENVAFENWebstrings._1729;
            this.compareScheduledMessage2.ErrorMessage = Resources.ZENVAFENWebstrings._1730;
            this.compareScheduledMessage3.ErrorMessage = Resources.ZENVAFENWebstrings._1731;
            this.ExplanationForScheduledMessages.InnerHtml = Resources.ZENVAFENWebstrings._1626;
            this.aScheduledMessages.InnerText = Resources.ZENVAFENWebstrings._1625;
            this.DeleteButton.Text = Resources.ZENVAFENWebstrings._116;
            this.lnkInstructions.InnerText = Resources.ZENVAFENWebstrings._1598;
            this.compareElseMessage.ErrorMessage = Resources.ZENVAFENWebstrings._1614;
            this.compareMessage1.ErrorMessage = Resources.ZENVAFENWebstrings._1615;
            this.compareMessage2.ErrorMessage = Resources.ZENVAFENWebstrings._1615;
            this.compareMessage3.ErrorMessage = Resources.ZENVAFENWebstrings._1615;
            this.compareMessage4.ErrorMessage = Resources.ZENVAFENWebstrings._1615;
            this.compareVar1.ErrorMessage = Resources.ZENVAFENWebstrings._1616;
            this.compareVar2.ErrorMessage = Resources.ZENVAFENWebstrings._1616;
            this.compareVar3.ErrorMessage = Resources.ZENVAFENWebstrings._1616;
            this.compareVar4.ErrorMessage = Resources.ZENVAFENWebstrings._1616;
            // The required-name message comes from a template resource with the name label text
            // substituted in by ResourceHelper.ReplaceInString.
            this.reqName.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._119 });
            this.lblMessageToPlayElse.InnerHtml = Resources.ZENVAFENWebstrings._754;
            this.lblBeepHeader.InnerHtml = Resources.ZENVAFENWebstrings._753;
            this.lblPlayMessageHeader.InnerHtml = Resources.ZENVAFENWebstrings._752;
            this.lblEvaluatesToHeader.InnerHtml = Resources.ZENVAFENWebstrings._751;
            this.lblSignVariableHeader.InnerHtml = Resources.ZENVAFENWebstrings._756;
            this.lblIfHeader.InnerHtml = Resources.ZENVAFENWebstrings._750;
            this.lblName.InnerHtml = Resources.ZENVAFENWebstrings._119;
            this.signgroupLabel.InnerHtml = Resources.ZENVAFENWebstrings._813;
            this.valSummary.HeaderText = Resources.ZENVAFENWebstrings._241;
            this.valSignGroupRequired.ErrorMessage = Resources.ZENVAFENWebstrings._1455;
            this.SignGroupValidator.ErrorMessage = Resources.ZENVAFENWebstrings._1455;
            this.OutsideBusinessHoursLabel.InnerHtml = Resources.ZENVAFENWebstrings._1332;
            this.BusinessHoursLabel.InnerHtml = Resources.ZENVAFENWebstrings._1333;
            this.ApplySceduleToAllGroupsCheckBox.Text = Resources.ZENVAFENWebstrings._1334;
            this.aPlans.InnerText = Resources.ZENVAFENWebstrings._1025;

            //javascripts
            this.DeleteButton.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm((ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._490, new string[] { Resources.ZENVAFENWebstrings._1301 }))));
            // The Delete button has just been given a client-side confirm built from a template
            // with the page-title resource inserted; the Add button only needs its caption.
            this.AddButton.Text = Resources.ZENVAFENWebstrings._449;
        }

        /// <summary>
        /// Shows the schedule preview for the selected business-hours schedule. When the hidden
        /// ScheduleId carries an ID, the schedule list is first reloaded through
        /// Utility.LoadSchedules and that ID is selected, then the hidden value is cleared so the
        /// reload happens once per value. Page_Load calls it on the first request, and afterwards
        /// it runs as the list's change handler.
        /// </summary>
        private void BusinessHoursDropDown_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
            if (ScheduleId.Value != string.Empty)
            {
                System.Web.UI.WebControls.DropDownList dd = BusinessHoursDropDown;
                Utility.LoadSchedules(ref dd, false);
                // Assigning back through the property keeps SelectedIndexChanged subscribed
                // exactly once.
                BusinessHoursDropDown = dd;
                BusinessHoursDropDown.Items.FindByValue(ScheduleId.Value).Selected = true;
                ScheduleId.Value = string.Empty;
            }
            ReadSchedule.Visible = true;
            // SelectedItem must be non-null here; its value is parsed as a Guid for the preview,
            // and new Guid throws on text that is not a Guid.
            ReadSchedule.ScheduleID = new System.Guid(BusinessHoursDropDown.SelectedItem.Value.ToString());
        }

        /// <summary>
        /// Binds every drop-down from the database: the site's sign variables and messages, the
        /// evaluation operator lookup, all schedules, and sign groups chosen by mode.
        /// Utility.BindData takes the list as a ListControl by ref, so each list goes through the
        /// local lc and is cast back to DropDownList afterwards. Empty variable, message and
        /// sign-group tables give each list a single fallback item instead of bound rows.
        /// </summary>
        private void LoadLookupData()
        {
            //data objects
            System.Data.DataTable dt = default(System.Data.DataTable);
            System.Data.DataTable dtVars;
            System.Data.DataTable dtMessages;
            System.Data.DataTable dtEvals;
            jaltaRen.Configuration.Data.Schedule s;
            System.Data.DataTable dtSchedules;
            jaltaRen.WallBoard.Data.WallSignMessage sm;

            jaltaRen.WallBoard.Data.WallSignVariable sv = new jaltaRen.WallBoard.Data.WallSignVariable(SiteConfig.getConnectionString());
            jaltaRen.WallBoard.Data.WallSignGroup wsg;

            dtVars = sv.GetAll(new Guid(ViewState[VIEWSTATE_SITEID].ToString()));
            sm = new jaltaRen.WallBoard.Data.WallSignMessage(SiteConfig.getConnectionString());
            dtMessages = sm.GetAll(new Guid(ViewState[VIEWSTATE_SITEID].ToString()));
            dtEvals = jaltaRen.Lookup.Utility.getAllWallSignEvaluationType(SiteConfig.getConnectionString());

            // Chooses the sign-group source by mode: Add lists only the site's groups not yet
            // linked to a plan, Edit lists all the site's groups so the plan's own linked group
            // can still be found and shown. Example: a stored StateManagement.Edit converts to 1
            // and takes the second case.
            switch (Conversions.ToInteger(ViewState[VIEWSTATE_MODE]))
            {
                case (int)StateManagement.Add:
                    dt = jaltaRen.DataUtilities.GetSignGroupsNotLinkedToAPlanBySite(new Guid(ViewState[VIEWSTATE_SITEID].ToString()), SiteConfig.getConnectionString());
                    break;
                case (int)StateManagement.Edit:
                    wsg = new jaltaRen.WallBoard.Data.WallSignGroup(SiteConfig.getConnectionString());
                    dt = wsg.GetAll(new Guid(ViewState[VIEWSTATE_SITEID].ToString()));
                    wsg = null;
                    break;
            }

            // The same operator table is bound to all four condition rows.
            System.Web.UI.WebControls.ListControl lc = cboEvaluatesToOperatorCondition1;
            Utility.BindData(ref lc, ref dtEvals);
            // The cast back is needed because BindData hands back a ListControl reference.
            cboEvaluatesToOperatorCondition1 = (System.Web.UI.WebControls.DropDownList)lc;
            lc = cboEvaluatesToOperatorCondition2;
            Utility.BindData(ref lc, ref dtEvals);
            cboEvaluatesToOperatorCondition2 = (System.Web.UI.WebControls.DropDownList)lc;
            lc = cboEvaluatesToOperatorCondition3;
            Utility.BindData(ref lc, ref dtEvals);
            cboEvaluatesToOperatorCondition3 = (System.Web.UI.WebControls.DropDownList)lc;
            lc = cboEvaluatesToOperatorCondition4;
            Utility.BindData(ref lc, ref dtEvals);
            cboEvaluatesToOperatorCondition4 = (System.Web.UI.WebControls.DropDownList)lc;

            // With no variables for the site, each of the four variable lists gets one fallback
            // item whose value is 0.
            if (dtVars.Rows.Count > 0)
            {
                lc = cboVariableCondition1;
                Utility.BindData(ref lc, ref dtVars);
                cboVariableCondition1 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = cboVariableCondition2;
                Utility.BindData(ref lc, ref dtVars);
                cboVariableCondition2 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = cboVariableCondition3;
                Utility.BindData(ref lc, ref dtVars);
                cboVariableCondition3 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = cboVariableCondition4;
                Utility.BindData(ref lc, ref dtVars);
                cboVariableCondition4 = (System.Web.UI.WebControls.DropDownList)lc;
            }
            else
            {
                cboVariableCondition1.Items.Add(new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1611, Conversions.ToString(0)));
                cboVariableCondition2.Items.Add(new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1611, Conversions.ToString(0)));
                cboVariableCondition3.Items.Add(new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1611, Conversions.ToString(0)));
                cboVariableCondition4.Items.Add(new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1611, Conversions.ToString(0)));
            }

            // The message table feeds nine lists: four condition rows, the else row, the
            // outside-hours list and the three scheduled-message rows.
            if (dtMessages.Rows.Count > 0)
            {
                lc = cboMessageToPlayCondition1;
                Utility.BindData(ref lc, ref dtMessages);
                cboMessageToPlayCondition1 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = cboMessageToPlayCondition2;
                Utility.BindData(ref lc, ref dtMessages);
                cboMessageToPlayCondition2 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = cboMessageToPlayCondition3;
                Utility.BindData(ref lc, ref dtMessages);
                cboMessageToPlayCondition3 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = cboMessageToPlayCondition4;
                Utility.BindData(ref lc, ref dtMessages);
                cboMessageToPlayCondition4 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = cboMessageToPlayConditionElse;
                Utility.BindData(ref lc, ref dtMessages);
                cboMessageToPlayConditionElse = (System.Web.UI.WebControls.DropDownList)lc;
                lc = OutsideBusinessHoursDropDown;
                Utility.BindData(ref lc, ref dtMessages);
                OutsideBusinessHoursDropDown = (System.Web.UI.WebControls.DropDownList)lc;
                lc = MessageToPlayDuringHours1;
                Utility.BindData(ref lc, ref dtMessages);
                MessageToPlayDuringHours1 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = MessageToPlayDuringHours2;
                Utility.BindData(ref lc, ref dtMessages);
                MessageToPlayDuringHours2 = (System.Web.UI.WebControls.DropDownList)lc;
                lc = MessageToPlayDuringHours3;
                Utility.BindData(ref lc, ref dtMessages);
                MessageToPlayDuringHours3 = (System.Web.UI.WebControls.DropDownList)lc;
            }
            else
            {
                // With no messages for the site, each message list gets a fallback item at index 0
                // whose value is Guid.Empty.
                cboMessageToPlayCondition1.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                cboMessageToPlayCondition2.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                cboMessageToPlayCondition3.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                cboMessageToPlayCondition4.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                cboMessageToPlayConditionElse.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                this.OutsideBusinessHoursDropDown.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                this.MessageToPlayDuringHours1.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                this.MessageToPlayDuringHours2.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                this.MessageToPlayDuringHours3.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
                lc = this.OutsideBusinessHoursDropDown;
                Utility.BindData(ref lc, ref dtMessages);
                OutsideBusinessHoursDropDown = (System.Web.UI.WebControls.DropDownList)lc;
                this.OutsideBusinessHoursDropDown.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1613, System.Guid.Empty.ToString()));
            }
            //Now get schedule and bind the schedule DropDown
            s = new jaltaRen.Configuration.Data.Schedule(SiteConfig.getConnectionString());
            // Schedules are read with getAll and no site argument, and the same table fills the
            // business-hours list and the three scheduled-message schedule lists.
            dtSchedules = s.getAll();
            s = null;
            lc = BusinessHoursDropDown;
            Utility.BindData(ref lc, ref dtSchedules);
            // Reassigning through the BusinessHoursDropDown property re-wires its change handler
            // once.
            BusinessHoursDropDown = (System.Web.UI.WebControls.DropDownList)lc;
            lc = ScheduleForMessageToPlayDuringHours1;
            Utility.BindData(ref lc, ref dtSchedules);
            ScheduleForMessageToPlayDuringHours1 = (System.Web.UI.WebControls.DropDownList)lc;
            lc = ScheduleForMessageToPlayDuringHours2;
            Utility.BindData(ref lc, ref dtSchedules);
            ScheduleForMessageToPlayDuringHours2 = (System.Web.UI.WebControls.DropDownList)lc;
            lc = ScheduleForMessageToPlayDuringHours3;
            Utility.BindData(ref lc, ref dtSchedules);
            ScheduleForMessageToPlayDuringHours3 = (System.Web.UI.WebControls.DropDownList)lc;
            if ((BusinessHoursDropDown.SelectedItem != null))
            {
                // Points the preview at the list's default selection so a new plan shows a
                // schedule before any change.
                ReadSchedule.ScheduleID = new System.Guid(BusinessHoursDropDown.SelectedItem.Value.ToString());
            }
            //signgroups
            if (dt.Rows.Count > 0)
            {
                lc = SignGroupDropdown;
                Utility.BindData(ref lc, ref dt);
                SignGroupDropdown = (System.Web.UI.WebControls.DropDownList)lc;
            }
            else
            {
                // In Add mode an empty table means every group of the site is already linked to a
                // plan, so only the fallback item with Guid.Empty is offered.
                SignGroupDropdown.Items.Add(new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._1612, System.Guid.Empty.ToString()));
            }
        }

        /// <summary>
        /// Deletes the plan stored in ViewState unless it is the site's only plan. The check marks
        /// ucServerValidator invalid with a header and message, and the delete runs only while that
        /// validator is still valid. After deleting, it fires a WallBoardDataUpdate event for the
        /// site and reopens this page with ID=0 for the same site.
        /// </summary>
        private void DeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            System.Data.DataTable dt;

            jaltaRen.WallBoard.Data.WallSignPlan p = new jaltaRen.WallBoard.Data.WallSignPlan(SiteConfig.getConnectionString());
            //right now the only reason you cant delete a plan is because there needs to be one
            // so make sure viewstate site matches this plan and its the only one left
            dt = p.GetAll(new Guid(ViewState[VIEWSTATE_SITEID].ToString()));

            // Example: a site with one plan returns one row, so the validator is set invalid and
            // the page redisplays with its message instead of deleting.
            if (dt.Rows.Count == 1)
            {
                PFServerSideValidator localucServerValidator = ucServerValidator;
                localucServerValidator.HeaderText = Resources.ZENVAFENWebstrings._241;
                localucServerValidator.ErrorMessage = Resources.ZENVAFENWebstrings._1466;
                localucServerValidator.IsValid = false;
            }

            if ((ucServerValidator.IsValid))
            {
                p.Delete(new Guid(ViewState[VIEWSTATE_ID].ToString()));
                p = null;
                // This event carries the site ID, whereas Save passes the plan ID.
                Utility.FireWallBoardEvent((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes)jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes.WallBoardDataUpdate, new Guid(ViewState[VIEWSTATE_SITEID].ToString()));
                Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignPlan.aspx?ID=0&SiteID=" + ViewState[VIEWSTATE_SITEID]);
            }
        }

        /// <summary>
        /// Persists the form. Add creates a new business object, fills it and stores the ID
        /// returned by AddNew in ViewState; Edit loads the existing plan by ID so fields the form
        /// leaves alone keep their stored values, fills it and calls Update. Either way the mode
        /// becomes Edit afterwards, so saving the same form again updates the plan just created
        /// rather than inserting another.
        /// </summary>
        protected override void Save()
        {
            //local vars
            jaltaRen.WallBoard.Business.WallSignPlan w;

            switch (Conversions.ToInteger(ViewState[VIEWSTATE_MODE]))
            {
                case (int)StateManagement.Add:
                    w = new jaltaRen.WallBoard.Business.WallSignPlan(SiteConfig.getConnectionString());
                    FillPropertiesForSave(ref w);
                    // The new ID must be in ViewState before the tree selection and the event
                    // below, since both read it.
                    ViewState[VIEWSTATE_ID] = w.AddNew().ToString();
                    break;
                case (int)StateManagement.Edit:
                    w = new jaltaRen.WallBoard.Business.WallSignPlan(SiteConfig.getConnectionString(), new Guid(ViewState[VIEWSTATE_ID].ToString()));
                    FillPropertiesForSave(ref w);
                    w.Update();
                    break;
            }
            // A saved plan now exists, so Delete is enabled.
            DeleteButton.Enabled = true;
            pfWallSignTree.SetTreeNodeSelection(WallSignTree.NodeLevel.WallSignPlan, new Guid(ViewState[VIEWSTATE_ID].ToString()), new Guid(ViewState[VIEWSTATE_SITEID].ToString()), System.Guid.Empty);
            ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
            w = null;
            jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes wallboardCommandType = (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes)jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes.WallBoardDataUpdate;
            // Fires WallBoardDataUpdate with the ID of the plan just saved.
            Utility.FireWallBoardEvent(wallboardCommandType, new Guid(ViewState[VIEWSTATE_ID].ToString()));
        }
        /// <summary>
        /// Copies the form into the plan object. Condition 1 beep is always copied, its value only when checked. For
        /// conditions 2 to 4 they are copied only when that condition is checked, so an unchecked
        /// condition keeps its previously loaded values.
        /// </summary>
        private void FillPropertiesForSave(ref jaltaRen.WallBoard.Business.WallSignPlan wbPlan)
        {
            // w and wbPlan refer to the same object, so setting properties on w changes the
            // caller's object; the final assignment leaves the ref parameter on that same object.
            jaltaRen.WallBoard.Business.WallSignPlan w = wbPlan;

            // Copied on every save, straight from the check box.
            w.ApplyBusHoursToAllPlansOnSite = ApplySceduleToAllGroupsCheckBox.Checked;
            //sets all of the Variables
            w.Decision1Active = chkIfCondition1.Checked;
            w.Decision1BeepAtEnd = chkBeepCondition1.Checked;
            // Parsed only when condition 1 is checked, so a blank value is accepted when the
            // condition is off. Conversions.ToInteger throws on text that is not a number.
            if ((chkIfCondition1.Checked))
            {
                w.Decision1EvaluateTo = Conversions.ToInteger(txtEvaluatesToValueCondition1.Text);
            }

            // Each list value is copied only when an item is selected; a list with no selection
            // leaves the property as it was.
            if ((chkIfCondition1.Checked))
            {
                if ((cboEvaluatesToOperatorCondition1.SelectedItem != null))
                {
                    w.Decision1Evaluation = Conversions.ToInteger(cboEvaluatesToOperatorCondition1.SelectedItem.Value);
                }

                if ((cboMessageToPlayCondition1.SelectedItem != null))
                {
                    w.Decision1MessageToPlay = new System.Guid(cboMessageToPlayCondition1.SelectedItem.Value.ToString());
                }

                if ((cboVariableCondition1.SelectedItem != null))
                {
                    w.Decision1Variable = new System.Guid(cboVariableCondition1.SelectedItem.Value.ToString());
                }
            }
            // Active flags are always written, so unchecking a row turns it off while its other
            // values stay as loaded.
            w.Decision2Active = chkIfCondition2.Checked;

            if ((chkIfCondition2.Checked))
            {
                w.Decision2BeepAtEnd = chkBeepCondition2.Checked;
                // Example: the text 15 becomes 15, while an empty or non-numeric box makes
                // Conversions.ToInteger throw; for this row that can only happen when it is
                // checked.
                w.Decision2EvaluateTo = Conversions.ToInteger(txtEvaluatesToValueCondition2.Text);

                if ((cboEvaluatesToOperatorCondition2.SelectedItem != null))
                {
                    w.Decision2Evaluation = Conversions.ToInteger(cboEvaluatesToOperatorCondition2.SelectedItem.Value);
                }

                if ((cboMessageToPlayCondition2.SelectedItem != null))
                {
                    w.Decision2MessageToPlay = new System.Guid(cboMessageToPlayCondition2.SelectedItem.Value.ToString());
                }

                if ((cboVariableCondition2.SelectedItem != null))
                {
                    w.Decision2Variable = new System.Guid(cboVariableCondition2.SelectedItem.Value.ToString());
                }
            }
            // Rows 3 and 4 follow the same rules as row 2, beep included.
            w.Decision3Active = chkIfCondition3.Checked;

            if ((chkIfCondition3.Checked))
            {
                w.Decision3BeepAtEnd = chkBeepCondition3.Checked;
                w.Decision3EvaluateTo = Conversions.ToInteger(txtEvaluatesToValueCondition3.Text);

                if ((cboEvaluatesToOperatorCondition3.SelectedItem != null))
                {
                    w.Decision3Evaluation = Conversions.ToInteger(cboEvaluatesToOperatorCondition3.SelectedItem.Value);
                }

                if ((cboMessageToPlayCondition3.SelectedItem != null))
                {
                    w.Decision3MessageToPlay = new System.Guid(cboMessageToPlayCondition3.SelectedItem.Value.ToString());
                }

                if ((cboVariableCondition3.SelectedItem != null))
                {
                    w.Decision3Variable = new System.Guid(cboVariableCondition3.SelectedItem.Value.ToString());
                }
            }
            w.Decision4Active = chkIfCondition4.Checked;

            if ((chkIfCondition4.Checked))
            {
                w.Decision4BeepAtEnd = chkBeepCondition4.Checked;
                w.Decision4EvaluateTo = Conversions.ToInteger(txtEvaluatesToValueCondition4.Text);

                if ((cboEvaluatesToOperatorCondition4.SelectedItem != null))
                {
                    w.Decision4Evaluation = Conversions.ToInteger(cboEvaluatesToOperatorCondition4.SelectedItem.Value);
                }

                if ((cboMessageToPlayCondition4.SelectedItem != null))
                {
                    w.Decision4MessageToPlay = new System.Guid(cboMessageToPlayCondition4.SelectedItem.Value.ToString());
                }

                if ((cboVariableCondition4.SelectedItem != null))
                {
                    w.Decision4Variable = new System.Guid(cboVariableCondition4.SelectedItem.Value.ToString());
                }
            }

            // The else message and its beep are copied on every save, regardless of any condition
            // check box.
            w.ElseMessageBeep = chkBeepConditionElse.Checked;

            if ((cboMessageToPlayConditionElse.SelectedItem != null))
            {
                w.ElseMessage = new System.Guid(cboMessageToPlayConditionElse.SelectedItem.Value.ToString());
            }

            w.Name = txtName.Text;

            // Sign group, outside-hours message and business hours are each copied only when their
            // list has a selected item.
            if ((SignGroupDropdown.SelectedItem != null))
            {
                w.SignGroup = new System.Guid(SignGroupDropdown.SelectedItem.Value.ToString());
            }

            if ((OutsideBusinessHoursDropDown.SelectedItem != null))
            {
                w.OutsideBusinessHoursMessage = new System.Guid(this.OutsideBusinessHoursDropDown.SelectedItem.Value.ToString());
            }

            if ((BusinessHoursDropDown.SelectedItem != null))
            {
                w.BusinessHours = new System.Guid(this.BusinessHoursDropDown.SelectedItem.Value.ToString());
            }

            // The site ID comes from ViewState for both Add and Edit.
            w.SiteID = new System.Guid(ViewState[VIEWSTATE_SITEID].ToString());

            // The three flags are always written; the message IDs below depend on them.
            w.ScheduledMessage1Active = chkScheduledMessage1.Checked;
            w.ScheduledMessage2Active = chkScheduledMessage2.Checked;
            w.ScheduledMessage3Active = chkScheduledMessage3.Checked;


            // A checked row saves its message ID and an unchecked one saves Guid.Empty. Example:
            // row 2 unchecked with a message still selected saves ScheduleMessage2Pkey as
            // Guid.Empty. SelectedItem is read without a null check, so a checked row needs a list
            // with items.
            if (chkScheduledMessage1.Checked)
            {
                w.ScheduleMessage1Pkey = new System.Guid(this.MessageToPlayDuringHours1.SelectedItem.Value.ToString());
            }
            else
            {
                w.ScheduleMessage1Pkey = System.Guid.Empty;
            }

            if (chkScheduledMessage2.Checked)
            {
                w.ScheduleMessage2Pkey = new System.Guid(this.MessageToPlayDuringHours2.SelectedItem.Value.ToString());
            }
            else
            {
                w.ScheduleMessage2Pkey = System.Guid.Empty;
            }

            if (chkScheduledMessage3.Checked)
            {
                w.ScheduleMessage3Pkey = new System.Guid(this.MessageToPlayDuringHours3.SelectedItem.Value.ToString());
            }
            else
            {
                w.ScheduleMessage3Pkey = System.Guid.Empty;
            }


            // Schedule IDs are saved whatever the row's check box says, falling back to Guid.Empty
            // only when the list has no selected item.
            if ((ScheduleForMessageToPlayDuringHours1.SelectedItem != null))
            {
                w.ScheduleMessage1SchedulePkey = new System.Guid(this.ScheduleForMessageToPlayDuringHours1.SelectedItem.Value.ToString());
            }
            else
            {
                w.ScheduleMessage1SchedulePkey = System.Guid.Empty;
            }

            if ((ScheduleForMessageToPlayDuringHours2.SelectedItem != null))
            {
                w.ScheduleMessage2SchedulePkey = new System.Guid(this.ScheduleForMessageToPlayDuringHours2.SelectedItem.Value.ToString());
            }
            else
            {
                w.ScheduleMessage2SchedulePkey = System.Guid.Empty;
            }

            if ((ScheduleForMessageToPlayDuringHours3.SelectedItem != null))
            {
                w.ScheduleMessage3SchedulePkey = new System.Guid(this.ScheduleForMessageToPlayDuringHours3.SelectedItem.Value.ToString());
            }
            else
            {
                w.ScheduleMessage3SchedulePkey = System.Guid.Empty;
            }

            wbPlan = w;
        }
        /// <summary>
        /// Goes to the variable page for a new variable. It uses the ViewState copy of the site,
        /// because the SiteID field is empty on a postback.
        /// </summary>
        private void AddButtonClick()
        {
            // Response.Redirect ends the current response, so nothing runs after this call.
            this.Response.Redirect("/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignVariable.aspx?ID=0&SiteID=" + ViewState[VIEWSTATE_SITEID]);
        }

        /// <summary>
        /// Click handler wired by the AddButton property setter; it hands straight over to
        /// AddButtonClick.
        /// </summary>
        private void AddButton_Click(System.Object sender, System.EventArgs e)
        {
            AddButtonClick();
        }
    }
}
