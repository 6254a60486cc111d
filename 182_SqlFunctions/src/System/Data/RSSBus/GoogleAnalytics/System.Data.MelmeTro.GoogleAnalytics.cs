using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace System.Data.RSSBus.GoogleAnalytics 
{
	/// <summary>
	/// Provides run-time access to designer functions.
	/// </summary>
	public class GoogleAnalyticsConnectionStringBuilderConverter : System.ComponentModel.TypeConverter
	{
		/// <summary>
		/// Returns a value indicating whether this converter can convert an object in the given source type to the native type.
		/// </summary>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destType) {
			return true;
		}

		/// <summary>
		/// Returns a value indicating whether this converter can convert an object in the given source type to the native type.
		/// </summary>
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type srcType) {
			return true;
		}

		/// <summary>
		/// Converts the specified value object to the specified destination type.
		/// </summary>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType) {
			// Only strings survive conversion. Any other value becomes null.
			return value as string;
		}

		/// <summary>
		/// Converts the specified value object to the native type of this converter.
		/// </summary>
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			return value as string;
		}

		/// <summary>
		/// Returns a value indicating whether this converter provides a collection of standard values that can be picked from a list.
		/// </summary>
		public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
			return true;
		}

		/// <summary>
		/// Returns a collection of standard values supported by the data source.
		/// </summary>
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) {
			// Candidate values come from a comma-separated CandidateValueAttribute, for example
			// "A,B,C" gives three list entries. No trimming is done, so "A, B" yields " B".
			CandidateValueAttribute attr = (CandidateValueAttribute)context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)];
			if (attr != null) {
				string val = attr.Value;
				return new System.ComponentModel.TypeConverter.StandardValuesCollection(val.Split(','));
			} else {
				return base.GetStandardValues(context);
			}
		}
	}

	/// <summary>
	/// Provides run-time access to designer functions.
	/// </summary>
	public class GoogleAnalyticsConnectionStringBuilderPropertySorter : System.ComponentModel.ExpandableObjectConverter
	{
		/// <summary>
		/// Returns whether this object supports properties, using the specified context.
		/// </summary>
		public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context) {
			return true;
		}

		/// <summary>
		/// Gets a collection of properties for the type of component specified,
		/// using the specified context and attribute array.
		/// </summary>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, Attribute[] attributes) {
			System.ComponentModel.PropertyDescriptorCollection coll = System.ComponentModel.TypeDescriptor.GetProperties(value, attributes);

			// The property grid shows connection settings in this fixed order. Names missing from
			// the list follow in alphabetical order.
			return coll.Sort(new string[] { 
				 "User", "Password", "Profile", "OAuthAccessToken", "OAuthClientId", 
				 "OAuthClientSecret", "AutoCache", "CacheConnection", "CacheLocation", 
				 "CacheMetadata", "CacheProvider", "Offline", "QueryCache", 
				 "FirewallPassword", "FirewallPort", "FirewallServer", "FirewallType", 
				 "FirewallUser", "Logfile", "Verbosity", "DefaultFilter", "InitiateOAuth", 
				 "OAuthSettingsLocation", "Other", "Pagesize", "PseudoColumns", 
				 "Readonly", "RTK", "SamplingLevel", "SSLCert", "Timeout", "ProxyAuthScheme", 
				 "ProxyAutoDetect", "ProxyPassword", "ProxyPort", "ProxyServer", 
				 "ProxySSLType", "ProxyUser", "Location", "Tables"
			});
		}
	}
	/// <summary>
	/// An editor for file paths.
	/// </summary>
	public class FileSelector : System.Drawing.Design.UITypeEditor {
		/// <summary>
		/// Gets the style of the editor (DropDown or Modal).
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Edits the specified value of a component's property.
		/// </summary>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
			using (System.Windows.Forms.FileDialog diag = new System.Windows.Forms.OpenFileDialog()) {
				// Cancelling keeps the previous value.
				if (diag.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return value;
				return diag.FileName;
			}
		}
	}

	/// <summary>
	/// An editor for directory paths.
	/// </summary>
	public class FolderSelector : System.Drawing.Design.UITypeEditor {
		/// <summary>
		/// Gets the style of the editor (DropDown or Modal).
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Edits the specified value of a component's property.
		/// </summary>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
			using (System.Windows.Forms.FolderBrowserDialog diag = new System.Windows.Forms.FolderBrowserDialog()) {
				// Cancelling keeps the previous value.
				if (diag.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return value;
				return diag.SelectedPath;
			}
		}
	}

	/// <summary>
	/// Specifies possible values for the property designed.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public sealed class CandidateValueAttribute : Attribute {
		private string _value;
		 
		/// <summary>
		/// Gets the comma-separated possible values for the property.
		/// </summary>
		public string Value { get { return _value; } }
		
		/// <summary>
		/// Creates a new <see cref="System.Data.RSSBus.GoogleAnalytics.CandidateValueAttribute"/> object.
		/// </summary>
		public CandidateValueAttribute(string value) { _value = value; }
	}

	[System.AttributeUsage(System.AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public sealed class MyBrowsableAttribute : Attribute {
		private int namedInt;

		public int NamedInt {
			get { return this.namedInt; }
			set { this.namedInt = value; }
		}

		/// <summary>
		/// Create a new instance of <see cref="System.Data.RSSBus.GoogleAnalytics.MyBrowsableAttribute"/>.
		/// </summary>
		public MyBrowsableAttribute() {
		}
	}
}

namespace System.Data.RSSBus.GoogleAnalytics
{
	using SqlFunctions;

	/// <summary>
	///  An ADO.NET Connection for Google Analytics.
	/// </summary>
	[System.ComponentModel.Designer("System.Data.RSSBus.GoogleAnalytics.GoogleAnalyticsConnectionDesigner, System.Data.RSSBus.GoogleAnalytics.Designer, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	[System.ComponentModel.LicenseProvider(typeof(GoogleAnalyticsConnectionExtraValues))]
	[System.ComponentModel.ToolboxItem("System.Data.RSSBus.GoogleAnalytics.GoogleAnalyticsConnectionToolboxItem, System.Data.RSSBus.GoogleAnalytics.Designer, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	public class GoogleAnalyticsConnection : MetaConnection, System.Data.IDbConnection, IDisposable, ICloneable {
		
		internal GoogleAnalyticsConnectionStringBuilder connString = new GoogleAnalyticsConnectionStringBuilder();
		private bool rtk_pass = false;
		private int daysLeft = -1;
		private string rtk;
		
		/// <summary>
		/// Can be used to show information about the product.
		/// </summary>
		[System.ComponentModel.DefaultValue("RSSBus ADO.NET Provider for Google Analytics - www.provider.example")]
		[System.ComponentModel.Editor(typeof(AboutGoogleAnalyticsConnectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.ParenthesizePropertyName(true)]
		[System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
		public new string About { 
			// The getter always returns the build string and the setter discards its value, so the
			// About text can never change.
			get { return "RSSBus ADO.NET Provider for Google Analytics [Build 5518]"; } 
			set { } 
		}

		internal override DataTable GetDataSourceInformationTable() {
			DataTable tbl = new DataTable();
			tbl.Columns.Add(MetaConnection.SupportsAnsi92Sql, typeof(bool));
			tbl.Columns.Add(MetaConnection.SupportsQuotedIdentifierParts, typeof(bool));
			tbl.Columns.Add(MetaConnection.IdentifierOpenQuote, typeof(string));
			tbl.Columns.Add(MetaConnection.IdentifierCloseQuote, typeof(string));
			tbl.Columns.Add(MetaConnection.ParameterPrefix, typeof(string));
			tbl.Columns.Add(MetaConnection.ParameterPrefixInName, typeof(bool));
			tbl.Columns.Add(MetaConnection.SupportsVerifySql, typeof(bool));
			tbl.Columns.Add(MetaConnection.ColumnAliasSupported, typeof(bool));
			tbl.Columns.Add(MetaConnection.TableAliasSupported, typeof(bool));
			tbl.Columns.Add(MetaConnection.TableSupported, typeof(bool));
			tbl.Columns.Add(MetaConnection.UserSupported, typeof(bool));
			tbl.Columns.Add(MetaConnection.SchemaSupported, typeof(bool));
			tbl.Columns.Add(MetaConnection.CatalogSupported, typeof(bool));
			tbl.Columns.Add(MetaConnection.ErrorFactory, typeof(int));
			tbl.Columns.Add(MetaConnection.ParameterNamePattern, typeof(string));
			tbl.Columns.Add(MetaConnection.ParameterMarkerFormat, typeof(string));
			tbl.Columns.Add(MetaConnection.ParameterNameMaxLength, typeof(int));
			tbl.Columns.Add(MetaConnection.DataSourceProductName, typeof(string));
			tbl.Columns.Add(MetaConnection.DataSourceProductVersion, typeof(string));
			tbl.Columns.Add(System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts, typeof(int));
			DataRow row = tbl.NewRow();
			row[MetaConnection.SupportsAnsi92Sql] = false;
			row[MetaConnection.SupportsQuotedIdentifierParts] = true;
			// The identifier quote characters default to square brackets but can be overridden by
			// configuration.
			row[MetaConnection.IdentifierOpenQuote] = ConnectorSetup.Configuration2.GetString("IdentifierOpenQuote", "[");
			row[MetaConnection.IdentifierCloseQuote] = ConnectorSetup.Configuration2.GetString("IdentifierCloseQuote", "]");
			row[MetaConnection.ParameterPrefix] = "@";
			row[MetaConnection.ParameterPrefixInName] = true;
			row[MetaConnection.SupportsVerifySql] = false;
			row[MetaConnection.ColumnAliasSupported] = false;
			row[MetaConnection.TableAliasSupported] = false;
			row[MetaConnection.TableSupported] = false;
			row[MetaConnection.UserSupported] = false;
			row[MetaConnection.SchemaSupported] = false;
			row[MetaConnection.CatalogSupported] = false;
			row[MetaConnection.ErrorFactory] = 0;
			// A parameter name must start with a letter, underscore, @ or #, and may then also
			// contain digits, the fullwidth low line or $. The match must be followed by
			// whitespace or the end of input.
			row[MetaConnection.ParameterNamePattern] = @"^[\p{Lo}\p{Lu}\p{Ll}\p{Lm}_@#][\p{Lo}\p{Lu}\p{Ll}\p{Lm}\p{Nd}\uff3f_@#\$]*(?=\s+|$)";
			string tempVar = null;
			if (Core != null) {
				tempVar = Core.GetProperty("DSIParameterNamePattern");
			}
			// The core may supply its own marker format. When it gives none, or the core is null,
			// "{0}" inserts the parameter name unchanged.
			row[MetaConnection.ParameterMarkerFormat] = (string.IsNullOrEmpty(tempVar) ? "{0}" : tempVar);
			row[MetaConnection.ParameterNameMaxLength] = 180;
			row[MetaConnection.DataSourceProductName] = "RSSBus ADO.NET Provider for Google Analytics";
			row[MetaConnection.DataSourceProductVersion] = "1.0.5518.0";
			// Only one identifier part is supported, so names are never qualified with a schema or
			// catalog.
			row[System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts] = 1;
			tbl.Rows.Add(row);
			return tbl;
		}
		
		static object GetHttpContextBase() {
			return null;
		}

		static object GetHttpContext() {
			// Any failure while looking up a hosting context is treated as having no context.
			try {
				return GetHttpContextBase();
			} catch { 
				return null;
			}
		}

		private System.ComponentModel.License lob;
		private static readonly object licenseManagerLock;
		static GoogleAnalyticsConnection() {
			licenseManagerLock = new object();
			MessageCatalog.SetLanguage("en");
		}
		/// <summary>
		/// Initializes a new instance of the GoogleAnalyticsConnection class.
		/// </summary>
		public GoogleAnalyticsConnection() : this("") 
		{
		}

		~GoogleAnalyticsConnection() {
			// The core is released when the object is collected, in addition to any explicit
			// Close.
			Core.Release();
		}

		/// <summary>
		/// Initializes a new instance of the GoogleAnalyticsConnection class for the specified data source.
		/// </summary>
		public GoogleAnalyticsConnection(string connectionString) : this(connectionString, null) 
		{
		}

		/// <summary>
		/// Initializes a new instance of the GoogleAnalyticsConnection class for the specified data source and development
		/// license key.
		/// </summary>
		public GoogleAnalyticsConnection(string connectionString, string rtk) {
			// The connection string is assigned before any licence check, so the setter's
			// EnsureClosed and the builder's parsing run first and a malformed string fails before
			// any licence work is done.
			ConnectionString = connectionString;
			// The licence path is chosen in a fixed order: a Mono runtime passes outright, then an
			// explicit runtime key is validated, then a hosted runtime context, and only otherwise
			// the standard LicenseManager check.
			if (Type.GetType("Mono.Runtime") != null) {
				rtk_pass = true;
			} else if (rtk != null) {
				this.rtk = rtk;
				// Validation writes the remaining licence days into daysLeft, which CheckLicense
				// later reads to decide whether to raise the warning level.
				LicenseKeyStore.Validate(13, typeof(GoogleAnalyticsConnection), rtk, ref daysLeft);
				rtk_pass = true;
			} else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				// The global LicenseManager context is swapped for this validation. Locking on the
				// LicenseManager type and calling LockContext keep other threads from seeing or
				// replacing the temporary context meanwhile.
				lock(typeof(System.ComponentModel.LicenseManager)) {
					System.ComponentModel.LicenseContext impCtx = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(GoogleAnalyticsConnection), this);
					} catch(Exception) {
					} finally {
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						// The saved context is put back after unlocking, because LockContext would
						// otherwise refuse the assignment from code that does not hold
						// licenseManagerLock.
						System.ComponentModel.LicenseManager.CurrentContext = impCtx;
					}
				}
			} else {
				// The returned License is kept in lob, and this call may throw a LicenseException
				// out of the constructor.
				lob = System.ComponentModel.LicenseManager.Validate(typeof(GoogleAnalyticsConnection), this);
			}
		}
		
		/// <summary>
		/// The runtime license key.
		/// </summary>
		[System.ComponentModel.Category("GoogleAnalytics")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			get { 
				// A key that is already held is returned as is. Otherwise a lookup is attempted
				// and its result is cached in rtk.
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int outCreds = 0;
					// A failed lookup is ignored and the getter then returns an empty string,
					// never null.
					rtk = LicenseKeyStore.RetrieveKey(13, typeof(GoogleAnalyticsConnection), ref outCreds);
				} catch (Exception) {
				}
				return (rtk == null ? "" : rtk);
			}
			set { 
				// Null and empty assignments are ignored, so the key cannot be cleared with an
				// empty value.
				if (value != null && value.Length > 0) rtk = value;
				// The single value "-" is the only way to clear the stored key.
				if (value == "-") rtk = null;
			}
		}
		
		/// <summary>
		/// A semicolon-divided connection string containing the authentication credentials, which are typically the
		/// username and password. Valid properties for the connection string are User, Password, DefaultFilter,
		/// FirewallPassword, FirewallPort, FirewallServer, FirewallType, FirewallUser, InitiateOAuth, Location,
		/// Logfile, OAuthAccessToken, OAuthClientId, OAuthClientSecret, OAuthSettingsLocation, Offline, Other,
		/// Pagesize, Password, Profile, ProxyAuthScheme, ProxyAutoDetect, ProxyPassword, ProxyPort, ProxyServer,
		/// ProxySSLType, ProxyUser, PseudoColumns, Readonly, RTK, SamplingLevel, SSLCert, Tables, Timeout, Verbosity.
		/// </summary>
		public override string ConnectionString {
			get {
				return connString.ConnectionString;
			}
			set {
				EnsureClosed();
				connString.ConnectionString = value;
			}
		}

		/// <summary>
		/// The amount of time (in seconds) to wait for a connection to Google Analytics.
		/// </summary>
		public override int ConnectionTimeout {
			get { 
				return Core.GetTimeout();
			}
		}

		/// <summary>
		/// The name of the current database or the database to be used after a connection is opened.
		/// </summary>
		public override string Database {
			get { 
				return "";
			}
		}

		/// <summary>
		/// The name of the data store to which the connection refers (the RSSBus ADO.NET Provider for Google Analytics).
		/// </summary>
		public override string DataSource {
			get { 
				return "RSSBus ADO.NET Provider for Google Analytics";
			}
		}

		/// <summary>
		/// The GoogleAnalyticsProviderFactory.
		/// </summary>
		protected override System.Data.Common.DbProviderFactory DbProviderFactory {
			get {
				return ProviderFactory;
			}
		}

		/// <summary>
		/// The GoogleAnalyticsProviderFactory.
		/// </summary>
		public GoogleAnalyticsProviderFactory ProviderFactory {
			get {
				return GoogleAnalyticsProviderFactory.Instance;
			}
		}

		/// <summary>
		/// The version of the RSSBus ADO.NET Provider for Google Analytics component.
		/// </summary>
		public override string ServerVersion {
			get { 
				return "1.0.5518.0";
			}
		}

		/// <summary>
		/// The current state of the connection.
		/// </summary>
		public override ConnectionState State {
			get { 
				return Core.IsOpen() ? System.Data.ConnectionState.Open : System.Data.ConnectionState.Closed;
			}
		}

		/// <summary>
		/// Begins a database transaction.
		/// </summary>
		protected override System.Data.Common.DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) {
			return BeginTransaction(isolationLevel);
		}

		/// <summary>
		/// Begins a database transaction.
		/// </summary>
		public new GoogleAnalyticsTransaction BeginTransaction(IsolationLevel isolationLevel) {
			// Transactions are real only when the SupportTransaction setting is on. Otherwise a
			// transaction object is returned that commits and rolls back as no-ops.
			if (ConnectorSetup.Configuration2.GetBool("SupportTransaction", false)) {
				try {
					// A closed connection is opened implicitly so the isolation level and the
					// BEGIN reach a live session.
					if (State != System.Data.ConnectionState.Open) Open();
					Core.SetIsolationLevel((int)isolationLevel);
					Core.BeginTransaction();
				} catch (Exception ex) {
					throw SqlFunctions.ErrorFactory.CreateErrorFromException(ex);
				}
				// When transactions are off, the isolation level argument is dropped and the
				// transaction reports ReadCommitted.
				return new GoogleAnalyticsTransaction(this, isolationLevel);
			} else {
				return new GoogleAnalyticsTransaction(this);
			}
		}

		/// <summary>
		/// Changes the current transaction for the connection.
		/// </summary>
		public override void EnlistTransaction(System.Transactions.Transaction transaction) {
		}

		/// <summary>
		/// Changes the current database for an open GoogleAnalyticsConnection object.
		/// </summary>
		public override void ChangeDatabase(string databaseName) {
		}

		/// <summary>
		/// Closes the connection to the database.  This is the preferred method of closing any open
		/// connection.
		/// </summary>
		public override void Close() {
			try {
				// The state is captured before closing so that StateChange fires only on a real
				// transition. Closing a closed connection raises no event.
				ConnectionState curState = State;
				Core.Close();
				if (curState != State) OnStateChange(new StateChangeEventArgs(curState, State));
			} catch (Exception ex) {
				throw SqlFunctions.ErrorFactory.CreateErrorFromException(ex);
			}
		}

		/// <summary>
		/// Creates and returns a GoogleAnalyticsCommand object associated with the GoogleAnalyticsConnection.
		/// </summary>
		protected override System.Data.Common.DbCommand CreateDbCommand() {
			return new GoogleAnalyticsCommand("", this);
		}

		/// <summary>
		/// Creates and returns a GoogleAnalyticsCommand object associated with the GoogleAnalyticsConnection.
		/// </summary>
		public new GoogleAnalyticsCommand CreateCommand() {
			return new GoogleAnalyticsCommand("", this);
		}

		/// <summary>
		/// Opens a database connection with the property settings specified by the ConnectionString.
		/// </summary>
		public override void Open() {
			// Opening an already open connection is an error (code 200) rather than a no-op.
			if (Core.IsOpen()) throw SqlFunctions.ErrorFactory.CreateError(200);
			try {
				// Every connection-string setting is copied into the core before Core.Open,
				// because the core reads its configuration only at that point.
				Core.SetProperty("AutoCache", connString.AutoCache.ToString());
				Core.SetProperty("CacheConnection", connString.CacheConnection);
				Core.SetProperty("CacheLocation", connString.CacheLocation);
				Core.SetProperty("CacheMetadata", connString.CacheMetadata.ToString());
				Core.SetProperty("CacheProvider", connString.CacheProvider);
				Core.SetProperty("DefaultFilter", connString.DefaultFilter);
				Core.SetProperty("FirewallPassword", connString.FirewallPassword);
				Core.SetProperty("FirewallPort", connString.FirewallPort);
				Core.SetProperty("FirewallServer", connString.FirewallServer);
				Core.SetProperty("FirewallType", connString.FirewallType);
				Core.SetProperty("FirewallUser", connString.FirewallUser);
				Core.SetProperty("InitiateOAuth", connString.InitiateOAuth.ToString());
				Core.SetProperty("Location", connString.Location);
				Core.SetProperty("Logfile", connString.Logfile);
				Core.SetProperty("OAuthAccessToken", connString.OAuthAccessToken);
				Core.SetProperty("OAuthClientId", connString.OAuthClientId);
				Core.SetProperty("OAuthClientSecret", connString.OAuthClientSecret);
				Core.SetProperty("OAuthSettingsLocation", connString.OAuthSettingsLocation);
				Core.SetProperty("Offline", connString.Offline.ToString());
				Core.SetProperty("Other", connString.Other);
				Core.SetProperty("Pagesize", connString.Pagesize);
				Core.SetProperty("Password", connString.Password);
				Core.SetProperty("Profile", connString.Profile);
				Core.SetProperty("ProxyAuthScheme", connString.ProxyAuthScheme);
				Core.SetProperty("ProxyAutoDetect", connString.ProxyAutoDetect.ToString());
				Core.SetProperty("ProxyPassword", connString.ProxyPassword);
				Core.SetProperty("ProxyPort", connString.ProxyPort);
				Core.SetProperty("ProxyServer", connString.ProxyServer);
				Core.SetProperty("ProxySSLType", connString.ProxySSLType);
				Core.SetProperty("ProxyUser", connString.ProxyUser);
				Core.SetProperty("PseudoColumns", connString.PseudoColumns);
				Core.SetProperty("QueryCache", connString.QueryCache);
				Core.SetProperty("Readonly", connString.Readonly.ToString());
				Core.SetProperty("RTK", connString.RTK);
				Core.SetProperty("SamplingLevel", connString.SamplingLevel);
				Core.SetProperty("SSLCert", connString.SSLCert);
				Core.SetProperty("Tables", connString.Tables);
				Core.SetProperty("Timeout", connString.Timeout);
				Core.SetProperty("User", connString.User);
				Core.SetProperty("Verbosity", connString.Verbosity);
				// Undocumented properties are applied last, so a key here overrides a documented
				// setting of the same name.
				foreach(KeyValuePair<string, string> kvp in connString.UndocumentedProperties) {
					Core.SetProperty(kvp.Key, kvp.Value);
				}
				var curState = State;
				Core.Open();
				// StateChange is raised only when opening actually changed the state.
				if (curState != State) OnStateChange(new StateChangeEventArgs(curState, State));
			} catch (ArgumentException) {
				throw;
			} catch (System.Data.Common.DbException) { 
				throw;
			} catch (Exception ex) {
				throw SqlFunctions.ErrorFactory.CreateErrorFromException(ex);
			}
		}

		internal void CheckLicense() {
			if (!rtk_pass) {
				// An RTK value from the connection string is used only when no key was supplied to
				// the constructor or the RuntimeLicense setter.
				if (!String.IsNullOrEmpty(connString.RTK) && String.IsNullOrEmpty(rtk)) {
					rtk = connString.RTK;
				}
				// Validation runs at most once per instance, because rtk_pass latches to true
				// afterwards.
				LicenseKeyStore.Validate(13, typeof(GoogleAnalyticsConnection), rtk, ref daysLeft);
				rtk_pass = true;
			}
			// With 1 to 30 licence days left, the core warning level is raised to 20. Zero or
			// negative values, including the initial -1, leave it unchanged.
			if (daysLeft > 0 && daysLeft <= 30) Core.WarningLevel = 20;
		}

		/// <summary>
		/// Results from the last SQL statement executed.
		/// </summary>
		public System.Collections.Hashtable GetLastResult(){
			return BuildRestrictions();
		}

		/// <summary>
		/// Attempts to connect based on the connection string properties and tests whether the credentials are valid.
		/// </summary>
		public void TestConnection() {
			TestConnection2();
		}

		/// <summary>
		/// Gets data source schema information for the most common schema collections.
		/// </summary>
		public override DataTable GetSchema() {
			// The parameterless overload lists the available collections, following the ADO.NET
			// convention.
			return GetSchema("MetaDataCollections");
		}

		/// <summary>
		/// Gets data source schema information for the most common schema collections.
		/// </summary>
		public override DataTable GetSchema(string collection) {
			return GetSchema(collection, null);
		}

		/// <summary>
		/// Gets data source schema information for the most common schema collections.
		/// </summary>
		public override DataTable GetSchema(string collection, string[] restrictions) {
			// Schema queries need an open connection, and error 201 is raised before any work is
			// done.
			if (!Core.IsOpen()) throw SqlFunctions.ErrorFactory.CreateError(201);

			try {
				return GetSchema2(collection, restrictions);
			} catch (System.Data.Common.DbException) {
				throw;
			} catch (Exception ex) {
				throw SqlFunctions.ErrorFactory.CreateErrorFromException(ex);
			}
		}

		internal override DataTable ExecuteMetaQuery(string sql, string pName, string pValue, DataTable table) {
			GoogleAnalyticsCommand cmd = new GoogleAnalyticsCommand(sql, this);
			// When ParseSql is off, the metadata SQL is passed through raw instead of being parsed
			// by the provider.
			if (!ConnectorSetup.Configuration2.GetBool("ParseSql", true))
				cmd.commandObj.SetRawSql(true);
			cmd.Parameters.AddWithValue(pName, pValue);
			using (GoogleAnalyticsDataAdapter da = new GoogleAnalyticsDataAdapter(cmd)) {
				// The caller's table is filled in place and also returned, so rows are appended to
				// any it already holds.
				da.Fill(table);
				return table;
			}
		}

		/// <summary>
		/// Releases the transaction locks that have been maintained since BeginTransaction was called.
		/// </summary>
		public virtual void CommitTransaction() {
			if (ConnectorSetup.Configuration2.GetBool("SupportTransaction", false)) {
				try {
					// Committing requires an open connection (error 201). The error raised here is
					// itself wrapped by the catch below.
					if (State != System.Data.ConnectionState.Open) throw SqlFunctions.ErrorFactory.CreateError(201);
					Core.Commit();
				} catch (Exception ex) {
					throw SqlFunctions.ErrorFactory.CreateErrorFromException(ex);
				}
			}
		}
		
		/// <summary>
		/// Cancels any pending changes in the transaction and releases the transaction locks that have been maintained since
		/// BeginTransaction was called.
		/// </summary>
		public virtual void RollbackTransaction() {
			if (ConnectorSetup.Configuration2.GetBool("SupportTransaction", false)) {
				try {
					// Rollback has the same open-connection rule as commit.
					if (State != System.Data.ConnectionState.Open) throw SqlFunctions.ErrorFactory.CreateError(201);
					Core.Rollback();
				} catch (Exception ex) {
					throw SqlFunctions.ErrorFactory.CreateErrorFromException(ex);
				}
			}
		}
		
		/// <summary>
		/// Parses and returns the Config string passed as a parameter.  The Config function is used to
		/// get and set connection-level configuration settings.
		/// </summary>
		public string Config(string config){
			CommandLineOption cfgCmd  = new CommandLineOption(config);
			return Core.Config(cfgCmd);
		}

		/// <summary>
		/// The clone shares only the connection string and the runtime key. It starts closed and
		/// goes through licence validation again in the constructor.
		/// </summary>
		public object Clone() {
			var connSettings = this.connString.ConnectionString;
			return new GoogleAnalyticsConnection(connSettings, this.rtk);
		}
	}

	/// <summary>
	///  A ClassExtraInfo to validate the design-time license.
	/// </summary>
	internal sealed class GoogleAnalyticsConnectionExtraValues : System.ComponentModel.LicenseProvider {
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
			int outCreds = 0;
			LicenseObject license = null;

			if (null == context) {
				return null;
			}

			// At run time, a key saved by the licence context wins. It is also pushed into the
			// connection, so later checks validate that key.
			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				string rtLicense = context.GetSavedLicenseKey(type, null);
				if (rtLicense != null) {
					// The key is passed on as bytes of the default ANSI encoding with a trailing
					// NUL terminator.
					license = new LicenseObject(System.Text.Encoding.Default.GetBytes(rtLicense + "\0"));
					// This cast assumes the licensed instance is a GoogleAnalyticsConnection,
					// which holds for the LicenseProvider attribute on that class.
					GoogleAnalyticsConnection c = (GoogleAnalyticsConnection)instance;
					c.RuntimeLicense = rtLicense;
				}
				if (license != null) return license;
			}
			// When no saved key exists, a locally stored key is looked up and saved into the
			// context so that it is embedded for run-time use. Lookup failures are ignored.
			if(license == null){
				string key = null;
				try {
					key = LicenseKeyStore.RetrieveKey(13, type, ref outCreds);
				} catch (Exception) {}
				if (key != null) context.SetSavedLicenseKey(type, key);
			}
			// Outside the saved-key path, a LicenseObject without key data is returned rather than
			// null, so LicenseManager.Validate does not throw here.
			return new LicenseObject(null);
		}
	}

	/// <summary>
	/// Provides the design-time appearance of the About property.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutGoogleAnalyticsConnectionTypeEditor : ProductInfoEditor {
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
			return base.OpenProductPage(0, context, provider, value);
		}
	}

	/// <summary>
	///  A transaction to be made against a RSSBus ADO.NET Provider for Google Analytics data source.
	/// </summary>
	public class GoogleAnalyticsTransaction : System.Data.Common.DbTransaction {
		private GoogleAnalyticsConnection connection;
		private bool open;
		private IsolationLevel isolationLevel;
		
		/// <summary>
		/// Creates a new GoogleAnalyticsTransaction for the given GoogleAnalyticsConnection.
		/// </summary>
		public GoogleAnalyticsTransaction(GoogleAnalyticsConnection connection) : this(connection, IsolationLevel.ReadCommitted) {
		}

		/// <summary>
		/// Creates a new GoogleAnalyticsTransaction for the given GoogleAnalyticsConnection and with the specified 
		/// System.Data.IsolationLevel
		/// </summary>
		public GoogleAnalyticsTransaction(GoogleAnalyticsConnection connection, IsolationLevel isolationLevel) {
			this.connection = connection;
			this.open = true;
			this.isolationLevel = isolationLevel;
		}

		/// <summary>
		/// Specifies the System.Data.IsolationLevel for this transaction.
		/// </summary>
		public override IsolationLevel IsolationLevel {
			get { 
				return this.isolationLevel;
			}
		}

		/// <summary>
		/// Commits the database transaction.
		/// </summary>
		public override void Commit() {
			// A transaction completes once. A second Commit or Rollback throws, and a transaction
			// without a connection still completes.
			if(!open)
				throw new InvalidOperationException(CacheErrors.Translate("Transaction has already been committed or is not pending", new object[0]));

			if(connection != null) 
				connection.CommitTransaction();

			this.open = false;
		}

		/// <summary>
		/// Rolls back a transaction from a pending state.
		/// </summary>
		public override void Rollback() {
			if(!open)
				throw new InvalidOperationException(CacheErrors.Translate("Transaction has already been committed or is not pending", new object[0]));

			if(connection != null) 
				connection.RollbackTransaction();

			this.open = false;
		}

		/// <summary>
		/// Specifies the GoogleAnalyticsConnection object associated with the transaction.
		/// </summary>
		protected override System.Data.Common.DbConnection DbConnection {
			get { 
				return this.connection;
			}
		}

		/// <summary>
		/// Specifies the GoogleAnalyticsConnection object associated with the transaction.
		/// </summary>
		public GoogleAnalyticsConnection Connection {
			get { 
				return this.connection;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used and optionally releases the managed resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				// Disposing a pending transaction rolls it back. A completed transaction is left
				// untouched, so disposing it never throws.
				if(open && Connection != null) {
					Rollback();
				}
			}
		}
	}
}
