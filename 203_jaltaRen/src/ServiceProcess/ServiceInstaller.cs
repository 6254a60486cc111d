/*
 * Installs, configures, starts, stops and removes Windows services in three ways: direct advapi32
 * calls to the Service Control Manager, sc.exe run as a child process, and WMI or the registry for
 * single settings. The P/Invoke methods (InstallService, UninstallService) report failure as a
 * false result. The sc.exe methods (SetRecoveryOptions, InstallScService, UninstallScService)
 * throw with the tool's captured standard output when its exit code is non-zero.
 * IsServiceInstalled is the shared check that decides whether the sc.exe methods create, configure
 * or skip a service. Starting and stopping go through a service controller passed in by the
 * caller, and the class keeps no state between calls.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using jaltaRen.Common;
using jaltaRen.Framework.Common.ServiceProcess;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.ServiceProcess
{
    public class ServiceInstaller : IServiceInstaller
    {
        #region <PInvoke Signatures>
        /// <summary>
        /// Raw advapi32 and kernel32 entry points. Handles are plain IntPtr values, and the methods
        /// here must pass each one to CloseServiceHandle themselves.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern IntPtr OpenSCManager(string lpMachineName, string lpSCDB, int scParameter);
        [DllImport("Advapi32.dll")]
        public static extern IntPtr CreateService(IntPtr SC_HANDLE, string lpSvcName, string lpDisplayName,
            int dwDesiredAccess, int dwServiceType, int dwStartType, int dwErrorControl, string lpPathName,
            string lpLoadOrderGroup, int lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
        [DllImport("advapi32.dll")]
        public static extern void CloseServiceHandle(IntPtr SCHANDLE);
        [DllImport("advapi32.dll")]
        public static extern int StartService(IntPtr SVHANDLE, int dwNumServiceArgs, string lpServiceArgVectors);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr SCHANDLE, string lpSvcName, int dwNumServiceArgs);
        [DllImport("advapi32.dll")]
        public static extern int DeleteService(IntPtr SVHANDLE);
        [DllImport("kernel32.dll")]
        public static extern int GetLastError();
        #endregion

        /// <summary>
        /// Creates an auto-start, own-process service that runs under the given account, then
        /// starts it at once. Every failure, including the three exceptions thrown below, is caught
        /// and turned into false, so callers never see the cause. True means the service was both
        /// created and started.
        /// </summary>
        public bool InstallService(string servicePath, string serviceName, string serviceDisplayName,
            string userName, string password)
        {
            int SC_MANAGER_CREATE_SERVICE = 0x0002;
            int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
            int SERVICE_ERROR_NORMAL = 0x00000001;

            int STANDARD_RIGHTS_REQUIRED = 0xF0000;
            int SERVICE_QUERY_CONFIG = 0x0001;
            int SERVICE_CHANGE_CONFIG = 0x0002;
            int SERVICE_QUERY_STATUS = 0x0004;
            int SERVICE_ENUMERATE_DEPENDENTS = 0x0008;
            int SERVICE_START = 0x0010;
            int SERVICE_STOP = 0x0020;
            int SERVICE_PAUSE_CONTINUE = 0x0040;
            int SERVICE_INTERROGATE = 0x0080;
            int SERVICE_USER_DEFINED_CONTROL = 0x0100;
            // Combines the standard rights with every service-specific bit: 0xF0000 | 0x1FF gives
            // 0xF01FF, the access the new service handle is opened with.
            int SERVICE_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | SERVICE_QUERY_CONFIG |
                                      SERVICE_CHANGE_CONFIG |
                                      SERVICE_QUERY_STATUS |
                                      SERVICE_ENUMERATE_DEPENDENTS |
                                      SERVICE_START |
                                      SERVICE_STOP |
                                      SERVICE_PAUSE_CONTINUE |
                                      SERVICE_INTERROGATE |
                                      SERVICE_USER_DEFINED_CONTROL);

            int SERVICE_AUTO_START = 0x2;

            try
            {
                // Only create-service access is requested on the local SCM, which is the access
                // CreateService uses here.
                IntPtr sc_handle = OpenSCManager(null, null, SC_MANAGER_CREATE_SERVICE);

                // OpenSCManager returns a zero handle on failure.
                if (sc_handle != IntPtr.Zero)
                {
                    // Passes a null load order group, null dependencies and a tag value of zero.
                    // userName and password set the account the service runs under.
                    IntPtr sv_handle = CreateService(sc_handle, serviceName, serviceDisplayName,
                        SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS, SERVICE_AUTO_START, SERVICE_ERROR_NORMAL,
                        servicePath, null, 0, null, userName, password);

                    if (sv_handle == IntPtr.Zero)
                    {
                        // The SCM handle is closed here before throwing, because the catch block
                        // below closes nothing.
                        CloseServiceHandle(sc_handle);
                        throw new Exception(serviceDisplayName +
                                            " could not be installed.  Please check user credentials and try again.");
                    }
                    else
                    {
                        // StartService returns zero on failure. If this throws, the service stays
                        // installed, and both handles are closed before the throw.
                        int i = StartService(sv_handle, 0, null);

                        if (i == 0)
                        {
                            CloseServiceHandle(sv_handle);
                            CloseServiceHandle(sc_handle);
                            throw new Exception(
                                "Could not start service.  Please check user credentials and try again.");
                        }
                    }
                    // Both the service handle from CreateService and the SCM handle are closed here.
                    CloseServiceHandle(sv_handle);
                    CloseServiceHandle(sc_handle);

                    return true;
                }
                else
                {
                    throw new Exception(
                        "Could not open Service Control Manager, please check user credentials and try again.");
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a service by name through the SCM. Returns true only when DeleteService reports
        /// success. A failure to open the SCM or the service also yields false, and this method
        /// raises no exception of its own.
        /// </summary>
        public bool UninstallService(string serviceName)
        {
            int GENERIC_WRITE = 0x40000000;
            // The SCM is opened with GENERIC_WRITE. The right to delete is requested separately,
            // on the service handle below.
            IntPtr sc_hndl = OpenSCManager(null, null, GENERIC_WRITE);

            if (sc_hndl != IntPtr.Zero)
            {

                int DELETE = 0x10000;

                IntPtr svc_hndl = OpenService(sc_hndl, serviceName, DELETE);

                if (svc_hndl != IntPtr.Zero)
                {
                    int i = DeleteService(svc_hndl);
                    // The service handle is closed before the result is checked, so each branch
                    // below only has to close the SCM handle.
                    CloseServiceHandle(svc_hndl);

                    if (i != 0)
                    {
                        CloseServiceHandle(sc_hndl);
                        return true;
                    }
                    else
                    {
                        CloseServiceHandle(sc_hndl);
                        return false;
                    }
                }
                else
                {
                    CloseServiceHandle(sc_hndl);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Changes the account a service logs on as, through the WMI Win32_Service class keyed by
        /// its Name. Only StartName and StartPassword are filled in on the Change parameters; the
        /// rest stay unset. The result is Change's ReturnValue converted to int. A non-zero value
        /// does not throw here, so callers must check it themselves.
        /// </summary>
        public int LogOnAsUser(string serviceName, string userName, string password)
        {
            // For serviceName MySvc the object path is Win32_Service.Name='MySvc'. The name is
            // inserted as given, between single quotes.
            string objPath = String.Format("Win32_Service.Name='{0}'", serviceName);

            ManagementPath path = new ManagementPath(objPath);
            ManagementObject service = new ManagementObject(path);

            ManagementBaseObject inParams = null;
            // Obtain in-parameters for the method
            inParams = service.GetMethodParameters("Change");
            inParams["StartName"] = userName;
            inParams["StartPassword"] = password;

            // Execute the method and obtain the return values.
            ManagementBaseObject outParams = service.InvokeMethod("Change", inParams, null);

            return Convert.ToInt32(outParams.Properties["ReturnValue"].Value);
        }

        /// <summary>
        /// Runs sc.exe failure for an installed service. recoveryOptions is passed through
        /// unchanged after the quoted name, so the caller supplies the rest of the sc.exe command
        /// line. A missing service is logged as an error and the method returns normally. A
        /// non-zero exit from sc.exe throws, with its standard output as the message.
        /// </summary>
        public void SetRecoveryOptions(string serviceName, string recoveryOptions)
        {
            if (IsServiceInstalled(serviceName))
            {
                Logger.Log(Level.Info, "{0} is found.  Setting its' recovery settings to {1}.", serviceName, recoveryOptions);

                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    FileName = "sc.exe",
                    Arguments = string.Format("failure \"{0}\" {1}",
                                              serviceName, recoveryOptions),
                };
                // Every sc.exe launch in this class runs from the System folder.
                startInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);

                Logger.Log(Level.Info, "Launching {0}{1} {2}", startInfo.WorkingDirectory, startInfo.FileName, startInfo.Arguments);

                using (var process = Process.Start(startInfo))
                {
                    // Standard output is read only after the process exits. It is used solely as
                    // the exception text when the run fails.
                    process.WaitForExit();

                    // The value logged here is the exit code. The text from standard output is
                    // read afterwards.
                    Logger.Log(Level.Info, "Output was: {0}", process.ExitCode);

                    var output = process.StandardOutput.ReadToEnd();
                    if (process.ExitCode != 0)
                    {
                        throw new Exception(output);
                    }
                }
            }
            else
            {
                Logger.Log(Level.Error, "{0} is not installed on this machine.  No recovery options will be set.", serviceName);
            }
        }

        /// <summary>
        /// Creates the service with sc.exe if it is missing. It then sets description, startup type
        /// and display name, in that order, each with its own sc.exe run. The three updates run
        /// whether or not the service was just created, so calling this on an existing service
        /// reconfigures it. The first run that exits non-zero throws with its output, and the later
        /// steps do not run.
        /// </summary>
        public void InstallScService(string serviceName, string servicePath, string serviceDisplayName, string startupType = null, string description = null)
        {
            // The description falls back to the display name, so the description step is skipped
            // only when both are null or empty.
            if (string.IsNullOrEmpty(description))
            {
                description = serviceDisplayName;
            }

            // An existing service is not recreated, so a different servicePath is not applied to
            // it.
            if (!IsServiceInstalled(serviceName))
            {
                Logger.Log(Level.Info, "Service {0} is not installed.  Installing.", serviceName);

                // For MySvc at C:\svc\run.exe shown as My Service, the arguments are: create
                // "MySvc" binPath= "C:\svc\run.exe" type= own DisplayName= "My Service". sc.exe
                // needs the space after each equals sign.
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    FileName = "sc.exe",
                    Arguments = string.Format("create \"{0}\" binPath= \"{1}\" type= own DisplayName= \"{2}\"",
                                              serviceName, servicePath, serviceDisplayName),
                };
                startInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);

                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit();

                    Logger.Log(Level.Info, "Output was: {0}", process.ExitCode);

                    var output = process.StandardOutput.ReadToEnd();
                    if (process.ExitCode != 0)
                    {
                        throw new Exception(output);
                    }
                }
            }

            if (!string.IsNullOrEmpty(description))
            {
                Logger.Log(Level.Info, "Setting description of {0} to {1}.", serviceName, description);

                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    FileName = "sc.exe",
                    Arguments = string.Format("description \"{0}\" \"{1}\"",
                                              serviceName, description),
                };
                startInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);

                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit();

                    Logger.Log(Level.Info, "Output was: {0}", process.ExitCode);

                    var output = process.StandardOutput.ReadToEnd();
                    if (process.ExitCode != 0)
                    {
                        throw new Exception(output);
                    }
                }
            }

            // startupType is passed to sc.exe as the start= value exactly as given. When it is
            // null or empty, the startup type stays as it is.
            if (!string.IsNullOrEmpty(startupType))
            {
                Logger.Log(Level.Info, "Updating startup type of {0} to {1}.", serviceName, startupType);

                //http://technet.microsoft.com/en-us/library/bb490995.aspx
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    FileName = "sc.exe",
                    Arguments = string.Format("config \"{0}\" start= \"{1}\"",
                                              serviceName, startupType),
                };
                startInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);

                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit();

                    Logger.Log(Level.Info, "Output was: {0}", process.ExitCode);

                    var output = process.StandardOutput.ReadToEnd();
                    if (process.ExitCode != 0)
                    {
                        throw new Exception(output);
                    }
                }
            }
            // For a new service the create step already set the display name. This run matters
            // when the service already existed under a different display name.
            if (!string.IsNullOrEmpty(serviceDisplayName))
            {
                Logger.Log(Level.Info, "Updating displayname of {0} to {1}.", serviceName, serviceDisplayName);

                //http://technet.microsoft.com/en-us/library/bb490995.aspx
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    FileName = "sc.exe",
                    Arguments = string.Format("config \"{0}\" DisplayName= \"{1}\"",
                                              serviceName, serviceDisplayName),
                };
                startInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);

                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit();

                    Logger.Log(Level.Info, "Output was: {0}", process.ExitCode);

                    var output = process.StandardOutput.ReadToEnd();
                    if (process.ExitCode != 0)
                    {
                        throw new Exception(output);
                    }
                }
            }
        }

        /// <summary>
        /// Success is judged by the sc.exe exit code, so the check does not depend on the
        /// language of its output.
        /// </summary>
        public void UninstallScService(string serviceName)
        {
            // A service that is not installed is skipped without error.
            if (IsServiceInstalled(serviceName))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.FileName = "sc.exe";
                startInfo.Arguments = string.Format("delete \"{0}\"", serviceName);
                startInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);

                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit();

                    var output = process.StandardOutput.ReadToEnd();
                    if (process.ExitCode != 0)
                    {
                        throw new Exception(output);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the Start value directly under the service's key in HKLM, bypassing the SCM, as
        /// the integer value of the enum member. For MySvc the key path is
        /// SYSTEM\CurrentControlSet\Services\MySvc.
        /// </summary>
        public void SetServiceStartupType(string serviceName, ServiceStartupType startupType)
        {
            using (RegistryKey subKey = RegistryKeyEx.OpenSubKey32Bit(
                Registry.LocalMachine, string.Format(@"SYSTEM\CurrentControlSet\Services\{0}", serviceName),
                true))
            {
                subKey.SetValue("Start", (int)startupType);
            }
        }

        /// <summary>
        /// Disabling is only a registry write of the Disabled startup type. A running service is
        /// not stopped.
        /// </summary>
        public void DisableService(string serviceName)
        {
            SetServiceStartupType(serviceName, ServiceStartupType.Disabled);
        }

        /// <summary>
        /// Scans every service that ServiceController reports and compares names case-insensitively
        /// under the current culture, so mysvc matches MySvc. Display names are not compared.
        /// </summary>
        public bool IsServiceInstalled(string serviceName)
        {
            return ServiceController.GetServices().Any(sc => string.Equals(sc.ServiceName, serviceName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// A service whose startup type is Disabled is not started, and the method returns true for
        /// it. Otherwise the result is whether the controller reports Running right after Start
        /// returns.
        /// </summary>
        public bool StartService(Framework.Common.ServiceMonitoring.IServiceController serviceController)
        {
            if (serviceController.GetStartupType() != Framework.Common.ServiceMonitoring.ServiceUtil.StartupType.Disabled)
            {
                serviceController.Start();

                return serviceController.GetStatus() == System.ServiceProcess.ServiceControllerStatus.Running;
            }

            return true;
        }

        /// <summary>
        /// Returns whether the controller reports Stopped right after Stop returns. The startup
        /// type is not checked here.
        /// </summary>
        public bool StopService(Framework.Common.ServiceMonitoring.IServiceController serviceController)
        {
            serviceController.Stop();

            return serviceController.GetStatus() == System.ServiceProcess.ServiceControllerStatus.Stopped;
        }
    }
}
