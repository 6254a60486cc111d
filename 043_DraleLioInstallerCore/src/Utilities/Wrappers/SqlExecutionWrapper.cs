/*
 * Runs SQL scripts and single queries against SQL Server, and checks whether a server and its
 * databases meet the installer's requirements: major version, sysadmin, db_owner or dbcreator
 * rights, and collation. Script text comes from a file, an embedded resource or a string and goes
 * to ExecuteScriptStatements, which opens the connection it is given, splits the text at GO lines
 * and passes each batch to ExecuteScriptBlock. The verification methods return an error message
 * when a check fails; VerifySqlRequirements and its steps return null on success, while
 * CheckIfValidDBVersionAndHaveOwnershipOrCreationRights returns an empty string. Several members
 * read the shared connection string from SettingsServerWrapper, and IsLocal writes a normalised
 * server name into ExecuteSqlTask.ServerName. Installed instances can be listed three ways:
 * through WMI, through SMO browsing or from the registry.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.DataAccess;

using Microsoft.SqlServer.Management.Smo.Wmi;
using Microsoft.Win32;
using jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
	/// <summary>
	/// Apart from the lazily created registry manager, the class keeps no state between calls. The
	/// queries written here each open their own connection inside a using block.
	/// </summary>
	public class SqlExecutionWrapper : ISqlExecutionWrapper
	#region Constants
	{
		/// <summary>
		/// Returned when the target is remote and the account lacks the required rights on any of
		/// the three local databases checked.
		/// </summary>
		public const string cUserMustBeDbOwnerOrCreatorOfRoutingRuntimeServicesZenvafenWa = "Remote sql detected, but the supplied account must either have dbcreator permissions, or have dbowner permissions on the ZENVAFENRouting, ZENVAFENRuntimeServices nor ZENVAFENWa databases for the local instance of SQL.  You must enable these privileges for this account to continue.";
		/// <summary>
		/// Returned when the local instance reports a major version below 11.
		/// </summary>
		public const string cRemoteDetectedLocalSqlMustBe2012OrLater = "Remote sql detected, but the local SQL instance doesn't meet the minimum requirements of SQL or SQL Express 2012.";
		/// <summary>
		/// Returned when opening the local connection, or reading its version, throws.
		/// </summary>
		public const string cNoLocalSqlInstanceFound = "Remote sql detected, but no local sql instance found.  You require a local instance of SQL.";
		/// <summary>
		/// The collation names IsCollationSupported accepts, compared without regard to case. A
		/// null or empty collation is accepted without consulting this list.
		/// </summary>
		public static readonly List<string> cSupportedCollations = new List<string>
		{
			"SQL_Latin1_General_CP1_CI_AS",
			"SQL_Latin1_General_CI_AS",
			"Latin1_General_CI_AS"
		};
		/// <summary>
		/// Only the length of this prefix is used. GetSQLConnectionStringBuilderBySqlServiceName
		/// skips that many characters without checking that the text matches, so its case does not
		/// matter.
		/// </summary>
		private const string cSqlServiceNamePrefix = "sql server (";
		#endregion

		#region Properties

		private IRegistryManager mRegistryManager;
		public IRegistryManager RegistryManager
		{
			// The first read creates a default RegistryManager through the setter, and later reads
			// reuse it. Setting the property beforehand supplies another manager, and setting null
			// makes the next read create a fresh one.
			get => mRegistryManager ?? (RegistryManager = new RegistryManager());
			set => mRegistryManager = value;
		}

		#endregion

		#region Methods

		#region Public

		/// <summary>
		/// Execute the sql script
		/// </summary>
		/// <param name="scriptFileName"> file to execute </param>
		/// <param name="connection"> DB connection to use </param>
		public void ExecuteScriptFile(string scriptFileName, SqlConnection connection)
		{
			// Null or empty names are rejected before the file system is touched. A missing file
			// shows up later as an exception from SetAttributes.
			if (String.IsNullOrEmpty(scriptFileName))
			{
				throw new ArgumentException("You must supply the file name of a file containing SQL " +
					"Script", scriptFileName);
			}

			// Resets attributes such as read-only or hidden to Normal before the file is opened.
			File.SetAttributes(scriptFileName, FileAttributes.Normal);
			// The stream and the connection are disposed once the statements have run.
			var scriptStream = new FileStream(scriptFileName, FileMode.Open, FileAccess.Read);
			ExecuteScriptStream(scriptStream, connection);
		}
		/// <summary> Execute Sql Script </summary>
		public void ExecuteScriptFile(string scriptFileName, string connectionString)
		{
			// The new connection is not opened here; ExecuteScriptStatements opens it when the
			// statements run.
			var connection = new SqlConnection(connectionString);
			ExecuteScriptFile(scriptFileName, connection);
		}
		/// <summary> Execute Sql Script </summary>
		/// <param name="script"> script to execute </param>
		public void ExecuteScript(string script, string connectionString)
		{
			var connection = new SqlConnection(connectionString);
			// A script held in a string takes the same GO-splitting path as a file, but skips the
			// stream layer.
			var scriptReader = new StringReader(script);
			ExecuteScriptStatements(scriptReader, connection);
		}
		/// <summary>
		/// Execute a script file stored as an assembly resource.
		/// </summary>
		/// <param name="embeddedResourceName"> fully qualified resource name (should include
		///		the assembly name) </param>
		/// <param name="connection"> DB connection to use </param>
		public void ExecuteScriptFromEmbeddedResource(
			string embeddedResourceName, SqlConnection connection)
		{
			if (String.IsNullOrEmpty(embeddedResourceName))
			{
				throw new ArgumentException("embeddedResourceName must be a fully qualified name of " +
					"an embedded resource file containing SQL Script", embeddedResourceName);
			}

			// The resource is looked up in the assembly of the immediate caller. When this method
			// is reached through the connection-string overload below, that caller is this class's
			// own assembly.
			System.Reflection.Assembly callingAssembly = System.Reflection.Assembly.GetCallingAssembly();
			Stream scriptStream = callingAssembly.GetManifestResourceStream(embeddedResourceName);

			// GetManifestResourceStream returns null for an unknown name. That case becomes an
			// ArgumentException here instead of a silent no-op in ExecuteScriptStream.
			if (scriptStream == null)
			{
				throw new ArgumentException(
					$"No embedded resource named {embeddedResourceName} found.", embeddedResourceName);
			}

			ExecuteScriptStream(scriptStream, connection);
		}
		/// <summary> Execute Sql Script </summary>
		/// <param name="embeddedResourceName"> fully qualified resource name (should include
		///		the assembly name) </param>
		public void ExecuteScriptFromEmbeddedResource(
			string embeddedResourceName, string connectionString)
		{
			var connection = new SqlConnection(connectionString);
			ExecuteScriptFromEmbeddedResource(embeddedResourceName, connection);
		}
		public void RunScript(string aScriptName)
		{
			// Reuses the configured connection string but points it at master, so the script runs
			// there unless it switches database itself.
			string sqlConnString =
							new ConnectionStringBuilder(SettingsServerWrapper.ConnectionString)
							{
								InitialCatalog = "master"
							}
							.ConnectionString;

			// Scripts are read from the Create Scripts subfolder of SqlDir. For example, a.sql
			// resolves to SqlDir\Create Scripts\a.sql.
			new SqlExecutionWrapper().ExecuteScriptFile(Path.Combine(SettingsServerWrapper.SqlDir, "Create Scripts", aScriptName),
				sqlConnString);
		}
		public void RunScripts(string aScriptName)
		{
			try
			{
				// Unlike RunScript, the argument is used as the full path, and the configured
				// connection string is used unchanged, including its database.
				ExecuteScriptFile(aScriptName, SettingsServerWrapper.ConnectionString);
			}
			catch (Exception ex)
			{
				// Wraps any failure so the message names the script, keeping the original as the
				// inner exception.
				throw new Exception(aScriptName + " Failed", ex);
			}
		}
		public bool DoesDBExist(string aDBName)
		{
			return DoesDBExist(aDBName, SettingsServerWrapper.ConnectionString);
		}
		public bool DoesDBExist(string aDBName, string connectionString)
		{
			return ConnectionUtilty.DoesDBExist(aDBName, connectionString);
		}
		public bool CheckTablesExists(string aTableName, string dbName)
		{
			using (SqlConnection en = new SqlConnection(SettingsServerWrapper.ConnectionString))
			{
				// A database name cannot be passed as a parameter, so it is bracketed with any ]
				// doubled: a]b becomes [a]]b], and a null name gives []. The table name is passed
				// as a parameter.
				String Query = string.Format("SELECT count(*) FROM [{0}].sys.tables where name = @tableName", (dbName ?? string.Empty).Replace("]", "]]"));
				en.Open();
				var command = new SqlCommand(Query, en);
				command.Parameters.AddWithValue("@tableName", aTableName ?? string.Empty);
				int count = (int)command.ExecuteScalar();

				// Only a count of exactly one means found. The same table name in two schemas
				// counts 2 and returns false.
				if (count == 1)
				{
					return true;
				}
			}

			return false;
		}
		public bool IsSqlConnectionValid()
		{
			// A missing connection string counts as invalid, without logging and without
			// connecting.
			if (string.IsNullOrEmpty(SettingsServerWrapper.ConnectionString))
			{
				return false;
			}

			// Logs only the data source extracted from the connection string, not the whole
			// string.
			Logger.Log(Level.Info, "Checking if connection to {0} is valid",
				jaltaRen.Configuration.EnterpriseServices.Configuration.VersionUtil.ExtractDataSourceFromConnectionString(SettingsServerWrapper.ConnectionString));

			if (!ConnectionUtilty.IsConnectionValid(SettingsServerWrapper.ConnectionString))
			{
				Logger.Log(Level.Error, "Sql Connection failed.  Cannot connect to Sql Database.");
				return false;
			}

			return true;
		}
		public bool IsLocal(string aServerName)
		{
			//determine if the server name they are passing in is local or not			
			if (aServerName.ToLower().StartsWith("localhost".ToLower()))
			{
				DraleLio.Installer.Core.Actions.SqlTasks.ExecuteSqlTask.ServerName = aServerName.Replace("localhost", ".");
				return true;
			}
			else if (aServerName.StartsWith("127.0.0.1"))
			{
				DraleLio.Installer.Core.Actions.SqlTasks.ExecuteSqlTask.ServerName = aServerName.Replace("127.0.0.1", ".");
				return true;
			}
			else if (aServerName.ToLower() == System.Net.Dns.GetHostName().ToLower()
				|| aServerName.ToLower().StartsWith(System.Net.Dns.GetHostName().ToLower() + "\\")
				|| aServerName.ToLower().StartsWith(System.Net.Dns.GetHostName().ToLower() + ","))
			{
				// The host name must be the whole name or be followed by "\" or ",", so host
				// "app" and server "app2" does not count as local.
				DraleLio.Installer.Core.Actions.SqlTasks.ExecuteSqlTask.ServerName = aServerName.Replace(System.Net.Dns.GetHostName(), ".");
				return true;
			}
			else if (aServerName.StartsWith("."))
			{
				// A name that already starts with a dot is stored exactly as given.
				DraleLio.Installer.Core.Actions.SqlTasks.ExecuteSqlTask.ServerName = aServerName;
				return true;
			}

			return false;
		}
		///Clears sql pools.
		public void ClearAllPools()
		{
			// Empties every ADO.NET SqlClient connection pool in the process, so later opens make
			// new physical connections.
			SqlConnection.ClearAllPools();
		}
		/// <param name="minimumVersion">Enter the version of minimum support</param>
		public bool CheckSQLMinimumVersion(string connectionString, Version minimumVersion)
		{
			// Only the Major part of minimumVersion is logged and compared.
			Logger.Log(Level.Info, "Checking that sql is at least version {0}, for connection to {1}",
				minimumVersion.Major.ToString(),
				jaltaRen.Configuration.EnterpriseServices.Configuration.VersionUtil.ExtractDataSourceFromConnectionString(connectionString));

			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				connection.Open();
				// ServerVersion is a dotted string such as 12.00.2000, which Version parses to
				// Major 12. With a minimum of 12.0, a server reporting 11.00.3000 gives 11 and
				// fails. A failed Open throws to the caller.
				Version serverVersion = new Version(connection.ServerVersion);
				return serverVersion.Major >= minimumVersion.Major;
			}
		}
		public bool CheckIfSQLVersion2014OrLater(string connectionString)
		{
			// Major version 12 is SQL Server 2014.
			return CheckSQLMinimumVersion(connectionString, new Version(12, 0));
		}
		public string CheckIfValidDBVersionAndHaveOwnershipOrCreationRights(
			string connectionString, string localConnectionString)
		{
			// Runs the checks in order and returns the first failure's message. First comes the
			// target version, then rights on two databases on the target. Only when the target is
			// not local does it also require a local instance of major version 11 or later and
			// rights on three more databases there.
			try
			{
				if (!CheckIfSQLVersion2014OrLater(connectionString))
				{
					Logger.Log(Level.Error, Properties.Resources.SqlVersionMustBe2014OrLater);
					return Properties.Resources.SqlVersionMustBe2014OrLater;
				}

				// The check uses the literal "ZENVAFENStatisticalData" while the message uses a
				// resource name; both should name the same database.
				if (!CheckIfValidCredentialsForDBOwnershipOrCreation(Properties.Resources.ZENVAFENDataDatabaseName, connectionString)
					|| !CheckIfValidCredentialsForDBOwnershipOrCreation("ZENVAFENStatisticalData", connectionString))
				{
					string errorMessage = string.Format(Properties.Resources.SqlMustBeDbCreatorOrOwnerOf,
						Properties.Resources.ZENVAFENDataDatabaseName + " " + Properties.Resources.ZENVAFENStatisticalDataDatabaseName);
					Logger.Log(Level.Error, errorMessage);
					return errorMessage;
				}

				if (!ConnectionUtilty.IsSqlLocal(connectionString))
				{
					Logger.Log(Level.Debug, "sql instance is not local.");
					Logger.Log(Level.Debug, "Attempting to connect to local sql instance.");

					// Any failure while opening or reading the local instance is reported as no
					// local instance found, whatever its cause.
					try
					{
						Logger.Log(Level.Info, "Verifying local sql express is 2012 or later");
						// check the local version
						using (SqlConnection connection = new SqlConnection(localConnectionString))
						{
							connection.Open();
							Version serverVersion = new Version(connection.ServerVersion);
							// Major version 11 is SQL Server 2012, matching the message returned.
							if (serverVersion.Major < 11)
							{
								Logger.Log(Level.Error, cRemoteDetectedLocalSqlMustBe2012OrLater);
								return cRemoteDetectedLocalSqlMustBe2012OrLater;
							}
						}
					}
					catch (Exception ex)
					{
						Logger.Log(Level.Error, "Unknown occured while attempting to connect to local SQL: " + ex);
						return cNoLocalSqlInstanceFound;
					}

					if ((!CheckIfValidCredentialsForDBOwnershipOrCreation("ZENVAFENRouting", localConnectionString)) ||
								(!CheckIfValidCredentialsForDBOwnershipOrCreation("ZENVAFENRuntimeServices",
														localConnectionString)) ||
								(!CheckIfValidCredentialsForDBOwnershipOrCreation("ZENVAFENWa",
														localConnectionString)))
					{
						Logger.Log(Level.Error, cUserMustBeDbOwnerOrCreatorOfRoutingRuntimeServicesZenvafenWa);
						return cUserMustBeDbOwnerOrCreatorOfRoutingRuntimeServicesZenvafenWa;
					}
				}
			}
			catch (SqlException ex)
			{
				// Logged only at Info level. This catch and the general one below return the same
				// credentials message.
				Logger.Log(Level.Info, "SqlException occured during TestConnection.  It's possible that the user " +
									"hasn't completed inputting their credentials: " + ex);

				return "Unable to connect to the specified sql server.  Please check your credentials. ";
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Unknown occured during TestConnection: " + ex);

				return "Unable to connect to the specified sql server.  Please check your credentials. ";
			}

			// An empty string, not null, signals success here.
			return string.Empty;
		}
		/// <summary>
		/// Gets the SQL connection string to local default SQL instance.
		/// </summary>
		public string GetSQLConnectionStringToLocalDefaultSQLInstance()
		{
			// Targets the default instance on this machine by DNS host name, using Windows
			// authentication and a 30-second connect timeout. PersistSecurityInfo set to false
			// keeps security details out of ConnectionString once the connection is open.
			SqlConnectionStringBuilder localSqlConnStrBuilder = new SqlConnectionStringBuilder
			{
				InitialCatalog = "master",
				DataSource = System.Net.Dns.GetHostName(),
				ConnectTimeout = 30,
				IntegratedSecurity = true,
				PersistSecurityInfo = false
			};

			return localSqlConnStrBuilder.ConnectionString;
		}
		/// <summary>
		/// Determines whether the user has sysadmin rights on the server.
		/// </summary>
		/// <returns>
		///   <c>true</c> if the user is a sysadmin; otherwise, <c>false</c>.
		/// </returns>
		public bool IsUserSysAdmin(string connectionString)
		{
			return ConnectionUtilty.DoesUserHaveServerPermissions(ServerRoles.sysadmin, connectionString);
		}
		/// <summary>
		/// Accepts the account in three cases: it is sysadmin; the database exists and it is
		/// db_owner there; or the database does not exist and it holds dbcreator. An existing
		/// database with only dbcreator rights is rejected. Existence may be queried twice, once in
		/// each branch.
		/// </summary>
		public bool CheckIfValidCredentialsForDBOwnershipOrCreation(string databaseName, string connectionString)
		{
			Logger.Log(Level.Debug, "Verifying if database {0} exists or user has dbcreator rights.", databaseName);
			bool validCredentials = false;

			if (ConnectionUtilty.DoesUserHaveServerPermissions(ServerRoles.sysadmin, connectionString))
			{
				Logger.Log(Level.Info, "User has sysadmin rights.  No need to check any further.");

				validCredentials = true;
			}
			else if (ConnectionUtilty.DoesDBExist(databaseName, connectionString) &&
				ConnectionUtilty.DoesUserHaveDBPermissions(DatabaseRoles.db_owner, databaseName, connectionString))
			{
				Logger.Log(Level.Debug, "{0} exists and we have dbowner rights.", databaseName);

				validCredentials = true;
			}
			else if (!ConnectionUtilty.DoesDBExist(databaseName, connectionString) &&
				ConnectionUtilty.DoesUserHaveServerPermissions(ServerRoles.dbcreator, connectionString))
			{
				Logger.Log(Level.Debug, "{0} does not exist but we have dbcreator rights.", databaseName);

				validCredentials = true;
			}
			else
			{
				Logger.Log(Level.Debug,
					"Either {0} does not exist but and we don't have dbcreator rights, or it does exist and we don't have dbowner rights.", databaseName);
			}

			return validCredentials;
		}
		public bool IsCollationSupported(string collation)
		{
			// A null or empty collation counts as supported. Matching ignores case, so
			// latin1_general_ci_as passes while Latin1_General_CS_AS does not.
			return (string.IsNullOrEmpty(collation) ||
				cSupportedCollations.Any(x => string.Compare(x, collation, StringComparison.InvariantCultureIgnoreCase) == 0));
		}
		public string GetCollationForServer(string connectionString)
		{
			Logger.Log(Level.Info, "Checking SQL collation for server.");

			// Three minutes become a command timeout of 180 seconds inside ExecuteSqlCommand.
			string collation = ExecuteSqlCommand(connectionString, "SELECT SERVERPROPERTY(N'Collation')", new TimeSpan(0, 3, 0));

			Logger.Log(Level.Info, "The collation for server is {0}", collation);

			return collation;
		}
		public string GetCollationForDatabase(
			string connectionString, string databaseName)
		{
			Logger.Log(Level.Info, "Checking SQL collation for database {0}", databaseName);

			// DATABASEPROPERTYEX takes the name as a string literal, so single quotes are doubled:
			// a'b becomes 'a''b'. For a database that does not exist it returns NULL, which
			// ExecuteSqlCommand turns into an empty string, and IsCollationSupported then accepts
			// it.
			string sqlCommand = string.Format("SELECT DATABASEPROPERTYEX('{0}', 'Collation')", (databaseName ?? string.Empty).Replace("'", "''"));

			string collation = ExecuteSqlCommand(
				connectionString, sqlCommand, new TimeSpan(0,3,0));

			Logger.Log(Level.Info, "The collation for database {0} is {1}", databaseName, collation);

			return collation;
		}
		/// <summary>
		/// Returns the first column of the first row as a string. Convert.ToString maps a null
		/// result (no rows) or a DBNull result to an empty string.
		/// </summary>
		public string ExecuteSqlCommand(
			string connectionString, string command, TimeSpan timeout)
		{
			string result;

			using (var connection = new SqlConnection(connectionString))
			{
				connection.Open();
				using (var sqlCommand = new SqlCommand(command, connection))
				{
					// TotalSeconds is truncated to whole seconds; a value of zero means no limit
					// for SqlCommand.
					sqlCommand.CommandTimeout = (int)timeout.TotalSeconds;
					result = Convert.ToString(sqlCommand.ExecuteScalar());
				}
			}

			return result;
		}
		/// <summary>
		/// Gets the SQL Servers using WMI.
		/// </summary>
		public IEnumerable<string> GetSqlServerInstancesThroughWMI(bool is64Bit)
		{
			var foundSqlInstances = new List<string>();
			ManagedComputer managedComputer = new ManagedComputer();
			// The provider architecture decides whether the 32-bit or 64-bit WMI view of
			// registered instances is enumerated.
			managedComputer.ConnectionSettings.ProviderArchitecture = is64Bit ? ProviderArchitecture.Use64bit : ProviderArchitecture.Use32bit;
			foreach (ServerInstance serverInstance in managedComputer.ServerInstances)
			{
				// The default instance, matched case-insensitively against the
				// DefaultSqlServiceName setting, is listed as just the machine name; any other
				// instance is listed as machine\instance.
				foundSqlInstances.Add(
					string.Compare(serverInstance.Name, Properties.Settings.Default.DefaultSqlServiceName, StringComparison.InvariantCultureIgnoreCase) == 0 ?
					serverInstance.Parent.Name : string.Format("{0}\\{1}", serverInstance.Parent.Name, serverInstance.Name));
			}

			return foundSqlInstances;
		}
		/// <summary>
		/// Check if server and databases meet SQL requirements for this version.
		/// </summary>
		/// <param name="sqlVerificationInfo">server and credentials</param>
		/// <param name="databases">list of databases to check</param>
		/// <param name="token">cancellation token</param>
		/// <returns>Error message or null.</returns>
		public string VerifySqlRequirements(
			Installer.Core.Pages.SQLServerPage.SqlVerificationInfo sqlVerificationInfo,
			CancellationToken token, params string[] databases)
		{
			// Runs the version, rights, server collation and per-database collation checks in that
			// order against master. Returns the first non-null message, or null when all pass.
			// Cancellation is checked before connecting and after each step.
			try
			{
				if (string.IsNullOrWhiteSpace(sqlVerificationInfo.Instance))
				{
					return Properties.Resources.SqlEmptyNameErrorMessage;
				}

				token.ThrowIfCancellationRequested();
				// SQL authentication is chosen only when the Authentication text equals the
				// SqlAuthenticationText resource. Username and password are passed either way.
				var connectionStringBuilder =
						new ConnectionStringBuilder(Utility.BuildSQLConnectionString(
							sqlVerificationInfo.Instance,
							"master",
							sqlVerificationInfo.Authentication == Properties.Resources.SqlAuthenticationText,
							sqlVerificationInfo.Username,
							sqlVerificationInfo.Password));

				// shortcut: if server sql version is not good, don't ask for rights
				var error = VerifySqlVersion(connectionStringBuilder);
				token.ThrowIfCancellationRequested();
				if (error != null)
				{
					return error;
				}

				// Only reached for a supported version. The database names come from the params
				// array; when it is empty, only the server-level checks have any effect.
				error = VerifySqlRights(connectionStringBuilder, databases);
				token.ThrowIfCancellationRequested();
				if (error != null)
				{
					return error;
				}

				error = VerifySqlServerCollation(connectionStringBuilder);
				token.ThrowIfCancellationRequested();
				if (error != null)
				{
					return error;
				}

				error = VerifySqlDatabaseCollation(connectionStringBuilder, databases);
				token.ThrowIfCancellationRequested();
				if (error != null)
				{
					return error;
				}
			}
			catch (OperationCanceledException)
			{
				// Rethrown here so the general catch below cannot turn cancellation into an
				// unknown-error message.
				throw;
			}
			catch (SqlException ex)
			{
				// If cancellation was requested while the step failed, the cancellation is raised
				// instead of the connection message.
				token.ThrowIfCancellationRequested();

				Logger.Log(Level.Error,
						"Error while verifying SQL requirements: {0}", ex);
				return Properties.Resources.SqlUnableToConnectErrorMessage;
			}
			catch (Exception ex)
			{
				token.ThrowIfCancellationRequested();

				Logger.Log(Level.Error,
						"Error while verifying SQL requirements: {0}", ex);
				return Properties.Resources.UnknownErrorStandardMessage;
			}

			return null;
		}
		/// <summary>
		/// Returns null when the server is major version 12 or later, otherwise the version
		/// message. Connection failures propagate as exceptions.
		/// </summary>
		public string VerifySqlVersion(ConnectionStringBuilder connectionStringBuilder)
		{
			if (CheckIfSQLVersion2014OrLater(connectionStringBuilder.ConnectionString))
			{
				return null;
			}

			return Properties.Resources.SqlVersionMustBe2014OrLater;
		}
		public string VerifySqlRights(
			ConnectionStringBuilder connectionStringBuilder,
			IEnumerable<string> databases)
		{
			// A sysadmin passes for every database without the per-database checks.
			if (IsUserSysAdmin(connectionStringBuilder.ConnectionString))
			{
				return null;
			}

			foreach (var sqlDatabaseName in databases)
			{
				if (!CheckIfValidCredentialsForDBOwnershipOrCreation(
						sqlDatabaseName, connectionStringBuilder.ConnectionString))
				{
					// Stops at the first failing database and names only that one in the message.
					return string.Format(Properties.Resources.SqlMustBeDbCreatorOrOwnerOf,
												sqlDatabaseName);
				}
			}

			return null;
		}
		public string VerifySqlServerCollation(
			ConnectionStringBuilder connectionStringBuilder)
		{
			Logger.Log(Level.Info, "Checking if server {0} has a correct collation.",
				connectionStringBuilder.DataSource);

			string collation = GetCollationForServer(connectionStringBuilder.ConnectionString);

			if (!IsCollationSupported(collation))
			{
				Logger.Log(Level.Error,
					"{0} has an unsupported collation.", connectionStringBuilder.DataSource);
				// The message names the data source and its collation, followed on a new line by
				// the CollationKbArticleReference text.
				return
					string.Format("{0} has an unsupported SQL Collation {1}.",
							connectionStringBuilder.DataSource, collation) +
					Environment.NewLine + Properties.Resources.CollationKbArticleReference;
			}

			return null;
		}
		public string VerifySqlDatabaseCollation(
			ConnectionStringBuilder connectionStringBuilder,
			IEnumerable<string> databases)
		{
			var errordatabases = new System.Text.StringBuilder();
			// Unlike VerifySqlRights, every database is checked, and each failure adds one line.
			foreach (var sqlDatabaseName in databases)
			{
				Logger.Log(Level.Info, "Checking if database {0} has a correct collation.", sqlDatabaseName);

				string collation = GetCollationForDatabase(
					connectionStringBuilder.ConnectionString, sqlDatabaseName);

				if (!IsCollationSupported(collation))
				{
					Logger.Log(Level.Error,
						"{0} has an unsupported collation.", sqlDatabaseName);
					errordatabases.AppendLine(
						string.Format("{0} has an unsupported SQL Collation {1}.", sqlDatabaseName, collation));
				}
			}

			// The reference text is appended once, after all failure lines. With no failures, or
			// no databases, null is returned.
			if (errordatabases.Length > 0)
			{
				errordatabases.AppendLine(Properties.Resources.CollationKbArticleReference);
				return errordatabases.ToString();
			}

			return null;
		}
		/// <summary>
		/// Gets the SQL Servers using SMO.
		/// </summary>
		public IEnumerable<string> GetSqlServerInstancesThroughSMO()
		{
			var foundSqlInstances = new List<string>();
			// Browsing is tried only when Utility.TryStartService reports true for the sqlbrowser
			// service; otherwise an empty list is returned.
			if (Utility.TryStartService("sqlbrowser"))
			{
				// EnumAvailableSqlServers(true) limits the search to local servers, and the first
				// column of each row is taken as the instance name.
				foreach (System.Data.DataRow row in Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers(true).Rows)
					foundSqlInstances.Add(row.ItemArray.First().ToString());
			}
			else
			{
				Logger.Log(Level.Warn, "SQL Browser is not running. Skipping.");
			}

			return foundSqlInstances;
		}
		// http://msdn.microsoft.com/en-us/library/cc281954(v=sql.90).aspx
		/// <summary>
		/// Gets the SQL servers through the registry.
		/// </summary>
		public IEnumerable<string> GetSqlServerInstancesThroughTheRegistry()
		{
			var foundSqlInstances = new List<string>();
			// A placeholder name from resources is kept if the host-name lookup throws.
			string machineName = Properties.Resources.PleaseReplaceWithMachineName;
			try
			{
				machineName = System.Net.Dns.GetHostName();
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Info, "Could not fetch hostname of machine. Exception: {0}", ex);
			}

			// The same key is read first from the 32-bit registry view and then from the default
			// view. Both sets of value names are merged into one list through AddUnique.
			using (RegistryKey key = RegistryManager.OpenSubKey32Bit(
				RegistryHive.LocalMachine, Properties.Resources.PathToListOfSqlInstances))
			{
				if (key != null)
				{
					// Each value name is an instance name. mssqlserver, in any case, becomes the
					// bare machine name; any other becomes machine\name.
					key.GetValueNames()
							.Select(name => { return name.Equals("mssqlserver", StringComparison.CurrentCultureIgnoreCase) ? machineName : string.Join(@"\", machineName, name); })
							.ForEach(name =>
							{
								foundSqlInstances.AddUnique(name);
							});
				}
			}

			using (RegistryKey key = RegistryManager.OpenSubKey(
				RegistryHive.LocalMachine, Properties.Resources.PathToListOfSqlInstances))
			{
				if (key != null)
				{
					key.GetValueNames()
							.Select(name => { return name.Equals("mssqlserver", StringComparison.CurrentCultureIgnoreCase) ? machineName : string.Join(@"\", machineName, name); })
							.ForEach(name =>
							{
								foundSqlInstances.AddUnique(name);
							});
				}
			}

			return foundSqlInstances;
		}
		public SqlConnectionStringBuilder GetSQLConnectionStringBuilderBySqlServiceName(string name)
		{
			// Removes the prefix length from the front and one character from the end. SQL Server
			// (SQLEXPRESS) is 23 characters, so Substring(12, 10) gives SQLEXPRESS. The prefix
			// text is not checked, and a name shorter than 13 characters throws.
			string instanceName = name.Substring(cSqlServiceNamePrefix.Length, name.Length - cSqlServiceNamePrefix.Length - 1);
			// The lowercased instance is compared with the DefaultSqlServiceName setting as
			// stored, ordinal and case-sensitive. A match means the default instance, addressed by
			// host name alone.
			string dataSourceName = instanceName.ToLower().Equals(Properties.Settings.Default.DefaultSqlServiceName) ?
				System.Net.Dns.GetHostName() : string.Format(@"{0}\{1}", System.Net.Dns.GetHostName(), instanceName);

			// Same Windows-authenticated master settings as
			// GetSQLConnectionStringToLocalDefaultSQLInstance, returned as a builder that callers
			// can adjust.
			SqlConnectionStringBuilder localSqlConnStrBuilder = new SqlConnectionStringBuilder
			{
				InitialCatalog = "master",
				DataSource = dataSourceName,
				ConnectTimeout = 30,
				IntegratedSecurity = true,
				PersistSecurityInfo = false
			};

			return localSqlConnStrBuilder;
		}

		#endregion Public

		#region Private

		/// <summary> Execute script stream </summary>
		private void ExecuteScriptStream(
			Stream scriptStream, SqlConnection connection)
		{
			// A null stream runs nothing and leaves the connection unopened.
			if (scriptStream != null)
			{
				// Disposing the reader also disposes the underlying stream.
				using (var scriptReader = new StreamReader(scriptStream))
				{
					ExecuteScriptStatements(scriptReader, connection);
				}
			}
		}
		/// <summary>
		/// Each line is trimmed and added to the current batch. A line that is only GO, in any case
		/// and ignoring surrounding spaces, sends the batch and starts a new one. CREATE TABLE t(a
		/// int), then GO, then INSERT gives two batches on one open connection. A line such as GO 2
		/// does not split and stays in the batch.
		/// </summary>
		private void ExecuteScriptStatements(TextReader scriptReader, SqlConnection connection)
		{
			var statements = new System.Text.StringBuilder();
			// Open is called inside the using block, so the connection is disposed after the last
			// batch or when any batch throws. A connection that is already open makes Open throw.
			using (connection)
			{
				connection.Open();
				string curLine;
				while ((curLine = scriptReader.ReadLine()) != null)
				{
					if (curLine.ToLower().Trim() == "go")
					{
						ExecuteScriptBlock(statements.ToString(), connection);
						// Two GO lines in a row produce an empty batch, which ExecuteScriptBlock
						// skips.
						statements = new System.Text.StringBuilder();
						continue;
					}

					statements.Append(curLine.Trim());
					statements.Append("\n");
				}

				// Text after the last GO runs too, unless it is only whitespace.
				if (!string.IsNullOrWhiteSpace(statements.ToString()))
				{
					ExecuteScriptBlock(statements.ToString(), connection);
				}
			}
		}
		/// <summary> Execute a block of sql </summary>
		private void ExecuteScriptBlock(string scriptBlock, SqlConnection conn)
		{
			// Empty batches are ignored.
			if (!string.IsNullOrEmpty(scriptBlock))
			{
				try
				{
					using (var command = new SqlCommand(scriptBlock, conn))
					{
						// A zero CommandTimeout lets a batch run without a time limit.
						command.CommandTimeout = 0;
						command.CommandTimeout = 0;
						command.ExecuteNonQuery();
					}
				}
				catch (SqlException ex)
				{
					// SqlExceptions are logged with the batch text and rethrown unchanged. Any
					// other exception is replaced by a new Exception whose message holds the batch
					// and the original exception's text, without keeping it as the inner
					// exception.
					Logger.Log(Level.Error, "Sql Exception occurred {0} Script Block : {1} {2}", ex.ErrorCode, scriptBlock, ex);
					throw;
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "Script block failed : {0} {1}", scriptBlock, ex);
					throw new Exception(@"Script Block Failed::" + scriptBlock + System.Environment.NewLine + ex);
				}
			}
		}
		#endregion

		#endregion
	}
}
