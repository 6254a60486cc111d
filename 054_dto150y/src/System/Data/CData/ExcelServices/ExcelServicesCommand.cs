using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Data.CData.ExcelServices;
using dto150y=CData.ExcelServices;
using CData.ExcelServices;

namespace System.Data.CData.ExcelServices {
		/// <summary>
		/// Represents a SQL query or command to be executed against an Excel Services database.
		/// </summary>
		[System.ComponentModel.DesignerAttribute("System.Data.CData.ExcelServices.ExcelServicesCommandDesigner, System.Data.CData.ExcelServices.Designer, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
		public class ExcelServicesCommand : DbCommand, IDbCommand, IDisposable, ICloneable {
					
						#region Fields

						/// <summary>
						/// Assigned only through the Connection and DbConnection setters, which
						/// also push the change to commandObj through UpdateConnection.
						/// </summary>
						private ExcelServicesConnection providerexcelservicesConnection;
						/// <summary>
						/// Created once by CreateSpecificCommand in the main constructor, before
						/// Connection is set, because UpdateConnection, CommandTimeout and
						/// CommandType all dereference it.
						/// </summary>
						internal dto150y.Bk commandObj;

						#endregion


						#region Properties

				[EditorAttribute(typeof(AboutExcelServicesConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
					[ParenthesizePropertyNameAttribute(true)]
						[System.ComponentModel.DefaultValueAttribute("CData ADO.NET Provider for Excel Services 2015 - www.cdata.com")]
								[System.ComponentModel.DescriptionAttribute("Information about the component. Click to visit the product web page.")]
						public string About
						{
								 // The value is fixed. The empty setter lets designers and
								 // property grids assign this property without error.
								 get
								 {
											 return "CData ADO.NET Provider for Excel Services 2015 [Build 5703]";
								 }
								 set { }
						}

						#endregion

						#region Constructors

						/// <summary>
						/// Initializes a new <see cref="ExcelServicesCommand"/> instance.
						/// </summary>
						public ExcelServicesCommand() : this(null, (ExcelServicesConnection)null) {
						}

						/// <summary>
						/// Initializes a new <see cref="ExcelServicesCommand"/> instance using the given SQL query.
						/// </summary>
						/// <param name="commandText">The SQL query to execute against an Excel Services database.</param>
						public ExcelServicesCommand(string commandText) : this(commandText, (ExcelServicesConnection)null) {
						}

						/// <summary>
						/// Initializes a new <see cref="ExcelServicesCommand"/> instance by cloning the given <see cref="ExcelServicesCommand"/> instance.
						/// </summary>
						/// <param name="cmd">The <see cref="ExcelServicesCommand"/> instance to be cloned.</param>
						public ExcelServicesCommand(ExcelServicesCommand cmd) : this(cmd.CommandText, cmd.Connection) {
								// CommandTimeout and CommandType are stored in commandObj, not in
								// fields, so they are copied through their setters after the
								// chained constructor has created commandObj.
								CommandTimeout = cmd.CommandTimeout;
								CommandType = cmd.CommandType;
								DesignTimeVisible = cmd.DesignTimeVisible;
								// The clone shares the same connection and transaction objects;
								// only the parameters are copied one by one.
								Transaction = cmd.Transaction;
								UpdatedRowSource = cmd.UpdatedRowSource;
								foreach (ExcelServicesParameter param in cmd.Parameters) {
									// Each parameter is cloned so that changing a value on the
									// copy leaves the source command's parameters as they were.
									Parameters.Add(param.Clone());
								}
						}
						#endregion
					
						private ExcelServicesTransaction transaction = null;
						private ExcelServicesParameterCollection parameters = new ExcelServicesParameterCollection();
						internal UpdateRowSource updatedRowSource = UpdateRowSource.None;
						private bool designTimeVisible = true;
						private string commandText = "";

						/// <summary>
						/// Rebuilt on every execution. It holds the state handed to the reader for
						/// a single run.
						/// </summary>
						private dto150y.Ao context = null;
						/// <summary>
						/// Parsed statements cached from commandText. Null means they must be
						/// parsed again, and the CommandText setter resets it to null for that
						/// reason.
						/// </summary>
						private dto150y.PM[] statements = null;

						/// <summary>
						/// Initializes a new <see cref="ExcelServicesCommand"/> instance with a SQL query and <see cref="ExcelServicesConnection"/> instance.
						/// </summary>
						/// <param name="commandText">The SQL query to execute against an Excel Services database.</param>
						/// <param name="providerexcelservicesConnection">The <see cref="ExcelServicesConnection"/> instance.</param>
						public ExcelServicesCommand(string commandText, ExcelServicesConnection providerexcelservicesConnection) : base() {
								// Must run first: the Connection setter below calls
								// UpdateConnection, which uses commandObj.
								this.CreateSpecificCommand();
								Connection = providerexcelservicesConnection;
								CommandText = commandText;
						}

						/// <summary>
						/// Executes a SQL query that does not return a result set.
						/// </summary>
						/// <remarks>
						/// <para>
						/// Executes the SQL query set in the <see cref="CommandText"/> property against the server specified by the <see cref="Connection"/>
						/// property. The number of rows affected is returned, or -1 if the number of rows affected cannot be determined.  If the SQL query has
						/// parameters, the current parameter values from the <see cref="Parameters"/> collection are sent to the server on execution.  If the
						/// SQL query uses output parameters, the values in the <see cref="Parameters"/> collection are updated after execution.
						/// </para>
						/// <para>
						/// The result of <see cref="ExecuteNonQuery"/> for UPDATE, INSERT, and DELETE statements is the number of rows affected by the statement.
						/// Otherwise, it is -1. <b>ExecuteNonQuery</b> is also useful for SQL queries or stored procedures that do not return a result set.  For 
						/// stored procedures, if the parameter direction is output or return, the result of the output or return value for the parameter is returned.
						/// </para>
						/// </remarks>
						/// <returns>The number of rows affected.</returns>
						/// <example cref="ExecuteNonQuery()">
						/// The following example demonstrates the use of specialized data access classes such as <see cref="ExcelServicesConnection"/>,
						/// <see cref="ExcelServicesCommand"/>, and <see cref="ExcelServicesDataReader"/> to query and display data from an Excel Services database.
						/// <code>
						/// using System;
						/// using System.Data;
						/// using System.Data.CData.ExcelServices;
						/// 
						/// ExcelServicesConnection conn = new ExcelServicesConnection (
						///  "Server=&lt;excelservices_server&gt;;User=&lt;user_id&gt;;Password=&lt;password&gt;;Database=&lt;database_name&gt;"
						/// );
						/// conn.Open();  
						/// 
						/// ExcelServicesCommand cmd = 
						///  new ExcelServicesCommand("SELECT ShipName,ShipAddress,ShipDate FROM Orders WHERE OrderDate >= '1997-12-01'", conn);
						/// cmd.ExecuteNonQuery();
						/// 
						/// conn.Close(); 
						/// </code>
						///	</example>
						public override int ExecuteNonQuery () {
								// Runs the command through the normal reader path and reports only
								// the reader's RecordsAffected. The reader is closed before
								// returning, so with CommandBehavior.Default the connection stays
								// open.
								DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default);
								int recordsAffected = reader.RecordsAffected;
								reader.Close();
								return recordsAffected;
						}

						/// <summary>
						/// Executes the query and returns the first column of the first row in the result set.  Additional columns or rows are ignored.
						/// </summary>
						/// <returns>
						/// The first column of the first row in the result set, or a null reference  if the result set is empty.
						/// </returns>
						/// <remarks>
						/// <para>
						/// Use the <b>ExecuteScalar</b> retrieve a single value (for example, an aggregate value) from a database.  This requires less code than using
						/// the <see cref="ExecuteReader()"/> method, and then performing the operations necessary to generate the single value using the 
						/// <see cref="ExcelServicesDataReader"/> returned from <b>ExecuteReader</b>.
						/// </para>
						/// <para>
						/// A typical <see cref="ExecuteScalar"/> query can be formatted as in the following C# example:
						/// <code>
						/// cmd.CommandText = "select count(*) from categories";
						/// Int32 count = (Int32) cmd.ExecuteScalar();
						/// </code>
						/// </para>
						/// </remarks>
						public override object ExecuteScalar() {
							// Opens the connection if needed before executing. ExecuteReader
							// repeats the same check later.
							VerifyConnectionPresentAndOpen();  

							IDataReader reader = ExecuteReader();
							// The using block disposes the reader even when GetValue throws. An
							// empty result gives null, not DBNull.
							using (reader) {
								return (reader.Read())
									? reader.GetValue(0)
									: null;
							}
						}
						
						/// <summary>
						/// Executes a SQL query that returns a result set.
						/// </summary>
						/// <remarks>
						/// <para>
						/// When the <b>CommandType</b> property is set to <see cref="System.Data.CommandType.StoredProcedure"/>, the <b>CommandText</b> property should 
						/// be set to the name of the stored procedure.  The command executes this stored procedure when you call 
						/// <see cref="ExcelServicesCommand"/>.
						/// </para>
						/// <para>
						/// If the SQL query has parameters, the current parameter settings in the <b>ExcelServicesParameterCollection</b> are sent to the server when the 
						/// query is executed.
						/// </para>
						/// </remarks>
						/// <returns>A <see cref="ExcelServicesDataReader"/> object.</returns>
						public new ExcelServicesDataReader ExecuteReader() {
							// The cast holds because ExecuteDbDataReader always returns an
							// ExcelServicesDataReader.
							return (ExcelServicesDataReader) base.ExecuteReader();
						}

						/// <summary>
						/// Sends the <see cref="CommandText"/> to the <see cref="Connection"/>, and builds a <b>ExcelServicesDataReader</b>
						/// using the specified <see cref="CommandBehavior"/>.
						/// </summary>
						/// <param name="behavior">One of the <see cref="CommandBehavior"/> values.</param>
						/// <remarks>
						/// When the <see cref="CommandType"/> property is set to <b>StoredProcedure</b>, the <b>CommandText</b> property should 
						/// be set to the name of the stored procedure.  The command executes this stored procedure when you call 
						/// <see cref="ExecuteReader()"/>. If the SQL query has parameters, the current parameter settings in 
						/// the <b>ExcelServicesParameterCollection</b> are sent to the server when the query is executed.
						/// </remarks>
						/// <returns>A <see cref="ExcelServicesDataReader"/> object.</returns>
						public new ExcelServicesDataReader ExecuteReader(CommandBehavior behavior) {
							return (ExcelServicesDataReader) base.ExecuteReader(behavior);
						}

						/// <summary>
						/// Prepares a command for execution on a data source.
						/// </summary>
						public override void Prepare() {}

						/// <summary>
						/// Populates the <see cref="Parameters"/> collection of the specified <see cref="ExcelServicesCommand"/> object
						/// with parameter information for a stored procedure specified in the <see cref="CommandText"/>.
						/// </summary>
						public void BuildParameters() {}

							/// <summary>
							/// Updates the <see cref="Parameters"/> collection of the specified <see cref="ExcelServicesCommand"/> object
							/// with parameter information for a stored procedure specified in the <see cref="CommandText"/>.
							/// </summary>
							internal void FillDeriveParameters() {
								// Reads the field directly. The CommandText setter has already
								// turned null into an empty string, so IsNullOrEmpty catches both
								// cases.
								string sproc = commandText;

								if (string.IsNullOrEmpty(sproc)) { throw dto150y.Bhk.v(500, dto150y.AM.w("{0} property has not been initialized", new object[] { "CommandText" })); }

								try {
									// Existing parameters are dropped before the schema lookup, so
									// a failed lookup leaves the collection empty or partly
									// filled.
									parameters.Clear();
									DataTable table = Connection.GetSchema("ProcedureParameters", new string[] { sproc });
									foreach (DataRow row in table.Rows) {
										string paramName = row["ParameterName"] as string;
										// Null is passed on unchanged when the DataType cell is
										// not a Type.
										DbType paramType = dto150y.BP.k(row["DataType"] as Type);

										ExcelServicesParameter param = new ExcelServicesParameter(paramName, paramType);

										string direction = row["Mode"] as string;
										// Any Mode other than OUT or INOUT, including a missing
										// value, maps to Input. The comparison ignores case, so
										// "out" and "Out" also match.
										ParameterDirection paramDirection = ParameterDirection.Input;
										if (direction != null) {
											if (direction.Equals("OUT", StringComparison.InvariantCultureIgnoreCase)) {
												paramDirection = ParameterDirection.Output;
											} else if (direction.Equals("INOUT", StringComparison.InvariantCultureIgnoreCase)) {
												paramDirection = ParameterDirection.InputOutput;
											}
										}
										param.Direction = paramDirection;
										parameters.Add(param);
									}
								} catch (Exception ex) {
									// Every failure here, including the missing-connection case
									// when Connection is null, is rethrown in the provider's own
									// exception type.
									throw dto150y.Bhk.A(ex);
								}
							}


							/// <summary>
							/// Get parameters
							/// </summary>
							private List<dto150y.BX> DeriveParameters() {
								List<dto150y.BX> paramList = new List<dto150y.BX>();
								foreach (ExcelServicesParameter param in Parameters) {
									// DBNull is converted to null so that an unset database value
									// reaches the engine as a plain null. The name is passed
									// without its prefix, so "@id" is sent as the bare name.
									dto150y.BX rsParam = new dto150y.BX(param.GetUnprefixedName(), param.Value == DBNull.Value ? null : param.Value);
									switch(param.Direction) {
									case ParameterDirection.Input: rsParam.i = dto150y.BY.j; break;
									case ParameterDirection.InputOutput: rsParam.i = dto150y.BY.k; break;
									// Output, ReturnValue and any other direction all fall into
									// the same output-style mode.
									default: rsParam.i = dto150y.BY.l; break;
									}
									rsParam.M = dto150y.BP.y(param.DbType);
									paramList.Add(rsParam);
								}
								return paramList;
							}

							/// <summary>
							/// Update things like connection info
							/// </summary>
							private void UpdateConnection() {
								dto150y.BQ ouvConn = null;
								// A null connection is still forwarded to commandObj, which
								// detaches the command from any earlier connection.
								if ( providerexcelservicesConnection != null ) {
									ouvConn = providerexcelservicesConnection.pu;
								}
								this.commandObj.I(ouvConn);
							}

							/// <summary>
							/// Create a clone of this instance
							/// </summary>
							object ICloneable.Clone() {
								// Returns a full copy through the copy constructor: text,
								// connection, timeout, type, transaction and cloned parameters.
								return new ExcelServicesCommand(this);
							}

							private void CreateSpecificCommand() {
									commandObj = new dto150y.Bk();
							}

							/// <summary>
							/// Ensures a connection is present and open.
							/// </summary>
							private void VerifyConnectionPresentAndOpen() {
									if (Connection == null) {
											// A command with no connection cannot run. The
											// connection is opened on demand rather than requiring
											// an explicit Open call by the caller.
											throw dto150y.Bhk.S(240);
									}
									if (Connection.State != ConnectionState.Open) {
											Connection.Open();
									}
									// The license check runs on every execution, even when the
									// connection was already open.
									Connection.CheckLicense();
							}


							#region Type conversions

							/// <summary>
							/// The numbers are the System.Data CommandType enum values: Text is 1,
							/// StoredProcedure is 4 and TableDirect is 512. Any unknown value falls
							/// back to Text.
							/// </summary>
							private CommandType ToCommandType(int val) {
								switch(val) {
								case 1: return System.Data.CommandType.Text;
								case 512: return System.Data.CommandType.TableDirect;
								case 4: return System.Data.CommandType.StoredProcedure;
								default: return System.Data.CommandType.Text;
								}
							}
							/// <summary>
							/// Mirrors ToCommandType, so a CommandType round-trips unchanged
							/// through commandObj.
							/// </summary>
							private int FromCommandType(CommandType type) {
								switch(type) {
								case System.Data.CommandType.Text: return 1;
								case System.Data.CommandType.TableDirect: return 512;
								case System.Data.CommandType.StoredProcedure: return 4;
								default: return 1;
								}
							}
							#endregion

							#region Classes overridden from DbCommand

							/// <summary>
							/// Gets or sets the text command to run against the data source.
							/// </summary>
							/// <remarks>
							/// <para>
							/// The <b>CommandType</b> property is optional.  You can use parameter names in the SQL query set 
							/// in <b>CommandText</b>, and set the <b>CommandType</b> to <b>CommandType.Text</b> to specify that you use the
							/// <see cref="ExcelServicesParameterCollection"/> to pass arguments to your SQL query from the <b>CommandText</b>.
							/// </para>
							/// <para>
							/// When <b>CommandType</b> is set to <b>StoredProcedure</b>, the value of the <b>CommandText</b> property should be the name 
							/// of the stored procedure.  The command executes this stored procedure when you call one of the Execute methods.
							/// </para>
							/// </remarks>
							public override string CommandText {
									get { return this.commandText; }
									set {
											// Null is stored as an empty string. Clearing the
											// parsed statements forces EnsureCommand to parse the
											// new text on the next execution.
											this.commandText = value ?? "";
											statements = null;
									}
							}

							/// <summary>
							/// Gets or sets the <see cref="ExcelServicesConnection"/> instance used by this DB command.
							/// </summary>
							protected override DbConnection DbConnection
							{
									get { return providerexcelservicesConnection; }
									// The cast throws InvalidCastException for a DbConnection that
									// is not an ExcelServicesConnection.
									set { providerexcelservicesConnection = (ExcelServicesConnection)value; UpdateConnection(); }
							}

							/// <summary>
							/// Gets or sets the <see cref="ExcelServicesConnection"/> instance used by this command.
							/// </summary>
							public new ExcelServicesConnection Connection
							{
									get { return providerexcelservicesConnection; }
									set { providerexcelservicesConnection = value; UpdateConnection(); }
							}

							/// <summary>
							/// Gets or sets the wait time (in seconds) before terminating the attempt to execute a command and generating an error.
							/// </summary>
							public override int CommandTimeout {
									get {
											// The timeout is kept only in commandObj; this class
											// has no field of its own for it.
											int value = commandObj.I();
											return value;
									}
									set {
											commandObj.B(value);
									}
							}

							/// <summary>
							/// Indicates or specifies how the <b>CommandText</b> property is interpreted.
							/// </summary>
							public override System.Data.CommandType CommandType {
									get {
											int value = commandObj.B();
											return ToCommandType(value);
									}
									set {
											commandObj.a(FromCommandType(value));
									}
							}

							/// <summary>
							/// Gets or sets the DbParameterCollection.
							/// </summary>
							protected override DbParameterCollection DbParameterCollection
							{
									// Returns the same collection instance as Parameters, so
									// base-class and typed access see the same parameters.
									get { return Parameters; }
							}

							/// <summary>
							/// Gets the collection of parameters of the SQL query.
							/// </summary>
							public new ExcelServicesParameterCollection Parameters
							{
									get { return parameters; }
							}

							/// <summary>
							/// Gets a value indicating whether the command object should be visible in a customized interface control.
							/// </summary>
							[System.ComponentModel.DefaultValueAttribute(true)]
							[System.ComponentModel.DesignOnly(true)]
							[System.ComponentModel.Browsable(false)]
							[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
							public override bool DesignTimeVisible
							{
									get { return designTimeVisible; }
									set { designTimeVisible = value; }
							}

							/// <summary>
							/// Gets or sets the <see cref="ExcelServicesTransaction"/> within which the SQL query executes.
							/// </summary>
							protected override DbTransaction DbTransaction {
									get { return Transaction; }
									set { Transaction = (ExcelServicesTransaction)value; }
							}

							/// <summary>
							/// Gets or sets the ExcelServicesTransaction within which the SQL query executes.
							/// </summary>
							public new ExcelServicesTransaction Transaction {
									get { return transaction; }
									set { transaction = value; }
							}

							/// <summary>
							/// Gets or sets how command results are applied to the DataRow when used by the DbDataAdapter.Update method.
							/// </summary>
							public override UpdateRowSource UpdatedRowSource {
									get { return updatedRowSource; }
									set { updatedRowSource = value; }
							}

							/// <summary>
							/// Cancelling is not supported; this method does nothing.
							/// </summary>
							public override void Cancel() {}

							/// <summary>
							/// Creates a new instance of a <see cref="ExcelServicesParameter"/> object.
							/// </summary>
							/// <returns>A <b>ExcelServicesParameter</b> object.</returns>
							protected override DbParameter CreateDbParameter() {
								return new ExcelServicesParameter();
							}
							/// <summary>
							/// Creates a new instance of a <see cref="ExcelServicesParameter"/> object.
							/// </summary>
							/// <returns>A <b>ExcelServicesParameter</b> object.</returns>
							public new ExcelServicesParameter CreateParameter() {
								return (ExcelServicesParameter)base.CreateParameter();
							}

							/// <summary>
							/// Executes a SQL query.
							/// </summary>
							/// <param name="behavior">One of the <see cref="CommandBehavior"/> values.</param>
							/// <returns>A <see cref="ExcelServicesDataReader"/> object.</returns>

							protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
								return ExecuteDataReader(behavior);
							}
							private ExcelServicesDataReader ExecuteDataReader(CommandBehavior behavior) {
									VerifyConnectionPresentAndOpen();

									try {
										ExcelServicesDataReader rdr = null;
										// Only CommandBehavior.CloseConnection attaches a handler
										// that closes the connection when the reader closes.
										// Otherwise the handler is null, and adding it to Closed
										// has no effect.
										var onCloseAction = (behavior & CommandBehavior.CloseConnection) != 0 ? new EventHandler(this.OnDataReaderClosed) : null;

										// Parsing must happen before the reader is built, since
										// the cached statements are passed to it.
										EnsureCommand();

										//Set up context for run
										context = new dto150y.Ao();
										context.zs = this.commandObj;
										context.U = this.providerexcelservicesConnection.pu;
										// Parameter values are copied into the context now. Later
										// changes to Parameters do not reach an open reader.
										context.M(DeriveParameters());
										context.zv = dto150y.BP.o(this.CommandType);
										context.zx = dto150y.BP.x(behavior);

										rdr = new ExcelServicesDataReader(statements, context);

										rdr.Closed += onCloseAction;
										return rdr;
									} catch (Exception e) {
										// Any failure while building the reader is rewrapped with
										// the inner message. The original exception type and stack
										// trace are not kept.
										throw dto150y.Bhk.v(500, dto150y.AM.w("Could not execute the specified command: {0}", e.Message));
									}
							}
							#endregion
					
							#region Handling DataReader

							private void OnDataReaderClosed(object sender, EventArgs e) {
									if (Connection != null) {
											// Runs only for readers opened with
											// CommandBehavior.CloseConnection.
											Connection.Close();
									}
							}

							private void EnsureCommand() {
									// Parses only once per CommandText value. The setter resets
									// statements so that a changed query is parsed again.
									if (statements == null) {
										try {
											this.statements = dto150y.PM.V(commandText, dto150y.BCA.b.u("PreserveNameHierarchy"));
										} catch(Exception ex) {
											// A parse error is rethrown only when the connection's
											// x() check is true. Otherwise statements stays null
											// and is passed to the reader as null.
											if(providerexcelservicesConnection.x())
												throw ex;
										}
									}
							}
							#endregion
		}
}
