/*
 * Checks whether a queue's media server has ports of a given VWM kind. This holds when any cached
 * lookup extension on the same media server has the matching type and is active and real-time.
 */
using System;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace YourSiteExplorer.Utils
{
    internal static class LookupManagerExtensions
    {
        /// <summary>
        /// Reads the queue's media server ID once, before the lookup extensions are scanned. Any
        /// stops at the first match, and an empty extension list gives false.
        /// </summary>
        public static bool UpiqPortsAvailable(this QueueBase queue)
        {
            Guid mediaServerId = queue.MediaServerRefId;

            return LookUpManager.Extensions.Any(extension =>
                extension.MediaServerRefId == mediaServerId &&
                extension.ExtType == ExtensionType.VwmUpiq &&
                extension.IsActiveAndRT);

        }

        public static bool HPiQPortsAvailable(this QueueBase queue)
        {
            Guid mediaServerId = queue.MediaServerRefId;

            return LookUpManager.Extensions.Any(extension =>
                extension.MediaServerRefId == mediaServerId &&
                extension.ExtType == ExtensionType.VwmHPiQ &&
                extension.IsActiveAndRT);

        }


    }
}
