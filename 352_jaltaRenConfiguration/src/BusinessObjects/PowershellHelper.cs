using System.Collections.ObjectModel;
using System.Management.Automation;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Runs an installed PowerShell script (the GCP host-record, backup upload and download
    /// scripts) with its arguments as one command line, and hands back what it wrote to the
    /// pipeline. Errors the script reports are logged, as a script's non-terminating errors are.
    /// </summary>
    public static class PowershellHelper
    {
        public static Collection<PSObject> RunPowershellScript(string scriptPath, string arguments)
        {
            using (PowerShell shell = PowerShell.Create())
            {
                shell.AddScript(string.Format("& '{0}' {1}", scriptPath.Replace("'", "''"), arguments));
                Collection<PSObject> output = shell.Invoke();
                foreach (ErrorRecord error in shell.Streams.Error)
                    Logger.Log(Level.Error, "PowerShell script {0} reported: {1}", scriptPath, error);
                return output;
            }
        }
    }
}
