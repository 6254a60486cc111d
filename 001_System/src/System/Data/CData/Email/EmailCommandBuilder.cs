/*
 * Supplies the DbCommandBuilder for the provider: identifier quoting with configurable quote
 * strings and backslash escaping, "@" parameter names, and typed wrappers over the base class's
 * generated insert, update and delete commands. The base builder gets column information by
 * running the source command in schema-only mode. The RowUpdating handler is hooked into the
 * adapter assigned through DataAdapter. DeriveParameters hands off to the command's own schema
 * lookup.
 */
namespace System.Data.CData.Email {
  using System;
  using System.Data;
  using System.Data.Common;
  using App.ObjectPairs;

  public class EmailCommandBuilder : DbCommandBuilder {
    public EmailCommandBuilder() {
      // Quote strings are looked up by setting key, with "[" and "]" given as the second argument.
      base.QuotePrefix = ProviderSettings.D.D("IdentifierOpenQuote", "[");
      base.QuoteSuffix = ProviderSettings.D.D("IdentifierCloseQuote", "]");
    }
    public EmailCommandBuilder(EmailDataAdapter dataAdapter) :
      this() {
      this.DataAdapter = dataAdapter;
    }
    /// <summary>
    /// A null command is rejected before FillDeriveParameters replaces the command's parameters.
    /// </summary>
    public static void DeriveParameters(EmailCommand command) {
      if (command == null) {
        throw ErrorFactory.G(new ArgumentNullException("command"));
      }

      command.FillDeriveParameters();
    }
    protected override void ApplyParameterInfo(DbParameter parameter, DataRow dataRow, StatementType statementType, bool whereClause) {
    }
    public override string QuoteIdentifier(string unquoted) {
      // Backslashes are doubled before brackets are escaped, so the added backslashes are not
      // doubled again; with default quotes, a]b becomes [a\]b]. Escaping always targets "[" and
      // "]", whatever quotes are configured.
      unquoted = unquoted.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
      string val13F = QuotePrefix + unquoted + QuoteSuffix;
      return val13F;
    }
    public override string UnquoteIdentifier(string quoted) {
      string val140;
      if (String.IsNullOrEmpty(quoted)) {
        val140 = quoted;
      }
      else {
        // Strips only when both quote strings are present and the text is long enough to hold
        // both; otherwise the input returns unchanged. E.g. [a\]b] gives a]b.
        if (quoted.Length >= QuotePrefix.Length + QuoteSuffix.Length && quoted.StartsWith(QuotePrefix, StringComparison.Ordinal) && quoted.EndsWith(QuoteSuffix, StringComparison.Ordinal)) {
          quoted = quoted.Substring(QuotePrefix.Length, quoted.Length - QuotePrefix.Length - QuoteSuffix.Length);
          quoted = quoted.Replace("\\[", "[").Replace("\\]", "]").Replace("\\\\", "\\");
        }
        val140 = quoted;
      }
      return val140;
    }
    public override ConflictOption ConflictOption {
      get {
        // The getter reports CompareRowVersion whatever value was set, though the setter still
        // passes the value to the base class.
        ConflictOption val141 = System.Data.ConflictOption.CompareRowVersion;
        return val141;
      }
      set {
        base.ConflictOption = value;
      }
    }
    public new EmailDataAdapter DataAdapter {
      get {
        EmailDataAdapter val142 = (EmailDataAdapter)base.DataAdapter;
        return val142;
      }
      set {
        base.DataAdapter = value;
      }
    }
    public new EmailCommand GetDeleteCommand() {
      EmailCommand val143 = (EmailCommand)base.GetDeleteCommand();
      return val143;
    }
    public new EmailCommand GetDeleteCommand(bool useColumnsForParameterNames) {
      EmailCommand val144 = (EmailCommand)base.GetDeleteCommand(useColumnsForParameterNames);
      return val144;
    }
    public new EmailCommand GetInsertCommand() {
      EmailCommand val145 = (EmailCommand)base.GetInsertCommand();
      return val145;
    }
    public new EmailCommand GetInsertCommand(bool useColumnsForParameterNames) {
      EmailCommand val146 = (EmailCommand)base.GetInsertCommand(useColumnsForParameterNames);
      return val146;
    }
    protected override string GetParameterName(int ordinal) {
      // Ordinal 0 gives "@p0"; placeholders reuse this name, so generated commands refer to
      // parameters by name.
      string val147 = "@p" + ordinal;
      return val147;
    }
    protected override string GetParameterName(string name) {
      string val148 = "@" + name;
      return val148;
    }
    protected override string GetParameterPlaceholder(int ordinal) {
      string val149 = GetParameterName(ordinal);
      return val149;
    }
    protected override DataTable GetSchemaTable(DbCommand srcCommand) {
      // The finally block closes the schema-only reader even when GetSchemaTable throws.
      IDataReader reader = srcCommand.ExecuteReader(CommandBehavior.SchemaOnly);
      try {
        return reader.GetSchemaTable();
      }
      finally {
        reader.Close();
      }
    }
    public new EmailCommand GetUpdateCommand() {
      EmailCommand val14A = (EmailCommand)base.GetUpdateCommand();
      return val14A;
    }
    public new EmailCommand GetUpdateCommand(bool useColumnsForParameterNames) {
      EmailCommand val14B = (EmailCommand)base.GetUpdateCommand(useColumnsForParameterNames);
      return val14B;
    }
    protected override void SetRowUpdatingHandler(DbDataAdapter adapter) {
      // When the passed adapter is still the current DataAdapter the handler is removed from it;
      // any other adapter gets the handler added.
      if (adapter == base.DataAdapter) {
        ((EmailDataAdapter)adapter).RowUpdating -= new RowUpdatingEventHandler(OnRowUpdatingHandler);
      }
      else {
        ((EmailDataAdapter)adapter).RowUpdating += new RowUpdatingEventHandler(OnRowUpdatingHandler);
      }
    }
    private void OnRowUpdatingHandler(object sender, RowUpdatingEventArgs e) {
      RowUpdatingHandler(e);
    }
  }
}
