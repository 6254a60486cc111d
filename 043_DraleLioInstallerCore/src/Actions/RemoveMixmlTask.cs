using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public class RemoveMixmlTask : BaseActionTask
    {
        public RemoveMixmlTask() : base()
        {            
        }

        /// <summary>
        /// Removes Mixml using choclatey so it's automatically reinstalled with full rights
        /// when the user opens the MiXML editor
        /// </summary>
        public override void Process()
        {
            // Errors are reset at the start so that nothing from a previous run carries over.
            HasErrors = false;            

            Logger.Log(Level.Info, "Started RemoveMixmlTask");

            if (GlobalData.ConfigurationData.UninstallMode)
                return;

            try 
            {
                Logger.Log(this, Level.Info, "Attempting to uninstall MiXML using chocolatey...");
                // Relies on the chocolateyinstall environment variable. If it is unset,
                // Path.Combine throws and the failure is only logged.
                List<TaskParameter> parameters = new List<TaskParameter>()
                {
                    new TaskParameter("Filename", Path.Combine(Environment.GetEnvironmentVariable("chocolateyinstall"), @"bin\cuninst.exe")),
                    new TaskParameter("Arguments", "elderix.mixml -y -f"),
                    new TaskParameter("Timeout", "default")
                };

                CommandLineTask commandLineTask = new CommandLineTask();
                commandLineTask.Parameters = parameters;
                // ForceRun and WaitForExit make the uninstall run and finish before this task
                // ends. Its exit code is not checked.
                commandLineTask.ForceRun = true; 
                commandLineTask.WaitForExit = true;
                commandLineTask.Process();
            }
            catch (Exception ex) 
            { 
                            // We don't want to stop the installation if this fails, as its not vital, only
                            // a convenience for the user to get them a more complete MiXML.
                Logger.Log(Level.Error, "Exception caught while attempting to remove MiXML: {0}", ex);
            }
            finally 
            {
                // This adds at most a warning, so a failed removal never blocks the installation.
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
                
            Logger.Log(Level.Info, "Finished RemoveMixmlTask");
        }        
    }
}
