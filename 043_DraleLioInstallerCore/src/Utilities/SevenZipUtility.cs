/*
 * Runs the 7-Zip command-line tool through a PowerShell task, either packing the contents of a
 * working directory into an archive or extracting an archive into one. Both methods follow the
 * same steps: log, build a two-line script that aliases the tool as sz and then calls it, run the
 * task, and report success as the absence of task errors. Paths are passed through
 * ToPowershellLiteral so they reach the script as single-quoted literals.
 */
using System.Collections.Generic;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Utilities
{
    public static class SevenZipUtility
    {
        public static bool ZipUpLocation(string pathTo7za, string temporaryExtractionDestination, string destination)
        {
            Logger.Log(Level.Info, "Zipping up location {0} into {1}", temporaryExtractionDestination, destination);

            // The script sets the working directory to the folder being zipped, then calls 7-Zip's
            // add command with -y so it does not stop for prompts. The configured
            // ZipMergePatchArguments are added after the archive path exactly as stored, without
            // quoting.
            PowershellTask task = new PowershellTask
            {
                Parameters = new List<TaskParameter>
                {
                    new TaskParameter("workingdirectory", temporaryExtractionDestination),
                    new TaskParameter("script",
                        string.Format("set-alias sz {0}; " +
                                      "sz a {1} {2} -y;",
                            ToPowershellLiteral(pathTo7za),
                            ToPowershellLiteral(destination),
                            Settings.Default.ZipMergePatchArguments))
                }
            };
            task.Process();

            return !task.HasErrors;
        }

        public static bool ExtractPackageToDirectory(string pathTo7z, string deploymentPackage, string temporaryExtractionDestination)
        {
            Logger.Log(Level.Info, "Extracting package to {0}", temporaryExtractionDestination);

            // Runs 7-Zip's extract-with-paths command (x) in the target directory, with -y so it
            // answers yes to overwrite prompts.
            PowershellTask task = new PowershellTask
            {
                Parameters = new List<TaskParameter>
                {
                    new TaskParameter("workingdirectory", temporaryExtractionDestination),
                    new TaskParameter("script",
                        string.Format("set-alias sz {0}; " +
                                      "sz x {1} -y;",
                            ToPowershellLiteral(pathTo7z),
                            ToPowershellLiteral(deploymentPackage)))
                }
            };
            task.Process();

            return !task.HasErrors;
        }

        /// <summary>
        /// Builds a single-quoted PowerShell literal by doubling any embedded quotes. For example,
        /// C:\it's becomes 'C:\it''s', and null becomes ''.
        /// </summary>
        private static string ToPowershellLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
