/*
 * Reads one user's generated reports for a date range from the database into a typed reporting
 * data set. The three query methods each run a different stored-procedure command: one for all
 * reports, one for reports tied to a schedule only, and one for reports without a schedule only.
 * Each passes the same user key and start and end dates and returns the filled ClientReportList
 * table. The user key and language are fixed when the object is constructed.
 */
using System;
using System.Data.SqlTypes;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;

using Languages = jaltaRen.Lookup.Languages;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses
{
	public class ReportInbox
	{
		public ReportInbox (Guid userKey, string cultureString)
		{
			m_UserKey = userKey;
			m_LanguageString = cultureString;
			m_Language = jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(m_LanguageString);
		}

		/// <summary>
		/// Each call builds a fresh DSReporting, so tables returned by separate calls are
		/// independent; the returned table stays attached to that new data set.
		/// </summary>
		public DSReporting.ClientReportListDataTable GetReportsForDateRange_All(DateTime startDate, DateTime endDate)
		{

			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange();
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKUser = m_UserKey;
			cmd.PIn_StartDate = startDate;

			DSReporting dsReporting = new DSReporting();
			// Turned off so that stored-procedure rows load even if they break the typed data
			// set's keys or relations.
			dsReporting.EnforceConstraints = false;

			cmd.FillDataSet(dsReporting,dsReporting.ClientReportList.TableName);
			
			return dsReporting.ClientReportList;
		}

		public DSReporting.ClientReportListDataTable GetReportsForDateRange_Scheduled(DateTime startDate, DateTime endDate)
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly();
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKUser = m_UserKey;
			cmd.PIn_StartDate = startDate;

			DSReporting dsReporting = new DSReporting();
			dsReporting.EnforceConstraints = false;

			cmd.FillDataSet(dsReporting,dsReporting.ClientReportList.TableName);
			
			return dsReporting.ClientReportList;
		}
		public DSReporting.ClientReportListDataTable GetReportsForDateRange_NotScheduled(DateTime startDate, DateTime endDate)
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly();
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKUser = m_UserKey;
			cmd.PIn_StartDate = startDate;

			DSReporting dsReporting = new DSReporting();
			dsReporting.EnforceConstraints = false;

			cmd.FillDataSet(dsReporting,dsReporting.ClientReportList.TableName);
			
			return dsReporting.ClientReportList;
		}
		public Guid UserKey
		{
			get {return m_UserKey;}
		}
		// members
		private Guid m_UserKey;
		private String m_LanguageString;
		private Languages m_Language;

	}
}
