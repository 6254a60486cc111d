/*
 * Removes the location tree cache file, whose path comes from the registry utility, and does the
 * file checks and deletion through an IFileAndDirectoryManager. A missing file is not an error. A
 * delete that hits an IOException is retried once. Any other failure becomes a retry message for
 * the user, through mErrors and ConfigureErrorDetail.
 */
using System;
using System.IO;
using System.Threading;
using DraleLio.Installer.Core.Utilities.Registry;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// This task's purpose is to delete the existing location tree cache.
    /// </summary>
    public class DeleteLocationTreeCacheTask : BaseActionTask
    {
        private IRegistryUtility mRegistryUtility;
        private IFileAndDirectoryManager mFileAndDirectoryManager;
        
        public DeleteLocationTreeCacheTask(IRegistryUtility registryUtility, IFileAndDirectoryManager fileAndDirectoryManager)
        {
            mRegistryUtility = registryUtility;
            mFileAndDirectoryManager = fileAndDirectoryManager;
        }

        /// <summary>
        /// The parameterless constructor wires in the concrete RegistryUtility and
        /// FileAndDirectoryManager; the other constructor accepts any implementations.
        /// </summary>
        public DeleteLocationTreeCacheTask() : this(new RegistryUtility(), new FileAndDirectoryManager()) {}

        /// <summary>
        /// Deletes the existing location tree cache.
        /// </summary>
        public override void Process()
        {
            Logger.Log(Level.Info, "Started DeleteLocationTreeCacheTask");
            ClearErrorDetail();

            try
            {
                string locationTreeCachePath = mRegistryUtility.GetLocationTreeCachePath();

                if (mFileAndDirectoryManager.FileExists(locationTreeCachePath))
                {
                    Logger.Log(Level.Info, "Attempting to delete location tree cache at: {0}", locationTreeCachePath);

                    // Resetting the attributes to Normal clears flags such as read-only that would
                    // otherwise make the delete fail.
                    mFileAndDirectoryManager.SetAttributes(locationTreeCachePath, FileAttributes.Normal);

                    // Catch the IOException and try deleting it one more time, the latter should work
                    try
                    {
                        mFileAndDirectoryManager.DeleteFile(locationTreeCachePath);
                    }
                    catch (IOException ioe)
                    {
                        Logger.Log(Level.Warn, "IOException occured while attempting to delete the location tree cache. "
                                               + "Will try to delete it one more time. Exception: {0}", ioe);

                        // Sleep(0) gives up the rest of the thread's time slice before the single
                        // retry. If the second delete also throws, the exception goes to the outer
                        // catch.
                        Thread.Sleep(0);
                        mFileAndDirectoryManager.DeleteFile(locationTreeCachePath);
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "Location tree cache was not found. Nothing to delete.");
                }
            }
            catch (Exception e)
            {
                // Reached for any failure: a failed path lookup, a non-IO exception from the first
                // delete, or a failure of the second delete.
                Logger.Log(Level.Error, "An exception occured while trying to delete the location tree cache: {0}", e);

                mErrors.AppendLine("There was an error while trying to delete the location tree cache. Please click Retry, and if the problem persists check the log for more details.");
            }

            ConfigureErrorDetail();
            Logger.Log(Level.Info, "Finished DeleteLocationTreeCacheTask");
        }
    }
}
