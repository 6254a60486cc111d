/*
 * Puts a batch of media servers or mode-of-operation devices into one PortState, logging each
 * change at Info. When a reporting provider is given, each updated entity is also sent to it.
 * Items are handled in list order, and an exception from one item stops List.ForEach before the
 * rest.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    internal class SetModeOfOperationHelper
    {
        /// <summary>
        /// Each media server is saved with Save right after its MediaState changes, and only then
        /// reported.
        /// </summary>
        public static void SetMediaState(IReportingProvider reportingProvider,
            List<MediaServerBase> mediaServers, PortState modeOfOperation, Token token)
        {
            mediaServers.ForEach(delegate(MediaServerBase mediasrv)
            {
                Logger.Log(Level.Info, token, "Setting Media Server [{0}, {1}] to [{2}] mode",
                                              mediasrv.Name, mediasrv.MediaServerType.ToString(),
                                              modeOfOperation.ToString());
                mediasrv.MediaState = modeOfOperation;
                mediasrv.Save();
                // A null reporting provider skips reporting, but the state change and Save still
                // happen.
                if (reportingProvider != null) reportingProvider.InsertUpdateEntity(mediasrv);
            });
        }


        public static void SetPortState(IReportingProvider reportingProvider,
           List<IModeOfOperation> allDevices, PortState modeOfOperation, Token token)
        {
            allDevices.ForEach(delegate(IModeOfOperation device)
             {
                 Logger.Log(Level.Info, token, "Setting Device [{0}, {1}] to [{2}] mode",
                                               device.Name, device.Reporting,
                                               modeOfOperation.ToString());

                 // Devices only have PortState set and reported; no Save call is made here.
                 device.PortState = modeOfOperation;
                 if (reportingProvider != null) reportingProvider.InsertUpdateEntity(device);
             });
        }
    }
}
