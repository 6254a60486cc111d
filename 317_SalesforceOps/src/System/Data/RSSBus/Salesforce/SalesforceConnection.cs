/*
 * ADO.NET connection for Salesforce built on ProviderBase, with the real work delegated to the
 * gdEngine member, whose open flag alone decides State. The constructor stores the connection
 * string and then runs a license check. Open copies each builder option into gdEngine through
 * SetProperty before calling Connect, and Close calls Disconnect. Both raise StateChange only when
 * the state actually moves. Transaction begin, commit and rollback reach gdEngine only when the
 * SupportTransaction option is on; otherwise they do nothing. A license provider used by
 * LicenseManager and a design-time About editor follow the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;
using SalesforceOps;

namespace System.Data.RSSBus.Salesforce {

  
  /// <summary>
  /// The LicenseProvider attribute makes the LicenseManager.Validate calls in the constructor use
  /// SalesforceConnectionExtraValues. The Designer and ToolboxItem attributes name types in a
  /// separate designer assembly, loaded by name.
  /// </summary>
  [System.ComponentModel.LicenseProvider(typeof(SalesforceConnectionExtraValues))]
  [System.ComponentModel.Designer("System.Data.RSSBus.Salesforce.SalesforceConnectionDesigner, System.Data.RSSBus.Salesforce.Designer, Version=4.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
  [System.ComponentModel.ToolboxItem("System.Data.RSSBus.Salesforce.SalesforceConnectionToolboxItem, System.Data.RSSBus.Salesforce.Designer, Version=4.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]

  
  public class SalesforceConnection : ProviderBase, System.Data.IDbConnection, 
    System.ICloneable {

    /// <summary>
    /// Key text filled from the constructor argument, the RuntimeLicense getter or setter, the
    /// license provider, or the builder's RTK inside CheckLicense.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Keeps the License returned by LicenseManager.Validate on the constructor's last branch.
    /// </summary>
    private System.ComponentModel.License lob;
    internal SalesforceConnectionStringBuilder connString =
        new SalesforceConnectionStringBuilder();
    
    /// <summary>
    /// Private token for LockContext/UnlockContext, so only holders of this object can change the
    /// license context while it is locked.
    /// </summary>
    private static readonly object licenseManagerLock = new object();


    
    [System.ComponentModel.Editor(typeof(AboutSalesforceConnectionTypeEditor), typeof(UITypeEditor))]
    [System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
    [System.ComponentModel.DefaultValue("RSSBus ADO.NET Provider for Salesforce V4 - www.provider.example")]
    [System.ComponentModel.ParenthesizePropertyName(true)]
    public string About
    {
      // The getter returns fixed text and the setter ignores its input, so the grid shows a
      // read-only label with the About editor attached.
      get { return "RSSBus ADO.NET Provider for Salesforce V4 [Build 5450]"; }
      set {}
    }

    /// <summary>
    /// Builds a one-row table describing the provider's SQL conventions. Quote characters come from
    /// ConnectionOptions, with "[" and "]" as fallbacks. Parameters use the "@" marker, names are
    /// capped at 180 characters, and identifiers have one part.
    /// </summary>
    internal override DataTable GetDataSourceInformationTable() 
    {
      DataTable dataSourceInformationTable = new DataTable();

      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag1, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag2, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiIdentifierOpenQuote, typeof(string));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiIdentifierCloseQuote, typeof(string));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiParameterMarker, typeof(string));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag3, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag4, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag5, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag6, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag7, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag8, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag9, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiFlag10, typeof(bool));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiNumericSetting, typeof(int));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiIdentifierPattern, typeof(string));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiParameterNamePattern, typeof(string));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiParameterNameMaxLength, typeof(int));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiProductName, typeof(string));
      dataSourceInformationTable.Columns.Add(ProviderBase.DsiProductVersion, typeof(string));
      dataSourceInformationTable.Columns.Add(DbMetaDataColumnNames.NumberOfIdentifierParts, typeof(int));

      DataRow row = dataSourceInformationTable.NewRow();


      row[ProviderBase.DsiFlag1] = false;
      row[ProviderBase.DsiFlag2] = true;
      row[ProviderBase.DsiIdentifierOpenQuote] = SalesforceConfig.ConnectionOptions.GetString("IdentifierOpenQuote","[");
      row[ProviderBase.DsiIdentifierCloseQuote] = SalesforceConfig.ConnectionOptions.GetString("IdentifierCloseQuote","]");
      row[ProviderBase.DsiParameterMarker] = "@";
      row[ProviderBase.DsiFlag3] = true;
      row[ProviderBase.DsiFlag4] = false;
      row[ProviderBase.DsiFlag5] = false;
      row[ProviderBase.DsiFlag6] = false;
      row[ProviderBase.DsiFlag7] = false;
      row[ProviderBase.DsiFlag8] = false;
      row[ProviderBase.DsiFlag9] = false;
      row[ProviderBase.DsiFlag10] = false;
      row[ProviderBase.DsiNumericSetting] = 0;
      // Identifier rule: a letter (Lo, Lu, Ll, Lm), '_', '@' or '#' first, then letters, digits,
      // U+FF3F, '_', '@', '#' or '$'. The lookahead requires whitespace or the end after the name.
      // For example, "Account1 x" matches "Account1", but "Acct-1" gives no match, because '-' is
      // neither.
      row[ProviderBase.DsiIdentifierPattern] = @"^[\p{Lo}\p{Lu}\p{Ll}\p{Lm}_@#][\p{Lo}\p{Lu}\p{Ll}\p{Lm}\p{Nd}\uff3f_@#\$]*(?=\s+|$)";
      string parameterNamePattern = null;
      // gdEngine may be null at this point; the pattern then, or when the config value is empty,
      // falls back to "{0}".
      if (gdEngine != null)
        parameterNamePattern = gdEngine.GetConfigValue("DSIParameterNamePattern");
      row[ProviderBase.DsiParameterNamePattern] = 
        (string.IsNullOrEmpty(parameterNamePattern)) ? "{0}" : parameterNamePattern;
      row[ProviderBase.DsiParameterNameMaxLength] = 180;
      row[ProviderBase.DsiProductName] = @"RSSBus ADO.NET Provider for Salesforce V4";
      row[ProviderBase.DsiProductVersion] = @"4.0.5450.0";

      row[DbMetaDataColumnNames.NumberOfIdentifierParts] = 1;
      
      dataSourceInformationTable.Rows.Add(row);
      return dataSourceInformationTable;
    }


    /// <summary>
    /// Returns null as written, so GetHttpContext also yields null and the constructor's inWeb flag
    /// is false.
    /// </summary>
    private static object GetHttpContextBase() 
    {
      
        object httpContext = null;
      return httpContext;
      
    }


    private static object GetHttpContext() 
    {
      // Any exception while probing is turned into null, which means "not in a web context".
      try{
        return GetHttpContextBase();
      }
      catch{
        return null;
      }
    }


    /// <summary>
    /// Runs once per process, before the first instance is created, to set the provider language to
    /// "en".
    /// </summary>
    static SalesforceConnection() {
      ProviderInitializer.SetLanguage("en");
    }

    

    public SalesforceConnection() : this("") {}

    
    /// <summary>
    /// The finalizer releases gdEngine's resources when the connection is collected; it runs on the
    /// finalizer thread, not on the caller's.
    /// </summary>
    ~SalesforceConnection() {
      gdEngine.ReleaseResources();
    }

    
    public SalesforceConnection(string connectionString) : this(connectionString, null) { }

    
    /// <summary>
    /// ConnectionString is set first, so its setter's ThrowIfInvalidOperation check runs before
    /// licensing. The branches are then tried in order: Mono runtime, explicit key, web context at
    /// run time, and plain LicenseManager.Validate.
    /// </summary>
    public SalesforceConnection(string connectionString, string rtk) {
      ConnectionString = connectionString;
      bool inWeb = GetHttpContext() != null;

      
      if (Type.GetType("Mono.Runtime") != null){
        rtk_pass = true;
      }
      else if (rtk != null){
        this.rtk = rtk;

        // Verify updates daysLeft by reference. If it throws, the constructor fails and rtk_pass
        // stays false, although rtk is already stored.
        LicenseKeyStore.Verify(13, typeof(SalesforceConnection), rtk, ref daysLeft);
        rtk_pass = true;
      }
      else if (inWeb && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // Locks on the LicenseManager type so that two constructors cannot swap the process-wide
        // CurrentContext at the same time. The catch swallows validation failures, and the finally
        // block always unlocks and restores the saved context.
        lock (typeof(System.ComponentModel.LicenseManager)) {
          System.ComponentModel.LicenseContext savedContext = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            System.ComponentModel.LicenseManager.CurrentContext = new LicenseContextImpl();
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.Validate(typeof(SalesforceConnection), this);
          } catch (Exception) { 
          } finally {
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = savedContext;
          }
        }
      } else {
        // Validation goes through SalesforceConnectionExtraValues. rtk_pass stays false here, so
        // CheckLicense still verifies a key when it runs.
        lob = System.ComponentModel.LicenseManager.Validate(typeof(SalesforceConnection), this);
      }

    }

    
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
    [System.ComponentModel.DefaultValue("")]
    [System.ComponentModel.Category("Salesforce")]
    public string RuntimeLicense {
      // Returns the cached key when it is non-empty. Otherwise it asks LicenseKeyStore for one and
      // caches it, ignoring any error, and gives "" rather than null.
      get {
        if (rtk != null && rtk.Length > 0) {
          return rtk;
        } 
        try{
          int daysLeft = 0;
          rtk = LicenseKeyStore.GetRuntimeKey(13, typeof(SalesforceConnection), ref daysLeft);
        }catch(Exception){}
        return (rtk == null ? "" : rtk);
      }
      // Null or "" leaves the key unchanged. "-" clears it: it is first stored as "-" and then
      // reset to null.
      set {
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-")
          rtk = null;
      }
    }

    /// <summary>
    /// Becomes true once a key has been verified, or on Mono; after that, CheckLicense skips
    /// verification.
    /// </summary>
    bool rtk_pass = false;
    /// <summary>
    /// Stays -1 until Verify fills it in; CheckLicense reads it for the expiry warning.
    /// </summary>
    int daysLeft = -1;

    
    public override string ConnectionString {
      // Reads and writes both go through connString, so Open sees the values parsed from this
      // string.
      get { 
        return connString.ConnectionString;
      }
      set { 
        ThrowIfInvalidOperation();
        connString.ConnectionString = value;
      }
    }

    public override int ConnectionTimeout {
      // The timeout is taken from gdEngine, not read from the connection string.
      get { return gdEngine.GetConnectionTimeout(); }
    }

    public override string Database {
      // Always empty; ChangeDatabase below does nothing either.
      get { return ""; }
    }

    public override string DataSource {
      get { return "RSSBus ADO.NET Provider for Salesforce V4"; }
    }

    
    protected override System.Data.Common.DbProviderFactory DbProviderFactory {
      get { return ProviderFactory; }
    }

    public SalesforceProviderFactory ProviderFactory{
      get{ return SalesforceProviderFactory.Instance; }
    }

    public override string ServerVersion {
      get { return "4.0.5450.0"; }
    }

    public override ConnectionState State {
      // Only Open and Closed are reported, following gdEngine.IsOpen.
      get { return gdEngine.IsOpen() ? ConnectionState.Open : ConnectionState.Closed; }
    }


    
    protected override System.Data.Common.DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) {
      // DbConnection.BeginTransaction reaches the typed overload through this method.
      var t = BeginTransaction(isolationLevel);

      return t;
    }

    /// <summary>
    /// With SupportTransaction off (default false), returns a transaction that reports
    /// ReadCommitted, whatever level was asked for, and never touches gdEngine. With it on, the
    /// method opens the connection if needed, passes the level as its int value and begins; any
    /// failure is wrapped by ProviderErrors.Wrap.
    /// </summary>
    public SalesforceTransaction BeginTransaction(IsolationLevel isolationLevel) {
      if ( SalesforceConfig.ConnectionOptions.GetBool("SupportTransaction", false) ) {
        try {
          if ( this.State != ConnectionState.Open ) this.Open();
          gdEngine.SetIsolationLevel((int)isolationLevel);
          gdEngine.BeginTransaction();  
          return new SalesforceTransaction(this, isolationLevel);
        } catch(Exception ex) {
          throw ProviderErrors.Wrap(ex);
        }
      } else {
        return new SalesforceTransaction(this);
      }
    }

    public override void EnlistTransaction(System.Transactions.Transaction transaction) {}

    public override void ChangeDatabase(string databaseName) {}

    
    public override void Close() {
      try {
        // The state is captured before Disconnect, so closing an already-closed connection raises
        // no StateChange.
        ConnectionState cs = this.State;

        gdEngine.Disconnect();

        if (cs != this.State) OnStateChange(new StateChangeEventArgs(cs, State));
      } catch(Exception ex) {
        throw ProviderErrors.Wrap(ex);
      }
    }

    
    /// <summary>
    /// Both factory methods return a command with empty text, bound to this connection.
    /// </summary>
    protected override System.Data.Common.DbCommand CreateDbCommand() {
      var cmd = new SalesforceCommand("", this);
      return cmd;
    }
    
    public SalesforceCommand CreateCommand() {
      var cmd = new SalesforceCommand("", this);
      return cmd;
    }
    
    public override void Open() {
      // Opening an already open connection raises provider error 200.
      if (gdEngine.IsOpen()) throw ProviderErrors.Create(200);
      try {
        // Set connection properties
        gdEngine.SetProperty("AllOrNone", connString.AllOrNone.ToString());
        gdEngine.SetProperty("AutoCache", connString.AutoCache.ToString());
        gdEngine.SetProperty("CacheConnection", connString.CacheConnection);
        gdEngine.SetProperty("CacheLocation", connString.CacheLocation);
        gdEngine.SetProperty("CacheMetadata", connString.CacheMetadata.ToString());
        gdEngine.SetProperty("CacheProvider", connString.CacheProvider);
        gdEngine.SetProperty("CallbackURL", connString.CallbackURL);
        gdEngine.SetProperty("FirewallPassword", connString.FirewallPassword);
        gdEngine.SetProperty("FirewallPort", connString.FirewallPort);
        gdEngine.SetProperty("FirewallServer", connString.FirewallServer);
        gdEngine.SetProperty("FirewallType", connString.FirewallType);
        gdEngine.SetProperty("FirewallUser", connString.FirewallUser);
        gdEngine.SetProperty("InitiateOAuth", connString.InitiateOAuth.ToString());
        gdEngine.SetProperty("Location", connString.Location);
        gdEngine.SetProperty("Logfile", connString.Logfile);
        gdEngine.SetProperty("LoginURL", connString.LoginURL);
        gdEngine.SetProperty("OAuthAccessToken", connString.OAuthAccessToken);
        gdEngine.SetProperty("OAuthClientId", connString.OAuthClientId);
        gdEngine.SetProperty("OAuthClientSecret", connString.OAuthClientSecret);
        gdEngine.SetProperty("OAuthServerUrl", connString.OAuthServerUrl);
        gdEngine.SetProperty("OAuthSessionExpiresIn", connString.OAuthSessionExpiresIn);
        gdEngine.SetProperty("OAuthSettingsLocation", connString.OAuthSettingsLocation);
        gdEngine.SetProperty("Offline", connString.Offline.ToString());
        gdEngine.SetProperty("Other", connString.Other);
        gdEngine.SetProperty("Password", connString.Password);
        gdEngine.SetProperty("ProxyAuthScheme", connString.ProxyAuthScheme);
        gdEngine.SetProperty("ProxyAutoDetect", connString.ProxyAutoDetect.ToString());
        gdEngine.SetProperty("ProxyPassword", connString.ProxyPassword);
        gdEngine.SetProperty("ProxyPort", connString.ProxyPort);
        gdEngine.SetProperty("ProxyServer", connString.ProxyServer);
        gdEngine.SetProperty("ProxySSLType", connString.ProxySSLType);
        gdEngine.SetProperty("ProxyUser", connString.ProxyUser);
        gdEngine.SetProperty("PseudoColumns", connString.PseudoColumns);
        gdEngine.SetProperty("QueryCache", connString.QueryCache);
        gdEngine.SetProperty("Readonly", connString.Readonly.ToString());
        gdEngine.SetProperty("RTK", connString.RTK);
        gdEngine.SetProperty("SecurityToken", connString.SecurityToken);
        gdEngine.SetProperty("SessionTimeout", connString.SessionTimeout);
        gdEngine.SetProperty("SSLCert", connString.SSLCert);
        gdEngine.SetProperty("Tables", connString.Tables);
        gdEngine.SetProperty("Timeout", connString.Timeout);
        gdEngine.SetProperty("User", connString.User);
        gdEngine.SetProperty("UseSandbox", connString.UseSandbox.ToString());
        gdEngine.SetProperty("Verbosity", connString.Verbosity);

        // Properties the builder keeps outside its named options are forwarded after the named
        // ones.
        foreach (KeyValuePair<string, string> kv in connString.UndocumentedProperties)
        {
          gdEngine.SetProperty(kv.Key, kv.Value);
        }

        // Sampling the state just before Connect means StateChange fires only if Connect actually
        // opened the connection.
        ConnectionState cs = this.State;
        gdEngine.Connect();
        if (cs != this.State) OnStateChange(new StateChangeEventArgs(cs, State));
      } catch(ArgumentException) {
        throw;
      } catch(DbException) {
        throw;
      } catch(Exception ex) {
        throw ProviderErrors.Wrap(ex);
      }
    }
    /// <summary>
    /// If no key has passed yet, keeps an already stored key over the builder's RTK, verifies it
    /// and marks it passed. If Verify throws, rtk_pass stays false, so the next call tries again. A
    /// remaining term of 1 to 30 days sets the warning level to 20; e.g. 12 days sets it, while 0
    /// or 45 does not.
    /// </summary>
    internal void CheckLicense()
    {
      if (!rtk_pass)
      {
        if (!string.IsNullOrEmpty(connString.RTK) && string.IsNullOrEmpty(rtk))
          rtk = connString.RTK;
        LicenseKeyStore.Verify(13, typeof(SalesforceConnection), rtk, ref daysLeft);
        rtk_pass = true;
      }
      if (daysLeft > 0 && daysLeft <= 30)
        gdEngine.LicenseWarningLevel = 20;
    }

    
    public Hashtable GetLastResult() {
      return GetLastResultCore();
    }

    
    public void TestConnection() {
      TestConnectionCore();
    }

    
    public override DataTable GetSchema() {
      // With no collection name, the standard "MetaDataCollections" list is returned.
      return GetSchema("MetaDataCollections");
    }

    
    public override DataTable GetSchema(string collection) {
      return GetSchema(collection, null);
    }

    
    public override DataTable GetSchema(string collection, string[] restrictions) {
      // Schema queries require an open connection, otherwise provider error 201. DbException
      // passes through, and other errors are wrapped.
      if (!gdEngine.IsOpen()) throw ProviderErrors.Create(201); // closed connection
      try {
        return GetSchemaCore(collection, restrictions);
      } catch(DbException) {
        throw;
      } catch(Exception ex) {
        throw ProviderErrors.Wrap(ex);
      }
    }

    /// <summary>
    /// Runs sql with one parameter, pName = pValue, and fills the caller's table, returning that
    /// same instance. When the ParseSql option is false, the command skips parsing.
    /// </summary>
    internal override DataTable ExecuteMetaQuery(string sql, string pName, string pValue, DataTable table) {
      var sc = new SalesforceCommand(sql, this);
      if (!SalesforceConfig.ConnectionOptions.GetBool("ParseSql", true))
        sc.commandObj.SetSkipParsing(true);
      sc.Parameters.AddWithValue(pName, pValue);
      using(var adapter = new SalesforceDataAdapter(sc)) {
        adapter.Fill(table);
        return table;
      }
    }

    
    /// <summary>
    /// Does nothing when SupportTransaction is off. Otherwise it requires an open connection, and
    /// every failure, including error 201 from this check, comes out through ProviderErrors.Wrap.
    /// </summary>
    public virtual void CommitTransaction() {
      if ( SalesforceConfig.ConnectionOptions.GetBool("SupportTransaction", false) ) {
        try {
          if(this.State != ConnectionState.Open) throw ProviderErrors.Create(201);
          gdEngine.CommitTransaction();
        } catch(Exception ex) {
          throw ProviderErrors.Wrap(ex);
        }
      }
    }

    /// <summary>
    /// Same rules as CommitTransaction, but calls gdEngine's rollback.
    /// </summary>
    public virtual void RollbackTransaction() {
      if ( SalesforceConfig.ConnectionOptions.GetBool("SupportTransaction", false) ) {
        try {
          if(this.State != ConnectionState.Open) throw ProviderErrors.Create(201);
          gdEngine.RollbackTransaction();
        } catch(Exception ex) {
          throw ProviderErrors.Wrap(ex);
        }
      }
    }
    
    /// <summary>
    /// Passes the text to gdEngine as a ConfigRequest and returns gdEngine's string reply.
    /// </summary>
    public string Config(string config) {
      ConfigRequest args = new ConfigRequest(config);
      string result = gdEngine.ExecuteConfig(args);
      return result;
    }

    
    /// <summary>
    /// Builds a new connection from the same string and key, so the constructor's license steps run
    /// again.
    /// </summary>
    public object Clone() {
      return new SalesforceConnection(ConnectionString, rtk);
    }
  }

  
  /// <summary>
  /// A null context yields null. At run time, a saved key for the type is wrapped in a LicenseBlob
  /// (key plus a trailing NUL, encoded with Encoding.Default) and also copied into the instance's
  /// RuntimeLicense. Otherwise the provider fetches a key from LicenseKeyStore, saves it in the
  /// context when one is found, and returns LicenseBlob(null).
  /// </summary>
  internal sealed class SalesforceConnectionExtraValues : System.ComponentModel.LicenseProvider
  {
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) 
    {
      int daysLeft = 0;
      LicenseBlob lob = null;

      if (null == context)
        return null;

      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) 
      {
        string rtk = context.GetSavedLicenseKey(type, null);
        if (rtk != null) {
          lob = new LicenseBlob(System.Text.Encoding.Default.GetBytes(rtk + "\0"));
          // The instance must be a SalesforceConnection, or this cast throws InvalidCastException.
          SalesforceConnection conn = (SalesforceConnection)instance;
          SalesforceConnection salesforceObj = conn;
          salesforceObj.RuntimeLicense = rtk;
        }
        if (lob != null) 
          return lob;
      }

      // lob is always null here, because a run-time saved key has already returned above.
      if (lob == null){
        string rtk = null;
        try{
          rtk = LicenseKeyStore.GetRuntimeKey(13, type, ref daysLeft);
        }catch(Exception){}
        if (rtk != null)
          context.SetSavedLicenseKey(type, rtk);
      }
      
      return new LicenseBlob(null);
    }
  }

  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutSalesforceConnectionTypeEditor : DesignTimeEditorBase 
  {
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // Forwards to the base class's indexed EditValue overload with index 0.
      return EditValue(0, context, provider, value);
    }
  }
}
