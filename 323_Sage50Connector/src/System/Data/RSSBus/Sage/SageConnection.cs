/*
 * Implements an ADO.NET connection whose work is done by the core object. Connection-string keys
 * live in a SageConnectionStringBuilder and are copied into core as named properties only when
 * Open runs; core.Connect then decides the reported State. State is recomputed from
 * core.IsConnected on every read, so Open and Close raise StateChange only when that value
 * actually moves. Schema queries and real transactions require an open connection, and transaction
 * calls do nothing unless the SupportTransaction dynamic option is set. Open and GetSchema pass
 * DbException through untouched, Open also passes ArgumentException through, and other failures
 * are wrapped by ProviderExceptions.Wrap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.RSSBus;
using System.Runtime.InteropServices;
using System.Text;
using System.Transactions;
using System.Data.RSSBus.Sage;
using System.Drawing.Design;


namespace System.Data.RSSBus.Sage
{
	[LicenseProvider(typeof(SageConnectionExtraValues))]
	[System.ComponentModel.Designer("System.Data.RSSBus.Sage.SageConnectionDesigner, System.Data.RSSBus.Sage.Designer, Version=1.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	[System.ComponentModel.ToolboxItem("System.Data.RSSBus.Sage.SageConnectionToolboxItem, System.Data.RSSBus.Sage.Designer, Version=1.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	public class SageConnection : Sage50Connector.ConnectionBase, IDbConnection, IDisposable, ICloneable
	{
		/// <summary>
		/// Shared lock object, created once by the static constructor.
		/// </summary>
		private static readonly object licenseManagerLock;
		private License lob;

		
		/// <summary>
		/// Fixed text shown in the designer; the setter discards whatever is assigned, so the
		/// designer can write the property without effect.
		/// </summary>
		[Editor(typeof(AboutSageConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Description("Information about the component. Click to visit the product web page."), ParenthesizePropertyName(true), DefaultValue("RSSBus ADO.NET Provider for Sage - www.provider.example")]
		public string About {
			get {
				return "RSSBus ADO.NET Provider for Sage [Build 5450]";
			}
			set { }
		}

		/// <summary>
		/// Builds the one-row DataSourceInformation table: quoted identifiers, '@' parameter
		/// markers, one identifier part, and no batch, transaction, stored procedure, outer join,
		/// GROUP BY, ORDER BY or subquery support advertised.
		/// </summary>
		internal override DataTable GetDataSourceInformationTable() {
			DataTable table = new DataTable();
			table.Columns.Add(Sage50Connector.ConnectionBase.CompositeIdentifierColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.QuotedIdentifierColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.IdentifierOpenQuoteColumn, typeof(string));
			table.Columns.Add(Sage50Connector.ConnectionBase.IdentifierCloseQuoteColumn, typeof(string));
			table.Columns.Add(Sage50Connector.ConnectionBase.ParameterMarkerColumn, typeof(string));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsParametersColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsBatchColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsTransactionsColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsStoredProceduresColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsOuterJoinsColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsGroupByColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsOrderByColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.SupportsSubqueriesColumn, typeof(bool));
			table.Columns.Add(Sage50Connector.ConnectionBase.IdentifierCaseColumn, typeof(int));
			table.Columns.Add(Sage50Connector.ConnectionBase.IdentifierPatternColumn, typeof(string));
			table.Columns.Add(Sage50Connector.ConnectionBase.ParameterNamePatternColumn, typeof(string));
			table.Columns.Add(Sage50Connector.ConnectionBase.ParameterNameMaxLengthColumn, typeof(int));
			table.Columns.Add(Sage50Connector.ConnectionBase.DataSourceProductNameColumn, typeof(string));
			table.Columns.Add(Sage50Connector.ConnectionBase.DataSourceProductVersionColumn, typeof(string));
			table.Columns.Add(System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts, typeof(int));
			DataRow row = table.NewRow();
			row[Sage50Connector.ConnectionBase.CompositeIdentifierColumn] = false;
			row[Sage50Connector.ConnectionBase.QuotedIdentifierColumn] = true;
			// Quote characters come from dynamic options and default to square brackets, so by
			// default a name containing a space is quoted as [Customer Name].
			row[Sage50Connector.ConnectionBase.IdentifierOpenQuoteColumn] = Sage50Connector.SageOperationRegistry.DynamicOptions.GetString("IdentifierOpenQuote", "[");
			row[Sage50Connector.ConnectionBase.IdentifierCloseQuoteColumn] = Sage50Connector.SageOperationRegistry.DynamicOptions.GetString("IdentifierCloseQuote", "]");
			row[Sage50Connector.ConnectionBase.ParameterMarkerColumn] = "@";
			row[Sage50Connector.ConnectionBase.SupportsParametersColumn] = true;
			row[Sage50Connector.ConnectionBase.SupportsBatchColumn] = false;
			row[Sage50Connector.ConnectionBase.SupportsTransactionsColumn] = false;
			row[Sage50Connector.ConnectionBase.SupportsStoredProceduresColumn] = false;
			row[Sage50Connector.ConnectionBase.SupportsOuterJoinsColumn] = false;
			row[Sage50Connector.ConnectionBase.SupportsGroupByColumn] = false;
			row[Sage50Connector.ConnectionBase.SupportsOrderByColumn] = false;
			row[Sage50Connector.ConnectionBase.SupportsSubqueriesColumn] = false;
			// 0 is IdentifierCase.Unknown in the standard metadata enumeration.
			row[Sage50Connector.ConnectionBase.IdentifierCaseColumn] = 0;
			// A name starts with a letter, underscore, @ or #, continues with letters, digits,
			// fullwidth low line, _, @, # or $, and must be followed by whitespace or the end of
			// input; "Customer_1" matches, "1Customer" does not.
			row[Sage50Connector.ConnectionBase.IdentifierPatternColumn] = "^[\\p{Lo}\\p{Lu}\\p{Ll}\\p{Lm}_@#][\\p{Lo}\\p{Lu}\\p{Ll}\\p{Lm}\\p{Nd}\\uff3f_@#\\$]*(?=\\s+|$)";
			
			// The pattern falls back to "{0}" when core is null or the DSIParameterNamePattern
			// config value is null or empty.
			string s = null;
			if (core != null)	s = core.GetConfigValue("DSIParameterNamePattern");
			row[Sage50Connector.ConnectionBase.ParameterNamePatternColumn] = string.IsNullOrEmpty(s) ? "{0}" : s;

			row[Sage50Connector.ConnectionBase.ParameterNameMaxLengthColumn] = 180;
			row[Sage50Connector.ConnectionBase.DataSourceProductNameColumn] = "RSSBus ADO.NET Provider for Sage";
			row[Sage50Connector.ConnectionBase.DataSourceProductVersionColumn] = "1.0.5450.0";
			row[System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts] = 1;
			table.Rows.Add(row);

			return table;
		}

		private static object GetHttpContextBase() { return null;}

		/// <summary>
		/// Returns null here, because GetHttpContextBase returns null and any exception it throws
		/// is swallowed.
		/// </summary>
		private static object GetHttpContext() {
			try { 
				return GetHttpContextBase(); } catch { return null; }
		}

		/// <summary>
		/// Runs once before the type is first used: creates the lock and calls
		/// LocaleSetup.SetLanguage with "en".
		/// </summary>
		static SageConnection() {
			licenseManagerLock = new object();
			Sage50Connector.LocaleSetup.SetLanguage("en");
		}

		/// <summary>
		/// Chains to the string constructor with an empty connection string.
		/// </summary>
		public SageConnection() : this("")
		{
		}

		/// <summary>
		/// On finalization this releases core directly; it does not go through Close, so no
		/// StateChange event is raised.
		/// </summary>
		~SageConnection() {core.Release();}

		public SageConnection(string connectionString)
			: this(connectionString, null)
		{
		}

		/// <summary>
		/// Holds every connection-string setting; ConnectionString reads and writes through it, and
		/// Open copies its typed properties into core.
		/// </summary>
		internal System.Data.RSSBus.Sage.SageConnectionStringBuilder connString = new System.Data.RSSBus.Sage.SageConnectionStringBuilder();
		private int daysLeft = -1;

		public SageConnection(string connectionString, string rtk) {
			// Assigning through the property makes OnConnectionStringChanging run before the
			// builder takes the new string.
			ConnectionString = connectionString;
		}


		public override string ConnectionString {
			get { return connString.ConnectionString; }
			set {
				OnConnectionStringChanging();
				connString.ConnectionString = value;
			}
		}
		/// <summary>
		/// Read from core on every access rather than from connString.
		/// </summary>
		public override int ConnectionTimeout { get { return core.GetTimeout(); } }
		public override string Database { get { return ""; } }
		public override string DataSource { get { return "RSSBus ADO.NET Provider for Sage"; } }

		protected override System.Data.Common.DbProviderFactory DbProviderFactory {
			get { return this.ProviderFactory; }
		}

		public SageProviderFactory ProviderFactory {
			get {
				return System.Data.RSSBus.Sage.SageProviderFactory.Instance;
			}
		}

		public override string ServerVersion { get { return "1.0.5450.0"; } }
		/// <summary>
		/// Recomputed from core.IsConnected on each read, so only Open or Closed is ever reported.
		/// </summary>
		public override ConnectionState State { get { return (ConnectionState)(core.IsConnected() ? ConnectionState.Open : ConnectionState.Closed); } }

		/// <summary>
		/// Routes DbConnection.BeginTransaction to the typed overload below.
		/// </summary>
		protected override System.Data.Common.DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) {
			return BeginTransaction(isolationLevel);
		}

		/// <summary>
		/// Without the SupportTransaction option this returns a ReadCommitted SageTransaction at
		/// once, ignoring the requested level and making no core call; its Commit and Rollback then
		/// reach methods that also return at once.
		/// </summary>
		public SageTransaction BeginTransaction(IsolationLevel isolationLevel) {
			if (!Sage50Connector.SageOperationRegistry.DynamicOptions.GetFlag("SupportTransaction", false)) return new System.Data.RSSBus.Sage.SageTransaction(this);

			try {
				// A closed connection is opened as a side effect of starting a transaction; the
				// isolation level is then passed to core as its integer enum value.
				if (State != ConnectionState.Open) Open();
				core.SetIsolationLevel((int)isolationLevel);
				core.BeginTransaction();
			} catch (Exception ex) { throw Sage50Connector.ProviderExceptions.Wrap(ex); }
			return new System.Data.RSSBus.Sage.SageTransaction(this, isolationLevel);
		}

		public override void EnlistTransaction(System.Transactions.Transaction transaction) {
			
		}

		public override void ChangeDatabase(string databaseName) {
		}

		/// <summary>
		/// Samples State before disconnecting so StateChange fires only when Disconnect really
		/// changed it; closing an already closed connection raises no event.
		/// </summary>
		public override void Close() {
			try {
				ConnectionState original = State;
				core.Disconnect();
				if (original != State)
					OnStateChange(new System.Data.StateChangeEventArgs(original, State));
			} catch (Exception ex) { throw Sage50Connector.ProviderExceptions.Wrap(ex); }
		}

		/// <summary>
		/// The base-class and typed CreateCommand both return a new command with empty text bound
		/// to this connection.
		/// </summary>
		protected override System.Data.Common.DbCommand CreateDbCommand() {
			return new System.Data.RSSBus.Sage.SageCommand("", this);
		}

		public SageCommand CreateCommand() {
			return new System.Data.RSSBus.Sage.SageCommand("", this);
		}

		public override void Open() {
			// A second Open is rejected with provider error code 200 before any property is
			// copied.
			if (core.IsConnected()) { throw Sage50Connector.ProviderExceptions.FromCode(200); }
			try {
				// Every documented setting is pushed to core by name before connecting; non-string
				// settings are converted with ToString first.
				core.SetProperty("ApplicationId", connString.ApplicationId);
				core.SetProperty("AutoCache", connString.AutoCache.ToString());
				core.SetProperty("CacheConnection", connString.CacheConnection);
				core.SetProperty("CacheLocation", connString.CacheLocation);
				core.SetProperty("CacheMetadata", connString.CacheMetadata.ToString());
				core.SetProperty("CacheProvider", connString.CacheProvider);
				core.SetProperty("CompanyName", connString.CompanyName);
				core.SetProperty("FirewallPassword", connString.FirewallPassword);
				core.SetProperty("FirewallPort", connString.FirewallPort);
				core.SetProperty("FirewallServer", connString.FirewallServer);
				core.SetProperty("FirewallType", connString.FirewallType);
				core.SetProperty("FirewallUser", connString.FirewallUser);
				core.SetProperty("Location", connString.Location);
				core.SetProperty("Logfile", connString.Logfile);
				core.SetProperty("Offline", connString.Offline.ToString());
				core.SetProperty("Other", connString.Other);
				core.SetProperty("ProxyAuthScheme", connString.ProxyAuthScheme);
				core.SetProperty("ProxyAutoDetect", connString.ProxyAutoDetect.ToString());
				core.SetProperty("ProxyPassword", connString.ProxyPassword);
				core.SetProperty("ProxyPort", connString.ProxyPort);
				core.SetProperty("ProxyServer", connString.ProxyServer);
				core.SetProperty("ProxySSLType", connString.ProxySSLType);
				core.SetProperty("ProxyUser", connString.ProxyUser);
				core.SetProperty("PseudoColumns", connString.PseudoColumns);
				core.SetProperty("QueryCache", connString.QueryCache);
				core.SetProperty("Readonly", connString.Readonly.ToString());
				core.SetProperty("RTK", connString.RTK);
				core.SetProperty("SSLCert", connString.SSLCert);
				core.SetProperty("Tables", connString.Tables);
				core.SetProperty("Timeout", connString.Timeout);
				core.SetProperty("Verbosity", connString.Verbosity);
				// Keys not covered by typed properties are forwarded unchanged, and they are set
				// after all the typed ones.
				foreach(KeyValuePair<string, string> values in connString.UndocumentedProperties) {
					core.SetProperty(values.Key, values.Value);
				}
				// State is sampled just before Connect so StateChange fires only on an actual
				// transition.
				ConnectionState original = State;
				core.Connect();
				if (original != State)
					OnStateChange(new System.Data.StateChangeEventArgs(original, State));
			} catch (ArgumentException) {
				// ArgumentException and DbException keep their original type for the caller; any
				// other exception is wrapped.
				throw;
			} catch (DbException) {
				// We're going to allow this to pass through without wrapping it
				// inside our own exception.
				throw;
			} catch (Exception ex) { throw Sage50Connector.ProviderExceptions.Wrap(ex); }
		}
		
		/// <summary>
		/// Throws a LicenseException built from resource strings once the local clock is past a
		/// fixed cutoff; before that it does nothing.
		/// </summary>
		internal void CheckLicense() {
			System.DateTime current = System.DateTime.Now;
			if (current.CompareTo(new System.DateTime(2015, 3, 2)) > 0) throw Sage50Connector.ResourceStrings.CreateException("LicenseException", Sage50Connector.LicenseMessages.LicenseExpired, new object[] { "RSSBus Provider for Sage", "www.provider.example" });
		}

		/// <summary>
		/// Public wrappers that hand straight to GetLastResultCore and TestConnectionCore.
		/// </summary>
		public System.Collections.Hashtable GetLastResult() { return GetLastResultCore(); }

		public void TestConnection() { TestConnectionCore(); }

		/// <summary>
		/// The shorter overloads default to the MetaDataCollections collection and no restrictions.
		/// </summary>
		public override System.Data.DataTable GetSchema() { return GetSchema("MetaDataCollections"); }

		public override System.Data.DataTable GetSchema(string collection) { return GetSchema(collection, null); }

		public override System.Data.DataTable GetSchema(string collection, string[] restrictions) {
			// Schema calls require a connected core and fail with provider error code 201
			// otherwise.
			if (!(core.IsConnected())) { throw Sage50Connector.ProviderExceptions.FromCode(201); }
			
			try { 
				return GetSchemaCore(collection, restrictions);
		    } catch (DbException) {
		        // We're going to allow this to pass through without wrapping it
		        // inside our own exception.
		        throw;
		    } catch (Exception e) { throw Sage50Connector.ProviderExceptions.Wrap(e); }
		}

		/// <summary>
		/// Runs sql with one named parameter and fills the caller's table through a
		/// SageDataAdapter, returning that same table instance. When the ParseSql option is false,
		/// the command skips parsing. The adapter is disposed even if Fill throws.
		/// </summary>
		internal override System.Data.DataTable ExecuteMetaQuery(string sql, string pName, string pValue, System.Data.DataTable table) {
			var command = new SageCommand(sql, this);
			if (!Sage50Connector.SageOperationRegistry.DynamicOptions.GetFlag("ParseSql", true)) {
				command.commandObj.SetSkipParse(true);
			}
			command.Parameters.AddWithValue(pName, pValue);
			System.Data.RSSBus.Sage.SageDataAdapter adapter = new SageDataAdapter(command);
			try {
				adapter.Fill(table);
				return table;
			} finally {
				if (adapter != null)
					adapter.Dispose();
			}
		}

		/// <summary>
		/// Returns silently without SupportTransaction; otherwise it needs an Open state, and
		/// because the code 201 error is thrown inside the try, it reaches the caller wrapped like
		/// every other failure.
		/// </summary>
		public virtual void CommitTransaction() {
			if (!Sage50Connector.SageOperationRegistry.DynamicOptions.GetFlag("SupportTransaction", false)) return;
			try {
				if (State != ConnectionState.Open)
					throw Sage50Connector.ProviderExceptions.FromCode(201);
				core.Commit();
			} catch(Exception ex) { throw Sage50Connector.ProviderExceptions.Wrap(ex); }
		}

		/// <summary>
		/// Mirrors CommitTransaction, ending in core.Rollback, including the same silent return and
		/// wrapping.
		/// </summary>
		public virtual void RollbackTransaction() {
			if (!Sage50Connector.SageOperationRegistry.DynamicOptions.GetFlag("SupportTransaction", false)) return;

			try {
				if (State != ConnectionState.Open)
					throw Sage50Connector.ProviderExceptions.FromCode(201);
				core.Rollback();
			} catch(Exception ex) { throw Sage50Connector.ProviderExceptions.Wrap(ex); }
		}

		/// <summary>
		/// Parses the text into a ConnectionConfig and returns core's reply to Configure.
		/// </summary>
		public string Config(string config) {
			Sage50Connector.ConnectionConfig c = new Sage50Connector.ConnectionConfig(config);
			return core.Configure(c);
		}
		
		/// <summary>
		/// Builds a new connection from this one's ConnectionString; nothing else on this instance
		/// is carried over.
		/// </summary>
		public object Clone() {
            object clone = new SageConnection(this.ConnectionString); 
            return clone; 
        } 
	}

	/// <summary>
	/// Designer editor for the About property; EditValue hands off to EditValueCore with index 0.
	/// </summary>
	[ComVisible(false)]
	public class AboutSageConnectionTypeEditor : Sage50Connector.TypeEditorBase {
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) { return EditValueCore(0, context, provider, value); }
	}
	
	/// <summary>
	/// License provider named by SageConnection's LicenseProvider attribute. A null context yields
	/// null. At runtime, a saved key is turned into a LicenseKey from its bytes plus a trailing NUL
	/// and returned. Otherwise it asks LicenseKeyProvider for a key, saves a non-null key into the
	/// context, and returns a LicenseKey built from null.
	/// </summary>
	sealed class SageConnectionExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int userInt = 0;
			Sage50Connector.LicenseKey lc = null;
			if (null == context) {
				return null;
			}
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string savedLicense = context.GetSavedLicenseKey(type, null);
				if (savedLicense != null) {
					// Encoding.Default is the system ANSI code page on .NET Framework, so these
					// bytes depend on the machine's locale.
					lc = new Sage50Connector.LicenseKey(Encoding.Default.GetBytes(savedLicense + "\0"));
					SageConnection connection = (SageConnection)instance;
				}
				if (lc != null) {
					return lc;
				}
			}
			if (lc == null) {
				string key = null;
				try {
					key = Sage50Connector.LicenseKeyProvider.GetKey(13, type, ref userInt);
				} catch (Exception) { }
				if (key != null) {
					context.SetSavedLicenseKey(type, key);
				}
			}
			return new Sage50Connector.LicenseKey(null);
		}
	}
}
