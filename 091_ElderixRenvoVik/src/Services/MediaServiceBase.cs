/*
 * Shared base for media-specific services that keep Elasticsearch case records. Derived classes
 * supply the MediaType, and the injected configuration, cache, index and search dependencies are
 * stored for their use. The site lookups turn an employee into a site key and a site key into the
 * window for reusing an open case, and each falls back to a sentinel value instead of throwing.
 * UpsertCase chooses InsertCase or UpdateCase depending on whether the case is new. InsertCase
 * builds a full case record from the agent, queue, contact and directory data and then inserts it.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using Elderix.RenvoVik.Models;

namespace Elderix.RenvoVik.Services
{
    public abstract partial class MediaServiceBase
    {
        protected readonly IObservableEntityCache mEntityCache;
        protected readonly IMessageIndexController mMessageIndexController;
        protected readonly ICaseIndexController mCaseIndexController;
        protected readonly IConfiguration mConfiguration;
        protected readonly ISearch mSearch;
        protected readonly IContactIndexController mContactIndexController;
        /// <summary>
        /// Private, unlike the other dependencies, so derived classes cannot reach it directly.
        /// </summary>
        private readonly ISignalRGroupService mSignalRGroupServices;

        /// <summary>
        /// Written as text into the case's LastMediaType and MediaTypes when a case is created.
        /// </summary>
        protected abstract Elderix.DralelioConfig.Models.MediaType MediaType { get; }

        protected MediaServiceBase(IObservableEntityCache entityCache, IMessageIndexController messageIndexController, ICaseIndexController caseIndexController, IConfiguration configuration, ISearch search, IContactIndexController contactIndexController, ISignalRGroupService signalRGroupService)
        {
            mEntityCache = entityCache;
            mMessageIndexController = messageIndexController;
            mCaseIndexController = caseIndexController;
            mConfiguration = configuration;
            mSearch = search;
            mContactIndexController = contactIndexController;
            mSignalRGroupServices = signalRGroupService;
        }

        /// <summary>
        /// Returns Guid.Empty for the workflow's own employee id, for an employee the configuration
        /// does not return, and when the lookup throws. The exception is logged, not rethrown.
        /// </summary>
        protected Guid GetSiteKeyFromEmployeeId(Guid employeeId)
        {
            if (employeeId != Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.WorkflowEmployeeId)
            {
                // Get Employee site
                Employee employee;
                try
                {
                    employee = mConfiguration.GetEmployee(employeeId, null);
                    if (employee != null)
                        return employee.SiteRefId;
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns -1 when the site key is empty or no site is found, so an empty key from
        /// GetSiteKeyFromEmployeeId gives -1 here without any configuration lookup.
        /// </summary>
        protected int GetMaxDaysToSearchBackForReusableOpenCase(Guid siteKey)
        {
            if (siteKey != Guid.Empty)
            {
                // Get Site Configuration
                Sites site = mConfiguration.GetSite(siteKey);
                if (site != null)
                    return site.MaxDaysToSearchBackForReusableOpenCase;
            }
            
            return -1;
        }

        /// <summary>
        /// isAcd, updateOnlyIfChanged and isJunked are passed only to UpdateCase, so a new case
        /// ignores them.
        /// </summary>
        protected void UpsertCase(bool isNewCase, string caseId, string subject, Guid? siteKey, Agent agent, QueueBase queue, List<NestedContactRecord> nestedContactRecordModels, List<NestedDirectoryRecord> nestedDirectoryRecordModels, bool isAcd, List<QueueBase> voiceQueues = null, bool updateOnlyIfChanged = false, bool isJunked = false)
        {
            if (isNewCase)
            {
                // Insert the new case
                InsertCase(caseId, subject, siteKey, agent, queue, nestedContactRecordModels, nestedDirectoryRecordModels, voiceQueues);
            }
            else
            {
                // Update the existing case
                UpdateCase(caseId, subject, siteKey, agent, queue, nestedContactRecordModels, nestedDirectoryRecordModels, voiceQueues, isAcd, updateOnlyIfChanged, isJunked);
            }
        }

        private void InsertCase(string caseId, string subject, Guid? siteKey, Agent agent, QueueBase queue, List<NestedContactRecord> nestedContactRecordModels, List<NestedDirectoryRecord> nestedDirectoryRecordModels, List<QueueBase> voiceQueues)
        {
            try
            {
                // A new case starts in WaitingForCustomer, is not marked as reopened, and has this
                // service's media type as both its last and its only media type.
                CaseRecord caseModel = new CaseRecord(caseId)
                {
                    State = CaseState.WaitingForCustomer.ToString(),
                    SiteKey = siteKey,
                    Subject = subject,
                    LastMediaType = MediaType.ToString(),
                    WasReopened = false,
                    MediaTypes = new List<NestedMediaTypeRecord> { new NestedMediaTypeRecord(MediaType.ToString()) }
                };
                // The CaseCreated system note is added with an empty note list and empty text
                // before contacts, agents and queues are filled in.
                mCaseIndexController.AddSystemNoteToCaseRecord(caseModel, new List<NestedNoteRecord>(), SystemNoteType.CaseCreated, "");

                // A null or empty list leaves the record's Contacts and Directory unassigned here.
                if (nestedContactRecordModels != null && nestedContactRecordModels.Any())
                {
                    caseModel.Contacts = nestedContactRecordModels;
                }
                if (nestedDirectoryRecordModels != null && nestedDirectoryRecordModels.Any())
                {
                    caseModel.Directory = nestedDirectoryRecordModels;
                }
                if (agent != null)
                {
                    caseModel.LastAgentId = agent.ID;
                    caseModel.LastAgentReporting = agent.Reporting;
                    caseModel.LastAgentName = agent.Name;
                    // The agent becomes both the last agent and the only entry in Agents, stamped
                    // with the current UTC time.
                    caseModel.Agents = new List<NestedAgentRecord> { new NestedAgentRecord(agent.ID, agent.Reporting, agent.Name, DateTime.UtcNow) };
                }
                // A single queue takes precedence, and voiceQueues are used only when queue is
                // null; in that case no LastQueue fields are set. The single queue is keyed by
                // PKey, while voice queues use their ID.
                if (queue != null)
                {
                    caseModel.LastQueueId = queue.PKey;
                    caseModel.LastQueueReporting = queue.Reporting;
                    caseModel.LastQueueName = queue.Name;
                    caseModel.Queues = new List<NestedQueueRecord>() { new NestedQueueRecord(queue.PKey, queue.Reporting, queue.Name) };
                }
                else if (voiceQueues != null)
                {
                    caseModel.Queues = voiceQueues.Select(q => new NestedQueueRecord(q.ID, q.Reporting, q.Name)).ToList();
                }
                mCaseIndexController.Insert(caseModel, true);
                Logger.Log(this, Level.Debugging, "Created new Elasticsearch Case with id '{0}'", caseId);
            }
            catch (Exception ex)
            {
                // The failure is logged at Critical level together with the exception and is not
                // rethrown, so UpsertCase returns normally either way.
                Logger.Log(this, Level.Critical, "Elasticsearch Case with id '{0}' could not be created", caseId);
                Logger.Log(this, ex);
            }
        }
    }
}
