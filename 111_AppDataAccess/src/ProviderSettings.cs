/*
 * Builds per-connection settings and picks a database provider that opens ADO.NET connections.
 * ProviderSettings.Create starts from the field defaults. It then applies values taken from a
 * result row, where alternative option names are mapped through a shared alias table. Last it
 * applies comma-separated options taken from the connection string, so those options override the
 * row. DbProvider keeps one registered instance per provider name, and subclasses supply SQL
 * dialect details through abstract and virtual hooks. Opening a connection runs CreateConnection2,
 * then TryCreateConnection, then CreateConnectionCore, which resolves a provider name either as a
 * "type, assembly" pair or through DbProviderFactories.
 */
namespace App.DataAccess;

using System;
using System.Data;
using System.Data.Common;
using System.Reflection;

/// <summary>
/// Holds option values whose defaults are the field initializers below; Create fills them from a
/// row and a connection string, and callers use the Get/Set pairs.
/// </summary>
internal class ProviderSettings {
    /// <summary>
    /// Static and shared by every instance. Keys are lowercased alternative names and values are
    /// the option names Create asks for. EnsureAliases fills it the first time GetOption or
    /// ResolveAlias runs.
    /// </summary>
    private static LookupTable<string, string> aliases = new LookupTable<string, string>();
    /// <summary>
    /// Nothing in this class stops this and storeLowerCaseIdentifiers from both being true.
    /// </summary>
    private bool storeUpperCaseIdentifiers = false;

    private bool storeLowerCaseIdentifiers = false;

    private bool enforcePrimaryKeys = true;

    private bool replaceInvalidDatesWithNull = false;

    private bool autoCommit = false;

    private bool skipDeleted = false;

    private bool autoTruncateStrings = false;

    private bool alterSchema = true;

    private bool withTruncate = false;

    private bool dropExisting = false;

    private bool columnNameIncludeVowels = true;

    private bool continueOnError = true;

    private bool useTempTable = true;

    private bool convertDateToDateTime = false;

    /// <summary>
    /// -1 is also what ParseIntValue returns for a bare, zero or rejected number, so a cache option
    /// of "columnnamemaxsize=0" stores -1.
    /// </summary>
    private int columnNameMaxSize = -1;

    private int batchSize = 100;

    private int maxTransactionSize = 50000;

    /// <summary>
    /// Only the row step in Create sets this; a cache option starting with "transactionsize"
    /// updates maxTransactionSize instead.
    /// </summary>
    private int transactionSize = 0;

    private int commandTimeout = 300;

    private int replicateInterval = 180;

    private int bytesPerCharacter = 1;

    /// <summary>
    /// When set from a cache option the text arrives lowercased, so "ReplicateIntervalUnit=Hours"
    /// stores "hours".
    /// </summary>
    private string replicateIntervalUnit = "days";

    /// <summary>
    /// Bit 0x1 is set by SetStoreUpperCaseIdentifiers and bit 0x2 by SetStoreLowerCaseIdentifiers;
    /// no code here clears them. This lets a caller see that a setter was called even when it
    /// stored the default value.
    /// </summary>
    private int flags = 0;
    /// <summary>
    /// Any overlapping bit counts, so IsFlagSet(0x3) is true once either case setter has run.
    /// </summary>
    public bool IsFlagSet(int flag) {
        return (flags & flag) != 0;
    }
    public bool GetStoreUpperCaseIdentifiers() {
        return storeUpperCaseIdentifiers;
    }
    public void SetStoreUpperCaseIdentifiers(bool value) {
        storeUpperCaseIdentifiers = value;
        // The bit is set on every call, whatever the value. Create calls this for any non-null
        // row, so the bit is set then even if the row holds no such option.
        flags |= 0x1;
    }
    public bool GetStoreLowerCaseIdentifiers() {
        return storeLowerCaseIdentifiers;
    }
    public void SetStoreLowerCaseIdentifiers(bool value) {
        storeLowerCaseIdentifiers = value;
        flags |= 0x2;
    }
    public bool GetAlterSchema() {
        return alterSchema;
    }
    public void SetAlterSchema(bool value) {
        alterSchema = value;
    }
    public bool GetSkipDeleted() {
        return this.skipDeleted;
    }
    public void SetSkipDeleted(bool value) {
        this.skipDeleted = value;
    }
    public bool GetAutoCommit() {
        return autoCommit;
    }
    public void SetAutoCommit(bool value) {
        autoCommit = value;
    }
    public bool GetAutoTruncateStrings() {
        return autoTruncateStrings;
    }
    public void SetAutoTruncateStrings(bool value) {
        autoTruncateStrings = value;
    }
    public bool GetWithTruncate() {
        return withTruncate;
    }
    public void SetWithTruncate(bool value) {
        withTruncate = value;
    }
    public void SetDropExisting(bool value) {
        dropExisting = value;
    }
    public bool GetDropExisting() {
        return dropExisting;
    }
    public void SetColumnNameIncludeVowels(bool value) {
        columnNameIncludeVowels = value;
    }
    public bool GetColumnNameIncludeVowels() {
        return columnNameIncludeVowels;
    }
    public void SetColumnNameMaxSize(int value) {
        this.columnNameMaxSize = value;
    }
    public int GetColumnNameMaxSize() {
        return this.columnNameMaxSize;
    }
    public void SetBatchSize(int value) {
        batchSize = value;
    }
    public int GetBatchSize() {
        return batchSize;
    }
    public void SetMaxTransactionSize(int value) {
        this.maxTransactionSize = value;
    }
    public int GetMaxTransactionSize() {
        return this.maxTransactionSize;
    }
    public bool GetReplaceInvalidDatesWithNull() {
        return replaceInvalidDatesWithNull;
    }
    public void SetReplaceInvalidDatesWithNull(bool value) {
        replaceInvalidDatesWithNull = value;
    }
    public bool GetEnforcePrimaryKeys() {
        return enforcePrimaryKeys;
    }
    public void SetEnforcePrimaryKeys(bool value) {
        enforcePrimaryKeys = value;
    }
    public void SetContinueOnError(bool value) {
        continueOnError = value;
    }
    public int GetReplicateInterval() {
        return replicateInterval;
    }
    public void SetReplicateInterval(int value) {
        replicateInterval = value;
    }
    public void SetReplicateIntervalUnit(string value) {
        replicateIntervalUnit = value;
    }
    public string GetReplicateIntervalUnit() {
        return replicateIntervalUnit;
    }
    public bool GetContinueOnError() {
        return continueOnError;
    }
    public void SetUseTempTable(bool value) {
        useTempTable = value;
    }
    public bool GetUseTempTable() {
        return useTempTable;
    }
    public int GetTransactionSize() {
        return transactionSize;
    }
    public void SetTransactionSize(int value) {
        transactionSize = value;
    }
    public int GetCommandTimeout() {
        return this.commandTimeout;
    }
    public void SetCommandTimeout(int value) {
        this.commandTimeout = value;
    }
    public int GetBytesPerCharacter() {
        return bytesPerCharacter;
    }
    public void SetBytesPerCharacter(int value) {
        bytesPerCharacter = value;
    }
    public bool GetConvertDateToDateTime() {
        return this.convertDateToDateTime;
    }
    public void SetConvertDateToDateTime(bool value) {
        this.convertDateToDateTime = value;
    }
    /// <summary>
    /// Precedence is field default, then row value, then cache option, because each later step
    /// calls the same setters. A null row skips the row step entirely. A null connection string is
    /// taken from the row's "ConnectionString" option when a row is given.
    /// </summary>
    public static ProviderSettings Create(string connectionString, ResultRow row) {
        ProviderSettings settings = new ProviderSettings();
        if ((connectionString == null) && (row != null)) {
            connectionString = GetOption(row, "ConnectionString");
        }

        // ExtractCacheOptions returns the whole connection string when it finds no "cacheoptions"
        // key, so a plain connection string is then scanned as an option list as well. A null
        // connection string stays null and skips the scan.
        string cacheOptions = ExtractCacheOptions(connectionString);
        if (row != null) {
            // Each row value is passed to QQ, Z or QJ together with the current setting, the
            // helper chosen by the field's type: bool, int or string.
            settings.SetContinueOnError(StringUtil.QQ(GetOption(row, "ContinueOnError"), settings.GetContinueOnError()));
            settings.SetAutoTruncateStrings(StringUtil.QQ(GetOption(row, "AutoTruncateStrings"), settings.GetAutoTruncateStrings()));
            settings.SetAutoCommit(StringUtil.QQ(GetOption(row, "AutoCommit"), settings.GetAutoCommit()));
            settings.SetDropExisting(StringUtil.QQ(GetOption(row, "DropExisting"), settings.GetDropExisting()));
            settings.SetSkipDeleted(StringUtil.QQ(GetOption(row, "SkipDeleted"), settings.GetSkipDeleted()));
            settings.SetColumnNameIncludeVowels(StringUtil.QQ(GetOption(row, "ColumnNameIncludeVowels"), settings.GetColumnNameIncludeVowels()));
            settings.SetColumnNameMaxSize(StringUtil.Z(GetOption(row, "ColumnNameMaxSize"), settings.GetColumnNameMaxSize()));
            settings.SetWithTruncate(StringUtil.QQ(GetOption(row, "WithTruncate"), settings.GetWithTruncate()));
            settings.SetStoreUpperCaseIdentifiers(StringUtil.QQ(GetOption(row, "StoreUpperCaseIdentifiers"), settings.GetStoreUpperCaseIdentifiers()));
            settings.SetStoreLowerCaseIdentifiers(StringUtil.QQ(GetOption(row, "StoreLowerCaseIdentifiers"), settings.GetStoreLowerCaseIdentifiers()));
            settings.SetEnforcePrimaryKeys(StringUtil.QQ(GetOption(row, "EnforcePrimaryKeys"), settings.enforcePrimaryKeys));
            settings.SetReplaceInvalidDatesWithNull(StringUtil.QQ(GetOption(row, "ReplaceInvalidDatesWithNull"), settings.GetReplaceInvalidDatesWithNull()));
            settings.SetCommandTimeout(StringUtil.Z(GetOption(row, "CommandTimeout"), settings.GetCommandTimeout()));
            settings.SetTransactionSize(StringUtil.Z(GetOption(row, "TransactionSize"), settings.GetTransactionSize()));
            settings.SetMaxTransactionSize(StringUtil.Z(GetOption(row, "TransactionSize"), settings.GetMaxTransactionSize()));
            settings.SetBatchSize(StringUtil.Z(GetOption(row, "BatchSize"), settings.GetBatchSize()));
            settings.SetAlterSchema(StringUtil.QQ(GetOption(row, "AlterSchema"), settings.GetAlterSchema()));
            settings.SetUseTempTable(StringUtil.QQ(GetOption(row, "UseTempTable"), settings.GetUseTempTable()));
            settings.SetReplicateInterval(StringUtil.Z(GetOption(row, "ReplicateInterval"), settings.GetReplicateInterval()));
            settings.SetReplicateIntervalUnit(StringUtil.QJ(GetOption(row, "ReplicateIntervalUnit"), settings.GetReplicateIntervalUnit()));
            settings.SetBytesPerCharacter(StringUtil.Z(GetOption(row, "BytesPerCharacter"), settings.GetBytesPerCharacter()));
            settings.SetConvertDateToDateTime(StringUtil.QQ(GetOption(row, "ConvertDateToDateTime"), settings.GetConvertDateToDateTime()));
        }

        // Both the Equals("") test and the Length test reject an empty string; null is checked
        // first so neither of them throws.
        if (((cacheOptions != null) && !cacheOptions.Equals("")) && (cacheOptions.Length > 0)) {
            cacheOptions = StringUtil.Y(cacheOptions, "\\s+", "");
            var options = TextUtil.S(cacheOptions, ",");
            foreach (var option in options) {
                // Lowering here and lowering the name inside MatchesOption makes every comparison
                // ignore case. It also means string values, such as the interval unit, reach their
                // setters in lower case.
                var lowered = option.ToLower();
                // The else-if chain stops at the first match, so each option changes at most one
                // setting. Flag options use an exact match, so only the bare word turns them on.
                // "autocommit" sets true, while "autocommit=false" matches no branch and is
                // ignored, leaving the row or default value.
                if (MatchesOption(lowered, "AutoCommit", false)) {
                    settings.SetAutoCommit(true);
                } else if (MatchesOption(lowered, "AutoTruncateStrings", false)) {
                    settings.SetAutoTruncateStrings(true);
                } else if (MatchesOption(lowered, "AlterSchema", true)) {
                    // Valued options match by prefix. "alterschema=false" gives false, and a bare
                    // "alterschema" gives true.
                    settings.SetAlterSchema(ParseBoolValue(lowered));
                } else if (MatchesOption(lowered, "DropExisting", false)) {
                    settings.SetDropExisting(true);
                } else if (MatchesOption(lowered, "SkipDeleted", false)) {
                    settings.SetSkipDeleted(true);
                } else if (MatchesOption(lowered, "WithTruncate", false)) {
                    settings.SetWithTruncate(true);
                } else if (MatchesOption(lowered, "DropExisting", false)) {
                    settings.SetDropExisting(true);
                } else if (MatchesOption(lowered, "EnforcePrimaryKeys", false)) {
                    settings.SetEnforcePrimaryKeys(true);
                } else if (MatchesOption(lowered, "BatchSize", true)) {
                    // "batchsize=500" stores 500. A bare "batchsize" has no value part, so
                    // ParseIntValue returns -1 and -1 is stored.
                    settings.SetBatchSize(ParseIntValue(lowered));
                } else if (MatchesOption(lowered, "ColumnNameMaxSize", true)) {
                    settings.SetColumnNameMaxSize(ParseIntValue(lowered));
                } else if (MatchesOption(lowered, "TransactionSize", true)) {
                    settings.SetMaxTransactionSize(ParseIntValue(lowered));
                } else if (MatchesOption(lowered, "ColumnNameIncludeVowels", true)) {
                    settings.SetColumnNameIncludeVowels(ParseBoolValue(lowered));
                } else if (MatchesOption(lowered, "CommandTimeout", true)) {
                    settings.SetCommandTimeout(ParseIntValue(lowered));
                } else if (MatchesOption(lowered, "BytesPerCharacter", true)) {
                    settings.SetBytesPerCharacter(ParseIntValue(lowered));
                } else if (MatchesOption(lowered, "ReplaceInvalidDatesWithNull", false)) {
                    settings.SetReplaceInvalidDatesWithNull(true);
                } else if (MatchesOption(lowered, "StoreUpperCaseIdentifiers", false)) {
                    settings.SetStoreUpperCaseIdentifiers(true);
                } else if (MatchesOption(lowered, "StoreLowerCaseIdentifiers", false)) {
                    settings.SetStoreLowerCaseIdentifiers(true);
                } else if (MatchesOption(lowered, "ContinueOnError", true)) {
                    settings.SetContinueOnError(ParseBoolValue(lowered));
                } else if (MatchesOption(lowered, "ReplicateInterval=", true)) {
                    settings.SetReplicateInterval(ParseIntValue(lowered));
                } else if (MatchesOption(lowered, "ReplicateIntervalUnit", true)) {
                    settings.SetReplicateIntervalUnit(ParseStringValue(lowered));
                } else if (MatchesOption(lowered, "temp", true) || MatchesOption(lowered, "temporary", true) || MatchesOption(lowered, "UseTempTable", true)) {
                    settings.SetUseTempTable(ParseBoolValue(lowered));
                } else if (MatchesOption(lowered, "ConvertDateToDateTime", false)) {
                    settings.SetConvertDateToDateTime(true);
                }
            }
        }

        return settings;
    }

    /// <summary>
    /// Looks first under every alias that maps to name and then under name itself. For
    /// "SkipDeleted", row.Hk("archivemode") is tried first; if that gives null or "",
    /// row.Hk("SkipDeleted") is used.
    /// </summary>
    private static string GetOption(ResultRow row, string name) {
        EnsureAliases();
        var keys = aliases.P();
        string value = null;
        // The loop ends at the first alias that yields a non-null value, even one that is an empty
        // string.
        while (keys.HZ() && (value == null)) {
            string alias = (string) (keys.Hx());
            // Keys were stored lowercased, so the ContainsKey test passes for each registered key.
            // The deciding test is whether the key's target equals name, ignoring case.
            if ((aliases.ContainsKey((object) alias.ToLower()) && aliases.S(alias).ToLower().Equals(name.ToLower()))) {
                value = row.Hk(alias.ToLower());
            }
        }

        // An empty value from an alias is treated like null, so the plain name is tried. Its
        // result is returned as it is, even when that is null or "".
        if (((value != null) && value.Equals("")) || (value == null)) {
            value = row.Hk(name);
        }

        var result = value;
        return result;
    }

    /// <summary>
    /// Entries are added only while aliases.D() returns 0. Keys are lowercased here so that lookups
    /// can lowercase their input.
    /// </summary>
    private static void EnsureAliases() {
        if (aliases.D() == 0) {
            aliases.S("ArchiveMode".ToLower(), "SkipDeleted");
            aliases.S("StartInterval".ToLower(), "ReplicateInterval");
            aliases.S("StartIntervalUnit".ToLower(), "ReplicateIntervalUnit");
            aliases.S("StartIntervalUnit".ToLower(), "ReplicateIntervalUnit");
            aliases.S("StoresUpperCaseIdentifiers".ToLower(), "StoreUpperCaseIdentifiers");
            aliases.S("StoresLowerCaseIdentifiers".ToLower(), "StoreLowerCaseIdentifiers");
            aliases.S("TruncateTableData".ToLower(), "WithTruncate");
            aliases.S("DropTable".ToLower(), "DropExisting");
        }
    }

    /// <summary>
    /// Maps the whole option text, so "archivemode" becomes "SkipDeleted". "truncatetabledata=true"
    /// is not a key, because the "=true" is part of the text, and it comes back unchanged. As a
    /// result, aliases in cache options only take effect in bare form.
    /// </summary>
    private static string ResolveAlias(string option) {
        EnsureAliases();
        string resolved = option;
        if (aliases.ContainsKey((object) option.ToLower())) {
            resolved = aliases.S(option.ToLower());
        }

        return resolved;
    }

    /// <summary>
    /// With prefix true, "commandtimeout=600" matches "CommandTimeout"; with prefix false it needs
    /// the resolved text to equal the name exactly.
    /// </summary>
    private static bool MatchesOption(string option, string name, bool prefix) {
        var resolved = ResolveAlias(option).ToLower();
        var matches = prefix ? resolved.StartsWith(name.ToLower()) : resolved.Equals(name.ToLower());
        return matches;
    }

    /// <summary>
    /// "commandtimeout=600" gives 600. Text without a second part gives -1, and so does a
    /// ReplicationException raised while converting. Exceptions of any other type are not caught
    /// and propagate.
    /// </summary>
    private static int ParseIntValue(string option) {
        var parts = TextUtil.S(option, "=");
        var value = -1;
        try {
            value = (parts.Length > 1) ? StringUtil.SS(parts[1]) : -1;
        } catch (ReplicationException) {
            value = -1;
        }

        // Zero is folded into -1, so "batchsize=0" stores -1 rather than 0.
        if (value == 0) {
            value = -1;
        }

        var result = value;
        return result;
    }

    /// <summary>
    /// A bare option name means true. A value after "=" goes to QQ with false as the second
    /// argument, and a ReplicationException from that call gives false.
    /// </summary>
    private static bool ParseBoolValue(string option) {
        var parts = TextUtil.S(option, "=");
        bool result;
        if (parts.Length == 1) {
            result = true;
        } else {
            bool value;
            try {
                value = StringUtil.QQ(parts[1], false);
            } catch (ReplicationException) {
                value = false;
            }

            result = value;
        }

        return result;
    }

    /// <summary>
    /// Returns "" for a bare option and otherwise only the second part, so "replicateintervalunit"
    /// alone stores an empty unit.
    /// </summary>
    private static string ParseStringValue(string option) {
        var parts = TextUtil.S(option, "=");
        var value = "";
        string result;
        if (parts.Length != 1) {
            value = parts[1];
        }

        result = value;
        return result;
    }

    /// <summary>
    /// Reads "cacheoptions" from the parsed connection string. A "cacheoptions" key inside a nested
    /// "other" value replaces the top-level one. Any exception is swallowed, and the finally block
    /// then returns the whole connection string in place of a missing result.
    /// </summary>
    public static string ExtractCacheOptions(string connectionString) {
        string cacheOptions = null;
        try {
            if ((connectionString != null)) {
                var parameters = OptionsParser.f(connectionString);
                if ((parameters.ContainsKey((object) "cacheoptions"))) {
                    cacheOptions = (string) (parameters.X("cacheoptions"));
                }

                if ((parameters.ContainsKey((object) "other"))) {
                    // The nested value is parsed with the same parser as the outer string.
                    var other = OptionsParser.f((string) (parameters.X("other")));
                    if ((other.ContainsKey((object) "cacheoptions"))) {
                        cacheOptions = (string) (other.X("cacheoptions"));
                    }
                }
            }
        } catch (System.Exception) {
        } finally {
            // Runs after success and after a swallowed exception alike; a null connectionString
            // yields null.
            if (cacheOptions == null) {
                cacheOptions = connectionString;
            }
        }

        var result = cacheOptions;
        return result;
    }
}

/// <summary>
/// Base for the database dialects. The static fields are created once by the static constructor,
/// and most of them are registered in providers.
/// </summary>
internal abstract class DbProvider {
    internal static SqlServerProvider SqlServer;

    internal static SqliteCsharpProvider SqliteCsharp;

    internal static SqliteAdoProvider SqliteAdo;

    internal static MySqlProvider MySql;

    internal static MySqlAltProvider MySqlAlt;

    internal static OracleProvider Oracle;

    internal static OracleClientProvider OracleClient;

    internal static AccessProvider Access;

    internal static PostgresProvider Postgres;

    internal static Db2Provider Db2;

    /// <summary>
    /// Keys are uppercased provider names and values are prototype instances. Jet and Redshift are
    /// reachable only through this table.
    /// </summary>
    private static LookupTable<string, DbProvider> providers;

    private static JetProvider Jet;

    /// <summary>
    /// Built on first use by GetRebuildOptions and kept for the life of the instance.
    /// </summary>
    private CData.Sql.RebuildOptions rebuildOptions;

    private bool skipValidation = false;

    /// <summary>
    /// TryCreateConnection passes this to CreateConnectionCore as a provider name, and a successful
    /// creation overwrites it with the provider name that worked.
    /// </summary>
    private string connectionString;
    /// <summary>
    /// Empty by default. When it has entries, they are tried in order after the primary attempt
    /// fails, and EnsureConnectionString opens a probe connection.
    /// </summary>
    private string[] alternateProviders = new string[0];
    public abstract string GetDefaultConnectionString();
    public abstract string GetProviderId();
    public abstract string GetDatabaseTypeName();
    public abstract string GetTableNameSuffix();
    public abstract string GetCatalogName();
    public abstract string GetCreateTableSuffix();
    protected internal abstract int GetMaxPrecision();
    public abstract string GetCurrentTimestampSql();
    public abstract string GetSchemaQuery();
    public abstract string GetLastInsertIdSql();
    public abstract string FormatLimit(bool useTop, int limit);
    public abstract bool SupportsTempTables();
    public abstract bool SupportsCascadeDelete();
    public abstract bool SupportsNamedParameters();
    public abstract string FormatSchemaQualifiedName(string schema, string name);
    protected internal abstract DbProvider CreateProviderInstance();
    /// <summary>
    /// Names are uppercased because GetByName uppercases its input, so lookups ignore case.
    /// </summary>
    static DbProvider() {
        providers = new LookupTable<string, DbProvider>();
        SqlServer = new SqlServerProvider();
        SqliteCsharp = new SqliteCsharpProvider();
        SqliteAdo = new SqliteAdoProvider();
        MySql = new MySqlProvider();
        MySqlAlt = new MySqlAltProvider();
        Oracle = new OracleProvider();
        OracleClient = new OracleClientProvider();
        Access = new AccessProvider();
        Postgres = new PostgresProvider();
        Db2 = new Db2Provider();
        Jet = new JetProvider();
        providers.S("redshift".ToUpper(), new RedshiftProvider());
        providers.S("System.Data.SqlClient".ToUpper(), SqlServer);
        providers.S("Community.CsharpSqlite.SQLiteClient.SqliteConnection".ToUpper(), SqliteCsharp);
        providers.S("System.Data.SQLite".ToUpper(), SqliteAdo);
        providers.S("MySql.Data.MySqlClient".ToUpper(), MySql);
        providers.S("System.Data.CData.MySQL".ToUpper(), MySqlAlt);
        providers.S("Oracle.DataAccess.Client".ToUpper(), Oracle);
        providers.S("System.Data.OracleClient".ToUpper(), OracleClient);
        providers.S("Microsoft.ACE.OLEDB.12.0".ToUpper(), Access);
        providers.S("Microsoft.Jet.OLEDB.4.0".ToUpper(), Jet);
        providers.S("Npgsql".ToUpper(), Postgres);
        providers.S("IBM.Data.DB2".ToUpper(), Db2);
    }

    /// <summary>
    /// The provider is chosen from the connectionString field, and the parameter is only assigned
    /// to the created connection afterwards. On failure it throws what ReplicationErrors.b returns,
    /// with the text from EnsureConnectionString and the error from the primary attempt.
    /// </summary>
    public virtual System.Data.Common.DbConnection CreateConnection2(string connectionString) {
        var connection = TryCreateConnection(out var error);
        if (connection == null) {
            throw ReplicationErrors.b("ConnectionException", "Unable to establish a connection using provider [{0}]. Details: {1}", EnsureConnectionString(), error);
        }

        connection.ConnectionString = connectionString;
        var result = connection;
        return result;
    }

    /// <summary>
    /// Fills a null or empty field with the provider's default first, so the returned text is never
    /// the empty string unless the default is.
    /// </summary>
    public string EnsureConnectionString() {
        if ((connectionString == null) || (connectionString.Length == 0)) {
            connectionString = GetDefaultConnectionString();
        }

        // The probe is disposed straight away. Its effect is that TryCreateConnection may replace
        // connectionString with the name that succeeded, and that name is what this method
        // returns.
        if (this.alternateProviders.Length > 0) {
            var probe = this.CreateProbeConnection();
            try {
            } finally {
                if (probe != null) {
                    ((System.IDisposable)probe).Dispose();
                }
            }
        }

        var result = connectionString;
        return result;
    }

    public void SetConnectionString(string value) {
        connectionString = value;
    }

    private System.Data.Common.DbConnection CreateProbeConnection() {
        var connection = TryCreateConnection(out var error);
        return connection;
    }

    /// <summary>
    /// The first non-null connection wins. error holds only the primary attempt's message, because
    /// CreateConnectionFromProvider drops the messages from alternates.
    /// </summary>
    private System.Data.Common.DbConnection TryCreateConnection(out string error) {
        error = "";
        if (string.IsNullOrEmpty(connectionString)) {
            connectionString = GetDefaultConnectionString();
        }

        var connection = CreateConnectionCore(connectionString, out error);
        if ((connection == null) && (this.alternateProviders.Length > 0)) {
            foreach (var provider in this.alternateProviders) {
                connection = CreateConnectionFromProvider(provider);
                if (connection != null) {
                    break;
                }
            }
        }

        var result = connection;
        return result;
    }

    private System.Data.Common.DbConnection CreateConnectionFromProvider(string providerName) {
        var connection = CreateConnectionCore(providerName, out var error);
        return connection;
    }

    /// <summary>
    /// Routes by shape. A name containing a comma is loaded as "type, assembly". One fixed SQLite
    /// type name, compared ignoring case, creates a fixed type directly. Any other name goes to
    /// DbProviderFactories. A null or empty name returns null with a message. The comma path leaves
    /// error as "" even when it returns null.
    /// </summary>
    private System.Data.Common.DbConnection CreateConnectionCore(string providerName, out string error) {
        System.Data.Common.DbConnection connection;
        System.Data.Common.DbConnection result;
        if (string.IsNullOrEmpty(providerName)) {
            error = "The cache provider cannot be empty.";
            result = null;
        } else {
            error = "";
            if (providerName.IndexOf(',') > -1) {
                result = LoadConnectionFromAssembly(providerName);
            } else {
                connection = null;
                if (string.Compare(providerName, "Community.CsharpSqlite.SQLiteClient.SqliteConnection", true) == 0) {
                    connection = (System.Data.Common.DbConnection) System.Activator.CreateInstance(System.Type.GetType("App.DataAccess.Uvc, System.Data.CData.Twitter, Version=16.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf"));
                    connectionString = providerName;
                }

                if (connection == null) {
                    connection = CreateConnectionFromFactory(providerName, out error);
                    if (connection != null) {
                        // Records the name that worked, so the next TryCreateConnection starts
                        // from it.
                        connectionString = providerName;
                    }
                }

                result = connection;
            }
        }

        return result;
    }

    /// <summary>
    /// "My.Data.MyFactory, My.Data" gives typeName "My.Data.MyFactory" and assemblyName "My.Data".
    /// Parts after the second are ignored, and input with fewer than two parts returns null. Every
    /// exception is swallowed, so failure shows up only as null.
    /// </summary>
    private System.Data.Common.DbConnection LoadConnectionFromAssembly(string providerName) {
        string typeName = "";
        string assemblyName = "";
        if (providerName.IndexOf(',') > -1) {
            var parts = providerName.Split(new char[] {
                ','
            }, System.StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 1) {
                typeName = parts[0].Trim();
                assemblyName = parts[1].Trim();
            }
        }

        System.Data.Common.DbConnection connection = null;
        if ((connection == null) && !string.IsNullOrEmpty(assemblyName)) {
            try {
                Assembly assembly = null;
                try {
                    // Tries a DLL named after the assembly in the executing assembly's folder
                    // first, for example "My.Data.dll".
                    string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
                    var name = System.Reflection.AssemblyName.GetAssemblyName(path);
                    assembly = System.Reflection.Assembly.Load(name);
                } catch (System.Exception) {
                }

                if (assembly == (Assembly) null) {
                    try {
                        // Reached only if the file-based load failed or threw.
                        assembly = System.Reflection.Assembly.LoadWithPartialName(assemblyName);
                    } catch (System.Exception) {
                    }
                }

                if (assembly != (Assembly) null) {
                    var type = assembly.GetType(typeName);
                    if (type != (System.Type) null) {
                        var instance = System.Activator.CreateInstance(type);
                        // Accepts either a factory or a connection type; an instance of any other
                        // type leaves the result null.
                        if (instance is System.Data.Common.DbProviderFactory) {
                            connection = ((System.Data.Common.DbProviderFactory) instance).CreateConnection();
                            connectionString = providerName;
                        } else if (instance is System.Data.Common.DbConnection) {
                            connection = (System.Data.Common.DbConnection) instance;
                            connectionString = providerName;
                        }
                    }
                }
            } catch (System.Exception) {
            }
        }

        var result = connection;
        return result;
    }

    /// <summary>
    /// Uses the name as a DbProviderFactories invariant name. An exception's message goes to error;
    /// a null factory returns null with error left as "".
    /// </summary>
    private System.Data.Common.DbConnection CreateConnectionFromFactory(string providerName, out string error) {
        error = "";
        try {
            var factory = System.Data.Common.DbProviderFactories.GetFactory(providerName);
            if (factory != null) {
                var connection = factory.CreateConnection();
                return connection;
            }
        } catch (System.Exception ex) {
            error = ex.Message;
        }

        return null;
    }

    /// <summary>
    /// FormatIdentifier inserts the name into this format, so the default wraps it in double
    /// quotes.
    /// </summary>
    public virtual string GetIdentifierFormat() {
        var format = "\"{0}\"";
        return format;
    }

    public virtual object ConvertParameterValue(object value, System.Data.DbType type) {
        var result = value;
        return result;
    }

    public virtual System.Data.DbType MapDbType(System.Data.DbType type) {
        var result = type;
        return result;
    }

    /// <summary>
    /// Clamps the inputs in order. If GetMaxPrecision returns 18, (20, 25) gives precision 18, then
    /// scale 18, giving "decimal(18, 18)". (0, 3) gives precision 1, then scale 3 cut to 1, giving
    /// "decimal(1, 1)".
    /// </summary>
    public virtual string GetDecimalTypeName(int precision, int scale) {
        if (precision < 1) {
            precision = 1;
        }

        if (precision > GetMaxPrecision()) {
            precision = GetMaxPrecision();
        }

        if (scale < 0) {
            scale = 0;
        }

        if (scale > GetMaxScale()) {
            scale = GetMaxScale();
        }

        // This runs last, so scale is compared with the already-clamped precision.
        if (scale > precision) {
            scale = precision;
        }

        var result = "decimal(" + precision + ", " + scale + ")";
        return result;
    }

    public virtual string GetAutoIncrementSql() {
        var sql = " INTEGER Primary Key AUTOINCREMENT ";
        return sql;
    }

    /// <summary>
    /// By default the maximum scale equals the maximum precision.
    /// </summary>
    protected internal virtual int GetMaxScale() {
        var scale = GetMaxPrecision();
        return scale;
    }

    public virtual string GetIdentityQuery() {
        var query = GetSchemaQuery();
        return query;
    }

    public virtual bool SupportsReturningIdentity() {
        var supported = true;
        return supported;
    }

    public virtual bool SupportsTransactions() {
        var supported = true;
        return supported;
    }

    public virtual bool SupportsBatchUpdates() {
        var supported = true;
        return supported;
    }

    public virtual bool SupportsDerivedTables() {
        var supported = false;
        return supported;
    }

    public virtual bool SupportsUnicodeNames() {
        var supported = false;
        return supported;
    }

    /// <summary>
    /// Values from the virtual hooks are captured on the first call; overrides that would return
    /// something different later are not seen again.
    /// </summary>
    public virtual CData.Sql.RebuildOptions GetRebuildOptions() {
        if (rebuildOptions == null) {
            rebuildOptions = new CData.Sql.RebuildOptions(GetIdentifierFormat(), GetParameterPrefix(), SupportsTempTables(), SupportsCascadeDelete(), SupportsNamedParameters(), SupportsDerivedTables(), SupportsUnicodeNames(), false);
        }

        var options = rebuildOptions;
        return options;
    }

    public virtual string GetParameterPrefix() {
        var prefix = "@{0}";
        return prefix;
    }

    public void SetSkipValidation(bool value) {
        skipValidation = value;
    }

    public bool IsSkipValidation() {
        bool value = skipValidation;
        return value;
    }

    /// <summary>
    /// Returns a new instance from the registered prototype's CreateProviderInstance, not the
    /// prototype itself. A null lookup result gives null, and a null name throws from ToUpper.
    /// </summary>
    public static DbProvider GetByName(string name) {
        var provider = providers.S(name.ToUpper());
        if (provider != null) {
            provider = provider.CreateProviderInstance();
        }

        var result = provider;
        return result;
    }

    /// <summary>
    /// Each listed kind creates a new instance; any other kind gets a DefaultProvider.
    /// </summary>
    public static DbProvider FromKind(ProviderKind kind) {
        DbProvider provider;
        var selected = kind;
        switch (selected) {
        case ProviderKind.MySql: {
                provider = new MySqlProvider();
                break;
            }

        case ProviderKind.Oracle: {
                provider = new OracleProvider();
                break;
            }

        case ProviderKind.PostgreSql: {
                provider = new PostgresProvider();
                break;
            }

        case ProviderKind.SqlServer: {
                provider = new SqlServerProvider();
                break;
            }

        case ProviderKind.Redshift: {
                provider = new RedshiftProvider();
                break;
            }

        default: {
                provider = new DefaultProvider();
                return provider;
            }
        }
        
        return provider;
    }

    /// <summary>
    /// Always uses the "Sqlite" builder, so dialect differences reach the SQL only through
    /// GetRebuildOptions.
    /// </summary>
    public virtual string BuildSql(CData.Sql.SqlParser parser) {
        var builder = CData.Sql.SqlBuilder.CreateBuilder("Sqlite");
        builder.SetBuildOptions(GetRebuildOptions());
        string sql = builder.Build(parser.GetStatement());
        return sql;
    }

    public virtual string GetDefaultSchema() {
        var schema = "";
        return schema;
    }

    /// <summary>
    /// For Oracle the whole formatted text is uppercased, quotes included; other providers get
    /// FormatIdentifier unchanged.
    /// </summary>
    public string FormatIdentifierUpper(string name) {
        var result = (this is OracleProvider) ? FormatIdentifier(name).ToUpper() : FormatIdentifier(name);
        return result;
    }

    /// <summary>
    /// Returns null by default, so callers must handle null when a subclass supplies no index SQL.
    /// </summary>
    public virtual string BuildIndexSql(string table, string index, ItemList<string> columns, int[] flags) {
        string sql = null;
        return sql;
    }

    /// <summary>
    /// Null by default, meaning no session start-up SQL.
    /// </summary>
    public virtual string GetSessionInitSql() {
        string sql = null;
        return sql;
    }

    /// <summary>
    /// With the default format, "Orders" becomes "\"Orders\"".
    /// </summary>
    public virtual string FormatIdentifier(string name) {
        var result = string.Format(GetIdentifierFormat(), name);
        return result;
    }
}
