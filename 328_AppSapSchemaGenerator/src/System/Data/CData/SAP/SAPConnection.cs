/*
 * Implements an ADO.NET connection for SAP on top of ConnectionBase. The constructor runs a
 * license check, choosing its branch from the runtime, an explicit runtime key and the
 * LicenseManager usage mode. The connection string lives in a SAPConnectionStringBuilder until
 * Open copies each known setting into ConnectionCore, skipping any property that is already set
 * there. State, timeout, schema, log and transaction calls are forwarded to ConnectionCore or to
 * base-class internals, and most failures are rewrapped through ExceptionFactory.
 * SAPConnectionExtraValues is the LicenseProvider named in the class attribute, so the
 * constructor's LicenseManager.Validate calls reach it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Transactions;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data.CData.SAP.Properties;
using App.SapSchemaGenerator;

namespace System.Data.CData.SAP {
[Designer("System.Data.CData.SAP.SAPConnectionDesigner, System.Data.CData.SAP.Designer, Version=16.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
[ToolboxItem("System.Data.CData.SAP.SAPConnectionToolboxItem, System.Data.CData.SAP.Designer, Version=16.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]


[LicenseProvider(typeof(SAPConnectionExtraValues))]
public class SAPConnection : ConnectionBase, IDbConnection, IDisposable, ICloneable {

	
	/// <summary>
	/// Parsed connection string. Open reads its typed properties, and CheckLicense reads its RTK
	/// value.
	/// </summary>
	internal SAPConnectionStringBuilder connString = new SAPConnectionStringBuilder();
	/// <summary>
	/// Becomes true once a runtime key has been validated or the Mono runtime is detected. While it
	/// is true, CheckLicense does nothing.
	/// </summary>
	private bool rtk_pass = false;
	/// <summary>
	/// Starts at -1 and is passed by reference to ValidateRuntimeKey, so its value after a check
	/// comes from that call.
	/// </summary>
	private int daysLeft = -1;
	/// <summary>
	/// Runtime key. It can come from the constructor, the RuntimeLicense setter, generation in the
	/// RuntimeLicense getter, or connString.RTK in CheckLicense. Clone passes it to the new
	/// instance.
	/// </summary>
	private string rtk;
	/// <summary>
	/// Holds the License returned by LicenseManager.Validate in the constructor's last
	/// (design-time) branch.
	/// </summary>
	private System.ComponentModel.License lob;

	
	
	[DefaultValue("CData ADO.NET Provider for SAP 2016 - www.vendor.example")]
	[Editor(typeof(AboutSAPConnectionTypeEditor), typeof(UITypeEditor))]
	[Description("Information about the component. Click to visit the product web page.")]
	[ParenthesizePropertyName(true)]
	public string About {
		// The getter always returns fixed text, and the empty setter discards any assigned value,
		// so the property can appear in a designer without being changeable.
		get { return "CData ADO.NET Provider for SAP 2016 [Build 6374]"; }
		set {}
	}
	
override internal string GetDataSourceProductName() {
		return "CData ADO.NET Provider for SAP 2016";
	}
	
override internal string GetDataSourceProductVersion() {
		return "16.0.6374.0";
	}
	
	/// <summary>
	/// Shared key object for LicenseManager.LockContext and UnlockContext. The same object must be
	/// passed to unlock the context again, which is why it is a static readonly field.
	/// </summary>
	static private readonly Object licenseManagerLock = new Object();

	/// <summary>
	/// Runs once per process before the first instance is created, setting the locale used by the
	/// provider to "en".
	/// </summary>
	static SAPConnection(){
		LocaleSetup.SetLocale("en");
	}
	
/// <summary>
/// Empty connection string and no runtime key, so licensing takes the Mono, runtime or design-time
/// branch of the main constructor.
/// </summary>
public SAPConnection() : this("") {}
	
~SAPConnection(){
		
}

/// <summary>
/// Passes a null runtime key, so the explicit-key branch of the main constructor is skipped.
/// </summary>
public SAPConnection(string connectionString)
	: this(connectionString, null)
{
}

	
/// <summary>
/// Sets ConnectionString first, then picks exactly one licensing branch in this order: Mono
/// runtime, explicit key, runtime usage mode, and otherwise design time.
/// </summary>
public SAPConnection(string connectionString, string rtk)
{
	ConnectionString = connectionString;
	
		
	// Type.GetType("Mono.Runtime") is non-null only when running on Mono. In that case the check
	// is marked passed without calling any validation.
	if(Type.GetType("Mono.Runtime") != null){
		rtk_pass = true;
		
	}else if(rtk != null){
		this.rtk = rtk;
		// If ValidateRuntimeKey throws, the exception leaves the constructor before rtk_pass is
		// set.
		LicenseKeyStore.ValidateRuntimeKey(14, typeof(SAPConnection), rtk, ref daysLeft);
		rtk_pass = true;

	}else if(LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime){
		// Monitor.Enter with the lockTaken flag lets the outer finally release the lock only when
		// it was actually acquired.
		bool lockTaken = false;
		try{
			Monitor.Enter(typeof(LicenseManager), ref lockTaken);
			// Saved so the caller's license context is restored after validation, whatever the
			// outcome.
			LicenseContext savedContext = LicenseManager.CurrentContext;
			try{
				// A temporary RuntimeLicenseContext is installed and then locked, so
				// CurrentContext stays fixed while Validate runs. Exceptions from Validate are
				// caught and dropped, construction continues, and rtk_pass stays false, which
				// leaves validation to CheckLicense.
				LicenseManager.CurrentContext = new RuntimeLicenseContext();
				LicenseManager.LockContext(licenseManagerLock);
				LicenseManager.Validate(typeof(SAPConnection), this);
			}catch(Exception){
			}finally{
				// The context must be unlocked before CurrentContext is assigned back, because
				// LicenseManager refuses to change a locked context.
				LicenseManager.UnlockContext(licenseManagerLock);
				LicenseManager.CurrentContext = savedContext;
				}
		}finally{
			if(lockTaken){
				Monitor.Exit(typeof(LicenseManager));
			}
		}
		
	}else{
		// Design-time validation is not wrapped in a try block, so a license failure from Validate
		// propagates out of the constructor.
		lob = LicenseManager.Validate(typeof(SAPConnection), this);
	}
	
}

/// <summary>
/// Adding a handler subscribes it and registers this connection with ConnectionCore as the log
/// listener. Removing any handler passes null to SetLogListener, whether or not other handlers are
/// still subscribed.
/// </summary>
public event ConnectionBase.LogEventHandler Log {
	add {
		logHandler += value;
		ConnectionCore.SetLogListener(this);
	}
	remove {
		ConnectionCore.SetLogListener(null);
		logHandler -= value;
	}
}

	
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Description("Runtime license key (derived automatically from the development license).")]
[DefaultValue("")]
[Browsable(false)]
[Category("SAP")]
public string RuntimeLicense {
	// Returns the cached key if it is non-empty. Otherwise it tries to generate one and caches the
	// result. It returns "" when generation throws or yields null, so callers never receive null.
	get {
		if (rtk != null && rtk.Length > 0){
			return rtk;
		}
		
		try{
			int needs = 0;
			rtk = LicenseKeyStore.GenerateRuntimeKey(14, typeof(SAPConnection), ref needs);
		}catch(Exception){
		}
		return rtk ?? "";
	}
	// A null or empty value leaves the current key unchanged. Because "-" has length 1, it is
	// first stored and then cleared by the next check, so assigning "-" resets rtk to null.
	set {
		if (value != null && value.Length > 0){
			rtk = value;
		}
		if (value == "-") {
			rtk = null;
		}
	}
}
	
public override string ConnectionString {
	get {
		return connString.ConnectionString;
	}
	// EnsureClosed runs before the builder is replaced. Open copies settings from connString into
	// ConnectionCore, so a new string only matters from the next Open onward.
	set {
		EnsureClosed();
		connString.ConnectionString = value;
	}
}
	
public override int ConnectionTimeout {
	get {
		// Read from ConnectionCore rather than from connString. There is no setter.
		return ConnectionCore.GetConnectionTimeout();
	}
	
}

public override string Database {
	// Always empty, which matches ChangeDatabase doing nothing.
	get { return ""; }
}

public override string DataSource {
	get { return "CData ADO.NET Provider for SAP 2016"; }
}

protected override DbProviderFactory DbProviderFactory{ 
	// Returns the shared SAPProviderFactory.Instance singleton, so every connection reports the
	// same factory.
	get { return this.ProviderFactory; }
}

public SAPProviderFactory ProviderFactory {
	get {
		return SAPProviderFactory.Instance;
	}
}

public override string ServerVersion {
	get { return "16.0.6374.0"; }
}

public override ConnectionState State {
	// Recomputed from ConnectionCore.IsOpen on every read, so only Open or Closed is ever
	// reported.
	get { return ConnectionCore.IsOpen() ? ConnectionState.Open : ConnectionState.Closed; }
}

#region Methods

/// <summary>
/// DbConnection.BeginTransaction routes here. The SAPTransaction from BeginTransaction is returned
/// as a DbTransaction.
/// </summary>
override protected DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)  {
	return BeginTransaction(isolationLevel);
}

	
/// <summary>
/// Static, so the registration goes into FunctionRegistry rather than onto any one connection
/// instance.
/// </summary>
public static void RegisterFunction(global::CData.Sql.IFunction function) {
	FunctionRegistry.Register(function);
}

/// <summary>
/// When the SupportTransaction option is true (it defaults to false if unset), this opens the
/// connection if needed, then calls BeginTransaction with the enum's integer value followed by
/// OpenTransaction. For example, ReadCommitted passes 4096. When the option is false, it returns a
/// SAPTransaction without opening the connection or touching ConnectionCore.
/// </summary>
public new SAPTransaction BeginTransaction(IsolationLevel isolationLevel) {
	
	if (SapAdoOpsConfig.optionBuilder.GetConfigAsBoolean(global::CData.Sql.DbOptions.SupportTransaction, false)) {
		try {
			if (State != ConnectionState.Open) Open();
			
			ConnectionCore.BeginTransaction((int)isolationLevel);
			ConnectionCore.OpenTransaction();
		} catch (Exception ex){
			throw ExceptionFactory.GetException(ex);
		}
		return new SAPTransaction(this, isolationLevel);
	} else {
		return new SAPTransaction(this);
	}
}

/// <summary>
/// The ambient System.Transactions transaction is ignored, and no enlistment takes place.
/// </summary>
public override void EnlistTransaction(Transaction transaction)
{
	
	// Nothing to do here.
}

public override void ChangeDatabase(string databaseName)
{
	// Nothing to do here.
}

/// <summary>
/// State is captured before base.Close, and StateChange is raised only if the state actually
/// changed, so closing an already closed connection raises no event.
/// </summary>
public override void Close()
{
	try {
		ConnectionState oldState = State;
		base.Close();
		if(oldState != State)
			OnStateChange(new StateChangeEventArgs(oldState, State));
	} catch (Exception ex){
		throw ExceptionFactory.GetException(ex);
	}
}

/// <summary>
/// Same result as CreateCommand: a command with empty text bound to this connection.
/// </summary>
override protected global::System.Data.Common.DbCommand CreateDbCommand() {
	return new SAPCommand("", this);
}

public new SAPCommand CreateCommand() {
	return new SAPCommand("", this);
}

/// <summary>
/// Opening an already open connection throws code 200. The throw sits outside the try block, so it
/// is not rewrapped.
/// </summary>
public override void Open()
{
	if (ConnectionCore.IsOpen()) {
		throw ExceptionFactory.ByCode(200);
	}

	try {
	// Each setting is copied from connString only while ConnectionCore has no value under that
	// name, so values already present in ConnectionCore take precedence.
	if (ConnectionCore.GetConnectionProperty("AutoCache")==null)
		ConnectionCore.SetConnectionProperty("AutoCache", (connString.AutoCache).ToString());
			
	if (ConnectionCore.GetConnectionProperty("CacheConnection")==null)
		ConnectionCore.SetConnectionProperty("CacheConnection", (connString.CacheConnection).ToString());
			
	if (ConnectionCore.GetConnectionProperty("CacheLocation")==null)
		ConnectionCore.SetConnectionProperty("CacheLocation", (connString.CacheLocation).ToString());
			
	if (ConnectionCore.GetConnectionProperty("CacheMetadata")==null)
		ConnectionCore.SetConnectionProperty("CacheMetadata", (connString.CacheMetadata).ToString());
			
	if (ConnectionCore.GetConnectionProperty("CacheProvider")==null)
		ConnectionCore.SetConnectionProperty("CacheProvider", (connString.CacheProvider).ToString());
			
	if (ConnectionCore.GetConnectionProperty("CacheQueryResult")==null)
		ConnectionCore.SetConnectionProperty("CacheQueryResult", (connString.CacheQueryResult).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Charset")==null)
		ConnectionCore.SetConnectionProperty("Charset", (connString.Charset).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Client")==null)
		ConnectionCore.SetConnectionProperty("Client", (connString.Client).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ConnectionType")==null)
		ConnectionCore.SetConnectionProperty("ConnectionType", (connString.ConnectionType).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Destination")==null)
		ConnectionCore.SetConnectionProperty("Destination", (connString.Destination).ToString());
			
	if (ConnectionCore.GetConnectionProperty("EndianType")==null)
		ConnectionCore.SetConnectionProperty("EndianType", (connString.EndianType).ToString());
			
	if (ConnectionCore.GetConnectionProperty("FirewallPassword")==null)
		ConnectionCore.SetConnectionProperty("FirewallPassword", (connString.FirewallPassword).ToString());
			
	if (ConnectionCore.GetConnectionProperty("FirewallPort")==null)
		ConnectionCore.SetConnectionProperty("FirewallPort", (connString.FirewallPort).ToString());
			
	if (ConnectionCore.GetConnectionProperty("FirewallServer")==null)
		ConnectionCore.SetConnectionProperty("FirewallServer", (connString.FirewallServer).ToString());
			
	if (ConnectionCore.GetConnectionProperty("FirewallType")==null)
		ConnectionCore.SetConnectionProperty("FirewallType", (connString.FirewallType).ToString());
			
	if (ConnectionCore.GetConnectionProperty("FirewallUser")==null)
		ConnectionCore.SetConnectionProperty("FirewallUser", (connString.FirewallUser).ToString());
			
	if (ConnectionCore.GetConnectionProperty("GatewayHost")==null)
		ConnectionCore.SetConnectionProperty("GatewayHost", (connString.GatewayHost).ToString());
			
	if (ConnectionCore.GetConnectionProperty("GatewayService")==null)
		ConnectionCore.SetConnectionProperty("GatewayService", (connString.GatewayService).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Group")==null)
		ConnectionCore.SetConnectionProperty("Group", (connString.Group).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Host")==null)
		ConnectionCore.SetConnectionProperty("Host", (connString.Host).ToString());
			
	if (ConnectionCore.GetConnectionProperty("InitialValueMode")==null)
		ConnectionCore.SetConnectionProperty("InitialValueMode", (connString.InitialValueMode).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Language")==null)
		ConnectionCore.SetConnectionProperty("Language", (connString.Language).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Location")==null)
		ConnectionCore.SetConnectionProperty("Location", (connString.Location).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Logfile")==null)
		ConnectionCore.SetConnectionProperty("Logfile", (connString.Logfile).ToString());
			
	if (ConnectionCore.GetConnectionProperty("MaxLogFileSize")==null)
		ConnectionCore.SetConnectionProperty("MaxLogFileSize", (connString.MaxLogFileSize).ToString());
			
	if (ConnectionCore.GetConnectionProperty("MaxRows")==null)
		ConnectionCore.SetConnectionProperty("MaxRows", (connString.MaxRows).ToString());
			
	if (ConnectionCore.GetConnectionProperty("MessageServer")==null)
		ConnectionCore.SetConnectionProperty("MessageServer", (connString.MessageServer).ToString());
			
	if (ConnectionCore.GetConnectionProperty("MessageServerService")==null)
		ConnectionCore.SetConnectionProperty("MessageServerService", (connString.MessageServerService).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Offline")==null)
		ConnectionCore.SetConnectionProperty("Offline", (connString.Offline).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Other")==null)
		ConnectionCore.SetConnectionProperty("Other", (connString.Other).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Pagesize")==null)
		ConnectionCore.SetConnectionProperty("Pagesize", (connString.Pagesize).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Password")==null)
		ConnectionCore.SetConnectionProperty("Password", (connString.Password).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ProxyAuthScheme")==null)
		ConnectionCore.SetConnectionProperty("ProxyAuthScheme", (connString.ProxyAuthScheme).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ProxyAutoDetect")==null)
		ConnectionCore.SetConnectionProperty("ProxyAutoDetect", (connString.ProxyAutoDetect).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ProxyPassword")==null)
		ConnectionCore.SetConnectionProperty("ProxyPassword", (connString.ProxyPassword).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ProxyPort")==null)
		ConnectionCore.SetConnectionProperty("ProxyPort", (connString.ProxyPort).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ProxyServer")==null)
		ConnectionCore.SetConnectionProperty("ProxyServer", (connString.ProxyServer).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ProxySSLType")==null)
		ConnectionCore.SetConnectionProperty("ProxySSLType", (connString.ProxySSLType).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ProxyUser")==null)
		ConnectionCore.SetConnectionProperty("ProxyUser", (connString.ProxyUser).ToString());
			
	if (ConnectionCore.GetConnectionProperty("PseudoColumns")==null)
		ConnectionCore.SetConnectionProperty("PseudoColumns", (connString.PseudoColumns).ToString());
			
	if (ConnectionCore.GetConnectionProperty("QueryCache")==null)
		ConnectionCore.SetConnectionProperty("QueryCache", (connString.QueryCache).ToString());
			
	if (ConnectionCore.GetConnectionProperty("ReadTableFunction")==null)
		ConnectionCore.SetConnectionProperty("ReadTableFunction", (connString.ReadTableFunction).ToString());
			
	if (ConnectionCore.GetConnectionProperty("RFCUrl")==null)
		ConnectionCore.SetConnectionProperty("RFCUrl", (connString.RFCUrl).ToString());
			
	if (ConnectionCore.GetConnectionProperty("RTK")==null)
		ConnectionCore.SetConnectionProperty("RTK", (connString.RTK).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SNCLibPath")==null)
		ConnectionCore.SetConnectionProperty("SNCLibPath", (connString.SNCLibPath).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SNCMode")==null)
		ConnectionCore.SetConnectionProperty("SNCMode", (connString.SNCMode).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SNCName")==null)
		ConnectionCore.SetConnectionProperty("SNCName", (connString.SNCName).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SNCPartnerName")==null)
		ConnectionCore.SetConnectionProperty("SNCPartnerName", (connString.SNCPartnerName).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SNCQop")==null)
		ConnectionCore.SetConnectionProperty("SNCQop", (connString.SNCQop).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SSLServerCert")==null)
		ConnectionCore.SetConnectionProperty("SSLServerCert", (connString.SSLServerCert).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SupportEnhancedSQL")==null)
		ConnectionCore.SetConnectionProperty("SupportEnhancedSQL", (connString.SupportEnhancedSQL).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SystemId")==null)
		ConnectionCore.SetConnectionProperty("SystemId", (connString.SystemId).ToString());
			
	if (ConnectionCore.GetConnectionProperty("SystemNumber")==null)
		ConnectionCore.SetConnectionProperty("SystemNumber", (connString.SystemNumber).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Tables")==null)
		ConnectionCore.SetConnectionProperty("Tables", (connString.Tables).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Timeout")==null)
		ConnectionCore.SetConnectionProperty("Timeout", (connString.Timeout).ToString());
			
	if (ConnectionCore.GetConnectionProperty("User")==null)
		ConnectionCore.SetConnectionProperty("User", (connString.User).ToString());
			
	if (ConnectionCore.GetConnectionProperty("UseUnicodeRFC")==null)
		ConnectionCore.SetConnectionProperty("UseUnicodeRFC", (connString.UseUnicodeRFC).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Verbosity")==null)
		ConnectionCore.SetConnectionProperty("Verbosity", (connString.Verbosity).ToString());
			
	if (ConnectionCore.GetConnectionProperty("Views")==null)
		ConnectionCore.SetConnectionProperty("Views", (connString.Views).ToString());
			
		// Undocumented properties are copied without the null check, so they overwrite any value
		// already stored under the same name.
		foreach(KeyValuePair<string, string> kvp in connString.UndocumentedProperties)
			ConnectionCore.SetConnectionProperty(kvp.Key, kvp.Value);

		// As in Close, StateChange is raised only when base.Open actually changes the state.
		ConnectionState oldState = State;
		base.Open();
		if(oldState != State)
			OnStateChange(new StateChangeEventArgs(oldState, State));
	} catch (ArgumentException) {
		throw;
	} catch (DbException) {
		throw;
	} catch (Exception ex){
		throw ExceptionFactory.GetException(ex);
	}
}

/// <summary>
/// Runs validation at most once successfully. A key held in rtk wins over connString.RTK. If
/// ValidateRuntimeKey throws, rtk_pass stays false and the next call tries again.
/// </summary>
internal void CheckLicense(){
	if(!rtk_pass){
		if(!string.IsNullOrEmpty(connString.RTK) && string.IsNullOrEmpty(rtk)){
			rtk = connString.RTK;
		}
		
		LicenseKeyStore.ValidateRuntimeKey(14, typeof(SAPConnection), rtk, ref daysLeft);
		rtk_pass = true;
	}
}

public Hashtable GetLastResult() {
	return GetLastResultInternal();
}

public void TestConnection(){
	TestConnectionInternal();
}
	
/// <summary>
/// Writes straight into ConnectionCore through SetConnectionPropertyValue, bypassing connString.
/// </summary>
public void SetConnectionProperty(string name, object value) {
	ConnectionCore.SetConnectionPropertyValue(name, value);
}
/// <summary>
/// The parameterless and single-argument overloads both end in the three-argument form. This one
/// asks for MetaDataCollections, and the single-argument one passes null restrictions.
/// </summary>
public override DataTable GetSchema() {
	return GetSchema(SchemaCollections.MetaDataCollections);
}

public override DataTable GetSchema(string collection) {
	return GetSchema(collection, null);
}

/// <summary>
/// This method retrieves information about the underlying provider's schema.
/// </summary>
/// <param name="collection">The name of the collection to retrieve.</param>
/// <param name="restrictions">Filters to impose on the collection contents.</param>
/// <returns>The requested schemata.</returns>
public override DataTable GetSchema(string collection, string[] restrictions){
	// Database exceptions are rethrown as they are, and any other failure is converted by
	// ExceptionFactory.
	try {
		return GetSchemaInternal(collection, restrictions);
	} catch (DbException) {
		throw;
	} catch (Exception ex){
		throw ExceptionFactory.GetException(ex);
	}
}
/// <summary>
/// Commits the current transaction on the connection.
/// </summary>
public virtual void CommitTransaction() {
	// Does nothing when SupportTransaction is off. Otherwise it requires an open connection, and
	// code 201 is thrown inside the try block, so it also passes through GetException.
	if (SapAdoOpsConfig.optionBuilder.GetConfigAsBoolean(global::CData.Sql.DbOptions.SupportTransaction, false)) {
		try {
			if(State != ConnectionState.Open) throw ExceptionFactory.ByCode(201);
			ConnectionCore.CommitTransaction();
		} catch (Exception ex){
			throw ExceptionFactory.GetException(ex);
		}
	}
}

/// <summary>
/// Rolls back a transaction from a pending stage.
/// </summary>
public virtual void RollbackTransaction() {
	// Same guard and error path as CommitTransaction, but it calls RollbackTransaction on
	// ConnectionCore.
	if (SapAdoOpsConfig.optionBuilder.GetConfigAsBoolean(global::CData.Sql.DbOptions.SupportTransaction, false)) {
		try {
			if(State != ConnectionState.Open) throw ExceptionFactory.ByCode(201);
			ConnectionCore.RollbackTransaction();
		} catch (Exception ex){
			throw ExceptionFactory.GetException(ex);
		}
	}
}
#endregion

/// <summary>Sends a string containing commands to the underlying driver.</summary>
/// <param name="config">The command string.</param>
/// <returns>The result.</returns>
public string Config(string config) {
	// Parses the command string into a ConfigText, and ApplyConfig produces the returned result
	// text.
	ConfigText cp = new ConfigText(config);
		return ApplyConfig(cp);
	}
#region ICloneable Members

public object Clone()
{
	// Only the connection string and the runtime key are passed on. With a non-null rtk the copy
	// validates it in the explicit-key branch; with null it goes through the runtime or
	// design-time branch again.
	return new SAPConnection(ConnectionString, rtk);
}

#endregion
}

/// <summary>
/// LicenseProvider used by LicenseManager.Validate for SAPConnection. At runtime it prefers a key
/// saved in the license context; otherwise it tries to generate one and store it.
/// </summary>
internal sealed class SAPConnectionExtraValues : LicenseProvider {
	public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions){
		int needs = 0;
		LicenseData lic = null;
		      
		// A null context yields no license at all.
		if(null == context){
			return null;
		}
		
		
		// In runtime mode a saved key is wrapped as NUL-terminated Encoding.Default bytes, pushed
		// into the connection through its RuntimeLicense setter, and returned. The cast assumes
		// the instance is a SAPConnection.
		if (context.UsageMode == LicenseUsageMode.Runtime) {
			// try and extract the embedded license from the control:
			string rtk = context.GetSavedLicenseKey(type, null);
			if (rtk != null) {
				lic = new LicenseData(Encoding.Default.GetBytes(rtk + '\0'));
				SAPConnection myControl = (SAPConnection)instance;
				myControl.RuntimeLicense = rtk;
			}
			 
			if (lic != null) return lic;
		}
		
		// Reached at design time or when no key was saved. A key that is generated successfully is
		// stored in the context for later retrieval, and generation errors are swallowed.
		if (lic == null) {
			string rtk = null;
			try{
				rtk = LicenseKeyStore.GenerateRuntimeKey(14, type, ref needs);
			}catch(Exception){
			}
			if (rtk != null) {
				context.SetSavedLicenseKey(type, rtk);
			}
			
		}
		// Returns a LicenseData with no key data instead of null, whether or not a key was
		// generated.
		return new LicenseData(null);
	}
}

	[ComVisibleAttribute(false)]
	public class AboutSAPConnectionTypeEditor : TypeEditorBase { 
		/// <summary>
		/// All editing is delegated to EditValueWorker in the base class, which receives the
		/// context, provider and value unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) { return EditValueWorker(0, context, provider, value); }
}
}
