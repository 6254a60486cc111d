/*
 * Lets a user move contacts and employees into and out of one contact group. The group's key comes
 * from the ID query string on the first request and is kept in ViewState for every postback. Four
 * DataGrids show available and selected contacts and employees. Each add or remove path calls
 * ContactsControllerVB once per chosen row and then calls BindGrids, which refetches and rebinds
 * all four grids. Sorting keeps one field and one direction shared by both available grids, and
 * another pair shared by both selected grids, while paging refetches and rebinds only the grid
 * being paged.
 */
namespace DalvoRia
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Resources;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.Contacts;
    using System.ComponentModel;
    using Csla;

    /// <summary>
    /// Implements IRequiresSessionState so the request runs with read-write session state; event
    /// handlers are attached through the constructor and the grid and button property setters
    /// rather than by name.
    /// </summary>
    public class EditMyEmailContactGroupMembers : BaseSecurityManageContacts, System.Web.SessionState.IRequiresSessionState
    {
        #region "Member Variables"

        /// <summary>
        /// Cell positions within each grid row: the key is cell 0, the checkbox cell 1 and the
        /// three text columns 2 to 4. These match the Cells[0] read in the select handlers and the
        /// header cells relabelled in the ItemDataBound handlers.
        /// </summary>
        private enum ColPos
        {
            ID,
            CheckBox,
            FirstName,
            LastName,
            Email

        }
        /// <summary>
        /// ViewState key holding the group key as a string; every postback handler reparses it with
        /// Guid.TryParse before doing any work.
        /// </summary>
        private const string VIEWSTATE_PKEY = "PKEY";

        private const int RESOURCE_MY_EMAIL_CONTACT_GROUP = 275;
        private const int RESOURCE_EDIT_MY_EMAIL_CONTACT_GROUP = 479;
        private const int RESOURCE_EDIT_MY_EMAIL_CONTACT_GROUP_MEMBERS = 480;
        private const int RESOURCE_AVAIL_CONTACTS = 481;
        private const int RESOURCE_SELECTED_CONTACTS = 482;
        /// <summary>
        /// ViewState keys for the last sort expression clicked on each side. Each key is shared by
        /// the contact grid and the employee grid of that side, and BindGrids also uses the key
        /// name itself as a fallback sort value when nothing is stored yet.
        /// </summary>
        private const string S_AVAIL_SORT_KEY = "AVAILSORTKEY";
        private const string S_SELECT_SORT_KEY = "SELECTSORTKEY";

        /// <summary>
        /// ViewState keys for the direction strings " ASC" or " DESC", one per side; the leading
        /// space is part of the value the sort handlers compare against, so both strings must keep
        /// it.
        /// </summary>
        private const string VIEWSTATE_AVAIL_SORTORDER = "AvailSortOrder";
        private const string VIEWSTATE_SEL_SORTORDER = "SelSortOrder";
        private const string SORTORDER_EMPS_AVAIL = "AvailSortOrder";
        private const string SORTORDER_EMPS_MEMBERS = "SelSortOrder";
        #endregion

        #region "Controls"

        /// <summary>
        /// Backing fields for the grids and buttons whose property setters move event handlers
        /// whenever a control is assigned.
        /// </summary>
        private DataGrid _dgAvailContacts;
        private DataGrid _dgSelectedContacts;
        private DataGrid _dgAvailEmployees;
        private DataGrid _dgSelectedEmployees;
        private Button _btnAddToGroup;
        private Button _btnRemoveFromGroup;
        private Button _btnAddEmployeesToGroup;
        private Button _btnRemoveEmployeesFromGroup;

        /// <summary>
        /// Further controls the code writes to: tab anchors, header labels, check-all boxes and
        /// breadcrumb links, all given text in SetUpFormLanguage.
        /// </summary>
        protected virtual HtmlAnchor aContacts { get; set; }
        protected virtual HtmlAnchor aEmployees { get; set; }
        protected virtual HtmlGenericControl tabEmployeMembership { get; set; }
        protected virtual HtmlGenericControl lblAvailHeader { get; set; }
        protected virtual HtmlGenericControl lblSelectedHeader { get; set; }
        protected virtual UpdatePanel pnlAvailContacts { get; set; }
        protected virtual UpdatePanel pnlSelectedContacts { get; set; }
        protected virtual CheckBox chkCheckAllAvailable { get; set; }
        protected virtual CheckBox chkCheckAllSelected { get; set; }
        protected virtual HtmlGenericControl lblAvailEmployeesHeader { get; set; }
        protected virtual HtmlGenericControl lblSelectedEmployeesHeader { get; set; }
        protected virtual UpdatePanel pnlAvailEmployees { get; set; }
        protected virtual UpdatePanel pnlSelectedEmployees { get; set; }
        protected virtual CheckBox chkCheckAllAvailableEmployees { get; set; }
        protected virtual CheckBox chkCheckAllSelectedEmployees { get; set; }
        protected virtual HyperLink lnkContactGroupPage { get; set; }
        protected virtual HyperLink lnkEditContactGroup { get; set; }
        protected virtual HtmlGenericControl lblCurrentPage { get; set; }

        /// <summary>
        /// The setter detaches the five handlers from the previous grid, stores the new one and
        /// attaches the handlers to it. Reassigning the property therefore never leaves handlers on
        /// a stale grid or hooks them twice, and assigning null only detaches.
        /// </summary>
        protected virtual DataGrid dgAvailContacts
        {
            get { return _dgAvailContacts; }
            set
            {
                if (_dgAvailContacts != null)
                {
                    _dgAvailContacts.SelectedIndexChanged -= dgAvailContacts_SelectedIndexChanged;
                    _dgAvailContacts.ItemDataBound -= dgAvailContacts_ItemDataBound;
                    _dgAvailContacts.SortCommand -= dgAvailContacts_SortCommand;
                    _dgAvailContacts.Init -= dgAvailContacts_Init;
                    _dgAvailContacts.PageIndexChanged -= dgAvailContacts_PageIndexChanged;
                }
                _dgAvailContacts = value;
                if (_dgAvailContacts != null)
                {
                    _dgAvailContacts.SelectedIndexChanged += dgAvailContacts_SelectedIndexChanged;
                    _dgAvailContacts.ItemDataBound += dgAvailContacts_ItemDataBound;
                    _dgAvailContacts.SortCommand += dgAvailContacts_SortCommand;
                    _dgAvailContacts.Init += dgAvailContacts_Init;
                    _dgAvailContacts.PageIndexChanged += dgAvailContacts_PageIndexChanged;
                }
            }
        }

        /// <summary>
        /// Same detach-then-attach swap as dgAvailContacts; Init reuses dgAvailContacts_Init
        /// because both contact grids get identical pager text.
        /// </summary>
        protected virtual DataGrid dgSelectedContacts
        {
            get { return _dgSelectedContacts; }
            set
            {
                if (_dgSelectedContacts != null)
                {
                    _dgSelectedContacts.SortCommand -= dgSelectedContacts_SortCommand;
                    _dgSelectedContacts.Init -= dgAvailContacts_Init;
                    _dgSelectedContacts.PageIndexChanged -= dgSelectedContacts_PageIndexChanged;
                    _dgSelectedContacts.SelectedIndexChanged -= dgSelectedContacts_SelectedIndexChanged;
                    _dgSelectedContacts.ItemDataBound -= dgSelectedContacts_ItemDataBound;
                }
                _dgSelectedContacts = value;
                if (_dgSelectedContacts != null)
                {
                    _dgSelectedContacts.SortCommand += dgSelectedContacts_SortCommand;
                    _dgSelectedContacts.Init += dgAvailContacts_Init;
                    _dgSelectedContacts.PageIndexChanged += dgSelectedContacts_PageIndexChanged;
                    _dgSelectedContacts.SelectedIndexChanged += dgSelectedContacts_SelectedIndexChanged;
                    _dgSelectedContacts.ItemDataBound += dgSelectedContacts_ItemDataBound;
                }
            }
        }

        /// <summary>
        /// Same handler swap for the available employee grid, with its own five handlers.
        /// </summary>
        protected virtual DataGrid dgAvailEmployees
        {
            get { return _dgAvailEmployees; }
            set
            {
                if (_dgAvailEmployees != null)
                {
                    _dgAvailEmployees.SortCommand -= dgAvailEmployees_SortCommand;
                    _dgAvailEmployees.Init -= dgAvailEmployees_Init;
                    _dgAvailEmployees.PageIndexChanged -= dgAvailEmployees_PageIndexChanged;
                    _dgAvailEmployees.SelectedIndexChanged -= dgAvailEmployees_SelectedIndexChanged;
                    _dgAvailEmployees.ItemDataBound -= dgAvailEmployees_ItemDataBound;
                }
                _dgAvailEmployees = value;
                if (_dgAvailEmployees != null)
                {
                    _dgAvailEmployees.SortCommand += dgAvailEmployees_SortCommand;
                    _dgAvailEmployees.Init += dgAvailEmployees_Init;
                    _dgAvailEmployees.PageIndexChanged += dgAvailEmployees_PageIndexChanged;
                    _dgAvailEmployees.SelectedIndexChanged += dgAvailEmployees_SelectedIndexChanged;
                    _dgAvailEmployees.ItemDataBound += dgAvailEmployees_ItemDataBound;
                }
            }
        }

        /// <summary>
        /// Reuses dgAvailEmployees_Init for its pager text, just as the selected contact grid
        /// reuses the contact Init handler.
        /// </summary>
        protected virtual DataGrid dgSelectedEmployees
        {
            get { return _dgSelectedEmployees; }
            set
            {
                if (_dgSelectedEmployees != null)
                {
                    _dgSelectedEmployees.SortCommand -= dgSelectedEmployees_SortCommand;
                    _dgSelectedEmployees.Init -= dgAvailEmployees_Init;
                    _dgSelectedEmployees.PageIndexChanged -= dgSelectedEmployees_PageIndexChanged;
                    _dgSelectedEmployees.SelectedIndexChanged -= dgSelectedEmployees_SelectedIndexChanged;
                    _dgSelectedEmployees.ItemDataBound -= dgSelectedEmployees_ItemDataBound;
                }
                _dgSelectedEmployees = value;
                if (_dgSelectedEmployees != null)
                {
                    _dgSelectedEmployees.SortCommand += dgSelectedEmployees_SortCommand;
                    _dgSelectedEmployees.Init += dgAvailEmployees_Init;
                    _dgSelectedEmployees.PageIndexChanged += dgSelectedEmployees_PageIndexChanged;
                    _dgSelectedEmployees.SelectedIndexChanged += dgSelectedEmployees_SelectedIndexChanged;
                    _dgSelectedEmployees.ItemDataBound += dgSelectedEmployees_ItemDataBound;
                }
            }
        }

        /// <summary>
        /// Each button setter follows the same detach-then-attach pattern for its single Click
        /// handler, so a replaced button stops triggering the page's logic.
        /// </summary>
        protected virtual Button btnAddToGroup
        {
            get { return _btnAddToGroup; }
            set
            {
                if (_btnAddToGroup != null)
                {
                    _btnAddToGroup.Click -= btnAddToGroup_Click;
                }
                _btnAddToGroup = value;
                if (_btnAddToGroup != null)
                {
                    _btnAddToGroup.Click += btnAddToGroup_Click;
                }
            }
        }

        protected virtual Button btnRemoveFromGroup
        {
            get { return _btnRemoveFromGroup; }
            set
            {
                if (_btnRemoveFromGroup != null)
                {
                    _btnRemoveFromGroup.Click -= btnRemoveFromGroup_Click;
                }
                _btnRemoveFromGroup = value;
                if (_btnRemoveFromGroup != null)
                {
                    _btnRemoveFromGroup.Click += btnRemoveFromGroup_Click;
                }
            }
        }

        protected virtual Button btnAddEmployeesToGroup
        {
            get { return _btnAddEmployeesToGroup; }
            set
            {
                if (_btnAddEmployeesToGroup != null)
                {
                    _btnAddEmployeesToGroup.Click -= btnAddEmployeesToGroup_Click;
                }
                _btnAddEmployeesToGroup = value;
                if (_btnAddEmployeesToGroup != null)
                {
                    _btnAddEmployeesToGroup.Click += btnAddEmployeesToGroup_Click;
                }
            }
        }

        protected virtual Button btnRemoveEmployeesFromGroup
        {
            get { return _btnRemoveEmployeesFromGroup; }
            set
            {
                if (_btnRemoveEmployeesFromGroup != null)
                {
                    _btnRemoveEmployeesFromGroup.Click -= btnRemoveEmployeesFromGroup_Click;
                }
                _btnRemoveEmployeesFromGroup = value;
                if (_btnRemoveEmployeesFromGroup != null)
                {
                    _btnRemoveEmployeesFromGroup.Click += btnRemoveEmployeesFromGroup_Click;
                }
            }
        }

        #endregion


        #region "Event Handling"

        /// <summary>
        /// Hooks the private Page_Init and Page_Load methods to the page's own Init and Load events
        /// as soon as the page object is created, before the lifecycle raises them.
        /// </summary>
        public EditMyEmailContactGroupMembers()
        {
            this.Init += new System.EventHandler(Page_Init);
            this.Load += new System.EventHandler(Page_Load);
        }

        #region "Web Form Designer generated code"
        //This call is required by the Web Form Designer.
        [System.Diagnostics.DebuggerStepThrough()] 
        private void InitializeComponent()
        {
        }

        #endregion
        /// <summary>
        /// Initializes the page's components.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Init(object sender, System.EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }


        /// <summary>
        /// <para>Sets up all of the page's control contents; including binding the appropriate data grids.</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the event handlers decide which
            // grids to refetch and rebind.
            if (!IsPostBack)
            {
                // determine which QS param was passed
                Guid gID = Utility.GetGuidFromString(Request.QueryString["ID"]);

                // The key must be in ViewState before SetUpFormLanguage and BindGrids run. The
                // first builds the edit link from it, and the second rereads the group key from
                // ViewState rather than from its argument.
                this.ViewState[VIEWSTATE_PKEY] = gID.ToString();

                // spin through the form confining language objects to their required length
                // setting the appropriate language for each control on the form
                SetUpFormLanguage();
                // bind the contact groups to the datagrid
                BindGrids(gID);
                
                // ORDER BY "DESC" ON THE FIRST LOAD OF THE PAGE
                // SO THAT THE ARROW POINTS UP ON THE FIRST CLICK
                this.ViewState[VIEWSTATE_AVAIL_SORTORDER] = " DESC";
                // These writes come after BindGrids, so the first bind sees null directions and
                // GetGridSortDirection returns Ascending for all four grids. The first sort click
                // then flips the stored " DESC" to " ASC".
                this.ViewState[VIEWSTATE_SEL_SORTORDER] = " DESC";
                this.ViewState[VIEWSTATE_AVAIL_SORTORDER] = " DESC";
                this.ViewState[VIEWSTATE_SEL_SORTORDER] = " DESC";
            }
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Typed access to the request's profile and application objects through casts; each cast
        /// throws InvalidCastException if the runtime object is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Casts the running application to the generated global_asax type so its members can be
        /// used directly.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Hides Page.Master with a cast to MasterPage, which is the base type, so callers get the
        /// same object typed the same way.
        /// </summary>
        public MasterPage Master
        { get { return (MasterPage)base.Master; } }
        #endregion

        #region "Methods"
        /// <summary>
        /// <para>Sets up all of the page's control contents.</para>
        /// </summary>        
        private void SetUpFormLanguage()
        {

            // Headers, title, breadcrumb, check-all boxes, buttons and tab anchors all take text
            // from ZENVAFENWebstrings resource properties. Contact and employee controls that play
            // the same role share the same string.
            lblAvailHeader.InnerHtml = ZENVAFENWebstrings._481;
            lblSelectedHeader.InnerHtml = ZENVAFENWebstrings._482;
            Page.Title = ZENVAFENWebstrings._480;
            lblCurrentPage.InnerHtml = ZENVAFENWebstrings._480;

            lnkContactGroupPage.Text = ZENVAFENWebstrings._275;
            lnkEditContactGroup.Text = ZENVAFENWebstrings._479;
            // Appends the group key from ViewState, so this method needs VIEWSTATE_PKEY set first;
            // the link leads to EditMyEmailContactGroup.aspx carrying the same ID.
            lnkEditContactGroup.NavigateUrl = "~/webforms/myoptions/EditMyEmailContactGroup.aspx?pageTitleKey=RESOURCE_EDIT_MY_EMAIL_CONTACT_GROUP_MEMBERS&sectionTitleKey=13&ID=" + ViewState[VIEWSTATE_PKEY];

            chkCheckAllAvailable.Text = ZENVAFENWebstrings._984;
            chkCheckAllAvailableEmployees.Text = ZENVAFENWebstrings._984;
            chkCheckAllSelected.Text = ZENVAFENWebstrings._984;
            chkCheckAllSelectedEmployees.Text = ZENVAFENWebstrings._984;

            btnAddToGroup.Text = ZENVAFENWebstrings._994;
            btnRemoveFromGroup.Text = ZENVAFENWebstrings._995;
            btnAddEmployeesToGroup.Text = ZENVAFENWebstrings._994;
            btnRemoveEmployeesFromGroup.Text = ZENVAFENWebstrings._995;
 
            aContacts.InnerText = ZENVAFENWebstrings.ContactHeader;
            aEmployees.InnerText = ZENVAFENWebstrings.ContactGroupTabHeaderEmployees;

            lblAvailEmployeesHeader.InnerHtml = ZENVAFENWebstrings.ContactGroupAvailableEmployees;
            lblSelectedEmployeesHeader.InnerHtml = ZENVAFENWebstrings.ContactGroupSelectedEmployees;


        }

        /// <summary>
        /// Refetches all four lists from ContactsControllerVB and rebinds each grid using the
        /// stored sort field and direction of its side. Every add, remove and sort handler funnels
        /// through here, so one call refreshes both tabs. Each shown caller passes the same key
        /// that sits in ViewState as aDeviceId.
        /// </summary>
        private void BindGrids(Guid aDeviceId)
        {
            // Get Session User key
            Guid sessionUserKey = Guid.Parse((LoginHelper.GetSessionUserKey()).ToString());

            //For Contacts

            string sortKey=  S_SELECT_SORT_KEY;
            // Each sort key starts as its ViewState key name and becomes the stored sort
            // expression once one exists. Example: before any sort click, sortKey stays
            // "SELECTSORTKEY", GetGridSortOrder hits its default case, and the selected grids
            // order by LastName. After a click on a selected-grid header whose sort expression is
            // "FirstName", both selected grids order by FirstName.
            string sortKey2 = S_AVAIL_SORT_KEY;

            if (ViewState[sortKey] != null)
            {
                sortKey = ViewState[sortKey].ToString();
            }

            if (ViewState[sortKey2] != null)
            {
                sortKey2 = ViewState[sortKey2].ToString();
            }



            Guid gID;
            // If the stored key does not parse as a Guid, nothing is fetched or rebound and the
            // grids keep their current contents.
            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out gID))
            {
                ContactGroup objContactGroup = Entity<ContactGroup>.GetByID(gID);

                // GET BUSINESS OBJECT RECORD SET.  TO BE USED AS A DATASOURCE TO THE DATAGRID
                jaltaRen.Configuration.BusinessObjects.ContactCollection objContactGroups = (jaltaRen.Configuration.BusinessObjects.ContactCollection)new ContactsControllerVB().GetContactGroupMembers(gID, GetGridSortOrder(sortKey), GetGridSortDirection((string)this.ViewState[VIEWSTATE_SEL_SORTORDER]));
                // Available contacts are fetched with the session user's key as well as the group
                // key, while group members are fetched by group key only. The user key comes from
                // Guid.Parse on LoginHelper.GetSessionUserKey, which throws FormatException if
                // that value is not a Guid string.
                jaltaRen.Configuration.BusinessObjects.ContactCollection objContactGroupNonMembers = (jaltaRen.Configuration.BusinessObjects.ContactCollection)new ContactsControllerVB().GetContactGroupNonMembers(sessionUserKey, gID, GetGridSortOrder(sortKey2), GetGridSortDirection((string)this.ViewState[VIEWSTATE_AVAIL_SORTORDER]));

                //For Employees
                EmployeeCollection objEmployeeGroups = (EmployeeCollection)new ContactsControllerVB().GetContactGroupEmployeeMembers(gID, GetGridSortOrder(sortKey), GetGridSortDirection((string)ViewState[VIEWSTATE_SEL_SORTORDER]));
                // Employee lists take only the group key. They use the same sort keys and
                // directions as the contact grids on the same side, so the two tabs always share
                // ordering.
                EmployeeCollection objEmployeeGroupNonMembers = (EmployeeCollection)new ContactsControllerVB().GetContactGroupEmployeeNonMembers(gID, GetGridSortOrder(sortKey2), GetGridSortDirection((string)this.ViewState[VIEWSTATE_AVAIL_SORTORDER]));


                // BIND THOSE BUSINESS OBJECTS TO THE DATAGRIDS
                dgAvailContacts.DataSource = objContactGroupNonMembers;
                // Each grid's new row count goes to GridHelper.CheckGridPageIndex before DataBind,
                // so any page-index change it makes takes effect in this bind, for example after
                // removals shrink a list.
                GridHelper.CheckGridPageIndex(dgAvailContacts, objContactGroupNonMembers.Count);
                dgAvailContacts.DataBind();

                dgSelectedContacts.DataSource = objContactGroups;
                GridHelper.CheckGridPageIndex(dgSelectedContacts, objContactGroups.Count);
                dgSelectedContacts.DataBind();

                //bind employees
                dgAvailEmployees.DataSource = objEmployeeGroupNonMembers;
                GridHelper.CheckGridPageIndex(dgAvailEmployees, objEmployeeGroupNonMembers.Count);
                dgAvailEmployees.DataBind();

                dgSelectedEmployees.DataSource = objEmployeeGroups;
                GridHelper.CheckGridPageIndex(dgSelectedEmployees, objEmployeeGroups.Count);
                dgSelectedEmployees.DataBind();

            }

        }

        /// <summary>
        /// Maps a stored direction string to ListSortDirection. Any text containing DESC in any
        /// letter case gives Descending, so " DESC" does; " ASC", any other text and null all give
        /// Ascending.
        /// </summary>
        private System.ComponentModel.ListSortDirection GetGridSortDirection(string currentOrder)
        {
            System.ComponentModel.ListSortDirection sortdirection;
            if (currentOrder != null)
            {
                if (currentOrder.ToUpper().Contains("DESC"))
                {
                    sortdirection = System.ComponentModel.ListSortDirection.Descending;
                }
                else
                {
                    sortdirection = System.ComponentModel.ListSortDirection.Ascending;
                }
            }
            else
            {
                sortdirection = System.ComponentModel.ListSortDirection.Ascending;
            }
            return sortdirection;
        }



        /// <summary>
        /// Runs when the grid's selected row changes. Cell 0 (ColPos.ID) holds the contact key,
        /// which is added to the group in one controller call before all four grids rebind. If that
        /// cell's text is not a Guid, nothing changes and no rebind happens.
        /// </summary>
        private void dgAvailContacts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            Guid objContactGroupID;
            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                if (Guid.TryParse(dgAvailContacts.SelectedItem.Cells[0].Text, out objContactGroupMemberID))
                {
                    // PERFORM THE UPDATE
                    objContactGroupMember.AddContactMemberToGroup(objContactGroupMemberID, objContactGroupID);

                    // REBIND THE DATAGRID
                    BindGrids(objContactGroupID);
                }
            }
        }

        /// <summary>
        /// Mirror of the available-contact handler: removes the selected row's contact from the
        /// group, then rebinds every grid so the contact reappears on the available side.
        /// </summary>
        private void dgSelectedContacts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            Guid objContactGroupID;
            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                if (Guid.TryParse(dgSelectedContacts.SelectedItem.Cells[0].Text, out objContactGroupMemberID))
                {
                    // PERFORM THE UPDATE
                    objContactGroupMember.RemoveContactMemberFromGroup(objContactGroupMemberID, objContactGroupID);
                    BindGrids(objContactGroupID);
                }
            }
        }
        /// <summary>
        /// Employee version of the single-row add: the selected row's cell 0 key goes to
        /// AddEmployeeMemberToGroup before the full rebind.
        /// </summary>
        private void dgAvailEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            Guid objContactGroupID;
            if (Guid.TryParse(ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                if (Guid.TryParse(dgAvailEmployees.SelectedItem.Cells[0].Text, out objContactGroupMemberID))
                {
                    // PERFORM THE UPDATE
                    objContactGroupMember.AddEmployeeMemberToGroup(objContactGroupMemberID, objContactGroupID);

                    // REBIND THE DATAGRID
                    BindGrids(objContactGroupID);
                }
            }
        }

        /// <summary>
        /// Employee version of the single-row remove, followed by the same full rebind.
        /// </summary>
        private void dgSelectedEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            Guid objContactGroupID;
            if (Guid.TryParse(ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                if (Guid.TryParse(dgSelectedEmployees.SelectedItem.Cells[0].Text, out objContactGroupMemberID))
                {
                    // PERFORM THE UPDATE
                    objContactGroupMember.RemoveEmployeeMemberFromGroup(objContactGroupMemberID, objContactGroupID);
                    BindGrids(objContactGroupID);
                }
            }
        }


        /// <summary>
        /// <para>Adds every checked available contact to the contact group and rebinds the grids.</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddToGroup_Click(System.Object sender, System.EventArgs e)
        {
            // Walks only dgAvailContacts.Items, which holds the rows of the current page, so rows
            // checked on other pages are not added. Each checked row with a parseable key gets its
            // own AddContactMemberToGroup call. Rows whose checkbox cell has no control with ID
            // chkAvail are skipped.
            Guid objContactGroupID;
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            if (Guid.TryParse(ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                foreach (DataGridItem item in dgAvailContacts.Items)
                {
                    CheckBox objCheckBox = (CheckBox)item.Cells[(int)ColPos.CheckBox].FindControl("chkAvail");
                    if (objCheckBox != null)
                    {
                        if (objCheckBox.Checked)
                        {
                            if (Guid.TryParse(item.Cells[(int)ColPos.ID].Text, out objContactGroupMemberID))
                            {
                                // PERFORM THE UPDATE
                                objContactGroupMember.AddContactMemberToGroup(objContactGroupMemberID, objContactGroupID);
                            }
                        }
                    }
                }
                // Rebinding moves the added rows to the selected grid, and clearing the check-all
                // box afterwards keeps it from appearing checked over the refreshed list.
                BindGrids(objContactGroupID);
                chkCheckAllAvailable.Checked = false;
            }
        }


        /// <summary>
        /// Same flow as btnAddToGroup_Click for the employee grid, finding each row's checkbox by
        /// ID chkAvailEmployees and adding one employee per call.
        /// </summary>
        private void btnAddEmployeesToGroup_Click(System.Object sender, System.EventArgs e)
        {
            Guid objContactGroupID;
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            if (Guid.TryParse(ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                foreach (DataGridItem item in dgAvailEmployees.Items)
                {
                    CheckBox objCheckBox = (CheckBox)item.Cells[(int)ColPos.CheckBox].FindControl("chkAvailEmployees");
                    if (objCheckBox != null)
                    {
                        if (objCheckBox.Checked)
                        {
                            if (Guid.TryParse(item.Cells[(int)ColPos.ID].Text, out objContactGroupMemberID))
                            {
                                // PERFORM THE UPDATE
                                objContactGroupMember.AddEmployeeMemberToGroup(objContactGroupMemberID, objContactGroupID);
                            }
                        }
                    }
                }
               
                BindGrids(objContactGroupID);
                chkCheckAllAvailableEmployees.Checked = false;
            }
        }


        /// <summary>
        /// Removes each checked row on the current page of dgSelectedContacts, found through its
        /// chkSelected checkbox, with one controller call per row, then rebinds and clears the
        /// check-all box.
        /// </summary>
        private void btnRemoveFromGroup_Click(System.Object sender, System.EventArgs e)
        {
            Guid objContactGroupID;
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            if (Guid.TryParse(ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                foreach (DataGridItem item in dgSelectedContacts.Items)
                {
                    CheckBox objCheckBox = (CheckBox)item.Cells[(int)ColPos.CheckBox].FindControl("chkSelected");
                    if (objCheckBox != null)
                    {
                        if (objCheckBox.Checked)
                        {
                            if (Guid.TryParse(item.Cells[(int)ColPos.ID].Text, out objContactGroupMemberID))
                            {
                                // PERFORM THE UPDATE
                                objContactGroupMember.RemoveContactMemberFromGroup(objContactGroupMemberID, objContactGroupID);
                            }
                        }
                    }
                }

            }
            BindGrids(objContactGroupID);
            chkCheckAllSelected.Checked = false;
        }
        /// <summary>
        /// Employee counterpart of btnRemoveFromGroup_Click, using the chkSelectedEmployees
        /// checkbox and RemoveEmployeeMemberFromGroup.
        /// </summary>
        private void btnRemoveEmployeesFromGroup_Click(System.Object sender, System.EventArgs e)
        {
            Guid objContactGroupID;
            Guid objContactGroupMemberID;
            ContactsControllerVB objContactGroupMember = new ContactsControllerVB();

            if (Guid.TryParse(ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                foreach (DataGridItem item in dgSelectedEmployees.Items)
                {
                    CheckBox objCheckBox = (CheckBox)item.Cells[(int)ColPos.CheckBox].FindControl("chkSelectedEmployees");
                    if (objCheckBox != null)
                    {
                        if (objCheckBox.Checked)
                        {
                            if (Guid.TryParse(item.Cells[(int)ColPos.ID].Text, out objContactGroupMemberID))
                            {
                                // PERFORM THE UPDATE
                                objContactGroupMember.RemoveEmployeeMemberFromGroup(objContactGroupMemberID, objContactGroupID);
                            }
                        }
                    }
                }

            }
            BindGrids(objContactGroupID);
            chkCheckAllSelectedEmployees.Checked = false;
        }

        /// <summary>
        /// Sets contact grid pager text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgAvailContacts_Init(object sender, System.EventArgs e) {
            // Shared by both contact grids through their setters. Sender is whichever grid is
            // initializing, so the cast to DataGrid holds for either one, and each gets localized
            // previous and next pager text.
            DataGrid dgSender = (DataGrid)sender;
            dgSender.PagerStyle.PrevPageText = ZENVAFENWebstrings._415;
            dgSender.PagerStyle.NextPageText = ZENVAFENWebstrings._416;
            dgSender = null;
        }

        /// <summary>
        /// Sets employee grid pager text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgAvailEmployees_Init(object sender, System.EventArgs e)
        {
            // Shared by both employee grids in the same way, giving them the same pager strings as
            // the contact grids.
            DataGrid dgSender = (DataGrid)sender;
            dgSender.PagerStyle.PrevPageText = ZENVAFENWebstrings._415;
            dgSender.PagerStyle.NextPageText = ZENVAFENWebstrings._416;
            dgSender = null;
        }


        /// <summary>
        /// Flips the shared selected-side direction between " ASC" and " DESC", leaving any other
        /// value, such as null, as it is. It then stores the clicked column's sort expression and
        /// rebinds all grids. The flip ignores which column was clicked, so after an ascending
        /// sort, a click on a new column sorts that column descending.
        /// </summary>
        private void dgSelectedContacts_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            Guid objGroupId;
            string currentSortOrder;
            currentSortOrder = (string)ViewState[VIEWSTATE_SEL_SORTORDER];

            if (currentSortOrder == " ASC")
                this.ViewState[VIEWSTATE_SEL_SORTORDER] = " DESC";
            else if (currentSortOrder == " DESC")
                this.ViewState[VIEWSTATE_SEL_SORTORDER] = " ASC";

            this.ViewState[S_SELECT_SORT_KEY] = e.SortExpression;

            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objGroupId))
            {
                BindGrids(objGroupId);
            }
        }
        /// <summary>
        /// Writes the same ViewState entries as dgSelectedContacts_SortCommand, so sorting the
        /// selected employee grid also reorders the selected contact grid and toggles its
        /// direction.
        /// </summary>
        private void dgSelectedEmployees_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            Guid objGroupId;
            string currentSortOrder;
            currentSortOrder = (string)ViewState[VIEWSTATE_SEL_SORTORDER];

            if (currentSortOrder == " ASC")
                this.ViewState[VIEWSTATE_SEL_SORTORDER] = " DESC";
            else if (currentSortOrder == " DESC")
                this.ViewState[VIEWSTATE_SEL_SORTORDER] = " ASC";

            this.ViewState[S_SELECT_SORT_KEY] = e.SortExpression;

            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objGroupId))
            {
                BindGrids(objGroupId);
            }
        }

        /// <summary>
        /// Available-side counterpart: toggles VIEWSTATE_AVAIL_SORTORDER and stores
        /// S_AVAIL_SORT_KEY. For example, a stored " ASC" becomes " DESC", and the next BindGrids
        /// passes Descending for both available grids.
        /// </summary>
        private void dgAvailContacts_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            Guid objGroupId;
            string currentSortOrder;
            currentSortOrder = (string)ViewState[VIEWSTATE_AVAIL_SORTORDER];

            if (currentSortOrder == " ASC")
                this.ViewState[VIEWSTATE_AVAIL_SORTORDER] = " DESC";
            else if (currentSortOrder == " DESC")
                this.ViewState[VIEWSTATE_AVAIL_SORTORDER] = " ASC";

            this.ViewState[S_AVAIL_SORT_KEY] = e.SortExpression;

            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objGroupId))
            {
                BindGrids(objGroupId);
            }
        }
        /// <summary>
        /// Writes the same available-side entries as the contact handler, so both available grids
        /// re-sort together.
        /// </summary>
        private void dgAvailEmployees_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            
            Guid objGroupId;
            string currentSortOrder;
            currentSortOrder = (string)ViewState[VIEWSTATE_AVAIL_SORTORDER];

            if (currentSortOrder == " ASC")
                this.ViewState[VIEWSTATE_AVAIL_SORTORDER] = " DESC";
            else if (currentSortOrder == " DESC")
                this.ViewState[VIEWSTATE_AVAIL_SORTORDER] = " ASC";

            this.ViewState[S_AVAIL_SORT_KEY] = e.SortExpression;

            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objGroupId))
            {
                BindGrids(objGroupId);
            }
        }
        /// <summary>
        /// Sets header text from language variable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgAvailContacts_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Header cells 2 to 4 (ColPos.FirstName, LastName, Email) must have a LinkButton as
            // their first control, as sortable DataGrid columns render; otherwise the cast throws
            // InvalidCastException.
            if (e.Item.ItemType == ListItemType.Header)
            {
                ((LinkButton)e.Item.Cells[2].Controls[0]).Text = ZENVAFENWebstrings._276;
                ((LinkButton)e.Item.Cells[3].Controls[0]).Text = ZENVAFENWebstrings._277;
                ((LinkButton)e.Item.Cells[4].Controls[0]).Text = ZENVAFENWebstrings._278;
            }
        }

        /// <summary>
        /// Sets header text from language variable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgAvailEmployees_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Same header relabelling for the available employee grid, using the same three
            // resource strings as the contact grids.
            if (e.Item.ItemType == ListItemType.Header)
            {
                ((LinkButton)e.Item.Cells[2].Controls[0]).Text = ZENVAFENWebstrings._276;
                ((LinkButton)e.Item.Cells[3].Controls[0]).Text = ZENVAFENWebstrings._277;
                ((LinkButton)e.Item.Cells[4].Controls[0]).Text = ZENVAFENWebstrings._278;
            }
        }
        /// <summary>
        /// Sets header text from language variable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgSelectedContacts_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Same header relabelling for the selected contact grid.
            if (e.Item.ItemType == ListItemType.Header)
            {
                ((LinkButton)e.Item.Cells[2].Controls[0]).Text = ZENVAFENWebstrings._276;
                ((LinkButton)e.Item.Cells[3].Controls[0]).Text = ZENVAFENWebstrings._277;
                ((LinkButton)e.Item.Cells[4].Controls[0]).Text = ZENVAFENWebstrings._278;
            }
        }

        /// <summary>
        /// Sets header text from language variable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgSelectedEmployees_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Same header relabelling for the selected employee grid.
            if (e.Item.ItemType == ListItemType.Header)
            {
                ((LinkButton)e.Item.Cells[2].Controls[0]).Text = ZENVAFENWebstrings._276;
                ((LinkButton)e.Item.Cells[3].Controls[0]).Text = ZENVAFENWebstrings._277;
                ((LinkButton)e.Item.Cells[4].Controls[0]).Text = ZENVAFENWebstrings._278;
            }
        }

        /// <summary>
        /// Refetches only the available contacts, sets the new page and rebinds this grid alone;
        /// the other three grids are not touched, unlike the add, remove and sort paths.
        /// </summary>
        private void dgAvailContacts_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            Guid sessionUserKey = Guid.Parse((LoginHelper.GetSessionUserKey()).ToString());

            Guid objContactGroupID;
            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                ContactGroup objContactGroup = Entity<ContactGroup>.GetByID(objContactGroupID);

                ContactCollection colContacts;
                // When no sort expression has been stored yet, the call omits sort arguments and
                // ordering is left to the controller's two-argument overload.
                if (this.ViewState[S_AVAIL_SORT_KEY] != null)
                {
                    PropertyInfo<string> sortOrder = GetGridSortOrder(this.ViewState[S_AVAIL_SORT_KEY].ToString());
                    colContacts = (ContactCollection)new ContactsControllerVB().GetContactGroupNonMembers(sessionUserKey, objContactGroupID, sortOrder, GetGridSortDirection((string)this.ViewState[VIEWSTATE_AVAIL_SORTORDER]));
                }
                else
                {
                    colContacts = (ContactCollection)new ContactsControllerVB().GetContactGroupNonMembers(sessionUserKey, objContactGroupID);
                }

                // The page moves only when more than one row comes back; with zero or one row this
                // handler leaves the grid as it was.
                if (colContacts.Count > 1)
                {
                    dgAvailContacts.DataSource = colContacts;
                    // CurrentPageIndex is set before DataBind so the bind renders the requested
                    // page of the freshly fetched list.
                    dgAvailContacts.CurrentPageIndex = e.NewPageIndex;
                    dgAvailContacts.DataBind();
                }
            }

        }


        /// <summary>
        /// Employee counterpart of the available-contact paging handler, refetching non-members by
        /// group key only and rebinding just dgAvailEmployees.
        /// </summary>
        private void dgAvailEmployees_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            EmployeeCollection colEmployees;
            Guid objContactGroupID;
            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                ContactGroup objContactGroup = Entity<ContactGroup>.GetByID(objContactGroupID);

                

                ContactsControllerVB contactsCtl = new ContactsControllerVB();
                if (this.ViewState[S_AVAIL_SORT_KEY] != null)
                {
                    PropertyInfo<string> sortOrder = GetGridSortOrder(this.ViewState[S_AVAIL_SORT_KEY].ToString());
                    colEmployees = (EmployeeCollection)new ContactsControllerVB().GetContactGroupEmployeeNonMembers(objContactGroupID, sortOrder, GetGridSortDirection((string)this.ViewState[VIEWSTATE_AVAIL_SORTORDER]));
                }
                else
                {
                    colEmployees = (EmployeeCollection)new ContactsControllerVB().GetContactGroupEmployeeNonMembers(objContactGroupID);
                }

                if (colEmployees.Count > 1)
                {
                    dgAvailEmployees.DataSource = colEmployees;
                    dgAvailEmployees.CurrentPageIndex = e.NewPageIndex;
                    dgAvailEmployees.DataBind();
                }
            }

        }


        /// <summary>
        /// Refetches group member contacts with the selected-side sort when one is stored, then
        /// pages and rebinds dgSelectedContacts alone under the same more-than-one-row condition.
        /// </summary>
        private void dgSelectedContacts_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            Guid objContactGroupID;
            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {

                ContactCollection colContacts;
                ContactGroup objContactGroup = Entity<ContactGroup>.GetByID(objContactGroupID);

                ContactsControllerVB contactsCtl = new ContactsControllerVB();
                if (this.ViewState[S_SELECT_SORT_KEY] != null)
                {
                    PropertyInfo<string> sortOrder = GetGridSortOrder(Convert.ToString(this.ViewState[S_SELECT_SORT_KEY]));
                    colContacts = (ContactCollection)new ContactsControllerVB().GetContactGroupMembers(objContactGroupID, sortOrder, GetGridSortDirection((string)this.ViewState[VIEWSTATE_SEL_SORTORDER]));
                }
                else
                {
                    colContacts = (ContactCollection)new ContactsControllerVB().GetContactGroupMembers(objContactGroupID);
                }

                if (colContacts.Count > 1)
                {
                    dgSelectedContacts.DataSource = colContacts;
                    dgSelectedContacts.CurrentPageIndex = e.NewPageIndex;
                    dgSelectedContacts.DataBind();
                }
            }

        }
        /// <summary>
        /// Selected-employee paging follows the same pattern, using GetContactGroupEmployeeMembers
        /// and the selected-side sort entries.
        /// </summary>
        private void dgSelectedEmployees_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            EmployeeCollection colEmployees;
            Guid objContactGroupID;
            if (Guid.TryParse(this.ViewState[VIEWSTATE_PKEY].ToString(), out objContactGroupID))
            {
                ContactGroup objContactGroup = Entity<ContactGroup>.GetByID(objContactGroupID);

                ContactsControllerVB contactsCtl = new ContactsControllerVB();
                if (this.ViewState[S_SELECT_SORT_KEY] != null)
                {
                    PropertyInfo<string> sortOrder = GetGridSortOrder(Convert.ToString(this.ViewState[S_SELECT_SORT_KEY]));
                    colEmployees = (EmployeeCollection)new ContactsControllerVB().GetContactGroupEmployeeMembers(objContactGroupID, sortOrder, GetGridSortDirection((string)this.ViewState[VIEWSTATE_SEL_SORTORDER]));
                }
                else
                {
                    colEmployees = (EmployeeCollection)new ContactsControllerVB().GetContactGroupEmployeeMembers(objContactGroupID);
                }

                if (colEmployees.Count > 1)
                {
                    dgSelectedEmployees.DataSource = colEmployees;
                    dgSelectedEmployees.CurrentPageIndex = e.NewPageIndex;
                    dgSelectedEmployees.DataBind();
                }
            }

        }
        /// <summary>
        /// Turns a stored sort expression into a Csla PropertyInfo naming the field to order by.
        /// Only "EmailAddress", "FirstName" and "LastName" are recognised. Null or any other text,
        /// including the fallback key names passed by BindGrids, yields LastName.
        /// </summary>
        private PropertyInfo<string> GetGridSortOrder(string aSortOrder)
        {
            PropertyInfo<string> sortOrder;

            PropertyInfo<string> sortExpression = new PropertyInfo<string>("LastName");
            if (aSortOrder != null)
            {
                switch (aSortOrder)
                {
                    case "EmailAddress":
                        sortExpression = new PropertyInfo<string>("EmailAddress");
                        sortExpression.FieldName = "EmailAddress";
                        break;
                    case "FirstName":
                        sortExpression = new PropertyInfo<string>("FirstName");
                        sortExpression.FieldName = "FirstName";
                        break;
                    case "LastName":
                        sortExpression = new PropertyInfo<string>("LastName");
                        sortExpression.FieldName = "LastName";
                        break;
                    default:
                        sortExpression = new PropertyInfo<string>("LastName");
                        sortExpression.FieldName = "LastName";
                        break;
                }
            }

            sortOrder = sortExpression;
            return sortOrder;
        }

        #endregion
    }
}
