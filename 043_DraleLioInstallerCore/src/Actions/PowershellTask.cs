/*
 * Runs a PowerShell script given through task parameters in an in-process runspace. In synchronous
 * mode it collects output into NonAsyncOutput; in asynchronous mode it streams each output object
 * to PowershellOutputEvent or the log. Process checks requirements, then Initialize reads the
 * script, working directory and async flag and sets the execution policy, and finally
 * ExecutePowerShellCommand runs the script itself. Failures are not thrown to the caller; they
 * accumulate in mErrors and become the error detail, which callers can inspect afterwards along
 * with the output.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Threading;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;

namespace DraleLio.Installer.Core.Actions
{
    public class PowershellTask : BaseActionTask, IPowershellTask
    {
        public event EventHandler<PowershellOutputEventArgs> PowershellOutputEvent;

        /// <summary>
        /// Static, so every PowershellTask instance shares this one reference; each call to
        /// ExecutePowerShellCommand replaces it and disposes it at the end.
        /// </summary>
        protected static PowerShell powerShell;

        private bool Async;

        private string script;

        private string workingDirectory;

        /// <summary>
        /// Replaced with a new list at the start of each synchronous run, including the
        /// execution-policy step; it stays null until the first synchronous run.
        /// </summary>
        public List<string> NonAsyncOutput { get; set; }

        private readonly IOperatingSystemUtility mOperatingSystemUtility;
        private readonly ILicenseUtility mLicenseUtility;

        public PowershellTask(IOperatingSystemUtility operatingSystemUtility, ILicenseUtility licenseUtility)
        {
            mLicenseUtility = licenseUtility;
            mOperatingSystemUtility = operatingSystemUtility;
        }

        public PowershellTask()
            : this(new OperatingSystemUtility(), new LicenseUtility())
        {
            
        }

        #region IBaseActionTask Members

        public override void Process()
        {
            ClearErrorDetail();
            try 
            {
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                Initialize();
                // The Boolean returned here is not used; success or failure is judged only by what
                // ended up in mErrors.
                ExecutePowerShellCommand(script);
            }
            catch(RequirementsWereNotMetException reqException)
            {
                Utilities.Utility.LogRequirementsWereNotMetException(reqException);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to run PowershellTask: {0}", exception);
                mErrors.AppendLine("Exception caught while attempting to run PowershellTask. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        private void setExecutionPolicy()
        {
            // Runs through the same path as the main script, so it uses the configured working
            // directory and async mode and, in synchronous mode, resets NonAsyncOutput before the
            // main script does.
            ExecutePowerShellCommand("Set-ExecutionPolicy Unrestricted");
        }

        //determines if the script was created and returned without exception    
        protected bool ExecutePowerShellCommand(string psCommand)
        {
            Logger.Log(Level.Information, $"Executing powershell script {psCommand}");

            try
            {
                using (powerShell = PowerShell.Create())
                {
                    if (!string.IsNullOrEmpty(workingDirectory))
                    {
                        // Set-Location is added as the first pipeline command so the script runs
                        // in that directory; LiteralPath takes the path exactly, without wildcard
                        // interpretation.
                        powerShell.AddCommand("Set-Location").AddParameter("LiteralPath", workingDirectory);
                    }

                    powerShell.AddScript(psCommand);


                    if (Async)
                    {
                        Logger.Log(Level.Information, "Executing powershell script async");
                        var outputCollection = new PSDataCollection<PSObject>();
                        outputCollection.DataAdded += OutputOnDataAdded;

                        // Output objects go into outputCollection, whose DataAdded handler
                        // forwards them while the script runs; the loop below polls every 500 ms
                        // until the pipeline completes.
                        var asyncResult = powerShell.BeginInvoke<PSObject, PSObject>(null, outputCollection);

                        while (!asyncResult.IsCompleted)
                        {
                            System.Threading.Thread.Sleep(500);
                        }

                        // EndInvoke waits for the pipeline to finish; a terminating failure
                        // surfaces from it, or from Invoke below, as an exception caught at the
                        // end of this method.
                        powerShell.EndInvoke(asyncResult);

                        // Non-terminating errors do not throw, so the error stream is checked
                        // explicitly and the method returns false.
                        if (powerShell.Streams.Error.Count > 0)
                        {
                            Logger.Log(Level.Warning, $"Warning executing {psCommand}");
                            LogPowerShellErrors(powerShell);
                            return false;
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Information, "Executing powershell script synchronously");

                        NonAsyncOutput = new List<string>();

                        var outputs = powerShell.Invoke();

                        // When errors are present the output is not copied, so NonAsyncOutput
                        // stays empty for that run.
                        if (powerShell.Streams.Error.Count > 0)
                        {
                            Logger.Log(Level.Warning, $"Warning executing {psCommand}");
                            LogPowerShellErrors(powerShell);
                            return false;
                        }

                        foreach (var outputItem in outputs)
                        {
                            NonAsyncOutput.Add(outputItem.ToString());
                        }


                    }
                    Logger.Log(Level.Information, "Completed");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"ExecutePowerShellCommand: {psCommand}. Error: [{ex}].");
                mErrors.AppendLine("Exception caught while attempting to run PowershellTask. Please click Retry, and if the problem persists check the log for more details.");
                return false;
            }

            Logger.Log(Level.Information, $"Successfully executed script");

            return true;
        }

        private void OutputOnDataAdded(object sender, DataAddedEventArgs dataAddedEventArgs)
        {
            // ReadAll empties the collection, so each object is forwarded once even though the
            // handler fires for every added item.
            var psDataCollection = sender as PSDataCollection<PSObject>;
            foreach (var outputItem in psDataCollection.ReadAll())
            {
                // With no subscriber, output falls back to the information log.
                if (PowershellOutputEvent != null)
                {
                    PowershellOutputEvent(this, new PowershellOutputEventArgs
                    {
                        Output = outputItem.ToString()
                    });
                }
                else
                {
                    Logger.Log(Level.Information, outputItem.ToString());
                }
            }
        }

        /// <summary>
        /// Adds one mErrors line per reported error, except errors whose exception type is exactly
        /// KeyNotFoundException or ArgumentException (subclasses such as ArgumentNullException are
        /// not skipped) and file-not-found errors mentioning Interop.NetFwTypeLib. When every error
        /// is skipped, the caller still returns false but no error detail is recorded. The stream
        /// is cleared at the end, so a later check starts from zero.
        /// </summary>
        private void LogPowerShellErrors(PowerShell lPowerShell)
        {
            if (lPowerShell.Streams.Error.Count > 0)
            {
                foreach (ErrorRecord pss in lPowerShell.Streams.Error)
                {
                    if (pss.Exception.GetType() != typeof(KeyNotFoundException) && pss.Exception.GetType() != typeof(ArgumentException))
                    {
                        if (pss.Exception.GetType() == typeof(System.IO.FileNotFoundException) && pss.Exception.ToString().Contains("Interop.NetFwTypeLib"))
                        {
                            //Ignore Interop.NetFWTypeLib
                        }
                        else
                        {   
                             
                            Logger.Log(Level.Error, $"PowerShell object error: [{pss.Exception.ToString()}]");
                            mErrors.AppendLine($"PowerShell object error occured while attempting to execute the script: {pss.Exception.Message}");

                        }
                    }
                    // This extra hint is logged for any UnauthorizedAccessException, in addition
                    // to the error already recorded above.
                    if (pss.Exception.GetType() == typeof(System.UnauthorizedAccessException))
                    {
                        Logger.Log(Level.Error, $"The above error is displayed because the current user is not a member of the Domain Administrators group. To stop the error from appearing, add the user [{Environment.UserName}] to the Domain Administrators group.");
                    }
                }
                lPowerShell.Streams.Error.Clear();

            }

        }

        /// <summary>
        /// Keys match case-sensitively; the script is expanded for environment variables and
        /// special folders, while the working directory is used as given. Fields are not reset, so
        /// a parameter left out keeps the value from an earlier run on this instance.
        /// </summary>
        private void Initialize()
        {
            try
            {
                foreach (TaskParameter param in Parameters)
                {
                    if (param.Key.Equals("script"))
                    {
                        script = Utilities.Utility.ExpandEnvironmentAndSpecialFolders(param.Value);
                    }
                    if (param.Key.Equals("workingdirectory"))
                    {
                        workingDirectory = param.Value;
                    }
                    if (param.Key.Equals("async"))
                    {
                        Async = Convert.ToBoolean(param.Value);
                    }
                }
                setExecutionPolicy();
            }
            catch (Exception exception)
            {
                // Errors here are recorded but not rethrown, so Process still calls
                // ExecutePowerShellCommand with whatever value the script field holds.
                Logger.Log(Level.Error, "Exception caught while initializing Powershell task: {0}", exception);
                mErrors.AppendLine("Exception caught while attempting to run PowershellTask. Please click Retry, and if the problem persists check the log for more details.");
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries one output object's string form to PowershellOutputEvent subscribers.
    /// </summary>
    public class PowershellOutputEventArgs : EventArgs
    {
        public string Output { get; set; }
    }
}
