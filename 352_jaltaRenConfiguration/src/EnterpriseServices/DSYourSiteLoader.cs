/*
 * Loads the site configuration dataset in one of two ways, each a public entry point. The service
 * route logs in if needed and asks the enterprise configuration service to sync the dataset. The
 * disk route first tries the in-process dataset cache, then falls back to backup files, newest
 * first, trying at most three. Both public entry points log what went wrong and return null on
 * failure. The disk attempts share one dataset instance, and each attempt clears and refills it,
 * so partial rows from a failed attempt never reach the next one.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.Configuration.EnterpriseServices
{
	public class DSYoursiteLoader
	{
        /// <summary>
        /// GetDSYoursiteUsingConfigService
        /// </summary>
        public static DSYourSite GetDSYoursiteUsingConfigService()
        {
            // Any exception from login, service creation or the sync is logged and turned into a
            // null result by the catch below.
            try
            {
                // Authenticate to the enterprise
                if (!Authentication.Instance.IsLoggedIn)
                {
                    // LoginProcess runs only when there is no session, and its success is judged
                    // solely by reading IsLoggedIn again afterwards.
                    Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
                    if (!Authentication.Instance.IsLoggedIn)
                    {
                        Logger.Log(Framework.Common.Logging.Level.Error, "GetDSYoursiteUsingConfigService - LoginProcess failed: Authentication.Instance.IsLoggedIn is false");
                        return null;
                    }
                }

                // Create the enterprise configuration service
                Client.Configuration.EnterpriseConfigService configService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                if (configService == null)
                {
                    Logger.Log(Framework.Common.Logging.Level.Error, "GetDSYoursiteUsingConfigService - ServiceFactory.Configuration.CreateEnterpriseConfigService() returned null");
                    return null;
                }

                // Load the dataset
                SyncResult<DSYourSite> syncResults = null;
                // The stopwatch scope wraps only the SyncYourSite call, so login and service
                // creation fall outside the measured time.
                using (new DebugStopWatch("GetDSYoursiteUsingConfigService - SyncYourSite Took: "))
                    syncResults = configService.SyncYourSite();
                // A null result and a result with null Data both count as failure.
                if (syncResults == null || syncResults.Data == null)
                {
                    Logger.Log(Framework.Common.Logging.Level.Error, "GetDSYoursiteUsingConfigService - configService.SyncYourSite() returned null");
                    return null;
                }

                // Look for schema errors
                syncResults.Data.AcceptChanges();
                // The dataset is rejected if any row reports errors, or if its extended properties
                // contain a LoadingError key at all, whatever that key's value.
                if (syncResults.Data.HasErrors || syncResults.Data.ExtendedProperties.ContainsKey("LoadingError"))
                {
                    Logger.Log(Framework.Common.Logging.Level.Error, "GetDSYoursiteUsingConfigService - Dataset contains errors");
                    return null;
                }
                Logger.Log(Framework.Common.Logging.Level.Info, "GetDSYoursiteUsingConfigService - Loading using the config service succeeded");
                return syncResults.Data;
            }
            catch (Exception e)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, "GetDSYoursiteUsingConfigService - Loading using the config service failed. Error: {0}", e);
            }
            return null;
        }

        /// <summary>
        /// GetDSYoursiteUsingDiskCache
        /// </summary>
        public static DSYourSite GetDSYoursiteUsingDiskCache()
        {
            // One fresh dataset is shared by both attempts; because || short-circuits, the backup
            // route runs only when the cache load returns false.
            DSYourSite dsYoursite = new DSYourSite();
            if (LoadYoursiteFromDSCache(dsYoursite) || LoadYoursiteFromNightlyBackup(dsYoursite))
                return dsYoursite;
            return null;
        }

        /// <summary>
        /// Helper method to load the yoursite using the DSCache
        /// </summary>
        protected static bool LoadYoursiteFromDSCache(DSYourSite dsYoursite)
        {
			try
			{
				// Try to reload the site configuration from the DS Cache
		        Logger.Log(Framework.Common.Logging.Level.Info, "LoadYoursiteFromDSCache - Attempting to load using DSCache");
				DataSet ds = DataSetCache.GetInstance().GetDataSet("DSYourSite");
				if (ds != null)
				{
					// Clear removes rows left by an earlier use of the same instance. Turning
					// constraints off lets Merge accept rows that break keys or relations instead
					// of throwing.
					dsYoursite.Clear();
					dsYoursite.EnforceConstraints = false;
					dsYoursite.Merge(ds);
					// A merge that leaves zero node rows still counts as failure, so an empty
					// cached dataset is never returned.
					if (((DSYourSite)dsYoursite).tblEnterpriseConfig_Node.Count == 0)
					{
						Logger.Log(Framework.Common.Logging.Level.Error, "LoadYoursiteFromDSCache - Failed to load from DSCache. Resulting dataset has no nodes.");
						return false;
					}
					Logger.Log(Framework.Common.Logging.Level.Info, "LoadYoursiteFromDSCache - Successfully loaded from DSCache");
					return true;
				}
				else
					Logger.Log(Framework.Common.Logging.Level.Error, "LoadYoursiteFromDSCache  - Failed to load from DSCache. mCache.GetDataSet() returned NULL");
			}
			catch (Exception e)
			{
                Logger.Log(Framework.Common.Logging.Level.Error, "LoadYoursiteFromDSCache  - Failed to load from DSCache. Error: {0}", e);
			}
			return false;
        }

        /// <summary>
        /// Helper method to load the yoursite using the nightly backup file 
        /// </summary>
        /// <param name="tempYoursiteDS">DSYourSite </param>
        protected static bool LoadYoursiteFromNightlyBackup(DSYourSite tempYoursiteDS)
        {
			try
			{
                // Null here means the directory scan threw; an empty list means no file matched
                // either pattern.
                SortedList dbBackupFiles = GetNightlyBackupFilenames();
				if (dbBackupFiles == null || dbBackupFiles.Count == 0)
				{
					Logger.Log(Framework.Common.Logging.Level.Error, "LoadYoursiteFromNightlyBackup - Failed to load using the nightly backup: no dbBackup files found");
					return false;
				}
				// Counts only failed loads, so the cap of three below applies to files actually
				// tried.
				int backupsAttempted = 0;
				// backups are sorted in ascending order. Start with most recent 
				for (int i = dbBackupFiles.Count - 1; i >= 0; i--)
				{
					// Keys are write times in ascending order, so the last index is the newest
					// file. Example: with five backups, indexes 4, 3 and 2 are tried; after the
					// third failure the loop breaks and 1 and 0 are never read.
					if(LoadYourSiteFromFile(((FileInfo)dbBackupFiles.GetByIndex(i)).FullName, tempYoursiteDS))
						return true;
					else
					{
						backupsAttempted++;
						if (backupsAttempted >= 3)
							break;	// if tried 3 times and failed, don't try again
					}
				}
				Logger.Log(Framework.Common.Logging.Level.Error, "LoadYoursiteFromNightlyBackup - Failed to load using the nightly backup. Backups attempted:["+backupsAttempted.ToString()+"]");
				return false;
			}
			catch (Exception e)
			{
                Logger.Log(Framework.Common.Logging.Level.Error, "LoadYoursiteFromNightlyBackup - Failed to load using the nightly backup. Error: {0}", e);
			}
			return false;
        }

        // gets in ascending order 
		protected static SortedList GetNightlyBackupFilenames()
		{
            // Stays null if the scan throws, for example when the backup directory does not exist.
            SortedList dbBackupFiles = null;
            try
            {
                DirectoryInfo info = new DirectoryInfo(jaltaRen.BAL.Settings.Common.BackupDir);
                List<FileInfo> backupFiles = new List<FileInfo>();
                // Zip and plain XML backups go into one list and are ordered only by write time,
                // whatever their extension.
                backupFiles.AddRange(info.GetFiles("BACKUP_*.zip"));
                backupFiles.AddRange(info.GetFiles("BACKUP_*.xml"));

                // Sort the backup files by the date they were created
                dbBackupFiles = new SortedList();
                foreach (FileInfo fileInfo in backupFiles)
                {
                    // SortedList rejects duplicate keys, so a tied time is bumped one tick at a
                    // time. Two files written at 10:00:00 get keys 10:00:00 and 10:00:00 plus one
                    // tick, and the file met second in the list sorts as the newer.
                    DateTime key = fileInfo.LastWriteTime;
                    while (dbBackupFiles.ContainsKey(key))
                        key = key.AddTicks(1);
                    dbBackupFiles.Add(key, fileInfo);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, "GetNightlyBackupFilenames - Error finding nightly backup files: {0}", e);
            }
            return dbBackupFiles;
		}

        /// <summary>
        /// Helper method to load the yoursite from a backup file 
        /// </summary>
        protected static bool LoadYourSiteFromFile(string fileName, DSYourSite tempYoursiteDS)
        {
			Logger.Log(Framework.Common.Logging.Level.Info, "LoadYourSiteFromFile - Attempting to load from cache file {0}", fileName);

            // Check for file existence
            if (!File.Exists(fileName))
            {
                Logger.Log(Framework.Common.Logging.Level.Error, "LoadYoursiteFromFile - File does not exist: {0}", fileName);
                return false;
            }

			// Get directory
			string directory = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
			if (!directory.EndsWith("\\"))
				directory += "\\";

			// Read in the backup file
			tempYoursiteDS.Clear();
			// Clearing and disabling constraints happen before the try, so every file is read into
			// an empty dataset that will not throw on key or relation violations.
			tempYoursiteDS.EnforceConstraints = false;
			try
			{
				// ToLower makes the extension check case-insensitive, so ".ZIP" takes the unzip
				// path too.
				if (fileName.ToLower().EndsWith(".zip"))
				{
					// unzip to a temporary directory and read the file contents
					string tempUnzipDir = directory + "temp";
					// delete temp directory first, just in case there's something in it already
					if(Directory.Exists(tempUnzipDir))
						Directory.Delete(tempUnzipDir, true);
					
					// The folder was deleted recursively just before this, so only files from this
					// archive can match below.
					CompressionManager.UnCompress(fileName, tempUnzipDir);

                    // Only the first BACKUP*.xml found is read, with its schema inferred from the
                    // XML. No match returns false without logging.
                    FileInfo fiYourSite = new DirectoryInfo(tempUnzipDir).GetFiles("BACKUP*.xml").FirstOrDefault();
                    if (fiYourSite != null)
						tempYoursiteDS.ReadXml(fiYourSite.FullName, XmlReadMode.InferSchema);
					else 	// couldn't find the backup file
						return false;
				}
				else
				{
					// Plain XML backups are read whole into memory and parsed from that string.
					using (StreamReader sr = new StreamReader(fileName))
					{
						string fileContents = sr.ReadToEnd();
						tempYoursiteDS.ReadXml(new StringReader(fileContents));
					}
				}
				// As with the cache load, a file that yields no node rows counts as failure, and
				// the caller moves on to the next older backup.
				if(tempYoursiteDS.tblEnterpriseConfig_Node.Count == 0)
				{
                    Logger.Log(Framework.Common.Logging.Level.Error, "LoadYourSiteFromFile - Failed to load from file {0}. Resulting dataset has no nodes.", fileName);
					return false;
				}
                Logger.Log(Framework.Common.Logging.Level.Info, "LoadYourSiteFromFile - Successfully loaded from cache file {0}", fileName);
				return true;
			}
			catch (Exception e)
			{
                Logger.Log(Framework.Common.Logging.Level.Error, "LoadYourSiteFromFile - Error loading from cache file: {0}\r\n{1}", fileName, e);
			}
			return false;
		}
    }
}
