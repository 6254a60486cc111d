/*
 * Converts stored base reports of a fixed set of standard report types into RDL report records.
 * Repair walks every row of a DSReporting base-report table and keeps only rows whose report type
 * is in the converted list and that have no RDL row yet. Each kept row goes to SubmitRDLReport,
 * which reads the standard report's settings through a stored procedure, turns the first settings
 * row into a report parameter collection, and writes the converted record through a second stored
 * procedure. Every database step opens its own connection from ConnectionUtilty, so one converted
 * base row costs three round trips.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

using jaltaRen.DataAccess;
using jaltaRen.Lookup;


namespace jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses
{
    public class RepairSchedule
    {
        #region repair reports
       
        #region Variables
        /// <summary>
        /// Report data set held for callers through the Reports property; the conversion methods
        /// below take their data set as an argument instead of reading this field.
        /// </summary>
        jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting m_reports;
        #endregion
        #region Properties

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting Reports
        {
            get { return m_reports; }
            set { m_reports = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns true only for the six report type codes listed; every other code, including zero
        /// or negative values, falls through the switch and yields false.
        /// </summary>
        private bool IsConvertedStandardReport(int reportType)
        {
            bool bIsStandardReport = false;

            switch (reportType)
            {
                case 103:
                case 105:
                case 118:
                case 119:
                case 327:
                case 330:
                    bIsStandardReport = true;
                    break;
            }
            return bIsStandardReport;
        }
        private void Repair(DSReporting baseReports)
        {
            // Rows are checked one at a time; because && short-circuits, the RDL lookup query runs
            // only for rows whose type is in the converted list, and a base row that already has
            // an RDL row is skipped on any later pass.
            foreach (DSReporting.tblReport_BaseRow baseRow in baseReports.tblReport_Base.Rows)
            {
                // if this is a standard report , then we need to submit an rdl for this report
                if (IsConvertedStandardReport(baseRow.FKReport) && !HasRDLBeenSubmitted(baseRow.Pkey))
                {
                    SubmitRDLReport(baseRow);
                }

            }
        }
        /// <summary>
        /// Runs the standard-report lookup procedure for one base report key and returns every row
        /// it yields in a new table; an empty table, not null, means no settings were found. The
        /// using block closes the connection before the command is disposed.
        /// </summary>
        private System.Data.DataTable GetStandardReportRow(DSReporting.tblReport_BaseRow baseRow)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            System.Data.SqlClient.SqlCommand cmd = null;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()))
            {
                cmd = new System.Data.SqlClient.SqlCommand();


                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = "proc_ReportingService_GetStandardReport";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Parameters 
                cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier, 16, "@FKBaseReport").Value = baseRow.Pkey;

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(dt);
            }

            if (cmd != null)
                cmd.Dispose();

            return dt;
        }
        /// <summary>
        /// Builds the parameter collection from the base row and one settings row; a null in either
        /// argument returns null rather than an empty collection. Each parameter gets a fresh
        /// ReportParameter object before it is filled, so later assignments never change one
        /// already added.
        /// </summary>
        private jaltaRen.ContactCenterManagement.Parameters GetReportParameters(DSReporting.tblReport_BaseRow baseRow, System.Data.DataRow stdReport)
        {
            if (baseRow == null)
                return null;

            if (stdReport == null)
                return null;

            jaltaRen.ContactCenterManagement.Parameters parameters = new jaltaRen.ContactCenterManagement.Parameters();
            jaltaRen.ContactCenterManagement.ReportParameter rp = new jaltaRen.ContactCenterManagement.ReportParameter();

            // Sort
            rp = new jaltaRen.ContactCenterManagement.ReportParameter();
            rp.Name = jaltaRen.ContactCenterManagement.Parameters.ParameterType.Sort.ToString();
            rp.IsFilter = false;
            //if this is a down time report use CallStartTime because in 6.1 interval columns do not exist
            // and reporting should sort on CallStartTime anyway
            if (baseRow.FKReport == (int)ReportType.DownTime)
            {
                rp.Value = "CallStartTime";
            }
            else
            {
                rp.Value = "Reporting";
            }
            rp.Value2 = "Ascending";

            // Presence Status Filter - Only Available and Away for Automatic reports
            rp = new jaltaRen.ContactCenterManagement.ReportParameter();
            rp.Name = jaltaRen.ContactCenterManagement.Parameters.ParameterType.Filter_PresenceState.ToString();
            rp.Operator = RDL.Operator.InList.ToString();
            rp.IsFilter = true;
            rp.Value = "1,2";
            parameters.Add(rp);

            // Device 
            rp = new jaltaRen.ContactCenterManagement.ReportParameter();
            rp.Name = jaltaRen.ContactCenterManagement.Parameters.ParameterType.Device.ToString();
            rp.IsFilter = false;
            // ToString turns a DBNull column into an empty string rather than throwing, so a
            // missing device key reaches the collection as an empty value.
            rp.Value = stdReport["FKDevice"].ToString();
            parameters.Add(rp);

            // DeviceType
            rp = new jaltaRen.ContactCenterManagement.ReportParameter();
            rp.Name = jaltaRen.ContactCenterManagement.Parameters.ParameterType.DeviceType.ToString();
            rp.IsFilter = false;
            rp.Value = stdReport["FKDeviceType"].ToString();
            parameters.Add(rp);

            if (baseRow.FKReport != (int)ReportType.DownTime)  // this report does not have filter hours
            {
                // Filter Hours List
                string filterHours = string.Format("{0},{1},{2},{3},{4},{5},{6}"
                   , Convert.ToInt16(stdReport["IncludeDataForMon"])
                   , Convert.ToInt16(stdReport["IncludeDataForTue"])
                   , Convert.ToInt16(stdReport["IncludeDataForWed"])
                   , Convert.ToInt16(stdReport["IncludeDataForThu"])
                   , Convert.ToInt16(stdReport["IncludeDataForFri"])
                   , Convert.ToInt16(stdReport["IncludeDataForSat"])
                   , Convert.ToInt16(stdReport["IncludeDataForSun"]));

                // The seven day flags are joined in Monday-to-Sunday order as 0 or 1; for example
                // a report kept for weekdays only gives "1,1,1,1,1,0,0". Convert.ToInt16 maps a
                // true bit column to 1 and false to 0.
                rp = new jaltaRen.ContactCenterManagement.ReportParameter();
                rp.Name = jaltaRen.ContactCenterManagement.Parameters.ParameterType.FilterHours.ToString();
                rp.IsFilter = false;
                rp.Value = filterHours;
                parameters.Add(rp);

                // The time interval range is carried as one parameter: the low interval key in
                // Value, the high one in Value2, joined by the between operator.
                rp = new jaltaRen.ContactCenterManagement.ReportParameter();
                rp.Name = jaltaRen.ContactCenterManagement.Parameters.ParameterType.Filter_TimeInterval.ToString();
                rp.IsFilter = false; // these are passed as parameters not as filters
                rp.Value = stdReport["FKLowTimeInterval"].ToString();
                rp.Operator = "between";
                rp.Value2 = stdReport["FKHighTimeInterval"].ToString();

                parameters.Add(rp);
            }
            return parameters;
        }
        /// <summary>
        /// Converts one base report: if the settings lookup returns no rows nothing is written;
        /// otherwise only the first row is used, both for the parameters and for the device key.
        /// The parameter collection is stored in its string form.
        /// </summary>
        private void SubmitRDLReport(DSReporting.tblReport_BaseRow baseRow)
        {
            System.Data.DataTable dt = GetStandardReportRow(baseRow);

            if (dt.Rows.Count > 0)
            {
                jaltaRen.ContactCenterManagement.Parameters reportParams = new jaltaRen.ContactCenterManagement.Parameters();
                reportParams = GetReportParameters(baseRow, dt.Rows[0]);
                InsertRDLRow(baseRow, dt.Rows[0]["FKDevice"].ToString(), reportParams.ToString());
            }
        }
        /// <summary>
        /// Writes the converted record through the conversion procedure, linking the base report
        /// key, the base row's RDL report key and the device. The device key arrives as text and is
        /// parsed with new Guid, so an empty or non-GUID value throws FormatException before the
        /// command runs.
        /// </summary>
        private void InsertRDLRow(DSReporting.tblReport_BaseRow baseRow, string FKDevice, string reportParams)
        {
            System.Data.SqlClient.SqlCommand cmd = null;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()))
            {
                cmd = new System.Data.SqlClient.SqlCommand();


                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = "proc_ReportingService_ConvertStandardToRDL";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Parameters 
                cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier, 16, "@FKBaseReport").Value = baseRow.Pkey;
                cmd.Parameters.Add("@FKRDLReport", System.Data.SqlDbType.UniqueIdentifier, 16, "@FKRDLReport").Value = baseRow.FKRDLReport;
                cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier, 16, "@FKDevice").Value = new Guid(FKDevice);
                // The NText parameter size is set to the serialized text's length, so the whole
                // parameter string is sent.
                cmd.Parameters.Add("@ReportParameters", System.Data.SqlDbType.NText, reportParams.Length, "@ReportParameters").Value = reportParams;

                cmd.ExecuteNonQuery();
            }

            if (cmd != null)
                cmd.Dispose();

        }
        /// <summary>
        /// Reports whether the RDL lookup procedure returns at least one row for the base report
        /// key; the row contents are not inspected, so any match, even several rows, counts as
        /// already submitted.
        /// </summary>
        private bool HasRDLBeenSubmitted(Guid reportBasePkey)
        {
            bool bHasBeenSubmitted = false;
            System.Data.DataTable dt = new System.Data.DataTable();

            System.Data.SqlClient.SqlCommand cmd = null;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()))
            {
                cmd = new System.Data.SqlClient.SqlCommand();


                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = "proc_ReportingService_GetRDLRowForBaseReport";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Parameters 
                cmd.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier, 16, "@FKBaseReport").Value = reportBasePkey;

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(dt);

            }
            if (dt.Rows.Count > 0)
                bHasBeenSubmitted = true;

            if (cmd != null)
                cmd.Dispose();

            return bHasBeenSubmitted;


        }
        #endregion

        #endregion
    }
}
