using System;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using ClientServiceFactory = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory;


namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// Provide serverside reporting engine server core functionality for the Non-Parameter based Report types.
    /// </summary>
    public class ReportNoParams : ReportBase
    {
        #region Variables
        private static ReportNoParamsCollection m_Reports = new ReportNoParamsCollection();
        private static readonly object m_ReportsLock = new object();
        #endregion

        #region Constructor
        public ReportNoParams()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a new instance of a given report in queue for creation the next time the update method is called.Up to 1000 reports can be added at a time.
        /// </summary>
        /// <param name="report">An instance of the report you wish to add.</param>
        public static void Add(ReportNoParams report)
        {
            report.RequestDate = System.DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
            lock (m_ReportsLock)
            {
                m_Reports.Add(report);
            }
        }

        /// <summary>
        /// Updates the report server with all the pending report request added to it.
        /// </summary>
        public static void Update()
        {
            lock (m_ReportsLock)
            {
                DSReporting ds = new DSReporting();
                ds.EnforceConstraints = false;

                //add base table rows
                foreach (ReportNoParams report in m_Reports)
                {
                    //add base table rows
                    ds.tblReport_Base.Rows.Add(report.CreateBaseTableRow(ds));
                }

                EnterpriseReportingService proxy = ClientServiceFactory.Reporting.CreateEnterpriseReportingService();
                AddReportsRequest request = new AddReportsRequest();
                AddReportsResponse response = new AddReportsResponse();

                ds.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSNoParamReport.xsd";
                request.ReportingDataSet = ds;

                try
                {
                    response = proxy.AddReports(request);
                    if (response.HasErrors)
                    {
                        throw ESException.FromESException(response.Error);
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    m_Reports.Clear();
                }
            }
        }
        #endregion
    }
}
