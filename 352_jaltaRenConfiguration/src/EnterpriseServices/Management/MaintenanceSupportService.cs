/*
 * Carries out the maintenance operations on the server. It builds a support package by running an
 * external packager executable, gathers a hardware and software snapshot of the host, sends a
 * custom command to a Windows service, and runs a SQL defragmentation script. Most operations
 * create a response object and report failure through its HasErrors and Error fields rather than
 * throwing. The system snapshot is assembled by helpers that each catch their own exception, so
 * one failed probe leaves only its own fields unset. The class keeps no state between calls beyond
 * its constants.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.Web.Services3;
using System.ServiceProcess;
using System.Web.Services;
using System.Web.Services.Protocols;
using IO = System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Mgmt = jaltaRen.Configuration.EnterpriseServices.Management;

using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;




using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using System.Configuration;

using System.Diagnostics.Eventing.Reader;

using jaltaRen.Xml.Utilities.Workflow;


namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    /// <summary>
    /// Management support service
    /// </summary>
    public class MaintenanceSupportService : IMaintenanceSupportService
    {
        /// <summary>
        /// Used when the request gives no package name. The same name is then passed to the
        /// packager and to the download-path helpers.
        /// </summary>
        private const string DEFAULTSUPPORTPACKAGENAME = "Package.zip"; 
        /// <summary>
        /// Name of the Windows service that RunMaintenance sends its custom command to.
        /// </summary>
        private const string MAINTENANCESERVICENAME = "MaintenanceAlarmDispatcher";
        /// <summary>
        /// Prefixed to the defrag script, followed by a carriage return, so the script runs in that
        /// database.
        /// </summary>
        private const string PF_CCMDATA_DB = "USE ZENVAFENData";
        private const string PF_STATS_DB = "USE ZENVAFENStatisticalData";

        /// <summary>
        /// Builds a command line for the packager, runs it synchronously, and then removes the
        /// extra file it bundled. The response's PackagePath is set before the packager runs, so it
        /// is returned even when the build fails.
        /// </summary>
        public CreateSupportPackageResponse CreateSupportPackage(CreateSupportPackageRequest request)
        {
            CreateSupportPackageResponse resp = new CreateSupportPackageResponse();

            // get the settings for downloads of files
            bool isPackageStoredInBackup = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.isPackageStoredInBackupFilePath;

            // Writes the default back into the request object, so every later step sees the same
            // name.
            if (String.IsNullOrEmpty(request.SupportPackageName))
                request.SupportPackageName = DEFAULTSUPPORTPACKAGENAME;

            // Double quotes are stripped before the name is wrapped in quotes, so a name cannot
            // end the quoted argument early. For example, My"Pkg.zip becomes -target "MyPkg.zip".
            string args = string.Format("-target \"{0}\" ", request.SupportPackageName.Replace("\"", string.Empty));
            
            if (!string.IsNullOrEmpty(request.AdditionalFileName))
                args += "-additionalfiles \"" + request.AdditionalFileName.Replace("\"", string.Empty) + "\" "; //make sure to hook up the additioanl file to be ziped up with the package

            // Date must not be null, because a null array throws here before any process starts.
            // Each date becomes a quoted MM/dd/yyyy token, and the / in that format is replaced by
            // the current culture's date separator.
            if (request.Date.Length > 0)
            {
                args += "-recordsbydate ";
                //examine member and convert to string for input to package
                args = request.Date.Aggregate(args, (current, date) => current + ("\"" + date.ToString("MM/dd/yyyy") + "\" "));
            }


            // In backup mode, the package path is the backup directory and is passed on with
            // -packagepath. Otherwise no path switch is added, and the response carries a download
            // URL built from the package name.
            if (isPackageStoredInBackup)
            {
                resp.PackagePath = FileDownloadUtil.CreateBackupDirectory(request.SupportPackageName);
                args += string.Format("-packagepath \"{0}\" ", FileDownloadUtil.GetBackupDirectory()); //make sure to hook up the path now
            }
            else
            {
                resp.PackagePath = FileDownloadUtil.CreateDownloadUrlFrom(request.SupportPackageName);
            }

            // -silent always ends the argument string, after all the optional switches.
            args += "-silent";

            // The executable path is fixed under the installation directory. Because
            // UseShellExecute is true, output cannot be redirected, and the Hidden window style
            // decides how the window appears.
            Process proc = new Process()
            {
                StartInfo =
                {
                    FileName = System.IO.Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir, @"Services\ConfigService\SupportPackager.exe"),
                    Arguments = args,
                    UseShellExecute = true,
                    CreateNoWindow = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                }
            };

            proc.Start();
            // Blocks the request thread with no timeout until the packager exits, so the whole
            // package build runs inside the web call. Exceptions from Start or WaitForExit are not
            // caught in this method.
            proc.WaitForExit();

            // ExitCode is valid only after WaitForExit, which is why it is read here.
            try
            {
                //make sure the exit code of the process is OK.
                if (proc.ExitCode != 0)
                {
                    // A nonzero exit code marks the response as failed, but the cleanup below
                    // still runs.
                    resp.HasErrors = true;
                    resp.Error = new EnterpriseServices.Types.ESException
                    {
                        ExceptionType = "FailedSupportPackage",
                        Message = "Error! The package could not be created successfully. Check logs for more details.",
                    };
                }

                // The extra file has already been zipped into the package, so its loose copy is
                // deleted from whichever directory the mode uses.
                if (!String.IsNullOrWhiteSpace(request.AdditionalFileName)) //cleanup
                {
                    if (isPackageStoredInBackup)
                    {
                        //check our new backup file path
                        string backupDirectory = FileDownloadUtil.GetBackupDirectory();
                        // Path.Combine returns the second argument unchanged when it is rooted,
                        // and a relative name can contain .. segments. IsInsideDirectory must
                        // therefore pass before anything is deleted.
                        string destFileName = System.IO.Path.Combine(backupDirectory, request.AdditionalFileName);
                        //delete the additional file
                        if (IsInsideDirectory(backupDirectory, destFileName) && System.IO.File.Exists(destFileName))
                            System.IO.File.Delete(destFileName);
                    }
                    else
                    {
                        // delete the transfered additional file.
                        string destFileName = System.IO.Path.Combine(FileDownloadUtil.cServerDirectory, request.AdditionalFileName);
                        // A missing file or a path that resolves outside the server directory is
                        // skipped silently.
                        if (IsInsideDirectory(FileDownloadUtil.cServerDirectory, destFileName) && System.IO.File.Exists(destFileName))
                            System.IO.File.Delete(destFileName);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from reading the exit code or deleting the file are only logged. The
                // response is still returned, so HasErrors reflects only a nonzero exit code.
                Logger.Log(this, Level.Warning, "Error occurred creating the support package:  {0}", e);
            }
            finally
            {
                // Runs whether or not the cleanup succeeded, releasing the process handle.
                proc.Dispose();
            }

            return resp;
        }

        /// <summary>
        /// Makes both paths absolute and compares them by prefix, ignoring case. A null or empty
        /// base means the current directory.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            // The trailing separator stops sibling folders from matching. With base C:\Data, the
            // path C:\DataX\f starts with C:\Data but not with C:\Data\.
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                root += System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Fills one SystemInfo object in stages. Each helper logs and swallows its own errors, so
        /// only exceptions from the inline reads below mark the whole response as failed.
        /// </summary>
        public GetServerInfoResponse GetServerInfo(GetServerInfoRequest request)
        {
            GetServerInfoResponse resp = new GetServerInfoResponse();

            try
            {

                SystemInfo SI = new SystemInfo();
                SI.OS = Environment.OSVersion;
                // These values come from Windows Forms SystemInformation; Network reports whether
                // a network connection is present.
                SI.ComputerName = System.Windows.Forms.SystemInformation.ComputerName;
                SI.Network = System.Windows.Forms.SystemInformation.Network;

                getDriveInfo(SI);

                // VisualBasic ComputerInfo supplies the memory totals and the full OS name, which
                // Environment does not provide.
                Microsoft.VisualBasic.Devices.ComputerInfo CI = new Microsoft.VisualBasic.Devices.ComputerInfo();
                SI.OSVersion = CI.OSVersion;
                SI.AvailablePhysicalMemory = CI.AvailablePhysicalMemory;
                SI.AvailableVirtualMemory = CI.AvailableVirtualMemory;
                SI.OSFullName = CI.OSFullName;
                SI.TotalPhysicalMemory = CI.TotalPhysicalMemory;
                SI.TotalVirtualMemory = CI.TotalVirtualMemory;
                getCpuInfo(SI);
                getArrayofNICAddress(SI);

                // The data-source enumeration inside getSqlServers sits outside that helper's try
                // block. Its failure therefore reaches the catch below and fails the whole
                // response.
                SI.SqlServers = getSqlServers();

                resp.SI = SI;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "GetServerInfoResponse {0}", ex);
                resp.HasErrors = true;
                resp.Error = EnterpriseServices.Types.ESException.FromException(ex);
            }

            return resp;
        }

        /// <summary>
        /// The array is sized to all drives, but only ready drives are filled, so slots for drives
        /// that are not ready stay null. Index i keeps each slot aligned with the order GetDrives
        /// returns. A failure partway through leaves the array partly filled.
        /// </summary>
        private void getDriveInfo(SystemInfo SI)
        {
            try
            {


                var drives = System.IO.DriveInfo.GetDrives();
                SI.DriveInfo = new Types.DriveInfo[drives.Length];
                for (int i = 0; i < drives.Length; i++)
                {
                    // Reading size or format on a drive that is not ready throws, so those
                    // properties are read only after this check.
                    if (drives[i].IsReady)
                    {
                        var di = new Types.DriveInfo();
                        di.AvailableFreeSpace = drives[i].AvailableFreeSpace;
                        di.DriveFormat = drives[i].DriveFormat;
                        di.IsReady = drives[i].IsReady;
                        di.Name = drives[i].Name;
                        di.TotalFreeSpace = drives[i].TotalFreeSpace;
                        di.TotalSize = drives[i].TotalSize;
                        di.VolumeLabel = drives[i].VolumeLabel;
                        SI.DriveInfo[i] = di;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to get Drive Info {0}", ex);
            }

        }

        private void getArrayofNICAddress(SystemInfo SI)
        {
            try
            {
                // Resolves the machine's own name through DNS and keeps only IPv4 addresses, as
                // strings. IPv6 addresses are dropped, and on failure the field keeps its previous
                // value.
                SI.ArrayofNICAddress = Dns.GetHostAddresses(Environment.MachineName).Where(addr => addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).Select(x => x.ToString()).ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to get Array of NIC {0}", ex);
            }
        }

        /// <summary>
        /// Queries the WMI Win32_Processor class. With several processor instances, each pass
        /// overwrites the same fields, so the last instance's values are the ones kept.
        /// </summary>
        private void getCpuInfo(SystemInfo SI)
        {
            try
            {
                using (System.Management.ManagementClass mngmtClass = new System.Management.ManagementClass("Win32_Processor"))
                using (System.Management.ManagementObjectCollection instances = mngmtClass.GetInstances())
                if (instances != null)
                {
                    foreach (System.Management.ManagementObject mo in instances)
                    {

                        // Each property is checked for both presence and a non-null value, so a
                        // missing value leaves that field unchanged instead of throwing.
                        if (mo.Properties["ProcessorId"] != null && mo.Properties["ProcessorId"].Value != null)
                            SI.CpuID = mo.Properties["ProcessorId"].Value.ToString();
                        if (mo.Properties["LoadPercentage"] != null && mo.Properties["LoadPercentage"].Value != null)
                            SI.CpuLoad = mo.Properties["LoadPercentage"].Value.ToString();
                        if (mo.Properties["L2CacheSize"] != null && mo.Properties["L2CacheSize"].Value != null)
                            SI.CpuL2Cache = mo.Properties["L2CacheSize"].Value.ToString() + "KB";
                        if (mo.Properties["CpuStatus"] != null && mo.Properties["CpuStatus"].Value != null)
                            SI.CpuStatus = mo.Properties["CpuStatus"].Value.ToString();
                        if (mo.Properties["Family"] != null && mo.Properties["Family"].Value != null)
                            SI.CpuFamily = mo.Properties["Family"].Value.ToString();
                        if (mo.Properties["MaxClockSpeed"] != null && mo.Properties["MaxClockSpeed"].Value != null)
                            SI.CpuMaxClockSpeed = mo.Properties["MaxClockSpeed"].Value.ToString() + "KHZ";
                        if (mo.Properties["ProcessorType"] != null && mo.Properties["ProcessorType"].Value != null)
                            SI.CpuType = mo.Properties["ProcessorType"].Value.ToString();
                        if (mo.Properties["Version"] != null && mo.Properties["Version"].Value != null)
                            SI.CpuVersion = mo.Properties["Version"].Value.ToString();
                        if (mo.Properties["UpgradeMethod"] != null && mo.Properties["UpgradeMethod"].Value != null)
                            SI.CpuUpgradeMethod = mo.Properties["UpgradeMethod"].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to get Cpu Info {0}", ex);
            }
        }

        /// <summary>
        /// Returns instance names as ServerName, or ServerName\InstanceName when an instance name
        /// is present. For example, server DB01 with instance SQLEXPRESS gives DB01\SQLEXPRESS,
        /// while a default instance gives just DB01.
        /// </summary>
        private string[] getSqlServers()
        {
            // This network broadcast can take several seconds. It sits outside the try, so its
            // exceptions go to the caller.
            var sqlDataTable = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
            List<string> availableSqlServers = new List<string>();// gets all available sql servers

            try
            {
                foreach (System.Data.DataRow dataRow in sqlDataTable.Rows)
                {
                    string name = (string)dataRow["ServerName"]; //every instance has a server name e.g. (Local)\SQLEXPRESS
                    // Both DBNull and an empty string mean the default instance, so no backslash
                    // suffix is added.
                    if (dataRow["InstanceName"] != DBNull.Value && (string)dataRow["InstanceName"] != string.Empty) //check if it isn't a null or ""
                        name += @"\" + (string)dataRow["InstanceName"]; //concat it
                    availableSqlServers.Add(name); //add it
                }
            }
            catch (Exception ex)
            {
                // A failure inside the loop is logged, and the names collected so far are still
                // returned.
                Logger.Log(Level.Error, "Failed to get available Sql Servers {0}", ex);
            }
            return availableSqlServers.ToArray();
        }

        public GetApplicationLogFilesResponse GetApplicationLogFiles(GetApplicationLogFilesRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sends a custom control command to the maintenance Windows service. A service that is
        /// stopped or paused produces an error response instead of the command.
        /// </summary>
        public RunMaintenanceResponse RunMaintenance(RunMaintenanceRequest request)
        {
            RunMaintenanceResponse resp = new RunMaintenanceResponse();

            try
            {
                // The using block disposes the controller even when the status check throws.
                using (ServiceController controller = new ServiceController(MAINTENANCESERVICENAME))
                if (controller.Status == ServiceControllerStatus.Running)
                {
                    // Windows accepts custom service control codes only in the range 128 to 255,
                    // and 128 is the lowest of them. The service's OnCustomCommand receives this
                    // value.
                    controller.ExecuteCommand(128);//0x80
                }
                else
                {
                    // Thrown so that the catch below fills in the error response the same way as
                    // for any other failure.
                    throw new Exception("The service is not running");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "RunMaintenance Failed {0}", ex);
                resp.HasErrors = true;
                resp.Error = EnterpriseServices.Types.ESException.FromException(ex);
            }

            return resp;

        }

        public ScheduleMaintenanceResponse ScheduleMaintenance(ScheduleMaintenanceRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        /// Runs the defragmentation script over a connection from ConnectionUtilty. Failures set
        /// HasErrors and write the exception to the log; Error is left unset.
        /// </summary>
        public DefragSQLServerResponse DefragSQLServer(DefragSQLServerRequest request)
        {
            DefragSQLServerResponse response = new DefragSQLServerResponse();
            try
            {
                using (var _connection = ConnectionUtilty.CreateConnection())
                {
                    _connection.Open();
                    // The USE statement is prefixed so the script runs against ZENVAFENData regardless
                    // of the connection's default database. The script is read relative to the
                    // process's current directory.
                    var cmd = new System.Data.SqlClient.SqlCommand(PF_CCMDATA_DB + "\r" + System.IO.File.ReadAllText("DefragSQLServer.sql"), _connection);
                    // A timeout of 0 removes the command timeout, so the call waits for as long as
                    // the script runs.
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                    cmd.ExecuteNonQuery();
                }
                response.HasErrors = false;
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors are logged and flagged in the same way as the general case below.
                Logger.Log(Level.Error, "Failed to run DefragSQLServer task {0}", sqlEx);
                response.HasErrors = true;
            }
            catch (Exception ex)
            {
                // This branch also catches a missing script file, because the read happens inside
                // the try.
                Logger.Log(Level.Error, "Failed to run DefragSQLServer task {0}", ex);
                response.HasErrors = true;
            }
            return response;
        }

    }//end of class
}
