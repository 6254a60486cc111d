/*
 * Wraps one call to the stored procedure [dbo].[proc_InsertUpdateData_TrunkGroupBusyMinutes],
 * passing a start date, a GUID key, interval and weekday keys, and four trunk traffic counts. Each
 * property setter stores a Sql-typed value and raises a matching flag. Execute reads those flags
 * when deciding which parameters receive values. It opens a private connection, runs the procedure
 * and records the row count and return code on the instance. ToString gives positional exec text,
 * and the static Execute sets everything and runs in one call.
 */
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    using System;
    using System.Text;
    using System.Data;
	using System.Data.SqlTypes;
    using System.Data.SqlClient;

    public class Cmd_proc_InsertUpdateData_TrunkGroupBusyMinutes
	{
		#region Constructors
		/// <summary>
		/// Chains to the string constructor using ConnectionUtilty.GetConnectionString(), so
		/// callers can skip passing a connection string.
		/// </summary>
		public Cmd_proc_InsertUpdateData_TrunkGroupBusyMinutes()
		: this(ConnectionUtilty.GetConnectionString())
		{
		}
		#endregion

		#region Members
		protected string   _connectionString        = string.Empty;
		/// <summary>
		/// Remains 0 until a run yields a non-null return code, and otherwise keeps the last one
		/// received.
		/// </summary>
		protected int      _returnValue;
		/// <summary>
		/// A value of -1 shows no Execute has finished on this instance. Each successful run
		/// overwrites it.
		/// </summary>
		protected int      _recordsAffected         = (int)-1;

        /// <summary>
        /// Value-and-flag pairs: the flag becomes true on any assignment, Null included, which is
        /// how Execute separates an explicit NULL from an untouched input.
        /// </summary>
        protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
        protected bool _midnightStartDateSet = false;

        protected SqlGuid _fKTrunkGroup = SqlGuid.Null;
        protected bool _fKTrunkGroupSet = false;

        protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
        protected bool _fKTimeIntervalSet = false;

        protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
        protected bool _fKDayOfWeekSet = false;

        protected SqlInt32 _totalMembers = SqlInt32.Null;
        protected bool _totalMembersSet = false;

        protected SqlInt32 _totalMembersWithTraffic = SqlInt32.Null;
        protected bool _totalMembersWithTrafficSet = false;

        protected SqlInt32 _peakTrunksUsed = SqlInt32.Null;
        protected bool _peakTrunksUsedSet = false;

        protected SqlInt32 _busyMinutes = SqlInt32.Null;
        protected bool _busyMinutesSet = false;

        #endregion

        #region Public Properties
        /// <summary>
        /// Only stores the string; the connection itself is created per Execute call.
        /// </summary>
        public Cmd_proc_InsertUpdateData_TrunkGroupBusyMinutes(string connectionString)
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

		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		
    /// <summary>
    /// Any assignment, even SqlDateTime.Null, marks this input as supplied.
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

        public SqlGuid PIn_FKTrunkGroup
		{
			set
			{
			    _fKTrunkGroup = value;
				_fKTrunkGroupSet = true;
			}
			get 
			{
				return _fKTrunkGroup;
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

        public SqlInt32 PIn_FKDayOfWeek
		{
			set
			{
			    _fKDayOfWeek = value;
				_fKDayOfWeekSet = true;
			}
			get 
			{
				return _fKDayOfWeek;
			}
		}

        public SqlInt32 PIn_TotalMembers
		{
			set
			{
			    _totalMembers = value;
				_totalMembersSet = true;
			}
			get 
			{
				return _totalMembers;
			}
		}

        public SqlInt32 PIn_TotalMembersWithTraffic
		{
			set
			{
			    _totalMembersWithTraffic = value;
				_totalMembersWithTrafficSet = true;
			}
			get 
			{
				return _totalMembersWithTraffic;
			}
		}

        public SqlInt32 PIn_PeakTrunksUsed
		{
			set
			{
			    _peakTrunksUsed = value;
				_peakTrunksUsedSet = true;
			}
			get 
			{
				return _peakTrunksUsed;
			}
		}

        public SqlInt32 PIn_BusyMinutes
		{
			set
			{
			    _busyMinutes = value;
				_busyMinutesSet = true;
			}
			get 
			{
				return _busyMinutes;
			}
		}
		#endregion

		#region Private Members

		#endregion

        #region Public Methods
        /// <summary>
        /// Adds the return-value parameter and the eight named inputs, opens a new connection, runs
        /// the procedure and stores the results. Binding is by name, so the Add order is free. If
        /// the call throws, the finally block still releases resources and the stored results keep
        /// their earlier values.
        /// </summary>
        public virtual void Execute()
		{
			SqlCommand myCommand = new SqlCommand();
			SqlConnection myConnection = new SqlConnection(ConnectionString);
			
			try
			{
				myCommand.Connection = myConnection;
				myCommand.CommandText = "[dbo].[proc_InsertUpdateData_TrunkGroupBusyMinutes]";
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter spReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				spReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter spMidnightStartDate = myCommand.Parameters.Add("@MidnightStartDate", System.Data.SqlDbType.DateTime);
				spMidnightStartDate.Direction = System.Data.ParameterDirection.Input;
				// A value is passed when the setter ran or the field holds a value. An input never
				// set stays without a Value, leaving SqlClient to send nothing for it, so any
				// default declared by the procedure is used.
				if ((_midnightStartDateSet == true || !PIn_MidnightStartDate.IsNull))
                {
                    spMidnightStartDate.Value = PIn_MidnightStartDate;
				}

				SqlParameter spFKTrunkGroup = myCommand.Parameters.Add("@FKTrunkGroup", System.Data.SqlDbType.UniqueIdentifier);
				spFKTrunkGroup.Direction = System.Data.ParameterDirection.Input;
				if ((_fKTrunkGroupSet == true || !PIn_FKTrunkGroup.IsNull))
                {
                    spFKTrunkGroup.Value = PIn_FKTrunkGroup;
				}

				SqlParameter spFKTimeInterval = myCommand.Parameters.Add("@FKTimeInterval", System.Data.SqlDbType.Int);
				spFKTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if ((_fKTimeIntervalSet == true || !PIn_FKTimeInterval.IsNull))
                {
                    spFKTimeInterval.Value = PIn_FKTimeInterval;
				}

				SqlParameter spFKDayOfWeek = myCommand.Parameters.Add("@FKDayOfWeek", System.Data.SqlDbType.Int);
				spFKDayOfWeek.Direction = System.Data.ParameterDirection.Input;
				if ((_fKDayOfWeekSet == true || !PIn_FKDayOfWeek.IsNull))
                {
                    spFKDayOfWeek.Value = PIn_FKDayOfWeek;
				}

				SqlParameter spTotalMembers = myCommand.Parameters.Add("@TotalMembers", System.Data.SqlDbType.Int);
				spTotalMembers.Direction = System.Data.ParameterDirection.Input;
				if ((_totalMembersSet == true || !PIn_TotalMembers.IsNull))
                {
                    spTotalMembers.Value = PIn_TotalMembers;
				}

				SqlParameter spTotalMembersWithTraffic = myCommand.Parameters.Add("@TotalMembersWithTraffic", System.Data.SqlDbType.Int);
				spTotalMembersWithTraffic.Direction = System.Data.ParameterDirection.Input;
				if ((_totalMembersWithTrafficSet == true || !PIn_TotalMembersWithTraffic.IsNull))
                {
                    spTotalMembersWithTraffic.Value = PIn_TotalMembersWithTraffic;
				}

				SqlParameter spPeakTrunksUsed = myCommand.Parameters.Add("@PeakTrunksUsed", System.Data.SqlDbType.Int);
				spPeakTrunksUsed.Direction = System.Data.ParameterDirection.Input;
				if ((_peakTrunksUsedSet == true || !PIn_PeakTrunksUsed.IsNull))
                {
                    spPeakTrunksUsed.Value = PIn_PeakTrunksUsed;
				}

				SqlParameter spBusyMinutes = myCommand.Parameters.Add("@BusyMinutes", System.Data.SqlDbType.Int);
				spBusyMinutes.Direction = System.Data.ParameterDirection.Input;
				if ((_busyMinutesSet == true || !PIn_BusyMinutes.IsNull))
                {
                    spBusyMinutes.Value = PIn_BusyMinutes;
				}

				// Opening waits until every parameter is in place, so parameter setup cannot leave
				// a connection open.
				myConnection.Open();
				_recordsAffected = myCommand.ExecuteNonQuery();
				// The cast below would throw on DBNull or null, so both are excluded first.
				if (spReturnValue.Value != null && spReturnValue.Value != DBNull.Value)
				{
					_returnValue = (int)spReturnValue.Value;
				}
			}
			finally
			{
				// A failed Open leaves the connection not Open, so only Dispose runs then.
				if (myConnection.State == System.Data.ConnectionState.Open)
				{
					myConnection.Close();
				}
				myConnection.Dispose();
				myCommand.Dispose();
			}
		}

        /// <summary>
        /// Produces positional exec text in the procedure's argument order, for example " 5 ," for
        /// 5 total members. Reordering the Append calls would shift arguments in this text, though
        /// not in Execute.
        /// </summary>
        public override string ToString()
        {
            // The mdy setting makes the server parse the date below as month/day/year.
            StringBuilder sb = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_TrunkGroupBusyMinutes]");
            // .Value throws SqlNullValueException for a Null start date, so PIn_MidnightStartDate
            // must hold a date before this is called.
            sb.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            // Only the GUID is quoted, since the integer arguments need no literal quotes.
            sb.Append(string.Format(" '{0}' ,", PIn_FKTrunkGroup));
            sb.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
            sb.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
            sb.Append(string.Format(" {0} ,", PIn_TotalMembers));
            sb.Append(string.Format(" {0} ,", PIn_TotalMembersWithTraffic));
            sb.Append(string.Format(" {0} ,", PIn_PeakTrunksUsed));
            sb.Append(string.Format(" {0} ", PIn_BusyMinutes));
            return sb.ToString();
        }

        /// <summary>
        /// Assigns all eight inputs, so every flag is raised and Null arguments go to the server as
        /// explicit NULLs. The command object is local, so its ReturnValue and RecordsAffected are
        /// not available to the caller.
        /// </summary>
        public static void Execute(string connectionString, SqlDateTime midnightStartDate, SqlGuid fKTrunkGroup, SqlInt32 fKTimeInterval, SqlInt32 fKDayOfWeek, SqlInt32 totalMembers, SqlInt32 totalMembersWithTraffic, SqlInt32 peakTrunksUsed, SqlInt32 busyMinutes)
        {
            // The connection string fetched by the default constructor is overwritten with the
            // caller's on the next line.
            Cmd_proc_InsertUpdateData_TrunkGroupBusyMinutes cmd = new Cmd_proc_InsertUpdateData_TrunkGroupBusyMinutes();
            cmd.ConnectionString = connectionString;
            cmd.PIn_MidnightStartDate = midnightStartDate;
            cmd.PIn_FKTrunkGroup = fKTrunkGroup;
            cmd.PIn_FKTimeInterval = fKTimeInterval;
            cmd.PIn_FKDayOfWeek = fKDayOfWeek;
            cmd.PIn_TotalMembers = totalMembers;
            cmd.PIn_TotalMembersWithTraffic = totalMembersWithTraffic;
            cmd.PIn_PeakTrunksUsed = peakTrunksUsed;
            cmd.PIn_BusyMinutes = busyMinutes;
            cmd.Execute();
        }

		#endregion
	}
}
