/*
 * Calls the SQL Server stored procedure
 * [dbo].[proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod] through a reusable
 * command object whose fourteen input properties are sent as named parameters. Each property pairs
 * a SqlTypes field, initially Null, with a flag that its setter raises. Every run reads both to
 * decide whether a parameter gets a value or is left unassigned. Four instance methods each build
 * a fresh SqlCommand and SqlConnection from ConnectionString. They return a live reader, a new
 * DataSet, rows added to a caller's DataSet, or a typed row collection. The static overloads set
 * every property on a new instance and call the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// An instance keeps its parameter state between calls. Once a property has been assigned, its
    /// flag stays true and later runs keep sending that value. Only a new instance returns every
    /// parameter to the unassigned state.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod
    {
        /// <summary>
        /// Starts at 0 and is written only when a run finds a non-null return parameter, so it can
        /// still hold the value from an earlier run.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Each flag starts false and becomes true on the first assignment through its property,
        /// even when the value assigned is SqlXxx.Null. Nothing in the class sets a flag back to
        /// false. The flags let a run tell "never assigned" apart from "assigned NULL".
        /// </summary>
        protected bool _fKQueueSet;
        protected bool _fKAgentGroupSet;
        protected bool _startDateSet;
        protected bool _endDateSet;
        protected bool _fKLowTimeIntervalSet;
        protected bool _fKReportPeriodIntervalSet;
        protected bool _includeDataForMonSet;
        protected bool _includeDataForTueSet;
        protected bool _includeDataForWedSet;
        protected bool _includeDataForThuSet;
        protected bool _includeDataForFriSet;
        protected bool _includeDataForSatSet;
        protected bool _includeDataForSunSet;
        protected bool _fKHighTimeIntervalSet;

        /// <summary>
        /// Takes the connection string from ConnectionUtilty.GetConnectionString. The static
        /// overloads use this constructor too and then overwrite ConnectionString, so that call
        /// still happens for them.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// The constructors always replace this empty default before any run reads it.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until ExecuteDataSet, FillDataSet or Execute stores a count. ExecuteReader
        /// never writes it, so after that method it shows whatever an earlier run left.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Every parameter field starts as its SqlTypes Null. Combined with a false flag, that
        /// means the parameter is not given a value when the command is built.
        /// </summary>
        protected SqlGuid _fKQueue = SqlGuid.Null;
        protected SqlGuid _fKAgentGroup = SqlGuid.Null;
        /// <summary>
        /// SqlDateTime only covers 1753-01-01 to 9999-12-31. A DateTime outside that range fails
        /// when it is converted into this type, before any command is built.
        /// </summary>
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        /// <summary>
        /// The low and high interval values are passed to the procedure as plain ints. Nothing here
        /// compares them or checks their order.
        /// </summary>
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        /// <summary>
        /// Each of the seven day properties maps to its own bit parameter. They are all sent
        /// independently, and no combination is enforced here.
        /// </summary>
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;

        /// <summary>
        /// The string is stored without checks. A null or empty value only fails later, when a run
        /// calls Open on the new connection.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod(string connectionString)
        {
            // Goes through the property rather than the field, so any logic added to the setter
            // also runs for constructor input.
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Each run reads this when it creates its connection. Changing it between runs redirects
        /// the next run and has no effect on a reader that is already open.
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
        /// Read-only. It is filled as a side effect of a run, so it should be read after the run
        /// method returns.
        /// </summary>
        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        /// <summary>
        /// In ExecuteDataSet this is the row count of the DataSet's first table, and in FillDataSet
        /// that of the table named tableName. In Execute it comes from the reader's
        /// RecordsAffected, which ADO.NET gives as -1 for a plain SELECT.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }

        public SqlGuid PIn_FKQueue
        {
            get
            {
                return _fKQueue;
            }
            set
            {
                _fKQueue = value;
                _fKQueueSet = true;
            }
        }
        public SqlGuid PIn_FKAgentGroup
        {
            get
            {
                return _fKAgentGroup;
            }
            set
            {
                _fKAgentGroup = value;
                _fKAgentGroupSet = true;
            }
        }
        public SqlDateTime PIn_StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
                _startDateSet = true;
            }
        }
        public SqlDateTime PIn_EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
                _endDateSet = true;
            }
        }
        /// <summary>
        /// Like every other input property, the setter stores the value and raises its flag. The
        /// getter hands back the stored SqlInt32, which is Null until assigned.
        /// </summary>
        public SqlInt32 PIn_FKLowTimeInterval
        {
            get
            {
                return _fKLowTimeInterval;
            }
            set
            {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }
        }
        public SqlInt32 PIn_FKReportPeriodInterval
        {
            get
            {
                return _fKReportPeriodInterval;
            }
            set
            {
                _fKReportPeriodInterval = value;
                _fKReportPeriodIntervalSet = true;
            }
        }
        /// <summary>
        /// The day properties are only stored here. Whether a given day is included is decided
        /// inside the procedure from the bit value it receives.
        /// </summary>
        public SqlBoolean PIn_IncludeDataForMon
        {
            get
            {
                return _includeDataForMon;
            }
            set
            {
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
        }
        public SqlBoolean PIn_IncludeDataForTue
        {
            get
            {
                return _includeDataForTue;
            }
            set
            {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
        }
        public SqlBoolean PIn_IncludeDataForWed
        {
            get
            {
                return _includeDataForWed;
            }
            set
            {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
        }
        public SqlBoolean PIn_IncludeDataForThu
        {
            get
            {
                return _includeDataForThu;
            }
            set
            {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
        }
        public SqlBoolean PIn_IncludeDataForFri
        {
            get
            {
                return _includeDataForFri;
            }
            set
            {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
        }
        public SqlBoolean PIn_IncludeDataForSat
        {
            get
            {
                return _includeDataForSat;
            }
            set
            {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
        }
        public SqlBoolean PIn_IncludeDataForSun
        {
            get
            {
                return _includeDataForSun;
            }
            set
            {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
        }
        /// <summary>
        /// This is the last of the fourteen inputs. Its parameter is also added last in every run,
        /// but SqlClient binds stored procedure parameters by name, so the order of addition does
        /// not decide which value goes where.
        /// </summary>
        public SqlInt32 PIn_FKHighTimeInterval
        {
            get
            {
                return _fKHighTimeInterval;
            }
            set
            {
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }
        }

        /// <summary>
        /// Runs the procedure and hands the open SqlDataReader to the caller. The caller owns it:
        /// the reader must be closed or disposed to release the connection, because of the
        /// CloseConnection behavior below.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader returnValue = null;
            // Command and connection are created before the try so that the finally block can
            // reach both, including when Open or ExecuteReader throws.
            SqlCommand cmdExecuteReader = new SqlCommand();
            SqlConnection cnExecuteReader = new SqlConnection(ConnectionString);
            try
            {
                cmdExecuteReader.Connection = cnExecuteReader;
                // Bracketed, schema-qualified name. With CommandType.StoredProcedure this must
                // match the procedure exactly, and each parameter name below must match one of its
                // parameters.
                cmdExecuteReader.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod]";
                cmdExecuteReader.CommandType = CommandType.StoredProcedure;

                // Declared with ReturnValue direction, so SqlClient fills it with the procedure's
                // RETURN status rather than sending it as an input.
                SqlParameter paramRETURN_VALUE = cmdExecuteReader.Parameters.Add(
                        "@RETURN_VALUE",
                        SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramFKQueue = cmdExecuteReader.Parameters.Add(
                        "@FKQueue",
                        SqlDbType.UniqueIdentifier);
                paramFKQueue.Direction = ParameterDirection.Input;
                // When the flag is false and the value is Null, Value stays null and SqlClient
                // sends the parameter as DEFAULT, so the procedure's own default applies. For
                // example, a fresh instance leaves @FKQueue at its default. After PIn_FKQueue =
                // SqlGuid.Null the flag is true, SqlGuid.Null is bound, and the procedure receives
                // NULL.
                if ((_fKQueueSet) || (!PIn_FKQueue.IsNull))
                {
                    // The SqlGuid is bound as it is. SqlClient turns a Null SqlTypes value into a
                    // database NULL and a non-null one into the matching uniqueidentifier.
                    paramFKQueue.Value = PIn_FKQueue;
                }
                SqlParameter paramFKAgentGroup = cmdExecuteReader.Parameters.Add(
                        "@FKAgentGroup",
                        SqlDbType.UniqueIdentifier);
                paramFKAgentGroup.Direction = ParameterDirection.Input;
                if ((_fKAgentGroupSet) || (!PIn_FKAgentGroup.IsNull))
                {
                    paramFKAgentGroup.Value = PIn_FKAgentGroup;
                }
                SqlParameter paramStartDate = cmdExecuteReader.Parameters.Add(
                        "@StartDate",
                        SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                // The same assigned-or-non-null test is repeated for each of the fourteen inputs.
                // Changing the rule for one parameter means editing it here and in the three other
                // run methods.
                if ((_startDateSet) || (!PIn_StartDate.IsNull))
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = cmdExecuteReader.Parameters.Add(
                        "@EndDate",
                        SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if ((_endDateSet) || (!PIn_EndDate.IsNull))
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramFKLowTimeInterval = cmdExecuteReader.Parameters.Add(
                        "@FKLowTimeInterval",
                        SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet) || (!PIn_FKLowTimeInterval.IsNull))
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                SqlParameter paramFKReportPeriodInterval = cmdExecuteReader.Parameters.Add(
                        "@FKReportPeriodInterval",
                        SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet) || (!PIn_FKReportPeriodInterval.IsNull))
                {
                    paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }
                SqlParameter paramIncludeDataForMon = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForMon",
                        SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                // Bit parameters take the SqlBoolean as it stands. True sends 1, False sends 0,
                // and an assigned Null sends NULL.
                if ((_includeDataForMonSet) || (!PIn_IncludeDataForMon.IsNull))
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForTue",
                        SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet) || (!PIn_IncludeDataForTue.IsNull))
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForWed",
                        SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet) || (!PIn_IncludeDataForWed.IsNull))
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForThu",
                        SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet) || (!PIn_IncludeDataForThu.IsNull))
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForFri",
                        SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet) || (!PIn_IncludeDataForFri.IsNull))
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForSat",
                        SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet) || (!PIn_IncludeDataForSat.IsNull))
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForSun",
                        SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet) || (!PIn_IncludeDataForSun.IsNull))
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                SqlParameter paramFKHighTimeInterval = cmdExecuteReader.Parameters.Add(
                        "@FKHighTimeInterval",
                        SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet) || (!PIn_FKHighTimeInterval.IsNull))
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                // The connection must be open before ExecuteReader. Unlike SqlDataAdapter.Fill,
                // SqlCommand does not open it on its own.
                cnExecuteReader.Open();
                // CloseConnection ties the connection's lifetime to the reader. Closing the reader
                // closes the connection too, which is why the connection is not disposed in the
                // finally block once a reader exists.
                returnValue = cmdExecuteReader.ExecuteReader(CommandBehavior.CloseConnection);
                // SqlClient fills return and output parameters only after the reader has been read
                // through and closed. Right after ExecuteReader this value is normally still null,
                // and ReturnValue keeps what an earlier run stored.
                if (paramRETURN_VALUE.Value != null &&
                        paramRETURN_VALUE.Value != DBNull.Value)
                {
                    // The return parameter is declared SqlDbType.Int, so a non-null Value is a
                    // boxed int and the direct cast matches.
                    _returnValue = (int)paramRETURN_VALUE.Value;
                }
            }
            finally
            {
                // The command is disposed here. The connection must stay open for the
                // returned reader, so it is disposed here only when no reader was produced.
                if (returnValue == null)
                {
                    // Reached when Open or ExecuteReader threw before a reader was produced. With
                    // no reader to close it later, the connection is released here.
                    cnExecuteReader.Dispose();
                }
                cmdExecuteReader.Dispose();
            }
            // Null is never returned on a normal exit. If ExecuteReader throws, the exception
            // leaves the method instead.
            return returnValue;
        }

        /// <summary>
        /// Runs the procedure, buffers every result set into a new DataSet, and releases the
        /// connection before returning. The caller gets disconnected data only.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // Created before the try so that it exists for Fill. Tables are added only when the
            // procedure returns result sets.
            DataSet returnValue = new DataSet();
            SqlCommand cmdFillDataSet = new SqlCommand();
            SqlConnection cnFillDataSet = new SqlConnection(ConnectionString);
            try
            {
                cmdFillDataSet.Connection = cnFillDataSet;
                cmdFillDataSet.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod]";
                cmdFillDataSet.CommandType = CommandType.StoredProcedure;

                SqlParameter paramRETURN_VALUE = cmdFillDataSet.Parameters.Add(
                        "@RETURN_VALUE",
                        SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramFKQueue = cmdFillDataSet.Parameters.Add(
                        "@FKQueue",
                        SqlDbType.UniqueIdentifier);
                paramFKQueue.Direction = ParameterDirection.Input;
                // Same rule as in ExecuteReader: a value is bound only when the property was
                // assigned or is non-null. Otherwise the procedure's default applies.
                if ((_fKQueueSet) || (!PIn_FKQueue.IsNull))
                {
                    paramFKQueue.Value = PIn_FKQueue;
                }
                SqlParameter paramFKAgentGroup = cmdFillDataSet.Parameters.Add(
                        "@FKAgentGroup",
                        SqlDbType.UniqueIdentifier);
                paramFKAgentGroup.Direction = ParameterDirection.Input;
                if ((_fKAgentGroupSet) || (!PIn_FKAgentGroup.IsNull))
                {
                    paramFKAgentGroup.Value = PIn_FKAgentGroup;
                }
                SqlParameter paramStartDate = cmdFillDataSet.Parameters.Add(
                        "@StartDate",
                        SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if ((_startDateSet) || (!PIn_StartDate.IsNull))
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = cmdFillDataSet.Parameters.Add(
                        "@EndDate",
                        SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if ((_endDateSet) || (!PIn_EndDate.IsNull))
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramFKLowTimeInterval = cmdFillDataSet.Parameters.Add(
                        "@FKLowTimeInterval",
                        SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet) || (!PIn_FKLowTimeInterval.IsNull))
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                SqlParameter paramFKReportPeriodInterval = cmdFillDataSet.Parameters.Add(
                        "@FKReportPeriodInterval",
                        SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet) || (!PIn_FKReportPeriodInterval.IsNull))
                {
                    paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }
                SqlParameter paramIncludeDataForMon = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForMon",
                        SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                if ((_includeDataForMonSet) || (!PIn_IncludeDataForMon.IsNull))
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForTue",
                        SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet) || (!PIn_IncludeDataForTue.IsNull))
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForWed",
                        SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet) || (!PIn_IncludeDataForWed.IsNull))
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForThu",
                        SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet) || (!PIn_IncludeDataForThu.IsNull))
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForFri",
                        SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet) || (!PIn_IncludeDataForFri.IsNull))
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForSat",
                        SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet) || (!PIn_IncludeDataForSat.IsNull))
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForSun",
                        SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet) || (!PIn_IncludeDataForSun.IsNull))
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                SqlParameter paramFKHighTimeInterval = cmdFillDataSet.Parameters.Add(
                        "@FKHighTimeInterval",
                        SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet) || (!PIn_FKHighTimeInterval.IsNull))
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                // Opening here means Fill finds the connection already open and leaves it open.
                // The finally block is then responsible for closing it.
                cnFillDataSet.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmdFillDataSet);
                // Each result set becomes its own table, named Table, Table1, Table2 and so on in
                // order. RecordsAffected below counts only the first of them.
                adapter.Fill(returnValue);
                // If the procedure returns no result set, the DataSet has no tables and Tables[0]
                // throws IndexOutOfRangeException. In that case _recordsAffected and _returnValue
                // are left unchanged.
                _recordsAffected = returnValue.Tables[0].Rows.Count;
                // Fill reads each result to the end and closes its reader, so unlike ExecuteReader
                // the return value is available at this point.
                if (paramRETURN_VALUE.Value != null &&
                        paramRETURN_VALUE.Value != DBNull.Value)
                {
                    _returnValue = (int)paramRETURN_VALUE.Value;
                }
            }
            finally
            {
                // Close runs only on an open connection. This covers the path where Open itself
                // threw, leaving the connection closed, before Dispose releases it.
                if (cnFillDataSet.State == ConnectionState.Open)
                {
                    cnFillDataSet.Close();
                }
                // The connection is disposed before the command. Both are created per call, so
                // nothing outlives the method except the DataSet.
                cnFillDataSet.Dispose();
                cmdFillDataSet.Dispose();
            }
            return returnValue;
        }

        /// <summary>
        /// Like ExecuteDataSet, but the results go into a DataSet the caller supplies, under a
        /// table name the caller picks.
        /// </summary>
        public virtual void FillDataSet(
                DataSet ds,
                string tableName)
        {
            // The arguments are checked before any command or connection is created, so a bad
            // argument costs no database round trip.
            if (ds == null)
            {
                throw new System.ArgumentNullException("ds is null");
            }
            // An empty string is rejected the same way as null, since Fill needs a real name for
            // the target table.
            if (tableName == null || tableName.Length == 0)
            {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand cmdFillDataSet = new SqlCommand();
            SqlConnection cnFillDataSet = new SqlConnection(ConnectionString);
            try
            {
                cmdFillDataSet.Connection = cnFillDataSet;
                cmdFillDataSet.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod]";
                cmdFillDataSet.CommandType = CommandType.StoredProcedure;

                SqlParameter paramRETURN_VALUE = cmdFillDataSet.Parameters.Add(
                        "@RETURN_VALUE",
                        SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramFKQueue = cmdFillDataSet.Parameters.Add(
                        "@FKQueue",
                        SqlDbType.UniqueIdentifier);
                paramFKQueue.Direction = ParameterDirection.Input;
                if ((_fKQueueSet) || (!PIn_FKQueue.IsNull))
                {
                    paramFKQueue.Value = PIn_FKQueue;
                }
                SqlParameter paramFKAgentGroup = cmdFillDataSet.Parameters.Add(
                        "@FKAgentGroup",
                        SqlDbType.UniqueIdentifier);
                paramFKAgentGroup.Direction = ParameterDirection.Input;
                if ((_fKAgentGroupSet) || (!PIn_FKAgentGroup.IsNull))
                {
                    paramFKAgentGroup.Value = PIn_FKAgentGroup;
                }
                SqlParameter paramStartDate = cmdFillDataSet.Parameters.Add(
                        "@StartDate",
                        SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if ((_startDateSet) || (!PIn_StartDate.IsNull))
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = cmdFillDataSet.Parameters.Add(
                        "@EndDate",
                        SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if ((_endDateSet) || (!PIn_EndDate.IsNull))
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramFKLowTimeInterval = cmdFillDataSet.Parameters.Add(
                        "@FKLowTimeInterval",
                        SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet) || (!PIn_FKLowTimeInterval.IsNull))
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                SqlParameter paramFKReportPeriodInterval = cmdFillDataSet.Parameters.Add(
                        "@FKReportPeriodInterval",
                        SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet) || (!PIn_FKReportPeriodInterval.IsNull))
                {
                    paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }
                SqlParameter paramIncludeDataForMon = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForMon",
                        SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                if ((_includeDataForMonSet) || (!PIn_IncludeDataForMon.IsNull))
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForTue",
                        SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet) || (!PIn_IncludeDataForTue.IsNull))
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForWed",
                        SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet) || (!PIn_IncludeDataForWed.IsNull))
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForThu",
                        SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet) || (!PIn_IncludeDataForThu.IsNull))
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForFri",
                        SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet) || (!PIn_IncludeDataForFri.IsNull))
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForSat",
                        SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet) || (!PIn_IncludeDataForSat.IsNull))
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = cmdFillDataSet.Parameters.Add(
                        "@IncludeDataForSun",
                        SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet) || (!PIn_IncludeDataForSun.IsNull))
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                SqlParameter paramFKHighTimeInterval = cmdFillDataSet.Parameters.Add(
                        "@FKHighTimeInterval",
                        SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet) || (!PIn_FKHighTimeInterval.IsNull))
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                cnFillDataSet.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmdFillDataSet);
                // The first result set goes into tableName, and any further ones into tableName1,
                // tableName2 and so on. If a table with that name exists, Fill appends to it (or
                // updates rows whose primary key matches), so the count below includes rows that
                // were already there.
                adapter.Fill(ds, tableName);
                // This counts rows in the table named tableName, even when ds already held tables.
                _recordsAffected = ds.Tables[tableName].Rows.Count;
                if (paramRETURN_VALUE.Value != null &&
                        paramRETURN_VALUE.Value != DBNull.Value)
                {
                    // Stored last, after the row count. An exception from Fill or from the count
                    // skips this and leaves ReturnValue at its earlier value.
                    _returnValue = (int)paramRETURN_VALUE.Value;
                }
            }
            finally
            {
                if (cnFillDataSet.State == ConnectionState.Open)
                {
                    cnFillDataSet.Close();
                }
                cnFillDataSet.Dispose();
                cmdFillDataSet.Dispose();
            }
        }

        /// <summary>
        /// Runs the procedure and turns each row of its first result set into a typed row object.
        /// The reader is closed and the connection released before the collection is returned.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRowCollection Execute()
        {
            // Created up front, so a procedure that returns no rows yields an empty collection
            // rather than null.
            Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRowCollection rows =
                    new Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRowCollection();
            SqlCommand cmdExecuteReader = new SqlCommand();
            SqlConnection cnExecuteReader = new SqlConnection(ConnectionString);
            try
            {
                cmdExecuteReader.Connection = cnExecuteReader;
                cmdExecuteReader.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod]";
                cmdExecuteReader.CommandType = CommandType.StoredProcedure;

                SqlParameter paramRETURN_VALUE = cmdExecuteReader.Parameters.Add(
                        "@RETURN_VALUE",
                        SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter paramFKQueue = cmdExecuteReader.Parameters.Add(
                        "@FKQueue",
                        SqlDbType.UniqueIdentifier);
                paramFKQueue.Direction = ParameterDirection.Input;
                if ((_fKQueueSet) || (!PIn_FKQueue.IsNull))
                {
                    paramFKQueue.Value = PIn_FKQueue;
                }
                SqlParameter paramFKAgentGroup = cmdExecuteReader.Parameters.Add(
                        "@FKAgentGroup",
                        SqlDbType.UniqueIdentifier);
                paramFKAgentGroup.Direction = ParameterDirection.Input;
                if ((_fKAgentGroupSet) || (!PIn_FKAgentGroup.IsNull))
                {
                    paramFKAgentGroup.Value = PIn_FKAgentGroup;
                }
                SqlParameter paramStartDate = cmdExecuteReader.Parameters.Add(
                        "@StartDate",
                        SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if ((_startDateSet) || (!PIn_StartDate.IsNull))
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = cmdExecuteReader.Parameters.Add(
                        "@EndDate",
                        SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if ((_endDateSet) || (!PIn_EndDate.IsNull))
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramFKLowTimeInterval = cmdExecuteReader.Parameters.Add(
                        "@FKLowTimeInterval",
                        SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKLowTimeIntervalSet) || (!PIn_FKLowTimeInterval.IsNull))
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                SqlParameter paramFKReportPeriodInterval = cmdExecuteReader.Parameters.Add(
                        "@FKReportPeriodInterval",
                        SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if ((_fKReportPeriodIntervalSet) || (!PIn_FKReportPeriodInterval.IsNull))
                {
                    paramFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }
                SqlParameter paramIncludeDataForMon = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForMon",
                        SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                if ((_includeDataForMonSet) || (!PIn_IncludeDataForMon.IsNull))
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForTue",
                        SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if ((_includeDataForTueSet) || (!PIn_IncludeDataForTue.IsNull))
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForWed",
                        SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if ((_includeDataForWedSet) || (!PIn_IncludeDataForWed.IsNull))
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForThu",
                        SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if ((_includeDataForThuSet) || (!PIn_IncludeDataForThu.IsNull))
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForFri",
                        SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if ((_includeDataForFriSet) || (!PIn_IncludeDataForFri.IsNull))
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForSat",
                        SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if ((_includeDataForSatSet) || (!PIn_IncludeDataForSat.IsNull))
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = cmdExecuteReader.Parameters.Add(
                        "@IncludeDataForSun",
                        SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if ((_includeDataForSunSet) || (!PIn_IncludeDataForSun.IsNull))
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                SqlParameter paramFKHighTimeInterval = cmdExecuteReader.Parameters.Add(
                        "@FKHighTimeInterval",
                        SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if ((_fKHighTimeIntervalSet) || (!PIn_FKHighTimeInterval.IsNull))
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                cnExecuteReader.Open();
                // No CloseConnection here, since the reader never leaves this method. The outer
                // finally closes the connection itself.
                SqlDataReader reader = cmdExecuteReader.ExecuteReader();
                try
                {
                    // Read moves through the first result set only. Any further result sets the
                    // procedure returns are never read into rows.
                    while (reader.Read())
                    {
                        Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRow row =
                                new Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRow(reader);
                        rows.Add(row);
                    }
                }
                finally
                {
                    // Closing the reader here is what makes RecordsAffected final and the return
                    // parameter available. Both reads below depend on it happening first.
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                        // This is the reader's RecordsAffected, not the number of rows added to
                        // the collection. For a procedure that only selects, it is -1.
                        _recordsAffected = reader.RecordsAffected;
                    }
                }
                // Read only after the reader's finally has closed it, which is when SqlClient has
                // filled the return parameter.
                if (paramRETURN_VALUE.Value != null &&
                        paramRETURN_VALUE.Value != DBNull.Value)
                {
                    _returnValue = (int)paramRETURN_VALUE.Value;
                }
            }
            finally
            {
                // Checking State also covers the path where Open threw, leaving nothing to close,
                // before Dispose runs.
                if (cnExecuteReader.State == ConnectionState.Open)
                {
                    cnExecuteReader.Close();
                }
                cnExecuteReader.Dispose();
                cmdExecuteReader.Dispose();
            }
            // The collection is fully materialized, so it stays usable after the connection is
            // gone.
            return rows;
        }

        /// <summary>
        /// The static overloads take every input. Each one goes through its property, so all
        /// fourteen flags end up true and every parameter is bound. A SqlXxx.Null argument
        /// therefore reaches the procedure as NULL, and its defaults never apply on this path.
        /// </summary>
        public static SqlDataReader ExecuteReader(
                string connectionString,
                SqlGuid fKQueue,
                SqlGuid fKAgentGroup,
                SqlDateTime startDate,
                SqlDateTime endDate,
                SqlInt32 fKLowTimeInterval,
                SqlInt32 fKReportPeriodInterval,
                SqlBoolean includeDataForMon,
                SqlBoolean includeDataForTue,
                SqlBoolean includeDataForWed,
                SqlBoolean includeDataForThu,
                SqlBoolean includeDataForFri,
                SqlBoolean includeDataForSat,
                SqlBoolean includeDataForSun,
                SqlInt32 fKHighTimeInterval)
        {
            // The default constructor first calls ConnectionUtilty.GetConnectionString. The next
            // line then replaces that string with the one passed in.
            Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod proc = new Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod();
            proc.ConnectionString = connectionString;
            // Assigning through the property, even for Null values, is what sets the flag. Writing
            // to the field instead would leave that parameter unassigned.
            proc.PIn_FKQueue = fKQueue;
            proc.PIn_FKAgentGroup = fKAgentGroup;
            proc.PIn_StartDate = startDate;
            proc.PIn_EndDate = endDate;
            proc.PIn_FKLowTimeInterval = fKLowTimeInterval;
            proc.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            proc.PIn_IncludeDataForMon = includeDataForMon;
            proc.PIn_IncludeDataForTue = includeDataForTue;
            proc.PIn_IncludeDataForWed = includeDataForWed;
            proc.PIn_IncludeDataForThu = includeDataForThu;
            proc.PIn_IncludeDataForFri = includeDataForFri;
            proc.PIn_IncludeDataForSat = includeDataForSat;
            proc.PIn_IncludeDataForSun = includeDataForSun;
            proc.PIn_FKHighTimeInterval = fKHighTimeInterval;

            // The temporary instance is not kept, so its ReturnValue cannot be read by the caller.
            // The returned reader still holds the connection open until the caller closes it.
            return proc.ExecuteReader();
        }

        /// <summary>
        /// Same setup as the static ExecuteReader: every parameter is bound, with Null arguments
        /// sent as NULL. The return is a DataSet with no open connection behind it.
        /// </summary>
        public static DataSet ExecuteDataSet(
                string connectionString,
                SqlGuid fKQueue,
                SqlGuid fKAgentGroup,
                SqlDateTime startDate,
                SqlDateTime endDate,
                SqlInt32 fKLowTimeInterval,
                SqlInt32 fKReportPeriodInterval,
                SqlBoolean includeDataForMon,
                SqlBoolean includeDataForTue,
                SqlBoolean includeDataForWed,
                SqlBoolean includeDataForThu,
                SqlBoolean includeDataForFri,
                SqlBoolean includeDataForSat,
                SqlBoolean includeDataForSun,
                SqlInt32 fKHighTimeInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod proc = new Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod();
            proc.ConnectionString = connectionString;
            proc.PIn_FKQueue = fKQueue;
            proc.PIn_FKAgentGroup = fKAgentGroup;
            proc.PIn_StartDate = startDate;
            proc.PIn_EndDate = endDate;
            proc.PIn_FKLowTimeInterval = fKLowTimeInterval;
            proc.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            proc.PIn_IncludeDataForMon = includeDataForMon;
            proc.PIn_IncludeDataForTue = includeDataForTue;
            proc.PIn_IncludeDataForWed = includeDataForWed;
            proc.PIn_IncludeDataForThu = includeDataForThu;
            proc.PIn_IncludeDataForFri = includeDataForFri;
            proc.PIn_IncludeDataForSat = includeDataForSat;
            proc.PIn_IncludeDataForSun = includeDataForSun;
            proc.PIn_FKHighTimeInterval = fKHighTimeInterval;

            // ReturnValue and RecordsAffected of this temporary instance are lost once it goes out
            // of scope. Callers who need them should use an instance and call ExecuteDataSet on
            // it.
            return proc.ExecuteDataSet();
        }

        /// <summary>
        /// Same setup as the other static overloads. It returns the typed row collection built by
        /// the instance Execute, with the connection already closed.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriodRowCollection Execute(
                string connectionString,
                SqlGuid fKQueue,
                SqlGuid fKAgentGroup,
                SqlDateTime startDate,
                SqlDateTime endDate,
                SqlInt32 fKLowTimeInterval,
                SqlInt32 fKReportPeriodInterval,
                SqlBoolean includeDataForMon,
                SqlBoolean includeDataForTue,
                SqlBoolean includeDataForWed,
                SqlBoolean includeDataForThu,
                SqlBoolean includeDataForFri,
                SqlBoolean includeDataForSat,
                SqlBoolean includeDataForSun,
                SqlInt32 fKHighTimeInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod proc = new Cmd_proc_ReportingService_Reports_Voice_CustomBuslinessLineByPeriod();
            proc.ConnectionString = connectionString;
            proc.PIn_FKQueue = fKQueue;
            proc.PIn_FKAgentGroup = fKAgentGroup;
            proc.PIn_StartDate = startDate;
            proc.PIn_EndDate = endDate;
            proc.PIn_FKLowTimeInterval = fKLowTimeInterval;
            proc.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            proc.PIn_IncludeDataForMon = includeDataForMon;
            proc.PIn_IncludeDataForTue = includeDataForTue;
            proc.PIn_IncludeDataForWed = includeDataForWed;
            proc.PIn_IncludeDataForThu = includeDataForThu;
            proc.PIn_IncludeDataForFri = includeDataForFri;
            proc.PIn_IncludeDataForSat = includeDataForSat;
            proc.PIn_IncludeDataForSun = includeDataForSun;
            proc.PIn_FKHighTimeInterval = fKHighTimeInterval;

            // The return status and record count are lost with the temporary instance. The
            // instance form is needed to read them.
            return proc.Execute();
        }
    }
}
