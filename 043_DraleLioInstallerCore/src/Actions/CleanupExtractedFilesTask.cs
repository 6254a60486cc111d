/*
 * Schedules deletion of the extracted package directory once a named process has exited, by
 * handing a cmd/PowerShell command line to an injected command-line task. Process takes the
 * "location" and "process" values from Parameters or from defaults, escapes them for single-quoted
 * PowerShell strings, runs the command with ForceRun set, and turns any failure into a
 * warning-level error detail.
 */
using System;
using System.Linq;
using System.Reflection;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;

namespace DraleLio.Installer.Core.Actions
{
    public class CleanupExtractedFilesTask : BaseActionTask
    {
        private readonly ICommandLineTask mCommandLineTask;

        public CleanupExtractedFilesTask(ICommandLineTask commandLineTask)
        {
            mCommandLineTask = commandLineTask;
        }

        public CleanupExtractedFilesTask()
            : this(new CommandLineTask())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                TaskParameter locationParameter = null;
                TaskParameter processParameter = null;

                // With no Parameters at all, both values fall back to defaults: the extracted pack
                // location and the name of the executing assembly, which is then the process
                // waited for.
                if (Parameters == null)
                {
                    locationParameter = new TaskParameter("location", Utility.GetExtractedPackLocation());
                    processParameter = new TaskParameter("process", Assembly.GetExecutingAssembly().GetName().Name);
                }
                else
                {
                    // Keys are matched case-insensitively and the first match wins, so "Location"
                    // and "location" are treated alike; a missing key falls back to the same
                    // default as above.
                    locationParameter = Parameters.FirstOrDefault(param => param.Key.Equals("location", StringComparison.CurrentCultureIgnoreCase)) ?? new TaskParameter("location", Utility.GetExtractedPackLocation());
                    processParameter = Parameters.FirstOrDefault(param => param.Key.Equals("process", StringComparison.CurrentCultureIgnoreCase)) ?? new TaskParameter("process", Assembly.GetExecutingAssembly().GetName().Name);
                }

                Logger.Log(Level.Info, "Waiting for {0} to exit, and then deleting {1}", processParameter.Value, locationParameter.Value);

                // we need our process to exit before we can delete the extracted packages directory.
                mCommandLineTask.Parameters = new System.Collections.Generic.List<TaskParameter>
                {
                    new TaskParameter("Filename", "cmd.exe"),
                    new TaskParameter("Arguments", 
                            String.Format("/c powershell \"if(test-path '{0}'){{ wait-process '{1}'; sleep 2; remove-item '{0}' -recurse -force; sleep 2; if(test-path '{0}'){{ remove-item '{0}' -recurse -force }}}}\"", EscapeArgument(Utility.ExpandEnvironmentAndSpecialFolders(locationParameter.Value)), EscapeArgument(processParameter.Value))),
                        new TaskParameter("errorseverity", "warning")
                };
                mCommandLineTask.ForceRun = true;
                mCommandLineTask.Process();
                if (mCommandLineTask.HasErrors)
                {
                    mErrors.AppendLine("An error occurred while attempting to clean up files. Please click Retry, and if the problem persists check the log for more details.");
                }
            }
            catch (Exception exception)
            {
                // Any exception, whether from building the command or from the command task
                // itself, produces the same message that the command task's HasErrors case adds.
                Logger.Log(Level.Warning, "Exception occurred while running commandline task. --Exception: {0}", exception);
                mErrors.AppendLine("An error occurred while attempting to clean up files. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // Runs on success and on failure, so collected errors are always reported at
                // warning severity.
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
        }

        /// <summary>
        /// Double quotes are removed because they would close the quoted PowerShell argument given
        /// to cmd, and single quotes are doubled, which is PowerShell's escape inside a
        /// single-quoted string. Example: C:\Pack's "dir" becomes C:\Pack''s dir. Null passes
        /// through as null.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            return value == null ? null : value.Replace("\"", String.Empty).Replace("'", "''");
        }
    }
}
