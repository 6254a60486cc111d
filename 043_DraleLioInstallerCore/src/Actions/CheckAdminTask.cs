using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using jaltaRen.Configuration;
using jaltaRen.Configuration.TaskManagement;

using jaltaRen.Common;

using jaltaRen.Framework.Common.Logging;

using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// CheckAdminTask will run the InstantAdmin process to check the default administrator and set the password if required.
    /// </summary>
    /// <remarks>
    /// CheckAdminTask will run the InstantAdmin process to check the default administrator and set the password if required.
    /// User will see a failure if InstantAdmin was unable to check or set admin values.
    /// </remarks>
    public class CheckAdminTask : BaseActionTask
    {
        private readonly ICommandLineTask mCommandLineTask;

        private const string SilentArg = "/silent";

        /// <summary>
        /// Process is the main method in charge of this class.
        /// </summary>
        public override void Process()
        {
            NotifyTaskProgressStatus("Checking for default administrators.", true);

            ClearErrorDetail();

            // Every failure below, including exit codes and exceptions, is only collected into
            // mErrors; ConfigureErrorDetail in the finally block turns them into the task result,
            // so nothing here rethrows.
            try
            {
                // Uninstall returns before InstantAdmin is launched; the finally block still runs,
                // so the task reports with whatever errors were cleared above, which is none.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Uninstall mode detected, skipping checking for default admin.");
                    return;
                }

                var lInstantAdminpath = GetInstantAdminPath();

                // Plain "/silent" is the fallback when no credentials apply; InstantAdmin then
                // runs without an account on its command line.
                var lSilentArg = SilentArg;

                var lServicesCreds = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
                // Windows AD credentials are passed only when both username and password are
                // non-empty; otherwise the cloudlink branch below is tried.
                if (lServicesCreds != null &&
                     lServicesCreds.AuthType == jaltaRen.Common.AuthenticationType.Windows &&
                     !string.IsNullOrEmpty(lServicesCreds.AdminUsername) &&
                     !string.IsNullOrEmpty(lServicesCreds.AdminPassword))
                {
                    // Example: "/silent admin secret". The values are joined with single spaces;
                    // a value containing a space, tab or quote is quoted so it stays one
                    // argument.
                    lSilentArg = string.Format("{0} {1} {2}", SilentArg, QuoteArg(lServicesCreds.AdminUsername), QuoteArg(lServicesCreds.AdminPassword));
                }
                else if (lServicesCreds != null)
                {
                    // The cloudlink form passes the literal word "cloudlink" and the account
                    // username, and passes no password.
                    if (lServicesCreds.AuthType.Equals(jaltaRen.Common.AuthenticationType.CloudLink) &&
                        !string.IsNullOrEmpty(lServicesCreds.CloudLinkAdminAccountUsername))
                    {
                        lSilentArg = string.Format("{0} {1} {2}", SilentArg, "cloudlink", lServicesCreds.CloudLinkAdminAccountUsername);
                    }
                }
                // WaitForExit must be "True" so that ExitCode is set when the switch below reads
                // it.
                mCommandLineTask.Parameters = new System.Collections.Generic.List<jaltaRen.Configuration.TaskManagement.TaskParameter>
                {
                    new TaskParameter("WaitForExit", "True"),
                    new TaskParameter("WorkingDirectory", lInstantAdminpath),
                    new TaskParameter("Filename", "InstantAdmin.exe"),
                    new TaskParameter("Arguments", lSilentArg)
                };

                mCommandLineTask.Process();

                // Only 0 and 1 count as success; 1 means an admin already existed and silent mode
                // skipped the update. Every other code adds an error.
                switch (mCommandLineTask.ExitCode)
                {
                    case (-1): //Unknown error occurred.
                        mErrors.AppendLine("Unknown error occurred while checking for default administrator.");
                        Logger.Log(Level.Error, "Unknown error occurred while checking for default administrator.  Check InstantAdmin.log for more details.");
                        break;
                    case 2:
                        mErrors.AppendLine("User is not an administrator - can't check for default administrator.");
                        Logger.Log(Level.Error, "User is not an administrator - can't check for default administrator.  Check InstantAdmin.log for more details.");
                        break;
                    case 3:
                        mErrors.AppendLine("User not found in active directory - can't check for default administrator.");
                        Logger.Log(Level.Error, "User not found in active directory - can't check for default administrator.  Check InstantAdmin.log for more details.");
                        break;
                    case 4:
                        mErrors.AppendLine("Bad username or password - can't check for default administrator");
                        Logger.Log(Level.Error, "Bad username or password - can't check for default administrator.  Check InstantAdmin.log for more details.");
                        break;

                    case 0:
                        Logger.Log(Level.Info, "Default Administrator account set or verified.  Check InstantAdmin.log for more details.");
                        break;
                    case 1:
                        Logger.Log(Level.Info, "Skipping update due to admin already existing and silent mode.  Check InstantAdmin.log for more details.");
                        break;
                    default:
                        mErrors.AppendLine("Unexpected error code returned from InstantAdmin.  Check InstantAdmin.log for more details.");
                        Logger.Log(Level.Error, "Unexpected error code returned from InstantAdmin.  Check InstantAdmin.log for more details.");
                        break;
                }
            }

            catch (Exception ex)
            {
                mErrors.AppendLine(ex.Message);
                Logger.Log(Level.Error, "Exception caught while attempting to check for default administrator: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Quotes a command line value using the standard Windows argument rules when it holds a space, tab or quote.
        /// </summary>
        private static string QuoteArg(string aValue)
        {
            if (aValue.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
            {
                return aValue;
            }
            var lBuilder = new StringBuilder("\"");
            int lSlashes = 0;
            foreach (char lChar in aValue)
            {
                if (lChar == '\\')
                {
                    lSlashes++;
                    continue;
                }
                lBuilder.Append('\\', lChar == '"' ? lSlashes * 2 + 1 : lSlashes);
                lSlashes = 0;
                lBuilder.Append(lChar);
            }
            lBuilder.Append('\\', lSlashes * 2);
            lBuilder.Append('"');
            return lBuilder.ToString();
        }

        /// <summary>
        /// An empty or null override setting falls back to the folder that holds this assembly.
        /// </summary>
        private static string GetInstantAdminPath()
        {
            String lInstantAdminpath;
            if (String.IsNullOrEmpty(Properties.Settings.Default.InstantAdminOverridePath))
            {
                // Path.Combine is given a single argument here, so it returns the directory name
                // unchanged.
                lInstantAdminpath = Path.Combine(new FileInfo(Assembly.GetAssembly(typeof(CheckAdminTask)).Location).DirectoryName);
            }
            else
            {
                lInstantAdminpath = Properties.Settings.Default.InstantAdminOverridePath;
            }
            return lInstantAdminpath;
        }

        /// <summary>
        /// Constructor for CheckAdminTask that takes an instance of ICommandLineTask.
        /// </summary>
        /// <param name="aCommandLineTask">Instance of a class that implements ICommandLineTask</param>
        public CheckAdminTask(ICommandLineTask aCommandLineTask)
        {
            mCommandLineTask = aCommandLineTask;
        }

        /// <summary>
        /// Same as C`tor CheckAdminTask(ICommandLineTask aCommandLineTask), but constucts CommandLineTask instance internally.
        /// </summary>
        public CheckAdminTask()
        : this(new CommandLineTask())
        {
            //Calls CheckAdminTask(ICommandLineTask aCommandLineTask)
        }
    }
}
