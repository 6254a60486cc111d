/*
 * Creates or removes a shortcut in one or more comma-separated locations, depending on feature
 * selection and uninstall mode. Process parses and validates the parameters, then checks whether
 * any of the listed features is selected in the configuration data. It creates the shortcut
 * through the factory when a feature is selected, or when none is listed, and the install is not
 * uninstalling. Otherwise it deletes the shortcut from each location. Each location is handled
 * separately, so one failure does not stop the rest. Errors are gathered in mErrors for
 * ConfigureErrorDetail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jaltaRen.ZENVAFEN;
using jaltaRen.Common;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using GlobalDataInstance = DraleLio.Installer.Core.Data.GlobalData;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Exceptions;

namespace DraleLio.Installer.Core.Actions
{
    public class CreateShortcutTask : BaseActionTask
    {
        #region private vars

        private List<DraleLioFeature> mFeatureList;
        private string mPathToExecutable;
        private string mPathToIcon;
        private string mShortcutName;
        private string mShortcutPath;
        private string mWorkingDirectory;
        private string mArguments = string.Empty;
        private bool mForceCreateDestination;
        private Utilities.Utility.LicenseType mRequiredLicenseType;

        private readonly IShortCutFactory mShortCutFactory;
        private readonly ILicenseUtility mLicenseUtility;
        #endregion private vars

        #region constructors

        /// <summary>
        /// Checks are made in this order and the first empty field throws ArgumentNullException.
        /// Process calls this after ProcessParameters, so the icon check sees the default that
        /// ProcessParameters fills in.
        /// </summary>
        public void ValidateParameters()
        {
            if(string.IsNullOrEmpty(mShortcutPath))
            {
                throw new ArgumentNullException("mShortcutPath", "no shortcut path supplied");
            }
            if (string.IsNullOrEmpty(mShortcutName))
            {
                throw new ArgumentNullException("mShortcutName", "no shortcut name supplied");
            }
            if (string.IsNullOrEmpty(mPathToExecutable))
            {
                throw new ArgumentNullException("mPathToExecutable", "no path to executable supplied");

            }
            if (string.IsNullOrEmpty(mPathToIcon))
            {
                throw new ArgumentNullException("mPathToIcon", "no path to icon supplied");
            }
        }

        /// <summary>
        /// Constructor which takes the shortcut factory and license utility to use
        /// </summary>
        /// <param name="aShortCutFactory"></param>
        /// <param name="aLicenseUtility"></param>
        public CreateShortcutTask(IShortCutFactory aShortCutFactory, ILicenseUtility aLicenseUtility)
        {
            mShortCutFactory = aShortCutFactory;
            mLicenseUtility = aLicenseUtility;
        }

        /// <summary>
        /// Uses the concrete shortcut factory and license utility; the other constructor lets tests
        /// inject them.
        /// </summary>
        public CreateShortcutTask():this(new ShortCutFactory(), new LicenseUtility())
        {
           

        }
        #endregion constructors

        #region public overrides
        /// <summary>
        /// Override which calls ProcessParameters() and calls the shortCut factory to create or remove the shortcut
        /// </summary>
        public override void Process()
        {
            ClearErrorDetail();
            try
            {

                Logger.Log(Level.Info, "Started CreateShortcutTask");

                ProcessParameters();
                // This throws into the outer catch, which records a generic shortcut error.
                ValidateParameters();

                bool createShortcutForFeature = false;

                // Example: with features "A,B" listed and only B selected, the shortcut is
                // created. With neither selected, the task falls through to removal.
                if (mFeatureList != null && mFeatureList.Any())
                {
                    // check to see if the feature for this shortcut had been selected
                    
                    EnableFeatureData featuresEnabled = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

                    // Make sure we have valid data before processing the shortcut.
                    if (featuresEnabled == null || featuresEnabled.SelectorData == null)
                    {
                        Logger.Log(Level.Info, "CreateShortcutTask couldn't fetch any SelectionData");
                        throw new Exception("CreateShortcutTask couldn't fetch any SelectionData");
                    }

                    if(featuresEnabled.SelectorData.ItemDetails.Where(detail => mFeatureList.Contains(detail.Identifier)).Any(detail => detail.Selected))
                    {
                        createShortcutForFeature = true;
                    }
                }
                else
                {
                    // no feature is required for this task so create it by default...
                    createShortcutForFeature = true;
                }

                // Only process this if it is enabled...
                if (createShortcutForFeature && !GlobalData.ConfigurationData.UninstallMode)
                {
                    // Segments are used as they are, with no trimming and no removal of empty
                    // entries.
                    foreach (string path in mShortcutPath.Split(','))
                    {
                        try
                        {
                            NotifyTaskProgressStatus(string.Format("Creating {0} shortcut", mShortcutName), true);

                            Logger.Log(Level.Info, string.Format("CreateShortcutTask will attempt to create shortcut for: {0}", mShortcutName));

                            Logger.Log(
                                Level.Debug,
                                string.Format(
                                    "Shortcut parameters:\nshortcutPath: {0}\r\nshortcutName: {1}\r\npathToExecutable: {2}\r\nworkingDirectory: {3}\r\npathToIcon: {4}\r\narguments: {5}",
                                    path,
                                    mShortcutName,
                                    mPathToExecutable,
                                    mWorkingDirectory,
                                    mPathToIcon,
                                    mArguments));

                            // The license is checked for each path. When the check fails, nothing
                            // is created and no error is recorded.
                            if (mLicenseUtility.ShouldProcessByLicense(mRequiredLicenseType))
                            {
                                mShortCutFactory.CreateShortCut(path, mShortcutName, mPathToExecutable, mWorkingDirectory, mPathToIcon, mArguments, mForceCreateDestination);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Error,
                                "Exception caught while creating shortcut. Name: {0}. Path: {1}. Exception: {2}",
                                mShortcutName,
                                path,
                                e);
                            mErrors.AppendLine(string.Format("Exception caught while attempting to create a shortcut for {0}, on path {1}.", mShortcutName, path));
                        }
                    }


                    // The "Retry" hint is appended once, after all paths, and only if some path
                    // failed.
                    if (mErrors.Length > 0)
                    {
                        mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                    }
                }
                else
                {
                    Logger.Log(Level.Info, string.Format("CreateShortcutTask will attempt to remove shortcut for: {0}", mShortcutName));
                    foreach (string path in mShortcutPath.Split(','))
                    {
                        try
                        {
                            NotifyTaskProgressStatus(string.Format("Removing {0} shortcut", mShortcutName), true);
                            Logger.Log(Level.Debug, string.Format("Shortcut parameters:\nshortcutPath: {0}\r\nshortcutName: {1}", path, mShortcutName));
                            mShortCutFactory.DeleteShortCut(path, mShortcutName);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Error,
                                "Exception caught while removing shortcut. Name: {0}. Path: {1}. Exception: {2}",
                                mShortcutName,
                                path,
                                e);
                            mErrors.AppendLine(string.Format("Exception caught while attempting to remove a shortcut for {0}, on path {1}.", mShortcutName, path));
                        }
                    }


                    if (mErrors.Length > 0)
                    {
                        mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to create shortcut: " + e);
                mErrors.AppendLine("Exception caught while attempting to create a shortcut. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            // Reached after every outcome, because both catch blocks swallow their exceptions.
            Logger.Log(Level.Info, "Finished CreateShortcutTask");
        }
        #endregion public overrides

        #region public methods
        /// <summary>
        /// Iterate this.Parameters parsing the data which will be used to create the shortcut.
        ///
        /// "feature": A comma separated list of DraleLioFeature values (See jaltaRen.ZENVAFEN DraleLioFeature).
        /// 
        /// "shortcutName": The name of the shortcut
        /// "pathToExecutable": The Path to the executable
        /// "workingDirectory": The working directory
        /// "shortcutPath": A comma separated list of paths where the shortcut is placed
        /// 
        /// </summary>
        public void ProcessParameters()
        {
            // With null Parameters no field is set, and ValidateParameters then throws for the
            // missing shortcut path.
            if (Parameters != null)
            {
                foreach (TaskParameter taskParameter in Parameters)
                {
                    switch (taskParameter.Key)
                    {
                        case "feature":
                            // A later "feature" parameter replaces the earlier list rather than
                            // adding to it.
                            mFeatureList = new List<DraleLioFeature>();
                            // Empty items, such as those from "A,,B", are skipped. Names are
                            // parsed case-insensitively, and names that cannot be parsed are
                            // logged and dropped.
                            foreach (var feature in taskParameter.Value.Split(',').Where(f => !string.IsNullOrEmpty(f)))
                            {
                                try
                                {
                                    DraleLioFeature draleLio = (DraleLioFeature)Enum.Parse(typeof(DraleLioFeature), feature, true);
                                    mFeatureList.Add(draleLio);
                                }
                                catch (Exception)
                                {
                                    Logger.Log(Level.Error, "Couldn't index the following feature: {0}", feature);
                                }
                            }
                            break;
                        case "shortcutPath":
                            mShortcutPath = taskParameter.Value.ExpandEnvironmentAndSpecialFolders();
                            break;
                        case "shortcutName":
                            mShortcutName = taskParameter.Value;
                            break;
                        case "pathToExecutable":
                            mPathToExecutable = taskParameter.Value.ExpandEnvironmentAndSpecialFolders();
                            break;
                        case "pathToIcon":
                            mPathToIcon = taskParameter.Value.ExpandEnvironmentAndSpecialFolders();
                            break;
                        case "workingDirectory":
                            mWorkingDirectory = taskParameter.Value.ExpandEnvironmentAndSpecialFolders();
                            break;
                        case "forceCreateDestination":
                            // Only the presence of the key matters; its value is never read.
                            mForceCreateDestination = true;
                            break;
                        case "arguments":
                            mArguments = taskParameter.Value;
                            break;
                        case "license":
                            // Only this exact value changes the required license type. Otherwise
                            // it stays at the enum's default.
                            if (taskParameter.Value == "elderix")
                            {
                                mRequiredLicenseType = Utilities.Utility.LicenseType.Elderix;
                            }
                            break;
                    }

                }
                // By default the working directory is the executable's folder. If the executable
                // path is missing, the FileInfo constructor throws, and the outer catch in Process
                // handles it.
                if (string.IsNullOrEmpty(mWorkingDirectory))
                {
                    mWorkingDirectory = new FileInfo(mPathToExecutable).DirectoryName;
                }
                if (string.IsNullOrEmpty(mPathToIcon))
                {
                    // The icon defaults to the executable itself, so ValidateParameters only needs
                    // the executable path to pass.
                    mPathToIcon = mPathToExecutable;
                }
            }
        }
        #endregion public methods
    }
}
