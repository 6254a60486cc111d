/*
 * Implements the ADO.NET connection for the SharePoint provider on top of the engine object
 * inherited from SharePointConnectionBase. The constructor stores the connection string and then
 * settles licensing in one of several ways: an explicit runtime key, a temporary runtime license
 * context, or LicenseManager.Validate backed by SharePointConnectionExtraValues. Open copies every
 * connection-string builder setting, plus any extra pairs, into the engine before calling
 * engine.Open. Open and Close both raise StateChange when the engine's state flips. Schema queries
 * and transaction commit and rollback require the engine to be open, and other exceptions are
 * wrapped through ErrorFactory. The file also holds the license provider and the editor for the
 * About property.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Transactions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Threading;
using SharePointOperations;

namespace System.Data.RSSBus.SharePoint
{
	/// <summary>
	/// The designer and toolbox item classes are named by assembly-qualified strings, and
	/// LicenseProviderAttribute makes LicenseManager.Validate consult
	/// SharePointConnectionExtraValues for this type.
	/// </summary>
	[System.ComponentModel.Designer("System.Data.RSSBus.SharePoint.SharePointConnectionDesigner, System.Data.RSSBus.SharePoint.Designer, Version=3.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf"), ToolboxItemAttribute("System.Data.RSSBus.SharePoint.SharePointConnectionToolboxItem, System.Data.RSSBus.SharePoint.Designer, Version=3.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf"), LicenseProviderAttribute(typeof(SharePointConnectionExtraValues))]
	public class SharePointConnection : SharePointConnectionBase, IDbConnection, IDisposable, ICloneable
	{
		// -----------------------------------------------
		// Licensing
		// -----------------------------------------------
		
		string rtk;
		
		/// <summary>
		/// Holds the License returned by LicenseManager.Validate in the constructor's final branch;
		/// it stays null on every other branch.
		/// </summary>
		License lob;

		/// <summary>
		/// Key passed to LicenseManager.LockContext and UnlockContext while a runtime context is
		/// installed; it is created once in the static constructor, so all instances use the same
		/// key.
		/// </summary>
		static readonly object licenseManagerLock;

		/// <summary>
		/// The setter discards whatever is assigned, so the getter always returns the fixed build
		/// text shown in the property grid.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[DefaultValue("RSSBus ADO.NET Provider for SharePoint V3 - www.rssbus.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutSharePointConnectionTypeEditor), typeof(UITypeEditor))]
		public String About
		{
			get 
			{
				return "RSSBus ADO.NET Provider for SharePoint V3 [Build 5450]";
			}
		
			set 
			{
			}
		}
		
		/// <summary>
		/// Builds the one-row DataSourceInformation metadata table: it declares every column first,
		/// then fills a single row. Identifier quotes come from pseudoColumnSettings with "[" and
		/// "]" as defaults. The parameter marker is "@", and names are limited to one part and a
		/// length of 180.
		/// </summary>
		internal override DataTable GetDataSourceInformationTable() 
		{
			var result = new DataTable();

			result.Columns.Add(SharePointConnectionBase.FlagColumn1, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn2, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.IdentifierOpenQuoteColumn, typeof(string));
			result.Columns.Add(SharePointConnectionBase.IdentifierCloseQuoteColumn, typeof(string));
			result.Columns.Add(SharePointConnectionBase.ParameterMarkerColumn, typeof(string));
			result.Columns.Add(SharePointConnectionBase.FlagColumn3, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn4, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn5, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn6, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn7, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn8, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn9, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.FlagColumn10, typeof(bool));
			result.Columns.Add(SharePointConnectionBase.IntegerOptionColumn, typeof(int));
			result.Columns.Add(SharePointConnectionBase.IdentifierPatternColumn, typeof(string));
			result.Columns.Add(SharePointConnectionBase.ParameterNamePatternColumn, typeof(string));
			result.Columns.Add(SharePointConnectionBase.MaximumLengthColumn, typeof(int));
			result.Columns.Add(SharePointConnectionBase.ProductNameColumn, typeof(string));
			result.Columns.Add(SharePointConnectionBase.ProductVersionColumn, typeof(string));
			result.Columns.Add(System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts, typeof(int));

			var row = result.NewRow();

			row[SharePointConnectionBase.FlagColumn1] = false;
			row[SharePointConnectionBase.FlagColumn2] = true;
			row[SharePointConnectionBase.IdentifierOpenQuoteColumn] = OperationRegistry.pseudoColumnSettings.GetString("IdentifierOpenQuote", "[");
			row[SharePointConnectionBase.IdentifierCloseQuoteColumn] = OperationRegistry.pseudoColumnSettings.GetString("IdentifierCloseQuote", "]");
			row[SharePointConnectionBase.ParameterMarkerColumn] = "@";
			row[SharePointConnectionBase.FlagColumn3] = true;
			row[SharePointConnectionBase.FlagColumn4] = false;
			row[SharePointConnectionBase.FlagColumn5] = false;
			row[SharePointConnectionBase.FlagColumn6] = false;
			row[SharePointConnectionBase.FlagColumn7] = false;
			row[SharePointConnectionBase.FlagColumn8] = false;
			row[SharePointConnectionBase.FlagColumn9] = false;
			row[SharePointConnectionBase.FlagColumn10] = false;
			row[SharePointConnectionBase.IntegerOptionColumn] = 0;
			// An identifier starts with a letter, "_", "@" or "#", continues with letters, decimal
			// digits, U+FF3F, "_", "@", "#" or "$", and must be followed by whitespace or the end
			// of input; for example, "Col_1 x" matches "Col_1".
			row[SharePointConnectionBase.IdentifierPatternColumn] = @"^[\p{Lo}\p{Lu}\p{Ll}\p{Lm}_@#][\p{Lo}\p{Lu}\p{Ll}\p{Lm}\p{Nd}\uff3f_@#\$]*(?=\s+|$)";

			string dsiParameterNamePattern = null;

			// The engine setting is consulted only when an engine exists.
			if (engine != null) {
				dsiParameterNamePattern = engine.GetSetting("DSIParameterNamePattern");
			}

			// A null or empty DSIParameterNamePattern falls back to "{0}".
			row[SharePointConnectionBase.ParameterNamePatternColumn] = string.IsNullOrEmpty(dsiParameterNamePattern) ? @"{0}" : dsiParameterNamePattern;
			row[SharePointConnectionBase.MaximumLengthColumn] = 180;
			row[SharePointConnectionBase.ProductNameColumn] = "RSSBus ADO.NET Provider for SharePoint V3";
			row[SharePointConnectionBase.ProductVersionColumn] = "3.0.5450.0";
			row[System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts] = 1;

			result.Rows.Add(row);
			return result;
		}

		private static object GetHttpContextBase()
		{
			return null;
		}

		/// <summary>
		/// Any exception from the lookup is swallowed and reported as null, so the constructor's
		/// branch test cannot throw from here.
		/// </summary>
		private static object GetHttpContext()
		{
			try
			{
				return GetHttpContextBase();
			}
			catch
			{
				return null;
			}
		}
		// -----------------------------------------------
		
		static SharePointConnection() {
			// Runs once at type initialization, before any instance is built.
			licenseManagerLock = new object();
			// Calls the SharePointOperations culture setup with "en" once per type initialization.
			SharePointOperations.CultureInitializer.SetCulture("en");
		}

		/// <summary>
		/// Chains to the next constructor with an empty connection string, which in turn passes a
		/// null runtime key, so licensing falls to the context-based branches.
		/// </summary>
		public SharePointConnection()
			: this("")
		{
		}
        /// <summary>
        /// The finalizer asks the engine to clean up when the connection is collected.
        /// </summary>
        ~SharePointConnection() { engine.Cleanup(); }

		/// <summary>
		/// Initializes a new instance of the <see cref="SharePointConnection"/> class.
		/// </summary>
		/// <param name="connectionString">
		/// The connection string with the settings needed to establish the connection.
		/// </param>
		/// <remarks>
		/// Refer to <see cref="ConnectionString"/> property for syntax and examples.
		/// </remarks>
		public SharePointConnection(string connectionString)
			: this(connectionString, null)
		{
		}
		
		/// <summary>
		/// Parsed connection-string settings. ConnectionString reads and writes through this
		/// builder, and Open copies its properties into the engine.
		/// </summary>
		internal SharePointConnectionStringBuilder connString = new SharePointConnectionStringBuilder();
		/// <summary>
		/// Set once a key has been verified, or on Mono. While it is false, CheckLicense verifies
		/// the key.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// Filled by reference from VerifyKey. It starts at -1, which falls outside the 1 to 30
		/// range CheckLicense tests.
		/// </summary>
		private int daysLeft = -1;

		/// <summary>
		/// Tries the licensing paths in order. On the Mono runtime the check is marked passed. With
		/// an explicit key, VerifyKey runs and the key is kept. Under a runtime HTTP context,
		/// validation happens inside a temporary runtime license context. Otherwise
		/// LicenseManager.Validate runs with the current context.
		/// </summary>
		public SharePointConnection(String connectionString, String rtk)
		{
			// Assigned first; the setter calls EnsureClosed before updating connString.
			this.ConnectionString = connectionString;

			// Type.GetType returns non-null only when the Mono runtime type is present.
			if (Type.GetType("Mono.Runtime") != null) {
				rtk_pass = true;
			} else if (rtk != null) {
				this.rtk = rtk;
                // If VerifyKey throws, the exception leaves the constructor, rtk stays set and
                // rtk_pass stays false.
                SharePointOperations.LicenseKeyStore.VerifyKey(13, typeof(SharePointConnection), rtk, ref daysLeft);
				rtk_pass = true;
			} else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking on the LicenseManager type serialises this swap of the global
				// CurrentContext with other code that locks the same object.
				lock (typeof(LicenseManager)) {
					// Set the current context to a runtime context.
					LicenseContext savedContext = LicenseManager.CurrentContext;
					// Validation exceptions here are swallowed, so construction succeeds and
					// rtk_pass stays false, leaving verification to CheckLicense.
					try {
						LicenseManager.CurrentContext = new SharePointOperations.RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(SharePointConnection), this);
					} catch (System.Exception) {
                    }
                        
                    finally
                    {
                        // The unlock must come before CurrentContext is restored, because
                        // LicenseManager rejects setting CurrentContext while the context is
                        // locked.
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = savedContext;

                    }
				}
            } else {
                // Validate asks SharePointConnectionExtraValues for a license and throws
                // LicenseException if that provider returns null.
                this.lob = LicenseManager.Validate(typeof(SharePointConnection), this);
			}
		}
		
		/// <summary>
		/// Hidden from browsing but serialised as content by the designer.
		/// </summary>
		[Category("SharePoint"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue(""), Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense
		{
			get 
			{
				// A stored non-empty key is returned as is. Otherwise the key store is read on
				// each call, and any failure or missing key yields "".
				if (rtk != null && rtk.Length > 0) {
					return rtk;
				} else {
					try {
						// This local shadows the daysLeft field, so reading a key here never
						// affects the license notice.
						int daysLeft = 0;
						rtk = SharePointOperations.LicenseKeyStore.ReadKey(13, typeof(SharePointConnection), ref daysLeft);
					} catch (System.Exception) {
					}
					return rtk == null ? "" : rtk;
				}
			}
		
			set 
			{
				// Null and empty assignments leave the key unchanged. Assigning "-" first stores
				// "-" and is then cleared to null, so "-" resets the key.
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-") {
					rtk = null;
				}
			}
		}
		
		// -----------------------------------------------
		
        
        /// <summary>
        /// Gets or sets the string used to establish initial connection.
        /// </summary>
        /// <returns>
        /// The connection string.
        /// </returns>
        public override string ConnectionString
        {
            get
            {
                return connString.ConnectionString;
            }
            set
            {
				// Settings changed here reach the engine only at the next Open, which copies them
				// from connString.
				EnsureClosed();
                connString.ConnectionString = value;
            }
        }

        /// <summary>
        /// Gets the time to wait while trying to establish connection before terminating the attempt and generating an error.
        /// </summary>
        /// <returns>
        /// The connection time-out value (in seconds).
        /// </returns>
        public override int ConnectionTimeout
        {
            get
            {
                // Read from the engine, which is given connString.Timeout during Open.
                return engine.GetTimeout();
            }
        }
        
        public override string Database
        {
        	get
        	{
        		// Always empty; ChangeDatabase likewise does nothing.
        		return "";
        	}
        }
        
        /// <summary>
        /// Gets the name of the data source.
        /// </summary>
        /// <returns>
        /// The product name of the provider.
        /// </returns>
        public override string DataSource
        {
            get
            {
                return "RSSBus ADO.NET Provider for SharePoint V3";
            }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return this.ProviderFactory; }
        }

        public SharePointProviderFactory ProviderFactory
        {
            get
            {
                // Every connection returns the same factory singleton.
                return SharePointProviderFactory.Instance;
            }
        }
        
        /// <summary>
        /// Gets a string that represents the version of the provider.
        /// </summary>
        /// <returns>
        /// The provider version.
        /// </returns>
        public override string ServerVersion
        {
            get
            {
                return "3.0.5450.0";
            }
        }

        /// <summary>
        /// Gets the current state of the connection.
        /// </summary>
        /// <returns>
        /// An enumeration that represents the connection state(s) without flags.
        /// </returns>
        public override ConnectionState State
        {
            // Only Open or Closed is reported, based solely on engine.IsOpen.
            get { return ((engine.IsOpen() == true) ? ConnectionState.Open : ConnectionState.Closed); }
        }
        
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // DbConnection.BeginTransaction routes here.
            return this.BeginTransaction(isolationLevel);
        }

		/// <summary>
		/// Begins the transaction.
		/// </summary>
		/// <param name="isolationLevel">The isolation level.</param>
        /// <returns>SharePointTransaction.</returns>
        public SharePointTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
			// When SupportTransaction is off (its default is false), the engine is not touched and
			// a ReadCommitted transaction object is returned; its Commit and Rollback then reach
			// connection methods that also do nothing.
			if (OperationRegistry.pseudoColumnSettings.GetBool("SupportTransaction", false)) {
				try {
					// Opens the connection implicitly if needed, then sets the isolation level
					// before starting the engine transaction.
					if (this.State != ConnectionState.Open) {
						this.Open();
					}
					// The IsolationLevel enum is passed as its integer value.
					engine.SetIsolationLevel((int)isolationLevel);
					engine.BeginTransaction();
				}
				catch (Exception e) {
					// Every failure, including exceptions from Open, goes through
					// ErrorFactory.FromException.
					throw SharePointOperations.ErrorFactory.FromException(e);
				}
				return new SharePointTransaction(this, isolationLevel);
			} else {
				return new SharePointTransaction(this);
			}
        }

        /// <summary>
        /// Enlisting in a System.Transactions transaction has no effect.
        /// </summary>
        public override void EnlistTransaction(Transaction transaction)
        {
        }

		/// <summary>
		/// Has no effect for this provider.
		/// </summary>
		/// <param name="databaseName">The database name.</param>
		public override void ChangeDatabase(string databaseName)
		{
		}


        /// <summary>
        /// Closes the connection to the data source.
        /// </summary>
        public override void Close()
        {
            try
            {
                // The state is captured before closing so that StateChange fires only if
                // engine.Close actually changed it; if the state stays the same, no event is
                // raised.
                ConnectionState previous = this.State;
                engine.Close();

                if (this.State != previous)
                {
                    this.OnStateChange(new StateChangeEventArgs(previous, this.State));
                }
            }
            catch (Exception e)
            {
                throw SharePointOperations.ErrorFactory.FromException(e);
            }
        }

        protected override DbCommand CreateDbCommand()
        {
            // Commands start with empty text and are bound to this connection; CreateCommand below
            // returns the same kind of object typed as SharePointCommand.
            return new SharePointCommand("", this);
        }
        
		public SharePointCommand CreateCommand()
		{
			return new SharePointCommand("", this);
		}

        /// <summary>
        /// Opens a connection with the settings specified by the <see cref="ConnectionString"/>.
        /// </summary>
        /// <exception cref="System.Data.Common.DbException">The connection is already open, or an error occurred while opening the connection.</exception>
        public override void Open()
        {
            // Opening an already open connection throws the ErrorFactory error for code 200.
            if (engine.IsOpen() == true)
            {
                throw SharePointOperations.ErrorFactory.FromCode(200);
            }

            try
            {
            	// Each builder setting is pushed as a string, with booleans converted through
            	// ToString, so the engine sees the settings as they stand at this call.
            	engine.SetProperty ("AuthCookie", connString.AuthCookie);
            	engine.SetProperty ("AuthScheme", connString.AuthScheme);
            	engine.SetProperty ("AutoCache", connString.AutoCache.ToString());
            	engine.SetProperty ("CacheConnection", connString.CacheConnection);
            	engine.SetProperty ("CacheLocation", connString.CacheLocation);
            	engine.SetProperty ("CacheMetadata", connString.CacheMetadata.ToString());
            	engine.SetProperty ("CacheProvider", connString.CacheProvider);
            	engine.SetProperty ("CalculatedDataType", connString.CalculatedDataType);
            	engine.SetProperty ("FirewallPassword", connString.FirewallPassword);
            	engine.SetProperty ("FirewallPort", connString.FirewallPort);
            	engine.SetProperty ("FirewallServer", connString.FirewallServer);
            	engine.SetProperty ("FirewallType", connString.FirewallType);
            	engine.SetProperty ("FirewallUser", connString.FirewallUser);
            	engine.SetProperty ("FolderOption", connString.FolderOption);
            	engine.SetProperty ("KerberosSPN", connString.KerberosSPN);
            	engine.SetProperty ("Location", connString.Location);
            	engine.SetProperty ("Logfile", connString.Logfile);
            	engine.SetProperty ("Offline", connString.Offline.ToString());
            	engine.SetProperty ("Other", connString.Other);
            	engine.SetProperty ("PageSize", connString.PageSize);
            	engine.SetProperty ("Password", connString.Password);
            	engine.SetProperty ("ProxyAuthScheme", connString.ProxyAuthScheme);
            	engine.SetProperty ("ProxyAutoDetect", connString.ProxyAutoDetect.ToString());
            	engine.SetProperty ("ProxyPassword", connString.ProxyPassword);
            	engine.SetProperty ("ProxyPort", connString.ProxyPort);
            	engine.SetProperty ("ProxyServer", connString.ProxyServer);
            	engine.SetProperty ("ProxySSLType", connString.ProxySSLType);
            	engine.SetProperty ("ProxyUser", connString.ProxyUser);
            	engine.SetProperty ("PseudoColumns", connString.PseudoColumns);
            	engine.SetProperty ("QueryCache", connString.QueryCache);
            	engine.SetProperty ("Readonly", connString.Readonly.ToString());
            	engine.SetProperty ("RTK", connString.RTK);
            	engine.SetProperty ("SharePointEdition", connString.SharePointEdition);
            	engine.SetProperty ("ShowHiddenColumns", connString.ShowHiddenColumns.ToString());
            	engine.SetProperty ("ShowPredefinedColumns", connString.ShowPredefinedColumns.ToString());
            	engine.SetProperty ("SSLCert", connString.SSLCert);
            	engine.SetProperty ("STSURL", connString.STSURL);
            	engine.SetProperty ("Tables", connString.Tables);
            	engine.SetProperty ("Timeout", connString.Timeout);
            	engine.SetProperty ("URL", connString.URL);
            	engine.SetProperty ("UseDisplayNames", connString.UseDisplayNames.ToString());
            	engine.SetProperty ("User", connString.User);
            	engine.SetProperty ("UseSimpleNames", connString.UseSimpleNames.ToString());
            	engine.SetProperty ("UseSSO", connString.UseSSO.ToString());
            	engine.SetProperty ("Verbosity", connString.Verbosity);
				
                // Extra key and value pairs held by the builder are forwarded unchanged after the
                // named settings.
                foreach (KeyValuePair<string, string> kvp in connString.UndocumentedProperties) {

					engine.SetProperty (kvp.Key, kvp.Value);
				}
				
                // As in Close, StateChange is raised only if engine.Open changed the state.
                ConnectionState previous = this.State;
                engine.Open();

                if (this.State != previous)
                {
                    this.OnStateChange(new StateChangeEventArgs(previous, this.State));
                }

            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (DbException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw SharePointOperations.ErrorFactory.FromException(e);
            }
        }
        
        /// <summary>
        /// Verifies the runtime key at most once per instance. When no key was set, the connection
        /// string's RTK is used. If VerifyKey throws, rtk_pass stays false and the next call
        /// retries.
        /// </summary>
        internal void CheckLicense()
		{
			if (!rtk_pass) {
				if (!string.IsNullOrEmpty(connString.RTK) && string.IsNullOrEmpty(rtk)) {
					rtk = connString.RTK;
				}
				SharePointOperations.LicenseKeyStore.VerifyKey(13, typeof(SharePointConnection), rtk, ref daysLeft);
				rtk_pass = true;
			}
				
			// With 1 to 30 days left, the engine's LicenseNotice is set to 20; for example,
			// daysLeft 12 sets it, while -1, 0 or 45 do not.
			if (daysLeft > 0 && daysLeft <= 30) {
				engine.LicenseNotice = 20;
			}
		}

		/// <internalonly/>
        public System.Collections.Hashtable GetLastResult()
        {
            // Forwards to the base class's FetchLastResult.
            return FetchLastResult();
        }

        public void TestConnection()
        {
            // Forwards to the base class's RunConnectionTest.
            RunConnectionTest();
        }

        /// <internalonly/>
        public override DataTable GetSchema()
        {
            // The parameterless form returns the MetaDataCollections list of supported
            // collections.
            return this.GetSchema("MetaDataCollections");
        }
        
        /// <summary>
        /// Returns the requested schema information from the underlying data source.
        /// </summary>
        /// <param name="collection">A string that describes the schema information to return.</param>
        /// <remarks>
        /// Use <c>GetSchema()</c> to obtain a list of supported schemas.
        /// </remarks>
        /// <returns>
        /// The requested schema information.
        /// </returns>
        /// <exception cref="System.Data.Common.DbException"></exception>
        public override DataTable GetSchema(string collection)
        {
            return this.GetSchema(collection, (string[]) null);
        }

        /// <summary>
        /// Returns the schema information from the underlying data source, filtered by the supplied restrictions.
        /// </summary>
        /// <param name="collection">A string that describes the schema information to return.</param>
        /// <param name="restrictions">The restriction values.</param>
        /// <returns>
        /// The requested schema information.
        /// </returns>
        public override DataTable GetSchema(string collection, string[] restrictions)
        {
            // Requires an open connection; otherwise it throws code 201, the same code
            // CommitTransaction and RollbackTransaction use.
            if (engine.IsOpen() == false)
            {
                throw SharePointOperations.ErrorFactory.FromCode(201);
            }
            try
            {
                return FetchSchema(collection, restrictions);
            }
            catch (DbException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw SharePointOperations.ErrorFactory.FromException(e);
            }
        }

        /// <internalonly/>
        internal override DataTable ExecuteMetaQuery(string sql, string pName, string pValue, DataTable table)
        {
            // Runs sql with one named parameter and fills the caller's table through a data
            // adapter, returning that same table.
            SharePointCommand com1 = new SharePointCommand(sql, this);
            // With ParseSql off (its default is on), the command skips the SQL parser.
            if (!OperationRegistry.pseudoColumnSettings.GetBool("ParseSql", true)) { com1.commandObj.SetBypassParser(true); }
            com1.Parameters.AddWithValue(pName, pValue);

            using (SharePointDataAdapter da = new SharePointDataAdapter(com1))
            {
                da.Fill(table);
            }

            return table;
        }
        
        public virtual void CommitTransaction()
        {
		// Without SupportTransaction this does nothing, so SharePointTransaction.Commit completes
		// silently. The closed-connection error thrown inside the try is caught by the same
		// handler and passed to FromException.
		if (OperationRegistry.pseudoColumnSettings.GetBool("SupportTransaction", false)) {
			try {
				if (this.State != ConnectionState.Open)
				{
					throw SharePointOperations.ErrorFactory.FromCode(201);
				}
				engine.CommitTransaction();
			} catch (Exception e) {
				throw SharePointOperations.ErrorFactory.FromException(e);
			}
		}
        }
        
        public virtual void RollbackTransaction()
        {
		// Mirrors CommitTransaction: it does nothing without SupportTransaction and requires an
		// open connection otherwise.
		if (OperationRegistry.pseudoColumnSettings.GetBool("SupportTransaction", false)) {
			try {
				if (this.State != ConnectionState.Open)
				{
					throw SharePointOperations.ErrorFactory.FromCode(201);
				}
				engine.RollbackTransaction();
			} catch (Exception e) {
				throw SharePointOperations.ErrorFactory.FromException(e);
			}
		}
        }
        
	public string Config(string config)
	{
		// Parses the config text into a ConfigBuilder and returns the engine's result of applying
		// it.
		SharePointOperations.ConfigBuilder connConfig = new SharePointOperations.ConfigBuilder(config);
		return engine.Configure(connConfig);
	}
	
	public object Clone() {
		// The clone is a new instance built through the two-argument constructor with the same
		// connection string and key. When rtk is set, the clone takes the explicit-key licensing
		// path.
		return new SharePointConnection(ConnectionString, rtk);
	}
	}

	/// <summary>
	/// License provider that LicenseManager consults for SharePointConnection. At runtime, a key
	/// saved in the context is assigned to the instance's RuntimeLicense and wrapped in a
	/// LicenseData. Otherwise the key store is read, any key found is saved into the context, and
	/// an empty LicenseData is returned. A null context yields null.
	/// </summary>
	internal sealed class SharePointConnectionExtraValues : LicenseProvider
	{
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            int daysLeft = 0;
            License collector = null;
            string keyToVerify = null;

            if (null == context)
            {
                return null;
            }

            if (context.UsageMode == LicenseUsageMode.Runtime)
            {
                keyToVerify = context.GetSavedLicenseKey(type, null);
                if (keyToVerify != null)
                {
                    // The key is stored as bytes in the platform default encoding, followed by a
                    // trailing NUL character.
                    collector = new LicenseData(System.Text.Encoding.Default.GetBytes(keyToVerify + (char)0));
                    // The cast requires the validated instance to be a SharePointConnection.
                    SharePointConnection sharepointCon = (SharePointConnection)instance;
                    sharepointCon.RuntimeLicense = keyToVerify;
                }

                if (collector != null)
                    return collector;
            }

            // Reached at design time, or at runtime when the context had no saved key.
            if (collector == null)
            {
                keyToVerify = null;
                try
                {
                    // ReadKey failures are swallowed and leave keyToVerify null.
                    keyToVerify = SharePointOperations.LicenseKeyStore.ReadKey(13, type, ref daysLeft);
                }
                catch (Exception)
                {
                }

                if (keyToVerify != null)
                {
                    // Saving the key lets a later runtime context find it through
                    // GetSavedLicenseKey.
                    context.SetSavedLicenseKey(type, keyToVerify);
                }
            }
            // The returned License is non-null even when no key was found, so Validate does not
            // throw on this path.
            return new LicenseData(null);
        }
    }

	[ComVisible(false)]
	public class AboutSharePointConnectionTypeEditor : SharePointOperations.ValueEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Delegates to the base class's OpenEditor with index 0.
			return OpenEditor(0, context, provider, value);
		}
	}
}
