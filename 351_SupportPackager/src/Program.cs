/*
 * Builds a zip support package. It gathers Windows event logs, a database backup taken through a
 * configuration service, sync reports, raw sample data, application and service logs, server
 * details, pattern-matched install files, .pending/.complete marker files and a PBX cache into a
 * fresh temp folder, then zips that folder into its parent and deletes it. Settings come from
 * command-line switches (ParseArgs) or from console prompts in Main and are held in static fields
 * that the collection steps read. Most steps catch their own errors, log them and append them to a
 * shared buffer that becomes the package's summary log. A failed database backup, summary write or
 * compression aborts the package, and Main then returns -1.
 */
using ICSharpCode.SharpZipLib.Zip;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace SupportPackager
{
    /// <summary>
    /// Static entry class. All working state lives in static fields that are filled once before
    /// CreateSupportPackage runs, so each process run builds one package.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Prefix for the per-node folders that GetAndCopySampleData creates under DataDirectory,
        /// followed by a zero-padded node ID.
        /// </summary>
        private const string c_NODEDIRPREFIX = "Node_";
        /// <summary>
        /// Name of the summary text file written into the package root just before compression, so
        /// it ends up inside the zip.
        /// </summary>
        private const string c_SUPPORTPACKAGELOGNAME = "PackageWizard_LOG.txt";
        /// <summary>
        /// Collects a description of every problem the collection steps catch. If it is non-empty
        /// when the package is finished, its text replaces the success message in the summary file.
        /// </summary>
        private static readonly StringBuilder mMessageBuilder = new StringBuilder();
        /// <summary>
        /// Paths given through /additionalfiles or the interactive prompt, copied by
        /// CreateSupportPackage into an "Additional Files" folder.
        /// </summary>
        private static readonly List<string> m_additionalFiles = new List<string>();
        /// <summary>
        /// Dates chosen by the user. When empty, GetAndCopyCallControlEventLogs and
        /// GetAndCopySampleData fall back to today and the two days before it.
        /// </summary>
        private static readonly List<DateTime> m_recordsByDate = new List<DateTime>();
        /// <summary>
        /// Zip name or path. Null or empty makes CompressFolder name the zip after the temp folder.
        /// </summary>
        private static string m_targetFileName = null;
        /// <summary>
        /// Set only by the /silent switch. It suppresses the final "press any key" wait.
        /// </summary>
        private static bool m_silent = false;
        /// <summary>
        /// Set by a help or "?" switch. Main then prints usage instead of building a package.
        /// </summary>
        private static bool m_help = false;
        /// <summary>
        /// Optional base folder. When set, the temp folder is created under it, so the zip also
        /// lands there unless the target name is rooted.
        /// </summary>
        private static string m_packagepath = null;

        /// <summary>
        /// Each name is looked up directly in the source folder by GetAndCopySpecificFiles. There
        /// is no wildcard matching, and a name that is absent is skipped without a message.
        /// </summary>
        private static readonly string[] nameSpecifiedFilesToCopyForCollector = new string[]
        {
            "Mitai_Exception.DMP",
            "Mitai_Exception.log",
            "PF_MiTAI_Connector_Crash.dmp",
            "PF_MiTAI_Connector_Exceptions.txt",
            "MiTAIClient80.pdb",
            "q2kdrv.log",
        };

        /// <summary>
        /// Holds the same names as the collector list and is applied to the proxy-server folder.
        /// </summary>
        private static readonly string[] nameSpecifiedFilesToCopyForMiTAIProxyServer = new string[]
        {
            "Mitai_Exception.DMP",
            "Mitai_Exception.log",
            "PF_MiTAI_Connector_Crash.dmp",
            "PF_MiTAI_Connector_Exceptions.txt",
            "MiTAIClient80.pdb",
            "q2kdrv.log",
        };

        /// <summary>
        /// Shorter list used for the v4 subfolders of both the collector and the proxy server.
        /// </summary>
        private static readonly string[] nameSpecifiedFilesToCopyForMiTAIv4 = new string[]
        {
            "Mitai_Exception.DMP",
            "MiTAIClient80.pdb",
        };

        /// <summary>
        /// Tells ParseArgs which field the next non-switch argument feeds. A switch changes it, and
        /// plain values keep using it until the next switch.
        /// </summary>
        enum CommandAction
        {
            none,
            target,
            additionalFiles,
            recordsByDate,
            help,
            packagepath
        };

        /// <summary>
        /// Win32 event-log API used by backupEventLogToFile. A returned handle of zero means the
        /// log could not be opened.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "OpenEventLog")]
        private static extern int OpenEventLog(string lpUNCServerName,
                                               string lpSourceName);

        [DllImport("advapi32.dll", EntryPoint = "BackupEventLog")]
        private static extern int BackupEventLog(int hEventLog,
                                                 string lpBackupFileName);

        [DllImport("advapi32.dll", EntryPoint = "CloseEventLog")]
        private static extern int CloseEventLog(int hEventLog);

        /// <summary>
        /// Returns 0 when the package is built, and -1 when help was shown or the package failed.
        /// </summary>
        static int Main(string[] args)
        {
            int retVal = 0;
            // Logging is set up first so that argument parsing and every later step can write to
            // the trace log.
            Logger.Detailed.SetupStandardLogging(Common.LogsDir, Level.Trace);
            Log(Level.Debug, string.Format("Running support packager with arguments {0}", string.Join(" ", args)));

            Properties.Settings.Default.WatchConfiguration();

            //Check if support packager is running with command line args or without
            if (args.Length == 0)
            {
                // Interactive mode, used only when there are no arguments. The user can't set
                // /silent or a package path here.
                Log(Level.Trace, "Enter support package filename:");
                m_targetFileName = Console.ReadLine();

                Log(Level.Trace, @"Enter the full paths of additional files you wish to include, one at a time. Format: ""C:\etc\example.txt"", Q to quit");
                // A null from ReadLine (end of redirected input) ends the loop just as "q" does,
                // so piped input can't hang the prompt.
                string tmpval = Console.ReadLine();
                while (tmpval != null && !tmpval.Equals("q", StringComparison.InvariantCultureIgnoreCase))
                {
                    m_additionalFiles.Add(tmpval);
                    tmpval = Console.ReadLine();
                }

                Log(Level.Trace, "Enter the dates you would like to include in the report, one at a time. Format: MM/dd/YYYY, Q to quit");
                tmpval = Console.ReadLine();
                while (tmpval != null && !tmpval.Equals("q", StringComparison.InvariantCultureIgnoreCase))
                {
                    // DateTime.Parse with the invariant culture reads month before day. A bad
                    // entry is reported, and the prompt reads the next line in the finally block.
                    try
                    {
                        m_recordsByDate.Add(DateTime.Parse(tmpval, CultureInfo.InvariantCulture));
                    }
                    catch (Exception)
                    {
                        Log(Level.Trace, "Invalid date format.");
                    }
                    finally
                    {
                        tmpval = Console.ReadLine();
                    }
                }
            }
            else
            {
                // Command-line mode. ParseArgs fills the same static fields the prompts would.
                ParseArgs(ref args);
            }

            if (!m_help)
            {
                CreateSupportPackage(ref retVal);
            }
            else
            {
                // help
                Log(Level.Trace, "Creates a support package.");
                Log(Level.Trace, "APP [/target] [Target File Name] [/extrafiles] [...] [/recordsbydate] [...] [/silent]");
                Log(Level.Trace, "\nThe Target File Name represents the path to the sourceFile that is created.");
                Log(Level.Trace, "Each extra sourceFile is the path to a sourceFile to be included in the result. This is an OPTIONAL parameter.");
                Log(Level.Trace, "Each extra record by date is a date (Format:MM/DD/YYYY) from which the corresponding records are added to the result. This is an OPTIONAL parameter.");
                Log(Level.Trace, "The optional /silent parameter can be used to run the application so that it terminates when it is finished.");
                retVal = -1;
            }

            // Waits for a key only when the user can actually press one. Redirected input or
            // /silent lets scripted runs finish on their own.
            if (!m_silent && !Console.IsInputRedirected)
            {
                Log(Level.Debug, "Press any key to quit.");
                Console.ReadKey();
            }

            // Blocks until queued log entries are written, so the process doesn't exit before the
            // last messages reach the log.
            Logger.Detailed.WaitUntilFinishedProcessing();

            return retVal;
        }

        /// <summary>
        /// Runs the collection steps in a fixed order into one temp folder, writes the summary
        /// file, zips the folder and then deletes it. The zip sits in the temp folder's parent, so
        /// it survives that delete. Any exception that reaches the outer catch sets ret to -1. That
        /// happens with the database step, the summary write, compression, and the directory
        /// creation some steps do outside their own try.
        /// </summary>
        private static void CreateSupportPackage(ref int ret)
        {
            Log(Level.Debug, "SupportPackager.CreateSupportPackage Starting to create a support package.");
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The backup directory is asked for first, and the packagepath override then replaces
            // it. Either way, the folder name ends in SupportPackageTemp.
            string tempdirname = FileDownloadUtil.CreateBackupDirectory("SupportPackageTemp");

            if (string.IsNullOrEmpty(m_packagepath) == false)
            {
                tempdirname = System.IO.Path.Combine(m_packagepath, "SupportPackageTemp");
            }

            try
            {
                // Removes leftovers from an earlier interrupted run, so the zip holds only this
                // run's files.
                if (Directory.Exists(tempdirname))
                {
                    Directory.Delete(tempdirname, true);
                }

                Directory.CreateDirectory(tempdirname);

                Log(Level.Trace, string.Format("SupportPackager.CreateSupport Package Working in {0}\nCopying event logs...", tempdirname));
                GetAndCopyEventLogs(tempdirname);

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying database backup...");
                // This step rethrows its errors, so a failed database backup ends the whole run
                // with no zip.
                GetAndCopyDatabaseBackUp(tempdirname);

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying MiXML sync data...");
                GetAndCopyMiXMLSyncData(tempdirname);

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying sample data...");
                GetAndCopySampleData(tempdirname);

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying application logs ...");
                // Each entry is matched as a substring of the full file path, not as an extension.
                // The "q2kdrv" entry therefore catches any file whose path contains that text.
                GetAndCopyAllTextFiles(Common.LogsDir, Path.Combine(tempdirname, "Logs"), new List<string>() { ".log", ".txt", ".xml", "q2kdrv", ".init", ".DMP" });

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying Cloudlink Daemon logs ...");
                // Copies into the same Logs folder as the step above, with overwrite on, so a file
                // with the same relative name replaces the one copied earlier.
                GetAndCopyAllTextFiles(Path.Combine(Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%"), @"Elderix\Cloudlink Daemon"), Path.Combine(tempdirname, "Logs"), new List<string>() { ".log" });

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying remaining files...");
                GetAndCopySpecificFiles(Path.Combine(Server.InstallDir, @"Services\Collector"), Path.Combine(tempdirname, @"Logs\Collector"), nameSpecifiedFilesToCopyForCollector);
                GetAndCopySpecificFiles(Path.Combine(Server.InstallDir, @"Services\Collector\MiTAIv4"), Path.Combine(tempdirname, @"Logs\Collector_MiTAIv4"), nameSpecifiedFilesToCopyForMiTAIv4);
                GetAndCopySpecificFiles(Path.Combine(Server.InstallDir, @"Services\MiTAIProxyServer"), Path.Combine(tempdirname, @"Logs\MiTAIProxyServer"), nameSpecifiedFilesToCopyForMiTAIProxyServer);
                GetAndCopySpecificFiles(Path.Combine(Server.InstallDir, @"Services\MiTAIProxyServer\MiTAIv4"), Path.Combine(tempdirname, @"Logs\MiTAIProxyServer_MiTAIv4"), nameSpecifiedFilesToCopyForMiTAIv4);
                GetAndCopyCallControlEventLogs(Path.Combine(Server.InstallDir, @"DataDirectory\CallControlEventLog"), Path.Combine(tempdirname, @"Logs\CallControlEventLog"));

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying server info...");
                GetAndCopyServerInfo(tempdirname);

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying license info...");
                GetAndCopyLicenseInfo(tempdirname);

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying pending files...");
                GetAndCopydotCompletedotPendingFiles(tempdirname);

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying PBX cache...");
                GetPbxCache(tempdirname);

                // Additional files are flattened into one folder by file name. Copying doesn't
                // overwrite, so a second file with the same name throws and is logged as a
                // warning. Unlike most steps, these failures aren't added to the summary buffer.
                if (m_additionalFiles.Count > 0)
                {
                    Log(Level.Trace, "SupportPackager.CreateSupportPackage Copying additional files...");
                    string additionalFilesDir = Path.Combine(tempdirname, "Additional Files");

                    // A failure here is only logged. The copies below then fail one by one and are
                    // caught inside the loop.
                    try
                    {
                        if (!Directory.Exists(additionalFilesDir))
                        {
                            Directory.CreateDirectory(additionalFilesDir);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log(Level.Warn, "SupportPackager.CreateSupportPackage Could not create directory for additional files.  " + ex);
                    }

                    foreach (string additionalFile in m_additionalFiles)
                    {
                        try
                        {
                            if (File.Exists(additionalFile))
                            {
                                File.Copy(additionalFile, Path.Combine(additionalFilesDir, Path.GetFileName(additionalFile)));
                            }
                            else
                            {
                                Log(Level.Debug, "File not found:  " + additionalFile);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Log(Level.Warn, string.Format("SupportPackager.CreateSupportPackage Could not add sourceFile: {0} to the report because of error: {1}", additionalFile, ex));
                        }
                    }
                }

                // The summary file either lists every recorded problem or states success. Both
                // forms begin with the server version.
                if (mMessageBuilder.Length > 0)
                {
                    WriteDataToFile(tempdirname, c_SUPPORTPACKAGELOGNAME, "Contoso server version: " + jaltaRen.BAL.Settings.Common.ServerVersion + Environment.NewLine + mMessageBuilder.ToString());
                }
                else
                {
                    WriteDataToFile(tempdirname, c_SUPPORTPACKAGELOGNAME, "Contoso server version: " + jaltaRen.BAL.Settings.Common.ServerVersion + Environment.NewLine + "The support package was created successfully.");
                }

                Log(Level.Trace, "SupportPackager.CreateSupportPackage Compressing to sourceFile " + m_targetFileName);
                // CompressFolder returns the full zip path, which is used below to report the file
                // size.
                var zipFullName = CompressFolder(tempdirname, m_targetFileName);
                sw.Stop();

                // The size is bytes divided by 1024 twice. For example, 5,242,880 bytes prints as
                // 5.00 MB.
                Log(Level.Debug, string.Format("SupportPackager.CreateSupportPackage Successfully created support package of size {0:f2} MB in duration of {1}", new FileInfo(zipFullName).Length / 1024d / 1024d, sw.Elapsed));
            }
            catch (System.Exception ex)
            {
                // The general failure is raised as a system message at warning level, in addition
                // to setting the exit code.
                new ZenvafenSystemMessage("CFG0017",
                                     "Support package creation general failure",
                                     ex.ToString(),
                                     Level.Warn).Log();
                ret = -1;
            }
            finally
            {
                // Cleanup runs whether or not packaging succeeded. A failed delete is only logged,
                // so it never changes ret.
                try
                {
                    if (Directory.Exists(tempdirname))
                    {
                        Directory.Delete(tempdirname, true);
                    }
                }
                catch (System.Exception ex)
                {
                    Log(Level.Warn, string.Format("SupportPackager.CreateSupportPackage Create support package: Error occuered while deleting the temp folder located at {0} -> {1}", tempdirname, ex));
                }
            }
        }

        /// <summary>
        /// Copies zip files from an source directory to destinaiton diretory
        /// </summary>
        /// <param name="aSourceCallControlDir">Source for call control logs</param>
        /// <param name="aDestCallControlDir">Destination for call control logs</param>
        private static void GetAndCopyCallControlEventLogs(string aSourceCallControlDir, string aDestCallControlDir)
        {
            // Builds the list of days to match, then copies the zip files whose names encode one
            // of those days, along with all text logs from the same source tree. Its errors are
            // caught and recorded, so it never aborts the package.
            List<DateTime> targetDates = new List<DateTime>();
            try
            {
                // The list of days is chosen here. User dates are used as given, and without them
                // the default is the three most recent days.
                int num = 0;

                if (m_recordsByDate != null)
                {
                    num = m_recordsByDate.Count;
                }

                if (num < 1)
                {
                    // we want to add the most recent days in (2 previous) and today.
                    // we add 2 because end users seem to want different answers about our date logging.
                    DateTime dt = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0));
                    DateTime dtb = DateTime.Today.Subtract(new TimeSpan(2, 0, 0, 0));
                    targetDates.Add(dt);
                    targetDates.Add(dtb);
                    targetDates.Add(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day));
                }
                else
                {
                    // User dates are taken as given. A value parsed with a time of day won't equal
                    // the midnight dates parsed from file names below, so it matches nothing.
                    foreach (DateTime dt in m_recordsByDate) //users may wish to target a specific date to collect logs. No validation here.
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, "SupportPackager.GetAndCopyCallControlEventLogs Selected Date: " + dt.ToString());
                        targetDates.Add(dt);
                    }
                }

                // Make new directory
                if (!Directory.Exists(aDestCallControlDir))
                {
                    Directory.CreateDirectory(aDestCallControlDir);
                }

                // A missing source folder is recorded as "no data" in the summary. The destination
                // folder has already been created and stays empty in the zip.
                if (Directory.Exists(aSourceCallControlDir))
                {
                    DirectoryInfo dir = new DirectoryInfo(aSourceCallControlDir);
                    // Searches the whole source tree recursively. All matches are copied flat into
                    // one destination folder by file name.
                    foreach (FileInfo fi in dir.GetFiles("*.zip", SearchOption.AllDirectories))
                    {
                        try
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(Level.Debug, "SupportPackager.GetAndCopyCallControlEventLogs Checking file to package: " + fi.FullName);

                            // Takes the text after the fixed marker (adding the marker's
                            // 11-character length). It keeps what comes before the first hyphen
                            // and reads it as a six-digit month, day and two-digit year.
                            string datetimefromfilename = fi.FullName.Substring(fi.FullName.IndexOf("MiTAIEvents") + 11).ToLower();
                            datetimefromfilename = datetimefromfilename.Substring(0, datetimefromfilename.IndexOf("-"));
                            // The parse returns a date at midnight, so the Contains check below
                            // compares it by exact DateTime equality with the target days.
                            DateTime datefromfilename = DateTime.ParseExact(datetimefromfilename, "MMddyy", null);

                            // An existing file of the same name is deleted first, so when two
                            // subfolders hold the same zip name, the later one found wins.
                            if (targetDates.Contains(datefromfilename))
                            {
                                string fullname = Path.Combine(aDestCallControlDir, fi.Name);
                                if (File.Exists(fullname))
                                {
                                    File.Delete(fullname);
                                }
                                fi.CopyTo(fullname);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            string errMessage = "SupportPackager.GetAndCopyCallControlEventLogs There was an error copying sourceFile" + fi.Name;
                            Log(Level.Warn, string.Format("{0} {1}", errMessage, ex));
                            mMessageBuilder.AppendLine(Environment.NewLine + errMessage + Environment.NewLine + ex);
                        }
                    }

                    // These text logs are copied regardless of date, preserving their subfolder
                    // layout under the same destination.
                    GetAndCopyAllTextFiles(aSourceCallControlDir, aDestCallControlDir, new List<string>() { ".log", ".txt", ".xml" });
                }
                else
                {
                    mMessageBuilder.AppendLine("\n There is NO data!!: ");
                    Log(Level.Debug, "SupportPackager.GetAndCopyCallControlEventLogs There is no data for a given day");
                }
            }
            catch (System.Exception ex)
            {
                //log this
                string errMessage = "\nThere was a problem retreiving the raw data files : \n\nSTACK:" + ex.ToString();

                Log(Level.Warn, errMessage);
                mMessageBuilder.AppendLine(errMessage);
            }
        }

        /// <summary>
        /// Switches start with "/" or "-". The keyword may appear anywhere after the first
        /// character, is compared in lower case, and is tested in the order target,
        /// additionalfiles, recordsbydate, packagepath, help or "?", then silent. Values before the
        /// first switch, or after an unknown switch, are ignored. For target and packagepath, the
        /// last value given wins.
        /// </summary>
        private static void ParseArgs(ref string[] args)
        {
            CommandAction curAction = CommandAction.none;

            foreach (string arg in args)
            {
                // A help switch stops parsing at the next argument, so everything after it is
                // ignored. Main then prints usage instead of building.
                if (curAction == CommandAction.help)
                {
                    return;
                }
                // Check to see if we are switching actions
                if (arg.IndexOf("/") == 0 || arg.IndexOf("-") == 0)
                {
                    if (arg.ToLower().IndexOf("target") > 0)
                    {
                        curAction = CommandAction.target;
                    }
                    else if (arg.ToLower().IndexOf("additionalfiles") > 0)
                    {
                        curAction = CommandAction.additionalFiles;
                    }
                    else if (arg.ToLower().IndexOf("recordsbydate") > 0)
                    {
                        curAction = CommandAction.recordsByDate;
                    }
                    else if (arg.ToLower().IndexOf("packagepath") > 0)
                    {
                        curAction = CommandAction.packagepath;
                    }
                    else if (arg.IndexOf("?") > 0 || arg.ToLower().IndexOf("help") > 0)
                    {
                        m_help = true;
                        curAction = CommandAction.help;
                    }
                    else if (arg.ToLower().IndexOf("silent") > 0)
                    {
                        m_silent = true;
                        curAction = CommandAction.none;
                    }
                    else
                    {
                        curAction = CommandAction.none;
                    }

                    continue;
                }

                if (curAction == CommandAction.target)
                {
                    m_targetFileName = arg;
                    continue;
                }

                if (curAction == CommandAction.additionalFiles)
                {
                    m_additionalFiles.Add(arg);
                    continue;
                }

                if (curAction == CommandAction.recordsByDate)
                {
                    // A date that fails to parse is logged and skipped. Parsing continues, so the
                    // other dates still apply.
                    try
                    {
                        m_recordsByDate.Add(DateTime.Parse(arg, CultureInfo.InvariantCulture));
                    }
                    catch (Exception ex)
                    {
                        Log(Level.Warn, "SupportPackager.ParseArgs Failed to parse date. Error: " + ex);
                    }

                    continue;
                }

                if (curAction == CommandAction.packagepath)
                {
                    m_packagepath = arg;
                    continue;
                }
            }
        }

        /// <summary>
        /// Writes four event logs as .evt backups into the Logs folder. Failures inside
        /// backupEventLogToFile are handled there, so this catch mainly covers creating the folder.
        /// </summary>
        private static void GetAndCopyEventLogs(string path)
        {
            try
            {
                string eventLogsDir = path + "\\Logs";
                if (!Directory.Exists(eventLogsDir))
                {
                    Directory.CreateDirectory(eventLogsDir);
                }

                backupEventLogToFile("Application", eventLogsDir + "/ApplicationLogEvent.evt");
                backupEventLogToFile("System", eventLogsDir + "/SystemLogEvent.evt");
                backupEventLogToFile("Security", eventLogsDir + "/SecurityLogEvent.evt");
                backupEventLogToFile("jaltaRen", eventLogsDir + "/jaltaRen.evt");
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, "SupportPackager.GetAndCopyEventLogs Fail to copy all Event Logs " + ex);
                Log(Level.Debug, "SupportPackager.GetAndCopyEventLogs No more event sourceFile will be copied in the support package");
                mMessageBuilder.AppendLine("\n There was a problem copying Event Logs : \n" + ex);
            }
        }

        /// <summary>
        /// The backup is made on the server by the configuration service. The file is then copied
        /// from the service's default backup folder under a fixed name, overwriting any existing
        /// one. The folder is created outside the try, and the catch rethrows, so any failure here
        /// aborts the package.
        /// </summary>
        private static void GetAndCopyDatabaseBackUp(string path)
        {
            var dbBackupDirectory = path + "\\Database";

            if (!Directory.Exists(dbBackupDirectory))
            {
                Directory.CreateDirectory(dbBackupDirectory);
            }

            try
            {
                BackupResponse response = ServiceFactory.Configuration.CreateEnterpriseConfigService().Backup(new BackupRequest { IsLocal = false });
                // Turns an error reported inside the response into an exception, so a failed
                // backup takes the same rethrow path as a failed copy.
                response.CheckErrorsAndThrow();
                File.Copy(Path.Combine(response.DefaultServerBackupPath, Path.GetFileName(response.BackedupFileFullName)), Path.Combine(dbBackupDirectory, "DataBaseBackup.zip"), true);
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, "SupportPackager.GetAndCopyDatabaseBackUp There was an error copying the Database backup " + ex);
                mMessageBuilder.AppendLine("There was an error copying the Database backup :").AppendLine(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Every message in this class goes through here, tagged with the Program type as its
        /// source.
        /// </summary>
        private static void Log(Level level, string messageFormat, params object[] messageParams)
        {
            Logger.Log(level, new Token(typeof(Program)), messageFormat, messageParams);
        }

        /// <summary>
        /// Copies up to a configured number of .xml and .pbxdata files from the sync folder. The
        /// same setting caps each type. The destination folder is created before the try, so a
        /// failure there aborts the package.
        /// </summary>
        private static void GetAndCopyMiXMLSyncData(string path)
        {
            string syncreportdir = path + "\\syncreports";

            if (!Directory.Exists(syncreportdir))
            {
                Directory.CreateDirectory(syncreportdir);
            }

            try
            {
                if (!Directory.Exists(Common.SyncDir))
                {
                    Log(Level.Info, "SupportPackager.GetAndCopyMiXMLSyncData The  Mixml Data directory does not exist at " + Common.SyncDir);
                    return;
                }

                // Only the top level of the sync folder is read. The extension checks below are
                // case-sensitive.
                FileInfo[] files = new DirectoryInfo(Common.SyncDir).GetFiles();

                List<FileInfo> xmlfiles = new List<FileInfo>();
                List<FileInfo> syncfiles = new List<FileInfo>();

                var numOfSyncReportsToBeCopiedForXMLFileToSupportPackage = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.HowManySyncReportsGoInSupportPackage;
                var numOfSyncReportsToBeCopiedForSyncFileToSupportPackage = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.HowManySyncReportsGoInSupportPackage;

                // Walks the array from its end, so each list holds the files in reverse of the
                // order GetFiles returned. The copy loops below then take the first N of that
                // reversed order.
                for (int i = files.Length - 1; i >= 0; i--)
                {
                    if (files[i].Extension.Equals(".xml"))
                    {
                        xmlfiles.Add(files[i]);
                    }

                    if (files[i].Extension.Equals(".pbxdata"))
                    {
                        syncfiles.Add(files[i]);
                    }
                }

                // Clamps the setting to the number of files found. With a setting of 10 and 4 xml
                // files, all 4 are copied.
                if (numOfSyncReportsToBeCopiedForXMLFileToSupportPackage > xmlfiles.Count)
                {
                    numOfSyncReportsToBeCopiedForXMLFileToSupportPackage = xmlfiles.Count;
                }

                if (numOfSyncReportsToBeCopiedForSyncFileToSupportPackage > syncfiles.Count)
                {
                    numOfSyncReportsToBeCopiedForSyncFileToSupportPackage = syncfiles.Count;
                }

                // CopyTo doesn't overwrite. That is acceptable because the sync report folder
                // inside a freshly emptied temp folder starts empty.
                for (int i = 0; i < numOfSyncReportsToBeCopiedForXMLFileToSupportPackage; i++)
                {
                    xmlfiles[i].CopyTo(syncreportdir + "\\" + xmlfiles[i].Name);
                }

                for (int i = 0; i < numOfSyncReportsToBeCopiedForSyncFileToSupportPackage; i++)
                {
                    syncfiles[i].CopyTo(syncreportdir + "\\" + syncfiles[i].Name);
                }
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, "SupportPackager.GetAndCopyMiXMLSyncData There was an error copying the MiXML Sync files " + ex);
                mMessageBuilder.AppendLine("There was an error copying the MiXML sync files!").AppendLine(ex.ToString());
            }
        }

        /// <summary>
        /// Asks the reporting data service for raw data files and writes each file's compressed
        /// bytes as a .zip under a per-node folder in DataDirectory. All errors, including write
        /// failures, are caught and recorded, so this step never aborts the package.
        /// </summary>
        private static void GetAndCopySampleData(string path)
        {
            //call and write the sample data to the dir
            var requestData = new GetRawDataFilesRequest();
            try
            {
                int num = 0;
                List<DateTime> targetDates = new List<DateTime>();

                if (m_recordsByDate != null)
                {
                    num = m_recordsByDate.Count;
                }

                if (num < 1)
                {
                    // we have to get more dates because time zones can cause us trouble when getting data. A day here, day there and voila!
                    targetDates.Add(DateTime.Today.AddDays(-1));
                    targetDates.Add(DateTime.Today.AddDays(-2));
                    targetDates.Add(DateTime.Today);
                }

                // User dates are sent alone. Without them, the request carries today and the two
                // days before, and also asks for the last three days in full.
                if (num > 0)
                {
                    requestData.Dates = m_recordsByDate.ToArray();
                }
                else
                {
                    requestData.Dates = targetDates.ToArray();
                    requestData.RecentNumberofDaysToInclude = 3; // we include the last 3 days of sample data comprehensively.
                }

                GetRawDataFilesResponse response = ServiceFactory.Reporting.CreateDataService().GetRawDataFiles(requestData);
                // An error flagged in the response is thrown and lands in the catch below, being
                // recorded as a retrieval problem.
                response.CheckErrorsAndThrow();

                if (response.HasData)
                {
                    string directory = path + "\\DataDirectory\\";

                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }

                    int numata = response.RawDataFiles.Count;
                    for (int i = 0; i < numata; i++)
                    {
                        RawDataFile rawDataFile = response.RawDataFiles[i];

                        //create hierarachy if it isnt there.
                        string tempDirectoryName = directory;
                        string nodeid = rawDataFile.SummarizeMedia.ID.ToString();
                        if (0 < directory.Length)
                        {
                            // Node IDs below 100 are padded to two digits and larger ones to four.
                            // ID 7 gives Node_07, ID 123 gives Node_0123, and ID 12345 stays
                            // Node_12345.
                            if (int.Parse(nodeid) < 100)
                            {
                                tempDirectoryName = tempDirectoryName + @"\" + c_NODEDIRPREFIX + nodeid.PadLeft(2, '0');
                            }
                            else
                            {
                                tempDirectoryName = tempDirectoryName + @"\" + c_NODEDIRPREFIX + nodeid.PadLeft(4, '0');
                            }
                        }

                        if (!Directory.Exists(tempDirectoryName))
                        {
                            Directory.CreateDirectory(tempDirectoryName);
                        }

                        // The file name gets ".zip" appended. An existing file with the same name
                        // is replaced by WriteDataToFile.
                        WriteDataToFile(Path.Combine(tempDirectoryName, rawDataFile.Name + ".zip"), rawDataFile.CompressedData);
                    }
                }
                else
                {
                    // A response without data is recorded as a problem, so the summary file won't
                    // report plain success.
                    mMessageBuilder.AppendLine("\n There is NO data!!: ");
                    Log(Level.Debug, "SupportPackager.GetAndCopySampleData There is no data for a given day");
                }
            }
            catch (System.Exception ex)
            {
                //log this
                string errMessage = "\nThere was a problem retreiving the raw data files : \n\nSTACK:" + ex.ToString();

                Log(Level.Warn, errMessage);
                mMessageBuilder.AppendLine(errMessage);
            }
        }

        /// <summary>
        /// Copies every file under sourceLogsDir whose path contains one of the given strings into
        /// destLogDir, keeping the folder structure and overwriting existing copies. A missing
        /// source folder is only logged. Creating the destination folder isn't guarded, so that
        /// failure reaches CreateSupportPackage.
        /// </summary>
        private static void GetAndCopyAllTextFiles(string sourceLogsDir, string destLogDir, ICollection<string> logFileExtensions)
        {
            //trim any file seperators after the string end ('\') to ensure clean string comparisons & ops
            sourceLogsDir = sourceLogsDir.TrimEnd('\\');
            destLogDir = destLogDir.TrimEnd('\\');

            if (!Directory.Exists(destLogDir))
            {
                Directory.CreateDirectory(destLogDir);
            }

            if (Directory.Exists(sourceLogsDir))
            {
                //create destination directory structure that mimics sourcelog directory structure
                foreach (var dirPath in Directory.GetDirectories(sourceLogsDir, "*", SearchOption.AllDirectories))
                {
                    // Mirrors the subfolder tree by text replacement. With source C:\L and
                    // destination D:\T\Logs, C:\L\a\b becomes D:\T\Logs\a\b. The replacement is
                    // case-sensitive and affects every occurrence of the source text.
                    Directory.CreateDirectory(dirPath.Replace(sourceLogsDir, destLogDir));
                }

                //copy all log/text/relevant sourceFile from the log dir
                var sourceLogFiles = Directory.GetFiles(sourceLogsDir, "*.*", SearchOption.AllDirectories).Where(s => logFileExtensions.Any(e => s.Contains(e)));

                foreach (string file in sourceLogFiles)
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(file);

                        try
                        {
                            //create if this sourceFile belongs to a subdirectory
                            var targetSubdirectory = (Path.GetDirectoryName(file).Equals(sourceLogsDir, StringComparison.InvariantCultureIgnoreCase))
                                ? destLogDir
                                : string.Format("{0}{1}", destLogDir, Path.GetDirectoryName(file).Replace(sourceLogsDir, ""));


                            if (!Directory.Exists(targetSubdirectory))
                            {
                                Directory.CreateDirectory(targetSubdirectory);
                            }

                            // The file's own folder is swapped for the target folder in its full
                            // path, keeping the name. Overwrite is on, so later sources can
                            // replace earlier copies.
                            fileInfo.CopyTo(file.Replace(fileInfo.DirectoryName, targetSubdirectory), true);
                        }
                        catch (System.Exception ex)
                        {
                            string errMessage = "SupportPackager.GetAndCopyAllTextFiles There was an error copying sourceFile" + fileInfo.Name;
                            Log(Level.Warn, string.Format("{0} {1}", errMessage, ex));
                            mMessageBuilder.AppendLine(Environment.NewLine + errMessage + Environment.NewLine + ex);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        string errMessage = "SupportPackager.GetAndCopyAllTextFiles There was an error copying sourceFile" + file;
                        Log(Level.Warn, string.Format("{0} {1}", errMessage, ex));
                        mMessageBuilder.AppendLine(Environment.NewLine + errMessage + Environment.NewLine + ex);
                    }
                }

                return;
            }

            Log(Level.Info, "SupportPackager.GetAndCopyAllTextFiles The directory does not exist -> " + sourceLogsDir);
        }

        /// <summary>
        /// Copy specified text files from a specific directory.
        /// </summary>
        /// <param name='aSourceLogsDir'>Source path</param>
        /// <param name='aDestLogDir'>Destination path</param>
        /// <param name='aFileNamesToCopy'>File names to copy</param>
        private static void GetAndCopySpecificFiles(string aSourceLogsDir, string aDestLogDir, IEnumerable<string> aFileNamesToCopy)
        {
            // The destination is created even when the source is missing, so the folder appears
            // empty in the zip. This step runs outside any try, and a failure here aborts the
            // package.
            if (!Directory.Exists(aDestLogDir))
            {
                Directory.CreateDirectory(aDestLogDir);
            }

            if (Directory.Exists(aSourceLogsDir))
            {
                foreach (string fn in aFileNamesToCopy)
                {
                    try
                    {
                        string OriFullName = Path.Combine(aSourceLogsDir, fn);
                        if (File.Exists(OriFullName))
                        {
                            string tgtFullName = Path.Combine(aDestLogDir, fn);
                            // An existing copy is deleted before copying because File.Copy without
                            // overwrite would throw on it.
                            if (File.Exists(tgtFullName))
                            {
                                File.Delete(tgtFullName);
                            }

                            File.Copy(OriFullName, tgtFullName);
                        }
                    }
                    catch (System.Exception e)
                    {
                        string msg = string.Format("SupportPackager.GetAndCopySpecificFiles Skipping sourceFile {0} because {1}", fn, e);
                        Log(Level.Info, msg);
                        mMessageBuilder.AppendLine(Environment.NewLine + msg);
                    }
                }
            }
            else
            {
                Log(Level.Info, "SupportPackager.GetAndCopySpecificFiles The directory does not exist -> " + aSourceLogsDir);
            }
        }

        /// <summary>
        /// Asks the maintenance service for server information and stores the whole response as
        /// serverInfo.xml in the package root. A response with errors is skipped without a log
        /// entry or summary note.
        /// </summary>
        private static void GetAndCopyServerInfo(string path)
        {
            var requestData = new GetServerInfoRequest();
            try
            {
                GetServerInfoResponse response = ServiceFactory.Management.CreateMaintenanceSupportService().GetServerInfo(requestData);

                if (!response.HasErrors)
                {
                    string xmlServerInfo = Response.ToXML(response);
                    WriteDataToFile(path, "serverInfo.xml", xmlServerInfo);
                }
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, string.Format("SupportPackager.GetAndCopyServerInfo Failed to get Server Info {0}", ex));
                mMessageBuilder.AppendLine(string.Format("\n There was a problem getting Server Info : \n{0}", ex));
            }
        }

        /// <summary>
        /// Copies files matching a fixed name pattern from the top level of the install folder into
        /// the package root. Because the try wraps the whole loop, the first failed copy stops the
        /// remaining ones.
        /// </summary>
        private static void GetAndCopyLicenseInfo(string aPath)
        {
            try
            {
                if (!Directory.Exists(Server.InstallDir))
                {
                    Log(Level.Info, "SupportPackager.GetAndCopyLicenseInfo License directory does not exist at " + Server.InstallDir);
                }
                else
                {
                    foreach (string file in Directory.GetFiles(Server.InstallDir, "CCMv5.*"))
                    {
                        File.Copy(file, Path.Combine(aPath, Path.GetFileName(file)));
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, string.Format("SupportPackager.GetAndCopyLicenseInfo Failed to get License Info {0}", ex));
                mMessageBuilder.AppendLine(string.Format("\n There was a problem copying License Info  :\n {0}", ex));
            }
        }

        /// <summary>
        /// Searches the whole install tree for .pending and .complete files and copies them flat
        /// into the package's Logs folder.
        /// </summary>
        private static void GetAndCopydotCompletedotPendingFiles(string path)
        {
            const string directoryName = "\\Logs";

            try
            {
                string copyDir = path + directoryName;
                if (!Directory.Exists(copyDir))
                {
                    Directory.CreateDirectory(copyDir);
                }
                string folder = Server.InstallDir;
                if (!Directory.Exists(folder))
                {
                    Log(Level.Info, "SupportPackager.GetAndCopydotCompletedotPendingFiles  The directory for pending sourceFile does not exist at " + folder);
                    return;
                }

                //Check in all the sub directory
                DirectoryInfo dirInfo = new DirectoryInfo(folder);
                getFilesInDirectory(dirInfo, copyDir);
                return;
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, string.Format("SupportPackager.GetAndCopydotCompletedotPendingFiles  Failed to Copy .complete and .pending files {0}", ex));
                mMessageBuilder.AppendFormat("SupportPackager.GetAndCopydotCompletedotPendingFiles There was a problem copying .pending or .complete sourceFile. \n{0}", ex);
            }
        }

        /// <summary>
        /// Recursive depth-first walk. A file is copied only when no file of that name is in path
        /// yet, so the first one found wins. Each level catches its own errors, so a folder that
        /// can't be read loses only its own subtree while its siblings continue.
        /// </summary>
        private static void getFilesInDirectory(DirectoryInfo dirInfo, string path)
        {
            try
            {
                FileInfo[] fileArray = dirInfo.GetFiles();
                // Skips the destination folder itself, so files already copied there are never
                // read back as sources.
                if (path != dirInfo.FullName)
                {
                    for (int iFIndex = 0; iFIndex < fileArray.Length; iFIndex++)
                    {
                        if ((fileArray[iFIndex].Extension == ".complete") || (fileArray[iFIndex].Extension == ".pending"))
                        {
                            if (!File.Exists(Path.Combine(path, fileArray[iFIndex].Name)))
                            {
                                File.Copy(fileArray[iFIndex].FullName, Path.Combine(path, fileArray[iFIndex].Name));
                            }
                        }
                    }
                }

                foreach (DirectoryInfo dirChild in dirInfo.GetDirectories())
                {
                    getFilesInDirectory(dirChild, path);
                }
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, string.Format("SupportPackager.getFilesInDirectory Failed to get .complete or .pending files in {0} {1}", dirInfo.Name, ex));
                mMessageBuilder.AppendLine(string.Format("\n There was a problem copying .pending or .complete sourceFile in {0}\n {1}", dirInfo.Name, ex));
            }
        }

        /// <summary>
        /// Encodes the text as UTF-16 little-endian (Encoding.Unicode) without a byte-order mark
        /// and writes it to a file made from the folder and name.
        /// </summary>
        private static void WriteDataToFile(string path, string fileName, string data)
        {
            WriteDataToFile(path + ".\\" + fileName, Encoding.Unicode.GetBytes(data));
        }
        /// <summary>
        /// Replaces any existing file. On failure it logs at debug level and rethrows, so each
        /// caller decides whether the failure is fatal.
        /// </summary>
        private static void WriteDataToFile(string fullName, byte[] data)
        {
            try
            {
                if (File.Exists(fullName))
                {
                    File.Delete(fullName);
                }

                using (FileStream FS = File.Create(fullName))
                {
                    FS.Write(data, 0, data.Length);
                    FS.Flush();
                }
            }
            catch (System.Exception ex)
            {
                Log(Level.Debug, string.Format("SupportPackager.writeDataToFile Failed to write data to sourceFile because {0}", ex));
                throw;
            }
        }

        /// <summary>
        /// Zips the whole temp folder and returns the zip's full path. Failures are logged and
        /// rethrown, which makes CreateSupportPackage report a general failure.
        /// </summary>
        private static string CompressFolder(string path, string aFileName)
        {
            using (new DebugStopWatch("SupportPackager.CompressFolder SUPPORT PACKAGE WIZARD Zipping Time: ", Level.Debug))
            {
                try
                {
                    // The zip is written to the parent of the temp folder, so the archive is never
                    // inside the folder being compressed. A rooted aFileName is used as given, and
                    // with no name the temp folder's name is used.
                    string directory = path + "\\..\\";
                    string fullName = Path.Combine(directory, string.IsNullOrEmpty(aFileName) ? Path.GetFileName(path.TrimEnd('\\')) + ".zip" : aFileName);

                    // Deletes an existing zip so that CreateZip starts a new archive rather than
                    // reusing an old file.
                    if (File.Exists(fullName))
                    {
                        File.Delete(fullName);
                    }

                    FastZip fz = new FastZip();
                    // Recurses into subfolders. The null file and folder filters include
                    // everything.
                    fz.CreateZip(fullName, path, true, null, (string)null);
                    Log(Level.Trace, string.Format("SupportPackager.CompressFolder Created zip sourceFile {0}", fullName));
                    return fullName;
                }
                catch (System.Exception ex)
                {
                    Log(Level.Debug, string.Format("SupportPackager.CompressFolder Failed to compress the folder because {0}", ex));
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies the top-level files of the data folder's PbxCache into the package with overwrite
        /// on, then writes the configuration service's site data set as XML beside them. If the
        /// cache folder is missing, it returns early and the XML isn't written.
        /// </summary>
        private static void GetPbxCache(string aPath)
        {
            try
            {
                string pbxcachefolder = Path.Combine(aPath, @"DataDirectory\PbxCache");
                if (!Directory.Exists(pbxcachefolder))
                {
                    Directory.CreateDirectory(pbxcachefolder);
                }

                if (!Directory.Exists(Path.Combine(Common.DataDir, "PbxCache")))
                {
                    Log(Level.Info, "SupportPackager.GetPbxCache The PBX cache directory does not exist at " + Common.DataDir);
                    return;
                }

                DirectoryInfo dir = new DirectoryInfo(Path.Combine(Common.DataDir, "PbxCache"));
                foreach (FileInfo inf in dir.GetFiles())
                {
                    inf.CopyTo(Path.Combine(pbxcachefolder, inf.Name), true);
                }

                //also write dsyoursite for current pbx to the pbxCache folder as DSYourSite.xml
                ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite().Data.WriteXml(Path.Combine(pbxcachefolder, "DSYourSite.xml"));
            }
            catch (System.Exception ex)
            {
                Log(Level.Warn, string.Format("{0} {1}", "SupportPackager.GetPbxCache There was an error copying the pbx cache files", ex));
                string errMessage = "SupportPackager.GetPbxCache There was an error copying the pbx cache files" + "! \n " + ex.ToString();
                mMessageBuilder.AppendLine(errMessage);
            }
        }

        /// <summary>
        /// Opens the named log on the local machine (null server name), backs it up to fileName and
        /// closes the handle in finally. Errors are logged at info level only, so a log that can't
        /// be backed up never stops packaging. The result of BackupEventLog isn't checked.
        /// </summary>
        private static void backupEventLogToFile(string logName,
                                                string fileName)
        {
            int hEventLog = 0;
            try
            {
                // first, opn the event log
                hEventLog = OpenEventLog(null, logName);

                // A zero handle means the open failed. The backup is skipped, and the finally
                // block still runs.
                if (hEventLog == 0)
                {
                    return;
                }

                // next, backup the event log
                BackupEventLog(hEventLog, fileName);
            }
            catch (Exception ex)
            {
                Log(Level.Info, string.Format("SupportPackager.backupEventLogToFile Unknown native error trying to backup windows event log. This message is safe to ignore however you may not have the windows event log available in this support package, if this is the case you will need to back it up manually. Reason for failure: {0}", ex));
            }
            finally
            {
                // finally, close the event log
                CloseEventLog(hEventLog);
            }
        }
    }
}
