/*
 * Keeps the scheduled report the user is working on in the session (its id, name and schedule
 * type) and helps pages of that section read it back and label their navigation links.
 * getSessionActiveScheduleID seeds a missing id with Guid.Empty. CheckValidSchedule treats an
 * empty id as no schedule and redirects to the section's default page.
 */
using jaltaRen.Lookup;
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DalvoRia
{

    public class ScheduledReportsHelper
    {

        // Strings/URLs for use within these web pages.
        public const string S_PAGE_SCHEDULED_REPORT_ADDED = "/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3";
        /// <summary>
        /// Relative to the folder of the current page, unlike the absolute path above.
        /// </summary>
        public const string S_PAGE_LOCAL_EXECUTE_NOW = "executenow.aspx?pageTitleKey=347&sectionTitleKey=3";

        // Check if valid. Redirect if not.
        public static void CheckValidSchedule()
        {
            object ID;
            Guid scheduleId;
            // A missing entry becomes Guid.Empty. Redirect is called with endResponse false, so
            // the request keeps running after the redirect is set and the calling page's later
            // code still executes.
            ID = HttpContext.Current.Session["ActiveScheduleID"];
            if (ID == null)
            {
                scheduleId = default;
            }
            else
            {
                scheduleId = (Guid)ID;
            }
            if (scheduleId.Equals(Guid.Empty))
            {
                // need a valid schedule.
                HttpContext.Current.Response.Redirect("default.aspx?pageTitleKey=42&sectionTitleKey=3", false);
            }
        }

        // Session management
        public static void setSessionActiveScheduleID(Guid iUniqueKey)
        {
            HttpContext.Current.Session["ActiveScheduleID"] = iUniqueKey;
        }

        public static void setSessionActiveScheduleName(String sName)
        {
            HttpContext.Current.Session["ActiveScheduleName"] = sName;
        }

        public static void setSessionActiveScheduleType(ReportScheduleTypes scheduleType)
        {
            HttpContext.Current.Session["ActiveScheduleAutomatedDist"] = scheduleType;
        }

        public static ReportScheduleTypes getSessionActiveScheduleType()
        {
            ReportScheduleTypes scheduleType;
            // A missing entry yields ReportScheduleTypes.None. Otherwise the stored value is
            // converted with Convert.ToInt32 before the cast back to the enum.
            if (HttpContext.Current.Session["ActiveScheduleAutomatedDist"] == null)
            {
                return ReportScheduleTypes.None;
            }
            scheduleType = (ReportScheduleTypes)Convert.ToInt32(HttpContext.Current.Session["ActiveScheduleAutomatedDist"]);
            return scheduleType;
        }

        public static Guid getSessionActiveScheduleID()
        {
            Guid scheduleId;
            // Storing Guid.Empty means later reads, and CheckValidSchedule, see an explicit empty
            // id instead of null.
            if (HttpContext.Current.Session["ActiveScheduleID"] == null)
            {
                // This GUID can be used as an invalid schedule GUID.
                // Will represent nothing!!!
                HttpContext.Current.Session.Add("ActiveScheduleID", new Guid("00000000-0000-0000-0000-000000000000"));
            }
            var ID = HttpContext.Current.Session["ActiveScheduleID"];
            if (ID == null)
            {
                scheduleId = default;
            }
            else
            {
                scheduleId = (Guid)ID;
            }

            return scheduleId;
        }

        public static string getSessionActiveScheduleName()
        {
            return Convert.ToString(HttpContext.Current.Session["ActiveScheduleName"]);
        }

        public static void SetActiveScheduleNameToSpan(HtmlGenericControl MySpan)
        {
            MySpan.InnerText = getSessionActiveScheduleName();
        }

        public static void SetNavPageLinkText(object oMainMenu, object oManageSchedule, object oAddReport)
        {
            // The arguments may be either supported control kind, which is why they are typed as
            // object.
            SetTextForObjectType(oMainMenu, ResourceHelper.getResString(383));
            SetTextForObjectType(oManageSchedule, ResourceHelper.getResString(359));
            SetTextForObjectType(oAddReport, ResourceHelper.getResString(384)); // Add report
        }

        private static void SetTextForObjectType(object oObject, string sText)
        {
            // Only HyperLink and HtmlGenericControl are handled, and any other object is left
            // unchanged. The generic control receives the text as InnerHtml, so markup in the
            // resource string is rendered as HTML.
            if (oObject is HyperLink)
            {
                ((HyperLink)oObject).Text = sText;
            }
            else if (oObject is HtmlGenericControl)
            {
                ((HtmlGenericControl)oObject).InnerHtml = sText;
            }
        }
    }
}
