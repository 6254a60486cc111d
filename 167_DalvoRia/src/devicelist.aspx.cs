/*
 * Shows the possible member devices of one security device list, chosen by the ID request
 * parameter, in a grid that can be sorted and filtered by device type. Page_Load rebuilds the list
 * object and loads its possible members on every request, so later postback handlers can read
 * them. On the first load it also stores the default sort in ViewState, sets the titles and column
 * headers, fills the device-type dropdown and binds the grid. Sort clicks and dropdown changes
 * rebind through Grid_SetDataSource, which applies the dropdown filter and the sort order kept in
 * ViewState. ItemDataBound styles the header sort links and sets each row's status image.
 */
#pragma warning disable IDE1006, BC40000
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{

    /// <summary>
    /// Implementing IRequiresSessionState gives the request read and write access to session state.
    /// </summary>
    public class preview_devicelist : SecurityFreeBaseWebForm, System.Web.SessionState.IRequiresSessionState
    {
        private System.Web.UI.HtmlControls.HtmlGenericControl _titlePage;
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnListNameLabel;
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnListName;
        private System.Web.UI.HtmlControls.HtmlGenericControl _spnFilterBy;
        private System.Web.UI.WebControls.DropDownList _cboDeviceTypes;
        private System.Web.UI.WebControls.DataGrid _grdDevices;
        private System.Web.UI.HtmlControls.HtmlForm _Form1;
        /// <summary>
        /// Built again on each request in Page_Load, which runs before postback event handlers, so
        /// GetDataTable can use it in those handlers.
        /// </summary>
        private jaltaRen.Security.Business.DeviceList m_SecurityDeviceList;
        private System.Guid m_ListID;
        /// <summary>
        /// Assigned only on the first load and not kept across postbacks; ViewState "SortKey" is
        /// the value that persists.
        /// </summary>
        private string sDefaultSortExpression;

        /// <summary>
        /// The ordinals match the literal cell and column indexes used below: 1 holds the selected
        /// flag text, 2 the image and 3 the device name.
        /// </summary>
        private enum GRID_CELL_POSTIONS
        {
            Pkey,
            IsSelected,
            Image,
            DeviceName
        }

        private const string S_DEVICE_NAME_COLUMN = "DeviceName";

        /// <summary>
        /// Hooks the page lifecycle events here because InitializeComponent wires nothing.
        /// </summary>
        public preview_devicelist()
        {
            Init += new System.EventHandler(Page_Init);
            Load += new System.EventHandler(Page_Load);
        }

        #region "Web Form Designer Generated Code"

        //This call is required by the Web Form Designer.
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

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl titlePage
        {
            get
            {
                return _titlePage;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _titlePage = value;
            }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnListNameLabel
        {
            get
            {
                return _spnListNameLabel;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnListNameLabel = value;
            }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnListName
        {
            get
            {
                return _spnListName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnListName = value;
            }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnFilterBy
        {
            get
            {
                return _spnFilterBy;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _spnFilterBy = value;
            }
        }

        protected virtual System.Web.UI.WebControls.DropDownList cboDeviceTypes
        {
            get
            {
                return _cboDeviceTypes;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // The old control is detached before the new one is attached, so a replaced
                // dropdown stops raising this handler and the new one is hooked once; removal
                // works because delegates to the same target and method compare equal.
                System.EventHandler handler = new System.EventHandler(cboDeviceTypes_SelectedIndexChanged);
                if (_cboDeviceTypes is object)
                {
                    _cboDeviceTypes.SelectedIndexChanged -= handler;
                }

                _cboDeviceTypes = value;
                if (_cboDeviceTypes is object)
                {
                    _cboDeviceTypes.SelectedIndexChanged += handler;
                }
            }
        }

        protected virtual System.Web.UI.WebControls.DataGrid grdDevices
        {
            get
            {
                return _grdDevices;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same detach-then-attach pattern as cboDeviceTypes, for both grid events.
                System.Web.UI.WebControls.DataGridSortCommandEventHandler handler = new System.Web.UI.WebControls.DataGridSortCommandEventHandler(grdDevices_SortCommand);
                System.Web.UI.WebControls.DataGridItemEventHandler handler1 = new System.Web.UI.WebControls.DataGridItemEventHandler(grdDevices_ItemDataBound);
                if (_grdDevices is object)
                {
                    _grdDevices.SortCommand -= handler;
                    _grdDevices.ItemDataBound -= handler1;
                }

                _grdDevices = value;
                if (_grdDevices is object)
                {
                    _grdDevices.SortCommand += handler;
                    _grdDevices.ItemDataBound += handler1;
                }
            }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlForm Form1
        {
            get
            {
                return _Form1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Form1 = value;
            }
        }

        /// <summary>
        /// Casts the context objects to their typed forms, hiding the base members.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on postbacks too, so every request needs a valid ID parameter.
            m_ListID = GetListID();
            m_SecurityDeviceList = new jaltaRen.Security.Business.DeviceList(m_ListID, SiteConfig.getConnectionString());
            // Must run before GetDataTable is called on any request.
            m_SecurityDeviceList.LoadAllPossibleMembers();
            if (!IsPostBack)
            {
                sDefaultSortExpression = S_DEVICE_NAME_COLUMN;
                // SortKey and SortOrder survive postbacks; Grid_SetDataSource appends SortOrder
                // after the column name, for example "DeviceName" + " " + " ASC".
                ViewState["SortKey"] = sDefaultSortExpression;
                ViewState.Add("SortOrder", " ASC");
                titlePage.InnerHtml = Server.HtmlEncode(m_SecurityDeviceList.Name);
                spnListName.InnerHtml = Server.HtmlEncode(m_SecurityDeviceList.Name);
                SetUpFormLanguage();
                BindDeviceTypes();
                // The dropdown's selected index is still 0 here, the entry inserted by
                // BindDeviceTypes, so the first grid shows all rows.
                Grid_SetDataSource(GetDataTable(), S_DEVICE_NAME_COLUMN);
            }
        }

        private System.Guid GetListID()
        {
            // A missing ID makes ToString throw a NullReferenceException, and text that is not a
            // GUID makes the Guid constructor throw a FormatException.
            var sID = Request.Params["ID"].ToString();
            var iListId = new System.Guid(sID);
            return iListId;
        }

        public void SetUpFormLanguage()
        {
            // Columns 2 and 3 are the image and device name columns, the same ones that get sort
            // links in grdDevices_ItemDataBound.
            var sHeaderText = Resources.ZENVAFENWebstrings._628;
            grdDevices.Columns[2].HeaderText = sHeaderText;
            sHeaderText = Resources.ZENVAFENWebstrings._633;
            grdDevices.Columns[3].HeaderText = sHeaderText;
        }

        private void BindDeviceTypes()
        {
            System.Data.DataTable dt;
            // The translation object gets the language for the current session and reworks the
            // Name column by Pkey. The view is then sorted on Name, so the list order follows the
            // table that call returns.
            var transClass1 = new jaltaRen.Lookup.Translation.DeviceTypes(Utility.GetLookupLanguageEnumForSessionLangCode());
            dt = jaltaRen.Lookup.Utility.getAllGroupDeviceTypes(SiteConfig.getConnectionString());
            dt = transClass1.replaceDataTableColumnValue("Pkey", "Name", dt);
            var dvResult = default(System.Data.DataView);
            dvResult = dt.DefaultView;
            dvResult.Sort = "Name";
            cboDeviceTypes.DataSource = dvResult;
            cboDeviceTypes.DataBind();
            // Inserted after DataBind so binding does not remove it; Grid_SetDataSource treats
            // index 0 as no filter.
            cboDeviceTypes.Items.Insert(0, Resources.ZENVAFENWebstrings._624);
        }

        private System.Data.DataTable GetDataTable()
        {
            System.Data.DataTable dtAllDevices;
            dtAllDevices = m_SecurityDeviceList.AllPossibleItems.DataTable_Items;
            return dtAllDevices;
        }

        private void Grid_SetDataSource(System.Data.DataTable MyDataTable, string sSortColumn)
        {
            var dvResult = new System.Data.DataView(MyDataTable);
            // Index 0 is the inserted entry, so an empty filter shows every row.
            if (cboDeviceTypes.SelectedIndex == 0)
            {
                dvResult.RowFilter = "";
            }
            else
            {
                // Otherwise the filter matches the chosen type's value; a value of 3, for example,
                // gives "FKDeviceType = 3".
                dvResult.RowFilter = "FKDeviceType = " + cboDeviceTypes.SelectedItem.Value;
            }

            // The sort column comes from the caller, while the direction always comes from
            // ViewState.
            dvResult.Sort = sSortColumn + " " + (string) ViewState["SortOrder"];
            grdDevices.DataSource = dvResult;
            grdDevices.DataBind();
        }

        private void grdDevices_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // Called before SortKey is overwritten so the helper can still compare the new
            // expression with the previous key stored in ViewState.
            GridHelper.CheckNeedForSortToggle(ViewState, e.SortExpression);
            ViewState["SortKey"] = e.SortExpression;
            Grid_SetDataSource(GetDataTable(), e.SortExpression);
        }

        private void cboDeviceTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reuses the saved SortKey, so changing the filter keeps the current sort column and
            // direction.
            Grid_SetDataSource(GetDataTable(), (string) ViewState["SortKey"]);
        }

        private void grdDevices_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Header cells 2 and 3 are cast to LinkButton, which assumes both columns are sortable
            // and render a link as their first control.
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Header)
            {
                ((System.Web.UI.WebControls.LinkButton)e.Item.Cells[3].Controls[0]).CssClass = "SortLink";
                ((System.Web.UI.WebControls.LinkButton)e.Item.Cells[3].Controls[0]).ToolTip = Resources.ZENVAFENWebstrings._443;
                ((System.Web.UI.WebControls.LinkButton)e.Item.Cells[2].Controls[0]).CssClass = "SortLink";
                ((System.Web.UI.WebControls.LinkButton)e.Item.Cells[2].Controls[0]).ToolTip = Resources.ZENVAFENWebstrings._443;
            }
            else if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem | e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item)
            {
                // For data rows, cell 1 holds the selected flag as text. VB Conversions.ToBoolean
                // turns it into a bool, and SecurityHelper uses that bool to set the imgStatus
                // image in cell 2.
                System.Web.UI.WebControls.Image imgMember;
                var dgi = e.Item;
                imgMember = (System.Web.UI.WebControls.Image)e.Item.Cells[2].FindControl("imgStatus");
                SecurityHelper.SetImageSrcForBool(Conversions.ToBoolean(dgi.Cells[1].Text), imgMember);
            }
        }
    }
}
