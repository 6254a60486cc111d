using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using SharePointOperations;

namespace System.Data.RSSBus.SharePoint {
	[DesignerAttribute("System.Data.RSSBus.SharePoint.SharePointCommandDesigner, System.Data.RSSBus.SharePoint.Designer, Version=3.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	/// <summary>
	/// SharePoint version of the <see cref="IDbCommand"/> interface for RSSBus ADO.NET Provider for SharePoint V3.
	/// </summary>
    public class SharePointCommand : DbCommand, ICloneable
    {
		#region Fields

		/// <summary>
		/// This is the only store for the connection. Both Connection and DbConnection read and
		/// write it, and each write is mirrored into the command object.
		/// </summary>
		SharePointConnection providersharepointv3Connection;
		private SharePointTransaction transaction = null;
		private SharePointParameterCollection parameters = new SharePointParameterCollection();
		internal NativeCommand commandObj;
		internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
		private bool designTimeVisible = true;
		private string commandText = "";

		private ExecutionContext context = null;
		/// <summary>
		/// This holds the cached parse of commandText. It is null until the first execution and is
		/// reset whenever the text changes or parsing fails.
		/// </summary>
		private ParsedStatement[] statements = null;

		#endregion

		#region Properties

		[ParenthesizePropertyName(true)]
		[DefaultValueAttribute("RSSBus ADO.NET Provider for SharePoint V3 - www.provider.example")]
		[DescriptionAttribute("Information about the component. Click to visit the product web page.")]
		[EditorAttribute(typeof(AboutSharePointConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About
		{
			get { return "RSSBus ADO.NET Provider for SharePoint V3 [Build 5450]"; }
			// The setter ignores the value so that designers can show the property as writable
			// while the text stays fixed.
			set { return; }
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Constructs a new instance of <see cref="SharePointCommand"/> using
		/// default values.
		/// </summary>
		public SharePointCommand() : this(null, null) { }
		/// <summary>
		/// Constructs a new instance of <see cref="SharePointCommand"/> using
		/// the provided query.
		/// </summary>
		/// <param name="commandText">The query used by the command.</param>
		public SharePointCommand(string commandText) : this(commandText, null) { }
		/// <summary>
		/// Constructs a new instance of <see cref="SharePointCommand"/> using
		/// the provided command object as a template.
		/// </summary>
		/// <param name="cmd">The command object.</param>
		public SharePointCommand(SharePointCommand cmd) :
			this(cmd.CommandText, cmd.Connection)
		{
			// Timeout and type are held by the new command object, not by fields, so they are
			// copied through the properties. The transaction reference is shared with the source
			// command, while each parameter is cloned so that the two collections do not share
			// parameter objects.
			this.CommandTimeout = cmd.CommandTimeout;
			this.CommandType = cmd.CommandType;
			this.DesignTimeVisible = cmd.DesignTimeVisible;
			this.Transaction = cmd.Transaction;
			this.UpdatedRowSource = cmd.UpdatedRowSource;

			// Clone the parameters.
			foreach( SharePointParameter parm in cmd.Parameters )
				this.Parameters.Add( parm.Clone() );
		}

		/// <summary>
		/// Constructs a new instance of <see cref="SharePointCommand"/> using
		/// the provided query and database connection.
		/// </summary>
		/// <param name="commandText">The query used by the command.</param>
		/// <param name="providersharepointv3Connection">The connection used by the command.</param>
		public SharePointCommand(string commandText, SharePointConnection providersharepointv3Connection)
		{
			// The command object must exist before the Connection setter runs, because
			// UpdateConnection passes the connection to it.
			CreateSpecificCommand();

			this.Connection = providersharepointv3Connection;
			this.CommandText = commandText;
		}

		#endregion
		#region IDbCommand Members

		/// <summary>
		/// Gets or sets the SQL statement to be executed on the RSSBus ADO.NET Provider for SharePoint V3 database.
		/// </summary>
		/// <value>
		/// The SQL statement to be executed on the database.  The default is an empty string.
		/// </value>
		public override string CommandText
		{
			get { return commandText; }
			set
			{
				commandText = (value == null) ? "" : value;
				// Setting the text drops any cached parse, so the next execution reparses the new
				// text and cannot reuse statements from the old one. A null value is stored as an
				// empty string, so the getter never returns null.
				statements = null;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="SharePointConnection"/> instance used by this <see cref="SharePointCommand"/>.
		/// </summary>
		/// <value>
		/// <para>
		/// A <see cref="SharePointConnection"/> instance representing the connection to
		/// the database in which the command is executed.  The default value is
		/// <see langword="null"/> (<see langword="Nothing"/> in Visual Basic).
		/// </para>
		/// </value>
		/// <remarks>
		/// <para>
		/// This is a convenience property that can be set when configuring design
		/// time support for the class.
		/// </para>
		/// </remarks>
		protected override DbConnection DbConnection
		{
			get { return providersharepointv3Connection; }
			set
			{
				// A connection of another provider type fails this cast. The new connection is
				// then passed on to the command object.
				providersharepointv3Connection = (SharePointConnection)value;
				UpdateConnection();
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="SharePointConnection"/> instance used by this <see cref="SharePointCommand"/>.
		/// </summary>
		/// <value>
		/// <para>
		/// A <see cref="SharePointConnection"/> instance representing the connection to
		/// the database in which the command is executed.  The default value is
		/// <see langword="null"/> (<see langword="Nothing"/> in Visual Basic).
		/// </para>
		/// </value>
		/// <remarks>
		/// <para>
		/// This is a convenience property that can be set when configuring design
		/// time support for the class.
		/// </para>
		/// </remarks>
		public SharePointConnection Connection
		{
			get { return providersharepointv3Connection; }
			set
			{
				providersharepointv3Connection = value;
				UpdateConnection();
			}
		}
		/// <summary>
		/// Gets or sets the wait time before terminating the attempt to execute
		/// the command and generating an error. 
		/// </summary>
		/// <value>The time in seconds to wait for the command to execute.</value>
		public override int CommandTimeout
		{
			get { return commandObj.F(); }
			set { commandObj.I(value); }
		}
		/// <summary>
		/// Indicates or specifies how the <see cref="CommandText"/> property is interpreted
		/// </summary>
		/// <value>One of the <see cref="CommandType"/> values.  The default 
		/// is value is <see cref="CommandType.Text"/>.</value>
		public override CommandType CommandType
		{
			get { return this.ToCommandType(this.commandObj.s()); }
			set { this.commandObj.b(this.FromCommandType(value)); }
		}
		/// <summary>
		/// Gets the <see cref="SharePointParameterCollection"/>.
		/// </summary>
		/// <value>
		/// The parameters of the query.  The default is an empty collection.
		/// </value>
		protected override DbParameterCollection DbParameterCollection
		{
			// This returns the same collection instance as Parameters, so changes made through
			// either view are shared.
			get { return this.Parameters as DbParameterCollection; }
		}
		public SharePointParameterCollection Parameters
		{
			get { return this.parameters; }
		}

		/// <summary>
		/// Indicates if the command should be visible in a customized
		/// interface control.
		/// </summary>
		/// <value>
		/// Default value is <see langword="true"/>, command should be visible.
		/// </value>
		/// <remarks>
		/// <para>
		/// This property is only used at design time, and defaults to
		/// <see langword="true"/>.
		/// </para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true)]
		[Browsable(false)]
		[DefaultValue(true)]
		public override bool DesignTimeVisible
		{
			get { return designTimeVisible; }
			set { this.designTimeVisible = value; }
		}
		/// <summary>
		/// Gets the <see cref="SharePointTransaction"/>.
		/// </summary>
		protected override DbTransaction DbTransaction
		{
			get { return this.Transaction; }
			// A transaction of another provider type fails this cast with InvalidCastException.
			set { Transaction = (SharePointTransaction)value; }
		}
		/// <summary>
		/// Gets or sets the <see cref="SharePointTransaction"/> in which the <see cref="SharePointCommand"/> executes.
		/// </summary>
		/// <value>
		/// This defaults to a null value.
		/// </value>
		public SharePointTransaction Transaction
		{
			get { return this.transaction; }
			set { this.transaction = value; }
		}
		/// <summary>
		/// Obtains and sets a value that indicates how query results are
		/// applied when used by the Update method of a DataAdapter.
		/// </summary>
		/// <value>One of the <see cref="UpdateRowSource"/>
		/// values.  The default is value is <see cref="UpdateRowSource.None"/>.</value>
		public override UpdateRowSource UpdatedRowSource
		{
			get { return this.updatedRowSource; }
			set { this.updatedRowSource = value; }
		}

		/// <summary>
		/// Attempts to cancels the execution of a SharePointCommand. 
		/// </summary>
		public override void Cancel()
		{
		}

		/// <summary>
		/// Creates a new SharePointDbParameter instance.
		/// </summary>
		protected override DbParameter CreateDbParameter()
		{
			return new SharePointParameter();
		}
		/// <summary>
		/// Returns a new instance of a <see cref="System.Data.IDataParameter"/> object.
		/// </summary>
		public SharePointParameter CreateParameter()
		{
			return new SharePointParameter();
		}
		/// <summary>
		/// Executes a SQL statement against the Connection and returns the number 
		/// of rows affected. 
		/// </summary>
		/// <returns>The number of rows affected.</returns>
		public override int ExecuteNonQuery()
		{
			// Nonquery execution goes through a full reader and takes its affected-row count. The
			// connection is opened on demand by the reader path.
			SharePointDataReader rdr = this.ExecuteDbDataReader(CommandBehavior.Default) as SharePointDataReader;
			int val = rdr.RecordsAffected;
			rdr.Close();
			return val;
		}
		/// <summary>
		/// Executes the query, and returns the first column of the first row
		/// in the resultset returned by the query. Extra columns or rows are
		/// ignored.
		/// </summary>
		/// <returns>
		/// The first column of the first row in the result set, or an empty reference if the result set is empty.
		/// </returns>
		public override object ExecuteScalar()
		{
			VerifyConnectionPresentAndOpen();
			// When there are no rows the result is null, not DBNull. The reader is disposed even
			// if reading throws.
			using (IDataReader reader = ExecuteReader())
				return reader.Read() ? reader.GetValue(0) : null;
		}

		/// <summary>
		/// Executes the <see cref="SharePointCommand.CommandText"/> against the <see cref="SharePointCommand.Connection"/> and builds a
		/// <see cref="SharePointDataReader"/>.
		/// </summary>
		/// <param name="behavior">One of the CommandBehavior values.</param>
		/// <returns>
		/// A <see cref="SharePointDataReader"/> object.
		/// </returns>
		protected override DbDataReader ExecuteDbDataReader( CommandBehavior behavior )
		{
			return ExecuteDataReader(behavior);
		}
		/// <summary>
		/// Executes the <see cref="SharePointCommand.CommandText"/> against the <see cref="SharePointCommand.Connection"/> and builds a
		/// <see cref="SharePointDataReader"/>.
		/// </summary>
		private SharePointDataReader ExecuteDataReader(CommandBehavior behavior)
		{
			VerifyConnectionPresentAndOpen();

			try
			{
				// Execute the command and return the reader.
				SharePointDataReader retval = null;

				// Check if the CloseConnection behavior was set.  If so, the connection
				// should be closed when the DataReader is closed.
				EventHandler handler = (behavior & CommandBehavior.CloseConnection) != 0 ?
					new EventHandler(OnDataReaderClosed) : null;

				// Determines if the statement is an assignment query.
				bool metaQuery = IsMetaQuery();

				// Prepares the SQL statements related to the query.
				EnsureCommand();

				// Create and populate the context.
				context = new ExecutionContext();
				// The context is rebuilt on each execution, so the parameter values are read from
				// Parameters at this point and not when they were added.
				context.xi = commandObj;
				// The connection cannot be null here because VerifyConnectionPresentAndOpen has
				// already thrown in that case.
				context.xj = providersharepointv3Connection.lh;
				context.I((ParameterList<NativeParameter>)DeriveParameters());
				context.xl = FieldLookup.Q(this.CommandType);
				context.xm = FieldLookup.o(behavior);

				retval = new SharePointDataReader(statements, context);
				// When CloseConnection was not requested the handler is null, and adding a null
				// delegate to an event changes nothing.
				retval.Closed += handler;

				return retval;
			}
			catch (Exception ex)
			{
				//exception found, throw new exception
				throw ErrorFactory.QX(500, Localizer.t("Could not execute the specified command: {0}", new object[] { ex.Message }));
			}
		}
		/// <summary>
		/// Executes the <see cref="SharePointCommand.CommandText"/> against the <see cref="SharePointCommand.Connection"/> and builds a
		/// <see cref="SharePointDataReader"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="SharePointDataReader"/> object.
		/// </returns>
		public new SharePointDataReader ExecuteReader()
		{
			return (SharePointDataReader)base.ExecuteReader();
		}
		/// <summary>
		/// Executes the <see cref="SharePointCommand.CommandText"/> against the <see cref="SharePointCommand.Connection"/>, using the
		/// specified <paramref name="behavior"/>.
		/// </summary>
		/// <param name="behavior">One of the CommandBehavior values.</param>
		/// <returns>
		/// A <see cref="SharePointDataReader"/> object.
		/// </returns>
		/// <remarks>
		/// When the <see cref="SharePointCommand"/> is building the <see cref="SharePointDataReader"/>, it will use the
		/// specified <see cref="CommandBehavior"/>.
		/// </remarks>
		public new SharePointDataReader ExecuteReader( CommandBehavior behavior )
		{
			return (SharePointDataReader)base.ExecuteReader( behavior );
		}
		/// <summary>
		/// Creates a prepared (or compiled) version of the command on the data source.
		/// </summary>
		/// <remarks>Not functional in the current version.</remarks>
		public override void Prepare()
		{
		}
		/// <summary>
		/// Loads the paramter collection for the current query.
		/// </summary>
		/// <remarks>Not functional in the current version.</remarks>
		public void BuildParameters()
		{
		}

		#endregion
		#region Helpers

		/// <summary>
		/// Determines if the current connection is set to the
		/// Offline mode.
		/// </summary>
		private bool SysOffline()
		{
			return providersharepointv3Connection.d();
		}

		/// <summary>
		/// Creates a collection of RSSBus bind parameters from the current
		/// collection of SharePoint parameters.
		/// </summary>
		private List<NativeParameter> DeriveParameters()
		{
			List<NativeParameter> retval = new List<NativeParameter>();
			foreach (SharePointParameter param in Parameters)
			{
				// DBNull is passed down as a plain null. The name is sent without its prefix, so
				// @id is bound as id.
				NativeParameter bind = new NativeParameter(param.GetUnprefixedName(), (param.Value == DBNull.Value) ? null : param.Value);
				switch (param.Direction)
				{
					case ParameterDirection.Input:
						bind.abu = al.bJ;
						break;
					case ParameterDirection.InputOutput:
						bind.abu = al.bK;
						break;
					// Output and ReturnValue directions both fall into this branch.
					default:
						bind.abu = al.bL;
						break;
				}
				bind.t = FieldLookup.I(param.DbType);
				retval.Add(bind);
			}
			return retval;
		}

		/// <summary>
		/// Passes the underlying connection of the current connection, if
		/// a connection is present, to the command object.
		/// </summary>
		private void UpdateConnection()
		{
			// When the connection is null, a null underlying connection is pushed to the command
			// object so that it does not keep the previous one.
			NativeConnection icon = null;
			if (this.providersharepointv3Connection != null)
				icon = this.providersharepointv3Connection.lh;
			this.commandObj.d(icon);
		}

		/// <summary>
		/// Returns a clone of the current command.
		/// </summary>
		object ICloneable.Clone()
		{
			// The clone uses the copying constructor, so its parameters are independent copies
			// while its connection and transaction are shared.
			return new SharePointCommand(this);
		}

		/// <summary>
		/// Creates an instance of the respective <see cref="IDbCommand"/> object.
		/// </summary>
		private void CreateSpecificCommand()
		{
			this.commandObj = new NativeCommand();
		}
		/// <summary>
		/// Makes sure that the command has a valid connection and that it is open. If the
		/// connection is not set this function will throw an exception. If
		/// the connection is not open it will attempt to open it.
		/// </summary>
		private void VerifyConnectionPresentAndOpen()
		{
			if (this.Connection == null)
				throw ErrorFactory.FI(240);

			// A closed connection is opened implicitly. The command closes it again only when the
			// reader was created with CommandBehavior.CloseConnection.
			if (this.Connection.State != ConnectionState.Open)
			{
				this.Connection.Open();
			}

			// Verifies the License used by the provider.
			this.Connection.CheckLicense();
		}
		/// <summary>
		/// Parses the specified <paramref name="val"/> into the approriate
		/// <see cref="CommandType"/> enum value. If parsing fails, 
		/// <see cref="CommandType.Text"/> is returned.
		/// </summary>
		/// <param name="val">The value to parse.</param>
		private CommandType ToCommandType(int val)
		{
			switch (val)
			{
				// These numbers are the numeric values of the CommandType members: Text is 1,
				// StoredProcedure is 4 and TableDirect is 512. Any other stored value reads back
				// as Text.
				case 512: return CommandType.TableDirect;
				case 4: return CommandType.StoredProcedure;
				default: return CommandType.Text;
			}
		}
		/// <summary>
		/// Parses the speified <paramref name="type"/> into the approriate.
		/// enum value. If parsing fails, 1 is returned.
		/// </summary>
		/// <param name="type">The value to parse.</param>
		private int FromCommandType(CommandType type)
		{
			switch (type)
			{
				// This is the inverse of ToCommandType, so the two switches must be kept in step.
				case CommandType.TableDirect: return 512;
				case CommandType.StoredProcedure: return 4;
				default: return 1;
			}
		}
		/// <summary>
		/// Invoked when the <see cref="SharePointDataReader"/> of the <see cref="SharePointCommand"/> is closed.
		/// </summary>
		/// <param name="sender">The <see cref="SharePointDataReader"/>.</param>
		/// <param name="e">A <see cref="EventArgs"/> event.</param>
		private void OnDataReaderClosed(object sender, EventArgs e)
		{
			// Need to verify the connection still exists.  It is
			// possible that if the user closes the connection the
			// command object stil exists.
			if (Connection != null)
				Connection.Close();
		}

		#endregion
		#region Optimizations

		/// <summary>
		/// Prepares the parsed statements for the current command text.
		/// </summary>
		private void EnsureCommand()
		{
			// The QueryProcessor setting counts as present only when it is neither null nor empty.
			bool optimize = !(String.IsNullOrEmpty(OperationRegistry.pseudoColumnSettings.y("QueryProcessor")));
			bool quote = commandObj.m();
			// The text is split into several parsed statements, and that split is cached, only
			// when all five conditions hold: the connection check is false, the type is Text, no
			// QueryProcessor setting is present, and the command object's flag is true. In every
			// other case the whole text becomes a single statement, rebuilt on every call.
			if (!(providersharepointv3Connection.Q() || CommandType != System.Data.CommandType.Text || optimize || !quote))
			{
				if (statements == null)
					statements = ParsedStatement.r(commandText);
			}
			else
				statements = new ParsedStatement[] { ParsedStatement.e(commandText) };
		}

		/// <summary>
		/// Determines if the current query is a meta query (Assignment query).
		/// </summary>
		private bool IsMetaQuery()
		{
			bool retval = false;
			try
			{
				EnsureCommand();
				// Any exception from parsing or from the check is swallowed here. The cached
				// statements are cleared so that the next EnsureCommand reparses instead of
				// reusing a bad parse, and the method then reports false.
				retval = ExecutionContext.X(statements[0]);
			}
			catch (Exception)
			{
				// EnsureCommand throws an exception if there are
				// bind target issues.
				statements = null;
			}
			return retval;
		}

		#endregion
	}
    /// <summary>
    /// This builder generates update, insert and delete commands from the adapter's select command,
    /// using @-prefixed parameter names.
    /// </summary>
    public class SharePointCommandBuilder : System.Data.Common.DbCommandBuilder
	{
		#region Constructors

		/// <summary>
		/// Instantiates the <see cref="SharePointCommandBuilder"/> class.
		/// </summary>
		public SharePointCommandBuilder()
		{
			// The quote characters come from settings and default to [ and ]. QuoteIdentifier
			// still escapes only backslashes and square brackets.
			this.QuotePrefix = OperationRegistry.pseudoColumnSettings.F("IdentifierOpenQuote", "[");
			this.QuoteSuffix = OperationRegistry.pseudoColumnSettings.F("IdentifierCloseQuote", "]");
		}

		/// <summary>
		/// Instantiates the <see cref="SharePointCommandBuilder"/> class for the specified data adapter.
		/// </summary>
		/// <param name="dataAdapter">The source data adapter.</param>
		public SharePointCommandBuilder(SharePointDataAdapter dataAdapter)
			: this()
		{
			this.DataAdapter = dataAdapter;
		}

		#endregion

		#region DbCommandBuilder Members

		/// <summary>
		/// Applies provider-specific parameter information. The parameter is left unchanged.
		/// </summary>
		/// <param name="parameter">Defines the <see cref="IDataParameter"/>.</param>
		/// <param name="dataRow">Defines the <see cref="DataRow"/>.</param>
		/// <param name="statementType">Defines which <see cref="StatementType"/> is used.</param>
		/// <param name="whereClause">Defines whether or not the parameter is used in the where clause of a command.</param>
		protected override void ApplyParameterInfo(System.Data.Common.DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause)
		{
		}

		/// <summary>
		/// Returns a correctly quoted identifier.
		/// </summary>
		/// <param name="unquoted">The identifier to quote.</param>
		/// <returns>The quoted identifier.</returns>
		public override string QuoteIdentifier(string unquoted)
		{
			// Backslashes must be escaped first. Otherwise the backslashes added in front of the
			// brackets would be doubled again. For example, a]b becomes [a\]b] with the default
			// quotes.
			unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
			return QuotePrefix + unquoted + QuoteSuffix;
		}

		/// <summary>
		/// Returns a correctly unquoted identifier.
		/// </summary>
		/// <param name="quoted">The identifier to unquote.</param>
		/// <returns>The unquoted identifier.</returns>
		public override string UnquoteIdentifier(string quoted)
		{
			if (String.IsNullOrEmpty(quoted))
				return quoted;

			// Only a value wrapped in the configured QuotePrefix and QuoteSuffix is unwrapped. The
			// replacements run in the reverse order of QuoteIdentifier, so [a\]b] gives back a]b.
			if (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal))
			{
				quoted = quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length);
				quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
			}

			return quoted;
		}

		/// <summary>
		/// Defines the default conflict option.
		/// </summary>
		public override ConflictOption ConflictOption
		{
			// The getter always reports CompareRowVersion. A value passed to the setter is stored
			// in the base class but never comes back through this property.
			get { return ConflictOption.CompareRowVersion; }
			set { base.ConflictOption = value; }
		}

		/// <summary>
		/// Defines the <see cref="SharePointDataAdapter"/>.
		/// </summary>
		public SharePointDataAdapter DataAdapter
		{
			get { return (SharePointDataAdapter)base.DataAdapter; }
			set { base.DataAdapter = value; }
		}
        /// <summary>
        /// Gets an automatically generated <see cref="SharePointCommand"/> object required to perform deletions on the database.
        /// </summary>
        /// <returns>
        /// An <see cref="SharePointCommand"/> object generated by the <see cref="SharePointCommandBuilder"/> object.
        /// </returns>
        public new SharePointCommand GetDeleteCommand()
        {
            return (SharePointCommand)base.GetDeleteCommand();
        }
        /// <summary>
        /// Gets an automatically generated <see cref="SharePointCommand"/> object required to perform deletions on the database.
        /// </summary>
        /// <param name="useColumnsForParameterNames">Value that indicates what table should be used for the generated names. 
        /// <see langword="true"/> to use the table columns.; otherwise, <see langword="false"/>.</param>
        /// <returns>
        /// An <see cref="SharePointCommand"/> object generated by the <see cref="SharePointCommandBuilder"/> object.
        /// </returns>
        public new SharePointCommand GetDeleteCommand(bool useColumnsForParameterNames)
        {
            return (SharePointCommand)base.GetDeleteCommand(useColumnsForParameterNames);
        }
		/// <summary>
		/// Gets an automatically generated <see cref="SharePointCommand"/> object required to perform insertions on the database.
		/// </summary>
		/// <returns>
		/// An <see cref="SharePointCommand"/> object generated by the <see cref="SharePointCommandBuilder"/> object.
		/// </returns>
		public new SharePointCommand GetInsertCommand()
		{
			return (SharePointCommand)base.GetInsertCommand();
		}
		/// <summary>
		/// Gets an automatically generated <see cref="SharePointCommand"/> object required to perform insertions on the database.
		/// </summary>
		/// <param name="useColumnsForParameterNames">Value that indicates what table should be used for the generated names. 
		/// <see langword="true"/> to use the table columns.; otherwise, <see langword="false"/>.</param>
		/// <returns>
		/// An <see cref="SharePointCommand"/> object generated by the <see cref="SharePointCommandBuilder"/> object.
		/// </returns>
		public new SharePointCommand GetInsertCommand(bool useColumnsForParameterNames)
		{
			return (SharePointCommand)base.GetInsertCommand(useColumnsForParameterNames);
		}

		/// <summary>
		/// Returns the name for the specified parameter ordinal.
		/// </summary>
		/// <param name="ordinal">The ordinal index for the parameter.</param>
		/// <returns>The variable name for the specified parameter.</returns>
		protected override string GetParameterName(int ordinal)
		{
			// Ordinal 3 gives @p3. The placeholder is the same string as the name, so generated
			// text and parameters match by name.
			return ("@p" + ordinal);
		}

		/// <summary>
		/// Returns the name for the specified parameter name.
		/// </summary>
		/// <param name="name">The variable name for the specified parameter.</param>
		/// <returns>The placeholder for the specified parameter.</returns>
		protected override string GetParameterName(string name)
		{
			// The name is used as given, so a name that already has a prefix would get a second
			// one.
			return ("@" + name);
		}

		/// <summary>
		/// Returns the placeholder for the specified parameter ordinal.
		/// </summary>
		/// <param name="ordinal">The ordinal index for the parameter.</param>
		/// <returns>The placeholder for the specified parameter.</returns>
		protected override string GetParameterPlaceholder(int ordinal)
		{
			return GetParameterName(ordinal);
		}

		/// <summary>
		/// Returns schema information for source query data.
		/// </summary>
		/// <param name="srcCommand">Provider-specific parameter.</param>
		/// <returns>A <see cref="DataTable"/> that describes the column metadata.</returns>
		protected override DataTable GetSchemaTable(System.Data.Common.DbCommand srcCommand)
		{

			// SchemaOnly asks only for column metadata. The finally block closes the reader even
			// if GetSchemaTable throws.
			IDataReader rdr = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly);
			try
			{
				return rdr.GetSchemaTable();
			}
			finally
			{
				rdr.Close();
			}
		}

		/// <summary>
		/// Gets an automatically generated <see cref="SharePointCommand"/>
		/// object required to perform updates on the database.
		/// </summary>
		/// <returns>An <see cref="SharePointCommand"/> object generated
		/// by the <see cref="SharePointCommandBuilder"/> object.</returns>
		public new SharePointCommand GetUpdateCommand()
		{
			return (SharePointCommand)base.GetUpdateCommand();
		}

		/// <summary>
		/// Gets an automatically generated <see cref="SharePointCommand"/> object required to perform updates on the database.
		/// </summary>
		/// <param name="useColumnsForParameterNames">Value that indicates what table should be used for the generated names. 
		/// <see langword="true"/> to use the table columns.; otherwise, <see langword="false"/>.</param>
		/// <returns>
		/// An <see cref="SharePointCommand"/> object generated by the <see cref="SharePointCommandBuilder"/> object.
		/// </returns>
		public new SharePointCommand GetUpdateCommand(bool useColumnsForParameterNames)
		{
			return (SharePointCommand)base.GetUpdateCommand(useColumnsForParameterNames);
		}

		/// <summary>
		/// Sets the <see cref="DbDataAdapter.RowUpdating"/> event handler for this command builder.
		/// </summary>
		/// <param name="adapter">Defines the <see cref="DbDataAdapter"/> implementation.</param>
		/// <remarks>
		/// When overridden in a derived class, this method adds an
		/// event handler to the <see cref="DbDataAdapter.RowUpdating"/> event.
		/// </remarks>
		protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
		{
			// DbCommandBuilder calls this method once with the old adapter while it is still
			// stored, which removes the handler, and then with the new adapter before storing it,
			// which adds the handler. Changing this comparison breaks that pairing.
			if (adapter == base.DataAdapter)
			{
				((SharePointDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(OnRowUpdatingHandler);
			}
			else
			{
				((SharePointDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(OnRowUpdatingHandler);
			}
		}
		/// <summary>
		/// This forwards to the base RowUpdatingHandler, which fills in the generated command for
		/// each row being updated.
		/// </summary>
		private void OnRowUpdatingHandler(object sender, System.Data.Common.RowUpdatingEventArgs e)
		{
			RowUpdatingHandler(e);
		}

		#endregion
	}
}
