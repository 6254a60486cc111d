/*
 * Maps ADO.NET provider names and cache kinds to dialect objects that create DbConnection
 * instances and supply per-database SQL type names, identifier quoting, parameter prefixes, value
 * conversion and paging or rename SQL. A static registry built in the type initializer holds one
 * instance of each dialect keyed by upper-cased provider name. ForProviderName looks a dialect up
 * there and returns a fresh instance through CreateNew, while ForKind constructs one directly.
 * Connection creation tries the stored provider name, which may be a "Type,Assembly" pair, the
 * special CsharpSqlite name or a DbProviderFactories invariant name. Each instance lazily caches a
 * NameQuoter built from its virtual settings, and the paging and rename builders render through
 * that quoter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.Transactions;
using System.Reflection;
using System.IO;
namespace
SqlFunctions
{
/// <summary>
/// Base dialect: subclasses supply type names and capabilities through the abstract members. The
/// connection logic and the fields at the end are per instance, so each object from ForProviderName
/// or ForKind has its own provider name, strict flag and cached NameQuoter.
/// </summary>
internal abstract class DatabaseProvider
{
#region Static

/// <summary>
/// Registry of prototype instances keyed by upper-cased provider name; ForProviderName hands out a
/// new instance from CreateNew rather than the registered one.
/// </summary>
private static EntryMap<string, DatabaseProvider> providers;
internal static SqlServerProvider SqlServer;
internal static SqliteCsharpProvider SqliteCsharp;
internal static SystemSqliteProvider SystemSqlite;
internal static MySqlProvider MySql;
internal static OracleProvider Oracle;
internal static OracleClientProvider OracleClient;
internal static OleDbProvider AceOleDb;
internal static PostgresProvider Postgres;
private static JetProvider jet;
static
DatabaseProvider()
{
providers = new EntryMap<string, DatabaseProvider>();
SqlServer = new SqlServerProvider();
SqliteCsharp = new SqliteCsharpProvider();
SystemSqlite = new SystemSqliteProvider();
MySql = new MySqlProvider();
Oracle = new OracleProvider();
OracleClient = new OracleClientProvider();
AceOleDb = new OleDbProvider();
Postgres = new PostgresProvider();
jet = new JetProvider();
// Keys are upper-cased so that ForProviderName, which upper-cases its argument, matches any
// casing, e.g. "npgsql" becomes "NPGSQL" and finds Postgres. The ACE key maps to OleDbProvider,
// whose ProviderNamespace is System.Data.OleDb.
providers.Ji("System.Data.SqlClient".ToUpper(), SqlServer);
providers.Ji("Community.CsharpSqlite.SQLiteClient.SqliteConnection".ToUpper(), SqliteCsharp);
providers.Ji("System.Data.SQLite".ToUpper(), SystemSqlite);
providers.Ji("MySql.Data.MySqlClient".ToUpper(), MySql);
providers.Ji("Oracle.DataAccess.Client".ToUpper(), Oracle);
providers.Ji("System.Data.OracleClient".ToUpper(), OracleClient);
providers.Ji("Microsoft.ACE.OLEDB.12.0".ToUpper(), AceOleDb);
providers.Ji("Microsoft.Jet.OLEDB.4.0".ToUpper(), jet);
providers.Ji("Npgsql".ToUpper(), Postgres);
}
#endregion // Static

#region Abstract members

/// <summary>
/// The name CreateConnection falls back to whenever providerName is null or empty; FallbackProvider
/// returns an empty string here, which makes connection creation fail.
/// </summary>
public abstract string ProviderNamespace();
public abstract string TinyIntType();
public abstract string BitType();
public abstract string IntType();
public abstract string BigIntType();
public abstract string FloatType();
/// <summary>
/// Upper bound that DecimalType clamps precision to; MaxScale defaults to the same value.
/// </summary>
protected internal abstract int MaxPrecision();
public abstract string TimeType();
public abstract string DateTimeType();
public abstract string StringType(int length);
public abstract bool HasAutoIncrement();
public abstract bool HasUnicodeText();
public abstract bool HasBooleanType();
public abstract string RenameTableSql(string oldName, string newName);
/// <summary>
/// Must return a new instance of the concrete dialect; ForProviderName relies on it so callers
/// never share the registry instance's state.
/// </summary>
protected internal abstract DatabaseProvider CreateNew();
#endregion

#region BaseSqlDialect

#region Connection

/// <summary>
/// Builds a DbConnection for the current provider and sets its connection string; Open is not
/// called here. When no connection can be created it throws through CacheErrors.l with the resolved
/// provider name and the error text gathered by CreateConnection, e.g. "The cache provider cannot
/// be empty." for an empty name.
/// </summary>
public virtual DbConnection OpenConnection(string connectionString)
{
string error;
DbConnection connection = this.CreateConnection(out error);
DbConnection result;
if (connection == null)
{
string code = "ConnectionException";
string message = "Unable to establish a connection using provider [{0}]. Details: {1}";
object[] args = new object[2];
args[0] = this.ResolveProviderName();
args[1] = error;
throw CacheErrors.l(code, message, args);
}
connection.ConnectionString = connectionString;
result = connection;
return result;
}

/// <summary>
/// Returns the stored provider name, defaulting it to ProviderNamespace when empty. When fallback
/// names exist it creates and disposes a probe connection only for its side effect: a successful
/// CreateConnection overwrites providerName with the name that worked.
/// </summary>
public string ResolveProviderName()
{
string result;
if (providerName == null || providerName.Length <= 0)
{
providerName = this.ProviderNamespace();
}
if (fallbackProviderNames.Length > 0)
{
DbConnection probe = this.CreateProbeConnection();
// A using block accepts a null probe, so a failed probe needs no separate check.
using (probe)
{
}
}
result = providerName;
return result;
}

/// <summary>
/// Stores the provider name CreateConnection tries first; a value containing a comma is treated as
/// Type,Assembly, as the Postgres constructor does.
/// </summary>
public void SetConnectionString(string name)
{
providerName = name;
}

private DbConnection CreateProbeConnection()
{
string error;
DbConnection connection = this.CreateConnection(out error);
return connection;
}

/// <summary>
/// Tries providerName, defaulted to ProviderNamespace, then each fallback name in order, stopping
/// at the first non-null connection. Only the error from the first attempt is reported, because
/// TryCreateConnection discards its own error text.
/// </summary>
private DbConnection CreateConnection(out string error)
{
error = "";
if (String.IsNullOrEmpty(providerName))
{
providerName = this.ProviderNamespace();
}
DbConnection connection = this.CreateConnection(providerName, out error);
if (connection == null && fallbackProviderNames.Length > 0)
{
foreach (string name in fallbackProviderNames)
{
connection = this.TryCreateConnection(name);
if (connection != null)
{
break;
}
}
}
DbConnection result;
result = connection;
return result;
}

private DbConnection TryCreateConnection(string name)
{
string error;
DbConnection connection = this.CreateConnection(name, out error);
return connection;
}

/// <summary>
/// Chooses one of three creation routes by the shape of the name; each successful route writes the
/// name back to providerName so later calls and ResolveProviderName report it.
/// </summary>
private DbConnection CreateConnection(string name, out string error)
{
DbConnection connection;
if (String.IsNullOrEmpty(name))
{
error = "The cache provider cannot be empty.";
return null;
}
error = "";
// A comma marks a Type,Assembly pair, which skips DbProviderFactories entirely; the error text is
// taken from assemblyLoadError set by LoadAssemblyConnection.
if (name.IndexOf(',') > -1)
{
DbConnection loaded = this.LoadAssemblyConnection(name);
error = assemblyLoadError;
return loaded;
}
connection = null;
// The CsharpSqlite connection is matched case-insensitively and constructed directly rather than
// looked up through DbProviderFactories.
if (string.Compare(name, "Community.CsharpSqlite.SQLiteClient.SqliteConnection", true) == 0)
{
connection = new CsharpSqliteConnection();
providerName = name;
}
// Assignment inside the condition: the factory route runs only when the special case did not
// match, and error holds the factory's exception message on failure.
if (connection == null && (connection = this.CreateFactoryConnection(name, out error)) != null)
{
providerName = name;
}
return connection;
}

/// <summary>
/// Splits the name on commas: the first piece is the type name and the second the assembly name;
/// any further pieces are ignored. For "Npgsql.NpgsqlConnection,Npgsql" it looks for Npgsql.dll
/// beside the executing assembly and instantiates Npgsql.NpgsqlConnection.
/// </summary>
private DbConnection LoadAssemblyConnection(string name)
{
string typeName = "";
string assemblyName = "";
if (name.IndexOf(',') > -1)
{
string[] parts = name.Split(new char[] { ',' },
StringSplitOptions.RemoveEmptyEntries);
// With fewer than two non-empty pieces, e.g. "Foo,", assemblyName stays empty and the method
// returns null with an empty error.
if (parts.Length > 1)
{
typeName = parts[0].Trim();
assemblyName = parts[1].Trim();
}
}
DbConnection connection = null;
assemblyLoadError = "";
if (connection == null && !String.IsNullOrEmpty(assemblyName))
{
try
{
Assembly assembly = null;
// The first attempt loads by file path next to this assembly; any failure is swallowed so the
// partial-name lookup below can still be tried.
try
{
string assemblyPath = Path.Combine (Path.GetDirectoryName (Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
AssemblyName reference = AssemblyName.GetAssemblyName(assemblyPath);
assembly = Assembly.Load(reference);
}
catch (Exception)
{
}
if(assembly == null)
{
try
{
// The second attempt searches by simple name; LoadWithPartialName is obsolete in .NET and returns
// null when nothing is found.
assembly = Assembly.LoadWithPartialName(assemblyName);
}
catch(Exception)
{
}
}
if (assembly != null)
{
// GetType needs the full type name; an unknown type yields null, and the method then returns null
// without an error message.
Type type = assembly.GetType(typeName);
if (type != null)
{
object instance = Activator.CreateInstance(type);
// The type may be either a provider factory or a connection class; any other type leaves
// connection null.
if (instance is DbProviderFactory)
{
connection = ((DbProviderFactory)instance).CreateConnection ();
providerName = name;
}
else if (instance is DbConnection)
{
connection = (DbConnection)instance;
providerName = name;
}
}
}
}
catch (Exception ex)
{
// Failures in GetType or the constructor land here; CreateConnection passes this message on as its
// error.
assemblyLoadError = ex.Message;
}
}
DbConnection result;
result = connection;
return result;
}

/// <summary>
/// DbProviderFactories.GetFactory throws when the invariant name is not registered; that message
/// becomes the error and null is returned.
/// </summary>
private DbConnection CreateFactoryConnection(string name, out string error)
{
error = "";
try
{
DbProviderFactory factory = DbProviderFactories.GetFactory(name);
if (factory != null)
{
return factory.CreateConnection();
}
}
catch (Exception ex)
{
error = ex.Message;
}
return null;
}
#endregion // Connection

#region SqlDialect members

/// <summary>
/// Composite format with a {0} placeholder for the identifier, handed to NameQuoter. The
/// double-quote default is overridden with brackets or backticks by several dialects.
/// </summary>
public virtual
string IdentifierFormat()
{
string format = "\"{0}\"";
return format;
}

/// <summary>
/// The default conversion passes values through unchanged; overrides range-check dates or reshape
/// booleans and times.
/// </summary>
public virtual
object ConvertValue(object value,
System.Data.DbType type)
{
object result = value;
return result;
}

/// <summary>
/// Identity mapping; OracleProvider overrides it to send Boolean as Int32.
/// </summary>
public virtual
DbType MapDbType(DbType type)
{
DbType result = type;
return result;
}

/// <summary>
/// Clamps the arguments before formatting, in this order: precision to 1..MaxPrecision, scale to
/// 0..MaxScale, then scale to at most precision. For MySQL, DecimalType(70, 40) gives "decimal(65,
/// 30)". For SQL Server, DecimalType(0, 5) sets precision to 1, keeps scale 5 under 38, then cuts
/// it to 1, giving "decimal(1, 1)".
/// </summary>
public virtual
string DecimalType(int precision,
int scale)
{
string result;
if (precision < 1)
{
precision = 1;
}
if (precision > MaxPrecision())
{
precision = MaxPrecision();
}
if (scale < 0)
{
scale = 0;
}
if (scale > MaxScale())
{
scale = MaxScale();
}
if (scale > precision)
{
scale = precision;
}
result = "decimal(" + precision + ", " + scale + ")";
return result;
}

protected internal
virtual int MaxScale()
{
int result = MaxPrecision();
return result;
}

public
virtual bool SupportsRenameTable()
{
const bool result = true;
return result;
}

public
virtual bool SupportsTypedDefaults()
{
const bool result = true;
return result;
}

public
virtual bool SupportsPrecision()
{
const bool result = true;
return result;
}

public
virtual bool SupportsNamedParameters()
{
const bool result = false;
return result;
}

public
virtual bool SupportsReturning()
{
const bool result = false;
return result;
}

/// <summary>
/// Builds the NameQuoter once per instance and caches it in dialect, so the overrides it reads must
/// return constant values; a later change would not reach an already built quoter.
/// </summary>
public virtual
NameQuoter Dialect()
{
if (dialect == null)
{
dialect = new NameQuoter(this.IdentifierFormat(), this.ParameterPrefix(),
this.HasAutoIncrement(), this.HasUnicodeText(), this.HasBooleanType(), this.SupportsNamedParameters(), this.SupportsReturning());
}
return dialect;
}

public virtual
string ParameterPrefix()
{
const string prefix = "@";
return prefix;
}

/// <summary>
/// In strict mode the SQL Server and OLE DB ConvertValue overrides turn out-of-range dates into
/// null; otherwise they throw.
/// </summary>
public void SetStrictMode(bool strict)
{
strictMode = strict;
}

public bool IsStrictMode()
{
bool result = strictMode;
return result;
}
#endregion

#region SqlDialect factory methods

/// <summary>
/// Upper-cases the name, so a null name throws NullReferenceException, and looks it up in the
/// registry with JY. When JY gives null, null is returned; otherwise the result is a new instance
/// from CreateNew.
/// </summary>
public static
DatabaseProvider ForProviderName(string name)
{
name = name.ToUpper();
DatabaseProvider provider = DatabaseProvider.providers.JY(name);
if (provider != null)
{
provider = provider.CreateNew();
}
return provider;
}

/// <summary>
/// Constructs a new dialect directly rather than through the registry; any kind other than the four
/// listed gets FallbackProvider.
/// </summary>
public static
DatabaseProvider ForKind(CacheMode kind)
{
DatabaseProvider provider;
switch (kind)
{
case CacheMode.MySql:
provider = new MySqlProvider();
break;
case CacheMode.Oracle:
provider = new OracleProvider();
break;
case CacheMode.PostgreSQL:
provider = new PostgresProvider();
break;
case CacheMode.SQLServer:
provider = new SqlServerProvider();
break;
default:
provider = new FallbackProvider();
break;
}
return provider;
}

/// <summary>
/// The default rendering adds no paging clause; SQL Server, OLE DB, Oracle, SQLite and PostgreSQL
/// override it.
/// </summary>
public virtual
string RenderQuery(QueryDefinition query)
{
string sql = query.G(this.Dialect());
return sql;
}
#endregion
/// <summary>
/// Quoter cached by Dialect.
/// </summary>
private NameQuoter dialect;
/// <summary>
/// Provider name for connection creation; empty means use ProviderNamespace, and a successful
/// creation overwrites it.
/// </summary>
private string providerName;
/// <summary>
/// Message from the last LoadAssemblyConnection call; it is reset to empty at the start of each
/// call.
/// </summary>
private string assemblyLoadError = "";
private bool strictMode = false;
/// <summary>
/// Extra provider names tried in order after providerName fails; starts empty.
/// </summary>
private string[] fallbackProviderNames = new string[0];
#endregion // BaseSqlDialect
}
/// <summary>
/// SQL Server dialect: bracket quoting, nvarchar strings, date range checks and nested TOP paging.
/// </summary>
internal sealed class SqlServerProvider : DatabaseProvider
{
#region SqlServerDialect

public override
string DateTimeType()
{
string type = "datetime";
return type;
}

public override
string FloatType()
{
string type = "float";
return type;
}

public override
string BigIntType()
{
string type = "bigint";
return type;
}

protected internal override
int MaxPrecision()
{
const int precision = 38;
return precision;
}

public override
string TimeType()
{
const string type = "time";
return type;
}

public override
string IntType()
{
const string type = "int";
return type;
}

public override
string TinyIntType()
{
const string type = "tinyint";
return type;
}

public override
string BitType()
{
const string type = "bit";
return type;
}

/// <summary>
/// Lengths over 4000 switch to nvarchar(max): 4000 gives nvarchar(4000), 4001 gives nvarchar(max).
/// No lower bound is applied.
/// </summary>
public override
string StringType(int length)
{
string type;
if (length > 4000)
{
type = "nvarchar(max)";
}
else
{
type = "nvarchar(" + length + ")";
}
return type;
}

public override
string ProviderNamespace()
{
const string name = "System.Data.SqlClient";
return name;
}

public override
bool HasAutoIncrement()
{
const bool result = false;
return result;
}

public override
bool HasUnicodeText()
{
const bool result = true;
return result;
}

public override
bool HasBooleanType()
{
const bool result = false;
return result;
}

public override
string IdentifierFormat()
{
const string format = "[{0}]";
return format;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new SqlServerProvider();
return provider;
}

/// <summary>
/// Only DateTime values bound as Date, DateTime or DateTimeOffset are range-checked against
/// MinDate..MaxDate; other types and values pass unchanged. For example, 1700-01-01 becomes null in
/// strict mode and throws with code SqlException otherwise.
/// </summary>
public override
object ConvertValue(object value,
DbType type)
{
object result = value;
switch (type)
{
case DbType.Date:
case DbType.DateTime:
case DbType.DateTimeOffset:
if (value is DateTime)
{
DateTime date = (DateTime)value;
if (date > MaxDate ||
date < SqlServerProvider.MinDate)
{
if (this.IsStrictMode())
{
return null;
}
else
{
const string code = "SqlException";
const string message = "Value [{0}] does not fall within the expected range,";
string[] args = new string[] { value.ToString() };
throw CacheErrors.l(code, message, args);
}
}
}
break;
}
object converted;
converted = result;
return converted;
}

/// <summary>
/// Produces sp_rename with both names quoted, e.g. sp_rename [old],[new].
/// </summary>
public override
string RenameTableSql(string oldName,
string newName)
{
TextBuilder builder = new TextBuilder();
builder.JY("sp_rename ");
builder.JY(this.Dialect().QuoteName(oldName));
builder.JY(",");
builder.JY(this.Dialect().QuoteName(newName));
string sql = builder.ToString();
return sql;
}

public override
string RenderQuery(QueryDefinition query)
{
string sql = BuildTopQuery(query, this.Dialect());
return sql;
}

/// <summary>
/// Pages with nested TOP clauses only when both the row count adk and the skip adl are positive;
/// otherwise the query renders plain. It needs ade.Jn() to be positive, else error 403, and sorts
/// on the aek of the first order item.
/// </summary>
internal static
string BuildTopQuery(QueryDefinition query,
NameQuoter quoter)
{
SelectQuery select = query.Z();
if (select != null && select.adk > 0 &&
select.adl > 0)
{
if (query.Z().ade.Jn() <= 0)
{
throw ErrorFactory2.CreateException(403);
}
OrderItem order = select.ade.JY(0);
string column = quoter.QuoteName(order.aek);
bool ascending = (order.ael == SortDirection.Ascending);
int offset = select.adl;
int top = select.adk;
// adk holds count plus skip only while query.G runs for the innermost text, and is restored
// afterwards; the outer two TOP clauses use the original count. The sort direction flips in the
// middle level and flips back outside: ascending order gives ORDER BY col DESC in the middle and
// ORDER BY col ASC outside.
select.adk = select.adk + offset;
string sql = "SELECT TOP " + top + " * " + "FROM " + "(" + "SELECT TOP " + top + " * " + "FROM " + "(" + query.G(quoter) + ") M " + "ORDER BY " + column + (ascending ? " DESC " : " ASC ") + ") N " + "ORDER BY " + column + (ascending ? " ASC " : " DESC ");
select.adk = top;
return sql;
}
return query.G(quoter);
}
#endregion

#region Members

private static DateFormatter DateFormat = new DateFormatter("yyyy/MM/dd HH:mm:ss");
/// <summary>
/// Bounds used by ConvertValue; DateTime values outside them are nulled or rejected.
/// </summary>
public static DateTime MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 0);
public static DateTime MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
#endregion
}
/// <summary>
/// MySQL dialect: backtick quoting, 65-digit decimals with scale capped at 30, and RENAME TABLE
/// through the shared Oracle builder; FallbackProvider derives from it.
/// </summary>
internal class MySqlProvider : DatabaseProvider
{
#region MySqlDialect

public override
string ProviderNamespace()
{
const string name = "MySql.Data.MySqlClient";
return name;
}

public override
string DateTimeType()
{
const string type = "datetime";
return (type);
}

public override
string TimeType()
{
const string type = "time";
return (type);
}

public override
string FloatType()
{
const string type = "double";
return (type);
}

protected internal override
int MaxPrecision()
{
const int precision = 65;
return (precision);
}

protected internal override
int MaxScale()
{
const int scale = 30;
return (scale);
}

public override
string BigIntType()
{
const string type = "bigint";
return (type);
}

public override
string IntType()
{
const string type = "int";
return (type);
}

public override
string TinyIntType()
{
const string type = "tinyint";
return (type);
}

public override
string BitType()
{
const string type = "bit";
return (type);
}

/// <summary>
/// Up to 255 gives varchar(n); anything longer becomes longtext.
/// </summary>
public override
string StringType(int length)
{
string type;
if (length > 255)
{
type = "longtext";
}
else
{
type = "varchar(" + length + ")";
}
return (type);
}

public override
string IdentifierFormat()
{
const string format = "`{0}`";
return (format);
}

public override
string RenameTableSql(string oldName,
string newName)
{
// Shares OracleProvider.BuildRenameTable but quotes with this instance's backticks, e.g. RENAME
// TABLE `a` TO `b`.
string sql = OracleProvider.BuildRenameTable(oldName, newName, this.Dialect());
return sql;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new MySqlProvider();
return provider;
}

public override
bool HasAutoIncrement()
{
const bool result = true;
return result;
}

public override
bool HasUnicodeText()
{
const bool result = false;
return result;
}

public override
bool HasBooleanType()
{
const bool result = true;
return result;
}
#endregion
}
/// <summary>
/// Oracle dialect: Number for every integral and floating type, colon-prefixed named parameters and
/// OFFSET/FETCH paging; OracleClientProvider derives from it.
/// </summary>
internal class OracleProvider : DatabaseProvider
{
#region OracleDialect

public override
string DateTimeType()
{
const string type = "TIMESTAMP";
return type;
}

public override
string TimeType()
{
const string type = "TIMESTAMP";
return type;
}

public override
string FloatType()
{
const string type = "Number";
return type;
}

protected internal override
int MaxPrecision()
{
const int precision = 31;
return precision;
}

public override
string BigIntType()
{
const string type = "Number";
return type;
}

public override
string IntType()
{
const string type = "Number";
return type;
}

public override
string TinyIntType()
{
const string type = "Number";
return type;
}

public override
string BitType()
{
const string type = "Number";
return type;
}

/// <summary>
/// Over 4000 becomes CLOB, otherwise VARCHAR2(n).
/// </summary>
public override
string StringType(int length)
{
string type;
if (length > 4000)
{
type = "CLOB";
}
else
{
type = "VARCHAR2(" + length + ")";
}
return type;
}

public override
string ParameterPrefix()
{
const string prefix = ":";
return prefix;
}

public override
bool SupportsNamedParameters()
{
const bool result = true;
return result;
}

public override
bool HasAutoIncrement()
{
const bool result = false;
return result;
}

public override
bool HasUnicodeText()
{
const bool result = false;
return result;
}

public override
bool HasBooleanType()
{
const bool result = false;
return result;
}

/// <summary>
/// Boolean is sent as Int32, in line with HasBooleanType returning false; every other type is
/// unchanged.
/// </summary>
public override DbType MapDbType(DbType type)
{
DbType result;
switch (type)
{
case DbType.Boolean:
result = DbType.Int32;
break;
default:
result = type;
break;
}
return result;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new OracleProvider();
return provider;
}

public override
string RenderQuery(QueryDefinition query)
{
string sql = BuildOffsetQuery(query, this.Dialect());
return sql;
}

public override
string RenameTableSql(string oldName,
string newName)
{
string sql = OracleProvider.BuildRenameTable(oldName, newName, this.Dialect());
return sql;
}

/// <summary>
/// Static so that MySQL and FallbackProvider can reuse it with their own quoter.
/// </summary>
internal static
string BuildRenameTable(string oldName,
string newName,
NameQuoter quoter)
{
TextBuilder builder = new TextBuilder();
builder.JY("RENAME TABLE ");
builder.JY(quoter.QuoteName(oldName));
builder.JY(" TO ");
builder.JY(quoter.QuoteName(newName));
string sql = builder.ToString();
return sql;
}

/// <summary>
/// Appends paging clauses when either adl or adk is positive, each only if its own value is
/// positive. adk 10 with adl 20 gives "... OFFSET 20 ROWS  FETCH FIRST 10 ROWS ONLY", while adk 10
/// alone gives only the FETCH clause.
/// </summary>
internal static
string BuildOffsetQuery(QueryDefinition query,
NameQuoter quoter)
{
SelectQuery select = query.Z();
if (select != null)
{
if (select.adk > 0 ||
select.adl > 0)
{
TextBuilder builder = new TextBuilder();
builder.JY(query.G(quoter));
if (select.adl > 0)
{
builder.JY(" OFFSET " + select.adl + " ROWS ");
}
if (select.adk > 0)
{
builder.JY(" FETCH FIRST " + select.adk + " ROWS ONLY");
}
string sql = builder.ToString();
return sql;
}
}
return query.G(quoter);
}

public override
string ProviderNamespace()
{
const string name = "Oracle.DataAccess.Client";
return name;
}
#endregion
}
/// <summary>
/// Differs from OracleProvider only in its provider namespace and the type CreateNew returns.
/// </summary>
internal sealed class OracleClientProvider : OracleProvider
{
#region OracleAdoNetDialect

public override
string ProviderNamespace()
{
const string name = "System.Data.OracleClient";
return name;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new OracleClientProvider();
return provider;
}
#endregion
}
/// <summary>
/// SQLite dialect for the CsharpSqlite connection: bracket quoting, nvarchar of any length, a bare
/// decimal type and create-time handling of autoincrement keys; SystemSqliteProvider derives from
/// it.
/// </summary>
internal class SqliteCsharpProvider : DatabaseProvider
{
#region SqliteDialect

public override
string ProviderNamespace()
{
const string name = "Community.CsharpSqlite.SQLiteClient.SqliteConnection";
return name;
}

/// <summary>
/// Time values are passed as their ToString text; null and other types are returned as given.
/// </summary>
public override object ConvertValue(object value, System.Data.DbType type)
{
if (value == null)
{
return null;
}
else if (type == DbType.Time)
{
return value.ToString();
}
else
{
return value;
}
}

public override
string TimeType()
{
const string type = "datetime";
return type;
}

public override
string DateTimeType()
{
const string type = "datetime";
return type;
}

public override
string FloatType()
{
const string type = "double";
return type;
}

public override
bool SupportsTypedDefaults()
{
const bool result = false;
return result;
}

/// <summary>
/// Precision and scale are ignored; SupportsPrecision also returns false.
/// </summary>
public override
string DecimalType(int precision,
int scale)
{
const string type = "decimal";
return type;
}

protected internal override
int MaxPrecision()
{
const int precision = 31;
return precision;
}

public override
string BigIntType()
{
const string type = "bigint";
return type;
}

public override
string IntType()
{
const string type = "integer";
return type;
}

public override
string TinyIntType()
{
const string type = "tinyint";
return type;
}

public override
string BitType()
{
const string type = "tinyint";
return type;
}

public override
string StringType(int length)
{
string type = "nvarchar(" + length + ")";
return type;
}

public override
string IdentifierFormat()
{
const string format = "[{0}]";
return format;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new SqliteCsharpProvider();
return provider;
}

/// <summary>
/// Works on the result of QueryDefinition.Q(query.n(), false). It optionally rewrites DATEPART
/// calls among the acy items of its Z() part, then checks the autoincrement columns of its E() part
/// before rendering with this dialect.
/// </summary>
protected internal
string BuildCreateQuery(QueryDefinition query,
bool rewriteFunctions)
{
QueryDefinition copy = QueryDefinition.Q(query.n(), false);
if (rewriteFunctions && copy.Z() != null)
{
// Only items directly in acy are visited; a function nested inside another argument is not
// rewritten.
using (EntryEnumerator<SqlArgument> arguments = copy.Z().acy.JX())
{
while (arguments.MoveNext())
{
object argument = arguments.Current;
if (argument is SqlFunction2)
{
this.RewriteFunction((SqlFunction2)argument);
}
}
}
}
if (copy.E() != null)
{
ColumnDefinition autoIncrementColumn = null;
int keyCount = 0;
// Each autoincrement column must be a primary key (406), must be the only such column (407) and
// must have a SqlType that passes StringUtil.Jc against INTEGER (408). Primary keys are counted
// across all columns.
using (EntryEnumerator<ColumnDefinition> columns = copy.E().M.JX())
{
while (columns.MoveNext())
{
ColumnDefinition column = columns.Current;
if (column.AutoIncrement != null &&
column.AutoIncrement.Length > 0)
{
if (!column.IsPrimaryKey)
{
throw ErrorFactory2.CreateException(406);
}
if (autoIncrementColumn != null)
{
throw ErrorFactory2.CreateException(407);
}
string sqlType = column.SqlType;
if (!StringUtil.Jc(sqlType, "INTEGER"))
{
throw ErrorFactory2.CreateException(408);
}
autoIncrementColumn = column;
}
if (column.IsPrimaryKey)
{
keyCount++;
}
}
}
// SQLite accepts AUTOINCREMENT only on an INTEGER PRIMARY KEY, so a composite key is refused with
// 409: an autoincrement key id plus a second key column gives keyCount 2. The key flag is then
// cleared so the key is expressed through the AutoIncrement text instead.
if (autoIncrementColumn != null)
{
if (keyCount > 1)
{
throw ErrorFactory2.CreateException(409);
}
autoIncrementColumn.IsPrimaryKey = false;
autoIncrementColumn.AutoIncrement = "PRIMARY KEY AUTOINCREMENT";
}
}
string sql = copy.G(this.Dialect());
return sql;
}

/// <summary>
/// Passes false, so DATEPART calls are not rewritten on this path; the autoincrement checks still
/// run.
/// </summary>
public override
string RenderQuery(QueryDefinition query)
{
string sql = this.BuildCreateQuery(query, false);
return sql;
}

private void RewriteFunction(SqlFunction2 function)
{
if (function.l.ToUpper().Equals("DATEPART"))
{
this.RewriteDatePart(function);
}
}

/// <summary>
/// Turns a two-argument DATEPART into strftime with the matching format, e.g. DATEPART(month, d)
/// becomes strftime with "%m" and d. The part name is compared lower-cased; an unrecognised part or
/// any other argument count leaves the function unchanged.
/// </summary>
private void RewriteDatePart(SqlFunction2 function)
{
string part;
object argument;
string format;
if (function.Arguments.Jb() != 2)
{
return;
}
// The original second argument is saved before Clear so it can be re-added after the format token.
part = function.Arguments.Ju(0).ToString().ToLower();
argument = function.Arguments.Ju(1);
format = "";
if (part.Equals("year") ||
part.Equals("yy") ||
part.Equals("yyyy"))
{
format = "%Y";
}
else if (part.Equals("month") ||
part.Equals("mm") ||
part.Equals("m"))
{
format = "%m";
}
else if (part.Equals("day") ||
part.Equals("dd") ||
part.Equals("d"))
{
format = "%d";
}
else if (part.Equals("hour") ||
part.Equals("hh"))
{
format = "%H";
}
else if (part.Equals("minute") ||
part.Equals("mi") ||
part.Equals("n"))
{
format = "%M";
}
else if (part.Equals("second") ||
part.Equals("ss") ||
part.Equals("s"))
{
format = "%S";
}
else if (part.Equals("week") ||
part.Equals("wk") ||
part.Equals("ww"))
{
format = "%W";
}
else if (part.Equals("weekday") || part.Equals("dw"))
{
format = "%w";
}
if (format.Equals(""))
{
return ;
}
function.l = "strftime";
function.Arguments.Clear();
function.Arguments.Add(new SqlToken(format, ValueKind.String));
function.Arguments.Add(argument);
}

public override
bool HasAutoIncrement()
{
const bool result = true;
return result;
}

public override
bool HasUnicodeText()
{
const bool result = false;
return result;
}

public override
bool HasBooleanType()
{
const bool result = true;
return result;
}

public override
bool SupportsPrecision()
{
const bool result = false;
return result;
}

public override
bool SupportsRenameTable()
{
const bool result = true;
return result;
}

/// <summary>
/// Uses ALTER TABLE ... RENAME TO with bracket-quoted names.
/// </summary>
public override
string RenameTableSql(string oldName,
string newName)
{
TextBuilder builder = new TextBuilder();
builder.JY("ALTER TABLE ");
builder.JY(this.Dialect().QuoteName(oldName));
builder.JY(" RENAME TO ");
builder.JY(this.Dialect().QuoteName(newName));
string sql = builder.ToString();
return sql;
}
#endregion
}
/// <summary>
/// The same SQLite dialect, reached through the System.Data.SQLite factory name.
/// </summary>
internal sealed class SystemSqliteProvider : SqliteCsharpProvider
{
#region SqliteAdoNetDialect

public override
string ProviderNamespace()
{
const String name = "System.Data.SQLite";
return name;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new SystemSqliteProvider();
return provider;
}
#endregion
}
/// <summary>
/// Access-style OLE DB dialect: DOUBLE for big integers, CURRENCY for every decimal, LONG for small
/// integers, and SQL Server's TOP paging; JetProvider derives from it.
/// </summary>
internal class OleDbProvider : DatabaseProvider
{
#region AccessDialect

public override
string BigIntType()
{
const string type = "DOUBLE";
return type;
}

public override
string DateTimeType()
{
const string type = "DATETIME";
return type;
}

public override
string DecimalType(int precision,
int scale)
{
const string type = "CURRENCY";
return type;
}

protected internal override
int MaxPrecision()
{
const int precision = 31;
return precision;
}

public override
string FloatType()
{
const string type = "DOUBLE";
return type;
}

public override
string IntType()
{
const string type = "LONG";
return type;
}

public override
string TinyIntType()
{
const string type = "LONG";
return type;
}

public override
string BitType()
{
const string type = "BIT";
return type;
}

/// <summary>
/// Up to 255 gives VARCHAR(n); longer becomes LONGTEXT.
/// </summary>
public override
string StringType(int length)
{
string type;
if (length > 255)
{
type = "LONGTEXT";
}
else
{
type = "VARCHAR(" + length + ")";
}
return type;
}

public override
string TimeType()
{
const string type = "DATETIME";
return type;
}

public override
string ProviderNamespace()
{
const string name = "System.Data.OleDb";
return name;
}

public override
string IdentifierFormat()
{
const string format = "[{0}]";
return format;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new OleDbProvider();
return provider;
}

/// <summary>
/// Checks any DateTime regardless of the DbType, and only against the lower year 1753. A year below
/// it is nulled in strict mode or throws with code SQLException; later dates pass unchanged.
/// </summary>
public override
object ConvertValue(object value,
DbType type)
{
if (value is DateTime)
{
if (((DateTime) value).Year < 1753)
{
if (this.IsStrictMode())
{
return null;
}
else
{
const string code = "SQLException";
const string message = "Value [{0}] does not fall within the expected range,";
string[] args = new string[] { value.ToString() };
throw CacheErrors.l(code, message, args);
}
}
}
object result;
result = value;
return result;
}

public override
bool HasAutoIncrement()
{
const bool result = false;
return result;
}

public override
bool HasUnicodeText()
{
const bool result = true;
return result;
}

public override
bool HasBooleanType()
{
const bool result = false;
return result;
}

/// <summary>
/// Every call throws error 404.
/// </summary>
public override
string RenameTableSql(string oldName,
string newName)
{
throw ErrorFactory2.CreateException(404);
}

/// <summary>
/// Reuses SQL Server's nested TOP paging with this dialect's quoter.
/// </summary>
public override
string RenderQuery(QueryDefinition query)
{
string sql = SqlServerProvider.BuildTopQuery(query, this.Dialect());
return sql;
}
#endregion
}
/// <summary>
/// Differs from OleDbProvider only in its provider namespace and the type CreateNew returns.
/// </summary>
internal sealed class JetProvider : OleDbProvider
{
#region OleDbJetDialect

public override
string ProviderNamespace()
{
const string name = "Microsoft.Jet.OLEDB.4.0";
return name;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new JetProvider();
return provider;
}
#endregion
}
/// <summary>
/// PostgreSQL dialect that loads Npgsql by assembly, with LIMIT/OFFSET paging and RETURNING
/// support.
/// </summary>
internal sealed class PostgresProvider : DatabaseProvider
{
#region NpgsqlDialect
/// <summary>
/// Presets providerName to a Type,Assembly pair, so CreateConnection loads Npgsql.NpgsqlConnection
/// from the Npgsql assembly instead of looking up the Npgsql factory name; ResolveProviderName
/// reports this pair.
/// </summary>
public PostgresProvider()
{
SetConnectionString("Npgsql.NpgsqlConnection,Npgsql");
}

public override
string ProviderNamespace()
{
const string name = "Npgsql";
return name;
}

public override string ParameterPrefix()
{
const string prefix = "@";
return prefix;
}

public override
string DateTimeType()
{
const string type = "timestamp";
return type;
}

public override
string TimeType()
{
const string type = "time";
return type;
}

public override
string FloatType()
{
const string type = "real";
return type;
}

protected internal override
int MaxPrecision()
{
const int precision = 31;
return precision;
}

public override
string BigIntType()
{
const string type = "bigint";
return type;
}

public override
string IntType()
{
const string type = "integer";
return type;
}

public override
string TinyIntType()
{
const string type = "smallint";
return type;
}

public override
string BitType()
{
const string type = "boolean";
return type;
}

public override
string StringType(int length)
{
string type = "varchar(" + length + ")";
return type;
}

public override
string IdentifierFormat()
{
const string format = "\"{0}\"";
return format;
}

public override
string RenameTableSql(string oldName,
string newName)
{
TextBuilder builder = new TextBuilder();
NameQuoter quoter = this.Dialect();
builder.JY("ALTER TABLE ");
builder.JY(quoter.QuoteName(oldName));
builder.JY(" RENAME TO ");
builder.JY(quoter.QuoteName(newName));
string sql = builder.ToString();
return sql;
}

public override
bool SupportsReturning()
{
const bool result = true;
return result;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new PostgresProvider();
return provider;
}

public override
object ConvertValue(object value,
DbType type)
{
if (value == null)
{
return null;
}
else if (type == DbType.Boolean)
{
// A real bool keeps its value. Otherwise booleans arrive as numbers, so only a value equal to the
// integer 1 becomes true. Anything else, including 1L or "1", becomes false.
return (value is bool) ? (bool)value : value.Equals(1);
}
else
{
// Other types go through the unchanged base conversion.
return base.ConvertValue(value, type);
}
}

/// <summary>
/// Appends LIMIT before OFFSET, each only when positive: adk 10 with adl 20 gives "... LIMIT 10
/// OFFSET 20 ", and adl 20 alone gives only the OFFSET clause.
/// </summary>
public override
string RenderQuery(QueryDefinition query)
{
SelectQuery select = query.Z();
NameQuoter quoter = this.Dialect();
if (select != null && (select.adk > 0 || select.adl > 0))
{
TextBuilder builder = new TextBuilder();
builder.JY(query.G(quoter));
if (select.adk > 0)
{
builder.JY(" LIMIT ").JY(select.adk).JY(" ");
}
if (select.adl > 0)
{
builder.JY(" OFFSET ").JY(select.adl).JY(" ");
}
string sql = builder.ToString();
return sql;
}
else
{
return query.G(quoter);
}
}

public override
bool HasAutoIncrement()
{
const bool result = false;
return result;
}

public override
bool HasUnicodeText()
{
const bool result = false;
return result;
}

public override
bool HasBooleanType()
{
const bool result = false;
return result;
}
#endregion
}
/// <summary>
/// Dialect for kinds ForKind does not list: MySQL types and settings, but with double-quote
/// identifiers and plain varchar at any length. With its empty ProviderNamespace, OpenConnection on
/// a fresh instance throws with "The cache provider cannot be empty." unless a name was stored
/// through SetConnectionString.
/// </summary>
internal sealed class FallbackProvider : MySqlProvider
{
#region NoneDialect

public override
string ProviderNamespace()
{
const string name = "";
return name;
}

public override
string StringType(int length)
{
string type = "varchar(" + length + ")";
return type;
}

public override
string IdentifierFormat()
{
const string format = "\"{0}\"";
return format;
}

public override
string RenameTableSql(string oldName,
string newName)
{
// Same RENAME TABLE form as MySQL, but with names double-quoted by this class's IdentifierFormat.
string sql = OracleProvider.BuildRenameTable(oldName, newName, this.Dialect());
return sql;
}

protected internal override
DatabaseProvider CreateNew()
{
DatabaseProvider provider = new FallbackProvider();
return provider;
}
#endregion
}
}
