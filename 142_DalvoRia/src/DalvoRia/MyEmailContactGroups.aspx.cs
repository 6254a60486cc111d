/*
 * Shows the signed-in user's e-mail contact groups in a paged, sortable grid and lets the user
 * delete one group from a row command or several checked groups at once. Every rebind goes through
 * BindContactGroupsGrid, which reads the sort key and direction kept in ViewState, loads the
 * user's groups and binds them at the requested page. The sort, delete and page events of the
 * grid, plus the bulk delete button, each change state or data and then rebind. Cell and column
 * positions are taken from ColPos, so the grid's markup must keep the same column order.
 */
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Contacts;
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Collections;
using System.Collections.Generic;


namespace DalvoRia
{
	public class MyEmailContactGroups : BaseSecurityManageContacts, System.Web.SessionState.IRequiresSessionState
	{
		
		/// <summary>
		/// Converted to a string and passed as the master page header title in SetUpFormLanguage.
		/// </summary>
		private const int RESOURCE_MY_EMAIL_CONTACT = 275;
		private const int RESOURCE_CONTACT_GROUP = 22;

		protected System.Web.UI.HtmlControls.HtmlContainerControl lblAvail;

		private System.Collections.SortedList _PkeyList = new System.Collections.SortedList();
        private System.Web.UI.WebControls.CheckBox chk;

		private PropertyInfo<string> mSortBy;
		private ListSortDirection mSortDirection = ListSortDirection.Ascending;

		/// <summary>
		/// Zero-based column indexes used both for dgEmailGroup.Columns and for row Cells;
		/// reordering the grid's columns in markup without updating these breaks the casts in
		/// ItemDataBound and the ID and checkbox lookups in btnDelete_Click.
		/// </summary>
		private enum ColPos
		{
			ID = 0,
			CheckDelete = 1,
			Name = 2,
			Description = 3,
			SharedGroup = 4,
			EditMembers = 5,
			EditGroup = 6
		}

		/// <summary>
		/// Page_Init and Page_Load are attached here in the constructor, so they run on every
		/// request.
		/// </summary>
		public MyEmailContactGroups()
		{
			Init += new System.EventHandler(Page_Init);
			Load += new System.EventHandler(Page_Load);
		}

		
		#region " Web Form Designer Generated Code "
		
		private DataGrid _dgEmailGroup;

		protected virtual DataGrid dgEmailGroup
		{
			get { return _dgEmailGroup; }
			// Detaching the handlers from the previous grid before attaching them to the new one
			// keeps each event wired to exactly one grid instance, so a handler is never attached
			// twice to the same grid.
			set
			{
				if (_dgEmailGroup != null)
				{
					_dgEmailGroup.SortCommand -= dgEmailGroup_SortCommand;
					_dgEmailGroup.DeleteCommand -= Group_DeleteCommand;
					_dgEmailGroup.PageIndexChanged -= dgEmailGroup_PageIndexChanged;
					_dgEmailGroup.Init -= dgEmailGroup_Init;
					_dgEmailGroup.ItemDataBound -= dgEmailGroup_ItemDataBound;
				}
				_dgEmailGroup = value;
				if (_dgEmailGroup != null)
				{
					_dgEmailGroup.SortCommand += dgEmailGroup_SortCommand;
					_dgEmailGroup.DeleteCommand += Group_DeleteCommand;
					_dgEmailGroup.PageIndexChanged += dgEmailGroup_PageIndexChanged;
					_dgEmailGroup.Init += dgEmailGroup_Init;
					_dgEmailGroup.ItemDataBound += dgEmailGroup_ItemDataBound;
				}
			}
		}


        protected virtual CheckBox chkSelectAll { get; set; }

        private Button _btnDelete;

        protected virtual Button btnDelete
        {
            get { return _btnDelete; }
            set
            {
                if (_btnDelete != null)
                {
                    _btnDelete.Click -= btnDelete_Click;
                }
                _btnDelete = value;
                if (_btnDelete != null)
                {
                    _btnDelete.Click += btnDelete_Click;
                }
            }
        }

		protected virtual HyperLink btnAdd { get; set; }

        protected virtual HyperLink lnkMyContacts { get; set; }

		protected virtual LinkButton btnFind { get; set; }

		protected virtual HtmlGenericControl lblCount { get; set; }

		new protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		new protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

        new public MasterPage Master
        {
            get { return (MasterPage)base.Master; }
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
		}
	
		private void Page_Init(object sender, System.EventArgs e)
		{
			//CODEGEN: This method call is required by the Web Form Designer
			//Do not modify it using the code editor.
			InitializeComponent();
		}
		
#endregion
		
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// SetUpFormLanguage() Must be called before BindContactsGrid since BindContactsGrid also performs language changes
            Page.Title = Resources.ZENVAFENWebstrings._13 + " (" + Resources.ZENVAFENWebstrings._275 + ")";
            // The first bind runs before SortOrder is written, so it sees a null direction and
            // sorts ascending by Name; " ASC" is stored afterwards so the first header click flips
            // it to " DESC".
            if (! IsPostBack)
            {
            SetUpFormLanguage();
            BindContactGroupsGrid(dgEmailGroup.CurrentPageIndex);
            ViewState["SortOrder"] = " ASC";
            }

            // Reset on every request, including postbacks, so the select-all box never stays
            // ticked after a delete or a sort.
            chkSelectAll.Checked = false;
        }

		private void SetUpFormLanguage()
		{
			// Set Page language into cache
			btnAdd.Text = Resources.ZENVAFENWebstrings._449;
			btnFind.Text = Resources.ZENVAFENWebstrings._112;
			Master.PageheaderControlTitle = RESOURCE_MY_EMAIL_CONTACT.ToString();

            // The client script is wrapped in try/catch, so if ChangeCheck or either element is
            // missing in the browser the click does nothing instead of raising a script error.
            chkSelectAll.Attributes.Add("onclick", "try{ChangeCheck(document.all.chkSelectAll,document.all.dgEmailGroup);}catch(e){};");
            // The confirm prompt is built by substituting one resource string into another; if the
            // user cancels the dialog, the postback does not happen.
            btnDelete.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._522, new string[] { Resources.ZENVAFENWebstrings._1129 })));
            btnDelete.Text = Resources.ZENVAFENWebstrings._521;
            lblCount.InnerHtml = Resources.ZENVAFENWebstrings._1023;
            chkSelectAll.Text = Resources.ZENVAFENWebstrings._984;
			btnFind.Visible = false;
            lnkMyContacts.Text = Resources.ZENVAFENWebstrings._274;
		}
		
        /// <summary>
        /// Any sort string containing DESCRIPTION in any case selects Description; everything else,
        /// including null, falls back to Name. For example "description" gives Description, while
        /// "Name" or null gives Name.
        /// </summary>
        private PropertyInfo<string> GetSorting(string currentSort)
		{
            PropertyInfo<string> result = new PropertyInfo<string>("Name");//setting default name
			result.FieldName = "Name";
            if (currentSort != null && currentSort.ToUpper().Contains("DESCRIPTION"))
			{
                result = new PropertyInfo<string>("Description");
				result.FieldName = "Description";
			}
			return result;
		}

		private void BindContactGroupsGrid(int pageIndex)
		{
			// The session user key is round-tripped through ToString and parsed, so a value that
			// does not format as a Guid throws a FormatException here.
			Guid xUserKey = Guid.Parse(LoginHelper.GetSessionUserKey().ToString());
            jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroupCollection Groups;
			var oCtrl = new ContactsControllerVB();
			PropertyInfo<string> sortExpression = GetSorting((string)ViewState["SortKey"]);
			Groups = (jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroupCollection)oCtrl.GetContactGroups(xUserKey, sortExpression, GetSortDirection((string)ViewState["SortOrder"]));
			dgEmailGroup.DataSource = Groups;
			dgEmailGroup.CurrentPageIndex = pageIndex;
			// Runs after the requested page index is set and before DataBind, receiving the row
			// count of the freshly loaded collection.
			GridHelper.CheckGridPageIndex(dgEmailGroup, Groups.Count);
			dgEmailGroup.DataBind();
			lblCount.InnerHtml = Resources.ZENVAFENWebstrings._1023 + Groups.Count.ToString();
		}

		/// <summary>
		/// Null or any string containing ASC gives Ascending, and anything else gives Descending.
		/// For example " DESC" has no ASC in it and gives Descending.
		/// </summary>
		private ListSortDirection GetSortDirection(string direction)
		{
			ListSortDirection result;
			if (direction == null)
			{
				result = ListSortDirection.Ascending;
			}
			else if (direction.ToUpper().Contains("ASC"))
			{
				result = ListSortDirection.Ascending;
			}
			else
			{
				result = ListSortDirection.Descending;
			}
			return result;
		}

		private void Group_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup grp;
			// CommandArgument must hold the group's Guid as text, or the constructor throws before
			// anything is deleted.
			Guid groupKey = new Guid(e.CommandArgument.ToString());
            grp = jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup.GetByID(groupKey);
            grp.Delete();
            BindContactGroupsGrid(dgEmailGroup.CurrentPageIndex);
		}


		private void dgEmailGroup_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Toggles only between the two known values; if SortOrder is still null the direction
			// is left unchanged, and GetSortDirection then reads it as ascending.
			if ((string)ViewState["SortOrder"] == " ASC")
			{
				ViewState["SortOrder"] = " DESC";
			}
			else if ((string)ViewState["SortOrder"] == " DESC")
			{
				ViewState["SortOrder"] = " ASC";
			}
			// The new column is stored without resetting the direction, so switching columns keeps
			// whatever direction the toggle above just produced.
			ViewState["SortKey"] = e.SortExpression;
			BindContactGroupsGrid(dgEmailGroup.CurrentPageIndex);
		}

		private void dgEmailGroup_ItemDataBound(System.Object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

            ((HyperLinkColumn)dgEmailGroup.Columns[(int)ColPos.EditMembers]).Text = Resources.ZENVAFENWebstrings._454;
            ((HyperLinkColumn)dgEmailGroup.Columns[(int)ColPos.EditGroup]).Text = Resources.ZENVAFENWebstrings._115;

            if ((e.Item.ItemType == ListItemType.Item) | (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup group = (jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup)e.Item.DataItem;
                // An empty owner key marks a shared group; only those rows get the shared label,
                // written into the first control of the SharedGroup cell, which must be a
                // LiteralControl.
                if (group.FKUser.Equals(Guid.Empty))
                {
                    ((System.Web.UI.LiteralControl)e.Item.Cells[(int)ColPos.SharedGroup].Controls[0]).Text = Resources.ZENVAFENWebstrings.Contacts_Shared;
                }
            }

            // The header's sort links are relabelled here because their text comes from the
            // resources, not from the markup.
            if ((e.Item.ItemType == ListItemType.Header))
            {
                ((LinkButton)e.Item.Cells[(int)ColPos.Name].Controls[0]).Text = Resources.ZENVAFENWebstrings._119;
                ((LinkButton)e.Item.Cells[(int)ColPos.Description].Controls[0]).Text = Resources.ZENVAFENWebstrings._124;
                ((LinkButton)e.Item.Cells[(int)ColPos.Name].Controls[0]).CssClass = "SortLink";
                ((LinkButton)e.Item.Cells[(int)ColPos.Name].Controls[0]).ToolTip = Resources.ZENVAFENWebstrings._443;
                ((LinkButton)e.Item.Cells[(int)ColPos.Description].Controls[0]).CssClass = "SortLink";
                ((LinkButton)e.Item.Cells[(int)ColPos.Description].Controls[0]).ToolTip = Resources.ZENVAFENWebstrings._443;
            }
		}


        private void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            Guid groupKey;
            var grps = new jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroupCollection();
            jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup grp;
            var oCtrl = new ContactsControllerVB();

            foreach (System.Web.UI.WebControls.DataGridItem li in dgEmailGroup.Items)
            {
                // The checkbox is located by the id chkDelete inside the CheckDelete cell; if no
                // control with that id is found, the cast yields null and reading Checked throws.
                var chk = (System.Web.UI.WebControls.CheckBox)li.Cells[(int)ColPos.CheckDelete].FindControl("chkDelete");
                if (chk.Checked)
                {
					// The group key is read from the rendered text of the ID column, so that
					// column must output the bare Guid.
					groupKey = Guid.Parse(li.Cells[(int)ColPos.ID].Text);
					grp = jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroup.GetByID(groupKey);
					// Groups that GetByID returns as nothing are skipped, so a group already gone
					// is not added to the batch.
					if (! Microsoft.VisualBasic.Information.IsNothing(grp))
                    {
						grps.Add(grp);
                    }
                }
            }

            // All collected groups are marked for deletion and then saved together; with nothing
            // checked the collection is empty and both calls still run.
            grps.DeleteAll();
            grps.Save();
            BindContactGroupsGrid(dgEmailGroup.CurrentPageIndex);
			base.SaveViewState();
    }
	private void dgEmailGroup_Init(object sender, System.EventArgs e)
	{
            // Set when the grid initialises, before any binding, so every page holds 25 groups.
            dgEmailGroup.PageSize = 25;
        }

        private void dgEmailGroup_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Rebinds using the page index from the event arguments rather than the grid's current
            // index, so the new page is shown.
            BindContactGroupsGrid(e.NewPageIndex);
        }
    }
	
} // end of root namespace
