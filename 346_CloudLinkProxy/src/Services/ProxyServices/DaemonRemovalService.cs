using System;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using Ninject;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Undoes DaemonCreationService for the daemon: deletes the stored daemon configuration, with
    /// the completion and failure flags that GetCurrentStatus reports.
    /// </summary>
    public class DaemonRemovalService : ClientServiceBase, IDaemonRemovalService
    {
        public DaemonRemovalService(IKernel kernel) : base(kernel)
        {
        }

        public bool DaemonConfigurationDeleted { get; set; }

        public bool ProcessComplete { get; set; }

        public bool ProcessFailed { get; set; }

        public string ErrorMessage { get; set; }

        public async Task RemoveDaemonAsync(string userName, string[] servers)
        {
            if (Processing) return;
            try
            {
                Processing = true;
                DaemonConfigurationDeleted = false;
                ProcessComplete = false;
                ProcessFailed = false;
                ErrorMessage = null;
                Logger.Log(this, Level.Information, "Removing Cloudlink Proxy Daemon Configuration for {0} ({1}).", userName, string.Join(", ", servers ?? new string[0]));

                await Task.Run(() => mApplicationSettingsService.SaveSettings(new ApplicationSettings { CloudlinkDaemonConfigured = false }));
                DaemonConfigurationDeleted = !mApplicationSettingsService.GetSettings().CloudlinkDaemonConfigured;
                ProcessFailed = !DaemonConfigurationDeleted;
                if (ProcessFailed) ErrorMessage = "The daemon configuration could not be deleted.";
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred during the Daemon Removal Process.");
                Logger.Log(this, ex);
                ProcessFailed = true;
                ErrorMessage = ex.Message;
            }
            finally
            {
                ProcessComplete = true;
                Processing = false;
            }
        }

        public DaemonRemovalStatus GetCurrentStatus()
        {
            return new DaemonRemovalStatus
            {
                DaemonConfigurationDeleted = DaemonConfigurationDeleted,
                ProcessComplete = ProcessComplete,
                ProcessFailed = ProcessFailed,
                ErrorMessage = ErrorMessage
            };
        }
    }
}
