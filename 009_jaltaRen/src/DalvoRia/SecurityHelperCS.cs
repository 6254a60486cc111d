/*
 * Loads the properties of the current user's security role and keeps them in both the session and
 * the application cache, and sends users without site access to an access-denied page.
 * GetSecurityRolePropertiesFromSession needs the session to already hold "UserSecurityRoleID" as a
 * Guid before its first call.
 */
using System;
using System.Web.Caching;
using jaltaRen.Security.Business;
using jaltaRen.Common;
using System.Web.Security;
using jaltaRen.BAL.Client;

namespace DalvoRia
{
	public class SecurityHelperCS
	{
		public static RoleProperties GetSecurityRolePropertiesFromSession()
		{
			if(System.Web.HttpContext.Current.Session["RoleProperties"] == null)
			{
				// Runs only on a session miss. Unboxing a missing "UserSecurityRoleID" to Guid
				// throws here.
				RoleProperties vRoleProperties  = GetSecurityRoleProperties((Guid) System.Web.HttpContext.Current.Session["UserSecurityRoleID"]);
				// A null result is never stored, so the method returns null and the next call
				// loads the role again.
				if (vRoleProperties != null)
				{
                    // The entry has no expiry, and Insert replaces any entry with the same Key.
                    System.Web.HttpContext.Current.Cache.Insert(vRoleProperties.Key.ToString(), vRoleProperties, null,
						System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration,
						System.Web.Caching.CacheItemPriority.Normal, null);

					System.Web.HttpContext.Current.Session["RoleProperties"] = vRoleProperties;
				}
			}
			else
			{
				RoleProperties vRoleProperties = (RoleProperties) System.Web.HttpContext.Current.Session["RoleProperties"];
			}
			return (RoleProperties) System.Web.HttpContext.Current.Session["RoleProperties"];
		}

        public static RoleProperties GetSecurityRoleProperties(Guid roleId)
        {
			// Each call builds a new Role from the registry connection string, with no caching.
			Role objRole = new Role(SiteConfigCS.GetConnectionStringFromRegistry(), roleId);
            return objRole.PropertyBag;
        }

        public static void InsertRolePropertiesIntoCache(RoleProperties vRoleProperties)
        {
            System.Web.HttpContext.Current.Cache.Insert(vRoleProperties.Key.ToString(), vRoleProperties, null,
                System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration,
                System.Web.Caching.CacheItemPriority.Normal, null);
        }

		public static RoleProperties GetRolePropertiesForRole(Guid iRoleID)
		{
			Role oRole = new Role(SiteConfigCS.GetConnectionStringFromRegistry(), iRoleID);
			RoleProperties oRoleProperties = oRole.PropertyBag;
			return oRoleProperties;
		}

		public static void CheckAccessToPage(Boolean canAccessSite)
		{
			if (canAccessSite == false)
			{
				// Passing true ends the current request so the page does not keep running.
				System.Web.HttpContext.Current.Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx?sectionPageHeadingDisabled=True", true);
			}
		}

	}
}
