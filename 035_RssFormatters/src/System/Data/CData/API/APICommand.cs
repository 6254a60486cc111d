/*
 * Puts the ADO.NET DbCommand API over a native command object. Each constructor chains to the
 * two-argument one, which creates commandObj before anything else, and CommandTimeout and
 * CommandType are kept only in that object. On execution the command checks and opens the
 * connection and parses CommandText into statements; the parse is cached until the text changes.
 * It then builds a CommandContext from the native command, the connection's native handle,
 * converted parameters, command type and behavior, and gives the statements and context to an
 * APIDataReader. ExecuteNonQuery and ExecuteScalar both run through that reader.
 */
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.CData.API
{
	[System.ComponentModel.Designer("System.Data.CData.API.APICommandDesigner, System.Data.CData.API.Designer, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	public class APICommand: DbCommand, IDbCommand, IDisposable, ICloneable
	{
	  #region Constructors and destructor
		public APICommand(): this(null, null) {}

		public APICommand(string commandText): this(commandText, null) { }

		/// <summary>
		/// Adds Clone() of each source parameter rather than the source's own instances. Timeout
		/// and type can be copied because the chained constructor has already created commandObj.
		/// </summary>
		public APICommand(APICommand cmd): this(cmd.CommandText, cmd.Connection) {
			this.CommandTimeout = cmd.CommandTimeout;
			this.CommandType = cmd.CommandType;
			this.DesignTimeVisible = cmd.DesignTimeVisible;
			this.Transaction = cmd.Transaction;
			this.UpdatedRowSource = cmd.UpdatedRowSource;

			foreach (APIParameter p in cmd.Parameters) {
				this.Parameters.Add(p.Clone());
			}
		}

		public APICommand(string commandText, APIConnection providerapisConnection) {
			// Must come before the Connection assignment: that setter calls UpdateConnection,
			// which calls into commandObj, and commandObj would otherwise still be null.
			CreateSpecificCommand();
			this.Connection = providerapisConnection;
			this.CommandText = commandText;
		}
	  #endregion

	  #region Properties
		private APITransaction transaction = null;		
		private APIParameterCollection parameters = new APIParameterCollection();
		internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
		private bool designTimeVisible = true;
		private string commandText = "";

		private RssFormatters.CommandContext context = null;
		/// <summary>
		/// Parsed form of commandText. Null means not yet parsed; EnsureCommand fills it and the
		/// CommandText setter clears it.
		/// </summary>
		private RssFormatters.StatementParser[] statements = null;

		internal RssFormatters.NativeCommand commandObj;

		[System.ComponentModel.ParenthesizePropertyName(true)]
		[System.ComponentModel.Editor(typeof(AboutAPIConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
		[System.ComponentModel.DefaultValue("CData ADO.NET Provider for APIs 2015 - www.cdata.example")]
		public string About {
			get {
				return "CData ADO.NET Provider for APIs 2015 [Build 5651]";
			}
			set {
			}
		}

		public override string CommandText {
			get {
				return this.commandText;
			}
			set {
				// A null value is stored as an empty string. Clearing statements makes the next
				// execution parse the new text.
				this.commandText = (value != null ? value : "");
				this.statements = null;
			}
		}

		public APIConnection Connection {
			get {
				return providerapisConnection;
			}
			set {
				this.providerapisConnection = value;
				UpdateConnection();
			}
		}		
		private APIConnection providerapisConnection;
		protected override DbConnection DbConnection {
			get {
				return providerapisConnection;
			}
			set {
				providerapisConnection = (APIConnection)value;
				UpdateConnection();
			}
		}

		public override int CommandTimeout {
			get {
				// No backing field here: the timeout is read from and written to the native
				// command only.
				return commandObj.W();
			}
			set {
				commandObj.v(value);
			}
		}

		public override CommandType CommandType {
			get {
				// Reads the native number back through ToCommandType, so an unmapped value shows
				// as Text.
				return ToCommandType(commandObj.A());
			}
			set {
				commandObj.u(FromCommandType(value));
			}
		}

		public APIParameterCollection Parameters {
			get {
				return this.parameters;
			}
		}
		protected override DbParameterCollection DbParameterCollection {
			get {
				return this.Parameters;
			}
		}

		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignOnly(true)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override bool DesignTimeVisible {
			get {
				return designTimeVisible;
			}
			set {
				designTimeVisible = value;
			}
		}

		public APITransaction Transaction {
			get {
				return this.transaction;
			}
			set {
				this.transaction = value;
			}
		}
		protected override DbTransaction DbTransaction {
			get {
				return this.Transaction;
			}
			set {
				this.Transaction = (APITransaction) value;
			}
		}

		public override UpdateRowSource UpdatedRowSource {
			get {
				return this.updatedRowSource;
			}
			set {
				this.updatedRowSource = value;
			}
		}
	  #endregion

	  #region Methods
		public override void Cancel() {
		}

		protected override DbParameter CreateDbParameter() {
			return new APIParameter();
		}

		public APIParameter CreateParameter() {
			return new APIParameter();
		}

		/// <summary>
		/// Returns RecordsAffected, read before the reader is closed, after a run with default
		/// behavior.
		/// </summary>
		public override int ExecuteNonQuery() {
			DbDataReader reader = this.ExecuteDbDataReader(CommandBehavior.Default);
			int result = reader.RecordsAffected;
			reader.Close();
			return result;
		}

		/// <summary>
		/// Returns the first column of the first row, or null (not DBNull) when the result has no
		/// rows.
		/// </summary>
		public override object ExecuteScalar() {
			VerifyConnectionPresentAndOpen();
			using (IDataReader reader = this.ExecuteReader()) {
				if (reader.Read()) {
					return reader.GetValue(0);
				} else {
					return null;
				}
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)	{
			return this.ExecuteDataReader (behavior);
		}

		private APIDataReader ExecuteDataReader(CommandBehavior behavior) {
			// This check runs outside the try below, so its errors reach the caller unwrapped.
			VerifyConnectionPresentAndOpen();
			try {	
				APIDataReader reader = null;
				// With CloseConnection, closing the reader triggers OnDataReaderClosed, which
				// closes the connection. Otherwise a null handler is added, which subscribes
				// nothing.
				EventHandler closedEvt = ((behavior & CommandBehavior.CloseConnection) != 0) 
								? new EventHandler(this.OnDataReaderClosed) : null;

				// Must run before IsMetaQuery, which indexes statements[0].
				EnsureCommand();
				bool meta = IsMetaQuery();		
				
				// A new context is built for each execution and replaces the previous one in this
				// field.
				context = new RssFormatters.CommandContext();
				context.w = commandObj;

				context.Q = providerapisConnection.w;

				context.e(DeriveParameters());			
				context.L = RssFormatters.ValueConverter.i(CommandType);
				context.abt = RssFormatters.ValueConverter.g(behavior);			
				reader = new APIDataReader(statements, context);
				reader.Closed += closedEvt;
				return reader;
			} catch (Exception e) {
				// Any failure from parsing to reader construction is rethrown as error 500 with
				// the original message inserted, e.g. "Could not execute the specified command:
				// <inner message>".
				throw RssFormatters.ErrorFactory.n(500, RssFormatters.StringFormatter.L("Could not execute the specified command: {0}", new object[] { e.Message }));
			}
		}

		public new APIDataReader ExecuteReader() {
			return (APIDataReader)base.ExecuteReader();
		}

		public new APIDataReader ExecuteReader(CommandBehavior behavior) {
			return (APIDataReader)base.ExecuteReader(behavior);
		}
				
		public override void Prepare() {
			// NOP
		}

		public void BuildParameters() {
		}


		/// <summary>
		/// Runs per execution. DBNull.Value becomes null. Direction maps Input to 0, InputOutput to
		/// 2, and Output, ReturnValue or anything else to 1. Names are passed through
		/// GetUnprefixedName.
		/// </summary>
		private System.Collections.Generic.List<RssFormatters.NativeParameter> DeriveParameters() {
			System.Collections.Generic.List<RssFormatters.NativeParameter> paramsList = new System.Collections.Generic.List<RssFormatters.NativeParameter>();
			foreach (APIParameter p in this.Parameters) {				
				RssFormatters.NativeParameter param = new RssFormatters.NativeParameter(p.GetUnprefixedName(), (p.Value == DBNull.Value) ? null : p.Value);
				switch (p.Direction) {
					case ParameterDirection.Input: param.H = 0; break;
					case ParameterDirection.InputOutput: param.H = 2; break;
					default: param.H = 1; break;
				}
				param.U = RssFormatters.ValueConverter.M(p.DbType);

				paramsList.Add(param);
			}
			return paramsList;
		}

		/// <summary>
		/// With no connection, the native command is given a null handle instead of keeping the old
		/// one.
		/// </summary>
		private void UpdateConnection() {
			RssFormatters.NativeConnection dcl = null;
			if (providerapisConnection != null) {
				dcl = providerapisConnection.w;
			}
			commandObj.A(dcl);
		}

		object ICloneable.Clone() {
			return new APICommand(this);
		}
		
		private void CreateSpecificCommand() {
			commandObj = new RssFormatters.NativeCommand();
		}

		/// <summary>
		/// Throws error 240 when no connection is set. A connection that is not Open is opened
		/// here, and CheckLicense runs on every execution.
		/// </summary>
		private void VerifyConnectionPresentAndOpen() {
			if (this.Connection == null) {
				throw RssFormatters.ErrorFactory.y(240);
			}
			if (this.Connection.State != ConnectionState.Open) {
				Connection.Open();
			}
			Connection.CheckLicense();
		}

		/// <summary>
		/// Inverse of FromCommandType: 1 to Text, 4 to StoredProcedure, 512 to TableDirect. Any
		/// other number reads as Text.
		/// </summary>
		private CommandType ToCommandType(int val) {
			switch(val) {
				case 1: return CommandType.Text;
				case 512: return CommandType.TableDirect;
				case 4: return CommandType.StoredProcedure;
				default: return CommandType.Text;
			}
		}

		/// <summary>
		/// Unlisted CommandType values are stored as 1, so they read back as Text.
		/// </summary>
		private int FromCommandType(CommandType type) {
			switch (type) {
				case CommandType.Text: return 1;
				case CommandType.TableDirect: return 512;
				case CommandType.StoredProcedure: return 4;
				default: return 1;
			}
		}
		

		void OnDataReaderClosed(object sender, EventArgs e) {
			if (this.Connection != null) {
				this.Connection.Close();
			}
		}

		/// <summary>
		/// Text commands are parsed with StatementParser.E. If parsing throws, the error propagates
		/// only when the connection's H() returns true; otherwise statements stays null. Whenever
		/// statements is still null, from a non-Text type or a swallowed parse error, the whole
		/// text becomes a single statement via StatementParser.j.
		/// </summary>
		private void EnsureCommand() {
			if (this.CommandType == CommandType.Text) {
				if (this.statements == null) {
					try {
						statements = RssFormatters.StatementParser.E(commandText);
					} catch (Exception e) {
						if (providerapisConnection.H()) {
							throw e;
						}
					}
				}
			}
			
			if (this.statements == null) {
				this.statements = new RssFormatters.StatementParser[] { 
					RssFormatters.StatementParser.j(commandText) 
				};
			}

		}

		private bool IsMetaQuery() {
			bool meta = false;
			meta = RssFormatters.CommandContext.t(statements[0]);
			return meta;
		}

	  #endregion


	}
}
