/*
 * Sends one call to the stored procedure dbo.proc_InsertUpdateData_AccountCodePerformanceByPeriod
 * through SqlClient, with twelve input values held as SqlTypes properties. Each property setter
 * records that it was assigned. Execute reads those flags to decide which parameters get a value,
 * and after the call it keeps the row count and the procedure's integer return value on the
 * instance. The static Execute builds a temporary instance with every property assigned and runs
 * it. ToString renders the current values as an equivalent T-SQL exec statement and never touches
 * the database. ConnectionString must be assigned before Execute, because the parameterless
 * constructor leaves it empty.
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
    // Instance wrapper for Stored Procedure : dbo.proc_InsertUpdateData_AccountCodePerformanceByPeriod 
    /// </summary>
    public class Cmd_proc_InsertUpdateData_AccountCodePerformanceByPeriod
    {
        #region Private variables
        // Output return value of the Stored Procedure
        protected int _returnValue	= 0;
        /// <summary>
        /// Each flag turns true the first time its matching property setter runs, and nothing in
        /// this class resets it. Execute treats a true flag as "pass this value", so assigning
        /// SqlInt32.Null or another Null sends SQL NULL instead of leaving the parameter without a
        /// value.
        /// </summary>
        protected bool	_midnightStartDateSet	= false;
		protected bool	_fKDayOfWeekSet	= false;
		protected bool	_fKTimeIntervalSet	= false;
		protected bool	_fKAccountCodeSet	= false;
		protected bool	_aCDCountSet	= false;
		protected bool	_aCDDurationSet	= false;
		protected bool	_nonACDCountSet	= false;
		protected bool	_nonACDDurationSet	= false;
		protected bool	_outboundCountSet	= false;
		protected bool	_outboundDurationSet	= false;
		protected bool	_countSet	= false;
		protected bool	_durationSet	= false;

        // The connection string to be used
        protected string _connectionString	= string.Empty;
		// The number of records affected by the last query
		protected int _recordsAffected		= -1;
		// The types of the input parameters
		protected SqlDateTime _midnightStartDate	= SqlDateTime.Null;
		/// <summary>
		/// Like _midnightStartDate above, every value field starts as its SqlTypes Null. An
		/// untouched property therefore prints as null in ToString, and Execute gives its parameter
		/// no value.
		/// </summary>
		protected SqlInt32 _fKDayOfWeek	= SqlInt32.Null;
		protected SqlInt32 _fKTimeInterval	= SqlInt32.Null;
		protected SqlGuid _fKAccountCode	= SqlGuid.Null;
		protected SqlInt32 _aCDCount	= SqlInt32.Null;
		protected SqlInt32 _aCDDuration	= SqlInt32.Null;
		protected SqlInt32 _nonACDCount	= SqlInt32.Null;
		protected SqlInt32 _nonACDDuration	= SqlInt32.Null;
		protected SqlInt32 _outboundCount	= SqlInt32.Null;
		protected SqlInt32 _outboundDuration	= SqlInt32.Null;
		protected SqlInt32 _count	= SqlInt32.Null;
		protected SqlInt32 _duration	= SqlInt32.Null;
        #endregion

        #region Constructors
        /// <summary>
        /// ConnectionString stays string.Empty here, so a caller using this constructor must set
        /// ConnectionString before Execute. The static Execute does this through its object
        /// initializer.
        /// </summary>
        public Cmd_proc_InsertUpdateData_AccountCodePerformanceByPeriod()
        {}

        /// <summary>
        /// Only stores the string; no connection exists until Execute, and each Execute creates and
        /// opens its own.
        /// </summary>
        public Cmd_proc_InsertUpdateData_AccountCodePerformanceByPeriod(string connectionString)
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
           // Stays 0 until an Execute call gets a non-null return value. If a later call yields
           // none, the earlier value is kept.
           get {return _returnValue;}
        }

		/// <summary>
		/// Number of records affected by the executed query
		/// </summary>
		public int RecordsAffected
		{
		    // Reads -1 until an Execute call completes ExecuteNonQuery. A call that throws before
		    // that point leaves the previous count in place.
		    get {return _recordsAffected;}
		}

		/// <summary>
		/// Each input property pairs a SqlTypes field with a Set flag. The getter returns the
		/// field, and the setter stores the value and raises the flag even when the value is Null.
		/// </summary>
		public SqlDateTime MidnightStartDate
		{
		    get {return _midnightStartDate;}
		    set 
            {
			    _midnightStartDate = value;
			    _midnightStartDateSet = true;
            }
        }

		public SqlInt32 FKDayOfWeek
		{
		    get {return _fKDayOfWeek;}
		    set 
            {
			    _fKDayOfWeek = value;
			    _fKDayOfWeekSet = true;
            }
        }

		public SqlInt32 FKTimeInterval
		{
		    get {return _fKTimeInterval;}
		    set 
            {
			    _fKTimeInterval = value;
			    _fKTimeIntervalSet = true;
            }
        }

		public SqlGuid FKAccountCode
		{
		    get {return _fKAccountCode;}
		    set 
            {
			    _fKAccountCode = value;
			    _fKAccountCodeSet = true;
            }
        }

		public SqlInt32 ACDCount
		{
		    get {return _aCDCount;}
		    set 
            {
			    _aCDCount = value;
			    _aCDCountSet = true;
            }
        }

		public SqlInt32 ACDDuration
		{
		    get {return _aCDDuration;}
		    set 
            {
			    _aCDDuration = value;
			    _aCDDurationSet = true;
            }
        }

		public SqlInt32 NonACDCount
		{
		    get {return _nonACDCount;}
		    set 
            {
			    _nonACDCount = value;
			    _nonACDCountSet = true;
            }
        }

		public SqlInt32 NonACDDuration
		{
		    get {return _nonACDDuration;}
		    set 
            {
			    _nonACDDuration = value;
			    _nonACDDurationSet = true;
            }
        }

		public SqlInt32 OutboundCount
		{
		    get {return _outboundCount;}
		    set 
            {
			    _outboundCount = value;
			    _outboundCountSet = true;
            }
        }

		public SqlInt32 OutboundDuration
		{
		    get {return _outboundDuration;}
		    set 
            {
			    _outboundDuration = value;
			    _outboundDurationSet = true;
            }
        }

		public SqlInt32 Count
		{
		    get {return _count;}
		    set 
            {
			    _count = value;
			    _countSet = true;
            }
        }

		public SqlInt32 Duration
		{
		    get {return _duration;}
		    set 
            {
			    _duration = value;
			    _durationSet = true;
            }
        }

        #endregion

        #region Public Methods
		/// <summary>
		/// Runs the procedure once with a fresh connection and command. It builds every parameter,
		/// then opens the connection, executes, reads the return value, and closes and disposes
		/// both in finally, so exceptions from Open or ExecuteNonQuery reach the caller after
		/// cleanup. Flags and values persist on the instance, so calling it again resends the same
		/// inputs.
		/// </summary>
		public virtual void Execute( )
		{
			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection( ConnectionString);

			try
			{
				myCommand.Connection = myConnection;
		
				myCommand.CommandText = "[dbo].[proc_InsertUpdateData_AccountCodePerformanceByPeriod]";
				// With CommandType.StoredProcedure, SqlClient passes parameters by name, so the
				// order of the Add calls below need not follow the procedure's declaration.
				myCommand.CommandType = CommandType.StoredProcedure;

				// As a ReturnValue parameter, it is filled with the procedure's RETURN status once
				// execution finishes, which is why it is read only after ExecuteNonQuery.
				SqlParameter retval = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
 
				SqlParameter param;
 
				param = myCommand.Parameters.Add( "@MidnightStartDate", SqlDbType.DateTime);
				param.Direction = ParameterDirection.Input;

				// Value is assigned when the setter ran or the field is non-null. Otherwise Value
				// stays null, which SqlClient treats as no value supplied, so the procedure's own
				// default applies if it declares one. The same rule repeats for every parameter
				// below. Example: a fresh instance with only FKDayOfWeek = 3 set sends
				// @FKDayOfWeek = 3 and supplies nothing for the other eleven inputs.
				if(_midnightStartDateSet || !MidnightStartDate.IsNull)
                {
					param.Value = MidnightStartDate;
                }				
 
				param = myCommand.Parameters.Add( "@FKDayOfWeek", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_fKDayOfWeekSet || !FKDayOfWeek.IsNull)
                {
					param.Value = FKDayOfWeek;
                }				
 
				param = myCommand.Parameters.Add( "@FKTimeInterval", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_fKTimeIntervalSet || !FKTimeInterval.IsNull)
                {
					param.Value = FKTimeInterval;
                }				
 
				param = myCommand.Parameters.Add( "@FKAccountCode", SqlDbType.UniqueIdentifier);
				param.Direction = ParameterDirection.Input;

				if(_fKAccountCodeSet || !FKAccountCode.IsNull)
                {
					param.Value = FKAccountCode;
                }				
 
				param = myCommand.Parameters.Add( "@ACDCount", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_aCDCountSet || !ACDCount.IsNull)
                {
					param.Value = ACDCount;
                }				
 
				param = myCommand.Parameters.Add( "@ACDDuration", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_aCDDurationSet || !ACDDuration.IsNull)
                {
					param.Value = ACDDuration;
                }				
 
				param = myCommand.Parameters.Add( "@NonACDCount", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_nonACDCountSet || !NonACDCount.IsNull)
                {
					param.Value = NonACDCount;
                }				
 
				param = myCommand.Parameters.Add( "@NonACDDuration", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_nonACDDurationSet || !NonACDDuration.IsNull)
                {
					param.Value = NonACDDuration;
                }				
 
				param = myCommand.Parameters.Add( "@OutboundCount", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_outboundCountSet || !OutboundCount.IsNull)
                {
					param.Value = OutboundCount;
                }				
 
				param = myCommand.Parameters.Add( "@OutboundDuration", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_outboundDurationSet || !OutboundDuration.IsNull)
                {
					param.Value = OutboundDuration;
                }				
 
				param = myCommand.Parameters.Add( "@Count", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_countSet || !Count.IsNull)
                {
					param.Value = Count;
                }				
 
				param = myCommand.Parameters.Add( "@Duration", SqlDbType.Int);
				param.Direction = ParameterDirection.Input;

				if(_durationSet || !Duration.IsNull)
                {
					param.Value = Duration;
                }				
 
			    // The connection opens only after the whole parameter list is built, just before
			    // the single ExecuteNonQuery; the finally block closes it on every path.
			    myConnection.Open();
			    // This is the affected-row count SQL Server reports for the call, or -1 when the
			    // server reports none. Any result sets the procedure returns are discarded.
			    _recordsAffected = myCommand.ExecuteNonQuery();
 
			    // Both checks skip the int cast when no return status came back, leaving
			    // _returnValue unchanged.
			    if( retval.Value != null &&
				    retval.Value != DBNull.Value)
				    _returnValue = (int) retval.Value;
			}
			finally
			{
                // A failed Open leaves the state closed, so Close is skipped. Connection and
                // command are then disposed whether the call succeeded or threw.
                if (myConnection.State == ConnectionState.Open)
				{
					myConnection.Close();
				}
				myConnection.Dispose();
				myCommand.Dispose();
			}			

		}


		/// <summary>
		/// Assigns every argument through its property, so every Set flag becomes true and each
		/// parameter is sent, with Null arguments going as SQL NULL. The temporary instance is
		/// discarded, so ReturnValue and RecordsAffected are not available to the caller, and
		/// exceptions from the instance Execute propagate unchanged.
		/// </summary>
		public static void Execute(
		    string connectionString,
			SqlDateTime midnightStartDate,
			SqlInt32 fKDayOfWeek,
			SqlInt32 fKTimeInterval,
			SqlGuid fKAccountCode,
			SqlInt32 aCDCount,
			SqlInt32 aCDDuration,
			SqlInt32 nonACDCount,
			SqlInt32 nonACDDuration,
			SqlInt32 outboundCount,
			SqlInt32 outboundDuration,
			SqlInt32 count,
			SqlInt32 duration
			)
		{
		    // The parameterless constructor leaves ConnectionString empty, and the initializer
		    // sets it to connectionString before Execute runs.
		    new Cmd_proc_InsertUpdateData_AccountCodePerformanceByPeriod()
		    {
	            ConnectionString = connectionString,
		    	MidnightStartDate = midnightStartDate,
		    	FKDayOfWeek = fKDayOfWeek,
		    	FKTimeInterval = fKTimeInterval,
		    	FKAccountCode = fKAccountCode,
		    	ACDCount = aCDCount,
		    	ACDDuration = aCDDuration,
		    	NonACDCount = nonACDCount,
		    	NonACDDuration = nonACDDuration,
		    	OutboundCount = outboundCount,
		    	OutboundDuration = outboundDuration,
		    	Count = count,
		    	Duration = duration
		    	}.Execute(
		    	);
		}
        #endregion

        /// <summary>
        /// Builds T-SQL text for the call from the current property values alone. The Set flags are
        /// ignored, so an unassigned property and one assigned Null both print as null. Arguments
        /// are positional, in the procedure's parameter order as used by Execute.
        /// </summary>
        public override string ToString()
        {
			// set dateformat mdy makes the server read the quoted date below as month/day/year,
			// which matches the MM/dd/yyyy pattern used for MidnightStartDate.
			StringBuilder sb = new StringBuilder( "set dateformat mdy;exec [dbo].[proc_InsertUpdateData_AccountCodePerformanceByPeriod]");

				if(MidnightStartDate.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					// InvariantCulture keeps the separators exactly as in the pattern whatever the
					// thread culture is. The result is quoted as a string literal.
					sb.Append(string.Format(" '{0}',",
						MidnightStartDate.Value.ToString(
						"MM/dd/yyyy HH:mm:ss",
						CultureInfo.InvariantCulture)));
                }
 
				if(FKDayOfWeek.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					// SqlInt32 formats as its plain integer and stays unquoted, so a value of 3
					// becomes " 3,".
					sb.Append(string.Format(" {0},",FKDayOfWeek));
                }
 
				if(FKTimeInterval.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",FKTimeInterval));
                }
 
				if(FKAccountCode.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					// The GUID is quoted so the server converts the text to uniqueidentifier.
					sb.Append(string.Format(" '{0}',",FKAccountCode));
                }
 
				if(ACDCount.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",ACDCount));
                }
 
				if(ACDDuration.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",ACDDuration));
                }
 
				if(NonACDCount.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",NonACDCount));
                }
 
				if(NonACDDuration.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",NonACDDuration));
                }
 
				if(OutboundCount.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",OutboundCount));
                }
 
				if(OutboundDuration.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",OutboundDuration));
                }
 
				if(Count.IsNull)
                {
					sb.Append(" null, ");
                }
				else 
                {
					sb.Append(string.Format(" {0},",Count));
                }
 
				// The last argument carries no trailing comma. Example: with only Count = 5 and
				// Duration = 60 set, the text ends with "null,  5, 60".
				if(Duration.IsNull)
                {
					sb.Append(" null ");
                }
				else 
                {
					sb.Append(string.Format(" {0}",Duration));
                }
 

			return sb.ToString();
        }
    }
}
