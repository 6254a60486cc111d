/*
 * Answers routing lookups against EntityCache: which local extensions an IVR server should load,
 * which queue a destination id or string maps to, and which workflow a media server or queue runs.
 * GetAllActiveIvrExtensions builds its list in stages: first members of hunt groups that have a
 * callflow, then standalone extensions with a callflow, then port types added by type alone, and
 * finally it removes duplicates by Reporting and node. The string queue lookups try matches in a
 * fixed order (email address, Reporting, Dialable, Name), and the first tier that matches wins.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Elderix.Routing.Common.Providers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data;
using jaltaRen.Framework.Common.Utils;

namespace Elderix.Routing.Common.Configuration
{
    public partial class ConfigProvider : IConfigProvider
    {
        /// <summary>
        /// Members from GetLocalMembers are added without checking extensionTypesToLoad, while
        /// standalone extensions must have a requested ExtType. If extensionTypesToLoad is empty,
        /// no branch runs and every filter fails, so the result is an empty list.
        /// </summary>
        public IEnumerable<Extension> GetAllActiveIvrExtensions(List<ExtensionType> extensionTypesToLoad)
        {
            using (var watch = new DebugStopWatch("Loading IVR extensions took", true))
            {
                // Get the huntgroups with an inbound routing flow and select all of the 
                // member extensions.
                var activeHuntGroupPorts = new List<Extension>();

                // Hunt group ports are collected only when one of these two port types is
                // requested. Otherwise activeHuntGroupPorts stays empty, so the later "All"
                // exclusion passes every extension.
                if (extensionTypesToLoad.Contains(ExtensionType.HuntGroupPort) || extensionTypesToLoad.Contains(ExtensionType.VesperPort))
                {
                    // Filter on HG that has Workflow 
                    var huntGroups = EntityCache.GetDevices<HuntGroup>(huntGroup => huntGroup.CallflowRefId != Guid.Empty).ToList();

                    Logger.Log(this, Level.Verbose, "Found {0} HuntGroup(s) with workflows.", huntGroups.Count);

                    // Each hunt group is expanded into its local member extensions, and the lists
                    // are flattened into one.
                    activeHuntGroupPorts = huntGroups.SelectMany(GetLocalMembers).ToList();

                    Logger.Log(this, Level.Verbose, "Found {0} port(s) present in a huntgroup to which a workflow is assigned.", activeHuntGroupPorts.Count);
                }

                // Get the extensions that are loaded from the ivrserver config and
                // not directly associated with a huntgroup.
                var extensions = EntityCache.GetDevices<Extension>(extension => extension.IsLocal && extension.CallflowRefId != Guid.Empty &&
                                                                                extensionTypesToLoad.Contains(extension.ExtType) &&
                                                                                activeHuntGroupPorts.All(port => port.ID != extension.ID)).ToList();

                // Extensions whose ID is already in activeHuntGroupPorts were excluded above, so
                // this count covers ports with a workflow that belong to no loaded hunt group.
                if (extensionTypesToLoad.Contains(ExtensionType.HuntGroupPort) || extensionTypesToLoad.Contains(ExtensionType.VesperPort))
                {
                    Logger.Log(this, Level.Verbose, "Found {0} port(s) associated to a workflow and not assigned to any huntgroup.", extensions.Count);
                }


                // UPiQ ports have an empty CallflowRefId, so the callflow filter above always
                // drops them and they must be added here. Union drops any entries that the
                // Extension type's equality treats as equal.
                if (extensionTypesToLoad.Contains(ExtensionType.VwmUpiq))
                {
                    // These ports need to be added unconditionally since they are factory defined
                    // they do not have a callflow access id, attached to them.
                    var uPiqPorts = EntityCache.GetDevices<Extension>(extension => extension.IsLocal &&
                                                                                 extension.ExtType == ExtensionType.VwmUpiq &&
                                                                                 extension.CallflowRefId == Guid.Empty).ToList();

                    Logger.Log(this, Level.Verbose, "Found {0} UPiQ port(s) to load.", uPiqPorts.Count);

                    extensions = extensions.Union(uPiqPorts).ToList();
                }

                if (extensionTypesToLoad.Contains(ExtensionType.AgentGreetingPort))
                {
                    // Agent greeting ports are taken whether or not they have a callflow. Ones
                    // with a callflow may already be in the list, and Union removes those
                    // duplicates.
                    var agentGreetingPorts = EntityCache.GetDevices<Extension>(extension => extension.IsLocal && extension.ExtType == ExtensionType.AgentGreetingPort).ToList();


                    Logger.Log(this, Level.Verbose, "Found {0} agent greeting port(s) to load.", agentGreetingPorts.Count);

                    extensions = (extensions.Union(agentGreetingPorts)).ToList();
                }

                if (extensionTypesToLoad.Contains(ExtensionType.VwmHPiQ))
                {
                    // HPiQ ports are likewise taken regardless of CallflowRefId.
                    var hPiqPorts = EntityCache.GetDevices<Extension>(extension => extension.IsLocal && extension.ExtType == ExtensionType.VwmHPiQ).ToList();

                    Logger.Log(this, Level.Verbose, "Found {0} HPiQ port(s) to load.", hPiqPorts.Count);

                    extensions = (extensions.Union(hPiqPorts)).ToList();
                }

                // Return all ports from workflow associated HG and non-hg associated ports    
                activeHuntGroupPorts = activeHuntGroupPorts.Concat(extensions).ToList();

                // Ensure that there are no duplicate Extensions in the list
                var selectDistinctExtension = activeHuntGroupPorts.GroupBy(d => new { d.Reporting, d.GetDeviceID().NodeID }).Select(m => new { m.Key.Reporting, m.Key.NodeID }).ToList();

                // Duplicates are keyed on Reporting plus node ID. For each key, the first matching
                // extension in list order is kept, so hunt group ports win over standalone ones.
                // For example, two extensions with Reporting "200" on node 1 collapse to the
                // earlier one, while a "200" on node 2 stays. GroupBy keeps keys in
                // first-appearance order, so the result follows that order.
                var distinctExtensions = new List<Extension>();
                selectDistinctExtension.ForEach(item =>
                {
                    var extension = activeHuntGroupPorts.FirstOrDefault(d => d.Reporting == item.Reporting && d.GetDeviceID().NodeID == item.NodeID);
                    
                    distinctExtensions.Add(extension);
                });

                // A new list is returned, separate from the working lists.
                return distinctExtensions.ToList();
            }
           
        }

        /// <summary>
        /// Unlike the extension loading above, this check does not require IsLocal. Any HPiQ
        /// extension bound to the media server counts.
        /// </summary>
        public bool CheckForAnyConfiguredHPiQPortsOnPBX(Guid mediaServerRefId)
        {
            return EntityCache.GetDevices<Extension>(extension => extension.ExtType == ExtensionType.VwmHPiQ && extension.MediaServerRefId == mediaServerRefId)
                              .Any();
        }

        /// <summary>
        /// A failure is logged and swallowed, so the caller gets no signal that the update did not
        /// happen.
        /// </summary>
        public void UpdateRoutingTypeOnServer(AppType appType)
        {
            Logger.Log(this, Level.Verbose, "Updating App type value");

            try
            {
                // The command is sent through the CSLA data portal for this machine's computer
                // name.
                DataPortal.Execute(new ComputerAppTypeDataCommand(jaltaRen.BAL.Settings.Common.ComputerName, appType));

                Logger.Log(this, Level.Verbose, "Updated App type value successfully");
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// When destination is a queue group, the method returns the first member queue on the
        /// given media server. If no member is on that server, it returns null and does not fall
        /// back to the direct lookup.
        /// </summary>
        public QueueBase GetQueueByDestination(Guid mediaServerId, Guid destination)
        {
            var queueGroup = EntityCache.GetDevice<QueueGroup>(destination);
            if (queueGroup != null)
            {
                var queue = EntityCache.GetDevice<QueueBase>(c => queueGroup.MemberIds.Contains(c.PKey)
                                                             && mediaServerId == c.MediaServerRefId);

                return queue;
            }

            // Otherwise destination is treated as a queue id, and mediaServerId is ignored.
            return EntityCache.GetDevice<QueueBase>(destination);
        }

        /// <summary>
        /// Only the first tier is ordered by Created; the fallback tiers take the first match in
        /// cache order. For example, with no email queues present, the destination "5001" matches
        /// Reporting first, then Dialable, then Name. If nothing matches, the method returns null.
        /// </summary>
        public QueueBase GetQueueByDestination(Guid mediaServerId, String destination)
        {
            var ret = EntityCache.GetDevicesByMediaServerId<QueueBase>(mediaServerId).ToList();

            QueueBase result = null;
            // The email-address tier is tried only when the server has at least one EmailQueue.
            if (ret.OfType<EmailQueue>().Any())
            {
                result = ret.OfType<EmailQueue>().OrderBy(queue => queue.Created).FirstOrDefault(queue => queue.AllEmailAddresses.Contains(destination))
                        ?? ret.FirstOrDefault(queue => queue.Reporting == destination)
                        ?? ret.FirstOrDefault(queue => queue.Dialable == destination)
                        ?? ret.FirstOrDefault(queue => queue.Name == destination);
            }
            else
            {
                result =  ret.OrderBy(queue => queue.Created).FirstOrDefault(queue => queue.Reporting == destination)
                        ?? ret.FirstOrDefault(queue => queue.Dialable == destination)
                        ?? ret.FirstOrDefault(queue => queue.Name == destination);
            }

            return result;
        }

        /// <summary>
        /// The method returns null when the media server has no email queues. Otherwise it returns
        /// every queue in the first tier that matches: email address, then Reporting, then
        /// Dialable, then Name. The last tier may be an empty list rather than null.
        /// </summary>
        public List<QueueBase> GetEmailQueuesByDestination(Guid mediaServerId, String destination)
        {
            var ret = EntityCache.GetDevicesByMediaServerId<QueueBase>(mediaServerId).ToList();

            List<QueueBase> queues = null;
            if (ret.OfType<EmailQueue>().Any())
            {
                queues = NullIfEmpty(ret.OfType<EmailQueue>().OrderBy(queue => queue.Created).Where(queue => queue.AllEmailAddresses.Contains(destination)).ToList<QueueBase>())
                        ?? NullIfEmpty(ret.Where(queue => queue.Reporting == destination).ToList())
                        ?? NullIfEmpty(ret.Where(queue => queue.Dialable == destination).ToList())
                        ?? ret.Where(queue => queue.Name == destination).ToList();
            }

            return queues;
        }

        /// <summary>
        /// An empty list is turned into null so that the ?? chain moves on to the next tier.
        /// </summary>
        private static List<QueueBase> NullIfEmpty(List<QueueBase> list)
        {
            return list.Count == 0 ? null : list;
        }

        public QueueBase GetQueueByDialable(string mediaServerIp, string dialable)
        {
            // The media server is matched by its IP address string. When no server has that IP,
            // Guid.Empty is passed on as the server id.
            var mediaServer = MediaServers.Query(ms => ms.FirstOrDefault(m => m.IPAddress == mediaServerIp));

            return GetQueueBasedOnDialable(dialable, mediaServer == null ? Guid.Empty : mediaServer.ID);
        }

        /// <summary>
        /// Each of the four checks below logs a warning and returns null. returnUnvalidatedWorkflow
        /// lets a workflow whose EnableValidationRule is false still be returned.
        /// </summary>
        public IWorkflowEntity GetInboundWorkflowFromMediaServer(Guid mediaId, bool returnUnvalidatedWorkflow = false)
        {
            var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaId);
            if (mediaServer == null)
            {
                Logger.Log(this, Level.Warn, "Unable to find the media server: {0} in order to obtain the associated workflow!", mediaId);
                return null;
            }

            if (mediaServer.InboundRoutingWorkflowRefID == Guid.Empty)
            {
                Logger.Log(this, Level.Warn, "Unable to find the associated workflow Id for media server: {0} in order to obtain the associated workflow!", mediaId);
                return null;
            }

            // The workflow id stored on the media server must resolve to a Callflow in the cache.
            var workflow = EntityCache.GetDevice<Callflow>(mediaServer.InboundRoutingWorkflowRefID);

            if (workflow == null)
            {
                Logger.Log(this, Level.Warn, @"Unable to find workflow: {0} from the workflow table for the associated media server: {1}", mediaServer.InboundRoutingWorkflowRefID, mediaId);
                return null;
            }

            if (!workflow.EnableValidationRule && !returnUnvalidatedWorkflow)
            {
                Logger.Log(this, Level.Warn, @"Workflow: {0} is NOT validated for the associated media server: {1}", mediaServer.InboundRoutingWorkflowRefID, mediaId);
                return null;
            }

            return workflow;
        }

        /// <summary>
        /// An ExecutingWorkflow is returned even when the queue or its in-queue workflow is
        /// missing; it then wraps null.
        /// </summary>
        public ExecutingWorkflow GetWorkflowFromQueue(Guid queueId)
        {
            IWorkflowEntity inQueueRoutingWorkflow = null;

            var queue = EntityCache.GetDevice<QueueBase>(queueId);
            if (queue != null)
            {
                inQueueRoutingWorkflow = EntityCache.GetDevice<Callflow>(queue.FKInQueueRoutingWorkflow);
            }

            return new ExecutingWorkflow(inQueueRoutingWorkflow);
        }

        /// <summary>
        /// This works the same way as GetWorkflowFromQueue but reads the queue's FKHPiQWorkflow. A
        /// missing queue or workflow gives an ExecutingWorkflow around null.
        /// </summary>
        public ExecutingWorkflow GetHPiQFromQueue(Guid queueId)
        {
            IWorkflowEntity workflow = null;

            var queue = EntityCache.GetDevice<QueueBase>(queueId);
            if (queue != null)
            {
                workflow = EntityCache.GetDevice<Callflow>(queue.FKHPiQWorkflow);
            }

            return new ExecutingWorkflow(workflow);
        }

        /// <summary>
        /// The id counts as existing if it matches either a Prompt or a CallVariable in the cache.
        /// </summary>
        public bool DoesRecordingPromptExist(Guid recordingPrompt)
        {
            return EntityCache.GetDevice<Prompt>(recordingPrompt) != null ||
                   EntityCache.GetDevice<CallVariable>(recordingPrompt) != null;
        }
    }
}
