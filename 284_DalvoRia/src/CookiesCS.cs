using System;
using System.Web;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;

/// <summary>
/// Functions for cookies
/// </summary>
public class CookiesCS
{
    // Name of cookie that stores user name
    public const string S_COOKIE_NAME_USERNAME =                 "loginName";                    // cookie for login name

    public static string getCookieUserName()
    {
        // Make sure the cookie exists
        if (CookieExists(S_COOKIE_NAME_USERNAME) == true)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_NAME_USERNAME);
            // Cookie values come from the client and can hold anything.
            return cookie.Value;
        }
        else
            return "";
    }

    //Session doesnt persist after you close your browser
    //we must save the login name in a cookie
    public static string GetCookie(string cookieName)
    {
        // Make sure the cookie exists
        if (CookieExists(cookieName) == true)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(cookieName);

            return cookie.Value;
        }
        else
            return null;
    }

    public static void SetCookie(string cookieName, string cookieValue)
    {
        HttpCookie vCookie = new HttpCookie(cookieName, cookieValue);
        vCookie.Path = HttpContext.Current.Request.ApplicationPath;
        // This cookie lasts one day; the username and reporting cookies last a year.
        vCookie.Expires = DateTime.UtcNow.AddDays(1);
        HttpContext.Current.Response.Cookies.Add(vCookie);
    }

    public static void setCookieUserName(string sUserName)
    {
        // Create cookie and save username
        HttpCookie vCookie = null;
        vCookie = new HttpCookie(S_COOKIE_NAME_USERNAME, sUserName);
        vCookie.Path = HttpContext.Current.Request.ApplicationPath;
        // 1 Year Cookie
        vCookie.Expires = DateTime.Now.AddYears(1);
        HttpContext.Current.Response.Cookies.Add(vCookie);
    }

    public static bool CookieExists(string sCookieName)
    {
        return (!(HttpContext.Current.Request.Cookies.Get(sCookieName) == null));
    }

    public static void InvalidateCookie(string cookieName)
    {
        HttpCookie vCookie = new HttpCookie(cookieName);
        vCookie.Value = "";
        vCookie.Path = HttpContext.Current.Request.ApplicationPath;
        // An expiry date in the past makes the browser delete the cookie; Path must match the one
        // used when it was set.
        vCookie.Expires = DateTime.UtcNow.AddDays(-375);
        HttpContext.Current.Response.Cookies.Add(vCookie);
    }

    public static void InvalidateLoginCookies()
    {
        //delete the session id cookie
        InvalidateCookie("ASP.NET_SessionId");
        // The session id cookie is set on the root path, so expire it there as well.
        HttpCookie vSessionCookie = new HttpCookie("ASP.NET_SessionId");
        vSessionCookie.Value = "";
        vSessionCookie.Path = "/";
        vSessionCookie.Expires = DateTime.UtcNow.AddDays(-375);
        HttpContext.Current.Response.Cookies.Add(vSessionCookie);
    }

    /// <summary>
    /// Returns true if the cookie exists and also has a value.
    /// If either of the above are false, this function returns false;
    /// </summary>
    public static bool CookieHasValue(string cookieName)
    {
        bool vRetVal = false;

        // Check the cookie named by the cookieName argument.
        if(HttpContext.Current.Request.Cookies[cookieName] !=null)
        {
            HttpCookie vCookie = HttpContext.Current.Request.Cookies[cookieName];
            if(vCookie.Value !="")
                vRetVal = true;
        }
        return vRetVal;
    }

    #region Reporting Cookies
    public const string S_COOKIE_REPORTING_DAY_STRING =     "6110ZENVAFEN_REPORT_DAYS";

    public static string GetCookieReportingDayString()
    {
        // Make sure the cookie exists
        if (CookieExists(S_COOKIE_REPORTING_DAY_STRING) == true)
        {
            HttpCookie vCookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_REPORTING_DAY_STRING);
            return vCookie.Value;
        }
        else
            return null;
    }

    public static void setCookieReportingDayString(string sDayString)
    {
        HttpCookie vCookie = null;
        vCookie = new HttpCookie(S_COOKIE_REPORTING_DAY_STRING, sDayString);
        vCookie.Path = HttpContext.Current.Request.ApplicationPath;
        // 1 Year Cookie
        vCookie.Expires = DateTime.Now.AddYears(1);
        HttpContext.Current.Response.Cookies.Add(vCookie);
    }

    public const string S_COOKIE_REPORTING_START_INTERVAL = "6110ZENVAFEN_START_INTERVAL";
    private const string S_COOKIE_REPORTING_END_INTERVAL = "6110ZENVAFEN_END_INTERVAL";

    public static int GetCookieReportingStartInterval()
    {
        // Make sure the cookie exists
        if (CookieExists(S_COOKIE_REPORTING_START_INTERVAL) == true)
        {
            HttpCookie vCookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_REPORTING_START_INTERVAL);
            // Convert.ToInt32 throws FormatException on a value that is not a number.
            return Convert.ToInt32(vCookie.Value);
        }
        else
            return 0;
    }

    public static void SetCookieReportingStartInterval(int iValue)
    {
        HttpCookie vCookie = null;
        vCookie = new HttpCookie(S_COOKIE_REPORTING_START_INTERVAL, iValue.ToString());
        vCookie.Path = HttpContext.Current.Request.ApplicationPath;
        // 1 Year Cookie
        vCookie.Expires = DateTime.Now.AddYears(1);
        HttpContext.Current.Response.Cookies.Add(vCookie);
    }

    public static int GetCookieReportingEndInterval()
    {
        // Make sure the cookie exists
        if (CookieExists(S_COOKIE_REPORTING_END_INTERVAL) == true)
        {
            HttpCookie vCookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_REPORTING_END_INTERVAL);
            return Convert.ToInt32(vCookie.Value);
        }
        else
            return 95; // default
    }

    public static void SetCookieReportingEndInterval(int iValue)
    {
        HttpCookie vCookie = null;
        vCookie = new HttpCookie(S_COOKIE_REPORTING_END_INTERVAL, iValue.ToString());
        vCookie.Path = HttpContext.Current.Request.ApplicationPath;
        // 1 Year Cookie
        vCookie.Expires = DateTime.Now.AddYears(1);
        HttpContext.Current.Response.Cookies.Add(vCookie);
    }
    #endregion
}
