/*
 * Carries out server maintenance and diagnostics: it builds a support package with an external
 * packager, reports hardware, OS, network and SQL Server details, sends a command to a maintenance
 * Windows service, and runs a defragmentation script against two databases. Each public method
 * returns a response object. Most of them catch exceptions, log them through the framework logger
 * and report failure through HasErrors, and Error where it is set, instead of throwing.
 * GetServerInfo fills one SystemInfo through private helpers that each swallow their own failures,
 * so one failing probe leaves its fields unset without failing the reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Management;
using System.ServiceProcess;

using jaltaRen.DataAccess;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.EnterpriseServices.Types;

namespace jaltaRen.EnterpriseServices.Management
{
    public class MaintenanceSupportService : IMaintenanceSupportService
    {
        /// <summary>
        /// Used when the request names no package. It becomes both the packager target and the base
        /// of the download URL.
        /// </summary>
        private const string DEFAULTSUPPORTPACKAGENAME = "Package.zip";
        /// <summary>
        /// Windows service name that RunMaintenance controls.
        /// </summary>
        private const string MAINTENANCESERVICENAME = "MTCEService";

        /// <summary>
        /// Prepended to the defrag script so the script text runs in this database first, and then,
        /// through the next constant, in the statistics database.
        /// </summary>
        private const string PF_CCMDATA_DB = "USE ZENVAFENData";
        private const string PF_STATS_DB = "USE ZENVAFENStatisticalData";

        /// <summary>
        /// Builds the packager command line, runs the packager to completion, flags a non-zero exit
        /// code as an error, and removes the uploaded additional file afterwards. The download URL
        /// is set before the packager runs, so it is returned even when packaging fails.
        /// </summary>
        public CreateSupportPackageResponse CreateSupportPackage(CreateSupportPackageRequest request)
        {
            CreateSupportPackageResponse response = new CreateSupportPackageResponse();
            if(string.IsNullOrEmpty(request.SupportPackageName))
            {
                // Writes the default back into the request, so the target argument and the URL
                // below both use it.
                request.SupportPackageName = MaintenanceSupportService.DEFAULTSUPPORTPACKAGENAME;
            }
            response.PackagePath = FileDownloadUtil.CreateDownloadUrlFrom(request.SupportPackageName);
            //We want to run support package as a seperate process becasue this process
            //is a time consuming process and we are just returning the URL for user to download at their
            //convinience
            string arguments = string.Format(@"-target ""{0}"" ", request.SupportPackageName.Replace("\"", string.Empty));
            // Double quotes are stripped from names so a value cannot end the quoted argument
            // early. Example: name Package.zip, additional file extra.log and one date give
            // -target "Package.zip" -additionalfiles "extra.log" -recordsbydate "<date>" -silent.
            if (!string.IsNullOrEmpty(request.AdditionalFileName))
            {
                //process also contains logic such that if given this file will be included
                //in the package
                arguments += @"-additionalfiles """ + request.AdditionalFileName.Replace("\"", string.Empty) + @""" ";
            }

            // Date must not be null here. An empty array adds no -recordsbydate switch, and each
            // element adds one quoted month/day/year token.
            if (request.Date.Length > 0)
            {
                arguments += @"-recordsbydate ";
                foreach (DateTime d in request.Date)
                {
                    arguments += @"""" + d.ToString("MM/dd/yyyy") + @""" ";
                }
            }

            arguments += "-silent";

            //start the process
            #region start package support process
            using (Process process = new Process())
            {
                // The packager is resolved from the server install directory. Start and
                // WaitForExit sit outside the try below, so a launch failure reaches the caller as
                // an exception.
                process.StartInfo.FileName = Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir,
                    @"Services\ConfigService\SupportPackager.exe");
                process.StartInfo.Arguments = arguments;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.CreateNoWindow = false;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                // Blocks this request until the packager ends, so ExitCode can be read below.
                process.WaitForExit();

                int ec;
                ESException error;

                try
                {
                    ec = process.ExitCode;
                    // A non-zero exit code marks the response failed, but PackagePath stays set.
                    // The details exist only in the packager's logs.
                    if (ec != 0)
                    {
                        response.HasErrors = true;
                        error = new ESException();
                        error.ExceptionType = "FailedSupportPackage";
                        error.Message = "Error! The package could not be created successfully. Check logs for more details.";
                        response.Error = error;
                    }
                    #region clean up
                    //remove the additionalfile name
                    string filename = Path.Combine(FileDownloadUtil.cServerDirectory, request.AdditionalFileName);
                    // The uploaded file is deleted whether or not packaging succeeded, but only
                    // when its resolved path lies under the download directory. A name that
                    // resolves elsewhere, for example through .., is left alone. A null
                    // AdditionalFileName makes Path.Combine throw, and the catch below only logs
                    // that.
                    if (isInsideDirectory(FileDownloadUtil.cServerDirectory, filename) && File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    // Failures here are only logged. They do not set HasErrors, so the response
                    // reflects just the exit code.
                    Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.error, "Error: {0}", e.Message);
                }
                #endregion
                return response;
            }
        }

        /// <summary>
        /// Decides whether path resolves to a location under baseDirectory; an empty or null base
        /// means the current directory. Both sides are made absolute first, which collapses ..
        /// segments, and the prefix test ignores case. The appended separator stops a sibling with
        /// a longer name from matching. Example: base C:\dl gives root C:\dl\, so C:\dl\a.txt is
        /// accepted and C:\dl2\a.txt is rejected.
        /// </summary>
        private static bool isInsideDirectory(string baseDirectory, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only exceptions that escape the helpers mark the response failed. These include failures
        /// in the OS and memory queries and in the SQL Server discovery call.
        /// </summary>
        public GetServerInfoResponse GetServerInfo(GetServerInfoRequest request)
        {
            jaltaRen.EnterpriseServices.Management.Messages.GetServerInfoResponse response = new GetServerInfoResponse();
            try
            {
                jaltaRen.EnterpriseServices.Management.Types.SystemInfo sysInfo = new jaltaRen.EnterpriseServices.Management.Types.SystemInfo();
                sysInfo.OS = Environment.OSVersion;
                sysInfo.ComputerName = System.Windows.Forms.SystemInformation.ComputerName;
                sysInfo.Network = System.Windows.Forms.SystemInformation.Network;
                this.getDriveInfo(sysInfo);
                Microsoft.VisualBasic.Devices.ComputerInfo info = new Microsoft.VisualBasic.Devices.ComputerInfo();
                sysInfo.OSVersion = info.OSVersion;
                sysInfo.AvailablePhysicalMemory = info.AvailablePhysicalMemory;
                sysInfo.AvailableVirtualMemory = info.AvailableVirtualMemory;
                sysInfo.OSFullName = info.OSFullName;
                sysInfo.TotalPhysicalMemory = info.TotalPhysicalMemory;
                sysInfo.TotalVirtualMemory = info.TotalVirtualMemory;
                this.getCpuInfo(sysInfo);
                //well done to ms, they changed to class level so we have issues when copyinh values to
                //response object thats serialized for sending across the wire, well do some manual labour
                this.getArrayofNICAddress(sysInfo);
                sysInfo.SqlServers = this.getSqlServers();

                response.SI = sysInfo;
            }
            catch (Exception e)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception,
                    "GetServerInfoResponse {0}", e);
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Sizes the array to every drive that GetDrives reports but fills only the ready ones. A
        /// drive that is not ready leaves a null at its index, so positions match GetDrives order.
        /// Example: drives C, D (not ready) and E give [C info, null, E info].
        /// </summary>
        private void getDriveInfo(jaltaRen.EnterpriseServices.Management.Types.SystemInfo SI)
        {
            try
            {
                System.IO.DriveInfo[] di = System.IO.DriveInfo.GetDrives();
                SI.DriveInfo = new jaltaRen.EnterpriseServices.Management.Types.DriveInfo[di.Length];
                for (int i = 0; i < di.Length; i++)
                {
                    if (di[i].IsReady == true)
                    {
                        jaltaRen.EnterpriseServices.Management.Types.DriveInfo dInfo = new jaltaRen.EnterpriseServices.Management.Types.DriveInfo();
                        dInfo.AvailableFreeSpace = di[i].AvailableFreeSpace;
                        dInfo.DriveFormat = di[i].DriveFormat;
                        dInfo.IsReady = di[i].IsReady;
                        dInfo.Name = di[i].Name;
                        dInfo.TotalFreeSpace = di[i].TotalFreeSpace;
                        dInfo.TotalSize = di[i].TotalSize;
                        dInfo.VolumeLabel = di[i].VolumeLabel;
                        SI.DriveInfo[i] = dInfo;
                    }
                }
            }
            catch (Exception e)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception,
                    "Failed to get Drive Info {0}", e);
            }
        }
        /// <summary>
        /// Stores the text form of each address the machine name resolves to. The name is resolved
        /// once for the count and again for each element.
        /// </summary>
        private void getArrayofNICAddress(jaltaRen.EnterpriseServices.Management.Types.SystemInfo SI)
        {
            try
            {
                int count = System.Net.Dns.GetHostAddresses(System.Environment.MachineName).Length;
                SI.ArrayofNICAddress = new string[count];
                for (int i = 0; i < count; i++)
                {
                    SI.ArrayofNICAddress[i] =
                        System.Net.Dns.GetHostAddresses(System.Environment.MachineName).GetValue(i).ToString();
                }
            }
            catch (Exception e)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception,
                    "Failed to get Array of NIC {0}", e);
            }
        }

        /// <summary>
        /// Reads the Win32_Processor instances through WMI and copies each present, non-null
        /// property as text. With several processors, each instance overwrites the fields, so the
        /// reply shows the last one enumerated. Where that last instance lacks a value, an earlier
        /// instance's value remains.
        /// </summary>
        private void getCpuInfo(jaltaRen.EnterpriseServices.Management.Types.SystemInfo SI)
        {
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                using (ManagementObjectCollection runningInstances = mc.GetInstances())
                if (runningInstances != null)
                {
                    foreach (ManagementObject cpu in runningInstances)
                    {
                        if (cpu.Properties["ProcessorId"] != null && cpu.Properties["ProcessorId"].Value != null)
                        {
                            SI.CpuID = cpu.Properties["ProcessorId"].Value.ToString();
                        }
                        if (cpu.Properties["LoadPercentage"] != null && cpu.Properties["LoadPercentage"].Value != null)
                        {
                            SI.CpuLoad = cpu.Properties["LoadPercentage"].Value.ToString();
                        }
                        if (cpu.Properties["L2CacheSize"] != null && cpu.Properties["L2CacheSize"].Value != null)
                        {
                            // Only a unit suffix is appended to the raw number, so a value of 256
                            // becomes 256KB. MaxClockSpeed below gets KHZ the same way.
                            SI.CpuL2Cache = cpu.Properties["L2CacheSize"].Value.ToString() + "KB";
                        }
                        if (cpu.Properties["CpuStatus"] != null && cpu.Properties["CpuStatus"].Value != null)
                        {
                            SI.CpuStatus = cpu.Properties["CpuStatus"].Value.ToString();
                        }
                        if (cpu.Properties["Family"] != null && cpu.Properties["Family"].Value != null)
                        {
                            SI.CpuFamily = cpu.Properties["Family"].Value.ToString();
                        }
                        if (cpu.Properties["MaxClockSpeed"] != null && cpu.Properties["MaxClockSpeed"].Value != null)
                        {
                            SI.CpuMaxClockSpeed = cpu.Properties["MaxClockSpeed"].Value.ToString() + "KHZ";
                        }
                        if (cpu.Properties["ProcessorType"] != null && cpu.Properties["ProcessorType"].Value != null)
                        {
                            SI.CpuType = cpu.Properties["ProcessorType"].Value.ToString();
                        }
                        if (cpu.Properties["Version"] != null && cpu.Properties["Version"].Value != null)
                        {
                            SI.CpuVersion = cpu.Properties["Version"].Value.ToString();
                        }
                        if (cpu.Properties["UpgradeMethod"] != null && cpu.Properties["UpgradeMethod"].Value != null)
                        {
                            SI.CpuUpgradeMethod = cpu.Properties["UpgradeMethod"].Value.ToString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception,
                    "Failed to get Cpu Info {0}", e);
            }

        }

        /// <summary>
        /// Lists the SQL Server instances found by network discovery as server or server\instance.
        /// The discovery call is outside the try, so its failure propagates to GetServerInfo. A
        /// failure while reading rows is logged, and the names gathered so far are returned.
        /// </summary>
        private string[] getSqlServers()
        {
            DataTable dt = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
            List<String> sqlServers = new List<String>();
            try
            {
                string sqlServerName;
                foreach (DataRow row in dt.Rows)
                {
                    sqlServerName = (string)row["ServerName"];
                    // A default instance has a null or empty InstanceName and is listed by server
                    // name alone. A named instance is joined with a backslash, so DBHOST and
                    // SQLEXPRESS give DBHOST\SQLEXPRESS.
                    if ((row["InstanceName"] != System.DBNull.Value) && (((string)row["InstanceName"]) != string.Empty))
                    {
                        sqlServerName = sqlServerName + @"\" + (string)row["InstanceName"];
                    }
                    sqlServers.Add(sqlServerName);
                }
            }
            catch (Exception e)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception,
                    "Failed to get available Sql Servers {0}", e);
            }
            return sqlServers.ToArray();
        }

        public GetApplicationLogFilesResponse GetApplicationLogFiles(GetApplicationLogFilesRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Signals the maintenance service with a custom control code and returns without waiting
        /// for the work. A stopped service, or a failing controller call, becomes an error response
        /// that carries the exception.
        /// </summary>
        public RunMaintenanceResponse RunMaintenance(RunMaintenanceRequest request)
        {
            var response = new RunMaintenanceResponse();
            try
            {
                using (ServiceController sc = new ServiceController(MAINTENANCESERVICENAME))
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    // Windows accepts custom control codes only from 128 to 255. The service that
                    // receives the code defines what it means.
                    sc.ExecuteCommand(128);
                }
                else
                {
                    throw new Exception("The service is not running");
                }
            }
            catch (Exception e)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception, 
                    "RunMaintenance Failed {0}", e);
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public ScheduleMaintenanceResponse ScheduleMaintenance(ScheduleMaintenanceRequest request)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Runs the same SQL script file twice on one connection: first under the data database,
        /// then under the statistics database, by prefixing a USE statement to its text. The script
        /// is read from a path relative to the process's current directory. A failure in the first
        /// run skips the second.
        /// </summary>
        public DefragSQLServerResponse DefragSQLServer(DefragSQLServerRequest request)
        {
            var response = new jaltaRen.EnterpriseServices.Management.Messages.DefragSQLServerResponse();
            try
            {
                using (SqlConnection connection =
                    ConnectionUtilty.CreateConnection())
                {
                    connection.Open();
                    #region Run PF_CCMDATA_DB
                    // A carriage return separates the USE statement from the script, and both go
                    // to the server as one batch.
                    string commandText = PF_CCMDATA_DB + "\r" +
                                         System.IO.File.ReadAllText("DefragSQLServer.sql");
                    SqlCommand command = new SqlCommand(commandText, connection);
                    // Zero means no command timeout, so a long defrag is not cut off. The setting
                    // stays in force for the second run because the same command object is reused.
                    command.CommandTimeout = 0;
                    command.ExecuteNonQuery();
                    #endregion
                    #region Run PF_STATS_DB
                    commandText = PF_STATS_DB + "\r" +
                                              System.IO.File.ReadAllText("DefragSQLServer.sql");
                    command.CommandText = commandText;
                    command.ExecuteNonQuery();
                    #endregion
                }
                response.HasErrors = false;                
            }
            catch (SqlException exc)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception, "Failed to run DefragSQLServer task {0}", exc);
                response.HasErrors = true;                
            }
            catch (System.Exception e)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.exception, "Failed to run DefragSQLServer task {0}", e);
                response.HasErrors = true;                
            }
            return response;
        }
    }
}
