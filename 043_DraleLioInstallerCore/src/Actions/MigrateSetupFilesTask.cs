/*
 * Copies the installer's own setup folders and files into a PFInstallerSetupFiles folder under the
 * install directory. The source is the folder that GetParentDirectoryName returns for the running
 * assembly's directory. Top-level source folders and files are chosen when their lowercased names
 * contain any configured setup name. Folders are copied with all their contents, and files from
 * the top level only. A single file that fails to copy is collected and reported as a count, while
 * any other failure stops the migration with a general error.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DraleLio.Installer.Core.Actions
{
    public class MigrateSetupFilesTask : BaseActionTask
    {
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        public MigrateSetupFilesTask(IFileAndDirectoryManager aFileAndDirectoryManager)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
        }

        public MigrateSetupFilesTask() : this(new FileAndDirectoryManager()) { }

        public override void Process()
        {
            ClearErrorDetail();

            // The return comes before the try block, so in uninstall mode the error detail is
            // cleared but not configured.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Debug, "Uninstall mode detected.  Bypassing MigrateSetupFiles task.");
                return;
            }

            try
            {
                var sourceDir = mFileAndDirectoryManager.GetParentDirectoryName(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName);
                var destinationDir = Path.Combine(SettingsCommonWrapper.InstallDir, "PFInstallerSetupFiles\\");

                Logger.Log(Level.Debug, "migrating installer setup files from {0} to {1}", sourceDir, destinationDir);

                if (!mFileAndDirectoryManager.DirectoryExists(destinationDir))
                {
                    mFileAndDirectoryManager.CreateDirectory(destinationDir);
                }
                else
                {
                    Logger.Log(Level.Debug, "migration destination already exists... preparing for overwrite");

                    // When the destination already exists, setting its files to Normal clears
                    // attributes such as read-only, so the overwriting copies below can replace
                    // them.
                    foreach (var file in mFileAndDirectoryManager.GetFiles(destinationDir))
                    {
                        mFileAndDirectoryManager.SetAttributes(file, FileAttributes.Normal);
                    }
                }

                // This list collects failures from both the folder pass and the file pass, for the
                // single summary message.
                var filesFailedToCopy = new List<string>();

                var directoryNamesToCopy = DefaultSettingsWrapper.SetupFolderNames.Cast<string>().ToList();

                foreach (var folder in mFileAndDirectoryManager.GetDirectories(sourceDir, "*.*", SearchOption.TopDirectoryOnly))
                {
                    // The match is a lowercase substring test on the folder name, so a configured
                    // name "Tools" also selects a folder named "MyTools".
                    if (directoryNamesToCopy.Select(name => name.ToLower()).Any(Path.GetFileName(folder.ToLower()).Contains))
                    {
                        // Destination paths are built by replacing the sourceDir text with
                        // destinationDir.
                        var destination = folder.Replace(sourceDir, destinationDir);

                        if (!mFileAndDirectoryManager.DirectoryExists(destination))
                            mFileAndDirectoryManager.CreateDirectory(destination);

                        // Each file has its own try, so one failure is recorded and the remaining
                        // files are still copied.
                        foreach (var file in mFileAndDirectoryManager.GetFiles(folder, "*.*", SearchOption.AllDirectories))
                        {
                            try
                            {
                                var fileDest = file.Replace(sourceDir, destinationDir);
                                var fileDir = mFileAndDirectoryManager.GetContainingFolder(fileDest);

                                if (!mFileAndDirectoryManager.DirectoryExists(fileDir))
                                    mFileAndDirectoryManager.CreateDirectory(fileDir);

                                mFileAndDirectoryManager.Copy(file, fileDest, true);
                            }
                            catch (Exception ex)
                            {
                                filesFailedToCopy.Add(file);
                                Logger.Log(Level.Error, "Could not copy {0} , Exception caught: {1}", file, ex);
                            }
                        }
                    }
                }

                var fileNamesToCopy = DefaultSettingsWrapper.SetupFileNames.Cast<string>().ToList();

                foreach (var file in mFileAndDirectoryManager.GetFiles(sourceDir, "*.*", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        // Top-level files use the same substring rule against the configured file
                        // names; subfolder files are copied only through the folder pass above.
                        if (fileNamesToCopy.Select(name => name.ToLower()).Any(Path.GetFileName(file.ToLower()).Contains))
                        {
                            var destination = file.Replace(sourceDir, destinationDir);
                            var destinationFolder = mFileAndDirectoryManager.GetContainingFolder(destination);

                            if (!mFileAndDirectoryManager.DirectoryExists(destinationFolder))
                                mFileAndDirectoryManager.CreateDirectory(destinationFolder);

                            mFileAndDirectoryManager.Copy(file, destination, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        filesFailedToCopy.Add(file);
                        Logger.Log(Level.Error, "Could not copy {0} , Exception caught: {1}", file, ex);
                    }
                }

                // Partial failures still count as an error, reported to the user as a count, with
                // the full list in the log.
                if (filesFailedToCopy.Any())
                {
                    mErrors.AppendLine($"{filesFailedToCopy.Count} files failed to copy. Please click Retry, and if the problem persists check the log for more details.");
                    Logger.Log(Level.Error, "The following files failed to copy: {0}", string.Join(",", filesFailedToCopy));
                }
            }
            catch (Exception ex)
            {
                // This catches failures outside the per-file blocks, such as listing folders,
                // setting attributes or creating the destination root, and those stop the rest of
                // the migration.
                mErrors.AppendLine(@"There was an error while attempting to migrate the installer setup files. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.Error, "Exception caught while attempting to migrate setup files: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Debug, "installer migration complete.");
        }

        private static bool AreWeRunningFromInstallDirectory()
        {
            var setupDestinationDir = Path.Combine(SettingsCommonWrapper.InstallDir, "PFInstaller");
            // The comparison ignores case, so paths that differ only in letter case count as the
            // same folder.
            return string.Compare(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, setupDestinationDir, StringComparison.InvariantCultureIgnoreCase) == 0;
        }
    }
}
