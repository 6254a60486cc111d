/*
 * Builds insert, update and delete commands typed as AzureCommand by overriding the standard
 * DbCommandBuilder hooks for identifier quoting, parameter naming, schema lookup and row-update
 * events. The quote characters are read from configuration once, in the constructor, with [ and ]
 * as defaults. Parameters are named and placed in command text as @p plus the ordinal.
 */
using System;
using System.Data;
using System.Data.Common;
using AzureProvider.Internal;

namespace System.Data.CData.Azure {
  public class AzureCommandBuilder : System.Data.Common.DbCommandBuilder {
    public AzureCommandBuilder() {
      base.QuotePrefix = SettingsProvider.ConfigValues.v("IdentifierOpenQuote", "[");
      base.QuoteSuffix = SettingsProvider.ConfigValues.v("IdentifierCloseQuote", "]");
    }
    public AzureCommandBuilder(AzureDataAdapter dataAdapter) : this() {
      DataAdapter = dataAdapter;
    }
    /// <summary>
    /// Null is reported as a wrapped ArgumentNullException; otherwise the command fills its own
    /// parameter collection.
    /// </summary>
    public static void DeriveParameters(AzureCommand command) {
      if (command == null) {
        throw AzureErrors.CreateWrappedError(new ArgumentNullException("command"));
      }
      command.FillDeriveParameters();
    }
    /// <summary>
    /// Leaves each generated parameter as it is; no values from the schema row are copied onto it.
    /// </summary>
    protected override void ApplyParameterInfo(System.Data.Common.DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {
      return;
    }
    public override string QuoteIdentifier(string unquoted) {
      // Backslashes are doubled first so the backslashes added before brackets are not doubled
      // again; for example a]b becomes a\]b and then [a\]b].
      unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
      string quotedString = QuotePrefix + unquoted + QuoteSuffix;

      return quotedString;
    }
    public override string UnquoteIdentifier(string quoted) {
      string unquotedString;

      if (string.IsNullOrEmpty(quoted)) {
        unquotedString = quoted;
      } else {
        // Only a name wrapped in the configured quote prefix and suffix is unquoted. They are
        // dropped and the escapes are reversed, with \\ last so that \\[ comes back as \[. Empty or null input
        // is returned as given.
        if (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal)) {
          quoted = quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length);
          quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
        }
        unquotedString = quoted;
      }

      return unquotedString;
    }
    /// <summary>
    /// Reads always report CompareRowVersion; a value that is set is passed to the base class but
    /// is not returned by this getter.
    /// </summary>
    public override ConflictOption ConflictOption {
      get {
        return ConflictOption.CompareRowVersion;
      }
      set {
        base.ConflictOption = value;
      }
    }
    public AzureDataAdapter DataAdapter {
      get {
        return (AzureDataAdapter)base.DataAdapter;
      }
      set {
        base.DataAdapter = value;
      }
    }
    public new AzureCommand GetDeleteCommand() {
      return (AzureCommand)base.GetDeleteCommand();
    }
    public new AzureCommand GetDeleteCommand(bool useColumnsForParameterNames) {
      return (AzureCommand)base.GetDeleteCommand(useColumnsForParameterNames);
    }
    public new AzureCommand GetInsertCommand() {
      return (AzureCommand)base.GetInsertCommand();
    }
    public new AzureCommand GetInsertCommand(bool useColumnsForParameterNames) {
      return (AzureCommand)base.GetInsertCommand(useColumnsForParameterNames);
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
    protected override DataTable GetSchemaTable(System.Data.Common.DbCommand srcCommand) {
      // SchemaOnly returns column metadata only, and the finally block closes the reader even if
      // reading the schema throws.
      IDataReader reader = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly);

      try {
        return reader.GetSchemaTable();
      } finally {
        reader.Close();
      }
    }
    public new AzureCommand GetUpdateCommand() {
      return (AzureCommand)base.GetUpdateCommand();
    }
    public new AzureCommand GetUpdateCommand(bool useColumnsForParameterNames) {
      return (AzureCommand)base.GetUpdateCommand(useColumnsForParameterNames);
    }
    /// <summary>
    /// Given the adapter already held, the handler is detached; given any other adapter, it is
    /// attached. An adapter that is not an AzureDataAdapter throws on the cast.
    /// </summary>
    protected override void SetRowUpdatingHandler(System.Data.Common.DbDataAdapter adapter) {
      if (adapter == base.DataAdapter) {
        ((AzureDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(this.OnRowUpdatingHandler);
      } else {
        ((AzureDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(this.OnRowUpdatingHandler);
      }
    }
    /// <summary>
    /// Passes each row-updating event on to the base handler, which works with the generated
    /// commands.
    /// </summary>
    private void OnRowUpdatingHandler(object sender, System.Data.Common.RowUpdatingEventArgs e) {
      base.RowUpdatingHandler(e);
    }
  }
}
