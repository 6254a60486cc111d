/*
 * Reads the product's database connection string from the registry, checks that the settings table
 * can be queried, and applies an import XML document. ImportSettings inserts application, user and
 * appSettings entries into the ApplicationConfigurationSettings table one row at a time. It writes
 * Registry entries with Registry.SetValue after one backup of the hive through
 * RegistryBackupAndRestore.exe. Database changes are then pushed out by running
 * ConfigChangeNotifier.exe, and the result combines the outcomes of the targets that were touched.
 * Failures are logged through the Logger singleton and become false rather than exceptions.
 */
namespace jaltaRen.ConfigHarvest
{
	using Winforms;
	using System;
	using System.Xml.Linq;
	using System.Data.SqlClient;
	using System.Linq;
	using System.IO;
	using System.Diagnostics;
	using Microsoft.Win32;
	using Log4Net;
	
	public class DAL
	{
		/// <summary>
		/// These are the exit codes of RegistryBackupAndRestore.exe as BackupRegistryHive reads
		/// them; HelpRequired and any code without a case there are not logged in detail.
		/// </summary>
		private enum RegistryBackupExitCode
		{
			Success = 0,
			HelpRequired = -1,
			MissingParameter = -2,
			UnsupportedMode = -3,
			IncorrectFilePath = -4,
			BackupError = -5,
			UnknownError = -7
		}
		
		/// <summary>
		/// The Wow6432Node path, where keys of 32-bit software sit on 64-bit Windows, is tried
		/// first; the plain path is the fallback.
		/// </summary>
		private const string HKLM_ZENVAFEN_Enterprise_64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\jaltaRen Software Inc\ZENVAFEN\Enterprise";
		private const string HKLM_ZENVAFEN_Enterprise = @"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise";
		private const string REG_BACKUP_FILENAME = "PFRegHiveBackup.reg";
	
		public string ConnectionString
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Failures are logged and swallowed, so the object is still built, with ConnectionString
		/// possibly null or empty.
		/// </summary>
		public DAL()
		{
			//What if:
			//1- ZENVAFEN is not installed
			//2- ZENVAFEN is re-installed and the connection string has changed...
			//Solution: Get the connection from the registry
			try
			{
				// Registry.GetValue returns null when the key is absent and String.Empty, the
				// given default, when only the value is absent; IsNullOrEmpty catches both cases.
				ConnectionString = (string) Registry.GetValue(HKLM_ZENVAFEN_Enterprise_64, "ConnectionString", String.Empty);
				if (String.IsNullOrEmpty(ConnectionString))
					ConnectionString = (string) Registry.GetValue(HKLM_ZENVAFEN_Enterprise, "ConnectionString", String.Empty);
					
				SingletonBase<Logger>.Instance.Log(Level.INFO, "CCMDATA Connection string: {0}", MaskPassword(ConnectionString));				
					
			}
			catch (Exception e)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, e);
			}
		}	

		/// <summary>
		/// Rebuilds the string through SqlConnectionStringBuilder with any password replaced by
		/// asterisks, for logging only. Null or empty input is returned unchanged. Unparsable input
		/// returns a placeholder, so the raw string is not logged.
		/// </summary>
		private static string MaskPassword(string connectionString)
		{
			if (String.IsNullOrEmpty(connectionString))
				return connectionString;
				
			try
			{
				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
				if (!String.IsNullOrEmpty(builder.Password))
					builder.Password = "*****";
				return builder.ConnectionString;
			}
			catch
			{
				return "(connection string could not be parsed)";
			}
		}

		public bool CheckPresenceOfApplicationConfigurationSettingsTable()
		{
			try
			{
				using (ZENVAFENDataDataContext zenvafenData = new ZENVAFENDataDataContext(ConnectionString))
				{
					zenvafenData.DeferredLoadingEnabled = false;
					var applicationConfigurationSettings = from acs in zenvafenData.ApplicationConfigurationSettings select acs;
					// Count() is never negative, so true only means the COUNT query ran. A missing
					// table or an unreachable server throws, and the catch then leads to false.
					if (applicationConfigurationSettings.Count() >= 0)
						return true;
				}
			}
			catch
			{
				SingletonBase<Logger>.Instance.Log(Level.INFO, "ApplicationConfigurationSettings table could not be found...");	
			}
			
			return false;
		}

		public bool ImportSettings(XDocument xImportDoc)
		{
			bool result = false;
			
			try
			{	
				using (PleaseWait pleaseWait = new PleaseWait("Analysing changes..."))
				{
					pleaseWait.Show();
					
					bool databaseModified		= false;
					bool databaseUpdated		= false;
					bool registryModified		= false;
					bool registryUpdated		= false;						
					bool registryBackupComplete	= false;
					bool registryErrorOccurred	= false;
					bool databaseErrorOccurred	= false;
					// Descendants().Elements() yields every element that has a parent element,
					// which is each child of the root in a ConfigSettings/ConfigSetting layout.
					// Every element must carry all seven attributes; a missing one makes .Value
					// throw when the query runs, and the outer catch turns that into false.
					var configSettings = from s in xImportDoc.Descendants().Elements()
									select new ConfigSetting
									{
										Application = s.Attribute(ConfigSetting.APPLICATION).Value,
										SectionGroup = s.Attribute(ConfigSetting.SECTIONGROUP).Value,
										Section = s.Attribute(ConfigSetting.SECTION).Value,
										Name = s.Attribute(ConfigSetting.NAME).Value,
										Value = s.Attribute(ConfigSetting.VALUE).Value,
										Description = s.Attribute(ConfigSetting.DESCRIPTION).Value,
										ConfigFilePath = s.Attribute(ConfigSetting.FILEPATH).Value
									};
									
					if (configSettings != null)
					{
						
						// The query is deferred, so each Count() and the ToList() below walk the
						// document again. A document with no setting elements skips all work and
						// returns false.
						if (configSettings.Count() > 0)
						{
							pleaseWait.InitializeProgressBar(configSettings.Count());	
							using (ZENVAFENDataDataContext zenvafenData = new ZENVAFENDataDataContext(ConnectionString))
							{
								zenvafenData.DeferredLoadingEnabled = false;
								foreach(ConfigSetting configSetting in configSettings.ToList())
								{
									pleaseWait.UpdateProgressBar();
									// Routing: the applicationSettings and userSettings section
									// groups, or a Section of appSettings, go to the database;
									// SectionGroup "Registry" goes to the registry; any other
									// entry is skipped without a log line.
									if ((configSetting.SectionGroup == ConfigSettingType.applicationSettings.ToString()) || 
										(configSetting.SectionGroup == ConfigSettingType.userSettings.ToString()) ||
										(configSetting.Section == ConfigSettingType.appSettings.ToString()))
									{																	
										if (!databaseModified)
										{									
											databaseModified = true;	
											pleaseWait.UpdateStatus("Updating database...");
										}													
										
										// The row's SectionGroup column holds the setting's
										// Section. The match needs Section, Name and Value to be
										// equal, so importing Timeout=60 next to an existing
										// Timeout=30 row finds nothing and inserts a second row.
										var acsExists = from acs in zenvafenData.ApplicationConfigurationSettings
														where acs.SectionGroup == configSetting.Section &&
															acs.Name == configSetting.Name &&
															acs.Value == configSetting.Value
														select acs;
	
										if (acsExists.Count() == 0)
										{
																											
											// Pkey is set here because the mapping does not
											// generate it; both timestamps take the local time of
											// the insert.
											ApplicationConfigurationSetting acs = 
											new ApplicationConfigurationSetting () 
											{ 
												Pkey = Guid.NewGuid(),
												Application = configSetting.Application,
												SectionGroup = configSetting.Section, 
												Name = configSetting.Name, 
												Value = configSetting.Value,
												Description = configSetting.Description,
												CreatedOn = DateTime.Now,
												ModifiedOn = DateTime.Now
											};
											
											zenvafenData.ApplicationConfigurationSettings.InsertOnSubmit(acs);
											
											try
											{
												// Each insert is submitted on its own, so one
												// failing row leaves earlier rows saved. An error
												// marks the database side as failed, but the loop
												// goes on to the next setting.
												zenvafenData.SubmitChanges();
											}
											catch (SqlException sex)
											{
												SingletonBase<Logger>.Instance.Log(Level.ERROR, sex, 
												"Application: '{0}', SectionGroup: '{1}', Name: '{2}', Value: '{3}', Description: '{4}'", 
												configSetting.Application, configSetting.Section, configSetting.Name, configSetting.Value, configSetting.Description);
												databaseErrorOccurred = true;
												
												zenvafenData.ApplicationConfigurationSettings.DeleteOnSubmit(acs);										
											}
											catch (Exception ex)
											{
												SingletonBase<Logger>.Instance.Log(Level.ERROR, ex);
												databaseErrorOccurred = true;
											}	
										}														
										
									}
									else if ((configSetting.SectionGroup == "Registry") && (!registryErrorOccurred))
									{		
										// Once registryErrorOccurred is set, the else-if above
										// skips every later Registry entry.
										if (!registryModified)
											registryModified = true;	
										
										//Only backing up registry if modfied							
										if (!registryBackupComplete)
										{
											pleaseWait.UpdateStatus("Backing up registry...");

											// The hive is backed up once, before the first
											// registry write; if the backup fails, no registry
											// value is written at all.
											registryBackupComplete = BackupRegistryHive();
											if (!registryBackupComplete) 
											{
												registryErrorOccurred = true;
											}
											else
											{
												pleaseWait.UpdateStatus("Updating registry...");
											}
										}
										
										if (registryBackupComplete)
										{
											// registryUpdated holds the latest write's result, but
											// a failed write stops all later ones. It therefore
											// ends false if any write failed, and true only if
											// every write succeeded.
											registryUpdated = UpdateRegistry(configSetting.Section, configSetting.Name, configSetting.Value);
											if (!registryUpdated)
												registryErrorOccurred = true;
										}					
									}															
								}	
							}
							
							pleaseWait.HideProgressBar();	
							if (databaseModified)
							{
								pleaseWait.UpdateStatus("Propagating database changes (YourSite sync) on a separate process, this can take a few minutes...");
								
								// Propagation runs even after failed inserts; the database counts
								// as updated only if ConfigChangeNotifier.exe exits with 0 and no
								// insert failed.
								databaseUpdated = PropagateChanges() && !databaseErrorOccurred;
							}
							
							if (registryModified && registryUpdated)
							{
								SingletonBase<Logger>.Instance.Log(Level.INFO, "The registry was successfully updated!");	
							}
							
							pleaseWait.UpdateStatus("Operations complete!");
							
							// Only the targets that were touched count: with both, both must
							// succeed; with the database only, databaseUpdated decides; otherwise
							// registryUpdated decides, and it stays false when no entry matched
							// either route.
							if (databaseModified && registryModified)
							{
								//Both database and registry were updated
								result = databaseUpdated && registryUpdated;
							}
							else if (databaseModified)
							{
								result = databaseUpdated;
							}
							else
							{
								result = registryUpdated;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, ex);
			}	
			return result;	
		}	

		/// <summary>
		/// Runs RegistryBackupAndRestore.exe from the application folder with "/m 1 /f
		/// PFRegHiveBackup.reg /s", hidden, and waits for it to exit; only exit code 0 counts as
		/// success.
		/// </summary>
		private bool BackupRegistryHive()
		{				
			int backupRegTaskExitCode = (int) RegistryBackupExitCode.UnknownError;
			
			try
			{	
				string backupRegTask = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegistryBackupAndRestore.exe");	

				if (!File.Exists(backupRegTask))
				{
					SingletonBase<Logger>.Instance.Log(Level.ERROR, "{0} did not exist... The registry cannot be backed up!", backupRegTask);
					return false;
				}
				
				ProcessStartInfo backupRegTaskInfo = new ProcessStartInfo();
				backupRegTaskInfo.Arguments = String.Format("/m 1 /f {0} /s", REG_BACKUP_FILENAME);
				backupRegTaskInfo.FileName = backupRegTask;
				backupRegTaskInfo.WindowStyle = ProcessWindowStyle.Hidden;
				backupRegTaskInfo.CreateNoWindow = true;
				SingletonBase<Logger>.Instance.Log(Level.INFO, "Starting the RegistryBackupAndRestore.exe to backup the jaltaren registry hive...");

				using (Process backupRegTaskProcess = Process.Start(backupRegTaskInfo))
				{
					backupRegTaskProcess.WaitForExit();
					
					backupRegTaskExitCode = backupRegTaskProcess.ExitCode;
					if (backupRegTaskExitCode != (int) RegistryBackupExitCode.Success)
					{
						string message = "An error occured while running RegistryBackupAndRestore.exe to backup the jaltaren registry hive";
						switch (backupRegTaskExitCode)
						{
							case (int) RegistryBackupExitCode.MissingParameter:
							SingletonBase<Logger>.Instance.Log(Level.ERROR, string.Format("{0}: Some parameters were missing...", message));
							break;
							
							case (int) RegistryBackupExitCode.UnsupportedMode:
							SingletonBase<Logger>.Instance.Log(Level.ERROR, string.Format("{0}: Mode 1 is not supported...", message));
							break;	

							case (int) RegistryBackupExitCode.IncorrectFilePath:
							SingletonBase<Logger>.Instance.Log(Level.ERROR, string.Format("{0}: File {1} is not correct...", message, REG_BACKUP_FILENAME));
							break;	
							
							case (int) RegistryBackupExitCode.BackupError:
							SingletonBase<Logger>.Instance.Log(Level.ERROR, string.Format("{0}: Check that the UAC is disabled...", message));
							break;
							
							case (int) RegistryBackupExitCode.UnknownError:
							SingletonBase<Logger>.Instance.Log(Level.ERROR, string.Format("{0}...", message));
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, ex);
			}
			
			// A missing exe returns early; an exception leaves the exit code at UnknownError, so
			// the catch path returns false.
			return backupRegTaskExitCode == (int) RegistryBackupExitCode.Success;
		}

		/// <summary>
		/// key must be a full path starting with a root name such as HKEY_LOCAL_MACHINE.
		/// Registry.SetValue creates a missing key and stores the value as a string. Any exception
		/// is logged and becomes false.
		/// </summary>
		private bool UpdateRegistry(string key, string valueName, string value)
		{
			try
			{		
				Registry.SetValue(key, valueName, value);	
				return true;
			}
			catch (ArgumentNullException ne)
			{
				// This handler comes before the ArgumentException one because
				// ArgumentNullException derives from it, and C# rejects a catch that an earlier
				// catch already covers.
				SingletonBase<Logger>.Instance.Log(Level.ERROR, ne, "The value cannot be null for {0}\\{1}", key, valueName);
			}
			catch (ArgumentException ae)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, ae, "Key: {0}\\{1}, Value: {2}", key, valueName, value);	
			}
			catch (UnauthorizedAccessException une)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, une, "Key: {0}\\{1}", key, valueName);
			}
			catch (System.Security.SecurityException sece)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, sece, "The user does not have the permissions required to create or modify registry keys.");
			}
			catch (Exception ex)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, ex);
			}
				
			return false;
		}

		/// <summary>
		/// Runs ConfigChangeNotifier.exe from the application folder with no arguments and waits
		/// for it; only exit code 0 returns true. The -1 start value makes a missing exe or an
		/// exception return false.
		/// </summary>
		private bool PropagateChanges()
		{
			int propagateTaskExitCode = -1;
			
			try
			{	
				string propagateTask = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigChangeNotifier.exe");	
				
				if (!File.Exists(propagateTask))
				{
					SingletonBase<Logger>.Instance.Log(Level.WARNING, "{0} did not exist... The configuration change will not be automatically propagated: you need to restart the Config Service", propagateTask);
					return false;
				}
								
				ProcessStartInfo propagateTaskInfo = new ProcessStartInfo();
				propagateTaskInfo.Arguments = "";
				propagateTaskInfo.FileName = propagateTask;
				propagateTaskInfo.WindowStyle = ProcessWindowStyle.Hidden;
				propagateTaskInfo.CreateNoWindow = true;
				SingletonBase<Logger>.Instance.Log(Level.INFO, "Starting the ConfigChangeNotifier.exe to propagate the config changes...");

				using (Process propagateTaskProcess = Process.Start(propagateTaskInfo))
				{
					propagateTaskProcess.WaitForExit();
					
					propagateTaskExitCode = propagateTaskProcess.ExitCode;
					if (propagateTaskExitCode != 0)
					{
						SingletonBase<Logger>.Instance.Log(Level.ERROR, "An error occured while running ConfigChangeNotifier.exe to propagate the config changes to the cache... Please restart the Config Service.");
					}
					else
					{
						SingletonBase<Logger>.Instance.Log(Level.INFO, "The ConfigChangeNotifier.exe successfully propagated the config changes!");						
					}						
				}
			}
			catch (Exception ex)
			{
				SingletonBase<Logger>.Instance.Log(Level.ERROR, ex);
			}
			
			return propagateTaskExitCode == 0;
		}
	}
}
