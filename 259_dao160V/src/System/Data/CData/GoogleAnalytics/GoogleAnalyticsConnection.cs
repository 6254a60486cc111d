namespace System.Data.CData.GoogleAnalytics
{
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Data;
  using System.Data.Common;

  using System.Drawing.Design;

  using global::CData.Sql;

  using System.Data.CData.GoogleAnalytics.src;

  using System.Collections;
  using System.Collections.Generic;

  using System.Text;
  

  using System.Threading;



  using Timer = System.Threading.Timer;
  

  using System.Transactions;
  
  /// <summary>
  /// This is a class that inherits from the CAdoConnection class. see the base class for all properties that are not included below.
  /// </summary>
  [System.ComponentModel.Designer("System.Data.CData.GoogleAnalytics.GoogleAnalyticsConnectionDesigner, System.Data.CData.GoogleAnalytics.Designer, Version=16.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
  [System.ComponentModel.ToolboxItem("System.Data.CData.GoogleAnalytics.GoogleAnalyticsConnectionToolboxItem, System.Data.CData.GoogleAnalytics.Designer, Version=16.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
  [System.ComponentModel.LicenseProvider(typeof(GoogleAnalyticsConnectionExtraValues))]
  
  public class GoogleAnalyticsConnection : 
      CAdoConnection, IDbConnection, IDisposable, ICloneable
  {
    private string rtk;
    private System.ComponentModel.License lob;
    private static readonly object licenseManagerLock = new object();

    #region Design-Time Support Properties

    /// <summary>
    /// The text-value of this property is the text that appears inside property editors which wish to display a read-only summary instead of a text-box.
    /// </summary>
    /// <value>
    /// A summary description of this object, including the product name and build number.
    /// </value>
    [System.ComponentModel.ParenthesizePropertyName(true)]
    [DefaultValue("CData ADO.NET Provider for Google Analytics 2016 - www.cdata.example")]
    [Editor(typeof(System.Data.CData.GoogleAnalytics.AboutGoogleAnalyticsConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About
    {
      get
      {
        return "CData ADO.NET Provider for Google Analytics 2016 [Build 6374]";
      }
      set
      {
      }
    }
    #endregion

    /// <inheritdoc/>
    /// <summary>
    /// This method is inherited from the CAdoConnection class and is redefiend with a specific implementation for GoogleAnalytics.
    /// </summary>
    /// <overloads>
    ///   <summary>
    ///   This method is inherited from the CAdoConnection class and is redefiend with a specific implementation for GoogleAnalytics.
    ///   </summary>
    /// </overloads>
    internal override string GetDataSourceProductName()
    {
      return "CData ADO.NET Provider for Google Analytics 2016";
    }

    /// <inheritdoc/>
    /// <summary>
    /// This method is inherited from the CAdoConnection class and is redefiend with a specific implementation for GoogleAnalytics.
    /// </summary>
    /// <overloads>
    ///   <summary>
    ///   This method is inherited from the CAdoConnection class and is redefiend with a specific implementation for GoogleAnalytics.
    ///   </summary>
    /// </overloads>
    internal override string GetDataSourceProductVersion()
    {
      return "16.0.6374.0";
    }

    /// <inheritdoc/>
    static GoogleAnalyticsConnection()
    {
      Localization.SetLanguage("en");
    }

    /// <inheritdoc/>
    public GoogleAnalyticsConnection() : this("")
    {

    }

    /// <inheritdoc/>
    ~GoogleAnalyticsConnection() {
    }

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsConnection class using the supplied connection string.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    public GoogleAnalyticsConnection(String connectionString) : this(connectionString, null)
    {
    }

    /// <summary>
    /// The builder is created before the constructor body runs, because the first statement of the
    /// constructor writes ConnectionString into it.
    /// </summary>
    internal GoogleAnalyticsConnectionStringBuilder connString = new GoogleAnalyticsConnectionStringBuilder();

    private bool rtk_pass = false;

    /// <summary>
    /// Holds -1 until a validation call fills it in through its ref parameter.
    /// </summary>
    private int daysLeft = -1;

    /// <summary>
    /// Initializes a new instance of the GoogleAnalyticsConnection class using the supplied connection string and runtime license key.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="rtk">The runtime key.</param>
	public GoogleAnalyticsConnection(String connectionString, String rtk) {
		this.ConnectionString = connectionString;
      // Under the Mono runtime all license checks are passed over, and CheckLicense later does
      // nothing because rtk_pass is already true.
      if (Type.GetType("Mono.Runtime") != null)
      {
        rtk_pass = true;
      }
      else
      {
        // An explicit runtime key is validated at once and marks the license as passed; a failing
        // key throws from this constructor.
        if (rtk != null)
        {
          this.rtk = rtk;
          LicenseValidator.Validate(13, typeof(GoogleAnalyticsConnection), rtk, ref daysLeft);
          rtk_pass = true;
        }
        else if (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
        {
          bool loct = false;
          try
          {
            // Holding the lock on the LicenseManager type keeps other threads from swapping or
            // reading the global license context while this constructor replaces it; loct records
            // whether the lock was actually taken so the outer finally releases only a lock this
            // thread holds.
            System.Threading.Monitor.Enter(typeof(System.ComponentModel.LicenseManager), ref loct);
            // The caller's license context is saved here so the finally block can put it back;
            // LicenseManager.CurrentContext is process-wide, and leaving the replacement in place
            // would change license checks for every other component.
            System.ComponentModel.LicenseContext clc = LicenseManager.CurrentContext;
            try
            {
              System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
              // LockContext keyed on licenseManagerLock stops any other code from changing
              // CurrentContext during Validate; UnlockContext must use the same object or it
              // throws.
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              // Any failure from this runtime-mode check is caught and ignored, so the constructor
              // still completes with rtk_pass left false; the license is then checked again by
              // CheckLicense.
              System.ComponentModel.LicenseManager.Validate(typeof(GoogleAnalyticsConnection), this);
            }
            catch (Exception)
            {
            }
            finally
            {
              // Unlock happens before the context is restored, because a locked context cannot be
              // reassigned.
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = clc;
            }
          }
          finally
          {
            if (loct)
            {
              Monitor.Exit(typeof(System.ComponentModel.LicenseManager));
            }
          }
        }
        else
        {
          // Outside runtime mode, for example in the form designer, the license comes from the
          // LicenseProvider named on this class, and any validation error reaches the caller.
          lob = System.ComponentModel.LicenseManager.Validate(typeof(GoogleAnalyticsConnection), this);
        }
      }
    }

    #region Events

    /// <summary>
    /// Log Event.
    /// </summary>
    public event LogEventHandler Log
    {
      add
      {
        // The handler is added before registering so that the registered connection already has a
        // listener to call.
        logHandler += (value);
        
        myConnection.RegisterLogListeners(this);
      }

      remove
      {
        // Removing any single handler unregisters this connection from logging, even when other
        // handlers remain attached.
        myConnection.RegisterLogListeners(null);
        
        logHandler -= (value);
      }
    }

    #endregion
    
    #region Resources

    /// <summary>
    /// The runtime license set at design time.
    /// </summary>
    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("GoogleAnalytics")]
    public string RuntimeLicense
    {
      get
      {
        // A key already held is returned without resolving again.
        if (rtk != null && rtk.Length > 0)
        {
          return rtk;
        }
        try
        {
          int rtype = 0;
          // A resolve failure is ignored; the property then returns an empty string, never null.
          rtk = LicenseValidator.Resolve(13, typeof(GoogleAnalyticsConnection), ref rtype);
        }
        catch (Exception)
        {
        }
        return rtk == null ? "" : rtk;
      }
      set
      {
        // Null or empty values are ignored, so the key cannot be cleared that way.
        if (value != null && value.Length > 0)
        {
          this.rtk = value;
        }
        // A single dash is the one value that clears the stored key.
        if (value == "-")
        {
          this.rtk = null;
        }
      }
    }

    #endregion
    
    #region DbConnection Implementation

    /// <inheritdoc/>
    /// <summary>
    /// Gets or sets the string used to open a connection.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The connection string is similar to an ODBC connection string.  The connection string is a semicolon-separated list of
    /// name-value pairs.
    /// </para>
    /// </remarks>
    public override string ConnectionString
    {
      get { return connString.ConnectionString; }
      set 
      {
        // Changing the connection string is refused while the connection is read-only.
        throwIfReadOnly();
        
        connString.ConnectionString = value;
      }
    }

    /// <inheritdoc/>
    /// <summary>
    /// Gets the time to wait while trying to establish a connection before terminating the attempt and generating an error.
    /// </summary>
    public override int ConnectionTimeout
    {
      get { return this.myConnection.GetConnectionTimeout(); }
    }

    /// <summary>
    /// Gets the current database or catalog name.
    /// </summary>
    public override string Database
    {
      get { return ""; }
    }

    /// <summary>
    /// Gets the current data source.
    /// </summary>
    public override string DataSource
    {
      get { return "CData ADO.NET Provider for Google Analytics 2016"; }
    }

    /// <inheritdoc/>
    protected override DbProviderFactory DbProviderFactory
    {
      get { return this.ProviderFactory;  }
    }

    /// <summary>
    /// Gets the associated GoogleAnalyticsProviderFactory instance for this connection object.
    ///
    /// The factory will be used to initialize command builders, data adapters,
    /// and database-specific entity objects.
    /// </summary>
    public GoogleAnalyticsProviderFactory ProviderFactory
    {
      get { return GoogleAnalyticsProviderFactory.Instance; }
    }

    /// <summary>
    /// Gets a string that represents the version of the server to which the object is connected.
    /// </summary>
    public override string ServerVersion
    {
      get { return "16.0.6374.0"; }
    }

    /// <summary>
    /// Indicates whether the connection is open or closed.
    /// </summary>
    public override ConnectionState State
    {
      get { return myConnection.IsOpen() ? ConnectionState.Open : ConnectionState.Closed; }
    }
    #endregion

    #region Abstract Connection Implementation

    protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
    {
      return BeginTransaction(isolationLevel);
    }

    /// <summary>
    /// Registers an implementation of ADO.NET IFunction to be used to format the given SQL expression.
    /// </summary>
    /// <param name="function">The implementation of the ADO.NET IFunction interface.</param>
    public static void RegisterFunction(IFunction function)
    {
      ADOCommandExt.RegisterFunction(function);
    }

    /// <summary>
    /// Begins a database transaction with the specified System.Data.IsolationLevel value.
    /// </summary>
    /// <param name="isolationLevel">The isolation level under which the transaction should run.</param>
    /// <returns>An object representing the new transaction.</returns>
    public new GoogleAnalyticsTransaction BeginTransaction(System.Data.IsolationLevel isolationLevel)
    {
      // When the SupportTransaction option is off, no call reaches the underlying connection and a
      // transaction object is still returned.
      if (DALProperties.Instance.GetConfigAsBoolean(DbOptions.SupportTransaction, false))
      {
        try
        {
          // A closed connection is opened here, so beginning a transaction has the side effect of
          // opening it.
          if (State != ConnectionState.Open)
          {
            Open();
          }
          
          // The isolation level is set before the transaction begins so that it applies to that
          // transaction.
          myConnection.SetIsolationLevel((int)isolationLevel);
          myConnection.BeginTransaction();
        }
        catch (Exception ex)
        {
          throw ExceptionHandling.DbException(ex);
        }
        return new GoogleAnalyticsTransaction(this, isolationLevel);
      }
      else
      {
        return new GoogleAnalyticsTransaction(this);
      }
    }

    public override void EnlistTransaction(System.Transactions.Transaction transaction)
    {
    }

    /// <summary>
    /// Not Supported
    /// </summary>
    /// <param name="databaseName"></param>
    public override void ChangeDatabase(string databaseName)
    {
    }

    /// <summary>
    /// Closes the connection to the database.
    /// </summary>
    public override void Close()
    {
      try
      {
        // The state before and after the base close is compared so StateChange is raised only when
        // the connection was actually open.
        ConnectionState oldState = this.State;

        base.Close();

        if (oldState != this.State)
        {
          OnStateChange(new StateChangeEventArgs(oldState, this.State));
        }
      }
      catch (Exception e)
      {
        throw ExceptionHandling.DbException(e);
      }
    }

    /// <summary>
    /// Creates and returns a System.Data.Common.DbCommand object associated with the current connection.
    /// </summary>
    /// <returns>A System.Data.Common.DbCommand object associated with the current connection.</returns>
    protected override DbCommand CreateDbCommand()
    {
      return new GoogleAnalyticsCommand("", this);
    }

    /// <summary>
    /// Creates and returns a GoogleAnalyticsCommand object associated with the connection.
    /// </summary>
    /// <returns>A GoogleAnalyticsCommand object associated with the connection.</returns>
    public new GoogleAnalyticsCommand CreateCommand()
    {
      return new GoogleAnalyticsCommand("", this);
    }

    /// <inheritdoc/>
    public override void Open()
    {
      // Opening an already open connection throws rather than reopening.
      if (myConnection.IsOpen())
      {
        throw ExceptionHandling.DbExceptionFromCode(200);
      }

      try
      {
        // Each setting is copied from the connection string only when no value for it has already
        // been set on the underlying connection, so values given through SetConnectionProperty
        // take priority over the connection string.
        if(myConnection.GetConnectionProperty("AutoCache") == null)
          myConnection.SetConnectionProperty("AutoCache", connString.AutoCache.ToString());
          if(myConnection.GetConnectionProperty("CacheConnection") == null)
          myConnection.SetConnectionProperty("CacheConnection", connString.CacheConnection.ToString());
          if(myConnection.GetConnectionProperty("CacheLocation") == null)
          myConnection.SetConnectionProperty("CacheLocation", connString.CacheLocation.ToString());
          if(myConnection.GetConnectionProperty("CacheMetadata") == null)
          myConnection.SetConnectionProperty("CacheMetadata", connString.CacheMetadata.ToString());
          if(myConnection.GetConnectionProperty("CacheProvider") == null)
          myConnection.SetConnectionProperty("CacheProvider", connString.CacheProvider.ToString());
          if(myConnection.GetConnectionProperty("CacheQueryResult") == null)
          myConnection.SetConnectionProperty("CacheQueryResult", connString.CacheQueryResult.ToString());
          if(myConnection.GetConnectionProperty("DefaultFilter") == null)
          myConnection.SetConnectionProperty("DefaultFilter", connString.DefaultFilter.ToString());
          if(myConnection.GetConnectionProperty("FirewallPassword") == null)
          myConnection.SetConnectionProperty("FirewallPassword", connString.FirewallPassword.ToString());
          if(myConnection.GetConnectionProperty("FirewallPort") == null)
          myConnection.SetConnectionProperty("FirewallPort", connString.FirewallPort.ToString());
          if(myConnection.GetConnectionProperty("FirewallServer") == null)
          myConnection.SetConnectionProperty("FirewallServer", connString.FirewallServer.ToString());
          if(myConnection.GetConnectionProperty("FirewallType") == null)
          myConnection.SetConnectionProperty("FirewallType", connString.FirewallType.ToString());
          if(myConnection.GetConnectionProperty("FirewallUser") == null)
          myConnection.SetConnectionProperty("FirewallUser", connString.FirewallUser.ToString());
          if(myConnection.GetConnectionProperty("InitiateOAuth") == null)
          myConnection.SetConnectionProperty("InitiateOAuth", connString.InitiateOAuth.ToString());
          if(myConnection.GetConnectionProperty("Location") == null)
          myConnection.SetConnectionProperty("Location", connString.Location.ToString());
          if(myConnection.GetConnectionProperty("Logfile") == null)
          myConnection.SetConnectionProperty("Logfile", connString.Logfile.ToString());
          if(myConnection.GetConnectionProperty("MaxLogFileSize") == null)
          myConnection.SetConnectionProperty("MaxLogFileSize", connString.MaxLogFileSize.ToString());
          if(myConnection.GetConnectionProperty("OAuthAccessToken") == null)
          myConnection.SetConnectionProperty("OAuthAccessToken", connString.OAuthAccessToken.ToString());
          if(myConnection.GetConnectionProperty("OAuthClientId") == null)
          myConnection.SetConnectionProperty("OAuthClientId", connString.OAuthClientId.ToString());
          if(myConnection.GetConnectionProperty("OAuthClientSecret") == null)
          myConnection.SetConnectionProperty("OAuthClientSecret", connString.OAuthClientSecret.ToString());
          if(myConnection.GetConnectionProperty("OAuthJWTCert") == null)
          myConnection.SetConnectionProperty("OAuthJWTCert", connString.OAuthJWTCert.ToString());
          if(myConnection.GetConnectionProperty("OAuthJWTCertPassword") == null)
          myConnection.SetConnectionProperty("OAuthJWTCertPassword", connString.OAuthJWTCertPassword.ToString());
          if(myConnection.GetConnectionProperty("OAuthJWTCertSubject") == null)
          myConnection.SetConnectionProperty("OAuthJWTCertSubject", connString.OAuthJWTCertSubject.ToString());
          if(myConnection.GetConnectionProperty("OAuthJWTCertType") == null)
          myConnection.SetConnectionProperty("OAuthJWTCertType", connString.OAuthJWTCertType.ToString());
          if(myConnection.GetConnectionProperty("OAuthJWTIssuer") == null)
          myConnection.SetConnectionProperty("OAuthJWTIssuer", connString.OAuthJWTIssuer.ToString());
          if(myConnection.GetConnectionProperty("OAuthJWTSubject") == null)
          myConnection.SetConnectionProperty("OAuthJWTSubject", connString.OAuthJWTSubject.ToString());
          if(myConnection.GetConnectionProperty("OAuthRefreshToken") == null)
          myConnection.SetConnectionProperty("OAuthRefreshToken", connString.OAuthRefreshToken.ToString());
          if(myConnection.GetConnectionProperty("OAuthSettingsLocation") == null)
          myConnection.SetConnectionProperty("OAuthSettingsLocation", connString.OAuthSettingsLocation.ToString());
          if(myConnection.GetConnectionProperty("Offline") == null)
          myConnection.SetConnectionProperty("Offline", connString.Offline.ToString());
          if(myConnection.GetConnectionProperty("Other") == null)
          myConnection.SetConnectionProperty("Other", connString.Other.ToString());
          if(myConnection.GetConnectionProperty("Pagesize") == null)
          myConnection.SetConnectionProperty("Pagesize", connString.Pagesize.ToString());
          if(myConnection.GetConnectionProperty("Profile") == null)
          myConnection.SetConnectionProperty("Profile", connString.Profile.ToString());
          if(myConnection.GetConnectionProperty("ProxyAuthScheme") == null)
          myConnection.SetConnectionProperty("ProxyAuthScheme", connString.ProxyAuthScheme.ToString());
          if(myConnection.GetConnectionProperty("ProxyAutoDetect") == null)
          myConnection.SetConnectionProperty("ProxyAutoDetect", connString.ProxyAutoDetect.ToString());
          if(myConnection.GetConnectionProperty("ProxyPassword") == null)
          myConnection.SetConnectionProperty("ProxyPassword", connString.ProxyPassword.ToString());
          if(myConnection.GetConnectionProperty("ProxyPort") == null)
          myConnection.SetConnectionProperty("ProxyPort", connString.ProxyPort.ToString());
          if(myConnection.GetConnectionProperty("ProxyServer") == null)
          myConnection.SetConnectionProperty("ProxyServer", connString.ProxyServer.ToString());
          if(myConnection.GetConnectionProperty("ProxySSLType") == null)
          myConnection.SetConnectionProperty("ProxySSLType", connString.ProxySSLType.ToString());
          if(myConnection.GetConnectionProperty("ProxyUser") == null)
          myConnection.SetConnectionProperty("ProxyUser", connString.ProxyUser.ToString());
          if(myConnection.GetConnectionProperty("PseudoColumns") == null)
          myConnection.SetConnectionProperty("PseudoColumns", connString.PseudoColumns.ToString());
          if(myConnection.GetConnectionProperty("QueryCache") == null)
          myConnection.SetConnectionProperty("QueryCache", connString.QueryCache.ToString());
          if(myConnection.GetConnectionProperty("RTK") == null)
          myConnection.SetConnectionProperty("RTK", connString.RTK.ToString());
          if(myConnection.GetConnectionProperty("SamplingLevel") == null)
          myConnection.SetConnectionProperty("SamplingLevel", connString.SamplingLevel.ToString());
          if(myConnection.GetConnectionProperty("SSLServerCert") == null)
          myConnection.SetConnectionProperty("SSLServerCert", connString.SSLServerCert.ToString());
          if(myConnection.GetConnectionProperty("SupportEnhancedSQL") == null)
          myConnection.SetConnectionProperty("SupportEnhancedSQL", connString.SupportEnhancedSQL.ToString());
          if(myConnection.GetConnectionProperty("Tables") == null)
          myConnection.SetConnectionProperty("Tables", connString.Tables.ToString());
          if(myConnection.GetConnectionProperty("Timeout") == null)
          myConnection.SetConnectionProperty("Timeout", connString.Timeout.ToString());
          if(myConnection.GetConnectionProperty("Verbosity") == null)
          myConnection.SetConnectionProperty("Verbosity", connString.Verbosity.ToString());
          if(myConnection.GetConnectionProperty("Views") == null)
          myConnection.SetConnectionProperty("Views", connString.Views.ToString());
        
        // Undocumented properties are written after the named ones with no null check, so they
        // overwrite any earlier value with the same name.
        foreach (KeyValuePair<string, string> keypair in connString.UndocumentedProperties)
        {
          myConnection.SetConnectionProperty(keypair.Key, keypair.Value);
        }

        // State is read before and after the base open so that StateChange is raised only for a
        // real change.
        ConnectionState oldState = this.State;

        base.Open();
        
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
      // Map all other exceptions to connection exceptions
      catch (Exception e)
      {
        throw ExceptionHandling.DbException(e);
      }
    }

    internal void CheckLicense()
    {
      if (!rtk_pass)
      {
        // A key from the RTK connection-string setting is used only when no key was set by the
        // constructor or the RuntimeLicense property; a key already held wins.
        if (!String.IsNullOrEmpty(connString.RTK) && String.IsNullOrEmpty(rtk))
        {
          rtk = connString.RTK;
        }
        // After one successful validation the flag stops later calls from validating again; a
        // failing validation throws and leaves the flag false, so the next call tries again.
        LicenseValidator.Validate(13, typeof(GoogleAnalyticsConnection), rtk, ref daysLeft);

        rtk_pass = true;
      }
    }

    /// <summary>
    /// Gets the result of the last query execution.
    /// </summary>
    /// <returns></returns>
    public Hashtable GetLastResult()
    {
      return FetchLastResult();
    }

    /// <summary>
    /// Tests the connection.
    /// </summary>
    public void TestConnection()
    {
      TestConnectionCore();
    }

    /// <summary>
    /// Sets the value of a connection property. The matching connection string property will also be updated to the new value.
    /// </summary>
    /// <param name="name">The connection string property name.</param>
    /// <param name="value">The new connection string property value.</param>
    public void SetConnectionProperty(string name, object value)
    {
      // This updates both the live connection property and the matching connection-string value.
      this.myConnection.UpdateConnectionProperty(name, value);
    }

    /// <inheritdoc/>
    public override DataTable GetSchema()
    {
      // With no argument, the list of metadata collections is returned.
      return GetSchema(SchemaCollectionNames.MetaDataCollections);
    }

    /// <inheritdoc/>
    public override DataTable GetSchema(string collection)
    {
      return GetSchema(collection, null);
    }

    /// <inheritdoc/>
    public override DataTable GetSchema(string collection, string[] restrictions)
    {
      try
      {
        // Database exceptions pass through unchanged; anything else is wrapped as a database
        // exception.
        return GetSchemaCore(collection, restrictions);
      }
      catch (DbException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw ExceptionHandling.DbException(e);
      }
    }
    #endregion

    #region GoogleAnalytics Members

    /// <summary>
    /// Commit commits the Transaction.
    /// </summary>
    public virtual void CommitTransaction()
    {
      // With transactions unsupported, commit does nothing and does not check the connection
      // state.
      if (DALProperties.Instance.GetConfigAsBoolean(DbOptions.SupportTransaction, false))
      {
        try
        {
          if (State != ConnectionState.Open)
          {
            // Committing on a closed connection raises error 201, and that error is wrapped again
            // by the catch below.
            throw ExceptionHandling.DbExceptionFromCode(201);
          }
          myConnection.CommitTransaction();
        }
        catch (Exception ex)
        {
          throw ExceptionHandling.DbException(ex);
        }
      }
    }

    /// <summary>
    /// RollbackTransaction Rolls back a transaction from a pending state.
    /// </summary>
    public virtual void RollbackTransaction()
    {
      // With transactions unsupported, rollback does nothing and does not check the connection
      // state.
      if (DALProperties.Instance.GetConfigAsBoolean(DbOptions.SupportTransaction, false))
      {
        try
        {
          if (State != ConnectionState.Open)
          {
            throw ExceptionHandling.DbExceptionFromCode(201);
          }
          myConnection.RollbackTransaction();
        }
        catch (Exception ex)
        {
          throw ExceptionHandling.DbException(ex);
        }
      }
    }

    /// <summary>
    /// Passes a configuration request to the provider.
    /// </summary>
    /// <param name="config"></param>
    /// <returns>The provider's response to the request.</returns>
    public string Config(string config)
    {
      // The raw request text is parsed by Pair before being passed on, and the provider's reply is
      // returned unchanged.
      Pair pair = new Pair(config);
      string result = Configure(pair);
      return result;
    }

    public object Clone()
    {
      // The clone gets the current connection string and runtime key, and it goes through the
      // license check again in its own constructor.
      return new GoogleAnalyticsConnection(ConnectionString, rtk);
    }
    
    #endregion
  }
  
  internal sealed class GoogleAnalyticsConnectionExtraValues : System.ComponentModel.LicenseProvider
  {
    #region ILicenseProvider Members
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
    {
      int dltype = 0;
      // Stays null unless a saved key is found in runtime mode; a non-null value is returned at
      // once.
      ConnectionLicense bytes = null;
      if (null == context)
      {
        return null;
      }
      else {
        if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
          // In runtime mode a key saved at design time is read back; it is also pushed into the
          // connection's RuntimeLicense so later checks reuse it.
          string key = context.GetSavedLicenseKey(type, (System.Reflection.Assembly)null);
          if (key != null)
          {
            // The key is converted with the system default encoding and given a trailing null
            // character before being wrapped.
            bytes = new ConnectionLicense(System.Text.Encoding.Default.GetBytes(key + "\0"));
            // This cast assumes the instance being licensed is a GoogleAnalyticsConnection; any
            // other instance type throws InvalidCastException here.
            GoogleAnalyticsConnection cObj0Cls = (GoogleAnalyticsConnection)instance;
            cObj0Cls.RuntimeLicense = key;
          }
          if (bytes != null)
          {
            return bytes;
          }
        }
        if (bytes == null)
        {
          string key = null;
          try
          {
            // Failure to resolve a key is ignored, and nothing is saved when no key comes back.
            key = LicenseValidator.Resolve(13, type, ref dltype);
          }
          catch (Exception)
          {
          }
          if (key != null)
          {
            // Saving the resolved key in the context lets it be written into the licensed build
            // and read back in runtime mode.
            context.SetSavedLicenseKey(type, key);
          }
        }
        // When no saved key exists, a license with no key is returned.
        return new ConnectionLicense(null);
      }
    }
    
    #endregion
  }
  
  /// <summary>
  /// Inherits from the UITypeEditor class to provide a type editor for the About property.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutGoogleAnalyticsConnectionTypeEditor : AboutTypeEditorBase
  {
    #region UITypeEditor Members

    /// <inheritdoc/>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      return EditAbout(0, context, provider, value);
    }
    #endregion
  }

}
