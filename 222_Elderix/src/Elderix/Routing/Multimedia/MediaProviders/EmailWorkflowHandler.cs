/*
 * Routes an inbound email conversation to one or more queues and starts the in-queue workflow for
 * each. Route resolves the target queues, either from the passed queue id or from the record's
 * destination address list. When several queues match, it asks the storage service over the bus to
 * split the conversation and runs a cloned record per new conversation. Before each workflow start
 * it upserts the contact and case in the search store and adds contacts for the other To/CC
 * addresses. Failures are published as folder changes on the bus and then surfaced as
 * MediaProvider exceptions; ValidateActiveConversation separately checks that a conversation is
 * still in a valid state.
 */
using MassTransit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Multimedia.Properties;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Variable;
using Contact = Elderix.Routing.Common.Elasticsearch.Contact;

namespace Elderix.Routing.Multimedia.MediaProviders
{
    /// <summary>
    /// Implements IRoutingActions for email and passes itself to the workflow provider when it
    /// starts an in-queue workflow. All state is the injected services, which are stored unchanged.
    /// </summary>
    public class EmailWorkflowHandler : IRoutingActions
    {
        private readonly IWorkflowProvider mWorkflowProvider;
        private readonly IServiceBus mServiceBus;
        private readonly IConfigProvider mConfigProvider;
        private readonly ITrackingParticipant mTrackingParticipant;
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly ISearchIndexWrapper mSearchProxy;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly ICaseHelper mCaseHelper;
        private readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;

        /// <summary>
        /// Stores each dependency as given, with no null checks, so a missing service only shows up
        /// when a route path first uses it.
        /// </summary>
        public EmailWorkflowHandler(IWorkflowProvider workflowProvider,
            IConfigProvider configProvider,
            IServiceBus serviceBus,
            ITrackingParticipant trackingParticipant,
            IRealtimeProvider realtimeProvider,
            ISearchIndexWrapper searchProxy,
            IMessageIndexController messageIndexController,
            ICaseHelper caseHelper,
            IRenvoVikDiagnostics renvoVikDiagnostics)
        {
            mWorkflowProvider = workflowProvider;
            mServiceBus = serviceBus;
            mConfigProvider = configProvider;
            mTrackingParticipant = trackingParticipant;
            mRealtimeProvider = realtimeProvider;
            mSearchProxy = searchProxy;
            mMessageIndexController = messageIndexController;
            mCaseHelper = caseHelper;
            mRenvoVikDiagnostics = renvoVikDiagnostics;
        }

        /// <summary>
        /// The queueId decides the path: Guid.Empty means resolve queues from the DestinationQueues
        /// variable, any other value routes straight to that queue, and null fails as an invalid
        /// destination. It returns normally only if every workflow start succeeded; otherwise it
        /// throws the first failure it collected.
        /// </summary>
        public void Route(IMediaRecord mediaRecord, Guid? queueId, TimeSpan timeout)
        {
            Exception exceptionThrown;
            // Holds the first failure returned by RunInqueueWorkflow, so later queues can still be
            // processed before it is rethrown at the end.
            if (queueId.HasValue && queueId.Value == Guid.Empty)
            {
                var destinationList = mediaRecord.GetVariableData<string>(EmailVariableConstants.DestinationQueues);
                // Both ',' and ';' count as separators and empty entries are dropped, so
                // "a@x,b@x;;c@x" yields three addresses.
                var destQueues = destinationList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                var queueReportingFound = new List<string>();
                var transferQueues = new List<QueueBase>();
                var media = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);

                // One destination address can map to several queues, so queues are collected
                // across all addresses before the single-queue or split decision is made.
                destQueues.ForEach(address =>
                {
                    var queues = mConfigProvider.GetEmailQueuesByDestination(media, address);
                    if (queues != null)
                    {
                        queues.ForEach(queue =>
                        {
                            // Queues are deduplicated by their Reporting value, and the first one
                            // seen wins: if a@x and b@x both resolve to a queue whose Reporting is
                            // "Sales", only the queue found through a@x is kept.
                            if (queueReportingFound.Contains(queue.Reporting))
                            {
                                this.ConversationLog(Level.Info, mediaRecord, "Duplicate email address found during routing for {0}; it has already been routed.", address);
                                return;
                            }

                            queueReportingFound.Add(queue.Reporting);
                            transferQueues.Add(queue);
                        });
                    }
                    else
                    {
                        this.ConversationLog(Level.Warn, mediaRecord, "Unable to find queue based on email address: {0}. Unable to transfer to this queue", address);
                    }
                });
                // This address is the contact for the conversation and is left out of the residual
                // To/CC contacts.
                var email = mediaRecord.GetVariableData<string>("<<Email>>");
                var siteRefId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId);

                var globalCallId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
                // With no queue resolved, the conversation is moved to the FailedRoute folder with
                // reason NoMatchingQueueEmail before the exception, so storage records the failure
                // even though no workflow runs.
                if (!transferQueues.Any())
                {
                    var msg = string.Format("Cannot find the queue based on the destination param of the Route activity. No Inqueue workflow will be run! Destination: {0}", destinationList);
                    var ssf = new SearchStorageSetFolder(globalCallId, FolderNames.FailedRoute, FailedRouteReason.NoMatchingQueueEmail);
                    mServiceBus.Publish(ssf);
                    throw new MediaProviderInvalidDestinationException(msg);
                }
                if (transferQueues.Count == 1)
                {
                    // The originator check runs before any contact or case is written, so a
                    // looping email creates no case.
                    if (!Settings.Default.EmailWorkflowHandler_AllowSameDestinationAsOriginator && CheckDestinationSameAsOriginator(mediaRecord, transferQueues.ElementAt(0).ID))
                    {
                        this.ConversationLog(Level.Info, mediaRecord, "Destination is the same as the Queue that is sending email - marking conversation as No Reply!");
                        var ssf = new SearchStorageSetFolder(mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId), FolderNames.FolderName_IngressClosed);
                        mServiceBus.Publish(ssf);
                        throw new MediaProviderFailureException(
                            string.Format("Cannot transfer to the same Queue as email sender. No Inqueue workflow will be run! Destination: {0}", destinationList));
                    }

					// upsert the contact/conversation/case
	                var omnichannelContact = GetContactThenUpdateMultimediaConversationContact(globalCallId, siteRefId, email, mediaRecord);

	                // Files the case against the single resolved queue; a null result means the
	                // upsert failed and was already logged.
	                var caseRecord = UpsertCase(globalCallId, mediaRecord, transferQueues[0].ID, omnichannelContact, email);

	                if (caseRecord != null)
	                {
		                // after the case is created, create/update the contacts for the non-queue addresses
		                UpdateResidualContacts(mediaRecord, email, destQueues, globalCallId, siteRefId, caseRecord);
	                }
	                
                    // The workflow runs on a new MediaRecord built from the original record, and
                    // it runs even when the contact or case upsert returned null.
                    exceptionThrown = RunInqueueWorkflow(new MediaRecord(mRealtimeProvider, mMessageIndexController, mediaRecord), transferQueues[0].ID);
                }
                else
                {
                    // This holds the original GlobalCallId. Queue 0 keeps the
                    // original conversation, and the storage service is asked to create one new
                    // conversation for each remaining queue (Skip(1)).
                    var originalGlobalCallId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
                    // The request carries every queue id except the first; the response maps each
                    // new conversation id (key) to its target queue id (value).
                    var splitMediaGroup = new DuplicateEmailMessageRequest(originalGlobalCallId, transferQueues.Skip(1).Select(qb => qb.ID).ToList());
                    // Hands the split request to the tracking participant before it is sent to
                    // storage.
                    mTrackingParticipant.Consume(splitMediaGroup);
                    // Blocks until storage answers or the configured split timeout expires.
                    var response = BusHelper.PublishWaitResponse<DuplicateEmailMessageRequest, DuplicateEmailMessageResponse>(mServiceBus, EndPointHelper.StorageUri, splitMediaGroup, Settings.Default.MediaProvider_SplitConversationTimeout);

                    // A timeout or an unsuccessful split throws before any workflow runs, so none
                    // of the queues, including queue 0, gets a workflow.
                    if (response.TimedOut)
                    {
                        this.ConversationLog(Level.Warn, originalGlobalCallId, "Timed out splitting in search store.");
                        throw new MediaProviderFailureException(string.Format("Call to storage service timed out trying to split conversation: {0}!", originalGlobalCallId));
                    }
                    if (response.Success)
                    {
                        // Joins the response values, each preceded by ';': values x and y give
                        // ";x;y".
                        var conversationIds = response.ConversationList.Values.Aggregate(string.Empty, (current, curConversation) => current + ";" + curConversation);
                        this.ConversationLog(Level.Debug, originalGlobalCallId, "Successfully split conversation in search store. New conversation Ids are: {0}", conversationIds);

                        var newMediaRecord = new MediaRecord(mRealtimeProvider, mMessageIndexController, mediaRecord);
                        // Queue 0 keeps the original conversation and gets its workflow before any
                        // clone is handled.
                        exceptionThrown = RunInqueueWorkflow(newMediaRecord, transferQueues[0].ID);

                        foreach (var kvp in response.ConversationList)
                        {
                            var conversationId = kvp.Key;
                            // Each clone starts from the same record as queue 0 and is then given
                            // its own conversation id as both GlobalCallId and TicketId.
                            var clonedMediaRecord = newMediaRecord.Clone() as IMediaRecord;
                            clonedMediaRecord.UpdateVariableData(SystemVariableConstants.GlobalCallId, conversationId);
                            clonedMediaRecord.UpdateVariableData(SystemVariableConstants.TicketId, conversationId);
                            var newCaseId = clonedMediaRecord.GetVariableData<string>(SystemVariableConstants.CaseId);
                            var newCasePrefix = clonedMediaRecord.GetVariableData<string>("<<CaseIdPrefix>>");
                            var newTicketPrefix = clonedMediaRecord.GetVariableData<string>("<<TicketIdPrefix>>");
                            var newSubject = clonedMediaRecord.GetVariableData<string>(SystemVariableConstants.Subject);

                            // Finds the email media server for this media id; if none is found,
                            // the subject is kept as is.
                            var mailserver = mConfigProvider.EmailMediaServers.Query(emailMediaServers => emailMediaServers.Cast<EmailMediaServer>().FirstOrDefault(e => e.ID == media));
                            // Case and ticket codes in the subject are rewritten to match the new
                            // conversation only when the server does not generate those numbers
                            // automatically.
                            if (mailserver != null && !mailserver.AutoCaseTicketNumberGeneration)
                            {
                                newSubject = TicketHelper.ReplaceCaseAndTicketCodes(newSubject, newCasePrefix, newCaseId,
                                    newTicketPrefix, conversationId);
                            }
                            clonedMediaRecord.UpdateVariableData(SystemVariableConstants.Subject, newSubject);
                            this.ConversationLog(Level.Debug, originalGlobalCallId,
                                "Displaying OrginalMediaRecord: GlobalCallId:{0}, tkt ID: {1}, Subject:{2}",
                                newMediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId),
                                newMediaRecord.GetVariableData<string>(SystemVariableConstants.TicketId),
                                newMediaRecord.GetVariableData<string>(SystemVariableConstants.Subject));
                            this.ConversationLog(Level.Debug, conversationId,
                                "Displaying ClonedMediaRecord: GlobalCallId:{0}, tkt ID: {1}, Subject:{2}",
                                clonedMediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId),
                                clonedMediaRecord.GetVariableData<string>(SystemVariableConstants.TicketId),
                                clonedMediaRecord.GetVariableData<string>(SystemVariableConstants.Subject));

                            // Like the single-queue check, this one tests the clone's target queue
                            // kvp.Value. The failure is kept rather than thrown straight away, so
                            // the remaining clones still get their workflow.
                            if (!Settings.Default.EmailWorkflowHandler_AllowSameDestinationAsOriginator && CheckDestinationSameAsOriginator(mediaRecord, kvp.Value))
                            {
                                this.ConversationLog(Level.Info, mediaRecord, "Destination is the same as the Queue that is sending email - marking conversation as No Reply!");
                                var ssf = new SearchStorageSetFolder(conversationId, FolderNames.FolderName_IngressClosed);
                                mServiceBus.Publish(ssf);
                                // Only the first failure is kept, so an earlier workflow error is
                                // not replaced by this one.
                                if (exceptionThrown == null)
                                {
                                    exceptionThrown = new MediaProviderFailureException(
                                        string.Format("Cannot transfer to the same Queue as email sender. No Inqueue workflow will be run! Destination: {0}", destinationList));
                                }
                                // Skips the contact, case and workflow for this clone only; the
                                // remaining clones are still processed.
                                continue;
                            }

	                        // upsert the contact/conversation/case for the split clone
	                        var clonedRecordOmniChannelContact = GetContactThenUpdateMultimediaConversationContact(conversationId, siteRefId, email, mediaRecord);

	                        // The clone's case is filed against its own target queue from the
	                        // split response, not against queue 0.
	                        var clonedMediaRecordCaseRecord = UpsertCase(conversationId, mediaRecord, kvp.Value, clonedRecordOmniChannelContact, email);
	                        
	                        if (clonedMediaRecordCaseRecord != null)
	                        {
		                        // after the case is created, create/update the contacts for the non-queue addresses
		                        UpdateResidualContacts(mediaRecord, email, destQueues, conversationId, siteRefId, clonedMediaRecordCaseRecord);
	                        }

                            // Every clone's workflow is started, but once a failure is held, later
                            // results are ignored so the first failure is the one rethrown.
                            if (exceptionThrown == null)
                            {
                                exceptionThrown = RunInqueueWorkflow(clonedMediaRecord, kvp.Value);
                            }
                            else
                            {
                                RunInqueueWorkflow(clonedMediaRecord, kvp.Value);
                            }
                        }
                    }
                    else
                    {
                        this.ConversationLog(Level.Warn, originalGlobalCallId, "Failed to split conversation in search store.");
                        throw new MediaProviderFailureException(
                            string.Format("Call to storage service failed trying to split conversation: {0}!", originalGlobalCallId));
                    }
                }
            }
            else if (queueId.HasValue)
            {
                // With an explicit queue, the originator check compares the sender against that
                // queue.
                if (!Settings.Default.EmailWorkflowHandler_AllowSameDestinationAsOriginator && CheckDestinationSameAsOriginator(mediaRecord, queueId.Value))
                {
                    this.ConversationLog(Level.Info, mediaRecord, "Destination is the same as the Queue that is sending email - marking conversation as No Reply!");
                    var ssf = new SearchStorageSetFolder(mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId), FolderNames.FolderName_IngressClosed);
                    mServiceBus.Publish(ssf);
                    var destinationList = mediaRecord.GetVariableData<string>(EmailVariableConstants.DestinationQueues);
                    throw new MediaProviderFailureException(
                        string.Format("Cannot transfer to the same Queue as email sender. No Inqueue workflow will be run! Destination: {0}", destinationList));
                }

                {
                    // Destination addresses are resolved here only to log duplicate or unknown
                    // addresses; the case below is filed against the queue that was passed in.
                    var destinationList = mediaRecord.GetVariableData<string>(EmailVariableConstants.DestinationQueues);
                    var destQueues = destinationList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    var queueReportingFound = new List<string>();
                    var transferQueues = new List<QueueBase>();
                    var media = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);

                    destQueues.ForEach(address =>
                    {
                        // Unlike the empty-id path, each address maps to at most one queue here,
                        // through GetQueueByDestination.
                        var queue = mConfigProvider.GetQueueByDestination(media, address);
                        if (queue != null && queueReportingFound.Contains(queue.Reporting))
                        {
                            this.ConversationLog(Level.Info, mediaRecord, "Duplicate email address found during routing for {0}; it has already been routed.", address);
                        }else if (queue != null)
                        {
                            queueReportingFound.Add(queue.Reporting);
                            transferQueues.Add(queue);
                        }
                        else
                        {
                            this.ConversationLog(Level.Warn, mediaRecord, "Unable to find queue based on email address: {0}. Unable to transfer to this queue", address);
                        }
                    });
	                var globalCallId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
	                var email = mediaRecord.GetVariableData<string>("<<Email>>");
	                var siteRefId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId);

	                // upsert the contact/conversation/case
	                var omnichannelContact = GetContactThenUpdateMultimediaConversationContact(globalCallId, siteRefId, email, mediaRecord);

	                // A null case means the upsert failed and was logged; residual contacts are
	                // then skipped, but the workflow below still runs.
	                var caseRecord = UpsertCase(globalCallId, mediaRecord, queueId.Value, omnichannelContact, email);
	                if (caseRecord != null)
	                {
		                // after the case is created, create/update the contacts for the non-queue addresses
		                UpdateResidualContacts(mediaRecord, email, destQueues, globalCallId, siteRefId, caseRecord);
	                }
                }
                
	            // Starts the workflow only after the contact and case upserts, whatever their
	            // outcome.
	            exceptionThrown = RunInqueueWorkflow(new MediaRecord(mRealtimeProvider, mMessageIndexController, mediaRecord), queueId.Value);
            }
            else
            {
                // A null queueId cannot be routed, so the conversation is moved to FailedRoute
                // with reason InvalidDestination before throwing.
                var destinationList = mediaRecord.GetVariableData<string>(EmailVariableConstants.DestinationQueues);
                var msg = string.Format("Cannot find the queue based on the destination param of the Route activity. No Inqueue workflow will be run! Destination: {0}", destinationList);
                var ssf = new SearchStorageSetFolder(mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId), FolderNames.FailedRoute, FailedRouteReason.InvalidDestination);
                mServiceBus.Publish(ssf);
                throw new MediaProviderInvalidDestinationException(msg);
            }
            // Rethrows the first workflow or originator failure only after every queue has been
            // handled.
            if (exceptionThrown != null) throw exceptionThrown;
        }
		/// <summary>
		/// Upserts the conversation's contact from the record's email, phone, mobile and name, and
		/// blocks until the update completes. Any failure, including one wrapped by Wait, is logged
		/// against the conversation and returns null, which callers pass on to UpsertCase
		/// unchanged.
		/// </summary>
		private Contact GetContactThenUpdateMultimediaConversationContact(string conversationId, Guid siteRefId, string email, IMediaRecord mediaRecord)
		{
			try
			{
				var phoneNumber = (mediaRecord.GetVariableData<string>(SystemVariableConstants.PhoneNumber));
				var mobilePhoneNumber = (mediaRecord.GetVariableData<string>(SystemVariableConstants.MobilePhoneNumber));
				var name = (mediaRecord.GetVariableData<string>(SystemVariableConstants.Name));
				var omnichannelHelper = new OmniChannelHelper(mRenvoVikDiagnostics, mediaRecord, conversationId, siteRefId, email, phoneNumber, mobilePhoneNumber, name);
				// update conversation contact
				var task = omnichannelHelper.UpdateMultimediaConversationContact(NodeTypes.EmailMediaServer, mConfigProvider);
				// Wait blocks the routing thread and wraps any fault of the task in an
				// AggregateException, which the catch below handles.
				task.Wait();
				
				return task.Result;
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Elasticsearch Conversation '{0}' could not be updated with the latest contact details", conversationId);
	            this.ConversationLog(conversationId, ex);
	            return null;
			}
		}

		/// <summary>
		/// Upserts the case in the Created state for the given queue, passing Guid.Empty for the
		/// other id argument, and blocks on the result. It returns null on any failure after
		/// logging it, and callers use that null to skip the residual contact updates.
		/// </summary>
		private CaseRecord UpsertCase(string conversationId, IMediaRecord mediaRecord, Guid queueId, Contact contact, string email)
		{
			try
			{
				// upsert case
				Task<CaseRecord> task = mCaseHelper.UpsertElasticsearchCase(
					conversationId,
					CaseState.Created,
					NodeTypes.EmailMediaServer,
					queueId,
					Guid.Empty,
					mediaRecord,
					contact,
					email);
				task.Wait();
				return (task.Result);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Elasticsearch Case for Conversation '{0}' could not be updated with the latest contact details", conversationId);
                this.ConversationLog(conversationId, ex);
                return null;
			}
		}

		// update the contacts for the 'residual' addresses (ie, the addresses that the email was sent to/from that were not part of the router dispatch address)
		private void UpdateResidualContacts(IMediaRecord mediaRecord, string email, IEnumerable<string> transferQueueAddresses, string conversationId, Guid siteRefId, CaseRecord caseRecord)
		{
			// The To and CC lists are split on ';' only, unlike the destination list, which also
			// splits on ','.
			List<string> residualAddresses = new List<string>();
			var toString = mediaRecord.GetVariableData<string>("<<To>>");
			if (!String.IsNullOrEmpty(toString))
			{
				var toAddresses = toString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				// Drops the sender address (current-culture, case-insensitive) and any destination
				// address (ordinal, case-insensitive): with To "a@x;q@x", email "a@x" and
				// destinations ["q@x"], nothing from To is added.
				residualAddresses.AddRange(
					from toAddress in toAddresses
					where !toAddress.Equals(email, StringComparison.CurrentCultureIgnoreCase) 
					where (!transferQueueAddresses.Any(a => a.Equals(toAddress, StringComparison.OrdinalIgnoreCase)))
					select toAddress);
			}
			var ccString = mediaRecord.GetVariableData<string>("<<CC>>");
			if (!String.IsNullOrEmpty(ccString))
			{
				var ccAddresses = ccString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				residualAddresses.AddRange(
					from ccAddress in ccAddresses
					where !ccAddress.Equals(email, StringComparison.CurrentCultureIgnoreCase)
					where (!transferQueueAddresses.Any(a => a.Equals(ccAddress, StringComparison.OrdinalIgnoreCase)))
					select ccAddress);
			}
			// The Select is lazy, so each residual address's contact update starts only when the
			// loop below reaches it, and updates run one after another rather than together.
			var omnichannelTaskList = residualAddresses.Select(emailAddress => new OmniChannelHelper(mRenvoVikDiagnostics, mediaRecord, conversationId, siteRefId, emailAddress, "", "", "")).Select(omnichannelHelper => omnichannelHelper.UpdateMultimediaConversationContact(NodeTypes.EmailMediaServer, mConfigProvider));

			// A failure for one address is logged and skipped, so the remaining addresses are
			// still processed.
			foreach (var task in omnichannelTaskList)
			{
				Contact omnichannelContact;
				try
				{
					task.Wait();
					omnichannelContact = task.Result;
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Error, "Elasticsearch Conversation '{0}' and case '{1}' could not be updated with the latest contact details", conversationId, caseRecord.Id);
                    this.ConversationLog(conversationId, ex);
                    continue;
				}
				// The case gets the contact only when the conversation update returned one; a
				// failure in this step is also logged and the loop continues.
				if (omnichannelContact != null)
				{
					try
					{
						// update case contact
						mCaseHelper.UpdateCaseContact(conversationId, caseRecord, omnichannelContact).Wait();
					}
					catch (Exception ex)
					{
						Logger.Log(this, Level.Error, "Elasticsearch case '{0}' could not be updated with the latest contact details", caseRecord.Id);
                        this.ConversationLog(conversationId, ex);
                    }
				}
			}
		}

        /// <summary>
        /// Check if the handler should allow conversations that are started by email addresses that are the same as the destinations to be transferred to another queue
        /// </summary>
        private bool CheckDestinationSameAsOriginator(IMediaRecord mediaRecord, Guid queueId)
        {
            // Returns true only when the From address matches one of the target queue's email
            // addresses, or matches the SMTP server's From address while the CheckSmtp setting is
            // on. A null From address always gives false.
            var result = false;
            var destinationList = string.Empty;
            var fromEmailAddress = mediaRecord.GetVariableData<string>("<<From>>");

            var smtpId = mediaRecord.GetVariableData<Guid>(EmailVariableConstants.MailServerId);
            // The SMTP server is looked up by the record's MailServerId; if none matches, the SMTP
            // comparison uses an empty address.
            var smtpServer = mConfigProvider.EmailMediaSmtpServers.Query(q => q.FirstOrDefault(smtp => smtp.ID == smtpId));
            if (smtpServer != null)
            {
                destinationList = smtpServer.FromEmailAddress;
            }

            var allEmailAddresses = new List<string>();
            // A queue that is missing or not an EmailQueue leaves the address list empty, so only
            // the SMTP comparison can match.
            var emailQueue = mConfigProvider.EmailQueues.Query(q => q.FirstOrDefault(queue => queue.ID == queueId)) as EmailQueue;
            if (emailQueue != null)
            {
                allEmailAddresses = emailQueue.AllEmailAddresses;
            }
            
            if (fromEmailAddress != null)
            {
                if (allEmailAddresses.Any(queueAddress => queueAddress.Equals(fromEmailAddress, StringComparison.CurrentCultureIgnoreCase)))
                {
                    result = true;
                }
                else if (destinationList.Equals(fromEmailAddress, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (Settings.Default.EmailWorkflowHandler_DestinationAsOriginator_CheckSmtp)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns any failure instead of throwing it, so Route can start workflows for the
        /// remaining queues before reporting the first failure.
        /// </summary>
        private Exception RunInqueueWorkflow(IMediaRecord mediaRecord, Guid queueId)
        {
            Exception exceptionThrown = null;
            try
            {
                // The queue may have been removed from configuration since routing resolved it, so
                // its existence is checked first.
                if (!mConfigProvider.Queues.Query(queueList => queueList.Any(q => q.ID == queueId)))
                {
                    var exceptionMessage = string.Format("The queueId [{0}] is no longer a valid queue in the system! Marking this conversation as FailedRoute.", queueId);
                    this.ConversationLog(Level.Error, mediaRecord, exceptionMessage);
                    // Moves this record's conversation to FailedRoute with reason
                    // InvalidDestination, and the returned failure then reaches Route's caller.
                    var ssf = new SearchStorageSetFolder(mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId), FolderNames.FailedRoute, FailedRouteReason.InvalidDestination);
                    mServiceBus.Publish(ssf);
                    exceptionThrown = new MediaProviderFailureException(exceptionMessage);
                }
                else
                {
                    WorkflowApplication workflowApp;
                    // Passes this handler in as the routing actions for the workflow. The call's
                    // result goes to LogExceptions rather than being inspected here, so only
                    // exceptions thrown synchronously by the call reach the catch below.
                    mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queueId, out workflowApp, this, mMessageIndexController).LogExceptions();
                }
            }
            catch (Exception ex)
            {
                exceptionThrown = ex;
            }
            return exceptionThrown;
        }

        /// <summary>
        /// Checks through the search proxy that the record's conversation still exists and is in a
        /// valid state, giving up after the given timeout.
        /// </summary>
        public async Task ValidateActiveConversation(IMediaRecord mediaRecord, TimeSpan timeout)
        {
            var conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
            try
            {
                // The failure thrown for an invalid state is caught by the general catch below and
                // rethrown as a new MediaProviderFailureException whose message embeds the first
                // one.
                if (!await mSearchProxy.IsConversationStateValid(conversationId, timeout))
                {
                    throw new MediaProviderFailureException(string.Format("Conversation: {0} no longer exists in the search store or is in the wrong state.",
                        conversationId));
                }
                this.ConversationLog(Level.Info, conversationId, "Successful validation.");
            }
            catch (TimeoutException)
            {
                // A timeout is only logged, so the method then completes normally and validation
                // counts as passed.
                this.ConversationLog(Level.Warn, conversationId, "Timed out validating conversation in search store.");
            }
            catch (Exception ex)
            {
                // Any other error is wrapped with the conversation id and only its message is
                // kept.
                throw new MediaProviderFailureException(
                    string.Format("Exception occurred while trying to validate Conversation: {0}. Message: {1}", conversationId, ex.Message));
            }
        }
    }
}
