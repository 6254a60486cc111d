/*
 * Builds a navigation tree of security lists in an ASP.NET user control. On the first,
 * non-postback load, SetUpTreeNodes clears the TreeView, adds one root node and hangs a branch for
 * each list kind under it. LoadAnyLists fills each branch from a DataTable fetched with the site
 * connection string. Every leaf links to a list page chosen by GetPageForListType and keeps the
 * row's Pkey as its Value. The control then expands the branch named by MasterListType and, when
 * ListID is present, finds the matching branch and leaf. Because these lookups go by position
 * under the root, reordering, adding or removing loaders changes which branch an index reaches.
 */
namespace DalvoRia
{
    public class SecurityListsTree : System.Web.UI.UserControl
    {

        public SecurityListsTree()
        {
            // The handlers are wired here, in the constructor, so Page_Init and Page_Load run for
            // every request that uses this control.
            this.Init += new global::System.EventHandler(this.Page_Init);
            this.Load += new global::System.EventHandler(this.Page_Load);
            this.userId = global::System.Guid.Empty;
            this.username = string.Empty;
            // Scroll offsets start as the text "0" rather than empty, so any consumer reading them
            // as numbers gets a valid zero.
            this._divLeftScroll = "0";
            this._divTopScroll = "0";
            // The root node is created once per control instance; SetUpTreeNodes sets its text and
            // adds it to the tree, and every branch is attached beneath it.
            this.rootNode = new global::System.Web.UI.WebControls.TreeNode();
            // These per-kind nodes are only allocated here; the Load*Lists methods build fresh
            // local branch nodes instead of filling them.
            this.deviceListNode = new global::System.Web.UI.WebControls.TreeNode();
            this.reportListNode = new global::System.Web.UI.WebControls.TreeNode();
            this.rtGlobalProfileListNode = new global::System.Web.UI.WebControls.TreeNode();
            this.rtMonitorListNode = new global::System.Web.UI.WebControls.TreeNode();
            this.userListNode = new global::System.Web.UI.WebControls.TreeNode();
            this.cardDesignListNode = new global::System.Web.UI.WebControls.TreeNode();
        }

        /// <summary>
        /// Backing field for the tree that SetUpTreeNodes fills and that SetActiveNode and
        /// CheckForTopLevelListExpand index into.
        /// </summary>
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("tvwSecurityLists")]
        private global::System.Web.UI.WebControls.TreeView _tvwSecurityLists;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("divScroll")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _divScroll;

        /// <summary>
        /// Node-type key for the root level; GetPageForListType has no case for it, so it would
        /// fall through to the device list page.
        /// </summary>
        private const string S_TREE_NODE_TYPE_ROOT = "root";

        private global::System.Guid _ItemID;

        private global::System.Guid _SiteID;

        private global::System.Guid _SignID;

        private global::System.Guid userId;

        private string username;

        private string _divLeftScroll;

        private string _divTopScroll;

        private global::jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation licMgr;

        /// <summary>
        /// Key names for storing the user id and name in view state.
        /// </summary>
        private const string ViewStateUserId = "UserId";

        private const string ViewStateUsername = "Username";

        private global::System.Web.UI.WebControls.TreeNode rootNode;

        private global::System.Web.UI.WebControls.TreeNode deviceListNode;

        private global::System.Web.UI.WebControls.TreeNode reportListNode;

        private global::System.Web.UI.WebControls.TreeNode rtGlobalProfileListNode;

        private global::System.Web.UI.WebControls.TreeNode rtMonitorListNode;

        private global::System.Web.UI.WebControls.TreeNode userListNode;

        private global::System.Web.UI.WebControls.TreeNode cardDesignListNode;

        /// <summary>
        /// The setter is synchronized, so concurrent assignments to the same control instance are
        /// serialized.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.TreeView tvwSecurityLists
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get
            {
                return this._tvwSecurityLists;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._tvwSecurityLists = value;
            }
        }

        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl divScroll
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get
            {
                return this._divScroll;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._divScroll = value;
            }
        }

        /// <summary>
        /// Typed view of the request's profile; the cast throws if the context holds a different
        /// profile type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Typed view of the running application object, cast to the site's global application
        /// class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, global::System.EventArgs e)
        {
            this.InitializeComponent();
        }

        private void Page_Load(object sender, global::System.EventArgs e)
        {
            // The tree is built only on the first request; on postbacks it depends on the TreeView
            // restoring its nodes from its saved state.
            if (! this.IsPostBack) {
                this.SetUpTreeNodes();
                // Right after SetUpTreeNodes the top level holds only rootNode, so Count is 1 and
                // the tree opens one level deep.
                this.tvwSecurityLists.ExpandDepth = this.tvwSecurityLists.Nodes.Count;
                // Expanding by MasterListType runs before the ListID lookup, so both can open
                // branches on the same request.
                this.CheckForTopLevelListExpand();
                this.SetActiveNodeForQueryString();
            }
        }

        private void SetUpTreeNodes()
        {
            global::System.Web.UI.WebControls.TreeView tmpTreeView = this.tvwSecurityLists;
            // Clearing first keeps a second call from adding a duplicate root and branches.
            tmpTreeView.Nodes.Clear();
            string langCode = string.Empty;
            try {
                langCode = Utility.getSessionLangCode();
            }
            catch (global::System.Exception ex) {
                langCode = SiteConfig.getDefaultLanguageCode();
            }
            this.rootNode.Text = Resources.ZENVAFENWebstrings._613;
            this.tvwSecurityLists.Nodes.Add(this.rootNode);
            // The call order sets each branch's child index under the root: report 0, device 1,
            // then monitor and global profile when licensed, then site, user and card design.
            this.LoadReportLists();
            this.LoadDeviceLists();
            // The monitor and global profile branches are added only when the license is not
            // limited to business reporting or call accounting, so on such licenses every later
            // branch sits two places earlier.
            if ((! ((SecurityFreeBaseWebForm)(this.Page)).LicenseManager.IsBusinessReporterAndOrCallAccountingOnly)) {
                this.LoadRealTimeMonitorLists();
                this.LoadRealTimeGlobalProfileLists();
            }
            // The site branch is added only when the client context has no associated site;
            // LoadSiteLists repeats this check itself.
            if (jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite.Equals(global::System.Guid.Empty)) {
                this.LoadSiteLists();
            }
            this.LoadUserLists();
            this.LoadCardDesignLists();
            tmpTreeView = null;
        }

        private void SetActiveNodeForQueryString()
        {
            jaltaRen.Security.ListType eListType = default(jaltaRen.Security.ListType);
            global::System.Guid iListID = default(global::System.Guid);
            // A missing or unparsable ListID leads to Guid.Empty here, and then nothing is
            // selected or expanded.
            if (Utility.GetGuidFromString(this.Request.Params["ListID"]).Equals(global::System.Guid.Empty)) {
            }
            else {
                // SecurityHelper reads both the list type and the list id back from the current
                // request's query string into the two ref variables.
                SecurityHelper.GetInfoFromListQueryString(ref eListType, ref iListID);
                this.SetActiveNode(eListType, iListID);
            }
        }

        /// <summary>
        /// Maps a security list type to the position value used to index the root's children; an
        /// unmatched type leaves the enum's default value.
        /// </summary>
        private SecurityHelper.ListTypePositions GetListPositionForListType(jaltaRen.Security.ListType eListType)
        {
            SecurityHelper.ListTypePositions listTypePosition = default(SecurityHelper.ListTypePositions);
            switch (eListType) {
                case jaltaRen.Security.ListType.RealTimeGlobalProfileList:
                    listTypePosition = SecurityHelper.ListTypePositions.RealTimeGlobalProfileList;
                    break;
                case jaltaRen.Security.ListType.DeviceList:
                    listTypePosition = SecurityHelper.ListTypePositions.DeviceList;
                    break;
                case jaltaRen.Security.ListType.RealTimeMonitorList:
                    listTypePosition = SecurityHelper.ListTypePositions.RealTimeMonitorList;
                    break;
                case jaltaRen.Security.ListType.ReportList:
                    listTypePosition = SecurityHelper.ListTypePositions.ReportList;
                    break;
                case jaltaRen.Security.ListType.SiteList:
                    listTypePosition = SecurityHelper.ListTypePositions.SiteList;
                    break;
                case jaltaRen.Security.ListType.UserList:
                    listTypePosition = SecurityHelper.ListTypePositions.UserList;
                    break;
                case jaltaRen.Security.ListType.CardDesignList:
                    listTypePosition = SecurityHelper.ListTypePositions.CardDesignList;
                    break;
            }
            return listTypePosition;
        }

        /// <summary>
        /// Maps a node-type key to its list page; any unknown key, including null, falls back to
        /// the device list page.
        /// </summary>
        private string GetPageForListType(string NodeType)
        {
            string functionReturnValue = null;
            switch (NodeType) {
                case "reportlist":
                    functionReturnValue = "securityfree_list_report.aspx";
                    break;
                case "devicelist":
                    functionReturnValue = "securityfree_list_device.aspx";
                    break;
                case "rtmonitorlist":
                    functionReturnValue = "securityfree_list_realtimemonitor.aspx";
                    break;
                case "rtglobalprofilelist":
                    functionReturnValue = "securityfree_list_realtimeglobalprofile.aspx";
                    break;
                case "sitelist":
                    functionReturnValue = "securityfree_list_site.aspx";
                    break;
                case "userlist":
                    functionReturnValue = "securityfree_list_user.aspx";
                    break;
                case "carddesignlist":
                    functionReturnValue = "securityfree_list_carddesign.aspx";
                    break;
                default:
                    functionReturnValue = "securityfree_list_device.aspx";
                    break;
            }
            return functionReturnValue;
        }

        private object CreateSingleListType(string sTypeName)
        {
            object oTypeObj;
            var _with1 = new Microsoft.Web.UI.WebControls.TreeNodeType();
            _with1.Type = sTypeName;
            oTypeObj = _with1;
            return oTypeObj;
        }

        /// <summary>
        /// Adds one leaf per DataTable row under MyParentNode. The row needs ListName and a Guid
        /// Pkey; the (Guid) cast throws if Pkey holds anything else.
        /// </summary>
        private void LoadAnyLists(global::System.Data.DataTable MyDataTable, jaltaRen.Security.ListType eListType, string sNodeType, global::System.Web.UI.WebControls.TreeNode MyParentNode)
        {
            foreach (global::System.Data.DataRow MyDataRow in MyDataTable.Rows) {
                var myTreeNode = new global::System.Web.UI.WebControls.TreeNode();
                var _with2 = myTreeNode;
                // The visible name is shortened with a length of 15 so long list names don't widen
                // the tree.
                _with2.Text = Utility.ElipseString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(MyDataRow["ListName"]), 15);
                // The link becomes the security folder plus the page for sNodeType plus "?" plus
                // the query string for this type and key; for a report row that is
                // securityfree_list_report.aspx?…
                _with2.NavigateUrl = ("/ZENVAFENWeb/webforms/security/" + (this.GetPageForListType(sNodeType) + ("?" + SecurityHelper.BuildListQueryString(eListType, (global::System.Guid)(MyDataRow["Pkey"])))));
                // The key is stored as text so SetActiveNode can parse it back into a Guid for
                // comparison.
                _with2.Value = MyDataRow["Pkey"].ToString();
                // Only tables with an FKSite column are filtered by site; tables without it add
                // every row.
                if (MyDataTable.Columns.Contains("FKSite")) {
                    if (RowBelongsToSite(MyDataRow)) {
                        MyParentNode.ChildNodes.Add(myTreeNode);
                    }
                }
                else {
                    MyParentNode.ChildNodes.Add(myTreeNode);
                }
            }
        }

        /// <summary>
        /// A row is shown when the client has no associated site, when the row's FKSite text equals
        /// the associated site's text, or when FKSite is the empty Guid. Example: with associated
        /// site A, rows for A and for Guid.Empty appear, while rows for site B are skipped.
        /// </summary>
        private static bool RowBelongsToSite(global::System.Data.DataRow MyDataRow)
        {
            bool rowBelongsToSite;
            rowBelongsToSite = jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite.Equals(global::System.Guid.Empty) || jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite.ToString().Equals(MyDataRow["FKSite"].ToString()) || MyDataRow["FKSite"].ToString().Equals(global::System.Guid.Empty.ToString());
            return rowBelongsToSite;
        }

        private void LoadRealTimeGlobalProfileLists()
        {
            var realTimeGlobalProfileDataTable = jaltaRen.Utility.GetAllRealTimeGlobalProfileLists(SiteConfig.getConnectionString());
            var GlobalProfileRootNode = new global::System.Web.UI.WebControls.TreeNode();
            // The children are filled before the branch is added to the root, so the branch
            // appears complete in one step.
            this.LoadAnyLists(realTimeGlobalProfileDataTable, jaltaRen.Security.ListType.RealTimeGlobalProfileList, "rtglobalprofilelist", GlobalProfileRootNode);
            GlobalProfileRootNode.Text = Resources.ZENVAFENWebstrings._896;
            // Branch links go to the list page with no query string, unlike leaf links.
            GlobalProfileRootNode.NavigateUrl = "/ZENVAFENWeb/webforms/security/" + GetPageForListType("rtglobalprofilelist");
            GlobalProfileRootNode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            this.rootNode.ChildNodes.Add(GlobalProfileRootNode);
        }

        private void LoadRealTimeMonitorLists()
        {
            var realTimeMonitorDataTable = jaltaRen.Utility.GetAllRealTimeMonitorLists(SiteConfig.getConnectionString());
            var monitorRootNode = new global::System.Web.UI.WebControls.TreeNode();
            this.LoadAnyLists(realTimeMonitorDataTable, jaltaRen.Security.ListType.RealTimeMonitorList, "rtmonitorlist", monitorRootNode);
            monitorRootNode.Text = Resources.ZENVAFENWebstrings._608;
            monitorRootNode.NavigateUrl = "/ZENVAFENWeb/webforms/security/" + GetPageForListType("rtmonitorlist");
            monitorRootNode.SelectAction = global::System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            this.rootNode.ChildNodes.Add(monitorRootNode);
        }

        private void LoadSiteLists()
        {
            // This check repeats the caller's test so that calling this method from elsewhere
            // still hides the site branch for site-bound clients.
            if (jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite.Equals(global::System.Guid.Empty)) {
                global::System.Data.DataTable siteListdt = jaltaRen.Utility.GetAllSiteLists(SiteConfig.getConnectionString());
                var siteRootNode = new global::System.Web.UI.WebControls.TreeNode();
                this.LoadAnyLists(siteListdt, jaltaRen.Security.ListType.SiteList, "sitelist", siteRootNode);
                siteRootNode.Text = Resources.ZENVAFENWebstrings._611;
                siteRootNode.NavigateUrl = "/ZENVAFENWeb/webforms/security/" + GetPageForListType("sitelist");
                siteRootNode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
                this.rootNode.ChildNodes.Add(siteRootNode);
            }
        }

        private void LoadUserLists()
        {
            var userListdt = jaltaRen.Utility.GetAllUserLists(SiteConfig.getConnectionString());
            var userRootNode = new global::System.Web.UI.WebControls.TreeNode();
            this.LoadAnyLists(userListdt, jaltaRen.Security.ListType.UserList, "userlist", userRootNode);
            userRootNode.Text = Resources.ZENVAFENWebstrings._612;
            userRootNode.NavigateUrl = "/ZENVAFENWeb/webforms/security/" + GetPageForListType("userlist");
            userRootNode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            this.rootNode.ChildNodes.Add(userRootNode);
        }

        private void LoadCardDesignLists()
        {
            global::System.Data.DataTable CardDesignListDT = jaltaRen.Utility.GetAllCardDesignLists(SiteConfig.getConnectionString());
            var CardDesignRootNode = new global::System.Web.UI.WebControls.TreeNode();
            this.LoadAnyLists(CardDesignListDT, jaltaRen.Security.ListType.CardDesignList, "carddesignlist", CardDesignRootNode);
            CardDesignRootNode.Text = Resources.ZENVAFENWebstrings.Security_CardDesignLists;
            CardDesignRootNode.NavigateUrl = "/ZENVAFENWeb/webforms/security/" + GetPageForListType("carddesignlist");
            CardDesignRootNode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            this.rootNode.ChildNodes.Add(CardDesignRootNode);
        }

        private void LoadReportLists()
        {
            global::System.Data.DataTable reportListdt;
            var reportRootNode = new global::System.Web.UI.WebControls.TreeNode();
            reportListdt = jaltaRen.Utility.GetAllReportLists(SiteConfig.getConnectionString());
            this.LoadAnyLists(reportListdt, jaltaRen.Security.ListType.ReportList, "reportlist", reportRootNode);
            reportRootNode.Text = Resources.ZENVAFENWebstrings._610;
            reportRootNode.NavigateUrl = "/ZENVAFENWeb/webforms/security/" + GetPageForListType("reportlist");
            reportRootNode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            this.rootNode.ChildNodes.Add(reportRootNode);
        }

        private void LoadDeviceLists()
        {
            global::System.Data.DataTable deviceListdt = jaltaRen.Utility.GetAllDeviceLists(SiteConfig.getConnectionString());
            var deviceRootNode = new global::System.Web.UI.WebControls.TreeNode();
            this.LoadAnyLists(deviceListdt, jaltaRen.Security.ListType.DeviceList, "devicelist", deviceRootNode);
            deviceRootNode.Text = Resources.ZENVAFENWebstrings._607;
            deviceRootNode.NavigateUrl = "/ZENVAFENWeb/webforms/security/" + GetPageForListType("devicelist");
            deviceRootNode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
            this.rootNode.ChildNodes.Add(deviceRootNode);
        }

        /// <summary>
        /// Builds a relative page link for adding to a given list kind. Example: "userlist" gives
        /// securityfree_list_user.aspx?MasterListType= followed by the UserList position number,
        /// which CheckForTopLevelListExpand later reads to open that branch.
        /// </summary>
        public string GetAddListPageForSelectedType(string listType)
        {
            var selectedNode = this.tvwSecurityLists.SelectedNode;
            return GetPageForListType(listType) + ("?" + "MasterListType" + ("=" + GetMasterListTypeForListType(listType)));
        }

        /// <summary>
        /// Turns a node-type key into the integer text of its branch position; unknown keys fall
        /// back to the device list position, just as GetPageForListType falls back to the device
        /// page.
        /// </summary>
        private string GetMasterListTypeForListType(string NodeType)
        {
            string functionReturnValue;
            switch (NodeType) {
                case "reportlist":
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.ReportList).ToString();
                    break;
                case "devicelist":
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.DeviceList).ToString();
                    break;
                case "rtmonitorlist":
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.RealTimeMonitorList).ToString();
                    break;
                case "rtglobalprofilelist":
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.RealTimeGlobalProfileList).ToString();
                    break;
                case "sitelist":
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.SiteList).ToString();
                    break;
                case "userlist":
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.UserList).ToString();
                    break;
                case "carddesignlist":
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.CardDesignList).ToString();
                    break;
                default:
                    functionReturnValue = ((int)SecurityHelper.ListTypePositions.DeviceList).ToString();
                    break;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Finds the branch for eListType by its position under the first top-level node, expands
        /// it, and scans its leaves for the one whose stored key equals iListID.
        /// </summary>
        private void SetActiveNode(jaltaRen.Security.ListType eListType, global::System.Guid iListID)
        {
            var strNodePosition = "0.";
            var SubRootNodePosition = this.GetListPositionForListType(eListType);
            // The position value is used directly as a child index, so it must match the order in
            // which SetUpTreeNodes added the branches; an index past the last branch throws here.
            var SubRootNode = this.tvwSecurityLists.Nodes[0].ChildNodes[(int)SubRootNodePosition];
            SubRootNode.Expanded = true;
            strNodePosition += ((int)SubRootNodePosition).ToString() + ".";
            for (var iChildCounter = 0; iChildCounter <= SubRootNode.ChildNodes.Count - 1; ++iChildCounter) {
                // Parsing each leaf's Value back into a Guid relies on LoadAnyLists having stored
                // Pkey text; a non-Guid value throws a FormatException.
                var ListNode = new global::System.Guid(SubRootNode.ChildNodes[iChildCounter].Value.ToString());
                if (ListNode.Equals(iListID)) {
                    // The built "0.branch.leaf" path text stays inside this method and is not
                    // applied to the tree.
                    strNodePosition += iChildCounter.ToString();
                }
            }
        }

        /// <summary>
        /// Expands the branch whose index is given by the MasterListType query value. A non-numeric
        /// value or an index past the last branch is caught below, so the tree is left as it was.
        /// </summary>
        private void CheckForTopLevelListExpand()
        {
            var iMasterListType = 0;
            try {
                if (! string.IsNullOrEmpty(this.Request.Params["MasterListType"])) {
                    iMasterListType = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.Request.Params["MasterListType"]);
                    // Nodes[0] is the single root added by SetUpTreeNodes; its children are the
                    // per-kind branches in load order.
                    var ChildNodes = this.tvwSecurityLists.Nodes[0];
                    var SelectedParentChildNode = ChildNodes.ChildNodes[iMasterListType];
                    SelectedParentChildNode.Expanded = true;
                }
            }
            catch (global::System.Exception ex) {
            }
        }
    }
}
