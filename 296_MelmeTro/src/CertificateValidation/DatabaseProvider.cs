/*
 * Builds database connections for a provider and supplies dialect details for SQL generation. A
 * static registry holds one shared instance per provider kind, and ForName hands out CreateCopy
 * results from it. OpenConnection resolves a connection name, tries it, then falls back to
 * alternate names. A name containing a comma is loaded by reflection as "class, assembly"; the
 * managed name is built directly; any other name goes through DbProviderFactories. The name that
 * first yields a connection is stored back in connectionName, so later calls reuse it.
 */
using System;
using System.Data.Common;
using System.Data;

namespace CertificateValidation
{
	/// <summary>
	/// Base class for the type-specific SQL providers that return information about the different database
	/// providers that can be used.
	/// </summary>
	internal abstract class DatabaseProvider
	{
        /// <summary>
        /// Throws with the last error text when no name produced a connection. The returned
        /// connection only has its connection string set; no Open call is made here.
        /// </summary>
        public virtual DbConnection OpenConnection(string connectionString)
        {
            string temp;
            DbConnection conn = CreateConnection(out temp);
            if (conn == null)
            {
                throw new Exception("Unable to establish a connection using provider: [" + ConnectionName() + "]. Details: " + temp + ".");
            }

            conn.ConnectionString = connectionString;
            return conn;
        }


		/// <summary>
		/// All static field initializers, including the registry and the provider instances
		/// declared further down, run before this body, so none of them is null here. Keys are
		/// upper-cased to match the upper-cased lookup in ForName.
		/// </summary>
		static DatabaseProvider()
		{
			registry.UM(SqlServerProvider.aka.ToUpper(), SqlServerInstance);
			registry.UM(ManagedProvider.W.ToUpper(), ManagedInstance);
			registry.UM(OracleProvider.W.ToUpper(), OracleInstance);
			registry.UM(AccessProvider.W.ToUpper(), AccessInstance);
			registry.UM(SqliteProvider.W.ToUpper(), SqliteInstance);
			registry.UM(MySqlProvider.W.ToUpper(), MySqlInstance);
			registry.UM(PostgresProvider.W.ToUpper(), PostgresInstance);
			registry.UM(OdbcProvider.W.ToUpper(), odbcInstance);
			registry.UM(FirebirdProvider.W.ToUpper(), FirebirdInstance);
		}


		/// <summary>
		/// Gets the name of the provider this instance connects with.
		/// </summary>
		/// <returns>Returns the name of the provider this instance connects with.</returns>
        public string ConnectionName()
        {
            // Falls back lazily to the subclass's ProviderName() until a name is set or a
            // connection attempt overwrites it.
            if (string.IsNullOrEmpty(connectionName))
            {
                this.connectionName = this.ProviderName();
            }

            // If there are alternate names for the provider, probe them.
            if (alternateNames.Length > 0)
            {
                // The probe is disposed at once; it runs only for CreateConnection's side effect
                // of storing the working name. A null result is fine, since a using block skips
                // Dispose on null.
                using (var connection = this.ProbeConnection())
                {

                }
            }

            return connectionName;
        }

        public void SetConnectionName(string connString)
        {
            connectionName = connString;
        }


        /// <summary>
        /// Tries to create a connection with the current provider.
        /// </summary>
        /// <returns>The connection, or null if none could be created.</returns>
        private DbConnection ProbeConnection()
        {
            string temp;

            return CreateConnection(out temp);
        }

		/// <summary>
		/// The primary name is tried first; alternates are tried only if it fails. Errors from
		/// alternates are discarded, so strErrorMsg reports only the primary attempt.
		/// </summary>
		private DbConnection CreateConnection(out string strErrorMsg)
		{
			strErrorMsg = "";

			if (string.IsNullOrEmpty(this.connectionName))
			{
				this.connectionName = this.ProviderName();
			}

			DbConnection conn = CreateConnection(this.connectionName, out strErrorMsg);

			if (conn == null && alternateNames.Length > 0)
			{
				// Try the alternate names in turn
				foreach (string variant in alternateNames)
				{
					if ((conn = TryCreateConnection(variant)) != null)
					{
						break;
					}
				}
			}
			return conn;
		}

		/// <summary>
		/// Creates a DbConnection instance based on the provider name
		/// </summary>
		private DbConnection TryCreateConnection(string strConnectionString)
		{
			string temp;
			return CreateConnection(strConnectionString, out temp);
		}

		/// <summary>
		/// Creates a DbConnection instance based on the provider name
		/// </summary>
		private DbConnection CreateConnection(string strConnectionString, out string strErrorMsg)
		{
			// An empty name gives a null connection plus a message rather than an exception.
			if (string.IsNullOrEmpty(strConnectionString))
			{
				strErrorMsg = "The cache provider cannot be empty.";
				return null;
			}

			DbConnection conn;
			
			strErrorMsg = "";

			// A comma marks the "class, assembly" form, for example "Ns.Factory, MyLib".
			if (strConnectionString.IndexOf(',') > -1)
			{
                conn = LoadAssemblyConnection(strConnectionString, out strErrorMsg);
			}
			else
			{
				//	Intrinsic connector
				conn = null;
				// The comparison ignores case, so "managed" and "MANAGED" differ from the constant
				// only in case yet both match.
				if (string.Compare(strConnectionString, ManagedProvider.W, true) == 0)
				{
					conn = new ManagedConnection();
					this.connectionName = strConnectionString;
				}
				else
				{
					// .NET connectors
					if ((conn = CreateFactoryConnection(strConnectionString, out strErrorMsg)) != null)
					{
						this.connectionName = strConnectionString;
					}
				}
			}
			return conn;
		}

		/// <summary>
		/// With "Ns.Factory, MyLib" this looks for MyLib.dll beside the executing assembly and
		/// creates type Ns.Factory. If the split gives fewer than two parts, dllName stays empty
		/// and null is returned with an empty message.
		/// </summary>
		private DbConnection LoadAssemblyConnection(string strConnectionString, out string strErrorMsg)
		{
			strErrorMsg = "";
			string sClass = "";
			string dllName = "";
			string[] sTokens = {};
			if (strConnectionString.IndexOf(',') > -1)
			{
				sTokens = strConnectionString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				if (sTokens.Length > 1)
				{
					sClass = sTokens[0].Trim();
					dllName = sTokens[1].Trim();
				}
			}

			System.Data.Common.DbConnection conn = null;

			if (conn == null && !string.IsNullOrEmpty(dllName))
			{
				try
				{
					System.Reflection.Assembly asm = null;
					try
					{
						// Loading by full assembly name from a file path comes first; any
						// exception only records its message so the partial-name fallback below
						// can still run.
						string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), dllName + ".dll");
						System.Reflection.AssemblyName defAsmName = System.Reflection.AssemblyName.GetAssemblyName(path);
						asm = System.Reflection.Assembly.Load(defAsmName);
					}
					catch (Exception err)
					{
						strErrorMsg = err.Message;
					}
					if (asm == null)
					{
						try
						{
							asm = System.Reflection.Assembly.LoadWithPartialName(dllName);
						}
						catch (Exception err)
						{
							strErrorMsg = err.Message;
						}
					}
					if (asm != null)
					{
						Type iType = asm.GetType(sClass);
						if (iType != null)
						{
							object inst = Activator.CreateInstance(iType);
							// The created type may be either a provider factory or a connection
							// itself; any other type leaves conn null without an error message.
							if (inst is System.Data.Common.DbProviderFactory)
							{
								conn = ((System.Data.Common.DbProviderFactory)inst).CreateConnection();
								this.connectionName = strConnectionString;
							}
							else if (inst is DbConnection)
							{
								conn = (DbConnection)inst;
								this.connectionName = strConnectionString;
							}
						}
					}
				}
				catch (Exception err)
				{
					// The error message goes back to the caller with the null result.
					strErrorMsg = err.Message;
				}
			}

			return conn;
		}

		/// <summary>
		/// DbProviderFactories.GetFactory throws for an unregistered invariant name; the exception
		/// becomes the error text and null is returned.
		/// </summary>
		private DbConnection CreateFactoryConnection(string dllName, out string strErrorMsg)
		{
			strErrorMsg = "";
			try
			{
				System.Data.Common.DbProviderFactory wbProvider = System.Data.Common.DbProviderFactories.GetFactory(dllName);
				if (wbProvider != null)
				{
					return wbProvider.CreateConnection();
				}
			}
			catch (Exception err)
			{
				strErrorMsg = err.Message;
			}
			return null;
		}

		public virtual string IdentifierFormat()
		{
			return "\"{0}\"";
		}

		public virtual object ConvertValue(object value, DbType type)
		{
			return value;
		}
		public virtual DbType MapDbType(DbType type)
		{
			return type;
		}
		/// <summary>
		/// Clamps precision to 1..MaxParameterCount() and scale to 0..MaxScale(), then keeps scale
		/// at or below precision. With a limit of 38, DecimalType(50, -2) yields "decimal(38, 0)"
		/// and DecimalType(5, 10) yields "decimal(5, 5)".
		/// </summary>
		public virtual string DecimalType(int precision, int scale)
		{
			if (precision < 1)
			{
				precision = 1;
			}
			if (precision > this.MaxParameterCount())
			{
				precision = this.MaxParameterCount();
			}
			if (scale < 0)
			{
				scale = 0;
			}
			if (scale > this.MaxScale())
			{
				scale = this.MaxScale();
			}
			// This runs last, so scale never exceeds the already clamped precision.
			if (scale > precision)
			{
				scale = precision;
			}
			return "decimal(" + precision + ", " + scale + ")";
		}

		protected internal virtual int MaxScale()
		{
			return this.MaxParameterCount();
		}

		public virtual bool SupportsSchemas()
		{
			return true;
		}
		public virtual bool SupportsOffset()
		{
			return true;
		}
		public virtual bool RequiresParameterNames()
		{
			return false;
		}
		public virtual bool SupportsSequences()
		{
			return false;
		}

		/// <summary>
		/// The dialect is built once per instance from the virtual settings and then cached.
		/// Overrides whose results change after the first call are not reflected.
		/// </summary>
		public virtual SqlDialect CreateDialect()
		{
			if (dialect == null)
			{
				dialect = new SqlDialect(IdentifierFormat(), NamePrefix(), SupportsPaging(), SupportsReturning(), SupportsNamedParameters(), RequiresParameterNames(), SupportsSequences());
			}
			return dialect;
		}
		public virtual string NamePrefix()
		{
			return "@";
		}

		public void SetQuoteIdentifiers(bool value) {
			quoteIdentifiers = value;
		}

		public bool QuoteIdentifiers()
		{
			return quoteIdentifiers;
		}

		/// <summary>
		/// The name is upper-cased to match the registry keys. Callers receive the CreateCopy
		/// result rather than the shared registered instance. Null is returned when the lookup
		/// gives null.
		/// </summary>
		public static DatabaseProvider ForName(string sConnectionType)
		{
			DatabaseProvider provider = DatabaseProvider.registry.Uf(sConnectionType.ToUpper());
			if (provider != null)
			{
				provider = provider.CreateCopy();
			}
			return provider;
		}

		/// <summary>
		/// Each call creates a new provider. Kinds not listed map to GenericProvider.
		/// </summary>
		public static DatabaseProvider ForKind(ProviderKind type)
		{
			switch (type)
			{
				case ProviderKind.MSSQL:
					return new SqlServerProvider();
				case ProviderKind.OleDB:
					return new AccessProvider();
				case ProviderKind.Odbc:
					return new OdbcProvider();
				case ProviderKind.Firebird:
					return new FirebirdProvider();
				default:
					return new GenericProvider();
			}
		}

		protected internal virtual string FormatExpression(ExpressionFormatter strValue)
		{
			return strValue.m(CreateDialect());
		}

		private bool quoteIdentifiers = false;
		protected DatabaseProvider() {}
		/// <summary>
		/// Filled only by the static constructor and read by ForName.
		/// </summary>
		private static ProviderRegistry<string, DatabaseProvider> registry = new ProviderRegistry<string, DatabaseProvider>();
		public abstract string ProviderName();
		internal static SqlServerProvider SqlServerInstance = new SqlServerProvider();
		public abstract string TrueLiteral();
		internal static ManagedProvider ManagedInstance = new ManagedProvider();
		internal static OracleProvider OracleInstance = new OracleProvider();
		internal static AccessProvider AccessInstance = new AccessProvider();
		internal static SqliteProvider SqliteInstance = new SqliteProvider();
		internal static MySqlProvider MySqlInstance = new MySqlProvider();
		internal static PostgresProvider PostgresInstance = new PostgresProvider();
		internal static FirebirdProvider FirebirdInstance = new FirebirdProvider();
		private static OdbcProvider odbcInstance = new OdbcProvider();
		public abstract string ParameterMarker();
		public abstract string StringConcatOperator();
		public abstract string LengthFunction();
		public abstract string CurrentDateFunction();
		private SqlDialect dialect;
		protected internal abstract int MaxParameterCount();
		public abstract string IdentityQuery();
		public abstract string SchemaQuery();
		public abstract string LimitClause(int intParamCount);
		public abstract bool SupportsPaging();
		public abstract bool SupportsReturning();
		public abstract bool SupportsNamedParameters();
		public abstract string FormatAlias(string strTableName, string strObjectSuffix);
		private string connectionName;
        private string[] alternateNames = new string[]{};

		protected internal abstract DatabaseProvider CreateCopy();
	}
}
