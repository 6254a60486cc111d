/*
 * Runs a sync for one media server and then opens the sync reports page in a separate process.
 * LaunchSyncFor first calls ShouldDoClusterSync, which only asks the user when the server has a
 * cluster reference; a Yes answer runs a cluster sync, otherwise the active-sync flag is set and a
 * single-server sync runs. Any failure is logged and shown in a message box, with a separate
 * warning when the nested cause is an IOException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Utility class for performing sync operations across media servers.
    /// </summary>
    static class SyncUtil
    {
        /// <summary>
        /// Launch Web Page for server sync.
        /// </summary>
        public static void LaunchSyncFor(VoiceMediaServerBase aMediaServer)
        {
            try
            {
                if (ShouldDoClusterSync(aMediaServer))
                {
                    aMediaServer.ExecuteClusterSync();
                }
                else
                {
                    // The flag is set only on the single-server path, and before ExecuteSync runs,
                    // so the cluster path leaves it untouched.
                    Enterprise.SyncIsActive = true;
                    aMediaServer.ExecuteSync();
                }

                // Reached only when the chosen sync call did not throw; a failed sync opens no
                // page.
                LaunchWebPage();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error launching sync page. {0}", ex);
				// Only the exception two levels down is tested; an IOException there gets the
				// sync-in-progress warning, and every other failure gets the generic error box.
				if (ex.InnerException != null && ex.InnerException.InnerException is IOException)
                {
                    MessageBox.Show(YourSiteExplorer.Properties.Resources.SyncInProgressText, 
                                    YourSiteExplorer.Properties.Resources.SyncInProgressHeader,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly);
                }
                else
                {
                    MessageBox.Show(YourSiteExplorer.Properties.Resources.ErrorUnknown,
                                    YourSiteExplorer.Properties.Resources.ErrorUnknown,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        private static bool ShouldDoClusterSync(MediaServerBase aServer)
        {
            // Guid.Empty means no cluster, so a single-server sync follows without a prompt.
            if (aServer.ClusterNameRefId == Guid.Empty) return false;

            DialogResult res = MessageBox.Show(YourSiteExplorer.Properties.Resources.SyncClusterQuestion,
                YourSiteExplorer.Properties.Resources.SyncCommandHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return res == DialogResult.Yes;
        }

        private static void LaunchWebPage()
        {
            ProcessStartInfo info = new ProcessStartInfo(String.Format("{0}/ZENVAFENWeb/webforms/tools/SyncReports.aspx", Authentication.Instance.ServerAddress));

            // Disposing the Process object releases only its handle; the started page keeps
            // running.
            using (Process process = new Process())
            {
                process.StartInfo = info;
                process.Start();
            }
        }
    }
}
