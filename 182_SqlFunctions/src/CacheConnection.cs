/*
 * Holds one connection's settings in a map whose keys are lowercase names with no whitespace, and
 * uses them to run provider scripts, discover schema and keep a local cache database.
 * InitializeConnection must run before other work: it merges extra settings, opens the log, builds
 * the provider connection and computes the signature that keys the static schema caches. Table,
 * view and column metadata come from script files or embedded schemas through ExecuteRequest and
 * ExecuteCore. When metadata caching is on, those rows are also stored in cache-database tables,
 * and they are always memoized per signature under shared locks. When a replication log folder is
 * set, insert, update and delete notifications are written as SQL text into one log file per
 * change set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace SqlFunctions
{
	// Connection used to talk to the scripted data provider and its caches.
	internal partial class CacheConnection : CacheLogger, CacheObserver
	{
		/// <summary>
		/// Process-wide lock that guards SchemaCaches and tableLocks and is held for all of
		/// GetSchemaCore, so table and view lookups from every connection run one at a time.
		/// </summary>
		private static object syncRoot = new object();
		/// <summary>
		/// One lock object per uppercased table name, handed out by GetTableLock; column lookups
		/// for different tables can run in parallel, while lookups for the same table wait for each
		/// other.
		/// </summary>
		private static EntryMap<string, object> tableLocks = new EntryMap<string, object>();
		/// <summary>
		/// Static schema caches keyed by lowercased connection signature, so connections whose
		/// cache-key properties are equal share table, view and column entries.
		/// </summary>
		internal static EntryMap<string, SchemaEntryCache> SchemaCaches = new EntryMap<string, SchemaEntryCache>();
		public static string ConnectionObjectKey = "connectionobject";
		public static string ConnectionUidKey = "connectionuid";
		/// <summary>
		/// Created by InitializeConnection only when a cache connection string resolves;
		/// DisposeResources releases it rather than closing it.
		/// </summary>
		internal DbCache CacheDatabase = null;
		internal DbCache ScratchDatabase = null;
		internal DbCache MetadataDatabase = null;
		internal DbCache TempDatabase = null;
		/// <summary>
		/// Non-null only between BeginChangeSet and EndChangeSet while replication is enabled;
		/// every Fire method checks it and does nothing when it is null.
		/// </summary>
		private TextWriter changeLogWriter = null;
		internal QueryCacheManager QueryCache = null;
		/// <summary>
		/// File name appended when the cache location is a directory, and used for the default
		/// cache file under the location.
		/// </summary>
		private string cacheFileName = "cache.db";
		/// <summary>
		/// Paging state set by SetNextPage, holding the next-page token, parameters, query settings
		/// and script; it is null when there is no further page.
		/// </summary>
		internal QueryState2 nextPageState;
		private MetadataQueryBuilder queryBuilder = null;
		internal DataConnection providerConnection = null;
		private bool isOpen = false;
		private bool flatProcedureResults = false;
		private bool usesDefaultCacheLocation = false;
		private ColumnInfo2 lastReader = null;
		/// <summary>
		/// Empty until InitializeConnection builds it; once it is non-empty, every
		/// StoreConnectionProperty call rebuilds it, so the schema cache key follows property
		/// changes.
		/// </summary>
		private string connectionSignature = "";
		private DataReaderBase externalCache = null;
		/// <summary>
		/// Connection properties keyed by lowercased names with whitespace removed; ResetState
		/// replaces the map with an empty one.
		/// </summary>
		private EntryMap<string, string> properties = new EntryMap<string, string>();
		private ItemList<ColumnInfo2> lastResults = null;
		internal SchemaEntryCache TableCache = new SchemaEntryCache();
		public string LastQueryName = null;
		public QuerySettings QueryInterceptor = null;
		public UpdateSettings SecondaryInterceptor = null;
		public WhereSettings TertiaryInterceptor = null;
		/// <summary>
		/// -1 means no limit; otherwise ExecuteCore sets HasNextPage when a Query-mode call returns
		/// more rows than this.
		/// </summary>
		public int ResultLimit = -1;
		public bool HasNextPage = false;
		private string changeSetId = "";
		/// <summary>
		/// Built from the ignoretypes property on the first MapIgnoredType call and kept for the
		/// life of the connection.
		/// </summary>
		private ItemList<string> ignoredTypes = null;
		/// <summary>
		/// -1 means the maxprecision property has not been read yet; 0 means no precision override.
		/// </summary>
		private int maxPrecision = -1;
		private string userConnectionId = null;
		/// <summary>
		/// Filled by LoadColumnRules and keyed by the uppercased argument text of the current
		/// SELECT; parameterValues below follows the same keying.
		/// </summary>
		private EntryMap<string, FunctionInvocation> functionCalls = new EntryMap<string, FunctionInvocation>();
		private EntryMap<string, SqlToken> parameterValues = new EntryMap<string, SqlToken>();
		private SchemaCache schemaCache = null;
		internal FunctionRegistry IdentityScope = null;
		internal ColumnModes EmptyValueMode = ColumnModes.DefaultEmpty;
		internal ColumnModes NullValueMode = ColumnModes.DefaultNull;
		/// <summary>
		/// Key under which this instance is registered in ConnectionRegistry at the end of
		/// InitializeConnection and released again in ResetConnection.
		/// </summary>
		internal string ConnectionKey = IdGenerator.NewId();
		internal OAuthManager OAuthManager = null;
		private string logKey = null;
		private bool hasQueryTarget = false;
		/// <summary>
		/// Static map built once by GetFormatterTypes and handed to every provider connection.
		/// </summary>
		private static EntryMap<string, Type> formatterTypes = null;
		/// <summary>
		/// -1 means the querycache property was not set; InitializeConnection sets it from that
		/// property.
		/// </summary>
		internal int QueryCacheSize = -1;
		/// <summary>
		/// Lifetime passed to the shared schema caches. A value of 0 sends reads to the
		/// per-connection TableCache with a fixed 7200-second lifetime, and writes to both caches.
		/// </summary>
		internal int SchemaCacheSeconds = 3600;
		internal bool IsDisposed = false;
		private LogListener logListener = null;
		/// <summary>
		/// Upper-case digit table used by EncodeHexChar to turn a byte into two hex characters.
		/// </summary>
		private static char[] HexDigits = new char[16]
		{
			'0',
			'1',
			'2',
			'3',
			'4',
			'5',
			'6',
			'7',
			'8',
			'9',
			'A',
			'B',
			'C',
			'D',
			'E',
			'F'
		};

		/// <summary>
		/// Returns the timeout property parsed as an integer, or 15 when the property is missing or
		/// cannot be parsed, because any parse exception is swallowed.
		/// </summary>
		public int GetTimeout()
		{
			int num = 15;
			try
			{
				num = BoolParser.ParseInt(GetConnectionProperty("timeout"));
			}
			catch (Exception)
			{
			}
			return num;
		}

		/// <summary>
		/// Reads _userconnection once and keeps it. The constructor seeds that property with the
		/// instance hash code, so every log line from one connection carries the same id.
		/// </summary>
		private string GetUserConnectionId()
		{
			if (userConnectionId == null)
			{
				userConnectionId = GetConnectionProperty("_userconnection");
			}
			return userConnectionId;
		}

		/// <summary>
		/// Decides whether a property is part of the cache-key signature. If the global
		/// CacheKeyProperties setting is non-empty, a name is included when its lowercased form
		/// occurs anywhere in that setting. Otherwise every name is included except those found as
		/// a substring of 'schemacacheduration;other'. Both tests are substring tests, so names
		/// such as 'duration' or 'cache' are also left out in the second case.
		/// </summary>
		private bool IsCacheKeyProperty(string name)
		{
			bool result = false;
			string text = ConnectorSetup.ConnectionSettings.GetString("CacheKeyProperties");
			if (!CoreHelpers.IsNullOrEmpty(text))
			{
				if (text.IndexOf(name.ToLower()) != -1)
				{
					result = true;
				}
			}
			else if ("schemacacheduration;other".IndexOf(name.ToLower()) == -1)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns null unless scale and size are both non-empty and the type is decimal, double or
		/// float. For those types, a scale larger than the size is clamped to size minus one: size
		/// 10 with scale 12 gives '9', and size 10 with scale 4 gives '4'. Non-numeric values raise
		/// InvalidConnectionProperty.
		/// </summary>
		private string AdjustScale(string size, string scale, string dataType)
		{
			if (scale != null && !scale.Equals("") && size != null && !size.Equals(""))
			{
				dataType = dataType.ToLower();
				if (!dataType.Equals("decimal") && !dataType.Equals("double") && !dataType.Equals("float"))
				{
					return null;
				}
				try
				{
					int num = BoolParser.ParseInt(scale);
					int num2 = BoolParser.ParseInt(size);
					if (num > num2)
					{
						return string.Concat((object)(num2 - 1));
					}
					return scale ?? "";
				}
				catch (Exception)
				{
					throw CacheErrors.Create("InvalidConnectionProperty", "Invalid schema configuration: The scale and size (precision) must be numeric.");
				}
			}
			return null;
		}

		/// <summary>
		/// A missing, zero or negative size on a string column becomes GetDefaultColumnSize (2000
		/// unless overridden), and a size that cannot be parsed is left as given. When maxprecision
		/// is positive, decimal, double and float columns take it as their size whatever the schema
		/// said, so maxprecision 18 turns size 38 into '18'.
		/// </summary>
		private string AdjustColumnSize(string size, string dataType)
		{
			string result = size;
			try
			{
				int num = 0;
				if (size != null && size.Length > 0)
				{
					num = int.Parse(result);
				}
				if (num <= 0 && StringUtil.EqualsIgnoreCase(dataType, "string"))
				{
					result = string.Concat((object)GetDefaultColumnSize());
				}
			}
			catch (Exception)
			{
			}
			// maxprecision is read only on the first call. The field is set to 0 before parsing,
			// so after a parse error the property is not read again and later calls apply no
			// override.
			if (maxPrecision == -1)
			{
				string text = GetConnectionProperty("maxprecision");
				maxPrecision = 0;
				if (text != null && !text.Equals(""))
				{
					try
					{
						maxPrecision = BoolParser.ParseInt(text);
					}
					catch (Exception)
					{
						throw CacheErrors.Create("InvalidConnectionProperty", "Incorrect value for the connection property Max Precision. It requires an integer. The following value was provided: {0}.", text);
					}
				}
			}
			if (maxPrecision > 0)
			{
				dataType = dataType.ToLower();
				if (!dataType.Equals("decimal") && !dataType.Equals("double") && !dataType.Equals("float"))
				{
					return result;
				}
				return string.Concat((object)maxPrecision);
			}
			return result;
		}

		/// <summary>
		/// A data type listed, in any case, in the comma-separated ignoretypes property is reported
		/// as 'string'; every other type passes through unchanged. For example, ignoretypes
		/// 'datetime,int' turns 'DateTime' into 'string'.
		/// </summary>
		private string MapIgnoredType(string dataType)
		{
			string result = dataType;
			if (ignoredTypes == null)
			{
				ignoredTypes = new ItemList<string>();
				string text = GetConnectionProperty("ignoretypes");
				if (text != null && !text.Equals(""))
				{
					text = text.ToLower();
					try
					{
						string[] array = CoreHelpers.SplitByString(text, ",");
						for (int i = 0; i < array.Length; i++)
						{
							ignoredTypes.Add(array[i]);
						}
					}
					catch (Exception)
					{
						throw CacheErrors.Create("InvalidConnectionProperty", "Incorrect value for the connection property Ignore Types. It must be a comma-separated string of types. The following value was provided: [{0}].", text);
					}
				}
			}
			if (ignoredTypes.Size() > 0 && ignoredTypes.Contains(dataType.ToLower()))
			{
				return "string";
			}
			return result;
		}

		/// <summary>
		/// Returns the shared cache for a signature and creates it under syncRoot on first use.
		/// Keys are lowercased, so signatures that differ only in case share one cache.
		/// </summary>
		private static SchemaEntryCache GetKeyCache(string key)
		{
			string text = key.ToLower();
			Monitor.Enter(syncRoot);
			try
			{
				SchemaEntryCache val = SchemaCaches.Get(text);
				if (val == null)
				{
					val = new SchemaEntryCache();
					SchemaCaches.Put(text, val);
				}
				return val;
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// When seconds is positive, expires stale entries in every shared cache, and it always
		/// expires the per-connection TableCache at 7200 seconds. The work runs under syncRoot
		/// because SchemaCaches is static and other connections enumerate it too.
		/// </summary>
		private void ExpireCaches(int seconds)
		{
			Monitor.Enter(syncRoot);
			try
			{
				if (seconds > 0)
				{
					using (IEnumerator<string> enumerator = SchemaCaches.KeyList().GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string current = enumerator.Current;
							SchemaCaches.Get(current).Expire(seconds);
						}
					}
				}
				TableCache.Expire(7200);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Looks up columns by uppercased table name, in the shared cache for the key or in
		/// TableCache when seconds is 0. A hit is passed through MetadataBuilder.WrapColumns before
		/// it is returned; a miss returns null.
		/// </summary>
		private ItemList<ColumnInfo2> GetCachedColumns(string key, string table, int seconds)
		{
			ItemList<ColumnInfo2> val = null;
			if (seconds != 0)
			{
				val = GetKeyCache(key).GetColumns(table.ToUpper(), seconds);
			}
			else
			{
				val = TableCache.GetColumns(table.ToUpper(), 7200);
			}
			if (val != null)
			{
				val = MetadataBuilder.WrapColumns(val);
				Log("Retreived " + val.Size() + " cached columns of the table " + table + " from the key [" + key + "]", 5);
			}
			return val;
		}

		/// <summary>
		/// Returns null for an empty name and for any kind other than Table or View. A hit is
		/// returned as a new RsbItemAdapter over DataItem.CloneShared of the cached item, not as
		/// the cached adapter itself.
		/// </summary>
		private ColumnInfo2 GetCachedTable(string key, string table, LookupMode kind, int seconds)
		{
			if (table == null || table.Length <= 0)
			{
				return null;
			}
			ColumnInfo2 val = null;
			if (kind == LookupMode.Table)
			{
				if (seconds != 0)
				{
					val = GetKeyCache(key).GetTable(table.ToUpper(), seconds);
				}
				else
				{
					val = TableCache.GetTable(table.ToUpper(), 7200);
				}
			}
			else if (kind == LookupMode.View)
			{
				if (seconds != 0)
				{
					val = GetKeyCache(key).GetView(table.ToUpper(), seconds);
				}
				else
				{
					val = TableCache.GetView(table.ToUpper(), 7200);
				}
			}
			if (val != null)
			{
				val = new RsbItemAdapter(DataItem.CloneShared(((RsbItemAdapter)val).GetItem(), false));
			}
			return val;
		}

		/// <summary>
		/// Skips empty column lists and empty table names. The shared cache for the key is always
		/// written; with seconds 0, TableCache is written too, matching where GetCachedColumns
		/// reads.
		/// </summary>
		private void CacheColumns(string key, string table, ItemList<ColumnInfo2> columns, int seconds)
		{
			if (columns != null && columns.Size() != 0 && table != null && table.Length != 0)
			{
				SchemaEntryCache val = GetKeyCache(key);
				val.PutColumns(table.ToUpper(), columns);
				if (seconds == 0)
				{
					TableCache.PutColumns(table.ToUpper(), columns);
				}
				Log("Caching " + columns.Size() + " columns of the table " + table + " with the key [" + key + "]", 5);
			}
		}

		/// <summary>
		/// Stores table or view info under the uppercased name in the shared cache, and also in
		/// TableCache when seconds is 0; other lookup kinds are not cached.
		/// </summary>
		private void CacheTable(string key, string table, ColumnInfo2 info, LookupMode kind, int seconds)
		{
			if (info != null && table.Length != 0)
			{
				SchemaEntryCache val = GetKeyCache(key);
				if (kind == LookupMode.Table)
				{
					val.PutTable(table.ToUpper(), info);
					if (seconds == 0)
					{
						TableCache.PutTable(table.ToUpper(), info);
					}
				}
				else if (kind == LookupMode.View)
				{
					val.PutView(table.ToUpper(), info);
					if (seconds == 0)
					{
						TableCache.PutView(table.ToUpper(), info);
					}
				}
			}
		}

		/// <summary>
		/// Stores the value as text so that GetTimeout parses it back.
		/// </summary>
		public void SetTimeout(int timeout)
		{
			StoreConnectionProperty("timeout", string.Concat((object)timeout));
		}

		/// <summary>
		/// A location starting with '~' is mapped through the web host; an unset location gives an
		/// empty string instead of null.
		/// </summary>
		public string GetLocation()
		{
			string location = GetConnectionProperty("location");
			location = ResolveVirtualPath(location);
			string text = location;
			if (text == null)
			{
				text = "";
			}
			return text;
		}

		/// <summary>
		/// Scripts live in a subfolder of the location named after the provider name. When the
		/// provider name is the fixed default that GetCacheProviderName falls back to, the location
		/// itself is used.
		/// </summary>
		public string GetDataDirectory()
		{
			string text = GetCacheProviderName();
			if (StringUtil.EqualsIgnoreCase(text, "GoogleAnalytics"))
			{
				return GetLocation();
			}
			return CoreHelpers.CombinePath(GetLocation(), text);
		}

		/// <summary>
		/// Resolves a leading '~' the same way as GetLocation and returns an empty string when no
		/// log file is set.
		/// </summary>
		public string GetLogFile()
		{
			string location = GetConnectionProperty("logfile");
			location = ResolveVirtualPath(location);
			if (location == null)
			{
				return "";
			}
			return location;
		}

		public string GetPseudoColumns()
		{
			string text = GetConnectionProperty("PseudoColumns");
			return text;
		}

		/// <summary>
		/// Finds the web host's HttpContext type by reflection and calls Server.MapPath on the
		/// current context. The type's assembly-qualified name is built from the loaded System.Web
		/// assembly's public key token and the runtime's major.minor version. If that type is not
		/// found, the path comes back unchanged; if there is no current request or any step throws,
		/// the result is null, because the outer catch swallows everything. A bare file name with
		/// no slash is placed under ~/app_data/ first.
		/// </summary>
		private string MapWebPath(string path)
		{
			try
			{
				Assembly assembly = Assembly.LoadWithPartialName("System.Web");
				byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < publicKeyToken.Length; i++)
				{
					// Writes each public-key-token byte as two lowercase hex digits, the form an
					// assembly-qualified name uses.
					stringBuilder.Append(publicKeyToken[i].ToString("x2"));
				}
				string typeName = "System.Web.HttpContext, System.Web, Version=" + Environment.Version.Major + "." + Environment.Version.Minor + ".0.0, Culture=neutral, PublicKeyToken=" + stringBuilder.ToString();
				Type type = Type.GetType(typeName);
				if (type == null)
				{
					return path;
				}
				PropertyInfo property = type.GetProperty("Current");
				object value = property.GetValue(null, null);
				if (value == null)
				{
					return null;
				}
				Type type2 = value.GetType();
				if (type2 == null)
				{
					return null;
				}
				PropertyInfo property2 = type2.GetProperty("Server");
				if (property2 == null)
				{
					return null;
				}
				object value2 = property2.GetValue(value, null);
				if (value2 == null)
				{
					return null;
				}
				type2 = value2.GetType();
				MethodInfo method = type2.GetMethod("MapPath");
				if (!path.Contains("/") && !path.Contains("\\"))
				{
					path = "~/app_data/" + path;
				}
				try
				{
					object obj = method.Invoke(value2, new object[1]
				{
					path
				});
					return obj as string;
				}
				catch (Exception ex2)
				{
					// Reflection wraps the target's exception; the inner one is rethrown here, but
					// the outer catch then discards it and the method returns null.
					if (ex2.InnerException != null)
					{
						throw ex2.InnerException;
					}
					throw ex2;
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Only paths starting with '~' are mapped; if the mapping yields null, the original path
		/// is kept.
		/// </summary>
		private string ResolveVirtualPath(string path)
		{
			if (path != null && path.Length > 0 && path[0] == '~')
			{
				string text = MapWebPath(path);
				if (text != null)
				{
					path = text;
				}
			}
			return path;
		}

		internal string GetWorkingDirectory()
		{
			string text = GetLocation();
			if (text != null)
			{
				return text;
			}
			return Directory.GetCurrentDirectory();
		}

		/// <summary>
		/// Resolves a relative path in this order: empty or rooted paths are returned unchanged;
		/// then a web-mapped path; then the current directory joined with the path, if mustExist is
		/// set and that file exists or if it is a directory; otherwise the folder of the executing
		/// assembly joined with the path. Any exception gives null.
		/// </summary>
		internal string ResolveFilePath(string path, bool mustExist)
		{
			try
			{
				if (CoreHelpers.IsNullOrEmpty(path))
				{
					return path;
				}
				if (CoreHelpers.IsRooted(path))
				{
					return path;
				}
				string text = MapWebPath(path);
				if (text != null)
				{
					return text;
				}
				string result = CoreHelpers.CombinePath(Directory.GetCurrentDirectory(), path);
				if (mustExist && CoreHelpers.FileExists(result))
				{
					return result;
				}
				if (CoreHelpers.IsDirectory(result))
				{
					return result;
				}
				return Path.Combine(Directory.GetParent(Assembly.GetExecutingAssembly().Location).ToString(), path);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Builds the options for cache databases. Explicit properties come first, then the
		/// comma-separated cacheoptions list, whose flags can only switch options on. Whitespace is
		/// removed before splitting, so 'AutoCommit, DropExisting' works. Each known flag calls one
		/// setter, for example AutoCommit calls SetTop and DropExisting calls SetOrdered; unknown
		/// flags are ignored.
		/// </summary>
		private QueryOptions CreateQueryOptions()
		{
			QueryOptions options = new QueryOptions();
			string text = GetUppercaseIdentifierSetting();
			if (text != null && text.Length > 0)
			{
				options.SetEnabled(ParseBool(text));
			}
			text = GetLowercaseIdentifierSetting();
			if (text != null && text.Length > 0)
			{
				options.SetStrict(ParseBool(text));
			}
			text = GetTransactionSize();
			if (text != null && text.Length > 0)
			{
				// A non-numeric cachetransactionsize or cachecommandtimeout becomes 0 instead of
				// failing.
				options.SetRetryCount(ParseIntOrDefault(text, 0));
			}
			text = GetCommandTimeout();
			if (text != null && text.Length > 0)
			{
				options.SetCommandTimeout(ParseIntOrDefault(text, 0));
			}
			// An empty enforceprimarykeys property falls back to the global EnforcePrimaryKeys
			// setting.
			text = GetEnforcePrimaryKeysSetting();
			if (text != null && text.Length > 0)
			{
				options.SetBuffered(ParseBool(text));
			}
			else
			{
				text = ConnectorSetup.ConnectionSettings.GetString("EnforcePrimaryKeys");
				if (text != null && text.Length > 0)
				{
					options.SetBuffered(ParseBool(text));
				}
			}
			text = properties.Get("cacheoptions");
			if (text != null && text.Length > 0)
			{
				text = CoreHelpers.RegexReplace(text, "\\s+", "");
				string[] array = StringUtil.Split(text, ",");
				foreach (string text2 in array)
				{
					if (StringUtil.EqualsIgnoreCase(text2, "AutoCommit"))
					{
						options.SetTop(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "AlterSchema"))
					{
						options.SetDistinct(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "WithTruncate"))
					{
						options.SetNoLock(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "DropExisting"))
					{
						options.SetOrdered(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "EnforcePrimaryKeys"))
					{
						options.SetBuffered(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "ReplaceInvalidDatesWithNull"))
					{
						options.SetCached(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "StoresUppercaseIdentifiers"))
					{
						options.SetEnabled(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "StoresLowercaseIdentifiers"))
					{
						options.SetStrict(true);
					}
					else if (StringUtil.EqualsIgnoreCase(text2, "ContinueOnError"))
					{
						options.SetPooled(true);
					}
				}
			}
			return options;
		}

		public void SetConnectionProperty(string name, string value)
		{
			StoreConnectionProperty(name, value);
		}

		/// <summary>
		/// Normalizes the name by lowercasing it and removing all whitespace, so 'Cache Location'
		/// is stored as 'cachelocation'. A null value is not stored and does not remove an existing
		/// entry. Only the exact names 'uid' and 'pwd', as passed, are also copied to 'user' and
		/// 'password', so 'UID' gets no alias.
		/// </summary>
		public void StoreConnectionProperty(string name, string value)
		{
			string text = name.ToLower();
			text = CoreHelpers.RegexReplace(text, "\\s+", "");
			if (properties == null)
			{
				properties = new EntryMap<string, string>();
			}
			if (value != null)
			{
				properties.Put(text, value);
				if (name.Equals("uid"))
				{
					properties.Put("user", value);
				}
				if (name.Equals("pwd"))
				{
					properties.Put("password", value);
				}
			}
			// Once a signature exists, it is rebuilt so that the shared schema caches are keyed by
			// the new values.
			if (!CoreHelpers.IsNullOrEmpty(connectionSignature))
			{
				connectionSignature = BuildConnectionString(true);
			}
		}

		/// <summary>
		/// Lowercases the name but does not remove whitespace, so callers must pass the compact
		/// form, for example 'cachelocation'.
		/// </summary>
		public string GetConnectionProperty(string name)
		{
			string text = properties.Get(name.ToLower());
			return text;
		}

		/// <summary>
		/// Each of other, applicationsettings and profilesettings may hold a nested connection
		/// string. Their pairs are stored as ordinary properties in that order, so a later source
		/// overwrites an earlier one for the same key.
		/// </summary>
		public void LoadOtherSettings()
		{
			if (properties.ContainsKey("other"))
			{
				ParseConnectionString(properties.Get("other"));
			}
			if (properties.ContainsKey("applicationsettings"))
			{
				ParseConnectionString(properties.Get("applicationsettings"));
			}
			if (properties.ContainsKey("profilesettings"))
			{
				ParseConnectionString(properties.Get("profilesettings"));
			}
		}

		/// <summary>
		/// Each parsed pair goes through StoreConnectionProperty, so names are normalized and the
		/// signature is refreshed when it already exists.
		/// </summary>
		public void ParseConnectionString(string connectionString)
		{
			NameTable val = DataTypeHelper.ParseOptions(connectionString);
			ArrayListEnumerator val2 = val.KeyIterator();
			while (val2.HasMore())
			{
				string text = (string)val2.NextItem();
				StoreConnectionProperty(text, (string)val.Get(text));
			}
		}

		/// <summary>
		/// Reads the file named by runtimesettings and parses its lines as one connection string,
		/// so a file of Name=Value lines overrides existing properties. An unset property does
		/// nothing, and a missing file raises ConnectionException.
		/// </summary>
		public void LoadRuntimeSettings()
		{
			string text = properties.Get("runtimesettings");
			if (text == null || text.Length <= 0)
			{
				return;
			}
			FileHandle val = new FileHandle(text);
			if (!val.Exists())
			{
				throw CacheErrors.Create("ConnectionException", "Loading runtime settings failed. The file specified does not exist. File: {0}.", text);
			}
			string text2 = CoreHelpers.ReadAllText(text);
			int i;
			for (i = 0; i < text2.Length && char.IsWhiteSpace(text2[i]); i++)
			{
			}
			int num = text2.Length - 1;
			while (num > i && char.IsWhiteSpace(text2[num]))
			{
				num--;
			}
			// CRLF is replaced before LF so each line break gives one ';', not two; for example
			// 'a=1\r\nb=2' becomes 'a=1;b=2'.
			text2 = StringUtil.Substring(text2, i, num + 1).Replace("\r\n", "\n").Replace("\n", ";");
			NameTable val2 = DataTypeHelper.ParseOptions(text2);
			ArrayListEnumerator val3 = val2.KeyIterator();
			while (val3.HasMore())
			{
				string text3 = (string)val3.NextItem();
				SetConnectionProperty(text3, (string)val2.Get(text3));
			}
		}

		/// <summary>
		/// Runs only when the global HasDynamicProperty flag is set. Each input parameter declared
		/// by sys_connect gets an entry, named in lowercase without whitespace, holding its
		/// declared default or an empty string, unless the user already set it. The map is written
		/// directly, so the signature is not rebuilt here.
		/// </summary>
		public void LoadDynamicProperties()
		{
			if (!ConnectorSetup.ConnectionSettings.GetBool("HasDynamicProperty"))
			{
				return;
			}
			ItemList<ColumnInfo2> val = GetInputParameters();
			using (EntryEnumerator<ColumnInfo2> val2 = val.ToEnumerator())
			{
				while (((IEnumerator)val2).MoveNext())
				{
					ColumnInfo2 current = val2.Current;
					string text = current.GetAttribute("info:name");
					if (text != null)
					{
						text = CoreHelpers.RegexReplace(text.ToLower(), "\\s+", "");
						if (!properties.ContainsKey(text))
						{
							string text2 = current.GetAttribute("info:default");
							properties.Put(text, (text2 == null) ? "" : text2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns an empty list when sys_connect.rsd is neither on disk in the data directory nor
		/// in the schema file cache. Otherwise it returns the script's info rows whose info:type is
		/// 'input', in any case.
		/// </summary>
		public ItemList<ColumnInfo2> GetInputParameters()
		{
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			string text = "sys_connect.rsd";
			if (!CoreHelpers.FileExists(CoreHelpers.CombinePath(GetDataDirectory(), text)) && !GetSchemaFileCache().HasSchema(text))
			{
				return val;
			}
			ItemList<ColumnInfo2> val2 = GetSchemaTables("sys_connect", true);
			using (EntryEnumerator<ColumnInfo2> val3 = val2.ToEnumerator())
			{
				while (((IEnumerator)val3).MoveNext())
				{
					ColumnInfo2 current = val3.Current;
					string text2 = null;
					if ((text2 = current.GetAttribute("info:type")) != null && StringUtil.EqualsIgnoreCase(text2, "input"))
					{
						val.Add(current);
					}
				}
			}
			return val;
		}

		/// <summary>
		/// Defaults to the embedded SQLite provider when cacheprovider is unset.
		/// </summary>
		public string GetCacheProvider()
		{
			string text = null;
			text = GetConnectionProperty("cacheprovider");
			if (text == null || text.Length <= 0)
			{
				return "Community.CsharpSqlite.SQLiteClient.SqliteConnection";
			}
			return text;
		}

		/// <summary>
		/// An explicit cacheconnection wins. Otherwise, only for the default SQLite provider, a
		/// connection string is built from cachelocation, or from a default location that is stored
		/// back as cachelocation so later calls reuse it. A directory gets cache.db appended, so
		/// C:\data becomes 'data source=file:C:\data\cache.db'. Other providers without
		/// cacheconnection get the empty value, which InitializeConnection rejects.
		/// </summary>
		public string GetCacheConnectionString()
		{
			string text = GetConnectionProperty("cacheconnection");
			if (CoreHelpers.IsNullOrEmpty(text) && GetCacheProvider().ToLower().Equals("Community.CsharpSqlite.SQLiteClient.SqliteConnection".ToLower()))
			{
				text = GetCacheLocation();
				if (CoreHelpers.IsNullOrEmpty(text))
				{
					usesDefaultCacheLocation = true;
					text = CreateDefaultCacheLocation();
					StoreConnectionProperty("cachelocation", text);
				}
				if (Directory.Exists(text))
				{
					text = text + "\\" + cacheFileName;
				}
				text = "data source=file:" + text;
			}
			return text;
		}

		/// <summary>
		/// Throws ConnectionException when a non-empty location resolves to a full path that
		/// CoreHelpers.FileExists does not accept.
		/// </summary>
		private void ValidateLocation()
		{
			string location = GetLocation();
			if (!CoreHelpers.IsNullOrEmpty(location))
			{
				string text = CoreHelpers.GetFullPathSafe(location);
				if (!CoreHelpers.FileExists(text))
				{
					throw CacheErrors.Create("ConnectionException", "The file or the folder provided in the connection string does not exist. Location: {0}", location);
				}
			}
		}

		/// <summary>
		/// Prefers cache.db under the full location path. Otherwise it checks whether a file named
		/// after the executing assembly plus '.db' can be opened for reading and writing next to
		/// it, and returns that path on success. If the assembly is in the global assembly cache,
		/// or the check fails, the file goes in a folder under the user's application data
		/// directory, which is created when missing. The result is an empty string if that fails
		/// too.
		/// </summary>
		internal string CreateDefaultCacheLocation()
		{
			ValidateLocation();
			string text = "";
			string text2 = GetLocation();
			string text3 = CoreHelpers.GetFullPathSafe(text2);
			string text4 = ResolveFilePath(GetLocation(), false);
			if (!CoreHelpers.IsNullOrEmpty(text3))
			{
				return CoreHelpers.CombinePath(text3, cacheFileName);
			}
			if (!CoreHelpers.IsNullOrEmpty(text4))
			{
				CoreHelpers.CombinePath(text4, cacheFileName);
			}
			string text5 = "cache.db";
			bool flag = false;
			FileStream fileStream = null;
			try
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				text5 = executingAssembly.GetName().Name + ".db";
				if (!executingAssembly.GlobalAssemblyCache)
				{
					text = ResolveFilePath(text5, true);
					fileStream = File.Open(text, FileMode.OpenOrCreate, FileAccess.ReadWrite);
					flag = true;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// The check file is closed and deleted in every case, so the check leaves no file
				// behind.
				if (fileStream != null)
				{
					fileStream.Close();
					try
					{
						File.Delete(text);
					}
					catch
					{
					}
				}
			}
			if (!flag)
			{
				try
				{
					string text6 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelmeTro");
					text = Path.Combine(text6, text5);
					if (!Directory.Exists(text6))
					{
						Directory.CreateDirectory(text6);
					}
				}
				catch (Exception)
				{
					text = "";
				}
			}
			return text;
		}

		public string GetCacheLocation()
		{
			string location = GetConnectionProperty("cachelocation");
			location = ResolveVirtualPath(location);
			return location;
		}

		/// <summary>
		/// Null, empty or unparsable values give false instead of throwing.
		/// </summary>
		private bool ParseBool(string value)
		{
			bool result = false;
			try
			{
				result = BoolParser.ParseBool(value);
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Returns defaultValue when int.Parse throws for null, non-numeric or overflowing text.
		/// </summary>
		private int ParseIntOrDefault(string value, int defaultValue)
		{
			int result = defaultValue;
			try
			{
				result = int.Parse(value);
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// When true, the schema lookups below read from and write to tables in the cache database
		/// before they run metadata scripts.
		/// </summary>
		public bool IsCacheMetadataEnabled()
		{
			bool result = GetBoolSetting("cachemetadata", false);
			return result;
		}

		public bool ReplaceInvalidDatesWithNull()
		{
			try
			{
				GetBoolSetting("replaceinvaliddateswithnull", false);
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Defaults to true when the property is unset; a value that cannot be parsed gives false
		/// through ParseBool.
		/// </summary>
		public bool AreMultipleSyncsEnabled()
		{
			string text = GetConnectionProperty("enablemultiplesyncs");
			bool result = true;
			if (text != null && text.Length > 0)
			{
				result = ParseBool(text);
			}
			return result;
		}

		public string GetUppercaseIdentifierSetting()
		{
			string text = properties.Get("storesuppercaseidentifiers");
			return text;
		}

		public string GetLowercaseIdentifierSetting()
		{
			string text = properties.Get("storeslowercaseidentifiers");
			return text;
		}

		public string GetEnforcePrimaryKeysSetting()
		{
			string text = properties.Get("enforceprimarykeys");
			return text;
		}

		public string GetTransactionSize()
		{
			string text = properties.Get("cachetransactionsize");
			return text;
		}

		public string GetCommandTimeout()
		{
			string text = properties.Get("cachecommandtimeout");
			return text;
		}

		/// <summary>
		/// Falls back to 2000 when defaultcolumnsize is unset or empty.
		/// </summary>
		public int GetDefaultColumnSize()
		{
			string text = properties.Get("defaultcolumnsize");
			if (text == null || text.Length <= 0)
			{
				text = "2000";
			}
			return DataTypeHelper.ParseInt(text);
		}

		public bool IsOffline()
		{
			bool result = ParseBool(GetConnectionProperty("offline"));
			return result;
		}

		internal ItemList<ColumnInfo2> GetTableSchema(string table)
		{
			ItemList<ColumnInfo2> result = GetColumnSchema(table);
			return result;
		}

		/// <summary>
		/// Falls back to the fixed default provider name when no schema name applies;
		/// GetDataDirectory treats that name specially.
		/// </summary>
		public string GetCacheProviderName()
		{
			string text = GetSchemaName();
			if (text == null || text.Length <= 0)
			{
				return "GoogleAnalytics";
			}
			return text;
		}

		/// <summary>
		/// Empty unless the global AllowMultipleSchemas flag is set; then the schema property is
		/// used, or profile when schema is empty.
		/// </summary>
		private string GetSchemaName()
		{
			if (!ConnectorSetup.ConnectionSettings.GetBool("AllowMultipleSchemas"))
			{
				return "";
			}
			string text = GetConnectionProperty("schema");
			if (text == null || text.Length <= 0)
			{
				text = GetConnectionProperty("profile");
			}
			return text;
		}

		/// <summary>
		/// Bound to the provider name on first use; ResetConnection clears it so a reopened
		/// connection binds again.
		/// </summary>
		public SchemaCache GetSchemaFileCache()
		{
			if (schemaCache == null)
			{
				schemaCache = SchemaCache.ForProvider(GetCacheProviderName());
			}
			return schemaCache;
		}

		/// <summary>
		/// Defaults to 1, and a ScriptException from parsing also gives 1.
		/// </summary>
		public int GetVerbosity()
		{
			int result = 1;
			try
			{
				string text = GetConnectionProperty("verbosity");
				if (text != null && !text.Equals(""))
				{
					result = CoreHelpers.ParseIntOrDefault(GetConnectionProperty("verbosity"), 1);
				}
			}
			catch (ScriptException)
			{
				result = 1;
			}
			return result;
		}

		public string GetMaxLogFileSize()
		{
			string text = GetConnectionProperty("maxlogfilesize");
			return text;
		}

		/// <summary>
		/// Seeds _userconnection with this instance's hash code, so log lines can be told apart by
		/// connection.
		/// </summary>
		public CacheConnection()
		{
			SetConnectionProperty("_userconnection", string.Concat((object)GetHashCode()));
		}

		/// <summary>
		/// Returns the same lock object for every name that is equal after uppercasing, creating it
		/// under syncRoot the first time.
		/// </summary>
		private object GetTableLock(string table)
		{
			Monitor.Enter(syncRoot);
			try
			{
				string key = table.ToUpper();
				object obj;
				if (tableLocks.Contains(key))
				{
					obj = tableLocks.Get(key);
				}
				else
				{
					obj = new object();
					tableLocks.Put(key, obj);
				}
				return obj;
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Builds the column list using the pseudocolumns connection property as the rule set.
		/// </summary>
		public ItemList<ColumnInfo2> GetTableList(string table)
		{
			ItemList<ColumnInfo2> result = GetTableInfo(table, GetPseudoColumns());
			return result;
		}

		public ItemList<ColumnInfo2> GetTableInfo(string table, string pseudoColumns)
		{
			ItemList<ColumnInfo2> val = GetSchemaTables(table, true);
			return BuildColumnList(table, val, pseudoColumns);
		}

		/// <summary>
		/// Turns a data script's info rows into column schema rows. A row is kept when info:type is
		/// OUTPUT or DATA, or INPUT where MetadataBuilder.IsColumnDenied holds for the
		/// pseudo-column rules. Names containing '*' are skipped unless pseudoColumns is exactly
		/// '*=*'. Missing datatypes default to string before the ignore, size and scale
		/// adjustments.
		/// </summary>
		public ItemList<ColumnInfo2> BuildColumnList(string table, ItemList<ColumnInfo2> items, string pseudoColumns)
		{
			ItemList<ColumnRule> val = MetadataBuilder.SelectRules(pseudoColumns, table);
			ItemList<ColumnInfo2> val2 = new ItemList<ColumnInfo2>();
			ItemList<ColumnInfo2> val3 = new ItemList<ColumnInfo2>();
			int num = 0;
			int num2 = 0;
			while (num2 < items.Size())
			{
				string text = "false";
				ColumnInfo2 val4 = items.ItemAt(num2);
				string text2 = val4.GetAttribute("info:type").ToUpper();
				if (!text2.Equals("OUTPUT") && !text2.Equals("DATA") && (!text2.Equals("INPUT") || !MetadataBuilder.IsColumnDenied(val, val4)))
				{
					num2++;
					continue;
				}
				string text3 = val4.GetAttribute("info:name");
				if (text3.Contains("*") && !"*=*".Equals(pseudoColumns))
				{
					num2++;
					continue;
				}
				// A trailing '#' marks a list column: 'Tags#' becomes column 'Tags' with islist
				// 'true'.
				if (text3.EndsWith("#"))
				{
					text3 = StringUtil.Substring(text3, 0, text3.Length - 1);
					text = "true";
				}
				string text4 = val4.GetAttribute("info:datatype");
				if (text4 == null || text4.Equals(""))
				{
					text4 = "string";
				}
				text4 = MapIgnoredType(text4);
				bool flag = CoreHelpers.ParseBoolOrDefault(val4.GetAttribute("info:iskey"), false);
				bool flag3 = CoreHelpers.ParseBoolOrDefault(val4.GetAttribute("info:isreadonly"), false);
				string text5 = val4.GetAttribute("info:isnullable");
				string text6 = val4.GetAttribute("info:description");
				if (text6 == null || text6.Length <= 0)
				{
					text6 = text3;
				}
				string text7 = val4.GetAttribute("info:properties");
				string text8 = val4.GetAttribute("info:columnsize");
				// Size is adjusted before scale because AdjustScale clamps the scale against the
				// adjusted size.
				text8 = AdjustColumnSize(text8, text4);
				string text9 = val4.GetAttribute("info:scale");
				text9 = AdjustScale(text8, text9, text4);
				string text10 = val4.GetAttribute("IsOwnedByDB");
				bool flag2 = CoreHelpers.ParseBoolOrDefault(val4.GetAttribute("IsHidden"), false);
				// The ordinal counts only kept columns, so skipped rows leave no gaps.
				ColumnInfo2 val5 = MetadataBuilder.BuildColumnRow(table, text3, text8, num++, text4, flag, flag3, text5, text6, text7, text9, false, text10, flag2);
				val5.SetAttribute("islist", text);
				val5.SetAttribute("info:type", text2);
				if (flag)
				{
					val3.Add(val5);
				}
				string text11 = val4.GetAttribute("info:other");
				if (text11 != null)
				{
					val5.SetAttribute("other", text11);
				}
				string text12 = val4.GetAttribute("info:alias");
				if (text12 != null)
				{
					val5.SetAttribute("alias", text12);
				}
				string text13 = val4.GetAttribute("info:required");
				if (text13 != null)
				{
					val5.SetAttribute("required", text13);
				}
				string text14 = val4.GetAttribute("info:references");
				if (text14 != null)
				{
					val5.SetAttribute("references", text14);
				}
				// Every attribute whose name starts with 'other:' is copied to the new row under
				// the same name.
				string[] array = val4.GetMatchingNames("other:*");
				for (int i = 0; i < array.Length; i++)
				{
					val5.SetAttribute(array[i], val4.GetAttribute(array[i]));
				}
				val2.Add(val5);
				num2++;
			}
			// When more than one column is a key, each key column gets IsUnique 'false', since no
			// single one of them identifies a row.
			if (val3.Size() > 1)
			{
				using (EntryEnumerator<ColumnInfo2> val6 = val3.ToEnumerator())
				{
					while (((IEnumerator)val6).MoveNext())
					{
						val6.Current.SetAttribute("IsUnique", "false");
					}
				}
			}
			return val2;
		}

		/// <summary>
		/// Returns the procedure-kind entries, which GetFilteredTables builds from non-.rsd
		/// scripts.
		/// </summary>
		public ItemList<ColumnInfo2> GetAllTables()
		{
			ItemList<ColumnInfo2> result = GetTablesOfKind(LookupMode.Procedure);
			return result;
		}

		public ItemList<ColumnInfo2> GetSchemaTables(string name, bool isData)
		{
			NameTable val = new NameTable();
			val.Put("@info", "1");
			string text = GetSchemaPath(name, isData);
			ItemList<ColumnInfo2> result = ColumnHelper.ToRowList(ExecuteRequest(text, val, 1, CallMode.Info));
			return result;
		}

		/// <summary>
		/// Runs the given script path in info mode and returns its info rows.
		/// </summary>
		public ItemList<ColumnInfo2> GetProcedureResults(string script)
		{
			NameTable val = new NameTable();
			val.Put("@info", "1");
			ItemList<ColumnInfo2> result = ColumnHelper.ToRowList(ExecuteRequest(script, val, 1, CallMode.Info));
			return result;
		}

		/// <summary>
		/// Uses the named script when it exists on disk or in the schema file cache, when this is
		/// not a data request, or when there is no system data script. Otherwise it falls back to
		/// sys_data.rsd. The one-element array works as an out flag telling the caller which case
		/// applied.
		/// </summary>
		public string GetSchemaFilePath(string name, bool isData, bool[] usesSystemData)
		{
			string text = name + ".rsd";
			string text2 = CoreHelpers.CombinePath(GetDataDirectory(), text);
			bool num = new FileHandle(text2).Exists() || GetSchemaFileCache().HasSchema(text);
			if (num || !isData || !MetadataBuilder.HasSystemData(GetDataDirectory(), GetSchemaFileCache()))
			{
				usesSystemData[0] = false;
				return GetSchemaPath(name, isData);
			}
			usesSystemData[0] = true;
			return CoreHelpers.CombinePath(GetDataDirectory(), "sys_data.rsd");
		}

		/// <summary>
		/// Clears and refills the per-query maps from the SELECT, or from the SELECT inside an
		/// INSERT. Function arguments become FunctionInvocations built with the raw column list of
		/// the source table, fetched at most once per call. Constant arguments are stored by their
		/// value. Both maps are keyed by uppercased argument text, which GetColumnRule and
		/// GetColumnDefault look up.
		/// </summary>
		public void LoadColumnRules(QueryDefinition query)
		{
			functionCalls.Clear();
			parameterValues.Clear();
			ItemList<SqlArgument> val = null;
			string text = "";
			if (query.GetSelect() != null)
			{
				val = query.GetSelect().Arguments;
				text = query.GetSelect().TableName;
			}
			else if (query.GetInsert() != null && query.GetInsert().Select != null)
			{
				val = query.GetInsert().Select.Arguments;
				text = query.GetInsert().Select.TableName;
			}
			if (val == null)
			{
				return;
			}
			ItemList<ColumnInfo2> val2 = null;
			using (EntryEnumerator<SqlArgument> val3 = val.ToEnumerator())
			{
				while (((IEnumerator)val3).MoveNext())
				{
					SqlArgument val4 = val3.Current;
					if (val4 is SqlFunction2)
					{
						if (val2 == null && !CoreHelpers.IsNullOrEmpty(text))
						{
							val2 = GetColumnsWithMode(text, MetadataQueryBuilder.LookupMode.Raw);
						}
						functionCalls.Put(val4.Text.ToUpper(), FunctionInvocation.Create((SqlFunction2)val4, IdentityScope, text, val2));
					}
					else if (val4.Kind == ItemKind.Constant)
					{
						parameterValues.Put(val4.Text.ToUpper(), val4.Value);
					}
				}
			}
		}

		/// <summary>
		/// Case-insensitive lookup through the uppercased key; returns null for names not seen by
		/// the last LoadColumnRules.
		/// </summary>
		public FunctionInvocation GetColumnRule(string name)
		{
			string text = name.ToUpper();
			if (functionCalls.ContainsKey(text))
			{
				return functionCalls.Get(text);
			}
			return null;
		}

		public SqlToken GetColumnDefault(string name)
		{
			string text = name.ToUpper();
			if (parameterValues.ContainsKey(text))
			{
				return parameterValues.Get(text);
			}
			return null;
		}

		/// <summary>
		/// A name that already contains a dot is used as it is; otherwise .rsd is appended for data
		/// scripts and .rsb for others, so ('Accounts', true) gives '&lt;data
		/// dir&gt;/Accounts.rsd'.
		/// </summary>
		public string GetSchemaPath(string name, bool isData)
		{
			if (name.IndexOf('.') >= 0)
			{
				return CombinePath(GetDataDirectory(), name);
			}
			return CombinePath(GetDataDirectory(), name) + (isData ? ".rsd" : ".rsb");
		}

		/// <summary>
		/// Joins with '/' after dropping one trailing '/' and a trailing 'db.rsc' from the base
		/// path. A name starting with '/' is appended directly, and an empty base returns the name
		/// alone, so ('dir/', 'a.rsd') gives 'dir/a.rsd'.
		/// </summary>
		public static string CombinePath(string path, string name)
		{
			if (path.EndsWith("/"))
			{
				path = StringUtil.Substring(path, 0, path.Length - 1);
			}
			if (path.EndsWith("db.rsc"))
			{
				path = StringUtil.Substring(path, 0, path.Length - "db.rsc".Length);
			}
			if (name.StartsWith("/"))
			{
				return path + name;
			}
			if (!CoreHelpers.IsNullOrEmpty(path))
			{
				return path + "/" + name;
			}
			return name;
		}

		/// <summary>
		/// Chooses the folder from which the provider connection loads assemblies: the location
		/// itself when it holds any .dll, otherwise its bin subfolder when that holds any. The
		/// folder is null otherwise, including when the check throws. The provider connection is
		/// created in every case, with the shared formatter types.
		/// </summary>
		internal void InitializeCacheFolder()
		{
			string text = null;
			try
			{
				string text2 = CoreHelpers.GetFullPathSafe(GetLocation());
				if (!CoreHelpers.IsNullOrEmpty(text2))
				{
					string text3 = CoreHelpers.CombinePath(text2, "bin");
					if (CoreHelpers.GetFilesMatching(text2, "*.dll").Length != 0)
					{
						text = text2;
					}
					else if (CoreHelpers.IsDirectory(text3) && CoreHelpers.GetFilesMatching(text3, "*.dll").Length != 0)
					{
						text = text3;
					}
				}
			}
			catch (Exception)
			{
			}
			providerConnection = new DataConnection(null, text, GetFormatterTypes());
		}

		/// <summary>
		/// A flag-form option reads the current value back as text; an option with a value sets it
		/// and returns an empty string. Unknown option names are ignored.
		/// </summary>
		internal string ProcessConnectionOption(CommandLineOption option)
		{
			if (option.MatchesName("Timeout"))
			{
				if (option.IsFlag())
				{
					return CoreHelpers.IntToString(GetTimeout());
				}
				SetTimeout(option.GetIntValue());
			}
			else if (option.MatchesName("FlatProcedureResults"))
			{
				if (option.IsFlag())
				{
					return GetFlatProcedureResults() ? "True" : "False";
				}
				SetFlatProcedureResults(option.GetBoolValue());
			}
			return "";
		}

		/// <summary>
		/// When replication is enabled, starts a change set whose id is the current local time from
		/// year to milliseconds, joined by underscores. Writes go to '&lt;id&gt;.log.tmp' in the
		/// replication log folder, which is created if needed; EndChangeSet later renames or
		/// deletes that file. A failure to open the file raises ScriptException.
		/// </summary>
		public void BeginChangeSet(string table, ColumnLoader loader, bool isNew)
		{
			if (!IsReplicationEnabled())
			{
				return;
			}
			changeSetId = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff");
			string text = GetStringSetting("replicationlogfolder", "");
			new FileHandle(text).EnsureDirectory();
			string text2 = CoreHelpers.CombinePath(text, changeSetId + ".log.tmp");
			try
			{
				changeLogWriter = new StreamWriter(text2, true);
			}
			catch (Exception ex)
			{
				throw new ScriptException("fireBeginChangeSet", CoreHelpers.GetExceptionMessage(ex));
			}
		}

		/// <summary>
		/// Closes the writer, then renames the .tmp file to .log on commit, so only committed
		/// change sets end in .log, or deletes it on rollback. Errors are logged, not thrown. The
		/// writer is cleared in every case, so Fire calls do nothing until the next BeginChangeSet.
		/// </summary>
		public void EndChangeSet(string table, bool commit)
		{
			if (IsReplicationEnabled() && changeLogWriter != null)
			{
				try
				{
					try
					{
						changeLogWriter.Close();
						string text = CoreHelpers.CombinePath(GetStringSetting("replicationlogfolder", ""), changeSetId + ".log.tmp");
						string text2 = CoreHelpers.CombinePath(GetStringSetting("replicationlogfolder", ""), changeSetId + ".log");
						if (commit)
						{
							File.Move(text, text2);
						}
						else
						{
							CoreHelpers.DeleteFile(text);
						}
					}
					catch (Exception ex)
					{
						Log("FireEndChangeSet: " + CoreHelpers.GetExceptionMessage(ex), 1);
					}
				}
				finally
				{
					changeLogWriter = null;
				}
			}
		}

		public void FireInsert(string table, CacheRequest request)
		{
			WriteUpsert(table, request);
		}

		public void FireUpdate(string table, CacheRequest request)
		{
			WriteUpsert(table, request);
		}

		/// <summary>
		/// Writes one 'INSERT OR REPLACE INTO [table] (cols) VALUES (vals);' line. Column names and
		/// CLR types come from the request's schema table in row order, and values are read by the
		/// same index, so column i pairs with GetValue(i).
		/// </summary>
		private void WriteUpsert(string table, CacheRequest request)
		{
			if (!IsReplicationEnabled() || changeLogWriter == null)
			{
				return;
			}
			TextBuilder val = new TextBuilder();
			TextBuilder val2 = new TextBuilder();
			DataTable val3 = request.GetSchemaTable();
			for (int i = 0; i < val3.Rows.Count; i++)
			{
				if (i > 0)
				{
					val2.Append(",");
					val.Append(",");
				}
				DataRow val4 = val3.Rows[i];
				val.Append(val4["ColumnName"] as string);
				val2.Append(NormalizeValue(request.GetValue(i), DataTypeHelper.GetTypeName(val4["SystemDataType"] as Type)));
			}
			try
			{
				changeLogWriter.Write("INSERT OR REPLACE INTO [" + table + "] (" + val.ToString() + ") VALUES (" + val2.ToString() + ");" + CoreHelpers.NewLineText);
			}
			catch (Exception ex)
			{
				throw new ScriptException("fireInsertOrUpdate", CoreHelpers.GetExceptionMessage(ex));
			}
		}

		/// <summary>
		/// Uses only the first schema column and value 0 as the key, writing for example 'DELETE
		/// FROM [T] WHERE Id=5;'.
		/// </summary>
		public void FireDelete(string table, CacheRequest request)
		{
			if (!IsReplicationEnabled() || changeLogWriter == null)
			{
				return;
			}
			string text = null;
			string text2 = null;
			DataRow val = request.GetSchemaTable().Rows[0];
			text = val["ColumnName"] as string;
			text2 = NormalizeValue(request.GetValue(0), DataTypeHelper.GetTypeName(val["SystemDataType"] as Type));
			try
			{
				changeLogWriter.Write("DELETE FROM [" + table + "] WHERE " + text + "=" + text2 + ";" + CoreHelpers.NewLineText);
			}
			catch (Exception ex)
			{
				throw new ScriptException("fireDelete", CoreHelpers.GetExceptionMessage(ex));
			}
		}

		/// <summary>
		/// Only messages whose kind equals 3 are copied into the change log, each written as it is
		/// and followed by ';'.
		/// </summary>
		public void FireInfo(int kind, string message)
		{
			if (kind != 3 || changeLogWriter == null || !IsReplicationEnabled())
			{
				return;
			}
			try
			{
				changeLogWriter.Write(message + ";" + CoreHelpers.NewLineText);
			}
			catch (Exception ex)
			{
				throw new ScriptException("fireInfo", CoreHelpers.GetExceptionMessage(ex));
			}
		}

		/// <summary>
		/// Renders a value as a SQL literal for the change log. Null becomes NULL, and an empty
		/// string or the text NULL in any case passes through unquoted. Booleans become 1 or 0.
		/// Datetimes are parsed, as UTC when they end in 'Z', reformatted and then quoted. Strings
		/// are quoted by EncodeSqlString. Other types such as numbers keep their ToString text, and
		/// a missing type name counts as string.
		/// </summary>
		private string NormalizeValue(object value, string dataType)
		{
			string text = "";
			if (value == null)
			{
				text = "NULL";
			}
			else
			{
				text = value.ToString();
			}
			if (!CoreHelpers.IsNullOrEmpty(text) && !StringUtil.EqualsIgnoreCase(text, "NULL"))
			{
				if (CoreHelpers.IsNullOrEmpty(dataType))
				{
					dataType = "string";
				}
				else
				{
					dataType = dataType.ToLower();
				}
				if (dataType.Equals("boolean"))
				{
					if (text.ToLower().Equals("true"))
					{
						text = "1";
					}
					else if (text.ToLower().Equals("false"))
					{
						text = "0";
					}
				}
				else if (dataType.Equals("datetime"))
				{
					try
					{
						bool utc = false;
						if (text.EndsWith("Z"))
						{
							utc = true;
						}
						text = EncodeSqlString(SmartDate.ParseWithCurrentCulture(text, utc, true).Format(""));
					}
					catch (Exception ex)
					{
						throw new ScriptException("normalizeValue", CoreHelpers.GetExceptionMessage(ex));
					}
				}
				else if (dataType.Equals("string"))
				{
					text = EncodeSqlString(text);
				}
			}
			return text;
		}

		/// <summary>
		/// Builds a SQL string expression in which ordinary characters go into quoted runs, while
		/// tab, newline, carriage return, single quote and semicolon become hex literals, all
		/// joined with '||'. Quotes and statement separators therefore never appear inside quoted
		/// text, and each statement stays on one log line. For example, it's becomes 'it' || x'27'
		/// || 's'. An empty input gives an empty result, not ''.
		/// </summary>
		private string EncodeSqlString(string value)
		{
			string text = "||";
			string text2 = "";
			bool flag = false;
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				switch (c)
				{
					case '\t':
					case '\n':
					case '\r':
					case '\'':
					case ';':
					// Closes the open quoted run before emitting the hex literal.
					if (flag)
					{
						text2 += "' ";
						flag = false;
					}
					if (text2.Length > 0)
					{
						text2 = text2 + text + " ";
					}
					text2 = text2 + EncodeHexChar(c) + " ";
					break;
					default:
					// Opens a new quoted run, joined with '||' when something came before it.
					if (!flag)
					{
						if (text2.Length > 0)
						{
							text2 = text2 + text + " ";
						}
						text2 += "'";
						flag = true;
					}
					text2 = string.Concat((object)text2, (object)c);
					break;
				}
			}
			if (flag)
			{
				text2 += "'";
			}
			return text2;
		}

		/// <summary>
		/// Splits the character's low byte into its high and low nibble, so ';' (0x3B) gives x'3B'.
		/// </summary>
		private string EncodeHexChar(char value)
		{
			byte b = (byte)value;
			return "x'" + HexDigits[(b >> 4) & 0xF] + HexDigits[b & 0xF] + "'";
		}

		public void Close()
		{
			CloseConnection();
		}

		/// <summary>
		/// Compares the lowercased extension, so 'A.RSD' also counts as an .rsd file.
		/// </summary>
		protected internal bool IsRsdFile(string fileName)
		{
			return GetExtensionLower(fileName).Equals(".rsd");
		}

		public ItemList<ColumnInfo2> GetViews(string table)
		{
			return GetSchemaWithOptions(LookupMode.View, table, false, false);
		}

		public ItemList<ColumnInfo2> GetTables(string table)
		{
			return GetSchemaWithOptions(LookupMode.Table, table, false, false);
		}

		/// <summary>
		/// Does nothing when a query processor is attached. Otherwise it runs sys_connect in
		/// Connect mode, using a compiled operation registered for that path in
		/// ConnectorSetup.ExtraOperationTypes if there is one, and the script if not. Throws when
		/// the provider has no sys_connect script.
		/// </summary>
		public void TestConnection()
		{
			if (queryProcessor != null)
			{
				return;
			}
			string text = "sys_connect.rsd";
			if (CoreHelpers.FileExists(CoreHelpers.CombinePath(GetDataDirectory(), text)) || GetSchemaFileCache().HasSchema(text))
			{
				string text2 = CoreHelpers.CombinePath(GetDataDirectory(), text);
				IReportOperation js = null;
				if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(text2))
				{
					js = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(text2));
				}
				if (js == null)
				{
					ExecuteRequest(text2, null, 0, CallMode.Connect);
				}
				else
				{
					ExecuteRequestObject(js, null, 0, CallMode.Connect);
				}
				return;
			}
			throw CacheErrors.Create("ConnectionException", "This provider does not support testing connections.");
		}

		private string GetExtensionLower(string fileName)
		{
			string text = GetExtension(fileName);
			return (text != null) ? text.ToLower() : text;
		}

		/// <summary>
		/// Returns the text from the last '.' onward, an empty string when there is no dot, and
		/// null for null; 'a.b.RSD' gives '.RSD'.
		/// </summary>
		private string GetExtension(string fileName)
		{
			if (fileName == null)
			{
				return null;
			}
			int num = fileName.LastIndexOf(".");
			if (num == -1)
			{
				return "";
			}
			return StringUtil.Substring(fileName, num, fileName.Length);
		}

		/// <summary>
		/// Replication is on whenever replicationlogfolder is non-empty.
		/// </summary>
		private bool IsReplicationEnabled()
		{
			bool result = false;
			try
			{
				result = !CoreHelpers.IsNullOrEmpty(GetStringSetting("replicationlogfolder", ""));
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Returns defaultValue for a missing, empty or unparsable value.
		/// </summary>
		public bool GetBoolSetting(string name, bool defaultValue)
		{
			try
			{
				string text = properties.Get(name.ToLower());
				if (text == null || text.Length <= 0)
				{
					return defaultValue;
				}
				return BoolParser.ParseBool(text);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Only a missing entry gives the default; a stored empty string is returned as empty.
		/// </summary>
		public string GetStringSetting(string name, string defaultValue)
		{
			string text = properties.Get(name.ToLower());
			string result = text ?? defaultValue;
			return result;
		}

		public ItemList<string> GetConnectionKeys()
		{
			ItemList<string> result = new ItemList<string>();
			ArrayListEnumerator val = properties.KeyIterator();
			while (val.HasMore())
			{
				string item = (string)val.NextItem();
				result.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Entry point for running a script path: authenticates if needed and hands the caller's
		/// parameters to the query interceptor before ExecuteCore runs.
		/// </summary>
		public ObjectList ExecuteRequest(string script, NameTable parameters, int method, CallMode mode)
		{
			AuthenticateIfNeeded(mode);
			if (QueryInterceptor != null)
			{
				QueryInterceptor.SetParameters(parameters);
			}
			return ExecuteCore(script, parameters, method, mode);
		}

		public ObjectList ExecuteRequestObject(IReportOperation operation, NameTable parameters, int method, CallMode mode)
		{
			AuthenticateIfNeeded(mode);
			if (QueryInterceptor != null)
			{
				QueryInterceptor.SetParameters(parameters);
			}
			return ExecuteCore(operation, parameters, method, mode);
		}

		/// <summary>
		/// Info requests never start OAuth, and schema requests start it only when the global
		/// UseOAuthForSchemaQuery flag is set. Every other mode starts it whenever the OAuth
		/// manager reports that it should.
		/// </summary>
		private void AuthenticateIfNeeded(CallMode mode)
		{
			bool flag = ConnectorSetup.ConnectionSettings.GetBool("UseOAuthForSchemaQuery");
			bool flag2 = mode == CallMode.Schema;
			bool flag3 = mode == CallMode.Info;
			bool flag4 = flag3 || (flag2 && !flag);
			bool flag6 = OAuthManager != null && OAuthManager.ShouldInitiateOAuth() && !flag4;
			if (flag6)
			{
				OAuthManager.Authenticate();
			}
		}

		/// <summary>
		/// Runs one script path or compiled operation on the provider connection and returns the
		/// rows the result builder collected. It opens the connection on first use and resets the
		/// provider context, marking the response internal with output suppressed. It then adds a
		/// fresh RecordCacheBuilder, parameter specs, the HTTP method and pseudo-column attributes,
		/// simplifies the query's WHERE clause, and runs the script. The context is reset again
		/// afterwards so no state carries into the next call.
		/// </summary>
		internal ObjectList ExecuteCore(object script, NameTable parameters, int method, CallMode mode)
		{
			// Callers may pass null; an empty table is used so the method and connection
			// parameters can still be added.
			if (parameters == null)
			{
				parameters = new NameTable();
			}
			if (providerConnection == null)
			{
				InitializeConnection();
			}
			providerConnection.ResetContext();
			((ScriptCaller)providerConnection.GetContext()).GetContext().response.IsInternal = true;
			((ScriptCaller)providerConnection.GetContext()).GetContext().response.SuppressOutput = true;
			bool flag = false;
			if (parameters.Contains("@info"))
			{
				flag = true;
			}
			// The builder collects in info mode when the caller passed '@info'.
			RecordCacheBuilder val = new RecordCacheBuilder(providerConnection.GetContext(), flag);
			providerConnection.SetOptions(val);
			if (properties != null)
			{
				// Connect mode first calls CopyFrom on the reader with the current result set,
				// then passes every connection property to the script as a parameter.
				if (mode == CallMode.Connect)
				{
					ColumnInfo2 val2 = providerConnection.GetReader();
					val2.CopyFrom(providerConnection.GetResultSet());
					ArrayListEnumerator val3 = properties.KeyIterator();
					while (val3.HasMore())
					{
						string text = (string)val3.NextItem();
						parameters.Put(text, properties.Get(text));
					}
				}
				// The spec array is sized by counting interceptors first. The settings wrapper
				// always takes slot 0, followed by whichever of the three interceptors are set, in
				// fixed order; with only QueryInterceptor and TertiaryInterceptor set, the length
				// is 3.
				IParameterSpec[] array = null;
				int num = 1;
				if (QueryInterceptor != null)
				{
					QueryDefinition w = QueryInterceptor.GetQuery();
					if (w.GetTarget() != null)
					{
						hasQueryTarget = true;
					}
					num++;
				}
				if (SecondaryInterceptor != null)
				{
					num++;
				}
				if (TertiaryInterceptor != null)
				{
					num++;
				}
				array = new IParameterSpec[num];
				num = 0;
				array[num++] = new ConnectionSettings2(this);
				if (QueryInterceptor != null)
				{
					array[num++] = QueryInterceptor;
				}
				if (SecondaryInterceptor != null)
				{
					array[num++] = SecondaryInterceptor;
				}
				if (TertiaryInterceptor != null)
				{
					array[num++] = TertiaryInterceptor;
				}
				providerConnection.AddParameters(array);
			}
			// Method numbers 0 to 4 map to GET, POST, MERGE, DELETE and GETDELETED; any other
			// number leaves @x-http-method unset.
			switch (method)
			{
				case 0:
				parameters.Put("@x-http-method", "GET");
				break;
				case 1:
				parameters.Put("@x-http-method", "POST");
				break;
				case 2:
				parameters.Put("@x-http-method", "MERGE");
				break;
				case 3:
				parameters.Put("@x-http-method", "DELETE");
				break;
				case 4:
				parameters.Put("@x-http-method", "GETDELETED");
				break;
			}
			providerConnection.ApplyParameters(parameters);
			ArrayListEnumerator val4 = properties.KeyIterator();
			((RsbItemAdapter)providerConnection.GetResultSet()).SetWritable(true);
			// Properties named 'pseudo:<name>' become result-set attributes named '<name>', so
			// 'pseudo:region' sets 'region'.
			while (val4.HasMore())
			{
				string text2 = (string)val4.NextItem();
				if (text2.ToLower().StartsWith("pseudo:"))
				{
					string name = StringUtil.SubstringFrom(text2, "pseudo:".Length);
					providerConnection.GetResultSet().SetAttribute(name, properties.Get(text2));
				}
			}
			// Folds the WHERE clause using the registered functions. A result of false returns an
			// empty list without running the script, true removes the clause, and any other result
			// replaces it with the simplified condition.
			if (mode == CallMode.Query && QueryInterceptor != null)
			{
				QueryDefinition val5 = QueryInterceptor.GetQuery();
				if (val5.GetSelect() != null && val5.GetSelect().Where != null)
				{
					object obj = val5.GetSelect().Where.Evaluate((FunctionProviderBase)IdentityScope);
					if (obj.Equals(false))
					{
						return new ObjectList();
					}
					if (obj.Equals(true))
					{
						val5.GetSelect().Where = null;
					}
					else
					{
						val5.GetSelect().Where = (SqlCondition)obj;
					}
				}
				// For CREATE TABLE queries, each column definition is written onto the result set
				// as attributes whose names end in '#', with missing size, default and
				// auto-increment values written as empty strings.
				if (val5.GetCreateTable() != null)
				{
					ColumnInfo2 val6 = providerConnection.GetResultSet();
					((RsbItemAdapter)val6).SetWritable(true);
					using (EntryEnumerator<ColumnDefinition> val7 = val5.GetCreateTable().Columns.ToEnumerator())
					{
						while (((IEnumerator)val7).MoveNext())
						{
							ColumnDefinition current = val7.Current;
							val6.SetAttribute("columnname#", current.ColumnName);
							val6.SetAttribute("datatype#", current.SqlType);
							val6.SetAttribute("rsbdatatype#", current.GetClrType());
							val6.SetAttribute("iskey#", string.Concat((object)current.IsPrimaryKey));
							val6.SetAttribute("columnsize#", current.Size ?? "");
							val6.SetAttribute("isnullable#", string.Concat((object)current.IsNullable));
							val6.SetAttribute("columndefault#", current.DefaultValue ?? "");
							val6.SetAttribute("autoincrement#", current.AutoIncrement ?? "");
						}
					}
				}
			}
			if (script is IReportOperation)
			{
				providerConnection.Execute((IReportOperation)script);
			}
			else
			{
				string text3 = (string)script;
				// Transaction calls and paths that exist on disk run as files directly. Other
				// names are looked up in the data directory, then in the schema file cache. If
				// neither has them, 'Invalid object name' is raised, prefixed with the schema name
				// when one is set, for example 'Sales.Orders'.
				if (mode == CallMode.Transaction || new FileHandle(text3).Exists())
				{
					ExecuteScriptFile(text3);
				}
				else
				{
					string text4 = ResolveFilePath(GetDataDirectory(), false);
					string text5 = CoreHelpers.ResolveFileName(providerConnection.GetContext(), text3);
					string text6 = CoreHelpers.GetFileNameWithoutExtension(providerConnection.GetContext(), text3);
					string text7 = CoreHelpers.CombinePath(text4, text5);
					if (CoreHelpers.FileExists(text7))
					{
						ExecuteScriptFile(text7);
					}
					else
					{
						string text8 = GetSchemaFileCache().GetSchema(text5);
						if (CoreHelpers.IsNullOrEmpty(text8))
						{
							string text9 = text6;
							string text10 = GetSchemaName();
							if (text10 != null && text10.Length > 0)
							{
								text9 = text10 + "." + text9;
							}
							throw CacheErrors.Create("ConnectionException", "Invalid object name '{0}'.", text9);
						}
						ExecuteScriptText(text8, text5, text4);
					}
				}
			}
			// The builder's reader and rows are taken before it is reset. HasNextPage is cleared,
			// then set only in Query mode when more rows than ResultLimit came back.
			lastReader = val.GetCurrentReader();
			ObjectList result = val.GetCachedRows();
			val.Reset();
			providerConnection.ResetContext();
			HasNextPage = false;
			if (ResultLimit != -1 && result.ItemCount() > ResultLimit && mode == CallMode.Query)
			{
				HasNextPage = true;
			}
			return result;
		}

		/// <summary>
		/// Parses cached script text under the given directory and file name and executes it
		/// against the provider's current request context, with the response flagged as a script
		/// and located at GetLocation.
		/// </summary>
		private void ExecuteScriptText(string script, string fileName, string directory)
		{
			CommandRequest in1 = providerConnection.GetContext();
			RequestContext obj = ((ScriptCaller)in1).GetContext();
			ScriptBuilder val = new ScriptBuilder(null);
			obj.GetResponse().IsScript = true;
			obj.GetResponse().Location = GetLocation();
			val.ParseScript(directory, fileName, script, null, null);
			val.Execute(obj);
		}

		/// <summary>
		/// Files run through the provider context's own Call, unlike cached text, which is parsed
		/// here.
		/// </summary>
		private void ExecuteScriptFile(string path)
		{
			CommandRequest in1 = providerConnection.GetContext();
			((ScriptCaller)in1).Call(path);
		}

		public void ClearNextPage()
		{
			nextPageState = null;
		}

		/// <summary>
		/// Serializes the properties as name="value" pairs joined by ';', sorted by name so equal
		/// settings always give the same string. Empty values and the connectionobject entry are
		/// skipped. For a cache key, names starting with '_', such as the per-instance
		/// _userconnection, and names rejected by IsCacheKeyProperty are skipped too. Quotes inside
		/// values are doubled, so ab"c becomes "ab""c".
		/// </summary>
		internal string BuildConnectionString(bool forCacheKey)
		{
			TextBuilder val = new TextBuilder();
			ObjectList val2 = new ObjectList();
			ArrayListEnumerator val3 = properties.KeyIterator();
			while (val3.HasMore())
			{
				string text = (string)val3.NextItem();
				val2.Add((object)text);
			}
			val2.Sort();
			for (int i = 0; i < val2.ItemCount(); i++)
			{
				string text = (string)val2.ItemAt(i);
				string text2 = properties.Get(text);
				if (!text2.Equals("") && !text.Equals(ConnectionObjectKey))
				{
					if (forCacheKey && text.StartsWith("_"))
					{
						continue;
					}
					if (forCacheKey && !IsCacheKeyProperty(text))
					{
						continue;
					}
					text2 = "\"" + text2.Replace("\"", "\"\"") + "\"";
					if (val.Length() > 0)
					{
						val.Append(";");
					}
					val.Append(CoreHelpers.FormatWithArgs("{0}={1}", text, text2));
				}
			}
			return val.ToString();
		}

		/// <summary>
		/// Reads the rows@next token from the last row. A missing token, an empty one, or the same
		/// token as the current state ends paging, so a repeated token cannot restart the same
		/// page. Otherwise the token is put into the parameters and saved with the script and
		/// settings for ExecuteNextPage.
		/// </summary>
		public void SetNextPage(ColumnInfo2 row, NameTable parameters, string script, QuerySettings settings)
		{
			string text = row.GetAttribute("rows@next");
			if (text == null || text.Equals("") || (nextPageState != null && text.Equals(nextPageState.SchemaName)))
			{
				nextPageState = null;
				return;
			}
			parameters.Put("rows@next", text);
			QueryState2 val = new QueryState2();
			val.SchemaName = text;
			val.Options = parameters;
			val.Provider = settings;
			val.TableName = script;
			nextPageState = val;
		}

		public ItemList<ColumnInfo2> GetSchemaFor(LookupMode kind, string table)
		{
			ItemList<ColumnInfo2> result = GetSchemaWithOptions(kind, table, false, false);
			return result;
		}

		public ItemList<ColumnInfo2> GetSchemaWithOptions(LookupMode kind, string table, bool raw, bool includeHidden)
		{
			ItemList<ColumnInfo2> result = GetSchemaCore(kind, table, raw, true, includeHidden);
			return result;
		}

		/// <summary>
		/// Lists tables or views, optionally limited to one name, while holding syncRoot. A cache
		/// hit for a named table is used alone. Otherwise names come from GetFilteredTables, and
		/// from the sys_tables or sys_views script when no name was given or the name was not found
		/// there; that script's rows are read from the cache database first when metadata caching
		/// is on. Every row found is cached, hidden ones included, but hidden rows are returned
		/// only with includeHidden.
		/// </summary>
		public ItemList<ColumnInfo2> GetSchemaCore(LookupMode kind, string tablePattern, bool raw, bool log, bool includeHidden)
		{
			Monitor.Enter(syncRoot);
			try
			{
				TextBuilder val = new TextBuilder();
				val.Append("Executed table schema query: Table Pattern: [" + tablePattern + "], ");
				long num = SystemHelper.CurrentUnixMillis();
				bool flag = !CoreHelpers.IsNullOrEmpty(tablePattern);
				ItemList<ColumnInfo2> val2 = new ItemList<ColumnInfo2>();
				try
				{
					NameTable val4 = new NameTable();
					ItemList<ColumnInfo2> val5 = new ItemList<ColumnInfo2>();
					List<string> val6 = new List<string>();
					// Only a non-empty name can hit, since GetCachedTable returns null for an
					// empty pattern.
					ColumnInfo2 val7 = GetCachedTable(connectionSignature, tablePattern, kind, SchemaCacheSeconds);
					if (val7 != null)
					{
						bool flag2 = BoolParser.ParseBool(val7.GetAttribute("IsHidden"));
						if (!flag2 || includeHidden)
						{
							val5.Add(val7);
							val6.Add(tablePattern.ToUpper());
						}
					}
					if (val5.Size() <= 0)
					{
						string text = "";
						string text2 = "";
						switch (kind)
						{
							case LookupMode.View:
							text = "sys_views.rsd";
							text2 = "sys_views";
							break;
							default:
							text = "sys_tables.rsd";
							text2 = "sys_tables";
							break;
						}
						bool flag3 = false;
						ItemList<ColumnInfo2> val8 = GetFilteredTables(kind, tablePattern);
						using (EntryEnumerator<ColumnInfo2> val9 = val8.ToEnumerator())
						{
							while (((IEnumerator)val9).MoveNext())
							{
								ColumnInfo2 current = val9.Current;
								string text3 = current.GetAttribute("TableName");
								bool flag2 = BoolParser.ParseBool(current.GetAttribute("IsHidden"));
								CacheTable(connectionSignature, text3, current, kind, SchemaCacheSeconds);
								if (flag2 && !includeHidden)
								{
									continue;
								}
								if (text3 != null && text3.Length > 0)
								{
									val5.Add(current);
									val6.Add(text3.ToUpper());
								}
							}
						}
						// With a name, a match from the script files ends the search; without one,
						// the system script is always consulted and its rows are merged in,
						// skipping names already listed.
						if (flag)
						{
							flag3 = val6.Count > 0;
						}
						if (!flag3 && (CoreHelpers.FileExists(CoreHelpers.CombinePath(GetDataDirectory(), text)) || GetSchemaFileCache().HasSchema(text)))
						{
							string text4 = CoreHelpers.CombinePath(GetDataDirectory(), text);
							if (flag)
							{
								val4.Put("TableName", tablePattern);
							}
							ItemList<ColumnInfo2> val10 = null;
							Database val11 = null;
							try
							{
								// With cachemetadata on, rows are read from the cache table first,
								// and any read error counts as a miss. Fresh rows from the script
								// are then inserted, and insert errors are ignored. The database
								// is released in the finally block whatever happens.
								if (IsCacheMetadataEnabled())
								{
									val11 = OpenDatabase(GetCacheProvider(), GetCacheConnectionString());
									try
									{
										val10 = LoadRows(val11, text2, tablePattern);
									}
									catch (Exception)
									{
										val10 = null;
									}
								}
								if (val10 == null || val10.Size() < 1)
								{
									IReportOperation js = null;
									if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(text4))
									{
										js = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(text4));
									}
									ObjectList res = ((js != null) ? ExecuteRequestObject(js, val4, 0, CallMode.Schema) : ExecuteRequest(text4, val4, 0, CallMode.Schema));
									val10 = ColumnHelper.ToRowList(res);
									if (IsCacheMetadataEnabled())
									{
										try
										{
											InsertRows(val11, text2, val10);
										}
										catch (Exception)
										{
										}
									}
								}
							}
							finally
							{
								ReleaseDatabase(val11);
							}
							using (EntryEnumerator<ColumnInfo2> val12 = val10.ToEnumerator())
							{
								while (((IEnumerator)val12).MoveNext())
								{
									ColumnInfo2 current2 = val12.Current;
									string text5 = current2.GetAttribute("TableName");
									if (text5 != null && text5.Length > 0 && !val6.Contains(text5.ToUpper()))
									{
										string item = current2.GetAttribute("TableName");
										bool flag2 = BoolParser.ParseBool(current2.GetAttribute("IsHidden"));
										CacheTable(connectionSignature, text5, current2, kind, SchemaCacheSeconds);
										if (!(flag2 && !includeHidden))
										{
											val6.Add(item);
											val5.Add(current2);
										}
									}
								}
							}
						}
					}
					// Names are sorted so results come back in name order.
					if (val6.Count > 1)
					{
						val6.Sort();
					}
					// For each sorted name, takes the first row with that name, ignoring case.
					// With a pattern, the loop stops after the first match, so at most one row is
					// returned.
					string text6 = "TableName";
					foreach (string current3 in val6)
					{
						using (EntryEnumerator<ColumnInfo2> val13 = val5.ToEnumerator())
						{
							while (((IEnumerator)val13).MoveNext())
							{
								ColumnInfo2 current4 = val13.Current;
								string text7 = current4.GetAttribute(text6);
								if (!ConversionHelper.EqualsIgnoreCase(text7, current3))
								{
									continue;
								}
								if (flag && !ConversionHelper.EqualsIgnoreCase(text7, tablePattern))
								{
									continue;
								}
								if (raw)
								{
									val2.Add(current4);
								}
								else
								{
									string text8 = null;
									// The schema name is carried into the result only when the
									// global SupportSchemaName flag is on.
									if (ConnectorSetup.ConnectionSettings.GetBoolOrDefault("SupportSchemaName", false))
									{
										text8 = current4.GetAttribute("SchemaName");
									}
									ColumnInfo2 val14 = MetadataBuilder.CreateTableInfo(text8, text7, kind, current4.GetAttribute("Properties"));
									val2.Add(val14);
								}
								break;
							}
						}
						if (flag && val2.Size() > 0)
						{
							break;
						}
					}
				}
				catch (Exception ex3)
				{
					val.Append("Error: " + CoreHelpers.GetExceptionMessage(ex3));
					if (log)
					{
						Log(val.ToString(), 1);
					}
					throw ex3;
				}
				long num2 = SystemHelper.CurrentUnixMillis();
				TextBuilder val15 = val;
				val15.Append("Success: " + val2.Size() + " results (" + (num2 - num) + " ms)");
				if (log)
				{
					Log(val.ToString(), 1);
				}
				return val2;
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		public ItemList<ColumnInfo2> GetTablesOfKind(LookupMode kind)
		{
			ItemList<ColumnInfo2> result = GetFilteredTables(kind, null);
			return result;
		}

		/// <summary>
		/// Collects names from .rsd and .rsb files in the location, when set, and from embedded
		/// schemas. For the Table and View kinds only .rsd scripts count, and the kind derived from
		/// their methods must match. For Procedure only non-.rsd files count. With a pattern, the
		/// first file whose base name matches ends the scan and embedded schemas are skipped, even
		/// if that file was of the other kind.
		/// </summary>
		public ItemList<ColumnInfo2> GetFilteredTables(LookupMode kind, string tablePattern)
		{
			bool flag = kind != LookupMode.Procedure;
			ItemList<string> val = new ItemList<string>();
			ItemList<ColumnInfo2> val2 = new ItemList<ColumnInfo2>();
			ItemList<ColumnInfo2> val3 = new ItemList<ColumnInfo2>();
			if (GetLocation() != null && GetLocation() != "")
			{
				val3 = GetScriptFiles();
			}
			bool flag2 = false;
			bool flag3 = !CoreHelpers.IsNullOrEmpty(tablePattern);
			int i = 0;
			ColumnInfo2 val9;
			string text;
			while (i < val3.Size())
			{
				val9 = val3.ItemAt(i);
				text = GetBaseName(val9.GetAttribute("rsb:filename"));
				if (flag3 && !text.ToLower().Equals(tablePattern.ToLower()))
				{
					i++;
					continue;
				}
				bool num = IsRsdFile(val9.GetAttribute("rsb:filename"));
				if (flag && num)
				{
					LookupMode val4 = ParseMethods(val9.GetAttribute("rsb:methods"));
					ColumnInfo2 val5 = ColumnHelper.CreateEmptyRow();
					if (kind == val4)
					{
						val.Add(text.ToUpper());
						val5.SetAttribute("TableName", text);
						val5.SetAttribute("Properties", val9.GetAttribute("rsb:properties"));
						val2.Add(val5);
					}
				}
				else if (!flag && !num)
				{
					ColumnInfo2 val10 = ColumnHelper.CreateEmptyRow();
					val.Add(text.ToUpper());
					val10.SetAttribute("TableName", text);
					val10.SetAttribute("Properties", val9.GetAttribute("rsb:properties"));
					val2.Add(val10);
				}
				if (flag3)
				{
					flag2 = true;
					break;
				}
				i++;
			}
			if (!flag2)
			{
				ItemList<ColumnInfo2> val6 = GetEmbeddedScripts(tablePattern);
				for (int j = 0; j < val6.Size(); j++)
				{
					string text2 = val6.ItemAt(j).GetAttribute("embeddedname");
					// Embedded names already taken by a file are skipped, and names starting with
					// SYS_ are not listed.
					if (val.Contains(GetBaseName(text2.ToUpper())))
					{
						continue;
					}
					if (text2.ToUpper().StartsWith("SYS_"))
					{
						continue;
					}
					if (flag && text2.EndsWith(".RSD"))
					{
						ColumnInfo2 val7 = ColumnHelper.CreateEmptyRow();
						LookupMode val8 = ParseMethods(val6.ItemAt(j).GetAttribute("info:methods"));
						if (kind == val8)
						{
							val.Add(GetBaseName(text2).ToUpper());
							val7.SetAttribute("TableName", GetBaseName(text2));
							val7.SetAttribute("Properties", val6.ItemAt(j).GetAttribute("info:properties"));
							val2.Add(val7);
						}
					}
					else if (!flag && !text2.EndsWith(".RSD"))
					{
						ColumnInfo2 val11 = ColumnHelper.CreateEmptyRow();
						val.Add(GetBaseName(text2).ToUpper());
						val11.SetAttribute("TableName", GetBaseName(text2));
						val11.SetAttribute("Properties", val6.ItemAt(j).GetAttribute("info:properties"));
						val2.Add(val11);
					}
				}
			}
			return val2;
		}

		/// <summary>
		/// Runs each embedded schema in info mode and takes its first row. It records
		/// 'embeddedname' as info:name without spaces plus .RSD or .RSB, chosen by a case-sensitive
		/// check of the schema name's '.RSD' ending. A schema that returns no rows throws. With a
		/// pattern, it stops after the first schema whose base name matches.
		/// </summary>
		private ItemList<ColumnInfo2> GetEmbeddedScripts(string tablePattern)
		{
			NameTable val = new NameTable();
			string[] os = GetSchemaFileCache().GetSchemaNames();
			ItemList<ColumnInfo2> val2 = new ItemList<ColumnInfo2>();
			val.Put("@info", "1");
			bool flag = !CoreHelpers.IsNullOrEmpty(tablePattern);
			string[] array = os;
			foreach (string text in array)
			{
				string tableName = GetBaseName(text);
				if (!flag || tableName.ToLower().Equals(tablePattern.ToLower()))
				{
					ObjectList val4 = ExecuteRequest(text, val, 1, CallMode.Info);
					ColumnInfo2 item;
					if (val4.ItemCount() > 0)
					{
						item = (ColumnInfo2)val4.GetItem(0);
					}
					else
					{
						throw CacheErrors.Create("ConnectionException", "Unable to get the info item.");
					}
					string obj = item.GetAttribute("info:name");
					obj = obj.Replace(" ", "");
					obj = ((!text.EndsWith(".RSD")) ? (obj + ".RSB") : (obj + ".RSD"));
					item.SetAttribute("embeddedname", obj);
					val2.Add(item);
					if (flag)
					{
						break;
					}
				}
			}
			return val2;
		}

		private string GetBaseName(string fileName)
		{
			string result = Path.GetFileNameWithoutExtension(fileName);
			return result;
		}

		/// <summary>
		/// Maps a script's method list to a lookup kind. An empty list or exactly GET gives View; a
		/// list containing GET plus at least one other method gives Table, so 'GET,POST,DELETE'
		/// gives Table. A single method other than GET, or a list without GET, throws.
		/// </summary>
		private LookupMode ParseMethods(string methods)
		{
			ObjectList val = new ObjectList();
			if (methods == null || methods == "")
			{
				return LookupMode.View;
			}
			if (!methods.Contains(","))
			{
				if (StringUtil.EqualsIgnoreCase(methods, "GET"))
				{
					return LookupMode.View;
				}
				throw CacheErrors.Create("ConnectionException", "Invalid method {0} found in the script.", methods);
			}
			string[] array = CoreHelpers.SplitAndTrim(methods, true, ", ");
			for (int i = 0; i < array.Length; i++)
			{
				string item = array[i];
				val.Add((object)item.ToUpper());
			}
			if (!val.Contains((object)"GET"))
			{
				throw CacheErrors.Create("ConnectionException", "Invalid method {0} found in the script.", methods);
			}
			if (val.ItemCount() > 1)
			{
				return LookupMode.Table;
			}
			return LookupMode.View;
		}

		/// <summary>
		/// Scans the data directory when a schema name is set, otherwise the location, for .rsb and
		/// .rsd files whose names do not start with sys_, ignoring case. Each file is then parsed
		/// to record its declared methods and properties; a script without a descriptor has no
		/// rsb:methods, which ParseMethods treats as View.
		/// </summary>
		private ItemList<ColumnInfo2> GetScriptFiles()
		{
			string text = GetSchemaName();
			string text2 = "";
			if (!CoreHelpers.IsNullOrEmpty(text))
			{
				text2 = CoreHelpers.GetFullPathSafe(GetDataDirectory());
			}
			else
			{
				text2 = CoreHelpers.GetFullPathSafe(GetLocation());
			}
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			if (text2 != null && !text2.Equals(""))
			{
				DirectoryInfo val2 = new DirectoryInfo(text2);
				FileInfo[] files = val2.GetFiles("*.*");
				foreach (FileInfo val3 in files)
				{
					string text3 = val3.Name.ToLower();
					if ((text3.EndsWith(".rsb") || text3.EndsWith(".rsd")) && !text3.StartsWith("sys_"))
					{
						ColumnInfo2 val4 = ColumnHelper.CreateEmptyRow();
						val4.SetAttribute("rsb:fullpath", val3.FullName);
						val4.SetAttribute("rsb:filename", val3.Name);
						val.Add(val4);
					}
				}
				using (EntryEnumerator<ColumnInfo2> val5 = val.ToEnumerator())
				{
					while (((IEnumerator)val5).MoveNext())
					{
						ColumnInfo2 current = val5.Current;
						string text4 = current.GetAttribute("rsb:fullpath");
						ScriptBuilder val6 = new ScriptBuilder(text4);
						val6.CheckScriptFile();
						OperationDescriptor val7 = val6.RootBlock.GetDescriptor();
						if (val7 != null)
						{
							current.SetAttribute("rsb:methods", val7.Methods);
							current.SetAttribute("rsb:properties", val7.Properties);
						}
					}
				}
			}
			return val;
		}

		public ItemList<ColumnInfo2> GetColumnSchema(string table)
		{
			return GetColumnsWithMode(table, MetadataQueryBuilder.LookupMode.Resolved);
		}

		/// <summary>
		/// For tables backed by a script, returns the INPUT rows of the full column list, with
		/// '*=*' keeping names that contain '*'. For tables backed by the system table, returns one
		/// string column per name in the global PseudoColumns setting. Any other source gives an
		/// empty list.
		/// </summary>
		public ItemList<ColumnInfo2> GetInputColumns(string table)
		{
			MetadataSource val = MetadataBuilder.ResolveMetadataSource(GetDataDirectory(), GetSchemaFileCache(), table);
			ItemList<ColumnInfo2> val2 = new ItemList<ColumnInfo2>();
			if (val == MetadataSource.Script)
			{
				ItemList<ColumnInfo2> val3 = GetTableInfo(table, "*=*");
				using (EntryEnumerator<ColumnInfo2> val4 = val3.ToEnumerator())
				{
					while (((IEnumerator)val4).MoveNext())
					{
						ColumnInfo2 current = val4.Current;
						string text = current.GetAttribute("info:type");
						if ("INPUT".Equals(text.ToUpper()))
						{
							val2.Add(current);
						}
					}
				}
			}
			else if (val == MetadataSource.SystemTable)
			{
				string text2 = ConnectorSetup.ConnectionSettings.GetString("PseudoColumns");
				string[] array = CoreHelpers.SplitAndTrim(text2, true, ",");
				for (int i = 0; i < array.Length; i++)
				{
					string text3 = array[i];
					val2.Add(MetadataBuilder.CreateColumnRow(table, text3, 0, "string", false, false));
				}
			}
			return val2;
		}

		/// <summary>
		/// 0 maps to Resolved and 1 to Raw; any other value also gives Resolved.
		/// </summary>
		public ItemList<ColumnInfo2> GetColumnsByMode(string table, int mode)
		{
			MetadataQueryBuilder.LookupMode iD = MetadataQueryBuilder.LookupMode.Resolved;
			if (mode == 0)
			{
				iD = MetadataQueryBuilder.LookupMode.Resolved;
			}
			else if (mode == 1)
			{
				iD = MetadataQueryBuilder.LookupMode.Raw;
			}
			return GetColumnsWithMode(table, iD);
		}

		public ItemList<ColumnInfo2> GetColumnsWithMode(string table, MetadataQueryBuilder.LookupMode mode)
		{
			ItemList<ColumnInfo2> result = GetColumnsCore(table, mode, false, true);
			return result;
		}

		/// <summary>
		/// Lookups are serialized per table through GetTableLock rather than the global lock. Stale
		/// entries are expired, then columns are read from the cache for this signature. On a miss,
		/// they come from sys_tablecolumns or the table's own script, depending on where its
		/// metadata lives, and are cached. Raw mode returns the stored rows; otherwise rows from
		/// the system table are rebuilt by BuildColumns, while rows from a script are returned as
		/// stored.
		/// </summary>
		public ItemList<ColumnInfo2> GetColumnsCore(string table, MetadataQueryBuilder.LookupMode mode, bool includeHidden, bool log)
		{
			object obj = GetTableLock(table);
			Monitor.Enter(obj);
			try
			{
				TextBuilder val = new TextBuilder();
				val.Append("Executed column schema query: [" + table + "]. ");
				long num = SystemHelper.CurrentUnixMillis();
				ItemList<ColumnInfo2> val2 = null;
				ItemList<ColumnInfo2> val3 = new ItemList<ColumnInfo2>();
				ItemList<ColumnInfo2> val4 = new ItemList<ColumnInfo2>();
				try
				{
					MetadataSource val5 = MetadataBuilder.ResolveMetadataSource(GetDataDirectory(), GetSchemaFileCache(), table);
					ExpireCaches(7200);
					val4 = GetCachedColumns(connectionSignature, table, SchemaCacheSeconds);
					if (val4 != null)
					{
						val3 = val4;
					}
					else
					{
						if (val5 == MetadataSource.SystemTable)
						{
							val4 = GetTableColumns(table);
						}
						else if (val5 == MetadataSource.Script)
						{
							val4 = GetTableList(table);
						}
						CacheColumns(connectionSignature, table, val4, SchemaCacheSeconds);
					}
					if (mode == MetadataQueryBuilder.LookupMode.Raw)
					{
						val2 = val4;
					}
					else
					{
						if (val5 == MetadataSource.SystemTable)
						{
							val3 = BuildColumns(table, val4, includeHidden);
						}
						else if (val5 == MetadataSource.Script)
						{
							val3 = val4;
						}
						val2 = val3;
					}
					// The stored, unbuilt rows are recorded for the interceptor under the
					// lowercased table name.
					if (QueryInterceptor != null)
					{
						QueryInterceptor.QueryResults.Put(table.ToLower(), val4);
					}
					// An empty result is treated as an unknown table and raises
					// ConnectionException.
					if (val2.Size() <= 0)
					{
						throw CacheErrors.Create("ConnectionException", "Unable to retrieve columns for table [{0}].", table);
					}
				}
				catch (Exception ex)
				{
					val.Append("Error: " + CoreHelpers.GetExceptionMessage(ex));
					if (log)
					{
						Log(val.ToString(), 1);
					}
					throw ex;
				}
				long num2 = SystemHelper.CurrentUnixMillis();
				TextBuilder val6 = val;
				val6.Append("Success: " + val2.Size() + " results (" + (num2 - num) + " ms)");
				if (log)
				{
					Log(val.ToString(), 1);
				}
				return val2;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		/// <summary>
		/// Returns one row per column that is a key or has a References value, which must have the
		/// form Table.Column. References 'Accounts.Id' yields ReferencedTableName 'Accounts' and
		/// ReferencedColumnName 'Id'. A reference without a dot throws, even on a column that is
		/// not a key.
		/// </summary>
		public ItemList<ColumnInfo2> GetKeyReferences(string table, MetadataQueryBuilder.LookupMode mode)
		{
			ItemList<ColumnInfo2> val = GetColumnsWithMode(table, mode);
			ItemList<ColumnInfo2> val2 = new ItemList<ColumnInfo2>();
			for (int i = 0; i < val.Size(); i++)
			{
				ColumnInfo2 val3 = val.ItemAt(i);
				bool flag = CoreHelpers.ParseBoolOrDefault(val3.GetAttribute("IsKey"), false);
				string text = val3.GetAttribute("References");
				if (!CoreHelpers.IsNullOrEmpty(text) && text.IndexOf(".") == -1)
				{
					throw CacheErrors.Create("ConnectionException", "Reference [{0}] does not contain table name and column name.", text);
				}
				if (flag || !CoreHelpers.IsNullOrEmpty(text))
				{
					ColumnInfo2 val4 = ColumnHelper.CreateEmptyRow();
					val4.SetAttribute("BaseCatalogName", val3.GetAttribute("BaseCatalogName"));
					val4.SetAttribute("BaseSchemaName", val3.GetAttribute("BaseSchemaName"));
					val4.SetAttribute("TableName", val3.GetAttribute("TableName"));
					val4.SetAttribute("ColumnName", val3.GetAttribute("ColumnName"));
					val4.SetAttribute("IsKey", val3.GetAttribute("IsKey"));
					if (!CoreHelpers.IsNullOrEmpty(text))
					{
						val4.SetAttribute("IsForeignKey", "True");
						val4.SetAttribute("References", text);
						val4.SetAttribute("ReferencedTableName", CoreHelpers.SplitByString(text, ".")[0]);
						val4.SetAttribute("ReferencedColumnName", CoreHelpers.SplitByString(text, ".")[1]);
					}
					val2.Add(val4);
				}
			}
			return val2;
		}

		/// <summary>
		/// Converts raw sys_tablecolumns rows into column schema rows. Scale is read from
		/// DECIMAL_DIGITS, then NumericScale, then scale; nullability from IsNullable, then
		/// IS_NULLABLE. Hidden columns are dropped unless includeHidden is set, and ordinals count
		/// only kept columns. With the global ResultsIncludeSchema flag, the table name and base
		/// names come from each row instead of the requested table.
		/// </summary>
		public ItemList<ColumnInfo2> BuildColumns(string table, ItemList<ColumnInfo2> rows, bool includeHidden)
		{
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			int num = 0;
			bool num2 = ConnectorSetup.ConnectionSettings.GetBool("ResultsIncludeSchema");
			int num3 = 0;
			while (num3 < rows.Size())
			{
				ColumnInfo2 val2 = rows.ItemAt(num3);
				string text = val2.GetAttribute("SystemDataType");
				text = MapIgnoredType(text);
				string text2 = val2.GetAttribute("DECIMAL_DIGITS");
				if (text2 == null)
				{
					text2 = val2.GetAttribute("NumericScale");
				}
				if (text2 == null)
				{
					text2 = val2.GetAttribute("scale");
				}
				string text3 = val2.GetAttribute("ColumnSize");
				// Size is adjusted before scale, so the scale is clamped against the adjusted
				// size.
				text3 = AdjustColumnSize(text3, text);
				text2 = AdjustScale(text3, text2, text);
				string text4 = val2.GetAttribute("IsNullable");
				if (text4 == null)
				{
					text4 = val2.GetAttribute("IS_NULLABLE");
				}
				string text5;
				if (num2)
				{
					text5 = val2.GetAttribute("TableName");
				}
				else
				{
					text5 = table;
				}
				string text6 = val2.GetAttribute("IsOwnedByDB");
				bool flag = CoreHelpers.ParseBoolOrDefault(val2.GetAttribute("IsHidden"), false);
				if (!includeHidden && flag)
				{
					num3++;
					continue;
				}
				ColumnInfo2 val3 = MetadataBuilder.BuildColumnRow(text5, val2.GetAttribute("ColumnName"), text3, num++, text, CoreHelpers.ParseBoolOrDefault(val2.GetAttribute("IsKey"), false), CoreHelpers.ParseBoolOrDefault(val2.GetAttribute("IsReadOnly"), false), text4, val2.GetAttribute("Description"), val2.GetAttribute("Properties"), text2, CoreHelpers.ParseBoolOrDefault(val2.GetAttribute("IsDBGenerated"), false), text6, flag);
				if (num2)
				{
					val3.SetAttribute("TableName", val2.GetAttribute("TableName"));
					val3.SetAttribute("BaseColumnName", val2.GetAttribute("BaseColumnName"));
					val3.SetAttribute("BaseCatalogName", val2.GetAttribute("BaseCatalogName"));
					val3.SetAttribute("BaseSchemaName", val2.GetAttribute("BaseSchemaName"));
					val3.SetAttribute("BaseTableName", val2.GetAttribute("BaseTableName"));
				}
				val3.SetAttribute("References", val2.GetAttribute("References"));
				val.Add(val3);
				num3++;
			}
			return val;
		}

		/// <summary>
		/// Reads one table's column rows from the sys_tablecolumns cache table when metadata
		/// caching is on. If none are found and the connection is not offline, it runs the
		/// sys_tablecolumns script with TableName set. When offline with nothing cached, an empty
		/// list is returned.
		/// </summary>
		public ItemList<ColumnInfo2> GetTableColumns(string table)
		{
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			string text = "sys_tablecolumns.rsd";
			string text2 = CoreHelpers.CombinePath(GetDataDirectory(), text);
			NameTable val2 = new NameTable();
			val2.Put("TableName", table);
			Database val3 = null;
			try
			{
				if (IsCacheMetadataEnabled())
				{
					val3 = OpenDatabase(GetCacheProvider(), GetCacheConnectionString());
					try
					{
						val = LoadRows(val3, "sys_tablecolumns", table);
					}
					catch (Exception)
					{
					}
				}
				if (val.Size() == 0 && !IsOffline())
				{
					IReportOperation js = null;
					if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(text2))
					{
						js = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(text2));
					}
					ObjectList res = ((js != null) ? ExecuteRequestObject(js, val2, 0, CallMode.Schema) : ExecuteRequest(text2, val2, 0, CallMode.Schema));
					val = ColumnHelper.ToRowList(res);
					if (IsCacheMetadataEnabled())
					{
						using (EntryEnumerator<ColumnInfo2> val4 = val.ToEnumerator())
						{
							while (((IEnumerator)val4).MoveNext())
							{
								ColumnInfo2 current = val4.Current;
								// Fresh rows are tagged with tablename before saving, because
								// SaveTable and LoadRows select cache rows by that column.
								current.SetAttribute("tablename", table);
							}
						}
						try
						{
							SaveTable(val3, "sys_tablecolumns", val, table);
						}
						catch (Exception)
						{
						}
					}
				}
			}
			finally
			{
				ReleaseDatabase(val3);
			}
			return val;
		}

		/// <summary>
		/// Runs sys_disconnect when the provider has it. Errors are logged at level 1 and swallowed
		/// so closing can continue; success is logged at level 4 with the elapsed time.
		/// </summary>
		private void Disconnect()
		{
			TextBuilder val = new TextBuilder();
			val.Append("Executed sys_disconnect: ");
			long num = SystemHelper.CurrentUnixMillis();
			string text = "sys_disconnect.rsd";
			SchemaCache cache = GetSchemaFileCache();
			if (CoreHelpers.FileExists(CoreHelpers.CombinePath(GetDataDirectory(), text)) || cache.HasSchema(text))
			{
				string text2 = CoreHelpers.CombinePath(GetDataDirectory(), text);
				NameTable val2 = new NameTable();
				IReportOperation js = null;
				if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(text2))
				{
					js = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(text2));
				}
				try
				{
					if (js == null)
					{
						ExecuteRequest(text2, val2, 0, CallMode.Disconnect);
					}
					else
					{
						ExecuteRequestObject(js, val2, 0, CallMode.Disconnect);
					}
				}
				catch (Exception ex)
				{
					val.Append(" Error: " + CoreHelpers.GetExceptionMessage(ex));
					Log(val.ToString(), 1);
					return;
				}
			}
			long num2 = SystemHelper.CurrentUnixMillis();
			val.Append("Success: (" + (num2 - num) + " ms)");
			Log(val.ToString(), 4);
		}

		private void ReleaseDatabase(Database db)
		{
			if (db != null)
			{
				db.Release();
			}
		}

		/// <summary>
		/// Replaces one table's rows in a cache table: existing rows whose tablename equals the
		/// case-adjusted name are deleted, then the new rows are inserted. Returns false on empty
		/// input or any failure. When both identifier settings are true, the lowercase one is
		/// applied last.
		/// </summary>
		protected internal bool SaveTable(Database db, string cacheTable, ItemList<ColumnInfo2> rows, string table)
		{
			bool result = false;
			if (db == null || rows == null || rows.Size() == 0 || cacheTable == null || cacheTable.Equals(""))
			{
				return result;
			}
			if (GetBoolSetting("storesuppercaseidentifiers", false))
			{
				table = table.ToUpper();
			}
			if (GetBoolSetting("storeslowercaseidentifiers", false))
			{
				table = table.ToLower();
			}
			try
			{
				if (DatabaseHelper.TableExists(db, cacheTable))
				{
					if (table != null && table.Length > 0)
					{
						// Single quotes are doubled so a name such as Sales'Q1 stays one SQL
						// literal.
						table = "tablename = '" + table.Replace("'", "''") + "'";
					}
					string text = "DELETE FROM {0} WHERE ({1})";
					string[] arg = new string[2]
					{
						db.QuoteIdentifier(cacheTable),
						table
					};
					string item = CoreHelpers.FormatWithArgs(text, arg);
					DatabaseHelper.ExecuteScript(db, item);
				}
				result = InsertRows(db, cacheTable, rows);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		private bool InsertRows(Database db, string cacheTable, ItemList<ColumnInfo2> rows)
		{
			bool result = false;
			if (GetBoolSetting("storesuppercaseidentifiers", false))
			{
				cacheTable = cacheTable.ToUpper();
			}
			else if (GetBoolSetting("storeslowercaseidentifiers", false))
			{
				cacheTable = cacheTable.ToLower();
			}
			result = false;
			string text = db.GetParameterPrefix();
			int num = 1;
			if (db == null || rows == null || rows.Size() == 0 || cacheTable == null || cacheTable.Equals(""))
			{
				return result;
			}
			try
			{
				string text2 = "";
				string text3 = "";
				string text4 = "";
				ObjectList val = new ObjectList();
				string[] array = rows.ItemAt(0).GetAttributeNames();
				foreach (string text5 in array)
				{
					if (!text3.Equals(""))
					{
						text2 += ",";
						text3 += ",";
						text4 += ",";
					}
					val.Add((object)text5);
					text2 = text2 + db.QuoteIdentifier(text5) + " " + db.GetSqlTypeWithLength("string", 2000);
					text3 += db.QuoteIdentifier(text5);
					text4 = text4 + text + "p" + num++;
				}
				string text6 = "INSERT INTO " + db.QuoteIdentifier(cacheTable) + " (" + text3 + ") VALUES (" + text4 + ")";
				string text7 = "CREATE TABLE " + db.QuoteIdentifier(cacheTable) + " (" + text2 + ")";
				if (!DatabaseHelper.TableExists(db, cacheTable))
				{
					DatabaseHelper.ExecuteScript(db, text7);
				}
				using (EntryEnumerator<ColumnInfo2> val2 = rows.ToEnumerator())
				{
					while (((IEnumerator)val2).MoveNext())
					{
						ColumnInfo2 current = val2.Current;
						ObjectList val3 = new ObjectList();
						for (int j = 0; j < val.ItemCount(); j++)
						{
							string key = (string)val.GetItem(j);
							string item = current.GetAttribute(key);
							val3.Add((object)item);
						}
						DatabaseHelper.ExecuteWithParameters(db, text6, val3);
					}
				}
				result = true;
			}
			catch (Exception)
			{
				if (db != null)
				{
					DatabaseHelper.DropTable(db, cacheTable);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null when no cache table name or database is given, and an empty list when the
		/// table does not exist. Otherwise it selects all rows, filtered on the tablename column
		/// when a name is given, and turns each field into a string attribute, with null and DBNull
		/// becoming an empty string.
		/// </summary>
		private ItemList<ColumnInfo2> LoadRows(Database db, string cacheTable, string table)
		{
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			if (cacheTable == null || cacheTable.Length == 0 || db == null)
			{
				return null;
			}
			if (table == null)
			{
				table = "";
			}
			if (GetBoolSetting("storesuppercaseidentifiers", false))
			{
				cacheTable = cacheTable.ToUpper();
				table = table.ToUpper();
			}
			else if (GetBoolSetting("storeslowercaseidentifiers", false))
			{
				cacheTable = cacheTable.ToLower();
				table = table.ToLower();
			}
			try
			{
				if (DatabaseHelper.TableExists(db, cacheTable))
				{
					if (table != null && table.Length > 0)
					{
						table = db.QuoteIdentifier("tablename") + "= '" + table.Replace("'", "''") + "'";
					}
					string iN = DatabaseHelper.BuildSelectQuery(db, cacheTable, table);
					db.Prepare(iN, false);
					db.ExecuteReader();
					while (db.ReadNext())
					{
						DataItem val2 = new DataItem();
						RsbItemAdapter val3 = new RsbItemAdapter(val2);
						val3.SetWritable(true);
						ColumnInfo2 val4 = val3;
						int num = db.GetFieldCount();
						for (int i = 0; i < num; i++)
						{
							object obj = db.GetFieldValue(i);
							if (obj == null || obj == DBNull.Value)
							{
								obj = "";
							}
							val4.SetAttribute(db.GetFieldName(i), obj.ToString());
						}
						val.Add(val4);
					}
				}
			}
			catch (Exception)
			{
				val.Clear();
				try
				{
					DatabaseHelper.DropTable(db, cacheTable);
				}
				catch (Exception)
				{
				}
			}
			return val;
		}

		/// <summary>
		/// Returns null when the cache database cannot be opened; callers then skip caching and go
		/// straight to the scripts.
		/// </summary>
		private Database OpenDatabase(string provider, string connectionString)
		{
			Database val = null;
			try
			{
				val = DatabaseHelper.CreateConnection(provider, connectionString, CreateQueryOptions());
			}
			catch (Exception)
			{
				val = null;
			}
			return val;
		}

		/// <summary>
		/// Logs the outcome at level 1 and rethrows any failure from InitializeConnection.
		/// </summary>
		public void OpenConnection()
		{
			try
			{
				InitializeConnection();
			}
			catch (Exception ex)
			{
				Log("Failed to open GoogleAnalytics connection. Version: [1.0.5518.0].", 1);
				throw ex;
			}
			Log("Opened GoogleAnalytics connection. Version: [1.0.5518.0].", 1);
		}

		/// <summary>
		/// The order matters. Extra settings are merged before the log opens and runtime settings
		/// load, so their values apply. The provider connection must exist before
		/// LoadDynamicProperties runs sys_connect. The signature is built only after all properties
		/// are in place, because StoreConnectionProperty rebuilds it only once it is non-empty. The
		/// connection is registered and marked open last, so a failure partway through leaves it
		/// closed.
		/// </summary>
		public void InitializeConnection()
		{
			ValidateLocation();
			queryBuilder = new MetadataQueryBuilder(this);
			OAuthManager = new OAuthManager(this);
			LoadOtherSettings();
			InitializeLog();
			LoadRuntimeSettings();
			InitializeCacheFolder();
			LoadDynamicProperties();
			string n = GetCacheProvider();
			string text = GetCacheConnectionString();
			// Providers other than the embedded SQLite one need an explicit cache connection
			// string; SQLite gets a default file location instead.
			if (!StringUtil.EqualsIgnoreCase(n, "Community.CsharpSqlite.SQLiteClient.SqliteConnection") && CoreHelpers.IsNullOrEmpty(text))
			{
				throw CacheErrors.Create("ConnectionException", "The Cache Connection property was not set.");
			}
			if (!CoreHelpers.IsNullOrEmpty(text))
			{
				CacheDatabase = CreateCacheDatabase();
			}
			connectionSignature = BuildConnectionString(true);
			// A non-empty global QueryProcessor setting attaches the first registered processor,
			// with this connection as owner and logger, and opens it; TestConnection then returns
			// without doing anything.
			string text2 = ConnectorSetup.ConnectionSettings.GetString("QueryProcessor");
			if (!text2.Equals(""))
			{
				queryProcessor = CacheItemRegistry.GetFirstItem().Create(properties);
				queryProcessor.Attach(this);
				queryProcessor.Logger = this;
				queryProcessor.OpenConnection();
			}
			if (ConnectorSetup.ConnectionSettings.GetBool("UseConnectionPooling"))
			{
				SyncConnection();
			}
			// querycache must be an integer. A positive value binds QueryCache to the shared
			// instance for this signature, creating one if needed; 0 or less leaves it unset.
			string text3 = GetConnectionProperty("querycache");
			if (text3 != null && text3.Length > 0)
			{
				QueryCacheSize = 0;
				try
				{
					QueryCacheSize = int.Parse(text3);
				}
				catch (Exception)
				{
					throw CacheErrors.Create("ConnectionException", "The QueryCache property requires a numeric value.");
				}
				if (QueryCacheSize > 0)
				{
					QueryCache = QueryCacheManager.GetInstance(connectionSignature);
					if (QueryCache == null)
					{
						QueryCache = QueryCacheManager.GetOrCreate(connectionSignature);
					}
				}
			}
			// schemacacheduration is in whole seconds; 0 switches schema caching to the
			// per-connection TableCache.
			text3 = GetConnectionProperty("schemacacheduration");
			if (text3 != null && text3.Length > 0)
			{
				SchemaCacheSeconds = 0;
				try
				{
					SchemaCacheSeconds = int.Parse(text3);
				}
				catch (Exception)
				{
					throw CacheErrors.Create("ConnectionException", "The SchemaCacheDuration property requires an integer value.");
				}
			}
			if (properties.ContainsKey("emptyvaluemode"))
			{
				EmptyValueMode = ColumnModes.ParseEmptyModes(properties.Get("emptyvaluemode"));
			}
			if (properties.ContainsKey("nullvaluemode"))
			{
				NullValueMode = ColumnModes.ParseNullModes(properties.Get("nullvaluemode"));
			}
			string text4 = properties.Get("maxconnections");
			if (text4 != null && text4.Length > 0)
			{
				try
				{
					int num2 = int.Parse(text4);
					ConnectionRegistry.SetLimit(num2);
				}
				catch (Exception)
				{
					throw CacheErrors.Create("ConnectionException", "The MaxConnections property requires an integer value.");
				}
			}
			// The function registry is created only when the global ParseSql setting is on, which
			// it is by default; without it, ExecuteCore's WHERE folding receives a null registry.
			if (ConnectorSetup.ConnectionSettings.GetBoolOrDefault("ParseSql", true))
			{
				InitializeFunctions();
			}
			// With UseOAuthForSchemaQuery, OAuth happens as soon as the connection opens;
			// otherwise it waits for the first request that is neither info nor schema.
			bool flag9 = ConnectorSetup.ConnectionSettings.GetBool("UseOAuthForSchemaQuery");
			if (OAuthManager.ShouldInitiateOAuth() && flag9)
			{
				OAuthManager.Authenticate();
			}
			ConnectionRegistry.Current().Register(ConnectionKey, this);
			isOpen = true;
		}

		/// <summary>
		/// Matches names ignoring case; an unset value means Generic, and unknown values throw
		/// ConnectionException.
		/// </summary>
		private CacheMode GetCacheDbType()
		{
			string text = properties.Get("cachedbtype");
			CacheMode val = CacheMode.Generic;
			if (text == null || text.Length <= 0)
			{
				return val;
			}
			if (StringUtil.EqualsIgnoreCase(text, "MySQL"))
			{
				return CacheMode.MySql;
			}
			if (StringUtil.EqualsIgnoreCase(text, "SQLServer"))
			{
				return CacheMode.SqlServer;
			}
			if (StringUtil.EqualsIgnoreCase(text, "Oracle"))
			{
				return CacheMode.Oracle;
			}
			if (StringUtil.EqualsIgnoreCase(text, "PostgreSQL"))
			{
				return CacheMode.PostgreSql;
			}
			if (StringUtil.EqualsIgnoreCase(text, "Generic"))
			{
				return CacheMode.Generic;
			}
			throw CacheErrors.Create("ConnectionException", "The value for Cache DB Type was not recognized: [{0}]. Possible values are 'MySQL', 'SQLServer', 'Oracle' and 'Generic'.", text);
		}

		/// <summary>
		/// Opens a SQLite temp database at tempdblocation, or in memory (':memory:') when that is
		/// unset, with the same query options. Failures are logged at level 3 and rethrown as
		/// ConnectionException.
		/// </summary>
		internal DbCache CreateTempDatabase()
		{
			string text = GetConnectionProperty("tempdblocation");
			try
			{
				if (text == null || text.Length <= 0)
				{
					text = ":memory:";
				}
				TempDatabase = new DbCache("Community.CsharpSqlite.SQLiteClient.SqliteConnection", "data source=file:" + text);
				TempDatabase.ApplySettings(CreateQueryOptions());
				TempDatabase.OpenConnection();
			}
			catch (Exception ex)
			{
				string text2 = "Temp database creation failed. Error: " + CoreHelpers.GetExceptionMessage(ex);
				Log(text2, 3);
				throw CacheErrors.Create("ConnectionException", "Temp database creation failed. Error: {0}", CoreHelpers.GetExceptionMessage(ex));
			}
			Log("Temp database created successfully.", 3);
			return TempDatabase;
		}

		/// <summary>
		/// Creates the registry used to fold WHERE clauses and build FunctionInvocations.
		/// SCOPE_IDENTITY is always registered; aggregates are added only when supportenhancedsql
		/// is true.
		/// </summary>
		private void InitializeFunctions()
		{
			IdentityScope = new FunctionRegistry(this);
			IdentityScope.Register("SCOPE_IDENTITY", new ScopeIdentityFunction(this));
			if (SupportsEnhancedSql())
			{
				IdentityScope.RegisterAggregates();
			}
		}

		/// <summary>
		/// The registry entry is released even when resetting throws. ResetState replaces the
		/// properties map, so a reset connection loses all its settings.
		/// </summary>
		public void ResetConnection()
		{
			try
			{
				schemaCache = null;
				ResetState();
				isOpen = false;
			}
			finally
			{
				ConnectionRegistry.Current().Release(ConnectionKey);
			}
		}

		/// <summary>
		/// Runs sys_disconnect and resets only when the connection is open. The log sink is
		/// released after the final message so that message is still written; a failure is logged
		/// and rethrown before the sink is released.
		/// </summary>
		public void CloseConnection()
		{
			try
			{
				if (isOpen)
				{
					Disconnect();
					ResetConnection();
				}
			}
			catch (Exception ex)
			{
				Log("Failed to close GoogleAnalytics connection. " + CoreHelpers.GetExceptionMessage(ex), 1);
				throw ex;
			}
			Log("Closed GoogleAnalytics connection.", 1);
			LogSink.Release(logKey);
			logKey = null;
		}

		/// <summary>
		/// Disposes the resources first, then closes any attached query processor, and finally
		/// clears the properties.
		/// </summary>
		protected internal virtual void ResetState()
		{
			DisposeResources();
			if (queryProcessor != null)
			{
				queryProcessor.CloseConnection();
			}
			properties = new EntryMap<string, string>();
		}

		/// <summary>
		/// Resets and drops the external cache, closes the scratch and temp databases, and releases
		/// the cache database. A failure closing the temp database is logged at level 3 and
		/// rethrown.
		/// </summary>
		protected internal void DisposeResources()
		{
			if (externalCache != null)
			{
				externalCache.Reset();
				externalCache = null;
			}
			if (ScratchDatabase != null)
			{
				ScratchDatabase.CloseConnection();
			}
			if (CacheDatabase != null)
			{
				CacheDatabase.ReleaseConnection();
			}
			if (TempDatabase != null)
			{
				try
				{
					TempDatabase.CloseConnection();
				}
				catch (Exception ex)
				{
					string text = "Temp database failed to close. Error: " + CoreHelpers.GetExceptionMessage(ex);
					Log(text, 3);
					throw new Exception(CacheErrors.Format("Temp database creation failed. Error: {0}", CoreHelpers.GetExceptionMessage(ex)));
				}
				Log("Temp database closed successfully.", 3);
			}
		}

		public void SetExternalCache(DataReaderBase reader)
		{
			externalCache = reader;
		}

		/// <summary>
		/// Returns an empty list when no last query name is set; otherwise it returns the stored
		/// results whatever name is passed. The name only decides whether, at verbosity 5 or higher
		/// with a log file, the last row's attribute values are logged first.
		/// </summary>
		public ItemList<ColumnInfo2> GetLastResults(string name)
		{
			if (!CoreHelpers.IsNullOrEmpty(LastQueryName))
			{
				if ((name == null || name.Equals("") || StringUtil.EqualsIgnoreCase(name, LastQueryName)) && GetVerbosity() >= 5 && !CoreHelpers.IsNullOrEmpty(GetLogFile()))
				{
					try
					{
						string text = "";
						ColumnInfo2 val = lastResults.ItemAt(lastResults.Size() - 1);
						string[] array = val.GetAttributeNames();
						for (int i = 0; i < array.Length; i++)
						{
							if (text.Length > 0)
							{
								text += " ; ";
							}
							text = text + array[i] + " : " + val.GetValueAt(array[i], 0);
						}
						Log("[LastResults] " + text + "\r\n", 5);
					}
					catch (ScriptException)
					{
					}
				}
				return lastResults;
			}
			return new ItemList<ColumnInfo2>();
		}

		public ItemList<ColumnInfo2> GetLastResultSet()
		{
			ItemList<ColumnInfo2> result = lastResults;
			return result;
		}

		public void SetLastResults(string name, ItemList<ColumnInfo2> results)
		{
			LastQueryName = name;
			lastResults = results;
		}

		/// <summary>
		/// Resumes the paging state carried by the reader. It restores that state's settings as
		/// QueryInterceptor, reruns the saved script in Query mode with the saved parameters (which
		/// hold the rows@next token), and takes the next token from the last returned row. When
		/// paging ends, reader.Owner becomes null and the next call returns an empty list.
		/// </summary>
		public ItemList<ColumnInfo2> ExecuteNextPage(DataReaderBase reader)
		{
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			if (reader.Owner == null)
			{
				return val;
			}
			nextPageState = reader.Owner;
			QueryInterceptor = nextPageState.Provider;
			TextBuilder val2 = new TextBuilder();
			val2.Append("Executed query [" + QueryInterceptor.GetQuery().GetText() + "]. NextToken: [" + nextPageState.SchemaName + "]. ");
			long num = SystemHelper.CurrentUnixMillis();
			ObjectList val3 = null;
			try
			{
				val3 = ExecuteRequest(nextPageState.TableName, nextPageState.Options, 0, CallMode.Query);
				if (val3.ItemCount() > 0)
				{
					ColumnInfo2 val4 = (ColumnInfo2)val3.GetItem(val3.ItemCount() - 1);
					SetNextPage(val4, nextPageState.Options, nextPageState.TableName, nextPageState.Provider);
				}
				else
				{
					ClearNextPage();
				}
				reader.Owner = nextPageState;
			}
			catch (Exception ex)
			{
				val2.Append("Error: " + CoreHelpers.GetExceptionMessage(ex));
				Log(val2.ToString(), 1);
				throw ex;
			}
			long num2 = SystemHelper.CurrentUnixMillis();
			TextBuilder val5 = val2;
			val5.Append("Success: " + val3.ItemCount() + " results (" + (num2 - num) + " ms)");
			Log(val2.ToString(), 1);
			return ColumnHelper.ToRowList(val3);
		}

		internal DataReaderBase CreateCommand(QueryDefinition query, ItemList<NamedValue> parameters)
		{
			DataReaderBase result = queryBuilder.BuildMetadataResult(query, parameters);
			return result;
		}

		/// <summary>
		/// Keeps a SQLite metadata file named cache.db in a folder whose path is the product name,
		/// creating the folder when needed. A file not accessed for more than 30 minutes is
		/// deleted, after closing the open database, so its metadata is rebuilt. The access time is
		/// then set to now so the 30-minute window starts again.
		/// </summary>
		internal void PrepareMetadataDb()
		{
			string text = DataTypeHelper.GetProductName();
			DirectoryInfo directoryInfo = new DirectoryInfo(text);
			if (!directoryInfo.Exists)
			{
				try
				{
					directoryInfo.Create();
				}
				catch (Exception ex)
				{
					throw CacheErrors.Create("CacheException", "The metadata used for additional design-time integration could not be loaded.", ex.Message);
				}
			}
			string text2 = Path.Combine(text, "cache.db");
			FileInfo fileInfo = new FileInfo(text2);
			if (fileInfo.Exists && DateTime.Now.Subtract(fileInfo.LastAccessTime).TotalMinutes > 30.0)
			{
				if (MetadataDatabase != null)
				{
					MetadataDatabase.CloseConnection();
					MetadataDatabase = null;
				}
				try
				{
					fileInfo.Delete();
				}
				catch (Exception ex3)
				{
					throw CacheErrors.Create("CacheException", "The metadata used for additional design-time integration could not be loaded.", ex3.Message);
				}
			}
			if (MetadataDatabase == null)
			{
				MetadataDatabase = new DbCache(DatabaseProvider.SqliteCsharp.ResolveProviderName(), "data source=file:" + text2);
			}
			fileInfo = new FileInfo(text2);
			if (fileInfo.Exists)
			{
				fileInfo.LastAccessTime = DateTime.Now;
			}
		}

		/// <summary>
		/// Fills the metadata database only when it exists and has no user tables yet. It creates
		/// the system tables, adds every table and then every view with its columns, then every
		/// procedure with its parameters. Names are collected before their columns are fetched.
		/// </summary>
		internal void RefreshMetadata()
		{
			if (MetadataDatabase == null || MetadataDatabase.HasUserTables())
			{
				return;
			}
			MetadataDatabase.CreateSystemTables();
			ItemList<string> val = new ItemList<string>();
			ItemList<ColumnInfo2> val2 = GetTables(null);
			using (EntryEnumerator<ColumnInfo2> val3 = val2.ToEnumerator())
			{
				while (((IEnumerator)val3).MoveNext())
				{
					ColumnInfo2 current = val3.Current;
					val.Add(MetadataBuilder.GetTableName(current));
				}
			}
			using (EntryEnumerator<string> val4 = val.ToEnumerator())
			{
				while (((IEnumerator)val4).MoveNext())
				{
					string current2 = val4.Current;
					ItemList<ColumnInfo2> value = GetTableSchema(current2);
					MetadataDatabase.AddTableDefinition(current2, false, value);
				}
			}
			ItemList<string> val5 = new ItemList<string>();
			ItemList<ColumnInfo2> val6 = GetViews(null);
			using (EntryEnumerator<ColumnInfo2> val7 = val6.ToEnumerator())
			{
				while (((IEnumerator)val7).MoveNext())
				{
					ColumnInfo2 current3 = val7.Current;
					val5.Add(MetadataBuilder.GetTableName(current3));
				}
			}
			using (EntryEnumerator<string> val8 = val5.ToEnumerator())
			{
				while (((IEnumerator)val8).MoveNext())
				{
					string current4 = val8.Current;
					ItemList<ColumnInfo2> value2 = GetTableSchema(current4);
					MetadataDatabase.AddTableDefinition(current4, true, value2);
				}
			}
			ItemList<ColumnInfo2> val9 = GetAllTables();
			using (EntryEnumerator<ColumnInfo2> val10 = val9.ToEnumerator())
			{
				while (((IEnumerator)val10).MoveNext())
				{
					string text = val10.Current.GetAttribute("TableName");
					ItemList<ColumnInfo2> value3 = GetProcedureParameters(text);
					MetadataDatabase.AddProcedure(text, value3);
				}
			}
		}

		public void SetFlatProcedureResults(bool value)
		{
			flatProcedureResults = value;
		}

		public bool GetFlatProcedureResults()
		{
			bool result = flatProcedureResults;
			return result;
		}

		/// <summary>
		/// An empty procedure name lists every procedure; otherwise only a name equal to it,
		/// ignoring case, is returned.
		/// </summary>
		public ItemList<ColumnInfo2> GetTableNames(string procedure)
		{
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			ItemList<ColumnInfo2> val2 = GetTablesOfKind(LookupMode.Procedure);
			for (int i = 0; i < val2.Size(); i++)
			{
				string text = val2.ItemAt(i).GetAttribute("TableName");
				if (CoreHelpers.IsNullOrEmpty(procedure) || StringUtil.EqualsIgnoreCase(procedure, text))
				{
					ColumnInfo2 val3 = MetadataBuilder.CreateProcedureInfo(text);
					val.Add(val3);
				}
			}
			return val;
		}

		public ItemList<ColumnInfo2> GetProcedureParameters(string procedure)
		{
			ItemList<ColumnInfo2> val = new ItemList<ColumnInfo2>();
			ItemList<ColumnInfo2> val2 = GetProcedureSchema(procedure);
			int num = 0;
			for (int i = 0; i < val2.Size(); i++)
			{
				ColumnInfo2 val3 = val2.ItemAt(i);
				if (!"INPUT".Equals(val3.GetAttribute("info:type").ToUpper()))
				{
					continue;
				}
				string text = val3.GetAttribute("info:name");
				if (text != null && text.Contains("*"))
				{
					continue;
				}
				if (text == null)
				{
					text = val3.GetAttribute("ParameterName");
				}
				string text2 = val3.GetAttribute("xs:type");
				if (text != null)
				{
					ColumnInfo2 val4 = ColumnHelper.CreateEmptyRow();
					val4.SetAttribute("Id", "[" + procedure + "][@" + text + "]");
					val4.SetAttribute("ProcedureName", procedure);
					val4.SetAttribute("ParameterName", "@" + text);
					val4.SetAttribute("DataType", (text2 == null || text2.Equals("")) ? "string" : text2);
					val4.SetAttribute("SystemDataType", (text2 == null || text2.Equals("")) ? "string" : text2);
					val4.SetAttribute("Description", val3.GetAttribute("info:description"));
					val4.SetAttribute("Direction", "IN");
					val4.SetAttribute("Ordinal", string.Concat((object)num++));
					val4.SetAttribute("Scale", string.Concat((object)MetadataBuilder.GetNumericScale(val4)));
					val.Add(val4);
				}
			}
			return val;
		}

		/// <summary>
		/// Without a sys_sps script, a procedure known from the script files is described by its
		/// .rsb info rows; any other name is run as a script path in info mode. With sys_sps, that
		/// script runs in Query mode with sp set to the procedure name.
		/// </summary>
		public ItemList<ColumnInfo2> GetProcedureSchema(string procedure)
		{
			string text = "sys_sps.rsd";
			if (!CoreHelpers.FileExists(CoreHelpers.CombinePath(GetDataDirectory(), text)) && !GetSchemaFileCache().HasSchema(text))
			{
				ItemList<ColumnInfo2> result = GetTablesOfKind(LookupMode.Procedure);
				ItemList<string> val = new ItemList<string>();
				for (int i = 0; i < result.Size(); i++)
				{
					val.Add(result.ItemAt(i).GetAttribute("TableName").ToUpper());
				}
				if (val.Contains(procedure.ToUpper()))
				{
					return GetSchemaTables(procedure, false);
				}
				return GetProcedureResults(procedure);
			}
			NameTable val2 = new NameTable();
			string text2 = CoreHelpers.CombinePath(GetDataDirectory(), text);
			val2.Put("sp", procedure);
			IReportOperation js = null;
			if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(text2))
			{
				js = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(text2));
			}
			if (js == null)
			{
				return ColumnHelper.ToRowList(ExecuteRequest(text2, val2, 0, CallMode.Query));
			}
			return ColumnHelper.ToRowList(ExecuteRequestObject(js, val2, 0, CallMode.Query));
		}

		public bool IsQueryPassthrough()
		{
			bool result = ParseBool(GetConnectionProperty("QueryPassthrough"));
			return result;
		}

		public bool IsNormalizeQuery()
		{
			string text = GetConnectionProperty("NormalizeQuery");
			if (text == null || text.Length <= 0)
			{
				return false;
			}
			return ParseBool(text);
		}

		/// <summary>
		/// An unset value or 'invariant', in any case, gives the invariant culture; other names go
		/// to CultureInfo.GetCultureInfo, which throws for unknown names.
		/// </summary>
		public CultureInfo GetCulture()
		{
			string text = GetConnectionProperty("culture");
			CultureInfo invariantCulture = CultureInfo.InvariantCulture;
			bool flag = string.IsNullOrEmpty(text) || text.ToLowerInvariant().Equals("invariant");
			if (flag)
			{
				return invariantCulture;
			}
			return CultureInfo.GetCultureInfo(text);
		}

		public bool IsAutoCache()
		{
			bool result = ParseBool(GetConnectionProperty("AutoCache"));
			return result;
		}

		public bool SupportsEnhancedSql()
		{
			try
			{
				return GetBoolSetting("supportenhancedsql", false);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public string GetPreloadDataLocation()
		{
			string text = GetConnectionProperty("preloaddatalocation");
			return text;
		}

		public bool IsOpen()
		{
			bool result = isOpen;
			return result;
		}

		/// <summary>
		/// Writes to the file sink when one is open, tagged with this connection's id, and to the
		/// listener when the level is -1 or at most the verbosity. Errors while logging are
		/// swallowed so logging never breaks the caller.
		/// </summary>
		public void Log(string message, int level)
		{
			try
			{
				if (logKey != null)
				{
					LogSink val = LogSink.Find(logKey);
					int num = level;
					val.WriteFormatted(num, "[Connection: {0}]\t{1}", GetUserConnectionId(), message);
				}
				if (logListener != null && (level == -1 || level <= GetVerbosity()))
				{
					logListener.Write(message);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A log file that cannot be acquired is ignored, so a bad path does not stop the
		/// connection from opening.
		/// </summary>
		private void InitializeLog()
		{
			try
			{
				string text = GetLogFilePath();
				if (text != null && text.Length > 0)
				{
					logKey = LogSink.Acquire(text, GetVerbosity(), GetMaxLogFileSize()).GetKey();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A relative log file path is resolved against the location.
		/// </summary>
		private string GetLogFilePath()
		{
			string text = GetLogFile();
			if (text != null && text.Length > 0)
			{
				string text2 = GetWorkingDirectory();
				if (!Path.IsPathRooted(text))
				{
					text = CoreHelpers.CombinePath(text2, text);
				}
			}
			return text;
		}

		/// <summary>
		/// The returned database logs through this connection.
		/// </summary>
		internal DbCache CreateCacheDatabase()
		{
			DbCache val = new DbCache(GetCacheProvider(), GetCacheConnectionString(), GetCacheDbType(), CreateQueryOptions());
			val.Logger = this;
			return val;
		}

		/// <summary>
		/// Runs sys_connect like TestConnection, but does nothing when the script is absent instead
		/// of throwing.
		/// </summary>
		internal void SyncConnection()
		{
			string text = "sys_connect.rsd";
			if (CoreHelpers.FileExists(CoreHelpers.CombinePath(GetDataDirectory(), text)) || GetSchemaFileCache().HasSchema(text))
			{
				string text2 = CoreHelpers.CombinePath(GetDataDirectory(), text);
				IReportOperation js = null;
				if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(text2))
				{
					js = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(text2));
				}
				if (js == null)
				{
					ExecuteRequest(text2, null, 0, CallMode.Connect);
				}
				else
				{
					ExecuteRequestObject(js, null, 0, CallMode.Connect);
				}
			}
		}

		/// <summary>
		/// Static map built once by merging the registered formatters and then the operation types,
		/// so an operation type with the same key replaces a formatter.
		/// </summary>
		private static EntryMap<string, Type> GetFormatterTypes()
		{
			if (formatterTypes == null)
			{
				formatterTypes = new EntryMap<string, Type>();
				if (FormatterRegistry.Formatters != null)
				{
					ArrayListEnumerator val = FormatterRegistry.Formatters.KeyIterator();
					while (val.HasMore())
					{
						string text = (string)val.NextItem();
						formatterTypes.Put(text, FormatterRegistry.Formatters.Get(text));
					}
				}
				if (ConnectorSetup.OperationTypes != null)
				{
					ArrayListEnumerator val2 = ConnectorSetup.OperationTypes.KeyIterator();
					while (val2.HasMore())
					{
						string text2 = (string)val2.NextItem();
						formatterTypes.Put(text2, ConnectorSetup.OperationTypes.Get(text2));
					}
				}
			}
			return formatterTypes;
		}

		/// <summary>
		/// The level codes match the System.Data.IsolationLevel values, so Unspecified (-1) is
		/// treated as RepeatableRead; any other code throws.
		/// </summary>
		public void SetIsolationLevel(int level)
		{
			NameTable val = new NameTable();
			val.Put("Verb", "SETISOLATIONLEVEL");
			switch (level)
			{
				case 256:
				val.Put("IsolationLevel", "READ UNCOMMITTED");
				break;
				case 4096:
				val.Put("IsolationLevel", "READ COMMITTED");
				break;
				case -1:
				case 65536:
				val.Put("IsolationLevel", "REPEATABLE READ");
				break;
				case 1048576:
				val.Put("IsolationLevel", "SERIALIZABLE");
				break;
				default:
				throw new Exception(CacheErrors.Format("Feature is not supported.", ""));
			}
			ExecuteSystemScript("sys_transaction", val, 0, CallMode.Transaction);
		}

		public void BeginTransaction()
		{
			NameTable val = new NameTable();
			val.Put("Verb", "BEGIN");
			ExecuteSystemScript("sys_transaction", val, 0, CallMode.Transaction);
		}

		public void CommitTransaction()
		{
			NameTable val = new NameTable();
			val.Put("Verb", "COMMIT");
			ExecuteSystemScript("sys_transaction", val, 0, CallMode.Transaction);
		}

		public void RollbackTransaction()
		{
			NameTable val = new NameTable();
			val.Put("Verb", "ROLLBACK");
			ExecuteSystemScript("sys_transaction", val, 0, CallMode.Transaction);
		}

		/// <summary>
		/// Returns null, not an empty list, when the named system script does not exist, so
		/// transaction calls do nothing on providers without sys_transaction.
		/// </summary>
		private ObjectList ExecuteSystemScript(string name, NameTable parameters, int method, CallMode mode)
		{
			string text = name + ".rsd";
			if (CoreHelpers.FileExists(CoreHelpers.CombinePath(GetDataDirectory(), text)) || GetSchemaFileCache().HasSchema(text))
			{
				string text2 = CoreHelpers.CombinePath(GetDataDirectory(), text);
				IReportOperation js = null;
				if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(text2))
				{
					js = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(text2));
				}
				if (js == null)
				{
					return ExecuteRequest(text2, parameters, method, mode);
				}
				return ExecuteRequestObject(js, parameters, method, mode);
			}
			return null;
		}
	}
}
