/*
 * A web-form base class that keeps a page size and a role id in session state. It fills them from
 * the query string or from postbacks raised by its own client script. When the session has no
 * value, it asks the hosting container through window.external to supply one. Page_Load registers
 * SetPageSize and SetRoleId functions that post back with event targets 'pagesize' and 'roleid',
 * and the PageSize getter or Page_Load copies the posted argument into session. Two flags keep the
 * PageSize getter from re-reading the query string or re-applying a postback within one page
 * instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace DalvoRia
{
    public class SecurityFreeBaseIQueue : SecurityFreeBaseWebForm
    {
        /// <summary>
        /// Set once the query string has been checked for PageSize, whether or not a usable value
        /// was found, so later PageSize reads in this instance skip the check.
        /// </summary>
        private bool mWasQueryStringInspected;
        /// <summary>
        /// Set once a 'pagesize' postback has been handled, so repeated PageSize reads in the same
        /// request do not apply the posted argument again.
        /// </summary>
        private bool mWasPageSizeReset;
        public SecurityFreeBaseIQueue() : base()
        {
            // Wires Page_Load so that every derived page runs the script and role handling on each
            // request.
            Load += new EventHandler(Page_Load);
            mWasQueryStringInspected = false;
            mWasPageSizeReset = false;

        }

        /// <summary>
        /// The query string is applied before the postback argument, so a posted size overwrites a
        /// query-string size in session. For example, ?PageSize=25 on a first request with no
        /// postback stores 25 and returns 25.
        /// </summary>
        public int PageSize
        {
            get
            {
                if (!mWasQueryStringInspected)
                {
                    TrySetPageSizeFromQueryString();
                }
                if (CanResetPageSize())
                {
                    ResetPageSize();
                }

                if (IsSessionPageSizeSet())
                {
                    return GetSessionPageSize();
                }
                else
                {
                    RegisterRequestPageSizeScript();
                    // The fallback is not stored in session, so each request keeps registering the
                    // request script and returning 500 until a size is stored.
                    return 500;
                }
            }
            set
            {
                // Writes session directly without touching the flags, so the first later get may
                // still overwrite this value from the query string or a pending 'pagesize'
                // postback.
                SetSessionPageSize(value);
            }
        }

        public Guid RoleId
        {
            get
            {
                // Read from session and converted on every access; nothing is cached on the
                // instance.
                Guid retVal = GetSessionRoleIdAsGuid();
                return retVal;
            }
        }

        /// <summary>
        /// The query string is applied first and a 'roleid' postback may then overwrite it. The
        /// host is only asked for a role id when neither applied and the session is still empty.
        /// The SetRoleId function is registered on every load either way.
        /// </summary>
        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            RegisterSetPageSizeScript();
            TrySetRoleIdFromQueryString();
            if (CanResetRoleId())
            {
                ResetRoleId();
            }
            else if (!IsSessionRoleIdSet())
            {
                RegisterRequestRoleIDScript();
            }

            RegisterSetRoleIDScript();
        }

        /*
    * Register the client script that allows the page to submit the current page size
    * via iQueue's SetPageSize function.
    */
        private void RegisterSetPageSizeScript()
        {
            System.Type parameterType;
            string parameterName;
            ClientScriptManager script;
            parameterType = GetType();
            parameterName = "SetPageSizeScript";
            script = Page.ClientScript;
            if (!script.IsClientScriptBlockRegistered(parameterType, parameterName))
            {
                // __doPostBack sends 'pagesize' as the event source and the size as the argument,
                // which CanResetPageSize and ResetPageSize read through postEventSourceID and
                // postEventArgumentID.
                string parameterFunction = "function SetPageSize(pagesize) { __doPostBack('pagesize', pagesize); }";
                // The key is the runtime type plus name, so repeated calls emit the block only
                // once. Passing true makes the manager add the script tags.
                script.RegisterClientScriptBlock(parameterType, parameterName, parameterFunction, true);
            }

        }

        /*
    * Register the client script that requests iQueue to provide the page's current page size.
    */
        private void RegisterRequestPageSizeScript()
        {
            System.Type parameterType;
            string parameterName;
            ClientScriptManager script;
            parameterType = GetType();
            parameterName = "RequestPageSizeScript";
            script = Page.ClientScript;
            if (!script.IsStartupScriptRegistered(parameterType, parameterName))
            {
                string parameterFunction = "window.external.RequestPageSize();";
                // Registered as a startup script so the call runs when the rendered form is loaded
                // in the browser.
                script.RegisterStartupScript(parameterType, parameterName, parameterFunction, true);
            }
        }

        /*
       * If iQueue has responded with a page size, reset the corresponding session value.
       */
        private void ResetPageSize()
        {
            string argumentValue = Request[postEventArgumentID];
            int pageSize = -1;
            // A non-numeric argument leaves the session unchanged. The flag below is still set, so
            // the argument is not retried in this request.
            if (int.TryParse(argumentValue, out pageSize))
            {
                SetSessionPageSize(pageSize);
            }
            mWasPageSizeReset = true;
        }

        private bool CanResetPageSize()
        {
            if (IsPostBack)
            {
                if (!mWasPageSizeReset)
                {
                    string eventSource = Request[postEventSourceID];
                    // The ordinal comparison is case-sensitive, and a missing event source (null)
                    // never matches.
                    if (String.Compare(eventSource , "pagesize", StringComparison.Ordinal) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /*
        * Set the Session variable to the corresponding page size
        */
        private void SetSessionPageSize(int sNewCode)
        {
            HttpContext.Current.Session["PageSize"] = sNewCode;
        }

        private bool IsSessionPageSizeSet()
        {
            return HttpContext.Current.Session["PageSize"] != null;
        }

        private int GetSessionPageSize()
        {
            // Converts the boxed int stored by SetSessionPageSize back to an int.
            int sortOrder = Conversions.ToInteger(HttpContext.Current.Session["PageSize"]);
            return sortOrder;
        }

        private void TrySetPageSizeFromQueryString()
        {
            string pageSize = string.Empty;
            if (TryGetValueFromQueryString("PageSize", out pageSize))
            {
                int sortOrder = -1;
                // A non-integer query value is ignored, leaving any earlier session value in
                // place.
                if (int.TryParse(pageSize, out sortOrder))
                {
                    SetSessionPageSize(sortOrder);
                }
            }
            mWasQueryStringInspected = true;
        }

        /*
       * Register the client script that allows the page to submit the current roleId
       * via iQueue's SetRoleId function.
       */
        private void RegisterSetRoleIDScript()
        {
            System.Type parameterType;
            string parameterName;
            ClientScriptManager script;
            parameterType = GetType();
            parameterName = "SetRoleIdScript";
            script = Page.ClientScript;
            if (!script.IsClientScriptBlockRegistered(parameterType, parameterName))
            {
                string parameterFunction = "function SetRoleId(roleId) { __doPostBack('roleid', roleId); }";
                script.RegisterClientScriptBlock(parameterType, parameterName, parameterFunction, true);
            }
        }

        /*
       * Register the client script that requests iQueue to provide the page's current RoleId.
       */
        private void RegisterRequestRoleIDScript()
        {
            System.Type parameterType;
            string parameterName;
            ClientScriptManager script;
            parameterType = GetType();
            parameterName = "RequestRoleIDScript";
            script = Page.ClientScript;
            if (!script.IsStartupScriptRegistered(parameterType, parameterName))
            {
                string parameterFunction = "window.external.RequestRoleID();";
                script.RegisterStartupScript(parameterType, parameterName, parameterFunction, true);
            }
        }

        /*
       * If iQueue has responded with a RoleId, reset the corresponding session value.
       */
        private void ResetRoleId()
        {
            // Unlike page size, the argument is stored as a raw string with no parsing or guard
            // flag; conversion to a Guid happens only when RoleId is read.
            string argumentValue = Request[postEventArgumentID];
            SetSessionRoleId(argumentValue);
        }

        private bool CanResetRoleId()
        {
            if (IsPostBack)
            {
                string eventSource = Request[postEventSourceID];
                // Matches the exact target passed to __doPostBack by the registered SetRoleId
                // function.
                if (String.Compare(eventSource , "roleid", StringComparison.Ordinal) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /*
        * Set the Session variable to the corresponding RoleId.
        */
        private void SetSessionRoleId(string sNewCode)
        {
            HttpContext.Current.Session["RoleId"] = sNewCode;
        }

        private bool IsSessionRoleIdSet()
        {
            return HttpContext.Current.Session["RoleId"] != null;
        }

        private string GetSessionRoleId()
        {
            string roleId = Conversions.ToString(HttpContext.Current.Session["RoleId"]);
            return roleId;
        }

        private Guid GetSessionRoleIdAsGuid()
        {
            Guid sortOrder = Utility.GetGuidFromString(GetSessionRoleId());
            return sortOrder;
        }

        private void TrySetRoleIdFromQueryString()
        {
            string roleId = string.Empty;
            // Any value found is stored unvalidated, and a later 'roleid' postback in the same
            // Page_Load can overwrite it.
            if (TryGetValueFromQueryString("RoleId", out roleId))
            {
                SetSessionRoleId(roleId);
            }
        }



    }

}
