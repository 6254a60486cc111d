/*
 * Lets a report be mailed to a contact, a contact group, an employee or a typed address, and lets
 * it be flagged for Excel print. Page_Init fills the three drop-down lists from the distribution
 * controller for the session user. Page_Load then puts a placeholder item with Guid.Empty as its
 * value at the top of each list. Each key property reads or sets a list's selection, with
 * Guid.Empty meaning nothing picked. MailSelected and IsDistributionValid both check the same
 * checkbox-and-value pairs.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.BusinessObjects.Contacts;
using jaltaRen.Configuration.BusinessObjects;

namespace DalvoRia
{
    public partial class ReportDistributionSettings : System.Web.UI.UserControl
    {
        #region Page Events

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Init runs before posted values are applied, so the lists are rebuilt on every request,
        /// postbacks included, and the posted selections then fall on the fresh items.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
            chkExcelprint.CheckedChanged += chkExcelprint_CheckedChanged;
            // Binding clears all three lists, so the placeholders must be added after this, which
            // Page_Load does.
            BindDistributionOptions();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load, not just the first, because Page_Init's rebinding cleared the
            // placeholders again.
            AddTranslatedItemToCombos();
            if (!IsPostBack)
            {
                // Captions are set only on first load; on postback the controls keep their text
                // from view state.
                SetUpFormLanguage();
            }
        }

        private void SetUpFormLanguage()
        {
            valReportDistSettings.ErrorMessage = Resources.ZENVAFENWebstrings._2206;
            chkMailGroups.Text = Resources.ZENVAFENWebstrings._2021;
            chkMailContact.Text = Resources.ZENVAFENWebstrings._2019;
            chkMailEmployee.Text = Resources.ZENVAFENWebstrings.ReportDistributionThisEmployee;
            chkEmailAddress.Text = Resources.ZENVAFENWebstrings._2020;
            lblMailOptionsTitle.Text = Resources.ZENVAFENWebstrings._293;
            chkExcelprint.Text = Resources.ZENVAFENWebstrings._294;
        }

        /// <summary>
        /// Server handler for valReportDistSettings; the page is invalid when a ticked option has
        /// no value.
        /// </summary>
        protected void ValidateMailSettings_ServerValidate(object source, ServerValidateEventArgs args)
        {
            args.IsValid = IsDistributionValid();
        }

        private void chkExcelprint_CheckedChanged(object sender, EventArgs e)
        {

            // PrintSelected reads and writes this same checkbox, so this assignment keeps the
            // value the checkbox already has.
            this.PrintSelected = chkExcelprint.Checked;
        }

        #endregion

        #region Properties
        public string SpecificEmailAddress
        {
            get { return txtSpecifyEmailAddress.Text; }
            // A null or empty value only clears the text box; it leaves the checkbox, text box and
            // validator in their current state.
            set { this.txtSpecifyEmailAddress.Text = value;
            if (!string.IsNullOrEmpty(value))
            {
                chkEmailAddress.Checked = true;
                txtSpecifyEmailAddress.Enabled = true;
                valReportDistSettings.Enabled = true;
            }
            }
        }

        public Guid ContactKey
        {
            get
            {
                // The placeholder's value is Guid.Empty, so choosing it, or having no selection,
                // returns Guid.Empty rather than a parsed key.
                return (cboContacts.SelectedItem != null && cboContacts.SelectedItem.Value != new Guid().ToString()) ? new Guid(cboContacts.SelectedValue) : Guid.Empty;
            }
            set
            {
                // A key that is not in the list is ignored. Guid.Empty selects the placeholder but
                // does not untick the checkbox.
                ListItem li = cboContacts.Items.FindByValue(value.ToString());
                if (li != null)
                {
                    if (cboContacts.SelectedItem != null)
                    {
                        // The old selection is cleared first, since a DropDownList throws when
                        // more than one item is marked selected.
                        cboContacts.SelectedItem.Selected = false;
                    }
                    li.Selected = true;

                    if (!value.Equals(Guid.Empty))
                    {
                        chkMailContact.Checked = true;
                        cboContacts.Enabled = true;
                        valReportDistSettings.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same read and write rules as ContactKey, applied to the contact-group list and its
        /// checkbox.
        /// </summary>
        public Guid ContactGroupKey
        {
            get
            {
                return (cboContactGroups.SelectedItem != null && cboContactGroups.SelectedItem.Value != new Guid().ToString()) ? new Guid(cboContactGroups.SelectedItem.Value) : Guid.Empty;
            }
            set
            {
                ListItem li = cboContactGroups.Items.FindByValue(value.ToString());
                if (li != null)
                {
                    if (cboContactGroups.SelectedItem != null)
                    {
                        cboContactGroups.SelectedItem.Selected = false;
                    }
                    li.Selected = true;

                    if (!value.Equals(Guid.Empty))
                    {
                        chkMailGroups.Checked = true;
                        cboContactGroups.Enabled = true;
                        valReportDistSettings.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same read and write rules as ContactKey, applied to the employee list and its checkbox.
        /// </summary>
        public Guid EmployeeKey
        {
            get
            {
                return (cboEmployeeEmails.SelectedItem != null && cboEmployeeEmails.SelectedItem.Value != new Guid().ToString()) ? new Guid(cboEmployeeEmails.SelectedItem.Value) : Guid.Empty;
            }
            set
            {
                ListItem li = cboEmployeeEmails.Items.FindByValue(value.ToString());
                if (li != null)
                {
                    if (cboEmployeeEmails.SelectedItem != null)
                    {
                        cboEmployeeEmails.SelectedItem.Selected = false;
                    }
                    li.Selected = true;

                    if (!value.Equals(Guid.Empty))
                    {
                        chkMailEmployee.Checked = true;
                        cboEmployeeEmails.Enabled = true;
                        valReportDistSettings.Enabled = true;
                    }
                }
            }
        }

        public bool PrintSelected
        {
            get { return chkExcelprint.Checked; }
            set { chkExcelprint.Checked = value; }
        }
        /// <summary>
        /// True when at least one ticked option has a value. For example, ticking the address box
        /// with an empty text box and nothing else gives false.
        /// </summary>
        public bool MailSelected
        {
            get
            {
                return ((this.chkEmailAddress.Checked && this.SpecificEmailAddress.Length > 0) ||
                        (this.chkMailContact.Checked && !this.ContactKey.Equals(Guid.Empty)) ||
                        (this.chkMailEmployee.Checked && !this.EmployeeKey.Equals(Guid.Empty)) ||
                        (this.chkMailGroups.Checked && !this.ContactGroupKey.Equals(Guid.Empty)));
            }
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Each check only fails a ticked option that has no value, so having nothing ticked still
        /// counts as valid. For example, ticking groups while the placeholder is selected gives
        /// false.
        /// </summary>
        public bool IsDistributionValid()
        {
            bool validchk = true;
            if (chkMailGroups.Checked && this.ContactGroupKey.Equals(Guid.Empty))
            {

                validchk = false;
            }
            if (chkMailContact.Checked && this.ContactKey.Equals(Guid.Empty))
            {
                validchk = false;
            }
            if (chkMailEmployee.Checked && this.EmployeeKey.Equals(Guid.Empty))
            {
                validchk = false;
            }
            // Only the length is checked, so any non-empty text, even spaces, passes; the address
            // format is not checked here.
            if (chkEmailAddress.Checked && txtSpecifyEmailAddress.Text.Length <= 0)
            {
                validchk = false;
            }

            return validchk;
        }

        #endregion

        /// <summary>
        /// Queries the controller for the session user's contacts, groups and employees. Each
        /// result is cast to its concrete collection type.
        /// </summary>
        private void BindDistributionOptions()
        {
            //Contacts
            Guid userKey = LoginHelper.GetSessionUserKey();
            DistributeReportsControllerVB cont = new DistributeReportsControllerVB();
            ContactCollection contactList = (ContactCollection)cont.GetContactsForReportDistribution(userKey);
            ContactGroupCollection contactGroupList = (ContactGroupCollection)cont.GetContactGroupsForReportDistribution(userKey);
            EmployeeCollection employees = (EmployeeCollection)cont.GetEmployeesForReportDistribution(userKey);

            cboContacts.Items.Clear();
            cboContactGroups.Items.Clear();
            cboEmployeeEmails.Items.Clear();

            // An empty result disables that option's checkbox. Its list is still cleared, so it
            // holds only the placeholder once Page_Load runs.
            if (contactList.Count > 0)
            {
                chkMailContact.Enabled = true;
                cboContacts.DataSource = contactList;
                cboContacts.DataBind();
            }
            else
            {
                chkMailContact.Enabled = false;
            }

            if (contactGroupList.Count > 0)
            {
                chkMailGroups.Enabled = true;
                cboContactGroups.DataSource = contactGroupList;
                cboContactGroups.DataBind();
            }
            else
            {
                chkMailGroups.Enabled = false;
            }

            if (employees.Count > 0)
            {
                chkMailEmployee.Enabled = true;
                EmployeeCollection employeeList = employees;

                // Employees are shown as "LastName, FirstName", paired with their ID, and bound
                // through an anonymous type rather than the collection itself.
                var items = from Employee empl in employeeList
                            select new { DisplayText = empl.LastName + ", " + empl.FirstName, ID = empl.ID };

                cboEmployeeEmails.DataSource = items;
                cboEmployeeEmails.DataBind();
            }
            else
            {
                chkMailEmployee.Enabled = false;
            }
        }

        /// <summary>
        /// Adds to each list a translated prompt item whose value is Guid.Empty, inserted at index
        /// 0 so it is the default choice. The key getters turn this item back into Guid.Empty.
        /// </summary>
        private void AddTranslatedItemToCombos()
        {
            ListItem li;
            
            // FindByValue stops a second placeholder from being added if one is already in the
            // list.
            li = cboContacts.Items.FindByValue(new Guid().ToString());
            if (li == null)
            {
                li = new ListItem(Resources.ZENVAFENWebstrings._2043, new Guid().ToString());
                cboContacts.Items.Insert(0, li);
            }

            li = cboContactGroups.Items.FindByValue(new Guid().ToString());
            if (li == null)
            {
                li = new ListItem(Resources.ZENVAFENWebstrings._2042, new Guid().ToString());
                cboContactGroups.Items.Insert(0, li);
            }

            li = cboEmployeeEmails.Items.FindByValue(new Guid().ToString());
            if (li == null)
            {
                li = new ListItem(Resources.ZENVAFENWebstrings.DistributionSelectEmployee, new Guid().ToString());
                cboEmployeeEmails.Items.Insert(0, li);
            }
        }
    }
}
