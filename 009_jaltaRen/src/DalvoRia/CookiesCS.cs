using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using System.Collections.Generic;
using System.Resources;
using System.IO;
using System.Web.Configuration;
using jaltaRen.Lookup;

namespace DalvoRia
{
    /// <summary>
    /// Summary description for Cookies
    /// </summary>
    public class CookiesCS
    {
        #region Language Preference

        public static string GetCookieLanguageCodePreference()
        {
            // The site default is used when the browser reports no cookie support, the cookie is
            // absent or the subkey is missing.
            string sLanageCodeValue = SiteConfigCS.GetDefaultLanguageCode();

            if (HttpContext.Current.Request.Browser.Cookies && CookieExists("LangCode"))
            {
                HttpCookie oZenvafenCookie = HttpContext.Current.Request.Cookies.Get("LangCode");
                // The language code is stored as the subkey LangCode inside the cookie LangCode,
                // not as the cookie's plain Value.
                string sCookieValue = oZenvafenCookie.Values.Get("LangCode");

                if (sCookieValue != null)
                {
                    sLanageCodeValue = sCookieValue;
                }
            }
            return sLanageCodeValue;
        }

        /// <summary>
        /// Sets the cookie for user language preference (cookie = browser overrides config file)
        /// </summary>
        /// <param name="sLangKey">the Int key that identifies the language</param>
        public static void SetCookieLanguageCodePreference(Languages sLangKey)
        {
            // ensure browser cookie support
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                // get the language code that corresponds with the int key
                string sLangCode = jaltaRen.Lookup.Utility.getLanguageCodeForID(sLangKey);

                // if there is already a lang id cookie, we're editing it; otherwise new
                HttpCookie cookieLangId = null;
                // NameValueCollection.Add appends to an existing key, so the old subkey is removed
                // first; otherwise the cookie would carry both codes.
                if (CookieExists("LangCode"))
                {
                    // get and delete cookie with obsolete lang code
                    cookieLangId = HttpContext.Current.Request.Cookies.Get("LangCode");

                    // Values of the cookie is a a separate key and value within the cookie object.
                    cookieLangId.Values.Remove("LangCode");

                    // add the cookie with the lang code
                    cookieLangId.Values.Add("LangCode", sLangCode);
                }
                else
                {
                    // No Path is set, so the default cookie path applies.
                    cookieLangId = new HttpCookie("LangCode");
                    cookieLangId.Values.Add("LangCode", sLangCode);
                }

                // establish a life for the cookie (getting language probably not a
                // frequent change type thing)
                cookieLangId.Expires = DateTime.Now.AddDays(30);

                // add the cookie
                HttpContext.Current.Response.Cookies.Add(cookieLangId);
            }
        }
        #endregion

        /// <summary>
        /// Return the value of a cookie of the specified name
        /// </summary>
        /// <param name="cookieName">name of the cookie that we are getting</param>
        /// <returns>the cookie value, or null if the cookie does not exist</returns>
        public static string GetCookie(string cookieName)
        {
            // Returns the raw Value; for a cookie with subkeys this is the whole encoded string.
            if (CookieExists(cookieName))
            {
                HttpCookie objCookie = HttpContext.Current.Request.Cookies.Get(cookieName);
                return objCookie.Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Responisble for setting the cookies to be used within the application.
        /// </summary>
        public static void SetCookie(string cookieName, string cookieValue)
        {
            HttpCookie objCookie = new HttpCookie(cookieName, cookieValue);

            // Scoping to the application path keeps the cookie out of other applications on the
            // same host.
            objCookie.Path = HttpContext.Current.Request.ApplicationPath;
            // One day from now in UTC; SetCookieReportingDayString and the interval setters use 30
            // days.
            objCookie.Expires = DateTime.UtcNow.AddDays(1);
            HttpContext.Current.Response.Cookies.Add(objCookie);
        }

        /// <summary>
        /// Check for exisitence of a particular cookie
        /// </summary>
        /// <param name="sCookieName">Name of the cookie for which we are checking</param>
        /// <returns>
        /// <code>true</code> returns true if the cookie exists
        /// <code>false</code> returns false if the cookie does not exist
        /// </returns>
        public static bool CookieExists(string sCookieName)
        {
            // a cookie is null if it does not exist
            if (HttpContext.Current.Request.Cookies.Get(sCookieName) != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Check that the value of the login token cookie is NOT an empty string
        /// </summary>
        /// <param name="cookieName">Name of the cookie for which we are checking</param>
        /// <returns>
        /// <code>true</code> if cookie value is NOT equal to empty string
        /// <code>false</code> if the value is equal to empty string
        /// </returns>
        public static bool CookieHasValue(string cookieName)
        {
            bool result = false;
            // Looks at the cookie named by cookieName. Returns false when it is absent or its value
            // is an empty string.
            if (HttpContext.Current.Request.Cookies[cookieName] != null)
            {
                HttpCookie objCookie = HttpContext.Current.Request.Cookies[cookieName];
                if (objCookie.Value != "")
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Unable to directly delete cookies ... so we effectively delete as follows,
        /// create/replace a cookie of the given name with no material value.
        /// Then establish expiry date of the living cookie to be in the past.
        /// </summary>
        /// <param name="cookieName">Cookie to invalidate</param>
        public static void InvalidateCookie(string cookieName)
        {
            // invalidate the cookie
            HttpCookie objCookie = new HttpCookie(cookieName);

            objCookie.Value = "";
            // The path must match the one the cookie was set with, or the browser keeps the
            // original cookie.
            objCookie.Path = HttpContext.Current.Request.ApplicationPath;
            // A date 375 days in the past makes the browser drop the cookie on receipt.
            objCookie.Expires = DateTime.UtcNow.AddDays(-(365 + 10));
            HttpContext.Current.Response.Cookies.Add(objCookie);
        }

        /// <summary>
        /// Invalidates all cookies used in login process by providing no material value
        /// and a past expiry date.
        /// </summary>
        public static void InvalidateLoginCookies()
        {
            // invalidate the login cookie
            InvalidateCookie("ZENVAFENWebEmployeePortalToken");

            // invalidate the lang cookie, which is set without a Path and so lives at the root path
            HttpCookie langCookie = new HttpCookie("LangCode");
            langCookie.Value = "";
            langCookie.Path = "/";
            langCookie.Expires = DateTime.UtcNow.AddDays(-(365 + 10));
            HttpContext.Current.Response.Cookies.Add(langCookie);
        }

        #region Reporting Specific Cookies

        /// <summary>
        /// Gets the selected reporting dayString cookie.
        /// </summary>
        /// <returns>string cookie value</returns>
        public static string GetCookieReportingDayString()
        {
            // Null, not an empty string, signals that no day selection was saved.
            if (CookieExists("ZENVAFENWeb_REPORT_DAYS"))
            {
                HttpCookie objCookie = HttpContext.Current.Request.Cookies.Get("ZENVAFENWeb_REPORT_DAYS");
                return objCookie.Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the selected reporting dayString cookie.
        /// </summary>
        /// <param name="sDayString">dayString value</param>
        public static void SetCookieReportingDayString(string sDayString)
        {
            HttpCookie objCookie = new HttpCookie("ZENVAFENWeb_REPORT_DAYS", sDayString);

            objCookie.Path = HttpContext.Current.Request.ApplicationPath;
            objCookie.Expires = DateTime.UtcNow.AddDays(30);
            HttpContext.Current.Response.Cookies.Add(objCookie);
        }

        /// <summary>
        /// Gets the selected reporting start cookie.
        /// </summary>
        /// <returns>Integer value</returns>
        public static int GetCookieReportingStartInterval()
        {
            if (CookieExists("ZENVAFENWeb_START_INTERVAL"))
            {
                HttpCookie objCookie = HttpContext.Current.Request.Cookies.Get("ZENVAFENWeb_START_INTERVAL");
                // A non-numeric value throws FormatException, including an empty string.
                return Convert.ToInt32(objCookie.Value);
            }
            else
            {
                // 0 is the start value used when no cookie is present.
                return 0;
            }
        }

        /// <summary>
        /// Sets the selected reporting start cookie.
        /// </summary>
        /// <param name="iValue">Start Index</param>
        public static void SetCookieReportingStartInterval(int iValue)
        {
            HttpCookie objCookie = null;

            objCookie = new HttpCookie("ZENVAFENWeb_START_INTERVAL", iValue.ToString());
            objCookie.Path = HttpContext.Current.Request.ApplicationPath;
            objCookie.Expires = DateTime.UtcNow.AddDays(30);
            HttpContext.Current.Response.Cookies.Add(objCookie);
        }

        /// <summary>
        /// Gets the selected reporting end interval cookie.
        /// </summary>
        /// <returns>integer</returns>
        public static int GetCookieReportingEndInterval()
        {
            if (CookieExists("ZENVAFENWeb_END_INTERVAL"))
            {
                HttpCookie objCookie = HttpContext.Current.Request.Cookies.Get("ZENVAFENWeb_END_INTERVAL");
                // A non-numeric or empty value throws FormatException.
                return Convert.ToInt32(objCookie.Value);
            }
            else
            {
                // 95 is the end value used when no cookie is present, so the default range is 0
                // through 95.
                return 95;
            }
        }

        /// <summary>
        /// Sets the selected reporting end interval cookie.
        /// </summary>
        /// <param name="iValue">End interval</param>
        public static void SetCookieReportingEndInterval(int iValue)
        {
            HttpCookie objCookie = null;

            objCookie = new HttpCookie("ZENVAFENWeb_END_INTERVAL", iValue.ToString());
            objCookie.Path = HttpContext.Current.Request.ApplicationPath;
            objCookie.Expires = DateTime.UtcNow.AddDays(30);
            HttpContext.Current.Response.Cookies.Add(objCookie);
        }
        #endregion
    }
}
