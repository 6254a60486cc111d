/*
 * Static helpers for security pages. They build and read the list query string, look up roles and
 * their properties, show check or cross images for boolean flags, redirect denied users and cache
 * role properties. The constants give the query-string keys, page paths and tree-node type names.
 * BuildListQueryString writes the same ListType and ListID keys that GetInfoFromListQueryString
 * reads.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Lookup.Translation;
using jaltaRen.Security;
using jaltaRen.Security.Business;
using Resources;
using jaltaRen.Configuration;
using jaltaRen.Common;

namespace DalvoRia
{
    public partial class SecurityHelper
    {

        #region " NEW "

        public const string S_QS_LIST_TYPE = "ListType";
        public const string S_QS_LIST_ID = "ListID";
        public const string S_QS_MASTERLISTTYPE_ID = "MasterListType";

        public const string S_MASTER_LIST_PAGE = "/ZENVAFENWeb/webforms/security/list_main.aspx";
        public const string S_MASTER_SECURITYFREE_LIST_PAGE = "/ZENVAFENWeb/webforms/security/securityfree_list_main.aspx";

        public const string S_MASTER_ROLE_PAGE = "/ZENVAFENWeb/webforms/security/roles.aspx";
        public const string S_MASTER_SECURITYFREE_ROLES_PAGE = "/ZENVAFENWeb/webforms/security/securityfree_roles.aspx";
        public const string S_MASTER_SECURITYFREE_ROLE_PAGE = "/ZENVAFENWeb/webforms/security/securityfree_role.aspx";

        public const string S_TREE_NODE_TYPE_DEVICELIST = "devicelist";
        public const string S_TREE_NODE_TYPE_REPORTLIST = "reportlist";
        public const string S_TREE_NODE_TYPE_REALTIME_GLOBAL_PROFILELIST = "rtglobalprofilelist";
        public const string S_TREE_NODE_TYPE_REALTIME_MONITORLIST = "rtmonitorlist";
        public const string S_TREE_NODE_TYPE_SITELIST = "sitelist";
        public const string S_TREE_NODE_TYPE_USERLIST = "userlist";
        public const string S_TREE_NODE_TYPE_CARDDESIGNLIST = "carddesignlist";

        /// <summary>
        /// Members take the values 0 to 6 in declaration order, and BuildMasterListTypeQS writes
        /// that number, so reordering them changes generated URLs. For example, SiteList yields
        /// "MasterListType=3".
        /// </summary>
        public enum ListTypePositions
        {
            DeviceList,
            ReportList,
            RealTimeGlobalProfileList,
            SiteList,
            RealTimeMonitorList,
            UserList,
            CardDesignList
        }

        // HELPER METHODS 

        public static RoleProperties GetRolePropertiesForRole(Guid iRoleID)
        {
            RoleProperties vRoleProperties;
            Role vRole;

            // Loads the role by id from the configured database and hands back its PropertyBag.
            vRole = new Role(SiteConfig.getConnectionString(), iRoleID);
            vRoleProperties = vRole.PropertyBag;

            return vRoleProperties;
        }

        public static string BuildMasterListTypeQS(ListTypePositions eListPosition)
        {
            string sListType = "MasterListType=" + ( Convert.ToInt32(eListPosition)); 
            return sListType;
        }

        public static string BuildListQueryString(ListType eListType, Guid iListID)
        {
            // For a ListType whose value is 2, this yields "ListType=2&ListID=" followed by the
            // Guid in its default hyphenated format.
            string sListType = "ListType=" + Conversions.ToString( (Int32) eListType);
            string sListID = "ListID=" + iListID.ToString();
            string sQueryString = sListType + "&" + sListID;

            return sQueryString;
        }

        public static void GetInfoFromListQueryString(ref ListType eListType, ref Guid iListID)
        {
            // Request.Params searches the query string, form, cookies and server variables, so a
            // form field with the same name can also supply these values.
            eListType = (ListType)Conversions.ToInteger(HttpContext.Current.Request.Params[S_QS_LIST_TYPE]);
            iListID = Utility.GetGuidFromString(HttpContext.Current.Request.Params[S_QS_LIST_ID]);
        }

        public static DataTable GetAllSecurityRoles()
        {
            DataTable vAllRoles = jaltaRen.Utility.GetAllRoles(SiteConfig.getConnectionString());
            foreach (DataRow r in vAllRoles.Rows)
            {
                // Only the first row whose IsSystem equals 0 gets the localized name from resource
                // 653; the loop stops there, and all other rows keep their names.
                if (Operators.ConditionalCompareObjectEqual(r["IsSystem"], 0, false))
                {
                    r["RoleName"] = ResourceHelper.getResString(653);
                    break;
                }
            }
            return vAllRoles;
        }

        public static void SetImageSrcForBool(bool MyBool, HtmlImage MyImg)
        {
            // The HtmlImage overload sets Src, and the WebControls Image overload below sets
            // ImageUrl, to the same two images.
            if (MyBool == true)
            {
                MyImg.Src = "/ZENVAFENWeb/images/greencheckmark.gif";
            }
            else
            {
                MyImg.Src = "/ZENVAFENWeb/images/redx.gif";
            }
        }

        public static void SetImageSrcForBool(bool MyBool, Image MyImg)
        {
            if (MyBool == true)
            {
                MyImg.ImageUrl = "/ZENVAFENWeb/images/greencheckmark.gif";
            }
            else
            {
                MyImg.ImageUrl = "/ZENVAFENWeb/images/redx.gif";
            }
        }

        public static void CheckAccessToPageForRole(bool MyBool)
        {
            if (MyBool == false)
            {
                // Passing true ends the current response, so the caller's code after this call
                // does not run when access is refused.
                HttpContext.Current.Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx", true);
            }
        }

        public static void InsertRolePropertiesIntoCache(RoleProperties vRoleProperties)
        {
            // Keyed by the role's Key string, with no expiration or dependency, so the entry stays
            // until it is replaced by another insert with that key or evicted by the cache.
            HttpContext.Current.Cache.Insert(vRoleProperties.Key.ToString(), vRoleProperties, (CacheDependency)null, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, (CacheItemRemovedCallback)null);
        }

        public static Guid GetDefaultSecurityRoleID()
        {
            DataTable vRoles = GetAllSecurityRoles();
            // Returns the Pkey of the first row with RoleType 2, or Guid.Empty when no role has
            // that type.
            DataRow[] vNetAdminRoleArray = vRoles.Select("RoleType=2");

            if ((vNetAdminRoleArray != null) && vNetAdminRoleArray.Length > 0)
            {
                return (Guid)vNetAdminRoleArray[0]["Pkey"];
            }
            else
            {
                return System.Guid.Empty;
            }
        }

        #endregion " NEW "

    }

}
