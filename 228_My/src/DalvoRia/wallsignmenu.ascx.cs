/*
 * Renders a one-item horizontal drop-up menu for wall sign pages. Its top link and submenu entries
 * depend on the node type, site ID and group ID kept in view state. Page_Load builds the menu on
 * the first request, and assigning SiteID rebuilds it at once, so callers should set TreeNodeType
 * and GroupID before SiteID for the rebuild to use them. BuildMenu clears the menu's top group,
 * picks the top link from the node type, then adds a submenu whose entries also vary by node type.
 */
using System;
using CYBERAKT.WebControls.Navigation;
using System.Web;
using System.Web.Security;
using Microsoft.VisualBasic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{
    public class WallSignMenu : System.Web.UI.UserControl
    {
        /// <summary>
        /// Backing field for aspServerMenu, the menu control that BuildMenu fills in.
        /// </summary>
        [System.Runtime.CompilerServices.AccessedThroughProperty("aspServerMenu")]
        private ASPnetMenu _aspServerMenu;

        /// <summary>
        /// View state key shared by TreeNodeType and the numeric checks in BuildMenu.
        /// </summary>
        private const string VIEWSTATE_NODETYPE = "NodeType";

        /// <summary>
        /// Handlers are attached here, so Page_Init and Page_Load run through the control's Init
        /// and Load events without any markup wiring.
        /// </summary>
        public WallSignMenu()
        {
            this.Load += new System.EventHandler(Page_Load);
            this.Init += new System.EventHandler(Page_Init);
        }

        /// <summary>
        /// BuildMenu reads and writes this property around its by-reference helper call, so the
        /// setter receives whatever the helper leaves in the local.
        /// </summary>
        protected virtual ASPnetMenu aspServerMenu
        {
            get
            {
                return _aspServerMenu;
            }

            // Synchronized locks on the control instance for each assignment.
            [System.Runtime.CompilerServices.
        MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _aspServerMenu = value;
            }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            //******************************************
            // CODEGEN: This call is required by the ASP.NET Designer.
            //******************************************

            InitializeComponent();
        }


        #region  Local Variables
        /// <summary>
        /// Member order sets the values BuildMenu compares against: Site is 0, Group 1, Sign 2,
        /// Plan 3, Message 4, Variable 5.
        /// </summary>
        public enum TreeNodeEnum
        {
            Site,
            Group,
            Sign,
            Plan,
            Message,
            Variable
        }

        public System.Guid SiteID
        {
            get
            {
                object siteid = ViewState["SiteID"];
                System.Guid ret;
                // A missing view state entry yields Guid.Empty rather than an exception.
                if (object.ReferenceEquals(siteid, null))
                {
                    ret = new System.Guid();
                }
                else
                {
                    ret = (System.Guid)siteid;
                }
                return ret;
            }
            set
            {
                ViewState["SiteID"] = value;
                // Rebuilds immediately from the current TreeNodeType and GroupID; those setters do
                // not rebuild, so later changes to them only show after another rebuild.
                BuildMenu();
            }
        }

        public System.Guid GroupID
        {
            get
            {
                object groupid = ViewState["GroupID"];
                System.Guid ret;
                if (object.ReferenceEquals(groupid, null))
                {
                    ret = new System.Guid();
                }
                else
                {
                    ret = (System.Guid)groupid;
                }
                return ret;
            }
            set
            {
                ViewState["GroupID"] = value;
            }
        }

        public TreeNodeEnum TreeNodeType
        {
            get
            {
                // Conversions.ToInteger turns a missing entry into 0, so an unset type reads as
                // Site.
                return (TreeNodeEnum)Conversions.ToInteger(ViewState[VIEWSTATE_NODETYPE]);
            }
            set
            {
                ViewState[VIEWSTATE_NODETYPE] = value;
            }
        }

        #endregion
        #region PageEvents

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Postbacks skip the build here; on a postback only the SiteID setter rebuilds.
            if (!IsPostBack)
            {
                BuildMenu();
            }
        }
        #endregion
        #region BuildMenu

        private void BuildMenu()
        {
            // Clearing first keeps repeated builds from stacking top items and makes the added
            // item index 0 below.
            aspServerMenu.TopGroup.Items.Clear();
            aspServerMenu.TopGroup.CssClass = "ASPMenuTopGroup";
            aspServerMenu.TopGroup.Width = "10px";
            aspServerMenu.TopGroup.Orientation = "Horizontal";

            string NodeURL = "";

            // Example: with Sign and both IDs set, NodeURL is WallSign.aspx with ID=0, that SiteID
            // and that GroupID; any value outside the enum leaves it empty.
            switch (TreeNodeType)
            {
                case TreeNodeEnum.Group:
                    NodeURL = "/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignGroup.aspx?ID=0&SiteID=" + SiteID.ToString();
                    break;
                case TreeNodeEnum.Sign:
                    NodeURL = "/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSign.aspx?ID=0&SiteID=" + SiteID.ToString() + "&GroupID=" + GroupID.ToString();
                    break;
                case TreeNodeEnum.Site:
                    NodeURL = "/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignGroup.aspx?ID=0&SiteID=" + SiteID.ToString();
                    break;
                case TreeNodeEnum.Plan:
                    NodeURL = "/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignPlan.aspx?ID=0&SiteID=" + SiteID.ToString();
                    break;
                case TreeNodeEnum.Message:
                    NodeURL = "/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignMessage.aspx?ID=0&SiteID=" + SiteID.ToString();
                    break;
                case TreeNodeEnum.Variable:
                    NodeURL = "/ZENVAFENWeb/webforms/realtime/wallsignforms/WallSignVariable.aspx?ID=0&SiteID=" + SiteID.ToString();
                    break;
            }


            // Copies the property to a local because a property cannot be passed by ref, then
            // writes the possibly updated menu back.
            ASPnetMenu argAspMenu = aspServerMenu;
            MenuHelper.AddTopGroupMenuItem(ref argAspMenu, Resources.ZENVAFENWebstrings._449, "ASPMenuTopMenuItem", "ASPMenuTopMenuItemOver", NodeURL, "", "");
            aspServerMenu = argAspMenu;

            // Index 0 is the top item just added, since the group was cleared above.
            CYBERAKT.WebControls.Navigation.MenuItem argMnu = aspServerMenu.TopGroup.Items[0];
            MenuGroup MainMenu = MenuHelper.AddMenuGroup(ref argMnu, "ASPMenuMenuGroup", 1);
            // The submenu opens upward and to the left of the top item.
            MainMenu.ExpandDirection = "AboveLeft";

            //Site
            if (Conversions.ToInteger(ViewState[VIEWSTATE_NODETYPE]) == 0)
            {
                // Site (0) gets four entries, each linking to a page with ID=0 and the stored
                // SiteID.
                MenuHelper.AddMenuItem(ref MainMenu, "ASPMenuMenuItem", "ASPMenuMenuItemOver", Resources.ZENVAFENWebstrings._813, "", 0, "", "/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsigngroup.aspx?ID=0&SiteID=" + this.ViewState["SiteID"].ToString(), "", 0, "", true, "", null);
                MenuHelper.AddMenuItem(ref MainMenu, "ASPMenuMenuItem", "ASPMenuMenuItemOver", Resources.ZENVAFENWebstrings._738, "", 0, "", "/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignvariable.aspx?ID=0&SiteID=" + this.ViewState["SiteID"].ToString(), "", 0, "", true, "", null);
                MenuHelper.AddMenuItem(ref MainMenu, "ASPMenuMenuItem", "ASPMenuMenuItemOver", Resources.ZENVAFENWebstrings._1316, "", 0, "", "/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignmessage.aspx?ID=0&SiteID=" + this.ViewState["SiteID"].ToString(), "", 0, "", true, "", null);
                MenuHelper.AddMenuItem(ref MainMenu, "ASPMenuMenuItem", "ASPMenuMenuItemOver", Resources.ZENVAFENWebstrings._1301, "", 0, "", "/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsignplan.aspx?ID=0&SiteID=" + this.ViewState["SiteID"].ToString(), "", 0, "", true, "", null);
            }

            //Group
            if (Conversions.ToInteger(ViewState[VIEWSTATE_NODETYPE]) == 1 | Conversions.ToInteger(ViewState[VIEWSTATE_NODETYPE]) == 2)
            {
                // Group (1) and Sign (2) share one entry carrying both GroupID and SiteID; Plan,
                // Message and Variable add no submenu entries.
                MenuHelper.AddMenuItem(ref MainMenu, "ASPMenuMenuItem", "ASPMenuMenuItemOver", Resources.ZENVAFENWebstrings._1324, "", 0, "", "/ZENVAFENWeb/webforms/realtime/wallsignforms/wallsign.aspx?ID=0&GroupID=" + this.ViewState["GroupID"].ToString() + "&SiteID=" + this.ViewState["SiteID"].ToString(), "", 0, "", true, "", null);
            }
        }

        #endregion
    }
}
