using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.ServiceModel.Security;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;

namespace DalvoRia
{
    public class UtilityCS
    {
        public static void AssertSafePath(String folderPath)
        {
            if (folderPath.IndexOfAny(Path.GetInvalidPathChars()) > -1)
            {
                throw new SecurityAccessDeniedException(String.Format("Path is not allowed"));
            }
        }

        public static void AssertSafeName(string filename)
        {
            if (filename.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) > -1)
            {
                throw new SecurityAccessDeniedException(String.Format("Filename {0} is not allowed", filename));
            }
        }

        //
        //Subroutine: GetHoursInOMRange
        //Purpose: Since the 12Am is at point 23 on a scale of index 0-23, and the AcrEndHour is selected as point 2,  essentially, the value should gravitate towards being 3.
        //If someone selects between 10 PM for instance, and 2AM, whereby the 2AM selection renders as Hour Index "2", it yields a negative value that the  
        //db does not recognize.  Instead create an + integer to return the difference so that the db can interpret the range of time.
        //
        public static int GetHoursInOMRange(int startHour, int endHour)
        {
            int inRet = 0;

            inRet = (24 - startHour) + endHour;

            return inRet;
        }        
        //
        //Subroutine: WriteErrorToNTEventLog
        //Purpose: To write a crash report to the system event log
        //
        public static void WriteErrorToNTEventLog(string sErrorMessage, string sStackTrace, EventLogEntryType eventLogEntryTyp)
        {
            StringBuilder sb = new StringBuilder();
            if (!EventLog.SourceExists("ZENVAFENWeb"))
            {
                EventLog.CreateEventSource("ZENVAFENWeb", "jaltaRen");
            }

            sb.Append("Page error occured on: ");
            sb.Append(HttpContext.Current.Request.FilePath);
            sb.AppendLine("");
            sb.Append("Message: ");
            sb.Append(sErrorMessage);
            sb.AppendLine("");
            sb.Append("Stack Trace: ");
            sb.Append(sStackTrace);
            EventLog.WriteEntry("ZENVAFENWeb", sb.ToString(), eventLogEntryTyp);
        }

        //
        //Subroutine: GetUserLanguageCode
        //Purpose: Returns the code from the langcode cookie.   Used to set culture data types for different languages and countries
        //
        public static String GetUserLanguageCode()
        {
            String sretCode = "en-US"; //Default to the US

            if (CookiesCS.CookieExists("LangCode"))
            {
                //It exists, so get it
                HttpCookie myCookie = HttpContext.Current.Request.Cookies.Get("LangCode");
                sretCode = myCookie.Values.Get("LangCode");
            }

            return sretCode;
        }

        //
        //Subroutine: SetSessionLangCode
        //Purpose: Sets the session language code
        //
        public static void SetSessionLangCode(String sNewCode)
        {
            HttpContext.Current.Session["LangCode"] = sNewCode;
        }
        //
        //Subroutine: WriteErrorToNTEventLog
        //Purpose: To write a crash report to the system event log
        //
        public static void WriteErrorToNTEventLog(Exception ex)
        {
            if (ex != null)
            {
                StringBuilder sb = new StringBuilder();
                if (!EventLog.SourceExists("ZENVAFENWeb"))
                {
                    EventLog.CreateEventSource("ZENVAFENWeb", "jaltaRen");
                }

                sb.Append("Page error occured on: ");
                sb.AppendLine(HttpContext.Current.Request.FilePath);

                sb.AppendLine("Message: ");
                sb.AppendLine(ex.Message);

                sb.Append("Stack Trace: ");
                sb.Append(ex.StackTrace);
                EventLog.WriteEntry("ZENVAFENWeb", sb.ToString(), EventLogEntryType.Error);

                if (ex.InnerException != null)
                {
                    WriteErrorToNTEventLog(ex.InnerException);
                }
            }
        }
    }
}
