using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;

using System.Globalization;

using System.Threading;

using Microsoft.VisualBasic.CompilerServices;

using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;


using jaltaRen.Reporting.Translation;

namespace DalvoRia
{
    public partial class SubmitReportControllerVB
    {
        public IEnumerable<ReportType> GetReportsForDisplayByGroupClassifier(ReportGroupClassifier aReportGroupClassifier, NodeFamilies aMediaServerFamily)
        {


            var _reports = new ReportTypeCollection()
                .LoadLicensedReports(aReportGroupClassifier, aMediaServerFamily)
                .Load();


            var localizedReports =
                ApplySecurityRoleToReportsList(_reports, aReportGroupClassifier, aMediaServerFamily);




            return TranslateReportTitles(localizedReports, Thread.CurrentThread.CurrentUICulture);
            



        }

        public IEnumerable<ReportType> GetReportsForDisplayByGroupClassifier(ReportGroupClassifier aReportGroupClassifier, NodeFamilies aMediaServerFamily, List<ReportIndentifiers> reportIds)
        {

            // The filter calls are made on the collection itself before Load; LoadLicensedReports
            // and WhereIn add conditions, so both restrict the loaded set.
            var _reports = new ReportTypeCollection();

            _reports.LoadLicensedReports(aReportGroupClassifier, aMediaServerFamily);

            // Only reports whose id is in reportIds are loaded, and an empty list yields no rows.
            _reports.WhereIn(ReportType.Properties.ReportId, reportIds).Load();


            var localizedReports =
                ApplySecurityRoleToReportsList(_reports, aReportGroupClassifier, aMediaServerFamily);




            return TranslateReportTitles(localizedReports, Thread.CurrentThread.CurrentUICulture);


        }
        private static IEnumerable<ReportType> TranslateReportTitles(IEnumerable<ReportType> reports, CultureInfo aCulture)
        {
            var translator = new ReportNames();


            // Materializes once so names are set on the same objects that are then sorted;
            // re-enumerating the lazy query would be wasted work.
            List<ReportType> aReports = reports as List<ReportType> ?? reports.ToList();
            foreach (ReportType report in aReports)
            {
                report.Name = translator.GetTranslatedReportName((int)report.ReportId, aCulture);
                
            }

            // Sorted by device type first, then by the translated name, so ordering follows the
            // user's language.
            return aReports.OrderBy(y => y.ReportDeviceType).ThenBy(x => x.Name).ToList();

        }
        /// <summary>
        /// True only for the device types listed; every other value, including ones added later, is
        /// treated as non-group.
        /// </summary>
        public bool IsGroupReport(DeviceTypes aDeviceType)
        {
            bool returnVal = false;
            switch (aDeviceType)
            {

                case DeviceTypes.Agent:
                case DeviceTypes.Phantom:
                case DeviceTypes.Queue:
                case DeviceTypes.VoiceExtension:
                case DeviceTypes.TrafficRoute:
                case DeviceTypes.Feature:
                case DeviceTypes.Trunk:
                case DeviceTypes.DeviceGroup:
                    returnVal = true;
                    break;
            }

            return returnVal;
        }
        public DataTable GetSecuredLicensedQueueDevicesForReporting(string connectionString, Guid roleId, NodeFamilies mediaServerFamily, ReportIndentifiers rdlPkey)
        {
            LicenseInformation license = null;
            license = LicenseHelper.GetLicenseManager();

            DataTable queueDevicesDataTable = null;
            queueDevicesDataTable = jaltaRen.Security.Utility.GetQueuesForReportingForRole(connectionString, roleId,mediaServerFamily);

            // Queue list is narrowed by licence only for Business Reporter; otherwise every queue
            // the role allows is returned unchanged.
            if ((license.IsBusinessReporter == true))
            {
                var qsPkeys = queueDevicesDataTable.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();


                IEnumerable<QueueBase> licensedQueues = null;

                // BR and works with history -> get hist queues (that are not real time)
                if (LicenseHelper.IsBusinessReporterOnlyAndHistoricalMediaServer())
                {
                    licensedQueues = new QueueCollection()
                        .BeginWhereGroup()
                        .Where(QueueBase.Properties.QueueType, QueueType.ACD, CombinationOperator.And)
                        .Where(QueueBase.Properties.IsRealTime, false, CombinationOperator.And)
                        .EndWhereGroup().WhereIn(QueueBase.Properties.ID, qsPkeys).Load();
                }
                else
                {
                    licensedQueues = new QueueCollection()
                      .Where(QueueBase.Properties.QueueType, QueueType.ACD)
                      .WhereIn(QueueBase.Properties.ID, qsPkeys).Load();
                   
                }

                List<Guid> queueIds = licensedQueues.Select(queue => queue.ID).ToList();

                // Drops rows whose Pkey is absent from the loaded ACD queues; Delete marks them
                // and AcceptChanges below removes them, so a role-allowed queue that is not ACD
                // (or is real-time under historical BR) is left out.
                var unlicensedQueues = queueDevicesDataTable.AsEnumerable().Where(dr => !queueIds.Contains(dr.Field<Guid>("Pkey"))).ToList();
                foreach (var dr in unlicensedQueues)
                {
                    dr.Delete();
                }

                // Commits the deletions so callers see only remaining rows; without it the deleted
                // rows stay in the table with RowState Deleted and throw when their fields are
                // read.
                queueDevicesDataTable.AcceptChanges();
            }


            return queueDevicesDataTable;
        }

        public DataTable GetSecuredLicensedAgentDevicesForReporting(string connectionString, Guid roleId, NodeFamilies mediaServerFamily, bool IsGroupDevice )
        {
            LicenseInformation license = null;
            license = LicenseHelper.GetLicenseManager();

            DataTable agentDevicesDataTable = null;



            if (IsGroupDevice == true)
            {
                agentDevicesDataTable = jaltaRen.Security.Utility.GetAgentGroupsForReportingForRole(connectionString, roleId,mediaServerFamily);
            }
            else
            { 
                agentDevicesDataTable= jaltaRen.Security.Utility.GetAgentsForReportingForRole(connectionString, roleId,mediaServerFamily);
            }


            // Setting Pkey as primary key lets the later Merge match rows by key, so historical
            // agent groups already in the table are updated rather than added twice.
            agentDevicesDataTable.PrimaryKey = new DataColumn[] { agentDevicesDataTable.Columns["Pkey"] };

            if ((license.IsBusinessReporterAndOrCallAccountingOnly == true))
            {
                var pKeys = agentDevicesDataTable.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();


                IEnumerable<IMediaEntity> licensedAgents = null;

                if (LicenseHelper.IsBusinessReporterOnlyAndHistoricalMediaServer())
                {
                    if(IsGroupDevice == true)
                    {
                        IEnumerable<Guid> agentLogicalGroups;


                        agentLogicalGroups = new AgentGroupCollection()
                        .Where(AgentGroup.Properties.IsRealTime, false)
                        .Where(AgentGroup.Properties.MediaServerType, NodeTypes.IsLogicalAgentGroup)
                          .Load().Cast<AgentGroup>().Select(agentGroup => agentGroup.ID).ToList();
                        // Logical agent groups that are not real-time are added to the allowed
                        // keys, so they survive the licence filter even if the role query did not
                        // return them.
                        pKeys.AddRange(agentLogicalGroups);

                        licensedAgents = new AgentGroupCollection()
                        .Where(AgentGroup.Properties.IsRealTime, false)
                        .WhereIn(AgentGroup.Properties.ID, pKeys).Load();

                        // have to add the records from CCMdata
                        agentDevicesDataTable.Merge(GetHistoricalAgentGroups(connectionString, roleId, (int)mediaServerFamily));
                    }
                    else
                    {
                        licensedAgents = new AgentCollection()
                        .Where(Agent.Properties.IsRealTime, false)
                        .Where(Agent.Properties.MediaServerType, NodeTypes.IsAgent)
                        .WhereIn(Agent.Properties.ID, pKeys).Load();
                    }


                    // Under Business Reporter and/or Call Accounting without a historical media
                    // server, no filtering is done and the role list is returned as is.
                    if (licensedAgents != null)
                    {

                        var devices = licensedAgents.Select(device => device.ID).ToList();

                        var unlicensedDevices = agentDevicesDataTable.AsEnumerable().Where(dr => !devices.Contains(dr.Field<Guid>("Pkey"))).ToList();
                        foreach (var dr in unlicensedDevices)
                        {
                            dr.Delete();
                        }

                        agentDevicesDataTable.AcceptChanges();
                    }
                }
            }
            return agentDevicesDataTable;
        }
    }
}
