/*
 * Builds insert, update and delete commands for an APIDataAdapter through the DbCommandBuilder
 * base, supplying the provider-specific parts. These are: quote characters from
 * OperationRegistry.k with bracket defaults, backslash escaping of identifiers, "@"-prefixed
 * parameter names, and schema taken from a SchemaOnly reader. The typed Get*Command methods cast
 * the base results to APICommand. The builder hooks the adapter's RowUpdating event so the base
 * can supply commands during updates.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel.Design;

namespace System.Data.CData.API
{
	public class APICommandBuilder: System.Data.Common.DbCommandBuilder
	{
		 #region Constructors and destructor
		  public APICommandBuilder() {
				base.QuotePrefix = RssFormatters.OperationRegistry.k.F("IdentifierOpenQuote", "[");
				base.QuoteSuffix = RssFormatters.OperationRegistry.k.F("IdentifierCloseQuote", "]");
		  }

		  public APICommandBuilder(APIDataAdapter dataAdapter): this() {
				this.DataAdapter = dataAdapter;
		  }
		#endregion

		#region Methods

		protected override void ApplyParameterInfo(DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {
		}

		public override string QuoteIdentifier(string unquoted) {
			// Backslashes are escaped first so the backslashes added before brackets are not
			// doubled. For example a]b becomes [a\]b].
			unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
			return QuotePrefix + unquoted + QuoteSuffix;
		}

		public override string UnquoteIdentifier(string quoted) {
			  if (string.IsNullOrEmpty(quoted)) {
					return quoted;
			  }
			  // Strips and unescapes only when both the prefix and the suffix are present. For
			  // example [a\]b] becomes a]b. Other text, and null or empty input, is returned
			  // unchanged.
			  if (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal)) {
					quoted = quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length);
					quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
			  }
			  return quoted;
		}
		#endregion

		#region Properties

		public override ConflictOption ConflictOption {
			 get {
				  // The getter reports CompareRowVersion whatever is assigned. An assigned value
				  // is stored only in the base.
				  return System.Data.ConflictOption.CompareRowVersion;
			 }
			 set {
				  base.ConflictOption = value;
			 }
		}
	 
		new public APIDataAdapter DataAdapter {
			  get {
					return (APIDataAdapter) base.DataAdapter;
			  }
			  set {
					base.DataAdapter = value;
			  }
		}
		#endregion

		 #region Methods

		new public APICommand GetDeleteCommand() {
			  return (APICommand) base.GetDeleteCommand();
		}

		new public APICommand GetDeleteCommand(bool useColumnsForParameterNames) {
			  return (APICommand) base.GetDeleteCommand(useColumnsForParameterNames);
		}

		new public APICommand GetInsertCommand() {
			  return (APICommand) base.GetInsertCommand();
		}

		new public APICommand GetInsertCommand(bool useColumnsForParameterNames) {
			  return (APICommand) base.GetInsertCommand(useColumnsForParameterNames);
		}

		protected override string GetParameterName(int ordinal) {
			  // Ordinal 3 gives "@p3". GetParameterPlaceholder returns the same text, so
			  // placeholders in the generated SQL match the parameter names.
			  return "@p" + ordinal;
		}

		protected override string GetParameterName(string name) {
			  return "@"+name;
		}

		protected override string GetParameterPlaceholder(int ordinal) {
			  return GetParameterName(ordinal);
		}

		protected override DataTable GetSchemaTable(DbCommand srcCommand) {
			  // The reader is closed in the finally block even when GetSchemaTable throws.
			  IDataReader schemaReader = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly);
			  try {
					return schemaReader.GetSchemaTable();
			  } finally {
					schemaReader.Close();
			  }
		}

		new public APICommand GetUpdateCommand() {
			  return (APICommand) base.GetUpdateCommand();
		}

		new public APICommand GetUpdateCommand(bool useColumnsForParameterNames) {
			  return (APICommand) base.GetUpdateCommand(useColumnsForParameterNames);
		}

		protected override void SetRowUpdatingHandler(DbDataAdapter adapter) {
			  // The base calls this with the old adapter while it is still assigned, which
			  // unsubscribes, and with the new adapter before assignment, which subscribes.
			  if (adapter == base.DataAdapter) {
					((APIDataAdapter) adapter).RowUpdating -= new RowUpdatingEventHandler(OnRowUpdatingHandler);
			  } else {
					((APIDataAdapter) adapter).RowUpdating += new RowUpdatingEventHandler(OnRowUpdatingHandler);
			  }
		}

		 private void OnRowUpdatingHandler(object sender, RowUpdatingEventArgs e) {
			  RowUpdatingHandler(e);
		}
		 
		 #endregion
	 
	}

}
