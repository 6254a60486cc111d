using System;
using System.Data;
using System.Data.Common;

namespace System.Data.RSSBus.GoogleAnalytics {
  /// <summary>
  /// This class represents a SQL statement to execute against a GoogleAnalytics database. This class is a GoogleAnalytics-specific implementation of the DataCommand class.
  /// </summary>

  // Add designer attributes.
  [System.ComponentModel.DesignerAttribute(
        "System.Data.RSSBus.GoogleAnalytics.GoogleAnalyticsCommandDesigner, " +
        "System.Data.RSSBus.GoogleAnalytics.Designer, " +
        "Version=1.0.0.0, Culture=neutral, " +
        "PublicKeyToken=cdc168f89cffe9cf")]
  public class GoogleAnalyticsCommand : DbCommand, IDbCommand, IDisposable, ICloneable {
    /// <summary>
    /// Internal command type codes stored by the executor; ToCommandType and FromCommandType map
    /// between these and CommandType, so both must change together.
    /// </summary>
    private const int CommandTypeText = 1;
    private const int CommandTypeTableDirect = 512;
    private const int CommandTypeStoredProcedure = 4;

    private GoogleAnalyticsConnection providergoogleanalyticsConnection;
    internal SqlFunctions.QueryExecutor commandObj;

    /// <summary>
    /// Gets product information for the RSSBus ADO.NET Provider for Google Analytics.
    /// </summary>
    [System.ComponentModel.Editor(typeof(AboutGoogleAnalyticsConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
    System.ComponentModel.ParenthesizePropertyName(true),
    System.ComponentModel.Description("Information about the component. Click to visit the product web page."),
    System.ComponentModel.DefaultValue("RSSBus ADO.NET Provider for Google Analytics - www.rssbus.example")]
    public string About {
      get {
        // Always returns the fixed build string, whatever was assigned.
        return "RSSBus ADO.NET Provider for Google Analytics [Build 5518]";
      }
      set {
        //Empty setter to allow serialization into the properties collection.
      }
    }

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsCommand class.
    /// </summary>
    public GoogleAnalyticsCommand()
      : this(null, null) {
    }

    /// <summary>
    ///Initializes a new instance of the GoogleAnalyticsCommand class with the text of the query. 
    /// </summary>
    /// <param name="commandText">The text of the query.</param>
    public GoogleAnalyticsCommand(string commandText)
      : this(commandText, null) {
    }

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsCommand class with the specified GoogleAnalyticsCommand object.
    /// </summary>
    /// <param name="cmd">A GoogleAnalyticsCommand object.</param>
    public GoogleAnalyticsCommand(GoogleAnalyticsCommand cmd)
      : this(cmd.CommandText, cmd.Connection) {
      // Order matters: the chained constructor has already set text and connection; these copy the
      // remaining settings onto the new executor.
      CommandTimeout = cmd.CommandTimeout;
      CommandType = cmd.CommandType;
      DesignTimeVisible = cmd.DesignTimeVisible;
      Transaction = cmd.Transaction;
      UpdatedRowSource = cmd.UpdatedRowSource;

      // Each parameter is cloned so the copy and the source do not share parameter objects.
      foreach (GoogleAnalyticsParameter param in cmd.Parameters)
        Parameters.Add(param.Clone());
    }

    #endregion Constructors

    #region Properties

    private GoogleAnalyticsTransaction transaction = null;
    private GoogleAnalyticsParameterCollection parameters = new
    GoogleAnalyticsParameterCollection();
    internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
    private bool designTimeVisible = true;

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsCommand class with the text of the query and a GoogleAnalyticsConnection.
    /// </summary>
    /// <param name="commandText">The text of the query.</param>
    /// <param name="providergoogleanalyticsConnection">A GoogleAnalyticsConnection that represents the connection.</param>
    public GoogleAnalyticsCommand(string commandText, GoogleAnalyticsConnection providergoogleanalyticsConnection) {
      // Must run first: the Connection and CommandType setters go straight to commandObj and would
      // fail while it is null.
      CreateSpecificCommand();
      Connection = providergoogleanalyticsConnection;
      CommandText = commandText;
    }

    private string commandText = "";

    /// <summary>
    /// Gets or sets the text of the query. (Inherited from DbCommand)
    /// </summary>
    public override string CommandText {
      get {
        return commandText;
      }
      set {
        // Null is stored as an empty string, so CommandText never returns null.
        commandText = value ?? "";
        // Clearing the parsed statements forces EnsureCommand to parse the new text on the next
        // execution.
        statements = null;
      }
    }


    /// <summary>
    /// Gets or sets the GoogleAnalyticsConnection used by this instance of the GoogleAnalyticsCommand. (Inherited from DbCommand)
    /// </summary>
    protected override System.Data.Common.DbConnection DbConnection {
      get {
        return providergoogleanalyticsConnection;
      }
      set {
        // Throws InvalidCastException when given a connection of another provider type.
        providergoogleanalyticsConnection = (GoogleAnalyticsConnection)value;

        // Keeps the executor's data source in step with the connection, including setting it to
        // null.
        UpdateConnection();
      }
    }

    /// <summary>
    /// Gets or sets the GoogleAnalyticsConnection used by this instance of the GoogleAnalyticsCommand.
    /// </summary>
    public GoogleAnalyticsConnection Connection {
      get {
        return providergoogleanalyticsConnection;
      }
      set {
        providergoogleanalyticsConnection = value;
        UpdateConnection();
      }
    }

    /// <summary>
    /// Gets or sets the wait time before terminating the attempt to execute a command and generating an error. 
    /// </summary>
    public override Int32 CommandTimeout {
      get {
        // Timeout lives in the executor, not in a field, so it travels with commandObj.
        return commandObj.GetTimeout();
      }
      set {
        commandObj.SetTimeout(value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating how the CommandText property is to be interpreted. (Inherited from DbCommand)
    /// </summary>
    public override CommandType CommandType {
      get {
        // Unknown codes from the executor read back as Text.
        return ToCommandType(commandObj.GetCommandType());
      }
      set {
        commandObj.SetCommandType(FromCommandType(value));
      }
    }

    /// <summary>
    /// Gets the <see cref="GoogleAnalyticsParameterCollection"/> . (Inherited from DbCommand)
    /// </summary>
    protected override System.Data.Common.DbParameterCollection DbParameterCollection {
      get {
        return Parameters;
      }
    }

    /// <summary>
    /// Gets the <see cref="GoogleAnalyticsParameterCollection" />.
    /// </summary>
    public GoogleAnalyticsParameterCollection Parameters {
      get { return parameters; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the command object should be visible in a customized interface control. 
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.DesignOnly(true),
    System.ComponentModel.Browsable(false),
    System.ComponentModel.DefaultValue(true)]
    public override Boolean DesignTimeVisible {
      get { return designTimeVisible; }
      set { designTimeVisible = value; }
    }

    /// <summary>
    /// Gets or sets the <see cref="GoogleAnalyticsTransaction" /> within which the GoogleAnalyticsCommand executes against the data source. (Inherited from DbCommand)
    /// </summary>
    protected override System.Data.Common.DbTransaction DbTransaction {
      get {
        return Transaction;
      }
      set {
        Transaction = (GoogleAnalyticsTransaction)value;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="GoogleAnalyticsTransaction"/> within which the GoogleAnalyticsCommand executes against the data source.
    /// </summary>
    public GoogleAnalyticsTransaction Transaction {
      get {
        return transaction;
      }
      set {
        transaction = value;
      }
    }

    /// <summary>
    /// Gets or sets how command results are applied to the DataRow when used by the Update method of a GoogleAnalyticsDataAdapter. (Inherited from DbCommand)
    /// </summary>
    public override UpdateRowSource UpdatedRowSource {
      get { return updatedRowSource; }
      set { updatedRowSource = value; }
    }

    #endregion Properties

    #region Methods


    /// <summary>
    /// Attempts to cancel the execution of the command. Has no effect.
    /// </summary>
    public override void Cancel() {
    }

    /// <summary>
    /// Creates a new instance of a GoogleAnalyticsParameter object. This object is a wrapper to the underlying <see cref="System.Data.Common.DbParameter" />. (Inherited from DbCommand)
    /// </summary>
    /// <returns></returns>
    protected override System.Data.Common.DbParameter CreateDbParameter() {
      return new GoogleAnalyticsParameter();
    }

    /// <summary>
    /// Creates a new instance of a GoogleAnalyticsParameter object.
    /// </summary>
    /// <returns></returns>
    public GoogleAnalyticsParameter CreateParameter() {
      return new GoogleAnalyticsParameter();
    }

    /// <summary>
    /// Executes a statement against the Connection and returns the number of rows affected. (Inherited from DbCommand.)
    /// </summary>
    /// <returns></returns>
    public override Int32 ExecuteNonQuery() {
      // Runs through the full reader path and returns its RecordsAffected; the reader is closed
      // before returning.
      System.Data.Common.DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default);
      int r = reader.RecordsAffected;
      // A CloseConnection behavior is not requested here, so closing the reader leaves the
      // connection open.
      reader.Close();
      return r;
    }

    /// <summary>
    /// Executes the query, and returns the first column of the first row in the result set returned by the query. 
    /// </summary>
    /// <returns></returns>
    public override Object ExecuteScalar() {
      VerifyConnectionPresentAndOpen();

      using (IDataReader rdr = ExecuteReader()) {
        // An empty result gives null rather than DBNull.
        return rdr.Read() ? rdr.GetValue(0) : null;
      }
    }

    protected override System.Data.Common.DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
      return ExecuteDataReader(behavior);
    }

    private GoogleAnalyticsDataReader ExecuteDataReader(CommandBehavior behavior) {
      VerifyConnectionPresentAndOpen();
      try {
        GoogleAnalyticsDataReader result = null;
        EventHandler onRSD = null;
        // Result is not used below, but the call parses the statements, and on a parse failure it
        // resets them to null.
        bool isMetaQuery = IsMetaQuery();

        // Fills statements if IsMetaQuery left them null, so the reader always gets a statement
        // list.
        EnsureCommand();

        // Only with CloseConnection does closing the reader close the connection through
        // OnDataReaderClosed.
        if (((behavior) & (CommandBehavior.CloseConnection)) != 0)
          onRSD = new EventHandler(OnDataReaderClosed);

        // A fresh execution context is made on every call and replaces the previous one held in
        // the field.
        context = new SqlFunctions.CacheQueryExecutor();
        context.QueryPlanner = commandObj;
        context.Database = providergoogleanalyticsConnection.Core;
        // DBNull parameter values reach the context as null; see DeriveParameters.
        context.FormatDateParameters(DeriveParameters());
        context.BatchSize = SqlFunctions.DataTypeHelper.ToCommandTypeCode(this.CommandType);
        context.CommandMode = SqlFunctions.DataTypeHelper.ToBehaviorValue(behavior);

        result = new GoogleAnalyticsDataReader(statements, context);
        result.Closed += onRSD;

        return result;
      }
      catch (Exception ex) {
        // Every failure after the connection check is rewrapped with code 500, keeping only the
        // inner message text; the original exception is not attached.
        throw SqlFunctions.ErrorFactory.CreateErrorWithMessage(500, string.Format("Could not execute the specified command: {0}", ex.Message));
      }
    }

    /// <summary>
    /// Sends the CommandText to the Connection and builds a <see cref="GoogleAnalyticsDataReader"/> .
    /// </summary>
    /// <returns></returns>
    public new GoogleAnalyticsDataReader ExecuteReader() {
      return (GoogleAnalyticsDataReader)base.ExecuteReader();
    }

    /// <summary>
    /// Sends the CommandText to the Connection and builds a GoogleAnalyticsDataReader using one of the CommandBehavior values.
    /// </summary>
    /// <param name="behavior"></param>
    /// <returns></returns>
    public new GoogleAnalyticsDataReader ExecuteReader(CommandBehavior behavior) {
      return (GoogleAnalyticsDataReader)base.ExecuteReader(behavior);
    }

    /// <summary>
    /// Creates a prepared (or compiled) version of the command for the Connection.
    /// </summary>
    public override void Prepare() {
      //No need to prepare anything.
    }

    /// <summary>
    /// Does nothing; parameter discovery is not supported.
    /// </summary>
    public void BuildParameters() {
    }
    #endregion



    #region Private Methods
    bool SysOffline() {
      // Returns the open state of the connection despite the method name.
      return providergoogleanalyticsConnection.IsOpen();
    }

    private System.Collections.Generic.List<SqlFunctions.NamedValue> DeriveParameters() {
      System.Collections.Generic.List<SqlFunctions.NamedValue> r = new System.Collections.Generic.List<SqlFunctions.NamedValue>();

      foreach (GoogleAnalyticsParameter prm in Parameters) {
        // Names are passed without their prefix, and DBNull becomes null.
        SqlFunctions.NamedValue nprm = new SqlFunctions.NamedValue(prm.GetUnprefixedName(), (prm.Value == DBNull.Value ? null : prm.Value));

        switch (prm.Direction) {
          // Direction codes: Input 0, Output 1, InputOutput 2; any other direction, such as
          // ReturnValue, falls into 1.
          case ParameterDirection.Input: nprm.Order = 0; break;
          case ParameterDirection.InputOutput: nprm.Order = 2; break;
          case ParameterDirection.Output:
          default: nprm.Order = 1; break;
        }

        nprm.TypeName = SqlFunctions.DataTypeHelper.ToTypeName(prm.DbType);

        r.Add(nprm);
      }

      return r;
    }

    private void UpdateConnection() {
      SqlFunctions.CacheConnection myconn = null;

      if (providergoogleanalyticsConnection != null)
        myconn = ((GoogleAnalyticsConnection)providergoogleanalyticsConnection).Core;
      // Also runs with null, which clears the executor's data source.
      commandObj.SetDataSource(myconn);
    }

    #endregion

    #region ICloneable Members

    object ICloneable.Clone() {
      // Copies through the copy constructor, so parameters are cloned too.
      return new GoogleAnalyticsCommand(this);
    }

    #endregion

    private void CreateSpecificCommand() {
      commandObj = new SqlFunctions.QueryExecutor();
    }


    void VerifyConnectionPresentAndOpen() {
      // Without a connection, fails with error 240 before anything is opened.
      if (Connection == null)
        throw SqlFunctions.ErrorFactory.CreateError(240);

      // A closed connection is opened on demand rather than raising an error.
      if (Connection.State != ConnectionState.Open) {
        Connection.Open();
      }

      Connection.CheckLicense();
    }

    CommandType ToCommandType(int val) {
      switch (val) {
        case CommandTypeText: 
          return CommandType.Text;
        case CommandTypeTableDirect: 
          return CommandType.TableDirect;
        case CommandTypeStoredProcedure: 
          return CommandType.StoredProcedure;
      }

      return CommandType.Text;
    }

    int FromCommandType(CommandType type) {
      switch (type) {
        case CommandType.Text: 
          return CommandTypeText;
        case CommandType.TableDirect: 
          return CommandTypeTableDirect;
        case CommandType.StoredProcedure: 
          return CommandTypeStoredProcedure;
      }

      return CommandTypeText;
    }

    /// <summary>
    /// Hooked only when CloseConnection was requested; a null connection is ignored.
    /// </summary>
    private void OnDataReaderClosed(object sender, EventArgs e) {
      if (Connection != null)
        Connection.Close();
    }


    private SqlFunctions.CacheQueryExecutor context = null;

    private SqlFunctions.QueryDefinition[] statements = null;

    private void EnsureCommand() {
      bool defaultQProc = !string.IsNullOrEmpty(SqlFunctions.ConnectorSetup.ConnectionSettings.f("QueryProcessor"));
      bool parseSql = commandObj.GetParseSql();

      // Splits the text into several statements only when the connection is not usable, the type
      // is Text, no QueryProcessor setting is present and SQL parsing is on; in every other case
      // the whole text becomes one statement.
      if (!(providergoogleanalyticsConnection.IsUsable() || CommandType != CommandType.Text || defaultQProc || !parseSql)) {
        // Reuses an earlier parse until CommandText changes.
        if (statements == null) {
          statements = SqlFunctions.QueryDefinition.E((string)commandText);
        }
      }
      else {
        // This branch rebuilds the single statement on every call, even when statements is already
        // set.
        this.statements = new SqlFunctions.QueryDefinition[]{SqlFunctions.QueryDefinition.T(commandText)};
      }
    }

    private bool IsMetaQuery() {
      bool r = false;

      try {
        EnsureCommand();
        // Any failure here, including an empty statement list, is swallowed and reported as false;
        // statements are reset to null so the next call parses again.
        r = SqlFunctions.CacheQueryExecutor.IsSystemQuery(statements[0]);
      }
      catch (Exception) {
        statements = null;
      }

      return r;
    }
  }
}
