/*
 * Calls the SQL Server stored procedure
 * [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace] and returns its results
 * in one of four forms: an open SqlDataReader, a new DataSet, a table in a DataSet the caller
 * supplies, or a typed row collection. Callers assign any of thirteen typed input properties, and
 * each property records that it was assigned. Every execute method builds a fresh SqlCommand, adds
 * a return-value parameter and the thirteen inputs in the same order, and gives an input a value
 * only when its property was assigned or holds a non-null value. The instance keeps the
 * procedure's integer return value and, for some methods, a row count, and later calls on the same
 * instance overwrite both. The static overloads create a temporary instance, assign every property
 * from their arguments and forward to the matching instance method.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
   using System;
   using System.Data;
   using System.Data.SqlClient;
   using System.Data.SqlTypes;



   // category proc_ReportingService_Reports_Voice
   /// <summary>
   /// Represents a method call that can be made by using the SqlCommand command object.
   /// </summary>
   public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace 
   {
      #region Constructors

      /// <summary>
      /// Chains to the string constructor with whatever ConnectionUtilty.GetConnectionString()
      /// returns. The static helpers use this constructor and then overwrite ConnectionString with
      /// their own argument, so the lookup runs even though its result is thrown away in that path.
      /// </summary>
      public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace() : this( ConnectionUtilty.GetConnectionString() ) { }
      #endregion

      #region Properties

      /// <summary>
      /// Each execute method reads this when it creates its SqlConnection, so a change affects only
      /// later calls. Nothing checks the string here; a malformed value fails when a SqlConnection
      /// is built from it, and a wrong server or database fails at Open.
      /// </summary>
      protected string _connectionString = string.Empty;
      /// <summary>
      /// Gets or sets the connection string.
      /// </summary>
      /// <value>The connection string.</value>
      public string ConnectionString
      {
         get
         {
            return _connectionString; 
         }
         set
         {
            // A call already in progress keeps the SqlConnection it built, so assigning a new
            // string mid-call affects only the next execute.
            _connectionString = value; 
         }
      }


      protected int _returnValue;
      /// <summary>
      /// Read-only to callers; only the execute methods on this instance write the backing field.
      /// </summary>
      public int ReturnValue
      {
         get { return _returnValue; }
      }
      /// <summary>
      /// This stays -1 until a call completes. After ExecuteDataSet it holds the row count of the
      /// first table, and after FillDataSet the row count of the named table. After Execute it
      /// holds the reader's RecordsAffected, which is read only after the reader is closed.
      /// ExecuteReader never changes it.
      /// </summary>
      protected int _recordsAffected = -1;
      public int RecordsAffected
      {
         get { return _recordsAffected; }
      }
      protected bool _fKDeviceSet;
      protected SqlGuid _fKDevice = SqlGuid.Null;

      public SqlGuid PIn_FKDevice
      {
         get { return _fKDevice; }
         set
         {
            _fKDevice = value;
            _fKDeviceSet = true;
         }
      }
      /// <summary>
      /// Maps to a DateTime parameter. SqlDateTime itself accepts only values inside the SQL Server
      /// datetime range, so an out-of-range date fails when the caller builds the SqlDateTime,
      /// before this class sees it.
      /// </summary>
      protected bool _startDateSet;
      protected SqlDateTime _startDate = SqlDateTime.Null;

      public SqlDateTime PIn_StartDate
      {
         get { return _startDate; }
         // The flag is set together with the value, so assigning SqlDateTime.Null here still
         // counts as a supplied input and goes out as NULL.
         set
         {
            _startDate = value;
            _startDateSet = true;
         }
      }
      /// <summary>
      /// Paired with the start date but not checked against it. An end earlier than the start is
      /// passed to the procedure unchanged, and any rule about the range lives there.
      /// </summary>
      protected bool _endDateSet;
      protected SqlDateTime _endDate = SqlDateTime.Null;

      public SqlDateTime PIn_EndDate
      {
         get { return _endDate; }
         set
         {
            _endDate = value;
            _endDateSet = true;
         }
      }
      /// <summary>
      /// The seven day inputs use the same pair pattern and map to Bit parameters. Each is
      /// independent, so one call can leave Monday unsent, send Tuesday as explicit NULL and send
      /// the other days as true or false.
      /// </summary>
      protected bool _includeDataForMonSet;
      protected SqlBoolean _includeDataForMon = SqlBoolean.Null;

      /// <summary>
      /// SqlBoolean.True and SqlBoolean.False go out as bit values 1 and 0. SqlBoolean.Null
      /// assigned here goes out as NULL rather than being left unsent.
      /// </summary>
      public SqlBoolean PIn_IncludeDataForMon
      {
         get { return _includeDataForMon; }
         set
         {
            _includeDataForMon = value;
            _includeDataForMonSet = true;
         }
      }
      protected bool _includeDataForTueSet;
      protected SqlBoolean _includeDataForTue = SqlBoolean.Null;

      public SqlBoolean PIn_IncludeDataForTue
      {
         get { return _includeDataForTue; }
         set
         {
            _includeDataForTue = value;
            _includeDataForTueSet = true;
         }
      }
      protected bool _includeDataForWedSet;
      protected SqlBoolean _includeDataForWed = SqlBoolean.Null;

      public SqlBoolean PIn_IncludeDataForWed
      {
         get { return _includeDataForWed; }
         set
         {
            _includeDataForWed = value;
            _includeDataForWedSet = true;
         }
      }
      protected bool _includeDataForThuSet;
      protected SqlBoolean _includeDataForThu = SqlBoolean.Null;

      public SqlBoolean PIn_IncludeDataForThu
      {
         get { return _includeDataForThu; }
         set
         {
            _includeDataForThu = value;
            _includeDataForThuSet = true;
         }
      }
      protected bool _includeDataForFriSet;
      protected SqlBoolean _includeDataForFri = SqlBoolean.Null;

      public SqlBoolean PIn_IncludeDataForFri
      {
         get { return _includeDataForFri; }
         set
         {
            _includeDataForFri = value;
            _includeDataForFriSet = true;
         }
      }
      protected bool _includeDataForSatSet;
      protected SqlBoolean _includeDataForSat = SqlBoolean.Null;

      public SqlBoolean PIn_IncludeDataForSat
      {
         get { return _includeDataForSat; }
         set
         {
            _includeDataForSat = value;
            _includeDataForSatSet = true;
         }
      }
      /// <summary>
      /// Last of the seven day pairs. The static helpers assign all seven, so every day parameter
      /// is sent from them, as NULL where the argument is SqlBoolean.Null.
      /// </summary>
      protected bool _includeDataForSunSet;
      protected SqlBoolean _includeDataForSun = SqlBoolean.Null;

      public SqlBoolean PIn_IncludeDataForSun
      {
         get { return _includeDataForSun; }
         set
         {
            _includeDataForSun = value;
            _includeDataForSunSet = true;
         }
      }
      /// <summary>
      /// The three interval inputs map to Int parameters and follow the same flag rule.
      /// </summary>
      protected bool _fKHighTimeIntervalSet;
      protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;

      /// <summary>
      /// Nothing here compares this value with PIn_FKLowTimeInterval. For example, a high of 3 with
      /// a low of 10 is sent exactly as given.
      /// </summary>
      public SqlInt32 PIn_FKHighTimeInterval
      {
         get { return _fKHighTimeInterval; }
         set
         {
            _fKHighTimeInterval = value;
            _fKHighTimeIntervalSet = true;
         }
      }
      protected bool _fKLowTimeIntervalSet;
      protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;

      public SqlInt32 PIn_FKLowTimeInterval
      {
         get { return _fKLowTimeInterval; }
         set
         {
            _fKLowTimeInterval = value;
            _fKLowTimeIntervalSet = true;
         }
      }
      protected bool _fKReportPeriodIntervalSet;
      protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;

      /// <summary>
      /// Last input bound by each execute method, just before the connection opens. Its flag
      /// behaves like the others.
      /// </summary>
      public SqlInt32 PIn_FKReportPeriodInterval
      {
         get { return _fKReportPeriodInterval; }
         set
         {
            _fKReportPeriodInterval = value;
            _fKReportPeriodIntervalSet = true;
         }
      }
      #endregion

      #region Methods

      /// <summary>
      /// Initializes a new instance with the given connection string.
      /// </summary>
      /// <param name="connectionString">The connection string.</param>
      public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace( string connectionString )
      {
         // Sets only the connection string. Every input flag stays false, every input value stays
         // Null, ReturnValue is 0 and RecordsAffected is -1 until properties are assigned or a
         // call runs.
         this.ConnectionString = connectionString;
      }


      /// <summary>
      /// Executes the stored procedure and returns a reader that closes the connection when it is closed.
      /// </summary>
      public virtual SqlDataReader ExecuteReader()
      {
         // Only assigned by the ExecuteReader call below. If anything earlier throws, the method
         // rethrows instead of returning null.
         SqlDataReader reader = null;
         SqlCommand cmd = new SqlCommand();
         // On success this connection is not disposed here. Ownership passes to the returned
         // reader, which closes it because of the CloseConnection behavior used below.
         SqlConnection connection = new SqlConnection( ConnectionString );

         try
         {
            cmd.Connection = connection;
            // With CommandType.StoredProcedure, SqlClient binds parameters by name. The names
            // added below must match the procedure's parameter names, while the order in which
            // they are added does not matter to the server.
            cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace]";
            cmd.CommandType = CommandType.StoredProcedure;
            // Added first with ParameterDirection.ReturnValue so that it receives the integer the
            // procedure returns. It is the only parameter here that is not an input.
            SqlParameter returnValueParam = cmd.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
            returnValueParam.Direction = ParameterDirection.ReturnValue;

            SqlParameter FKDeviceParam = cmd.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
            FKDeviceParam.Direction = ParameterDirection.Input;
            // Worked cases for every input below. On a fresh instance, _fKDeviceSet is false and
            // PIn_FKDevice is Null, so the test fails and @FKDevice has no Value. After
            // PIn_FKDevice = SqlGuid.Null, the flag makes the test pass and NULL is sent. A
            // non-null value passes either clause. The second clause also covers a subclass that
            // writes the protected field without setting the flag.
            if( _fKDeviceSet || !PIn_FKDevice.IsNull )
            {
               FKDeviceParam.Value = PIn_FKDevice;
            }
            SqlParameter StartDateParam = cmd.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
            StartDateParam.Direction = ParameterDirection.Input;
            if( _startDateSet || !PIn_StartDate.IsNull )
            {
               StartDateParam.Value = PIn_StartDate;
            }
            SqlParameter EndDateParam = cmd.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
            EndDateParam.Direction = ParameterDirection.Input;
            if( _endDateSet || !PIn_EndDate.IsNull )
            {
               EndDateParam.Value = PIn_EndDate;
            }
            SqlParameter IncludeDataForMonParam = cmd.Parameters.Add( "@IncludeDataForMon", System.Data.SqlDbType.Bit );
            IncludeDataForMonParam.Direction = ParameterDirection.Input;
            if( _includeDataForMonSet || !PIn_IncludeDataForMon.IsNull )
            {
               IncludeDataForMonParam.Value = PIn_IncludeDataForMon;
            }
            SqlParameter IncludeDataForTueParam = cmd.Parameters.Add( "@IncludeDataForTue", System.Data.SqlDbType.Bit );
            IncludeDataForTueParam.Direction = ParameterDirection.Input;
            if( _includeDataForTueSet || !PIn_IncludeDataForTue.IsNull )
            {
               IncludeDataForTueParam.Value = PIn_IncludeDataForTue;
            }
            SqlParameter IncludeDataForWedParam = cmd.Parameters.Add( "@IncludeDataForWed", System.Data.SqlDbType.Bit );
            IncludeDataForWedParam.Direction = ParameterDirection.Input;
            if( _includeDataForWedSet || !PIn_IncludeDataForWed.IsNull )
            {
               IncludeDataForWedParam.Value = PIn_IncludeDataForWed;
            }
            SqlParameter IncludeDataForThuParam = cmd.Parameters.Add( "@IncludeDataForThu", System.Data.SqlDbType.Bit );
            IncludeDataForThuParam.Direction = ParameterDirection.Input;
            if( _includeDataForThuSet || !PIn_IncludeDataForThu.IsNull )
            {
               IncludeDataForThuParam.Value = PIn_IncludeDataForThu;
            }
            SqlParameter IncludeDataForFriParam = cmd.Parameters.Add( "@IncludeDataForFri", System.Data.SqlDbType.Bit );
            IncludeDataForFriParam.Direction = ParameterDirection.Input;
            if( _includeDataForFriSet || !PIn_IncludeDataForFri.IsNull )
            {
               IncludeDataForFriParam.Value = PIn_IncludeDataForFri;
            }
            SqlParameter IncludeDataForSatParam = cmd.Parameters.Add( "@IncludeDataForSat", System.Data.SqlDbType.Bit );
            IncludeDataForSatParam.Direction = ParameterDirection.Input;
            if( _includeDataForSatSet || !PIn_IncludeDataForSat.IsNull )
            {
               IncludeDataForSatParam.Value = PIn_IncludeDataForSat;
            }
            SqlParameter IncludeDataForSunParam = cmd.Parameters.Add( "@IncludeDataForSun", System.Data.SqlDbType.Bit );
            IncludeDataForSunParam.Direction = ParameterDirection.Input;
            if( _includeDataForSunSet || !PIn_IncludeDataForSun.IsNull )
            {
               IncludeDataForSunParam.Value = PIn_IncludeDataForSun;
            }
            SqlParameter FKHighTimeIntervalParam = cmd.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
            FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull )
            {
               FKHighTimeIntervalParam.Value = PIn_FKHighTimeInterval;
            }
            SqlParameter FKLowTimeIntervalParam = cmd.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
            FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull )
            {
               FKLowTimeIntervalParam.Value = PIn_FKLowTimeInterval;
            }
            SqlParameter FKReportPeriodIntervalParam = cmd.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
            FKReportPeriodIntervalParam.Direction = ParameterDirection.Input;
            if( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull )
            {
               FKReportPeriodIntervalParam.Value = PIn_FKReportPeriodInterval;
            }
            // Opened only after all thirteen inputs are bound, so an error while building
            // parameters happens before any round trip to the server, and the catch block disposes
            // a connection that was never opened.
            connection.Open();
            // CommandBehavior.CloseConnection ties the connection to the reader. The caller must
            // close or dispose the returned reader, and doing so closes this connection; a reader
            // that is never closed keeps the connection open.
            reader = cmd.ExecuteReader( CommandBehavior.CloseConnection );
            if( (returnValueParam.Value != null) && (returnValueParam.Value != System.DBNull.Value) )
            {
               _returnValue = (int)returnValueParam.Value;
            }
         }
         catch
         {
            // Reached only when a step inside the try throws, such as Open or ExecuteReader.
            // Disposing here releases the connection on that path, because on success it has to
            // stay open for the reader.
            connection.Dispose();
            throw;
         }
         finally
         {
            // Disposing the command does not close the reader or its connection, so the reader
            // returned below is still usable.
            cmd.Dispose();
         }
         return reader;
      }
      /// <summary>
      /// Executes the stored procedure and returns its result sets in a new DataSet.
      /// </summary>
      /// <returns>The filled DataSet.</returns>
      public virtual DataSet ExecuteDataSet()
      {
         // Created before the try and returned as the result. When the procedure produces several
         // result sets, Fill adds them as tables named Table, Table1, Table2 and so on.
         DataSet ds = new DataSet();
         SqlCommand cmd = new SqlCommand();
         SqlConnection connection = new SqlConnection( ConnectionString );

         try
         {
            cmd.Connection = connection;
            cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace]";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnValueParam = cmd.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
            returnValueParam.Direction = ParameterDirection.ReturnValue;

            SqlParameter FKDeviceParam = cmd.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
            FKDeviceParam.Direction = ParameterDirection.Input;
            if( _fKDeviceSet || !PIn_FKDevice.IsNull )
            {
               FKDeviceParam.Value = PIn_FKDevice;
            }
            SqlParameter StartDateParam = cmd.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
            StartDateParam.Direction = ParameterDirection.Input;
            if( _startDateSet || !PIn_StartDate.IsNull )
            {
               StartDateParam.Value = PIn_StartDate;
            }
            SqlParameter EndDateParam = cmd.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
            EndDateParam.Direction = ParameterDirection.Input;
            if( _endDateSet || !PIn_EndDate.IsNull )
            {
               EndDateParam.Value = PIn_EndDate;
            }
            SqlParameter IncludeDataForMonParam = cmd.Parameters.Add( "@IncludeDataForMon", System.Data.SqlDbType.Bit );
            IncludeDataForMonParam.Direction = ParameterDirection.Input;
            if( _includeDataForMonSet || !PIn_IncludeDataForMon.IsNull )
            {
               IncludeDataForMonParam.Value = PIn_IncludeDataForMon;
            }
            SqlParameter IncludeDataForTueParam = cmd.Parameters.Add( "@IncludeDataForTue", System.Data.SqlDbType.Bit );
            IncludeDataForTueParam.Direction = ParameterDirection.Input;
            if( _includeDataForTueSet || !PIn_IncludeDataForTue.IsNull )
            {
               IncludeDataForTueParam.Value = PIn_IncludeDataForTue;
            }
            SqlParameter IncludeDataForWedParam = cmd.Parameters.Add( "@IncludeDataForWed", System.Data.SqlDbType.Bit );
            IncludeDataForWedParam.Direction = ParameterDirection.Input;
            if( _includeDataForWedSet || !PIn_IncludeDataForWed.IsNull )
            {
               IncludeDataForWedParam.Value = PIn_IncludeDataForWed;
            }
            SqlParameter IncludeDataForThuParam = cmd.Parameters.Add( "@IncludeDataForThu", System.Data.SqlDbType.Bit );
            IncludeDataForThuParam.Direction = ParameterDirection.Input;
            if( _includeDataForThuSet || !PIn_IncludeDataForThu.IsNull )
            {
               IncludeDataForThuParam.Value = PIn_IncludeDataForThu;
            }
            SqlParameter IncludeDataForFriParam = cmd.Parameters.Add( "@IncludeDataForFri", System.Data.SqlDbType.Bit );
            IncludeDataForFriParam.Direction = ParameterDirection.Input;
            if( _includeDataForFriSet || !PIn_IncludeDataForFri.IsNull )
            {
               IncludeDataForFriParam.Value = PIn_IncludeDataForFri;
            }
            SqlParameter IncludeDataForSatParam = cmd.Parameters.Add( "@IncludeDataForSat", System.Data.SqlDbType.Bit );
            IncludeDataForSatParam.Direction = ParameterDirection.Input;
            if( _includeDataForSatSet || !PIn_IncludeDataForSat.IsNull )
            {
               IncludeDataForSatParam.Value = PIn_IncludeDataForSat;
            }
            SqlParameter IncludeDataForSunParam = cmd.Parameters.Add( "@IncludeDataForSun", System.Data.SqlDbType.Bit );
            IncludeDataForSunParam.Direction = ParameterDirection.Input;
            if( _includeDataForSunSet || !PIn_IncludeDataForSun.IsNull )
            {
               IncludeDataForSunParam.Value = PIn_IncludeDataForSun;
            }
            SqlParameter FKHighTimeIntervalParam = cmd.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
            FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull )
            {
               FKHighTimeIntervalParam.Value = PIn_FKHighTimeInterval;
            }
            SqlParameter FKLowTimeIntervalParam = cmd.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
            FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull )
            {
               FKLowTimeIntervalParam.Value = PIn_FKLowTimeInterval;
            }
            SqlParameter FKReportPeriodIntervalParam = cmd.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
            FKReportPeriodIntervalParam.Direction = ParameterDirection.Input;
            if( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull )
            {
               FKReportPeriodIntervalParam.Value = PIn_FKReportPeriodInterval;
            }
            // Opening the connection explicitly makes the adapter's Fill leave it open afterwards
            // instead of opening and closing it itself. The finally block below then closes it.
            connection.Open();
            // The adapter uses cmd, with all parameters already bound, as its select command. No
            // other adapter command is set, so the adapter here only reads.
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter( cmd );
            da.Fill( ds );
            // Requires at least one result set. When the procedure returns none, the DataSet has
            // no tables and Tables[0] throws IndexOutOfRangeException; the finally block still
            // closes the connection. The count covers the first table only, so rows in Table1 and
            // later tables are not included.
            this._recordsAffected = ds.Tables[0].Rows.Count;

            // Read after Fill has finished and closed its internal reader. SqlClient fills in
            // return and output parameters only at that point, so the value is available here.
            if( (returnValueParam.Value != null) && (returnValueParam.Value != System.DBNull.Value) )
            {
               _returnValue = (int)returnValueParam.Value;
            }
         }
         finally
         {
            // Runs whether Fill succeeded or threw. The State test skips Close when Open itself
            // failed, and Dispose then releases the connection in either case.
            if( connection.State == ConnectionState.Open )
            {
               connection.Close();
            }
            connection.Dispose();
            cmd.Dispose();
         }
         return ds;
      }

      /// <summary>
      /// Executes the stored procedure and fills the named table of the given DataSet.
      /// </summary>
      /// <param name="ds">The ds.</param>
      /// <param name="tableName">Name of the table.</param>
      /// <exception cref="ArgumentNullException">ds is null</exception>
      /// <exception cref="ArgumentNullException">tableName is null or not specified</exception>
      public virtual void FillDataSet( DataSet ds, string tableName )
      {
         // Both argument checks run before any command or connection object exists, so invalid
         // arguments cause no database work.
         if( ds == null )
         {
            throw new System.ArgumentNullException( "ds is null" );
         }
         // An empty name is rejected the same way as null, because Fill needs a table name to map
         // the first result set to.
         if( tableName == null || tableName.Length == 0 )
         {
            throw new System.ArgumentNullException( "tableName is null or not specified" );
         }
         SqlCommand cmd = new SqlCommand();
         SqlConnection connection = new SqlConnection( ConnectionString );

         try
         {
            cmd.Connection = connection;
            cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace]";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnValueParam = cmd.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
            returnValueParam.Direction = ParameterDirection.ReturnValue;

            SqlParameter FKDeviceParam = cmd.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
            FKDeviceParam.Direction = ParameterDirection.Input;
            if( _fKDeviceSet || !PIn_FKDevice.IsNull )
            {
               FKDeviceParam.Value = PIn_FKDevice;
            }
            SqlParameter StartDateParam = cmd.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
            StartDateParam.Direction = ParameterDirection.Input;
            if( _startDateSet || !PIn_StartDate.IsNull )
            {
               StartDateParam.Value = PIn_StartDate;
            }
            SqlParameter EndDateParam = cmd.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
            EndDateParam.Direction = ParameterDirection.Input;
            if( _endDateSet || !PIn_EndDate.IsNull )
            {
               EndDateParam.Value = PIn_EndDate;
            }
            SqlParameter IncludeDataForMonParam = cmd.Parameters.Add( "@IncludeDataForMon", System.Data.SqlDbType.Bit );
            IncludeDataForMonParam.Direction = ParameterDirection.Input;
            if( _includeDataForMonSet || !PIn_IncludeDataForMon.IsNull )
            {
               IncludeDataForMonParam.Value = PIn_IncludeDataForMon;
            }
            SqlParameter IncludeDataForTueParam = cmd.Parameters.Add( "@IncludeDataForTue", System.Data.SqlDbType.Bit );
            IncludeDataForTueParam.Direction = ParameterDirection.Input;
            if( _includeDataForTueSet || !PIn_IncludeDataForTue.IsNull )
            {
               IncludeDataForTueParam.Value = PIn_IncludeDataForTue;
            }
            SqlParameter IncludeDataForWedParam = cmd.Parameters.Add( "@IncludeDataForWed", System.Data.SqlDbType.Bit );
            IncludeDataForWedParam.Direction = ParameterDirection.Input;
            if( _includeDataForWedSet || !PIn_IncludeDataForWed.IsNull )
            {
               IncludeDataForWedParam.Value = PIn_IncludeDataForWed;
            }
            SqlParameter IncludeDataForThuParam = cmd.Parameters.Add( "@IncludeDataForThu", System.Data.SqlDbType.Bit );
            IncludeDataForThuParam.Direction = ParameterDirection.Input;
            if( _includeDataForThuSet || !PIn_IncludeDataForThu.IsNull )
            {
               IncludeDataForThuParam.Value = PIn_IncludeDataForThu;
            }
            SqlParameter IncludeDataForFriParam = cmd.Parameters.Add( "@IncludeDataForFri", System.Data.SqlDbType.Bit );
            IncludeDataForFriParam.Direction = ParameterDirection.Input;
            if( _includeDataForFriSet || !PIn_IncludeDataForFri.IsNull )
            {
               IncludeDataForFriParam.Value = PIn_IncludeDataForFri;
            }
            SqlParameter IncludeDataForSatParam = cmd.Parameters.Add( "@IncludeDataForSat", System.Data.SqlDbType.Bit );
            IncludeDataForSatParam.Direction = ParameterDirection.Input;
            if( _includeDataForSatSet || !PIn_IncludeDataForSat.IsNull )
            {
               IncludeDataForSatParam.Value = PIn_IncludeDataForSat;
            }
            SqlParameter IncludeDataForSunParam = cmd.Parameters.Add( "@IncludeDataForSun", System.Data.SqlDbType.Bit );
            IncludeDataForSunParam.Direction = ParameterDirection.Input;
            if( _includeDataForSunSet || !PIn_IncludeDataForSun.IsNull )
            {
               IncludeDataForSunParam.Value = PIn_IncludeDataForSun;
            }
            SqlParameter FKHighTimeIntervalParam = cmd.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
            FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull )
            {
               FKHighTimeIntervalParam.Value = PIn_FKHighTimeInterval;
            }
            SqlParameter FKLowTimeIntervalParam = cmd.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
            FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull )
            {
               FKLowTimeIntervalParam.Value = PIn_FKLowTimeInterval;
            }
            SqlParameter FKReportPeriodIntervalParam = cmd.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
            FKReportPeriodIntervalParam.Direction = ParameterDirection.Input;
            if( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull )
            {
               FKReportPeriodIntervalParam.Value = PIn_FKReportPeriodInterval;
            }
            connection.Open();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter( cmd );

            // The first result set goes into the table named tableName, which Fill creates if it
            // is missing; later result sets land in tableName1, tableName2 and so on. Rows are
            // added to an existing table, or merged into it when it has a primary key. So if that
            // table already held 5 rows and the procedure returns 3, the count taken next is 8
            // when no merge happens.
            da.Fill( ds, tableName );
            // The count is taken from the table named tableName, even when the DataSet passed in
            // already held other tables.
            this._recordsAffected = ds.Tables[tableName].Rows.Count;


            // The same rule as in ExecuteDataSet applies: Fill has already closed its reader, and
            // the field changes only when SQL Server returned a non-null value.
            if( (returnValueParam.Value != null) && (returnValueParam.Value != System.DBNull.Value) )
            {
               _returnValue = (int)returnValueParam.Value;
            }
         }
         finally
         {
            // Closes and disposes the connection on both the success path and the error path.
            // Nothing is returned, so the caller sees results only through the DataSet it passed
            // in.
            if( connection.State == ConnectionState.Open )
            {
               connection.Close();
            }
            connection.Dispose();
            cmd.Dispose();
         }
      }
      /// <summary>
      /// Executes the stored procedure and returns its rows as a typed collection.
      /// </summary>
      public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRowCollection Execute()
      {
         // Returned empty, not null, when the procedure yields no rows.
         Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRowCollection rows = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRowCollection();
         SqlCommand cmd = new SqlCommand();
         SqlConnection connection = new SqlConnection( ConnectionString );

         try
         {
            cmd.Connection = connection;
            cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace]";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnValueParam = cmd.Parameters.Add( "@RETURN_VALUE", System.Data.SqlDbType.Int );
            returnValueParam.Direction = ParameterDirection.ReturnValue;

            SqlParameter FKDeviceParam = cmd.Parameters.Add( "@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
            FKDeviceParam.Direction = ParameterDirection.Input;
            if( _fKDeviceSet || !PIn_FKDevice.IsNull )
            {
               FKDeviceParam.Value = PIn_FKDevice;
            }
            SqlParameter StartDateParam = cmd.Parameters.Add( "@StartDate", System.Data.SqlDbType.DateTime );
            StartDateParam.Direction = ParameterDirection.Input;
            if( _startDateSet || !PIn_StartDate.IsNull )
            {
               StartDateParam.Value = PIn_StartDate;
            }
            SqlParameter EndDateParam = cmd.Parameters.Add( "@EndDate", System.Data.SqlDbType.DateTime );
            EndDateParam.Direction = ParameterDirection.Input;
            if( _endDateSet || !PIn_EndDate.IsNull )
            {
               EndDateParam.Value = PIn_EndDate;
            }
            SqlParameter IncludeDataForMonParam = cmd.Parameters.Add( "@IncludeDataForMon", System.Data.SqlDbType.Bit );
            IncludeDataForMonParam.Direction = ParameterDirection.Input;
            if( _includeDataForMonSet || !PIn_IncludeDataForMon.IsNull )
            {
               IncludeDataForMonParam.Value = PIn_IncludeDataForMon;
            }
            SqlParameter IncludeDataForTueParam = cmd.Parameters.Add( "@IncludeDataForTue", System.Data.SqlDbType.Bit );
            IncludeDataForTueParam.Direction = ParameterDirection.Input;
            if( _includeDataForTueSet || !PIn_IncludeDataForTue.IsNull )
            {
               IncludeDataForTueParam.Value = PIn_IncludeDataForTue;
            }
            SqlParameter IncludeDataForWedParam = cmd.Parameters.Add( "@IncludeDataForWed", System.Data.SqlDbType.Bit );
            IncludeDataForWedParam.Direction = ParameterDirection.Input;
            if( _includeDataForWedSet || !PIn_IncludeDataForWed.IsNull )
            {
               IncludeDataForWedParam.Value = PIn_IncludeDataForWed;
            }
            SqlParameter IncludeDataForThuParam = cmd.Parameters.Add( "@IncludeDataForThu", System.Data.SqlDbType.Bit );
            IncludeDataForThuParam.Direction = ParameterDirection.Input;
            if( _includeDataForThuSet || !PIn_IncludeDataForThu.IsNull )
            {
               IncludeDataForThuParam.Value = PIn_IncludeDataForThu;
            }
            SqlParameter IncludeDataForFriParam = cmd.Parameters.Add( "@IncludeDataForFri", System.Data.SqlDbType.Bit );
            IncludeDataForFriParam.Direction = ParameterDirection.Input;
            if( _includeDataForFriSet || !PIn_IncludeDataForFri.IsNull )
            {
               IncludeDataForFriParam.Value = PIn_IncludeDataForFri;
            }
            SqlParameter IncludeDataForSatParam = cmd.Parameters.Add( "@IncludeDataForSat", System.Data.SqlDbType.Bit );
            IncludeDataForSatParam.Direction = ParameterDirection.Input;
            if( _includeDataForSatSet || !PIn_IncludeDataForSat.IsNull )
            {
               IncludeDataForSatParam.Value = PIn_IncludeDataForSat;
            }
            SqlParameter IncludeDataForSunParam = cmd.Parameters.Add( "@IncludeDataForSun", System.Data.SqlDbType.Bit );
            IncludeDataForSunParam.Direction = ParameterDirection.Input;
            if( _includeDataForSunSet || !PIn_IncludeDataForSun.IsNull )
            {
               IncludeDataForSunParam.Value = PIn_IncludeDataForSun;
            }
            SqlParameter FKHighTimeIntervalParam = cmd.Parameters.Add( "@FKHighTimeInterval", System.Data.SqlDbType.Int );
            FKHighTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull )
            {
               FKHighTimeIntervalParam.Value = PIn_FKHighTimeInterval;
            }
            SqlParameter FKLowTimeIntervalParam = cmd.Parameters.Add( "@FKLowTimeInterval", System.Data.SqlDbType.Int );
            FKLowTimeIntervalParam.Direction = ParameterDirection.Input;
            if( _fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull )
            {
               FKLowTimeIntervalParam.Value = PIn_FKLowTimeInterval;
            }
            SqlParameter FKReportPeriodIntervalParam = cmd.Parameters.Add( "@FKReportPeriodInterval", System.Data.SqlDbType.Int );
            FKReportPeriodIntervalParam.Direction = ParameterDirection.Input;
            if( _fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull )
            {
               FKReportPeriodIntervalParam.Value = PIn_FKReportPeriodInterval;
            }
            connection.Open();
            // Uses plain ExecuteReader, without CloseConnection, because this method closes the
            // connection itself in the outer finally block instead of handing it to the reader.
            SqlDataReader reader = cmd.ExecuteReader();
            try {
               // Reads only the first result set. NextResult is never called, so any later sets
               // are discarded when the reader closes.
               while( reader.Read() )
               {
                  // Each row object is built while the reader is positioned on the current record.
                  // Whatever the row needs has to be taken during construction, because the next
                  // Read moves on and the reader is closed once the loop ends.
                  Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRow( reader );
                  rows.Add( row );
               }
            } finally {
               // Closing the reader here also finishes reading the server's response, which is
               // what lets @RETURN_VALUE be read after this block. If building a row throws, the
               // reader is still closed before the exception leaves the method.
               if( !reader.IsClosed )
               {
                  reader.Close();
                  this._recordsAffected = reader.RecordsAffected;
               }
            }

            // By this point the inner finally has closed the reader, so the return value is
            // available. If reading rows threw, this check is skipped and ReturnValue keeps its
            // previous value.
            if( (returnValueParam.Value != null) && (returnValueParam.Value != System.DBNull.Value) )
            {
               _returnValue = (int)returnValueParam.Value;
            }
         }
         finally
         {
            // Closes the connection that the plain ExecuteReader call left open, whether row
            // reading finished or threw. The command is disposed afterwards.
            if( connection.State == ConnectionState.Open )
            {
               connection.Close();
            }
            connection.Dispose();
            cmd.Dispose();
         }
         // The collection holds one row object for each record read, in the order the procedure
         // returned them.
         return rows;
      }
      /// <summary>
      /// Executes the reader.
      /// </summary>
      /// <param name="connectionString">The connection string.</param>
      /// <param name="fKDevice">The f k device.</param>
      /// <param name="startDate">The start date.</param>
      /// <param name="endDate">The end date.</param>
      /// <param name="includeDataForMon">The include data for mon.</param>
      /// <param name="includeDataForTue">The include data for tue.</param>
      /// <param name="includeDataForWed">The include data for wed.</param>
      /// <param name="includeDataForThu">The include data for thu.</param>
      /// <param name="includeDataForFri">The include data for fri.</param>
      /// <param name="includeDataForSat">The include data for sat.</param>
      /// <param name="includeDataForSun">The include data for sun.</param>
      /// <param name="fKHighTimeInterval">The f k high time interval.</param>
      /// <param name="fKLowTimeInterval">The f k low time interval.</param>
      /// <param name="fKReportPeriodInterval">The f k report period interval.</param>
      public static SqlDataReader ExecuteReader( string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval )
      {
         // Creates a temporary instance that exists only for this call, so its ReturnValue cannot
         // be read by the caller afterwards.
         Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace();
         // The argument replaces the string chosen by the parameterless constructor. A null or
         // empty argument is assigned as given and fails only when the connection is built or
         // opened.
         cmd.ConnectionString = connectionString;
         // Every property is assigned here, so all thirteen flags become true and every parameter
         // is sent. For example, passing SqlInt32.Null for fKLowTimeInterval sends an explicit
         // NULL rather than relying on the procedure's default. To omit an input, use an instance
         // and leave that property unassigned.
         cmd.PIn_FKDevice = fKDevice;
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
         cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;

         // The returned reader still holds an open connection, and the caller must close it. The
         // temporary instance is dropped, which does not affect the reader.
         SqlDataReader myResults = cmd.ExecuteReader();
         return myResults;
      }
      /// <summary>
      /// Executes the data set.
      /// </summary>
      /// <param name="connectionString">The connection string.</param>
      /// <param name="fKDevice">The f k device.</param>
      /// <param name="startDate">The start date.</param>
      /// <param name="endDate">The end date.</param>
      /// <param name="includeDataForMon">The include data for mon.</param>
      /// <param name="includeDataForTue">The include data for tue.</param>
      /// <param name="includeDataForWed">The include data for wed.</param>
      /// <param name="includeDataForThu">The include data for thu.</param>
      /// <param name="includeDataForFri">The include data for fri.</param>
      /// <param name="includeDataForSat">The include data for sat.</param>
      /// <param name="includeDataForSun">The include data for sun.</param>
      /// <param name="fKHighTimeInterval">The f k high time interval.</param>
      /// <param name="fKLowTimeInterval">The f k low time interval.</param>
      /// <param name="fKReportPeriodInterval">The f k report period interval.</param>
      public static DataSet ExecuteDataSet( string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval )
      {
         // Same setup as the static ExecuteReader. Every input flag is turned on, including for
         // Null arguments.
         Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace();
         cmd.ConnectionString = connectionString;
         cmd.PIn_FKDevice = fKDevice;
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
         cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;

         // ExecuteDataSet closes and disposes its connection before returning, so the caller only
         // holds the DataSet. The row count and return value stay on the discarded instance.
         DataSet myResultDataSet = cmd.ExecuteDataSet();
         return myResultDataSet;
      }
      /// <summary>
      /// Executes the specified connection string.
      /// </summary>
      /// <param name="connectionString">The connection string.</param>
      /// <param name="fKDevice">The f k device.</param>
      /// <param name="startDate">The start date.</param>
      /// <param name="endDate">The end date.</param>
      /// <param name="includeDataForMon">The include data for mon.</param>
      /// <param name="includeDataForTue">The include data for tue.</param>
      /// <param name="includeDataForWed">The include data for wed.</param>
      /// <param name="includeDataForThu">The include data for thu.</param>
      /// <param name="includeDataForFri">The include data for fri.</param>
      /// <param name="includeDataForSat">The include data for sat.</param>
      /// <param name="includeDataForSun">The include data for sun.</param>
      /// <param name="fKHighTimeInterval">The f k high time interval.</param>
      /// <param name="fKLowTimeInterval">The f k low time interval.</param>
      /// <param name="fKReportPeriodInterval">The f k report period interval.</param>
      public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRowCollection Execute( string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval )
      {
         // Same setup again. The forwarded Execute call opens and closes its own connection, so
         // nothing remains open after this method returns.
         Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITrace();
         cmd.ConnectionString = connectionString;
         cmd.PIn_FKDevice = fKDevice;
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
         cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;

         // The rows are fully read before Execute returns, so the collection can be used after the
         // connection is closed. The instance's RecordsAffected and ReturnValue are not passed
         // back.
         Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByANITraceRowCollection coll = cmd.Execute();
         return coll;
      }
      #endregion
   }
}
