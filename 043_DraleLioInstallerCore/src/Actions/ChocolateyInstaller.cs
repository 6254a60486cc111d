/*
 * Runs one Chocolatey package deployment as an installer step, driven by the task's Parameters.
 * Process checks requirements, parses License and AllowedExitCode entries, skips on uninstall or
 * when a listed license condition fails, hands Parameters to the command line task, retries once
 * on timeout and compares the exit code with the allowed list. After a successful run, parameter
 * values naming corretto8jre or elasticsearch-service trigger follow-up work: setting the Java
 * home environment variable named in settings, and pointing the Elasticsearch service's JVM
 * registry value at it. Failures end up in the error text through ConfigureErrorDetail rather than
 * escaping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using jaltaRen.Configuration.TaskManagement;

using jaltaRen.Framework.Common.Logging;

using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Wrappers.FileAndDirectory;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// ChocolateyInstaller will Process a Chocolatey Deployment.
    /// </summary>
    public class ChocolateyInstaller : BaseActionTask
    {
        private readonly ICommandLineTask mCommandLineTask;

        /// <summary>
        /// Filled by Initialize from comma-separated License parameters; each entry is a condition
        /// string checked through the license utility.
        /// </summary>
        private List<string> mLicensesToCheck;

        /// <summary>
        /// Filled by Initialize from AllowedExitCode parameters; holds at least 0 once Initialize
        /// has run.
        /// </summary>
        private List<int> mAllowedExitCodes;

        private readonly ILicenseUtility mLicenseUtility;

        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        private readonly IOperatingSystemUtility mOperatingSystemUtility;

        private IRegistryManager mRegistryManager;


        /// <summary>
        /// Constructor for ChocolateyInstaller that allows IComandLineTask to be injected.
        /// </summary>
        /// <param name="aCommandLineTask">Instance of ICommandLineTask.</param>
        public ChocolateyInstaller(ICommandLineTask aCommandLineTask, ILicenseUtility aLicenseUtility, IFileAndDirectoryManager aFileAndDirectoryManager, IOperatingSystemUtility aOperatingSystemUtility,
            IRegistryManager registryManager)
        {
            mOperatingSystemUtility = aOperatingSystemUtility;
            mCommandLineTask = aCommandLineTask;
            mLicenseUtility = aLicenseUtility;
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mRegistryManager = registryManager;
        }

        /// <summary>
        /// Default constructor for core.  Calls main constructor in turn.
        /// </summary>
        public ChocolateyInstaller()
        : this(new CommandLineTask(), new LicenseUtility(), new FileAndDirectoryManager(), new OperatingSystemUtility(), new RegistryManager())
        {
            //Calls ChocolateyInstaller(ICommandLineTask)
        }

        /// <summary>
        /// Process is the main method that will be invoked when a Chocolatey Deployment is to take place.
        /// </summary>
        public override void Process()
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Started ChocolateyInstaller");

            ClearErrorDetail();

            try
            {
                // Runs before Initialize and before the uninstall check, so unmet requirements are
                // logged even on uninstall; that exception is only logged in its own catch and
                // adds no error text.
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                
                Initialize();

                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Skipping chocolatey installer since this is an uninstall.");
                    return;
                }

                // The first failing license condition ends Process with no error, so the package
                // is skipped with only a log entry and the deployment never runs.
                foreach (var license in mLicensesToCheck)
                {
                    if (!IsLicensedFor(license))
                    {
                        Logger.Log(Level.Info, "System is not licensed for {0}.  This component will be skipped.", new object[] { license });
                        return;
                    }
                }

                try
                {
                    // Parameters are passed unchanged, so the deployment settings come from the
                    // same list Initialize parsed.
                    mCommandLineTask.Parameters = Parameters;
                    mCommandLineTask.Process();
                    if (mCommandLineTask.HasErrors) 
                        throw new Exception(mCommandLineTask.ErrorDetail.Message);
                }   
                catch (TimeoutException)
                {
                    Logger.Log(Level.Info, "Chocolatey deployment didn't complete within the timeout, trying a second time.");

                    // The retry reuses the Parameters already set; a second TimeoutException
                    // escapes to the outer TimeoutException catch, which adds the firewall
                    // message.
                    mCommandLineTask.Process();
                    if (mCommandLineTask.HasErrors)
                        throw new Exception(mCommandLineTask.ErrorDetail.Message);
                }

                //Check to see if the exit code isn't null and there is an exit code we don't accept in the list.
                if (mAllowedExitCodes.Any() && !mAllowedExitCodes.Contains(mCommandLineTask.ExitCode))
                {
                    // Initialize guarantees at least one allowed code, so this check always
                    // applies; with no AllowedExitCode parameter only exit code 0 passes, and with
                    // "0,3010" both 0 and 3010 pass.
                    throw new Exception("Package deployment has failed.  Please see logs for more information.");
                }

                // Reached only after an accepted exit code; an exception here, such as no Corretto
                // folder being found, is reported through the general catch as a deployment
                // failure.
                this.RunOptionalConfigurationTasks();
            }
            catch (RequirementsWereNotMetException requirementsException)
            {
                // Only logged: mErrors is not touched, so ConfigureErrorDetail sees no error text
                // from this case.
                Utilities.Utility.LogRequirementsWereNotMetException(requirementsException);
            }
            catch (TimeoutException)
            {
                Logger.Log(Level.Error, "The operation has exceeded the timeout without completion. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");
                mErrors.AppendLine("The operation has exceeded the timeout without completion. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");                
            }
            catch (Exception ex)
            {
                mErrors.Append("Exception caught while attempting to deploy package. Please check your firewall settings, click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.Error, "Exception caught while attempting to deploy package: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.Info, "Finished ChocolateyInstaller");
        }

        private void RunOptionalConfigurationTasks()
        {
            // Java is handled first so that the Elasticsearch step reads the machine-level
            // variable this may have just set.
            if (IsJre8Installation())
            {
                this.VerifyAndSetJavaHomeEnvironmentVariable();
            }

            if (IsElasticSearchServiceInstallation())
            {
                this.UpdateElasticSearchServiceJvmRegistryKey();
            }
        }

        private void UpdateElasticSearchServiceJvmRegistryKey()
        {
            if (!mOperatingSystemUtility.ElasticJavaHomeSynchronized())
            {
                // Writes through the 32-bit registry view. When the Java variable is unset, the
                // empty string is combined with the DLL path, which leaves that relative path on
                // its own.
                mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, Settings.Default.ElasticsearchServiceJavaRegistryPath, Settings.Default.ElasticsearchServiceJavaRegistryKey, Path.Combine(Environment.GetEnvironmentVariable(Settings.Default.JavaHomeEnvironmentVariable, EnvironmentVariableTarget.Machine) ?? string.Empty, Settings.Default.ElasticsearchServiceJavaJvmDllPath));
            }
        }

        private bool IsJre8Installation()
        {
            // Case-insensitive substring match over every parameter value, not only a package name
            // entry.
            return Parameters.Any(param => param.Value.IndexOf("corretto8jre", StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        private bool IsElasticSearchServiceInstallation()
        {
            return Parameters.Any(param => param.Value.IndexOf("elasticsearch-service", StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        /// <summary>
        /// Checks if we are licensed for the given license condition.
        /// We won't install this particular chocolatey package if we're not.
        /// </summary>
        /// <param name="licenseToCheck">License condition to check.</param>
        /// <returns>True if license exists that matches condition.  False if otherwise.</returns>
        private bool IsLicensedFor(string licenseToCheck)
        {
            Logger.Log(Level.Debug, "Checking if we're licensed for {0}", new object[] { licenseToCheck });
            // The condition string is passed unchanged; how it is evaluated is up to the license
            // utility.
            return mLicenseUtility.ValidateLicenseConditionString(licenseToCheck);
        }

        private void VerifyAndSetJavaHomeEnvironmentVariable()
        {
            string lEnvironmentVariableValue = string.Empty;
            try
            {
                // A failure to read is logged and leaves the value empty, which leads into the
                // folder search below.
                lEnvironmentVariableValue = Environment.GetEnvironmentVariable(Settings.Default.JavaHomeEnvironmentVariable, EnvironmentVariableTarget.Machine);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Could not fetch environment variable {0} . Exception: {1}",
                     new object[] { Settings.Default.JavaHomeEnvironmentVariable, ex });
            }

            if (string.IsNullOrEmpty(lEnvironmentVariableValue) || !this.ContainsJava(lEnvironmentVariableValue))
            {
                Logger.Log(Level.Info, "{0} environment variable is: {1}", new object[] { Settings.Default.JavaHomeEnvironmentVariable, lEnvironmentVariableValue });
                Logger.Log(Level.Info, "Either the environment variable is empty or Java is missing from the directory.");
                
                // Searches only the top level of the 64-bit Program Files Corretto folder for
                // names starting with jre, then the x86 folder if the first finds none; finding
                // none in both throws DirectoryNotFoundException.
                var correttoFolder = mFileAndDirectoryManager.GetDirectories("C:\\Program Files\\Corretto", "jre*", SearchOption.TopDirectoryOnly);
                if (!correttoFolder.Any())
                {
                    correttoFolder = mFileAndDirectoryManager.GetDirectories("C:\\Program Files (x86)\\Corretto", "jre*", SearchOption.TopDirectoryOnly);
                    if (!correttoFolder.Any()) { throw new DirectoryNotFoundException("Couldn't locate java folder.  You require a deployment of Java in order to deploy this package."); }
                }

                // Takes the most recently created match: ordering by CreationTimeUtc ascending and
                // taking Last picks jre8b over jre8a when jre8a was created first.
                lEnvironmentVariableValue = correttoFolder.Select(path => mFileAndDirectoryManager.GetDirectoryInfo(path)).OrderBy(dInfo => dInfo.CreationTimeUtc).Last().FullName;

                Logger.Log(Level.Info, "Setting {0} to {1}", new object[] { Settings.Default.JavaHomeEnvironmentVariable, lEnvironmentVariableValue });

                // Set at Machine, User and Process level; the Machine value is the one
                // UpdateElasticSearchServiceJvmRegistryKey reads afterwards.
                Environment.SetEnvironmentVariable(Settings.Default.JavaHomeEnvironmentVariable, lEnvironmentVariableValue, EnvironmentVariableTarget.Machine);
                Environment.SetEnvironmentVariable(Settings.Default.JavaHomeEnvironmentVariable, lEnvironmentVariableValue, EnvironmentVariableTarget.User);
                Environment.SetEnvironmentVariable(Settings.Default.JavaHomeEnvironmentVariable, lEnvironmentVariableValue, EnvironmentVariableTarget.Process);
            }
        }

        private bool ContainsJava(string value)
        {
            bool lJavaExe = false;
            try
            {
                // A folder counts as containing Java when bin\java.exe exists under it; any
                // exception while checking counts as not containing it.
                lJavaExe = mFileAndDirectoryManager.FileExists(Path.Combine(value, "bin\\java.exe"));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Exception caught while looking for the existance of java: {0}", new object[] { ex });
            }

            return lJavaExe;
        }

        /// <summary>
        /// Early initialization of private data member(s).
        /// </summary>
        private void Initialize()
        {
            // Both lists are rebuilt on each call, so values from an earlier Process run do not
            // carry over.
            mLicensesToCheck = new List<string>();
            mAllowedExitCodes = new List<int>();

            foreach (var param in Parameters)
            {
                // Keys match case-insensitively; a value such as "A,B" adds two conditions, and
                // every one must pass.
                if (string.Compare(param.Key, "License", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    param.Value.Split(',').ForEach(val => mLicensesToCheck.Add(val));
                }
                if (string.Compare(param.Key, "AllowedExitCode", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // Each comma-separated entry must parse as an integer; a non-numeric entry
                    // throws FormatException, which Process reports as a deployment failure.
                    param.Value.Split(',').ForEach(val => mAllowedExitCodes.Add(Convert.ToInt32(val)));
                }
            }

            if (!mAllowedExitCodes.Any())
            {
                mAllowedExitCodes.Add(0);
            }
        }
    }
}
