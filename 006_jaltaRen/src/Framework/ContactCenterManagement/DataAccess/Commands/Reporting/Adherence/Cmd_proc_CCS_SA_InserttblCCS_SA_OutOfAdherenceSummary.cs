/*
 * Runs the stored procedure [dbo].[proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary] through
 * ADO.NET with a bigint, a float and a GUID, and reads the GUID back from the procedure as an
 * output. Properties record both a value and a set flag; Execute uses the flag on ShiftEventID to
 * choose between an output-only and an input-output parameter and writes whatever comes back into
 * ShiftEventID. The connection is the caller's Connection when given, otherwise one built from
 * ConnectionString that Execute closes and disposes. The static Execute overload passes the GUID
 * by ref so the caller receives the value produced by the procedure. ToString renders the call as
 * exec text that Execute does not use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
    public class Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary
    {
        protected SqlConnection _connection;
        protected SqlTransaction _transaction;
        protected int _returnValue;
        protected string _connectionString = String.Empty;
        protected bool _ownsConnection = true;
        protected int _recordsAffected = -1;

        #region Parameters
        /// <summary>
        /// Sent as a bigint; SqlInt64 matches that type's range, so no value set here overflows it.
        /// </summary>
        protected SqlInt64 _totalTime = SqlInt64.Null;
        /// <summary>
        /// Sent as a SQL float; the parameter is given precision 53, the double-precision width
        /// that SqlDouble holds.
        /// </summary>
        protected SqlDouble _adherencePercentage = SqlDouble.Null;
        protected SqlGuid _shiftEventID = SqlGuid.Null;
        #endregion

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary()
        {
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary(String connectionString)
        {
            ConnectionString = connectionString;
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary(SqlConnection connection)
        {
            Connection = connection;
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary(SqlConnection connection, SqlTransaction transaction)
        {
            Connection = connection;
            Transaction = transaction;
        }

        public String ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public SqlConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        public SqlTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        public int ReturnValue
        {
            get { return _returnValue; }
        }

        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        protected bool _totalTimeSet = false;

        public SqlInt64 TotalTime
        {
            get { return _totalTime; }
            set
            {
                _totalTime = value;
                _totalTimeSet = true;
            }
        }

        protected bool _adherencePercentageSet = false;

        public SqlDouble AdherencePercentage
        {
            get { return _adherencePercentage; }
            set
            {
                _adherencePercentage = value;
                _adherencePercentageSet = true;
            }
        }

        protected bool _shiftEventIDSet = false;

        public SqlGuid ShiftEventID
        {
            get { return _shiftEventID; }
            set
            {
                _shiftEventID = value;
                _shiftEventIDSet = true;
            }
        }

        /// <summary>
        /// A non-null Connection is borrowed and not disposed; otherwise a new connection is made
        /// from ConnectionString and owned by this call.
        /// </summary>
        private SqlConnection GetConnection()
        {
            if (Connection != null)
            {
                _ownsConnection = false;
                return Connection;
            }

            _ownsConnection = true;
            return new SqlConnection(ConnectionString);
        }

        /// <summary>
        /// Builds the three parameters, opens the connection if it is closed, runs the procedure,
        /// then copies the return code, the row count and the returned ShiftEventID back into the
        /// instance.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = GetConnection();
            try
            {
                cmd.Connection = con;
                cmd.Transaction = Transaction;
                cmd.CommandText = "[dbo].[proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterTotalTime = cmd.Parameters.Add("@TotalTime", SqlDbType.BigInt);
                parameterTotalTime.Direction = ParameterDirection.Input;
                if (_totalTimeSet || !TotalTime.IsNull)
                {
                    parameterTotalTime.Value = TotalTime;
                }

                SqlParameter parameterAdherencePercentage = cmd.Parameters.Add("@AdherencePercentage", SqlDbType.Float);
                parameterAdherencePercentage.Direction = ParameterDirection.Input;
                // Precision and scale are set explicitly for the float; scale 0 has no effect on a
                // float value.
                parameterAdherencePercentage.Precision = 53;
                parameterAdherencePercentage.Scale = 0;
                if (_adherencePercentageSet || !AdherencePercentage.IsNull)
                {
                    parameterAdherencePercentage.Value = AdherencePercentage;
                }

                SqlParameter parameterShiftEventID = cmd.Parameters.Add("@ShiftEventID", SqlDbType.UniqueIdentifier);
                // When the caller supplied a GUID, it is sent in and may be replaced by the
                // procedure; when not, the parameter is output only and the procedure supplies the
                // value.
                if (_shiftEventIDSet)
                {
                    parameterShiftEventID.Direction = ParameterDirection.InputOutput;
                }
                else
                {
                    parameterShiftEventID.Direction = ParameterDirection.Output;
                }

                // The value is assigned only in the input-output case or when the field already
                // holds a GUID, so an output-only parameter carries no input value.
                if (_shiftEventIDSet || !ShiftEventID.IsNull)
                {
                    parameterShiftEventID.Value = ShiftEventID;
                }

                if (con.State != ConnectionState.Open)
                {
                    // A borrowed connection opened here is not owned, so it is left open after
                    // Execute.
                    con.Open();
                }

                _recordsAffected = cmd.ExecuteNonQuery();
                if ((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                    _returnValue = (int)parameterReturnValue.Value;
                // After the call the output value can arrive as a SqlGuid, a Guid or DBNull; each
                // case is mapped to a SqlGuid so ShiftEventID is never left holding a stale input
                // value.
                if ((parameterShiftEventID != null) && (parameterShiftEventID.Value != null))
                {
                    // Example: a returned Guid is wrapped with new SqlGuid, while DBNull becomes
                    // SqlGuid.Null, so the caller checks IsNull rather than catching a cast error.
                    if (parameterShiftEventID.Value is SqlGuid)
                        ShiftEventID = (SqlGuid)parameterShiftEventID.Value;
                    else if (parameterShiftEventID.Value != DBNull.Value)
                        ShiftEventID = new SqlGuid((Guid)parameterShiftEventID.Value);
                    else
                        ShiftEventID = SqlGuid.Null;
                }
                else
                    ShiftEventID = SqlGuid.Null;
            }
            finally
            {
                // The finally block releases only a connection this call created; the command is
                // disposed in every case, including when ExecuteNonQuery throws.
                if (_ownsConnection)
                {
                    if (con.State == ConnectionState.Open)
                    {
                        con.Close();
                    }
                    con.Dispose();
                }
                cmd.Dispose();
            }
        }

        public static void Execute(String connectionString, SqlInt64 totalTime, SqlDouble adherencePercentage, ref SqlGuid shiftEventID)
        {
            Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary obj = new Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary();
            obj.ConnectionString = connectionString;
            obj.TotalTime = totalTime;
            obj.AdherencePercentage = adherencePercentage;
            obj.ShiftEventID = shiftEventID;
            obj.Execute();
            // Runs only when Execute returns normally; if it throws, the caller's shiftEventID
            // keeps the value it passed in.
            shiftEventID = obj.ShiftEventID;
        }

        /// <summary>
        /// Produces the exec text with the three arguments in the order Execute adds them;
        /// ShiftEventID is written as a plain input value, so the text does not capture the output.
        /// </summary>
        public override String ToString()
        {
            StringBuilder strExec = new StringBuilder("set dateformat mdy;exec [dbo].[proc_CCS_SA_InserttblCCS_SA_OutOfAdherenceSummary]");

            // Unset and null properties both print as null here, since the set flags are not
            // checked.
            if (TotalTime.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                strExec.Append(String.Format(" {0},", TotalTime));
            }

            if (AdherencePercentage.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                // SqlDouble.ToString uses the current culture, so the value is written with the
                // invariant culture to keep a decimal point such as 0.5.
                strExec.Append(String.Format(CultureInfo.InvariantCulture, " {0},", AdherencePercentage.Value));
            }

            if (ShiftEventID.IsNull)
            {
                strExec.Append(" null ");
            }
            else
            {
                // The last argument is quoted like any GUID and has no trailing comma.
                strExec.Append(String.Format(" '{0}'", ShiftEventID));
            }

            return strExec.ToString();
        }
    }
}
