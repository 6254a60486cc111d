/*
 * Extracts a packaged documentation archive into the web site's help folder during install,
 * reporting problems at warning severity. InitializeParameters reads the asyncLogging flag first.
 * Process then picks an archive pattern from the feature selection and finds the first matching
 * archive in a Documentation folder beside the installer assembly's directory. It hands a 7-Zip
 * extraction command to the injected PowerShell task. Output is logged either as it arrives
 * through the task's event or afterwards from NonAsyncOutput, and PowerShell errors are turned
 * into an exception so they land in the common catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;

using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.ZENVAFEN;
using jaltaRen.BAL.Settings;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;
using ErrorSeverity = DraleLio.Installer.Core.Data.ErrorSeverity;

namespace DraleLio.Installer.Core.Actions
{
    public class MigrateDocumentationTask : BaseActionTask
    {
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IPowershellTask mPowershellTask;

        /// <summary>
        /// Stays false unless an asyncLogging parameter says otherwise; it is never reset, so a
        /// later run without the parameter keeps the last value.
        /// </summary>
        private bool mAsyncLogging = false;

        public MigrateDocumentationTask(IFileAndDirectoryManager aFileAndDirectoryManager, IPowershellTask aPowershellTask)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mPowershellTask = aPowershellTask;
        }

        public MigrateDocumentationTask()
            : this(new FileAndDirectoryManager(), new PowershellTask())
        {

        }

        public override void Process()
        {
            ClearErrorDetail();
            InitializeParameters();

            try
            {
                Logger.Log(Level.Information, "Started MigrateDocumentationTask");

                // Returning inside the try still runs the finally, so the error detail is
                // configured and the finish message logged.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(this, Level.Information, "MigrateDocumentationTask will not run in uninstall mode.");
                    return;
                }

                // Resolved relative to the assembly's folder: an assembly in C:\Inst\bin gives
                // C:\Inst\bin\..\Documentation, which the file system treats as
                // C:\Inst\Documentation.
                string sourceLocation = Path.Combine(new FileInfo(Assembly.GetAssembly(typeof(MigrateDocumentationTask)).Location).DirectoryName, "..\\Documentation");
                Logger.Log(this, Level.Information, "Checking {0} for documentation.", sourceLocation);

                if (mFileAndDirectoryManager.DirectoryExists(sourceLocation))
                {

                    string pattern = "Elderix*.7z";
                    
                    // If it is enabled, use SIP documentation instead.
                    EnableFeatureData enableFeatureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();
                    // Missing feature data is treated as a failure, so no archive is extracted in
                    // that case.
                    if (enableFeatureData == null || enableFeatureData.SelectorData == null)
                    {
                        Logger.Log(this, Level.Information, "MigrateDocumentationTask couldn't fetch any SelectionData");
                        throw new Exception("MigrateDocumentationTask couldn't fetch any SelectionData");
                    }
                    // Any selected SIP item switches the pattern; unselected SIP items, or none at
                    // all, keep the Elderix archives.
                    if (enableFeatureData.SelectorData.ItemDetails.Where(detail => detail.Identifier == DraleLioFeature.SIP).Any(detail => detail.Selected)) {
                        pattern = "Sip*.7z";
                    }

                    
                    // Only the top folder is searched, and if several archives match, only the
                    // first one is used below.
                    IEnumerable<string> files = mFileAndDirectoryManager.GetFiles(sourceLocation, pattern, SearchOption.TopDirectoryOnly);

                    if (!files.Any())
                    {
                        Logger.Log(this, Level.Error, "No documentation found!  Was searching with pattern {0} in {1}", pattern, sourceLocation);
                        throw new FileNotFoundException("No documentation package has been found for that deployment.  See logs for more details.");
                    }

                    string targetLocation = Path.Combine(SettingsCommonWrapper.InstallDir, "Websites\\ZENVAFENWeb\\webforms\\help");
                    if (!mFileAndDirectoryManager.DirectoryExists(targetLocation))
                    {
                        mFileAndDirectoryManager.CreateDirectory(targetLocation);
                    }

                    // The working directory makes the PowerShell task set its location to the help
                    // folder before the script runs, so 7-Zip's x command extracts there with full
                    // paths, and -y answers yes to prompts such as overwrites.
                    mPowershellTask.Parameters = new List<TaskParameter>
                        {
                            new TaskParameter("workingdirectory", Path.Combine(SettingsCommonWrapper.InstallDir, "Websites\\ZENVAFENWeb\\webforms\\help")),
                            new TaskParameter("script", string.Format("set-alias sz '{0}'; sz x '{1}' -y;", Path.Combine(SettingsCommonWrapper.InstallDir, "PreReqs\\7za.exe").Replace("'", "''"), files.First().Replace("'", "''"))),
                            new TaskParameter("async", mAsyncLogging.ToString()
                        )
                    }; 

                    // Removing before adding keeps a single subscription when Process runs again
                    // on the same instance; the cast throws InvalidCastException if the injected
                    // task is not a PowershellTask.
                    if( mAsyncLogging )
                    {
                        ((PowershellTask)mPowershellTask).PowershellOutputEvent -= PstOnPowershellOutputEvent;
                        ((PowershellTask)mPowershellTask).PowershellOutputEvent += PstOnPowershellOutputEvent;
                    }

                    mPowershellTask.Process();

                    if (!mAsyncLogging)
                    {
                        mPowershellTask.NonAsyncOutput.ForEach(
                        (x => Logger.Log(this, Level.Information, x)));
                    }


                    // Script errors are turned into an exception so they are logged and reported
                    // through the catch below like any other failure.
                    if (mPowershellTask.HasErrors)
                    {
                        throw new Exception(mPowershellTask.ErrorDetail.Message);
                    }

                }
                else
                {
                    Logger.Log(this, Level.Information, "No packaged documentation found.");
                }


            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to migrate documentation: {0}", exception);
                mErrors.AppendLine("Exception caught while attempting to migrate documentation. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // Failures from this task are reported with warning severity rather than the
                // default.
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
                Logger.Log(Level.Information, "Finished MigrateDocumentationTask");
            }
        }

        private void PstOnPowershellOutputEvent(object sender, PowershellOutputEventArgs powershellOutputEventArgs)
        {
            Logger.Log(this, Level.Information, powershellOutputEventArgs.Output);
        }

        private void InitializeParameters()
        {
            if (Parameters != null && Parameters.Any())
            {
                foreach (TaskParameter parameter in Parameters)
                {
                    if (string.Compare(parameter.Key, "asyncLogging", StringComparison.InvariantCultureIgnoreCase) == 0)
                        mAsyncLogging = Convert.ToBoolean(parameter.Value);
                }
            }
        }
    }
}
