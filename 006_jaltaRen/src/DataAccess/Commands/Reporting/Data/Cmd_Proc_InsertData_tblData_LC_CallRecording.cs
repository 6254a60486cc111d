/*
 * Wraps one call to the stored procedure [dbo].[proc_InsertData_tblData_LC_CallRecording]. A
 * caller fills the typed SQL properties, and Execute sends them as parameters over a connection it
 * opens and closes itself, then keeps the row count and the procedure's return code. Each property
 * setter also raises a matching flag. Execute uses that flag, or a non-null value, to decide
 * whether a parameter gets a value at all, so a property nobody touched leaves its parameter
 * without one. ToString renders the same call as a script for debugging, and ToBulkInsertRow
 * renders the values as one delimited name/value row. The static Execute builds, fills and runs an
 * instance in a single step.
 */
using System.Text;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{

    //=============================================
    // CLASS: Cmd_Proc_InsertData_tblData_LC_CallRecording
    //=============================================
    public class Cmd_Proc_InsertData_tblData_LC_CallRecording
    {
        #region Constructors

        /// <summary>
        /// Leaves ConnectionString empty, so it must be assigned before Execute; opening a
        /// SqlConnection that has no connection string throws.
        /// </summary>
        public Cmd_Proc_InsertData_tblData_LC_CallRecording()
        {
        }

        /// <summary>
        /// Only stores the connection string; no connection exists until Execute creates one.
        /// </summary>
        public Cmd_Proc_InsertData_tblData_LC_CallRecording(String connectionString)
        {
            ConnectionString = connectionString;
        }

        #endregion
        #region Properties

        protected String _connectionString = string.Empty;

        /// <summary>
        /// Execute reads this on every run, so changing it between runs points the same instance at
        /// another database.
        /// </summary>
        public String ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Holds -1 until a run gets through ExecuteNonQuery. If a later run throws before that
        /// point, the value from the earlier run is kept.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Stays 0 until a run returns a non-null code. It is only overwritten, never reset, so it
        /// can hold the code from an earlier run.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Each of these flags is raised by its property's setter, even when the value assigned is
        /// a Null. Execute reads them to tell a property explicitly set to NULL from one never
        /// touched.
        /// </summary>
        protected bool _fKDayOfWeekSet;
        protected bool _fKTimeIntervalSet;
        protected bool _recordingStartTimeSet;
        protected bool _recordingDurationSet;
        protected bool _pFCallIDSet;
        protected bool _fKMediaServerSet;
        protected bool _fKAgentSet;
        protected bool _agentSet;
        protected bool _fKExtensionSet;
        protected bool _extensionSet;
        protected bool _callIDSet;
        protected bool _recordingLocationSet;
        #endregion

        #region Public Properties

        public int ReturnValue
        {
            get { return _returnValue; }
        }

        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Every property starts as its type's Null. Its setter both stores the value and raises
        /// the matching *Set flag; each property below follows the same pattern.
        /// </summary>
        protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
        public SqlInt32 FKDayOfWeek
        {
            get { return _fKDayOfWeek; }
            set
            {
                _fKDayOfWeek = value;
                _fKDayOfWeekSet = true;
            }
        }

        protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
        public SqlInt32 FKTimeInterval
        {
            get { return _fKTimeInterval; }
            set
            {
                _fKTimeInterval = value;
                _fKTimeIntervalSet = true;
            }
        }

        protected SqlDateTime _recordingStartTime = SqlDateTime.Null;
        public SqlDateTime RecordingStartTime
        {
            get { return _recordingStartTime; }
            set
            {
                _recordingStartTime = value;
                _recordingStartTimeSet = true;
            }
        }

        protected SqlInt32 _recordingDuration = SqlInt32.Null;
        public SqlInt32 RecordingDuration
        {
            get { return _recordingDuration; }
            set
            {
                _recordingDuration = value;
                _recordingDurationSet = true;
            }
        }

        protected SqlGuid _pFCallID = SqlGuid.Null;
        public SqlGuid PFCallID
        {
            get { return _pFCallID; }
            set
            {
                _pFCallID = value;
                _pFCallIDSet = true;
            }
        }

        protected SqlGuid _fKMediaServer = SqlGuid.Null;
        public SqlGuid FKMediaServer
        {
            get { return _fKMediaServer; }
            set
            {
                _fKMediaServer = value;
                _fKMediaServerSet = true;
            }
        }

        protected SqlGuid _fKAgent = SqlGuid.Null;
        public SqlGuid FKAgent
        {
            get { return _fKAgent; }
            set
            {
                _fKAgent = value;
                _fKAgentSet = true;
            }
        }

        protected SqlString _agent = SqlString.Null;
        public SqlString Agent
        {
            get { return _agent; }
            set
            {
                _agent = value;
                _agentSet = true;
            }
        }

        protected SqlGuid _fKExtension = SqlGuid.Null;
        public SqlGuid FKExtension
        {
            get { return _fKExtension; }
            set
            {
                _fKExtension = value;
                _fKExtensionSet = true;
            }
        }

        protected SqlString _extension = SqlString.Null;
        public SqlString Extension
        {
            get { return _extension; }
            set
            {
                _extension = value;
                _extensionSet = true;
            }
        }

        protected SqlString _callID = SqlString.Null;
        public SqlString CallID
        {
            get { return _callID; }
            set
            {
                _callID = value;
                _callIDSet = true;
            }
        }

        protected SqlString _recordingLocation = SqlString.Null;
        public SqlString RecordingLocation
        {
            get { return _recordingLocation; }
            set
            {
                _recordingLocation = value;
                _recordingLocationSet = true;
            }
        }

        #endregion
        #region Execute_NonQuery Methods

        /// <summary>
        /// Builds the parameter list in the procedure's order and opens the connection only once
        /// every parameter is ready. It then runs the procedure as a non-query and stores the row
        /// count and return code. The finally block closes and disposes the connection and command
        /// whether or not the call throws, and any exception still reaches the caller.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection cnCallRecording = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = cnCallRecording;
                cmd.CommandText = "[dbo].[proc_InsertData_tblData_LC_CallRecording]";
                cmd.CommandType = CommandType.StoredProcedure;

                // Declared with the ReturnValue direction so that the procedure's integer return
                // code can be read back once ExecuteNonQuery finishes.
                SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramFKDayOfWeek = cmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
                paramFKDayOfWeek.Direction = ParameterDirection.Input;
                // A parameter gets a value only if its property was assigned or holds a non-null
                // value. An assigned Null sends SQL NULL explicitly. A property never touched
                // leaves Value unset, so SqlClient treats the argument as not supplied: the
                // procedure's own default applies, or the call fails if it has none.
                if (_fKDayOfWeekSet || (!FKDayOfWeek.IsNull))
                {
                    paramFKDayOfWeek.Value = FKDayOfWeek;
                }

                SqlParameter paramFKTimeInterval = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
                paramFKTimeInterval.Direction = ParameterDirection.Input;
                if (_fKTimeIntervalSet || (!FKTimeInterval.IsNull))
                {
                    paramFKTimeInterval.Value = FKTimeInterval;
                }

                SqlParameter paramRecordingStartTime = cmd.Parameters.Add("@RecordingStartTime", SqlDbType.DateTime);
                paramRecordingStartTime.Direction = ParameterDirection.Input;
                if (_recordingStartTimeSet || (!RecordingStartTime.IsNull))
                {
                    paramRecordingStartTime.Value = RecordingStartTime;
                }

                SqlParameter paramRecordingDuration = cmd.Parameters.Add("@RecordingDuration", SqlDbType.Int);
                paramRecordingDuration.Direction = ParameterDirection.Input;
                if (_recordingDurationSet || (!RecordingDuration.IsNull))
                {
                    paramRecordingDuration.Value = RecordingDuration;
                }

                SqlParameter paramPFCallID = cmd.Parameters.Add("@PFCallID", SqlDbType.UniqueIdentifier);
                paramPFCallID.Direction = ParameterDirection.Input;
                if (_pFCallIDSet || (!PFCallID.IsNull))
                {
                    paramPFCallID.Value = PFCallID;
                }

                SqlParameter paramFKMediaServer = cmd.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier);
                paramFKMediaServer.Direction = ParameterDirection.Input;
                if (_fKMediaServerSet || (!FKMediaServer.IsNull))
                {
                    paramFKMediaServer.Value = FKMediaServer;
                }

                SqlParameter paramFKAgent = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
                paramFKAgent.Direction = ParameterDirection.Input;
                if (_fKAgentSet || (!FKAgent.IsNull))
                {
                    paramFKAgent.Value = FKAgent;
                }

                SqlParameter paramAgent = cmd.Parameters.Add("@Agent", SqlDbType.NVarChar);
                paramAgent.Direction = ParameterDirection.Input;
                // Size sets the NVarChar length to 20 characters, and longer strings are cut to
                // that length when sent. Extension uses the same limit, CallID uses 8 and
                // RecordingLocation 512.
                paramAgent.Size = 20;
                if (_agentSet || (!Agent.IsNull))
                {
                    paramAgent.Value = Agent;
                }

                SqlParameter paramFKExtension = cmd.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier);
                paramFKExtension.Direction = ParameterDirection.Input;
                if (_fKExtensionSet || (!FKExtension.IsNull))
                {
                    paramFKExtension.Value = FKExtension;
                }

                SqlParameter paramExtension = cmd.Parameters.Add("@Extension", SqlDbType.NVarChar);
                paramExtension.Direction = ParameterDirection.Input;
                paramExtension.Size = 20;
                if (_extensionSet || (!Extension.IsNull))
                {
                    paramExtension.Value = Extension;
                }

                SqlParameter paramCallID = cmd.Parameters.Add("@CallID", SqlDbType.NVarChar);
                paramCallID.Direction = ParameterDirection.Input;
                paramCallID.Size = 8;
                if (_callIDSet || (!CallID.IsNull))
                {
                    paramCallID.Value = CallID;
                }

                SqlParameter paramRecordingLocation = cmd.Parameters.Add("@RecordingLocation", SqlDbType.NVarChar);
                paramRecordingLocation.Direction = ParameterDirection.Input;
                paramRecordingLocation.Size = 512;
                if (_recordingLocationSet || (!RecordingLocation.IsNull))
                {
                    paramRecordingLocation.Value = RecordingLocation;
                }

                // The connection opens only here, after every parameter is built, so an exception
                // while building never leaves a connection open.
                cnCallRecording.Open();
                _recordsAffected = cmd.ExecuteNonQuery();

                // The code is read only when the return parameter actually carries a value. The
                // cast relies on the Int type declared for @RETURN_VALUE.
                if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)paramReturnValue.Value;
                }
            }
            finally
            {
                // Closes the connection only if Open succeeded, then disposes both objects. This
                // runs on success and on any exception.
                if (cnCallRecording.State == System.Data.ConnectionState.Open)
                {
                    cnCallRecording.Close();
                }
                cnCallRecording.Dispose();
                cmd.Dispose();
            }
        }
        #endregion
        #region For Debugging

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // Renders an exec statement in the procedure's parameter order, prefixed with "set
            // dateformat mdy", for reading or for running by hand. It uses only the current values
            // and ignores the *Set flags, so a property never touched and one set to Null both
            // print as null.
            StringBuilder strCommand = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertData_tblData_LC_CallRecording]");

            //Add Parameter: FKDayOfWeek
            if (FKDayOfWeek.IsNull)
            {
                // A null argument prints as a bare null followed by ", ", and any other value
                // prints followed by ",". For example, FKDayOfWeek 3 and FKTimeInterval Null give
                // " 3, null, ".
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" {0},", FKDayOfWeek));
            }

            //Add Parameter: FKTimeInterval
            if (FKTimeInterval.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" {0},", FKTimeInterval));
            }

            //Add Parameter: RecordingStartTime
            if (RecordingStartTime.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                // The date is formatted month-first with the invariant culture, so the text
                // matches "set dateformat mdy" and keeps '/' and ':' as separators whatever the
                // thread culture is.
                strCommand.Append(String.Format(" '{0}',", RecordingStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            }

            //Add Parameter: RecordingDuration
            if (RecordingDuration.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" {0},", RecordingDuration));
            }

            //Add Parameter: PFCallID
            if (PFCallID.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                // Guid and string values are wrapped in single quotes, and numbers are not.
                // Arguments are passed by position, so this order must match the procedure's
                // parameter list.
                strCommand.Append(String.Format(" '{0}',", PFCallID));
            }

            //Add Parameter: FKMediaServer
            if (FKMediaServer.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" '{0}',", FKMediaServer));
            }

            //Add Parameter: FKAgent
            if (FKAgent.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" '{0}',", FKAgent));
            }

            //Add Parameter: Agent
            if (Agent.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" '{0}',", Agent));
            }

            //Add Parameter: FKExtension
            if (FKExtension.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" '{0}',", FKExtension));
            }

            //Add Parameter: Extension
            if (Extension.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" '{0}',", Extension));
            }

            //Add Parameter: CallID
            if (CallID.IsNull)
            {
                strCommand.Append(" null, ");
            }
            else
            {
                strCommand.Append(String.Format(" '{0}',", CallID));
            }

            //Add Parameter: RecordingLocation
            if (RecordingLocation.IsNull)
            {
                // The last argument has no trailing comma, so the statement ends without a
                // dangling separator.
                strCommand.Append(" null ");
            }
            else
            {
                strCommand.Append(String.Format(" '{0}'", RecordingLocation));
            }

            return strCommand.ToString();
        }

        [ExcludeFromCodeCoverage]
        public string ToBulkInsertRow()
        {
            // Builds one row of "Name:;:;value" pairs separated by '|'. It starts with a Pkey pair
            // whose value is always 0 and ends without a trailing '|'.
            var values_list = new StringBuilder("Pkey:;:;0|");

            // Null and empty both write the name with no value, so the row cannot tell them apart.
            // The empty-text test only matters for the string properties, because a number, date
            // or guid never renders as empty text.
            if (FKDayOfWeek.IsNull || FKDayOfWeek.Value.ToString() == string.Empty)
            {
                values_list.Append("FKDayOfWeek:;:;|");
            }
            else
            {
                values_list.Append(String.Format("FKDayOfWeek:;:;{0}|", FKDayOfWeek));
            }

            if (FKTimeInterval.IsNull || FKTimeInterval.Value.ToString() == string.Empty)
            {
                values_list.Append("FKTimeInterval:;:;|");
            }
            else
            {
                values_list.Append(String.Format("FKTimeInterval:;:;{0}|", FKTimeInterval));
            }

            if (RecordingStartTime.IsNull || RecordingStartTime.Value.ToString() == string.Empty)
            {
                values_list.Append("RecordingStartTime:;:;|");
            }
            else
            {
                // Uses the same month-first invariant format as ToString, not the
                // culture-dependent default that DateTime.ToString would give.
                values_list.Append(String.Format("RecordingStartTime:;:;{0}|", RecordingStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
            }

            if (RecordingDuration.IsNull || RecordingDuration.Value.ToString() == string.Empty)
            {
                values_list.Append("RecordingDuration:;:;|");
            }
            else
            {
                values_list.Append(String.Format("RecordingDuration:;:;{0}|", RecordingDuration));
            }

            if (PFCallID.IsNull || PFCallID.Value.ToString() == string.Empty)
            {
                values_list.Append("PFCallID:;:;|");
            }
            else
            {
                values_list.Append(String.Format("PFCallID:;:;{0}|", PFCallID));
            }

            if (FKMediaServer.IsNull || FKMediaServer.Value.ToString() == string.Empty)
            {
                values_list.Append("FKMediaServer:;:;|");
            }
            else
            {
                values_list.Append(String.Format("FKMediaServer:;:;{0}|", FKMediaServer));
            }

            if (FKAgent.IsNull || FKAgent.Value.ToString() == string.Empty)
            {
                values_list.Append("FKAgent:;:;|");
            }
            else
            {
                values_list.Append(String.Format("FKAgent:;:;{0}|", FKAgent));
            }

            if (Agent.IsNull || Agent.Value.ToString() == string.Empty)
            {
                values_list.Append("Agent:;:;|");
            }
            else
            {
                // For example, Agent set to the text ab appends "Agent:;:;ab|", and Agent set to
                // Null or to an empty string appends "Agent:;:;|".
                values_list.Append(String.Format("Agent:;:;{0}|", Agent));
            }

            if (FKExtension.IsNull || FKExtension.Value.ToString() == string.Empty)
            {
                values_list.Append("FKExtension:;:;|");
            }
            else
            {
                values_list.Append(String.Format("FKExtension:;:;{0}|", FKExtension));
            }

            if (Extension.IsNull || Extension.Value.ToString() == string.Empty)
            {
                values_list.Append("Extension:;:;|");
            }
            else
            {
                values_list.Append(String.Format("Extension:;:;{0}|", Extension));
            }

            if (CallID.IsNull || CallID.Value.ToString() == string.Empty)
            {
                values_list.Append("CallID:;:;|");
            }
            else
            {
                values_list.Append(String.Format("CallID:;:;{0}|", CallID));
            }

            if (RecordingLocation.IsNull || RecordingLocation.Value.ToString() == string.Empty)
            {
                // The last pair has no '|' after it, whether or not it carries a value.
                values_list.Append("RecordingLocation:;:;");
            }
            else
            {
                values_list.Append(String.Format("RecordingLocation:;:;{0}", RecordingLocation));
            }

            return values_list.ToString();
        }

        #endregion
        #region Static Methods

        /// <summary>
        /// Runs the whole command in one call. The object initializer runs every setter, so every
        /// flag is raised and a Null argument is sent as explicit SQL NULL rather than left to the
        /// procedure's default. The instance is discarded afterwards, so the caller cannot read its
        /// row count or return code.
        /// </summary>
        public static void Execute(String connectionString, SqlInt32 fKDayOfWeek, SqlInt32 fKTimeInterval, SqlDateTime recordingStartTime, SqlInt32 recordingDuration, SqlGuid pFCallID, SqlGuid fKMediaServer, SqlGuid fKAgent, SqlString agent, SqlGuid fKExtension, SqlString extension, SqlString callID, SqlString recordingLocation)
        {
            new Cmd_Proc_InsertData_tblData_LC_CallRecording
            {
                ConnectionString = connectionString,
                FKDayOfWeek = fKDayOfWeek,
                FKTimeInterval = fKTimeInterval,
                RecordingStartTime = recordingStartTime,
                RecordingDuration = recordingDuration,
                PFCallID = pFCallID,
                FKMediaServer = fKMediaServer,
                FKAgent = fKAgent,
                Agent = agent,
                FKExtension = fKExtension,
                Extension = extension,
                CallID = callID,
                RecordingLocation = recordingLocation
            }.Execute();
        }

        #endregion

    } //end of class Cmd_Proc_InsertData_tblData_LC_CallRecording
}//end of namespace jaltaRen.DataAccess.Commands.Reporting.Data
