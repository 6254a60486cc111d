/*
 * Copies folder contents for the installer, using pairs of paths from the task parameters, with
 * each source path mapped to a destination path. The searchoption and deletebeforecopy parameters
 * are options and are not copied. Process rebuilds the map, skips pairs whose two paths are the
 * same, and can first delete the destination's files. It then copies every matching file and
 * creates destination folders as needed. An access-denied error and any other exception each stop
 * the remaining pairs and leave a different message in mErrors.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;

namespace DraleLio.Installer.Core.Actions
{
    public class MigrateFilesTask : BaseActionTask
    {
        /// <summary>
        /// Keys are full source paths and values are full destination paths. The map is cleared and
        /// refilled on every Process call.
        /// </summary>
        private readonly Dictionary<string, string> mSourceDestination = new Dictionary<string, string>();
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        public MigrateFilesTask(IFileAndDirectoryManager aFileAndDirectoryManager)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
        }

        public MigrateFilesTask() : base()
        {
            mFileAndDirectoryManager = new FileAndDirectoryManager();
        }

        public override void Process()
        {
            Logger.Log(Level.Debug, "Started MigrateFilesTask");
            ClearErrorDetail();
            // This return comes before the try block, so in uninstall mode ConfigureErrorDetail is
            // not called, although the errors were already cleared.
            if (GlobalData.ConfigurationData.UninstallMode) return;

            try
            {
                InitializeParameters();

                foreach (var sourceDestination in mSourceDestination)
                {
                    Logger.Log(Level.Info, "Copying files from {0} to {1}", sourceDestination.Key, sourceDestination.Value);

                    // Paths are compared with a trailing backslash added, so "C:\a" and "C:\a\"
                    // count as the same. Such a pair is skipped and later pairs are still copied.
                    if (sourceDestination.Key.AppendIfDoesNotEndWith(@"\").Length == sourceDestination.Value.AppendIfDoesNotEndWith(@"\").Length && sourceDestination.Key.AppendIfDoesNotEndWith(@"\").Equals(sourceDestination.Value.AppendIfDoesNotEndWith(@"\"), StringComparison.CurrentCultureIgnoreCase))
                    {
                        Logger.Log(Level.Debug, "Source and destination are the same. Skipping file migration. Source: {0} , Destination: {1}", sourceDestination.Key, sourceDestination.Value);
                        continue;
                    }

                    // A missing source folder is only logged and adds no error.
                    if (mFileAndDirectoryManager.DirectoryExists(sourceDestination.Key))
                    {
                        // Deletion happens only when a deletebeforecopy parameter converts to
                        // true.
                        if (GetDeleteBeforeCopyOption(false))
                        {
                            Logger.Log(Level.Debug, "Delete before copy was set to true. Deleting directory {0} before copying...", sourceDestination.Value);
                            // Only files are deleted; the destination's folder tree stays in
                            // place.
                            if (mFileAndDirectoryManager.DirectoryExists(sourceDestination.Value))
                            {
                                foreach (var fileToDelete in mFileAndDirectoryManager.GetFiles(sourceDestination.Value, "*.*", SearchOption.AllDirectories))
                                {
                                    Logger.Log(Level.Info, "Deleting {0}", fileToDelete);
                                    try
                                    {
                                        mFileAndDirectoryManager.DeleteFile(fileToDelete);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Files that cannot be deleted are logged at Debug level
                                        // and skipped, so the copy still goes ahead and overwrites
                                        // what it can.
                                        Logger.Log(Level.Debug, "Unable to delete {0} because of {1}", fileToDelete, ex);
                                    }
                                }
                            }
                            else
                            {
                                Logger.Log(Level.Debug, "Folder {0} doesn't exist.", sourceDestination.Value);
                            }
                        }

                        foreach (var fileToCopy in mFileAndDirectoryManager.GetFiles(sourceDestination.Key, "*.*", GetSearchOption()))
                        {
                            // The destination comes from text replacement on the source prefix.
                            // For example, source C:\a, destination D:\b and file C:\a\x\f.txt
                            // give D:\b\x\f.txt.
                            var destination = fileToCopy.Replace(sourceDestination.Key, sourceDestination.Value);
                            Logger.Log(Level.Info, "Copying {0} to {1}", fileToCopy, destination);

                            // A subfolder is created for each nested file, because the top folders
                            // alone do not cover deeper paths.
                            var folder = mFileAndDirectoryManager.GetContainingFolder(destination);
                            if (!mFileAndDirectoryManager.DirectoryExists(folder))
                                mFileAndDirectoryManager.CreateDirectory(folder);

                            // Passing true allows existing destination files to be overwritten.
                            mFileAndDirectoryManager.Copy(fileToCopy, destination, true);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "Folder {0} doesn't exist.", sourceDestination.Key);
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(Level.Error, "UnauthorizedAccessException caught while attempting to migrate files: {0}", ex);
                mErrors.AppendLine("Couldn't copy necessary files. Access to the path is denied. Please click Retry, and if the problem persists check the log for more details.");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to migrate files: {0}", ex);
                mErrors.AppendLine("An error occurred while attempting to copy necessary files. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(Level.Debug, "Finished MigrateFilesTask");
        }

        /// <summary>
        /// Without a searchoption parameter, the search covers all subfolders.
        /// </summary>
        private SearchOption GetSearchOption(SearchOption defaultSearchOption = SearchOption.AllDirectories)
        {
            if (Parameters == null || !Parameters.Any())
                return defaultSearchOption;

            var searchOption = Parameters.FirstOrDefault(param => param.Key == "searchoption");

            if (searchOption == null)
                return defaultSearchOption;

            return Utility.ConvertToEnum<SearchOption>(searchOption.Value);
        }
        
        /// <summary>
        /// Defaults to false when the parameter is missing or no parameters exist.
        /// </summary>
        private bool GetDeleteBeforeCopyOption(bool deletebeforecopy = false)
        {
            if (Parameters == null || !Parameters.Any())
                return deletebeforecopy;

            var deletebeforecopy2 = Parameters.FirstOrDefault(param => param.Key == "deletebeforecopy");

            if (deletebeforecopy2 == null)
                return deletebeforecopy;

            return deletebeforecopy2.Value.ConvertTo<bool>();
        }

        private void InitializeParameters()
        {
            mSourceDestination.Clear();

            // Every other key is read as a source path and its value as the destination path.
            // Path.GetFullPath resolves relative paths against the process's current directory. If
            // two keys resolve to the same full path, Dictionary.Add throws ArgumentException,
            // which Process catches before anything is copied.
            foreach (TaskParameter parameter in Parameters.Where(param => param.Key != "searchoption" && param.Key != "deletebeforecopy"))
            {
                mSourceDestination.Add(Path.GetFullPath(parameter.Key.ExpandEnvironmentAndSpecialFolders()), Path.GetFullPath(parameter.Value.ExpandEnvironmentAndSpecialFolders()));
            }
        }

    }
}
