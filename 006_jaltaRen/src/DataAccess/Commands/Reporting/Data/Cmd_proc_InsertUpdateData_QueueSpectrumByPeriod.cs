/*
 * Wraps one call to the stored procedure [dbo].[proc_InsertUpdateData_QueueSpectrumByPeriod],
 * passing a start date, four keys, a maximum time, a total call count and ten column counts. Each
 * input sits in a Sql-typed field paired with a flag that its property setter raises. Execute
 * turns every field into a named input parameter, opens its own connection, runs the procedure,
 * and stores the affected row count and the procedure's return code on the instance. ToString
 * renders the same call as exec text, and a static Execute overload does set-then-run in one step.
 */
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    using System;
    using System.Text;
    using System.Data;
	using System.Data.SqlTypes;
    using System.Data.SqlClient;

    /// <summary>
    /// Callers set the PIn_ properties, call Execute, then read ReturnValue and RecordsAffected.
    /// The values persist on the instance, so it can be executed again, keeping inputs that were
    /// set earlier.
    /// </summary>
    public class Cmd_proc_InsertUpdateData_QueueSpectrumByPeriod
	{
		#region Constructors
		/// <summary>
		/// Delegates to the string constructor with the result of
		/// ConnectionUtilty.GetConnectionString(), so a bare instance is ready to run without
		/// further setup.
		/// </summary>
		public Cmd_proc_InsertUpdateData_QueueSpectrumByPeriod()
		: this(ConnectionUtilty.GetConnectionString())
		{
		}
		#endregion

		#region Members
		/// <summary>
		/// Read on each Execute to build a fresh SqlConnection; no connection is held between
		/// calls.
		/// </summary>
		protected string   _connectionString        = string.Empty;
		/// <summary>
		/// Stays 0 until an Execute gets a non-null return code, and keeps the last such code
		/// otherwise.
		/// </summary>
		protected int      _returnValue;
		/// <summary>
		/// Starts at -1 and is replaced by the ExecuteNonQuery count, so -1 means Execute has not
		/// completed on this instance.
		/// </summary>
		protected int      _recordsAffected         = (int)-1;

        /// <summary>
        /// Each input is kept as a Sql type that starts Null, with a companion flag. The flag
        /// records that the setter ran, even when the value assigned was Null. That lets Execute
        /// tell an explicit NULL apart from an input that was never touched.
        /// </summary>
        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
        protected bool _midnightStartDateSet = false;

        protected SqlInt32 _fKSpectrumType = SqlInt32.Null;
        protected bool _fKSpectrumTypeSet = false;

        protected SqlInt32 _fKDayofWeek = SqlInt32.Null;
        protected bool _fKDayofWeekSet = false;

        protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
        protected bool _fKTimeIntervalSet = false;

        /// <summary>
        /// Held as SqlGuid because Execute sends it as a UniqueIdentifier parameter rather than an
        /// Int.
        /// </summary>
        protected SqlGuid _fKQueue = SqlGuid.Null;
        protected bool _fKQueueSet = false;

        protected SqlInt32 _maxTimeTo = SqlInt32.Null;
        protected bool _maxTimeToSet = false;

        protected SqlInt32 _totalCalls = SqlInt32.Null;
        protected bool _totalCallsSet = false;

        protected SqlInt32 _column1Count = SqlInt32.Null;
        protected bool _column1CountSet = false;

        protected SqlInt32 _column2Count = SqlInt32.Null;
        protected bool _column2CountSet = false;

        protected SqlInt32 _column3Count = SqlInt32.Null;
        protected bool _column3CountSet = false;

        protected SqlInt32 _column4Count = SqlInt32.Null;
        protected bool _column4CountSet = false;

        protected SqlInt32 _column5Count = SqlInt32.Null;
        protected bool _column5CountSet = false;

        protected SqlInt32 _column6Count = SqlInt32.Null;
        protected bool _column6CountSet = false;

        protected SqlInt32 _column7Count = SqlInt32.Null;
        protected bool _column7CountSet = false;

        protected SqlInt32 _column8Count = SqlInt32.Null;
        protected bool _column8CountSet = false;

        protected SqlInt32 _column9Count = SqlInt32.Null;
        protected bool _column9CountSet = false;

        protected SqlInt32 _column10Count = SqlInt32.Null;
        protected bool _column10CountSet = false;

        #endregion

        #region Public Properties
        /// <summary>
        /// Stores the given string unchanged. No connection is opened until Execute runs.
        /// </summary>
        public Cmd_proc_InsertUpdateData_QueueSpectrumByPeriod(string connectionString)
		{
			ConnectionString = connectionString;
		}

        public string ConnectionString
		{
			set
			{
				_connectionString = value;
			}
			get
			{
				return _connectionString;
			}
		}

		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		/// <summary>
		/// Holds the value of ExecuteNonQuery, which counts rows touched by the procedure's
		/// statements. It is -1 before any run.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
    /// <summary>
    /// Assigning any value, SqlDateTime.Null included, sets _midnightStartDateSet, which makes
    /// Execute supply this parameter.
    /// </summary>
    public SqlDateTime PIn_MidnightStartDate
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

        public SqlInt32 PIn_FKSpectrumType
		{
			set
			{
			    _fKSpectrumType = value;
				_fKSpectrumTypeSet = true;
			}
			get 
			{
				return _fKSpectrumType;
			}
		}

        public SqlInt32 PIn_FKDayofWeek
		{
			set
			{
			    _fKDayofWeek = value;
				_fKDayofWeekSet = true;
			}
			get 
			{
				return _fKDayofWeek;
			}
		}

        public SqlInt32 PIn_FKTimeInterval
		{
			set
			{
			    _fKTimeInterval = value;
				_fKTimeIntervalSet = true;
			}
			get 
			{
				return _fKTimeInterval;
			}
		}

        public SqlGuid PIn_FKQueue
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

        public SqlInt32 PIn_MaxTimeTo
		{
			set
			{
			    _maxTimeTo = value;
				_maxTimeToSet = true;
			}
			get 
			{
				return _maxTimeTo;
			}
		}

        public SqlInt32 PIn_TotalCalls
		{
			set
			{
			    _totalCalls = value;
				_totalCallsSet = true;
			}
			get 
			{
				return _totalCalls;
			}
		}

        /// <summary>
        /// This setter and the nine like it raise their own flag so each column count is supplied
        /// on its own.
        /// </summary>
        public SqlInt32 PIn_Column1Count
		{
			set
			{
			    _column1Count = value;
				_column1CountSet = true;
			}
			get 
			{
				return _column1Count;
			}
		}

        public SqlInt32 PIn_Column2Count
		{
			set
			{
			    _column2Count = value;
				_column2CountSet = true;
			}
			get 
			{
				return _column2Count;
			}
		}

        public SqlInt32 PIn_Column3Count
		{
			set
			{
			    _column3Count = value;
				_column3CountSet = true;
			}
			get 
			{
				return _column3Count;
			}
		}

        public SqlInt32 PIn_Column4Count
		{
			set
			{
			    _column4Count = value;
				_column4CountSet = true;
			}
			get 
			{
				return _column4Count;
			}
		}

        public SqlInt32 PIn_Column5Count
		{
			set
			{
			    _column5Count = value;
				_column5CountSet = true;
			}
			get 
			{
				return _column5Count;
			}
		}

        public SqlInt32 PIn_Column6Count
		{
			set
			{
			    _column6Count = value;
				_column6CountSet = true;
			}
			get 
			{
				return _column6Count;
			}
		}

        public SqlInt32 PIn_Column7Count
		{
			set
			{
			    _column7Count = value;
				_column7CountSet = true;
			}
			get 
			{
				return _column7Count;
			}
		}

        public SqlInt32 PIn_Column8Count
		{
			set
			{
			    _column8Count = value;
				_column8CountSet = true;
			}
			get 
			{
				return _column8Count;
			}
		}

        public SqlInt32 PIn_Column9Count
		{
			set
			{
			    _column9Count = value;
				_column9CountSet = true;
			}
			get 
			{
				return _column9Count;
			}
		}

        public SqlInt32 PIn_Column10Count
		{
			set
			{
			    _column10Count = value;
				_column10CountSet = true;
			}
			get 
			{
				return _column10Count;
			}
		}
		#endregion

		#region Private Members

		#endregion

        #region Public Methods
        /// <summary>
        /// Builds a stored-procedure command with a return-value parameter plus one named input for
        /// each property, then opens the connection and runs it. Because the parameters are bound
        /// by name, the order of the Add calls does not have to match the procedure's declaration.
        /// Exceptions from Open or ExecuteNonQuery propagate after the finally block has released
        /// the connection and command. In that case RecordsAffected and ReturnValue keep their
        /// previous values.
        /// </summary>
        public virtual void Execute()
		{
			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection(ConnectionString);
			
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_InsertUpdateData_QueueSpectrumByPeriod]";
				myCommand.CommandType = CommandType.StoredProcedure;

				// The ReturnValue direction makes SqlClient fill this parameter with the
				// procedure's RETURN code once execution finishes.
				SqlParameter spReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				spReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter spMidnightStartDate = myCommand.Parameters.Add("@MidnightStartDate", System.Data.SqlDbType.DateTime);
				spMidnightStartDate.Direction = System.Data.ParameterDirection.Input;
				// A value is assigned when the setter ran or the field is non-null. For example,
				// setting PIn_MidnightStartDate to SqlDateTime.Null sends SQL NULL. If the
				// property is never set, Value stays null and SqlClient supplies no value, so the
				// procedure's own default applies if it declares one.
				if ((_midnightStartDateSet == true || !PIn_MidnightStartDate.IsNull))
                {
                    spMidnightStartDate.Value = PIn_MidnightStartDate;
				}

				SqlParameter spFKSpectrumType = myCommand.Parameters.Add("@FKSpectrumType", System.Data.SqlDbType.Int);
				spFKSpectrumType.Direction = System.Data.ParameterDirection.Input;
				if ((_fKSpectrumTypeSet == true || !PIn_FKSpectrumType.IsNull))
                {
                    spFKSpectrumType.Value = PIn_FKSpectrumType;
				}

				SqlParameter spFKDayofWeek = myCommand.Parameters.Add("@FKDayofWeek", System.Data.SqlDbType.Int);
				spFKDayofWeek.Direction = System.Data.ParameterDirection.Input;
				if ((_fKDayofWeekSet == true || !PIn_FKDayofWeek.IsNull))
                {
                    spFKDayofWeek.Value = PIn_FKDayofWeek;
				}

				SqlParameter spFKTimeInterval = myCommand.Parameters.Add("@FKTimeInterval", System.Data.SqlDbType.Int);
				spFKTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if ((_fKTimeIntervalSet == true || !PIn_FKTimeInterval.IsNull))
                {
                    spFKTimeInterval.Value = PIn_FKTimeInterval;
				}

				// SqlGuid is bound to a UniqueIdentifier parameter, matching the field type.
				SqlParameter spFKQueue = myCommand.Parameters.Add("@FKQueue", System.Data.SqlDbType.UniqueIdentifier);
				spFKQueue.Direction = System.Data.ParameterDirection.Input;
				if ((_fKQueueSet == true || !PIn_FKQueue.IsNull))
                {
                    spFKQueue.Value = PIn_FKQueue;
				}

				SqlParameter spMaxTimeTo = myCommand.Parameters.Add("@MaxTimeTo", System.Data.SqlDbType.Int);
				spMaxTimeTo.Direction = System.Data.ParameterDirection.Input;
				if ((_maxTimeToSet == true || !PIn_MaxTimeTo.IsNull))
                {
                    spMaxTimeTo.Value = PIn_MaxTimeTo;
				}

				SqlParameter spTotalCalls = myCommand.Parameters.Add("@TotalCalls", System.Data.SqlDbType.Int);
				spTotalCalls.Direction = System.Data.ParameterDirection.Input;
				if ((_totalCallsSet == true || !PIn_TotalCalls.IsNull))
                {
                    spTotalCalls.Value = PIn_TotalCalls;
				}

				SqlParameter spColumn1Count = myCommand.Parameters.Add("@Column1Count", System.Data.SqlDbType.Int);
				spColumn1Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column1CountSet == true || !PIn_Column1Count.IsNull))
                {
                    spColumn1Count.Value = PIn_Column1Count;
				}

				SqlParameter spColumn2Count = myCommand.Parameters.Add("@Column2Count", System.Data.SqlDbType.Int);
				spColumn2Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column2CountSet == true || !PIn_Column2Count.IsNull))
                {
                    spColumn2Count.Value = PIn_Column2Count;
				}

				SqlParameter spColumn3Count = myCommand.Parameters.Add("@Column3Count", System.Data.SqlDbType.Int);
				spColumn3Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column3CountSet == true || !PIn_Column3Count.IsNull))
                {
                    spColumn3Count.Value = PIn_Column3Count;
				}

				SqlParameter spColumn4Count = myCommand.Parameters.Add("@Column4Count", System.Data.SqlDbType.Int);
				spColumn4Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column4CountSet == true || !PIn_Column4Count.IsNull))
                {
                    spColumn4Count.Value = PIn_Column4Count;
				}

				SqlParameter spColumn5Count = myCommand.Parameters.Add("@Column5Count", System.Data.SqlDbType.Int);
				spColumn5Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column5CountSet == true || !PIn_Column5Count.IsNull))
                {
                    spColumn5Count.Value = PIn_Column5Count;
				}

				SqlParameter spColumn6Count = myCommand.Parameters.Add("@Column6Count", System.Data.SqlDbType.Int);
				spColumn6Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column6CountSet == true || !PIn_Column6Count.IsNull))
                {
                    spColumn6Count.Value = PIn_Column6Count;
				}

				SqlParameter spColumn7Count = myCommand.Parameters.Add("@Column7Count", System.Data.SqlDbType.Int);
				spColumn7Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column7CountSet == true || !PIn_Column7Count.IsNull))
                {
                    spColumn7Count.Value = PIn_Column7Count;
				}

				SqlParameter spColumn8Count = myCommand.Parameters.Add("@Column8Count", System.Data.SqlDbType.Int);
				spColumn8Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column8CountSet == true || !PIn_Column8Count.IsNull))
                {
                    spColumn8Count.Value = PIn_Column8Count;
				}

				SqlParameter spColumn9Count = myCommand.Parameters.Add("@Column9Count", System.Data.SqlDbType.Int);
				spColumn9Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column9CountSet == true || !PIn_Column9Count.IsNull))
                {
                    spColumn9Count.Value = PIn_Column9Count;
				}

				SqlParameter spColumn10Count = myCommand.Parameters.Add("@Column10Count", System.Data.SqlDbType.Int);
				spColumn10Count.Direction = System.Data.ParameterDirection.Input;
				if ((_column10CountSet == true || !PIn_Column10Count.IsNull))
                {
                    spColumn10Count.Value = PIn_Column10Count;
				}

				// The connection is opened only after all parameters are built, so a failure while
				// building them never leaves an open connection.
				myConnection.Open();
				// For a procedure, the count covers rows affected by its statements, and it is -1
				// if row counting is off.
				_recordsAffected = myCommand.ExecuteNonQuery();
				// Both null and DBNull are checked before the unboxing cast, which would throw on
				// either.
				if (spReturnValue.Value != null && spReturnValue.Value != DBNull.Value)
				{
					_returnValue = (int)spReturnValue.Value;
				}
			}
			finally
			{
				// Open fails leave the state Closed, so Close runs only when a connection was
				// actually opened; Dispose runs in every case.
				if (myConnection.State == System.Data.ConnectionState.Open)
				{
					myConnection.Close();
				}
				myConnection.Dispose();
				myCommand.Dispose();
			}
		}

        /// <summary>
        /// Renders the call as text with arguments in declaration order, for example " 3 ," for a
        /// spectrum type of 3. Unlike Execute, this text is positional, so the Append order must
        /// match the procedure's parameter order.
        /// </summary>
        public override string ToString()
        {
            // The dateformat prefix makes the server read the date literal below as
            // month/day/year.
            StringBuilder sb = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_QueueSpectrumByPeriod]");
            // Reading .Value throws SqlNullValueException when the start date is Null, so this
            // method requires PIn_MidnightStartDate to be set to a real date.
            sb.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            sb.Append(string.Format(" {0} ,", PIn_FKSpectrumType));
            sb.Append(string.Format(" {0} ,", PIn_FKDayofWeek));
            sb.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
            // The GUID is wrapped in quotes because a uniqueidentifier argument needs a string
            // literal, while the integers here are written bare.
            sb.Append(string.Format(" '{0}' ,", PIn_FKQueue));
            sb.Append(string.Format(" {0} ,", PIn_MaxTimeTo));
            sb.Append(string.Format(" {0} ,", PIn_TotalCalls));
            sb.Append(string.Format(" {0} ,", PIn_Column1Count));
            sb.Append(string.Format(" {0} ,", PIn_Column2Count));
            sb.Append(string.Format(" {0} ,", PIn_Column3Count));
            sb.Append(string.Format(" {0} ,", PIn_Column4Count));
            sb.Append(string.Format(" {0} ,", PIn_Column5Count));
            sb.Append(string.Format(" {0} ,", PIn_Column6Count));
            sb.Append(string.Format(" {0} ,", PIn_Column7Count));
            sb.Append(string.Format(" {0} ,", PIn_Column8Count));
            sb.Append(string.Format(" {0} ,", PIn_Column9Count));
            // The final argument omits the trailing comma that the earlier ones carry.
            sb.Append(string.Format(" {0} ", PIn_Column10Count));
            return sb.ToString();
        }

        /// <summary>
        /// Convenience path that assigns every property and runs once. Every setter runs, so every
        /// parameter gets a Value, and a Null argument is sent as SQL NULL rather than left to a
        /// procedure default. The instance is local, so the return code and row count are
        /// discarded.
        /// </summary>
        public static void Execute(string connectionString, SqlDateTime midnightStartDate, SqlInt32 fKSpectrumType, SqlInt32 fKDayofWeek, SqlInt32 fKTimeInterval, SqlGuid fKQueue, SqlInt32 maxTimeTo, SqlInt32 totalCalls, SqlInt32 column1Count, SqlInt32 column2Count, SqlInt32 column3Count, SqlInt32 column4Count, SqlInt32 column5Count, SqlInt32 column6Count, SqlInt32 column7Count, SqlInt32 column8Count, SqlInt32 column9Count, SqlInt32 column10Count)
        {
            // The default constructor fetches a connection string that the next line immediately
            // replaces with the caller's.
            Cmd_proc_InsertUpdateData_QueueSpectrumByPeriod cmd = new Cmd_proc_InsertUpdateData_QueueSpectrumByPeriod();
            cmd.ConnectionString = connectionString;
            cmd.PIn_MidnightStartDate = midnightStartDate;
            cmd.PIn_FKSpectrumType = fKSpectrumType;
            cmd.PIn_FKDayofWeek = fKDayofWeek;
            cmd.PIn_FKTimeInterval = fKTimeInterval;
            cmd.PIn_FKQueue = fKQueue;
            cmd.PIn_MaxTimeTo = maxTimeTo;
            cmd.PIn_TotalCalls = totalCalls;
            cmd.PIn_Column1Count = column1Count;
            cmd.PIn_Column2Count = column2Count;
            cmd.PIn_Column3Count = column3Count;
            cmd.PIn_Column4Count = column4Count;
            cmd.PIn_Column5Count = column5Count;
            cmd.PIn_Column6Count = column6Count;
            cmd.PIn_Column7Count = column7Count;
            cmd.PIn_Column8Count = column8Count;
            cmd.PIn_Column9Count = column9Count;
            cmd.PIn_Column10Count = column10Count;
            cmd.Execute();
        }

		#endregion
	}
}
