/*
 * Declares the configuration lookups for one enterprise: agents, groups, employees, reason codes,
 * queues, account codes, sites, classes of service, media servers and business schedules. Most
 * lookups return observable collections. The Create…ObservableFor members build collections scoped
 * to one employee or derived from another collection. Their types let them chain, so agents give
 * agent groups, agent groups give queues, and queues give unified or non-unified queue groups. The
 * interface is IDisposable, so whoever holds an implementation is responsible for disposing it.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Framework.Common.Collections;

namespace Ignite.Extensibility.Enterprise
{
	public interface IConfigProvider : IDisposable
	{
		IObservableCollection<Agent> GetAgents();
		IObservableCollection<AgentGroup> GetAgentGroups();
		IObservableCollection<Employee> GetEmployees();
		IObservableCollection<MakeBusyReason> GetMakeBusyCodes();
		IObservableCollection<DNDReasonCode> GetDoNotDisturbCodes();
		IObservableCollection<QueueBase> GetQueues();
		IObservableCollection<QueueGroup> GetQueueGroups();
		IObservableCollection<AccountCode> GetAccountCodes();
		IObservableCollection<AccountCodeGroup> GetAccountCodeGroups();
		IObservableCollection<Sites> GetSites();
		IObservableCollection<COS> GetCOS();
		/// <summary>
		/// Three media-server lookups with different return shapes: one server by id, a
		/// MediaServerCollection named as a snapshot, and an observable collection of
		/// MediaServerBase.
		/// </summary>
		MediaServerBase GetMediaServer(Guid mediaServerId);
		MediaServerCollection GetMediaServersSnapshot();
		IObservableCollection<MediaServerBase> GetMediaServers();
		EndpointCollection GetMediaServersEndPoints();
		jaltaRen.Configuration.BusinessObjects.Enterprise GetEnterprise();
		IObservableCollection<BusinessSchedule> GetBusinessSchedules();
		/// <summary>
		/// Per-object lookups: an employee's site, an agent's SIP address as a string, and the
		/// employee an agent belongs to.
		/// </summary>
		Sites GetSiteFor(Employee employee);
		string GetSipAddress(Agent agent);
		Employee GetEmployee(Agent agent);
		/// <summary>
		/// These overloads take an Employee and return collections scoped to that employee; the
		/// Guid overload below takes only an employee id.
		/// </summary>
		IObservableCollection<Agent> CreateAgentObservableFor(Employee employee);
		IObservableCollection<AgentGroup> CreateAgentGroupObservableFor(Employee employee);
		IObservableCollection<PreAnnounce> CreatePreAnnounceObservableFor(Employee employee);
		IObservableCollection<QueueBase> CreateQueueObservableFor(Employee employee);
		IObservableCollection<Employee> CreateEmployeeObservableFor(Guid employeeId);
		SecurityRole GetSecurityRoleFor(Employee employee);
		/// <summary>
		/// Both loaders take agent groups, agents and a callback from Agent to bool, and return
		/// agent ids as an enumerable of Guid.
		/// </summary>
		IEnumerable<Guid> LoadAgentGuidsFromGroups(IObservableCollection<AgentGroup> fromAgentGroups, IObservableCollection<Agent> fromAgents, Func<Agent, bool> isVoiceAgentCallback);
		IEnumerable<Guid> LoadDefaultAgentGuidsFromGroups(IObservableCollection<AgentGroup> fromAgentGroups, IObservableCollection<Agent> fromAgents, Func<Agent, bool> isVoiceAgentCallback);
		/// <summary>
		/// The output type of each of these four members is the input type of the next, so agents
		/// can be chained through to queue groups.
		/// </summary>
		IObservableCollection<AgentGroup> CreateAgentGroupObservableFor(IObservableCollection<Agent> agents);
		IObservableCollection<QueueBase> CreateQueueObservableFor(IObservableCollection<AgentGroup> agentGroups);
		IObservableCollection<QueueGroup> CreateUnifiedQueueGroupObservableFor(IObservableCollection<QueueBase> queues);
		IObservableCollection<QueueGroup> CreateNonUnifiedQueueGroupObservableFor(IObservableCollection<QueueBase> queues);
	}
}
