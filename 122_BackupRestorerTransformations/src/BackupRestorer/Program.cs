/*
 * Backs up and restores a server's configuration database together with the files that belong to
 * it, and also runs a Call Accounting table upgrade and an MCC-only backup. Main parses
 * /Name:Value arguments into the shared case-insensitive mParameters dictionary, picks a handler
 * from mModeMap and returns 0 on success or -1 on failure. A backup fills a DataSet from the
 * database, writes it as XML into a Temp folder alongside copies of compiled workflows, media,
 * reports, templates and other folders, and zips that folder. A restore unpacks a zip package or
 * takes a plain XML file, copies the packaged files back to their install folders, transforms the
 * data to the current schema and writes it to the database, then runs post-restore fixes. Static
 * fields hold state across these calls: the parsed parameters, the write-to-dir and validation
 * flags, lazily cached directories, and the compiled-workflow snapshot that restore copies back
 * when it fails.
 */
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BackupRestorer.Properties;
using BackupRestorer.Transformations;
using Csla;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32.SafeHandles;
using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Sql;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using ZetaLongPaths.Native;
using ZetaLongPaths;

namespace BackupRestorer
{
   public class Program
   {
      /// <summary>
      /// Prefix of the embedded resource names. Enable/DisableQueuingUpCleanupRequests join it with
      /// the script names below, so the enable script is looked up as
      /// "BackupRestorer.Resources.EnableQueuingUpCleanupRequests.sql".
      /// </summary>
      public static readonly string cASSEMBLYRESOURCESNAME = "BackupRestorer.Resources.";
      public static readonly string cDisableQueuingUpCleanupRequests = "DisableQueuingUpCleanupRequests.sql";
      public static readonly string cEnableQueuingUpCleanupRequests = "EnableQueuingUpCleanupRequests.sql";

      /// <summary>
      /// Folder markers with two uses. After Trim('\\') they name subfolders inside the backup
      /// package. On restore, CopyFile looks for them inside an extracted file's directory path to
      /// decide which install folder the file goes back to.
      /// </summary>
      private const string cWorkflow = @"\Workflow\";
      private const string cFlex = @"\Flex";
      private const string cMedia = @"\Media\";
      private const string cFreeSwitch = @"\FreeSwitch\";
      private const string cSpeechGrammar = @"\SpeechGrammar\";
      private const string cReplyTemplates = @"\Reply Templates";
      private const string cSmsService = @"\Services\";
      private const string cProfilePhotos = @"\Profile Photos\";
      /// <summary>
      /// Profile photos are read from this folder during backup into "Profile Photos" in the
      /// package, and restored back into it from the same package folder.
      /// </summary>
      private static readonly string mProfilePhotosDir = Path.Combine(Common.InstallDir, "WebSites/RenvoVik/uploads");
      private const string cXmlExtension = ".xml";
      /// <summary>
      /// On backup this file lands in Temp\Services\SmsService. On restore it is copied back only
      /// when the request does not pacify the database.
      /// </summary>
      private static readonly string cSmsConfigFilePath = Path.Combine(Common.InstallDir, @"Services\SmsService\SmsConfig.xml");
      /// <summary>
      /// Set when a changeDir argument is given. A restore then transforms the data and writes
      /// PostTransform.xml, but skips every database step, the post-restore operations and the
      /// final validation.
      /// </summary>
      private static bool mWriteToDir;
      private static bool mValidateWorflow;
      /// <summary>
      /// Root folder for restore extraction, under the machine-wide application data folder. Both
      /// local packages and client-supplied bytes are unpacked here, and DeleteTempData removes the
      /// whole folder after every restore.
      /// </summary>
      private static readonly string cRestoreTempDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RestoreTemp");
      /// <summary>
      /// An empty string means "not resolved yet" for the lazy getters below. Null is never used as
      /// that marker.
      /// </summary>
      private static string mBackupFilesDirectory = String.Empty;
      private static string mTempBackupDirectory = String.Empty;
      private static string mVersion5TransformControlFileLocation;
      /// <summary>
      /// Report tables whose rows point at tblReport_Base through FKBaseReport. The backup replaces
      /// their queries with a join to tblReport_Base, so only rows belonging to kept base reports
      /// are saved.
      /// </summary>
      private static readonly List<string> mReportReferenceTables = new List<string> { "tblReport_Custom_BenefitAndProvider", "tblReport_Custom_BrimeRa4Sight", "tblReport_Custom_BusinessLinePerformanceByPeriod", "tblReport_Custom_BusinessLinePerformanceByQueue", "tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue", "tblReport_Custom_DNISGroupbyAreaCodebyDNIS", "tblReport_Custom_BRIRERAAgentGroupDataReport", "tblReport_Custom_BRIRERAQueueGroupDataReport", "tblReport_Custom_TelreVo", "tblReport_SingleDevice", "tblReport_SingleDeviceStartEndDate", "tblReport_SingleGUIDDevice", "tblReport_SingleGUIDDeviceStartEndDate", "tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice", "tblReport_Standard", "tblReport_SubmitRDLReport", "tblReport_SubmitFlexibleReport" };
      /// <summary>
      /// Keys compare case-insensitively, so "/Mode:Restore" and "/mode:restore" set the same
      /// entry. A repeated name overwrites the earlier value.
      /// </summary>
      private static readonly IDictionary<string, string> mParameters = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
      /// <summary>
      /// Maps each mode name to its handler. The lambdas defer building the request object from
      /// mParameters until that mode is actually chosen; any other mode name makes Main log an
      /// error and return -1.
      /// </summary>
      private static readonly IDictionary<string, Func<int>> mModeMap = new Dictionary<string, Func<int>>(StringComparer.InvariantCultureIgnoreCase) { { "backup", () => PerformBackup(CreateBackupRequest()) }, { "mccbackup", () => PerformMccBackup(CreateBackupRequest()) }, { "restore", () => PerformRestore(CreateRestoreRequest()) }, { "caupgrade", () => PerformCaUpgrade(ExtractCaTableNames()) } };
      /// <summary>
      /// The folder name contains a GUID created once per process, so a snapshot left behind by an
      /// earlier run never collides with this run's snapshot.
      /// </summary>
      private static readonly string mWorkflowBackupDir = Path.Combine(Common.InstallDir, $"CompiledWorkflows_{Guid.NewGuid()}");
      /// <summary>
      /// Timeout for bulk deletes, stored procedures and foreign-key re-creation, which can outlast
      /// a default command timeout on large tables.
      /// </summary>
      private static readonly TimeSpan mLongRunningCommandTimeout = TimeSpan.FromMinutes(15);
      /// <summary>
      /// Set only by GetRestoreData for local .zip restores. PerformRestore copies it back over the
      /// compiled workflows when the restore fails and deletes it at the end. For XML or
      /// client-supplied restores it stays null, so no rollback of compiled workflows happens.
      /// </summary>
      private static DirectoryInfo mCompiledWorkflowBackup;

      private static string TempBackupDirectory
      {
         get
         {
            // Resolved on the first read and then cached, so a later change to
            // BackupFilesDirectory does not move it. Example: a backup directory of D:\Backups
            // gives D:\Backups\Temp.
            if (mTempBackupDirectory == String.Empty)
            {
               mTempBackupDirectory = Path.Combine(BackupFilesDirectory, "Temp");
            }
            return mTempBackupDirectory;
         }
      }
      private static string BackupFilesDirectory
      {
         get
         {
            // When empty, either because no changeDir was given or because Main set it to empty,
            // this falls back to the service's configured backup directory and caches that value.
            if (mBackupFilesDirectory == string.Empty)
            {
               mBackupFilesDirectory = EnterpriseConfigService.m_BackupFilesDirectory;
            }
            return mBackupFilesDirectory;
         }
         set { mBackupFilesDirectory = value; }
      }
      private static string Version5TransformControlFileLocation
      {
         // Null means "use the installed setting". Main sets it to an empty string when changeDir
         // is given, so the getter then returns empty rather than the configured location.
         get { return mVersion5TransformControlFileLocation ?? SettingsManager.Instance.GetSettings().ESConfigurationSettings.Version5TransformControlFileLocation; }
         set { mVersion5TransformControlFileLocation = value; }
      }


      /// <summary>
      /// Runs one mode and returns its code: 0 for success, -1 for any exception, an unknown mode
      /// or the help text. Exceptions never escape Main; they are logged instead.
      /// </summary>
      public static int Main(string[] aArgs)
      {
         int lReturnCode;

         try
         {
            // Logging is set up before anything else so that failures during argument parsing or
            // mode dispatch are still recorded.
            Logger.Detailed.SetupStandardLogging(jaltaRen.BAL.Settings.Common.LogsDir, Level.Debug);
            // Sets the code page SharpZipLib uses for entry names that carry no Unicode flag. This
            // affects both CreateZipFile on backup and ExtractZipFile on restore.
            ZipConstants.DefaultCodePage = 850;

            var lBuider = new StringBuilder();
            aArgs.ForEach(aString => lBuider.AppendFormat("{0} ", aString));
            Log(Level.Info, $"Running with command line arguments {lBuider}");

            BackupRestorer.Properties.Settings.Default.WatchConfiguration();

            // With no arguments at all, the help flag is forced, so Main prints usage and returns
            // -1.
            if (aArgs.Length == 0)
            {
               //Running from application panel
               mParameters["help"] = "true";
            }
            else
            {
               ParseArgs(aArgs);
            }

            if (!ShowHelp())
            {
               // Convert.ChangeType turns strings such as "true" or "False" into a bool. Any other
               // text falls back to false through QueryParam.
               mValidateWorflow = QueryParam("ValidateWorkflow", false);
               // Example: /changeDir:D:\Out makes D:\Out the backup directory and switches on
               // write-to-dir mode. It also blanks the Version5 transform location, so the
               // transform receives an empty config path instead of the installed setting.
               BackupFilesDirectory = QueryParam("changeDir", string.Empty);
               if (mBackupFilesDirectory != string.Empty)
               {
                  mWriteToDir = true;
                  Version5TransformControlFileLocation = String.Empty;
               }

               // Without a mode argument the program performs a full backup.
               string lMode = QueryParam("mode", "backup");
               if (mModeMap.ContainsKey(lMode))
               {
                  lReturnCode = mModeMap[lMode]();
               }
               else
               {
                  Log(Level.Error, $"Unrecognized mode {lMode}");
                  lReturnCode = -1;
               }
            }
            else
            {
               Console.WriteLine("Performs a configuration backup or restore.");
               Console.WriteLine("Parameters all must be in the form of /[Name]:[Value]");
               Console.WriteLine("Accepts mode {backup/mccbackup/restore/caupgrade}, silent {true/false} and all the properties of the associated request class");
               // Showing help counts as a failed run, so callers see -1.
               lReturnCode = -1;
            }
         }
         catch (Exception ex)
         {
            Log(Level.Error, ex.ToString());
            lReturnCode = -1;
         }

         Log(Level.Info, $"Finished with return code {lReturnCode}");

         // The "silent" parameter defaults to true, so the program waits for a key press only when
         // /silent:false is given.
         if (!IsSilent())
         {
            Console.WriteLine("Press any key to quit.");
            Console.ReadKey();
         }
         // Blocks until queued log entries are written, so the final return-code message is not
         // lost when the process exits.
         Logger.Detailed.WaitUntilFinishedProcessing();
         return lReturnCode;
      }

      public static void ResetBackupRestorer()
      {
         // Clears only the parsed parameters. mWriteToDir, mValidateWorflow, the cached
         // directories and the workflow snapshot keep their values.
         mParameters.Clear();
      }

      /// <summary>
      /// Empties a directory but keeps the directory itself. Files go first, then each subdirectory
      /// is emptied recursively and removed. A file or folder that throws
      /// UnauthorizedAccessException is skipped with a warning. Any other exception stops the
      /// remaining work and is logged, so this method never throws; a null source does nothing.
      /// </summary>
      public static void DeleteDirectoryContents(System.IO.DirectoryInfo source)
      {
         try
         {
            if (source != null)
            {
               foreach (var file in source.GetFiles())
               {
                  try
                  {
                     file.Delete();
                  }
                  catch (UnauthorizedAccessException ua)
                  {
                     Logger.Log(Level.Warning, "Unable to delete file: {0} with error: {1}, moving on ...", file.FullName, ua.Message);
                  }
               }

               foreach (var subDir in source.GetDirectories())
               {
                  // The recursion runs before any subdirectory is deleted so that each one is
                  // already empty. The non-recursive Delete() below fails on a folder that still
                  // has content.
                  DeleteDirectoryContents(subDir);
               }

               foreach (var subDir in source.GetDirectories())
               {
                  try
                  {
                     subDir.Delete();
                  }
                  catch (UnauthorizedAccessException ua)
                  {
                     Logger.Log(Level.Warning, "Unable to delete directory: {0} with error: {1}, moving on ...", subDir.FullName, ua.Message);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            Logger.Log(Level.Warning, "DeleteDirectoryContents: Failed {0}", ex.ToString());
         }
      }

      /// <summary>
      /// Recursively copies source into target, overwriting existing files. Access-denied failures
      /// on single items are logged and skipped. Any other exception ends the copy at that point
      /// and is logged rather than thrown, so callers cannot tell a partial copy from a full one.
      /// </summary>
      public static void CopyDirectory(DirectoryInfo source, DirectoryInfo target)
      {
         try
         {
            Logger.Log(Level.Info, $"Source Directory to Copy: {source} and Target Directory to hold the copy: {target}");
            // The case-insensitive path comparison stops a directory from being copied onto
            // itself. A null source copies nothing.
            if ((source != null) && (source.FullName.ToLower() != target.FullName.ToLower()))
            {
               if (!Directory.Exists(target.FullName))
               {
                  try
                  {
                     Logger.Log(Level.Info, $"Create Directory: {target.FullName}");
                     Directory.CreateDirectory(target.FullName);
                  }
                  catch (UnauthorizedAccessException ua)
                  {
                     Logger.Log(Level.Warning, "Unable to create directory: {0} with error: {1}, moving on ...", target.FullName, ua.Message);
                  }
               }

               // Files are enumerated and copied with the long-path types, so deep paths still
               // copy. Subdirectories are enumerated with System.IO types.
               ZlpDirectoryInfo sourceDir = new ZlpDirectoryInfo(source.FullName);
               foreach (ZlpFileInfo fi in sourceDir.GetFiles())
               {
                  try
                  {
                     fi.CopyTo(System.IO.Path.Combine(target.ToString(), fi.Name), true);
                  }
                  catch (UnauthorizedAccessException ua)
                  {
                     Logger.Log(Level.Warning, "Unable to copy file: {0} with error: {1}, moving on ...", fi.FullName, ua.Message);
                  }
               }

               foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
               {
                  Logger.Log(Level.Info, $"Copy Subdirectory: {diSourceSubDir} using recursion");
                  // CreateSubdirectory returns the existing folder if it is already there, so
                  // repeated copies into the same target work.
                  DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                  CopyDirectory(diSourceSubDir, nextTargetSubDir);
               }
            }
         }
         catch (Exception ex)
         {
            Logger.Log(Level.Warning, "CopyDirectory: Failed {0}", ex.ToString());
         }
      }


      /// <summary>
      /// Writes every file entry of the archive under outFolder, keeping its relative path and
      /// last-write time. A failure on one entry is logged with its stack trace and extraction
      /// moves on to the next entry. Failures opening or enumerating the archive propagate to the
      /// caller.
      /// </summary>
      public static void ExtractZipFile(string archiveFilenameIn, string outFolder)
      {
         ZipFile zf = null;
         try
         {
            using (FileStream fs = File.OpenRead(archiveFilenameIn))
            {
               zf = new ZipFile(fs);
               foreach (ZipEntry zipEntry in zf)
               {
                  if (zipEntry.IsFile)
                  {
                     try
                     {
                        String entryFileName = zipEntry.Name;

                        byte[] buffer = new byte[4096]; //4K

                        string entryFile, entryPath;
                        // Invalid characters are removed from the entry name before it is combined
                        // with outFolder, so Path.Combine does not throw on them.
                        GetCleanFileNameAndPath(entryFileName, out entryFile, out entryPath);
                        entryFileName = Path.Combine(entryPath, entryFile);

                        String fullZipToPath = Path.Combine(outFolder, entryFileName);
                        // Example: with outFolder C:\T, the entry "..\x.txt" resolves to C:\x.txt.
                        // That path does not start with "C:\T\", so the entry is skipped with a
                        // warning.
                        if (!IsInsideFolder(fullZipToPath, outFolder))
                        {
                           Logger.Log(Level.Warning, "Skipping zip entry {0} that resolves outside of {1}", zipEntry.Name, outFolder);
                           continue;
                        }
                        string directoryName = new ZlpFileInfo(Path.Combine(outFolder, entryFileName)).DirectoryName;
                        // Create directory Path
                        if (!string.IsNullOrEmpty(directoryName))
                           Directory.CreateDirectory(directoryName);

                        // A native long-path handle is used so that entries with deep paths can be
                        // written. OpenAlways opens the target file, creating it if it does not
                        // exist.
                        using (var handle = ZlpIOHelper.CreateFileHandle(fullZipToPath, CreationDisposition.OpenAlways,
                          ZetaLongPaths.Native.FileAccess.GenericWrite, ZetaLongPaths.Native.FileShare.Write, false))
                        using (var fileStream = new FileStream(handle, System.IO.FileAccess.Write))
                        using (Stream zipStream = zf.GetInputStream(zipEntry))
                        {
                           StreamUtils.Copy(zipStream, fileStream, buffer);
                        }

                        // The file's last-write time is set from the entry after the stream is
                        // closed. Setting it earlier would be overwritten by the write itself.
                        ZlpIOHelper.SetFileLastWriteTime(fullZipToPath, zipEntry.DateTime);
                     }
                     catch (Exception ex)
                     {
                        Logger.Log(Level.Error, "Error extracting zip file {0} - {1}", zipEntry.Name, ex.StackTrace);
                     }
                  }
               }
            }
         }
         finally
         {
            if (zf != null)
            {
               // With IsStreamOwner set, Close also closes the underlying FileStream.
               zf.IsStreamOwner = true; // Makes close also shut the underlying stream
               zf.Close(); // Ensure we release resources
            }
         }
      }

      /// <summary>
      /// Runs the bundled 7za.exe from the PreReqs folder in a hidden window and waits for it to
      /// exit. Example arguments: x "C:\a.zip" -aou -o"C:\out". The -aou switch auto-renames
      /// extracted files whose names clash with existing files. A nonzero exit code is only printed
      /// to the console; an exception while starting the process is printed and then rethrown.
      /// </summary>
      public static void Extract(string zipPath, string extractPath)
      {
         try
         {
            Process myProcess;

            var myProcessStartInfo = new ProcessStartInfo();

            myProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            myProcessStartInfo.FileName = Path.Combine(SettingsWrapper.GetInstallDir(), @"PreReqs\7za.exe");
            myProcessStartInfo.Arguments = "x \"" + zipPath + "\" -aou -o\"" + extractPath + "\"";
            myProcessStartInfo.UseShellExecute = false;
            myProcess = Process.Start(myProcessStartInfo);
            myProcess.WaitForExit();
            if (myProcess.ExitCode != 0)
            {
               Console.WriteLine("Error extracting {0}.", extractPath);
            }
         }
         catch (Exception ex)
         {
            Console.WriteLine("Error extracting {0}: {1}", extractPath, ex.Message);
            throw;
         }
      }

      private static bool IsSilent()
      {
         return QueryParam("silent", true);
      }

      private static RestoreRequest CreateRestoreRequest()
      {
         return CreateObjectFromParams<RestoreRequest>();
      }

      private static BackupRequest CreateBackupRequest()
      {
         return CreateObjectFromParams<BackupRequest>();
      }

      /// <summary>
      /// Builds a request by offering every parsed parameter to TypeUtil.SetPropertyValue by name,
      /// including mode, silent and help. The special names are matched with case-sensitive Equals,
      /// so only "Tables" typed exactly gets split: "/Tables:tblA,tblB" becomes the list [tblA,
      /// tblB]. A "DataSetExecutionConfig" value is treated as a path and read with ReadXML. Every
      /// other value is passed on as a string.
      /// </summary>
      private static T CreateObjectFromParams<T>() where T : new()
      {
         var lType = typeof(T);
         var lObject = new T();
         mParameters.ForEach(lParameter =>
         {
            if (lParameter.Key.Equals("Tables"))
            {
               TypeUtil.SetPropertyValue(lType, lObject, lParameter.Key, new List<string>(lParameter.Value.Split(',')));
            }
            else if (lParameter.Key.Equals("DataSetExecutionConfig"))
            {
               TypeUtil.SetPropertyValue(lType, lObject, lParameter.Key, DataSetExecutionConfig.ReadXML(lParameter.Value));
            }
            else
            {
               TypeUtil.SetPropertyValue(lType, lObject, lParameter.Key, lParameter.Value);
            }
         });
         return lObject;
      }

      private static bool ShowHelp()
      {
         return QueryParam("help", false);
      }

      /// <summary>
      /// Returns the default when the name is absent. When a value is present but cannot be
      /// converted, it logs a warning and also returns the default. Example: "/silent:no" cannot
      /// become a bool, so IsSilent gets its default of true.
      /// </summary>
      private static T QueryParam<T>(string aParamName, T aDefaultValue)
      {
         T lValue;
         if (mParameters.ContainsKey(aParamName))
         {
            try
            {
               lValue = (T)Convert.ChangeType(mParameters[aParamName], typeof(T));
            }
            catch (Exception ex)
            {
               Log(Level.Warning, $"Unable to parse parameter [{aParamName}]'s value {mParameters[aParamName]} because {ex}");
               lValue = aDefaultValue;
            }
         }
         else
         {
            return aDefaultValue;
         }
         return lValue;
      }

      private static void ParseArgs(IEnumerable<string> aArgs)
      {
         // Copies the pairs returned by CommandLineUtil into mParameters. A repeated name keeps
         // the value that came last.
         foreach (KeyValuePair<string, string> lPair in CommandLineUtil.ParseArgs(aArgs))
         {
            mParameters[lPair.Key] = lPair.Value;
         }
      }

      /// <summary>
      /// Loads the Call Accounting tables named by /catables into a DataSet and runs CA_Transform
      /// in place, with that same DataSet as both backup and restore target. It then writes the
      /// result back in one Serializable transaction. Returns 0 on success; on failure it logs
      /// system message CFG0002 and returns -1.
      /// </summary>
      private static int PerformCaUpgrade(IEnumerable<string> aCaTableNames)
      {
         using (new DebugStopWatch("Call Accounting upgrade time: ", Level.Info))
         {
            int lReturnCode;
            try
            {
               // An empty table list returns -1 without touching the database.
               if (aCaTableNames.Any())
               {
                  // Each table starts empty with no columns; the Fill step below supplies both the
                  // schema and the rows.
                  DataSet lDataSet = CreateDataSetFrom(aCaTableNames);

                  // Constraints are not checked while the tables are filled and transformed.
                  lDataSet.EnforceConstraints = false;
                  Log(Level.Info, "Loading CA configuration....");
                  using (new DebugStopWatch("Loading CA configuration took", Level.Info))
                  {
                     new DataSetExecution(lDataSet, Mode.Fill).Execute();
                  }

                  Log(Level.Info, "Transforming CA configuration....");
                  new CA_Transform { Backup = lDataSet, RestoreDB = lDataSet }.Transform();

                  Log(Level.Info, "Updating CA configuration....");
                  using (new DebugStopWatch("Updating CA configuration took"))
                  {
                     // Passing true together with Serializable runs the update in a transaction at
                     // that isolation level, so the whole CA write succeeds or fails as one unit.
                     new DataSetExecution(lDataSet, Mode.Update).Execute(true, IsolationLevel.Serializable);
                  }
                  lReturnCode = 0;
               }
               else
               {
                  Log(Level.Error, "No CA tables specified.  Cannot proceed.");
                  lReturnCode = -1;
               }
            }
            catch (Exception ex)
            {
               new ZenvafenSystemMessage("CFG0002", "Call Accounting Upgrade Failure", ex.ToString(), Level.Error).Log();
               lReturnCode = -1;
            }
            finally
            {
               Log(Level.Info, "Finished CA upgrade");
            }

            return lReturnCode;
         }
      }

      private static DataSet CreateDataSetFrom(IEnumerable<string> aCaTableNames)
      {
         var lDataSet = new DataSet();
         // Adds one empty table per name. A repeated name makes Tables.Add throw
         // DuplicateNameException, which PerformCaUpgrade catches and turns into -1.
         aCaTableNames.ForEach(aTableName => lDataSet.Tables.Add(aTableName));
         return lDataSet;
      }

      /// <summary>
      /// Reads the MCC schema, optionally narrows it to the requested tables, fills it from the
      /// database and writes MCC_&lt;FileName&gt;.xml. It then zips that file, deletes the XML and
      /// deletes every other MCC_ file in the backup directory. Returns 0 or -1.
      /// </summary>
      private static int PerformMccBackup(BackupRequest aRequest)
      {
         int lReturnCode = 0;
         Log(Level.Info, "Backup Request Received");
         DataSet lMccBackup = null;
         try
         {
            lMccBackup = new DataSet();
            lMccBackup.ReadXmlSchema(new EnterpriseConfigService().MccSchemaXSDLocation);

            // A null or empty Tables list means a full MCC backup.
            bool restrictToTables = aRequest.Tables != null && aRequest.Tables.Count > 0;
            if (restrictToTables)
            {
               DataSet limitSchemaToTables = new DataSet { EnforceConstraints = false };
               foreach (var tableName in aRequest.Tables)
               {
                  DataTable temp = lMccBackup.Tables[tableName];
                  if (temp != null)
                  {
                     // Merge with AddWithKey copies a known table's schema, including its primary
                     // key, into the partial set. A name missing from the schema gets an empty
                     // table with no columns.
                     limitSchemaToTables.Merge(temp, true, MissingSchemaAction.AddWithKey);
                  }
                  else
                  {
                     limitSchemaToTables.Tables.Add(tableName);
                  }
               }

               lMccBackup = limitSchemaToTables;
               // The "Partial_" prefix on the DataSet name marks a backup that holds only some of
               // the tables.
               lMccBackup.DataSetName = $"Partial_{lMccBackup.DataSetName}";
            }

            // The execution config always comes from the service's backup configuration file here.
            // Any DataSetExecutionConfig on the request is not used.
            DataSetExecution lExecution = new DataSetExecution(DataSetExecutionConfig.ReadXML(new EnterpriseConfigService().BackupConfigurationFileLocation), lMccBackup, Mode.Fill);

            // The user-defined filter is attached only to full backups. A partial backup that
            // names these tables gets all of their rows.
            if (!restrictToTables)
            {
               lExecution.BeforeFill += (object sender, DataTableEventArgs args) =>
               {
                  if (args != null && args.Table != null)
                  {
                     if (args.Table.TableName == "tblConfig_AreaCityCode" || args.Table.TableName == "tblConfig_CityExchange")
                     {
                        //only import user-defined numbers
                        if (args.Command != null)
                        {
                           // Only user-defined rows of these two tables are read. Their relations
                           // are cleared before the fill, so the filtered rows are loaded without
                           // parent/child checks against the other tables.
                           args.Command.CommandText += " WHERE UserDefined = 1";
                        }
                        args.Table.ParentRelations.Clear();
                        args.Table.ChildRelations.Clear();
                     }
                  }
               };
            }

            // The fill runs inside a ReadCommitted transaction.
            lExecution.Execute(true, IsolationLevel.ReadCommitted);
            lMccBackup.DataSetName += $"_{new Version(Common.ServerVersion)}";
            // Example: a FileName of "Nightly" writes MCC_Nightly.xml into the backup directory
            // and zips it to MCC_Nightly.zip.
            var path = Path.Combine(BackupFilesDirectory, "MCC_" + aRequest.FileName);
            var fullPath = path + cXmlExtension;
            lMccBackup.WriteXml(fullPath, aRequest.XmlWriteMode);
            // The non-recursive FastZip call uses the XML file name as its file filter, so the zip
            // holds just the file written above.
            new FastZip().CreateZip(path + ".zip", BackupFilesDirectory, false, Path.GetFileName(fullPath));
            if (File.Exists(fullPath))
            {
               File.Delete(fullPath);
            }
            // Only one MCC backup is kept. Every earlier MCC_* file in the directory is deleted
            // after the new one is written.
            foreach (var old in Directory.GetFiles(BackupFilesDirectory, "MCC_*.*", SearchOption.TopDirectoryOnly))
            {
               // Names are compared case-insensitively, so only the newly written zip survives the
               // cleanup.
               if (!string.Equals(Path.GetFileName(old), Path.GetFileName(path + ".zip"), StringComparison.OrdinalIgnoreCase))
               {
                  File.Delete(old);
               }
            }
         }
         catch (Exception ex)
         {
            // On failure, whatever rows were loaded are written to the failed-backup file. If that
            // write also fails, system message CFG0003 is logged.
            if (lMccBackup != null)
            {
               try
               {
                  string fileName = BackupFilesDirectory + EnterpriseConfigService.c_FAILEDBACKUPFILENAME + ".XML";
                  lMccBackup.WriteXml(fileName, XmlWriteMode.IgnoreSchema);
               }
               catch (Exception e2)
               {
                  new ZenvafenSystemMessage("CFG0003", "Multimedia (MCC) Client History Backup Failure", e2.ToString(), Level.Error).Log();
               }
            }
            // Row errors in the DataSet are collected and included in the failure log.
            string lBackupErrors = DataSetUtil.GetDataSetErrors(lMccBackup);
            Log(Level.Error, $"Backup Failed {lBackupErrors} {ex}");
            lReturnCode = -1;
         }
         finally
         {
            Log(Level.Info, "Finished Backup");
         }
         return lReturnCode;
      }

      /// <summary>
      /// Fills the configuration DataSet for the requested schema version and writes it as XML into
      /// TempBackupDirectory. It then copies the related folders there, zips the folder to
      /// &lt;FileName&gt;.zip in BackupFilesDirectory and optionally uploads it. The Temp folder is
      /// always removed at the end. Returns 0 or -1.
      /// </summary>
      private static int PerformBackup(BackupRequest aRequest)
      {
         var returnCode = 0;
         DataSet lNemoBackup = null;
         try
         {
            lNemoBackup = new DataSet();

            lNemoBackup.ReadXmlSchema(SchemaUtil.GetSchemaPathFor(aRequest.SchemaVersion));
            var execution = new DataSetExecution(GetDataSetExecutionConfig(aRequest), lNemoBackup, Mode.Fill);

            // Runs before each table is filled and rewrites that table's SELECT command. Several
            // of the conditions below can apply to the same table, and they are applied in the
            // order they appear.
            execution.BeforeFill += (object aSender, DataTableEventArgs aArgs) =>
            {
               if (aArgs != null && aArgs.Table != null)
               {
                  var lTableName = aArgs.Table.TableName;
                  var lCommand = aArgs.Command;

                  // BackupAll replaces the generated query with a plain select of all columns. The
                  // later steps can still append a WHERE clause or replace the query again.
                  if (aRequest.BackupAll)
                  {
                     lCommand.CommandText = $"select * from {lTableName}";
                  }
                  if (lTableName == "tblConfig_AreaCityCode" || lTableName == "tblConfig_CityExchange")
                  {
                     //only import user-defined numbers
                     if (lCommand != null)
                     {
                        lCommand.CommandText += " WHERE UserDefined = 1";
                     }
                     aArgs.Table.ParentRelations.Clear();
                     aArgs.Table.ChildRelations.Clear();

                     // Every constraint that is not a UniqueConstraint is removed by name (a
                     // Constraint's ToString returns its name). ToList is needed because the
                     // collection cannot change while it is being enumerated.
                     foreach (var item in aArgs.Table.Constraints.Cast<Constraint>().Where(item => !(item is UniqueConstraint)).Select(item => item.ToString()).ToList())
                     {
                        aArgs.Table.Constraints.Remove(item);
                     }
                  }
                  if (lCommand != null)
                  {
                     // Unless SaveAllReports is set, only scheduled base reports that never ran
                     // are kept: fkschedule is not null and flatRequestDate is either null or the
                     // SqlDateTime minimum formatted day-month-year.
                     if (!aRequest.SaveAllReports)
                     {
                        if (lTableName == "tblReport_Base")
                        {
                           var lMinDate = (DateTime)SqlDateTime.MinValue;
                           string lMinDateString = lMinDate.ToString("d-M-yyyy HH:mm:ss");
                           lCommand.CommandText += $" WHERE fkschedule is not null and (flatRequestDate = '{lMinDateString}' OR FlatRequestDate is Null)";
                        }
                        // Reference tables are restricted with the same filter through a join on
                        // FKBaseReport, so their rows match the base reports that were kept.
                        if (mReportReferenceTables.Contains(lTableName))
                        {
                           var lMinDate = (DateTime)SqlDateTime.MinValue;
                           string lMinDateString = lMinDate.ToString("d-M-yyyy HH:mm:ss");
                           lCommand.CommandText = $"select t.* from tblReport_Base R inner join {lTableName} t on R.Pkey = t.FKBaseReport where R.fkschedule is not null and (R.flatRequestDate = '{lMinDateString}' OR R.FlatRequestDate is null)";
                        }
                     }
                     else if (mReportReferenceTables.Contains(lTableName))
                     {
                        // With SaveAllReports set, reference tables still use the join, so rows
                        // whose FKBaseReport matches no base report are left out.
                        lCommand.CommandText = $"select t.* from tblReport_Base R inner join {lTableName} t on R.Pkey = t.FKBaseReport";
                     }
                  }
               }
            };

            execution.Execute();

            // The suffix is the request's ServerVersion when one is given, otherwise the running
            // server's version.
            lNemoBackup.DataSetName = $"{lNemoBackup.DataSetName}_{aRequest.ServerVersion ?? Common.ServerVersion}";

            TransformUtil.SetUpDirectory(TempBackupDirectory);
            // Example: a FileName of "Config" writes Temp\Config.xml. A name that already ends in
            // .xml is used unchanged.
            lNemoBackup.WriteXml(Path.Combine(TempBackupDirectory, aRequest.FileName.AppendIfDoesNotEndWith(cXmlExtension)), aRequest.XmlWriteMode);

            if (File.Exists(cSmsConfigFilePath))
            {
               // CopyFile finds "\Services\" in the file's directory path and keeps the remainder,
               // so the file lands in Temp\Services\SmsService, the location restore later reads
               // it from.
               CopyFile(new FileInfo(cSmsConfigFilePath), cSmsService, TempBackupDirectory + @"\Services");
            }
            else
            {
               Log(Level.Warning, $"{cSmsConfigFilePath} does not exist, skipping copy for backup");
            }

            // The check looks at WorkflowDir, but the files themselves are taken from the compiled
            // workflow directory.
            if (Directory.Exists(Common.WorkflowDir))
            {
               var compiledWorkflowDir = SettingsWrapper.GetWorkflowCompiledDirr();
               string[] workflowCompiledFiles = Directory.GetFiles(compiledWorkflowDir, "*", SearchOption.AllDirectories);
               List<string> workflowCompiledFilesInUse = new List<string>();

               // The in-use list is built only when both the callflow and subroutine tables were
               // filled. Otherwise the list stays empty and no compiled workflow is copied.
               if (lNemoBackup.Tables.Contains(Callflow.CallflowTableName) && lNemoBackup.Tables.Contains(Subroutine.SubroutineTableName))
               {
                  // The Pkeys of callflows, subroutines and sites form the set of folder names
                  // whose compiled workflows are kept.
                  var activeWorkflowSubroutinesGUIDs = lNemoBackup.Tables[Callflow.CallflowTableName].Rows.Cast<DataRow>().Select(row => row["Pkey"].ToString()).ToList();
                  activeWorkflowSubroutinesGUIDs.AddRange(lNemoBackup.Tables[Subroutine.SubroutineTableName].Rows.Cast<DataRow>().Select(row => row["Pkey"].ToString()));
                  activeWorkflowSubroutinesGUIDs.AddRange(lNemoBackup.Tables["tblEnterpriseConfig_Site"].Rows.Cast<DataRow>().Select(row => row["Pkey"].ToString()));
                  var activeGUIDSArr = activeWorkflowSubroutinesGUIDs.ToArray();


                  foreach (var path in workflowCompiledFiles)
                  {
                     // The first 36 characters of the relative path, the length of a hyphenated
                     // GUID string, are compared with those Pkeys. Example: "<guid>\Main.xaml"
                     // yields "<guid>". A relative path shorter than 36 characters is kept only
                     // when it ends in InvokeRoutine.xaml.
                     if (path.Replace(compiledWorkflowDir + "\\", "").Length >= 36)
                     {
                        var w = path.Replace(compiledWorkflowDir + "\\", "").Substring(0, 36);
                        if (activeGUIDSArr.Contains(w))
                        {
                           workflowCompiledFilesInUse.Add(path);
                        }
                     }
                     else if (path.EndsWith("InvokeRoutine.xaml"))
                     {
                        workflowCompiledFilesInUse.Add(path);
                     }
                  }
               }

               // Any relative folder path containing "bin" is skipped. The output goes to
               // Temp\Workflow\Compiled, which restore finds later through its "*Compiled" folder
               // search and the "\Workflow\" marker.
               CopyFiles(compiledWorkflowDir, workflowCompiledFilesInUse, new List<string> { "bin" }, Path.Combine(TempBackupDirectory, cWorkflow.Trim('\\'), "Compiled"));
            }
            else
            {
               Log(Level.Warning, $"{Common.WorkflowDir} does not exist, skipping copy for backup");
            }
            if (Directory.Exists(Common.MediaDir))
            {
               CopyFiles(Common.MediaDir, Directory.GetFiles(Common.MediaDir, "*", SearchOption.AllDirectories), Path.Combine(TempBackupDirectory, cMedia.Trim('\\')));
            }

            if (Directory.Exists(Common.FlexibleReportsRDLDir))
            {
               // GetFlexibleReports returns names such as "<Pkey>.rdl" relative to the RDL folder;
               // CopyFiles resolves them against that folder.
               CopyFiles(Common.FlexibleReportsRDLDir, GetFlexibleReports(lNemoBackup), Path.Combine(TempBackupDirectory, cFlex.Trim('\\')));
            }

            // FreeSwitch folders are copied only on installs licensed for SIPCC. Configuration
            // files whose names appear in FreeswitchConfExcludedFiles are left out, compared
            // case-insensitively. Conf and log files both go into the same package folder.
            if (TransformUtil.GetLicenseInformation().IsLicensedForSIPCC)
            {
               if (Directory.Exists(Server.FreeSwitchConfDir))
               {
                  var lExcludedFreeswitchFiles = BackupRestorer.Properties.Settings.Default.FreeswitchConfExcludedFiles.Cast<string>();
                  string[] filteredFiles = Directory.GetFiles(Server.FreeSwitchConfDir, "*", SearchOption.AllDirectories).Where(fileName => lExcludedFreeswitchFiles.All(excludedFileName => string.Compare(Path.GetFileName(fileName), excludedFileName, StringComparison.CurrentCultureIgnoreCase) != 0)).ToArray();
                  CopyFiles(Server.FreeSwitchConfDir, filteredFiles, Path.Combine(TempBackupDirectory, cFreeSwitch.Trim('\\')));
               }
               if (Directory.Exists(Server.FreeSwitchLogsDir))
               {
                  CopyFiles(Server.FreeSwitchLogsDir, Directory.GetFiles(Server.FreeSwitchLogsDir, "*", SearchOption.AllDirectories), Path.Combine(TempBackupDirectory, cFreeSwitch.Trim('\\')));
               }
            }

            if (TransformUtil.GetLicenseInformation().IsLicensedForASR && Directory.Exists(SpeechHelper.GetFullPath()))
            {
               CopyFiles(SpeechHelper.GetFullPath(), Directory.GetFiles(SpeechHelper.GetFullPath(), "*", SearchOption.AllDirectories), Path.Combine(TempBackupDirectory, cSpeechGrammar.Trim('\\')));
            }

            if (Directory.Exists(mProfilePhotosDir))
            {
               CopyFiles(mProfilePhotosDir, Directory.GetFiles(mProfilePhotosDir, "*", SearchOption.AllDirectories), Path.Combine(TempBackupDirectory, cProfilePhotos.Trim('\\')));
            }

            Log(Level.Info, "Backing up custom reply template locations...");
            // Each row of tblEnterpriseConfig_Node decides which reply template folder is copied
            // and where it goes in the package.
            BackupReplyTemplateLocations(lNemoBackup.Tables["tblEnterpriseConfig_Node"], TempBackupDirectory);

            // Zips the entire Temp folder, with entry paths relative to it, into <FileName>.zip in
            // the backup directory.
            CreateZipFile(Path.Combine(BackupFilesDirectory, aRequest.FileName + ".zip"), TempBackupDirectory);

            // On GCP instances the zip is handed to a PowerShell script for upload. Any failure
            // here is logged at Info level and does not change the backup's return code.
            if (Common.GCPInstance)
            {
               try
               {
                  Log(Level.Info, "Starting process to upload to GCP Bucket");
                  var fullPathToDownloadPowershellScript = Path.Combine(Common.InstallDir, "DownloadAndExecuteFromGCP.ps1");
                  //Order of args: fileToUpload, bucketName, gcpFunctionName, functionFolder, functionPrefix, functionVersion, installCode, gcpZone
                  var args = $"'{Path.Combine(BackupFilesDirectory, aRequest.FileName + ".zip")}' {"bucketName"} {"uploadFile.ps1"} {"backups"} {"miccdownloads-"} {Common.ProductVersion} {Common.ComputerName} {Common.GCPZone}";

                  Logger.Log(Level.Info, "GCP Arguments are {0}", args);
                  PowershellHelper.RunPowershellScript(fullPathToDownloadPowershellScript, args);
               }
               catch (Exception ex)
               {
                  Logger.Log(Level.Info, $"There was an error trying to execute the powershell script {ex}");
               }
            }
         }
         catch (Exception ex)
         {
            Log(Level.Error, $"Exception occurred: {ex}");

            // After any failure except OutOfMemoryException, the partially filled DataSet is
            // written to the failed-backup file. If that write fails, system message CFG0004 is
            // logged.
            if (lNemoBackup != null && !(ex is OutOfMemoryException))
            {
               try
               {
                  var fileName = BackupFilesDirectory + EnterpriseConfigService.c_FAILEDBACKUPFILENAME + ".XML";
                  lNemoBackup.WriteXml(fileName, XmlWriteMode.IgnoreSchema);
               }
               catch (Exception e2)
               {
                  new ZenvafenSystemMessage("CFG0004", "ZENVAFEN Configuration Backup Failure", e2.ToString(), Level.Error).Log();
               }
            }

            returnCode = -1;
         }
         finally
         {
            try
            {
               // The Temp folder is removed whatever the outcome. A failure to remove it is logged
               // and does not change the return code.
               TransformUtil.TearDownDirectory(TempBackupDirectory, true);
            }
            catch (Exception ex1)
            {
               Log(Level.Error, $"Could not delete temporary backup files at path {TempBackupDirectory}:  {ex1}");
            }
         }
         return returnCode;
      }

      /// <summary>
      /// For each node row, the default reply template location goes to "Reply Templates" in the
      /// package. A node with its own ReplyTemplateLocation has that folder copied to "Reply
      /// Templates\&lt;Pkey&gt;" instead. A missing column raises ArgumentException from the row
      /// indexer, which is logged at Debug level, and that row falls back to the default location.
      /// </summary>
      private static void BackupReplyTemplateLocations(DataTable nodeTable, string tempBackupDir)
      {
         foreach (DataRow row in nodeTable.Rows)
         {
            var lBackupLocation = Path.Combine(tempBackupDir, cReplyTemplates.Trim('\\'));
            var lDirToBackup = Server.ReplyTemplateLocation;
            try
            {
               if (!row["ReplyTemplateLocation"].Equals(DBNull.Value))
               {
                  lDirToBackup = row["ReplyTemplateLocation"].ToString();
                  lBackupLocation = Path.Combine(lBackupLocation, row["Pkey"].ToString());
               }
            }
            catch (ArgumentException)
            {
               Logger.Log(Level.Debug, "No ReplyTemplateLocation found in the Media Server {0}", row["Name"]);
            }
            catch (Exception e)
            {
               Logger.Log(Level.Debug, "Exception caught while attempting to backup reply templates: {0}", e);
            }

            // Rows without a custom location all copy the default folder into the same package
            // folder, each copy overwriting the previous one.
            if (Directory.Exists(lDirToBackup))
            {
               CopyFiles(lDirToBackup, Directory.GetFiles(lDirToBackup, "*", SearchOption.AllDirectories), lBackupLocation);
            }
         }
         Log(Level.Debug, "Successfully backed up custom reply template locations.");
      }

      /// <summary>
      /// Turns each tblFlexibleReports row into "&lt;Pkey&gt;.rdl", for example "abc" becomes
      /// "abc.rdl". A missing or empty table gives an empty array.
      /// </summary>
      private static IEnumerable<string> GetFlexibleReports(DataSet aDataSet)
      {
         if (aDataSet.Tables.Contains("tblFlexibleReports") && aDataSet.Tables["tblFlexibleReports"].Rows.Count > 0)
         {
            return Array.ConvertAll(aDataSet.Tables["tblFlexibleReports"].Select(), new Converter<DataRow, string>(aRow => aRow["Pkey"] + ".rdl"));
         }
         return new string[0];
      }

      /// <summary>
      /// Loads and transforms the restore data, validates workflows if asked, and, unless in
      /// write-to-dir mode, writes location data and the database and runs post-restore operations.
      /// It then moves reply templates and clears the configuration cache. On any failure the
      /// compiled-workflow snapshot is copied back. Cleanup in finally always runs, and the version
      /// resync and business-rule validation run only after a successful full restore.
      /// </summary>
      private static int PerformRestore(RestoreRequest request)
      {
         int returnCode = 0;
         LogRestoreWarning(request);
         using (new DebugMemoryTrace("Restore", true))
         {
            try
            {
               DataSet dataSet = TransformDataSet(request);
               ValidateWorkflows(dataSet);

               // In write-to-dir mode the database is never touched; only the transformed file is
               // written by TransformDataSet.
               if (!mWriteToDir)
               {
                  // Cleanup queuing is switched off for the duration of the database write and
                  // switched back on afterwards, even if an exception is thrown.
                  DisableQueuingUpCleanupRequests();
                  try
                  {
                     // Location data is written first, then the main tables, then post-restore
                     // fixes. Any exception skips the remaining steps but still re-enables cleanup
                     // queuing through the finally block.
                     PopulateLocationInformation(dataSet, request);
                     UpdateDatabase(dataSet, request);
                     PerformPostRestoreOperations(request);
                  }
                  finally
                  {
                     EnableQueuingUpCleanupRequests();
                  }
               }
               // Runs after the database write and moves the GUID-named template folders back to
               // each node's custom location.
               RestoreReplyTemplates(dataSet.Tables["tblEnterpriseConfig_Node"]);
               ConfigCacheManager.ClearCache();
            }
            catch (OutOfMemoryException oom_exception)
            {
               Log(Level.Error, oom_exception.ToString());
               if (mCompiledWorkflowBackup != null && mCompiledWorkflowBackup.Exists)
               {
                  Log(Level.Info, "Restoring Compiled Workflow Backup...");
                  RestoreCompiledWorkflowDir(mCompiledWorkflowBackup);
                  Log(Level.Info, "Compiled Workflow Backup Restored");
                  Log(Level.Info, "Deleting Temporary Compiled Workflow Backup...");
                  mCompiledWorkflowBackup.Delete(true);
                  Log(Level.Info, "Temporary Compiled Workflow Backup Deleted Successfully");
               }
               returnCode = -1;
            }
            catch (Exception ex)
            {
               Log(Level.Error, $"Restore failed {ex}");
               if (mCompiledWorkflowBackup != null && mCompiledWorkflowBackup.Exists)
               {
                  Log(Level.Info, "Restoring Compiled Workflow Backup...");
                  RestoreCompiledWorkflowDir(mCompiledWorkflowBackup);
                  Log(Level.Info, "Compiled Workflow Backup Restored");
                  Log(Level.Info, "Deleting Temporary Compiled Workflow Backup...");
                  mCompiledWorkflowBackup.Delete(true);
                  Log(Level.Info, "Temporary Compiled Workflow Backup Deleted Successfully");
               }
               returnCode = -1;
            }
            finally
            {
               // Runs on every outcome: the phone number cache is cleared and RestoreTemp is
               // removed.
               TransformUtil.ClearPhoneNumberCache();

               DeleteTempData();

               // Refresh is needed because DirectoryInfo.Exists is cached, and a catch block may
               // already have deleted the snapshot.
               if (mCompiledWorkflowBackup != null)
                  mCompiledWorkflowBackup.Refresh();

               if (mCompiledWorkflowBackup != null && mCompiledWorkflowBackup.Exists)
               {
                  Log(Level.Info, "Deleting Temporary Compiled Workflow Backup...");
                  try
                  {
                     mCompiledWorkflowBackup.Delete(true);
                     Log(Level.Info, "Temporary Compiled Workflow Backup Deleted Successfully");
                  }
                  catch (Exception ex)
                  {
                     Log(Level.Warning, "Error Deleting Temporary Compiled Workflow Backup:");
                     Log(Level.Warning, $"\t{mCompiledWorkflowBackup.FullName}");
                     Log(Level.Warning, ex.Message);
                     Log(Level.Warning, ex.StackTrace);
                     Log(Level.Warning, "This directory can be manually deleted once Restore is complete.");
                  }
               }

               // The version resync, business-rule validation and queue purge run only for a
               // successful, full restore that wrote to the database.
               if (returnCode == 0 && !request.IsPartial && !mWriteToDir)
               {
                  VersionUtil.ResyncCurrentVersion();
                  ValidateBusinessRules();
                  try
                  {
                     using (var mMisyncQueue = new MisyncQueue())
                     {
                        mMisyncQueue.Purge();
                        Log(Level.Info, "Purged DataSyncServiceQueue");
                     }
                  }
                  catch (Exception ex)
                  {
                     Log(Level.Error, $"Error trying to purge the DataSyncServiceQueue {ex}");
                  }
               }

               // RFC-11881: delete temp files
               Log(Level.Info, "Deleting *_LastSyncDateTimeStamp.txt ...");
               // Every *_LastSyncDateTimeStamp.txt in the install directory is deleted after every
               // restore, successful or not. A failure here is not caught inside the finally.
               Array.ForEach(Directory.GetFiles(SettingsCommonWrapper.InstallDir, "*_LastSyncDateTimeStamp.txt"), File.Delete);
            }
         }
         if (returnCode == 0)
         {
            Log(Level.Info, $"Finished {request.GetHeader()} without warnings");
         }
         return returnCode;
      }

      /// <summary>
      /// When the ValidateWorkflow flag is set, picks one XAML file per callflow and subroutine and
      /// validates it. The file is the row's LatestFileName, or else the newest .xaml in
      /// WorkflowCompiledDir\&lt;Pkey&gt;. Errors while gathering names are logged and validation
      /// carries on with the names found so far. The first existing file with validation errors
      /// throws, which fails the restore before any database write.
      /// </summary>
      private static void ValidateWorkflows(DataSet dataSet)
      {
         if (mValidateWorflow)
         {
            Logger.Log(Level.Info, "Validating Workflows");

            List<KeyValuePair<string, string>> display_names = new List<KeyValuePair<string, string>>();

            try
            {
               var callFlows = dataSet.Tables["tblConfig_VWM_Callflow"].Rows;
               var subRoutines = dataSet.Tables["tblConfig_VWM_Subroutine"].Rows;
               foreach (DataRow cRow in callFlows)
               {
                  if (cRow["LatestFileName"] != DBNull.Value)
                  {
                     display_names.Add(new KeyValuePair<string, string>(cRow["Pkey"].ToString(), cRow["LatestFileName"].ToString()));
                  }
                  else if (Directory.Exists(Path.Combine(Common.WorkflowCompiledDir, cRow["Pkey"].ToString())))
                  {
                     var files = new DirectoryInfo(Path.Combine(Common.WorkflowCompiledDir, cRow["Pkey"].ToString())).GetFiles("*.xaml").OrderByDescending(c => c.LastWriteTime);
                     if (files.Any())
                     {
                        display_names.Add(new KeyValuePair<string, string>(cRow["Pkey"].ToString(), files.ElementAt(0).Name));
                     }
                  }
               }

               foreach (DataRow cRow in subRoutines)
               {
                  if (cRow["LatestFileName"] != DBNull.Value)
                  {
                     display_names.Add(new KeyValuePair<string, string>(cRow["Pkey"].ToString(), cRow["LatestFileName"].ToString()));
                  }
                  else if (Directory.Exists(Path.Combine(Common.WorkflowCompiledDir, cRow["Pkey"].ToString())))
                  {
                     var files = new DirectoryInfo(Path.Combine(Common.WorkflowCompiledDir, cRow["Pkey"].ToString())).GetFiles("*.xaml").OrderByDescending(c => c.LastWriteTime);
                     if (files.Any())
                     {
                        display_names.Add(new KeyValuePair<string, string>(cRow["Pkey"].ToString(), files.ElementAt(0).Name));
                     }
                  }
               }
            }
            catch (Exception ex)
            {
               Logger.Log(ex);
            }

            foreach (var pair in display_names)
            {
               // Names that do not exist on disk are skipped silently.
               var path = Path.Combine(Path.Combine(Common.WorkflowCompiledDir, pair.Key), pair.Value);
               if (File.Exists(path) && WorkflowDesignerBase.GetValidationResultsFromFile(path).Errors.Count > 0)
               {
                  throw new Exception($"Invalid Workflow {path}");
               }
            }
         }
      }

      /// <summary>
      /// Recreates backupPath as an empty folder and copies the whole compiled workflow directory
      /// into it. The Refresh makes the returned Exists reflect the folder just created.
      /// </summary>
      private static DirectoryInfo BackupCompiledWorkflowDir(string backupPath)
      {
         DirectoryInfo source = new DirectoryInfo(SettingsWrapper.GetWorkflowCompiledDirr());
         DirectoryInfo target = new DirectoryInfo(backupPath);

         Logger.Log(Level.Info, $"Backup Path: {target} and Workflow Compiled Directory: {source}");

         if (target.Exists)
         {
            target.Delete(true);
            target.Create();
         }
         else
         {
            target.Create();
         }
         CopyDirectory(source, target);

         target.Refresh();
         return target;
      }

      /// <summary>
      /// For a .zip source, extracts the whole archive into a cleaned ExtractionTemp folder under
      /// the user temp path. For an .xml source, searches next to the file. The single folder
      /// ending in "Compiled" found there is copied over the compiled workflow directory, and then
      /// the default InvokeRoutine.xaml is copied in. The shown callers pass only .zip files.
      /// </summary>
      private static void ExtractCompiledWorkflows(FileInfo sourceFile)
      {
         string tempDir = null;
         DirectoryInfo filesystemSource = null;

         if (sourceFile.Extension.ToLower() == ".zip")
         {
            // Additional Logic to extract and copy the '*Compiled\*' sub-directory into 'CompiledDir' as required
            tempDir = Path.Combine(Path.GetTempPath(), "ExtractionTemp");
            bool exists = Directory.Exists(tempDir);
            if (!exists)
            {
               Directory.CreateDirectory(tempDir);
            }
            Logger.Log(Level.Info, $"Temp Directory for Extraction: {tempDir}");

            filesystemSource = new DirectoryInfo(tempDir);
            if (exists)
            {
               // Clean Existing Files if any
               foreach (FileInfo fi in filesystemSource.GetFiles())
               {
                  fi.Delete();
               }

               // Folders are deleted through the long-path helper so that deeply nested leftovers
               // from an earlier run can be removed.
               filesystemSource.GetDirectories().ToList().ForEach(d => new ZlpDirectoryInfo(d.FullName).Delete(true));
            }

            Logger.Log(Level.Info, $"ExtractZipFile Source filename: {sourceFile.FullName}");
            ExtractZipFile(sourceFile.FullName, tempDir);

         }
         else if (sourceFile.Extension.ToLower() == ".xml")
         {
            filesystemSource = sourceFile.Directory;

         }

         // No matching folder gives null and nothing is copied. More than one folder ending in
         // "Compiled" makes SingleOrDefault throw InvalidOperationException, which fails the
         // restore.
         DirectoryInfo compiledWorkflowsDir = filesystemSource.GetDirectories("*Compiled", SearchOption.AllDirectories).DefaultIfEmpty(null).SingleOrDefault();
         if (compiledWorkflowsDir != null)
         {
            CopyDirectory(compiledWorkflowsDir, new DirectoryInfo(SettingsWrapper.GetWorkflowCompiledDirr()));
         }

         // Only the zip case removes its temp folder; the .xml case leaves the source directory
         // alone.
         if (tempDir != null) ZlpIOHelper.DeleteDirectory(tempDir, true);

         try
         {
            // The default InvokeRoutine.xaml always overwrites the copy in the compiled directory.
            // A failure is only logged as a warning.
            var fi = new FileInfo(System.IO.Path.Combine(DefaultWorkflowProvider.TryFindXamlBaseDir(), "InvokeRoutine.xaml"));
            fi.CopyTo(Path.Combine(SettingsWrapper.GetWorkflowCompiledDirr(), "InvokeRoutine.xaml"), true);
         }
         catch (Exception)
         {
            Logger.Log(Level.Warning, "Could not copy default InvokeRoutine.xaml to {0}", SettingsWrapper.GetWorkflowCompiledDirr());
         }
      }

      private static void RestoreCompiledWorkflowDir(DirectoryInfo backup)
      {
         // CopyDirectory only adds or overwrites files, so files that the failed restore extracted
         // and the snapshot does not contain stay in the compiled directory.
         CopyDirectory(backup, new DirectoryInfo(SettingsWrapper.GetWorkflowCompiledDirr()));
      }

      private static void ValidateBusinessRules()
      {
         try
         {
            // Failures are logged as warnings here, unlike the same command in UpdateDatabase,
            // whose exception fails the restore.
            DataPortal.Execute(new ValidateBusinessRulesCommand());
         }
         catch (Exception ex)
         {
            Log(Level.Warning, $"Unable to launch business rule validation:  {ex}");
         }
      }

      private static void CopyFiles(string aCopyFromLocation, IEnumerable<string> aFiles, string aCopyToLocation)
      {
         CopyFiles(aCopyFromLocation, aFiles, new List<string>(), aCopyToLocation);
      }

      /// <summary>
      /// Copies the listed files into aCopyToLocation, recreating each file's folder relative to
      /// aCopyFromLocation. A missing source folder logs a warning and copies nothing. Errors on
      /// single files are logged and the loop continues.
      /// </summary>
      private static void CopyFiles(string aCopyFromLocation, IEnumerable<string> aFiles, IEnumerable<string> aExcludedFolders, string aCopyToLocation)
      {
         if (!Directory.Exists(aCopyFromLocation))
         {
            Log(Level.Warning, $"{aCopyFromLocation} does not exist, skipping copy for backup");
            return;
         }

         if (!Directory.Exists(aCopyToLocation))
         {
            Directory.CreateDirectory(aCopyToLocation);
         }


         DirectoryInfo lDirectoryInfo = new DirectoryInfo(aCopyFromLocation);

         foreach (var lFile in aFiles)
         {
            ZlpFileInfo lFileInfo = null;
            try
            {
               // Path.Combine returns the second part unchanged when it is already absolute, so
               // callers may pass either full paths or names relative to aCopyFromLocation.
               lFileInfo = new ZlpFileInfo(Path.Combine(lDirectoryInfo.FullName, lFile));
               // The case-sensitive search finds whether the file lies under the source folder. A
               // file outside it is copied flat into aCopyToLocation.
               int lIndexOf = lFileInfo.DirectoryName.IndexOf(lDirectoryInfo.FullName);
               var lDirToCopyTo = aCopyToLocation;
               var shouldInclude = true;
               if (lIndexOf != -1)
               {
                  if (lFileInfo.DirectoryName.Length > lDirectoryInfo.FullName.Length)
                  {
                     // Example: source C:\Media and file C:\Media\Greet\en\a.wav give innerFolder
                     // "Greet\en", so the copy goes to <to>\Greet\en\a.wav.
                     var innerFolder = lFileInfo.DirectoryName.Substring(lDirectoryInfo.FullName.Length + 1);
                     // Exclusions match as substrings of the lowercased inner path, so exclusion
                     // names must be given in lowercase. "bin" skips "<guid>\bin" and any other
                     // path that contains those letters.
                     if (aExcludedFolders.Where(n => innerFolder.ToLower().Contains(n)).ToList().Any())
                     {
                        shouldInclude = false;
                     }
                     lDirToCopyTo = Path.Combine(aCopyToLocation, innerFolder);
                  }
                  if (!Directory.Exists(lDirToCopyTo) & shouldInclude)
                  {
                     Directory.CreateDirectory(lDirToCopyTo);
                  }
               }

               if (File.Exists(lFileInfo.FullName) & shouldInclude)
               {
                  try
                  {
                     // Read-only is cleared on the source and on an existing target so the
                     // overwriting copy does not fail on the attribute.
                     new ZlpFileInfo(lFileInfo.FullName).IsReadOnly = false; // RFC-11325: if file is to be copied, remove ReadOnly flag in advance
                  }
                  catch (Exception ex)
                  {
                     Log(Level.Info, "Couldn't remove ReadOnly flag from file {0}. Will attempt to copy it anyway.", lFileInfo.FullName);
                     Log(Level.Debug, "Exception during removal of ReadOnly flag: {0}", ex);
                  }

                  ZlpFileInfo filen = new ZlpFileInfo(Path.Combine(lDirToCopyTo, lFileInfo.Name));
                  if (filen.Exists)
                  {
                     new ZlpFileInfo(filen).IsReadOnly = false;
                  }
                  lFileInfo.CopyTo(filen, true);
               }
            }
            catch (Exception ex)
            {
               Log(Level.Error, "Exception occured while trying to copy {0}. Exception: {1}", (lFileInfo != null ? lFileInfo.FullName : "null"), ex);
            }
         }
      }


      private static DataSetExecutionConfig GetDataSetExecutionConfig(BackupRequest aRequest)
      {
         // Both request overloads fall back to the service's backup configuration file when the
         // request carries no config of its own.
         return GetDataSetExecutionConfig(aRequest.DataSetExecutionConfig);
      }

      private static DataSetExecutionConfig GetDataSetExecutionConfig(RestoreRequest aRequest)
      {
         return GetDataSetExecutionConfig(aRequest.DataSetExecutionConfig);
      }

      private static DataSetExecutionConfig GetDataSetExecutionConfig(DataSetExecutionConfig aConfig)
      {
         return aConfig ?? DataSetExecutionConfig.ReadXML(new EnterpriseConfigService().BackupConfigurationFileLocation);
      }

      /// <summary>
      /// Logs who asked for the restore: the request's identity name, with " @ " and the endpoint
      /// when both are given, or else the Windows account running this process.
      /// </summary>
      private static void LogRestoreWarning(RestoreRequest aRequest)
      {
         var lWho = string.Empty;
         if (!string.IsNullOrEmpty(aRequest.IdentityName))
         {
            lWho = aRequest.IdentityName;
            if (!string.IsNullOrEmpty(aRequest.EndPointIdentifier))
            {
               lWho += " @ " + aRequest.EndPointIdentifier;
            }
         }
         else
         {
            lWho = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
         }
         Log(Level.Warning, $"Received {aRequest.GetHeader()} request from {lWho}");
      }

      /// <summary>
      /// Picks a transform for the restore file, copies the pacify and repair options onto it and
      /// refuses downgrades. It then transforms the data to the current schema, optionally writes
      /// the result to disk and rejects a result with no pending row changes.
      /// </summary>
      private static DataSet TransformDataSet(RestoreRequest aRequest)
      {
         Log(Level.Info, "Extracting restore data....");
         // The cast assumes TransformFactory returns a TransformerChain; any other transform type
         // throws InvalidCastException here.
         var transform = (TransformerChain)TransformFactory.GetDataTransform(GetRestoreData(aRequest));
         transform.PacifyDatabase = aRequest.PacifyDatabase;
         transform.IsRepair = aRequest.IsRepair;

         if (TransformFactory.IsDowngradeRestore(transform.Backup))
         {
            // A backup that TransformFactory identifies as a downgrade fails the restore before
            // any transform runs.
            throw new InvalidDataException("Downgrade restores are not supported");
         }

         transform.TransformConfigFileLocation = Version5TransformControlFileLocation;
         Log(Level.Info, "Transforming data into current schema....");
         DataSet transformed = transform.Transform();

         Log(Level.Info, "Transform complete.");

         // The transformed data is written when Debug logging is on, and always in write-to-dir
         // mode, where PostTransform.xml is the only output.
         if (Logger.ShouldLog(Level.Debug) || mWriteToDir)
         {
            WriteToDisk(transformed);
         }

         if (!transformed.HasChanges())
         {
            // A transformed set with no pending row changes means nothing would be written, so the
            // restore is failed here.
            throw new ArgumentException("There are no changes to restore. Bad transform");
         }

         return transformed;
      }

      /// <summary>
      /// Writes PostTransform.xml into the backup directory without schema. A write failure is
      /// logged; it is rethrown only in write-to-dir mode, where the file is the whole result.
      /// </summary>
      private static void WriteToDisk(DataSet aDataSet)
      {
         try
         {
            string fileName = Path.Combine(BackupFilesDirectory, "PostTransform.xml");
            aDataSet.WriteXml(fileName, XmlWriteMode.IgnoreSchema);
         }
         catch (Exception e2)
         {
            Log(Level.Info, e2.ToString());
            if (mWriteToDir)
            {
               throw;
            }
         }
      }

      /// <summary>
      /// On full restores, merges the restored user-defined area and exchange rows into the current
      /// phone number data and clears the six location tables. It then writes the merged data back
      /// with bulk copy. Partial restores leave location data untouched.
      /// </summary>
      private static void PopulateLocationInformation(DataSet aRestoreData, RestoreRequest aRequest)
      {
         if (!aRequest.IsPartial)
         {
            Log(Level.Info, "Populating location information....");
            using (new DebugStopWatch("Populating location information took", Level.Info))
            {
               var lActualLocationData = TransformUtil.GetPhoneNumbers();
               ImportUserDefinedNumbers(lActualLocationData, aRestoreData);

               // The tables are cleared in the listed order, and BuildDeleteTableCommands drops
               // the two callback-request foreign keys before deleting Country and Region;
               // UpdateDatabase adds them back later.
               ConnectionUtilty.ExecuteNonQuery(
                   BuildDeleteTableCommands(
                       new List<string>
                                {
                                   "tblConfig_CA_PhoneNumberGroupMembers",
                                   "tblConfig_CityExchange",
                                   "tblConfig_AreaCityCode",
                                   "tblConfig_CountryPrefix",
                                   "tblConfig_Country",
                                   "tblConfig_Region"
                                }),
                   CommandType.Text,
                   mLongRunningCommandTimeout
                   );

               new DataSetExecution { DataSet = lActualLocationData, UseBulkCopy = true, Mode = Mode.Update }.Execute(true, IsolationLevel.ReadCommitted);
            }
         }
      }

      private static void ImportUserDefinedNumbers(DSPhoneNumbers aTarget, DataSet aSource)
      {
         // Only these two tables are merged here. UpdateDatabase excludes the same two tables so
         // their rows are not written twice.
         ImportRowsFromTable(aTarget, aSource, "tblConfig_AreaCityCode");
         ImportRowsFromTable(aTarget, aSource, "tblConfig_CityExchange");
      }

      /// <summary>
      /// For each restored row, any row with the same primary key in the target is deleted and the
      /// restored row is imported. A constraint failure on one row is logged with its Name and the
      /// loop moves on.
      /// </summary>
      private static void ImportRowsFromTable(DSPhoneNumbers aTarget, DataSet aSource, string aTableName)
      {
         DataTable lTargetTable = aTarget.Tables[aTableName];
         DataSetUtil.ForEachRowInTable(aSource, aTableName, aUserDefinedRow =>
         {
            try
            {
               DataRow lExistingRow = lTargetTable.FindByPkey(aUserDefinedRow.GetPrimaryKey());
               if (lExistingRow != null)
               {
                  // Delete only marks the existing row as deleted, so the later update removes the
                  // old row and inserts the imported one.
                  lExistingRow.Delete();
               }
               lTargetTable.ImportRow(aUserDefinedRow);
            }
            catch (InvalidConstraintException e)
            {
               LogImportWarning(aTableName, aUserDefinedRow["Name"].ToString(), e);
            }
         });
      }

      private static void LogImportWarning(string aEntityType, string aEntityName, InvalidConstraintException aException)
      {
         Log(Level.Warning, $"EnterpriseConfigService - ImportUserDefinedNumbers - Unable to import {aEntityType} {aEntityName} because {aException.Message}");
      }

      /// <summary>
      /// Writes the transformed data in one Serializable transaction, leaving out the two location
      /// tables. It then runs business-rule validation, whose exception fails the restore, and
      /// re-creates the callback-request foreign keys.
      /// </summary>
      private static void UpdateDatabase(DataSet aDataSet, RestoreRequest aRequest)
      {
         Log(Level.Info, "Updating database....");
         using (new DebugStopWatch("Updating database took", Level.Info))
         {
            new DataSetExecution
            {
               DataSet = aDataSet,
               UseBulkCopy = aRequest.UseBulkCopy,
               Mode = Mode.Update,
               Config = GetDataSetExecutionConfig(aRequest),
               ExcludedTables = new List<string>
                                        {
                                           "tblConfig_AreaCityCode",
                                           "tblConfig_CityExchange"//only import user-defined numbers
                                       }
            }.Execute(true, IsolationLevel.Serializable);

            DataPortal.Execute<ValidateBusinessRulesCommand>(new ValidateBusinessRulesCommand());

            //RFC-17103 - MIXML-7288
            var cmdText = new StringBuilder();

            // Each constraint is added only if it is missing, so after a partial restore, where
            // the keys were never dropped, this is a no-op. WITH CHECK validates the existing rows
            // against the new key.
            cmdText.AppendLine("IF NOT EXISTS (SELECT name FROM sys.foreign_keys WHERE name = 'FK_tblConfig_Country_tblAction_VWM_CallbackRequest_CountryCode')");
            cmdText.AppendLine("ALTER TABLE [dbo].[tblAction_VWM_CallbackRequest]  WITH CHECK ADD  CONSTRAINT [FK_tblConfig_Country_tblAction_VWM_CallbackRequest_CountryCode] FOREIGN KEY([FKCountryCode]) REFERENCES [dbo].[tblConfig_Country] ([Pkey])");

            cmdText.AppendLine("IF NOT EXISTS (SELECT name FROM sys.foreign_keys WHERE name = 'FK_tblAction_VWM_CallbackRequest_tblConfig_FKRegionCode')");
            cmdText.AppendLine("ALTER TABLE [dbo].[tblAction_VWM_CallbackRequest]  WITH CHECK ADD  CONSTRAINT [FK_tblAction_VWM_CallbackRequest_tblConfig_FKRegionCode] FOREIGN KEY([FKRegionCode]) REFERENCES [dbo].[tblConfig_Region] ([Pkey])");

            ConnectionUtilty.ExecuteNonQuery(cmdText.ToString(), CommandType.Text, mLongRunningCommandTimeout);
         }
      }

      /// <summary>
      /// Runs the embedded enable script against the master catalog of the configured server. A
      /// failure is only logged, so the restore still completes with queuing left in whatever state
      /// the script reached.
      /// </summary>
      private static void EnableQueuingUpCleanupRequests()
      {
         Log(Level.Info, "Enabling queueing up cleanup requests...");

         ConnectionStringBuilder cs = new ConnectionStringBuilder(jaltaRen.BAL.Settings.Server.ConnectionString);
         cs.InitialCatalog = "master";
         try
         {
            new ScriptRunner().ExecuteScriptFromEmbeddedResource(cASSEMBLYRESOURCESNAME + cEnableQueuingUpCleanupRequests, cs.ConnectionString);
         }
         catch (Exception ex)
         {
            Log(Level.Warning, $"Running script {cEnableQueuingUpCleanupRequests} failed with error: {ex}");
         }
      }

      /// <summary>
      /// The counterpart of EnableQueuingUpCleanupRequests, run before the database write. A
      /// failure is logged and the restore continues anyway.
      /// </summary>
      private static void DisableQueuingUpCleanupRequests()
      {
         Log(Level.Info, "Disabling queueing up cleanup requests...");

         ConnectionStringBuilder cs = new ConnectionStringBuilder(jaltaRen.BAL.Settings.Server.ConnectionString);
         cs.InitialCatalog = "master";
         try
         {
            new ScriptRunner().ExecuteScriptFromEmbeddedResource(cASSEMBLYRESOURCESNAME + cDisableQueuingUpCleanupRequests, cs.ConnectionString);
         }
         catch (Exception ex)
         {
            Log(Level.Warning, $"Running script {cDisableQueuingUpCleanupRequests} failed with error: {ex}");
         }
      }

      /// <summary>
      /// For full restores, runs the fixes in this order. Most steps catch and log their own
      /// errors, but RestoreDefaultCardDesigns and Change2000MiTaiTo2000ACD do not, so their
      /// failures skip the rest and fail the restore.
      /// </summary>
      private static void PerformPostRestoreOperations(RestoreRequest aRequest)
      {
         if (!aRequest.IsPartial)
         {
            Logger.Log(Level.Info, "Performing Post-Restore operations...");
            UpdateBadTrunkData();
            RestoreDefaultCardDesigns();
            Change2000MiTaiTo2000ACD();
            UpdateIpAddressIfBlankOrNull();
            UpdateIpAddress(aRequest);
            FixWallboardNullComputerName();
            TruncateDeleteTrackingTable();
            CreateDefaultWorkflows();
            UpdateSmsService(aRequest);
         }
      }

      /// <summary>
      /// Only on a new install: switches the thread culture to the installation language and
      /// creates the default workflows for the first site. With the Locations feature on, it first
      /// deletes every callflow and subroutine. It then links the first playlist to that site and
      /// gives each voice-only media server an agent greeting workflow. Errors are logged, and the
      /// culture is always restored.
      /// </summary>
      private static void CreateDefaultWorkflows()
      {
         CultureInfo originalCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
         CultureInfo originalUICultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
         TransformerChain.SetThreadCultureBasedOnIntallationLanguage();

         try
         {
            if (TransformerChain.IsNewInstall)
            {
               Logger.Log(Level.Info, "Creating Default Workflows during new install...");
               Sites site = SiteCollection.GetAll().FirstOrDefault();
               if (site != null)
               {
                  if (Common.FeatureList.ContainsKey(DraleLioFeature.Locations) && Common.FeatureList[DraleLioFeature.Locations])
                  {
                     new CallflowCollection().Load().DeleteAll();
                     new SubroutineCollection().Load().DeleteAll();
                  }
                  site.CreateDefaultWorkflows();
                  var playlist = PlaylistCollection.GetAll().FirstOrDefault();
                  if (playlist != null)
                  {
                     playlist.SiteRefId = site.ID;
                     playlist.ForceSave();
                  }
               }
               else
               {
                  Logger.Log(Level.Error, "BackUpRestore->CreateDefaultWorkflows no site detected");
               }

               var voiceServicers = new MediaServerCollection().WhereIsVoiceOnly().Load();
               foreach (var lVoiceServicer in voiceServicers)
               {
                  Logger.Log(Level.Info, "Creating Voice Servicer Default Workflows for [{0}]", lVoiceServicer.Name);
                  var lCallflow = DefaultWorkflowProvider.GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow.Agent, lVoiceServicer.Name);
                  lCallflow.SiteRefId = lVoiceServicer.SiteRefId;
                  // The callflow is saved first so that its ID exists before it is assigned as the
                  // server's AgentGreetingWorkflowRefID; the collection is saved once after the
                  // loop.
                  lCallflow.Save();

                  ((MediaServerBase)lVoiceServicer).AgentGreetingWorkflowRefID = lCallflow.ID;
               }

               voiceServicers.SaveCollection();
            }
         }
         catch (Exception ex)
         {
            Logger.Log(ex);
         }
         finally
         {
            TransformerChain.RevertThreadCultures(originalCultureInfo, originalUICultureInfo);
         }
      }

      private static void UpdateSmsService(RestoreRequest aRequest)
      {
         // Runs only when the database is pacified. In that case GetRestoreData did not copy the
         // packaged SmsConfig.xml, and the providers are updated through this command instead.
         if (aRequest.PacifyDatabase)
         {
            try
            {
               DataPortal.Execute(new UpdateSmsServiceProvidersCommand());
            }
            catch (Exception ex)
            {
               Logger.Log(Level.Error, "Unable to update SmsConfig.xml. [{0}]", ex.Message);
            }
         }
      }

      private static void FixWallboardNullComputerName()
      {
         try
         {
            Computer machine = ComputerCollection.GetAll()
               .OfType<Computer>()
               .FirstOrDefault(c => c.Name.Equals(Environment.MachineName));
            // Chooses the computer whose name matches this machine. If none matches, it takes the
            // first computer; with no computers at all it gets Guid.Empty and nothing is updated.
            Guid id = machine == null
               ? ComputerCollection.GetAll().Any()
                  ? ComputerCollection.GetAll().First().ID
                  : Guid.Empty
               : machine.ID;

            if (id != Guid.Empty)
            {
               // When any row has a null FKComputerName, the statement sets that column to the
               // chosen ID on every row of the table.
               ConnectionUtilty.ExecuteNonQuery(
                  string.Format(
                     "if exists (select FKSite from [tblWallBoarder_Service] where [FKComputerName] is NULL) update [tblWallBoarder_Service] set [FKComputerName] = '{0}'",
                     id));
            }
         }
         catch (Exception ex)
         {
            Log(Level.Error, $"Error in FixWallboardNullComputerName() {ex}");
         }
      }

      private static void UpdateBadTrunkData()
      {
         try
         {
            // Trunk groups matched by the query's name condition are renamed to 'T' followed by
            // their Reporting value. Errors are logged.
            ConnectionUtilty.ExecuteNonQuery("if exists (select pkey from [tblConfig_TrunkGroup] where [name] = 0x0) update [tblConfig_TrunkGroup] set [name] = 'T' + Reporting;");
         }
         catch (Exception ex)
         {
            Log(Level.Error, $"Error in UpdateBadTrunkData() {ex}");
         }
      }

      private static void Change2000MiTaiTo2000ACD()
      {
         ConnectionUtilty.ExecuteNonQuery("proc_Change2000MitaiTo2000ACD", CommandType.StoredProcedure, mLongRunningCommandTimeout);
      }

      private static void RestoreDefaultCardDesigns()
      {
         ConnectionUtilty.ExecuteNonQuery("proc_RestoreDefaultCardDesigns", CommandType.StoredProcedure, mLongRunningCommandTimeout);
      }

      private static void UpdateIpAddressIfBlankOrNull()
      {
         try
         {
            // This procedure runs with the default command timeout rather than the long one used
            // by the other procedures.
            ConnectionUtilty.ExecuteNonQuery("proc_UpdateIpAddressFromSMDRSettings", CommandType.StoredProcedure);
         }
         catch (Exception ex)
         {
            Log(Level.Error, $"Error in UpdateIpAddressIfBlankOrNull() {ex}");
         }
      }

      private static void TruncateDeleteTrackingTable()
      {
         try
         {
            ConnectionUtilty.ExecuteNonQuery("truncate table tblConfig_DeleteTracking");
         }
         catch (Exception ex)
         {
            Log(Level.Error, $"Error in TruncateDeleteTrackingTable() {ex}");
         }
      }

      private static void UpdateIpAddress(RestoreRequest aRequest)
      {
         // Runs only when requested. The enterprise address is replaced only when the request
         // supplies an IPAddress, and a failure is logged with a hint to check the addresses by
         // hand.
         if (aRequest.UpdateIPAddressAfterRestore)
         {
            var lRequest = new UpdateServerAddressRequest();

            if (!string.IsNullOrEmpty(aRequest.IPAddress))
            {
               lRequest.NewEnterpriseAddress = aRequest.IPAddress;
            }
            // The enterprise address is replaced with the request's IPAddress only when one is
            // supplied.
            lRequest.Default = true;
            try
            {
               ServiceFactory.Configuration.CreateEnterpriseConfigService().UpdateServerAddress(lRequest).CheckErrorsAndThrow();
            }
            catch (Exception ex)
            {
               Log(Level.Error, $"Updating IP address after restore failed. Please check to ensure your IP address is configured correctly for your enterprise and media servers. {ex}");
            }
         }
      }

      private static void DeleteTempData()
      {
         try
         {
            // Removes RestoreTemp recursively. A failure, including a folder that does not exist,
            // is logged only at Debug level.
            Directory.Delete(cRestoreTempDir, true);
         }
         catch (Exception ex)
         {
            Log(Level.Debug, $"Could not delete restore temp dir {cRestoreTempDir}: {ex}");
         }
      }

      /// <summary>
      /// Returns the path of the backup XML to restore. A local request uses FileName directly when
      /// it contains ":\" or "\\", otherwise the name is resolved under the backup directory.
      /// Client bytes are written to RestoreTemp\&lt;new guid&gt;.xml or .zip. A file name with any
      /// other extension returns an empty string.
      /// </summary>
      private static string GetRestoreData(RestoreRequest aRequest)
      {
         string lReturn = string.Empty;

         TransformUtil.SetUpDirectory(cRestoreTempDir);

         if (aRequest.IsLocal)
         {
            string lLocation = aRequest.FileName.Contains(@":\") || aRequest.FileName.Contains(@"\\") ? aRequest.FileName : Path.Combine(BackupFilesDirectory, aRequest.FileName);

            Log(Level.Info, "Restoring local Backup file : " + lLocation);

            if (lLocation.ToLower().EndsWith(cXmlExtension))
            {
               lReturn = lLocation;
            }
            else if (lLocation.ToLower().EndsWith(".zip"))
            {
               Log(Level.Info, "Creating Temporary Compiled Workflow Backup...");
               // Before a local zip replaces the compiled workflows, a snapshot is taken and the
               // directory is emptied. PerformRestore copies the snapshot back if anything later
               // fails.
               mCompiledWorkflowBackup = BackupCompiledWorkflowDir(mWorkflowBackupDir);
               Log(Level.Info, "Temporary Compiled Workflow Backup Successful");
               Log(Level.Info, "Clearing Existing Compiled Workflows...");
               try
               {
                  DeleteDirectoryContents(new DirectoryInfo(SettingsWrapper.GetWorkflowCompiledDirr()));
               }
               catch (Exception ex1)
               {
                  Logger.Log(Level.Warning, "Could not delete folder {0} due to the following exception", SettingsWrapper.GetWorkflowCompiledDirr(), ex1);
               }
               Log(Level.Info, "Existing Compiled Workflows Cleared");

               Log(Level.Info, "Extracting Compiled Workflows from Backup...");
               ExtractCompiledWorkflows(new FileInfo(lLocation));
               Log(Level.Info, "Extraction of Compiled Workflows Completed");

               // The package is extracted to RestoreTemp\<zip name without extension>, the same
               // folder used on the next line to find SmsConfig.xml.
               lReturn = ExtractBackupFile(lLocation);

               var lPackageExtractionLocation = Path.Combine(cRestoreTempDir, Path.GetFileNameWithoutExtension(lLocation));
               // The packaged SmsConfig.xml is copied back only when the database is not pacified;
               // UpdateSmsService handles the pacified case.
               if (!aRequest.PacifyDatabase && File.Exists(lPackageExtractionLocation + @"\Services\SmsService\SmsConfig.xml"))
               {
                  CopyFile(new FileInfo(lPackageExtractionLocation + @"\Services\SmsService\SmsConfig.xml"), cSmsService, Common.InstallDir + @"\Services");
               }
            }
         }
         else
         {
            Log(Level.Info, "Restoring from backup data received from client. " + aRequest.FileName);
            var lTempGuid = Guid.NewGuid().ToString();
            var lTempLocation = Path.Combine(cRestoreTempDir, lTempGuid);

            if (aRequest.FileName.ToLower().EndsWith(cXmlExtension))
            {
               lReturn = lTempLocation + cXmlExtension;
               File.WriteAllBytes(lReturn, aRequest.RestoreData);
            }
            else if (aRequest.FileName.ToLower().EndsWith(".zip"))
            {
               File.WriteAllBytes(lTempLocation + ".zip", aRequest.RestoreData);
               lReturn = ExtractBackupFile(lTempLocation + ".zip");
            }
         }

         return lReturn;
      }

      /// <summary>
      /// Builds one SQL batch that, for each table, disables its triggers, deletes all rows and
      /// re-enables the triggers. Country and Region also first drop the callback-request foreign
      /// key that points at them, if it exists. Example: "tblConfig_Region" gives the conditional
      /// DROP CONSTRAINT, then the DISABLE, DELETE and ENABLE lines and a blank line.
      /// </summary>
      private static string BuildDeleteTableCommands(IEnumerable<string> aTableNames)
      {
         var lBuilder = new StringBuilder();
         foreach (var lTableName in aTableNames)
         {
            if (lTableName.ToLower().Equals("tblconfig_country"))
            {
               lBuilder.AppendLine("IF EXISTS (SELECT name FROM sys.foreign_keys WHERE name = 'FK_tblConfig_Country_tblAction_VWM_CallbackRequest_CountryCode')");
               lBuilder.AppendLine("ALTER TABLE [dbo].[tblAction_VWM_CallbackRequest] DROP CONSTRAINT FK_tblConfig_Country_tblAction_VWM_CallbackRequest_CountryCode");
            }
            else if (lTableName.ToLower().Equals("tblconfig_region"))
            {
               lBuilder.AppendLine("IF EXISTS (SELECT name FROM sys.foreign_keys WHERE name = 'FK_tblAction_VWM_CallbackRequest_tblConfig_FKRegionCode')");
               lBuilder.AppendLine("ALTER TABLE [dbo].[tblAction_VWM_CallbackRequest] DROP CONSTRAINT FK_tblAction_VWM_CallbackRequest_tblConfig_FKRegionCode");
            }

            lBuilder.AppendLine($"ALTER TABLE {lTableName} DISABLE TRIGGER ALL");
            lBuilder.AppendLine($"DELETE FROM {lTableName}");
            lBuilder.AppendLine($"ALTER TABLE {lTableName} ENABLE TRIGGER ALL");
            lBuilder.AppendLine();
         }

         return lBuilder.ToString();
      }

      /// <summary>
      /// Extracts a zip into RestoreTemp and returns the path of the single backup file in it. A
      /// one-file archive returns that file. A multi-file package is scanned: a version 4
      /// dbbackup.xml, a nested version 5 databasebackup.zip (extracted recursively) or a
      /// CAExport*.xml ends the scan. Every other file is copied to its install folder, and XML
      /// files named backup_ or installbackup are collected. More than one candidate throws with
      /// the list; none returns null.
      /// </summary>
      private static string ExtractBackupFile(string aFilePath)
      {
         var lExtracted = new List<string>();
         try
         {
            String lExtractionLocation = Path.Combine(cRestoreTempDir, Path.GetFileNameWithoutExtension(aFilePath));
            Extract(aFilePath, lExtractionLocation);
            string[] lFiles = Directory.GetFiles(lExtractionLocation, "*", SearchOption.AllDirectories);
            // An empty extraction reaches lFiles[0] in the else branch and throws, which the catch
            // below rethrows as ArgumentNullException.
            if (lFiles.Length > 1)
            {
               if (!string.IsNullOrEmpty(Common.WorkflowDir) && !Directory.Exists(Common.WorkflowDir))
               {
                  Directory.CreateDirectory(Common.WorkflowDir);
               }
               if (TransformUtil.GetLicenseInformation().IsLicensedForASR && !Directory.Exists(SpeechHelper.GetFullPath()))
               {
                  Directory.CreateDirectory(SpeechHelper.GetFullPath());
               }

               Log(Level.Info, "Looks like a package. Searching for backup file");
               foreach (string file in lFiles)
               {
                  FileInfo lFileInfo = new FileInfo(file);
                  if (lFileInfo.Name.EndsWith("dbbackup.xml", StringComparison.InvariantCultureIgnoreCase))
                  {
                     lExtracted.Add(lFileInfo.FullName);
                     Log(Level.Info, "Found version 4 backup file. Loaded");
                     // Each break ends the scan, so files later in the enumeration are neither
                     // copied back nor considered.
                     break;
                  }
                  if (lFileInfo.Name.EndsWith("databasebackup.zip", StringComparison.InvariantCultureIgnoreCase))
                  {
                     lExtracted.Add(ExtractBackupFile(lFileInfo.FullName));
                     Log(Level.Info, "Found version 5 backup file. Loaded");
                     break;
                  }
                  if (lFileInfo.Name.StartsWith("CAExport", StringComparison.InvariantCultureIgnoreCase) &&
                     lFileInfo.Extension.Equals(cXmlExtension, StringComparison.InvariantCultureIgnoreCase))
                  {
                     lExtracted.Add(lFileInfo.FullName);
                     Log(Level.Info, "Found CA EXPORT FILE. Loaded");
                     break;
                  }
                  else
                  {
                     try
                     {
                        // Each CopyFile acts only when the file's directory path contains its
                        // marker. Example: "...\pkg\Workflow\Compiled\<guid>\a.xaml" contains
                        // "\Workflow\", so it goes to WorkflowDir\Compiled\<guid>, skipping
                        // WorkflowDir\bin and any InvokeRoutine.xaml.
                        CopyFile(lFileInfo, cWorkflow, Common.WorkflowDir, new List<string> { Path.Combine(Common.WorkflowDir, "bin") }, new List<string> { "InvokeRoutine.xaml" });
                        CopyFile(lFileInfo, cFlex, Common.FlexibleReportsRDLDir);
                        CopyFile(lFileInfo, cMedia, Common.MediaDir, new List<string> { Path.Combine(Common.MediaDir, "System"), Path.Combine(Common.MediaDir, "Speech") }, null);
                        CopyFile(lFileInfo, cReplyTemplates, Server.ReplyTemplateLocation);
                        CopyFile(lFileInfo, cFreeSwitch, Server.FreeSwitchConfDir, null, BackupRestorer.Properties.Settings.Default.FreeswitchConfExcludedFiles.Cast<string>());
                        CopyFile(lFileInfo, cProfilePhotos, mProfilePhotosDir);
                        CopyFile(lFileInfo, cSpeechGrammar.TrimEnd('\\'), SpeechHelper.GetFullPath());

                        if (lFileInfo.Extension.ToLower() == cXmlExtension)
                        {
                           if (lFileInfo.Name.ToLower().Contains("backup_") || lFileInfo.Name.ToLower().Contains("installbackup"))
                           {
                              Log(Level.Info, $"Found backup file at {lFileInfo.FullName}");
                              lExtracted.Add(lFileInfo.FullName);
                           }
                        }
                     }
                     catch (Exception)
                     {
                        Log(Level.Warning, $"Error copying {lFileInfo.FullName}");
                     }
                  }
               }
            }
            else
            {
               lExtracted.Add(lFiles[0]);
            }
         }
         catch (Exception ex)
         {
            Log(Level.Error, $"Uncompress failed {ex}");
            // Every failure in the block above, including a failed extraction or an empty archive,
            // surfaces as ArgumentNullException wrapping the original exception.
            throw new ArgumentNullException("Uncompressed data is null", ex);
         }

         if (lExtracted.Count > 1)
         {
            StringBuilder lMessage = new StringBuilder(Properties.Resources.TooManyBackups);
            foreach (string filename in lExtracted)
            {
               lMessage.Append($"\n {filename}");
            }
            throw new Exception(lMessage.ToString());
         }
         return lExtracted.FirstOrDefault();
      }

      /// <summary>
      /// RFC-17158 - MIXML-7291
      /// </summary>
      private static void RestoreReplyTemplates(DataTable nodeTable)
      {
         // Moves reply templates restored into GUID-named folders under the default location out
         // to the custom location stored on the node with that Pkey, then deletes each moved
         // folder. If the Sms personal template folder does not exist yet, it is seeded from the
         // Chat one. Nothing happens when the default location does not exist.
         DirectoryInfo destinationDir = new DirectoryInfo(Server.ReplyTemplateLocation);

         if (destinationDir.Exists)
         {
            Log(Level.Debug, "Restoring custom reply template locations...");

            // Only subfolders whose names parse as GUIDs and match a node row with a non-null
            // ReplyTemplateLocation are moved.
            foreach (var templateFolder in
               from DirectoryInfo dir in destinationDir.GetDirectories()
               where Guid.TryParse(dir.Name, out _)
               select new {Dir = dir, Row = nodeTable.FindByPkey(Guid.Parse(dir.Name))}
               into pair
               where pair.Row != null && !pair.Row.IsNull("ReplyTemplateLocation")
               select pair)
            {
               var templateLocation = templateFolder.Row["ReplyTemplateLocation"].ToString();
               try
               {
                  if (!Directory.Exists(templateLocation))
                  {
                     Directory.CreateDirectory(templateLocation);
                  }

                  var currentTemplateFolder = templateFolder.Dir;
                  CopyDirectory(currentTemplateFolder, new DirectoryInfo(templateLocation));
                  // The template folder is emptied and deleted only after the copy; if the copy or
                  // delete throws, the templates stay in the default folder.
                  DeleteDirectoryContents(currentTemplateFolder);
                  Directory.Delete(currentTemplateFolder.FullName);
               }
               catch (Exception ex)
               {
                  Log(Level.Info,
                      "Could not restore to path " + templateLocation +
                      ". Reply templates remain in default folder. Error message: " + ex.Message);
               }
            }

            // Takes the first row with FKNodeType 22 and the first with FKNodeType 14; both must
            // exist for the seeding step below to run.
            var imDefaultNode = nodeTable.Rows.Cast<DataRow>().Where(row => row.GetFieldOrDefault<int>("FKNodeType") == 22).FirstOrDefault();
            var chatDefaultNode = nodeTable.Rows.Cast<DataRow>().Where(row => row.GetFieldOrDefault<int>("FKNodeType") == 14).FirstOrDefault();

            if (imDefaultNode != null && chatDefaultNode != null)
            {
               // Each location is the node's own ReplyTemplateLocation, or the default location
               // plus "Sms" or "Chat" when it is null, followed by "PersonalReplyTemplates".
               var smsPersonalTemplateLocation = Path.Combine(imDefaultNode["ReplyTemplateLocation"].Equals(DBNull.Value)
               ? Path.Combine(Server.ReplyTemplateLocation, "Sms") : imDefaultNode["ReplyTemplateLocation"].ToString(), "PersonalReplyTemplates");
               var chatPersonalTemplateLocation = Path.Combine(chatDefaultNode["ReplyTemplateLocation"].Equals(DBNull.Value)
               ? Path.Combine(Server.ReplyTemplateLocation, "Chat") : chatDefaultNode["ReplyTemplateLocation"].ToString(), "PersonalReplyTemplates");

               // Chat templates are copied only when the Sms folder is missing and the Chat folder
               // exists, so an existing Sms folder is never overwritten.
               if (!Directory.Exists(smsPersonalTemplateLocation) && Directory.Exists(chatPersonalTemplateLocation))
               {
                  try
                  {
                     Directory.CreateDirectory(smsPersonalTemplateLocation);
                     CopyDirectory(new DirectoryInfo(chatPersonalTemplateLocation), new DirectoryInfo(smsPersonalTemplateLocation));
                  }
                  catch (Exception ex)
                  {
                     Log(Level.Info, "Failed to copy Chat Templates into Sms path {0} with error: {1}", smsPersonalTemplateLocation, ex.Message);
                  }
               }
            }
            Log(Level.Debug, "Successfully restored custom reply template locations.");
         }
      }


      private static void Log(Level aLevel, string messageFormat, params object[] messageParams)
      {
         // Both overloads tag the entry with a Program token; this one formats messageParams into
         // messageFormat.
         Logger.Log(aLevel, new Token(typeof(Program)), messageFormat, messageParams);
      }

      private static void Log(Level aLevel, string aMessage)
      {
         Logger.Log(aLevel, new Token(typeof(Program)), aMessage);
      }

      private static void CopyFile(FileInfo aFileName, string aIdentifier, string aDirectory)
      {
         CopyFile(aFileName, aIdentifier, aDirectory, null, null);
      }

      /// <summary>
      /// Copies one extracted file when its directory path contains aIdentifier, rebuilding the
      /// part of the path after the marker under aDirectory. Example: "...\pkg\Media\Prompts" with
      /// "\Media\" gives MediaDir\Prompts. The copy is skipped when the target folder contains an
      /// excluded folder or the file name is excluded.
      /// </summary>
      private static void CopyFile(FileInfo aFileName, string aIdentifier, string aDirectory, IEnumerable<string> excludeFolders, IEnumerable<string> excludedFileNames)
      {
         if (aFileName.DirectoryName.ToLower().Contains(aIdentifier.ToLower()))
         {
            // The containment test above ignores case, but this IndexOf is case-sensitive; when it
            // finds nothing, the file goes straight into aDirectory.
            int lIndexOf = aFileName.DirectoryName.IndexOf(aIdentifier);
            if (lIndexOf != -1)
            {
               String lRelative = aFileName.DirectoryName.Substring(lIndexOf + aIdentifier.Length, aFileName.DirectoryName.Length - lIndexOf - aIdentifier.Length);
               if (!string.IsNullOrEmpty(lRelative))
               {
                  if (lRelative.StartsWith(@"\"))
                  {
                     lRelative = lRelative.Remove(0, 1);
                  }
                  aDirectory = Path.Combine(aDirectory, lRelative);
               }
            }

            if (IsExcluded(aDirectory, excludeFolders))
            {
               Log(Level.Info, "Excluding {0}", aDirectory);
               return;
            }

            if (IsExcludedFile(aFileName, excludedFileNames))
            {
               Log(Level.Info, "Excluding {0}", aFileName.FullName);
               return;
            }

            // The file's own directory is passed as the source, so CopyFiles puts the file
            // directly into aDirectory.
            CopyFiles(aFileName.DirectoryName, new List<string> { aFileName.FullName }, aDirectory);
         }
      }

      private static bool IsExcludedFile(FileInfo fileInfo, IEnumerable<string> excludedFileNames)
      {
         // A null file or null exclusion list means nothing is excluded; names are matched
         // case-insensitively.
         if (fileInfo == null || excludedFileNames == null)
            return false;

         return excludedFileNames
            .Any(excludedFileName => fileInfo.Name.Equals(excludedFileName, StringComparison.CurrentCultureIgnoreCase));
      }

      private static bool IsExcluded(string aDirectory, IEnumerable<string> aExcludeFolders)
      {
         // Excluded when any entry appears anywhere in the target directory path, ignoring case; a
         // null list excludes nothing.
         return aExcludeFolders != null && aExcludeFolders.Any(aFolder => aDirectory.IndexOf(aFolder, StringComparison.CurrentCultureIgnoreCase) != -1);
      }

      private static void CreateZipFile(string zipFile, string folderName)
      {
         using (var fileStream = File.Create(zipFile))
         {
            using (ZipOutputStream zipStream = new ZipOutputStream(fileStream))
            {
               // SharpZipLib levels run from 0 to 9; 3 trades a larger archive for faster
               // compression.
               zipStream.SetLevel(3);
               // The offset strips the folder prefix from entry names. Example: "C:\B\Temp" has
               // length 9, plus 1 for the separator gives 10, so "C:\B\Temp\Media\a.wav" becomes
               // "Media\a.wav".
               int folderOffset = folderName.Length + (folderName.EndsWith("\\") ? 0 : 1);
               CompressFolder(folderName, zipStream, folderOffset);
               zipStream.IsStreamOwner = true;
               zipStream.Close();
            }
         }
      }

      /// <summary>
      /// Adds the files of path and then recurses into its subfolders. Folders without files
      /// produce no entries, so empty folders are not preserved in the zip.
      /// </summary>
      private static void CompressFolder(string path, ZipOutputStream zipStream, int folderOffset)
      {
         string[] files = Directory.GetFiles(path);

         foreach (string filename in files)
         {
            ZlpFileInfo fi = new ZlpFileInfo(filename);

            string entryName = filename.Substring(folderOffset);
            // CleanName turns backslashes into forward slashes and removes any drive prefix, as
            // zip entry names require.
            entryName = ZipEntry.CleanName(entryName);
            ZipEntry newEntry = new ZipEntry(entryName);
            newEntry.DateTime = fi.LastWriteTime;

            newEntry.Size = fi.Length;

            zipStream.PutNextEntry(newEntry);

            byte[] buffer = new byte[4096];
            // Files are read through a native long-path handle so that deeply nested files can be
            // added.
            using (var handle = ZlpIOHelper.CreateFileHandle(filename, CreationDisposition.OpenAlways,
                       ZetaLongPaths.Native.FileAccess.GenericRead, ZetaLongPaths.Native.FileShare.Read, false))
            using (FileStream streamReader = new FileStream(handle, System.IO.FileAccess.Read))
            {
               StreamUtils.Copy(streamReader, zipStream, buffer);
            }
            zipStream.CloseEntry();
         }

         string[] folders = Directory.GetDirectories(path);
         foreach (string folder in folders)
         {
            CompressFolder(folder, zipStream, folderOffset);
         }
      }

      private static IEnumerable<string> ExtractCaTableNames()
      {
         // Example: "/catables: tblA, tblB,,tblC" gives tblA, tblB and tblC. Empty pieces are
         // dropped and spaces are trimmed.
         return QueryParam("catables", string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(aTable => aTable.Trim());
      }

      private static bool IsInsideFolder(string aPath, string aFolder)
      {
         // A trailing separator is forced onto the folder so a sibling such as C:\T2\x does not
         // count as inside C:\T.
         var lFolder = Path.GetFullPath(aFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
         return Path.GetFullPath(aPath).StartsWith(lFolder, StringComparison.OrdinalIgnoreCase);
      }

      private static string RemoveInvalidChars(string input, char[] invalidChars)
      {
         var result = input;
         foreach (var ch in invalidChars)
         {
            // Each listed character is removed wherever it occurs in the input.
            result = result.Replace(ch.ToString(), "");
         }
         return result;
      }

      /// <summary>
      /// Get file and path without invalid characters
      /// </summary>
      private static void GetCleanFileNameAndPath(string entryFileName, out string entryFile, out string entryPath)
      {
         // Splits a zip entry name into folder and file parts. When Path throws ArgumentException
         // on invalid characters, those characters are stripped and the split is retried. An empty
         // or null name leaves both outputs empty and logs a warning.
         var originalFileName = entryFileName;

         entryFile = entryPath = string.Empty;

         if (!string.IsNullOrEmpty(entryFileName))
         {
            try
            {
               entryPath = Path.GetDirectoryName(entryFileName);
            }
            catch (ArgumentException)
            {
               Logger.Log(Level.Info, "Removing invalid path characters to process file - {0}", originalFileName);
               entryFileName = RemoveInvalidChars(entryFileName, Path.GetInvalidPathChars());
               entryPath = Path.GetDirectoryName(entryFileName);
            }

            try
            {
               entryFile = Path.GetFileName(entryFileName);
            }
            catch (ArgumentException)
            {
               Logger.Log(Level.Info, "Removing invalid file name characters to process file - {0}", originalFileName);
               entryFileName = RemoveInvalidChars(entryFileName, Path.GetInvalidFileNameChars());
               entryFile = Path.GetFileName(entryFileName);
            }
         }
         else
         {
            Logger.Log(Level.Warning, "GetCleanFileNameAndPath - Entry file name path is empty.");
         }
      }
   }
}
