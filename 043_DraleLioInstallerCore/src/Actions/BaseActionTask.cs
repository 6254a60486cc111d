using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Utilities.Exceptions;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.Collections;
using System.Collections.Concurrent;
using System.Text;
using DraleLio.Installer.Core.Utilities.SystemConfiguration;

namespace DraleLio.Installer.Core.Actions
{
	/// <summary>
	/// The base class all Installation derive from
	/// </summary>
	[System.Xml.Serialization.XmlInclude(typeof(CreateShortcutTask))]
	[System.Xml.Serialization.XmlInclude(typeof(CreateFolderTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ShareFolderTask))]
	[System.Xml.Serialization.XmlInclude(typeof(CommandLineTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureAlarmsTask))]
	[System.Xml.Serialization.XmlInclude(typeof(CreateFirewallExceptionTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureWindowsEventLogging))]
	[System.Xml.Serialization.XmlInclude(typeof(RegisterAssemblyTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureServicesTasks.ConfigureServiceTask))]
	[System.Xml.Serialization.XmlInclude(typeof(DeployPackageTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SqlTasks.ExecuteSqlCreateScriptsTask))]
	[System.Xml.Serialization.XmlInclude(typeof(CheckForRebootPendingTask))]
	[System.Xml.Serialization.XmlInclude(typeof(IISTasks.ConfigureIIS))]
	[System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckMinimumHardDriveSpaceTask))]
	[System.Xml.Serialization.XmlInclude(typeof(RepackageRedistributablesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(PackageCCPTask))]
	[System.Xml.Serialization.XmlInclude(typeof(PackageRSPTask))]
	[System.Xml.Serialization.XmlInclude(typeof(LogConfigurationDataTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureServicesTasks.StartServicesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureServicesTasks.StopServicesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(AddToAddRemoveProgramsTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SynchronizeRegistryTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SqlTasks.ExecuteSqlTask))]
	[System.Xml.Serialization.XmlInclude(typeof(PreReqs.VerifyCurrentSqlServerInstanceTask))]
	[System.Xml.Serialization.XmlInclude(typeof(MigrateLicenseTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SetFolderPermissionsTask))]
	[System.Xml.Serialization.XmlInclude(typeof(MigrateInstallerTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureEnterpriseSettings))]
	[System.Xml.Serialization.XmlInclude(typeof(RemoveDeprecatedDeploymentTask))]
	[System.Xml.Serialization.XmlInclude(typeof(EnableWebControlCompatibilityTask))]
	[System.Xml.Serialization.XmlInclude(typeof(CheckAdminTask))]
	[System.Xml.Serialization.XmlInclude(typeof(PreReqs.ConfigureMSDTCTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureServicesTasks.RemoveServicesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(PreReqs.DeployWindowsFeaturesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(IISTasks.StartOrStopApplicationPoolsTask))]
	[System.Xml.Serialization.XmlInclude(typeof(MigrateFilesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ConfigureIgniteClientProfile))]
	[System.Xml.Serialization.XmlInclude(typeof(DeleteCcForLyncStartMenuShortcuts))]
	[System.Xml.Serialization.XmlInclude(typeof(MigrateSetupFilesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SqlTasks.SetDBAutoGrowthTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckMinimumRAMTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckCPUMinimumCoresTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckCPUMinimumSpeedTask))]
	[System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckMinimumOSTask))]
	[System.Xml.Serialization.XmlInclude(typeof(MigrateDocumentationTask))]
	[System.Xml.Serialization.XmlInclude(typeof(ChocolateyInstaller))]
	[System.Xml.Serialization.XmlInclude(typeof(AddSiteToSecurityZoneTask))]
    [System.Xml.Serialization.XmlInclude(typeof(DeploymentVerificationTask))]
    [System.Xml.Serialization.XmlInclude(typeof(CheckForCustomWorkTask))]
    [System.Xml.Serialization.XmlInclude(typeof(IISTasks.SetManagedHeaderForWebModulesTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.CheckForWebConnectionTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.OverrideDeprecatedCleanupTask))]
    [System.Xml.Serialization.XmlInclude(typeof(RegisterComputerTask))]
	[System.Xml.Serialization.XmlInclude(typeof(DeleteAllAssociatedSyncDateTimeStampsForComputerTask))]
	[System.Xml.Serialization.XmlInclude(typeof(RemoveServerFromYourSiteTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PowershellTask))]
    [System.Xml.Serialization.XmlInclude(typeof(ConfigureFreeswitchServiceTask))]
    [System.Xml.Serialization.XmlInclude(typeof(Elasticsearch.ConfigureElasticsearch))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.SystemRequirements.VerifyDEPIsDisabledTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.SystemRequirements.VerifyIISNotServingOtherAppPoolsOrVirtualDirectoriesTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.SystemRequirements.VerifyMCDVersionsAreAppropriateTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.SystemRequirements.VerifyNotHostingOtherDatabasesTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.SystemRequirements.WarnIfAntiVirusIsFoundInSystemTask))]
    [System.Xml.Serialization.XmlInclude(typeof(Elasticsearch.MigrateExistingConversations))]
    [System.Xml.Serialization.XmlInclude(typeof(Elasticsearch.MigrateIndexes))]
    [System.Xml.Serialization.XmlInclude(typeof(Elasticsearch.SetCredentials))]
    [System.Xml.Serialization.XmlInclude(typeof(MigrateGlobalReplyTemplates))]
    [System.Xml.Serialization.XmlInclude(typeof(SqlTasks.ValidatingRequiredSQLAccountsTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.DisableWindowsFeaturesTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.WarnIfAnyDotNetLanguagePackInstalledTask))]
    [System.Xml.Serialization.XmlInclude(typeof(VerifyDirectoryAccessTask))]
    [System.Xml.Serialization.XmlInclude(typeof(CleanupExtractedFilesTask))]
    [System.Xml.Serialization.XmlInclude(typeof(MigrateHotFixesTask))]
	[System.Xml.Serialization.XmlInclude(typeof(IISTasks.ConfigureIISVirtualDirectoryTask))]
	[System.Xml.Serialization.XmlInclude(typeof(IISTasks.ConfigureIISApplicationPoolTask))]
	[System.Xml.Serialization.XmlInclude(typeof(IISTasks.SetAuthenticationOnIISApplicationTask))]
    [System.Xml.Serialization.XmlInclude(typeof(CreatePackageDeploymentManifestsTask))]
    [System.Xml.Serialization.XmlInclude(typeof(ConfigureServicesTasks.ChangeServicesStartupTypeTask))]
    [System.Xml.Serialization.XmlInclude(typeof(CheckResolveEnterpriseHostnameTask))]
    [System.Xml.Serialization.XmlInclude(typeof(DeleteShortcutTask))]
    [System.Xml.Serialization.XmlInclude(typeof(RemoveOldFirewallRulesTask))]
    [System.Xml.Serialization.XmlInclude(typeof(DeleteOld4568RestoreXMLFiles))]
    [System.Xml.Serialization.XmlInclude(typeof(DeleteLocationTreeCacheTask))]
    [System.Xml.Serialization.XmlInclude(typeof(Elasticsearch.InstallElasticsearch))]
    [System.Xml.Serialization.XmlInclude(typeof(DeployArchiveServerTask))]
    [System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckHighAvailabilityTask))]
    [System.Xml.Serialization.XmlInclude(typeof(PreReqs.SqlVersionCheckTask))]
    [System.Xml.Serialization.XmlInclude(typeof(SqlTasks.SqlIsUserSysAdminTask))]
    [System.Xml.Serialization.XmlInclude(typeof(VerifyLicenseHardwareTask))]
    [System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckMSMQSizeTask))]
    [System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.PowershellExecutionPolicyCheckTask))]
    [System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.JavaHomeCheckTask))]
    [System.Xml.Serialization.XmlInclude(typeof(IISTasks.RequireSslTask))]
    [System.Xml.Serialization.XmlInclude(typeof(IISTasks.VerifySslEnabledTask))]
    [System.Xml.Serialization.XmlInclude(typeof(IISTasks.VerifyCertificateBindingTask))]
    [System.Xml.Serialization.XmlInclude(typeof(SystemCheckTasks.CheckToolUpdates))]
    [System.Xml.Serialization.XmlInclude(typeof(CheckForComputerNameChangedTask))]
    [System.Xml.Serialization.XmlInclude(typeof(UpdateServerVersionRegistryKeyTask))]
    [System.Xml.Serialization.XmlInclude(typeof(RemoveTemporaryDeploymentPackageTask))]
    [System.Xml.Serialization.XmlInclude(typeof(ConfigureMachineKey))]
    [System.Xml.Serialization.XmlInclude(typeof(AppendDoubleQuoteToApplicationPathTask))]
    [System.Xml.Serialization.XmlInclude(typeof(RegistryTasks.SqlTasks.UpdateCloudLinkListeningPortsTask))]
    [System.Xml.Serialization.XmlInclude(typeof(CloudlinkDaemonInstaller))]
    [System.Xml.Serialization.XmlInclude(typeof(RotateClientCredentialsTask))]
    [System.Xml.Serialization.XmlInclude(typeof(RemoveMixmlTask))]
    [System.Xml.Serialization.XmlInclude(typeof(CreateUnifyPhoneKeysTask))]
	public class BaseActionTask : IBaseActionTask
	{
		// This collects error lines for the current run. ConfigureErrorDetail turns them into
		// ErrorDetail, and ClearErrorDetail empties them.
		internal readonly StringBuilder mErrors = new StringBuilder();

		public event EventHandler<BaseActionTaskStatusEventArgs> TaskProgressStatus;

		/// <summary>
		/// Gets or sets the name space.
		/// </summary>
		/// <value>
		/// The name space.
		/// </value>
		public string NSpace { get; set; }

		/// <summary>
		/// Gets or sets the name of the assembly.
		/// </summary>
		/// <value>
		/// The name of the assembly.
		/// </value>
		public string AssemblyName { get; set; }

		/// <summary>
		/// Gets or sets the started.
		/// </summary>
		/// <value>
		/// The started.
		/// </value>
		public DateTime Started { get; set; }

		/// <summary>
		/// Gets or sets the finished.
		/// </summary>
		/// <value>
		/// The finished.
		/// </value>
		public DateTime Finished { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is complete.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is complete; otherwise, <c>false</c>.
		/// </value>
		public bool IsComplete { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance has errors.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has errors; otherwise, <c>false</c>.
		/// </value>
		public bool HasErrors { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether RunAlways is enabled
		/// </summary>
		/// <value>
		///   <c>true</c> if RunAlways; otherwise, <c>false</c>.
		/// </value>
		public bool RunAlways { get; set; }

		/// <summary>
		/// Gets or sets the error detail.
		/// </summary>
		/// <value>
		/// The error detail.
		/// </value>
		[System.Xml.Serialization.XmlIgnore]
		public IErrorDetail ErrorDetail { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the parameters.
		/// </summary>
		/// <value>
		/// The parameters.
		/// </value>
		public List<TaskParameter> Parameters { get; set; }

		/// <summary>
		/// Gets or sets the any requirements. (If any of these are met that's okay, but if none of them are met, it's a big deal!)
		/// </summary>
		/// <value>
		/// The any requirements.
		/// </value>
		public List<TaskParameter> AnyRequirements { get; set; }

		/// <summary>
		/// Gets or sets all requirements. (All of these need to be met that's okay!)
		/// </summary>
		/// <value>
		/// All requirements.
		/// </value>
		public List<TaskParameter> AllRequirements { get; set; }

		/// <summary>
		/// Processes this instance.
		/// </summary>
		public virtual void Process()
		{
		}

		/// <summary>
		/// Gets any failed requirements.
		/// </summary>
		/// <param name="givenRequirements">The given requirements.</param>
		/// <param name="operatingSystemUtility">The operating system utility</param>
		/// <param name="licenseUtility">The license utility.</param>
		/// <returns>List&lt;TaskParameter&gt;.</returns>
		public virtual List<TaskParameter> GetFailedRequirements(List<TaskParameter> givenRequirements, IOperatingSystemUtility operatingSystemUtility, ILicenseUtility licenseUtility)
		{
			// A null or empty list comes back as it was, so a caller may get null back and must
			// check for it.
			if (CollectionUtil.IsNullOrEmpty(givenRequirements))
			{
				return givenRequirements;
			}

			// The Where call is deferred, so each requirement is checked when Except enumerates
			// it. That is when the logging and the exception handling below take place.
			var passingRequirements = givenRequirements.Where(requirement =>
			{
				try
				{
					// Keys are matched in lower case, so "OS" and "os" mean the same requirement.
					// A key not listed here fails, and so does a null key, because the catch below
					// traps the exception from ToLower.
					switch (requirement.Key.ToLower())
					{
						case "os":
							return operatingSystemUtility.VerifyOperatingSystemRequirement(requirement);
						case "ostype":
							// Checks the kind of operating system, as opposed to the version
							// checked by the "os" key.
							return operatingSystemUtility.VerifyTypeOfOperatingSystemRequirement(requirement);
						case "elasticjavahomenotsynchronized":
							// This passes only when the Java home setting is not synchronized. The
							// sense is inverted, so a task with this key runs only when
							// synchronizing is still to do.
							return !operatingSystemUtility.ElasticJavaHomeSynchronized();
						case "containschocolateypackage":
							return operatingSystemUtility.ContainsChocolateyPackage(requirement);
						case "license":
							// A simple deployment in silent mode passes every licence requirement
							// without checking the licence.
							if (GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Simple && GlobalData.ConfigurationData.SilentMode)
							{
								return true;
							}
							return licenseUtility.ValidateLicenseConditionString(requirement.Value, null);
						case "identifier":
							var enableFeatureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();
							Logger.Log(Level.Informative, "enableFeatureData is {0}", enableFeatureData?.ToString());
							Logger.Log(Level.Informative, "requirement.Value.ConvertToEnum is {0}", Utilities.Utility.ConvertToEnum<jaltaRen.ZENVAFEN.DraleLioFeature>(requirement.Value, true));
							if (enableFeatureData != null)
							{
								// The requirement passes only when the named feature appears among
								// the items and is selected. A value that does not convert to the
								// feature enum throws, and the catch below turns that into a
								// failure.
								return enableFeatureData.SelectorData.ItemDetails.Any(item => item.Identifier == Utilities.Utility.ConvertToEnum<jaltaRen.ZENVAFEN.DraleLioFeature>(requirement.Value, true) && item.Selected);
							}
							// With no feature data the identifier requirement fails: the break
							// leads to the return false after the switch.
							break;
						case "install":
							return !GlobalData.ConfigurationData.UninstallMode;
						case "productisnotinstalled":
							return !operatingSystemUtility.IsProductInstalled(requirement.Value);
						default:
							return false;
					}
					return false;
				}
				catch (Exception ex)
				{
					// Logged at verbose level only, because a failing check is an expected result
					// for some requirements. The requirement then counts as failed.
					Logger.Log(Level.Verbose, "Exception occurred while attempting to verify requirement {0}:{1} , this may be okay depending on the situation. Exception: {2}", requirement.Key, requirement.Value, ex);
					return false;
				}
			});

			// Equal requirement objects count as one: Except returns distinct elements, so a
			// requirement listed twice fails as a single entry and duplicates fall out of the
			// result. Because of this, the failed list can be shorter than the input even when
			// every entry failed.
			return givenRequirements.Except(passingRequirements).ToList();
		}

		/// <summary>
		/// Notifies the task progress status.
		/// </summary>
		/// <param name="logLevel">
		/// </param>
		/// <param name="status">The status.</param>
		/// <param name="andLog">Whether to log or not.</param>
		public void NotifyTaskProgressStatus(Level logLevel, string status, bool andLog = true)
		{
			// With no subscribers nothing is logged either, even when andLog is true. A status
			// message only reaches the log if someone is listening.
			if (TaskProgressStatus != null)
			{
				// The event args carry only the message. Task is left unset, and listeners get the
				// task through the sender.
				TaskProgressStatus(this, new BaseActionTaskStatusEventArgs(status));

				if (andLog)
				{
					Logger.Log(this, logLevel, status);
				}
			}
		}

		/// <summary>
		/// Notifies the task progress status.
		/// </summary>
		/// <param name="status">
		/// The status.
		/// </param>
		/// <param name="andLog">
		/// Whether to log or not.
		/// </param>
		public void NotifyTaskProgressStatus(string status, bool andLog = true)
		{
			NotifyTaskProgressStatus(Level.Informative, status, andLog);
		}

		/// <summary>
		/// Appends the line to error and log.
		/// </summary>
		/// <param name="logLevel">The log level.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <param name="messageParams">The message params.</param>
		public void AppendLineToErrorAndLog(Level logLevel, string errorMessage, params object[] messageParams)
		{
			// errorMessage is a composite format string. Literal braces in it must be doubled, or
			// string.Format throws before anything is recorded.
			mErrors.AppendLine(string.Format(errorMessage, messageParams));
			Logger.Log(logLevel, errorMessage, messageParams);
		}

		/// <summary>
		/// Configures the error detail.
		/// </summary>
		protected void ConfigureErrorDetail()
		{
			ErrorSeverity errorSeverity = ErrorSeverity.Error;
			if (Parameters != null)
			{
				var errorSeverityParameter = Parameters.FirstOrDefault(param => param.Key.Equals("errorseverity", StringComparison.InvariantCultureIgnoreCase));
				if (errorSeverityParameter != null)
				{
					// An "errorseverity" parameter overrides the default of Error. The key is
					// matched without regard to case, and if there are several, the first one
					// wins.
					errorSeverity = Utilities.Utility.ConvertToEnum<ErrorSeverity>(errorSeverityParameter.Value, true);
				}
			}
			ConfigureErrorDetail(errorSeverity);
		}

		/// <summary>
		/// Configures the error detail.
		/// </summary>
		/// <param name="severity">Severity of the error</param>
		protected void ConfigureErrorDetail(ErrorSeverity severity, string logFilePathOrLogFileName = null)
		{
			// The link is resolved before the error check, so the file system is searched even
			// when there are no errors to report.
			logFilePathOrLogFileName = logFilePathOrLogFileName == null ? GetPathToLatestLogFile() : GetPathToLatestLogFile(logFilePathOrLogFileName);

			// HasErrors and ErrorDetail are set only when errors were collected. With no errors
			// they keep their earlier values, because this method never resets them.
			if (mErrors.Length > 0)
			{
				HasErrors = true;
                ErrorDetail = new ErrorDetail
                {
                    ErrorSeverity = severity,
                    Message = mErrors.ToString(),
                    TaskName = Name,
                    Link = logFilePathOrLogFileName
                };
			}
		}

		/// <summary>
		/// Get the path to the latest log file.
		/// </summary>
		/// <returns>Log file path.</returns>
		internal static string GetPathToLatestLogFile()
		{
			// The log name comes from the executing assembly's file name. For example, a library
			// at C:\Setup\Core.dll gives "Core", which the overload turns into "Core.log".
			return GetPathToLatestLogFile(Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location));
		}

		/// <summary>
		/// Returns the path to the given log file.
		/// </summary>
		/// <param name="logFilePathOrLogFileName">
		/// Log file path or name. If path is rooted, path will be used, if not, name will be used.
		/// </param>
		/// <returns>
		/// Log file path.
		/// </returns>
		public static string GetPathToLatestLogFile(string logFilePathOrLogFileName)
		{
			try
			{
				// A rooted path is returned as given, without checking that the file exists.
				if (Path.IsPathRooted(logFilePathOrLogFileName))
				{
					return logFilePathOrLogFileName;
				}

				// The ".log" extension is added only when the name does not already end with it.
				// The same file name is then looked for in the logs directory and in the folder of
				// the executing assembly.
				var logPath = new FileInfo(Path.Combine(SettingsCommonWrapper.LogsDir, logFilePathOrLogFileName.AppendIfDoesNotEndWith(".log")));
				var installerPath = new FileInfo(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, logFilePathOrLogFileName.AppendIfDoesNotEndWith(".log")));

				// When both files exist, the one written more recently wins. On equal write times
				// the assembly-folder copy is chosen.
				if (logPath.Exists && installerPath.Exists)
				{
					//Use the latest modified write time.
					return logPath.LastWriteTime > installerPath.LastWriteTime ? logPath.FullName : installerPath.FullName;
				}

				if (logPath.Exists)
				{
					return logPath.FullName;
				}

				if (installerPath.Exists)
				{
					return installerPath.FullName;
				}
			}
			catch (Exception exception)
			{
				Logger.Log(Level.Error, "Error occurred while attempting to get the latest log file. Exception: {0}", exception);
			}
			// Returns null when neither file exists or when the lookup failed. The error detail
			// link can therefore be null.
			return null;
		}

		/// <summary>
		/// Clears the error detail.
		/// </summary>
		protected void ClearErrorDetail()
		{
			HasErrors = false;
			// Only the errors text and the flag are cleared. ErrorDetail keeps its last value
			// until ConfigureErrorDetail sets it again.
			mErrors.Clear();
		}

		/// <summary>
		/// Checks the requirements and throw if they cannot be met.
		/// </summary>
		/// <param name="operatingSystemUtility">
		/// The operating system utility.
		/// </param>
		/// <param name="licenseUtility">
		/// The license utility.
		/// </param>
		/// <exception cref="AnyRequirementWasNotMetException">
		/// </exception>
		/// <exception cref="AllRequirementsWereNotMetException">
		/// </exception>
		public virtual void CheckRequirementsAndThrow(IOperatingSystemUtility operatingSystemUtility, ILicenseUtility licenseUtility)
		{
			// The all-requirements are checked first, so when both groups fail,
			// AllRequirementsWereNotMetException is the one thrown.
			if (!CollectionUtil.IsNullOrEmpty(AllRequirements))
			{
				var returnedFailedRequirements = GetFailedRequirements(AllRequirements, operatingSystemUtility, licenseUtility);

				if (returnedFailedRequirements.Any())
				{
					throw new AllRequirementsWereNotMetException
					{
						FailedRequirements = returnedFailedRequirements
					};
				}
			}

			if (!CollectionUtil.IsNullOrEmpty(AnyRequirements))
			{
				var returnedFailedRequirements = GetFailedRequirements(AnyRequirements, operatingSystemUtility, licenseUtility);

				// A task with any-requirements throws only when none of them passed. With three
				// any-requirements, one passing leaves two failures, and 2 >= 3 is false, so the
				// task goes ahead. If the list held duplicates, the distinct failed list can come
				// up shorter than AnyRequirements.Count, and then the check does not throw even
				// though nothing passed.
				if (returnedFailedRequirements != null && returnedFailedRequirements.Count >= AnyRequirements.Count)
				{
					throw new AnyRequirementWasNotMetException
					{
						FailedRequirements = returnedFailedRequirements
					};
				}
			}
		}

		/// <summary>
		/// Sets the remote settings.
		/// </summary>
		/// <param name="configurationManager">The configuration manager.</param>
		protected void SetCslaRemoteAccessSettings(IConfigurationManagerWrapper configurationManager)
		{
			// These are the settings for the Csla data portal: Windows authentication, the proxy
			// type given by its assembly-qualified name, and no automatic clone on update. They
			// are written through the configuration wrapper that is passed in.
			configurationManager.AppSettings.Set("CslaAuthentication", "Windows");
			configurationManager.AppSettings.Set("CslaDataPortalProxy", "jaltaRen.Configuration.BusinessObjects.ZENVAFENProxy, jaltaRen.Configuration");
			configurationManager.AppSettings.Set("CslaAutoCloneOnUpdate", "False");
		}
	}

	public class BaseActionTaskStartedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the task.
		/// </summary>
		/// <value>
		/// The task.
		/// </value>
		public BaseActionTask Task { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="BaseActionTaskStartedEventArgs" /> is cancel.
		/// </summary>
		/// <value>
		///   <c>true</c> if cancel; otherwise, <c>false</c>.
		/// </value>
		public bool Cancel { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="BaseActionTaskStartedEventArgs"/> is abort.
		/// </summary>
		/// <value>
		///   <c>true</c> if abort; otherwise, <c>false</c>.
		/// </value>
		public bool Abort { get; set; }
	}

	public class BaseActionTaskStatusEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the task.
		/// </summary>
		/// <value>
		/// The task.
		/// </value>
		public BaseActionTask Task { get; set; }

		/// <summary>
		/// Gets or sets the status message.
		/// </summary>
		/// <value>
		/// The status message.
		/// </value>
		public string StatusMessage { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="BaseActionTaskStatusEventArgs" /> is abort.
		/// </summary>
		/// <value>
		///   <c>true</c> if abort; otherwise, <c>false</c>.
		/// </value>
		public bool Abort { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseActionTaskStatusEventArgs" /> class.
		/// </summary>
		public BaseActionTaskStatusEventArgs() : this(string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseActionTaskStatusEventArgs" /> class.
		/// </summary>
		public BaseActionTaskStatusEventArgs(string message)
		{
			StatusMessage = message;
		}
	}

	public class BaseActionTaskFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the task.
		/// </summary>
		/// <value>
		/// The task.
		/// </value>
		public BaseActionTask Task { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="BaseActionTaskFinishedEventArgs" /> is abort.
		/// </summary>
		/// <value>
		///   <c>true</c> if abort; otherwise, <c>false</c>.
		/// </value>
		public bool Abort { get; set; }
	}
}
