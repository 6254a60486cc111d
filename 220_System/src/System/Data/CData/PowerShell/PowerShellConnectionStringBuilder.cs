using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections.ObjectModel;
using System.Resources;

namespace System.Data.CData.PowerShell
{
	/// <summary>
	///		A powershell connection string builder conforming to the ADO.NET DbConnectionStringBuilder class.
	/// </summary>
	[System.ComponentModel.DefaultProperty("ASPNetImpersonation")]
	[System.ComponentModel.TypeConverterAttribute(typeof(PowerShellConnectionStringBuilderPropertySorter))]
	public class PowerShellConnectionStringBuilder : DbConnectionStringBuilder
	{
		#region Private Members

		private bool	_ASPNetImpersonation;
		private bool	_AutoCache;
		private string	_CacheConnection;
		private string	_CacheLocation;
		private bool	_CacheMetadata;
		private string	_CacheProvider;
		private bool	_ExecuteQuery;
		private string	_FirewallAutoDetect;
		private string	_FirewallHost;
		private string	_FireWallPassword;
		private string	_FirewallPort;
		private string	_FirewallType;
		private string	_FireWallUser;
		private string	_Host;
		private string	_Location;
		private string	_Logfile;
		private bool	_Offline;
		private string	_Other;
		private string	_Password;
		private string	_Port;
		private string	_Protocol;
		private string	_PseudoColumns;
		private string	_QueryCache;
		private bool	_Readonly;
		private string	_RTK;
		private string	_ScriptLocation;
		private string	_SSHAcceptServerKey;
		private string	_SSHAuthMode;
		private string	_SSHCertStore;
		private string	_SSHCertStorePassword;
		private string	_SSHCertStoreType;
		private string	_SSHCertSubject;
		private string	_SSHCompressionAlgorithms;
		private string	_Tables;
		private string	_Timeout;
		private string	_User;
		private string	_Verbosity;

		#endregion Private Members

		#region Ctor

		/// <summary>
		///		Creates a new instance of PowerShellConnectionStringBuilder with empty connection string.
		/// </summary>
		public PowerShellConnectionStringBuilder() : this(String.Empty)
		{ 
		}

		#endregion Ctor

		#region Instance Variables

		/// <summary>
		/// Filled on first access to Keys and never rebuilt afterward.
		/// </summary>
		private ReadOnlyCollection<string> _validKeyWords = null;

		/// The comparer to be used to compare connection string keywords with
		/// documented property names.
		private StringComparer _comparer = StringComparer.OrdinalIgnoreCase;

		/// List of case sensitive connection string keywords
		/// that are not documented properties.
		private Dictionary<string, string> _undocumentedProperties = null;

		/// <summary>
		/// Holds lower-case, whitespace-free names that TrySetValue accepts even though they have
		/// no typed property here.
		/// </summary>
		private List<string> _providerUndocumentedPropertyList = null;

		#endregion Instance Variables

		/// <summary>
		/// Clear() runs first so every field starts at its DefaultValue before the string is
		/// parsed. The base ConnectionString setter routes each parsed pair through the overridden
		/// indexer, which is what fills the typed fields.
		/// </summary>
		public PowerShellConnectionStringBuilder(string connString)
		{
			Clear();
			// A null or empty argument is replaced by the default connection string in the
			// property setter below.
			ConnectionString = connString;
		}

		/// <summary>
		/// Gets or sets the connection string associated with the PowerShellConnectionStringBuilder.
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// An invalid connection string argument has been supplied.
		/// </exception>
		/// <returns>The current connection string.</returns>
		public string ConnectionString
		{
			get
			{
				return base.ConnectionString;
			}
			set
			{
				// Null and empty are treated the same way. For example, with Offline at its
				// cleared value of false, the builder ends up holding "Offline=False" rather than
				// an empty string.
				if (string.IsNullOrEmpty(value))
				{
					base.ConnectionString = GetDefaultConnectionString();
				}
				else
				{
					base.ConnectionString = value;
				}
			}
		}

		/// <summary>
		///		Creates a connection string with the provider's default connection
		///		properties and values
		/// </summary>
		public string GetDefaultConnectionString()
		{
			// A bool formats as "True" or "False", which Convert.ToBoolean reads back in
			// TrySetValue.
			string connectionString = string.Format("Offline={0}", Offline);
			return connectionString;
		}

		/// <summary>
		///		Indicates whether or not to allow ASP.NET impersonation.
		/// </summary>
		[DisplayName("ASP Net Impersonation"), DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Indicates whether or not to allow ASP.NET impersonation.")]
		[Category("Authentication")]
		public bool ASPNetImpersonation
		{
			get
			{
				return _ASPNetImpersonation;
			}
			set
			{
				// The field and the base dictionary are set together. Changing one without the
				// other would make the typed property disagree with ConnectionString.
				_ASPNetImpersonation = value;
				SetValue("ASP Net Impersonation", value);
			}
		}

		/// <summary>
		///		The AutoCache property controls automatic caching of data.
		/// </summary>
		[DisplayName("Auto Cache"), DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The AutoCache property controls automatic caching of data.")]
		[Category("Caching")]
		public bool AutoCache
		{
			get
			{
				return _AutoCache;
			}
			set
			{
				_AutoCache = value;
				SetValue("Auto Cache", value);
			}
		}

		/// <summary>
		///		The connection string for the cache database.
		/// </summary>
		[DisplayName("Cache Connection"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The connection string for the cache database.")]
		[Category("Caching")]
		public string CacheConnection
		{
			get
			{
				return _CacheConnection;
			}
			set
			{
				_CacheConnection = value;
				SetValue("Cache Connection", value);
			}
		}

		/// <summary>
		///		Specifies the path to the cache when caching to a file.
		/// </summary>
		[DisplayName("Cache Location"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies the path to the cache when caching to a file.")]
		[Category("Caching")]
		public string CacheLocation
		{
			get
			{
				return _CacheLocation;
			}
			set
			{
				_CacheLocation = value;
				SetValue("Cache Location", value);
			}
		}

		/// <summary>
		///		Whether or not to cache the table metadata. The cache will be stored in memory unless CacheConnection or CacheLocation are set.
		/// </summary>
		[DisplayName("Cache Metadata"), DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Whether or not to cache the table metadata. The cache will be stored in memory unless CacheConnection or CacheLocation are set.")]
		[Category("Caching")]
		public bool CacheMetadata
		{
			get
			{
				return _CacheMetadata;
			}
			set
			{
				_CacheMetadata = value;
				SetValue("Cache Metadata", value);
			}
		}

		/// <summary>
		///		The name of the provider to be used to cache data.
		/// </summary>
		[DisplayName("Cache Provider"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The name of the provider to be used to cache data.")]
		[Category("Caching")]
		public string CacheProvider
		{
			get
			{
				return _CacheProvider;
			}
			set
			{
				_CacheProvider = value;
				SetValue("Cache Provider", value);
			}
		}

		/// <summary>
		///		If true, the resulting data will be loaded into a temp database and the query will be executed against the database. Enables the use of additional SQL keywords such as WHERE, ORDER BY, and LIMIT.
		/// </summary>
		[DisplayName("Execute Query"), DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("If true, the resulting data will be loaded into a temp database and the query will be executed against the database. Enables the use of additional SQL keywords such as WHERE, ORDER BY, and LIMIT.")]
		[Category("Data")]
		public bool ExecuteQuery
		{
			get
			{
				return _ExecuteQuery;
			}
			set
			{
				_ExecuteQuery = value;
				SetValue("Execute Query", value);
			}
		}

		/// <summary>
		///		If true, Provider automatically detects and uses firewall system settings.
		/// </summary>
		[DisplayName("Firewall Auto Detect"), DefaultValue("true")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("If true, Provider automatically detects and uses firewall system settings.")]
		[Category("SSH and Firewall")]
		public string FirewallAutoDetect
		{
			get
			{
				return _FirewallAutoDetect;
			}
			set
			{
				_FirewallAutoDetect = value;
				// This value is kept as text rather than a bool, so it is stored exactly as given
				// and never passes through Convert.ToBoolean.
				SetValue("Firewall Auto Detect", value);
			}
		}

		/// <summary>
		///		This field contains the name or IP address of the firewall (optional). If the Host property is set, the requested connections will be authenticated through the specified firewall.
		/// </summary>
		[DisplayName("Firewall Host"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("This field contains the name or IP address of the firewall (optional). If the Host property is set, the requested connections will be authenticated through the specified firewall.")]
		[Category("SSH and Firewall")]
		public string FirewallHost
		{
			get
			{
				return _FirewallHost;
			}
			set
			{
				_FirewallHost = value;
				SetValue("Firewall Host", value);
			}
		}

		/// <summary>
		///		This field contains a password if authentication is to be used when connecting through the firewall.
		/// </summary>
		[DisplayName("Fire Wall Password"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("This field contains a password if authentication is to be used when connecting through the firewall.")]
		[PasswordPropertyText(true)]
		[Category("SSH and Firewall")]
		public string FireWallPassword
		{
			get
			{
				return _FireWallPassword;
			}
			set
			{
				_FireWallPassword = value;
				SetValue("Fire Wall Password", value);
			}
		}

		/// <summary>
		///		This field contains the TCP port for the firewall host. See the description of the Host field for details.
		/// </summary>
		[DisplayName("Firewall Port"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("This field contains the TCP port for the firewall host. See the description of the Host field for details.")]
		[Category("SSH and Firewall")]
		public string FirewallPort
		{
			get
			{
				return _FirewallPort;
			}
			set
			{
				_FirewallPort = value;
				SetValue("Firewall Port", value);
			}
		}

		/// <summary>
		///		This field determines the type of firewall to connect through.
		/// </summary>
		[DisplayName("Firewall Type"), DefaultValue("None")]
		[CandidateValue("None,Tunnel,SOCKS4,SOCKS5")]
		[TypeConverterAttribute(typeof(PowerShellConnectionStringBuilderConverter))]
		[RefreshProperties(RefreshProperties.All)]
		[Description("This field determines the type of firewall to connect through.")]
		[Category("SSH and Firewall")]
		public string FirewallType
		{
			get
			{
				return _FirewallType;
			}
			set
			{
				_FirewallType = value;
				SetValue("Firewall Type", value);
			}
		}

		/// <summary>
		///		This field contains a username if authentication is to be used when connecting through a firewall.
		/// </summary>
		[DisplayName("Fire Wall User"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("This field contains a username if authentication is to be used when connecting through a firewall.")]
		[Category("SSH and Firewall")]
		public string FireWallUser
		{
			get
			{
				return _FireWallUser;
			}
			set
			{
				_FireWallUser = value;
				SetValue("Fire Wall User", value);
			}
		}

		/// <summary>
		///		The host where the command should be executed.
		/// </summary>
		[DisplayName("Host"), DefaultValue("localhost")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The host where the command should be executed.")]
		[Category("Remoting")]
		public string Host
		{
			get
			{
				return _Host;
			}
			set
			{
				_Host = value;
				SetValue("Host", value);
			}
		}

		/// <summary>
		///		A path to the directory that contains the schema files defining tables, views, and stored procedures.
		/// </summary>
		[DisplayName("Location"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("A path to the directory that contains the schema files defining tables, views, and stored procedures.")]
		[Editor(typeof(FolderSelector), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Schema")]
		public string Location
		{
			get
			{
				return _Location;
			}
			set
			{
				_Location = value;
				SetValue("Location", value);
			}
		}

		/// <summary>
		///		A path to the log file.
		/// </summary>
		[DisplayName("Logfile"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("A path to the log file.")]
		[Category("Logging")]
		[Editor(typeof(FileSelector), typeof(System.Drawing.Design.UITypeEditor))]
		public string Logfile
		{
			get
			{
				return _Logfile;
			}
			set
			{
				_Logfile = value;
				SetValue("Logfile", value);
			}
		}

		/// <summary>
		///		Use offline mode to get the data from the cache instead of the live source.
		/// </summary>
		[DisplayName("Offline"), DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Use offline mode to get the data from the cache instead of the live source.")]
		[Category("Caching")]
		public bool Offline
		{
			get
			{
				return _Offline;
			}
			set
			{
				_Offline = value;
				SetValue("Offline", value);
			}
		}

		/// <summary>
		///		The other parameters necessary to connect to a data source, such as username and password, when applicable.
		/// </summary>
		[DisplayName("Other"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The other parameters necessary to connect to a data source, such as username and password, when applicable.")]
		[Category("")]
		public string Other
		{
			get
			{
				return _Other;
			}
			set
			{
				_Other = value;
				SetValue("Other", value);
			}
		}

		/// <summary>
		///		The password to use when connecting to a remote Windows PowerShell session.
		/// </summary>
		[DisplayName("Password"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The password to use when connecting to a remote Windows PowerShell session.")]
		[PasswordPropertyText(true)]
		[Category("Authentication")]
		public string Password
		{
			get
			{
				return _Password;
			}
			set
			{
				_Password = value;
				SetValue("Password", value);
			}
		}

		/// <summary>
		///		The TCP port number to use for remote connections.
		/// </summary>
		[DisplayName("Port"), DefaultValue("22")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The TCP port number to use for remote connections.")]
		[Category("Remoting")]
		public string Port
		{
			get
			{
				return _Port;
			}
			set
			{
				_Port = value;
				SetValue("Port", value);
			}
		}

		/// <summary>
		///		The protocol to use for executing remote commands.
		/// </summary>
		[DisplayName("Protocol"), DefaultValue("None")]
		[CandidateValue("None,SSH")]
		[TypeConverterAttribute(typeof(PowerShellConnectionStringBuilderConverter))]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The protocol to use for executing remote commands.")]
		[Category("Remoting")]
		public string Protocol
		{
			get
			{
				return _Protocol;
			}
			set
			{
				_Protocol = value;
				SetValue("Protocol", value);
			}
		}

		/// <summary>
		///		Indicates whether or not to include pseudo columns as columns to the table.
		/// </summary>
		[DisplayName("Pseudo Columns"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Indicates whether or not to include pseudo columns as columns to the table.")]
		[Category("")]
		public string PseudoColumns
		{
			get
			{
				return _PseudoColumns;
			}
			set
			{
				_PseudoColumns = value;
				SetValue("Pseudo Columns", value);
			}
		}

		/// <summary>
		///		The time duration, in seconds, for which the in-memory cached data is reused.
		/// </summary>
		[DisplayName("Query Cache"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The time duration, in seconds, for which the in-memory cached data is reused.")]
		[Category("Caching")]
		public string QueryCache
		{
			get
			{
				return _QueryCache;
			}
			set
			{
				_QueryCache = value;
				SetValue("Query Cache", value);
			}
		}

		/// <summary>
		///		You can use this property to enforce read-only access to PowerShell from the Provider.
		/// </summary>
		[DisplayName("Readonly"), DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("You can use this property to enforce read-only access to PowerShell from the Provider.")]
		[Category("")]
		public bool Readonly
		{
			get
			{
				return _Readonly;
			}
			set
			{
				_Readonly = value;
				SetValue("Readonly", value);
			}
		}

		/// <summary>
		///		The runtime key used for licensing.
		/// </summary>
		[DisplayName("RTK"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The runtime key used for licensing.")]
		[Category("")]
		public string RTK
		{
			get
			{
				return _RTK;
			}
			set
			{
				_RTK = value;
				SetValue("RTK", value);
			}
		}

		/// <summary>
		///		A folder containing appropriately annotated PowerShell scripts.
		/// </summary>
		[DisplayName("Script Location"), DefaultValue("%PUBLIC%\\Documents\\CData PowerShell Scripts")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("A folder containing appropriately annotated PowerShell scripts.")]
		[MyBrowsable]
		[Category("Data")]
		public string ScriptLocation
		{
			get
			{
				return _ScriptLocation;
			}
			set
			{
				_ScriptLocation = value;
				SetValue("Script Location", value);
			}
		}

		/// <summary>
		///		Controls which SSH server host key is accepted during the connection.
		/// </summary>
		[DisplayName("SSH Accept Server Key"), DefaultValue("ANY")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Controls which SSH server host key is accepted during the connection.")]
		[Category("SSH and Firewall")]
		public string SSHAcceptServerKey
		{
			get
			{
				return _SSHAcceptServerKey;
			}
			set
			{
				_SSHAcceptServerKey = value;
				SetValue("SSH Accept Server Key", value);
			}
		}

		/// <summary>
		///		The SSH authentication method.
		/// </summary>
		[DisplayName("SSH Auth Mode"), DefaultValue("password")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The SSH authentication method.")]
		[Category("SSH and Firewall")]
		public string SSHAuthMode
		{
			get
			{
				return _SSHAuthMode;
			}
			set
			{
				_SSHAuthMode = value;
				SetValue("SSH Auth Mode", value);
			}
		}

		/// <summary>
		///		The name of the certificate store for the client certificate.
		/// </summary>
		[DisplayName("SSH Cert Store"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The name of the certificate store for the client certificate.")]
		[Category("SSH and Firewall")]
		public string SSHCertStore
		{
			get
			{
				return _SSHCertStore;
			}
			set
			{
				_SSHCertStore = value;
				SetValue("SSH Cert Store", value);
			}
		}

		/// <summary>
		///		If the certificate store is of a type that requires a password, this property is used to specify that password in order to open the certificate store.
		/// </summary>
		[DisplayName("SSH Cert Store Password"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("If the certificate store is of a type that requires a password, this property is used to specify that password in order to open the certificate store.")]
		[PasswordPropertyText(true)]
		[Category("SSH and Firewall")]
		public string SSHCertStorePassword
		{
			get
			{
				return _SSHCertStorePassword;
			}
			set
			{
				_SSHCertStorePassword = value;
				SetValue("SSH Cert Store Password", value);
			}
		}

		/// <summary>
		///		The type of certificate store for this certificate.
		/// </summary>
		[DisplayName("SSH Cert Store Type"), DefaultValue("User")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The type of certificate store for this certificate.")]
		[Category("SSH and Firewall")]
		public string SSHCertStoreType
		{
			get
			{
				return _SSHCertStoreType;
			}
			set
			{
				_SSHCertStoreType = value;
				SetValue("SSH Cert Store Type", value);
			}
		}

		/// <summary>
		///		The distinguished name of the owner of the certificate used for client authentication.
		/// </summary>
		[DisplayName("SSH Cert Subject"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The distinguished name of the owner of the certificate used for client authentication.")]
		[Category("SSH and Firewall")]
		public string SSHCertSubject
		{
			get
			{
				return _SSHCertSubject;
			}
			set
			{
				_SSHCertSubject = value;
				SetValue("SSH Cert Subject", value);
			}
		}

		/// <summary>
		///		A comma-separated list containing all allowable compression algorithms.
		/// </summary>
		[DisplayName("SSH Compression Algorithms"), DefaultValue("zlib,none")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("A comma-separated list containing all allowable compression algorithms.")]
		[Category("SSH and Firewall")]
		public string SSHCompressionAlgorithms
		{
			get
			{
				return _SSHCompressionAlgorithms;
			}
			set
			{
				_SSHCompressionAlgorithms = value;
				SetValue("SSH Compression Algorithms", value);
			}
		}

		/// <summary>
		///		Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.
		/// </summary>
		[DisplayName("Tables"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
		[Category("Schema")]
		public string Tables
		{
			get
			{
				return _Tables;
			}
			set
			{
				_Tables = value;
				SetValue("Tables", value);
			}
		}

		/// <summary>
		///		The timeout period in seconds.
		/// </summary>
		[DisplayName("Timeout"), DefaultValue("15")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The timeout period in seconds.")]
		[Category("")]
		public string Timeout
		{
			get
			{
				return _Timeout;
			}
			set
			{
				_Timeout = value;
				SetValue("Timeout", value);
			}
		}

		/// <summary>
		///		The username to use when connecting to a remote Windows PowerShell session.
		/// </summary>
		[DisplayName("User"), DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The username to use when connecting to a remote Windows PowerShell session.")]
		[Category("Authentication")]
		public string User
		{
			get
			{
				return _User;
			}
			set
			{
				_User = value;
				SetValue("User", value);
			}
		}

		/// <summary>
		///		The verbosity level that determines the amount of detail included in the log file.
		/// </summary>
		[DisplayName("Verbosity"), DefaultValue("1")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The verbosity level that determines the amount of detail included in the log file.")]
		[Category("Logging")]
		public string Verbosity
		{
			get
			{
				return _Verbosity;
			}
			set
			{
				_Verbosity = value;
				SetValue("Verbosity", value);
			}
		}

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <value>
		/// The value associated with the specified key, converted
		/// to the type of the associated property.
		/// </value>
		/// <param name="key">The key of the item to get.</param>
		/// <exception cref="System.ArgumentNullException">key is a null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="System.ArgumentException">key is an invalid connection string key.</exception>
		/// <exception cref="System.FormatException">
		/// value cannot be converted to the type of the corresponding property.
		/// </exception>
		/// <seealso cref="ConnectionString" />
		public override object this[string key]
		{
			get
			{
				object value = null;
				// Fails with ArgumentException for any keyword TryGetValue does not map to a typed
				// property.
				if (TryGetValue(key, out value))
				{
					return value;
				}
				else
				{
					throw InvalidKeyword(key);
				}
			}
			set
			{
				// The setter accepts documented keywords and any name in the provider's
				// undocumented list. Anything else throws ArgumentException, and a bool keyword
				// with text that will not convert throws FormatException.
				if (!TrySetValue(key, value))
				{
					throw InvalidKeyword(key);
				}
			}
		}

		/// <summary>
		/// Clears the PowerShellConnectionStringBuilder instance of all options and their values.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			// These values restore each property to its DefaultValue attribute. Remove() resets
			// single fields to the same values, so all three places must change together when a
			// default changes.
			_ASPNetImpersonation = false;
			_AutoCache = false;
			_CacheConnection = "";
			_CacheLocation = "";
			_CacheMetadata = false;
			_CacheProvider = "";
			_ExecuteQuery = false;
			_FirewallAutoDetect = "true";
			_FirewallHost = "";
			_FireWallPassword = "";
			_FirewallPort = "";
			_FirewallType = "None";
			_FireWallUser = "";
			_Host = "localhost";
			_Location = "";
			_Logfile = "";
			_Offline = false;
			_Other = "";
			_Password = "";
			_Port = "22";
			_Protocol = "None";
			_PseudoColumns = "";
			_QueryCache = "";
			_Readonly = false;
			_RTK = "";
			// The %PUBLIC% token is kept literally here and is not expanded by this class.
			_ScriptLocation = "%PUBLIC%\\Documents\\CData PowerShell Scripts";
			_SSHAcceptServerKey = "ANY";
			_SSHAuthMode = "password";
			_SSHCertStore = "";
			_SSHCertStorePassword = "";
			_SSHCertStoreType = "User";
			_SSHCertSubject = "";
			_SSHCompressionAlgorithms = "zlib,none";
			_Tables = "";
			_Timeout = "15";
			_User = "";
			_Verbosity = "1";
			// Undocumented keywords are dropped as well. The property getter recreates an empty
			// dictionary the next time it is read.
			_undocumentedProperties = null;
		}

		/// <summary>
		/// Gets an <see cref="System.Collections.ICollection"/> 
		/// that contains the keys in the <see cref="System.Data.CData.PowerShell.PowerShellConnectionStringBuilder"/>.
		/// </summary>
		public override ICollection Keys
		{
			get
			{
				// The keyword list is built on first use and kept for the life of the instance.
				// Entries use the spaced display names that SetValue writes, not the
				// whitespace-stripped forms used for matching.
				if (_validKeyWords == null)
				{
					var validKeyWords = new List<string>();
					
					validKeyWords.Add("ASP Net Impersonation");
					validKeyWords.Add("Auto Cache");
					validKeyWords.Add("Cache Connection");
					validKeyWords.Add("Cache Location");
					validKeyWords.Add("Cache Metadata");
					validKeyWords.Add("Cache Provider");
					validKeyWords.Add("Execute Query");
					validKeyWords.Add("Firewall Auto Detect");
					validKeyWords.Add("Firewall Host");
					validKeyWords.Add("Fire Wall Password");
					validKeyWords.Add("Firewall Port");
					validKeyWords.Add("Firewall Type");
					validKeyWords.Add("Fire Wall User");
					validKeyWords.Add("Host");
					validKeyWords.Add("Location");
					validKeyWords.Add("Logfile");
					validKeyWords.Add("Offline");
					validKeyWords.Add("Other");
					validKeyWords.Add("Password");
					validKeyWords.Add("Port");
					validKeyWords.Add("Protocol");
					validKeyWords.Add("Pseudo Columns");
					validKeyWords.Add("Query Cache");
					validKeyWords.Add("Readonly");
					validKeyWords.Add("RTK");
					validKeyWords.Add("Script Location");
					validKeyWords.Add("SSH Accept Server Key");
					validKeyWords.Add("SSH Auth Mode");
					validKeyWords.Add("SSH Cert Store");
					validKeyWords.Add("SSH Cert Store Password");
					validKeyWords.Add("SSH Cert Store Type");
					validKeyWords.Add("SSH Cert Subject");
					validKeyWords.Add("SSH Compression Algorithms");
					validKeyWords.Add("Tables");
					validKeyWords.Add("Timeout");
					validKeyWords.Add("User");
					validKeyWords.Add("Verbosity");

					// Wrapping the list in a ReadOnlyCollection stops callers from changing the
					// cached keyword list through Keys.
					_validKeyWords = new ReadOnlyCollection<string>(validKeyWords.ToArray());
				}

				return _validKeyWords;
			}
		}

		/// <summary>
		/// Removes the entry with the specified key from the instance.
		/// </summary>
		/// <param name="key">The key of the key/value pair to be removed from the connection string in this PowerShellConnectionStringBuilder.</param>
		/// <returns>true if the key existed within the connection string and was removed; false if the key did not exist.</returns>
		/// <exception cref="System.ArgumentNullException">key is a null reference (Nothing in Visual Basic).</exception>
		public override bool Remove(string key)
		{
			// Each branch resets its field only when the base dictionary actually held the key, so
			// a miss leaves the field untouched and falls through to the final false. The reset
			// values must match those in Clear() and the DefaultValue attributes. This compare
			// does not strip whitespace, so the key has to match the spaced display name apart
			// from letter case.
			if (_comparer.Compare(key, "ASP Net Impersonation") == 0 && base.Remove(key))
			{
				this._ASPNetImpersonation = false;
				return true;
			}
			else if (_comparer.Compare(key, "Auto Cache") == 0 && base.Remove(key))
			{
				this._AutoCache = false;
				return true;
			}
			else if (_comparer.Compare(key, "Cache Connection") == 0 && base.Remove(key))
			{
				this._CacheConnection = "";
				return true;
			}
			else if (_comparer.Compare(key, "Cache Location") == 0 && base.Remove(key))
			{
				this._CacheLocation = "";
				return true;
			}
			else if (_comparer.Compare(key, "Cache Metadata") == 0 && base.Remove(key))
			{
				this._CacheMetadata = false;
				return true;
			}
			else if (_comparer.Compare(key, "Cache Provider") == 0 && base.Remove(key))
			{
				this._CacheProvider = "";
				return true;
			}
			else if (_comparer.Compare(key, "Execute Query") == 0 && base.Remove(key))
			{
				this._ExecuteQuery = false;
				return true;
			}
			else if (_comparer.Compare(key, "Firewall Auto Detect") == 0 && base.Remove(key))
			{
				this._FirewallAutoDetect = "true";
				return true;
			}
			else if (_comparer.Compare(key, "Firewall Host") == 0 && base.Remove(key))
			{
				this._FirewallHost = "";
				return true;
			}
			else if (_comparer.Compare(key, "Fire Wall Password") == 0 && base.Remove(key))
			{
				this._FireWallPassword = "";
				return true;
			}
			else if (_comparer.Compare(key, "Firewall Port") == 0 && base.Remove(key))
			{
				this._FirewallPort = "";
				return true;
			}
			else if (_comparer.Compare(key, "Firewall Type") == 0 && base.Remove(key))
			{
				this._FirewallType = "None";
				return true;
			}
			else if (_comparer.Compare(key, "Fire Wall User") == 0 && base.Remove(key))
			{
				this._FireWallUser = "";
				return true;
			}
			else if (_comparer.Compare(key, "Host") == 0 && base.Remove(key))
			{
				this._Host = "localhost";
				return true;
			}
			else if (_comparer.Compare(key, "Location") == 0 && base.Remove(key))
			{
				this._Location = "";
				return true;
			}
			else if (_comparer.Compare(key, "Logfile") == 0 && base.Remove(key))
			{
				this._Logfile = "";
				return true;
			}
			else if (_comparer.Compare(key, "Offline") == 0 && base.Remove(key))
			{
				this._Offline = false;
				return true;
			}
			else if (_comparer.Compare(key, "Other") == 0 && base.Remove(key))
			{
				this._Other = "";
				return true;
			}
			else if (_comparer.Compare(key, "Password") == 0 && base.Remove(key))
			{
				this._Password = "";
				return true;
			}
			else if (_comparer.Compare(key, "Port") == 0 && base.Remove(key))
			{
				this._Port = "22";
				return true;
			}
			else if (_comparer.Compare(key, "Protocol") == 0 && base.Remove(key))
			{
				this._Protocol = "None";
				return true;
			}
			else if (_comparer.Compare(key, "Pseudo Columns") == 0 && base.Remove(key))
			{
				this._PseudoColumns = "";
				return true;
			}
			else if (_comparer.Compare(key, "Query Cache") == 0 && base.Remove(key))
			{
				this._QueryCache = "";
				return true;
			}
			else if (_comparer.Compare(key, "Readonly") == 0 && base.Remove(key))
			{
				this._Readonly = false;
				return true;
			}
			else if (_comparer.Compare(key, "RTK") == 0 && base.Remove(key))
			{
				this._RTK = "";
				return true;
			}
			else if (_comparer.Compare(key, "Script Location") == 0 && base.Remove(key))
			{
				this._ScriptLocation = "%PUBLIC%\\Documents\\CData PowerShell Scripts";
				return true;
			}
			else if (_comparer.Compare(key, "SSH Accept Server Key") == 0 && base.Remove(key))
			{
				this._SSHAcceptServerKey = "ANY";
				return true;
			}
			else if (_comparer.Compare(key, "SSH Auth Mode") == 0 && base.Remove(key))
			{
				this._SSHAuthMode = "password";
				return true;
			}
			else if (_comparer.Compare(key, "SSH Cert Store") == 0 && base.Remove(key))
			{
				this._SSHCertStore = "";
				return true;
			}
			else if (_comparer.Compare(key, "SSH Cert Store Password") == 0 && base.Remove(key))
			{
				this._SSHCertStorePassword = "";
				return true;
			}
			else if (_comparer.Compare(key, "SSH Cert Store Type") == 0 && base.Remove(key))
			{
				this._SSHCertStoreType = "User";
				return true;
			}
			else if (_comparer.Compare(key, "SSH Cert Subject") == 0 && base.Remove(key))
			{
				this._SSHCertSubject = "";
				return true;
			}
			else if (_comparer.Compare(key, "SSH Compression Algorithms") == 0 && base.Remove(key))
			{
				this._SSHCompressionAlgorithms = "zlib,none";
				return true;
			}
			else if (_comparer.Compare(key, "Tables") == 0 && base.Remove(key))
			{
				this._Tables = "";
				return true;
			}
			else if (_comparer.Compare(key, "Timeout") == 0 && base.Remove(key))
			{
				this._Timeout = "15";
				return true;
			}
			else if (_comparer.Compare(key, "User") == 0 && base.Remove(key))
			{
				this._User = "";
				return true;
			}
			else if (_comparer.Compare(key, "Verbosity") == 0 && base.Remove(key))
			{
				this._Verbosity = "1";
				return true;
			}
			else
			{
				// An unknown keyword, or a known one that was never set, returns false without
				// touching anything.
				return false;
			}
		}

		/// <summary>
		/// Builds the exception rather than throwing it, so each call site can write "throw
		/// InvalidKeyword(key)" and the compiler can see that the path ends there.
		/// </summary>
		private Exception InvalidKeyword(string keyword)
		{
			return new ArgumentException(PowerShellBridge.Messages.Format("Keyword not supported: '{0}'", keyword));
		}

		/// <summary>
		/// Every typed setter stores its value as text in the base dictionary, so the typed field
		/// and the connection string change together. A bool true is stored as "True", and a null
		/// string as "".
		/// </summary>
		private void SetValue(string key, object value)
		{
			base[key] = Convert.ToString(value);
		}

		/// <summary>
		/// Retrieves a value corresponding to the supplied key from
		/// this PowerShellConnectionStringBuilder.
		/// </summary>
		/// <returns>
		/// true if the key was found within the PowerShellConnectionStringBuilder; false otherwise.
		/// </returns>
		/// <param name="key">The key of the item to retrieve.</param>
		/// <param name="value">The value corresponding to the key.</param>
		/// <exception cref="System.ArgumentNullException">keyword is a null reference (Nothing in Visual Basic).</exception>
		public override bool TryGetValue(string key, out object value)
		{
			// Whitespace is removed the same way TrySetValue removes it, so every spacing that can
			// be set can also be read back. Values come from the typed properties, so a bool
			// keyword returns a boxed bool rather than the stored "True"/"False" text.
			key = Regex.Replace(key, @"\s+", string.Empty);
			value = null;
			if (_comparer.Compare(key, "aspnetimpersonation") == 0)
			{
				value = ASPNetImpersonation;
				return true;
			}
			else if (_comparer.Compare(key, "autocache") == 0)
			{
				value = AutoCache;
				return true;
			}
			else if (_comparer.Compare(key, "cacheconnection") == 0)
			{
				value = CacheConnection;
				return true;
			}
			else if (_comparer.Compare(key, "cachelocation") == 0)
			{
				value = CacheLocation;
				return true;
			}
			else if (_comparer.Compare(key, "cachemetadata") == 0)
			{
				value = CacheMetadata;
				return true;
			}
			else if (_comparer.Compare(key, "cacheprovider") == 0)
			{
				value = CacheProvider;
				return true;
			}
			else if (_comparer.Compare(key, "executequery") == 0)
			{
				value = ExecuteQuery;
				return true;
			}
			else if (_comparer.Compare(key, "firewallautodetect") == 0)
			{
				value = FirewallAutoDetect;
				return true;
			}
			else if (_comparer.Compare(key, "firewallhost") == 0)
			{
				value = FirewallHost;
				return true;
			}
			else if (_comparer.Compare(key, "firewallpassword") == 0)
			{
				value = FireWallPassword;
				return true;
			}
			else if (_comparer.Compare(key, "firewallport") == 0)
			{
				value = FirewallPort;
				return true;
			}
			else if (_comparer.Compare(key, "firewalltype") == 0)
			{
				value = FirewallType;
				return true;
			}
			else if (_comparer.Compare(key, "firewalluser") == 0)
			{
				value = FireWallUser;
				return true;
			}
			else if (_comparer.Compare(key, "host") == 0)
			{
				value = Host;
				return true;
			}
			else if (_comparer.Compare(key, "location") == 0)
			{
				value = Location;
				return true;
			}
			else if (_comparer.Compare(key, "logfile") == 0)
			{
				value = Logfile;
				return true;
			}
			else if (_comparer.Compare(key, "offline") == 0)
			{
				value = Offline;
				return true;
			}
			else if (_comparer.Compare(key, "other") == 0)
			{
				value = Other;
				return true;
			}
			else if (_comparer.Compare(key, "password") == 0)
			{
				value = Password;
				return true;
			}
			else if (_comparer.Compare(key, "port") == 0)
			{
				value = Port;
				return true;
			}
			else if (_comparer.Compare(key, "protocol") == 0)
			{
				value = Protocol;
				return true;
			}
			else if (_comparer.Compare(key, "pseudocolumns") == 0)
			{
				value = PseudoColumns;
				return true;
			}
			else if (_comparer.Compare(key, "querycache") == 0)
			{
				value = QueryCache;
				return true;
			}
			else if (_comparer.Compare(key, "readonly") == 0)
			{
				value = Readonly;
				return true;
			}
			else if (_comparer.Compare(key, "rtk") == 0)
			{
				value = RTK;
				return true;
			}
			else if (_comparer.Compare(key, "scriptlocation") == 0)
			{
				value = ScriptLocation;
				return true;
			}
			else if (_comparer.Compare(key, "sshacceptserverkey") == 0)
			{
				value = SSHAcceptServerKey;
				return true;
			}
			else if (_comparer.Compare(key, "sshauthmode") == 0)
			{
				value = SSHAuthMode;
				return true;
			}
			else if (_comparer.Compare(key, "sshcertstore") == 0)
			{
				value = SSHCertStore;
				return true;
			}
			else if (_comparer.Compare(key, "sshcertstorepassword") == 0)
			{
				value = SSHCertStorePassword;
				return true;
			}
			else if (_comparer.Compare(key, "sshcertstoretype") == 0)
			{
				value = SSHCertStoreType;
				return true;
			}
			else if (_comparer.Compare(key, "sshcertsubject") == 0)
			{
				value = SSHCertSubject;
				return true;
			}
			else if (_comparer.Compare(key, "sshcompressionalgorithms") == 0)
			{
				value = SSHCompressionAlgorithms;
				return true;
			}
			else if (_comparer.Compare(key, "tables") == 0)
			{
				value = Tables;
				return true;
			}
			else if (_comparer.Compare(key, "timeout") == 0)
			{
				value = Timeout;
				return true;
			}
			else if (_comparer.Compare(key, "user") == 0)
			{
				value = User;
				return true;
			}
			else if (_comparer.Compare(key, "verbosity") == 0)
			{
				value = Verbosity;
				return true;
			}
			else
			{
				// Keywords held only in UndocumentedProperties are not found here, so the indexer
				// getter throws for them even though the setter accepted them.
				return false;
			}
		}

		/// <summary>
		/// Gets the collection of connection string keywords
		/// not documented as members of this class, with
		/// the values they were given.
		/// </summary>
		internal Dictionary<string, string> UndocumentedProperties
		{
			get
			{
				// Created lazily, so a builder that never sees an undocumented keyword keeps no
				// dictionary.
				if (_undocumentedProperties == null)
				{
					_undocumentedProperties = new Dictionary<string, string>();
				}
				return _undocumentedProperties;
			}
		}

		/// <summary>
		/// Returns a list of property names that this provider
		/// implementation must support but that are not
		/// documented as members of this class.  This method
		/// caches this list since the implementation might
		/// be expensive.
		/// </summary>
		private List<string> ProviderUndocumentedPropertyList
		{
			get
			{
				// Built once per instance. It starts from the built-in defaults and then adds
				// names from provider settings, so a settings change is not seen by a builder that
				// has already read the list.
				if (_providerUndocumentedPropertyList == null)
				{
					_providerUndocumentedPropertyList = GetDefaultUndocumentedPropertyList();

					var undocumentedProperties = PowerShellBridge.ProviderSettings.Current.GetValue("UndocumentedProperties");
					if (!string.IsNullOrEmpty(undocumentedProperties))
					{
						// Entries from settings are comma separated. Each one is lower-cased and
						// has its whitespace removed, the same form TrySetValue gives the key
						// apart from letter case. A duplicate entry only adds a redundant match.
						var undocumentedPropertyList = PowerShellBridge.TextUtil.Split(undocumentedProperties, true, ",");
						for (int i = 0; i < undocumentedPropertyList.Length; i++)
						{
							var propertyName = undocumentedPropertyList[i];
							var sanitizedPropertyName = Regex.Replace(propertyName.ToLower(), @"\s+", string.Empty);

							_providerUndocumentedPropertyList.Add(sanitizedPropertyName);
						}
					}
				}
				return _providerUndocumentedPropertyList;
			}
		}

		private static List<string> GetDefaultUndocumentedPropertyList()
		{
			// A new list is returned on every call, so names added from settings never change
			// these defaults.
			return new List<string>(new string[] { "culture", "ignoretypes", "maxprecision", "initiateoauth", "timeout" });
		}

		/// <summary>
		/// Applies one keyword to its typed property. Whitespace is stripped first, so "Cache
		/// Location", "CacheLocation" and "cache location" all reach the same branch, and the match
		/// ignores case. It returns false only when no branch matches, which lets the indexer turn
		/// that into an "unsupported keyword" ArgumentException. A null key makes Regex.Replace
		/// throw ArgumentNullException before any comparison.
		/// </summary>
		private bool TrySetValue(string key, object value)
		{
			key = Regex.Replace(key, @"\s+", string.Empty);
			if (_comparer.Compare(key, "aspnetimpersonation") == 0)
			{
				// Convert.ToBoolean accepts "True" or "False" in any letter case, or a real bool.
				// Any other text, such as "yes" or "1" as a string, throws FormatException. A null
				// value gives false.
				ASPNetImpersonation = Convert.ToBoolean(value);
				return true;
			}
			else if (_comparer.Compare(key, "autocache") == 0)
			{
				AutoCache = Convert.ToBoolean(value);
				return true;
			}
			else if (_comparer.Compare(key, "cacheconnection") == 0)
			{
				// Convert.ToString turns a null value into an empty string, so string properties
				// never hold null when set through this path.
				CacheConnection = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "cachelocation") == 0)
			{
				CacheLocation = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "cachemetadata") == 0)
			{
				CacheMetadata = Convert.ToBoolean(value);
				return true;
			}
			else if (_comparer.Compare(key, "cacheprovider") == 0)
			{
				CacheProvider = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "executequery") == 0)
			{
				ExecuteQuery = Convert.ToBoolean(value);
				return true;
			}
			else if (_comparer.Compare(key, "firewallautodetect") == 0)
			{
				FirewallAutoDetect = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "firewallhost") == 0)
			{
				FirewallHost = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "firewallpassword") == 0)
			{
				FireWallPassword = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "firewallport") == 0)
			{
				FirewallPort = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "firewalltype") == 0)
			{
				FirewallType = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "firewalluser") == 0)
			{
				FireWallUser = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "host") == 0)
			{
				Host = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "location") == 0)
			{
				Location = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "logfile") == 0)
			{
				Logfile = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "offline") == 0)
			{
				Offline = Convert.ToBoolean(value);
				return true;
			}
			else if (_comparer.Compare(key, "other") == 0)
			{
				Other = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "password") == 0)
			{
				Password = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "port") == 0)
			{
				Port = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "protocol") == 0)
			{
				Protocol = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "pseudocolumns") == 0)
			{
				PseudoColumns = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "querycache") == 0)
			{
				QueryCache = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "readonly") == 0)
			{
				Readonly = Convert.ToBoolean(value);
				return true;
			}
			else if (_comparer.Compare(key, "rtk") == 0)
			{
				RTK = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "scriptlocation") == 0)
			{
				ScriptLocation = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "sshacceptserverkey") == 0)
			{
				SSHAcceptServerKey = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "sshauthmode") == 0)
			{
				SSHAuthMode = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "sshcertstore") == 0)
			{
				SSHCertStore = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "sshcertstorepassword") == 0)
			{
				SSHCertStorePassword = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "sshcertstoretype") == 0)
			{
				SSHCertStoreType = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "sshcertsubject") == 0)
			{
				SSHCertSubject = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "sshcompressionalgorithms") == 0)
			{
				SSHCompressionAlgorithms = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "tables") == 0)
			{
				Tables = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "timeout") == 0)
			{
				// "timeout" also appears in the default undocumented list. This branch comes
				// first, so a Timeout keyword always lands on the documented property and never in
				// UndocumentedProperties.
				Timeout = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "user") == 0)
			{
				User = Convert.ToString(value);
				return true;
			}
			else if (_comparer.Compare(key, "verbosity") == 0)
			{
				Verbosity = Convert.ToString(value);
				return true;
			}

			else if (ProviderUndocumentedPropertyList.Contains(key.ToLower()))
			{
				// A repeated keyword overwrites the earlier value, so the last occurrence in the
				// connection string wins.
				this.UndocumentedProperties[key.ToLower()] = Convert.ToString(value);
				return true;
			}

			else
			{
				return false;
			}
		}
	}
}
