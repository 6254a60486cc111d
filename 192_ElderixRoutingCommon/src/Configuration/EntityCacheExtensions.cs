using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Media;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Common.Configuration
{
    /// <summary>
    /// Extension methods for the Configuration block object model when called as a client
    /// </summary>
    public static class EntityCacheExtensions
    {
        #region Agents

        /// <summary>
        /// Gets the agent in the on-prem connection specified, by agent identifier.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="idenitifer">The agent's ID, address, nickname or name</param>
        /// <param name="mediaServerRefId">The Id of the connection being requested</param>
        public static Agent GetAgentByStringIdByMedia(this IObservableEntityCache entityCache, string idenitifer, Guid mediaServerRefId)
        {
            var allTheAgents = entityCache.GetAgentsByStringIdByMedia(idenitifer, mediaServerRefId);
            // Returns an agent only when the lookup yields exactly one match; zero or two or more
            // matches give null, so an ambiguous identifier never picks one agent arbitrarily.
            return allTheAgents.ElementAtOrDefault(1) == null ? allTheAgents.FirstOrDefault() : null;
        }

        /// <summary>
        /// Tries each kind of identifier in a fixed order and returns the first step that yields
        /// any agent: GUID, agent reporting, employee reporting, email or login (by media type),
        /// agent name, "Last First", last name, first name. Reordering the steps changes which
        /// agents win when identifiers overlap.
        /// </summary>
        /// <summary>
        /// The devices whose reporting value is the one given, on a media server of the site given.
        /// </summary>
        public static IEnumerable<T> GetDevicesByReportingValue<T>(this IObservableEntityCache entityCache, string reporting, Guid siteRefId) where T : IMediaEntity
        {
            return entityCache.GetDevices<T>(device => device.Reporting == reporting
                && entityCache.GetMediaServerForDevice(device)?.SiteRefId == siteRefId);
        }

        public static IEnumerable<Agent> GetAgentsByStringIdByMedia(this IObservableEntityCache entityCache, string identifier, Guid mediaServerRefId)
        {
            var agents = entityCache.GetDevicesByMediaServerId<Agent>(mediaServerRefId);

            // A null, empty or whitespace identifier returns every agent on the media server
            // rather than none.
            if (string.IsNullOrWhiteSpace(identifier))
            {
                return agents;
            }

            // Trimming lets " 1234 " match reporting "1234"; all later comparisons use the trimmed
            // value.
            identifier = identifier.Trim();
            Guid id;

            // A parsed GUID ends the search here, so a GUID-shaped string is never compared to
            // names or reporting numbers; no match gives an empty sequence, not a fall-through.
            if (Guid.TryParse(identifier, out id))
            {
                // Try for GUID ID (The strange Item.ID is the same as Employee.ID)
                // At this point, we could return some garbage since this could be an
                // agent id, but we are looking for any agent that is linked to some employee
                // Since we cannot tell which they caller intended the ID to map to, we will return
                // potential matches on agentId or employeeId.
                return agents.Where(a => (a.EmployeeRefId == id || ((Entity<Agent>) a).ID == id));
            }

            // The results are lazy LINQ queries, so Any() and the caller's own enumeration each
            // run the filter again over the agents.
            var results = agents.Where(a => ((MediaEntity<Agent>) a).Reporting.Equals(identifier, StringComparison.OrdinalIgnoreCase));
            if (results.Any())
            {
                return results;
            }

            // Only the first employee with this reporting number is used, as GetDevice returns a
            // single item.
            var employee = entityCache.GetDevice<Employee>(e => e.Reporting.Equals(identifier, StringComparison.OrdinalIgnoreCase));
            if (employee != null)
            {
                // Try for reporting ID
                results = agents.Where(a => a.EmployeeRefId == ((Entity<Employee>) employee).ID);
                if (results.Any())
                {
                    return results;
                }
            }

            // Obtain the media server. We only need to apply the below logic for SIP since it is the only medium where the users identity is a full number.
            var mediaServerType = NodeTypes.Unknown;
            // An unknown media server id leaves the type UNKNOWN, which skips both the email and
            // the login steps below.
            var media = entityCache.GetDevice<MediaServerBase>(mediaServerRefId);

            if (media != null)
            {
                mediaServerType = media.MediaServerType;
            }

            switch (mediaServerType)
            {
                // For these SIP types the identifier is compared with the employee's email
                // address, ignoring case.
                case NodeTypes.AVAYASIPGENERIC:
                case NodeTypes.CISCOCUBESIP:
                    {
                        // Try for Email address

                        employee = entityCache.GetDevice<Employee>(e => identifier.Equals(e.EmailAddress, StringComparison.OrdinalIgnoreCase));
                        if (employee != null)
                        {
                            results = agents.Where(a => a.EmployeeRefId == ((Entity<Employee>)employee).ID);
                            if (results.Any())
                            {
                                return results;
                            }
                        }
                        break;
                    }
                // For these types the identifier is compared with the employee's NickName,
                // ignoring case.
                case NodeTypes.CISCOVCS:
                case NodeTypes.SIP:
                    {
                        // Try for Login ID
                        employee = entityCache.GetDevice<Employee>(e => identifier.Equals(e.NickName, StringComparison.OrdinalIgnoreCase));
                        if (employee != null)
                        {
                            results = agents.Where(a => a.EmployeeRefId == ((Entity<Employee>)employee).ID);
                            if (results.Any())
                            {
                                return results;
                            }
                        }
                        break;
                    }
            }

            // Check name
            results = agents.Where(a => ((Entity<Agent>)a).Name.Equals(identifier, StringComparison.InvariantCultureIgnoreCase));
            if (results.Any())
            {
                return results;
            }

            // Check Surname + firstname

            results = agents.Where(a => identifier.Equals(string.Format("{0} {1}", (a.LastName ?? string.Empty).Trim(), (a.FirstName ?? string.Empty).Trim()).Trim(), StringComparison.InvariantCultureIgnoreCase));
            if (results.Any())
            {
                return results;
            }

            // Blank last names are skipped so an agent without one cannot be matched by a
            // whitespace identifier.
            results = agents.Where(a => !string.IsNullOrWhiteSpace(a.LastName) && a.LastName.Trim().Equals(identifier, StringComparison.InvariantCultureIgnoreCase));
            if (results.Any())
            {
                return results;
            }

            // Try for firstname

            results = agents.Where(a => !string.IsNullOrWhiteSpace(a.FirstName) && a.FirstName.Trim().Equals(identifier, StringComparison.InvariantCultureIgnoreCase));
            // Returns an empty array instead of an empty lazy query when nothing matched at all.
            return results.Any() ? results : new Agent[0];
        }

        /// <summary>
        /// Gets the agent specified, by agent identifier.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="identifier">The agent's ID, address or name</param>
        public static IEnumerable<Agent> GetAgentsByStringId(this IObservableEntityCache entityCache, string identifier)
        {
            // Kind of expensive for all the media servers, but unique ID's means you get what you ask for.

            return entityCache.GetDevices<MediaServerBase>().FilterByInQueueMedia().SelectMany(m => entityCache.GetAgentsByStringIdByMedia(identifier, m.ID));
        }

        /// <summary>
        /// Gets the media server which owns the specified MediaEntity.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="mediaEntity">The media entity whose parent is to be found</param>
        public static MediaServerBase GetMediaServerForDevice<T>(this IObservableEntityCache entityCache, T mediaEntity) where T : IMediaEntity
        {
            // Returns whatever GetDevice gives for the entity's MediaServerRefId; mediaEntity must
            // not be null.
            return entityCache.GetDevice<MediaServerBase>(mediaEntity.MediaServerRefId);
        }

        /// <summary>
        /// Validates the configuration data.
        /// </summary>
        /// <return>True if there are no data challenges which would stop the connections from operating.</return>
        public static bool ValidateData(this IObservableEntityCache entityCache)
        {
            // The stopwatch logs the duration of the whole check at Debug level when disposed.
            using (new DebugStopWatch("EntityCacheExtensions ValidateData", Level.Debug))
            {
                var isGood = true;

                var logger = new Token(typeof(EntityCacheExtensions));

                // Entity membership constraints

                var allMedia = entityCache.GetDevices<MediaServerBase>().FilterByInQueueMedia();

                // Only in-queue media servers are checked; others are ignored by this validation.
                foreach (var media in allMedia)
                {
                    var mediaQueues = entityCache.GetDevicesByMediaServerId<QueueBase>(media.ID);

                    foreach (var queue in mediaQueues)
                    {
                        try
                        {
                            // A failure while reading the queue's agent-group membership marks the
                            // data bad and moves on to the next queue, so every fault is logged
                            // rather than only the first.
                            IEnumerable<AgentGroup> queueAgentGroups = entityCache.GetDevicesByMembership<AgentGroup, QueueBase>(queue.ID);

                            foreach (var queueAgentGroup in queueAgentGroups)
                            {
                                // ToList forces the lazy membership query to run so that
                                // inconsistencies throw inside this try; without it nothing would
                                // be evaluated and no fault would be found.
                                try
                                {
                                    // ReSharper disable once ReturnValueOfPureMethodIsNotUsed
                                    entityCache
                                        // ReSharper disable once PossibleMultipleEnumeration

                                        .GetDevicesByMembership<Agent, AgentGroup>(queueAgentGroup.ID)
                                        .Where(agent => agent.MediaServerRefId == media.ID)
                                        .ToList();
                                }
                                catch (Exception)
                                {
                                    isGood = false;

                                    Logger.Log(Level.Error, logger, "Agent group membership table does not line up with agent table for agent group: {0} - {1}. Failed validation!", media.Name, queueAgentGroup.Name); // We are in big trouble down the road.
                                }
                            }
                        }
                        catch (Exception)
                        {
                            isGood = false;

                            Logger.Log(Level.Error, logger, "Queue agent group membership table does not line up with agent group table for queue: {0} - {1}. Failed validation!", media.Name,queue.Name); // We are in big trouble down the road.
                        }
                    }
                }

                // False if any membership read threw for any queue or agent group.
                return isGood;
            }
        }

        /// <summary>
        /// Filters a mixed list of devices by those which are able to support inqueue media.
        /// Will also include anything which is not a mediaServer to start with (if a bigger list is passed)
        /// </summary>
        public static IEnumerable<T> FilterByInQueueMedia<T>(this IEnumerable<T> devices) where T : IEntity
        {
            // The type test is on the static type T, not on each item; a list typed as a base that
            // neither interface extends is returned unfiltered even if it holds media servers.
            if (typeof (IMediaServer).IsAssignableFrom(typeof (T)))
            {
                // Each item is cast to IMediaServer, which holds because T itself is assignable to
                // it.
                return devices.Where(device => MediaServerCollection.InqueueNodeTypes.Contains(((IMediaServer) device).MediaServerType));
            }

            if (typeof (IMediaEntity).IsAssignableFrom(typeof (T)))
            {
                return devices.Where(device => MediaServerCollection.InqueueNodeTypes.Contains(((IMediaEntity) device).MediaServerType));
            }

            // Any other element type passes through unchanged, as the summary states.
            return devices;
        }

        /// <summary>
        /// Filter a collection of media entities to those which belong to the specified media server.
        /// </summary>
        public static IEnumerable<T> FilterByMediaServer<T>(this IEnumerable<T> devices, Guid mediaServerId) where T : IMediaEntity
        {
            return devices.Where(device => device.MediaServerRefId == mediaServerId);
        }

        /// <summary>
        /// Filter a collection of media entities to those whose mediaservertype matches that of the specified nodetype.
        /// </summary>
        public static IEnumerable<T> FilterByMediaServerType<T>(this IEnumerable<T> devices, NodeTypes mediaServerType) where T : IMediaEntity
        {
            return devices.Where(device => device.MediaServerType == mediaServerType);
        }

        /// <summary>
        /// Returns the skill level setting for the designated agent in the designated agent group
        /// This method returns the overriding setting from the application cache and not from
        /// the configuration database.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="agentGroup">The agent group referenced.</param>
        /// <param name="agent">The agent referenced</param>
        public static int GetAgentSkill(this IObservableEntityCache entityCache, AgentGroup agentGroup, Agent agent)
        {
            // An agent with no membership row in the group gets skill 0, the same value as an
            // explicit skill of 0.
            AgentGroupMember member = entityCache.GetDevice<AgentGroupMember>(m => m.AgentGroupRefID == ((Entity<AgentGroup>)agentGroup).ID && m.AgentRefID == ((Entity<Agent>)agent).ID);
            return member == null ? 0 : member.SkillLevel;
        }

        /// <summary>
        /// Returns the QueueMember for specified queue and agent group.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        public static QueueMember GetQueueMember(this IObservableEntityCache entityCache, QueueBase queue, AgentGroup agentGroup)
        {
            // Returns the first matching member, or null if the agent group is not a member of the
            // queue.
            return entityCache.GetDevice<QueueMember>(member => member.QueueRefId == ((Entity<QueueBase>)queue).ID && member.MemberRefId == ((Entity<AgentGroup>) agentGroup).ID);
        }

        #endregion Agents

        #region Queues

        /// <summary>
        /// Gets the queues in the on-prem connection specified, by queue identifier.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="identifier">The queue's ID, reporting number or name</param>
        /// <param name="mediaServerRefId">That MediaServer in which to search</param>
        public static IEnumerable<QueueBase> GetQueueByStringIdByMedia(this IObservableEntityCache entityCache, string identifier, Guid mediaServerRefId)
        {
            var queues = entityCache.GetDevicesByMediaServerId<QueueBase>(mediaServerRefId);

            // As with agents, a blank identifier returns all queues on the media server.
            if (string.IsNullOrWhiteSpace(identifier))
            {
                return queues;
            }

            // Check name
            identifier = identifier.Trim();

            var results = FilterByIdReportingOrName(identifier, queues);

            // FilterByIdReportingOrName returns null when the reporting and name steps find
            // nothing; that is mapped to an empty array here.
            return results ?? new QueueBase[0];
        }

        /// <summary>
        /// Gets the queue(s) specified, by queue identifier.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="identifier">The queue's ID, reporting number or name</param>
        public static IEnumerable<QueueBase> GetQueuesByStringId(this IObservableEntityCache entityCache, string identifier)
        {
            // Results from each in-queue media server are concatenated, so a name used on several
            // servers returns several queues.
            return entityCache.GetDevices<MediaServerBase>().FilterByInQueueMedia().SelectMany(m => entityCache.GetQueueByStringIdByMedia(identifier, m.ID));
        }

        /// <summary>
        /// Gets the agents groups by string identifier.
        /// </summary>
        public static IEnumerable<AgentGroup> GetAgentGroupsByStringId(this IObservableEntityCache entityCache, string identifier)
        {
            var agentGroups = entityCache.GetDevices<AgentGroup>();

            if (string.IsNullOrWhiteSpace(identifier))
            {
                return agentGroups;
            }

            // Check name
            identifier = identifier.Trim();

            var results = FilterByIdReportingOrName(identifier, agentGroups);

            // Null from the filter becomes an empty array, so callers never receive null.
            return results ?? new AgentGroup[0];
        }

        /// <summary>
        /// Gets the agent groups for agent.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="agentId">The agent identifier.</param>
        public static IEnumerable<AgentGroup> GetAgentGroupsForAgent(this IObservableEntityCache entityCache, Guid agentId)
        {
            // Matches on the group's MemberIds list, not on AgentGroupMember rows.
            return entityCache.GetDevices<AgentGroup>(group => group.MemberIds.Contains(agentId));
        }

        #endregion Queues

        #region General

        /// <summary>
        /// Gets the device by reporting number.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="reporting">The reporting number to find</param>
        /// <param name="mediaServerId">The media server in which to search OR Guid.Empty for all media servers</param>
        public static T GetDeviceByReporting<T>(this IObservableEntityCache entityCache, string reporting, Guid mediaServerId) where T : IMediaEntity
        {
            // Guid.Empty means any media server; otherwise only the first device with that
            // reporting on the given server is returned, or default when none.
            return entityCache.GetDevicesByReporting<T>(reporting).FirstOrDefault(device => mediaServerId == Guid.Empty || device.MediaServerRefId == mediaServerId);
        }

        /// <summary>
        /// Gets the device's name that has the specified ID.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="deviceId">The device id.</param>
        public static string GetDeviceName<T>(this IObservableEntityCache entityCache, Guid deviceId) where T : IEntity
        {
            // An unknown id gives an empty string rather than null.
            return entityCache.GetDeviceStringProperty<T>(deviceId, device => device.Name);
        }

        /// <summary>
        /// Gets the device's reporting number that has the specified ID.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="deviceId">The device identifier.</param>
        public static string GetDeviceReporting<T>(this IObservableEntityCache entityCache, Guid deviceId) where T : IReportingEntity
        {
            return entityCache.GetDeviceStringProperty<T>(deviceId, device => device.Reporting);
        }

        /// <summary>
        /// Gets the device's dialable number that has the specified ID.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="deviceId">The device id.</param>
        public static string GetDeviceDialable<T>(this IObservableEntityCache entityCache, Guid deviceId) where T : IMediaEntity
        {
            return entityCache.GetDeviceStringProperty<T>(deviceId, device => device.Dialable);
        }

        /// <summary>
        /// Gets the device's media server type that has the specified ID.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="deviceId">The device id.</param>
        public static NodeTypes GetDeviceMediaServerType<T>(this IObservableEntityCache entityCache, Guid deviceId) where T : IMediaEntity
        {
            // An unknown id gives NodeTypes.Unknown.
            return entityCache.GetDeviceProperty(deviceId, NodeTypes.Unknown, (T device) => device.MediaServerType);
        }

        /// <summary>
        /// Gets the enterprise.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        public static Enterprise GetEnterprise(this IObservableEntityCache entityCache)
        {
            return entityCache.GetDevice<Enterprise>();
        }

        /// <summary>
        /// Gets all agents for employee.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="employeeId">The employee identifier.</param>
        public static IEnumerable<Agent> GetAgentsForEmployee(this IObservableEntityCache entityCache, Guid employeeId)
        {
            return entityCache.GetDevices<Agent>(agent => agent.EmployeeRefId == employeeId);
        }

        /// <summary>
        /// Gets the agents for employee.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="employee">The employee.</param>
        public static IEnumerable<Agent> GetAgentsFor(this IObservableEntityCache entityCache, Employee employee)
        {
            // employee must not be null; its ID is read directly.
            return entityCache.GetAgentsForEmployee(employee.ID);
        }

        /// <summary>
        /// Gets the employee that has the specified agent.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="agentId">The agent identifier.</param>
        public static Employee GetEmployeeFor(this IObservableEntityCache entityCache, Guid agentId)
        {
            var agent = entityCache.GetDevice<Agent>(agentId);
            // An unknown agent id gives null without searching employees.
            return agent == null ? null : entityCache.GetDevice<Employee>(employee => employee.ID == agent.EmployeeRefId);
        }

        /// <summary>
        /// Gets the hunt group that contains the specified member.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="member">The member.</param>
        public static HuntGroup GetHuntGroup(this IObservableEntityCache entityCache, HuntGroupMember member)
        {
            return entityCache.GetDevice<HuntGroup>(member.HuntGroupRefID);
        }

        /// <summary>
        /// Gets the extension referenced by the hunt group member.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="member">The member.</param>
        public static Extension GetExtension(this IObservableEntityCache entityCache, HuntGroupMember member)
        {
            return entityCache.GetDevice<Extension>(member.ExtensionRefID);
        }

        /// <summary>
        /// Gets the workflow for the specified hunt group.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="huntGroup">The hunt group.</param>
        public static Callflow GetWorkFlow(this IObservableEntityCache entityCache, HuntGroup huntGroup)
        {
            return entityCache.GetDevice<Callflow>(huntGroup.CallflowRefId);
        }

        /// <summary>
        /// Gets the extensions for a specified workflow.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="workflow">The workflow.</param>
        public static IEnumerable<Extension> GetExtensionsFor(this IObservableEntityCache entityCache, IWorkflowEntity workflow)
        {
            return entityCache.GetDevices<Extension>(extension => extension.CallflowRefId == workflow.ID);
        }

        /// <summary>
        /// Gets the queues for a specified workflow.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="workflow">The workflow.</param>
        public static IEnumerable<QueueBase> GetQueuesFor(this IObservableEntityCache entityCache, IWorkflowEntity workflow)
        {
            Func<QueueBase, Guid> workflowIdFunc;

            // Response workflows match on the agent workflow, OutboundTransfer on the media
            // workflow, and every other type on the in-queue routing workflow.
            if (workflow.Type == WorkflowType.Response)
            {
                workflowIdFunc = queue => queue.FKAgentWorkflow;
            }
            else if (workflow.Type == WorkflowType.OutboundTransfer)
            {
                workflowIdFunc = queue => queue.FKMediaWorkflow;
            }
            else
            {
                workflowIdFunc = queue => queue.FKInQueueRoutingWorkflow;
            }

            // workflowIdFunc is chosen once, before the filter runs, so the type check is not
            // repeated per queue.
            return entityCache.GetDevices<QueueBase>(queue => workflowIdFunc(queue) == workflow.ID);
        }

        /// <summary>
        /// Gets the callback settings for the specified site.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="site">The site.</param>
        public static CallbackGlobal GetCallbackSettings(this IObservableEntityCache entityCache, jaltaRen.Configuration.BusinessObjects.Sites site)
        {
            return entityCache.GetDevice<CallbackGlobal>(site.CallbackSettingsRefId);
        }

        /// <summary>
        /// Gets the media servers of a given type.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        public static IEnumerable<T> GetMediaServersOfType<T>(this IObservableEntityCache entityCache) where T : MediaServerBase
        {
            return entityCache.GetDevices<MediaServerBase>().OfType<T>();
        }

        /// <summary>
        /// Gets the members of the specified SIP media server.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="mediaServer">The SIP media server</param>
        public static IEnumerable<SIPMediaServerMember> GetSipMediaServerMembers(this IObservableEntityCache entityCache, SIPMediaServer mediaServer)
        {
            return entityCache.GetDevices<SIPMediaServerMember>(member => member.NodeRefID == mediaServer.ID);
        }

        /// <summary>
        /// Gets the media servers assigned the specified workflow.
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        /// <param name="workflow">The workflow.</param>
        public static IEnumerable<MediaServerBase> GetAssignedMediaServers(this IObservableEntityCache entityCache, IWorkflowEntity workflow)
        {
            // A media server matches if the workflow is in any of its routing slots; the response
            // slot is only checked on servers that implement IWorkFlowMediaServer.
            return entityCache.GetDevices<MediaServerBase>(mediaServer =>
                mediaServer.InboundRoutingWorkflowRefID == workflow.ID
                    || mediaServer.OutboundRoutingWorkflowRefID == workflow.ID
                    || mediaServer.AgentGreetingWorkflowRefID == workflow.ID
                    || (mediaServer is IWorkFlowMediaServer && ((IWorkFlowMediaServer)mediaServer).ResponseRoutingWorkflowRefID == workflow.ID));
        }

        /// <summary>
        /// Gets the site for a device
        /// </summary>
        /// <param name="entityCache">The cache to search</param>
        public static Sites GetSiteForDevice<T>(this IObservableEntityCache entityCache, T device) where T : IMediaEntity
        {
            // The media server must exist in the cache; if GetMediaServerForDevice returns null,
            // reading SiteRefId throws.
            return entityCache.GetDevice<Sites>(entityCache.GetMediaServerForDevice(device).SiteRefId);
        }

        #endregion General

        #region Private

        public static IObservableEntityCache GetEntityCache(this IMediaRecord record)
        {
            // The cast throws InvalidCastException if the record's cache does not implement
            // IObservableEntityCache.
            return (IObservableEntityCache)record.EntityCache;
        }

        /// <summary>
        /// Returns null, not an empty sequence, when neither reporting nor name matches; callers
        /// rely on this to substitute an empty array. A GUID match that finds nothing returns an
        /// empty sequence instead.
        /// </summary>
        private static IEnumerable<T> FilterByIdReportingOrName<T>(string identity, IEnumerable<T> itemList) where T : IReportingEntity
        {
            Guid id;
            // A parsed GUID ends the search, so a GUID-shaped reporting number or name is never
            // matched.
            if (Guid.TryParse(identity, out id))
            {
                // try for ID:
                return itemList.Where(a => a.ID == id);
            }

            IEnumerable<T> results;

            // Look for reporting # (the one most likely used)

            results = itemList.Where(a => a.Reporting.Equals(identity, StringComparison.OrdinalIgnoreCase));
            if (results.Any())
            {
                return results;
            }

            // Try for an exact name match:
            results = itemList.Where(a => a.Name.Equals(identity, StringComparison.OrdinalIgnoreCase));
            // Name compares ignore case ordinally here, unlike the agent name checks, which use
            // the invariant culture.
            return results.Any() ? results : null;
        }

        private static TPropertyType GetDeviceProperty<TDevice, TPropertyType>(this IObservableEntityCache entityCache, Guid deviceId, TPropertyType defaultValue, Func<TDevice, TPropertyType> propertyExtractor) where TDevice : IEntity
        {
            var device = entityCache.GetDevice<TDevice>(deviceId);

            // The extractor runs only when the device is found; otherwise defaultValue is returned
            // unchanged.
            return device != null ? propertyExtractor(device) : defaultValue;
        }

        private static string GetDeviceStringProperty<T>(this IObservableEntityCache entityCache, Guid deviceId, Func<T, string> propertyExtractor) where T : IEntity
        {
            return entityCache.GetDeviceProperty(deviceId, string.Empty, propertyExtractor);
        }

        #endregion Private
    }
}
