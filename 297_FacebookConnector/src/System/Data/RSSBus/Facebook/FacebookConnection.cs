/*
 * ADO.NET connection for Facebook data. It holds parsed connection settings and forwards opening,
 * closing, schema lookup, timeouts and transactions to the engine inherited from its base class. A
 * license check runs in the constructor through LicenseManager and the LicenseProvider named on
 * the class, or through LicenseKeyStore when a runtime key is given; CheckLicense completes it
 * later. FacebookTransaction only calls back into CommitTransaction or RollbackTransaction, and
 * these act on the engine only when the SupportTransaction setting is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Text;
using System.Transactions;

using FacebookConnector;

namespace System.Data.RSSBus.Facebook {
  /// <summary>
  /// LicenseManager.Validate reads this attribute and asks FacebookConnectionExtraValues for the
  /// license.
  /// </summary>
  [LicenseProvider(typeof(FacebookConnectionExtraValues))]
  [System.ComponentModel.ToolboxItem("System.Data.RSSBus.Facebook.FacebookConnectionToolboxItem, System.Data.RSSBus.Facebook.Designer, Version=2.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	[Designer("System.Data.RSSBus.Facebook.FacebookConnectionDesigner, System.Data.RSSBus.Facebook.Designer, Version=2.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	
  public class FacebookConnection : FacebookConnectionBase, IDbConnection, ICloneable
  {
		/// <summary>
		/// Connection string builder; Open copies each of its properties into the engine.
		/// </summary>
		internal FacebookConnectionStringBuilder connString = new FacebookConnectionStringBuilder();
    /// <summary>
    /// Set once a license check has passed, so CheckLicense validates only the first time.
    /// </summary>
    private bool rtk_pass = false;
    /// <summary>
    /// Starts at -1 and changes only when LicenseKeyStore.Validate writes to it; CheckLicense reads
    /// it afterwards.
    /// </summary>
    private int daysLeft = -1;
    private string rtk;
    /// <summary>
    /// License object returned by LicenseManager.Validate on the design-time path of the
    /// constructor.
    /// </summary>
    private License lob;
    private static readonly object licenseManagerLock = new object();

    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Category("Facebook")]
    public string RuntimeLicense
    {
          // Returns the cached key if it is non-empty; otherwise it looks the key up in
          // LicenseKeyStore, ignores any failure and returns "" rather than null.
          get
      {
        if (rtk != null && rtk.Length > 0)
        {
          return rtk;
        }
        try
        {
          int sx = 0;
          rtk = LicenseKeyStore.GetKey(13, typeof(FacebookConnection), ref sx);        
        }
        catch (System.Exception)
        {
        }
        return rtk == null ? "" : rtk;
      }
      // Null or empty values leave the stored key unchanged, and "-" clears it, so the next get
      // looks the key up in the store again.
      set
      {
        if (value != null && value.Length > 0)
        {
          rtk = value;
        }

        if (value == "-")
        {
          rtk = null;
        }
      }
    }

    [Description("Information about the component. Click to visit the product web page.")]
    [Editor(typeof(AboutFacebookConnectionTypeEditor), typeof(UITypeEditor))]
    [DefaultValue("RSSBus ADO.NET Provider for Facebook V2 - www.rssbus.com")]
		[ParenthesizePropertyName(true)]
    public string About
    {
      get { return "RSSBus ADO.NET Provider for Facebook V2 [Build 5450]"; }
      // Assignments are ignored, so the displayed text never changes.
      set { }
    }

    /// <summary>
    /// Builds the single-row DataSourceInformation table that describes this provider's SQL
    /// dialect.
    /// </summary>
    internal override DataTable GetDataSourceInformationTable()
    {
      DataTable table = new DataTable();
			table.Columns.Add(CapabilityColumn1, typeof(bool));
			table.Columns.Add(CapabilityColumn2, typeof(bool));
			table.Columns.Add(OpenQuoteColumn, typeof(string));
			table.Columns.Add(CloseQuoteColumn, typeof(string));
			table.Columns.Add(ParameterMarkerColumn, typeof(string));
			table.Columns.Add(CapabilityColumn3, typeof(bool));
			table.Columns.Add(CapabilityColumn4, typeof(bool));
			table.Columns.Add(CapabilityColumn5, typeof(bool));
			table.Columns.Add(CapabilityColumn6, typeof(bool));
			table.Columns.Add(CapabilityColumn7, typeof(bool));
			table.Columns.Add(CapabilityColumn8, typeof(bool));
			table.Columns.Add(CapabilityColumn9, typeof(bool));
			table.Columns.Add(CapabilityColumn10, typeof(bool));
			table.Columns.Add(LimitColumn, typeof(int));
			table.Columns.Add(IdentifierPatternColumn, typeof(string));
			table.Columns.Add(ParameterNamePatternColumn, typeof(string));
			table.Columns.Add(MaxLengthColumn, typeof(int));
			table.Columns.Add(ProductNameColumn, typeof(string));
			table.Columns.Add(ProductVersionColumn, typeof(string));
      table.Columns.Add(DbMetaDataColumnNames.NumberOfIdentifierParts, typeof(int));
      
      DataRow row = table.NewRow();
			row[CapabilityColumn1] = false;
			row[CapabilityColumn2] = true;
			// Quote characters come from connection settings, with "[" and "]" as defaults.
			row[OpenQuoteColumn] = OperationRegistry.ConnectionSettings.GetString("IdentifierOpenQuote", "[");
			row[CloseQuoteColumn] = OperationRegistry.ConnectionSettings.GetString("IdentifierCloseQuote", "]");
			row[ParameterMarkerColumn] = "@";
			row[CapabilityColumn3] = true;
			row[CapabilityColumn4] = false;
			row[CapabilityColumn5] = false;
			row[CapabilityColumn6] = false;
			row[CapabilityColumn7] = false;
			row[CapabilityColumn8] = false;
			row[CapabilityColumn9] = false;
			row[CapabilityColumn10] = false;
			row[LimitColumn] = 0;
			row[IdentifierPatternColumn] = "^[\\p{Lo}\\p{Lu}\\p{Ll}\\p{Lm}_@#][\\p{Lo}\\p{Lu}\\p{Ll}\\p{Lm}\\p{Nd}\\uff3f_@#\\$]*(?=\\s+|$)";

			string paraNamePattern = null;
			DataTable dataTable;
			if (this.engine != null)
			{
				paraNamePattern = this.engine.GetSetting("DSIParameterNamePattern");
			}
			// The engine setting DSIParameterNamePattern is used when an engine exists and the
			// setting is non-empty; otherwise the pattern is "{0}".
			row[ParameterNamePatternColumn] = string.IsNullOrEmpty(paraNamePattern) ? "{0}" : paraNamePattern;
			row[MaxLengthColumn] = 180;
			row[ProductNameColumn] = "RSSBus ADO.NET Provider for Facebook V2";
			row[ProductVersionColumn] = "2.0.5450.0";
			row[DbMetaDataColumnNames.NumberOfIdentifierParts] = 1;
			table.Rows.Add(row);
			dataTable = table;
			return dataTable;
    }

    private static object GetHttpContextBase()
    {
      return null;
    }

    /// <summary>
    /// Turns any exception from GetHttpContextBase into null.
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

    /// <summary>
    /// Runs once, before the type is first used, so locale setup comes before any connection
    /// exists.
    /// </summary>
    static FacebookConnection() {
			LocaleInitializer.Initialize("en");
    }

    public FacebookConnection()
      : this("")
    {}

    ~FacebookConnection() {
      this.engine.Release();
    }

    public FacebookConnection(string connectionString)
      : this(connectionString, null)
    {
    }

    /// <summary>
    /// Stores the connection string first, then runs the first license check that applies: on Mono
    /// the check counts as passed; with an explicit key it is validated through LicenseKeyStore;
    /// otherwise LicenseManager validates it through the class's LicenseProvider.
    /// </summary>
    public FacebookConnection(string connectionString, string rtk) {
      ConnectionString = connectionString;
      if (Type.GetType("Mono.Runtime") != null)
      {
        rtk_pass = true;
      }
      else if (rtk != null)
      {
        this.rtk = rtk;
				LicenseKeyStore.Validate(13, typeof(FacebookConnection), rtk, ref daysLeft);
				rtk_pass = true;
      }       
      else if (!(GetHttpContext() == null) && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			  {
				  // Swaps in a runtime license context and puts the original back in finally, so
				  // other LicenseManager users see no change. Validation failures on this path are
				  // swallowed.
				  lock (typeof(LicenseManager))
				  {
					  LicenseContext old = LicenseManager.CurrentContext;
					  try
					  {
						  LicenseManager.CurrentContext = new RuntimeLicenseContext();
						  LicenseManager.LockContext(licenseManagerLock);
						  LicenseManager.Validate(typeof(FacebookConnection), this);
					  }
					  catch (System.Exception)
					  {
					  }
					  finally
					  {
						  LicenseManager.UnlockContext(licenseManagerLock);
						  LicenseManager.CurrentContext = old;
					  }
				  }
			  }
			  else
			  {
				  // Throws LicenseException if the provider grants no license.
				  lob = LicenseManager.Validate(typeof(FacebookConnection), this);
			  }
    }
	public override string ConnectionString
	{
	    get { return connString.ConnectionString; }
	    // The engine is reset before the new string is stored, so settings from an earlier string
	    // do not remain. This also runs from the constructor.
	    set
	    {
		    this.ResetEngine();
		    connString.ConnectionString = value;
	    }
	}
	public override int ConnectionTimeout 
	{ 
		get { return this.engine.GetTimeout(); }
	}
	public override string Database 
	{ 
		get { return ""; }
	}
    public override string DataSource 
	{
	    get { return "RSSBus ADO.NET Provider for Facebook V2"; }
    }

		protected override System.Data.Common.DbProviderFactory DbProviderFactory
		{ 
			get { return this.ProviderFactory; }
		}

    

		public FacebookProviderFactory ProviderFactory
		{ 
			get { return FacebookProviderFactory.Instance; }
		}
    public override string ServerVersion 
	{
	    get { return "2.0.5450.0"; }
    }
	
	public override ConnectionState State
	{
	    get { 
		    			return (this.engine.IsOpen() ? ConnectionState.Open : ConnectionState.Closed);
		}
	}

	protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
	{
		return BeginTransaction(isolationLevel);
	}

	/// <summary>
	/// When SupportTransaction is off, this returns a transaction object without touching the
	/// engine, and its Commit and Rollback do nothing. When it is on, the connection is opened if
	/// needed and the isolation level is passed to the engine as an int. Any failure is wrapped.
	/// </summary>
	public FacebookTransaction BeginTransaction(IsolationLevel isolationLevel)
	{
		if (OperationRegistry.ConnectionSettings.GetBoolean("SupportTransaction", false))
		{
			try
			{
				if (this.State != ConnectionState.Open)
				{
					this.Open();
				}
				this.engine.SetIsolationLevel((int)isolationLevel);
				this.engine.BeginTransaction();
				}
				catch (System.Exception ex)
				{
							throw ProviderExceptions.Wrap(ex);
				}
			return new FacebookTransaction(this, isolationLevel);
		}
		return new FacebookTransaction(this); 
	}

	public override void EnlistTransaction(System.Transactions.Transaction transaction) {
		}

    

	public override void ChangeDatabase(string databaseName) {}


		/// <summary>
		/// The StateChange event fires only if closing changed the state, so closing an already
		/// closed connection raises no event.
		/// </summary>
		public override void Close()
		{
		    try {
		ConnectionState oldState = this.State;
		this.engine.Close();
		if (oldState != this.State)
		{
		    OnStateChange(new StateChangeEventArgs(oldState, this.State));
		}
	}
	catch (System.Exception ex) {
		throw ProviderExceptions.Wrap(ex);
	}
	}

		protected override DbCommand CreateDbCommand()
		{
			return new FacebookCommand("", this);
		}

		public FacebookCommand CreateCommand()
		{
			return new FacebookCommand("", this);
		}

		/// <summary>
		/// Opening twice throws provider error 200.
		/// </summary>
		public override void Open()
		{
			if (this.engine.IsOpen())
			{
				throw ProviderExceptions.FromCode(200);
			}

			try
			{
				// Boolean settings are passed as their ToString text, and all others as strings.
				this.engine.SetProperty("AuthenticateAsPage", this.connString.AuthenticateAsPage);
				this.engine.SetProperty("AutoCache", this.connString.AutoCache.ToString());
				this.engine.SetProperty("CacheConnection", this.connString.CacheConnection);
				this.engine.SetProperty("CacheLocation", this.connString.CacheLocation);
				this.engine.SetProperty("CacheMetadata", this.connString.CacheMetadata.ToString());
				this.engine.SetProperty("CacheProvider", this.connString.CacheProvider);
				this.engine.SetProperty("FirewallPassword", this.connString.FirewallPassword);
				this.engine.SetProperty("FirewallPort", this.connString.FirewallPort);
				this.engine.SetProperty("FirewallServer", this.connString.FirewallServer);
				this.engine.SetProperty("FirewallType", this.connString.FirewallType);
				this.engine.SetProperty("FirewallUser", this.connString.FirewallUser);
				this.engine.SetProperty("InitiateOAuth", this.connString.InitiateOAuth.ToString());
				this.engine.SetProperty("Location", this.connString.Location);
				this.engine.SetProperty("Logfile", this.connString.Logfile);
				this.engine.SetProperty("OAuthAccessToken", this.connString.OAuthAccessToken);
				this.engine.SetProperty("OAuthCallbackURL", this.connString.OAuthCallbackURL);
				this.engine.SetProperty("OAuthClientId", this.connString.OAuthClientId);
				this.engine.SetProperty("OAuthClientSecret", this.connString.OAuthClientSecret);
				this.engine.SetProperty("OAuthSettingsLocation", this.connString.OAuthSettingsLocation);
				this.engine.SetProperty("Offline", this.connString.Offline.ToString());
				this.engine.SetProperty("Other", this.connString.Other);
				this.engine.SetProperty("ProxyAuthScheme", this.connString.ProxyAuthScheme);
				this.engine.SetProperty("ProxyAutoDetect", this.connString.ProxyAutoDetect.ToString());
				this.engine.SetProperty("ProxyPassword", this.connString.ProxyPassword);
				this.engine.SetProperty("ProxyPort", this.connString.ProxyPort);
				this.engine.SetProperty("ProxyServer", this.connString.ProxyServer);
				this.engine.SetProperty("ProxySSLType", this.connString.ProxySSLType);
				this.engine.SetProperty("ProxyUser", this.connString.ProxyUser);
				this.engine.SetProperty("PseudoColumns", this.connString.PseudoColumns);
				this.engine.SetProperty("QueryCache", this.connString.QueryCache);
				this.engine.SetProperty("Readonly", this.connString.Readonly.ToString());
				this.engine.SetProperty("RTK", this.connString.RTK);
				this.engine.SetProperty("SearchTerms", this.connString.SearchTerms);
				this.engine.SetProperty("SSLCert", this.connString.SSLCert);
				this.engine.SetProperty("Tables", this.connString.Tables);
				this.engine.SetProperty("Target", this.connString.Target);
				this.engine.SetProperty("Timeout", this.connString.Timeout);
				this.engine.SetProperty("Verbosity", this.connString.Verbosity);

				// Properties without their own builder member are applied after the named ones.
				foreach (KeyValuePair<string, string> kp in this.connString.UndocumentedProperties)
				{
					this.engine.SetProperty(kp.Key, kp.Value);
				}

				ConnectionState oldState = this.State;
				this.engine.Open();
				if (oldState != this.State)
				{
					OnStateChange(new StateChangeEventArgs(oldState, this.State));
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
			catch (System.Exception ex)
			{
				throw ProviderExceptions.Wrap(ex);
			}
		} 
		/// <summary>
		/// If no earlier check passed, the RTK from the connection string is used, but only when no
		/// key was set before. Validation then runs once. If daysLeft ends up between 1 and 30, for
		/// example 12, the engine's LicenseState becomes 20. A value of -1 or 0 leaves it
		/// unchanged.
		/// </summary>
		internal void CheckLicense()
		{
			if (!rtk_pass)
			{
				if (!string.IsNullOrEmpty(connString.RTK) && string.IsNullOrEmpty(rtk))
				{
					rtk = connString.RTK;
				}

				LicenseKeyStore.Validate(13, typeof(FacebookConnection), this.rtk, ref daysLeft);
				rtk_pass = true;
			}
			if (daysLeft > 0 && daysLeft <= 30)
			{
				this.engine.LicenseState = 20;
			}
		}

    public System.Collections.Hashtable GetLastResult()
    {
	  return FetchLastResult();
    }

    public void TestConnection()
    {
       TestConnectionCore();
    }
    /// <summary>
    /// With no collection named, the MetaDataCollections list is returned.
    /// </summary>
    public override DataTable GetSchema()
    {
      return GetSchema("MetaDataCollections");
    }
    public override DataTable GetSchema(string collection)
    {
      return GetSchema(collection, null);
    }

	/// <summary>
	/// Needs an open connection, otherwise it throws provider error 201. DbException passes
	/// through, and anything else is wrapped.
	/// </summary>
	public override DataTable GetSchema(string collection, string[] restrictions)
    {
	  if (!this.engine.IsOpen())
	  {
		throw ProviderExceptions.FromCode(201);
	  }
		try {
		return FetchSchema(collection, restrictions);
		}
		catch (DbException) {
			throw;
		}
		catch (System.Exception ex) {
			throw ProviderExceptions.Wrap(ex);
		}
    }

	/// <summary>
	/// Runs one metadata query with a single parameter and fills the caller's table, which is also
	/// the table returned. When the ParseSql setting is false (it defaults to true), the SQL is
	/// passed through without parsing.
	/// </summary>
	internal override DataTable ExecuteMetaQuery(string sql, string pName, string pValue, DataTable table)
	{
		FacebookCommand myCmd = new FacebookCommand(sql, this);
		if (!OperationRegistry.ConnectionSettings.GetBoolean("ParseSql", true))
		{
			myCmd.commandObj.SetPassthrough(true);
		}	
		myCmd.Parameters.AddWithValue(pName, pValue);
		using (FacebookDataAdapter myAdaper = new FacebookDataAdapter(myCmd))
		{
			myAdaper.Fill(table);
			return table;
		}
	}


	/// <summary>
	/// Does nothing unless SupportTransaction is on. The error 201 thrown for a closed connection
	/// is inside the try block, so it is also passed through Wrap.
	/// </summary>
	public virtual void CommitTransaction()
	{
		if (OperationRegistry.ConnectionSettings.GetBoolean("SupportTransaction", false))
		{
			try
			{
				if (this.State != ConnectionState.Open)
				{
					throw ProviderExceptions.FromCode(201);
				}
				this.engine.CommitTransaction();
					}
					catch (System.Exception ex)
					{
							throw ProviderExceptions.Wrap(ex);
					}
			}
	}

	/// <summary>
	/// Same rules as CommitTransaction: nothing happens unless SupportTransaction is on, and a
	/// closed connection gives a wrapped error 201.
	/// </summary>
	public virtual void RollbackTransaction()
	{
		if (OperationRegistry.ConnectionSettings.GetBoolean("SupportTransaction", false))
		{
			try
			{
				if (this.State != ConnectionState.Open)
				{
					throw ProviderExceptions.FromCode(201);
				}
				this.engine.RollbackTransaction();
					}
					catch (System.Exception ex)
					{
							throw ProviderExceptions.Wrap(ex);
					}
			}

	}

	/// <summary>
	/// Wraps the text in a ConfigRequest and returns the engine's reply.
	/// </summary>
	public string Config(string config)
	{
	  ConfigRequest myPart = new ConfigRequest(config);
	  return this.engine.Configure(myPart);
		}

		/// <summary>
		/// The copy gets the same connection string and runtime key, so with a non-null key it
		/// takes the LicenseKeyStore path in the constructor.
		/// </summary>
		public object Clone()
		{
			return new FacebookConnection(this.ConnectionString, rtk);
		}
	}


	/// <summary>
	/// License provider used by LicenseManager for FacebookConnection.
	/// </summary>
	internal sealed class FacebookConnectionExtraValues : LicenseProvider
	{
		/// <summary>
		/// With no context it returns null. In runtime mode with a saved key, it returns an
		/// EmbeddedLicense built from the key's bytes plus a NUL terminator, and copies the key
		/// into the instance's RuntimeLicense; this cast requires the instance to be a
		/// FacebookConnection. Otherwise it saves any key found in LicenseKeyStore into the context
		/// and returns an EmbeddedLicense with null data.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int nd = 0;
			EmbeddedLicense cfgLicense = null;
			if (null == context)
			{
				return null;
			}
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string cryptoLicense = context.GetSavedLicenseKey(type, null);
				if (cryptoLicense != null)
				{
					cfgLicense = new EmbeddedLicense(System.Text.Encoding.Default.GetBytes(cryptoLicense + '\0'));
					FacebookConnection extraValues = (FacebookConnection)instance;
					//Set RTK
					extraValues.RuntimeLicense = cryptoLicense;
				}
				if (cfgLicense != null)
				{
					return cfgLicense;
				}	
			}

			if (cfgLicense == null)
			{
					string config = null;
					try
					{
						config = LicenseKeyStore.GetKey(13, type, ref nd);
					}
					catch (System.Exception)
					{
					}
					if (config != null)
					{
					context.SetSavedLicenseKey(type, config);
					}
			}
					
					return new EmbeddedLicense(null);
		}
	}





	/// <summary>
	/// Transaction handle that can be finished only once; the real work is done by the connection's
	/// CommitTransaction and RollbackTransaction.
	/// </summary>
	public class FacebookTransaction : DbTransaction
	{
		FacebookConnection connection;
		bool open;
		IsolationLevel isolationLevel;

		public FacebookTransaction(FacebookConnection connection)
			: this(connection, IsolationLevel.ReadCommitted)
		{
		}

		public FacebookTransaction(FacebookConnection connection, IsolationLevel isolationLevel)
		{
			this.connection = connection;
			this.open = true;
			this.isolationLevel = isolationLevel;
		}

		public override IsolationLevel IsolationLevel
		{
			get { return isolationLevel; }
		}

		/// <summary>
		/// The open flag is cleared only after the connection call returns, so if CommitTransaction
		/// throws, the transaction stays pending.
		/// </summary>
		public override void Commit()
		{
			if (!open)
				throw new InvalidOperationException(ResourceText.Format("Transaction has already been committed or is not pending", new object[0]));
			if (connection != null)
			{
				connection.CommitTransaction();
			}
			open = false;
		}

        
		public override void Rollback()
		{
			if (!open)
				throw new InvalidOperationException(ResourceText.Format("Transaction has already been committed or is not pending", new object[0]));
			if (connection != null)
			{
				connection.RollbackTransaction();
			}
			open = false;
		}
		protected override DbConnection DbConnection
		{
			get { return connection; }
		}

		public FacebookConnection Connection
		{
			get { return connection; }
		}

		/// <summary>
		/// Disposing a transaction that is still pending rolls it back.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (open && null != Connection)
				{
					Rollback();
				}
			}
		}
	}
}
