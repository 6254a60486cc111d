/*
 * Lets a signed-in user create or edit one email contact group (name, description and a shared
 * flag) on an ASP.NET Web Forms page. On the first request the ID query value decides the mode: a
 * non-empty Guid loads that group for editing, otherwise the page starts in add mode. Both the
 * mode and the key are kept in ViewState so that postbacks can use them. The save buttons check
 * validation, then SaveContactGroup creates or updates the ContactGroup according to that mode. A
 * group whose FKUser is Guid.Empty counts as shared; any other FKUser must match the session user
 * before the group is loaded or saved.
 */
namespace DalvoRia
{
    using System;

    /// <summary>
    /// The IRequiresSessionState marker makes ASP.NET load session state for this page, which the
    /// session user key lookups below rely on.
    /// </summary>
    public class EditMyEmailContactGroup : BaseSecurityManageContacts, System.Web.SessionState.IRequiresSessionState
    {
        private const int RESOURCE_MY_EMAIL_CONTACT_GROUP = 275;
        private const int RESOURCE_EDIT_MY_EMAIL_CONTACT_GROUP = 479;
        private const int RESOURCE_EDIT_MY_EMAIL_CONTACT_GROUP_MEMBERS = 480;
        private const int RESOURCE_ADD_CONTACT_GROUP = 796;
        private const string VIEWSTATE_MODE = "Mode";
        private const string VIEWSTATE_PKEY = "ID";

        private enum StateManagement
        {
            AddNew,
            Edit
        }

        public EditMyEmailContactGroup()
        {
            // Page_Init and Page_Load are attached here in the constructor, so they run for every
            // request, postbacks included.
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// Profile, ApplicationInstance and Master hide the base members with strongly typed casts
        /// of the same objects.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        #region " Web Form Designer Generated Code "

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private global::System.Web.UI.WebControls.Button _btnSaveAndAdd;
        private global::System.Web.UI.WebControls.Button _btnSave;
        private global::System.Web.UI.WebControls.Button _btnClear;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDescription;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblShared;
        protected global::System.Web.UI.WebControls.CheckBox chkShared;
        protected global::System.Web.UI.WebControls.HyperLink lnkMainPage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCurrentPage;
        protected global::System.Web.UI.WebControls.HyperLink lnkEditMembers;

        /// <summary>
        /// The setter detaches the click handler from any previous button before attaching it to
        /// the new one, so one assigned button gets exactly one btnSaveAndAdd_Click subscription.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSaveAndAdd
        {
            get
            {
                return _btnSaveAndAdd;
            }
            set
            {
                EventHandler midHandler = btnSaveAndAdd_Click;
                if (_btnSaveAndAdd != null)
                {
                    _btnSaveAndAdd.Click -= midHandler;
                }

                _btnSaveAndAdd = value;
                if (_btnSaveAndAdd != null)
                {
                    _btnSaveAndAdd.Click += midHandler;
                }
            }
        }

        protected global::System.Web.UI.WebControls.Button btnSave
        {
            get
            {
                return _btnSave;
            }
            set
            {
                EventHandler midHandler = btnSave_Click;
                if (_btnSave != null)
                {
                    _btnSave.Click -= midHandler;
                }

                _btnSave = value;
                if (_btnSave != null)
                {
                    _btnSave.Click += midHandler;
                }
            }
        }

        protected global::System.Web.UI.WebControls.Button btnClear
        {
            get
            {
                return _btnClear;
            }
            set
            {
                EventHandler midHandler = btnClear_Click;
                if (_btnClear != null)
                {
                    _btnClear.Click -= midHandler;
                }

                _btnClear = value;
                if (_btnClear != null)
                {
                    _btnClear.Click += midHandler;
                }
            }
        }

        protected global::System.Web.UI.WebControls.RequiredFieldValidator valDescription;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator valName;
        protected global::System.Web.UI.WebControls.ValidationSummary valSummary;

        #endregion

        #region " Private Functions "

        private void Page_Init(object sender, System.EventArgs e)
        {
            InitializeComponent();
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The title is rebuilt on every request, while the header text and labels below are
            // set only on the first request.
            this.Page.Title = Resources.ZENVAFENWebstrings._13 + " (" + Resources.ZENVAFENWebstrings._275 + ")";

            if (!IsPostBack)
            {
                // An empty Guid from this parse selects add mode in the branch below.
                System.Guid key = Utility.GetGuidFromString(Request.QueryString[VIEWSTATE_PKEY]);
                
                // The key is stored as a string. SaveContactGroup later turns it back into a Guid
                // with Guid.Parse, so it must stay a valid Guid string. In add mode this is the
                // empty Guid.
                ViewState[VIEWSTATE_PKEY] = key.ToString();
                if (!key.Equals(Guid.Empty))
                {
                    // getData may redirect away if the group belongs to another user, so the
                    // settings that follow apply only when the caller may see the group.
                    this.getData(key);
                    Master.PageheaderControlTitle = RESOURCE_EDIT_MY_EMAIL_CONTACT_GROUP.ToString();
                    Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._13;
                    // SaveContactGroup reads this mode on later postbacks and unboxes it with a
                    // cast, so it has to be set here on the first request.
                    ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
                    lnkEditMembers.Enabled = true;
                    // The members page gets the same key that was stored in ViewState.
                    lnkEditMembers.NavigateUrl = string.Format("~/webforms/myoptions/EditMyEmailContactGroupMembers.aspx?pageTitleKey=275&sectionTitleKey=13&ID={0}", ViewState[VIEWSTATE_PKEY]);
                }
                else
                {
                    ViewState[VIEWSTATE_MODE] = StateManagement.AddNew;
                    Master.PageheaderControlTitle = Resources.ZENVAFENWebstrings._275;
                    Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._13;
                    // New entries can't have members associated
                    lnkEditMembers.Enabled = false;
                }

                this.SetUpFormLanguage();
            }
        }

        private void SetUpFormLanguage()
        {

            lblName.InnerHtml = Resources.ZENVAFENWebstrings._119;
            lblDescription.InnerHtml = Resources.ZENVAFENWebstrings._124;
            lblShared.InnerHtml = Resources.ZENVAFENWebstrings.Contacts_SharedContactGroup;

            btnSave.Text = Resources.ZENVAFENWebstrings._191;
            btnSaveAndAdd.Text = Resources.ZENVAFENWebstrings._188;
            btnClear.Text = Resources.ZENVAFENWebstrings._190;

            valName.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._119 });
            valDescription.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._124 });
            valSummary.HeaderText = Resources.ZENVAFENWebstrings._241;

            lnkEditMembers.Text = Resources.ZENVAFENWebstrings._480;
            lnkMainPage.Text = Resources.ZENVAFENWebstrings._275;
            lblCurrentPage.InnerHtml = Resources.ZENVAFENWebstrings._479;
        }

        /// <summary>
        /// Loads the group by its key into the form. A group with a non-empty FKUser that differs
        /// from the session user sends the browser back to the group list instead.
        /// </summary>
        private void getData(Guid aDeviceID)
        {
            jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup obj = jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup.GetByID(aDeviceID);
            if (!obj.FKUser.Equals(Guid.Empty) && !LoginHelper.GetSessionUserKey().Equals(obj.FKUser))
            {
                Response.Redirect("MyEmailContactGroups.aspx?pageTitleKey=275&sectionTitleKey=13");
                return;
            }

            txtName.Text = obj.Name;
            txtDescription.Text = obj.Description;
            // Shared is shown as checked exactly when the group has no owning user.
            chkShared.Checked = obj.FKUser == Guid.Empty;

            obj = null;
        }

        /// <summary>
        /// Creates or updates a group from the form fields. Checking shared stores FKUser as
        /// Guid.Empty; leaving it unchecked makes the session user the owner.
        /// </summary>
        private void SaveContactGroup()
        {
            switch ((StateManagement)ViewState[VIEWSTATE_MODE])
            {
                case StateManagement.AddNew:
                    jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup objNew = jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup.New();
                    if (chkShared.Checked)
                    {
                        objNew.FKUser = Guid.Empty;
                    }
                    else
                    {
                        objNew.FKUser = LoginHelper.GetSessionUserKey();
                    }
                    
                    objNew.Name = txtName.Text;
                    objNew.Description = txtDescription.Text;
                    // Either branch ends with SiteRefId equal to AssociatedSite, because the else
                    // branch stores Guid.Empty only when AssociatedSite is already empty.
                    if (jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite != Guid.Empty)
                    {
                        objNew.SiteRefId = jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite;
                    } else {
                        objNew.SiteRefId = System.Guid.Empty;
                    }
                    objNew.Save();
                    break;

                case StateManagement.Edit:


                    jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup obj = jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup.GetByID(System.Guid.Parse(ViewState[VIEWSTATE_PKEY].ToString()));
                    // When the stored group belongs to another user, the method returns without
                    // saving. Its callers go on anyway: btnSave still redirects, and btnSaveAndAdd
                    // still clears the form.
                    if (!obj.FKUser.Equals(Guid.Empty) && !LoginHelper.GetSessionUserKey().Equals(obj.FKUser))
                    {
                        return;
                    }
                    if (chkShared.Checked)
                    {
                        obj.FKUser = Guid.Empty;
                    }
                    else
                    {
                        obj.FKUser = LoginHelper.GetSessionUserKey();
                    }

                    obj.Name = txtName.Text;
                    obj.Description = txtDescription.Text;
                    // Same site assignment as in the add branch.
                    if (jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite != Guid.Empty)
                    {
                        obj.SiteRefId = jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite;
                    } else {
                        obj.SiteRefId = System.Guid.Empty;
                    }
                    obj.Save();
                    break;
            }
        }

        #endregion

        #region " Control Events "

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // IsValid reflects the required-field validators for name and description, so an empty
            // field stops the save.
            if (!this.IsValid)
            {
                return;
            }
            SaveContactGroup();

            Response.Redirect("MyEmailContactGroups.aspx?pageTitleKey=275&sectionTitleKey=13");
        }

        /// <summary>
        /// Empties the inputs and unchecks shared. It leaves the mode and the stored key unchanged.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            txtName.Text = null;
            txtDescription.Text = null;
            chkShared.Checked = false;
        }

        /// <summary>
        /// Saves and then stays on the page. Clearing the form and forcing AddNew makes the next
        /// save create a new group, even if this page was opened to edit one. For example, editing
        /// group A and pressing this button updates A, and the next save adds a fresh group.
        /// </summary>
        private void btnSaveAndAdd_Click(object sender, System.EventArgs e)
        {
            if (!this.IsValid)
            {
                return;
            }
            SaveContactGroup();
            this.btnClear_Click(null, null);
            ViewState[VIEWSTATE_MODE] = StateManagement.AddNew;
        }
        #endregion

    }
}
