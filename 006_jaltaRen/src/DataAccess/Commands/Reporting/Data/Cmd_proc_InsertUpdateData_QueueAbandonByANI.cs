using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    /// Stored Procedure Command Object
    /// </summary>
    /// <remarks>
    /// This class was auto-generated.
    /// </remarks>
    public class Cmd_proc_InsertUpdateData_QueueAbandonByANI
    {
        #region Protected Member Variables
        /// <summary>
        /// Stores the return value returned from this stored procedure.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Stores a flag of indicating whether the _MidnightStartDate parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _midnightStartDateSet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _FKDayOfWeek parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _fKDayOfWeekSet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _FKTimeInterval parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _fKTimeIntervalSet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _FullANI parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _fullANISet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _FKQueue parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _fKQueueSet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _TimeToAbandon parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _timeToAbandonSet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _Location parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _locationSet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _CallerName parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _callerNameSet = false;

        /// <summary>
        /// Stores a flag of indicating whether the _IsUnavailable parameter
        /// has been set to a user provided value.
        /// </summary>
        protected bool _isUnavailableSet = false;

        #endregion //Protected Member Variables

        #region Construction
        /// <summary>
        /// Constructs the object.
        /// </summary>
        public Cmd_proc_InsertUpdateData_QueueAbandonByANI() : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Constructs the object.
        /// </summary>
        /// <param name="connectionString">
        /// Specifies the connection string to use when connecting to SQL Server.
        /// </param>
        public Cmd_proc_InsertUpdateData_QueueAbandonByANI(string connectionString)
        {
            // The string is stored without any check. A bad value surfaces only when Execute opens
            // the connection.
            this.ConnectionString = connectionString;
        }
        #endregion //Construction

        #region Public Properties
        /// <summary>
        /// Stores the connection string.
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Stores the connection string to use for all stored procedure calls.
        /// </summary>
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
        /// Gets the return value from the stored procedure. This value is valid
        /// after calling the Execute method.
        /// </summary>

        public int ReturnValue
        {
            // 0 until Execute has captured a non-null return code.
            get { return _returnValue; }
        }

        /// <summary>
        /// Stores the number of records affected by this stored procedure.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Gets the number of records affected by this stored procedure after
        /// calling the Execute method. This is a valuable tool for determining
        /// if your INSERT/UPDATE/DELETE was successfully applied.
        /// </summary>
        public int RecordsAffected
        {
            // -1 until Execute has run successfully. A failed Execute leaves the count from the
            // previous run.
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Stores the MidnightStartDate parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;

        /// <summary>
        /// Gets or sets the MidnightStartDate parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlDateTime PIn_MidnightStartDate
        {
            get { return _midnightStartDate; }
            set
            {
                _midnightStartDate = value;
                // The flag records an explicit assignment, so Execute sends a Null set on purpose
                // instead of leaving the parameter out.
                _midnightStartDateSet = true;
            }
        }

        /// <summary>
        /// Stores the FKDayOfWeek parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;

        /// <summary>
        /// Gets or sets the FKDayOfWeek parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlInt32 PIn_FKDayOfWeek
        {
            get { return _fKDayOfWeek; }
            set
            {
                _fKDayOfWeek = value;
                _fKDayOfWeekSet = true;
            }
        }

        /// <summary>
        /// Stores the FKTimeInterval parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlInt32 _fKTimeInterval = SqlInt32.Null;

        /// <summary>
        /// Gets or sets the FKTimeInterval parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlInt32 PIn_FKTimeInterval
        {
            get { return _fKTimeInterval; }
            set
            {
                _fKTimeInterval = value;
                _fKTimeIntervalSet = true;
            }
        }

        /// <summary>
        /// Stores the FullANI parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlString _fullANI = SqlString.Null;

        /// <summary>
        /// Gets or sets the FullANI parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlString PIn_FullANI
        {
            get { return _fullANI; }
            set
            {
                _fullANI = value;
                _fullANISet = true;
            }
        }

        /// <summary>
        /// Stores the FKQueue parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlGuid _fKQueue = SqlGuid.Null;

        /// <summary>
        /// Gets or sets the FKQueue parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlGuid PIn_FKQueue
        {
            get { return _fKQueue; }
            set
            {
                _fKQueue = value;
                _fKQueueSet = true;
            }
        }

        /// <summary>
        /// Stores the TimeToAbandon parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlInt32 _timeToAbandon = SqlInt32.Null;

        /// <summary>
        /// Gets or sets the TimeToAbandon parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlInt32 PIn_TimeToAbandon
        {
            get { return _timeToAbandon; }
            set
            {
                _timeToAbandon = value;
                _timeToAbandonSet = true;
            }
        }

        /// <summary>
        /// Stores the Location parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlString _location = SqlString.Null;

        /// <summary>
        /// Gets or sets the Location parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlString Location
        {
            get { return _location; }
            set
            {
                _location = value;
                _locationSet = true;
            }
        }

        /// <summary>
        /// Stores the CallerName parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlString _callerName = SqlString.Null;

        /// <summary>
        /// Gets or sets the CallerName parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlString CallerName
        {
            get { return _callerName; }
            set
            {
                _callerName = value;
                _callerNameSet = true;
            }
        }

        /// <summary>
        /// Stores the IsUnavailable parameter to be used when executing the
        /// command.
        /// </summary>
        protected SqlBoolean _isUnavailable = SqlBoolean.False;

        /// <summary>
        /// Gets or sets the IsUnavailable parameter to be used when executing the
        /// command. Use this variable to explicitly control the value setting that 
        /// will be passed to the stored procedure as the parameter's value.
        /// </summary>
        public SqlBoolean IsUnavailable
        {
            get { return _isUnavailable; }
            set
            {
                _isUnavailable = value;
                _isUnavailableSet = true;
            }
        }
        #endregion //Public Properties

        #region Execution of the Stored Procedure
        /// <summary>
        /// Executes the Cmd_proc_InsertUpdateData_QueueAbandonByANI stored 
        /// procedure.
        /// </summary>
        public virtual void Execute()
        {
            // A new command and connection are created on each call, so one instance can run
            // Execute repeatedly. Changes made to the properties between calls carry into the next
            // call.
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);

            try
            {
                cmd.Connection = cn;
                // The schema and procedure name are fixed text, so nothing from the caller reaches
                // the command name.
                cmd.CommandText = "[dbo].[" + "proc_InsertUpdateData_QueueAbandonByANI" + "]";
                cmd.CommandType = CommandType.StoredProcedure;

                // Create Parameters
                SqlParameter prm_retval = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                // This must be a ReturnValue parameter so the procedure's RETURN code can be read
                // back after execution. Its name does not need to match anything in the procedure.
                prm_retval.Direction = ParameterDirection.ReturnValue;

                // Create the @MidnightStartDate parameter.
                SqlParameter prm_MidnightStartDate = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                prm_MidnightStartDate.Direction = ParameterDirection.Input;
                // A parameter whose Value is never assigned is left out of the call, so the
                // procedure's own default applies. It is sent only when the property was assigned
                // (even to Null, which goes as a database NULL) or already holds a non-null value.
                if (_midnightStartDateSet || (PIn_MidnightStartDate.IsNull == false))
                    prm_MidnightStartDate.Value = PIn_MidnightStartDate;

                // Create the @FKDayOfWeek parameter.
                SqlParameter prm_FKDayOfWeek = cmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
                prm_FKDayOfWeek.Direction = ParameterDirection.Input;
                if (_fKDayOfWeekSet || (PIn_FKDayOfWeek.IsNull == false))
                    prm_FKDayOfWeek.Value = PIn_FKDayOfWeek;

                // Create the @FKTimeInterval parameter.
                SqlParameter prm_FKTimeInterval = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
                prm_FKTimeInterval.Direction = ParameterDirection.Input;
                if (_fKTimeIntervalSet || (PIn_FKTimeInterval.IsNull == false))
                    prm_FKTimeInterval.Value = PIn_FKTimeInterval;

                // Create the @FullANI parameter.
                SqlParameter prm_FullANI = cmd.Parameters.Add("@FullANI", SqlDbType.VarChar);
                // With an explicit Size, SqlClient trims a longer string to 50 characters before
                // sending it, without raising an error.
                prm_FullANI.Size = 50;
                prm_FullANI.Direction = ParameterDirection.Input;
                if (_fullANISet || (PIn_FullANI.IsNull == false))
                    prm_FullANI.Value = PIn_FullANI;

                // Create the @FKQueue parameter.
                SqlParameter prm_FKQueue = cmd.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
                prm_FKQueue.Direction = ParameterDirection.Input;
                if (_fKQueueSet || (PIn_FKQueue.IsNull == false))
                    prm_FKQueue.Value = PIn_FKQueue;

                // Create the @TimeToAbandon parameter.
                SqlParameter prm_TimeToAbandon = cmd.Parameters.Add("@TimeToAbandon", SqlDbType.Int);
                prm_TimeToAbandon.Direction = ParameterDirection.Input;
                if (_timeToAbandonSet || (PIn_TimeToAbandon.IsNull == false))
                    prm_TimeToAbandon.Value = PIn_TimeToAbandon;

                // Create the @Location parameter.
                SqlParameter prm_Location = cmd.Parameters.Add("@Location", SqlDbType.VarChar);
                // A location longer than 255 characters is trimmed to 255 when sent.
                prm_Location.Size = 255;
                prm_Location.Direction = ParameterDirection.Input;
                if (_locationSet || (Location.IsNull == false))
                    prm_Location.Value = Location;

                // Create the @CallerName parameter.
                SqlParameter prm_CallerName = cmd.Parameters.Add("@CallerName", SqlDbType.VarChar);
                // A caller name longer than 50 characters is trimmed to 50 when sent.
                prm_CallerName.Size = 50;
                prm_CallerName.Direction = ParameterDirection.Input;
                if (_callerNameSet || (CallerName.IsNull == false))
                    prm_CallerName.Value = CallerName;

                // Create the @IsUnavailable parameter.
                SqlParameter prm_IsUnavailable = cmd.Parameters.Add("@IsUnavailable", SqlDbType.Bit);
                prm_IsUnavailable.Direction = ParameterDirection.Input;
                // _isUnavailable starts as SqlBoolean.False and so is never null unless a caller
                // assigns Null. This parameter is therefore sent on every call, as 0 when left
                // untouched.
                if (_isUnavailableSet || (IsUnavailable.IsNull == false))
                    prm_IsUnavailable.Value = IsUnavailable;

                // Open the database connection and execute the command.
                cn.Open();
                // ExecuteNonQuery returns -1 when the procedure reports no row counts, for example
                // under SET NOCOUNT ON. In that case RecordsAffected stays at -1, the same as
                // before any call.
                _recordsAffected = cmd.ExecuteNonQuery();

                // Capture return value.
                if ((prm_retval.Value != null) && (prm_retval.Value != DBNull.Value))
                {
                    // The @RETURN_VALUE parameter is typed Int, so the boxed value is an Int32 and
                    // the direct cast holds.
                    _returnValue = (System.Int32)prm_retval.Value;
                }
            }
            finally
            {
                // Close runs only if Open succeeded. Dispose runs in every case, so the connection
                // goes back to the pool even when opening or executing throws.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        #endregion //Execution of the Stored Procedure

        #region Helper Methods
        /// <summary>
        /// Gets the command text.
        /// </summary>
        /// <returns>
        /// A string containing the command text.
        /// </returns>
        public override string ToString()
        {
            // The dateformat mdy prefix matches the MM/dd/yyyy pattern used below, so the date
            // literal reads month-first whatever the session's default format is.
            StringBuilder cmdText = new StringBuilder("set dateformat mdy;" + "exec [dbo].[" + "proc_InsertUpdateData_QueueAbandonByANI" + "]");
            // SqlDateTime.Value throws SqlNullValueException when the date is Null, so this text
            // can only be built once a start date has been given.
            cmdText.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            cmdText.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
            cmdText.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
            // String and GUID values are wrapped in single quotes as they stand, with no escaping.
            // This text is meant for display and is not what Execute sends.
            cmdText.Append(string.Format(" '{0}' ,", PIn_FullANI));
            cmdText.Append(string.Format(" '{0}' ,", PIn_FKQueue));
            cmdText.Append(string.Format(" {0} ,", PIn_TimeToAbandon));
            cmdText.Append(string.Format(" '{0}' ,", Location));
            cmdText.Append(string.Format(" '{0}' ,", CallerName));
            // SqlBoolean prints as True or False rather than 1 or 0.
            cmdText.Append(string.Format(" {0} ", IsUnavailable));
            return cmdText.ToString();
        }

        /// <summary>
        /// A static method that allows you to execute the stored procedure
        /// without having to create an instance of this class.
        /// </summary>
        /// <param name="connectionString">Specifies the connection string.</param>
        public static void Execute(string connectionString, SqlDateTime midnightStartDate, SqlInt32 fKDayOfWeek, SqlInt32 fKTimeInterval, SqlString fullANI, SqlGuid fKQueue, SqlInt32 timeToAbandon, SqlString location, SqlString callerName, SqlBoolean isUnavailable)
        {
            // The parameterless constructor first loads the default connection string, and the
            // next line then replaces it with the caller's.
            Cmd_proc_InsertUpdateData_QueueAbandonByANI cmd = new Cmd_proc_InsertUpdateData_QueueAbandonByANI();

            cmd.ConnectionString = connectionString;
            // Every property setter raises its "set" flag, so this path sends all nine parameters,
            // Null ones included as database NULL. No procedure defaults apply here.
            cmd.PIn_MidnightStartDate = midnightStartDate;
            cmd.PIn_FKDayOfWeek = fKDayOfWeek;
            cmd.PIn_FKTimeInterval = fKTimeInterval;
            cmd.PIn_FullANI = fullANI;
            cmd.PIn_FKQueue = fKQueue;
            cmd.PIn_TimeToAbandon = timeToAbandon;
            cmd.Location = location;
            cmd.CallerName = callerName;
            cmd.IsUnavailable = isUnavailable;

            cmd.Execute();
        }
        #endregion //Helper Methods
    }
}
