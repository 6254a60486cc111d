/*
 * Runs PowerShell script text in one process-wide session and keeps each caller's results
 * separately. The PowerShell instance and its lock are static, so all instances and subclasses
 * share one session. Initialize creates that session on first use, sets the execution policy,
 * checks the host version and imports the Lync module, and only then sets IsLync.
 * ExecutePowerShellCommand initializes on demand, clears earlier commands, runs the script under
 * the lock and copies the output into the per-instance PSScriptResult, treating any error record
 * as failure. Subclasses read PSScriptResult after a successful call and can raise LyncEventArgs
 * events through TriggerEvent.
 */
using System;
using System.Management.Automation;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.UC.PowerShellWrapper.Lync;
using System.Collections.Generic;

namespace jaltaRen.UC.PowerShellWrapper
{
    public class PowerShellBase
    {
        /// <summary>
        /// Shared by every instance; null means the session has not been created yet or was closed
        /// by ClosePowerShellConnection.
        /// </summary>
        protected static PowerShell powerShell = null;
        /// <summary>
        /// Holds runspace instance IDs; EndTransaction removes a connection's ID when that
        /// connection is ended.
        /// </summary>
        private static List<System.Guid> lyncModuleLoaded = new List<System.Guid>();
        private static List<SnapIn> loadedModules = new List<SnapIn>();
        private static List<string> availableModules = new List<string>();
        /// <summary>
        /// Guards both initialization and every script run. Monitor locks are reentrant, so
        /// Initialize can run commands that take this lock again on the same thread.
        /// </summary>
        private static object synclock = new object();
        /// <summary>
        /// Set true only after every initialization step succeeds; read through IsLync.
        /// </summary>
        private static bool isLync = false;

        protected string logHeader = "PowerShellBase";
        /// <summary>
        /// Kept per instance, unlike the session, so two objects sharing the session hold separate
        /// results. It is cleared at the start of each command run.
        /// </summary>
        protected List<PSObject> psScriptResult = new List<PSObject>();
        protected string executedPSScript = String.Empty;
        protected string eventName = String.Empty;
        private string baseEventName = String.Empty;

        public const bool ERROR = false;
        public const bool SUCCESS = true;

        protected bool checkIfExistsEnabled;

        public List<PSObject> PSScriptResult 
        { 
            get 
            { 
                return psScriptResult;
            } 
        }

        public static bool IsLync 
        { 
            get 
            { 
                return isLync;
            } 
        }

        public enum SnapIn
        {
            Default = 0,
            LyncServer2010 = 1
        }

        public PowerShellBase()
        {
            
        }

        public PowerShellBase(PowerShell psConnection)
        {
            Logger.Log(Level.Verbose, logHeader, new object[] { "PowerShellBase(PowerShell psConnection)" });
            Initialize();
        }

        public void Initialize(SnapIn psSnapIn, PowerShell psConnection)
        {
            Logger.Log(Level.Verbose, logHeader, new object[] { "Initialize(SnapIn psSnapIn, PowerShell psConnection)" });
            Initialize();
        }

        /// <summary>
        /// Returns true at once when a session already exists. Otherwise it sets the execution
        /// policy, checks the version and imports the module, in that order, and the first failing
        /// step returns false.
        /// </summary>
        public bool Initialize()
        {
            lock (synclock)
            {
            try
            {
                if (powerShell != null)
                {
                    Logger.Log(Level.Verbose, logHeader, new object[] { "Already initialized." });
                    return true;
                }

                // Assigned before the steps run; otherwise ExecutePowerShellCommand would see a
                // null session and call Initialize again.
                powerShell = PowerShell.Create();

                if (!setExecutionPolicy())
                {
                    Logger.Log(Level.Error, logHeader, new object[] { "Could not set execution policy." });
                    return false;
                }
                if(!IsPowerShell2Or3())
                {
                    Logger.Log(Level.Error, logHeader, new object[] { "Neither Powershell 2.0 nor 3.0 is installed." });
                    return false;
                }
                if (!ImportLyncModule())
                {
                    Logger.Log(Level.Error, logHeader, new object[] { "Lync module could not be imported." });
                    return false;
                }
                // Reached only when the policy, version and module steps all succeeded.
                isLync = true;
            }
            catch (Exception ex)
            {

                Logger.Log(Level.Error, logHeader, new object[] { String.Format("{0} {1}", Initialize(), ex.Message) });
                return false;
            }
            Logger.Log(Level.Info, logHeader, new object[] { "Initialize() complete."});
            return true;
            }
        }

        /// <summary>
        /// Compares the host version's text with exactly "2.0" or "3.0", so a host reporting 5.1
        /// fails the check. It reads the first result object, so it relies on Get-Host returning at
        /// least one.
        /// </summary>
        public bool IsPowerShell2Or3()
        {
            string psCmd = "Get-Host";
            if (!ExecutePowerShellCommand(psCmd)) return false;
            if (psScriptResult[0].Properties["Version"].Value.ToString() != "2.0" && psScriptResult[0].Properties["Version"].Value.ToString() != "3.0")
            {
                Logger.Log(Level.Error, logHeader, new object[] { String.Format("Powershell version is {0}", psScriptResult[0].Properties["Version"].Value) });
                return false;
            }
            Logger.Log(Level.Info, logHeader, new object[] { String.Format("Powershell version is {0}", psScriptResult[0].Properties["Version"].Value) });
            return true;
        }

        /// <summary>
        /// True only when the command runs without error and returns at least one module named
        /// Lync. Get-Module without -ListAvailable looks at loaded modules, not installable ones.
        /// </summary>
        public bool IsLyncModuleAvailable()
        {
            string psCmd = "Get-Module Lync";
            if (!ExecutePowerShellCommand(psCmd))
                return false;

            if (psScriptResult.Count == 0)
                return false;

            return true;
        }

        private bool ImportLyncModule()
        {
            string psCmd = "Import-Module -Name Lync";
            if (!ExecutePowerShellCommand(psCmd))
                return false;
            return true;
        }

        private void loadAvailableModules()
        {
            string psCmd = "Get-Module -ListAvailable";
            ExecutePowerShellCommand(psCmd);
        }

        private bool setExecutionPolicy()
        {
            string psCmd = "Set-ExecutionPolicy Unrestricted";
            if (!ExecutePowerShellCommand(psCmd))
                return false;
            return true;
        }

        /// <summary>
        /// Returns true when the script ran with no error records; on false, PSScriptResult stays
        /// empty. It is virtual so subclasses can wrap or replace how scripts run.
        /// </summary>
        protected virtual bool ExecutePowerShellCommand(string psCommand)
        {
            Logger.Log(Level.Verbose, logHeader, new object[] { string.Format("ExecutePowerShellCommand {0}", psCommand) });
            if (powerShell == null)
            {
                if (!Initialize())
                {
                    return false;
                }
            }
            psScriptResult.Clear();
            try
            {
                lock (synclock)
                {
                    // Clearing first stops scripts added earlier to the shared session from
                    // running again with this one.
                    powerShell.Commands.Clear();
                    powerShell.AddScript(psCommand);
                    var pipelineObjects = powerShell.Invoke();
                    // Any error record fails the whole call even if objects were produced: the
                    // output is discarded, and the errors are logged and cleared.
                    if (powerShell.Streams.Error.Count > 0)
                    {
                        Logger.Log(Level.Warning, logHeader, new object[] { string.Format("Warning executing {0}", psCommand) });
                        logPowerShellErrors(powerShell);
                        return false;
                    }
                    else
                    {
                        foreach (var item in pipelineObjects)
                        {
                            psScriptResult.Add(item);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, logHeader, new object[] { string.Format("ExecutePowerShellCommand: {0}. Error: [{1}].", psCommand, e.ToString()) });
                return false;
            }
            Logger.Log(Level.Info, logHeader, new object[] { string.Format("Successfully executed {0}", psCommand) });
            return true;
        }

        /// <summary>
        /// Skips logging for KeyNotFoundException, for ArgumentException, and for file-not-found
        /// errors that mention the Interop.NetFwTypeLib assembly; every other error is logged. An
        /// UnauthorizedAccessException adds a second line naming the current user account.
        /// </summary>
        private void logPowerShellErrors(PowerShell lPowerShell)
        {
            if (lPowerShell.Streams.Error.Count > 0)
            {
                foreach (ErrorRecord errr in lPowerShell.Streams.Error)
                {
                    var exceptionType = errr.Exception.GetType().ToString();
                    if (errr.Exception.GetType() != typeof(System.Collections.Generic.KeyNotFoundException) && errr.Exception.GetType() != typeof(System.ArgumentException))
                    {
                        if (errr.Exception.GetType() == typeof(System.IO.FileNotFoundException) && errr.Exception.ToString().Contains("Interop.NetFwTypeLib"))
                        {
                            //Sometimes, the GPO servers may need to refresh the firewall rules.
                            //This log entry can be confusing to users as it happens randomly.
                        }
                        else
                            Logger.Log(Level.Error, logHeader, new object[] { string.Format("PowerShell object error: [{0}]", errr.Exception.ToString()) });
                    }
                    if (errr.Exception.GetType() == typeof(System.UnauthorizedAccessException))
                        Logger.Log(Level.Error, logHeader, new object[] { string.Format("The above error is displayed because the current user is not a member of the Domain Administrators group. To stop the error from appearing, add the user [{0}] to the Domain Administrators group.", System.Environment.UserName) });
                }
                // Clearing the stream here means the next run's error count starts at zero.
                lPowerShell.Streams.Error.Clear();
            }
        }

        /// <summary>
        /// Disposes the session shared by every instance; the next ExecutePowerShellCommand creates
        /// and initializes a new one.
        /// </summary>
        public virtual void ClosePowerShellConnection()
        {
            powerShell.Dispose();
            powerShell = null;
        }

        /// <summary>
        /// Removes the connection's InstanceId from lyncModuleLoaded under a lock on that list,
        /// then disposes the connection. The shared session is not touched.
        /// </summary>
        public static void EndTransaction(PowerShell psConnection)
        {
            lock (lyncModuleLoaded)
            {
                if (lyncModuleLoaded.Contains(psConnection.InstanceId))
                {
                    lyncModuleLoaded.Remove(psConnection.InstanceId);
                }
            }
            psConnection.Dispose();
        }

        /// <summary>
        /// Does nothing when the event has no subscribers; otherwise the handlers run synchronously
        /// on the calling thread.
        /// </summary>
        protected virtual void TriggerEvent<T>(EventHandler<T> evt, object sender, T args) where T : LyncEventArgs
        {
            if (evt != null)
            {
                evt(sender, args);
            }
        }

        /// <summary>
        /// Writes at the verbose level under a fixed "DEBUG" header.
        /// </summary>
        public static void DebugPrint(string strIn)
        {
            Logger.Log(Level.Verbose, "DEBUG", new object[] { strIn } );
        }
    }
}
