/*
 * Removes two leftover restore XML files, ExcludeTables.xml and tables.xml, from the enterprise
 * services web location reported by the registry utility. Each file goes through DeleteFile, which
 * clears its attributes, retries once on an IOException and records any failure in mErrors instead
 * of throwing. Because of this, the second file is still tried when deleting the first one fails.
 */
using System;
using System.IO;
using System.Threading;
using DraleLio.Installer.Core.Utilities.Registry;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    public class DeleteOld4568RestoreXMLFiles : BaseActionTask
    {
        private IRegistryUtility mRegistryUtility;
        private IFileAndDirectoryManager mFileAndDirectoryManager;

        private string BackupPre45ExclusionFileName = "ExcludeTables.xml";
        private string BackupPre45FileName = "tables.xml";


        public DeleteOld4568RestoreXMLFiles(IRegistryUtility registryUtility, IFileAndDirectoryManager fileAndDirectoryManager)
        {
            mRegistryUtility = registryUtility;
            mFileAndDirectoryManager = fileAndDirectoryManager;
        }
        public DeleteOld4568RestoreXMLFiles() :
            this(new RegistryUtility(), new FileAndDirectoryManager())
        { }

        public override void Process()
        {
            Logger.Log(Level.Info, "Started DeleteOld4568RestoreXMLFiles");
            ClearErrorDetail();

            // This lookup and the Path.Combine calls are outside any try block, so if one throws,
            // for example ArgumentNullException from a null location, the exception leaves Process
            // and ConfigureErrorDetail is not reached.
            string enterpriseServicesWebLocation = mRegistryUtility.GetEnterpriseServicesWebLocation();

            string currentRestoreFilePath = Path.Combine(enterpriseServicesWebLocation, BackupPre45ExclusionFileName);
            DeleteFile(currentRestoreFilePath);

            currentRestoreFilePath = Path.Combine(enterpriseServicesWebLocation, BackupPre45FileName);
            DeleteFile(currentRestoreFilePath);

            ConfigureErrorDetail();
            Logger.Log(Level.Info, "Finished DeleteOld4568RestoreXMLFiles");
        }

        private void DeleteFile(string cacheFile)
        {
            try
            {
                if (!String.IsNullOrEmpty(cacheFile) && mFileAndDirectoryManager.FileExists(cacheFile))
                {
                    Logger.Log(Level.Info, "Attempting to delete file at: {0}", cacheFile);
                    // Setting Normal clears flags such as ReadOnly that would otherwise make the
                    // delete fail.
                    mFileAndDirectoryManager.SetAttributes(cacheFile, FileAttributes.Normal);
                    try
                    {
                        mFileAndDirectoryManager.DeleteFile(cacheFile);
                    }
                    catch (IOException e)
                    {
                        Logger.Log(Level.Warning, "IOException occured while attempting to delete the file. Will try to delete it one more time. Exception: {0}", e);
                        // Sleep(0) only gives up the rest of the time slice and does not wait a
                        // fixed time; if the second attempt also fails, the outer catch records
                        // it.
                        Thread.Sleep(0);
                        mFileAndDirectoryManager.DeleteFile(cacheFile);
                    }
                }
                else
                {
                    // Also reached for a null or empty path.
                    Logger.Log(Level.Info, "Old 4.5.6.8 Restore file does not exist. Nothing to delete.");
                }

            }
            catch (Exception e)
            {
                Logger.Log(Level.Severe, "An exception occured while trying to delete old 4.5.6.8 restore XMLFiles: {0} -> {1}", cacheFile, e.ToString());
                mErrors.AppendLine("There was an error while trying to delete old 4.5.6.8 restore XMLFiles. Please click Retry, and if the problem persists check the log for more details.");
            }
        }
    }
}
