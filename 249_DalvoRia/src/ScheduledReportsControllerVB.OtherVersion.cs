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
    // Members of another version, kept apart from ScheduledReportsControllerVB.cs: DeviceTypes.DeviceTeam/DeviceAgentGroup/
    // DeviceMediaAgentGroup/DeviceCCSSchedule, NodeFamilies.NodeRoot, ResourceHelper.PageKeys (nothing in this tree means the same).
    public partial class ScheduledReportsControllerVB
    {
        public TeamCollection LoadTeamsOfSchedule(Guid aScheduleUID)
        {
            IEnumerable<Guid> amList = new AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, aScheduleUID).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceTeam).Load().Cast<AutoMailer>().Select(team => team.DeviceID).ToList();

            TeamCollection teamCollInstance = new jaltaRen.Configuration.BusinessObjects.TeamCollection().WhereIn(Team.Properties.ID, amList).OrderBy(Team.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return teamCollInstance;
        }

        public EmployeeGroupCollection LoadEmployeeGroupsOfSchedule(Guid aScheduleUID)
        {
            IEnumerable<Guid> amList = new AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, aScheduleUID).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceAgentGroup).Load().Cast<AutoMailer>().Select(empgrp => empgrp.DeviceID).ToList();
            EmployeeGroupCollection empGrpCollInstance = new jaltaRen.Configuration.BusinessObjects.EmployeeGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, amList).OrderBy(MediaEntities.AgentGroup.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return empGrpCollInstance;
        }
        public MediaEntities.AgentGroupCollection LoadAgentGroupsOfSchedule(Guid ScheduleID)
        {
            IEnumerable<Guid> amList = new AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, ScheduleID).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceMediaAgentGroup).Load().Cast<AutoMailer>().Select(grp => grp.DeviceID).ToList();
            MediaEntities.AgentGroupCollection grpCollInstance = new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, amList).OrderBy(MediaEntities.AgentGroup.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return grpCollInstance;
        }


        public TeamCollection GetTeamsForReportAutoDistribution(Guid schedID)
        {
            DataTable dt = jaltaRen.Security.Utility.GetTeamsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.NodeRoot);
            List<Guid> teamIDList = dt.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();
            return new jaltaRen.Configuration.BusinessObjects.TeamCollection().WhereIn(Team.Properties.ID, teamIDList).OrderBy(Team.Properties.Reporting, System.ComponentModel.ListSortDirection.Ascending).Load();
        }

        public CCS.ScheduleCollection LoadWFSSchedulesOfSchedule(Guid schedId)
        {
            IEnumerable<Guid> amList = new AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, schedId).Where(AutoMailer.Properties.DistributionDeviceType, (int)DeviceTypes.DeviceCCSSchedule).Load().Cast<AutoMailer>().Select(grp => grp.DeviceID).ToList();
            CCS.ScheduleCollection grpCollInstance = new jaltaRen.Configuration.BusinessObjects.CCS.ScheduleCollection().WhereIn(CCS.Schedule.Properties.ID, amList).OrderBy(CCS.Schedule.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            return grpCollInstance;
        }
        public EmployeeGroupCollection GetEmployeeGroupsForReportAutoDistribution(Guid aUserId)
        {
            DataTable dt = jaltaRen.Security.Utility.GetEmployeeGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.NodeRoot);
            List<Guid> empGroupIDList = dt.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();
            return new jaltaRen.Configuration.BusinessObjects.EmployeeGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, empGroupIDList).OrderBy(MediaEntities.AgentGroup.Properties.Reporting, System.ComponentModel.ListSortDirection.Ascending).Load();
        }
        public MediaEntities.AgentGroupCollection GetAgentGroupsForReportAutoDistribution(Guid aUserId)
        {
            DataTable dt = jaltaRen.Security.Utility.GetAgentGroupsForReportingForRole(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, NodeFamilies.NodeRoot);
            List<Guid> aGroupIDList = dt.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();
            return new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupCollection().WhereIn(MediaEntities.AgentGroup.Properties.ID, aGroupIDList).OrderBy(MediaEntities.AgentGroup.Properties.Reporting, System.ComponentModel.ListSortDirection.Ascending).Load();
        }
        public static void SetNavPageLinkText(object oMainMenu, object oManageSchedule, object oAddReport)
        {
            SetTextForObjectType(oMainMenu, ResourceHelper.getResString(ResourceHelper.PageKeys.MAIN_MENU_SCHEDULED_REPORT_TASKS));
            SetTextForObjectType(oManageSchedule, ResourceHelper.getResString(ResourceHelper.PageKeys.DAILY_SCHEDULED_REPORTED_TASKS));
            SetTextForObjectType(oAddReport, ResourceHelper.getResString(ResourceHelper.PageKeys.REPORT_SCHEDULE_SCHEDULER));
        }
    }
}
