/*
 * Routes an open media conversation to a queue and checks whether a conversation is still active.
 * Route reads the conversation id and workflow type from the media record's variables and rejects
 * an inter-queue route that has no usable queue. It then refreshes the conversation's contact
 * details, upserts the search-store case with that contact and starts the queue's in-queue
 * workflow. Contact and case failures are only logged, so routing continues. An unknown queue
 * publishes a FailedRoute folder message and throws.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using FailedRouteReason=jaltaRen.Storage.Common.Models.FailedRouteReason;
using FolderNames=jaltaRen.Storage.Common.Models.FolderNames;

namespace jaltaRen.Routing.Multimedia.MediaProviders
{
    using Contact=global::Elderix.Routing.Common.Elasticsearch.Contact;
    public class OpenMediaWorkflowHandler : IOpenMediaActions, IRoutingActions
    {
        /// <summary>
        /// These collaborators are set once in the constructor and are readonly, so one handler
        /// keeps the same services for every call.
        /// </summary>
        private readonly IConfigProvider mConfigProvider;
        private readonly IWorkflowProvider mWorkflowProvider;
        private readonly IServiceBus mServiceBus;
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly ICaseHelper mCaseHelper;
        private readonly ISearchIndexWrapper mSearchProxy;
        private readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;

        public OpenMediaWorkflowHandler(IConfigProvider configProvider, IWorkflowProvider workflowProvider, IServiceBus serviceBus, IRealtimeProvider realtimeProvider, IMessageIndexController messageIndexController, 
            ICaseHelper caseHelper, ISearchIndexWrapper searchProxy, IRenvoVikDiagnostics renvoVikDiagnostics)
        {
            this.mConfigProvider = configProvider;
            this.mWorkflowProvider = workflowProvider;
            this.mServiceBus = serviceBus;
            this.mRealtimeProvider = realtimeProvider;
            this.mMessageIndexController = messageIndexController;
            this.mCaseHelper = caseHelper;
            this.mSearchProxy = searchProxy;
            this.mRenvoVikDiagnostics = renvoVikDiagnostics;
        }

        /// <summary>
        /// Does nothing when queueId has no value. Otherwise the steps run in this order because
        /// the case upsert uses the contact returned by the lookup, and that contact is null if the
        /// lookup failed.
        /// </summary>
        public void Route(IMediaRecord mediaRecord, Guid? queueId, TimeSpan timeout)
        {
            if (queueId.HasValue)
            {
                try
                {
                    var conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
                    var destinationType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
                    //reassigning destination variable to avoid lossing the configured destination from the route activity caused by failover or 
                    //a synchronization change initiated by the configuration portal where the queueId variable could've been modified in order to try to get a queue Assignment 
                    var destination = mediaRecord.GetVariableData<string>(SystemVariableConstants.OpenMediaDestinationQueue);

                    // An inter-queue route with an empty queue id has no target queue. The
                    // conversation is therefore moved to the FailedRoute folder before the
                    // exception stops routing.
                    if (destinationType == WorkflowType.InterQueueRouting && (queueId == null || queueId == Guid.Empty))
                    {
                        // Mark as Failed Route
                        var errorMessage = $"Cannot find the queue based on the destination param of the Route activity. No Inqueue workflow will be run! Destination: {destination}";
                        var failedRouteMessage = new SearchStorageSetFolder(conversationId, FolderNames.FailedRoute, FailedRouteReason.PendingMediaTimeout);
                        mServiceBus.Publish<SearchStorageSetFolder>(failedRouteMessage);
                        throw new MediaProviderInvalidDestinationException(errorMessage);
                    }

                    var nameQueryResult = GetContactThenUpdateMultimediaConversationContact(conversationId, mediaRecord);
                    UpsertCase(conversationId, mediaRecord, queueId.Value, nameQueryResult);

                    // Runs after the contact and case steps. Those steps swallow their own errors,
                    // so a failed lookup or upsert still lets the workflow start.
                    RunInqueueWorkflow(mediaRecord, queueId.Value);
                }
                catch (Exception ex)
                {
                    // The bare throw rethrows the original exception with its stack trace after it
                    // has been logged here.
                    Logger.Log(this, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// A timeout from the search proxy is only logged as a warning, and the method then
        /// completes normally. An invalid state or any other error throws.
        /// </summary>
        public async Task ValidateActiveConversation(IMediaRecord mediaRecord, TimeSpan timeout)
        {
            var conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
            try
            {
                var isValidConversation = await mSearchProxy.IsConversationStateValid(conversationId, timeout);

                // The exception thrown here is caught by the general catch below. The caller
                // therefore receives a new MediaProviderFailureException whose message wraps this
                // one.
                if (!isValidConversation)
                    throw new MediaProviderFailureException($"Conversation: {conversationId} no longer exists in the search store or is in the wrong state.");

                this.ConversationLog(Level.Debug, conversationId, "Successful validation.");
            }
            catch (TimeoutException)
            {
                this.ConversationLog(Level.Warn, conversationId, "Timed out validating conversation in search store.");
                // Do not re-throw. This will ensure that the calling code is able to continue operating
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is carried over; its type and stack
                // trace are not attached.
                throw new MediaProviderFailureException($"Exception occurred while trying to validate Conversation: {conversationId}. Message: {ex.Message}");
            }
        }

        /// <summary>
        /// Reads the site id and contact fields from the media record. OmniChannelHelper then
        /// updates the conversation's contact for the OpenMedia node type and returns the contact
        /// it resolves.
        /// </summary>
        private Contact GetContactThenUpdateMultimediaConversationContact(string conversationId, IMediaRecord mediaRecord)
        {
            try
            {
                var siteId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId);
                var email = mediaRecord.GetVariableData<string>(SystemVariableConstants.Email);
                var phoneNumber = mediaRecord.GetVariableData<string>(SystemVariableConstants.PhoneNumber);
                var mobilePhoneNumber = mediaRecord.GetVariableData<string>(SystemVariableConstants.MobilePhoneNumber);
                var name = mediaRecord.GetVariableData<string>(SystemVariableConstants.Name);

                var omniChannelHelper = new OmniChannelHelper(mRenvoVikDiagnostics, mediaRecord, conversationId, siteId, email, phoneNumber, mobilePhoneNumber, name);
                var parsedNumberTask = omniChannelHelper.UpdateMultimediaConversationContact(NodeTypes.OpenMedia, mConfigProvider);
                // Wait blocks until the async update finishes. A failure inside the task surfaces
                // as an AggregateException, which the catch below turns into a logged error and a
                // null contact.
                parsedNumberTask.Wait(); // Process async methods

                return parsedNumberTask.Result;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Elasticsearch Conversation '{0}' could not be updated with the latest contact details", conversationId);
                this.ConversationLog(conversationId, ex);
                // Null signals that no contact was resolved; Route still passes it on to
                // UpsertCase.
                return null;
            }
        }

        /// <summary>
        /// Upserts the search-store case in the Loaded state for the OpenMedia node and the given
        /// queue, attaching the contact, which may be null.
        /// </summary>
        private void UpsertCase(string conversationId, IMediaRecord mediaRecord, Guid queueId, Contact contact)
        {
            try
            {
                // Wait makes the upsert finish before the in-queue workflow is started.
                mCaseHelper.UpsertElasticsearchCase(conversationId, jaltaRen.Framework.ContactCenterManagement.MCC.CaseState.Loaded, NodeTypes.OpenMedia, queueId, new Guid("00000000-0000-0000-0000-000000000000"), mediaRecord, contact, "", "").Wait(); // Process async methods
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a case failure does not stop routing.
                Logger.Log(this, Level.Error, "Elasticsearch Case for Conversation '{0}' could not be updated with the latest contact details", conversationId);
                this.ConversationLog(conversationId, ex);
            }
        }

        /// <summary>
        /// The queue id is checked against the current configured queue list before any workflow
        /// starts. An id that is not in the list ends routing with a FailedRoute folder message and
        /// an exception.
        /// </summary>
        private void RunInqueueWorkflow(IMediaRecord mediaRecord, Guid queueId)
        {
            //Queue must still exist.
            if (!mConfigProvider.Queues.Query(queueList => queueList.Any(q => q.ID == queueId)))
            {
                var message = $"The queueId [{queueId}] is no longer a valid queue in the system! Marking this conversation as FailedRoute.";

                // Conversation Log
                this.ConversationLog(Level.Error, mediaRecord, message);

                // Mark as Failed Route
                var failedRouteMessage = new SearchStorageSetFolder(mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId), FolderNames.FailedRoute, FailedRouteReason.PendingMediaTimeout);
                // The message is published before the throw so the search store records the
                // failure even though the exception aborts Route.
                mServiceBus.Publish<SearchStorageSetFolder>(failedRouteMessage);

                throw new MediaProviderInvalidDestinationException(message);
            }

            // The wrapper gives the workflow the raw record together with the realtime provider
            // and the message index controller.
            var mediaRecordWrapper = new MediaRecord(mRealtimeProvider, mMessageIndexController, mediaRecord);
            // The handler passes itself as the actions object for the started workflow, and the
            // workflowApp out value is discarded.
            mWorkflowProvider.RunInqueueWorkflow(mediaRecordWrapper, queueId, out var workflowApp, this, mMessageIndexController);
        }
    }
}
