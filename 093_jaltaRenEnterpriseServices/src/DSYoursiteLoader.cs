/*
 * Loads the DSYourSite configuration dataset, either live from the enterprise config service or
 * from local fallbacks when that fails. The service path logs in if needed, calls SyncYourSite and
 * hands back the data only when it carries no errors; every failure is logged and turned into
 * null. The disk path tries the "DSYourSite" entry of DataSetCache first, then backup files in
 * Common.BackupDir from newest to oldest, all loading into one dataset that each loader clears
 * before filling. A load counts as a success only when tblEnterpriseConfig_Node ends up with at
 * least one row.
 */
namespace jaltaRen.EnterpriseServices
{
	#region using

	using System;
	using System.IO;
	using System.Collections;
	using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using jaltaRen.EnterpriseServices.Client;
		using jaltaRen.EnterpriseServices.Client.Configuration;
    using jaltaRen.EnterpriseServices.Configuration.Types;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Data;
    using jaltaRen.BAL;
    using jaltaRen.BAL.Settings;
    using jaltaRen.EnterpriseServices.IO;

    using jaltaRen.Framework.Common.Logging;

	using DS=jaltaRen.EnterpriseServices.Configuration.Types.DSYourSite;
	
    #endregion

    /// <summary>
    /// Carries a message and an optional inner exception straight through to Exception.
    /// </summary>
    public class DSYourSiteInternalDataLoadException : Exception
    {
        public DSYourSiteInternalDataLoadException()
        {
        }

        public DSYourSiteInternalDataLoadException(string mesage)
            : base(mesage)
        {
        }

        public DSYourSiteInternalDataLoadException(string message, Exception exception)
            : base(message, exception)
        {
        }
    }

    public class DSYoursiteLoader
    {
        /// <summary>
        /// Returns null instead of throwing: each failure path logs an error, and any exception is
        /// caught and logged below.
        /// </summary>
        public static DSYourSite GetDSYoursiteUsingConfigService()
        {
            try 
            {
                if (!Authentication.Instance.IsLoggedIn)
                {
                    // Login is tried once; if the instance is still not logged in afterwards, the
                    // method gives up rather than call the service unauthenticated.
                    Authentication.Instance.LoginProcess(Common.EnterpriseIPAddress, true);
                    if (!Authentication.Instance.IsLoggedIn)
                    {
                        Logger.Log(Level.Error, "GetDSYoursiteUsingConfigService - LoginProcess failed: Authentication.Instance.IsLoggedIn is false");
                        return null;
                    }
                }

                // First get our service reference.
                EnterpriseConfigService configService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                if (configService == null)
                {
                    Logger.Log(Level.Error, "GetDSYoursiteUsingConfigService - ServiceFactory.Configuration.CreateEnterpriseConfigService() returned null");
                    return null;
                }

                // Now call the sync method.
                SyncServices.SyncResult<DSYourSite> result = null;

                // The stopwatch is disposed when the using block ends, so the logged time covers
                // only the SyncYourSite call.
                using (new Framework.Common.Utils.DebugStopWatch("GetDSYoursiteUsingConfigService - SyncYourSite Took: "))
                {
                    result = configService.SyncYourSite();
                }
                if (result == null || result.Data == null)
                {
                    Logger.Log(Level.Error, "GetDSYoursiteUsingConfigService - configService.SyncYourSite() returned null");
                    return null;
                }
                // Rows are committed before the check, so the returned dataset has no pending
                // changes; a dataset with row errors or a "LoadingError" extended property is
                // rejected.
                result.Data.AcceptChanges();
                if (result.Data.HasErrors || result.Data.ExtendedProperties.ContainsKey("LoadingError"))
                {
                    Logger.Log(Level.Error, "GetDSYoursiteUsingConfigService - Dataset contains errors");
                    return null;
                }

                Logger.Log(Level.Debug, "GetDSYoursiteUsingConfigService - Loading using the config service succeeded");
                return result.Data;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "GetDSYoursiteUsingConfigService - Loading using the config service failed. Error: {0}", e);
                return null;                
            }
        }

        public static DSYourSite GetDSYoursiteUsingDiskCache()
        {
            DSYourSite tempYoursiteDS = new DSYourSite();

            // The nightly backup is read only when the cache load fails, because ||
            // short-circuits; both fill the same new dataset, and null comes back when both fail.
            if (LoadYoursiteFromDSCache(tempYoursiteDS) || LoadYoursiteFromNightlyBackup(tempYoursiteDS))
                return tempYoursiteDS;
            else
                return null;
        }
        #region loading methods

        /// <summary>
        /// Returns false when the cache holds no "DSYourSite" entry, when the merged copy has no
        /// node rows, or on any exception.
        /// </summary>
        protected static bool LoadYoursiteFromDSCache(DSYourSite dsYoursite)
        {
            try
            {
                Logger.Log(Level.Debug, "LoadYoursiteFromDSCache - Attempting to load using DSCache");
                DataSetCache cache = DataSetCache.GetInstance();

                DataSet tempYoursiteDS = cache.GetDataSet("DSYourSite");
                if (tempYoursiteDS != null)
                {
                    dsYoursite.Clear();
                    // Constraints are switched off before Merge so that rows breaking a dataset
                    // constraint do not make the merge throw.
                    dsYoursite.EnforceConstraints = false;
                    dsYoursite.Merge(tempYoursiteDS);
                    if (dsYoursite.tblEnterpriseConfig_Node.Count == 0)
                    {
                        Logger.Log(Level.Error, "LoadYoursiteFromDSCache - Failed to load from DSCache. Resulting dataset has no nodes.");
                        return false;
                    }

                    Logger.Log(Level.Debug, "LoadYoursiteFromDSCache - Successfully loaded from DSCache");
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "LoadYoursiteFromDSCache  - Failed to load from DSCache. Error: {0}", exception);
            }

            return false;
        }

        protected static bool LoadYoursiteFromNightlyBackup(DSYourSite tempYoursiteDS)
        {
            try
            {
                // May be null when reading the backup directory failed, or empty when no .zip or
                // .xml file is there; both cases are handled below.
                SortedList myFileInfoList = GetNightlyBackupFilenames();

                if (myFileInfoList == null || myFileInfoList.Count == 0)
                {
                    Logger.Log(Level.Error, "LoadYoursiteFromNightlyBackup - Failed to load using the nightly backup: no dbBackup files found");
                    return false;
                }

                // The SortedList is ordered by write time ascending, so walking down from the last
                // index tries the newest file first: with files written at 09:00 and 10:00, the
                // 10:00 file is loaded first, and the loop stops at the first file that loads.
                for (int i = myFileInfoList.Count - 1; i >= 0; i--)
                {
                    FileInfo fileInfo = (FileInfo)myFileInfoList.GetByIndex(i);
                    if (LoadYourSiteFromFile(fileInfo.FullName, tempYoursiteDS))
                        return true;
                }
                Logger.Log(Level.Error, "LoadYoursiteFromNightlyBackup - Failed to load using the nightly backup. Tried all backups!!!");
                return false;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "LoadYoursiteFromNightlyBackup - Failed to load using the nightly backup. Error: {0}", exception);
            }

            return false;
        }

        /// <summary>
        /// Collects every .zip and .xml file in Common.BackupDir, keyed by LastWriteTime; if the
        /// directory cannot be read, the error is logged and null is returned.
        /// </summary>
        protected static SortedList GetNightlyBackupFilenames()
        {
            SortedList myFileInfoList = null;

            try
            {
                DirectoryInfo myDir = new DirectoryInfo(Common.BackupDir);
                List<FileInfo> myList = new List<FileInfo>();

                myList.AddRange(myDir.GetFiles("*.zip"));
                myList.AddRange(myDir.GetFiles("*.xml"));

                myFileInfoList = new SortedList();

                // SortedList.Add throws on a duplicate key, so a file with the same
                // LastWriteTime as another is keyed one tick later.
                foreach (FileInfo info in myList)
                {
                    DateTime key = info.LastWriteTime;
                    // Two files both written at time T end up keyed T and T plus one tick, so both
                    // are kept and their order stays close to the real write order.
                    while (myFileInfoList.ContainsKey(key))
                        key = key.AddTicks(1);
                    myFileInfoList.Add(key, info);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "GetNightlyBackupFilenames - Error finding nightly backup files: {0}", exception);
            }

            return myFileInfoList;
        }

        /// <summary>
        /// Loads one backup file, zipped or plain XML, into the given dataset and returns true only
        /// when it yields node rows; errors are logged and give false.
        /// </summary>
        protected static bool LoadYourSiteFromFile(string fileName, DSYourSite tempYoursiteDS)
        {
            Logger.Log(Level.Debug, "LoadYourSiteFromFile - Attempting to load from cache file {0}", fileName);

            if (!File.Exists(fileName))
            {
                Logger.Log(Level.Error, "LoadYoursiteFromFile - File does not exist: {0}", fileName);
                return false;
            }

            // The assembly's directory gets a trailing backslash so that "temp" can be appended to
            // form the extraction folder beside the executable.
            string baseDir = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName;
            if (!baseDir.EndsWith("\\"))
                baseDir = baseDir + "\\";

            // Clearing here means each backup attempt starts from no rows, even after an earlier
            // file left partial data behind.
            tempYoursiteDS.Clear();
            tempYoursiteDS.EnforceConstraints = false;

            try
            {
                if (fileName.ToLower().EndsWith(".zip"))
                {
                    var baseTempDir = baseDir + "temp";
                    // The old temp folder is deleted recursively first so that BACKUP*.xml files
                    // left by an earlier extraction cannot be picked up.
                    if (Directory.Exists(baseTempDir))
                        Directory.Delete(baseTempDir, true);

                    CompressionManager.UnCompress(fileName, baseTempDir);
                    var dsFile = from f in new DirectoryInfo(baseTempDir).GetFiles("BACKUP*.xml") select f;
                    var firstFile = dsFile.FirstOrDefault();
                    // Only the first BACKUP*.xml file found is merged; an archive with no such
                    // file makes the method return false.
                    if (firstFile != null)
                        tempYoursiteDS.Merge(DataSetUtil.CreateFrom(firstFile.FullName));
                    else
                        return false;
                }
                else
                {
                    using (StreamReader reader = new StreamReader(fileName))
                    {
                        string strXML = reader.ReadToEnd();
                        tempYoursiteDS.ReadXml(new StringReader(strXML));
                    }
                }

                // A file that parses but holds no node rows is treated as a failed load, so the
                // caller moves on to the next older backup.
                if (tempYoursiteDS.tblEnterpriseConfig_Node.Count == 0)
                {
                    Logger.Log(Level.Error, "LoadYourSiteFromFile - Failed to load from file {0}. Resulting dataset has no nodes.", fileName);
                    return false;
                }

                Logger.Log(Level.Debug, "LoadYourSiteFromFile - Successfully loaded from cache file {0}", fileName);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "LoadYourSiteFromFile - Error loading from cache file: {0}\r\n{1}", fileName, exception);
            }

            return false;
        }

        #endregion
    }
}
