/*
 * Shapes the data like the shifts-with-breaks report, but the query also receives
 * m_SecondDeviceKey along with the device key, dates and report identifier.
 */
using System.Data;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ScheduleOverviewDataForSupervisorForDateRangeWithBreaks : ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice
	{

		public ScheduleOverviewDataForSupervisorForDateRangeWithBreaks(Languages languageCode) : base(languageCode)
		{
		}

        public ScheduleOverviewDataForSupervisorForDateRangeWithBreaks() { }

		public override DataSet Generate()
		{
			DataSet ds;

			ds = ReportingDAL.ExecuteSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport( m_DeviceKey,m_StartDate,m_EndDate,m_ReportIdentifier, m_SecondDeviceKey );
			ds.Tables[0].TableName = "tblShifts";
			ds.Tables[1].TableName = "tblBreaks";
			// The query must return at least two tables, and the relation's default constraints
			// need unique shift RecIDs and a matching shift for each break.
			ds.Relations.Add("ShiftsToBreaks",ds.Tables["tblShifts"].Columns["RecID"],ds.Tables["tblBreaks"].Columns["RecID"]);
			return ds;
		}
	}
}
