/*
 * Runs the SQL Server stored procedure
 * [dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals] with sixteen typed inputs: two
 * dates, seven day bits, two ints and five guids. Callers assign inputs through properties that
 * also record that an input was set. They then pick a result shape: a live SqlDataReader, a new
 * DataSet, rows filled into their own DataSet, or a typed row collection built from a reader. Each
 * of those methods builds its own command and connection, binds the same parameter list and runs
 * the procedure. It then copies a non-null return code and, except in ExecuteReader, a row count
 * into instance fields. The static methods set every input on a fresh instance and make one such
 * call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Command class Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals.
    /// </summary>
    public class
        Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals
    {

        /// <summary>
        /// Constructor using the default database connection string.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// Starts empty, but both constructors overwrite it. Each execute method reads it afresh
        /// when it builds its SqlConnection, so changing ConnectionString between calls affects
        /// only later calls, and the parameter values already assigned stay as they were.
        /// </summary>
        protected string _connectionString = String.Empty;
        /// <summary>
        /// -1 marks "not yet measured". Only the DataSet and typed-row methods overwrite it, each
        /// in its own way: a count of the rows filled, or the reader's RecordsAffected.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Stays 0 until a run finds a non-null, non-DBNull RETURN_VALUE. No method clears it
        /// before a run, so it keeps the last value read across calls on the same instance. A 0
        /// here cannot tell a procedure that returned 0 apart from a run that never stored a value.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Each input is kept as a pair: a SqlTypes value that starts as SQL NULL, and a flag
        /// recording whether a caller ever assigned it. The pair lets the execute methods tell
        /// "never set" from "set to Null". A never-set input leaves the parameter's Value null so
        /// the procedure's declared default applies. An input set to Null sends an explicit SQL
        /// NULL.
        /// </summary>
        protected SqlDateTime _startDate = SqlDateTime.Null;
        /// <summary>
        /// Only the property setter turns this on, and nothing turns it off. Once any value is
        /// assigned, even SqlDateTime.Null, every later call on this instance sends it. The only
        /// way back to "not set" is a new instance.
        /// </summary>
        protected bool _startDateSet;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected bool _endDateSet;
        /// <summary>
        /// The seven day values are bound as bit parameters. A SqlBoolean is three-valued, so once
        /// set, true, false and Null reach the procedure as 1, 0 and NULL respectively.
        /// </summary>
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected bool _includeDataForMonSet;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected bool _includeDataForTueSet;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected bool _includeDataForWedSet;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected bool _includeDataForThuSet;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected bool _includeDataForFriSet;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected bool _includeDataForSatSet;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected bool _includeDataForSunSet;
        /// <summary>
        /// Bound as an int parameter. Nothing in this class relates it to _fKLowTimeInterval: the
        /// two are stored, flagged and sent independently, in whatever order of size the caller
        /// gives them.
        /// </summary>
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        protected bool _fKHighTimeIntervalSet;
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected bool _fKLowTimeIntervalSet;
        /// <summary>
        /// The five guid slots become five separate uniqueidentifier parameters. Any mix of them
        /// may be set. An unset slot is still added to the command, with its Value left null.
        /// </summary>
        protected SqlGuid _fKQueueGroup1 = SqlGuid.Null;
        protected bool _fKQueueGroup1Set;
        protected SqlGuid _fKQueueGroup2 = SqlGuid.Null;
        protected bool _fKQueueGroup2Set;
        protected SqlGuid _fKQueueGroup3 = SqlGuid.Null;
        protected bool _fKQueueGroup3Set;
        protected SqlGuid _fKQueueGroup4 = SqlGuid.Null;
        protected bool _fKQueueGroup4Set;
        protected SqlGuid _fKQueueGroup5 = SqlGuid.Null;
        protected bool _fKQueueGroup5Set;
        /// <summary>
        /// Constructor using the specified database connection string.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals(string connectionString)
        {
            // Stores the string without any check. A null, empty or malformed string causes no
            // error here; the problem appears only when an execute method builds its SqlConnection
            // from it and opens it.
            this.ConnectionString = connectionString;
        }

        #region properties

        /// <summary>
        /// Gets or sets the database connection string.
        /// </summary>
        /// <value>
        /// The database connection string.
        /// </value>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Gets the return value of the stored procedure.
        /// </summary>
        /// <value>
        /// The return value of the stored procedure.
        /// </value>
        public int ReturnValue
        {
            // Holds whatever the last method on this instance stored from a non-null RETURN_VALUE.
            // The static methods build and discard their own instance, so their callers have no
            // way to read this.
            get { return _returnValue; }
        }

        /// <summary>
        /// Gets the number of records affected by the sql statement.
        /// </summary>
        /// <value>
        /// The number of records affected by the sql statement.
        /// </value>
        public int RecordsAffected
        {
            // Its meaning depends on which method ran last. Example: a procedure returning one
            // result set of 12 rows gives 12 after ExecuteDataSet, or after FillDataSet into an
            // empty table. After Execute it holds the reader's own count, which covers rows
            // changed rather than rows read. ExecuteReader leaves whatever was there before.
            get { return _recordsAffected; }
        }

        /// <summary>
        /// Gets or sets the  PIn_StartDate parameter.
        /// </summary>
        /// <value>
        /// The  PIn_StartDate parameter.
        /// </value>
        public SqlDateTime PIn_StartDate
        {
            set
            {
                // Assigning SqlDateTime.Null still marks the parameter as set. The execute methods
                // then send an explicit SQL NULL for @StartDate instead of leaving it to the
                // procedure's default.
                _startDate = value;
                _startDateSet = true;
            }

            // Reading the value never touches the flag. A getter result of Null cannot show
            // whether the value was assigned Null or never assigned; only _startDateSet records
            // that, and it is visible to subclasses only.
            get
            {
                return _startDate;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_EndDate parameter.
        /// </summary>
        /// <value>
        /// The  PIn_EndDate parameter.
        /// </value>
        public SqlDateTime PIn_EndDate
        {
            set
            {
                // Stored as given. Nothing compares it with PIn_StartDate, so an end date earlier
                // than the start date reaches the procedure unchanged.
                _endDate = value;
                _endDateSet = true;
            }

            get
            {
                return _endDate;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_IncludeDataForMon parameter.
        /// </summary>
        /// <value>
        /// The  PIn_IncludeDataForMon parameter.
        /// </value>
        public SqlBoolean PIn_IncludeDataForMon
        {
            set
            {
                // Setting false is not the same as never setting. False is sent as bit 0, while an
                // unset day leaves the parameter's Value null and falls back on the procedure's
                // default.
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }

            get
            {
                return _includeDataForMon;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_IncludeDataForTue parameter.
        /// </summary>
        /// <value>
        /// The  PIn_IncludeDataForTue parameter.
        /// </value>
        public SqlBoolean PIn_IncludeDataForTue
        {
            set
            {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }

            get
            {
                return _includeDataForTue;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_IncludeDataForWed parameter.
        /// </summary>
        /// <value>
        /// The  PIn_IncludeDataForWed parameter.
        /// </value>
        public SqlBoolean PIn_IncludeDataForWed
        {
            set
            {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }

            get
            {
                return _includeDataForWed;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_IncludeDataForThu parameter.
        /// </summary>
        /// <value>
        /// The  PIn_IncludeDataForThu parameter.
        /// </value>
        public SqlBoolean PIn_IncludeDataForThu
        {
            set
            {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }

            get
            {
                return _includeDataForThu;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_IncludeDataForFri parameter.
        /// </summary>
        /// <value>
        /// The  PIn_IncludeDataForFri parameter.
        /// </value>
        public SqlBoolean PIn_IncludeDataForFri
        {
            set
            {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }

            get
            {
                return _includeDataForFri;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_IncludeDataForSat parameter.
        /// </summary>
        /// <value>
        /// The  PIn_IncludeDataForSat parameter.
        /// </value>
        public SqlBoolean PIn_IncludeDataForSat
        {
            set
            {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }

            get
            {
                return _includeDataForSat;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_IncludeDataForSun parameter.
        /// </summary>
        /// <value>
        /// The  PIn_IncludeDataForSun parameter.
        /// </value>
        public SqlBoolean PIn_IncludeDataForSun
        {
            set
            {
                // Sunday follows the same rule as the other six days. This class requires none of
                // the seven to be set and accepts any combination of them.
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }

            get
            {
                return _includeDataForSun;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_FKHighTimeInterval parameter.
        /// </summary>
        /// <value>
        /// The  PIn_FKHighTimeInterval parameter.
        /// </value>
        public SqlInt32 PIn_FKHighTimeInterval
        {
            set
            {
                // Any SqlInt32 is accepted, including negative values and Null; this class applies
                // no range check before the value is bound.
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }

            get
            {
                return _fKHighTimeInterval;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_FKLowTimeInterval parameter.
        /// </summary>
        /// <value>
        /// The  PIn_FKLowTimeInterval parameter.
        /// </value>
        public SqlInt32 PIn_FKLowTimeInterval
        {
            set
            {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }

            get
            {
                return _fKLowTimeInterval;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_FKQueueGroup1 parameter.
        /// </summary>
        /// <value>
        /// The  PIn_FKQueueGroup1 parameter.
        /// </value>
        public SqlGuid PIn_FKQueueGroup1
        {
            set
            {
                // The slots are independent. Setting group 3 alone is allowed: groups 1, 2, 4 and
                // 5 are then still added to the command, but with a null Value.
                _fKQueueGroup1 = value;
                _fKQueueGroup1Set = true;
            }

            get
            {
                return _fKQueueGroup1;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_FKQueueGroup2 parameter.
        /// </summary>
        /// <value>
        /// The  PIn_FKQueueGroup2 parameter.
        /// </value>
        public SqlGuid PIn_FKQueueGroup2
        {
            set
            {
                _fKQueueGroup2 = value;
                _fKQueueGroup2Set = true;
            }

            get
            {
                return _fKQueueGroup2;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_FKQueueGroup3 parameter.
        /// </summary>
        /// <value>
        /// The  PIn_FKQueueGroup3 parameter.
        /// </value>
        public SqlGuid PIn_FKQueueGroup3
        {
            set
            {
                _fKQueueGroup3 = value;
                _fKQueueGroup3Set = true;
            }

            get
            {
                return _fKQueueGroup3;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_FKQueueGroup4 parameter.
        /// </summary>
        /// <value>
        /// The  PIn_FKQueueGroup4 parameter.
        /// </value>
        public SqlGuid PIn_FKQueueGroup4
        {
            set
            {
                _fKQueueGroup4 = value;
                _fKQueueGroup4Set = true;
            }

            get
            {
                return _fKQueueGroup4;
            }
        }

        /// <summary>
        /// Gets or sets the  PIn_FKQueueGroup5 parameter.
        /// </summary>
        /// <value>
        /// The  PIn_FKQueueGroup5 parameter.
        /// </value>
        public SqlGuid PIn_FKQueueGroup5
        {
            set
            {
                _fKQueueGroup5 = value;
                _fKQueueGroup5Set = true;
            }

            get
            {
                return _fKQueueGroup5;
            }
        }

        #endregion
        #region ExecuteReader methods

        /// <summary>
        /// Executes the command returning SqlDataReader.
        /// </summary>
        /// <remarks>Remember to call Close() when you are finished with the SqlDataReader to free the connection.</remarks>
        /// <returns>
        /// SqlDataReader
        /// </returns>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader reader = null;
            // A new command and connection are built on every call, so one instance can be run
            // many times; nothing from an earlier run's command is reused.
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                // A schema-qualified, bracketed procedure name. With CommandType.StoredProcedure,
                // SqlClient binds the parameters below by name, so the order in which they are
                // added need not match the procedure's declaration.
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals]";
                cmd.CommandType = CommandType.StoredProcedure;
                // With ParameterDirection.ReturnValue, this parameter receives the procedure's
                // integer RETURN code whatever its name. It is added with the inputs and checked
                // after execution.
                SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;

                // The flag test decides in practice. The IsNull test only matters if a subclass
                // writes _startDate directly without setting the flag. When the input is unset,
                // Value stays null, so SqlClient leaves @StartDate to the procedure's declared
                // default, and execution fails if the procedure declares none. When it is set, the
                // SqlDateTime is passed as is, with Null becoming SQL NULL.
                if ((_startDateSet) || (!this.PIn_StartDate.IsNull))
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;

                // The start and end dates are bound independently. Either one can be sent as a
                // value, sent as NULL, or left to the default, regardless of the other.
                if ((_endDateSet) || (!this.PIn_EndDate.IsNull))
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                // The same set-or-default rule as @StartDate applies to every one of the sixteen
                // inputs, here and in the other three execute methods. Only the SqlDbType changes
                // to match each field's SqlTypes type.
                SqlParameter parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;

                if ((_includeDataForMonSet) || (!this.PIn_IncludeDataForMon.IsNull))
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;

                if ((_includeDataForTueSet) || (!this.PIn_IncludeDataForTue.IsNull))
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;

                if ((_includeDataForWedSet) || (!this.PIn_IncludeDataForWed.IsNull))
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;

                if ((_includeDataForThuSet) || (!this.PIn_IncludeDataForThu.IsNull))
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;

                if ((_includeDataForFriSet) || (!this.PIn_IncludeDataForFri.IsNull))
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;

                if ((_includeDataForSatSet) || (!this.PIn_IncludeDataForSat.IsNull))
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;

                if ((_includeDataForSunSet) || (!this.PIn_IncludeDataForSun.IsNull))
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;

                // The interval inputs are typed Int to match SqlInt32. A set SqlInt32.Null goes as
                // SQL NULL, not as 0.
                if ((_fKHighTimeIntervalSet) || (!this.PIn_FKHighTimeInterval.IsNull))
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;

                if ((_fKLowTimeIntervalSet) || (!this.PIn_FKLowTimeInterval.IsNull))
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                // The guid inputs are typed UniqueIdentifier to match SqlGuid. An unset slot still
                // appears in the command's parameter list; only its Value stays null.
                SqlParameter parameterFKQueueGroup1 = cmd.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup1.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup1Set) || (!this.PIn_FKQueueGroup1.IsNull))
                {
                    parameterFKQueueGroup1.Value = this.PIn_FKQueueGroup1;
                }
                SqlParameter parameterFKQueueGroup2 = cmd.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup2.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup2Set) || (!this.PIn_FKQueueGroup2.IsNull))
                {
                    parameterFKQueueGroup2.Value = this.PIn_FKQueueGroup2;
                }
                SqlParameter parameterFKQueueGroup3 = cmd.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup3.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup3Set) || (!this.PIn_FKQueueGroup3.IsNull))
                {
                    parameterFKQueueGroup3.Value = this.PIn_FKQueueGroup3;
                }
                SqlParameter parameterFKQueueGroup4 = cmd.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup4.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup4Set) || (!this.PIn_FKQueueGroup4.IsNull))
                {
                    parameterFKQueueGroup4.Value = this.PIn_FKQueueGroup4;
                }
                SqlParameter parameterFKQueueGroup5 = cmd.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup5.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup5Set) || (!this.PIn_FKQueueGroup5.IsNull))
                {
                    parameterFKQueueGroup5.Value = this.PIn_FKQueueGroup5;
                }
                // The connection opens only after the parameter list is complete, so it is held
                // for the execution alone. If Open throws, reader is still null when the finally
                // block runs.
                cn.Open();
                // CloseConnection ties the connection's lifetime to the reader, so closing the
                // returned reader is what releases the connection. This method disposes the
                // connection itself only when no reader is returned. The caller owns the reader.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // The instance field changes only when the parameter holds a real integer. A null
                // or DBNull value leaves _returnValue as an earlier call left it.
                if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterRETURN_VALUE.Value));
                }
            }
            finally
            {
                // The command is always disposed here. When a reader was returned, the connection
                // must stay open for it, and closing that reader closes it. Otherwise the
                // connection is disposed here.
                if (reader == null)
                {
                    cn.Dispose();
                }
                cmd.Dispose();
            }
            // If the procedure produces several result sets, the caller moves from one to the next
            // with NextResult on this reader before closing it.
            return reader;
        }
        #endregion


        #region ExecuteDataSet methods

        /// <summary>
		/// Executes the command returning DataSet.
		/// </summary>
		/// <returns>DataSet</returns>
        public virtual DataSet ExecuteDataSet()
        {
            // A new DataSet per call. Because no table name is passed to Fill, the first result
            // table is named "Table" and any further ones "Table1", "Table2" and so on.
            DataSet ds = new DataSet();
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals]";
                cmd.CommandType = CommandType.StoredProcedure;
                // All three instance methods rebuild this same parameter list. Changing the
                // procedure's signature means editing the field pair, the property, the binding
                // block in each of the three instance methods, and the arguments of each static
                // method.
                SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;

                if ((_startDateSet) || (!this.PIn_StartDate.IsNull))
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;

                if ((_endDateSet) || (!this.PIn_EndDate.IsNull))
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;

                if ((_includeDataForMonSet) || (!this.PIn_IncludeDataForMon.IsNull))
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;

                if ((_includeDataForTueSet) || (!this.PIn_IncludeDataForTue.IsNull))
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;

                if ((_includeDataForWedSet) || (!this.PIn_IncludeDataForWed.IsNull))
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;

                if ((_includeDataForThuSet) || (!this.PIn_IncludeDataForThu.IsNull))
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;

                if ((_includeDataForFriSet) || (!this.PIn_IncludeDataForFri.IsNull))
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;

                if ((_includeDataForSatSet) || (!this.PIn_IncludeDataForSat.IsNull))
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;

                if ((_includeDataForSunSet) || (!this.PIn_IncludeDataForSun.IsNull))
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;

                if ((_fKHighTimeIntervalSet) || (!this.PIn_FKHighTimeInterval.IsNull))
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;

                if ((_fKLowTimeIntervalSet) || (!this.PIn_FKLowTimeInterval.IsNull))
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter parameterFKQueueGroup1 = cmd.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup1.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup1Set) || (!this.PIn_FKQueueGroup1.IsNull))
                {
                    parameterFKQueueGroup1.Value = this.PIn_FKQueueGroup1;
                }
                SqlParameter parameterFKQueueGroup2 = cmd.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup2.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup2Set) || (!this.PIn_FKQueueGroup2.IsNull))
                {
                    parameterFKQueueGroup2.Value = this.PIn_FKQueueGroup2;
                }
                SqlParameter parameterFKQueueGroup3 = cmd.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup3.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup3Set) || (!this.PIn_FKQueueGroup3.IsNull))
                {
                    parameterFKQueueGroup3.Value = this.PIn_FKQueueGroup3;
                }
                SqlParameter parameterFKQueueGroup4 = cmd.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup4.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup4Set) || (!this.PIn_FKQueueGroup4.IsNull))
                {
                    parameterFKQueueGroup4.Value = this.PIn_FKQueueGroup4;
                }
                SqlParameter parameterFKQueueGroup5 = cmd.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup5.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup5Set) || (!this.PIn_FKQueueGroup5.IsNull))
                {
                    parameterFKQueueGroup5.Value = this.PIn_FKQueueGroup5;
                }
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // The connection is already open when Fill runs, so Fill leaves it open afterwards
                // and the finally block closes it. Had it been closed, Fill would have opened and
                // closed it on its own.
                cn.Open();
                adapter.Fill(ds);
                // Counts only the first table's rows: result sets of 10 and 3 rows store 10. If
                // the procedure returns no result set, the DataSet has no tables and this line
                // throws, so the return code below is not stored for that run.
                _recordsAffected = ds.Tables[0].Rows.Count;
                // Fill closes the reader it used internally before it returns. By this point the
                // procedure's return code has therefore been delivered into the parameter.
                if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterRETURN_VALUE.Value));
                }
            }
            finally
            {
                // Close runs only when the connection actually reached the Open state. Dispose
                // follows in every case, and the command is disposed last.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Executes the command filling the DataSet.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableName"></param>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both argument checks run before any command or connection exists, so a bad argument
            // never opens a connection.
            if (ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }
            // An empty table name is rejected the same way as a null one, with an
            // ArgumentNullException.
            if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals]";
                cmd.CommandType = CommandType.StoredProcedure;
                // This binding block must stay in step with the ones in ExecuteReader,
                // ExecuteDataSet and Execute. The names and SqlDbTypes are repeated, not shared,
                // in each method.
                SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;

                if ((_startDateSet) || (!this.PIn_StartDate.IsNull))
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;

                if ((_endDateSet) || (!this.PIn_EndDate.IsNull))
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;

                if ((_includeDataForMonSet) || (!this.PIn_IncludeDataForMon.IsNull))
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;

                if ((_includeDataForTueSet) || (!this.PIn_IncludeDataForTue.IsNull))
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;

                if ((_includeDataForWedSet) || (!this.PIn_IncludeDataForWed.IsNull))
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;

                if ((_includeDataForThuSet) || (!this.PIn_IncludeDataForThu.IsNull))
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;

                if ((_includeDataForFriSet) || (!this.PIn_IncludeDataForFri.IsNull))
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;

                if ((_includeDataForSatSet) || (!this.PIn_IncludeDataForSat.IsNull))
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;

                if ((_includeDataForSunSet) || (!this.PIn_IncludeDataForSun.IsNull))
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;

                if ((_fKHighTimeIntervalSet) || (!this.PIn_FKHighTimeInterval.IsNull))
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;

                if ((_fKLowTimeIntervalSet) || (!this.PIn_FKLowTimeInterval.IsNull))
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter parameterFKQueueGroup1 = cmd.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup1.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup1Set) || (!this.PIn_FKQueueGroup1.IsNull))
                {
                    parameterFKQueueGroup1.Value = this.PIn_FKQueueGroup1;
                }
                SqlParameter parameterFKQueueGroup2 = cmd.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup2.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup2Set) || (!this.PIn_FKQueueGroup2.IsNull))
                {
                    parameterFKQueueGroup2.Value = this.PIn_FKQueueGroup2;
                }
                SqlParameter parameterFKQueueGroup3 = cmd.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup3.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup3Set) || (!this.PIn_FKQueueGroup3.IsNull))
                {
                    parameterFKQueueGroup3.Value = this.PIn_FKQueueGroup3;
                }
                SqlParameter parameterFKQueueGroup4 = cmd.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup4.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup4Set) || (!this.PIn_FKQueueGroup4.IsNull))
                {
                    parameterFKQueueGroup4.Value = this.PIn_FKQueueGroup4;
                }
                SqlParameter parameterFKQueueGroup5 = cmd.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup5.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup5Set) || (!this.PIn_FKQueueGroup5.IsNull))
                {
                    parameterFKQueueGroup5.Value = this.PIn_FKQueueGroup5;
                }
                // Here the connection opens before the adapter is created, the reverse of
                // ExecuteDataSet. The order makes no difference, because Fill checks the
                // connection's state only when it runs.
                cn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Results go into the caller's table named tableName, and any further result sets
                // go into tableName1, tableName2 and so on. Rows are appended to an existing
                // table, or refreshed in place where that table has a primary key and the keys
                // match.
                int filled = adapter.Fill(ds, tableName);

                // The count is the number of rows added or refreshed by the Fill call above,
                // whatever other tables the caller's DataSet already holds.
                _recordsAffected = filled;
                // As in ExecuteDataSet, the return code is checked after Fill has returned. A
                // DBNull value leaves the stored return code alone.
                if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterRETURN_VALUE.Value));
                }
            }
            finally
            {
                // Only the connection and command are cleaned up. The caller's DataSet is neither
                // disposed nor cleared here, because it belongs to the caller and is only written
                // to.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        #endregion

        #region Execute typed methods
        /// <summary>
        /// Executes the command returning a typed DataRow collection.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowCollection Execute()
        {
            // The collection exists before anything runs, so a procedure that yields no rows
            // produces an empty collection rather than null.
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowCollection coll = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowCollection();
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                SqlParameter parameterStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                parameterStartDate.Direction = ParameterDirection.Input;

                if ((_startDateSet) || (!this.PIn_StartDate.IsNull))
                {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                SqlParameter parameterEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                parameterEndDate.Direction = ParameterDirection.Input;

                if ((_endDateSet) || (!this.PIn_EndDate.IsNull))
                {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                SqlParameter parameterIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                parameterIncludeDataForMon.Direction = ParameterDirection.Input;

                if ((_includeDataForMonSet) || (!this.PIn_IncludeDataForMon.IsNull))
                {
                    parameterIncludeDataForMon.Value = this.PIn_IncludeDataForMon;
                }
                SqlParameter parameterIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                parameterIncludeDataForTue.Direction = ParameterDirection.Input;

                if ((_includeDataForTueSet) || (!this.PIn_IncludeDataForTue.IsNull))
                {
                    parameterIncludeDataForTue.Value = this.PIn_IncludeDataForTue;
                }
                SqlParameter parameterIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                parameterIncludeDataForWed.Direction = ParameterDirection.Input;

                if ((_includeDataForWedSet) || (!this.PIn_IncludeDataForWed.IsNull))
                {
                    parameterIncludeDataForWed.Value = this.PIn_IncludeDataForWed;
                }
                SqlParameter parameterIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                parameterIncludeDataForThu.Direction = ParameterDirection.Input;

                if ((_includeDataForThuSet) || (!this.PIn_IncludeDataForThu.IsNull))
                {
                    parameterIncludeDataForThu.Value = this.PIn_IncludeDataForThu;
                }
                SqlParameter parameterIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                parameterIncludeDataForFri.Direction = ParameterDirection.Input;

                if ((_includeDataForFriSet) || (!this.PIn_IncludeDataForFri.IsNull))
                {
                    parameterIncludeDataForFri.Value = this.PIn_IncludeDataForFri;
                }
                SqlParameter parameterIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                parameterIncludeDataForSat.Direction = ParameterDirection.Input;

                if ((_includeDataForSatSet) || (!this.PIn_IncludeDataForSat.IsNull))
                {
                    parameterIncludeDataForSat.Value = this.PIn_IncludeDataForSat;
                }
                SqlParameter parameterIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                parameterIncludeDataForSun.Direction = ParameterDirection.Input;

                if ((_includeDataForSunSet) || (!this.PIn_IncludeDataForSun.IsNull))
                {
                    parameterIncludeDataForSun.Value = this.PIn_IncludeDataForSun;
                }
                SqlParameter parameterFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                parameterFKHighTimeInterval.Direction = ParameterDirection.Input;

                if ((_fKHighTimeIntervalSet) || (!this.PIn_FKHighTimeInterval.IsNull))
                {
                    parameterFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }
                SqlParameter parameterFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                parameterFKLowTimeInterval.Direction = ParameterDirection.Input;

                if ((_fKLowTimeIntervalSet) || (!this.PIn_FKLowTimeInterval.IsNull))
                {
                    parameterFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }
                SqlParameter parameterFKQueueGroup1 = cmd.Parameters.Add("@FKQueueGroup1", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup1.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup1Set) || (!this.PIn_FKQueueGroup1.IsNull))
                {
                    parameterFKQueueGroup1.Value = this.PIn_FKQueueGroup1;
                }
                SqlParameter parameterFKQueueGroup2 = cmd.Parameters.Add("@FKQueueGroup2", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup2.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup2Set) || (!this.PIn_FKQueueGroup2.IsNull))
                {
                    parameterFKQueueGroup2.Value = this.PIn_FKQueueGroup2;
                }
                SqlParameter parameterFKQueueGroup3 = cmd.Parameters.Add("@FKQueueGroup3", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup3.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup3Set) || (!this.PIn_FKQueueGroup3.IsNull))
                {
                    parameterFKQueueGroup3.Value = this.PIn_FKQueueGroup3;
                }
                SqlParameter parameterFKQueueGroup4 = cmd.Parameters.Add("@FKQueueGroup4", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup4.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup4Set) || (!this.PIn_FKQueueGroup4.IsNull))
                {
                    parameterFKQueueGroup4.Value = this.PIn_FKQueueGroup4;
                }
                SqlParameter parameterFKQueueGroup5 = cmd.Parameters.Add("@FKQueueGroup5", SqlDbType.UniqueIdentifier);
                parameterFKQueueGroup5.Direction = ParameterDirection.Input;

                if ((_fKQueueGroup5Set) || (!this.PIn_FKQueueGroup5.IsNull))
                {
                    parameterFKQueueGroup5.Value = this.PIn_FKQueueGroup5;
                }
                cn.Open();
                // A plain ExecuteReader: this method closes the reader itself and the outer
                // finally closes the connection, so CommandBehavior.CloseConnection is not needed
                // here.
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    // Read advances only within the first result set. The loop never calls
                    // NextResult, so rows from any later result sets are not added to the
                    // collection.
                    while (reader.Read())
                    {
                        // The row is built while the reader sits on the current record. Whatever
                        // the row's constructor reads must be taken before the next Read moves the
                        // reader on.
                        Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow(reader);
                        coll.Add(row);
                    }
                }
                finally
                {
                    // This runs even if building a row throws, so the reader is closed before the
                    // exception reaches the outer finally and the connection is released.
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                        // Read after Close so that the value is final. It counts rows changed by
                        // data-modifying statements, not the rows copied into coll, so it can
                        // differ from coll.Count.
                        _recordsAffected = reader.RecordsAffected;
                    }
                }
                // Return and output parameters are filled in only once the reader is closed. That
                // is why this check comes after the inner try/finally and not inside the loop.
                if ((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != DBNull.Value))
                {
                    _returnValue = ((int)(parameterRETURN_VALUE.Value));
                }
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
            // The collection is returned only when everything succeeds. On an exception, any rows
            // already added are discarded with it, and the exception reaches the caller after
            // cleanup.
            return coll;
        }
        #endregion

        #region Static versions

        #region ExecuteReader Method
         /// <summary>
        /// Executes the command returning SqlDataReader.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="includeDataForMon"></param>
        /// <param name="includeDataForTue"></param>
        /// <param name="includeDataForWed"></param>
        /// <param name="includeDataForThu"></param>
        /// <param name="includeDataForFri"></param>
        /// <param name="includeDataForSat"></param>
        /// <param name="includeDataForSun"></param>
        /// <param name="fKHighTimeInterval"></param>
        /// <param name="fKLowTimeInterval"></param>
        /// <param name="fKQueueGroup1"></param>
        /// <param name="fKQueueGroup2"></param>
        /// <param name="fKQueueGroup3"></param>
        /// <param name="fKQueueGroup4"></param>
        /// <param name="fKQueueGroup5"></param>
        /// <remarks>Remember to call Close() when you are finished with the SqlDataReader to free the connection.</remarks>
        /// <returns>
        /// SqlDataReader
        /// </returns>
        public static SqlDataReader ExecuteReader(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKQueueGroup1, SqlGuid fKQueueGroup2, SqlGuid fKQueueGroup3, SqlGuid fKQueueGroup4, SqlGuid fKQueueGroup5)
        {
            // A throwaway instance. The default constructor first fetches
            // ConnectionUtilty.GetConnectionString(), and the passed string then replaces it.
            // Every property below is assigned, so all sixteen inputs are marked as set and sent.
            // Any Null argument therefore becomes SQL NULL, never the procedure's default.
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals();            cmd.ConnectionString = connectionString;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKQueueGroup1 = fKQueueGroup1;
			cmd.PIn_FKQueueGroup2 = fKQueueGroup2;
			cmd.PIn_FKQueueGroup3 = fKQueueGroup3;
			cmd.PIn_FKQueueGroup4 = fKQueueGroup4;
			cmd.PIn_FKQueueGroup5 = fKQueueGroup5;
			// The caller owns the returned reader and the open connection behind it. ReturnValue
			// and RecordsAffected stay on the discarded instance; callers who need them must
			// create an instance and call its ExecuteReader.
			return cmd.ExecuteReader();
        }
        #endregion

        #region ExecuteDataSet Method
        /// <summary>
		/// Executes the command returning DataSet.
		/// </summary>
        /// <param name="connectionString">The database connection string.</param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="includeDataForMon"></param>
        /// <param name="includeDataForTue"></param>
        /// <param name="includeDataForWed"></param>
        /// <param name="includeDataForThu"></param>
        /// <param name="includeDataForFri"></param>
        /// <param name="includeDataForSat"></param>
        /// <param name="includeDataForSun"></param>
        /// <param name="fKHighTimeInterval"></param>
        /// <param name="fKLowTimeInterval"></param>
        /// <param name="fKQueueGroup1"></param>
        /// <param name="fKQueueGroup2"></param>
        /// <param name="fKQueueGroup3"></param>
        /// <param name="fKQueueGroup4"></param>
        /// <param name="fKQueueGroup5"></param>
		/// <returns>DataSet</returns>
        public static DataSet ExecuteDataSet(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKQueueGroup1, SqlGuid fKQueueGroup2, SqlGuid fKQueueGroup3, SqlGuid fKQueueGroup4, SqlGuid fKQueueGroup5)
        {
            // Example: passing SqlInt32.Null for fKLowTimeInterval sends @FKLowTimeInterval as
            // NULL. An instance whose PIn_FKLowTimeInterval was never assigned would instead leave
            // that parameter to the procedure's default.
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals();            cmd.ConnectionString = connectionString;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKQueueGroup1 = fKQueueGroup1;
			cmd.PIn_FKQueueGroup2 = fKQueueGroup2;
			cmd.PIn_FKQueueGroup3 = fKQueueGroup3;
			cmd.PIn_FKQueueGroup4 = fKQueueGroup4;
			cmd.PIn_FKQueueGroup5 = fKQueueGroup5;
			// When this returns, the DataSet is complete and the connection is closed. The row
			// count and return code stored on the instance are lost with it.
			return cmd.ExecuteDataSet();
        }
        #endregion

        #region Execute Method

        /// <summary>
        /// Executes the command returning a typed DataRow collection.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="includeDataForMon"></param>
        /// <param name="includeDataForTue"></param>
        /// <param name="includeDataForWed"></param>
        /// <param name="includeDataForThu"></param>
        /// <param name="includeDataForFri"></param>
        /// <param name="includeDataForSat"></param>
        /// <param name="includeDataForSun"></param>
        /// <param name="fKHighTimeInterval"></param>
        /// <param name="fKLowTimeInterval"></param>
        /// <param name="fKQueueGroup1"></param>
        /// <param name="fKQueueGroup2"></param>
        /// <param name="fKQueueGroup3"></param>
        /// <param name="fKQueueGroup4"></param>
        /// <param name="fKQueueGroup5"></param>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowCollection Execute(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlGuid fKQueueGroup1, SqlGuid fKQueueGroup2, SqlGuid fKQueueGroup3, SqlGuid fKQueueGroup4, SqlGuid fKQueueGroup5)
        {
            // The arguments map by position onto the properties, in the same order the parameters
            // are bound. The two interval arguments share a type, and so do the five guid slots,
            // so swapping any of them compiles and is not caught here.
            Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_Totals();            cmd.ConnectionString = connectionString;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKQueueGroup1 = fKQueueGroup1;
			cmd.PIn_FKQueueGroup2 = fKQueueGroup2;
			cmd.PIn_FKQueueGroup3 = fKQueueGroup3;
			cmd.PIn_FKQueueGroup4 = fKQueueGroup4;
			cmd.PIn_FKQueueGroup5 = fKQueueGroup5;
			// Returns the typed collection built by the instance Execute. An empty result gives an
			// empty collection, and any exception from the run passes straight to the caller.
			return cmd.Execute();
        }
        #endregion
        #endregion
    }
}
