/*
 * Wraps one call to the stored procedure [dbo].[proc_InsertUpdateData_DeviceByDevice]. Callers
 * fill the ten PIn_ properties and then call Execute, which turns them into SqlCommand parameters,
 * runs the procedure on a fresh connection, and keeps the return code and row count for
 * ReturnValue and RecordsAffected. Each property setter records in a matching flag that it was
 * assigned, and Execute reads those flags to decide which parameters get a value. ToString renders
 * the same call as T-SQL text, and the static Execute fills and runs an instance in one step. No
 * connection is held between calls, because Execute creates and releases its own each time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    public class Cmd_proc_InsertUpdateData_DeviceByDevice
    {
        protected string _connectionString = String.Empty;
        /// <summary>
        /// Stays 0 until a run returns a non-null return code; a later run whose return code is
        /// null leaves the earlier value in place.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// The -1 means "not executed yet". It is overwritten only when ExecuteNonQuery completes,
        /// so it stays -1, or keeps an older count, if a run throws first.
        /// </summary>
        protected int _recordsAffected = -1;

        #region Private Variables
        //Setters
        protected bool _midnightStartDateSet = false;
        /// <summary>
        /// Each of these flags turns true the first time its property setter runs and is never
        /// reset, even when the assigned value is SQL null; Execute uses them to tell "assigned
        /// null" from "never assigned".
        /// </summary>
        protected bool _fKDayOfWeekSet = false;
        protected bool _fKDevice1Set = false;
        protected bool _fKDeviceType1Set = false;
        protected bool _fKDevice2Set = false;
        protected bool _fKDeviceType2Set = false;
        protected bool _aCDCountSet = false;
        protected bool _aCDDurationSet = false;
        protected bool _timeToAnsSet = false;
        protected bool _requeueCountSet = false;

        //Arguments
        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
        /// <summary>
        /// Every argument starts as SQL null, so reading a property before assigning it returns a
        /// null value rather than 0 or an empty Guid.
        /// </summary>
        protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
        protected SqlGuid _fKDevice1 = SqlGuid.Null;
        protected SqlInt32 _fKDeviceType1 = SqlInt32.Null;
        protected SqlGuid _fKDevice2 = SqlGuid.Null;
        protected SqlInt32 _fKDeviceType2 = SqlInt32.Null;
        protected SqlInt32 _aCDCount = SqlInt32.Null;
        protected SqlInt32 _aCDDuration = SqlInt32.Null;
        protected SqlInt32 _timeToAns = SqlInt32.Null;
        protected SqlInt32 _requeueCount = SqlInt32.Null;
        #endregion

        #region Constructors
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString(); the static
        /// Execute uses this constructor and then replaces that string.
        /// </summary>
        public Cmd_proc_InsertUpdateData_DeviceByDevice() : this(ConnectionUtilty.GetConnectionString())
        {

        }

        /// <summary>
        /// The string is stored as given; a malformed one only surfaces when Execute builds or
        /// opens the SqlConnection.
        /// </summary>
        public Cmd_proc_InsertUpdateData_DeviceByDevice(string connectionString)
        {
            this.ConnectionString = connectionString;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the value of the <c>ConnectionString</c> used by the instance of the <see cref="Cmd_proc_InsertUpdateData_DeviceByDevice"/>.
        /// </summary>
        /// <value>The connection string specifying the data source.</value>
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
        /// Holds the procedure's integer return code from the last run that supplied one, or 0 if
        /// none has been read yet.
        /// </summary>
        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        /// <summary>
        /// Reports the count that ExecuteNonQuery returned on the last completed run, or -1 before
        /// any run.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }

        public SqlDateTime PIn_MidnightStartDate
        {
            get
            {
                return _midnightStartDate;
            }
            set
            {
                _midnightStartDate = value;
                _midnightStartDateSet = true;
            }
        }

        public SqlInt32 PIn_FKDayOfWeek
        {
            get
            {
                return _fKDayOfWeek;
            }
            set
            {
                _fKDayOfWeek = value;
                _fKDayOfWeekSet = true;
            }
        }

        public SqlGuid PIn_FKDevice1
        {
            get
            {
                return _fKDevice1;
            }
            set
            {
                _fKDevice1 = value;
                _fKDevice1Set = true;
            }
        }

        public SqlInt32 PIn_FKDeviceType1
        {
            get
            {
                return _fKDeviceType1;
            }
            set
            {
                _fKDeviceType1 = value;
                _fKDeviceType1Set = true;
            }
        }

        public SqlGuid PIn_FKDevice2
        {
            get
            {
                return _fKDevice2;
            }
            set
            {
                _fKDevice2 = value;
                _fKDevice2Set = true;
            }
        }

        public SqlInt32 PIn_FKDeviceType2
        {
            get
            {
                return _fKDeviceType2;
            }
            set
            {
                _fKDeviceType2 = value;
                _fKDeviceType2Set = true;
            }
        }

        public SqlInt32 PIn_ACDCount
        {
            get
            {
                return _aCDCount;
            }
            set
            {
                _aCDCount = value;
                _aCDCountSet = true;
            }
        }

        public SqlInt32 PIn_ACDDuration
        {
            get
            {
                return _aCDDuration;
            }
            set
            {
                _aCDDuration = value;
                _aCDDurationSet = true;
            }
        }

        public SqlInt32 PIn_TimeToAns
        {
            get
            {
                return _timeToAns;
            }
            set
            {
                _timeToAns = value;
                _timeToAnsSet = true;
            }
        }

        public SqlInt32 PIn_RequeueCount
        {
            get
            {
                return _requeueCount;
            }
            set
            {
                _requeueCount = value;
                _requeueCountSet = true;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a new command and connection on each call, so property changes made between calls
        /// take effect on the next run. Exceptions from opening the connection or running the
        /// procedure reach the caller after the finally block has released both objects.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(this.ConnectionString);
            try
            {
                myCommand.Connection = myConnection;
                myCommand.CommandText = "[dbo].[proc_InsertUpdateData_DeviceByDevice]";
                myCommand.CommandType = CommandType.StoredProcedure;

                // The server fills this return-value parameter once ExecuteNonQuery finishes, and
                // the code below reads it.
                SqlParameter returnParm = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParm.Direction = ParameterDirection.ReturnValue;

                SqlParameter Parm;
                Parm = myCommand.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                Parm.Direction = ParameterDirection.Input;
                // A parameter gets a Value only if its property was assigned or holds a non-null
                // value. SqlClient treats a parameter left without a value as not supplied, so the
                // procedure's own default applies, or the call fails if the procedure declares
                // none. A parameter assigned SQL null is sent as NULL instead.
                if (_midnightStartDateSet || !this.PIn_MidnightStartDate.IsNull)
                    Parm.Value = this.PIn_MidnightStartDate;

                Parm = myCommand.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
                Parm.Direction = ParameterDirection.Input;
                if (_fKDayOfWeekSet || !this.PIn_FKDayOfWeek.IsNull)
                    Parm.Value = this.PIn_FKDayOfWeek;

                Parm = myCommand.Parameters.Add("@FKDevice1", SqlDbType.UniqueIdentifier);
                Parm.Direction = ParameterDirection.Input;
                if (_fKDevice1Set || !this.PIn_FKDevice1.IsNull)
                    Parm.Value = this.PIn_FKDevice1;

                Parm = myCommand.Parameters.Add("@FKDeviceType1", SqlDbType.Int);
                Parm.Direction = ParameterDirection.Input;
                if (_fKDeviceType1Set || !this.PIn_FKDeviceType1.IsNull)
                    Parm.Value = this.PIn_FKDeviceType1;

                Parm = myCommand.Parameters.Add("@FKDevice2", SqlDbType.UniqueIdentifier);
                Parm.Direction = ParameterDirection.Input;
                if (_fKDevice2Set || !this.PIn_FKDevice2.IsNull)
                    Parm.Value = this.PIn_FKDevice2;

                Parm = myCommand.Parameters.Add("@FKDeviceType2", SqlDbType.Int);
                Parm.Direction = ParameterDirection.Input;
                if (_fKDeviceType2Set || !this.PIn_FKDeviceType2.IsNull)
                    Parm.Value = this.PIn_FKDeviceType2;

                Parm = myCommand.Parameters.Add("@ACDCount", SqlDbType.Int);
                Parm.Direction = ParameterDirection.Input;
                if (_aCDCountSet || !this.PIn_ACDCount.IsNull)
                    Parm.Value = this.PIn_ACDCount;

                Parm = myCommand.Parameters.Add("@ACDDuration", SqlDbType.Int);
                Parm.Direction = ParameterDirection.Input;
                if (_aCDDurationSet || !this.PIn_ACDDuration.IsNull)
                    Parm.Value = this.PIn_ACDDuration;

                Parm = myCommand.Parameters.Add("@TimeToAns", SqlDbType.Int);
                Parm.Direction = ParameterDirection.Input;
                if (_timeToAnsSet || !this.PIn_TimeToAns.IsNull)
                    Parm.Value = this.PIn_TimeToAns;

                Parm = myCommand.Parameters.Add("@RequeueCount", SqlDbType.Int);
                Parm.Direction = ParameterDirection.Input;
                if (_requeueCountSet || !this.PIn_RequeueCount.IsNull)
                    Parm.Value = this.PIn_RequeueCount;

                // The connection is opened only after every parameter is built, so it stays open
                // just for the call itself.
                myConnection.Open();

                _recordsAffected = myCommand.ExecuteNonQuery();

                // The return code is copied only when the server supplied one; otherwise
                // _returnValue keeps whatever it held before.
                if (returnParm.Value != null && returnParm.Value != System.DBNull.Value)
                    _returnValue = (int)returnParm.Value;
            }
            finally
            {
                // Close is called only when Open succeeded. Dispose runs either way, so the
                // connection and the command are released even when Open or ExecuteNonQuery
                // throws.
                if(myConnection.State == ConnectionState.Open)
                {
                    myConnection.Close();
                }
                myConnection.Dispose();
                myCommand.Dispose();
            }
        }

        /// <summary>
        /// Produces a readable T-SQL equivalent of the call, with the arguments in the same order
        /// as Execute's parameters. It reads PIn_MidnightStartDate.Value, so the date must be
        /// non-null here. The text is only returned, never run.
        /// </summary>
        public override string ToString()
        {
            // "set dateformat mdy" makes the server read the quoted date month first, matching the
            // MM/dd/yyyy pattern used to format it below.
            StringBuilder builder = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_DeviceByDevice]");
            // The invariant culture keeps the separators as '/' and ':' whatever the machine's
            // culture is. HH gives 24-hour time, so an afternoon value shows as 15:30:00 rather
            // than 03:30:00.
            builder.Append(String.Format(" '{0}' ,",this.PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            builder.Append(String.Format(" {0} ,",this.PIn_FKDayOfWeek));
            // Guid arguments are wrapped in single quotes, while the integer arguments on the
            // other lines are written bare.
            builder.Append(String.Format(" '{0}' ,",this.PIn_FKDevice1));
            builder.Append(String.Format(" {0} ,",this.PIn_FKDeviceType1));
            builder.Append(String.Format(" '{0}' ,",this.PIn_FKDevice2));
            builder.Append(String.Format(" {0} ,",this.PIn_FKDeviceType2));
            builder.Append(String.Format(" {0} ,",this.PIn_ACDCount));
            builder.Append(String.Format(" {0} ,",this.PIn_ACDDuration));
            builder.Append(String.Format(" {0} ,",this.PIn_TimeToAns));
            // The last argument has no trailing comma, which closes the argument list.
            builder.Append(String.Format(" {0} ",this.PIn_RequeueCount));
            return builder.ToString();
        }

        /// <summary>
        /// Creates, fills and runs a throwaway instance in one call. Because every property is
        /// assigned, every flag is set and every parameter is sent, with SQL null passed as NULL.
        /// The instance is not returned, so its ReturnValue and RecordsAffected are discarded.
        /// </summary>
        public static void Execute(
            string connectionString, 
            SqlDateTime midnightStartDate, 
            SqlInt32 fKDayOfWeek, 
            SqlGuid fKDevice1, 
            SqlInt32 fKDeviceType1, 
            SqlGuid fKDevice2, 
            SqlInt32 fKDeviceType2, 
            SqlInt32 aCDCount, 
            SqlInt32 aCDDuration, 
            SqlInt32 timeToAns, 
            SqlInt32 requeueCount)
        {
            Cmd_proc_InsertUpdateData_DeviceByDevice command = new Cmd_proc_InsertUpdateData_DeviceByDevice();
            // Replaces the string picked by the parameterless constructor with the one passed in.
            command.ConnectionString = connectionString;
            command.PIn_MidnightStartDate = midnightStartDate;
            command.PIn_FKDayOfWeek = fKDayOfWeek;
            command.PIn_FKDevice1 = fKDevice1;
            command.PIn_FKDeviceType1 = fKDeviceType1;
            command.PIn_FKDevice2 = fKDevice2;
            command.PIn_FKDeviceType2 = fKDeviceType2;
            command.PIn_ACDCount = aCDCount;
            command.PIn_ACDDuration = aCDDuration;
            command.PIn_TimeToAns = timeToAns;
            command.PIn_RequeueCount = requeueCount;
            
            //Now run it
            command.Execute();
        }
        #endregion
    }
}
