/*
 * Runs the stored procedure [dbo].[proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent] once through
 * ADO.NET, passing a GUID, a tinyint and two datetime values. A caller either fills the properties
 * on an instance and calls Execute, or uses the static Execute overload, which does both in one
 * step. Each property setter also raises a matching flag, and Execute uses those flags to decide
 * which parameters get a value. Execute borrows the caller's Connection and Transaction when a
 * Connection is given, otherwise it builds, opens and disposes its own connection from
 * ConnectionString. ToString builds an equivalent exec statement as text and is not used by
 * Execute.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Globalization;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
    public class Cmd_proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent
    {
        protected SqlConnection _connection;
        protected SqlTransaction _transaction;
        /// <summary>
        /// Holds the procedure's integer return code after Execute; it stays 0 before any call and
        /// keeps its previous value when the return parameter comes back as DBNull.
        /// </summary>
        protected int _returnValue;
        protected string _connectionString = String.Empty;
        /// <summary>
        /// Starts true and is set by GetConnection on each call: false when an external Connection
        /// is used, true when a connection is built from ConnectionString.
        /// </summary>
        protected bool _ownsConnection = true;
        /// <summary>
        /// Starts at -1 and is replaced on each Execute by the row count from ExecuteNonQuery,
        /// which can itself be -1 when the server reports no count.
        /// </summary>
        protected int _recordsAffected = -1;

        #region Parameters
        protected SqlGuid _eventID = SqlGuid.Null;
        protected SqlByte _eventType = SqlByte.Null;
        protected SqlDateTime _actualStart = SqlDateTime.Null;
        protected SqlDateTime _actualEnd = SqlDateTime.Null;
        #endregion

        public Cmd_proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent()
        {
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent(String connectionString)
        {
            ConnectionString = connectionString;
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent(SqlConnection connection)
        {
            Connection = connection;
        }

        public Cmd_proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent(SqlConnection connection, SqlTransaction transaction)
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
        /// Marks that EventID was assigned, even to SqlGuid.Null, so Execute sends an explicit SQL
        /// NULL instead of leaving the parameter without a value; the same pattern holds for the
        /// other three parameter flags.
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

        protected bool _actualStartSet = false;

        public SqlDateTime ActualStart
        {
            get { return _actualStart; }
            set
            {
                _actualStart = value;
                _actualStartSet = true;
            }
        }

        protected bool _actualEndSet = false;

        public SqlDateTime ActualEnd
        {
            get { return _actualEnd; }
            set
            {
                _actualEnd = value;
                _actualEndSet = true;
            }
        }

        /// <summary>
        /// Chooses the connection for one Execute call: a non-null Connection wins over
        /// ConnectionString, so setting both means ConnectionString is ignored.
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
        /// Builds the command, adds the return-value parameter and one input parameter per
        /// property, opens the connection if needed, runs it, and copies the results into
        /// _recordsAffected and _returnValue.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = GetConnection();
            try
            {
                cmd.Connection = con;
                // Transaction may be null; when it is not, it has to belong to the same connection
                // that GetConnection returned, or SqlClient rejects the command.
                cmd.Transaction = Transaction;
                cmd.CommandText = "[dbo].[proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter parameterEventID = cmd.Parameters.Add("@EventID", SqlDbType.UniqueIdentifier);
                parameterEventID.Direction = ParameterDirection.Input;
                // A parameter that was never set and is still null gets no Value, so SqlClient
                // does not supply it and the procedure's own default for it applies, if it has
                // one.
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

                SqlParameter parameterActualStart = cmd.Parameters.Add("@ActualStart", SqlDbType.DateTime);
                parameterActualStart.Direction = ParameterDirection.Input;
                if (_actualStartSet || !ActualStart.IsNull)
                {
                    parameterActualStart.Value = ActualStart;
                }

                SqlParameter parameterActualEnd = cmd.Parameters.Add("@ActualEnd", SqlDbType.DateTime);
                parameterActualEnd.Direction = ParameterDirection.Input;
                if (_actualEndSet || !ActualEnd.IsNull)
                {
                    parameterActualEnd.Value = ActualEnd;
                }

                // A borrowed connection may arrive closed; it is opened here, and since it is not
                // owned, the finally block leaves it open for the caller to close.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }

                _recordsAffected = cmd.ExecuteNonQuery();
                if ((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                    _returnValue = (int)parameterReturnValue.Value;
            }
            finally
            {
                // Only a connection created by GetConnection is closed and disposed; a borrowed
                // one, and any transaction on it, stays usable after Execute returns or throws.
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
        /// Assigns every property, so all four parameters are sent explicitly, including SQL NULLs,
        /// and then runs the instance; the return code and row count are not passed back.
        /// </summary>
        public static void Execute(String connectionString, SqlGuid eventID, SqlByte eventType, SqlDateTime actualStart, SqlDateTime actualEnd)
        {
            Cmd_proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent obj = new Cmd_proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent();
            obj.ConnectionString = connectionString;
            obj.EventID = eventID;
            obj.EventType = eventType;
            obj.ActualStart = actualStart;
            obj.ActualEnd = actualEnd;
            obj.Execute();
        }

        public override String ToString()
        {
            // The dateformat setting makes the month-first date text written below parse the same
            // way on any server language setting.
            StringBuilder strExec = new StringBuilder("set dateformat mdy;exec [dbo].[proc_CCS_SA_InserttblCCS_SA_ActualTimeEvent]");

            // Arguments are positional, in the same order Execute adds them; null values and
            // properties never set both print as null, because the set flags are not consulted
            // here.
            if (EventID.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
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

            if (ActualStart.IsNull)
            {
                strExec.Append(" null, ");
            }
            else
            {
                // Dates are written with the invariant culture so the separators and digits match
                // the mdy format regardless of the current culture.
                strExec.Append(String.Format(" '{0}',", ActualStart.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            }

            if (ActualEnd.IsNull)
            {
                // The last argument has no trailing comma, so this branch and the one below differ
                // from the earlier ones.
                strExec.Append(" null ");
            }
            else
            {
                strExec.Append(String.Format(" '{0}'", ActualEnd.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            }

            return strExec.ToString();
        }
    }
}
