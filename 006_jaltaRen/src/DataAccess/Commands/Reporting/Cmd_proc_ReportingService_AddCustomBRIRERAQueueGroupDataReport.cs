/*
 * Runs the stored procedure [dbo].[proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport]
 * with a date range, a queue group GUID and a base report GUID. Values go in through the PIn_
 * properties, and each setter also raises a matching flag. Execute reads the values and flags to
 * decide which inputs get a value, opens its own connection, runs the procedure with
 * ExecuteNonQuery, and stores the affected-row count and the return code for the read-only
 * properties. The static overload creates an instance, fills it and runs it at once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    public class Cmd_proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport
    {
        /// <summary>
        /// Uses ConnectionUtilty.GetConnectionString as the starting connection string.
        /// ConnectionString can still be replaced before Execute.
        /// </summary>
        public Cmd_proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport() :
            this(ConnectionUtilty.GetConnectionString())
        {
        }
        protected String _connectionString = String.Empty;
        /// <summary>
        /// -1 means Execute has not yet finished a call on this instance.
        /// </summary>
        protected int _recordsAffected = -1;
        protected int _returnValue;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected bool _startDateSet;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected bool _endDateSet;
        protected SqlGuid _fKQueueGroup = SqlGuid.Null;
        /// <summary>
        /// False until PIn_FKQueueGroup is assigned, even when the value assigned is SqlGuid.Null.
        /// </summary>
        protected bool _fKQueueGroupSet;
        protected SqlGuid _fKBaseReport = SqlGuid.Null;
        protected bool _fKBaseReportSet;

        public Cmd_proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport(String connectionString)
        {
            ConnectionString = connectionString;
        }
        
        public String ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }

        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }
        

        public SqlDateTime PIn_StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
                _startDateSet = true;
            }
        }
        
        public SqlDateTime PIn_EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
                _endDateSet = true;
            }
        }
        
        public SqlGuid PIn_FKQueueGroup
        {
            get
            {
                return _fKQueueGroup;
            }
            set
            {
                _fKQueueGroup = value;
                _fKQueueGroupSet = true;
            }
        }
        
        public SqlGuid PIn_FKBaseReport
        {
            get
            {
                return _fKBaseReport;
            }
            set
            {
                _fKBaseReport = value;
                _fKBaseReportSet = true;
            }
        }


        /// <summary>
        /// Each call builds a new command and connection, so one instance can be run again with the
        /// same inputs. The flags stay raised between runs.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(ConnectionString);
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport]";
                cmd.CommandType = CommandType.StoredProcedure;

                // Param @RETURN_VALUE
                SqlParameter pReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                pReturnValue.Direction = ParameterDirection.ReturnValue;
                
                // Param @StartDate
                SqlParameter pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                pStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet || (!PIn_StartDate.IsNull))
                {
                    pStartDate.Value = PIn_StartDate;
                }
                
                // Param @EndDate
                SqlParameter pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                pEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet || (!PIn_EndDate.IsNull))
                {
                    pEndDate.Value = PIn_EndDate;
                }
                
                // Param @FKQueueGroup
                SqlParameter pFKQueueGroup = cmd.Parameters.Add("@FKQueueGroup", SqlDbType.UniqueIdentifier);
                pFKQueueGroup.Direction = ParameterDirection.Input;
                // With no assignment, the parameter is added without a Value and the procedure's
                // default is used. Assigning SqlGuid.Null raises the flag, so NULL is passed
                // instead.
                if (_fKQueueGroupSet || (!PIn_FKQueueGroup.IsNull))
                {
                    pFKQueueGroup.Value = PIn_FKQueueGroup;
                }
                
                // Param @FKBaseReport
                SqlParameter pFKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                pFKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || (!PIn_FKBaseReport.IsNull))
                {
                    pFKBaseReport.Value = PIn_FKBaseReport;
                }

                // The connection opens only after all five parameters exist.
                conn.Open();

                // The count comes from ExecuteNonQuery. If the procedure throws, neither stored
                // result is updated.
                _recordsAffected = cmd.ExecuteNonQuery();
                if (pReturnValue.Value != null && pReturnValue.Value != DBNull.Value)
                {
                    // Unboxes the return code as int. It is skipped when the value is null or
                    // DBNull, so the previous code stays in place.
                    _returnValue = (int) (pReturnValue.Value);
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                // Disposal happens here in every case, so the caller never holds the connection or
                // the command.
                conn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Setting every property raises all four flags, so a null argument goes to the procedure
        /// as an explicit NULL, not as an omitted parameter. The results stay on a local instance
        /// the caller cannot read.
        /// </summary>
        public static void Execute(String connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlGuid fKQueueGroup, SqlGuid fKBaseReport)
        {
            Cmd_proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport cmd = new Cmd_proc_ReportingService_AddCustomBRIRERAQueueGroupDataReport();
            // Replaces the connection string that the default constructor fetched.
            cmd.ConnectionString = connectionString;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_FKQueueGroup = fKQueueGroup;
            cmd.PIn_FKBaseReport = fKBaseReport;
            cmd.Execute();
        }
    }
}
