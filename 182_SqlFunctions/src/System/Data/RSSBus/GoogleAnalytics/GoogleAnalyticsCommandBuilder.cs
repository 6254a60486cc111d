using System;
using System.Configuration.Assemblies;
using System.Data;
using System.Data.Common;

namespace System.Data.RSSBus.GoogleAnalytics {
  /// <summary>
  /// Represents a GoogleAnalytics command builder.
  /// </summary>
  public class GoogleAnalyticsCommandBuilder : DbCommandBuilder {
    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsCommandBuilder class.
    /// </summary>
    public GoogleAnalyticsCommandBuilder() {
      // Quote characters come from connection settings, defaulting to square brackets.
      base.QuotePrefix = SqlFunctions.ConnectorSetup.ConnectionSettings.Y("IdentifierOpenQuote", "[");
      base.QuoteSuffix = SqlFunctions.ConnectorSetup.ConnectionSettings.Y("IdentifierCloseQuote", "]");
    }

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsCommandBuilder class with the GoogleAnalyticsDataAdapter associated with this instance.
    /// </summary>
    /// <param name="dataAdapter">A GoogleAnalyticsDataAdapter.</param>
    public GoogleAnalyticsCommandBuilder(GoogleAnalyticsDataAdapter dataAdapter)
      : this() {
      DataAdapter = dataAdapter;
    }

    protected override void ApplyParameterInfo(System.Data.Common.DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {
      //Not Needed
    }

    /// <summary>
    /// Escapes the given Google Analytics identifier per Google Analytics syntax. (Inherited from DbCommandBuilder.)
    /// </summary>
    /// <param name="unquoted"></param>
    /// <returns></returns>
    public override string QuoteIdentifier(string unquoted) {
      // Backslash must be escaped first; otherwise the backslashes added before brackets would be
      // doubled again. Example: a]b becomes [a\]b].
      unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
      // Wraps with the configured prefix and suffix, which may differ from the brackets escaped
      // above.
      return QuotePrefix + unquoted + QuoteSuffix;
    }

    /// <summary>
    /// Unescapes the given Google Analytics identifier per Google Analytics syntax. (Inherited from DbCommandBuilder.)
    /// </summary>
    /// <param name="quoted"></param>
    /// <returns></returns>
    public override string UnquoteIdentifier(string quoted) {
      if (String.IsNullOrEmpty(quoted))
        return quoted;
      // The configured quote prefix and suffix are recognised and stripped.
      string prefix = QuotePrefix;
      string suffix = QuoteSuffix;
      if (quoted.Length >= prefix.Length + suffix.Length && quoted.StartsWith(prefix, StringComparison.Ordinal) && quoted.EndsWith(suffix, StringComparison.Ordinal)) {
        quoted = quoted.Substring(prefix.Length, quoted.Length - prefix.Length - suffix.Length);
        // Reverses QuoteIdentifier: bracket escapes are undone before doubled backslashes, e.g.
        // [a\]b] gives a]b.
        quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
      }
      return quoted;
    }

    /// <summary>
    /// For Google Analytics we want to detect concurrency by the version of the row.
    /// </summary>
    public override System.Data.ConflictOption ConflictOption {
      get {
        // Always reports CompareRowVersion; the setter stores a value that this getter never
        // returns.
        return System.Data.ConflictOption.CompareRowVersion;
      }
      set {
        base.ConflictOption = value;
      }
    }

    /// <summary>
    /// Gets a GoogleAnalyticsDataAdapter for GoogleAnalyticsCommandBuilder. (Inherited from DbCommandBuilder)
    /// </summary>
    public new GoogleAnalyticsDataAdapter DataAdapter {
      get {
        return (GoogleAnalyticsDataAdapter)base.DataAdapter;
      }
      set {
        base.DataAdapter = value;
      }
    }

    /// <summary>
    /// Gets the automatically-generated GoogleAnalyticsCommand object.
    /// </summary>
    public new GoogleAnalyticsCommand GetDeleteCommand() {
      return (GoogleAnalyticsCommand)base.GetDeleteCommand();
    }

    /// <summary>
    /// Gets the automatically-generated GoogleAnalyticsCommand object.
    /// </summary>
    /// <param name="useColumnsForParameterNames">If true, generate parameter names matching column names if possible. If false, generate @p1, @p2, and so on.</param>
    public new GoogleAnalyticsCommand GetDeleteCommand(Boolean useColumnsForParameterNames) {
      return (GoogleAnalyticsCommand)base.GetDeleteCommand(useColumnsForParameterNames);
    }

    /// <summary>
    /// Gets the automatically-generated GoogleAnalyticsCommand object.
    /// </summary>
    public new GoogleAnalyticsCommand GetInsertCommand() {
      return (GoogleAnalyticsCommand)base.GetInsertCommand();
    }

    /// <summary>
    /// Gets the automatically-generated GoogleAnalyticsCommand object.
    /// </summary>
    /// <param name="useColumnsForParameterNames">If true, generate parameter names matching column names if possible. If false, generate @p1, @p2, and so on.</param>
    public new GoogleAnalyticsCommand GetInsertCommand(Boolean useColumnsForParameterNames) {
      return (GoogleAnalyticsCommand)base.GetInsertCommand(useColumnsForParameterNames);
    }

    /// <summary>
    /// Returns the name of the specified parameter in the format of @p#. (Inherited from DbCommandBuilder.)
    /// </summary>
    /// <param name="ordinal"></param>
    /// <returns></returns>
    protected override String GetParameterName(Int32 ordinal) {
      // Ordinal 3 gives "@p3".
      return "@p" + ordinal;
    }

    /// <summary>
    /// Returns the name of the specified parameter in the format of @p#. (Inherited from DbCommandBuilder.)
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    protected override String GetParameterName(string name) {
      return "@" + name;
    }

    /// <summary>
    /// Returns the placeholder for the parameter in the associated SQL statement. (Inherited from DbCommandBuilder.)
    /// </summary>
    /// <param name="ordinal"></param>
    /// <returns></returns>
    protected override String GetParameterPlaceholder(Int32 ordinal) {
      // The placeholder equals the parameter name, so generated SQL refers to parameters by name,
      // e.g. "@p3".
      return GetParameterName(ordinal);
    }

    /// <summary>
    /// This function retrieves information about the schema for the result of the given srcCommand. 
    /// It is not usually called directly, but is typically called by an implementation's DbCommandBuilder 
    /// class (such as GoogleAnalyticsCommandBuilder) to do dynamic sql generation.
    /// </summary>
    /// <param name="srcCommand">The command that returns a result set with unknown schema.</param>
    /// <returns>Schema information about the result set.</returns>
    protected override DataTable GetSchemaTable(System.Data.Common.DbCommand srcCommand) {
      // SchemaOnly asks only for column metadata, without fetching rows.
      IDataReader reader = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly);
      // Make sure we clean up after ourselves in all cases
      try {
        return reader.GetSchemaTable();
      }
      finally {
        // Closed in finally so the reader is released even when GetSchemaTable throws.
        reader.Close();
      }
    }


    /// <summary>
    /// Gets the automatically-generated GoogleAnalyticsCommand object.
    /// </summary>
    public new GoogleAnalyticsCommand GetUpdateCommand() {
      return (GoogleAnalyticsCommand)base.GetUpdateCommand();
    }

    /// <summary>
    /// Gets the automatically-generated GoogleAnalyticsCommand object.
    /// </summary>
    /// <param name="useColumnsForParameterNames">If true, generate parameter names matching column names if possible. If false, generate @p1, @p2, and so on.</param>
    public new GoogleAnalyticsCommand GetUpdateCommand(Boolean useColumnsForParameterNames) {
      return (GoogleAnalyticsCommand)base.GetUpdateCommand(useColumnsForParameterNames);
    }
    /// <summary>
    /// Registers the OnRowUpdatingHandler. (Inherited from DbCommandBuilder.)
    /// </summary>
    /// <param name="adapter"></param>
    protected override void SetRowUpdatingHandler(System.Data.Common.DbDataAdapter adapter) {
      // When the adapter is the one already attached, the handler is removed; any other adapter
      // gets the handler added.
      if (adapter == base.DataAdapter) {
        ((GoogleAnalyticsDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(OnRowUpdatingHandler);
      }
      else {
        ((GoogleAnalyticsDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(OnRowUpdatingHandler);
      }
    }

    private void OnRowUpdatingHandler(object sender, System.Data.Common.RowUpdatingEventArgs e) {
      RowUpdatingHandler(e);
    }
  }
}
