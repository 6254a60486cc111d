/*
 * Exposes a native command object as an ADO.NET DbCommand for the email provider. Text,
 * parameters, transaction and connection are kept in managed fields, while timeout and command
 * type are stored on the native object. Setting the connection passes the connection's native
 * handle to the native command, and setting the text discards any parsed statements. Each execute
 * opens the connection if needed, parses the text on first use, packs parameters and settings into
 * a new execution context, and hands both to a new data reader. ExecuteNonQuery and ExecuteScalar
 * both read their results from that reader.
 */
namespace System.Data.CData.Email {
  using System;
  using System.Data;
  using System.Data.Common;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing.Design;
  using App.ObjectPairs;

  [System.ComponentModel.Designer("System.Data.CData.Email.EmailCommandDesigner, System.Data.CData.Email.Designer, " +
  "Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
  public class EmailCommand : DbCommand, IDbCommand, IDisposable, ICloneable {
    /// <summary>
    /// Backing field for both Connection and the base DbConnection; both setters call
    /// UpdateConnection so the native command sees the same connection.
    /// </summary>
    private EmailConnection provideremailConnection;
    /// <summary>
    /// Created by CreateSpecificCommand before anything else in the main constructor, because
    /// CommandTimeout, CommandType and UpdateConnection all dereference it.
    /// </summary>
    internal NativeCommand commandObj;

    internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
    
    [Editor(typeof(System.Data.CData.Email.AboutEmailConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    [DefaultValue("CData ADO.NET Provider for Email 2015 - www.provider.example")]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About {
      get {
        // The getter returns this fixed text and the setter ignores its input, so the property
        // only displays information.
        string val11A = "CData ADO.NET Provider for Email 2015 [Build 5702]";
        return val11A;
      }
      set {
      }
    }
    public EmailCommand() :
      this((string)null, (EmailConnection)null) {
    }
    public EmailCommand(string commandText) :
      this(commandText, (EmailConnection)null) {
    }
    /// <summary>
    /// Copy constructor used by Clone: the chained constructor sets text and connection, then the
    /// other settings are copied and the result of each parameter's Clone() is added, not the
    /// original parameter object.
    /// </summary>
    public EmailCommand(EmailCommand cmd) :
      this(cmd.CommandText, cmd.Connection) {
      CommandTimeout = cmd.CommandTimeout;
      this.CommandType = cmd.CommandType;
      DesignTimeVisible = cmd.DesignTimeVisible;
      Transaction = cmd.Transaction;
      UpdatedRowSource = cmd.UpdatedRowSource;
      foreach(var val11B in cmd.Parameters) {
        Parameters.Add(((EmailParameter)val11B).Clone());
      }
    }
    private EmailTransaction transaction = null;
    private EmailParameterCollection parameters = new EmailParameterCollection();
    private bool designTimeVisible = true;
    private string commandText = "";
    /// <summary>
    /// Replaced by a fresh context on every execution.
    /// </summary>
    private ExecutionContext context = null;
    /// <summary>
    /// Parsed form of CommandText; null means it has not been parsed yet, and EnsureCommand fills
    /// it on the next execute.
    /// </summary>
    private CommandStatement[] statements = null;
    /// <summary>
    /// CreateSpecificCommand must run first, since the Connection setter calls UpdateConnection,
    /// which uses commandObj.
    /// </summary>
    public EmailCommand(string commandText, EmailConnection provideremailConnection) {
      CreateSpecificCommand();
      this.Connection = provideremailConnection;
      this.CommandText = commandText;
    }
    public override string CommandText {
      get {
        string val11C = this.commandText;
        return val11C;
      }
      set {
        // A null text is stored as "", so the getter never returns null; clearing statements
        // forces a reparse of the new text.
        this.commandText = value ?? "";
        this.statements = null;
      }
    }
    protected override DbConnection DbConnection {
      get {
        DbConnection val11D = provideremailConnection;
        return val11D;
      }
      set {
        this.provideremailConnection = (EmailConnection)value;
        UpdateConnection();
      }
    }
    public EmailConnection Connection {
      get {
        EmailConnection val11E = provideremailConnection;
        return val11E;
      }
      set {
        this.provideremailConnection = value;
        UpdateConnection();
      }
    }
    public override int CommandTimeout {
      get {
        // The timeout has no field here; it is read from and written to commandObj.
        int val11F = commandObj.t();
        return val11F;
      }
      set {
        commandObj.R(value);
      }
    }
    public override CommandType CommandType {
      get {
        // commandObj holds the type as an integer, which ToCommandType and FromCommandType
        // translate, e.g. StoredProcedure to 4 and back.
        CommandType val120 = ToCommandType(commandObj.C());
        return val120;
      }
      set {
        commandObj.i(FromCommandType(value));
      }
    }
    protected override DbParameterCollection DbParameterCollection {
      get {
        DbParameterCollection val121 = this.Parameters;
        return val121;
      }
    }
    public EmailParameterCollection Parameters {
      get {
        EmailParameterCollection val122 = this.parameters;
        return val122;
      }
    }
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignOnly(true)]
    [DefaultValue(true)]
    public override bool DesignTimeVisible {
      get {
        bool val123 = this.designTimeVisible;
        return val123;
      }
      set {
        this.designTimeVisible = value;
      }
    }
    protected override DbTransaction DbTransaction {
      get {
        DbTransaction val124 = this.Transaction;
        return val124;
      }
      set {
        this.Transaction = (EmailTransaction)value;
      }
    }
    public EmailTransaction Transaction {
      get {
        EmailTransaction val125 = this.transaction;
        return val125;
      }
      set {
        this.transaction = value;
      }
    }
    public override UpdateRowSource UpdatedRowSource {
      get {
        UpdateRowSource val126 = this.updatedRowSource;
        return val126;
      }
      set {
        this.updatedRowSource = value;
      }
    }
    public override void Cancel() {
    }
    protected override DbParameter CreateDbParameter() {
      DbParameter val127 = new EmailParameter();
      return val127;
    }
    public EmailParameter CreateParameter() {
      EmailParameter val128 = new EmailParameter();
      return val128;
    }
    public override int ExecuteNonQuery() {
      // The reader is opened with default behavior and closed at once, only to read
      // RecordsAffected; its rows are never read.
      DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default);
      int recordsAffected = reader.RecordsAffected;
      reader.Close();
      int val129 = recordsAffected;
      return val129;
    }
    public override object ExecuteScalar() {
      VerifyConnectionPresentAndOpen();
      // Returns the first column of the first row, or null when the reader yields no row; the
      // using block closes the reader in both cases.
      IDataReader reader = ExecuteReader();
      using (reader) {
        if (reader.Read()) {
          object val12A = reader.GetValue(0);
          return val12A;
        }
      }
      object val12B = null;
      return val12B;
    }
    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
      DbDataReader val12C = ExecuteDataReader(behavior);
      return val12C;
    }
    private EmailDataReader ExecuteDataReader(CommandBehavior behavior) {
      VerifyConnectionPresentAndOpen();
      try {
        EmailDataReader retValue = null;
        // With CommandBehavior.CloseConnection, OnDataReaderClosed is attached to the reader's
        // Closed event so closing the reader closes the connection; otherwise the handler is null.
        EventHandler handler = (behavior & CommandBehavior.CloseConnection) != 0 ? new EventHandler(
        OnDataReaderClosed) : null;
        // Parsing happens only while statements is null, so repeated executions of unchanged text
        // reuse the parsed statements.
        EnsureCommand();
        // The context carries the native command, the connection's native handle, the converted
        // parameters, and the command type and behavior as converted by ValueConverter.
        this.context = new ExecutionContext();
        this.context.aap = commandObj;
        this.context.aaq = provideremailConnection.X;
        this.context.O(DeriveParameters());
        this.context.aas = ValueConverter.j(this.CommandType);
        this.context.aat = ValueConverter.L(behavior);
        retValue = new EmailDataReader(this.statements, this.context);
        retValue.Closed += handler;
        return retValue;
      }
      catch(Exception ex) {
        throw ErrorFactory.J(500, MessageFormatter.E("Could not execute the specified command: {0}", new object[]{ex.Message}));
      }
    }
    public new EmailDataReader ExecuteReader() {
      // DbCommand.ExecuteReader calls ExecuteDbDataReader, which returns an EmailDataReader, so
      // this cast holds.
      EmailDataReader val12D = (EmailDataReader)base.ExecuteReader();
      return val12D;
    }
    public new EmailDataReader ExecuteReader(CommandBehavior behavior) {
      EmailDataReader val12E = (EmailDataReader)base.ExecuteReader(behavior);
      return val12E;
    }
    public override void Prepare() {
    }
    public void BuildParameters() {
    }
    /// <summary>
    /// Rebuilds the parameter collection from the connection's "ProcedureParameters" schema, using
    /// CommandText as the procedure name.
    /// </summary>
    internal void FillDeriveParameters() {
      string procName = commandText;

      // Checked before Clear, so an empty CommandText leaves the existing parameters in place.
      if (String.IsNullOrEmpty(procName)) {
        throw ErrorFactory.J(500, MessageFormatter.E("{0} property has not been initialized", new object[] {"CommandText"}));
      }
      try {
        parameters.Clear();
        DataTable procedureParameters = this.Connection.GetSchema("ProcedureParameters", new string[] {procName});
        foreach(DataRow procedureParameter in procedureParameters.Rows) {
          string name = procedureParameter["ParameterName"] as string;
          DbType type = ValueConverter.s(procedureParameter["DataType"] as Type);
          EmailParameter parameter = new EmailParameter(name, type);
          string direction = procedureParameter["Mode"] as string;
          // Mode "OUT" gives Output and "INOUT" gives InputOutput, ignoring case; a missing mode
          // or any other value, such as "IN", stays Input.
          ParameterDirection parameterDirection = ParameterDirection.Input;
          if (direction != null) {
            if (direction.Equals("OUT", StringComparison.InvariantCultureIgnoreCase)) {
              parameterDirection = ParameterDirection.Output;
            }
            else if (direction.Equals("INOUT", StringComparison.InvariantCultureIgnoreCase)) {
              parameterDirection = ParameterDirection.InputOutput;
            }
          }
          parameter.Direction = parameterDirection;
          parameters.Add(parameter);
        }
      }
      catch(Exception ex) {
        // The caught exception goes to ErrorFactory.G and its result is thrown; parameters added
        // before the failure stay in the collection.
        throw ErrorFactory.G(ex);
      }
    }
    private List<NativeParameter> DeriveParameters() {
      List<NativeParameter> val12F = new List<NativeParameter>();
      foreach(EmailParameter param in Parameters) {
        // DBNull.Value is passed to the native side as null, and the name passed is the
        // parameter's unprefixed name.
        NativeParameter val130 = new NativeParameter(param.GetUnprefixedName(), ((param.Value == DBNull.Value) ? null : param.Value));
        // Direction codes: Input is 0, InputOutput is 2, and every other direction, Output and
        // ReturnValue included, is 1.
        switch (param.Direction) {
          case ParameterDirection.Input:
            val130.o = 0;
            break;
          case ParameterDirection.InputOutput:
            val130.o = 2;
            break;
          default:
            val130.o = 1;
            break;
        }
        val130.p = ValueConverter.C(param.DbType);
        val12F.Add(val130);
      }
      List<NativeParameter> val131 = val12F;
      return val131;
    }
    private void UpdateConnection() {
      // With no connection, null is passed to commandObj.Y.
      NativeConnection val132 = null;
      if (this.provideremailConnection != null) {
        val132 = this.provideremailConnection.X;
      }
      commandObj.Y(val132);
    }
    object ICloneable.Clone() {
      object val133 = new EmailCommand(this);
      return val133;
    }
    private void CreateSpecificCommand() {
      commandObj = new NativeCommand();
    }

    /// <summary>
    /// Throws via ErrorFactory.D(240) without a connection; a closed connection is opened here and
    /// stays open unless a reader opened with CloseConnection closes it, and CheckLicense runs on
    /// every call.
    /// </summary>
    private void VerifyConnectionPresentAndOpen() {
      if (Connection == null) {
        throw ErrorFactory.D(240);
      }
      if (Connection.State != ConnectionState.Open) {
        Connection.Open();
      }
      Connection.CheckLicense();
    }
    /// <summary>
    /// Unlisted integers fall back to Text, e.g. 2 gives Text.
    /// </summary>
    private CommandType ToCommandType(int val) {
      CommandType val137;
      switch (val) {
        case (1):
          val137 = System.Data.CommandType.Text;
          break;
        case (512):
          val137 = System.Data.CommandType.TableDirect;
          break;
        case (4):
          val137 = System.Data.CommandType.StoredProcedure;
          break;
        default:
          val137 = System.Data.CommandType.Text;
          break;
      }
      return val137;
    }
    /// <summary>
    /// Any enum value not listed maps to 1, the same code as Text.
    /// </summary>
    private int FromCommandType(CommandType type) {
      int val138;
      switch (type) {
        case System.Data.CommandType.Text:
          val138 = 1;
          break;
        case System.Data.CommandType.TableDirect:
          val138 = 512;
          break;
        case System.Data.CommandType.StoredProcedure:
          val138 = 4;
          break;
        default:
          val138 = 1;
          break;
      }
      return val138;
    }
    /// <summary>
    /// Closes whatever Connection holds when the reader closes, which is not the executing
    /// connection if the property was changed in between.
    /// </summary>
    private void OnDataReaderClosed(object sender, EventArgs e) {
      if (Connection != null) {
        Connection.Close();
      }
    }
    private void EnsureCommand() {
      if (statements == null) {
        try {
          // The parse also takes the "PreserveNameHierarchy" value from provider settings.
          statements = CommandStatement.L(CommandText,ProviderSettings.D.P("PreserveNameHierarchy"));
        }
        catch (Exception ex) {
          if (provideremailConnection.p()) {
            throw ex;
          }
          return;
        }
      }
    }
  }
}
