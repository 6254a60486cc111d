/*
 * Registers COM assemblies during install by running regasm or regsvr32 on paths given as task
 * parameters. It does so only when one of the listed features is selected or when no features are
 * listed. Process parses the parameters, checks the feature selection held in the global
 * configuration data and then registers each path in turn. Failures, including unknown parameters,
 * missing selection data and missing files, are logged and reported as a warning rather than
 * rethrown.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Assembly;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraleLio.Installer.Core.Actions
{
    public class RegisterAssemblyTask : BaseActionTask
    {
        private readonly IAssemblyUtility mAssemblyUtility;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private List<DraleLioFeature> mFeatureToCheck;
        /// <summary>
        /// True means regasm and false means regsvr32; with a bool key it holds at most one path
        /// for each tool.
        /// </summary>
        private Dictionary<bool, string> mAssemblyRegistration;
        /// <summary>
        /// Set by the 32bit parameter and passed only to Regasm.
        /// </summary>
        private bool m32bitFlag;

        public RegisterAssemblyTask(IAssemblyUtility aAssemblyUtility, IFileAndDirectoryManager aFileAndDirectoryManager)
        {
            mAssemblyUtility = aAssemblyUtility;
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            m32bitFlag = false;
        }

        public RegisterAssemblyTask()
            : this(new AssemblyUtility(), new FileAndDirectoryManager())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            NotifyTaskProgressStatus("Starting registering assemblies", true);
            // Checked before the try block, so the uninstall path returns without calling
            // ConfigureErrorDetail.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Info, "Register Assembly task will not be performed during uninstall run.");
                return;
            }
            try
            {
                ProcessParameters();
                Logger.Log(Level.Verbose, "Checking if the feature associated with assembly registration has been selected.");
                if (CheckIfAssociatedFeatureWasSelected())
                {
                    Logger.Log(Level.Verbose, "The feature associated with assembly registration has been selected.  Proceeding with assembly registration.");
                    foreach (KeyValuePair<bool, string> assembly in mAssemblyRegistration)
                    {
                        // A missing file throws, and the catch below turns it into a warning, so
                        // entries after it are not registered.
                        if (!mFileAndDirectoryManager.FileExists(assembly.Value))
                        {
                            throw new FileNotFoundException($"{assembly.Value} cannot be registered because it doesn't exist.", assembly.Value);
                        }
                        Logger.Log(Level.Info, "Running {0} on {1}.", assembly.Key ? "regasm" : "regsvr32", assembly.Value);
                        if (assembly.Key)
                        {
                            mAssemblyUtility.Regasm(assembly.Value, m32bitFlag);
                        }
                        else
                        {
                            mAssemblyUtility.Regsvr32(assembly.Value);
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Verbose, "The feature associated with assembly registration has NOT been selected. Skipping assembly registration.");
                }
            }

            catch (Exception e)
            {
                // The exception is not rethrown; registration problems are reported with Warning
                // severity in the finally block.
                Logger.Log(Level.Error, "Exception caught while attempting to register assembly: {0}", e);
                mErrors.AppendLine("Exception was caught while attempting to register assemblies. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
        }

        /// <summary>
        /// Rebuilds the feature list and registration map from Parameters on each call, with
        /// parameter keys compared case-insensitively.
        /// </summary>
        private void ProcessParameters()
        {
            mAssemblyRegistration = new Dictionary<bool, string>();
            mFeatureToCheck = new List<DraleLioFeature>();
            foreach (TaskParameter parameter in Parameters)
            {
                if (string.Compare(parameter.Key, "features", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // Features are a comma-separated list of DraleLioFeature names, parsed
                    // case-insensitively.
                    var features = parameter.Value.Split(',');
                    foreach (var feature in features)
                    {
                        try
                        {
                            var DraleLioFeature = (DraleLioFeature)Enum.Parse(typeof(DraleLioFeature), feature, true);
                            mFeatureToCheck.Add(DraleLioFeature);
                        }
                        catch (Exception)
                        {
                            // An unknown feature name is logged and skipped, so the other names
                            // still take effect.
                            Logger.Log(Level.Error, "Couldn't index the following feature: {0}", feature);
                        }
                    }
                }
                else if (string.Compare(parameter.Key, "regasm", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // Paths have environment variables and special folders expanded; a second
                    // regasm parameter makes Add throw, since the key is already present.
                    mAssemblyRegistration.Add(true, Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value));
                }
                else if (string.Compare(parameter.Key, "regsvr32", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    mAssemblyRegistration.Add(false, Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value));
                }
                else if (string.Compare(parameter.Key, "32bit", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // Convert.ToBoolean accepts true or false in any case; any other text throws
                    // FormatException.
                    m32bitFlag = Convert.ToBoolean(parameter.Value);
                }
                else
                {
                    // Any other key aborts parsing, and Process then registers nothing.
                    throw new ArgumentException($"Unrecognized parameter supplied: {parameter.Key} - {parameter.Value}");
                }
            }
        }

        /// <summary>
        /// With no features listed, registration is unconditional. Otherwise the result is true
        /// when any selector item is both selected and listed, e.g. features A,B with only B
        /// selected gives true. Missing selection data throws, and Process reports that as a
        /// warning.
        /// </summary>
        private bool CheckIfAssociatedFeatureWasSelected()
        {
            if (mFeatureToCheck.Count == 0)
            {
                Logger.Log(Level.Info, "no features specified.  Associated assemblies will be registered.");
                return true;
            }

            EnableFeatureData enableFeatureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();
            if (enableFeatureData == null || enableFeatureData.SelectorData == null)
            {
                Logger.Log(Level.Info, "RegisterAssemblyTask couldn't fetch any SelectionData");
                throw new Exception("RegisterAssemblyTask couldn't fetch any SelectionData");
            }

            return enableFeatureData.SelectorData.ItemDetails.Any(detail => mFeatureToCheck.Contains(detail.Identifier) && detail.Selected);
        }
    }
}
