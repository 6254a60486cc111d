/*
 * Backs the scheduled-report pages in two ways: it queries schedules and reports through the
 * business-object collections, and it keeps the active schedule's id, name and type in the ASP.NET
 * session. Report titles are translated to the current thread's UI culture before being returned.
 * The session helpers share the keys "ActiveScheduleID", "ActiveScheduleName" and
 * "ActiveScheduleAutomatedDist". CheckValidSchedule redirects to default.aspx when no non-empty id
 * is stored, so SetSessionActiveScheduleId must run before any page that calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Reporting.Rendering;
using Reporting = jaltaRen.Configuration.BusinessObjects.Reporting;
using CCS = jaltaRen.Configuration.BusinessObjects.CCS;
using MediaEntities = jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace DalvoRia
{
    public partial class ScheduledReportsControllerVB
    {

        public enum ReportGridSortOrder
        {
            ReportName,
            ReportingNumber,
            DeviceName
        }

        /// <summary>
        /// Both URLs carry the same title query keys as the default.aspx redirect in
        /// CheckValidSchedule.
        /// </summary>
        public const string S_PAGE_SCHEDULED_REPORT_ADDED = "/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3";
        public const string S_PAGE_LOCAL_EXECUTE_NOW = "executenow.aspx?pageTitleKey=42&sectionTitleKey=3";

        public IEnumerable<ReportSchedule> GetReportDistributionStandardSchedulesForUser(Guid aEmployeeId, ReportScheduleTypes scheduleType)
        {
            // Filters on the owning user and on the schedule type stored as its int value, then
            // orders by name ascending; Load runs the query.
            return new ReportScheduleCollection().Where(ReportSchedule.Properties.User, aEmployeeId).Where(ReportSchedule.Properties.ScheduleType, (int)scheduleType).OrderBy(ReportSchedule.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
        }

        public IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.Report> GetReportsBySchedule(Guid aScheduleId)
        {
            // The culture is read from the request thread so the titles match the caller's UI
            // language.
            System.Globalization.CultureInfo myCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            ReportCollection reports = new ReportCollection().WhereIsAssignedToSchedule(aScheduleId).OrderBy(jaltaRen.Configuration.BusinessObjects.Reporting.Report.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            // translate report titles
            TranslationControllerVB _trans = new TranslationControllerVB();
            // Callers receive the translated sequence, not the loaded collection itself.
            IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.Report> translatedReports = _trans.TranslateReportTitles(reports, myCulture);
            return translatedReports;
        }

        public IEnumerable<jaltaRen.Configuration.BusinessObjects.CCS.Schedule> GetSchedulesForReportAutoDistribution()
        {
            // Applies no filter, so every schedule is returned, ordered by name.
            return new jaltaRen.Configuration.BusinessObjects.CCS.ScheduleCollection().OrderBy(CCS.Schedule.Properties.Name).Load();
        }

        public DateTime CalculateRunNextDate(RunTimes aRunTime, int aSelectedInterval)
        {
            return jaltaRen.Reporting.Rendering.ReportHelper.CalculateNextRunDate(aRunTime, aSelectedInterval);
        }

        public static void CheckValidSchedule()
        {
            object oActiveScheduleId = HttpContext.Current.Session["ActiveScheduleID"];
            // A missing key becomes Guid.Empty, so an unset session is handled the same as an
            // explicitly empty id.
            Guid ActiveScheduleID = oActiveScheduleId == null ? default(Guid) : (Guid)oActiveScheduleId;
            if (ActiveScheduleID.Equals(Guid.Empty))
            {
                // Passing false leaves the response running, so the calling page keeps executing
                // after this call and must stop on its own.
                HttpContext.Current.Response.Redirect("default.aspx?pageTitleKey=42&sectionTitleKey=3", false);
            }
        }

        public static void SetSessionActiveScheduleId(Guid iUniqueKey)
        {
            HttpContext.Current.Session["ActiveScheduleID"] = iUniqueKey;
        }
        public static void SetSessionActiveScheduleName(string sName)
        {
            HttpContext.Current.Session["ActiveScheduleName"] = sName;
        }
        public static void SetSessionActiveScheduleType(ReportScheduleTypes scheduleType)
        {
            // The enum is stored boxed, which GetSessionActiveScheduleType converts back through
            // Convert.ToInt32.
            HttpContext.Current.Session["ActiveScheduleAutomatedDist"] = scheduleType;
        }
        public static ReportScheduleTypes GetSessionActiveScheduleType()
        {
            if (HttpContext.Current.Session["ActiveScheduleAutomatedDist"] == null)
            {
                // With no stored type, the schedule is treated as Standard.
                return ReportScheduleTypes.Standard;
            }
            else
            {
                return (ReportScheduleTypes)Convert.ToInt32(HttpContext.Current.Session["ActiveScheduleAutomatedDist"]);
            }
        }
        public static Guid GetSessionActiveScheduleId()
        {
            if (HttpContext.Current.Session["ActiveScheduleID"] == null)
            {
                // Seeds Guid.Empty so the session always holds the key after the first read.
                HttpContext.Current.Session.Add("ActiveScheduleID", Guid.Empty);
            }

            object oActiveScheduleId = HttpContext.Current.Session["ActiveScheduleID"];
            return oActiveScheduleId == null ? default(Guid) : (Guid)oActiveScheduleId;
        }

        public static string GetSessionActiveScheduleName()
        {
            // Convert.ToString returns an empty string for a missing entry, so callers never
            // receive null here.
            return Convert.ToString(HttpContext.Current.Session["ActiveScheduleName"]);
        }

        public static void SetActiveScheduleNameToSpan(HtmlGenericControl MySpan)
        {
            // Encoding makes characters such as < in a schedule name display as text instead of
            // being parsed as markup.
            MySpan.InnerHtml = HttpUtility.HtmlEncode(GetSessionActiveScheduleName());
        }

        /// <summary>
        /// Only HyperLink and HtmlGenericControl are handled; any other object is left unchanged
        /// without an error.
        /// </summary>
        private static void SetTextForObjectType(object oObject, string sText)
        {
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
