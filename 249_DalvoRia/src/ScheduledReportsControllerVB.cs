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
    public class ScheduledReportsControllerVB
    {

        public enum ReportGridSortOrder
        {
            ReportName,
            ReportingNumber,
            DeviceName
        }

        public const string S_PAGE_SCHEDULED_REPORT_ADDED = "/ZENVAFENWeb/webforms/scheduledreports/schedreportsubmitted.aspx?pageTitleKey=42&sectionTitleKey=3";
        public const string S_PAGE_LOCAL_EXECUTE_NOW = "executenow.aspx?pageTitleKey=42&sectionTitleKey=3";

        public IEnumerable<ReportSchedule> GetReportDistributionStandardSchedulesForUser(Guid aEmployeeId, ReportScheduleTypes scheduleType)
        {
            return new ReportScheduleCollection().Where(ReportSchedule.Properties.User, aEmployeeId).Where(ReportSchedule.Properties.ScheduleType, (int)scheduleType).OrderBy(ReportSchedule.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
        }

        public IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.Report> GetReportsBySchedule(Guid aScheduleId)
        {
            System.Globalization.CultureInfo myCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            ReportCollection reports = new ReportCollection().WhereIsAssignedToSchedule(aScheduleId).OrderBy(jaltaRen.Configuration.BusinessObjects.Reporting.Report.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            // translate report titles
            TranslationControllerVB _trans = new TranslationControllerVB();
            IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.Report> translatedReports = _trans.TranslateReportTitles(reports, System.Threading.Thread.CurrentThread.CurrentCulture);
            return translatedReports;
        }

        public TeamCollection LoadTeamsOfSchedule(Guid aScheduleUID)
        {
            IEnumerable<Guid> amList = new Reporting.AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, aScheduleUID).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceTeam).Load().Select(team => team.DeviceID).ToList();

            TeamCollection teamCollInstance = new jaltaRen.Configuration.BusinessObjects.TeamCollection().WhereIn(Team.Properties.ID, amList).OrderBy(Team.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return teamCollInstance;
        }

        public EmployeeGroupCollection LoadEmployeeGroupsOfSchedule(Guid aScheduleUID)
        {
            IEnumerable<Guid> amList = new Reporting.AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, aScheduleUID).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceAgentGroup).Load().Select(empgrp => empgrp.DeviceID).ToList();
            EmployeeGroupCollection empGrpCollInstance = new jaltaRen.Configuration.BusinessObjects.EmployeeGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, amList).OrderBy(MediaEntities.AgentGroup.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return empGrpCollInstance;
        }
        public MediaEntities.AgentGroupCollection LoadAgentGroupsOfSchedule(Guid ScheduleID)
        {
            IEnumerable<Guid> amList = new Reporting.AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, ScheduleID).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceMediaAgentGroup).Load().Select(grp => grp.DeviceID).ToList();
            MediaEntities.AgentGroupCollection grpCollInstance = new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, amList).OrderBy(MediaEntities.AgentGroup.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return grpCollInstance;
        }


        public IEnumerable<Team> GetTeamsForReportAutoDistribution(Guid schedID)
        {
            DataTable dt = jaltaRen.Security.Utility.GetTeamsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.NodeRoot);
            List<Guid> teamIDList = dt.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();
            return new jaltaRen.Configuration.BusinessObjects.TeamCollection().WhereIn(Team.Properties.ID, teamIDList).OrderBy(Team.Properties.Reporting, System.ComponentModel.ListSortDirection.Ascending).Load();
        }

        public IEnumerable<jaltaRen.Configuration.BusinessObjects.CCS.Schedule> GetSchedulesForReportAutoDistribution()
        {
            return new jaltaRen.Configuration.BusinessObjects.CCS.ScheduleCollection().OrderBy(CCS.Schedule.Properties.Name).Load();
        }
        public CCS.ScheduleCollection LoadWFSSchedulesOfSchedule(Guid schedId)
        {
            IEnumerable<Guid> amList = new Reporting.AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, schedId).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceCCSSchedule).Load().Select(grp => grp.DeviceID).ToList();
            CCS.ScheduleCollection grpCollInstance = new jaltaRen.Configuration.BusinessObjects.CCS.ScheduleCollection().WhereIn(CCS.Schedule.Properties.ID, amList).OrderBy(CCS.Schedule.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return grpCollInstance;
        }
        public IEnumerable<jaltaRen.Configuration.BusinessObjects.EmployeeGroup> GetEmployeeGroupsForReportAutoDistribution(Guid aUserId)
        {
            DataTable dt = jaltaRen.Security.Utility.GetEmployeeGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.NodeRoot);
            List<Guid> empGroupIDList = dt.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();
            return new jaltaRen.Configuration.BusinessObjects.EmployeeGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, empGroupIDList).OrderBy(MediaEntities.AgentGroup.Properties.Reporting, System.ComponentModel.ListSortDirection.Ascending).Load();
        }
        public IEnumerable<jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup> GetAgentGroupsForReportAutoDistribution(Guid aUserId)
        {
            DataTable dt = jaltaRen.Security.Utility.GetAgentGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.NodeRoot);
            List<Guid> aGroupIDList = dt.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();
            return new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, aGroupIDList).OrderBy(MediaEntities.AgentGroup.Properties.Reporting, System.ComponentModel.ListSortDirection.Ascending).Load();
        }

        public DateTime CalculateRunNextDate(RunTimes aRunTime, int aSelectedInterval)
        {
            return ReportHelper.CalculateNextRunDate(aRunTime, aSelectedInterval);
        }

        public static void CheckValidSchedule()
        {
            object oActiveScheduleId = HttpContext.Current.Session["ActiveScheduleID"];
            Guid ActiveScheduleID = oActiveScheduleId == null ? default(Guid) : (Guid)oActiveScheduleId;
            if (ActiveScheduleID.Equals(Guid.Empty))
            {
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
            HttpContext.Current.Session["ActiveScheduleAutomatedDist"] = scheduleType;
        }
        public static ReportScheduleTypes GetSessionActiveScheduleType()
        {
            if (HttpContext.Current.Session["ActiveScheduleAutomatedDist"] == null)
            {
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
                HttpContext.Current.Session.Add("ActiveScheduleID", Guid.Empty);
            }

            object oActiveScheduleId = HttpContext.Current.Session["ActiveScheduleID"];
            return oActiveScheduleId == null ? default(Guid) : (Guid)oActiveScheduleId;
        }

        public static string GetSessionActiveScheduleName()
        {
            return Convert.ToString(HttpContext.Current.Session["ActiveScheduleName"]);
        }

        public static void SetActiveScheduleNameToSpan(HtmlGenericControl MySpan)
        {
            MySpan.InnerHtml = GetSessionActiveScheduleName();
        }

        public static void SetNavPageLinkText(object oMainMenu, object oManageSchedule, object oAddReport)
        {
            SetTextForObjectType(oMainMenu, ResourceHelper.getResString(ResourceHelper.PageKeys.MAIN_MENU_SCHEDULED_REPORT_TASKS));
            SetTextForObjectType(oManageSchedule, ResourceHelper.getResString(ResourceHelper.PageKeys.DAILY_SCHEDULED_REPORTED_TASKS));
            SetTextForObjectType(oAddReport, ResourceHelper.getResString(ResourceHelper.PageKeys.REPORT_SCHEDULE_SCHEDULER));
        }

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
