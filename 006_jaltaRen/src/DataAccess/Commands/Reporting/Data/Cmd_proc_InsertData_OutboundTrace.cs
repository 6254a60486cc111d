/*
 * Wraps one call to the stored procedure [dbo].[proc_InsertData_OutboundTrace]. Callers set the
 * PIn_ properties, and each setter also raises a flag. Execute turns the properties into
 * parameters, giving a value only to those that were set or are non-null. It then runs the
 * procedure on a connection it opens and always closes, keeping the row count and return code.
 * ToString renders the call as a script for debugging, and the static Execute creates, fills and
 * runs an instance in one call.
 */
using System.Text;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{

    //=============================================
    // CLASS: Cmd_proc_InsertData_OutboundTrace
    //=============================================
    public class Cmd_proc_InsertData_OutboundTrace
    {
        #region Constructors

        /// <summary>
        /// Gets its connection string from ConnectionUtilty.GetConnectionString(), called once at
        /// construction. The value can still be replaced through ConnectionString before Execute.
        /// </summary>
        public Cmd_proc_InsertData_OutboundTrace(): this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Only stores the string; nothing connects until Execute.
        /// </summary>
        public Cmd_proc_InsertData_OutboundTrace(String connectionString)
        {
            ConnectionString = connectionString;
        }

        #endregion
        #region Properties

        protected String _connectionString = string.Empty;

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
        /// Holds -1 until a run reaches ExecuteNonQuery. If a later run throws before that point,
        /// the earlier value remains.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Stays 0 until a run returns a code, and is only overwritten, never cleared, when one
        /// comes back.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Each of these flags is raised by its setter even for a Null value. This lets Execute
        /// send explicit NULL for properties that were set and leave untouched ones without a
        /// value.
        /// </summary>
        protected bool _fKAgentSet;
        protected bool _agentSet;
        protected bool _fKExtensionSet;
        protected bool _extensionSet;
        protected bool _fKTrunkSet;
        protected bool _trunkSet;
        protected bool _fKAccountCodeSet;
        protected bool _accountCodeSet;
        protected bool _midnightStartDateSet;
        protected bool _durationSet;
        protected bool _digitsDialedSet;
        protected bool _fKCallTypeSet;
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
        /// Every property starts as Null and uses the same store-and-flag setter. Each summary
        /// names the procedure parameter that the property feeds.
        /// </summary>
        protected SqlGuid _fKAgent = SqlGuid.Null;
        /// <summary>
        /// @FKAgent
        /// </summary>
        public SqlGuid PIn_FKAgent
        {
            get { return _fKAgent; }
            set
            {
                _fKAgent = value;
                _fKAgentSet = true;
            }
        }

        protected SqlString _agent = SqlString.Null;
        /// <summary>
        /// @Agent
        /// </summary>
        public SqlString PIn_Agent
        {
            get { return _agent; }
            set
            {
                _agent = value;
                _agentSet = true;
            }
        }

        protected SqlGuid _fKExtension = SqlGuid.Null;
        /// <summary>
        /// @FKExtension
        /// </summary>
        public SqlGuid PIn_FKExtension
        {
            get { return _fKExtension; }
            set
            {
                _fKExtension = value;
                _fKExtensionSet = true;
            }
        }

        protected SqlString _extension = SqlString.Null;
        /// <summary>
        /// @Extension
        /// </summary>
        public SqlString PIn_Extension
        {
            get { return _extension; }
            set
            {
                _extension = value;
                _extensionSet = true;
            }
        }

        protected SqlGuid _fKTrunk = SqlGuid.Null;
        /// <summary>
        /// @FKTrunk
        /// </summary>
        public SqlGuid PIn_FKTrunk
        {
            get { return _fKTrunk; }
            set
            {
                _fKTrunk = value;
                _fKTrunkSet = true;
            }
        }

        protected SqlString _trunk = SqlString.Null;
        /// <summary>
        /// @Trunk
        /// </summary>
        public SqlString PIn_Trunk
        {
            get { return _trunk; }
            set
            {
                _trunk = value;
                _trunkSet = true;
            }
        }

        protected SqlGuid _fKAccountCode = SqlGuid.Null;
        /// <summary>
        /// @FKAccountCode
        /// </summary>
        public SqlGuid PIn_FKAccountCode
        {
            get { return _fKAccountCode; }
            set
            {
                _fKAccountCode = value;
                _fKAccountCodeSet = true;
            }
        }

        protected SqlString _accountCode = SqlString.Null;
        /// <summary>
        /// @AccountCode
        /// </summary>
        public SqlString PIn_AccountCode
        {
            get { return _accountCode; }
            set
            {
                _accountCode = value;
                _accountCodeSet = true;
            }
        }

        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
        /// <summary>
        /// @MidnightStartDate
        /// </summary>
        public SqlDateTime PIn_MidnightStartDate
        {
            get { return _midnightStartDate; }
            set
            {
                _midnightStartDate = value;
                _midnightStartDateSet = true;
            }
        }

        protected SqlInt32 _duration = SqlInt32.Null;
        /// <summary>
        /// @Duration
        /// </summary>
        public SqlInt32 PIn_Duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
                _durationSet = true;
            }
        }

        protected SqlString _digitsDialed = SqlString.Null;
        /// <summary>
        /// @DigitsDialed
        /// </summary>
        public SqlString PIn_DigitsDialed
        {
            get { return _digitsDialed; }
            set
            {
                _digitsDialed = value;
                _digitsDialedSet = true;
            }
        }

        protected SqlInt32 _fKCallType = SqlInt32.Null;
        /// <summary>
        /// @FKCallType
        /// </summary>
        public SqlInt32 PIn_FKCallType
        {
            get { return _fKCallType; }
            set
            {
                _fKCallType = value;
                _fKCallTypeSet = true;
            }
        }

        #endregion
        #region Execute_NonQuery Methods

        /// <summary>
        /// Follows the same sequence as the call-recording command. It builds every parameter,
        /// opens the connection, runs ExecuteNonQuery and reads the return code. The finally block
        /// closes and disposes both objects even when the call throws, and exceptions still reach
        /// the caller.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection dbConnection = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = dbConnection;
                cmd.CommandText = "[dbo].[proc_InsertData_OutboundTrace]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramFKAgent = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
                paramFKAgent.Direction = ParameterDirection.Input;
                // If the property was never assigned and is still Null, Value is never set, so
                // SqlClient treats @FKAgent as not supplied and the procedure's default applies,
                // or the call fails if there is none. An assigned Null sends SQL NULL instead.
                if (_fKAgentSet || (!PIn_FKAgent.IsNull))
                {
                    paramFKAgent.Value = PIn_FKAgent;
                }

                // The type is VarChar here, not NVarChar as in the call-recording command, so
                // strings are sent as non-Unicode text. Size 20 caps the length sent, and
                // Extension, Trunk and AccountCode use the same cap.
                SqlParameter paramAgent = cmd.Parameters.Add("@Agent", SqlDbType.VarChar);
                paramAgent.Direction = ParameterDirection.Input;
                paramAgent.Size = 20;
                if (_agentSet || (!PIn_Agent.IsNull))
                {
                    paramAgent.Value = PIn_Agent;
                }

                SqlParameter paramFKExtension = cmd.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier);
                paramFKExtension.Direction = ParameterDirection.Input;
                if (_fKExtensionSet || (!PIn_FKExtension.IsNull))
                {
                    paramFKExtension.Value = PIn_FKExtension;
                }

                SqlParameter paramExtension = cmd.Parameters.Add("@Extension", SqlDbType.VarChar);
                paramExtension.Direction = ParameterDirection.Input;
                paramExtension.Size = 20;
                if (_extensionSet || (!PIn_Extension.IsNull))
                {
                    paramExtension.Value = PIn_Extension;
                }

                SqlParameter paramFKTrunk = cmd.Parameters.Add("@FKTrunk", SqlDbType.UniqueIdentifier);
                paramFKTrunk.Direction = ParameterDirection.Input;
                if (_fKTrunkSet || (!PIn_FKTrunk.IsNull))
                {
                    paramFKTrunk.Value = PIn_FKTrunk;
                }

                SqlParameter paramTrunk = cmd.Parameters.Add("@Trunk", SqlDbType.VarChar);
                paramTrunk.Direction = ParameterDirection.Input;
                paramTrunk.Size = 20;
                if (_trunkSet || (!PIn_Trunk.IsNull))
                {
                    paramTrunk.Value = PIn_Trunk;
                }

                SqlParameter paramFKAccountCode = cmd.Parameters.Add("@FKAccountCode", SqlDbType.UniqueIdentifier);
                paramFKAccountCode.Direction = ParameterDirection.Input;
                if (_fKAccountCodeSet || (!PIn_FKAccountCode.IsNull))
                {
                    paramFKAccountCode.Value = PIn_FKAccountCode;
                }

                SqlParameter paramAccountCode = cmd.Parameters.Add("@AccountCode", SqlDbType.VarChar);
                paramAccountCode.Direction = ParameterDirection.Input;
                paramAccountCode.Size = 20;
                if (_accountCodeSet || (!PIn_AccountCode.IsNull))
                {
                    paramAccountCode.Value = PIn_AccountCode;
                }

                SqlParameter paramMidnightStartDate = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                paramMidnightStartDate.Direction = ParameterDirection.Input;
                if (_midnightStartDateSet || (!PIn_MidnightStartDate.IsNull))
                {
                    paramMidnightStartDate.Value = PIn_MidnightStartDate;
                }

                SqlParameter paramDuration = cmd.Parameters.Add("@Duration", SqlDbType.Int);
                paramDuration.Direction = ParameterDirection.Input;
                if (_durationSet || (!PIn_Duration.IsNull))
                {
                    paramDuration.Value = PIn_Duration;
                }

                SqlParameter paramDigitsDialed = cmd.Parameters.Add("@DigitsDialed", SqlDbType.VarChar);
                paramDigitsDialed.Direction = ParameterDirection.Input;
                // DigitsDialed is the only string that allows 26 characters; the others allow 20.
                paramDigitsDialed.Size = 26;
                if (_digitsDialedSet || (!PIn_DigitsDialed.IsNull))
                {
                    paramDigitsDialed.Value = PIn_DigitsDialed;
                }

                SqlParameter paramFKCallType = cmd.Parameters.Add("@FKCallType", SqlDbType.Int);
                paramFKCallType.Direction = ParameterDirection.Input;
                if (_fKCallTypeSet || (!PIn_FKCallType.IsNull))
                {
                    paramFKCallType.Value = PIn_FKCallType;
                }

                // Opened only after every parameter has been built.
                dbConnection.Open();
                _recordsAffected = cmd.ExecuteNonQuery();

                // The code is read only when the return parameter carries a value. The cast relies
                // on the Int type declared for it.
                if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)paramReturnValue.Value;
                }
            }
            finally
            {
                // Closes only a connection that actually opened, then disposes both objects on
                // every path.
                if (dbConnection.State == System.Data.ConnectionState.Open)
                {
                    dbConnection.Close();
                }
                dbConnection.Dispose();
                cmd.Dispose();
            }
        }
        #endregion
        #region For Debugging

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // Renders an exec statement with the arguments in procedure order under "set
            // dateformat mdy". Unlike the call-recording command, values other than the date are
            // written without a null check.
            StringBuilder strCommand = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertData_OutboundTrace]");

            // Guid and string values are quoted. Arguments are passed by position, so this order
            // must follow the procedure's parameter list.
            strCommand.Append(String.Format(" '{0}' ,", PIn_FKAgent));
            strCommand.Append(String.Format(" '{0}' ,", PIn_Agent));
            strCommand.Append(String.Format(" '{0}' ,", PIn_FKExtension));
            strCommand.Append(String.Format(" '{0}' ,", PIn_Extension));
            strCommand.Append(String.Format(" '{0}' ,", PIn_FKTrunk));
            strCommand.Append(String.Format(" '{0}' ,", PIn_Trunk));
            strCommand.Append(String.Format(" '{0}' ,", PIn_FKAccountCode));
            strCommand.Append(String.Format(" '{0}' ,", PIn_AccountCode));
            // Month-first layout matching "set dateformat mdy". The invariant culture keeps '/' and
            // ':' as the separators whatever the thread culture is; a null date is written as Null.
            strCommand.Append(PIn_MidnightStartDate.IsNull ? " Null ," : String.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            // Duration and FKCallType are written unquoted. A Null in either prints as the bare
            // word Null, because that is the ToString text of a null SQL type.
            strCommand.Append(String.Format(" {0} ,", PIn_Duration));
            strCommand.Append(String.Format(" '{0}' ,", PIn_DigitsDialed));
            // The final argument is written without a trailing comma.
            strCommand.Append(String.Format(" {0} ", PIn_FKCallType));

            return strCommand.ToString();
        }

        #endregion
        #region Static Methods

        /// <summary>
        /// Runs the parameterless constructor first, so GetConnectionString() is still called even
        /// though its result is then replaced by connectionString. Every setter runs, so each Null
        /// argument is sent as explicit NULL. The instance is dropped afterwards, so
        /// RecordsAffected and ReturnValue cannot be read.
        /// </summary>
        public static void Execute(String connectionString, SqlGuid fKAgent, SqlString agent, SqlGuid fKExtension, SqlString extension, SqlGuid fKTrunk, SqlString trunk, SqlGuid fKAccountCode, SqlString accountCode, SqlDateTime midnightStartDate, SqlInt32 duration, SqlString digitsDialed, SqlInt32 fKCallType)
        {
            new Cmd_proc_InsertData_OutboundTrace
            {
                ConnectionString = connectionString,
                PIn_FKAgent = fKAgent,
                PIn_Agent = agent,
                PIn_FKExtension = fKExtension,
                PIn_Extension = extension,
                PIn_FKTrunk = fKTrunk,
                PIn_Trunk = trunk,
                PIn_FKAccountCode = fKAccountCode,
                PIn_AccountCode = accountCode,
                PIn_MidnightStartDate = midnightStartDate,
                PIn_Duration = duration,
                PIn_DigitsDialed = digitsDialed,
                PIn_FKCallType = fKCallType
            }.Execute();
        }

        #endregion

    } //end of class Cmd_proc_InsertData_OutboundTrace
}//end of namespace jaltaRen.DataAccess.Commands.Reporting.Data
