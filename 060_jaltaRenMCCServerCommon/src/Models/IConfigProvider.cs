/*
 * Central access point to configuration and live state. It exposes the service bus, the helper and
 * the provider manager, plus observable collections of media servers, SMTP servers, queued
 * conversations and agent states. Getter methods return queues, agents, sites, employees and the
 * enterprise. Lookup methods resolve subject prefixes, an agent id from an employee id per media
 * type, conversations by id, and a site's email media server. A parameterless Reload and a logout
 * delegate complete the contract.
 */
using System;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCC.Server.Common.Models
{
    public interface IConfigProvider
    {
        /// <summary>
        /// ServiceBus is the only settable member, so it can be assigned after the provider is
        /// built.
        /// </summary>
        IServiceBus ServiceBus { get; set; }

        IHelper Helper { get; }

        IProviderManager ProviderManager { get; }

        IObservableCollection<MediaServerBase> OpenMediaMediaServers { get; }

        IObservableCollection<MediaServerBase> VoiceServers { get; }

        IObservableCollection<MediaServerBase> EmailMediaServers { get; }

        IObservableCollection<MediaServerBase> ChatMediaServers { get; }

        IObservableCollection<MediaServerBase> MultimediaMediaServers { get; }

        IObservableCollection<SMTPServer> SmtpServers { get; }

        IObservableCollection<SMTPServer> EmailMediaServerSmtpServers { get; }

        /// <summary>
        /// Queues, agents, sites and employees come from methods rather than properties, and each
        /// returns an observable collection.
        /// </summary>
        IObservableCollection<QueueBase> GetQueues();

        IObservableCollection<QueueBase> GetEmailQueues();
        IObservableCollection<QueueBase> GetChatQueues();

        IObservableCollection<QueueBase> GetMccQueues();

        IObservableCollection<Agent> GetAgents();

        IObservableCollection<Sites> GetSites();

        jaltaRen.Configuration.BusinessObjects.Enterprise GetEnterprise();

        IObservableCollection<Employee> GetEmployees();

        IObservableCollection<QueuedConversation> QueuedConversations { get; }

        IObservableCollection<AgentState> AgentStates { get; }

        string StoragePath { get; }

        /// <summary>
        /// Returns a plain List rather than an observable collection, for the agent passed in.
        /// </summary>
        System.Collections.Generic.List<QueueBase> GetEmailQueuesForAgent(Agent agent);

        /// <summary>
        /// Both prefix lookups return a bool and give the case and ticket prefixes through out
        /// parameters. This one keys on media type and SMTP server id, and the next one keys on
        /// site key.
        /// </summary>
        bool GetSubjectPrefixes(MediaType mediaType, Guid smtpServerId, out string casePrefix, out string ticketPrefix);

        bool GetEmailSubjectPrefixes(Guid siteKey, out string casePrefix, out string ticketPrefix);

        /// <summary>
        /// Finds the agent identifier from employee identifier by media.
        /// </summary>
        /// <param name="employeeId">The employee identifier.</param>
        /// <param name="mediaType">Type of the media.</param>
        Guid GetAgentIdFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType);

        /// <summary>
        /// Finds the agent identifier from employee identifier by media.
        /// </summary>
        /// <param name="employeeId">The employee identifier.</param>
        /// <param name="mediaType">Type of the media.</param>
        Guid GetAgentIdFromEmployeeIdByMedia(string employeeId, NodeTypes mediaType);

        /// <summary>
        /// The conversation lookups pair a conversation id with an agent id, or with a queue id in
        /// the method below.
        /// </summary>
        AcdConversation GetConversationFor(string conversationId, Guid agentId);

        QueuedConversation GetQueuedConversationFor(string conversationId, Guid queueId);

        EmailMediaServer GetEmailMediaServer(Guid siteKey);

        void Reload();


        /// <summary>
        /// Logout is exposed as a Func that returns a Task, so callers invoke it and then await the
        /// result.
        /// </summary>
        Func<Task> LogoutFunc { get; }



    }


}
