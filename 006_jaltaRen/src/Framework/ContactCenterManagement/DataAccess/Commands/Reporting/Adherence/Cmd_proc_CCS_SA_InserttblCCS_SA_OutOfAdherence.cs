/*
 * Runs the stored procedure [dbo].[proc_CCS_SA_InserttblCCS_SA_OutOfAdherence] once through
 * ADO.NET with eight input values: three GUIDs, two tinyints, two datetimes and a bigint. An
 * instance collects the values through properties whose setters also raise a per-parameter flag;
 * Execute then turns each property into a typed SqlParameter, using the flag to tell an explicit
 * SQL NULL from a value that was never given. The connection comes from the Connection property
 * when it is non-null, otherwise one is created from ConnectionString and closed and disposed at
 * the end of Execute. The static Execute overload fills every property and runs the instance in
 * one step, and ToString renders the same call as exec text that Execute does not use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Globalization;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
    public class Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherence
    {
        protected SqlConnection _connection;
        protected SqlTransaction _transaction;
        protected int _returnValue;
        protected string _connectionString = String.Empty;
        /// <summary>
        /// Rewritten by GetConnection on every Execute, so it only describes the connection of the
        /// most recent call; the finally block reads it to decide whether to close the connection.
        /// </summary>
        protected bool _ownsConnection = true;
        /// <summary>
        /// Stays -1 until Execute runs, then holds the value returned by ExecuteNonQuery.
        /// </summary>
        protected int _recordsAffected = -1;

        #region Parameters
        protected SqlGuid _eventID = SqlGuid.Null;
        protected SqlByte _eventType = SqlByte.Null;
        protected SqlDateTime _startTime = SqlDateTime.Null;
        protected SqlDateTime _endTime = SqlDateTime.Null;
        /// <summary>
        /// Sent as a bigint; SqlInt64 covers the full range of that type, so any value set here can
        /// be passed without overflow.
        /// </summary>
        protected SqlInt64 _outOfAdherence = SqlInt64.Null;
        protected SqlByte _actualState = SqlByte.Null;
        protected SqlGuid _reasonCode = SqlGuid.Null;
        protected SqlGuid _employeeID = SqlGuid.Null;
        #endregion

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherence()
        {
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherence(String connectionString)
        {
            ConnectionString = connectionString;
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherence(SqlConnection connection)
        {
            Connection = connection;
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherence(SqlConnection connection, SqlTransaction transaction)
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

        /// <summary>
        /// True once EventID has been assigned through the property, whatever the value; it is
        /// never reset, so a later Execute on the same instance still sends the last value.
        /// </summary>
        protected bool _eventIDSet = false;

        public SqlGuid EventID
        {
            get { return _eventID; }
            set
            {
                _eventID = value;
                _eventIDSet = true;
            }
        }

        protected bool _eventTypeSet = false;

        public SqlByte EventType
        {
            get { return _eventType; }
            set
            {
                _eventType = value;
                _eventTypeSet = true;
            }
        }

        protected bool _startTimeSet = false;

        public SqlDateTime StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                _startTimeSet = true;
            }
        }

        protected bool _endTimeSet = false;

        public SqlDateTime EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                _endTimeSet = true;
            }
        }

        protected bool _outOfAdherenceSet = false;

        public SqlInt64 OutOfAdherence
        {
            get { return _outOfAdherence; }
            set
            {
                _outOfAdherence = value;
                _outOfAdherenceSet = true;
            }
        }

        protected bool _actualStateSet = false;

        public SqlByte ActualState
        {
            get { return _actualState; }
            set
            {
                _actualState = value;
                _actualStateSet = true;
            }
        }

        protected bool _reasonCodeSet = false;

        public SqlGuid ReasonCode
        {
            get { return _reasonCode; }
            set
            {
                _reasonCode = value;
                _reasonCodeSet = true;
            }
        }

        protected bool _employeeIDSet = false;

        public SqlGuid EmployeeID
        {
            get { return _employeeID; }
            set
            {
                _employeeID = value;
                _employeeIDSet = true;
            }
        }

        /// <summary>
        /// Prefers the externally supplied Connection and marks it as not owned; otherwise creates
        /// a new connection that Execute will dispose.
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
        /// Each call creates a fresh SqlCommand with all parameters, so the instance can be
        /// executed again after changing properties; results from the previous call are
        /// overwritten.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = GetConnection();
            try
            {
                cmd.Connection = con;
                // A null Transaction runs the procedure outside any transaction; a non-null one
                // has to come from the same connection as con.
                cmd.Transaction = Transaction;
                cmd.CommandText = "[dbo].[proc_CCS_SA_InserttblCCS_SA_OutOfAdherence]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterEventID = cmd.Parameters.Add("@EventID", SqlDbType.UniqueIdentifier);
                parameterEventID.Direction = ParameterDirection.Input;
                // A value goes into the parameter when the property was set, even to Null, or when
                // the field holds a non-null value; otherwise Value stays unassigned and SqlClient
                // supplies no value for @EventID.
                if (_eventIDSet || !EventID.IsNull)
                {
                    parameterEventID.Value = EventID;
                }

                SqlParameter parameterEventType = cmd.Parameters.Add("@EventType", SqlDbType.TinyInt);
                parameterEventType.Direction = ParameterDirection.Input;
                if (_eventTypeSet || !EventType.IsNull)
                {
                    parameterEventType.Value = EventType;
                }

                SqlParameter parameterStartTime = cmd.Parameters.Add("@StartTime", SqlDbType.DateTime);
                parameterStartTime.Direction = ParameterDirection.Input;
                if (_startTimeSet || !StartTime.IsNull)
                {
                    parameterStartTime.Value = StartTime;
                }

                SqlParameter parameterEndTime = cmd.Parameters.Add("@EndTime", SqlDbType.DateTime);
                parameterEndTime.Direction = ParameterDirection.Input;
                if (_endTimeSet || !EndTime.IsNull)
                {
                    parameterEndTime.Value = EndTime;
                }

                // The bigint type matches SqlInt64, so the value passes without conversion.
                SqlParameter parameterOutOfAdherence = cmd.Parameters.Add("@OutOfAdherence", SqlDbType.BigInt);
                parameterOutOfAdherence.Direction = ParameterDirection.Input;
                if (_outOfAdherenceSet || !OutOfAdherence.IsNull)
                {
                    parameterOutOfAdherence.Value = OutOfAdherence;
                }

                // Both tinyint parameters take SqlByte, limited to 0 through 255, which matches
                // the SQL tinyint range.
                SqlParameter parameterActualState = cmd.Parameters.Add("@ActualState", SqlDbType.TinyInt);
                parameterActualState.Direction = ParameterDirection.Input;
                if (_actualStateSet || !ActualState.IsNull)
                {
                    parameterActualState.Value = ActualState;
                }

                SqlParameter parameterReasonCode = cmd.Parameters.Add("@ReasonCode", SqlDbType.UniqueIdentifier);
                parameterReasonCode.Direction = ParameterDirection.Input;
                if (_reasonCodeSet || !ReasonCode.IsNull)
                {
                    parameterReasonCode.Value = ReasonCode;
                }

                SqlParameter parameterEmployeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                parameterEmployeeID.Direction = ParameterDirection.Input;
                if (_employeeIDSet || !EmployeeID.IsNull)
                {
                    parameterEmployeeID.Value = EmployeeID;
                }

                // A borrowed connection that is already open is used as is; a closed one is opened
                // here and, not being owned, stays open after Execute.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }

                // Only the return code is read back; all eight parameters are input only, so no
                // property changes during the call.
                _recordsAffected = cmd.ExecuteNonQuery();
                if ((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                    _returnValue = (int)parameterReturnValue.Value;
            }
            finally
            {
                // The command is always disposed, but the connection only when this call created
                // it, so a caller's connection and transaction survive an exception.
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

        /// <summary>
        /// Passes every argument through a property setter, so each one is sent explicitly even
        /// when it is SqlGuid.Null or another SQL NULL; ReturnValue and RecordsAffected are lost
        /// with the temporary instance.
        /// </summary>
        public static void Execute(String connectionString, SqlGuid eventID, SqlByte eventType, SqlDateTime startTime, SqlDateTime endTime, SqlInt64 outOfAdherence, SqlByte actualState, SqlGuid reasonCode, SqlGuid employeeID)
        {
            Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherence obj = new Cmd_proc_CCS_SA_InserttblCCS_SA_OutOfAdherence();
            obj.ConnectionString = connectionString;
            obj.EventID = eventID;
            obj.EventType = eventType;
            obj.StartTime = startTime;
            obj.EndTime = endTime;
            obj.OutOfAdherence = outOfAdherence;
            obj.ActualState = actualState;
            obj.ReasonCode = reasonCode;
            obj.EmployeeID = employeeID;
            obj.Execute();
        }

        /// <summary>
        /// Produces a single exec string with the eight arguments in the same order Execute adds
        /// its parameters; unset and null properties both appear as null.
        /// </summary>
        public override String ToString()
        {
            // The dateformat prefix pairs with the MM/dd/yyyy text used for StartTime and EndTime,
            // so the dates read month first when this text is run.
            StringBuilder strExec = new StringBuilder("set dateformat mdy;exec [dbo].[proc_CCS_SA_InserttblCCS_SA_OutOfAdherence]");

            if (EventID.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                // GUIDs are quoted so SQL parses them as strings that convert to uniqueidentifier;
                // the numeric values below are written bare.
                strExec.Append(String.Format(" '{0}',", EventID));
            }

            if (EventType.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                strExec.Append(String.Format(" {0},", EventType));
            }

            if (StartTime.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                // The invariant culture keeps the slash and colon separators and Western digits
                // whatever the current culture is.
                strExec.Append(String.Format(" '{0}',", StartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            }

            if (EndTime.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                strExec.Append(String.Format(" '{0}',", EndTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            }

            if (OutOfAdherence.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                // SqlInt64 prints as a plain integer, so this argument needs no quoting.
                strExec.Append(String.Format(" {0},", OutOfAdherence));
            }

            if (ActualState.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                strExec.Append(String.Format(" {0},", ActualState));
            }

            if (ReasonCode.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                strExec.Append(String.Format(" '{0}',", ReasonCode));
            }

            if (EmployeeID.IsNull)
            {
                // The final argument closes the list without a comma, unlike the seven before it.
                strExec.Append(" null ");
            }
            else
            {
                strExec.Append(String.Format(" '{0}'", EmployeeID));
            }

            return strExec.ToString();
        }
    }
}
