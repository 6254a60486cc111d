/*
 * Builds a navigation tree for the hosting page: a root node for the licensed company, one child
 * per site returned for the page's role, and under each site its sign groups with their member
 * signs, followed by three fixed branches filled with that site's variables, messages and plans.
 * Every node links through a javascript: call to GotoPage, which opens the matching wallsignforms
 * page with the language code and the node's keys in the query string. On the first request, the
 * load handler reads the user id and name from the query string, saves them in view state and
 * builds the tree. SetTreeNodeSelection later restores those values from view state and rebuilds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.WallBoard.Data;
using jaltaRen.Enterprise.Business;

namespace DalvoRia
{
    /// <summary>
    ///		Tree of wall sign sites with their groups, signs, variables, messages and plans.
    /// </summary>
    public class WallSignTree : System.Web.UI.UserControl
    {
        #region Public enumerators

        /// <summary>
        /// The values are set explicitly and do not follow declaration position (None is 4, Sign is
        /// 5), so an int cast to this type maps by these numbers.
        /// </summary>
        public enum NodeLevel: int
        {
            Group       = 0,
            Variable    = 1,
            Messages    = 2,
            Plan        = 3,
            None        = 4,
            Sign        = 5,
            ACDVariable = 6,
            SecondLevel = 7,
            SiteGroup = 8,
            WallBoardMessage = 9,
            WallSignGroup = 10,
            WallSignPlan = 11,
        }

        #endregion

        #region UI Elements

        /// <summary>
        /// Holds every generated node; it is cleared at the start of each build, so a rebuild
        /// replaces the tree rather than appending to it.
        /// </summary>
        protected System.Web.UI.WebControls.TreeView WallSignTreeView;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divScroll;

        #endregion

        #region Private Properties

        private NodeLevel	_NodeLevel;
        private System.Guid	_ItemID;
        private System.Guid	_SiteID;
        private System.Guid _SignID;

        // Used for Run-time options.

        private System.Guid     userId      = System.Guid.Empty;
        /// <summary>
        /// If the query string omits UserId or Username, these defaults (Guid.Empty and an empty
        /// string) are what get saved to view state and written into group links.
        /// </summary>
        private string          username    = string.Empty;

        // Used to keep the scroll buffer in the correct position.

        private string _divLeftScroll = "0";
        private string _divTopScroll  =  "0";

        #endregion

        #region Service Handlers

        /// <summary>
        /// Taken from the host page's LicenseManager on each build; it supplies the root node's
        /// text.
        /// </summary>
        LicenseInformation licMgr;
        #endregion

        #region Page Parameter and Control Names

        /// <summary>
        /// The same keys name the query string parameters read on first load and the view state
        /// entries, and they match the UserId and Username parameters written into group links.
        /// </summary>
        private const string ViewStateUserId   = "UserId";
        private const string ViewStateUsername = "Username";

        #endregion

        #region Construction

        /// <summary>
        /// The handlers are wired here, so Init and Load run with the control's lifecycle without
        /// any markup attributes.
        /// </summary>
        public WallSignTree()
        {
            this.Load += new System.EventHandler(PAGE_LOAD);
            this.Init += new System.EventHandler(Page_Init);
        }

        #endregion

        #region Control Engineering

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        #endregion

        #region WEB Form Designer generated code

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

        #region Page Events

        /// <summary>
        /// The tree is built here only on the first request; on postbacks, TreeView's own view
        /// state keeps the nodes unless SetTreeNodeSelection rebuilds them.
        /// </summary>
        private void PAGE_LOAD(System.Object SENDER, System.EventArgs E)
        {
            if (!Page.IsPostBack)
            {
                // - The user id is supplied, so
                // we must initialize it.

                if (!(Request.QueryString[ViewStateUserId] == null))
                {
                    userId = Utility.GetGuidFromString(Request.QueryString[ViewStateUserId]);
                }
                if (!(Request.QueryString[ViewStateUsername] == null))
                {
                    username = Request.QueryString[ViewStateUsername];
                }

                // Stored even when still defaults, so after the first load view state always has
                // the user id key that SetTreeNodeSelection looks for; Guid.ToString gives a form
                // that new Guid(string) parses back.
                ViewState[ViewStateUserId]   = userId.ToString();
                ViewState[ViewStateUsername] = username;

                BuildTreeView();
            }
        }

        #endregion

        #region Control Implementation

        /// <summary>
        /// Call this to set the scroll position of the tree.
        /// </summary>
        /// <param name="Left"> The left side of the tree. </param>
        /// <param name="Top"> The top side of the tree. </param>
        public void SetScrollPosition(String Left, String Top)
        {
            _divLeftScroll = Left;
            _divTopScroll  = Top;
        }

        /// <summary>
        /// Call this to set the currently selected tree node.
        /// </summary>
        /// <param name="Level"> The level of the selected node. </param>
        public void SetTreeNodeSelection(NodeLevel Level, System.Guid ItemID, System.Guid SiteID, System.Guid SignID)
        {
            _NodeLevel	= Level;
            _ItemID		= ItemID;
            _SiteID		= SiteID;
            _SignID		= SignID;

            // When the key is absent, userId and username keep their current field values for the
            // rebuild.
            if (ViewState[ViewStateUserId] != null)
            {
                // new Guid throws FormatException on a malformed string; the value here is the one
                // written by the first-load handler.
                userId   = new System.Guid((string)ViewState[ViewStateUserId]);
                username = (string)ViewState[ViewStateUsername];
            }
            
            // This clears and rebuilds the whole tree at once. On a postback userId and username
            // are restored from view state above, so group links keep the values from the first load.
            BuildTreeView();
        }

        /// <summary>
        /// Rebuilds the tree view.
        /// </summary>
        private void BuildTreeView()
        {
            GenerateTreeViewControl();
        }

        /// <summary>
        /// Encodes a query string value placed inside a javascript: URL.
        /// The browser percent-decodes the javascript: URL once before running it,
        /// so the value is escaped twice to reach the target page escaped once.
        /// </summary>
        private static string EncodeScriptUrlValue(string value)
        {
            // For example, a name "a b" becomes "a%20b" after the first escape and "a%2520b" after
            // the second; the browser turns it back into "a%20b", and the target page reads "a b".
            // Null becomes an empty value.
            return Uri.EscapeDataString(Uri.EscapeDataString(value ?? string.Empty));
        }

        /// <summary>
        /// Creates a tree view
        /// </summary>
        private void GenerateTreeViewControl()
        {
            string          langCode;

            // this is the manage wallboards form currently...
            SecurityFreeBaseManageWallBoards cp = (SecurityFreeBaseManageWallBoards) Page;

            // Used only to give the root node its key as Value.
            jaltaRen.Enterprise.Business.Enterprise enterpriseObj = new jaltaRen.Enterprise.Business.Enterprise(SiteConfig.getConnectionString());

            TreeNode treeNode1 = new TreeNode();
            TreeNode treeNode2 = new TreeNode();

            // Clearing before adding is what keeps repeated calls from duplicating every site.
            WallSignTreeView.Nodes.Clear();

            licMgr = cp.LicenseManager;

            // If the session language lookup throws, the configured default language is used, so
            // the tree still builds.
            try
            {
                langCode = Utility.getSessionLangCode();
            }
            catch (Exception)
            {
                langCode = SiteConfig.getDefaultLanguageCode();
            }

            // The root links to the instructions page and carries only the culture, not a site
            // key.
            treeNode1.Text = licMgr.CompanyName;
            treeNode1.Value = enterpriseObj.PKey.ToString();
            treeNode1.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/WallsignInstructions.aspx?Culture=" + langCode + "');";
            WallSignTreeView.Nodes.Add(treeNode1);

            // - Get all of the Sites

            jaltaRen.WallBoard.Data.WallSignService ws = new jaltaRen.WallBoard.Data.WallSignService(SiteConfig.getConnectionString());

            // Sites are limited to those returned for the host page's role id.
            DataTable dt = ws.GetAll(cp.RoleId);

            foreach (DataRow dr in dt.Rows)
            {
                TreeNode wallBoardsTreeNode = new TreeNode();
                // The direct string cast requires Name to be non-null; a DBNull value raises
                // InvalidCastException and stops the build.
                wallBoardsTreeNode.Text  = (string)dr["Name"];
                wallBoardsTreeNode.Value = dr["PKey"].ToString();
                wallBoardsTreeNode.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignsite.aspx?Culture=" + langCode + "&SiteID=" + dr["PKey"].ToString() +"');";                

                // The online flag picks the status icon; like Name, it must not be DBNull for the
                // cast to succeed.
                if (!(bool)dr["OnLine"])
                {
                    wallBoardsTreeNode.ImageUrl = "/ZENVAFENWeb/Images/server_bad.gif";
                }
                else
                {
                    wallBoardsTreeNode.ImageUrl = "/ZENVAFENWeb/Images/server_good.gif";
                }

                treeNode1.ChildNodes.Add(wallBoardsTreeNode);
                
                // The group table is fetched again for every site, by the site's key. With N
                // sites it is read N times.
                jaltaRen.WallBoard.Data.WallSignGroup wsg = new jaltaRen.WallBoard.Data.WallSignGroup(SiteConfig.getConnectionString());
                // The site key is parsed back from the node's Value string, so PKey must be a
                // GUID.
                DataTable wsgDT = wsg.GetAll(new System.Guid(wallBoardsTreeNode.Value));

                for(int i=0; i <= wsgDT.Rows.Count-1; i++)
                {
                    // Even though groups are fetched by site key, each row is also checked by
                    // comparing the string form of FKSite with the site's Value before a node is
                    // made.
                    if (wsgDT.Rows[i]["FKSite"].ToString() == wallBoardsTreeNode.Value)
                    {
                        TreeNode wallBoardGroupNode = new TreeNode();
                        wallBoardGroupNode.Text = wsgDT.Rows[i]["Name"].ToString();
                        wallBoardGroupNode.Value = wsgDT.Rows[i]["PKey"].ToString();
                        // Only the user name is escaped; the culture, keys and user id are
                        // inserted as they are.
                        wallBoardGroupNode.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsigngroup.aspx?Culture=" + langCode + "&ID=" + wsgDT.Rows[i]["PKey"].ToString() + "&SiteID=" + wallBoardsTreeNode.Value + "&UserId=" + userId.ToString() + "&Username=" + EncodeScriptUrlValue(username) + "');";
                        wallBoardsTreeNode.ChildNodes.Add(wallBoardGroupNode);

                        // The members of each group become its child nodes, one per returned row.
                        DataTable dtms = wsg.GetMembers(new System.Guid(wallBoardGroupNode.Value.ToString()));

                        for (int j=0; j <= dtms.Rows.Count-1; j++)
                        {
                            TreeNode memberItem = new TreeNode();

                            memberItem.Text	= (string)dtms.Rows[j]["Name"];
                            memberItem.Value = dtms.Rows[j]["PKey"].ToString();
                            // GroupID comes from the member row's own FKSignGroup column, not from
                            // the parent group node.
                            memberItem.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSign.aspx?Culture=" + langCode + "&ID=" + memberItem.Value + "&GroupID=" + dtms.Rows[j]["FKSignGroup"] + "&SiteID=" + wallBoardsTreeNode.Value + "');";

                            // A false ComportsOK marks the sign with the bad-server icon; true
                            // gives the good one.
                            if (!(bool)dtms.Rows[j]["ComportsOK"])
                            {
                                memberItem.ImageUrl = "/ZENVAFENWeb/images/server_bad.gif";
                            }
                            else
                            {
                                memberItem.ImageUrl = "/ZENVAFENWeb/Images/server_good.gif";
                            }

                            wallBoardGroupNode.ChildNodes.Add(memberItem);
                        }
                    }
                }

                // treeNode2 is reassigned for each of the three fixed branches, and each following
                // loop adds its children to whatever node treeNode2 holds at that moment. Each
                // reassignment must stay directly before its own loop.
                treeNode2 = new TreeNode();
                treeNode2.Text = Resources.ZENVAFENWebstrings._1300;
                // The branch node links with ID=0 instead of a row key; its children below carry
                // their real keys.
                treeNode2.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignvariable.aspx?Culture=" + langCode + "&ID=0&SiteID=" + wallBoardsTreeNode.Value + "');";
                wallBoardsTreeNode.ChildNodes.Add(treeNode2);

                jaltaRen.WallBoard.Data.WallSignVariable wsv = new jaltaRen.WallBoard.Data.WallSignVariable(SiteConfig.getConnectionString());

                // GetAll takes no site argument and runs inside the site loop, so every site reads
                // all variables and keeps only its own through the FKSite check.
                DataTable dtwsv = wsv.GetAll();

                if (dtwsv.Rows.Count > 0)
                {
                    for(int i=0; i <= dtwsv.Rows.Count-1; i++)
                    {
                        if (dtwsv.Rows[i]["FKSite"].ToString() == wallBoardsTreeNode.Value)
                        {
                            TreeNode wallVariableNode = new TreeNode();
                            wallVariableNode.Text = dtwsv.Rows[i]["Name"].ToString();
                            wallVariableNode.Value = dtwsv.Rows[i]["PKey"].ToString();
                            // SiteID comes from the row's FKSite, which the check above has
                            // already matched to this site's Value.
                            wallVariableNode.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignvariable.aspx?Culture=" + langCode + "&ID=" + dtwsv.Rows[i]["PKey"].ToString() + "&SiteID=" + dtwsv.Rows[i]["FKSite"].ToString() + "');";
                            treeNode2.ChildNodes.Add(wallVariableNode);
                        }
                    }
                }

                treeNode2 = new TreeNode();
                // Like the variable branch, the message branch links with ID=0 and is added to the
                // site before its children are attached.
                treeNode2.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignmessage.aspx?Culture=" + langCode + "&ID=0&SiteID=" + wallBoardsTreeNode.Value + "');";
                treeNode2.Text = Resources.ZENVAFENWebstrings._802;
                wallBoardsTreeNode.ChildNodes.Add(treeNode2);

                jaltaRen.WallBoard.Data.WallSignMessage wsm = new jaltaRen.WallBoard.Data.WallSignMessage(SiteConfig.getConnectionString());

                // All messages for all sites are read here once per site, then filtered by FKSite.
                DataTable dtwsm = wsm.GetAll();

                for(int i=0; i <= dtwsm.Rows.Count-1; i++)
                {
                    // Only rows whose FKSite string equals this site's key are added, so another
                    // site's messages never appear under it.
                    if (wallBoardsTreeNode.Value == dtwsm.Rows[i]["FKSite"].ToString())
                    {
                        TreeNode wallMessageNode = new TreeNode();
                        wallMessageNode.Text = dtwsm.Rows[i]["Name"].ToString();
                        wallMessageNode.Value = dtwsm.Rows[i]["PKey"].ToString();
                        wallMessageNode.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignmessage.aspx?Culture=" + langCode + "&ID=" + wallMessageNode.Value + "&SiteID=" + wallBoardsTreeNode.Value + "');";
                        treeNode2.ChildNodes.Add(wallMessageNode);
                    }
                }

                treeNode2 = new TreeNode();
                treeNode2.Text = Resources.ZENVAFENWebstrings._1301;
                // The plan branch is the last child of each site, which places it after the
                // groups, variables and messages in the tree.
                treeNode2.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignplan.aspx?Culture=" + langCode + "&ID=0&SiteID=" + wallBoardsTreeNode.Value + "');";
                wallBoardsTreeNode.ChildNodes.Add(treeNode2);

                jaltaRen.WallBoard.Data.WallSignPlan wsp = new jaltaRen.WallBoard.Data.WallSignPlan(SiteConfig.getConnectionString());

                // All plans are read here once per site, then filtered by FKSite in the loop.
                DataTable dtwsp = wsp.GetAll();

                for(int i=0; i <= dtwsp.Rows.Count-1; i++)
                {
                    if (wallBoardsTreeNode.Value == dtwsp.Rows[i]["FKSite"].ToString())
                    {
                        TreeNode wallPlanNode = new TreeNode();

                        wallPlanNode.Text = dtwsp.Rows[i]["Name"].ToString();
                        wallPlanNode.Value = dtwsp.Rows[i]["PKey"].ToString();
                        // Each plan links to the plan page with its own key and the enclosing
                        // site's key.
                        wallPlanNode.NavigateUrl = "javascript:GotoPage('/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignplan.aspx?Culture=" + langCode + "&ID=" + wallPlanNode.Value + "&SiteID=" + wallBoardsTreeNode.Value + "');";
                        treeNode2.ChildNodes.Add(wallPlanNode);
                    }
                }
            }
        }
        #endregion
    }
}
