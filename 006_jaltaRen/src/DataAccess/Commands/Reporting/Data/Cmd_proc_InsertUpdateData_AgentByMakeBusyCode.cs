/*
 * Calls the stored procedure dbo.proc_InsertUpdateData_AgentByMakeBusyCode with seven inputs. Each
 * PIn_ setter stores a SqlTypes value and raises a matching flag. Execute uses those flags to
 * choose which parameters carry values, then saves the affected-row count and the integer return
 * status on the instance. ToString builds a T-SQL exec text from the same values and does not run
 * it. The static Execute creates an instance through the parameterless constructor, overrides its
 * connection string, and assigns and runs everything in one call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;


namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    // Instance wrapper for Stored Procedure : dbo.proc_InsertUpdateData_AgentByMakeBusyCode 
    /// </summary>
    public class Cmd_proc_InsertUpdateData_AgentByMakeBusyCode
    {
        #region Private variables
        // Output return value of the Stored Procedure
        protected int _returnValue	= 0;
        /// <summary>
        /// A flag turns true when its PIn_ setter runs, even for a Null value. This lets Execute
        /// tell "explicitly Null" from "never assigned".
        /// </summary>
        protected bool	_midnightStartDateSet	= false;
		protected bool	_fKDayOfWeekSet	= false;
		protected bool	_fKTimeIntervalSet	= false;
		protected bool	_fKAgentSet	= false;
		protected bool	_fKMakeBusySet	= false;
		protected bool	_mkBusyCountSet	= false;
		protected bool	_mkBusyDurationSet	= false;

        // The connection string to be used
        protected string _connectionString	= string.Empty;
		// The number of records affected by the last query
		protected int _recordsAffected		= -1;
		// The types of the input parameters
		protected SqlDateTime _midnightStartDate	= SqlDateTime.Null;
		/// <summary>
		/// _fKAgent and _fKMakeBusy feed uniqueidentifier parameters. The count and duration fields
		/// feed int parameters.
		/// </summary>
		protected SqlInt32 _fKDayOfWeek	= SqlInt32.Null;
		protected SqlInt32 _fKTimeInterval	= SqlInt32.Null;
		protected SqlGuid _fKAgent	= SqlGuid.Null;
		protected SqlGuid _fKMakeBusy	= SqlGuid.Null;
		protected SqlInt32 _mkBusyCount	= SqlInt32.Null;
		protected SqlInt32 _mkBusyDuration	= SqlInt32.Null;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor using the default connection string
        /// </summary>
        public Cmd_proc_InsertUpdateData_AgentByMakeBusyCode()
	        : this (jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Stores the string without opening anything. A new SqlConnection is built from it on each
        /// Execute.
        /// </summary>
        public Cmd_proc_InsertUpdateData_AgentByMakeBusyCode(string connectionString)
	    {
    	    this.ConnectionString = connectionString;
	    }

        #endregion

        #region Public Properties
        /// <summary>
        /// Connection string to be used
        /// </summary>
        public string ConnectionString
	    {
    	    get{ return _connectionString;}
            set{ _connectionString = value;}
	    }
       
        /// <summary>
        /// Return value of the Stored Procedure
        /// </summary>
        public int ReturnValue
        {
           get {return _returnValue;}
        }

		/// <summary>
		/// Number of records affected by the executed query
		/// </summary>
		public int RecordsAffected
		{
		    get {return _recordsAffected;}
		}

		/// <summary>
		/// The getter returns the stored field, and the setter stores the value and marks it for
		/// sending.
		/// </summary>
		public SqlDateTime PIn_MidnightStartDate
		{
		    get {return _midnightStartDate;}
		    set 
            {
			    _midnightStartDate = value;
			    _midnightStartDateSet = true;
            }
        }

		public SqlInt32 PIn_FKDayOfWeek
		{
		    get {return _fKDayOfWeek;}
		    set 
            {
			    _fKDayOfWeek = value;
			    _fKDayOfWeekSet = true;
            }
        }

		public SqlInt32 PIn_FKTimeInterval
		{
		    get {return _fKTimeInterval;}
		    set 
            {
			    _fKTimeInterval = value;
			    _fKTimeIntervalSet = true;
            }
        }

		public SqlGuid PIn_FKAgent
		{
		    get {return _fKAgent;}
		    set 
            {
			    _fKAgent = value;
			    _fKAgentSet = true;
            }
        }

		public SqlGuid PIn_FKMakeBusy
		{
		    get {return _fKMakeBusy;}
		    set 
            {
			    _fKMakeBusy = value;
			    _fKMakeBusySet = true;
            }
        }

		public SqlInt32 PIn_MkBusyCount
		{
		    get {return _mkBusyCount;}
		    set 
            {
			    _mkBusyCount = value;
			    _mkBusyCountSet = true;
            }
        }

		public SqlInt32 PIn_MkBusyDuration
		{
		    get {return _mkBusyDuration;}
		    set 
            {
			    _mkBusyDuration = value;
			    _mkBusyDurationSet = true;
            }
        }

        #endregion

        #region Public Methods
		/// <summary>
		/// Creates a fresh command and connection for each call. Parameters are added first and the
		/// connection is opened just before ExecuteNonQuery. The finally block closes and disposes
		/// both whether or not an exception escapes to the caller.
		/// </summary>
		public virtual void Execute( )
		{
			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection( ConnectionString);

			try
			{
				myCommand.Connection = myConnection;
		
				myCommand.CommandText = "[dbo].[proc_InsertUpdateData_AgentByMakeBusyCode]";
				myCommand.CommandType = CommandType.StoredProcedure;

				// Read only after execution, since SqlClient fills a ReturnValue parameter once
				// the procedure finishes.
				SqlParameter retval = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
 
				SqlParameter param;
 
				param = myCommand.Parameters.Add( "@MidnightStartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;

				// Value is set only when the setter ran or the field is non-null. An unset Value
				// is treated as not supplied, so the procedure's default, if any, is used. A
				// property assigned Null is sent as SQL NULL.
				if(_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
                {
					param.Value = PIn_MidnightStartDate;
                }				
 
				param = myCommand.Parameters.Add( "@FKDayOfWeek", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_fKDayOfWeekSet || !PIn_FKDayOfWeek.IsNull)
                {
					param.Value = PIn_FKDayOfWeek;
                }				
 
				param = myCommand.Parameters.Add( "@FKTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
                {
					param.Value = PIn_FKTimeInterval;
                }				
 
				param = myCommand.Parameters.Add( "@FKAgent", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;

				if(_fKAgentSet || !PIn_FKAgent.IsNull)
                {
					param.Value = PIn_FKAgent;
                }				
 
				param = myCommand.Parameters.Add( "@FKMakeBusy", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;

				if(_fKMakeBusySet || !PIn_FKMakeBusy.IsNull)
                {
					param.Value = PIn_FKMakeBusy;
                }				
 
				param = myCommand.Parameters.Add( "@MkBusyCount", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_mkBusyCountSet || !PIn_MkBusyCount.IsNull)
                {
					param.Value = PIn_MkBusyCount;
                }				
 
				param = myCommand.Parameters.Add( "@MkBusyDuration", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_mkBusyDurationSet || !PIn_MkBusyDuration.IsNull)
                {
					param.Value = PIn_MkBusyDuration;
                }				
 
			    // The connection opens only after the full parameter list exists, immediately
			    // before the single ExecuteNonQuery.
			    myConnection.Open();
			    _recordsAffected = myCommand.ExecuteNonQuery();
 
			    // If the return status is null or DBNull, the cast is skipped and _returnValue
			    // keeps its earlier value.
			    if( retval.Value != null &&
				    retval.Value != DBNull.Value)
				    _returnValue = (int) retval.Value;
			}
			finally
			{
                // The state check skips Close when Open never succeeded; both objects are disposed
                // on every path.
                if (myConnection.State == ConnectionState.Open)
				{
					myConnection.Close();
				}
				myConnection.Dispose();
				myCommand.Dispose();
			}			

		}


        #endregion

        /// <summary>
        /// Formats every property unconditionally and ignores the Set flags. A Null
        /// PIn_MidnightStartDate makes .Value throw SqlNullValueException, and other Null values
        /// appear as their SqlTypes ToString text.
        /// </summary>
        public override string ToString()
        {
			StringBuilder sb = new StringBuilder( "set dateformat mdy;exec [dbo].[proc_InsertUpdateData_AgentByMakeBusyCode]");

				// The invariant MM/dd/yyyy HH:mm:ss pattern lines up with set dateformat mdy at
				// the start of the text.
				sb.Append(string.Format(" '{0}' ,",PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
					sb.Append(string.Format(" {0} ,",PIn_FKDayOfWeek));
					sb.Append(string.Format(" {0} ,",PIn_FKTimeInterval));
					// GUIDs are quoted and integers are not; PIn_MkBusyCount = 4 appears as " 4
					// ,".
					sb.Append(string.Format(" '{0}' ,",PIn_FKAgent));
					sb.Append(string.Format(" '{0}' ,",PIn_FKMakeBusy));
					sb.Append(string.Format(" {0} ,",PIn_MkBusyCount));
					// As the final positional argument it has no trailing comma.
					sb.Append(string.Format(" {0} ",PIn_MkBusyDuration));
			return sb.ToString();
        }
		/// <summary>
		/// Assigns all seven properties, so every parameter is sent, with Null arguments as SQL
		/// NULL. The instance is discarded afterwards, so ReturnValue and RecordsAffected are lost
		/// to the caller, while exceptions still propagate.
		/// </summary>
		public static void Execute(
		    string connectionString,
			SqlDateTime midnightStartDate,
			SqlInt32 fKDayOfWeek,
			SqlInt32 fKTimeInterval,
			SqlGuid fKAgent,
			SqlGuid fKMakeBusy,
			SqlInt32 mkBusyCount,
			SqlInt32 mkBusyDuration
			)
		{
		    // ConnectionUtilty.GetConnectionString runs in the parameterless constructor before
		    // the initializer replaces ConnectionString with the argument.
		    new Cmd_proc_InsertUpdateData_AgentByMakeBusyCode()
		    {
	            ConnectionString = connectionString,
		    	PIn_MidnightStartDate = midnightStartDate,
		    	PIn_FKDayOfWeek = fKDayOfWeek,
		    	PIn_FKTimeInterval = fKTimeInterval,
		    	PIn_FKAgent = fKAgent,
		    	PIn_FKMakeBusy = fKMakeBusy,
		    	PIn_MkBusyCount = mkBusyCount,
		    	PIn_MkBusyDuration = mkBusyDuration
		    	}.Execute(
		    	);
		}
    }
}
