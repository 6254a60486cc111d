/*
 * Publishes a service-bus message asking storage to move a call's record into a named folder,
 * keyed by <<GlobalCallId>>; only multimedia workflow types publish anything.
 */
using MassTransit;
using Elderix.Routing.Workflow.Common.Media;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Server.Messaging;

using jaltaRen.Storage.Common.Models;



namespace Elderix.Routing.Common
{
    public static class FailedHelper
    {
        #region Public Methods

        public static void SetFolder(IServiceBus serviceBus, IMediaRecord mediaRecord, FolderNames folderName, FailedRouteReason? failedRouteReason)
        {
            if (WorkflowTypeHelper.IsMultimediaType(mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>")))
            {
                string globalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                // The failed-route reason is sent only when one is given. The three-argument
                // overload passes null, so it never sends a reason.
                var setFolderMessage = failedRouteReason.HasValue ?
                    new SearchStorageSetFolder(globalCallId, folderName, failedRouteReason.Value) :
                    new SearchStorageSetFolder(globalCallId, folderName);

                serviceBus.Publish(setFolderMessage);
            }
        }

        public static void SetFolder(IServiceBus serviceBus, IMediaRecord mediaRecord, FolderNames folderName)
        {
            SetFolder(serviceBus, mediaRecord, folderName, null);
        }
        #endregion
    }
}
