/*
 * Runs the device and date-range query and returns its first two tables as tblShifts and
 * tblBreaks, linked on RecID.
 */
using System.Data;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ScheduleOverviewDataForDateRangeWithBreaks : ReportSingleGUIDDeviceStartEndDate
	{

		public ScheduleOverviewDataForDateRangeWithBreaks(Languages languageCode) : base(languageCode)
		{
		}

        public ScheduleOverviewDataForDateRangeWithBreaks() { }

		public override DataSet Generate()
		{
			DataSet ds;

			ds = ReportingDAL.ExecuteSingleGUIDDeviceStartEndDateReport( m_DeviceKey,m_StartDate,m_EndDate,m_ReportIdentifier );
			ds.Tables[0].TableName = "tblShifts";
			ds.Tables[1].TableName = "tblBreaks";
			// By default this also adds constraints: shift RecIDs must be unique and each break
			// RecID must match a shift, or the call throws.
			ds.Relations.Add("ShiftsToBreaks",ds.Tables["tblShifts"].Columns["RecID"],ds.Tables["tblBreaks"].Columns["RecID"]);
			return ds;
			
		}
	}
}
