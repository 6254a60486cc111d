/*
 * Picks a free pre-announce device from a shared pool and marks it InUse before handing it back,
 * either for an agent's media server cluster or for one node id. A device qualifies only if its
 * prime line state is Out_Of_Service, its extension type is MiAUDIO_Virt_In and it is not already
 * InUse. Both lookups hold the same static lock, so one caller's search and its InUse flag form
 * one step that the other lookup cannot interleave. Nothing here clears InUse, so a device stays
 * claimed until other code resets it.
 */
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using global::Elderix.Routing.Common.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiAudioLib;
using global::Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Elderix
{
    public static class Utilities
    {
        /// <summary>
        /// The lock is shared by both lookup methods, because the concurrent dictionary makes
        /// single reads safe but not the find-then-mark sequence.
        /// </summary>
        private static readonly object preAnnounceLock = new object();

        /// <summary>
        /// Returns a PreAnnounce port that is not InUse from the pool of ports
        /// </summary>
        public static ElderixBaseDevice GetPreAnnouncePortByAgent(ConcurrentDictionary<string, ElderixBaseDevice> ElderixBaseDevices, Agent agent, IConfigProvider ConfigProvider)
        {
            ElderixBaseDevice freeDevice = null;
            lock (preAnnounceLock)
            {
                // Values of a concurrent dictionary come in no fixed order, so when several
                // devices qualify, which one is picked is not predictable. Returns null when none
                // qualifies.
                freeDevice = ElderixBaseDevices.Values.FirstOrDefault(device => GetPortByAgent(device, agent, ConfigProvider));
                if (freeDevice != null)
                {
                    //Make it in use here since these calls are happening asynchronously
                    freeDevice.InUse = true;
                }
            }
            return freeDevice;
        }

        /// <summary>
        /// Returns a PreAnnounce port that is not InUse from the pool of ports
        /// </summary>
        public static ElderixBaseDevice GetPreAnnouncePortByNodeId(ConcurrentDictionary<string, ElderixBaseDevice> ElderixBaseDevices, int nodeId)
        {
            ElderixBaseDevice freeDevice = null;
            lock (preAnnounceLock)
            {
                // Same claim-under-lock step as the agent lookup, but matching on the node id
                // alone without asking the configuration provider.
                freeDevice = ElderixBaseDevices.Values.FirstOrDefault(device => GetPortByNodeId(device, nodeId));
                if (freeDevice != null)
                {
                    //Make it in use here since these calls are happening asynchronously
                    freeDevice.InUse = true;
                }
            }
            return freeDevice;
        }

        private static bool GetPortByAgent(ElderixBaseDevice device, Agent agent, IConfigProvider ConfigProvider)
        {
            var found = false;
            if ((device != null) && (agent != null))
            {
                // Cheap state checks come first, so the cluster lookup below runs only for devices
                // that are otherwise free.
                if ((device.MiAUDIOPrimeLineState == ePrimeLineState.Out_Of_Service) && (device.ExtType == ExtensionType.MiAUDIO_Virt_In) && (!device.InUse))
                {
                    // The cluster is queried once for each candidate device, matching the device's
                    // node against every node returned for the agent's media server.
                    found = ConfigProvider.FindNodesInClusterByNode(agent.MediaServerRefId).Any(media => media.NodeID == device.NodeID);
                    if (!found)
                    {
                        Logger.Log(Level.DEBUG, "GetPreAnnouncePort:could not find nodeid [{0}]", device.NodeID);
                    }
                }
            }
            else
            {
                // A missing device or agent is logged and counts as not found, so the lookup moves
                // on to the next device.
                Logger.Log(Level.DEBUG, "GetPreAnnouncePort:Device is [{0}] and Agent is [{1}]", device != null ? device.Device.DN : "null", agent != null ? agent.Reporting : "null");
            }


            return found;
        }

        private static bool GetPortByNodeId(ElderixBaseDevice device, int nodeId)
        {
            var found = false;
            if (device != null)
            {
                if ((device.MiAUDIOPrimeLineState == ePrimeLineState.Out_Of_Service) && (device.ExtType == ExtensionType.MiAUDIO_Virt_In) && (!device.InUse))
                {
                    // Example: a free virtual inbound device on node 3 matches only when nodeId is
                    // 3.
                    found = device.NodeID == nodeId;
                }
            }
            else
            {
                Logger.Log(Level.DEBUG, "GetPreAnnouncePort:Device is [{0}] and nodeID is [{1}]", device != null ? device.Device.DN : "null", nodeId);
            }


            return found;
        }

    }
}
