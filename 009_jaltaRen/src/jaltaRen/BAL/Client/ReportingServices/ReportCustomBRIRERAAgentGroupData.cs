/*
 * Queues requests for the custom agent group data report and sends them in batches to the
 * enterprise reporting service. Add stamps each report, validates it and appends it to a static
 * queue shared by every instance. Update swaps that queue for an empty one under the same lock,
 * turns each queued report into a base row plus an agent group row of a reporting DataSet, and
 * sends the whole DataSet in one AddReports request. Reports added while Update is running land in
 * the new queue and wait for the next Update.
 */
using System;
using System.Data;
using System.Resources;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Lookup;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Report object for agent group data
	/// </summary>
	public class ReportCustomBRIRERAAgentGroupData : ReportBase, jaltaRen.Interfaces.IValidate
	{
		// Member variables
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// Starts as Guid.Empty, so a report whose AgentGroup was never set fails validation when
        /// it is queued.
        /// </summary>
        private Guid m_AgentGroup = Guid.Empty;

        public ReportCustomBRIRERAAgentGroupData()
		{}

        /// <summary>
        /// Add a report to the queue.
        /// </summary>
        /// <param name="report">Report to add</param>
        public static void Add(ReportCustomBRIRERAAgentGroupData report)
		{
			// RequestDate is local time, and FlatRequestDate keeps only its day: a request at
			// 14:35 gets a flat date of midnight that same day.
			report.RequestDate = DateTime.Now;
            report.FlatRequestDate = report.RequestDate.Date;
            report.ReportIdentifier = ReportIndentifiers.Custom_BRIRERA_Agent_Group_Data;
            // Validation runs before the lock, so a report that fails it throws out of Add and is
            // never queued.
            report.Validate();
            lock (m_SyncRoot)
            {
                m_Reports.Add(report);
            }
		}

		public static void Update()
        {
            // Create and populate DataSet
            jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting objTblRpts =
               new jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting();
            // Turned off so rows can be added without the DataSet checking its constraints as each
            // row goes in.
            objTblRpts.EnforceConstraints = false;

            ReportCustomBRIRERAAgentGroupDataCollection reports;
            // Swapping the queue under the lock lets Update work on its own batch while other
            // threads keep calling Add.
            lock (m_SyncRoot)
            {
                reports = m_Reports;
                m_Reports = new ReportCustomBRIRERAAgentGroupDataCollection();
            }

            foreach (ReportCustomBRIRERAAgentGroupData report in reports)
            {
                // The base row goes in first, and the agent group row links to it through
                // FKBaseReport.
                objTblRpts.tblReport_Base.Rows.Add
                    (report.CreateBaseTableRow(objTblRpts));

                jaltaRen.Configuration.EnterpriseServices.Reporting.Types.
                     DSReporting.tblReport_Custom_BRIRERAAgentGroupDataReportRow
                    objReportRow = objTblRpts.tblReport_Custom_BRIRERAAgentGroupDataReport.
                    NewtblReport_Custom_BRIRERAAgentGroupDataReportRow();

                // For a scheduled report, the StartDate and EndDate columns stay at their defaults
                // in the new row.
                if (report.ScheduleUniqueID == Guid.Empty)
                {
                    // Since this report is not schedule based we need to supply this report's
                    // startdate and enddate
                    objReportRow.EndDate = report.EndDate;
                    objReportRow.StartDate = report.StartDate;
                }

                // Set object parameters...
                objReportRow.FKBaseReport = report.ReportUniqueID;
                objReportRow.FKAgentGroup = report.AgentGroup;

                objTblRpts.tblReport_Custom_BRIRERAAgentGroupDataReport.Rows.Add(objReportRow);
            }

            EnterpriseReportingService esReetingService = ServiceFactory.Reporting.CreateEnterpriseReportingService();
            AddReportsRequest request = new AddReportsRequest();
            AddReportsResponse response = new AddReportsResponse();

            objTblRpts.Namespace = "http://schemas.jaltaren.com/reporting/07/05/DSIGORAgentGroupDataReport.xsd";
            request.ReportingDataSet = objTblRpts;

            try
            {
                response = esReetingService.AddReports(request);
                if (response.HasErrors)
                {
                    // An error reported in the response, rather than thrown by the call, is raised
                    // here so callers see both cases as exceptions.
                    throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The drained batch is cleared whether AddReports succeeded or threw, and it is
                // not put back into the queue.
                reports.Clear();
            }
        }

        #region Validation Methods

		/// <summary>
		/// Validate all object properties.  
		/// </summary>
		/// <returns></returns>
		public void Validate()
		{
			ValidateDateRange();
			ValidateDeviceID();
			ValidateUserID();
		}
		
		/// <summary>
		/// Validate the date range properties.
		/// </summary>
        /// <returns></returns>
		private void ValidateDateRange()
		{
            // Equal dates pass, and only a start later than the end throws; two unset dates are
            // both DateTime.MinValue and pass too.
            if (DateTime.Compare(m_StartDate, m_EndDate) > 0)
			{		
				throw (new InvalidDateRangeException(rm.GetString(16)));
			}
        }

        /// <summary>
        /// Validate the agent group properties.  
        /// </summary>
        /// <returns></returns>
        private void ValidateDeviceID()
        {
            // Checks the agent group id; an empty Guid throws the device id exception.
            if (Guid.Equals(m_AgentGroup, Guid.Empty))
            {
                throw (new InvalidDeviceIDException(rm.GetString(15)));
            }
        }		

		#endregion Validation Methods
 
        /// <summary>
        /// Start date of this report
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                m_StartDate = value;
            }
        }

        /// <summary>
        /// End date of this report
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                m_EndDate = value;
            }
        }

        /// <summary>
        /// Fk of agent group
        /// </summary>
        public Guid AgentGroup
        {
            get { return m_AgentGroup;}
            set { m_AgentGroup = value; }
        }

        /// <summary>
        /// Static, so one pending queue is shared by all instances; each Update replaces it rather
        /// than emptying it.
        /// </summary>
        private static ReportCustomBRIRERAAgentGroupDataCollection m_Reports = new ReportCustomBRIRERAAgentGroupDataCollection();      
        private static readonly object m_SyncRoot = new object();
	}
}
