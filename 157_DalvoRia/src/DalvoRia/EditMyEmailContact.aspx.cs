/*
 * Serves a web form for adding or editing one email contact that belongs to the signed-in user. On
 * the first request Page_Load reads the ID query value, loads the contact when the value is not
 * Guid.Empty, and records the mode and key in ViewState. On later postbacks SaveContact reads
 * those ViewState values back. The button handlers wired in Page_Init validate first, then save
 * and either return to the contact list or clear the form for another new entry. An ownership
 * check runs both on load and on save; contacts with an empty FKUser pass it.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;

namespace DalvoRia
{
    public class EditMyEmailContact : BaseSecurityManageContacts, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFirstName;
        protected System.Web.UI.HtmlControls.HtmlInputText txtFirstName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblLastName;
        protected System.Web.UI.HtmlControls.HtmlInputText txtLastName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblEmailAddress;
        protected System.Web.UI.HtmlControls.HtmlInputText txtEmailAddress;
        protected System.Web.UI.WebControls.HyperLink lnkMainPage;
        protected System.Web.UI.WebControls.Button btnSaveAndAdd;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnClear;
        protected System.Web.UI.WebControls.RequiredFieldValidator valFirstName;
        protected System.Web.UI.WebControls.RequiredFieldValidator valLastName;
        protected System.Web.UI.WebControls.RequiredFieldValidator valEmailaddress;
        protected System.Web.UI.WebControls.ValidationSummary valSummary;

        /// <summary>
        /// Page_Load writes both ViewState keys and SaveContact reads them back, so renaming either
        /// one breaks the round trip between requests.
        /// </summary>
        private const string VIEWSTATE_MODE = "Mode";
        private const string VIEWSTATE_PKEY = "PKEY";
        private const int RESOURCE_MY_EMAIL_CONTACTS = 274;
        private const int RESOURCE_EDIT_CONTACT = 794;
        private const int RESOURCE_ADD_CONTACT = 795;

        /// <summary>
        /// The mode is stored boxed in ViewState and cast back in SaveContact, and a missing value
        /// there counts as AddNew.
        /// </summary>
        private enum StateManagement
        {
            AddNew = 0,
            Edit = 1
        }

        /// <summary>
        /// The handlers are attached explicitly here, so Page_Init and Page_Load run whatever their
        /// names are.
        /// </summary>
        public EditMyEmailContact()
        {
            this.Init += new EventHandler(Page_Init);
            this.Load += new EventHandler(Page_Load);
        }

        /// <summary>
        /// Hides the base Master with a typed cast so the header and RightHandText properties can
        /// be set; if the page uses another master type, the cast throws InvalidCastException.
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// The null guards let the page run when a button is absent from the markup, but
        /// SetUpFormLanguage still sets text on all three buttons.
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
            if (btnSaveAndAdd != null)
            {
                btnSaveAndAdd.Click += new EventHandler(btnSaveAndAdd_Click);
            }
            if (btnSave != null)
            {
                btnSave.Click += new EventHandler(btnSave_Click);
            }
            if (btnClear != null)
            {
                btnClear.Click += new EventHandler(btnClear_Click);
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = Resources.ZENVAFENWebstrings._13 + " (" + Resources.ZENVAFENWebstrings._274 + ")";
            // On postbacks the form values and ViewState already carry the state, so loading, mode
            // selection and label setup happen only once.
            if (!this.IsPostBack)
            {
                Guid contactId = Utility.GetGuidFromString(this.Request.QueryString["ID"]);
                // The key is stored as a string even when it is empty, and SaveContact parses it
                // back only in Edit mode.
                this.ViewState[VIEWSTATE_PKEY] = contactId.ToString();
                if (!contactId.Equals(Guid.Empty))
                {
                    GetExistingContact(contactId);
                    this.ViewState[VIEWSTATE_MODE] = StateManagement.Edit;
                    Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._13;
                    Master.PageheaderControlTitle = RESOURCE_EDIT_CONTACT.ToString();
                }
                else
                {
                    this.ViewState[VIEWSTATE_MODE] = StateManagement.AddNew;
                    Master.PageheaderControlTitle = RESOURCE_ADD_CONTACT.ToString();
                }
                SetUpFormLanguage();
            }
        }

        private void SetUpFormLanguage()
        {
            Master.PageheaderControlSectionName = Resources.ZENVAFENWebstrings._13;
            Master.PageheaderControlTitle = Resources.ZENVAFENWebstrings._13;
            lblFirstName.InnerHtml = Resources.ZENVAFENWebstrings._276;
            lblLastName.InnerHtml = Resources.ZENVAFENWebstrings._277;
            lblEmailAddress.InnerHtml = Resources.ZENVAFENWebstrings._278;
            btnSave.Text = Resources.ZENVAFENWebstrings._191;
            btnSaveAndAdd.Text = Resources.ZENVAFENWebstrings._188;
            lnkMainPage.Text = Resources.ZENVAFENWebstrings._274;
            btnClear.Text = Resources.ZENVAFENWebstrings._190;
            valSummary.HeaderText = Resources.ZENVAFENWebstrings._241;
            valFirstName.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._276 });
            valLastName.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._277 });
            valEmailaddress.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new string[] { Resources.ZENVAFENWebstrings._278 });
        }

        /// <summary>
        /// If the contact has an owner and that owner is not the session user, the user is sent
        /// back to the contact list instead of seeing the fields. For example, a contact with
        /// FKUser = Guid.Empty is shown to anyone, while one owned by user A redirects user B.
        /// </summary>
        private void GetExistingContact(Guid aContactId)
        {
            Contact contact = Entity<Contact>.GetByID(aContactId);
            if (!contact.FKUser.Equals(Guid.Empty) && !LoginHelper.GetSessionUserKey().Equals(contact.FKUser))
            {
                this.Response.Redirect("MyEmailContacts.aspx?pageTitleKey=274&sectionTitleKey=13");
                return;
            }
            txtFirstName.Value = contact.FirstName;
            txtLastName.Value = contact.LastName;
            txtEmailAddress.Value = contact.EmailAddress;
            Master.RightHandText = contact.FirstName + " " + contact.LastName;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Nulling the inputs empties them on the next render, so the required-field validators
            // reject a submit until all three fields are filled again.
            txtEmailAddress.Value = null;
            txtFirstName.Value = null;
            txtLastName.Value = null;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // IsValid reflects the three RequiredFieldValidators, and on failure the page
            // re-renders with valSummary listing the messages.
            if (!this.IsValid)
            {
                return;
            }
            SaveContact();
            this.Response.Redirect("MyEmailContacts.aspx?pageTitleKey=274&sectionTitleKey=13");
        }

        private void SaveContact()
        {
            ContactCollection contacts = new ContactCollection();
            object modeValue = this.ViewState[VIEWSTATE_MODE];
            // A null mode, for example when ViewState holds nothing, falls back to creating a new
            // contact.
            StateManagement mode = modeValue == null ? StateManagement.AddNew : (StateManagement)modeValue;

            if (mode == StateManagement.AddNew)
            {
                Contact newContact = Entity<Contact>.New();
                newContact.FirstName = txtFirstName.Value;
                newContact.LastName = txtLastName.Value;
                newContact.EmailAddress = txtEmailAddress.Value;
                newContact.HideInReports = false;
                newContact.IsAutogenerated = false;
                newContact.FKUser = LoginHelper.GetSessionUserKey();
                contacts.Add(newContact);
                contacts.SaveCollection();
            }
            else if (mode == StateManagement.Edit)
            {
                // The Guid string stored by Page_Load is parsed back here, and the contact is
                // fetched again instead of reusing the one loaded on first view.
                Guid contactId = new Guid(this.ViewState[VIEWSTATE_PKEY].ToString());
                Contact existingContact = Entity<Contact>.GetByID(contactId);
                // A contact owned by someone else is left unchanged without any message;
                // btnSave_Click still redirects afterward.
                if (!existingContact.FKUser.Equals(Guid.Empty) && !LoginHelper.GetSessionUserKey().Equals(existingContact.FKUser))
                {
                    return;
                }
                existingContact.FirstName = txtFirstName.Value;
                existingContact.LastName = txtLastName.Value;
                existingContact.EmailAddress = txtEmailAddress.Value;
                existingContact.Save();
            }
        }

        private void btnSaveAndAdd_Click(object sender, EventArgs e)
        {
            if (!this.IsValid)
            {
                return;
            }
            SaveContact();
            btnClear_Click(null, null);
            // Switching to AddNew makes the next save create another contact instead of
            // overwriting the one just edited; the stale PKEY is ignored because only Edit mode
            // reads it.
            this.ViewState[VIEWSTATE_MODE] = StateManagement.AddNew;
        }
    }
}
