/*
 * Loads one report's title, device type and style through the enterprise reporting service, then
 * reads the report's RDL definition file to record which filters it accepts. All of it runs in the
 * constructor, and LoadReportInfo must come first because it fills m_rdlFile, which
 * IntializeReport appends to the rdlLocation folder under the install directory. Any failure, such
 * as no returned row or a missing file, throws out of the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices;
using System.Xml.Linq;
using jaltaRen.BAL.Settings;

namespace DalvoRia
{
    public class CustomReport
    {
        private Guid m_FKReport;
        private string m_rdlFile;

        public int DeviceType { get; private set; }
        public bool SupportsStartEndTimes { get; private set; }
        public bool SupportsDaysOfWeek { get; private set; }
        public bool SupportsStartEndDates { get; private set; }
        public string ReportTitle { get; private set; }
        public int ReportStyle { get; private set; }
        #region CustomReport initialization
        public CustomReport(Guid fkRDL)
        {
            m_FKReport = fkRDL;
            IntializeReport();
        }


        void IntializeReport()
        {
            //Read in Database
            LoadReportInfo();

            //Check XML for filters
            string directory = Server.InstallDir + @"Websites\ZENVAFENWeb\Reporting\rdlLocation\" + m_rdlFile;
            var parameters = GetParameters(directory);
            // Each flag is an exact, case-sensitive match on one name; for parameters StartDate,
            // EndDate and IncludeDays, SupportsStartEndDates and SupportsDaysOfWeek become true
            // and SupportsStartEndTimes stays false.
            SupportsStartEndDates = parameters.Contains("StartDate");
            SupportsStartEndTimes = parameters.Contains("FKLowTimeInterval");
            SupportsDaysOfWeek = parameters.Contains("IncludeDays");
        }

        void LoadReportInfo()
        {
            //Setup data access
            GetRDLReportsRequest m_reportsRequest = new GetRDLReportsRequest();
            m_reportsRequest.RDLReport = m_FKReport;
            EnterpriseReportingService m_ReportingService = ServiceFactory.Reporting.CreateEnterpriseReportingService();
            // Only the first row of tblRDL_Reports is read below; an empty table makes the
            // indexing throw.
            GetRDLReportsResponse m_reportsResponse = m_ReportingService.GetRDLReports(m_reportsRequest);
            
            //Save data
            m_rdlFile = m_reportsResponse.Reports.tblRDL_Reports.Rows[0]["RDLContent"].ToString();
            // The cast unboxes, so the column must hold an Int32, whereas ReportStyle goes through
            // its text and accepts any value that prints as an integer.
            DeviceType = (int)m_reportsResponse.Reports.tblRDL_Reports.Rows[0]["FKDeviceType"];
            ReportTitle = m_reportsResponse.Reports.tblRDL_Reports.Rows[0]["ReportTitle"].ToString();
            ReportStyle = int.Parse(m_reportsResponse.Reports.tblRDL_Reports.Rows[0]["ReportStyle"].ToString());

        }

        /// <summary>
        /// Matches ReportParameter by local name at any depth, so the RDL namespace does not
        /// matter; names come back in document order with duplicates kept, and an element without a
        /// Name attribute throws.
        /// </summary>
        List<string> GetParameters(string filename)
        {
            //Save Data
            List<string> parameters = new List<string>();

            //Load XML
            XElement xdoc = XElement.Load(filename);

            //Query XML
            var paramElements = from e1 in xdoc.Descendants()
                                   where e1.Name.LocalName == "ReportParameter" // Get all nodes with the name
                                   select e1;

            //Filter Data
            foreach (var e in paramElements)
                parameters.Add(e.Attribute("Name").Value);

            return parameters;
        }
        #endregion
       
    }
}
