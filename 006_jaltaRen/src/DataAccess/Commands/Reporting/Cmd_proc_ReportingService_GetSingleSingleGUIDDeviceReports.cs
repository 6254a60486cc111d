using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Reads one submitted report of a GUID-keyed device by its base report key, through the
	/// procedure the derived command names, into a table of the caller's DataSet; as the other
	/// proc_ReportingService_GetSingle... commands do, an unset key is left to the procedure's default.
	/// </summary>
	public abstract class Cmd_proc_ReportingService_GetSingleReportByBaseReport
	{
		private readonly string _procedureName;
		protected bool _fKBaseReportSet;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;

		protected Cmd_proc_ReportingService_GetSingleReportByBaseReport(string procedureName)
		{
			_procedureName = procedureName;
			ConnectionString = ConnectionUtilty.GetConnectionString();
		}

		public string ConnectionString { get; set; }

		public int ReturnValue { get; protected set; }

		public int RecordsAffected { get; protected set; } = -1;

		public SqlGuid PIn_FKBaseReport
		{
			get { return _fKBaseReport; }
			set { _fKBaseReport = value; _fKBaseReportSet = true; }
		}

		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if(ds == null) throw new ArgumentNullException("ds is null");
			if(tableName == null || tableName.Length == 0) throw new ArgumentNullException("tableName is null or not specified");

			using (SqlConnection conn = new SqlConnection(ConnectionString))
			using (SqlCommand cmd = new SqlCommand("[dbo].[" + _procedureName + "]", conn) { CommandType = CommandType.StoredProcedure })
			{
				SqlParameter prmRetVal = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmRetVal.Direction = ParameterDirection.ReturnValue;
				SqlParameter prmFKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) { prmFKBaseReport.Value = PIn_FKBaseReport; }
				conn.Open();
				new SqlDataAdapter(cmd).Fill(ds, tableName);
				RecordsAffected = ds.Tables[tableName].Rows.Count;
				if (prmRetVal.Value != null && prmRetVal.Value != DBNull.Value)
					ReturnValue = (int)prmRetVal.Value;
			}
		}
	}

	public class Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceReport : Cmd_proc_ReportingService_GetSingleReportByBaseReport
	{
		public Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceReport() : base("proc_ReportingService_GetSingleSingleGUIDDeviceReport") { }
	}

	public class Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport : Cmd_proc_ReportingService_GetSingleReportByBaseReport
	{
		public Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport() : base("proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport") { }
	}

	public class Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport : Cmd_proc_ReportingService_GetSingleReportByBaseReport
	{
		public Cmd_proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport() : base("proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport") { }
	}
}
