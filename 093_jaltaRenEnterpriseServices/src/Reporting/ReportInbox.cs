/*
 * Lists the generated reports of one user within a date range, in three variants that differ only
 * in the command class used. Each method puts the user key from construction and the start and end
 * dates on its own command, fills the ClientReportList table of a fresh DSReporting and returns
 * that table. The constructor also maps the culture string to a language value once and keeps it
 * in a field for the instance.
 */
using System;
using jaltaRen.EnterpriseServices.Reporting.Types;

namespace jaltaRen.EnterpriseServices.Reporting
{
    public class ReportInbox
    {
        #region Fields
        private Guid m_UserKey;
        private string m_LanguageString;
        private Lookup.Languages m_Language;
        #endregion

        #region Constructors

        /// <summary>
        /// The user key and culture are fixed for the life of the instance; the culture string is
        /// mapped to a language value once here, so no later call repeats that lookup.
        /// </summary>
        public ReportInbox(Guid userKey, string cultureString)
        {
            this.m_UserKey = userKey;
            m_LanguageString = cultureString;
            m_Language = jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(m_LanguageString);
        }

        #endregion

        #region Class Methods
        /// <summary>
        /// Dates are passed as given, with no swapping or validation, so a start after the end is
        /// sent to the procedure unchanged.
        /// </summary>
        public DSReporting.ClientReportListDataTable GetReportsForDateRange_All(DateTime startDate, DateTime endDate)
        {
            jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange cmd = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange();

            cmd.PIn_EndDate = endDate;
            cmd.PIn_FKUser = m_UserKey;
            cmd.PIn_StartDate = startDate;

            jaltaRen.EnterpriseServices.Reporting.Types.DSReporting ds = new jaltaRen.EnterpriseServices.Reporting.Types.DSReporting();
            // Constraint checking is turned off before the fill, so rows that break the typed
            // table's keys or required columns do not make the fill throw.
            ds.EnforceConstraints = false;
            cmd.FillDataSet(ds, ds.ClientReportList.TableName);
            return ds.ClientReportList;
        }

        /// <summary>
        /// Same steps as GetReportsForDateRange_All with a different command class; only the
        /// procedure chosen differs.
        /// </summary>
        public DSReporting.ClientReportListDataTable GetReportsForDateRange_Scheduled(DateTime startDate, DateTime endDate)
        {
            jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly cmd = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithSceduleOnly();

            cmd.PIn_EndDate = endDate;
            cmd.PIn_FKUser = m_UserKey;
            cmd.PIn_StartDate = startDate;

            jaltaRen.EnterpriseServices.Reporting.Types.DSReporting ds = new jaltaRen.EnterpriseServices.Reporting.Types.DSReporting();
            ds.EnforceConstraints = false;

            cmd.FillDataSet(ds, ds.ClientReportList.TableName);

            return ds.ClientReportList;
        }
        /// <summary>
        /// Same steps as GetReportsForDateRange_All with a different command class; only the
        /// procedure chosen differs.
        /// </summary>
        public DSReporting.ClientReportListDataTable GetReportsForDateRange_NotScheduled(DateTime startDate, DateTime endDate)
        {
            jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly cmd = new jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly();
            cmd.PIn_EndDate = endDate;
            cmd.PIn_FKUser = m_UserKey;
            cmd.PIn_StartDate = startDate;

            jaltaRen.EnterpriseServices.Reporting.Types.DSReporting ds = new jaltaRen.EnterpriseServices.Reporting.Types.DSReporting();
            ds.EnforceConstraints = false;
            cmd.FillDataSet(ds, ds.ClientReportList.TableName);
            return ds.ClientReportList;
        }
        #endregion

        #region Properties
        public Guid UserKey
        {
            get { return m_UserKey; }
        }
        #endregion
    }
}
