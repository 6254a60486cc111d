/*
 * Runs the stored procedure [dbo].[proc_InsertData_AgentTraceEvents] through ADO.NET with eleven
 * typed input values, and keeps its return code and row count. Callers either fill the PIn_
 * properties on an instance and call the instance Execute, or pass every value at once to the
 * static Execute, which does the same steps on a new instance. Each property setter stores its
 * value and raises a matching flag. Execute reads both the value and the flag to decide which
 * parameters receive a value. Each Execute call opens and closes its own connection, so an
 * instance holds no open connection between calls, and ToString renders the same call as script
 * text.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    /// An instance can be reused: Execute rebuilds the command and its parameters on every call,
    /// and only the last call's results remain in ReturnValue and RecordsAffected.
    /// </summary>
    public class Cmd_proc_InsertData_AgentTraceEvents
    {
    	
    	
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString and passes it to
        /// the string constructor, so ConnectionString can still be replaced before Execute.
        /// </summary>
        public Cmd_proc_InsertData_AgentTraceEvents()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }


        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until Execute succeeds, and afterwards holds whatever ExecuteNonQuery returned.
        /// </summary>
        protected int _recordsAffected = -1;
		
		
        /// <summary>
        /// Each input starts as its SQL null, which the SqlTypes structures keep apart from a
        /// default value such as an empty Guid.
        /// </summary>
        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
        protected SqlDateTime _midnightEndDate = SqlDateTime.Null;
        protected SqlGuid _fKAgent = SqlGuid.Null;
        protected SqlString _lineId = SqlString.Null;
        protected SqlInt32 _fKAcdEvent = SqlInt32.Null;
        protected SqlString _makeBusyCode = SqlString.Null;
        protected SqlGuid _fKMakeBusy = SqlGuid.Null;
        protected SqlString _extension = SqlString.Null;
        protected SqlGuid _fKExtension = SqlGuid.Null;
        protected SqlString _queue = SqlString.Null;
        protected SqlGuid _fKQueue = SqlGuid.Null;
        /// <summary>
        /// Stays 0 until a call returns a non-null return code, and a later call that returns none
        /// keeps the earlier value.
        /// </summary>
        protected int _returnValue;


        /// <summary>
        /// There is one flag per input, raised only by its setter, so Execute can tell a value
        /// deliberately set to SQL null from one never touched. Flags are never cleared, so they
        /// carry over to later Execute calls on the same instance.
        /// </summary>
        protected bool _midnightStartDateSet;
        protected bool _midnightEndDateSet;
        protected bool _fKAgentSet;
        protected bool _lineIdSet;
        protected bool _fKAcdEventSet;
        protected bool _makeBusyCodeSet;
        protected bool _fKMakeBusySet;
        protected bool _extensionSet;
        protected bool _fKExtensionSet;
        protected bool _queueSet;
        protected bool _fKQueueSet;
		
		
		
        public Cmd_proc_InsertData_AgentTraceEvents(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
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

        /// <summary>
        /// Read-only, and meaningful only after Execute has completed without throwing.
        /// </summary>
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
		
		
        /// <summary>
        /// Setting any PIn_ property, even to SqlDateTime.Null, marks it as supplied, while the
        /// getters only read the stored value.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime PIn_MidnightStartDate
        {
            set
            {
                _midnightStartDate = value;
                _midnightStartDateSet = true;
            }
            get
            {
                return _midnightStartDate;
            }
        }
		
        public System.Data.SqlTypes.SqlDateTime PIn_MidnightEndDate
        {
            set
            {
                _midnightEndDate = value;
                _midnightEndDateSet = true;
            }
            get
            {
                return _midnightEndDate;
            }
        }
		
        public System.Data.SqlTypes.SqlGuid PIn_FKAgent
        {
            set
            {
                _fKAgent = value;
                _fKAgentSet = true;
            }
            get
            {
                return _fKAgent;
            }
        }
		
        public System.Data.SqlTypes.SqlString PIn_LineId
        {
            set
            {
                _lineId = value;
                _lineIdSet = true;
            }
            get
            {
                return _lineId;
            }
        }
		
        public System.Data.SqlTypes.SqlInt32 PIn_FKAcdEvent
        {
            set
            {
                _fKAcdEvent = value;
                _fKAcdEventSet = true;
            }
            get
            {
                return _fKAcdEvent;
            }
        }
		
        public System.Data.SqlTypes.SqlString PIn_MakeBusyCode
        {
            set
            {
                _makeBusyCode = value;
                _makeBusyCodeSet = true;
            }
            get
            {
                return _makeBusyCode;
            }
        }
		
        public System.Data.SqlTypes.SqlGuid PIn_FKMakeBusy
        {
            set
            {
                _fKMakeBusy = value;
                _fKMakeBusySet = true;
            }
            get
            {
                return _fKMakeBusy;
            }
        }
		
        public System.Data.SqlTypes.SqlString PIn_Extension
        {
            set
            {
                _extension = value;
                _extensionSet = true;
            }
            get
            {
                return _extension;
            }
        }
		
        public System.Data.SqlTypes.SqlGuid PIn_FKExtension
        {
            set
            {
                _fKExtension = value;
                _fKExtensionSet = true;
            }
            get
            {
                return _fKExtension;
            }
        }
		
        public System.Data.SqlTypes.SqlString PIn_Queue
        {
            set
            {
                _queue = value;
                _queueSet = true;
            }
            get
            {
                return _queue;
            }
        }
		
        public System.Data.SqlTypes.SqlGuid PIn_FKQueue
        {
            set
            {
                _fKQueue = value;
                _fKQueueSet = true;
            }
            get
            {
                return _fKQueue;
            }
        }
		
		
        /// <summary>
        /// Builds a new command with one return-value parameter and eleven inputs, runs it, and
        /// copies the results into the fields. Exceptions from opening or executing reach the
        /// caller after the finally block has released the connection and the command.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = con;
                cmd.CommandText = "[dbo].[proc_InsertData_AgentTraceEvents]";
                cmd.CommandType = CommandType.StoredProcedure;

                // SqlClient fills this parameter with the procedure's RETURN code once execution
                // ends.
                SqlParameter returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnValueParam.Direction = ParameterDirection.ReturnValue;

                SqlParameter pInMidnightStartDateParam = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                pInMidnightStartDateParam.Direction = ParameterDirection.Input;
                // A value is assigned when its setter ran or when the field is non-null, and the
                // second test only matters if a derived class writes the protected field directly.
                // Otherwise Value stays null and SqlClient does not send the parameter, so the
                // procedure's own default applies. An explicitly set SqlDateTime.Null is sent as
                // database NULL.
                if (_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
                {
                    pInMidnightStartDateParam.Value = PIn_MidnightStartDate;
                }

                SqlParameter pInMidnightEndDateParam = cmd.Parameters.Add("@MidnightEndDate", SqlDbType.DateTime);
                pInMidnightEndDateParam.Direction = ParameterDirection.Input;
                if (_midnightEndDateSet || !PIn_MidnightEndDate.IsNull)
                {
                    pInMidnightEndDateParam.Value = PIn_MidnightEndDate;
                }

                SqlParameter pInFKAgentParam = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
                pInFKAgentParam.Direction = ParameterDirection.Input;
                if (_fKAgentSet || !PIn_FKAgent.IsNull)
                {
                    pInFKAgentParam.Value = PIn_FKAgent;
                }

                SqlParameter pInLineIdParam = cmd.Parameters.Add("@LineId", SqlDbType.NVarChar);
                pInLineIdParam.Direction = ParameterDirection.Input;
                // Size caps the text sent for this NVarChar parameter at 10 characters.
                pInLineIdParam.Size = 10;
                if (_lineIdSet || !PIn_LineId.IsNull)
                {
                    pInLineIdParam.Value = PIn_LineId;
                }

                SqlParameter pInFKAcdEventParam = cmd.Parameters.Add("@FKAcdEvent", SqlDbType.Int);
                pInFKAcdEventParam.Direction = ParameterDirection.Input;
                if (_fKAcdEventSet || !PIn_FKAcdEvent.IsNull)
                {
                    pInFKAcdEventParam.Value = PIn_FKAcdEvent;
                }

                SqlParameter pInMakeBusyCodeParam = cmd.Parameters.Add("@MakeBusyCode", SqlDbType.NVarChar);
                pInMakeBusyCodeParam.Direction = ParameterDirection.Input;
                // The make-busy code is limited to 2 characters, unlike the 10 for the line,
                // extension and queue values.
                pInMakeBusyCodeParam.Size = 2;
                if (_makeBusyCodeSet || !PIn_MakeBusyCode.IsNull)
                {
                    pInMakeBusyCodeParam.Value = PIn_MakeBusyCode;
                }

                SqlParameter pInFKMakeBusyParam = cmd.Parameters.Add("@FKMakeBusy", SqlDbType.UniqueIdentifier);
                pInFKMakeBusyParam.Direction = ParameterDirection.Input;
                if (_fKMakeBusySet || !PIn_FKMakeBusy.IsNull)
                {
                    pInFKMakeBusyParam.Value = PIn_FKMakeBusy;
                }

                SqlParameter pInExtensionParam = cmd.Parameters.Add("@Extension", SqlDbType.NVarChar);
                pInExtensionParam.Direction = ParameterDirection.Input;
                pInExtensionParam.Size = 10;
                if (_extensionSet || !PIn_Extension.IsNull)
                {
                    pInExtensionParam.Value = PIn_Extension;
                }

                SqlParameter pInFKExtensionParam = cmd.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier);
                pInFKExtensionParam.Direction = ParameterDirection.Input;
                if (_fKExtensionSet || !PIn_FKExtension.IsNull)
                {
                    pInFKExtensionParam.Value = PIn_FKExtension;
                }

                SqlParameter pInQueueParam = cmd.Parameters.Add("@Queue", SqlDbType.NVarChar);
                pInQueueParam.Direction = ParameterDirection.Input;
                pInQueueParam.Size = 10;
                if (_queueSet || !PIn_Queue.IsNull)
                {
                    pInQueueParam.Value = PIn_Queue;
                }

                SqlParameter pInFKQueueParam = cmd.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
                pInFKQueueParam.Direction = ParameterDirection.Input;
                if (_fKQueueSet || !PIn_FKQueue.IsNull)
                {
                    pInFKQueueParam.Value = PIn_FKQueue;
                }

                // The connection is opened only after all parameters are built, so nothing is open
                // while they are being prepared.
                con.Open();
                // ExecuteNonQuery returns the rows affected by the procedure's statements, or -1
                // if the procedure turns row counts off.
                _recordsAffected = cmd.ExecuteNonQuery();
                // This guards the cast: the return value may come back as DBNull, and unboxing
                // that to int would throw.
                if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
                {
                    _returnValue = (int)returnValueParam.Value;
                }

            }
            finally
            {
                // Runs on both success and failure. Close is called only if Open succeeded, and
                // then both objects are disposed.
                if (con.State == ConnectionState.Open)
                {
                    con.Close();
                }
                con.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Produces a script-style text of the call for logging or manual replay, and does not
        /// touch the database.
        /// </summary>
        public override string ToString()
        {
            // The set dateformat mdy prefix makes the server read the dates below in
            // month/day/year order, matching the MM/dd/yyyy format used for them.
            System.Text.StringBuilder paramList = new System.Text.StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertData_AgentTraceEvents]");
			// Reading Value requires both dates to be non-null, because a null SqlDateTime throws
			// SqlNullValueException here. The invariant culture keeps the separators and digits
			// fixed whatever the current culture is.
			paramList.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			paramList.Append(string.Format(" '{0}' ,", PIn_MidnightEndDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			paramList.Append(string.Format(" '{0}' ,", PIn_FKAgent));
			paramList.Append(string.Format(" '{0}' ,", PIn_LineId));
			// The integer event key is written without quotes. Every other value is quoted, and
			// the last one has no trailing comma.
			paramList.Append(string.Format(" {0} ,", PIn_FKAcdEvent));
			paramList.Append(string.Format(" '{0}' ,", PIn_MakeBusyCode));
			paramList.Append(string.Format(" '{0}' ,", PIn_FKMakeBusy));
			paramList.Append(string.Format(" '{0}' ,", PIn_Extension));
			paramList.Append(string.Format(" '{0}' ,", PIn_FKExtension));
			paramList.Append(string.Format(" '{0}' ,", PIn_Queue));
			paramList.Append(string.Format(" '{0}' ", PIn_FKQueue));
            return paramList.ToString();
        }

        /// <summary>
        /// Creates an instance, copies every argument into its property, and runs it. Because each
        /// setter runs, all eleven inputs count as supplied, so null arguments are sent as database
        /// NULL instead of being left to the procedure's defaults. No result is returned, since the
        /// instance is discarded after the call.
        /// </summary>
        public static void Execute(string connectionString, SqlDateTime midnightStartDate, SqlDateTime midnightEndDate, SqlGuid fKAgent, SqlString lineId, SqlInt32 fKAcdEvent, SqlString makeBusyCode, SqlGuid fKMakeBusy, SqlString extension, SqlGuid fKExtension, SqlString queue, SqlGuid fKQueue)
        {
            // The parameterless constructor still calls ConnectionUtilty.GetConnectionString, and
            // the next line replaces that result with the argument.
            Cmd_proc_InsertData_AgentTraceEvents cmd = new Cmd_proc_InsertData_AgentTraceEvents();
            cmd.ConnectionString = connectionString;
            cmd.PIn_MidnightStartDate = midnightStartDate;
            cmd.PIn_MidnightEndDate = midnightEndDate;
            cmd.PIn_FKAgent = fKAgent;
            cmd.PIn_LineId = lineId;
            cmd.PIn_FKAcdEvent = fKAcdEvent;
            cmd.PIn_MakeBusyCode = makeBusyCode;
            cmd.PIn_FKMakeBusy = fKMakeBusy;
            cmd.PIn_Extension = extension;
            cmd.PIn_FKExtension = fKExtension;
            cmd.PIn_Queue = queue;
            cmd.PIn_FKQueue = fKQueue;
			
			// Any exception from the instance Execute propagates unchanged to the caller of this
			// static method.
			cmd.Execute();
        }

    }
}
