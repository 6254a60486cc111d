/*
 * Loads a security role's property bag from the database and keeps it in both session state and
 * the application Cache. GetSecurityRolePropertiesFromSession loads it on first use from the role
 * ID held in session and stores the result in both places.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using jaltaRen.Security.Business;

/// <summary>
/// Summary description for SecurityHelperCS
/// </summary>
public class SecurityHelperCS
{
    public static RoleProperties GetSecurityRolePropertiesFromSession()
    {
        RoleProperties vRoleProperties;
        
        if (HttpContext.Current.Session["RoleProperties"] == null)
        {
            // Unboxing to Guid requires the session to hold a Guid under UserSecurityRoleID; a
            // missing entry makes this cast throw.
            vRoleProperties = GetSecurityRoleProperties((Guid)HttpContext.Current.Session["UserSecurityRoleID"]);
            if (vRoleProperties != null)
            {
                // Cached under the role's key with no expiry; Insert overwrites any entry with the
                // same key.
                HttpContext.Current.Cache.Insert(vRoleProperties.Key.ToString(),
                                                vRoleProperties,
                                                null,
                                                System.Web.Caching.Cache.NoAbsoluteExpiration,
                                                System.Web.Caching.Cache.NoSlidingExpiration,
                                                System.Web.Caching.CacheItemPriority.Normal,
                                                null);

                HttpContext.Current.Session["RoleProperties"] = vRoleProperties;
            }
        }
        else
        {
            vRoleProperties = (RoleProperties)HttpContext.Current.Session["RoleProperties"];
        }
        
        // Returns the session copy, so a null load yields null and the next call tries the
        // database again.
        return (RoleProperties)HttpContext.Current.Session["RoleProperties"];
    }

    public static RoleProperties GetSecurityRoleProperties(Guid roleId)
    {
        Role vRole = new Role(DalvoRia.SiteConfigCS.GetConnectionStringFromRegistry(), roleId);
        return vRole.PropertyBag;
    }

    public static void InsertRolePropertiesIntoCache(RoleProperties vRoleProperties)
    {
        HttpContext.Current.Cache.Insert(vRoleProperties.Key.ToString(),
                                                    vRoleProperties,
                                                    null,
                                                    System.Web.Caching.Cache.NoAbsoluteExpiration,
                                                    System.Web.Caching.Cache.NoSlidingExpiration,
                                                    System.Web.Caching.CacheItemPriority.Normal,
                                                    null);
    }

    /// <summary>
    /// Does the same load as GetSecurityRoleProperties.
    /// </summary>
    public static RoleProperties GetRolePropertiesForRole(Guid iRoleID)
    {
        Role vRole = new Role(DalvoRia.SiteConfigCS.GetConnectionStringFromRegistry(), iRoleID);
        return vRole.PropertyBag;
    }
}
