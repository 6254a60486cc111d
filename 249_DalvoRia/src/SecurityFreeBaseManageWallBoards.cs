/*
 * Determines the role id for a wall board management page during Init and exposes it as RoleId.
 * The id lives in the session as a string. A RoleId query string value is stored first, and a
 * postback raised by the client SetRoleId function then replaces it with its argument. When the
 * session still has no role id, a startup script calls window.external.RequestRoleID() so the
 * hosting window can supply one. Finally the session string is converted to a Guid and assigned to
 * RoleId.
 */
using System;
using System.Web;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{
    public class SecurityFreeBaseManageWallBoards : SecurityFreeBaseWebForm
    {
        public SecurityFreeBaseManageWallBoards()
        {
            Init += new EventHandler(Page_Init);
            // Guid.Empty until Page_Init reads the session, since the constructor runs before
            // Init.
            RoleId = System.Guid.Empty;
        }

        #region "vars"

        private Guid _RoleId;

        #endregion

        #region "properties"

        public Guid RoleId
        {
            get
            {
                return _RoleId;
            }
            set
            {
                _RoleId = value;
            }
        }

        #endregion

        #region "page events"

        private void Page_Init(System.Object sender, EventArgs e)
        {
            InitializeRoleId();
        }

        #endregion

        #region "methods"

        /// <summary>
        /// The order matters: the roleid postback check runs after the query string step, so a
        /// postback value wins over a RoleId in the URL. The request script is registered only when
        /// neither step, nor an earlier request, has put a role id in the session.
        /// </summary>
        private void InitializeRoleId()
        {
            // If role id is a query string value, then use it
            TrySetRoleIdFromQueryString();

            // If we're doing postback, check to see if the role id has been changed
            if (CanResetRoleId())
            {
                ResetRoleId();
            }

            // The session may be null - we're still checking
            // if the role id has been already set, if not we'll
            // request it.
            else if (!IsSessionRoleIdSet())
            {
                RegisterRequestRoleIDScript();
            }

            // Register script function
            RegisterSetRoleIDScript();

            // Get roleId
            RoleId = GetSessionRoleIdAsGuid();
        }

        private void RegisterSetRoleIDScript()
        {
            System.Type type;
            string key;
            System.Web.UI.ClientScriptManager clientScript;
            type = this.GetType();
            key = "SetRoleIdScript";
            clientScript = this.Page.ClientScript;
            // Registration is keyed by page type and name, so the block is written only once per
            // page.
            if (clientScript.IsClientScriptBlockRegistered(type, key) == false)
            {
                // __doPostBack sets the postback target to roleid and the argument to the id.
                // CanResetRoleId and ResetRoleId read these back through postEventSourceID and
                // postEventArgumentID.
                string script = "function SetRoleId(roleId) { __doPostBack('roleid', roleId); }";
                clientScript.RegisterClientScriptBlock(type, key, script, true);
            }
        }

        private void RegisterRequestRoleIDScript()
        {
            System.Type type;
            string key;
            System.Web.UI.ClientScriptManager clientScript;
            type = this.GetType();
            key = "RequestRoleIDScript";
            clientScript = this.Page.ClientScript;

            if (clientScript.IsStartupScriptRegistered(type, key) == false)
            {
                string script = "window.external.RequestRoleID();";
                clientScript.RegisterStartupScript(type, key, script, true);
            }
        }

        private void ResetRoleId()
        {
            string sRoleId = Request[postEventArgumentID];
            SetSessionRoleId(sRoleId);
        }

        private bool CanResetRoleId()
        {
            if (IsPostBack)
            {
                string sHashKey = Request[postEventSourceID];
                // string.Compare is case-sensitive here, so only the exact target roleid counts.
                if (string.Compare(sHashKey, "roleid") == 0)
                {
                    return true;
                }
            }

            return false;
        }

        private void SetSessionRoleId(string sNewCode)
        {
            // The raw string is stored and parsed to a Guid only when RoleId is assigned.
            HttpContext.Current.Session["RoleId"] = sNewCode;
        }

        private bool IsSessionRoleIdSet()
        {
            return !(HttpContext.Current.Session["RoleId"] == null);
        }

        private string GetSessionRoleId()
        {
            return Conversions.ToString(HttpContext.Current.Session["RoleId"]);
        }

        private Guid GetSessionRoleIdAsGuid()
        {
            return Utility.GetGuidFromString(GetSessionRoleId());
        }

        private void TrySetRoleIdFromQueryString()
        {
            string sRoleId = string.Empty;
            if (TryGetValueFromQueryString("RoleId", out sRoleId))
            {
                SetSessionRoleId(sRoleId);
            }
        }

        #endregion

    }
}
