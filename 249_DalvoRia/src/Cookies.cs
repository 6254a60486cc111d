/*
 * Reads and writes the site's browser cookies through HttpContext.Current. It covers a language
 * preference, a login token, a saved report day string and a pair of report interval numbers.
 * Getters look only at the request cookies and fall back to a default when a cookie is missing.
 * Setters add a new cookie with a 30-day expiry to the response. Removal sends an already expired
 * cookie under the same name and path, so the path used when clearing must match the one used when
 * writing.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace DalvoRia
{
    public class Cookies
    {
    /// <summary>
    /// The language cookie keeps its value in a subkey of the same name, LangCode, not in the
    /// cookie's plain Value.
    /// </summary>
    private const string S_COOKIE_NAME_LANGUAGE_PREFERENCE = "LangCode";
    public const string S_COOKIE_NAME_USERNAME = "Username";
    private const string S_COOKIE_REPORTING_DAY_STRING = "ZENVAFENWeb_REPORT_DAYS";
    private const string S_COOKIE_REPORTING_START_INTERVAL = "ZENVAFENWeb_START_INTERVAL";
    private const string S_COOKIE_REPORTING_END_INTERVAL = "ZENVAFENWeb_END_INTERVAL";

    public const string S_COOKIE_NAME_TOKEN = "ZENVAFENWebEmployeePortalToken";

    public const string S_COOKIE_CHANGEPASSWORD_REQUIRED = "ChangePasswordRequired";
    public Cookies()
        {
        }


    public static string GetCookieLanguageCodePreference()
    {
      // Starting from the site default means that a browser without cookie support, a missing
      // cookie or a cookie without the subkey all yield the default.
      string lanPrefVal = SiteConfig.getDefaultLanguageCode();

      if (HttpContext.Current.Request.Browser.Cookies && CookieExists(S_COOKIE_NAME_LANGUAGE_PREFERENCE))
      {
        HttpCookie lanPrefCookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_NAME_LANGUAGE_PREFERENCE);
        string minaCookieValue = lanPrefCookie.Values.Get(S_COOKIE_NAME_LANGUAGE_PREFERENCE);

        if (minaCookieValue != null)
          lanPrefVal = minaCookieValue;
      }

      return lanPrefVal;
    }
    public static void SetCookieLanguageCodePreference(jaltaRen.Lookup.Languages sLangKey)
    {
      if (HttpContext.Current.Request.Browser.Cookies)
      {
        HttpCookie langCookie = null;
        string langCode = jaltaRen.Lookup.Utility.getLanguageCodeForID(sLangKey);
        if (CookieExists(S_COOKIE_NAME_LANGUAGE_PREFERENCE))
        {
          langCookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_NAME_LANGUAGE_PREFERENCE);
          // Remove comes before Add because Add on the subkey collection appends, which would
          // leave two codes joined in one subkey.
          langCookie.Values.Remove(S_COOKIE_NAME_LANGUAGE_PREFERENCE);
          langCookie.Values.Add(S_COOKIE_NAME_LANGUAGE_PREFERENCE, langCode);
        }
        else
        {
          langCookie = new HttpCookie(S_COOKIE_NAME_LANGUAGE_PREFERENCE);
          langCookie.Values.Add(S_COOKIE_NAME_LANGUAGE_PREFERENCE, langCode);
        }
        // No Path is set here, so this cookie keeps the default root path rather than the
        // application path that the other setters use.
        langCookie.Expires = System.DateTime.Now.AddDays(30.0);
        HttpContext.Current.Response.Cookies.Add(langCookie);
      }
    }

    /// <summary>
    /// Returns the plain cookie Value, or null when the request carries no cookie of that name.
    /// </summary>
    public static string GetCookie(string cookiename)
    {
      string retVal;
      if (CookieExists(cookiename))
      {
        HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(cookiename);
        retVal = cookie.Value;
      }
      else
      {
        retVal = null;
      }
      return retVal;
    }




    /// <summary>
    /// The cookie is written at the application path, so it is sent only for requests under this
    /// application; InvalidateCookie clears it with the same path.
    /// </summary>
    public static void SetCookie(string cookieName, string cookieValue)
    {
      HttpCookie cookie = new HttpCookie(cookieName, cookieValue);
      cookie.Path = HttpContext.Current.Request.ApplicationPath;
      cookie.Expires = System.DateTime.UtcNow.AddDays(30.0);
      HttpContext.Current.Response.Cookies.Add(cookie);
    }

    public static bool CookieExists(string sCookieName)
    {
      // Request.Cookies.Get returns null for an absent name, so this checks only the incoming
      // request and never sees cookies added to the response in the same request.
      bool retVal = !(HttpContext.Current.Request.Cookies.Get(sCookieName) == null);
      return retVal;
    }

    public static void InvalidateCookie(string cookieName)
    {
      HttpCookie cookie;
      cookie = new HttpCookie(cookieName);
      // An expiry 375 days in the past makes the browser drop the stored cookie; the name and path
      // must match the original for it to be replaced.
      cookie.Expires = DateTime.UtcNow.AddDays(-375.0);
      cookie.Path = HttpContext.Current.Request.ApplicationPath;
      cookie.Value = "";
      HttpContext.Current.Response.Cookies.Add(cookie);
    }

    public static void InvalidateLoginCookies()
    {
      InvalidateCookie(S_COOKIE_NAME_TOKEN);
      // The language cookie is written without a Path, so it lives at the root path and is
      // expired there.
      HttpCookie langCookie = new HttpCookie(S_COOKIE_NAME_LANGUAGE_PREFERENCE);
      langCookie.Expires = DateTime.UtcNow.AddDays(-375.0);
      langCookie.Path = "/";
      langCookie.Value = "";
      HttpContext.Current.Response.Cookies.Add(langCookie);
    }

    public static string GetCookieReportingDayString()
    {
      string retVal;
      if (CookieExists(S_COOKIE_REPORTING_DAY_STRING))
      {
        HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_REPORTING_DAY_STRING);
        retVal = cookie.Value;
      }
      else
      {
        retVal = null;
      }
      return retVal;
    }

    public static void setCookieReportingDayString(String sDayString)
    {

      HttpCookie cookie = new HttpCookie(S_COOKIE_REPORTING_DAY_STRING, sDayString);
      cookie.Path = HttpContext.Current.Request.ApplicationPath;
      cookie.Expires = System.DateTime.Now.AddDays(30.0);
      HttpContext.Current.Response.Cookies.Add(cookie);
    }

    public static int GetCookieReportingStartInterval()
    {
      int retVal;

      if (CookieExists(S_COOKIE_REPORTING_START_INTERVAL))
      {
        HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_REPORTING_START_INTERVAL);
        // Conversions.ToInteger throws when the cookie holds non-numeric text.
        retVal = Conversions.ToInteger(cookie.Value);
      }
      else
      {
        retVal = 0;
      }

      return retVal;
    }
    public static void setCookieReportingStartInterval(int iValue)
    {
      HttpCookie cookie = new HttpCookie(S_COOKIE_REPORTING_START_INTERVAL, Conversions.ToString(iValue));
      cookie.Path = HttpContext.Current.Request.ApplicationPath;
      cookie.Expires = System.DateTime.Now.AddDays(30.0);
      HttpContext.Current.Response.Cookies.Add(cookie);
    }

    public static int GetCookieReportingEndInterval()
    {
      int retVal;

      if (CookieExists(S_COOKIE_REPORTING_END_INTERVAL))
      {
        HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(S_COOKIE_REPORTING_END_INTERVAL);
        retVal = Conversions.ToInteger(cookie.Value);
      }
      else
      {
        // Without a saved end interval the range defaults to 95, against 0 for the start interval.
        retVal = 95;
      }

      return retVal;
    }
    public static void setCookieReportingEndInterval(int iValue)
    {

      HttpCookie cookie = new HttpCookie(S_COOKIE_REPORTING_END_INTERVAL, Conversions.ToString(iValue));
      cookie.Path = HttpContext.Current.Request.ApplicationPath;
      cookie.Expires = System.DateTime.Now.AddDays(30.0);
      HttpContext.Current.Response.Cookies.Add(cookie);
    }



    }
}
