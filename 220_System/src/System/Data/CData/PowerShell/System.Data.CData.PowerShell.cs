/*
 * Implements an ADO.NET command and command builder on top of a PowerShell engine command.
 * PowerShellCommand keeps the timeout and command type on an inner EngineCommand. It parses the
 * command text into SqlStatement objects on demand and caches them until the text changes. Each
 * execution builds a fresh QueryContext from the engine command, the connection core and the
 * parameters converted to StatementParameter objects, then hands it and the parsed statements to a
 * PowerShellDataReader; ExecuteNonQuery and ExecuteScalar are layered on that reader path.
 * PowerShellCommandBuilder supplies bracket-style identifier quoting, "@"-prefixed parameter names
 * and procedure parameter discovery through the connection's schema.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;
using PowerShellBridge;

namespace System.Data.CData.PowerShell {
  /// <summary>
  /// Wraps an EngineCommand that is created before anything else in the main constructor. Timeout
  /// and command type live only on that engine object, while text, parameters, transaction and
  /// design flags are held in this class.
  /// </summary>
  [DesignerAttribute("System.Data.CData.PowerShell.PowerShellCommandDesigner, System.Data.CData.PowerShell.Designer, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
  public class PowerShellCommand : DbCommand, IDbCommand, IDisposable, ICloneable {
    #region Fields

    PowerShellConnection providerpowershellConnection;
    /// <summary>
    /// Created by CreateSpecificCommand at the start of the main constructor. CommandTimeout,
    /// CommandType and UpdateConnection all dereference it, so it must exist before Connection is
    /// assigned.
    /// </summary>
    internal EngineCommand commandObj;

    /// <summary>
    /// Integer command type codes stored on the engine command. ToCommandType and FromCommandType
    /// translate them, and any code or enum value outside these three falls back to Text.
    /// </summary>
    const int TextCommandType = 1;
    const int TableDirectCommandType = 512;
    const int StoredProcedureCommandType = 4;

    /// <summary>
    /// Direction codes written to StatementParameter.Direction by DeriveParameters.
    /// </summary>
    const int ParameterInput = 0;
    const int ParameterOutput = 1;
    const int ParameterInputOutput = 2;
    #endregion

    #region Constructors
    public PowerShellCommand() 
        : this((string)null, (PowerShellConnection)null) {
    } // ctor

    public PowerShellCommand(string commandText)
        : this(commandText, (PowerShellConnection)null) {
    } // ctor

    /// <summary>
    /// Copies the settings onto a new command. Transaction is the same object as the source's, and
    /// each parameter is added through its own Clone call. The chained constructor has already set
    /// text and connection before timeout and type are copied.
    /// </summary>
    public PowerShellCommand(PowerShellCommand cmd)
        : this(cmd.CommandText, cmd.Connection) {
      CommandTimeout = cmd.CommandTimeout;
      CommandType = cmd.CommandType;
      DesignTimeVisible = cmd.DesignTimeVisible;
      Transaction = cmd.Transaction;
      UpdatedRowSource = cmd.UpdatedRowSource;
      foreach (PowerShellParameter p in cmd.Parameters)
        Parameters.Add(p.Clone());
    }
    #endregion Constructors

    #region Properties

    PowerShellTransaction transaction = null;
    PowerShellParameterCollection parameters = new PowerShellParameterCollection();
    internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
    bool designTimeVisible = true;
    string commandText = "";
    QueryContext context = null;
    /// <summary>
    /// Parsed form of commandText. EnsureCommand fills it lazily, and it is reset to null whenever
    /// CommandText is set, so the next execution reparses.
    /// </summary>
    SqlStatement[] statements = null;
    /// <summary>
    /// The engine command is created first because the Connection setter forwards the connection to
    /// it. Field initializers have already run, so the parameter collection exists by this point.
    /// </summary>
    public PowerShellCommand(string commandText, PowerShellConnection providerpowershellConnection) {
      CreateSpecificCommand();
      Connection = providerpowershellConnection;
      CommandText = commandText;
    } // ctor

    [EditorAttribute(typeof(AboutPowerShellConnectionTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    [DefaultValueAttribute("CData ADO.NET Provider for PowerShell 2015 - www.vendor.example")]
    [DescriptionAttribute("Information about the component. Click to visit the product web page.")]
    public string About {
      get {
        return "CData ADO.NET Provider for PowerShell 2015 [Build 5702]";
      }
      set {
      }
    }

    public override string CommandText {
      get {
        return commandText;
      }
      set {
        // A null text is stored as an empty string, so CommandText never returns null;
        // FillDeriveParameters still rejects the empty text as uninitialized.
        commandText = value != null ? value : "";
        this.statements = null;
      }
    } // CommandText

    protected override DbConnection DbConnection {
      get {
        return providerpowershellConnection;
      }
      set {
        providerpowershellConnection = (PowerShellConnection)value;
        // Keeps the engine command's connection in step with this property; the typed Connection
        // setter does the same.
        UpdateConnection();
      }
    } // DbConnection

    public PowerShellConnection Connection {
      get {
        return providerpowershellConnection;
      }
      set {
        providerpowershellConnection = value;
        UpdateConnection();
      }
    } // Connection

    public override int CommandTimeout {
      get {
        return commandObj.GetTimeout();
      }
      set {
        commandObj.SetTimeout(value);
      }
    } // CommandTimeout

    public override CommandType CommandType {
      get {
        // Reads the code from the engine command on every get, so an unknown code reads back as
        // Text.
        return ToCommandType(commandObj.GetCommandType());
      }
      set {
        commandObj.SetCommandType(FromCommandType(value));
      }
    } // CommandType

    protected override DbParameterCollection DbParameterCollection {
      get {
        return Parameters;
      }
    } // DbParameterCollection

    public PowerShellParameterCollection Parameters {
      get {
        return parameters;
      }
    } // Parameters

    [DesignOnlyAttribute(true)]
    [DefaultValueAttribute(true)]
    [BrowsableAttribute(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public override bool DesignTimeVisible {
      get {
        return designTimeVisible;
      }
      set {
        designTimeVisible = value;
      }
    } // DesignTimeVisible

    /// <summary>
    /// Delegates to the typed Transaction property; a transaction of any other type fails the cast.
    /// </summary>
    protected override DbTransaction DbTransaction {
      get {
        return Transaction;
      }
      set {
        Transaction = (PowerShellTransaction)value;
      }
    } // DbTransaction

    public PowerShellTransaction Transaction {
      get {
        return transaction;
      }
      set {
        transaction = value;
      }
    } // Transaction

    public override UpdateRowSource UpdatedRowSource {
      get {
        return updatedRowSource;
      }
      set {
        updatedRowSource = value;
      }
    } // UpdatedRowSource
    #endregion Properties

    #region Methods

    public override void Cancel() {
    } // Cancel

    protected override DbParameter CreateDbParameter() {
      return new PowerShellParameter();
    } // CreateDbParameter

    public PowerShellParameter CreateParameter() {
      return new PowerShellParameter();
    } // CreateParameter

    public override int ExecuteNonQuery() {
      // Runs the command through the reader path and reports the reader's RecordsAffected, which
      // is read before the reader is closed.
      DbDataReader dr = ExecuteDbDataReader(CommandBehavior.Default);
      int retval = dr.RecordsAffected;
      dr.Close();
      return retval;
    }

    public override object ExecuteScalar() {
      // Opens the connection if needed; ExecuteReader repeats this check through
      // ExecuteDataReader. With no rows the result is null, and the reader is disposed in every
      // case.
      VerifyConnectionPresentAndOpen();
      IDataReader reader = ExecuteReader();
      try {
        return (reader.Read() ? reader.GetValue(0) : null);
      }
      finally {
        if (reader != null)
          reader.Dispose();
      }
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
      return ExecuteDataReader(behavior);
    } // ExecuteReader

    private PowerShellDataReader ExecuteDataReader(CommandBehavior behavior) {
      // Runs outside the try block, so a missing connection surfaces as its own exception rather
      // than as the wrapped execution error below.
      VerifyConnectionPresentAndOpen();
      try {
        PowerShellDataReader dr = null;
        // Only with CommandBehavior.CloseConnection does closing the reader close the connection.
        // Otherwise the handler is null, and the later subscription adds nothing.
        EventHandler onDataReaderClosed = (((behavior & System.Data.CommandBehavior.CloseConnection) != 0) ? new EventHandler(OnDataReaderClosed) : null);

        // Parses the text if no cached statements exist. A swallowed parse error leaves statements
        // null, and the reader receives that null.
        EnsureCommand();
        // A new context is built per execution and replaces the previous one in the field. It
        // carries the engine command, the connection core, the converted parameters and the mapped
        // type and behavior.
        context = new QueryContext();
        context.Command = commandObj;
        context.Connection = this.providerpowershellConnection.ConnectionCore;
        context.SetParameters(this.DeriveParameters());
        context.CommandType = TypeMapper.ToEngineCommandType(CommandType);
        context.Behavior = TypeMapper.ToEngineBehavior(behavior);

        dr = new PowerShellDataReader(statements, context);
        dr.Closed += onDataReaderClosed;
        return dr;
      }
      catch (Exception e) {
        // Any failure while building the context or the reader is rethrown as a single error whose
        // message includes the original message.
        throw ExceptionFactory.CreateExceptionWithMessage(500, Messages.Format("Could not execute the specified command: {0}", e.Message));
      }
    } // ExecuteReader

    /// <summary>
    /// Goes through the base ExecuteReader, which calls ExecuteDbDataReader, so the cast to
    /// PowerShellDataReader holds.
    /// </summary>
    public new PowerShellDataReader ExecuteReader() {
      return (PowerShellDataReader)base.ExecuteReader();
    } // ExecuteReader

    public new PowerShellDataReader ExecuteReader(CommandBehavior behavior) {
      return (PowerShellDataReader)base.ExecuteReader(behavior);
    } // ExecuteReader

    public override void Prepare() {
    } // Prepare

    public void BuildParameters() {
    } // BuildParameters

    /// <summary>
    /// Replaces the parameter collection with the procedure parameters the connection reports for
    /// the current command text. Clearing happens before the schema query, so if that query fails
    /// the collection is left empty. Example: a row with Mode "inout" gives an InputOutput
    /// parameter, while a null or unrecognized Mode gives Input.
    /// </summary>
    internal void FillDeriveParameters() {
      string cmdText = this.commandText;

      if (!string.IsNullOrEmpty(cmdText)) {
        try {
          parameters.Clear();
          DataTable dt = Connection.GetSchema("ProcedureParameters", new string[] { cmdText });

          foreach (DataRow r in dt.Rows) {
            string pName = r["ParameterName"] as string;
            DbType pType = TypeMapper.ToDbType(r["DataType"] as Type);
            PowerShellParameter p = new PowerShellParameter(pName, pType);

            string pMode = r["Mode"] as string;
            ParameterDirection pDirection = ParameterDirection.Input;
            if (pMode != null) {
              if (pMode.Equals("OUT", StringComparison.InvariantCultureIgnoreCase)) {
                pDirection = ParameterDirection.Output;
              } else if(pMode.Equals("INOUT", StringComparison.InvariantCultureIgnoreCase)) {
                pDirection = ParameterDirection.InputOutput;
              }
            }
            
            p.Direction = pDirection;
            parameters.Add(p);
          }
        } catch(Exception exception) {
          throw ExceptionFactory.WrapException(exception);
        }
      } else throw ExceptionFactory.CreateExceptionWithMessage(500, Messages.Format("{0} property has not been initialized", "CommandText"));
    }

    /// <summary>
    /// Converts each parameter into the engine's StatementParameter, stripping the name prefix via
    /// GetUnprefixedName and turning DBNull.Value into null. Output, and any direction not listed
    /// such as ReturnValue, become ParameterOutput.
    /// </summary>
    private List<StatementParameter> DeriveParameters() {
      List<StatementParameter> parameters = new List<StatementParameter>();

      foreach (PowerShellParameter p in this.Parameters) {
        StatementParameter sqlParam = new StatementParameter(p.GetUnprefixedName(), (p.Value == DBNull.Value ? null : p.Value));
        switch (p.Direction) {
          case System.Data.ParameterDirection.Input:
            sqlParam.Direction = ParameterInput;
            break;
          case System.Data.ParameterDirection.InputOutput:
            sqlParam.Direction = ParameterInputOutput;
            break;
          case System.Data.ParameterDirection.Output:
          default:
            sqlParam.Direction = ParameterOutput;
            break;
        }

        // The DbType is mapped to the engine's own data type code.
        sqlParam.DataType = TypeMapper.ToEngineDataType(p.DbType);
        parameters.Add(sqlParam);
      }

      return parameters;
    }

    
    /// <summary>
    /// Passes the connection's core to the engine command, or null when the command has no
    /// connection.
    /// </summary>
    void UpdateConnection() {
      EngineConnection val = null;
      if (providerpowershellConnection != null)
        val = providerpowershellConnection.ConnectionCore;

      commandObj.SetConnection(val);
    } // UpdateConnection
    #endregion Methods

    #region ICloneable interface implementation
    object ICloneable.Clone() {
      return new PowerShellCommand(this);
    } // Clone
    #endregion ICloneable interface implementation

    #region Private

    private void CreateSpecificCommand() {
      commandObj = new EngineCommand();
    } // CreateSpecificCommand

    /// <summary>
    /// Throws if no connection is set, opens a closed one implicitly, and runs the connection's
    /// license check on every call.
    /// </summary>
    private void VerifyConnectionPresentAndOpen() {
      if (Connection == null) {
        throw ExceptionFactory.CreateException(240);
      }
      if (Connection.State != ConnectionState.Open) {
        Connection.Open();
      }
      Connection.CheckLicense();
    } // VerifyConnectionPresentAndOpen

    private CommandType ToCommandType(int val) {
      switch (val) {
        case TextCommandType:
          return CommandType.Text;
        case TableDirectCommandType:
          return CommandType.TableDirect;
        case StoredProcedureCommandType:
          return CommandType.StoredProcedure;
      }

      return CommandType.Text;
    }

    private int FromCommandType(CommandType type) {
      switch (type) {
        case CommandType.Text:
          return TextCommandType;
        case CommandType.TableDirect:
          return TableDirectCommandType;
        case CommandType.StoredProcedure:
          return StoredProcedureCommandType;
      }

      return TextCommandType;
    }

    /// <summary>
    /// Attached only for CloseConnection readers; it closes whatever connection the command holds
    /// at the moment the reader closes.
    /// </summary>
    private void OnDataReaderClosed(object sender, EventArgs e) {
      if (this.Connection != null) {
        this.Connection.Close();
      }
    }

    /// <summary>
    /// Parsing uses the dialect's PreserveNameHierarchy flag, and the result is cached until
    /// CommandText changes.
    /// </summary>
    private void EnsureCommand() {
      if (this.statements == null) {
        try {
          statements = SqlStatement.Parse(commandText, DialectRegistry.PowerShell.GetFlag("PreserveNameHierarchy"));
        }
        catch (Exception e) {
          // ignore this exception; the provider does not support the grammar, so treat it as raw text.
          if (providerpowershellConnection.ShouldThrowParseErrors()) {
            // Rethrows only when the connection asks for parse errors. Otherwise statements stays
            // null, and the next execution tries to parse again.
            throw e;
          }
        }
      }
    }
    #endregion
  } // class PowerShellCommand

  /// <summary>
  /// Generates insert, update and delete commands for a PowerShellDataAdapter. Quote characters
  /// come from the dialect registry and default to square brackets.
  /// </summary>
  public class PowerShellCommandBuilder : DbCommandBuilder {
    #region Constructors
    public PowerShellCommandBuilder()
      : base() {
      QuotePrefix = DialectRegistry.PowerShell.GetValue("IdentifierOpenQuote", "[");
      QuoteSuffix = DialectRegistry.PowerShell.GetValue("IdentifierCloseQuote", "]");
    }
    public PowerShellCommandBuilder(PowerShellDataAdapter dataAdapter)
      : this() {
      this.DataAdapter = dataAdapter;
    }
    /// <summary>
    /// Fills the command's Parameters from the connection schema; a null command is rejected with a
    /// wrapped ArgumentNullException.
    /// </summary>
    public static void DeriveParameters(PowerShellCommand command) {
      if (command == null) {
        throw ExceptionFactory.WrapException(new ArgumentNullException("command"));
      }
      command.FillDeriveParameters();
    }
    #endregion

    #region Methods

    protected override void ApplyParameterInfo(DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {
    }
    /// <summary>
    /// Escapes backslash first, then the bracket characters, so the backslashes added for brackets
    /// are not doubled. Example with the default quotes: a]b becomes a\]b and then [a\]b]. The
    /// escaped characters are always [ and ], whatever QuotePrefix and QuoteSuffix hold.
    /// </summary>
    public override string QuoteIdentifier(string unquoted) {
      unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
      return QuotePrefix + unquoted + QuoteSuffix;
    }
    /// <summary>
    /// Only a value wrapped in the configured quote prefix and suffix is unwrapped. It strips them and
    /// undoes the escapes in reverse order, so backslash comes last. Any other value is returned
    /// unchanged.
    /// </summary>
    public override string UnquoteIdentifier(string quoted) {
      if (!string.IsNullOrEmpty(quoted)) {
        // The length check rejects a value shorter than prefix plus suffix. Without it, a lone
        // quote character matching both ends would give Substring a negative length.
        if (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal)) {
          quoted = quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length);
          // Example: [a\]b] is trimmed to a\]b and then becomes a]b.
          quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
        }
      }
      return quoted;
    }
    #endregion

    #region Properties

    public override System.Data.ConflictOption ConflictOption {
      get {
        return System.Data.ConflictOption.CompareRowVersion;
      }
      set {
        base.ConflictOption = value;
      }
    }
    /// <summary>
    /// Typed view of the base DataAdapter; assigning it goes through the base setter, which calls
    /// SetRowUpdatingHandler.
    /// </summary>
    public new PowerShellDataAdapter DataAdapter {
      get {
        return (PowerShellDataAdapter)base.DataAdapter;
      }
      set {
        base.DataAdapter = (DbDataAdapter)value;
      }
    }
    #endregion

    #region Public Methods

    public new PowerShellCommand GetDeleteCommand() {
      return (PowerShellCommand)base.GetDeleteCommand();
    }
    public new PowerShellCommand GetDeleteCommand(bool useColumnsForParameterNames) {
      return (PowerShellCommand)base.GetDeleteCommand(useColumnsForParameterNames);
    }
    public new PowerShellCommand GetInsertCommand() {
      return (PowerShellCommand)base.GetInsertCommand();
    }
    public new PowerShellCommand GetInsertCommand(bool useColumnsForParameterNames) {
      return (PowerShellCommand)base.GetInsertCommand(useColumnsForParameterNames);
    }
    protected override string GetParameterName(int ordinal) {
      return "@p" + ordinal;
    }
    protected override string GetParameterName(string name) {
      return "@" + name;
    }
    protected override string GetParameterPlaceholder(int ordinal) {
      return GetParameterName(ordinal);
    }
    /// <summary>
    /// Runs the source command with SchemaOnly and returns the reader's schema table, closing the
    /// reader even if GetSchemaTable throws.
    /// </summary>
    protected override DataTable GetSchemaTable(DbCommand srcCommand) {
      IDataReader dataReader = srcCommand.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
      try {
        return dataReader.GetSchemaTable();
      } finally {
        dataReader.Close();
      }
    }
    public new PowerShellCommand GetUpdateCommand() {
      return (PowerShellCommand)base.GetUpdateCommand();
    }
    public new PowerShellCommand GetUpdateCommand(bool useColumnsForParameterNames) {
      return (PowerShellCommand)base.GetUpdateCommand(useColumnsForParameterNames);
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Called with the current adapter, the handler is detached; called with any other adapter, it
    /// is attached to that adapter's RowUpdating event.
    /// </summary>
    protected override void SetRowUpdatingHandler(DbDataAdapter adapter) {
      if (adapter == base.DataAdapter) {
        ((PowerShellDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(OnRowUpdatingHandler);
      } else {
        ((PowerShellDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(OnRowUpdatingHandler);
      }
    }

    /// <summary>
    /// Hands the event to the base RowUpdatingHandler, which supplies the generated command for the
    /// row being updated.
    /// </summary>
    private void OnRowUpdatingHandler(object sender, System.Data.Common.RowUpdatingEventArgs e) {
      RowUpdatingHandler(e);
    }
    #endregion
  }
}
