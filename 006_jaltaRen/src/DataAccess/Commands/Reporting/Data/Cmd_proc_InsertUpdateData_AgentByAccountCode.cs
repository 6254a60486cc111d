/*
 * Calls the stored procedure dbo.proc_InsertUpdateData_AgentByAccountCode with seven inputs held
 * in PIn_ properties. Setters mark each value as assigned. Execute turns assigned or non-null
 * values into SqlClient parameters and records the row count and return value. ToString renders an
 * exec statement without contacting the server. The parameterless constructor takes its connection
 * string from ConnectionUtilty.GetConnectionString, and the static Execute then replaces it with
 * the one passed in.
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
    // Instance wrapper for Stored Procedure : dbo.proc_InsertUpdateData_AgentByAccountCode 
    /// </summary>
    public class Cmd_proc_InsertUpdateData_AgentByAccountCode
    {
        #region Private variables
        // Output return value of the Stored Procedure
        protected int _returnValue	= 0;
        /// <summary>
        /// Each flag is raised by its PIn_ setter and read by Execute. Once raised it stays raised
        /// for the life of the instance, so reusing the object resends that value.
        /// </summary>
        protected bool	_midnightStartDateSet	= false;
		protected bool	_fKDayOfWeekSet	= false;
		protected bool	_fKTimeIntervalSet	= false;
		protected bool	_fKAgentSet	= false;
		protected bool	_fKAccountCodeSet	= false;
		protected bool	_aCDCountSet	= false;
		protected bool	_aCDDurationSet	= false;

        // The connection string to be used
        protected string _connectionString	= string.Empty;
		// The number of records affected by the last query
		protected int _recordsAffected		= -1;
		// The types of the input parameters
		protected SqlDateTime _midnightStartDate	= SqlDateTime.Null;
		/// <summary>
		/// _fKAgent and _fKAccountCode are SqlGuid and go to uniqueidentifier parameters. The date
		/// goes to a DateTime parameter, and the remaining fields go to int parameters.
		/// </summary>
		protected SqlInt32 _fKDayOfWeek	= SqlInt32.Null;
		protected SqlInt32 _fKTimeInterval	= SqlInt32.Null;
		protected SqlGuid _fKAgent	= SqlGuid.Null;
		protected SqlGuid _fKAccountCode	= SqlGuid.Null;
		protected SqlInt32 _aCDCount	= SqlInt32.Null;
		protected SqlInt32 _aCDDuration	= SqlInt32.Null;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor using the default connection string
        /// </summary>
        public Cmd_proc_InsertUpdateData_AgentByAccountCode()
	        : this (jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Only stores the string; each Execute builds and opens its own connection from it.
        /// </summary>
        public Cmd_proc_InsertUpdateData_AgentByAccountCode(string connectionString)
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

		public SqlGuid PIn_FKAccountCode
		{
		    get {return _fKAccountCode;}
		    set 
            {
			    _fKAccountCode = value;
			    _fKAccountCodeSet = true;
            }
        }

		public SqlInt32 PIn_ACDCount
		{
		    get {return _aCDCount;}
		    set 
            {
			    _aCDCount = value;
			    _aCDCountSet = true;
            }
        }

		public SqlInt32 PIn_ACDDuration
		{
		    get {return _aCDDuration;}
		    set 
            {
			    _aCDDuration = value;
			    _aCDDurationSet = true;
            }
        }

        #endregion

        #region Public Methods
		public virtual void Execute( )
		{
			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection( ConnectionString);

			try
			{
				myCommand.Connection = myConnection;
		
				myCommand.CommandText = "[dbo].[proc_InsertUpdateData_AgentByAccountCode]";
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter retval = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
 
				SqlParameter param;
 
				param = myCommand.Parameters.Add( "@MidnightStartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;

				// A parameter left without a Value counts as unsupplied, so the procedure's
				// default applies if it has one. For example, a fresh instance with only
				// PIn_FKAgent set gives a value to @FKAgent alone.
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
 
				param = myCommand.Parameters.Add( "@FKAccountCode", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;

				if(_fKAccountCodeSet || !PIn_FKAccountCode.IsNull)
                {
					param.Value = PIn_FKAccountCode;
                }				
 
				param = myCommand.Parameters.Add( "@ACDCount", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_aCDCountSet || !PIn_ACDCount.IsNull)
                {
					param.Value = PIn_ACDCount;
                }				
 
				param = myCommand.Parameters.Add( "@ACDDuration", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_aCDDurationSet || !PIn_ACDDuration.IsNull)
                {
					param.Value = PIn_ACDDuration;
                }				
 
			    myConnection.Open();
			    _recordsAffected = myCommand.ExecuteNonQuery();
 
			    // When no return status arrives, _returnValue keeps its previous content, which is
			    // 0 on a fresh instance.
			    if( retval.Value != null &&
				    retval.Value != DBNull.Value)
				    _returnValue = (int) retval.Value;
			}
			finally
			{
                // Close runs only if Open succeeded; disposal happens on every path.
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
        /// Every value is formatted without a null check. PIn_MidnightStartDate must be non-null,
        /// because .Value on a Null SqlDateTime throws SqlNullValueException. Other Null values
        /// print as whatever text their SqlTypes ToString gives for Null. The Set flags play no
        /// part here.
        /// </summary>
        public override string ToString()
        {
			StringBuilder sb = new StringBuilder( "set dateformat mdy;exec [dbo].[proc_InsertUpdateData_AgentByAccountCode]");

				// The MM/dd/yyyy HH:mm:ss pattern with InvariantCulture matches the set dateformat
				// mdy prefix.
				sb.Append(string.Format(" '{0}' ,",PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
					sb.Append(string.Format(" {0} ,",PIn_FKDayOfWeek));
					sb.Append(string.Format(" {0} ,",PIn_FKTimeInterval));
					// GUIDs are wrapped in quotes so the server reads them as uniqueidentifier
					// text.
					sb.Append(string.Format(" '{0}' ,",PIn_FKAgent));
					sb.Append(string.Format(" '{0}' ,",PIn_FKAccountCode));
					// Integers stay bare, so PIn_ACDCount = 12 appears as " 12 ,".
					sb.Append(string.Format(" {0} ,",PIn_ACDCount));
					// This is the final argument, so no comma follows it.
					sb.Append(string.Format(" {0} ",PIn_ACDDuration));
			return sb.ToString();
        }
		/// <summary>
		/// Assigns all seven properties, so every flag is raised and every parameter is sent, with
		/// Null arguments going as SQL NULL. The instance is dropped after Execute, so its
		/// ReturnValue and RecordsAffected never reach the caller.
		/// </summary>
		public static void Execute(
		    string connectionString,
			SqlDateTime midnightStartDate,
			SqlInt32 fKDayOfWeek,
			SqlInt32 fKTimeInterval,
			SqlGuid fKAgent,
			SqlGuid fKAccountCode,
			SqlInt32 aCDCount,
			SqlInt32 aCDDuration
			)
		{
		    // The parameterless constructor still calls ConnectionUtilty.GetConnectionString, and
		    // the initializer then overwrites ConnectionString with the argument.
		    new Cmd_proc_InsertUpdateData_AgentByAccountCode()
		    {
	            ConnectionString = connectionString,
		    	PIn_MidnightStartDate = midnightStartDate,
		    	PIn_FKDayOfWeek = fKDayOfWeek,
		    	PIn_FKTimeInterval = fKTimeInterval,
		    	PIn_FKAgent = fKAgent,
		    	PIn_FKAccountCode = fKAccountCode,
		    	PIn_ACDCount = aCDCount,
		    	PIn_ACDDuration = aCDDuration
		    	}.Execute(
		    	);
		}
    }
}
