using System;
using System.Linq;
using Csla;
using System.ServiceProcess;
using jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages
{
    /// <summary>
    /// Hands sync jobs to the data synchronization service through its queue, and starts, stops
    /// and asks after that service.
    /// </summary>
    public static class MisyncUtil
    {
        public const string ServiceName = "jaltaRen Data Synchronization Service";

        public static void SendSyncMessage(MisyncMessage aMessage)
        {
            using (var queue = new MisyncQueue())
            {
                queue.Send(aMessage);
            }
        }

        /// <summary>
        /// A job with every voice media server of the enterprise.
        /// </summary>
        public static void SyncEnterprise()
        {
            SendSyncMessage(new MisyncMessage(LookUpManager.MediaServerVoiceOnly.Select(aMediaServer => aMediaServer.ID)));
        }

        /// <summary>
        /// A job with no media server: the service syncs the Active Directory devices only.
        /// </summary>
        public static void SyncActiveDirectory()
        {
            SendSyncMessage(new MisyncMessage(Enumerable.Empty<Guid>()));
        }

        public static void PurgeSyncQueue()
        {
            using (var queue = new MisyncQueue())
            {
                queue.Purge();
            }
        }

        public static ServiceControllerStatus GetServiceStatus()
        {
            using (var controller = new ServiceController(ServiceName))
            {
                return controller.Status;
            }
        }

        public static void StartService()
        {
            ChangeService(aController => aController.Start(), ServiceControllerStatus.Running);
        }

        public static void StopService()
        {
            ChangeService(aController => aController.Stop(), ServiceControllerStatus.Stopped);
        }

        /// <summary>
        /// Does nothing when the service is already in the wanted state; else waits for it at most
        /// MisyncServiceStatusWaitTime.
        /// </summary>
        private static void ChangeService(Action<ServiceController> aChange, ServiceControllerStatus aWanted)
        {
            using (var controller = new ServiceController(ServiceName))
            {
                if (controller.Status != aWanted)
                {
                    aChange(controller);
                    controller.WaitForStatus(aWanted, Settings.Default.MisyncServiceStatusWaitTime);
                }
            }
        }
    }
}
