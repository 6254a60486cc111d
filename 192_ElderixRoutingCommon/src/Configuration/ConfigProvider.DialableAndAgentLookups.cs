/*
 * Resolves queues, agents, extensions, employees and cluster nodes from dialables, reporting
 * numbers, SIP addresses and media server ids, reading everything from EntityCache and keeping no
 * state of its own. Reporting lookups try the string as given and then its ToE164 form, returning
 * the first match. Queue lookup works out a site from the originating SIP media server, then
 * narrows the dialable's queues by server or site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace Elderix.Routing.Common.Configuration
{
	public partial class ConfigProvider : IConfigProvider
	{
		/// <summary>
		/// Given a dialable, determine the queue that is responsible for it.
		/// </summary>
		public QueueBase GetQueueBasedOnDialable(string dialable, Guid originMediaServerId)
		{
			QueueBase result = null;
			try
			{
				Guid siteId;
				var sipServers = EntityCache.GetMediaServersOfType<SIPMediaServer>().ToArray();
				var originatingSipServer = sipServers.FirstOrDefault(s => s.ID.Equals(originMediaServerId));
				// An unknown origin id falls back to the site of the first SIP server; with no SIP
				// servers, First throws and the catch below yields null.
				if (originatingSipServer == null)
					siteId = sipServers.First().SiteRefId;
				else
					siteId = originatingSipServer.SiteRefId;

				// First pass accepts a SIP queue hosted on the originating server or assigned
				// directly to the resolved site.
				result = EntityCache
							.GetDevicesByDialable<QueueBase>(dialable)
							.Where(q => q.MediaServerType == NodeTypes.SIP  && (q.MediaServerRefId.Equals(originMediaServerId) || q.SiteRefId.Equals(siteId)))
							.FirstOrDefault();

				// Second pass accepts a SIP queue whose hosting media server belongs to the site,
				// even when the queue's own SiteRefId differs.
				if (result == null)
				{
					var eligableSipServers = sipServers
										.Where(s => s.SiteRefId.Equals(siteId))
										.Select(s => s.ID)
										.ToList();

					result = EntityCache
						.GetDevicesByDialable<QueueBase>(dialable)
						.Where(q => q.MediaServerType == NodeTypes.SIP && eligableSipServers.Contains(q.MediaServerRefId))
						.FirstOrDefault();
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged and null is returned, so callers see a failed lookup as
				// "no queue".
				Logger.Log(Level.Exception, "Error during the lookup of a queue based on dialable. Return no match for {0} - error: {1}", dialable, ex);
			}
			return result;
		}

		/// <summary>
		/// Given a reporting, determine the relative agent for the provided site.
		/// </summary>
		public Agent GetAgentByReporting(string reporting, Guid siteId, NodeTypes nodeType)
		{
			// With multi-tenancy on, matches must also belong to siteId; otherwise siteId is
			// ignored. If "reporting" finds no match, its ToE164 form is tried with the same
			// filter.
			if (IsMultiTenantEnabled())
				return EntityCache.GetDevicesByReporting<Agent>(reporting)
								.FirstOrDefault(agt => agt.SiteRefId == siteId && agt.MediaServerType == nodeType)
							?? EntityCache.GetDevicesByReporting<Agent>(reporting.ToE164())
								.FirstOrDefault(agt => agt.SiteRefId == siteId && agt.MediaServerType == nodeType);
			else
				return EntityCache.GetDevicesByReporting<Agent>(reporting)
								.FirstOrDefault(agt => agt.MediaServerType == nodeType)
							?? EntityCache.GetDevicesByReporting<Agent>(reporting.ToE164())
								.FirstOrDefault(agt => agt.MediaServerType == nodeType);
		}

		public Agent GetAgentByNodes(IEnumerable<MediaServerBase> filteredMediaServers, string reporting)
		{
			// filteredMediaServers is enumerated once per candidate agent, so pass a materialized
			// collection such as the result of FindNodesInClusterByNode.
			return EntityCache.GetDevice<Agent>(agt => agt.Reporting == reporting && filteredMediaServers.Any(media => media.ID == agt.MediaServerRefId))
					?? EntityCache.GetDevice<Agent>(agt => agt.Reporting == reporting.ToE164() && filteredMediaServers.Any(media => media.ID == agt.MediaServerRefId));
		}

		public Extension GetExtensionByNodes(IEnumerable<MediaServerBase> filteredMediaServers, string reporting)
		{
			return EntityCache.GetDevice<Extension>(agt => agt.Reporting == reporting && filteredMediaServers.Any(media => media.ID == agt.MediaServerRefId))
				?? EntityCache.GetDevice<Extension>(agt => agt.Reporting == reporting.ToE164() && filteredMediaServers.Any(media => media.ID == agt.MediaServerRefId));
		}

		public IEnumerable<MediaServerBase> FindNodesInClusterByNode(Guid mediaServerId)
		{
			var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerId);
			// An empty ClusterNameRefId means the server is standalone, so the result holds only
			// that server.
			if (mediaServer.ClusterNameRefId != Guid.Empty)
				return EntityCache.GetDevices<MediaServerBase>(media => media.ClusterNameRefId == mediaServer.ClusterNameRefId);
			else
				return EntityCache.GetDevices<MediaServerBase>(media => media.ID == mediaServerId);
		}

		/// <summary>
		/// Given a to destination, do a 'fuzzy' match to return a valid employee.
		/// </summary>
		public string GetEmployeeLineUriFuzzyMatch(string to, SIPMediaServer mediaServer)
		{
			var result = to;

			// This is MS Lync Server switchboard only
			Guid guidResult = Guid.Empty;
			// Only Lync servers are matched, and only when "to" is not a GUID; in every other case
			// "to" is returned unchanged.
			if (mediaServer.ServerType == PbxType.Lync && !Guid.TryParse(to, out guidResult))
			{
				var employees = GetEmployeeBySipAddressOrLineUri(to, mediaServer.SiteRefId);
				if (employees != null)
					result = employees.LineURI;
			}

			return result;
		}

		public Employee GetEmployeeBySipAddressOrLineUri(string destination, Guid siteId)
		{
			if (string.IsNullOrEmpty(destination))
				return null;
			// Since && binds tighter than ||, a SIP address match is accepted at any site, while a
			// line URI match must also be at siteId.
			return EntityCache.GetDevice<Employee>(e => destination.Equals(EntityCache.GetSipAddress(e), StringComparison.InvariantCultureIgnoreCase) ||
					destination.ToE164().Equals(e.LineURI.ToE164(), StringComparison.InvariantCultureIgnoreCase) && e.SiteRefId.Equals(siteId));
		}

		public Agent GetAgentBySipAddress(string sipAddress, Guid siteId)
		{
			var employee = GetEmployeeBySipAddressOrLineUri(sipAddress, siteId);
			if (employee == null) return null;
			// Returns the employee's first agent on a SIP node, or null if it has none.
			return EntityCache.GetAgentsFor(employee).FirstOrDefault(a => (a.MediaServerType) == NodeTypes.SIP);
		}

		public string GetSipAddressByAgent(Guid agentId)
		{
			var employee = this.EntityCache.GetEmployeeFor(agentId);
			if (employee != null)
				return EntityCache.GetSipAddress(employee);
			// An empty string, not null, signals that the agent has no employee.
			return string.Empty;
		}

		public string GetLineUriByAgent(Guid agentId)
		{
			var employee = this.EntityCache.GetEmployeeFor(agentId);
			if (employee != null && employee.LineURI != null)
				return employee.LineURI;
			else
				return string.Empty;
		}

		public IEnumerable<Extension> GetExtensionsInHuntGroup(params Guid[] huntGroupIds)
		{
			// Extensions in several of the given hunt groups appear once per group; with no ids
			// the list is empty.
			return huntGroupIds.SelectMany(huntGroupId => EntityCache.GetDevicesByMembership<Extension, HuntGroup>(huntGroupId)).ToList();
		}
	}
}
