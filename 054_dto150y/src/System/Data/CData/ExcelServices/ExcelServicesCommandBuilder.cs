using System;
using System.Data;
using System.Data.Common;
using System.Data.CData.ExcelServices;
using dto150y=CData.ExcelServices;

namespace System.Data.CData.ExcelServices {
    /// <summary>
    /// Automatically generates single-table commands used to reconcile changes made to 
    /// a <see cref="DataSet"/> with the associated Excel Services database.
    /// </summary>
    public class ExcelServicesCommandBuilder : DbCommandBuilder {

			/// <summary>
			/// Initializes a new <see cref="ExcelServicesCommandBuilder"/> instance.
			/// </summary>
			public ExcelServicesCommandBuilder() : base() {
				// The quote characters come from provider settings, defaulting to square brackets.
				// QuoteIdentifier and UnquoteIdentifier escape only brackets, so they stay
				// consistent only with the defaults.
				base.QuotePrefix = dto150y.BCA.b.A("IdentifierOpenQuote", "[");
				base.QuoteSuffix = dto150y.BCA.b.A("IdentifierCloseQuote", "]");
			}

			/// <summary>
			/// Initializes a new <see cref="ExcelServicesCommandBuilder"/>
			/// instance with the associated <see cref="ExcelServicesDataAdapter"/>.
			/// </summary>
			/// <param name="dataAdapter">The <see cref="ExcelServicesDataAdapter"/> to use.</param>
			public ExcelServicesCommandBuilder(ExcelServicesDataAdapter dataAdapter) : this() {
				// Setting DataAdapter through the base class triggers SetRowUpdatingHandler for
				// that adapter.
				DataAdapter = dataAdapter;
			}


			/// <summary>
			/// Retrieves parameter information from the stored procedure specified 
			/// in the <see cref="ExcelServicesCommand"/> and populates the
			/// <see cref="ExcelServicesCommand.Parameters"/> collection.
			/// </summary>
			/// <param name="command">The <see cref="ExcelServicesCommand"/> to be derived.</param>
			/// <remarks>
			/// <para>
			/// The <see cref="ExcelServicesCommandBuilder.DeriveParameters"/> method overwrites any existing
			/// parameter information for the <b>ExcelServicesCommand</b> object.
			/// </para>
			/// <para>
			/// There is a small performance hit when a command's parameters are automatically filled because the
			/// provider must call the datastore to retrieve parameter information for the stored procedure before it can 
			/// execute the command for the first time.  To avoid this hit, retrieve the parameter information ahead-of-time
			/// using your knowledge of the stored procedure or the <b>DeriveParameters</b> method, then fill the <b>Parameters</b> collection yourself.
			/// </para>
			/// <para>
			/// <b>DeriveParameters</b> fails on the Excel Services provider when the command is a SQL query instead of a stored procedure.
			/// </para>
			/// </remarks>
			public static void DeriveParameters(ExcelServicesCommand command) {
				// A null command is reported in the provider's exception type rather than as a
				// bare ArgumentNullException.
				if(command == null) { throw dto150y.Bhk.A(new ArgumentNullException("command")); }
				// Replaces all existing parameters with those from the ProcedureParameters schema
				// for the name in CommandText.
				command.FillDeriveParameters();
			}

			#region Exposed Methods

				/// <summary>
				/// Gets the automatically generated <see cref="ExcelServicesCommand"/> object required
				/// to perform deletions on the data source.
				/// </summary>
				/// <param name="useColumnsForParameterNames">If <b>true</b> will generate parameter values based on the names of the updating columns.</param>
				/// <remarks>
				/// <p>
				/// Gets the automatically generated <see cref="ExcelServicesCommand"/> object required
				/// to perform deletions on the data source.
				/// </p>
				/// </remarks>
				public new ExcelServicesCommand GetDeleteCommand(bool useColumnsForParameterNames) {
						// The cast holds because the commands are created by an
						// ExcelServicesDataAdapter's provider.
						return (ExcelServicesCommand)base.GetDeleteCommand(useColumnsForParameterNames);
				}
				/// <summary>
				/// Gets the automatically generated <see cref="ExcelServicesCommand"/> object required
				/// to perform deletions on the data source.
				/// </summary>
				public new ExcelServicesCommand GetDeleteCommand() {
						return (ExcelServicesCommand)base.GetDeleteCommand();
				}

				/// <summary>
				/// Gets the automatically generated <see cref="ExcelServicesCommand"/> object
				/// required to perform updates on the data source.
				/// </summary>
				public new ExcelServicesCommand GetUpdateCommand(bool useColumnsForParameterNames) {
						return (ExcelServicesCommand)base.GetUpdateCommand(useColumnsForParameterNames);
				}
				/// <summary>
				/// Gets the automatically generated <see cref="ExcelServicesCommand"/> object
				/// required to perform updates on the data source.
				/// </summary>
				public new ExcelServicesCommand GetUpdateCommand() {
						return (ExcelServicesCommand)base.GetUpdateCommand();
				}

				/// <summary>
				/// Gets the automatically generated <see cref="ExcelServicesCommand"/> object
				/// required to perform insertions on the data source.
				/// </summary>
				public new ExcelServicesCommand GetInsertCommand(bool useColumnsForParameterNames) {
						return (ExcelServicesCommand)base.GetInsertCommand(useColumnsForParameterNames);
				}
				/// <summary>
				/// Gets the automatically generated <see cref="ExcelServicesCommand"/> object
				/// required to perform insertions on the data source.
				/// </summary>
				public new ExcelServicesCommand GetInsertCommand() {
						return (ExcelServicesCommand)base.GetInsertCommand();
				}
			#endregion

			#region Base overridden methods

				#region Parameter handling
				/// <summary>
				/// Gets the name of the parameter from the underlying database.
				/// </summary>
				protected override string GetParameterName(int parameterOrdinal) {
						// Ordinal names take the form "@p" plus the number, so ordinal 3 becomes
						// "@p3". Placeholders use the same text, so the SQL and the parameter
						// names match.
						return "@p" + parameterOrdinal;
				}

				/// <summary>
				/// Gets the name of the parameter from the underlying database with the specified name.
				/// </summary>
				protected override string GetParameterName(string parameterName) {
						// The "@" prefix matches the prefix removed by GetUnprefixedName when the
						// command executes.
						return "@" + parameterName;
				}

				/// <summary>
				/// Gets the actual placeholder from the underlying database.
				/// </summary>
				protected override string GetParameterPlaceholder(int parameterOrdinal) {
						// Returns the named form rather than "?", because parameters are bound by
						// name.
						return GetParameterName(parameterOrdinal);
				}
				#endregion

				/// <summary>
				/// Gets the <see cref="DataTable"/> object required
				/// to define appropriate parameters in the
				/// <see cref="ExcelServicesCommand"/> object.
				/// </summary>
				protected override DataTable GetSchemaTable(DbCommand srcCommand) {
					// SchemaOnly asks only for column metadata. The reader is disposed before the
					// table is returned.
					using (IDataReader reader= srcCommand.ExecuteReader(CommandBehavior.SchemaOnly)) {
						return reader.GetSchemaTable();
					}
				}

				#region Statement handling
				/// <summary>
				/// Applies parameter information to the given <see cref="DbParameter"/>.
				/// </summary>
				protected override void ApplyParameterInfo(DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {
				}

				/// <summary>
				/// Sets the handler for receiving events when row is updating.
				/// </summary>
				protected override void SetRowUpdatingHandler(DbDataAdapter adapter) {
					// The base class calls this both when an adapter is attached and when it is
					// detached. The adapter comparison decides whether the handler is added or
					// removed.
					if (adapter == base.DataAdapter) {
						((ExcelServicesDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(OnRowUpdatingHandler);
					} else {
						((ExcelServicesDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(OnRowUpdatingHandler);
					}
				}

				/// <summary>
				/// Handles updating of rows.
				/// </summary>
				private void OnRowUpdatingHandler(object sender, RowUpdatingEventArgs e) {
					// Delegates to the base class, which fills in the generated insert, update or
					// delete command for the row.
					RowUpdatingHandler(e);
				}
				
				/// <summary>
				/// Converts the given unquoted identifier to a quoted <see cref="ExcelServicesCommand"/> identifier, handling embedded quotes in the identifier.
				/// </summary>
				/// <param name="unquoted">The identifier to quote.</param>
				/// <returns>The quoted identifier.</returns>
				/// <remarks><para>Backslashes and the quoting prefix and suffix within the identifier are escaped with a backslash.</para></remarks>
				public override string QuoteIdentifier(string unquoted) {
						// Backslashes are escaped first; otherwise the backslashes added for
						// brackets would be doubled. For example, a]b becomes [a\]b].
						unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");

						return QuotePrefix + unquoted + QuoteSuffix;
				}

				/// <summary>
				/// Converts the given quoted identifier to an unquoted <see cref="ExcelServicesCommand"/> identifier, handling embedded quotes in the identifier.
				/// </summary>
				/// <param name="quoted">The identifier to unquote.</param>
				/// <returns>The unquoted identifier.</returns>
				/// <remarks>If the identifier contains an escaped quote sequence, the escape chars are removed, and the escape replaced by the quote.</remarks>
				public override string UnquoteIdentifier(string quoted) {
					// Only text wrapped in the configured quote prefix and suffix is unescaped, and
					// they are removed. Unescaping runs in the reverse order of quoting, so [a\]b] gives
					// a]b again.
					return string.IsNullOrEmpty(quoted) ? quoted : (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal))
						? quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length).Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\")
						: quoted;
				}
				#endregion

				/// <summary>
				/// Gets or sets the method in which in which tables in an Excel Services database are updated.
				/// </summary>
				public override ConflictOption ConflictOption {
						// The getter always reports CompareRowVersion, whatever value was passed
						// to the setter.
						get { return System.Data.ConflictOption.CompareRowVersion; }
						set { base.ConflictOption = value; }
				}
			#endregion

			#region Properties

				/// <summary>
				/// Gets or sets a <see cref="ExcelServicesDataAdapter"/> object for which 
				/// Transact-SQL statements are automatically generated.
				/// </summary>
				public new ExcelServicesDataAdapter DataAdapter {
						// The cast throws InvalidCastException if the base adapter is some other
						// DbDataAdapter type.
						get { return (ExcelServicesDataAdapter)base.DataAdapter; }
						set { base.DataAdapter = value; }
				}
			#endregion
	}
}
