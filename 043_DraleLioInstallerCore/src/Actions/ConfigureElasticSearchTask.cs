/*
 * Configures an installed Elasticsearch service during setup. Process finds the Elasticsearch root
 * from the service's registry command line and renames any existing data folder to the site key.
 * It then runs a fixed sequence of PowerShell scripts that edit elasticsearch.yml, deploys the
 * head plugin, backs up the edited config and logging files, removes a Windows Search folder and
 * sizes the Java heap in the registry. ExecuteScript reuses one IPowershellTask instance for every
 * script, so the scripts run one after another, and a failing script throws out of Process and
 * skips every later step. Any exception becomes a Retry message in mErrors, and
 * ConfigureErrorDetail runs in the finally block on every path, including the uninstall early
 * return.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Runtime.InteropServices;
using System.ServiceProcess;

using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Storage.Common.Helpers;

using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;

using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using System.Collections.Generic;
using TimeProvider = jaltaRen.Framework.Common.TimeServices.TimeProvider;

namespace DraleLio.Installer.Core.Actions
{
    public class ConfigureElasticSearchTask : BaseActionTask
    {
        private readonly IPowershellTask mPowershellTask;
        private readonly ILicenseWrapper mLicenseWrapper;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IWindowsSearchHelper mWindowsSearchHelper;
        private readonly ITimeProvider mTimeProvider;
        private readonly IRegistryManager mRegistryManager;
        private readonly IElasticsearchLoggingYamlWrapper mElasticsearchLoggingYamlWrapper;
        /// <summary>
        /// Elasticsearch root resolved by GetElasticPath at the start of Process; the scripts
        /// receive its expanded form, while the backup copies format their source paths from this
        /// value as stored.
        /// </summary>
        private string mPathToElastic;
        /// <summary>
        /// Data root under InstallDir\Database\Elasticsearch; Process renames its first subfolder
        /// to the site key and passes this path to the path-data script.
        /// </summary>
        private string mPathToElasticData;

        /// <summary>
        /// Both templates take the Elasticsearch root as {0}, so a root of D:\es gives
        /// D:\es\config\elasticsearch.yml and D:\es\config\logging.yml.
        /// </summary>
        public static readonly string mPathToConfig = @"{0}\config\elasticsearch.yml";               //%installdir%\data\elasticsearch-2.x.y\config\elasticsearch.yml  
        public static readonly string mPathToLogging = @"{0}\config\logging.yml";                    //%installdir% path to logging yml
        /// <summary>
        /// Formatted with a service name to give the key under HKLM whose ImagePath value holds
        /// that service's command line.
        /// </summary>
        public static readonly string cServiceRegPath = @"SYSTEM\CurrentControlSet\services\{0}";
        public static readonly string mInhouseStaticSiteKey = "37001";

        public ConfigureElasticSearchTask(IPowershellTask aPowershellTask, ILicenseWrapper aLicenseWrapper, IFileAndDirectoryManager aFileAndDirectoryManager, IWindowsSearchHelper aWindowsSearchHelper, ITimeProvider aTimeProvider, IRegistryManager aRegistryManager, IElasticsearchLoggingYamlWrapper aElasticsearchLoggingYamlWrapper)
        {
            mPowershellTask = aPowershellTask;
            mLicenseWrapper = aLicenseWrapper;
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mWindowsSearchHelper = aWindowsSearchHelper;
            mTimeProvider = aTimeProvider;
            mRegistryManager = aRegistryManager;
            mElasticsearchLoggingYamlWrapper = aElasticsearchLoggingYamlWrapper;
        }

        /// <summary>
        /// Wires the concrete helpers; the other constructor lets callers pass a substitute for
        /// each dependency.
        /// </summary>
        public ConfigureElasticSearchTask(): this(new PowershellTask(), new LicenseWrapper(), new FileAndDirectoryManager(), new WindowsSearchHelper(), new TimeProvider(), new RegistryManager(), new ElasticsearchLoggingYamlWrapper())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                Logger.Log(Level.Debug, "Started configure Elasticsearch task.");

                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Debug, "This task will not execute in uninstall mode.");
                    return;
                }

                // Resolved first because every script and backup path is formatted from this root;
                // GetElasticPath throws FileNotFoundException when neither a service nor the
                // default folder is found, and that lands in the catch below.
                mPathToElastic = GetElasticPath(mRegistryManager, mFileAndDirectoryManager);
                mPathToElasticData = Path.Combine(SettingsCommonWrapper.InstallDir, "Database\\Elasticsearch");
                var SiteKey = mLicenseWrapper.GetSiteKey();

                // The in-house static site key is replaced by the host name.
                if (SiteKey.Equals(mInhouseStaticSiteKey))
                {
                    SiteKey = Dns.GetHostName();
                }

                var expanededPath = Utility.ExpandEnvironmentAndSpecialFolders(mPathToElastic);
                Logger.Log(Level.Debug, "Path to elastic is: {0}", expanededPath);

                // Each script is a settings template filled with the expanded root as {0} and the
                // value to write as {1}; they are only built here and run below, after the data
                // folder rename.
                var setClusterNameScript = string.Format(Settings.Default.ElasticSearchSetClusterNameScript, expanededPath, SiteKey);
                var setPathRepoScript = string.Format(Settings.Default.ElasticSearchSetPathRepo, expanededPath, Path.Combine(jaltaRen.BAL.Settings.Common.BackupDir, "SearchStorage"));
                var setNodeNameScript = string.Format(Settings.Default.ElasticSearchSetNodeNameScript, expanededPath, Dns.GetHostName());
                var setPathToLogsScript = string.Format(Settings.Default.ElasticSearchSetPathToLogs, expanededPath, Path.Combine(SettingsCommonWrapper.LogsDir, "Elasticsearch"));
                var setPathDataScript = string.Format(Settings.Default.ElasticSearchSetPathDataScript, expanededPath, mPathToElasticData);
                var setIndexMaxResultWindowScript = string.Format(Settings.Default.ElasticSearchSetIndexMaxResultWindowScript, expanededPath, Properties.Resources.ElasticSearchIndexMaxResultWindowValue);
                var setScriptEngineGroovyInlineUpdateScript = string.Format(Settings.Default.ElasticSearchSetScriptEngineGroovyInlineUpdateScript, expanededPath, Properties.Resources.ElasticSearchScriptEngineGroovyInlineUpdateValue);
                var installHeadPluginScript = string.Format(Settings.Default.ElasticSearchInstallHeadPluginScript, Utility.ExpandEnvironmentAndSpecialFolders(mPathToElastic), Utility.ExpandEnvironmentAndSpecialFolders(@"[INSTALLDIR]PreReqs\elasticsearch-head.zip"));

                // Existing data is kept by renaming: only the first subfolder GetDirectories
                // returns is considered, and it is moved to the data root under the site key's
                // name unless its name already matches ignoring case, so a folder OLDKEY with site
                // key HOST1 becomes Database\Elasticsearch\HOST1.
                if (mFileAndDirectoryManager.DirectoryExists(mPathToElasticData))
                {
                    var containingFolder = mFileAndDirectoryManager.GetDirectories(mPathToElasticData, "*", SearchOption.TopDirectoryOnly).FirstOrDefault();
                    if (containingFolder != null)
                    {
                        var folderName = Path.GetFileName(containingFolder);
                        if (!string.Equals(folderName, SiteKey, StringComparison.CurrentCultureIgnoreCase))
                        {
                            Logger.Log(Level.Debug, "Elasticsearch data found. Renaming folder from {0} to {1}", folderName, SiteKey);
                            mFileAndDirectoryManager.MoveDirectory(containingFolder, Path.Combine(mPathToElasticData, SiteKey));
                        }
                    }
                }

                Logger.Log(Level.Debug, "Updating Cluster name");
                // The scripts run in this fixed order and each throws on failure, so a failed
                // cluster-name edit stops every later step, including the backups and heap sizing.
                ExecuteScript(setClusterNameScript);

                Logger.Log(Level.Debug, "Updating Index Max Result Window");
                ExecuteScript(setIndexMaxResultWindowScript);

                Logger.Log(Level.Debug, "Updating Script Engine Groovy Inline Update");
                ExecuteScript(setScriptEngineGroovyInlineUpdateScript);

                Logger.Log(Level.Debug, "Updating Path Repo");
                ExecuteScript(setPathRepoScript);

                Logger.Log(Level.Debug, "Updating Node name");
                ExecuteScript(setNodeNameScript);

                Logger.Log(Level.Debug, "Updating path to logs");
                ExecuteScript(setPathToLogsScript);

                Logger.Log(Level.Debug, "Updating path to data");
                ExecuteScript(setPathDataScript);

                Logger.Log(Level.Debug, "Deploying head plugin");
                // Passing false means a head plugin failure is only logged as Fatal; the task
                // continues and adds nothing to mErrors.
                ExecuteScript(installHeadPluginScript, false);

                Logger.Log(Level.Debug, "Backing up elasticsearch yaml");
                // Backups are taken after the scripts, so they capture the edited
                // elasticsearch.yml; the backup folder is created on first use.
                var backupPath = Path.Combine(SettingsCommonWrapper.BackupDir, "ElasticSearch");
                if (!mFileAndDirectoryManager.DirectoryExists(backupPath))
                {
                    mFileAndDirectoryManager.CreateDirectory(backupPath);
                }

                // The timestamp is the time provider's culture-dependent ToString with slashes and
                // colons turned into hyphens, because Windows file names cannot contain them; Copy
                // overwrites, so two runs in the same second share one backup file.
                var newBackupFile = Path.Combine(backupPath, String.Format("elasticsearch {0}.yml", mTimeProvider.GetCurrentTime().ToString().Replace('/', '-').Replace(':', '-')));
                mFileAndDirectoryManager.Copy(String.Format(mPathToConfig, mPathToElastic), newBackupFile, true);

                // The logging file is rewritten before it is backed up, so the backup holds the
                // configured version.
                mElasticsearchLoggingYamlWrapper.ConfigureElasticsearchLogging(String.Format(mPathToLogging, expanededPath));

                Logger.Log(Level.Debug, "Backing up elasticsearch logging yaml");
                var backuploggingFile = Path.Combine(backupPath, String.Format("logging {0}.yml", mTimeProvider.GetCurrentTime().ToString().Replace('/', '-').Replace(':', '-')));
                mFileAndDirectoryManager.Copy(String.Format(mPathToLogging, mPathToElastic), backuploggingFile, true);

                Logger.Log(Level.Debug, "Clearing storage service index if present");
                // A COMException is taken to mean Windows Search is absent and is only logged; any
                // other exception reaches the outer catch and fails the task.
                try
                {
                    mWindowsSearchHelper.RemoveSearchFolder(SettingsCommonWrapper.MultimediaStoragePath);
                }
                catch (COMException)
                {
                    Logger.Log(Level.Debug, "Windows Search service is not installed.");
                }

                // Heap sizing runs last, and only when every earlier step succeeded.
                UpdateElasticMinMaxHeapSize();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "Exception caught while attempting to configure Elasticsearch: {0}", ex);
                mErrors.AppendLine("Exception caught while attempting to configure Elasticsearch. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Debug, "Finished configure Elasticsearch task.");
        }

        /// <summary>
        /// Each call replaces the shared PowerShell task's parameter list with a single script
        /// parameter, runs it, and echoes any captured output to the debug log; if the task reports
        /// errors, it logs the error detail and throws unless throwOnError is false.
        /// </summary>
        private void ExecuteScript(string script, bool throwOnError = true)
        {
            mPowershellTask.Parameters = new List<TaskParameter> { new TaskParameter("script", script) };
            mPowershellTask.Process();

            if (mPowershellTask.NonAsyncOutput.Any())
            {
                Logger.Log(Level.Debug, "The following output was received:");
                mPowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(Level.Debug, message));
            }

            if (mPowershellTask.HasErrors)
            {
                Logger.Log(Level.Fatal, "the powershell script had the following error: {0}", mPowershellTask.ErrorDetail.Message);
                if (throwOnError)
                {
                    throw new Exception("A failure was encountered.  Check your log for more details.");
                }
            }
        }
       
        /// <summary>
        /// Sizes the service JVM heap from physical memory in the 32-bit registry view. The max is
        /// half the RAM in MB, capped at 31744, and set to 1024 when the half is 256 or less; the
        /// min is 1024 once the max exceeds 1024, otherwise 256. For example, 16 GB gives max 8192
        /// and min 1024, while 80 GB halves to 40960, which is above 32768, so the max is 31744.
        /// The fallback of 2097152 KB gives max 1024 and min 256.
        /// </summary>
        private void UpdateElasticMinMaxHeapSize()
        {
            Logger.Log(Level.Debug, "Configuring elastic service min/max heap size");
            // The key is opened writable; when it is missing nothing is changed and only a warning
            // is logged, so the task still succeeds.
            using (var registryKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Settings.Default.ElasticsearchServiceJavaRegistryPath, true))
            {
                if (registryKey != null)
                {
                    // Default value is 1024 MB
                    ulong elasticSearchServiceMaxHeapSizeInMB = 1024;
                    ulong elasticSearchServiceMinHeapSizeInMB = 256;

                    ulong totalPhysicalMemory;
                    try
                    {
                        ComputerInfo system = new ComputerInfo();

                        // Value returned is in KBs
                        totalPhysicalMemory = system.TotalPhysicalMemory / 1024;
                        Logger.Log(Level.Debug, "System has [{0}] KBs of RAM installed", totalPhysicalMemory);
                    }
                    // If there is an error defaults to 2GB of RAM
                    catch (Exception e)
                    {
                        Logger.Log(Level.Fatal, "Error while getting RAM installed on system. [{0}]", e);
                        Logger.Log(Level.Debug, "Defaulting installed RAM to 1 GB");
                        totalPhysicalMemory = 2097152;
                    }
                    
                    // Converts memory to MB. Deviding it by 2 because, elasticsearch indexing is memory consuming and we allow elasticsearch to have only half of physical ram installed on machine. Remaining half is for SQL server and operating System.
                    totalPhysicalMemory = totalPhysicalMemory / 1024 / 2;

                    // Max memory allowed for elasticsearch is 32 GB due to table indexing issue using memory values more than 32 GB. 
                    if (totalPhysicalMemory > 32 * 1024)
                    {
                        // The cap lands at 31744 MB, 1 GB below the 32 GB limit, while a half of
                        // exactly 32768 passes through unchanged.
                        totalPhysicalMemory = 32 * 1024 - 1024;
                    }
                    else if (totalPhysicalMemory <= 256)
                    {
                        Logger.Log(Level.Debug, "Installed RAM computed is less than 256 MB. Defaulting it to 1GB");
                        totalPhysicalMemory = 1024;
                    }


                    elasticSearchServiceMaxHeapSizeInMB = totalPhysicalMemory;
                    if (elasticSearchServiceMaxHeapSizeInMB > 1024)
                    {
                        elasticSearchServiceMinHeapSizeInMB = 1024;
                    }
                    
                    //Setting Options Key
                    object registryValue = registryKey.GetValue("Options", string.Empty);
                    string[] regValuesToassign = null;
                    if (registryValue != null)
                    {
                      
                        // Each Options entry is turned into a string; entries starting with -Xms
                        // or -Xmx are replaced in place with the computed sizes, so -Xmx1g becomes
                        // -Xmx8192m on a 16 GB machine. Other entries keep their position, and the
                        // list is written back as a multi-string.
                        regValuesToassign = ((IEnumerable)registryValue).Cast<Object>().Select(x => x.ToString()).ToArray();
                        
                        for (var intCount = 0; intCount < regValuesToassign.Count(); intCount++)
                        {
                            if (regValuesToassign[intCount].StartsWith("-Xms"))
                            {
                                regValuesToassign[intCount] = "-Xms" + elasticSearchServiceMinHeapSizeInMB + "m";
                            }
                            else if (regValuesToassign[intCount].StartsWith("-Xmx"))
                            {
                                regValuesToassign[intCount] = "-Xmx" + elasticSearchServiceMaxHeapSizeInMB + "m";
                            }
                        }
                        registryKey.SetValue("Options", regValuesToassign, RegistryValueKind.MultiString);
                    }

                    // Setting JvmMs
                    registryKey.SetValue("JvmMs", elasticSearchServiceMinHeapSizeInMB, RegistryValueKind.DWord);

                    // Setting JvmMx
                    registryKey.SetValue("JvmMx", elasticSearchServiceMaxHeapSizeInMB, RegistryValueKind.DWord);

                    Logger.Log(Level.Debug, "Elastic search service heap size set with Min [{0}] MB and Max [{1}] MB", elasticSearchServiceMinHeapSizeInMB, elasticSearchServiceMaxHeapSizeInMB);
                }
                else
                {
                    Logger.Log(Level.Warn, "No registry keys found for elastic search service min/max heap size. JvmMS and JvmMx");
                }
            }
        }

        /// <summary>
        /// Returns the Elasticsearch root. It uses the ImagePath of the configured service, else
        /// that of elasticsearch-service-x86, else the expanded ElasticSearchPath setting if that
        /// directory exists, and otherwise throws FileNotFoundException. The executable path taken
        /// from the command line goes to GetContainingFolder, and the parent of the folder it
        /// reports is returned.
        /// </summary>
        public static string GetElasticPath(IRegistryManager registryManager, IFileAndDirectoryManager fileAndDirectoryManager)
        {
            string commandline =
                registryManager.GetKeyValue(RegistryHive.LocalMachine, string.Format(cServiceRegPath, Settings.Default.ElasticSearchServiceName), "ImagePath")
                // See if x86 is installed instead
                ?? registryManager.GetKeyValue(RegistryHive.LocalMachine, string.Format(cServiceRegPath, "elasticsearch-service-x86"), "ImagePath");

            // An empty ImagePath is treated the same as a missing one and falls through to the
            // settings path.
            if (string.IsNullOrEmpty(commandline))
            {
                commandline = Environment.ExpandEnvironmentVariables(Settings.Default.ElasticSearchPath);
                if (Directory.Exists(commandline))
                {
                    Logger.Log(Level.Warn, "No elastic search service installed on this machine, but we found the files on the hard drive.  Defaulting to this instance.");
                }
                else
                {
                    throw new FileNotFoundException("There was an error encountered while installing the ElasticSearch service.  The package is not deployed where expected.");
                }
            }

            // This takes the executable path from the command line, honouring quotes and spaces.
            var containingFolder = fileAndDirectoryManager.GetContainingFolder(GetExecutablePath(commandline));
            Logger.Log(Level.Debug, "Fetching elasticsearch path: {0}", containingFolder);
            return fileAndDirectoryManager.GetParentDirectoryName(containingFolder);
        }

        /// <summary>
        /// Pulls the executable path out of a service command line. A leading quote returns the
        /// text up to the next quote, or the whole string with its quotes trimmed when the quote is
        /// unclosed. An existing directory is returned as is, which covers the settings fallback.
        /// Otherwise the text up to and including the first .exe is kept, so C:\es\bin\svc.exe
        /// //RS//es gives C:\es\bin\svc.exe; with no .exe, the first space-separated word is used.
        /// </summary>
        private static string GetExecutablePath(string commandline)
        {
            var trimmed = commandline.Trim();
            if (trimmed.StartsWith("\""))
            {
                var closingQuote = trimmed.IndexOf('"', 1);
                return closingQuote > 0 ? trimmed.Substring(1, closingQuote - 1) : trimmed.Trim('"');
            }
            if (Directory.Exists(trimmed))
            {
                return trimmed;
            }
            var exeIndex = trimmed.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            return exeIndex >= 0 ? trimmed.Substring(0, exeIndex + 4) : trimmed.Split(' ').First();
        }
    }
}
