/*
 * Configures Windows services through three channels. The Service Control Manager API in advapi32
 * sets recovery actions, WMI's Win32_Service class reads and changes the start mode, and the
 * service's registry key under CurrentControlSet holds the raw Start value and the
 * DelayedAutostart flag. Both SetupAutoRecovery overloads build three Restart actions and pass
 * them to SetServiceRecoveryOptions. That method opens manager and service handles, marshals the
 * actions into unmanaged memory, and releases everything in its finally block. WQL queries match
 * the service by a name first escaped by EscapeWql.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Management;
using System.ServiceProcess;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Framework.Common.ServiceProcess
{
    public static class ServiceControllerUtil
    {
        #region Interop

        const int SERVICE_ALL_ACCESS = 983551;
        const int SC_MANAGER_ALL_ACCESS = 983103;
        #region ChangeServiceConfig2 ForceConstants

        const int SERVICE_CONFIG_DESCRIPTION = 1;
        const int SERVICE_CONFIG_FAILURE_ACTIONS = 2;
        
        /// <summary>
        /// Serves as the fallback when the Start registry value is absent, so StartupType reports
        /// -1 rather than a real start code.
        /// </summary>
        const int SERVICE_NO_CHANGE = -1;

        const int ERROR_ACCESS_DENIED = 5;

        #endregion

        #region SC_ACTION Types

        /// <summary>
        /// Matches the native SC_ACTION layout: an int action type followed by a 32-bit delay, 8
        /// bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class SC_ACTION
        {
            public int type;
            public uint dwDelay;
        }

        /// <summary>
        /// Mirrors the native SERVICE_FAILURE_ACTIONS: lpsaActions points to cActions consecutive
        /// SC_ACTION entries in unmanaged memory, and the two strings are marshaled as UTF-16
        /// pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct SERVICE_FAILURE_ACTIONS
        {
            public int dwResetPeriod;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpRebootMsg;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpCommand;
            public int cActions;
            public IntPtr lpsaActions;
        }

        #endregion

        #region P/Invokes

        [DllImport("advapi32.dll", EntryPoint = "OpenSCManager")]
        private static extern IntPtr OpenSCManager(string lpMachineName, string lpDatabaseName, int dwDesiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "OpenService")]
        private static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, int dwDesiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "CloseServiceHandle")]
        private static extern bool CloseServiceHandle(IntPtr hSCObject);
        /// <summary>
        /// Bound to ChangeServiceConfig2 under a name tied to the failure-actions use, because
        /// lpInfo is typed to SERVICE_FAILURE_ACTIONS only.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "ChangeServiceConfig2")]
        private static extern bool ChangeServiceFailureActions(
            IntPtr hService,
            int dwInfoLevel,
            [MarshalAs(UnmanagedType.Struct)]ref SERVICE_FAILURE_ACTIONS lpInfo);

        [DllImport("advapi32.dll", EntryPoint = "QueryServiceConfig2W", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool QueryServiceConfig2(
            IntPtr hService,
            uint dwInfoLevel,
            IntPtr buffer,
            uint cbBufSize,
            out uint pcbBytesNeeded);

        [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
        private static extern int GetLastError();

        #endregion

        #endregion

        #region Public Static Methods

        //sets the recovery options on the service - this is intended to go in
        //the installer class since ServiceControllers cannot change recovery options
        public static void SetupAutoRecovery(this ServiceBase service, int restartDelayMilliseconds)
        {
            // The same restart action and delay are used for the first, second and subsequent
            // failures; the delay is in milliseconds, as SC_ACTION expects.
            FailureAction firstAction = new FailureAction( RecoverAction.Restart, restartDelayMilliseconds );
            FailureAction secondAction = new FailureAction( RecoverAction.Restart, restartDelayMilliseconds );
            FailureAction subsequentAction = new FailureAction( RecoverAction.Restart, restartDelayMilliseconds );

            SetServiceRecoveryOptions( service, firstAction, secondAction, subsequentAction );
        }

        //reads the raw start value of the service from the registry
        public static int StartupType(this ServiceController service)
        {
            RegistryKey key =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                    string.Format(@"SYSTEM\CurrentControlSet\services\{0}", service.ServiceName));
            // The key is opened read-only; if the Start value is missing, SERVICE_NO_CHANGE (-1)
            // is returned instead.
            return Convert.ToInt32( key.GetValue( "Start", SERVICE_NO_CHANGE ) );
        }

        /// <summary>
        /// Returns the StartMode of the first Win32_Service whose Name matches, parsed
        /// case-insensitively into StartupTypeEnum. No match, a query failure, or a StartMode
        /// string that is not an enum member all yield StartupTypeEnum.Error.
        /// </summary>
        public static StartupTypeEnum GetServiceStartMode(string serviceName)
        {
            string query = string.Format( "SELECT * FROM Win32_Service WHERE Name = '{0}'", EscapeWql( serviceName ) );
            ManagementObjectSearcher objectSearcher = new ManagementObjectSearcher( query );
            try
            {
                ManagementObjectCollection objectCollection = objectSearcher.Get();
                foreach (ManagementObject service in objectCollection)
                {
                    return (StartupTypeEnum) Enum.Parse(
                        typeof ( StartupTypeEnum ),
                        service.GetPropertyValue( "StartMode" ).ToString(),
                        ignoreCase: true );
                }
            }
            catch (Exception)
            {
                return StartupTypeEnum.Error;
            }

            return StartupTypeEnum.Error;
        }

        /// <summary>
        /// Sets the start mode, and whether an automatic start is delayed (the service key's
        /// DelayedAutostart value).
        /// </summary>
        public static void SetServiceStartMode(string serviceName, StartupTypeEnum startup, bool delayedAutoStart)
        {
            // The start mode is set first through WMI, and that overload wraps its query and
            // method calls in its own try/catch. The DelayedAutostart write below therefore still
            // runs after a logged WMI failure.
            SetServiceStartMode(serviceName, startup);
            try
            {
                using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\services\{0}", serviceName), true))
                {
                    // A missing service key makes OpenSubKey return null, and the flag is then
                    // skipped without logging; otherwise the value is written as DWORD 1 or 0.
                    if (key != null) key.SetValue("DelayedAutostart", delayedAutoStart ? 1 : 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to set delayed start of {0}: {1}", serviceName, ex);
            }
        }

        /// <summary>
        /// Calls Win32_Service.ChangeStartMode on every service the query returns, passing the enum
        /// member's name as the mode string. An empty result changes nothing, and exceptions are
        /// logged rather than thrown.
        /// </summary>
        public static void SetServiceStartMode(string serviceName, StartupTypeEnum startup)
        {
            string query = string.Format( "SELECT * FROM Win32_Service WHERE Name = '{0}'", EscapeWql( serviceName ) );
            ManagementObjectSearcher objectSearcher = new ManagementObjectSearcher( query );
            try
            {
                ManagementObjectCollection objectCollection = objectSearcher.Get();

                foreach (ManagementObject service in objectCollection)
                {
                    object[] args = new object[1];
                    args[ 0 ] = startup.ToString();
                    service.InvokeMethod( "ChangeStartMode", args );
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    Level.Error,
                    "Exception caught while attempting to set service start mode: {0}",
                    ex );
            }
        }


        /// <summary>
        /// Works like the delay overload, but with the delay fixed at 30000 for all three failures.
        /// </summary>
        public static void SetupAutoRecovery(this ServiceBase service)
        {
            FailureAction firstAction = new FailureAction( RecoverAction.Restart, 30000 ); //30 seconds
            FailureAction secondAction = new FailureAction( RecoverAction.Restart, 30000 );
            FailureAction subsequentAction = new FailureAction( RecoverAction.Restart, 30000 );

            SetServiceRecoveryOptions( service, firstAction, secondAction, subsequentAction );
        }

        /// <summary>
        /// Needs full access to the service manager and the service. If either handle cannot be
        /// opened, the method returns quietly, and the finally block still frees and closes
        /// whatever was obtained. Exceptions raised inside the try are logged as a warning and not
        /// passed to the caller.
        /// </summary>
        public static void SetServiceRecoveryOptions(
            this ServiceBase service,
            FailureAction firstFailureAction,
            FailureAction secondFailureAction,
            FailureAction subsequentFailureAction)
        {
            IntPtr scm = IntPtr.Zero;
            IntPtr hService = IntPtr.Zero;
            IntPtr actionsPtr = IntPtr.Zero;
            IntPtr rebootMsgPtr = IntPtr.Zero;

            bool success = false;

            try
            {
                scm = OpenSCManager( null, null, SC_MANAGER_ALL_ACCESS );
                // A zero handle means failure.
                if (scm == IntPtr.Zero)
                {
                    return;
                }
                hService = OpenService( scm, service.ServiceName, SERVICE_ALL_ACCESS );
                if (hService == IntPtr.Zero)
                {
                    return;
                }
                ArrayList secActions = new ArrayList();
                secActions.Add( firstFailureAction );
                secActions.Add( secondFailureAction );
                secActions.Add( subsequentFailureAction );

                int actionsCount = secActions.Count;

                // Flattens each action into two ints, type then delay, matching SC_ACTION. With
                // three actions, the index fills slots 0 and 1, then 2 and 3, then 4 and 5, using
                // all six.
                int[] actions = new int[ actionsCount * 2 ];

                int index = 0;
                foreach (FailureAction action in secActions)
                {
                    actions[ index ] = (int)action.Type;
                    actions[ ++index ] = action.Delay;
                    index++;
                }

                // Now Allocate memory for a structure of these
                // Since we have 3 of these, thats the size we need to allocate
                actionsPtr = Marshal.AllocHGlobal( ( actionsCount ) * 8 );

                // Copies 6 ints, 24 bytes, which exactly fills the 3 * 8 byte block allocated
                // above. The allocation, this count and cActions must change together if the
                // number of actions changes.
                Marshal.Copy( actions, 0, actionsPtr, ( actionsCount * 2 ) );

                // Now set this structure
                // Also specify, the structure has atleast 3 structs by setting cactions
                SERVICE_FAILURE_ACTIONS sfActions = new SERVICE_FAILURE_ACTIONS();
                // cActions must equal the number of type/delay pairs written into actionsPtr. A
                // reset period of 0 and null command and reboot-message strings are sent along
                // with the actions.
                sfActions.cActions = 3;
                sfActions.dwResetPeriod = 0;
                sfActions.lpCommand = null;
                sfActions.lpRebootMsg = null;
                sfActions.lpsaActions = actionsPtr;

                // The native call reads the actions through lpsaActions, so the unmanaged buffer
                // has to stay allocated until it returns; it is freed only in finally.
                success = ChangeServiceFailureActions(
                    hService,
                    SERVICE_CONFIG_FAILURE_ACTIONS,
                    ref sfActions );

                if (!success)
                {
                    // Only access denied is turned into an exception, which the catch below logs
                    // as a warning; other failure codes leave the method without a log entry.
                    int lastError = GetLastError();
                    if (lastError == ERROR_ACCESS_DENIED)
                    {
                        throw new Exception( "Access Denied while setting Failure Actions" );
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    Level.Warning,
                    "Warning could configure service recovery options. You can configure these options manually via the 'Recovery' tab of the service control manager. Typical settings are to 'Restart the Service' on all failures: " +
                    ex.Message );
            }
            finally
            {
                // Freeing IntPtr.Zero on early return is harmless. The service and manager handles
                // are closed here.
                Marshal.FreeHGlobal( actionsPtr );
                actionsPtr = IntPtr.Zero;
                if (hService != IntPtr.Zero)
                {
                    CloseServiceHandle( hService );
                }
                if (scm != IntPtr.Zero)
                {
                    CloseServiceHandle( scm );
                }

            }
        }
        #endregion

        /// <summary>
        /// Escapes backslashes before quotes so that the backslashes added for quotes are not
        /// doubled again. For example, a'b becomes a\'b and a\b becomes a\\b, which keeps the name
        /// inside the quoted WQL literal. Null passes through unchanged.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace( "\\", "\\\\" ).Replace( "'", "\\'" );
        }
    }
}
