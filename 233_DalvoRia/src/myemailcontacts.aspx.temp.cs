/*
 * Lists the signed-in user's email contacts in a paged, sortable grid, narrowed by a filter
 * drop-down, and deletes the rows whose check boxes are ticked. The first request fills the filter
 * list, button texts and labels, then binds the grid. Each later filter change, header click, page
 * change or delete ends in BindContactsGrid, which queries the contacts controller again. The sort
 * column and direction live in ViewState under "SortKey" and "SortOrder", written by
 * dg_SortCommand and Page_Load and read on every bind. The control property setters attach the
 * page's event handlers whenever a control instance is assigned.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{
	public class MyEmailContacts : BaseSecurityManageContacts, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Cell positions in dgEmail: ItemDataBound and btnDelete_Click index cells by these
		/// values, so their order must match the order of the grid's declared columns.
		/// </summary>
		enum ColPos 
		{
			/// <summary>
			/// The text of this cell is parsed as a Guid when deleting, so it must hold the contact
			/// key.
			/// </summary>
			ID,
			Check,
			FirstName,
			LastName,
			EmailAddress,
			Edit
		}
		private System.Web.UI.HtmlControls.HtmlGenericControl _lblFilterList;
		private System.Web.UI.WebControls.DropDownList _cboFilterList;
		private System.Web.UI.WebControls.DataGrid _dgEmail;
		private System.Web.UI.WebControls.CheckBox _chkSelectAll;
		private System.Web.UI.WebControls.Button _btnDelete;
		private System.Web.UI.WebControls.HyperLink _btnAdd;
		private System.Web.UI.WebControls.HyperLink _lnkEmailContactGroups;
		private System.Web.UI.WebControls.Button _btnFind;
		private System.Web.UI.HtmlControls.HtmlGenericControl _lblCount;
		private const int RESOURCE_MY_EMAIL_CONTACT = 274;
		private const int RESOURCE_CONTACT = 605;
		private System.Web.UI.WebControls.Panel _pnlFind;
		System.Collections.SortedList _PkeyList;
		System.Web.UI.WebControls.CheckBox chk;
		private Csla.PropertyInfo<string> mSortOrder;
		private System.ComponentModel.ListSortDirection mSortDirection;
		/// <summary>
		/// Hooks Page_Init and Load to the page events and sets the default sort to last name,
		/// ascending.
		/// </summary>
		public MyEmailContacts()
		{
			Init += new System.EventHandler(this.Page_Init);
			Load += new System.EventHandler(this.Page_Load);
			this._PkeyList = new System.Collections.SortedList();
			this.mSortOrder = jaltaRen.Configuration.BusinessObjects.Contact.Properties.LastName;
			this.mSortDirection = System.ComponentModel.ListSortDirection.Ascending;
		}
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblFilterList
		{
			get { return this._lblFilterList; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { this._lblFilterList = value; }
		}
		protected virtual System.Web.UI.WebControls.DropDownList cboFilterList
		{
			get { return this._cboFilterList; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// The handler is removed from the old control before it is added to the new one,
				// so assigning the property again never leaves it on a stale instance or
				// subscribes it twice.
				System.EventHandler handler = cboFilterList_SelectedIndexChanged;
				if (this._cboFilterList != null)
				{
					this._cboFilterList.SelectedIndexChanged -= handler;
				}
				this._cboFilterList = value;
				if (this._cboFilterList != null)
				{
					this._cboFilterList.SelectedIndexChanged += handler;
				}
			}
		}
		protected virtual System.Web.UI.WebControls.DataGrid dgEmail
		{
			get { return this._dgEmail; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Uses the same detach-then-attach pattern as cboFilterList, here for the four
				// grid events that drive sizing, paging, header text and sorting.
				System.EventHandler handler = dgEmail_Init;
				System.Web.UI.WebControls.DataGridPageChangedEventHandler handler2 = dgEmail_PageIndexChanged;
				System.Web.UI.WebControls.DataGridItemEventHandler handler3 = dgEmail_ItemDataBound;
				System.Web.UI.WebControls.DataGridSortCommandEventHandler handler4 = dg_SortCommand;
				if (this._dgEmail != null)
				{
					this._dgEmail.Init -= handler;
					this._dgEmail.PageIndexChanged -= handler2;
					this._dgEmail.ItemDataBound -= handler3;
					this._dgEmail.SortCommand -= handler4;
				}
				this._dgEmail = value;
				if (this._dgEmail != null)
				{
					this._dgEmail.Init += handler;
					this._dgEmail.PageIndexChanged += handler2;
					this._dgEmail.ItemDataBound += handler3;
					this._dgEmail.SortCommand += handler4;
				}
			}
		}
		protected virtual System.Web.UI.WebControls.CheckBox chkSelectAll
		{
			get { return this._chkSelectAll; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { this._chkSelectAll = value; }
		}
		protected virtual System.Web.UI.WebControls.Button btnDelete
		{
			get { return this._btnDelete; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				System.EventHandler handler = btnDelete_Click;
				if (this._btnDelete != null)
				{
					this._btnDelete.Click -= handler;
				}
				this._btnDelete = value;
				if (this._btnDelete != null)
				{
					this._btnDelete.Click += handler;
				}
			}
		}
		protected virtual System.Web.UI.WebControls.HyperLink btnAdd
		{
			get { return this._btnAdd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { this._btnAdd = value; }
		}
		protected virtual System.Web.UI.WebControls.HyperLink lnkEmailContactGroups
		{
			get { return this._lnkEmailContactGroups; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { this._lnkEmailContactGroups = value; }
		}
		protected virtual System.Web.UI.WebControls.Button btnFind
		{
			get { return this._btnFind; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { this._btnFind = value; }
		}
		protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblCount
		{
			get { return this._lblCount; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { this._lblCount = value; }
		}
		protected new System.Web.Profile.DefaultProfile Profile
		{
			// Plain typed cast of the context member; it throws InvalidCastException if the
			// runtime type differs.
			get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
		}
		public new MasterPage Master
		{
			get { return ((MasterPage)(((System.Web.UI.Page)(this)).Master)); }
		}
		protected virtual System.Web.UI.WebControls.Panel pnlFind
		{
			get { return this._pnlFind; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { this._pnlFind = value; }
		}
		//NOTE: The following procedure is required by the Web Form Designer
		//DO NOT MODIFY IT IN THE CODE EDITOR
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
		private void Page_Load(object sender, System.EventArgs e)
		{
			// set the page title
			Page.Title = Resources.ZENVAFENWebstrings._13 + " (" + Resources.ZENVAFENWebstrings._274 + ")";
			// Setup and the first bind run only on the initial GET; postbacks rely on view state
			// and on the event handlers to rebind.
			if (!this.IsPostBack)
			{
				// set up the title of the page
				SetUpFormLanguage();
				// bind the data grid
				// initialize the sort order and direction - default ascending
				BindContactsGrid(this.dgEmail.CurrentPageIndex);
				// This is set after the first bind, so that bind reads no value and sorts
				// ascending. Because " ASC" is stored, the first header click flips it to " DESC".
				this.ViewState["SortOrder"] = " ASC";
			}
			else
			{
				// Replaces the list made in the constructor with the one kept in ViewState; if
				// nothing was stored under that key, the field becomes null.
				this._PkeyList = (System.Collections.SortedList)this.ViewState["dgPKeyList"];
			}
			// Cleared on every request, so the select-all box never stays ticked after a postback.
			this.chkSelectAll.Checked = false;
		}
		/// <summary>
		/// Runs only on the first request. The drop-down items are then restored from view state on
		/// postbacks, so they are added just once.
		/// </summary>
		private void SetUpFormLanguage()
		{
			//add the selects to the filter list
			System.Web.UI.WebControls.ListItem[] ListItems = new System.Web.UI.WebControls.ListItem[3];
			ListItems[0] = new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._2065, ((int)ZENVAFENAssemblyEnumerators.enumFilterType.UserContact).ToString());
			ListItems[1] = new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._2066, ((int)ZENVAFENAssemblyEnumerators.enumFilterType.SharedContact).ToString());
			// note: Previously in v3 non trial. The below selected item was Shared_Web_Site_Contacts, but with the redesign, we should only show active user's contact in a default
			ListItems[2] = new System.Web.UI.WebControls.ListItem(Resources.ZENVAFENWebstrings._2067, ((int)ZENVAFENAssemblyEnumerators.enumFilterType.All).ToString());
			this.cboFilterList.Items.AddRange(ListItems);
			// All is selected by default, so the first bind takes the GetAllContacts branch.
			System.Web.UI.WebControls.ListItem listitem = this.cboFilterList.Items.FindByValue(((int)ZENVAFENAssemblyEnumerators.enumFilterType.All).ToString());
			if (listitem != null)
			{
				listitem.Selected = true;
			}
			this.lblFilterList.InnerHtml = Resources.ZENVAFENWebstrings._625;
			// set up the buttons
			this.btnFind.Visible = false;
			this.btnFind.Text = Resources.ZENVAFENWebstrings._112;
			this.btnAdd.Text = Resources.ZENVAFENWebstrings._449;
			// Adds a client-side confirm so the delete postback happens only after the user
			// accepts; ReplaceInString inserts a second resource text into the message.
			this.btnDelete.Attributes.Add("onclick", ClientCodeHelper.JAVAScriptConfirm(ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._522, new string[] { Resources.ZENVAFENWebstrings._1128 })));
			this.btnDelete.Text = Resources.ZENVAFENWebstrings._521;
			this.chkSelectAll.Text = Resources.ZENVAFENWebstrings._984;
			this.lblCount.InnerHtml = Resources.ZENVAFENWebstrings._1024;
			this.lnkEmailContactGroups.Text = Resources.ZENVAFENWebstrings._275;
		}
		/// <summary>
		/// Maps the stored direction text to a ListSortDirection. Null gives Ascending, any text
		/// containing "ASC" in any case gives Ascending, and all other text gives Descending; for
		/// example " ASC" gives Ascending and " DESC" gives Descending.
		/// </summary>
		private System.ComponentModel.ListSortDirection GetSortDirection(string currentDirection)
		{
			if (currentDirection == null)
			{
				return System.ComponentModel.ListSortDirection.Ascending;
			}
			else if (currentDirection.ToUpper().Contains("ASC"))
			{
				return System.ComponentModel.ListSortDirection.Ascending;
			}
			else
			{
				return System.ComponentModel.ListSortDirection.Descending;
			}
		}
		/// <summary>
		/// Turns a grid sort expression into a Csla property descriptor, matching
		/// case-insensitively by substring. For example "firstname" gives FirstName, "EmailAddress"
		/// gives EmailAddress, and null or any other text, "LastName" included, gives LastName. It
		/// always returns a new descriptor.
		/// </summary>
		private Csla.PropertyInfo<string> GetSorting(string currentColumn)
		{
			var sorter = new Csla.PropertyInfo<string>("LastName");
			sorter.FieldName = "LastName";
			if (currentColumn != null)
			{
				if (currentColumn.ToUpper().Contains("FIRSTNAME"))
				{
					sorter = new Csla.PropertyInfo<string>("FirstName");
					sorter.FieldName = "FirstName";
				}
				else if (currentColumn.ToUpper().Contains("EMAILADDRESS"))
				{
					sorter = new Csla.PropertyInfo<string>("EmailAddress");
					sorter.FieldName = "EmailAddress";
				}
			}
			return sorter;
		}
		private void BindContactsGrid(int pageIndex)
		{
			// The session user key is turned into a string and parsed back into a Guid, which the
			// user-scoped queries take.
			Guid UserKey = Guid.Parse( LoginHelper.GetSessionUserKey().ToString());
			jaltaRen.Configuration.BusinessObjects.ContactCollection dataSource = default(jaltaRen.Configuration.BusinessObjects.ContactCollection);
			ContactsControllerVB ctlController = new ContactsControllerVB();
			var sorter = GetSorting(Conversions.ToString(ViewState["SortKey"]));
			if (sorter != null)
			{
				string sFilterValue = this.cboFilterList.SelectedValue;
				// The selected value is compared as text with the enum's numeric value, written as
				// a string. If no branch matches, dataSource stays at its default and the
				// empty-grid branch runs.
				if (Operators.CompareString(sFilterValue, ((int)ZENVAFENAssemblyEnumerators.enumFilterType.All).ToString(), false) == 0)
				{
					dataSource = (jaltaRen.Configuration.BusinessObjects.ContactCollection)ctlController.GetAllContacts(UserKey, sorter, this.GetSortDirection(Conversions.ToString(this.ViewState["SortOrder"])));
				}
				else if (Operators.CompareString(sFilterValue, ((int)ZENVAFENAssemblyEnumerators.enumFilterType.UserContact).ToString(), false) == 0)
				{
					dataSource = (jaltaRen.Configuration.BusinessObjects.ContactCollection)ctlController.GetUserContacts(UserKey, sorter, this.GetSortDirection(Conversions.ToString(this.ViewState["SortOrder"])));
				}
				else if (Operators.CompareString(sFilterValue, ((int)ZENVAFENAssemblyEnumerators.enumFilterType.SharedContact).ToString(), false) == 0)
				{
					// Shared contacts are fetched without the user key, so this list is the same
					// for every user.
					dataSource = (jaltaRen.Configuration.BusinessObjects.ContactCollection)ctlController.GetSharedContacts(sorter, this.GetSortDirection(Conversions.ToString(this.ViewState["SortOrder"])));
				}
			}
			if (!(dataSource == null) && dataSource.Count > 0)
			{
				this.dgEmail.DataSource = null;
				this.dgEmail.DataSource = dataSource;
				// The requested page is set first, so GridHelper.CheckGridPageIndex sees it
				// together with the current row count.
				this.dgEmail.CurrentPageIndex = pageIndex;
				GridHelper.CheckGridPageIndex(this.dgEmail, dataSource.Count);
				// update contact count label 
				this.lblCount.InnerHtml = Resources.ZENVAFENWebstrings._1024 + Conversions.ToString(dataSource.Count);
			}
			else
			{
				// With no rows the grid returns to the first page and the count reads zero;
				// DataBind below still runs, which clears any earlier rows.
				this.dgEmail.DataSource = null;
				this.dgEmail.CurrentPageIndex = 0;
				this.lblCount.InnerHtml = Resources.ZENVAFENWebstrings._1024 + "0";
			}
			this.dgEmail.DataBind();
		}
		/// <summary>
		/// Toggles the stored direction and records the clicked column, then rebinds on the current
		/// page. The direction flips even when a different column is clicked. For example, after "
		/// ASC" a click on the first-name header gives first names in descending order. If
		/// SortOrder holds neither " ASC" nor " DESC", it is left unchanged.
		/// </summary>
		private void dg_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			object sortOrder = ((object)this.ViewState["SortOrder"]);
			if (Operators.ConditionalCompareObjectEqual(sortOrder, " ASC", false))
			{
				this.ViewState["SortOrder"] = " DESC";
			}
			else if (Operators.ConditionalCompareObjectEqual(sortOrder, " DESC", false))
			{
				this.ViewState["SortOrder"] = " ASC";
			}
			// Stored after the toggle, so BindContactsGrid reads the new column and the new
			// direction together.
			this.ViewState["SortKey"] = e.SortExpression;
			this.BindContactsGrid(this.dgEmail.CurrentPageIndex);
		}
		/// <summary>
		/// Runs once for each grid item. The Edit column's link text is set on every call, and the
		/// header row also gets localized sort-link text, a CSS class and a tooltip.
		/// </summary>
		private void dgEmail_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// name the hyper link
			((System.Web.UI.WebControls.HyperLinkColumn)this.dgEmail.Columns[(int)ColPos.Edit]).Text = Resources.ZENVAFENWebstrings._115;
			// Header cells of sortable columns hold a LinkButton as their first control; the casts
			// below throw if one of these columns is not sortable.
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Header)
			{
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.FirstName].Controls[0]).Text = Resources.ZENVAFENWebstrings._276;
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.LastName].Controls[0]).Text = Resources.ZENVAFENWebstrings._277;
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.EmailAddress].Controls[0]).Text = Resources.ZENVAFENWebstrings._278;
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.FirstName].Controls[0]).CssClass = "SortLink";
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.FirstName].Controls[0]).ToolTip = Resources.ZENVAFENWebstrings._443;
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.LastName].Controls[0]).CssClass = "SortLink";
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.LastName].Controls[0]).ToolTip = Resources.ZENVAFENWebstrings._443;
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.EmailAddress].Controls[0]).CssClass = "SortLink";
				((System.Web.UI.WebControls.LinkButton)e.Item.Cells[(int)ColPos.EmailAddress].Controls[0]).ToolTip = Resources.ZENVAFENWebstrings._443;
			}
		}
		/// <summary>
		/// Collects every ticked row on the current grid page, loads each contact by the key in its
		/// ID cell, deletes them in one DeleteAll call, and rebinds the same page.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			//curUser
			Guid UserKey = LoginHelper.GetSessionUserKey();
			//parse the userKey as a GUID
			Guid userGUID = Guid.Parse(UserKey.ToString());
			//create the collection of Contacts to be deleted
			jaltaRen.Configuration.BusinessObjects.ContactCollection contactCols = new jaltaRen.Configuration.BusinessObjects.ContactCollection();
			//get the controller
			ContactsControllerVB ctlController = new ContactsControllerVB();
			//get the contact group collection      
			var sorter = new Csla.PropertyInfo<string>("Name");
			// The contact groups are queried by name in ascending order for the same user.
			sorter.FieldName = "Name";
			jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroupCollection cgc = (jaltaRen.Configuration.BusinessObjects.Contacts.ContactGroupCollection)ctlController.GetContactGroups(userGUID, sorter, ListSortDirection.Ascending);
			foreach (System.Web.UI.WebControls.DataGridItem dgItem in this.dgEmail.Items)
			{
				// Each row template is expected to hold a check box with the ID "chkDelete" in the
				// Check column.
				var chk = ((System.Web.UI.WebControls.CheckBox)dgItem.Cells[(int)ColPos.Check].FindControl("chkDelete"));
				if (chk.Checked)
				{
					//gets contact_key
					Guid GUIDKEY = Guid.Parse(dgItem.Cells[(int)ColPos.ID].Text);
					//get contact
					jaltaRen.Configuration.BusinessObjects.Contact contact_delete = jaltaRen.Configuration.BusinessObjects.Contact.GetByID(GUIDKEY);
					// Contacts that GetByID cannot find are left out, so a row deleted elsewhere
					// does not stop the others.
					if (!Information.IsNothing(contact_delete))
					{
						contactCols.Add(contact_delete);
					}
				}
			}
			//delete each of the selected contacts
			contactCols.DeleteAll();
			// rebind the grid
			BindContactsGrid(this.dgEmail.CurrentPageIndex);
		}
		/// <summary>
		/// The page index is kept across a filter change, so it must still fit the new row count.
		/// </summary>
		private void cboFilterList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// rebind the grid
			BindContactsGrid(this.dgEmail.CurrentPageIndex);
		}
		/// <summary>
		/// DataGrid does not page by itself: the new index must be bound explicitly, with the same
		/// filter and sort as before.
		/// </summary>
		private void dgEmail_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// change the page of the grid
			this.BindContactsGrid(e.NewPageIndex);
		}
		private void dgEmail_Init(object sender, System.EventArgs e)
		{
			// Set during the grid's Init, before any binding, so every bind shows 25 rows per
			// page.
			this.dgEmail.PageSize = 25;
		}
	}
}
