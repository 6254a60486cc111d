/*
 * Keeps the signed-in user's state in the ASP.NET session of the current request and reads it
 * back: user and employee keys, the security role and its properties, user preferences and the
 * associated site. The Guid getters turn a missing entry into Guid.Empty instead of throwing,
 * though their casts still throw if an entry holds another type. ValidateSession and GotoLoginPage
 * send a request that lacks the portal token cookie to the login page. The language methods tie
 * the session language code to the user's stored language setting and cookie.
 */
using System;
using System.Web;
using jaltaRen.Security.Business;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.Business;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Configuration.UserPreferences.Business;
using jaltaRen.Lookup;
using Resources;

namespace DalvoRia
{
    public class LoginHelper
    {
        #region "SESSION get and sets"

        public static void SetSessionUserKey(Guid iKey)
        {
            HttpContext.Current.Session["UserKey"] = iKey;
        }

        public static Guid GetSessionUserKey()
        {
            // A missing key comes back as Guid.Empty, so callers compare against Guid.Empty rather
            // than test for null.
            object userKey;
            userKey = HttpContext.Current.Session["UserKey"];
            if (userKey == null)
            {
                return default(Guid);
            }
            return (Guid)userKey;
        }

        public static String GetSessionUserName()
        {
            return Convert.ToString(HttpContext.Current.Session["UserName"]);
        }

        public static Guid GetSessionEmployeeKey()
        {
            object Key;
            Key = HttpContext.Current.Session["EmployeeKey"];
            if (Key == null)
            {
                return default(Guid);
            }
            return (Guid)Key;
        }

        #endregion

        #region "Roles"

        // Get the Role properties
        public static RoleProperties GetSessionSecurityRolePropertiesFromSession()
        {
            // Role properties are loaded once per session. When the session holds none, the role
            // id is taken from UserSecurityRoleID (Guid.Empty if absent) and SecurityHelper looks
            // the properties up. A non-null result is stored both in the application cache under
            // its key and in the session. If the lookup returns null nothing is stored, so the
            // method returns null and queries again on the next call.
            RoleProperties oRoleProperties = null;
            Guid roleId;
            try
            {
                if (HttpContext.Current.Session["RoleProperties"] == null)
                {

                    var roleIdFromSession = HttpContext.Current.Session["UserSecurityRoleID"];
                    if (roleIdFromSession == null)
                    {
                        roleId = default;
                    }
                    else
                    {
                        roleId = (Guid)roleIdFromSession;
                    }

                    oRoleProperties = SecurityHelper.GetRolePropertiesForRole(roleId);
                    if (oRoleProperties != null)
                    {
                        // Put it in the cache
                        HttpContext.Current.Cache.Insert(oRoleProperties.Key.ToString(), oRoleProperties, null, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null);
                        HttpContext.Current.Session["RoleProperties"] = oRoleProperties;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return (RoleProperties)HttpContext.Current.Session["RoleProperties"];
        }

        /// <summary>
        /// Does nothing outside a request. The role id and the properties are written together, so
        /// GetSessionSecurityRoleId and GetSessionSecurityRolePropertiesFromSession read matching
        /// values, and SecurityHelper refreshes the cached copy.
        /// </summary>
        public static void SetSessionSecurityRolePropertiesToSession(RoleProperties MyRoleProperties)
        {
            if (HttpContext.Current != null)
            {
                HttpContext.Current.Session["UserSecurityRoleID"] = MyRoleProperties.Key;
                HttpContext.Current.Session["RoleProperties"] = MyRoleProperties;
                SecurityHelper.InsertRolePropertiesIntoCache(MyRoleProperties);
            }
        }

        #endregion

        /// <summary>
        /// Because &amp; binds tighter than |, the test reads: no portal token cookie, or a cookie
        /// that exists but for which GetCookie returns null. Either case sends the user to the
        /// login page.
        /// </summary>
        public static void ValidateSession()
        {
            //No portal token cookie for the employee!
            if (!Cookies.CookieExists("ZENVAFENWebEmployeePortalToken") | Cookies.CookieExists("ZENVAFENWebEmployeePortalToken") & Cookies.GetCookie("ZENVAFENWebEmployeePortalToken") == null)
            {
                GotoLoginPage();
            }
        }

        /// <summary>
        /// Simple test to see if the session for the employee key is empty
        /// </summary>
        /// <returns></returns>
        public static bool HasEmployeeKey()
        {
            return !(HttpContext.Current.Session["EmployeeKey"] == null);
        }

        public static void GotoLoginPage()
        {
            string strNextPage;
            if (HttpContext.Current.Request.FilePath.IndexOf("login.aspx") > 0)
            {
                strNextPage = "/ZENVAFENWeb/webforms/login.aspx";
            }
            else
            {
                strNextPage = "/ZENVAFENWeb/webforms/login.aspx?redirecturl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.ToString());
            }

            HttpContext.Current.Response.Redirect(strNextPage);
        }

        public static void SetSessionLanguageCode()
        {
            // Turns the user's numeric language setting into a language code and stores it for the
            // rest of the session.
            var sLangCode = jaltaRen.Lookup.Utility.getLanguageCodeForID((Languages)Utility.GetUserLanguageCode());
            Utility.SetSessionLangCode(sLangCode);
        }


        /// <summary>
        /// Will access the cookie to get the most accurate value for the 
        /// user's language preference
        /// </summary>
        /// <returns></returns>
        public static Languages GetUserLanguageEnumKey()
        {
            Languages myLang;
            myLang = jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(Cookies.GetCookieLanguageCodePreference());
            return myLang;
        }

        #region "User Preferences"

        public static void SetUserPreferencesToSession(IndividualUserPreferences prefs = null)
        {
            // With no argument, the preferences are built from the site connection string and the
            // session user key, so SetSessionUserKey must run first. In either case the language
            // preference is mirrored into a cookie, which GetUserLanguageEnumKey reads.
            if (prefs == null)
            {
                prefs = new IndividualUserPreferences(SiteConfig.getConnectionString(), LoginHelper.GetSessionUserKey());
            }
            HttpContext.Current.Session["UserPreferences"] = prefs;
            // Maintain language support.
            Cookies.SetCookieLanguageCodePreference(prefs.LanguageKey);
        }

        public static IndividualUserPreferences GetUserPreferencesFromSession()
        {
            IndividualUserPreferences MyPref = ((IndividualUserPreferences)HttpContext.Current.Session["UserPreferences"]);
            return MyPref;
        }

        #endregion

        public static Guid GetAssociatedSiteId()
        {
            Guid iSiteId;
            // Stays Guid.Empty when no site id is stored in the session.
            Guid iSiteIdFromSession = System.Guid.Empty;
            if (HttpContext.Current.Session["AssociatedSiteId"] != null)
            {
                var siteId = HttpContext.Current.Session["AssociatedSiteId"];
                if (siteId == null)
                {
                    iSiteId = default;
                }
                else
                {
                    iSiteId = (Guid)siteId;
                }

                iSiteIdFromSession = iSiteId;
            }
            return iSiteIdFromSession;
        }
        public static Guid GetSessionSecurityRoleId()
        {
            Guid roleId;
            // Reads the same UserSecurityRoleID entry that
            // SetSessionSecurityRolePropertiesToSession writes, returning Guid.Empty when it is
            // absent.
            Guid actualRoleId = System.Guid.Empty;
            if (HttpContext.Current.Session["UserSecurityRoleID"] != null)
            {
                var securityRoleId = HttpContext.Current.Session["UserSecurityRoleID"];
                if (securityRoleId == null)
                {
                    roleId = default;
                }
                else
                {
                    roleId = (Guid)securityRoleId;
                }

                actualRoleId = roleId;
            }
            return actualRoleId;
        }


        /// <summary>
        /// Pay attention. This method will not ALWAYS return the IP
        /// of the Enterpriser Server. 
        /// if visiting this web page from a deployed setup
        /// it will reflect the ENTERPRISE.
        /// <BR>HOWEVER!!!! if you are testing in visual studio,
        /// then the ENTERPRISE will be found as your machine name.
        /// </summary>
        /// <returns></returns>
        public static String DetermineEnterpriseIp()
        {
            // The method always returns the persisted EnterpriseAddress. The request host is used
            // only to log an informational message when the two differ, for example host localhost
            // against a different stored address.
            string sIP = HttpContext.Current.Request.Url.Host;
            PersistedLoginSettings login = null;
            login = PersistedLoginSettings.Load();
            if (sIP != login.EnterpriseAddress)
            {
                // We need to log that this is out of sync!
                Logger.Log(Level.Informational, string.Format("The Persisted log settings {0} and the request URL are different {1}.", login.EnterpriseAddress, sIP));
            }

            return login.EnterpriseAddress;
        }
    }
}
